/*
 * Builds a grid of unit cells from the manager's display unit list, colors the four legend labels
 * from the layout config, and starts the manager; afterwards the manager is started when the
 * control becomes visible and stopped when it is hidden. The constructor stores the manager and
 * reads the config before InitializeComponent and InitTableLayoutPanel run, because both the grid
 * and the legend depend on them. Each action button opens its generic popup form modally, but only
 * while the dispenser reports manual mode. Language changes are marshalled to the UI thread to
 * reload localized text.
 */
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.Languages;
using Garretor.CIM.Managers.WorkLayouts;
using Garretor.CIM.UI.Forms;
using Garretor.Windows;
using Garretor.Windows.Forms;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    public partial class UcWorkLayout<TJobData, TFrmPopupUpdate, TFrmPopupRemove, TFrmPopupRecovery, TFrmPopupRequest, TFrmPopupJobDataHistory, TFrmPopupTransfer> : ThemeUserControl
        where TJobData : IJobDataBase
        where TFrmPopupUpdate : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupRemove : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupRecovery : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupRequest : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupJobDataHistory : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupTransfer : FrmPopupJobDataInfoBase<TJobData>, new()
    {
        /// <summary>
        /// 所有单元格主面板
        /// </summary>
        private TableLayoutPanel _mainTablePanel = new TableLayoutPanel()
        {
            Dock = DockStyle.Fill,
            CellBorderStyle = TableLayoutPanelCellBorderStyle.Single,
        };
        /// <summary>
        /// 单元格显示参数
        /// </summary>
        private readonly WorkLayoutConfig _workLayoutConfig;
        /// <summary>
        /// 单元格显示管理
        /// </summary>
        private readonly IWorkLayoutsManager<TJobData> _workLayoutsManager;

        public UcWorkLayout(IWorkLayoutsManager<TJobData> workLayoutsManager)
        {
            this._workLayoutsManager = workLayoutsManager;
            // The config is read once here, so later config changes are not picked up by this
            // control instance.
            this._workLayoutConfig = workLayoutsManager.GetWorkLayoutConfig();
            // Must run before InitTableLayoutPanel, which adds the grid to mainPanel and colors
            // the signal labels created here.
            InitializeComponent();
            InitTableLayoutPanel();
            LanguageHelper.Instance.LanguageChanged += Languager_LanguageChanged;
        }
        /// <summary>
        /// 初始化TableLayoutPanel
        /// </summary>
        private void InitTableLayoutPanel()
        {
            var unitInfos = _workLayoutsManager.GetDispUnitInfos();
            this.SuspendLayout();
            // The grid is placed inside mainPanel, so it fills the anchored area above the legend
            // and button rows.
            mainPanel.Controls.Add(_mainTablePanel);
            // Row and column counts come from the config, and the cell positions below divide by
            // the resulting ColumnCount.
            this.DynamicLayout(_mainTablePanel, _workLayoutConfig.TablePanelRowCount, _workLayoutConfig.TablePanelColumnCount);
            for (var i = 0; i < unitInfos.Length; i++)
            {
                // Units fill the grid row by row; with 3 columns, index 7 gives column 7 % 3 = 1
                // and row 7 / 3 = 2.
                var column = i % _mainTablePanel.ColumnCount;
                var row = i / _mainTablePanel.ColumnCount;
                _mainTablePanel.Controls.Add(
                    new UcUnitInfo<TJobData, TFrmPopupUpdate>(_workLayoutsManager)
                    {
                        Dock = DockStyle.Fill,
                        Group = "worklayout",
                        UnitInfo = unitInfos[i]
                    }, column, row);
            }

            this._mainTablePanel.SetDoubleBuffered(true);
            // A config string that ColorTranslator cannot parse leaves the label Silver, the same
            // color set in the designer.
            slBoth.SignalColor = GetColorByString(_workLayoutConfig.BothColor);
            slProdlOnly.SignalColor = GetColorByString(_workLayoutConfig.ProdlOnlyColor);
            slDataOnly.SignalColor = GetColorByString(_workLayoutConfig.DataOnlyColor);
            slEmpty.SignalColor = GetColorByString(_workLayoutConfig.EmptyColor);
            // The history button is hidden entirely when the config turns it off; its table column
            // stays in place.
            btnJobDataHistory.Visible = _workLayoutConfig.JobDataHistoryShow;
            LoadLocalize();
            this.ResumeLayout();
            // Called after ResumeLayout, so every unit cell is already in the grid before the
            // manager starts.
            _workLayoutsManager.StartAsync(CancellationToken.None);
            // Attached after the first start, so later hide and show cycles stop and restart the
            // manager.
            this.VisibleChanged += UcWorkLayout_VisibleChanged;
        }
        /// <summary>
        /// 更新TableLayoutPanel
        /// </summary>
        private void DynamicLayout(TableLayoutPanel layoutPanel, int row, int col)
        {
            // Every row gets an equal 100 percent style, and WinForms scales percent styles
            // against each other, so 4 rows each take a quarter of the height.
            layoutPanel.RowCount = row;
            for (var i = 0; i < row; i++)
            {
                layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            }

            // The styles are appended to whatever the panel already has, so this is meant to run
            // once on a fresh panel.
            layoutPanel.ColumnCount = col;
            for (var i = 0; i < col; i++)
            {
                layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            }
        }

        /// <summary>
        /// 语言切换事件
        /// </summary>
        private void Languager_LanguageChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoke needs a window handle; before the handle exists the call is skipped, and
                // any exception from a disposed or closing control is swallowed.
                if (IsHandleCreated)
                {
                    this.Invoke(() => { LoadLocalize(); });
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 加载本地化
        /// </summary>
        private void LoadLocalize()
        {
        }

        private void SetAllSignalLabel(int both = 100, int prodlOnly = 100, int dataOnly = 100, int empty = 100)
        {
            slBoth.Width = both;
            slProdlOnly.Width = prodlOnly;
            slDataOnly.Width = dataOnly;
            slEmpty.Width = empty;
        }

        private void SetAllButton(int remove = 75, int recovery = 90, int request = 90, int transfer = 90, int jobHistory = 120)
        {
            btnRemove.Width = remove;
            btnRecovery.Width = recovery;
            btnRequest.Width = request;
            btnTransfer.Width = transfer;
            btnJobDataHistory.Width = jobHistory;
        }

        private void UcWorkLayout_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the control stops the manager and showing it starts it again, so background
            // work runs only while the grid can be seen.
            if (Visible)
            {
                _workLayoutsManager.StartAsync(CancellationToken.None);
            }
            else
            {
                _workLayoutsManager.StopAsync(CancellationToken.None);
            }
        }
        /// <summary>
        /// 全局运行模式 [true：自动；false：手动]
        /// </summary>
        private bool IsAutoMode => _workLayoutsManager.GetBaseDispenserAccessor().GetOperationMode();

        /// <summary>
        /// 将字符串转换为 Color 对象。
        /// </summary>
        /// <remarks>此方法支持 HTML 颜色字符串（如 "#FF0000" 表示红色）以及系统定义的颜色名称（如 "Red"）。 如果格式无效，则返回 Silver。</remarks>
        /// <param name="str">要转换的颜色字符串，可以是 HTML 颜色格式（例如 "#FF0000"）或系统颜色名称（例如 "Red"）。</param>
        private Color GetColorByString(string str)
        {
            try
            {
                // Accepts hex strings such as "#FF0000" and known color names; malformed input
                // throws and falls through to Silver.
                return ColorTranslator.FromHtml(str);
            }
            catch (Exception)
            {
                return Color.Silver;
            }
        }

        #region Private Method

        #region Event Private Method
        /// <summary>
        /// 拔片功能触发方法
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // In auto mode the click is ignored with no message, so removal can only be done while
            // the dispenser is in manual mode.
            if (!this.IsAutoMode)
            {
                using var frmRemove = new TFrmPopupRemove();
                // ShowDialog is modal and owned by this control, so the grid cannot be used until
                // the dialog closes. The form is disposed after it closes.
                frmRemove.ShowDialog(this);
            }
        }
        /// <summary>
        /// 拔片履历功能触发方法
        /// </summary>
        private void btnRecovery_Click(object sender, EventArgs e)
        {
            // Follows the same manual-mode rule as the remove button; the history form is created
            // fresh for each click.
            if (!this.IsAutoMode)
            {
                using var frmRecovery = new TFrmPopupRecovery();
                frmRecovery.ShowDialog(this);
            }
        }
        /// <summary>
        /// 复投建账功能触发方法
        /// </summary>
        private void btnRequest_Click(object sender, EventArgs e)
        {
            // Each click creates a new request form, which is disposed when the block ends after
            // the dialog closes.
            if (!this.IsAutoMode)
            {
                using var frmRequest = new TFrmPopupRequest();
                frmRequest.ShowDialog(this);
            }
        }

        /// <summary>
        /// 接收发送履历触发方法
        /// </summary>
        private void btnJobDataHistory_Click(object sender, EventArgs e)
        {
            // Only reachable when JobDataHistoryShow made the button visible, and still blocked in
            // auto mode.
            if (!this.IsAutoMode)
            {
                using var frmHistory = new TFrmPopupJobDataHistory();
                frmHistory.ShowDialog(this);
            }
        }
        /// <summary>
        /// 账务转移按钮触发方法
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            // The transfer form is modal, so no other button on this control can be clicked until
            // it closes.
            if (!this.IsAutoMode)
            {
                using var frmTransfer = new TFrmPopupTransfer();
                frmTransfer.ShowDialog(this);
            }
        }


        #endregion
        #endregion
    }
}
