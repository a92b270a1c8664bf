/*
 * Panel for one unit: a header with the unit ID, a flow row of UcJobDataInfo circles and a table
 * of "[CellIndex]JobID" labels, one of each per entry of UnitInfo.JobDataInfos. The children are
 * built once on Load from the UnitInfo assigned by then, and each circle is registered in the
 * shared manager's control list. Later, the manager's DataChanged event swaps in a new UnitInfo
 * for a matching UnitID and refreshes the existing children in place by index, without rebuilding
 * them.
 */
using Garretor.CIM.Managers.WorkLayouts;
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.UI.Forms;
using Garretor.Windows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    public class UcUnitInfo<TJobData, TFrmPopupUpdate> : ThemeUserControl
        where TJobData : IJobDataBase
        where TFrmPopupUpdate : FrmPopupJobDataInfoBase<TJobData>, new()
    {
        private readonly IWorkLayoutsManager<TJobData> _workLayoutsManager;
        private readonly WorkLayoutConfig _workLayoutConfig;

        public UnitInfo<TJobData> UnitInfo { get; set; }
        public string Group { get; set; } = string.Empty;

        public UcUnitInfo(IWorkLayoutsManager<TJobData> workLayoutsManager)
        {
            _workLayoutsManager = workLayoutsManager;
            _workLayoutConfig = workLayoutsManager.GetWorkLayoutConfig();

            InitializeComponent();
            tableLayoutPanel.SetDoubleBuffered(true);
            // Unsubscribing on Disposed stops the manager from calling back into this control
            // after it is gone.
            this.Disposed += UcUnitInfo_Disposed;

            this._workLayoutsManager.DataChanged += WorkLayoutsManager_DataChanged;
        }


        private void UcUnitInfo_Disposed(object sender, EventArgs e)
        {
            this._workLayoutsManager.DataChanged -= WorkLayoutsManager_DataChanged;
        }

        /// <summary>
        /// Events for other units are ignored. Any exception, such as from a null UnitInfo or from
        /// Invoke before a handle exists, is only written to debug output.
        /// </summary>
        private void WorkLayoutsManager_DataChanged(object sender, JobDataChangedEventArgs<TJobData> e)
        {
            try
            {
                if (e.UnitInfo.UnitID.Equals(this.UnitInfo.UnitID))
                {
                    this.UnitInfo = e.UnitInfo;
                    // Invoke runs the refresh on the UI thread and waits for it to finish.
                    this.Invoke(() => RefreshUI());
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Child i of the flow panel, child i of the label table and entry i of JobDataInfos are
        /// treated as the same cell, which relies on Load having added them in that order.
        /// JobDataInfos is indexed once per circle.
        /// </summary>
        private void RefreshUI()
        {
            if (flpJobDatas.HasChildren)
            {
                for (int i = 0; i < flpJobDatas.Controls.Count; i++)
                {
                    var item = flpJobDatas.Controls[i] as UcJobDataInfo<TJobData, TFrmPopupUpdate>;
                    if (item != null)
                    {
                        item.JobDataInfo = UnitInfo.JobDataInfos[i];
                        item.RefreshUI();
                    }
                    var lbl = tlpJobIDs.Controls[i] as Label;
                    if (lbl != null)
                    {
                        // For CellIndex 3 and JobID "A01" the label reads "[3]A01"; a blank JobID
                        // gives "[3]".
                        string jobID = string.IsNullOrWhiteSpace(UnitInfo.JobDataInfos[i].JobData.JobID) ? string.Empty : UnitInfo.JobDataInfos[i].JobData.JobID;
                        lbl.Text = $"[{UnitInfo.JobDataInfos[i].CellIndex}]{jobID}";
                    }
                }
            }
        }

        /// <summary>
        /// Load is the only place here that builds the children, so nothing appears unless UnitInfo
        /// is set before the control loads.
        /// </summary>
        private void UcUnitInfo_Load(object sender, EventArgs e)
        {
            if (UnitInfo != null)
            {
                lblInfo.Text = UnitInfo.UnitID;

                flpJobDatas.Controls.Clear();

                tlpJobIDs.RowCount = UnitInfo.JobDataInfos.Count();
                // For example, 4 cells at a JobIDVisionHeight of 20 give a table 80 pixels high.
                tlpJobIDs.Height = _workLayoutConfig.JobIDVisionHeight * tlpJobIDs.RowCount;

                for (int i = 0; i < UnitInfo.JobDataInfos.Length; i++)
                {
                    var jobInfo = UnitInfo.JobDataInfos[i];
                    // JobDataInfoHeight sets both sides, so each circle is square. Every circle
                    // built here shares the Group "unitgroup", so selection is exclusive across
                    // all such circles in the manager's list, including those of other units.
                    var uc = new UcJobDataInfo<TJobData, TFrmPopupUpdate>(_workLayoutsManager)
                    {
                        Width = _workLayoutConfig.JobDataInfoHeight,
                        Height = _workLayoutConfig.JobDataInfoHeight,
                        Group = "unitgroup",
                        JobDataInfo = jobInfo,
                    };
                    // Registration is what lets a circle's group selection find its siblings.
                    _workLayoutsManager.SetUcJobDataInfoList(uc);
                    flpJobDatas.Controls.Add(uc);

                    string jobID = string.IsNullOrWhiteSpace(jobInfo.JobData.JobID) ? string.Empty : jobInfo.JobData.JobID;
                    var lbl = new Label()
                    {
                        Text = $"[{jobInfo.CellIndex}]{jobID}",
                        TextAlign = ContentAlignment.MiddleLeft,
                        Dock = DockStyle.Fill,
                    };
                    tlpJobIDs.Controls.Add(lbl);
                    // Pinning label i to row i keeps the table order in step with the circle order
                    // that RefreshUI relies on.
                    tlpJobIDs.SetRow(lbl, i);
                    tlpJobIDs.RowStyles.Add(new RowStyle(SizeType.Absolute, _workLayoutConfig.JobIDVisionHeight));

                    // The font is replaced after the label joins the table, keeping the inherited
                    // family at 9 points.
                    lbl.Font = new Font(lbl.Font.FontFamily, 9);
                }
            }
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Label lblInfo;
        private FlowLayoutPanel flpJobDatas;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tlpJobIDs;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblInfo = new Label();
            flpJobDatas = new FlowLayoutPanel();
            tableLayoutPanel = new TableLayoutPanel();
            tlpJobIDs = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblInfo.Font = new Font("宋体", 12F);
            lblInfo.Location = new Point(0, 0);
            lblInfo.Margin = new Padding(0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(120, 30);
            lblInfo.TabIndex = 1;
            lblInfo.Text = "[平台名称]";
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // flpJobDatas
            // 
            flpJobDatas.Dock = DockStyle.Fill;
            flpJobDatas.Location = new Point(0, 30);
            flpJobDatas.Margin = new Padding(0);
            flpJobDatas.Name = "flpJobDatas";
            flpJobDatas.Size = new Size(120, 34);
            flpJobDatas.TabIndex = 2;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(lblInfo, 0, 0);
            tableLayoutPanel.Controls.Add(flpJobDatas, 0, 1);
            tableLayoutPanel.Controls.Add(tlpJobIDs, 0, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(4, 4, 4, 4);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size = new Size(120, 100);
            tableLayoutPanel.TabIndex = 3;
            // 
            // tlpJobIDs
            // 
            tlpJobIDs.ColumnCount = 1;
            tlpJobIDs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpJobIDs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpJobIDs.Dock = DockStyle.Fill;
            tlpJobIDs.Location = new Point(0, 64);
            tlpJobIDs.Margin = new Padding(0);
            tlpJobIDs.Name = "tlpJobIDs";
            tlpJobIDs.RowCount = 1;
            tlpJobIDs.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpJobIDs.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpJobIDs.Size = new Size(120, 36);
            tlpJobIDs.TabIndex = 3;
            // 
            // UcUnitInfo
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new Padding(5, 5, 5, 5);
            Name = "UcUnitInfo";
            Size = new Size(120, 100);
            Load += new EventHandler(UcUnitInfo_Load);
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
