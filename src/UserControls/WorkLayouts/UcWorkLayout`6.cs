/*
 * Lays out one tile per display unit in a grid whose size comes from the manager's configuration,
 * colours four legend labels from configured strings, and opens modal popup forms for manual
 * operations. The constructor stores the manager, builds the designer controls and then the grid.
 * Load fills the grid in row-major order, starts the manager, and then attaches the visibility
 * handler that starts or stops it afterwards. Each button handler does nothing in auto mode.
 * Otherwise it creates its popup type, passes it the manager, the unit infos and the current
 * selection, and shows it modally.
 */
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.Managers.WorkLayouts;
using Garretor.CIM.UI.Forms;
using Garretor.Windows;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    /// <summary>
    /// 画面表示用ユーザーコントローラ
    /// </summary>
    /// <remarks>
    /// 原画面名：B_FrmWorkLayout
    /// </remarks>
    public partial class UcWorkLayout<TJobData, TFrmPopupRemove, TFrmPopupRecovery, TFrmPopupRequest, TFrmPopupJobDataHistory, TFrmPopupTransfer> : UserControlBase
        where TJobData : IJobDataBase
        where TFrmPopupRemove : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupRecovery : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupRequest : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupJobDataHistory : FrmPopupJobDataInfoBase<TJobData>, new()
        where TFrmPopupTransfer : FrmPopupJobDataInfoBase<TJobData>, new()
    {
        /// <summary>
        /// Single source for configuration, unit infos, the selectable job data list, the operation
        /// mode and the service start and stop calls; the same instance is also handed to every
        /// tile created in Load.
        /// </summary>
        private readonly IWorkLayoutsManager<TJobData> _workLayoutsManager;

        #region フィールド

        /// <summary>
        /// 全体レイアウト
        /// </summary>
        private TableLayoutPanel _mainTablePanel;

        #endregion

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public UcWorkLayout(IWorkLayoutsManager<TJobData> workLayoutsManager)
        {
            _workLayoutsManager = workLayoutsManager;

            // Must run before InitTableLayoutPanel and the colour assignments, because those use
            // mainPanel and the signal labels, which stay null until the designer code creates
            // them.
            InitializeComponent();

            InitTableLayoutPanel();

            // 信号色
            this.slBoth.SignalColor = this.GetColorByString(_workLayoutsManager.GetWorkLayoutConfig().BothColor);
            // Configuration is fetched again for each label. Strings that ColorTranslator cannot
            // parse fall back to Silver, the same colour the designer code sets.
            this.slProdlOnly.SignalColor = this.GetColorByString(_workLayoutsManager.GetWorkLayoutConfig().ProdlOnlyColor);
            this.slDataOnly.SignalColor = this.GetColorByString(_workLayoutsManager.GetWorkLayoutConfig().DataOnlyColor);
            this.slEmpty.SignalColor = this.GetColorByString(_workLayoutsManager.GetWorkLayoutConfig().EmptyColor);

            // 接收発送履历
            this.btnJobDataHistory.Visible = _workLayoutsManager.GetWorkLayoutConfig().JobDataHistoryShow;
        }

        /// <summary>
        /// TableLayoutPanelを初期化する
        /// </summary>
        private void InitTableLayoutPanel()
        {

            // Fills mainPanel, so the grid resizes with it when the control grows.
            this._mainTablePanel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                CellBorderStyle = TableLayoutPanelCellBorderStyle.Single,
            };

            this.mainPanel.Controls.Add(this._mainTablePanel);

            // Every row gets Percent 100, and percent sizes are relative, so rows share the height
            // equally: with 3 rows each takes one third. Columns below follow the same rule for
            // width.
            this._mainTablePanel.RowCount = _workLayoutsManager.GetWorkLayoutConfig().TablePanelRowCount;
            for (var iRow = 0; iRow < _mainTablePanel.RowCount; iRow++)
            {
                _mainTablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            }

            this._mainTablePanel.ColumnCount = _workLayoutsManager.GetWorkLayoutConfig().TablePanelColumnCount;
            for (var iCol = 0; iCol < _mainTablePanel.ColumnCount; iCol++)
            {
                _mainTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            }

            this._mainTablePanel.SetDoubleBuffered(true);
        }

        private void UcWorkLayout_Load(object sender, EventArgs e)
        {
            UnitInfo<TJobData>[] unitInfos = _workLayoutsManager.GetDispUnitInfos();
            for (var iComponents = 0; iComponents < unitInfos.Length; iComponents++)
            {
                // Row-major placement: with ColumnCount 4, index 6 goes to column 6 % 4 = 2 and
                // row 6 / 4 = 1.
                int iCol = iComponents % this._mainTablePanel.ColumnCount;
                int iRow = iComponents / this._mainTablePanel.ColumnCount;
                this._mainTablePanel.Controls.Add(new UcUnitInfo<TJobData>(_workLayoutsManager)
                {
                    Dock = DockStyle.Fill,
                    Group = "worklayout",
                    UnitInfo = unitInfos[iComponents],
                }, iCol, iRow);
            }

            // サービス起動
            _ = this._workLayoutsManager.StartAsync(default);

            // Attached only after the first start, so visibility changes before Load neither start
            // nor stop the manager.
            this.VisibleChanged += UcWorkLayout_VisibleChanged;
        }

        private void UcWorkLayout_VisibleChanged(object sender, EventArgs e)
        {
            // The returned tasks are discarded, so neither branch waits for the manager to finish
            // starting or stopping.
            if (this.Visible)
            {
                // サービス起動
                _ = this._workLayoutsManager.StartAsync(default);
            }
            else
            {
                // 非表示の場合サービス終了
                _ = this._workLayoutsManager.StopAsync(default);
            }
        }

        /// <summary>
        /// 自動モードの確認
        /// </summary>
        private bool IsAutoMode
        {
            // Read live on each access, so every click checks the mode at that moment.
            get => _workLayoutsManager.GetBaseDispenserAccessor().GetOperationMode();
        }

        /// <summary>
        /// G01からU66のプラットフォーム情報一覧を取得
        /// </summary>
        /// <returns>プラットフォーム情報一覧</returns>
        private UnitInfo<TJobData>[] GetPlatformInfos
        {
            // Calls GetDispUnitInfos again instead of reusing the array from Load, so each popup
            // gets what the manager returns at click time.
            get => _workLayoutsManager.GetDispUnitInfos();
        }

        /// <summary>
        /// 选择状态的接收信息
        /// </summary>
        public JobDataInfo<TJobData> GetSelectedJobDataInfo()
        {
            // Returns the JobDataInfo of the first selected entry in list order; when nothing is
            // selected the result is default.
            foreach (var ucJobDataInfo in _workLayoutsManager.GetUcJobDataInfoList())
            {
                if (ucJobDataInfo.IsSelected)
                {
                    return ucJobDataInfo.JobDataInfo;
                }
            }
            return default;
        }

        /// <summary>
        /// 文字列を色に返還
        /// </summary>
        /// <param name="str">文字列</param>
        private Color GetColorByString(string str)
        {
            try
            {
                // Parsing failures throw, and the catch turns any exception into Silver, so a bad
                // configured string never stops construction.
                return ColorTranslator.FromHtml(str);
            }
            catch (Exception)
            {
                return Color.Silver;
            }
        }

        /// <summary>
        /// 拔片ボタンをクリックする
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // 自動モード場合、処理しない
            if (IsAutoMode)
            {
                return;
            }

            // The new() constraint allows this object initializer. The selection is captured at
            // click time. The using declaration disposes the form when the handler returns, which
            // happens only after the modal dialog closes.
            using var _frm = new TFrmPopupRemove
            {
                FrmWorkLayoutsManager = _workLayoutsManager,
                FrmDispUnitInfos = GetPlatformInfos,
                FrmSelectedJobDataInfo = GetSelectedJobDataInfo(),
            };
            _frm.ShowDialog(this);
        }

        /// <summary>
        /// 拔片履历ボタンをクリックする
        /// </summary>
        private void btnRecovery_Click(object sender, EventArgs e)
        {
            // 自動モード場合、処理しない
            if (IsAutoMode)
            {
                return;
            }

            // Same gate and setup as the remove button, with only the popup type differing.
            using var _frm = new TFrmPopupRecovery
            {
                FrmWorkLayoutsManager = _workLayoutsManager,
                FrmDispUnitInfos = GetPlatformInfos,
                FrmSelectedJobDataInfo = GetSelectedJobDataInfo(),
            };
            _frm.ShowDialog(this);
        }

        /// <summary>
        /// 复投建账ボタンをクリックする
        /// </summary>
        private void btnRequest_Click(object sender, EventArgs e)
        {
            // 自動モード場合、処理しない
            if (IsAutoMode)
            {
                return;
            }

            // Same pattern; the popup receives whatever selection exists, which may be default.
            using var _frm = new TFrmPopupRequest
            {
                FrmWorkLayoutsManager = _workLayoutsManager,
                FrmDispUnitInfos = GetPlatformInfos,
                FrmSelectedJobDataInfo = GetSelectedJobDataInfo(),
            };
            _frm.ShowDialog(this);
        }

        /// <summary>
        /// 接收发送履历ボタンをクリックする
        /// </summary>
        private void btnJobDataHistory_Click(object sender, EventArgs e)
        {
            // 自動モード場合、処理しない
            if (IsAutoMode)
            {
                return;
            }

            // Besides the auto-mode gate, this button can be hidden entirely by the
            // JobDataHistoryShow setting applied in the constructor.
            using var _frm = new TFrmPopupJobDataHistory
            {
                FrmWorkLayoutsManager = _workLayoutsManager,
                FrmDispUnitInfos = GetPlatformInfos,
                FrmSelectedJobDataInfo = GetSelectedJobDataInfo(),
            };
            _frm.ShowDialog(this);
        }

        /// <summary>
        /// 账务转移ボタンをクリックする
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            // 自動モード場合、処理しない
            if (IsAutoMode)
            {
                return;
            }

            // Same pattern as the other handlers: the form is shown with this control as owner and
            // disposed after it closes.
            using var _frm = new TFrmPopupTransfer
            {
                FrmWorkLayoutsManager = _workLayoutsManager,
                FrmDispUnitInfos = GetPlatformInfos,
                FrmSelectedJobDataInfo = GetSelectedJobDataInfo(),
            };
            _frm.ShowDialog(this);
        }
    }
}
