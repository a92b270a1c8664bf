/*
 * Shows stored DFS records in a paged grid, filtered by a creation-time range and an optional
 * panel id. Search copies the two pickers into _start and _end, resets to page 1 and calls
 * LoadData, which asks DFSDatabaseManager for one page ordered newest first and binds it to
 * DataGridView. _pageIndex, _pageSize and _recordCount are shared by the query, the pager labels
 * and ChangePageButtonEnable, which clamps the page and sets the previous and next buttons.
 * CellFormatting turns status numbers into description text and shows the local path column as the
 * fixed text 本地文件, which CellContentClick opens in a dialog.
 */
using Garretor.CIM.Broadcast;
using Garretor.CIM.DFS;
using Garretor.CIM.DFS.Storage.DatabaseStore;
using Garretor.CIM.Languages;
using Garretor.CIM.Utils;
using Garretor.CIM.UI.Forms.DFS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.DFS
{
    public partial class UcDFSServerRecords : UserControl
    {
        private readonly DFSDatabaseManager _dfsDatabaseManager = new();

        /// <summary>
        /// Maps each DfsStatus description to its integer value. It is filled in OnLoad and read in
        /// reverse by CellFormatting.
        /// </summary>
        private IDictionary<string, int> _dfsStatusList;

        /// <summary>
        /// Inclusive lower bound of the CreationTime filter, set only by Search.
        /// </summary>
        private DateTime _start;

        /// <summary>
        /// Exclusive upper bound of the CreationTime filter, so records created exactly at this
        /// instant are left out.
        /// </summary>
        private DateTime _end;

        /// <summary>
        /// Captured once when the control is built, so the default range does not move if the
        /// control is loaded later.
        /// </summary>
        private readonly DateTime _now = DateTime.Now;

        /// <summary>
        /// 1-based page number passed straight to the query; ChangePageButtonEnable keeps it within
        /// [1, page count].
        /// </summary>
        private int _pageIndex = 1;

        private int _pageSize = 500;

        private long _recordCount = 0;

        /// <summary>
        /// The page currently bound to the grid. Row indexes in the grid are used as indexes into
        /// this list.
        /// </summary>
        private IReadOnlyList<DFSEntity> _dataSource;

        private readonly DataGridView _childDataGridView;

        /// <summary>
        /// Created on first use and then reused for every failed row.
        /// </summary>
        private System.Drawing.Font _failedFont;

        public UcDFSServerRecords()
        {
            InitializeComponent();
            LanguageHelper.Instance.LanguageChanged += Languager_LanguageChanged;
            if (DfsRuntime.FilePersistOptions is not null)
            {
                // Fills {0} with the cleanup timer interval and {1} with the retention days from
                // the persist options.
                TipsLabel.Text = string.Format(TipsLabel.Text,
                    DfsRuntime.FilePersistOptions.DeleteLocalFileTimerInterval,
                    DfsRuntime.FilePersistOptions.LocalDurationDays);
            }
            else
            {
                TipsLabel.Visible = false;
            }

            _childDataGridView = new DataGridView
            {
                Visible = false
            };

            // BeginInvoke posts the reload to the UI thread. It reloads the current page with the
            // current filters and does not reset to page 1.
            MessagingCenter.Subscribe("NewDfsPanelRecord", () => this.BeginInvoke(LoadData));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadLocalize();
            // The hidden grid becomes a child control of DataGridView.
            DataGridView.Controls.Add(_childDataGridView);
            foreach (DataGridViewColumn dataGridViewColumn in DataGridView.Columns)
            {
                if (dataGridViewColumn.DataPropertyName == "UploadTime" ||
                    dataGridViewColumn.DataPropertyName == "CreationTime")
                {
                    // Adds milliseconds to both time columns, so records a few milliseconds apart
                    // can be told apart.
                    dataGridViewColumn.DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss.fff";
                }
            }

            // The default range runs from today 00:00:00 to tomorrow 00:00:00, so together with
            // the exclusive end it covers exactly today.
            StartDateTextBox.Value = Convert.ToDateTime(_now.ToShortDateString());
            EndDateTextBox.Value = Convert.ToDateTime(_now.AddDays(1).ToShortDateString());
            // This is filled before the first Search so that CellFormatting can map status values
            // as soon as rows are bound.
            _dfsStatusList = EnumerationUtils.ToDescriptionDictionary<DfsStatus, int>();
            RefreshPagerUiInfomation();
            Search();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Each time the control is shown, the search runs again and starts from page 1.
            if (this.Visible)
            {
                this.Search();
            }
        }

        private void Languager_LanguageChanged(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                // Invoke marshals the call to the UI thread, because the event may be raised on
                // another thread.
                this.Invoke(() => this.LoadLocalize());
            }
        }

        /// <summary>
        /// 加载国际化信息
        /// </summary>
        private void LoadLocalize()
        {
        }

        private void RefreshPagerUiInfomation()
        {
            PageIndexLabel.Text = $"第{_pageIndex}页";
            PageSizeLabel.Text = $"每页{_pageSize}条";
            TotalCountLabel.Text = $"共{_recordCount}条";
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void Search()
        {
            // Both checks run before any state changes, so invalid text leaves the previous filter
            // and page in place.
            if (!DateTime.TryParse(StartDateTextBox.Text, out _))
            {
                MessageBox.Show("起始时间不是有效的时间格式");
                return;
            }

            if (!DateTime.TryParse(EndDateTextBox.Text, out _))
            {
                MessageBox.Show("结束时间不是有效的时间格式");
                return;
            }

            _start = Convert.ToDateTime(StartDateTextBox.Text);
            _end = Convert.ToDateTime(EndDateTextBox.Text);
            _pageIndex = 1;
            // LoadData returns at its first await, so the two calls after it run with the previous
            // _recordCount. LoadData updates the buttons again when its query finishes.
            LoadData();
            ChangePageButtonEnable();
            DataGridView_ColumnsDisplayIndex();
        }

        private async void LoadData()
        {
            (List<DFSEntity>, long) result = (null, 0L);
            var jobId = JobIdTextBox.Text.Trim();
            // A non-empty id adds an exact PanelId match to the time range. Leading and trailing
            // spaces are trimmed first.
            if (!string.IsNullOrEmpty(jobId))
            {
                result = await _dfsDatabaseManager.GetDfsAsync(
                   q => q.CreationTime >= _start && q.CreationTime < _end && q.PanelId == jobId, order=>order.OrderByDescending(x=>x.CreationTime),
                    _pageIndex, _pageSize);
            }
            else
            {
                result = await _dfsDatabaseManager.GetDfsAsync(
                  q => q.CreationTime >= _start && q.CreationTime < _end, order => order.OrderByDescending(x => x.CreationTime),
                    _pageIndex, _pageSize);
            }


            _recordCount = result.Item2;
            var dataSource = _dataSource = result.Item1;
            DataGridView.DataSource = dataSource;
            DataGridView.AutoGenerateColumns = false;
            // Yields briefly after binding before the rows are read.
            await Task.Delay(10);
            foreach (DataGridViewRow dataGridViewRow in DataGridView.Rows)
            {
                // Each grid row index is used to look up its entity in the bound list.
                if (dataSource[dataGridViewRow.Index].Status == DfsStatus.Failed)
                {
                    // The cell indexes follow the column order declared in the designer.
                    var dataGridViewTextBoxCell = dataGridViewRow.Cells[8] as DataGridViewTextBoxCell;
                    dataGridViewTextBoxCell.ErrorText = dataSource[dataGridViewRow.Index].Message;
                    dataGridViewTextBoxCell.ToolTipText = dataSource[dataGridViewRow.Index].Message;
                    dataGridViewRow.Cells[7].Style.ForeColor = System.Drawing.Color.Red;
                    dataGridViewRow.Cells[7].Style.Font = _failedFont ??= new System.Drawing.Font(DataGridView.Font, System.Drawing.FontStyle.Regular);
                }
            }
            foreach (DataGridViewRow dataGridViewRow in DataGridView.Rows)
            {
                var cellCount = dataGridViewRow.Cells.Count;
                for (var i = 0 ; i < cellCount ; i++)
                {
                    var cell = dataGridViewRow.Cells[i] as DataGridViewTextBoxCell;
                    if (cell is not null)
                    {
                        // Gives every text cell a 5-pixel left padding.
                        cell.Style.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
                    }
                }
            }
             
            // The buttons follow the count that this load read.
            ChangePageButtonEnable();
            RefreshPagerUiInfomation();
        }

        private void PreButton_Click(object sender, EventArgs e)
        {
            // The query uses the new value, because LoadData reads _pageIndex before its first
            // await. The button states keep the page from going below 1.
            _pageIndex--;
            LoadData();
            RefreshPagerUiInfomation();
            ChangePageButtonEnable();
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            // The next button is disabled on the last page, so this cannot step past the page
            // count taken from the last load.
            _pageIndex++;
            LoadData();
            RefreshPagerUiInfomation();
            ChangePageButtonEnable();
        }

        private void ChangePageButtonEnable()
        {
            if (_pageIndex <= 1)
            {
                _pageIndex = 1;
                PreButton.Enabled = false;
            }
            else
            {
                PreButton.Enabled = true;
            }

            // The page count is the number of pages that hold records, and 1 when there are none.
            // For example, 1000 records at 500 per page gives 2, and 1001 records gives 3.
            // _pageIndex is clamped into the range [1, total] here as well.
            var total = (int)Math.Max(1, (_recordCount + _pageSize - 1) / _pageSize);
            // For example, with 1001 records and _pageIndex 5, total is 3, so the page becomes 3
            // and the next button is disabled.
            if (_pageIndex >= total)
            {
                _pageIndex = total;
                NextButton.Enabled = false;
            }
            else
            {
                NextButton.Enabled = true;
            }
        }

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (DataGridView.CurrentRow == null)
            {
                return;
            }

            // The row and cell are taken from the current selection, not from e.
            var rowIndex = DataGridView.CurrentRow.Index;
            var columnValue = DataGridView.CurrentCell.FormattedValue?.ToString();
            // This guards against a current row that lies outside the bound page.
            if (rowIndex < 0 || rowIndex >= _dataSource.Count)
            {
                return;
            }

            var data = _dataSource[rowIndex];
            if (data is null)
            {
                return;
            }

            // Only cells whose formatted text is "本地文件" open the dialog. CellFormatting produces
            // that text for the LocalFilePath column.
            if (columnValue != "本地文件")
            {
                return;
            }

            using FrmDFSLocalRecords frmDfsLocalRecords = new FrmDFSLocalRecords(data);
            frmDfsLocalRecords.ShowDialog();
        }

        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (DataGridView.Columns[e.ColumnIndex].DataPropertyName == "Status")
            {
                if (e.Value is not null)
                {
                    // Finds the description whose value equals the status number. If no entry
                    // matches, the Key of the default pair is null.
                    e.Value = _dfsStatusList
                        .FirstOrDefault(q => q.Value == (int)e.Value).Key;
                }
            }
            else if (DataGridView.Columns[e.ColumnIndex].DataPropertyName == "LocalFilePath")
            {
                e.Value = "本地文件";
            }
        }

        private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // set the row header value to be each row's index
            for (var i = 0 ; i < DataGridView.Rows.Count ; i++)
            {
                // Renumbers every row from 1 on each add, so row headers read 1 to 500 on a full
                // page.
                DataGridView.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }

            // Centers column 3 of the first row only. This event fires after rows are added, so
            // row 0 exists.
            DataGridView.Rows[0].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        private void DataGridView_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        /// <summary>
        /// 调整列头显示位置
        /// </summary>
        private void DataGridView_ColumnsDisplayIndex()
        {
            // Moves columns to new display positions by index. Column 0 is not moved here, and the
            // data binding and cell indexes stay the same.
            DataGridView.Columns[4].DisplayIndex = 1;
            DataGridView.Columns[11].DisplayIndex = 2;
            DataGridView.Columns[13].DisplayIndex = 3;
            DataGridView.Columns[9].DisplayIndex = 4;
            DataGridView.Columns[10].DisplayIndex = 5;
            DataGridView.Columns[7].DisplayIndex = 6;
            DataGridView.Columns[8].DisplayIndex = 7;
            DataGridView.Columns[5].DisplayIndex = 8;
            DataGridView.Columns[6].DisplayIndex = 9;
        }
    }
}
