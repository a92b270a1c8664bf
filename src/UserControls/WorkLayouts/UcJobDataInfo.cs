/*
 * Square control that draws one job data slot as a circle, with a dark blue fill behind it while
 * selected, and opens a popup form to view or update that slot. The circle color comes from the
 * status of JobDataInfo, looked up in the work layout config that is read once from the shared
 * manager in the constructor. Selection is exclusive within a Group: selecting walks the manager's
 * registered control list, clears every other selected control with the same Group, and then
 * reports this JobDataInfo to the manager. The menu items and double-click set the manager's
 * ShowMode before building the popup with its parameterless constructor.
 */
using Garretor.CIM.Managers.WorkLayouts;
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.Languages;
using Garretor.CIM.UI.Forms;
using Garretor.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    public class UcJobDataInfo<TJobData, TFrmPopupUpdate> : ThemeUserControl
        where TJobData : IJobDataBase
        where TFrmPopupUpdate : FrmPopupJobDataInfoBase<TJobData>, new()
    {
        private readonly IWorkLayoutsManager<TJobData> _workLayoutsManager;
        private readonly WorkLayoutConfig _workLayoutConfig;

        /// <summary>
        /// Owned by this control and released in Dispose.
        /// </summary>
        private readonly SolidBrush _selectedBrush;

        private bool _isSelected = false;
        /// <summary>
        /// Setting true runs the group-exclusive Selected and then publishes this JobDataInfo as
        /// the manager's selection. Setting false goes through UnSelected(true), which clears the
        /// flag only if another control in the same Group is selected, so the last selected control
        /// of a group stays selected.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected; set
            {
                if (value)
                {
                    this.Selected(true);
                    this._workLayoutsManager.SelectedJobDataInfo = this.JobDataInfo;
                }
                else
                {
                    this.UnSelected(true);
                }
            }
        }

        private JobDataInfo<TJobData> _jobDataInfo;

        /// <summary>
        /// Created on first read, with an empty UnitID, when nothing has been assigned, so painting
        /// and click handling never read a null instance.
        /// </summary>
        public JobDataInfo<TJobData> JobDataInfo
        {
            get
            {
                if (_jobDataInfo is null)
                {
                    _jobDataInfo = new JobDataInfo<TJobData>()
                    {
                        UnitID = string.Empty
                    };
                }

                return _jobDataInfo;
            }
            set { _jobDataInfo = value; }
        }

        /// <summary>
        /// Controls with equal Group strings form one single-selection set; the default empty
        /// string puts every control never given a group into the same set.
        /// </summary>
        public string Group { get; set; } = string.Empty;

        public UcJobDataInfo(IWorkLayoutsManager<TJobData> workLayoutsManager)
        {
            _workLayoutsManager = workLayoutsManager;
            _workLayoutConfig = workLayoutsManager.GetWorkLayoutConfig();

            _selectedBrush = new SolidBrush(Color.DarkBlue);

            InitializeComponent();

            this.SetDoubleBuffered(true);
            LoadLocalize();
            LanguageHelper.Instance.LanguageChanged += Languager_LanguageChanged;
        }

        /// <summary>
        /// Invoke needs a window handle, so nothing runs before one exists, and any exception from
        /// the marshaled call is discarded.
        /// </summary>
        private void Languager_LanguageChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(() => LoadLocalize());
                }
            }
            catch (Exception)
            {
            }
        }

        private void LoadLocalize()
        {
        }

        /// <summary>
        /// With false this only sets the flag and repaints. With true it first drops the flag of
        /// every other selected control in the same Group through UnSelected(false). The Cast
        /// throws if any item in the manager's list is not this exact generic type.
        /// </summary>
        public void Selected(bool checkGroup)
        {
            if (checkGroup)
            {
                _workLayoutsManager.GetUcJobDataInfoList().Cast<UcJobDataInfo<TJobData, TFrmPopupUpdate>>().ForEach(s =>
                {
                    if (s.Group.Equals(this.Group) && s != this && s.IsSelected)
                    {
                        s.UnSelected(false);
                    }
                });
            }
            this._isSelected = true;
            this.Invalidate();

        }
        /// <summary>
        /// With checkGroup the flag is cleared only when some other control in the group is
        /// selected; without it the flag is always cleared. The repaint happens in both cases.
        /// </summary>
        public void UnSelected(bool checkGroup)
        {
            if (checkGroup)
            {
                var jobDataInfos = _workLayoutsManager.GetUcJobDataInfoList().Cast<UcJobDataInfo<TJobData, TFrmPopupUpdate>>();

                if (jobDataInfos.Where(w => w.Group.Equals(this.Group) && w != this && w.IsSelected).ToList().Count > 0) // 如果已经有包含相同LotID的選擇取消
                {
                    this._isSelected = false;
                }
            }
            else
            {
                this._isSelected = false;
            }
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Any mouse button selects first, so a right-click also makes this control the
            // manager's selection before the menu opens.
            if (!this.IsSelected)
            {
                this.IsSelected = true;
            }

            if (e.Button == MouseButtons.Right)
            {
                // The menu appears only while GetOperationMode returns false.
                if (!_workLayoutsManager.GetBaseDispenserAccessor().GetOperationMode())
                {
                    UnitMenuStripShow(e.Location);
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Only Both and DataOnly open the popup, in view mode; the same two statuses enable
            // the menu's show item.
            if (JobDataInfo.JobDataStatus == JobDataStatus.Both || JobDataInfo.JobDataStatus == JobDataStatus.DataOnly)
            {
                _workLayoutsManager.ShowMode = false;
                using TFrmPopupUpdate frmPopup = new TFrmPopupUpdate();
                frmPopup.ShowDialog(this);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.IsSelected)
            {
                // The fill comes first so the blue shows only around the circle.
                e.Graphics.FillRectangle(_selectedBrush, ClientRectangle);
            }

            // The circle is inset 2 pixels at the top and left and 3 at the right and bottom: at
            // the default 32 by 32 it spans (2,2) to (29,29).
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            using (var statusBrush = new SolidBrush(JobDataStatusToColor(JobDataInfo.JobDataStatus)))
                e.Graphics.FillEllipse(statusBrush, new RectangleF(2f, 2f, this.Width - 5, this.Height - 5));
            // Base painting runs last, so Paint handlers draw over the circle.
            base.OnPaint(e);
        }

        public void RefreshUI()
        {
            this.Invalidate();
        }

        /// <summary>
        /// Any status not listed falls back to the Empty color.
        /// </summary>
        private Color JobDataStatusToColor(JobDataStatus jobDataStatus)
        {
            switch (jobDataStatus)
            {
                case JobDataStatus.Empty:
                    return GetColorByString(_workLayoutConfig.EmptyColor);
                case JobDataStatus.ProdDataOnly:
                    return GetColorByString(_workLayoutConfig.ProdlOnlyColor);
                case JobDataStatus.DataOnly:
                    return GetColorByString(_workLayoutConfig.DataOnlyColor);
                case JobDataStatus.Both:
                    return GetColorByString(_workLayoutConfig.BothColor);
                default:
                    return GetColorByString(_workLayoutConfig.EmptyColor);
            }
        }

        /// <summary>
        /// FromHtml accepts values such as "#1E90FF" or a known color name; a string it cannot
        /// parse throws, and the circle is painted Silver instead.
        /// </summary>
        private Color GetColorByString(string str)
        {
            try
            {
                return ColorTranslator.FromHtml(str);
            }
            catch (Exception)
            {
                return Color.Silver;
            }
        }

        private void UnitMenuStripShow(Point location)
        {
            // Statuses not listed leave btnShow.Enabled as it was after the previous menu display.
            // The update item is never disabled here.
            switch (JobDataInfo.JobDataStatus)
            {
                case JobDataStatus.Both:
                    btnShow.Enabled = true;
                    break;
                case JobDataStatus.DataOnly:
                    btnShow.Enabled = true;
                    break;
                case JobDataStatus.Empty:
                    btnShow.Enabled = false;
                    break;
                case JobDataStatus.ProdDataOnly:
                    btnShow.Enabled = false;
                    break;
            }
            unitMenuStrip.Show(this, location);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Update mode is set on the manager before the popup is built. After the dialog
            // closes, the control repaints so that a changed status color shows.
            _workLayoutsManager.ShowMode = true;
            using TFrmPopupUpdate frmPopup = new TFrmPopupUpdate();
            frmPopup.ShowDialog(this);
            RefreshUI();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            // Unlike the update item, no repaint follows this dialog.
            _workLayoutsManager.ShowMode = false;
            using TFrmPopupUpdate frmPopup = new TFrmPopupUpdate();
            frmPopup.ShowDialog(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The brush is released only on an explicit Dispose call.
                _selectedBrush.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private ContextMenuStrip unitMenuStrip;
        private ToolStripMenuItem btnUpdate;
        private ToolStripMenuItem btnShow;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            unitMenuStrip = new ContextMenuStrip(components);
            btnShow = new ToolStripMenuItem();
            btnUpdate = new ToolStripMenuItem();
            unitMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // unitMenuStrip
            // 
            unitMenuStrip.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            unitMenuStrip.Items.AddRange(new ToolStripItem[] { btnShow, btnUpdate });
            unitMenuStrip.Name = "unitMenuStrip";
            unitMenuStrip.Size = new Size(137, 56);
            // 
            // btnShow
            // 
            btnShow.Margin = new Padding(2);
            btnShow.Name = "btnShow";
            btnShow.Size = new Size(136, 22);
            btnShow.Text = "账务信息(&I)";
            btnShow.Click += new EventHandler(btnShow_Click);
            // 
            // btnUpdate
            // 
            btnUpdate.Margin = new Padding(2);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(136, 22);
            btnUpdate.Text = "账务更新(&U)";
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            // 
            // UcJobDataInfo
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Name = "UcJobDataInfo";
            Size = new Size(32, 32);
            unitMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
