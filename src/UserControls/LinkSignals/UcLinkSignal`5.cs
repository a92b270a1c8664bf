/*
 * Builds a link-signal panel over one link-signal manager, with one row control per signal bit of
 * the four bit-scheme enums: upstream rows go in the left list and downstream rows in the right.
 * At load it pairs enum values by index into rows. It then uses the manager's inline-show config
 * to decide which radio button is shown and checked. Checking a radio writes the manager's
 * Identity and shows the Test buttons of one list only. The force-output button toggles the
 * manager's force-output state and whether row Test buttons are enabled, force-clear dispatches on
 * Identity, and the control's visibility is mirrored into the manager's IsVisible.
 */
using Garretor.CIM.Entities.LinkSignals.Enums;
using Garretor.CIM.Languages;
using Garretor.CIM.Managers.LinkSignals;
using Garretor.Windows;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    /// <summary>
    /// 联机信号界面
    /// </summary>
    public class UcLinkSignal<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> : ThemeUserControl
        where TUpstreamUpStreamSignalBitScheme : Enum, new()
        where TUpstreamDownstreamSignalBitScheme : Enum, new()
        where TDownstreamUpStreamSignalBitScheme : Enum, new()
        where TDownstreamDownstreamSignalBitScheme : Enum, new()
    {
        private readonly ILinkSignalManager<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> _linkSignalManager;
        /// <summary>
        /// 联机信号管理
        /// </summary>
        public ILinkSignalManager<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> LinkSignalManager => _linkSignalManager;

        /// <summary>
        /// 联机信号界面
        /// </summary>
        public UcLinkSignal(ILinkSignalManager<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> linkSignalManager)
        {
            _linkSignalManager = linkSignalManager;
            InitializeComponent();
            // The handler returns early until a window handle exists, so a language change before
            // the control is shown does nothing here.
            LanguageHelper.Instance.LanguageChanged += Languager_LanguageChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                // Marks the manager visible once the control loads; from then on VisibleChanged
                // keeps IsVisible equal to Visible.
                _linkSignalManager.IsVisible = true;
                this.VisibleChanged += UcLinkSignal_VisibleChanged;
            }
            // base.OnLoad raises Load, so IsVisible is already true and the visibility hook is in
            // place when UcLinkSignal_Load builds the rows.
            base.OnLoad(e);
        }
        private void UcLinkSignal_VisibleChanged(object sender, EventArgs e)
        {
            _linkSignalManager.IsVisible = this.Visible;
        }

        #region 界面事件
        private void UcLinkSignal_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // Enum.GetValues returns an array of the enum type itself, so the as-cast yields a
            // typed array ordered by underlying value; the lists are only read by index below.
            var upstreamUpStreamSignals = (Enum.GetValues(typeof(TUpstreamUpStreamSignalBitScheme)) as TUpstreamUpStreamSignalBitScheme[]).ToList().AsReadOnly();
            var upstreamDownstreamSignals = (Enum.GetValues(typeof(TUpstreamDownstreamSignalBitScheme)) as TUpstreamDownstreamSignalBitScheme[]).ToList().AsReadOnly();
            var downstreamUpStreamSignals = (Enum.GetValues(typeof(TDownstreamUpStreamSignalBitScheme)) as TDownstreamUpStreamSignalBitScheme[]).ToList().AsReadOnly();
            var downstreamDownstreamSignals = (Enum.GetValues(typeof(TDownstreamDownstreamSignalBitScheme)) as TDownstreamDownstreamSignalBitScheme[]).ToList().AsReadOnly();

           this.SuspendLayout();  // 告诉WinForm：现在要加很多控件

            // Rows pair values by index: row i takes the i-th upstream-upstream value and the i-th
            // downstream-upstream value, so the second enum needs at least as many values as the
            // first or indexing throws ArgumentOutOfRangeException; with 3 and 2 values, i = 2 has
            // no partner.
            for (int i = 0; i < upstreamUpStreamSignals.Count; i++)
            {
                flpUpStream.Controls.Add(new UcUpStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData>(_linkSignalManager, upstreamUpStreamSignals[i], downstreamUpStreamSignals[i], false, false));
            }

            // Same index pairing for downstream-downstream with upstream-downstream, so
            // upstream-downstream needs at least as many values; these rows pass false, true as
            // the last two arguments where upstream rows pass false, false.
            for (int i = 0; i < downstreamDownstreamSignals.Count; i++)
            {
                flpDownStream.Controls.Add(new UcDownStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData>(_linkSignalManager, downstreamDownstreamSignals[i], upstreamDownstreamSignals[i], false, true));
            }

            this.ResumeLayout();  // 一次性布局


            // Runs after the rows exist, because checking a radio fires RbStream_CheckedChanged,
            // whose Toggle walks the row lists; rows then start with Test disabled until force
            // output is turned on.
            SetLinkSignalInlineChecked();
            SetUcItemEnable(false);

            LoadLocalize();
        }

        private void Languager_LanguageChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoke needs a window handle, and before the first show there is none;
                // UcLinkSignal_Load calls LoadLocalize itself in that case.
                if (!IsHandleCreated)
                    return;

                // Invoke runs LoadLocalize on the thread that owns the handle, whichever thread
                // raised the event, and waits for it to finish.
                this.Invoke(() => this.LoadLocalize());
            }
            catch (Exception)
            {
            }
        }

        private void LoadLocalize()
        {
           
        }
        #endregion
        #region 成员方法

        private void SetLinkSignalInlineChecked()
        {
            // Both flags on checks the radio matching the current Identity; one flag on hides the
            // other radio and checks the remaining one; both off hides both radios and the
            // force-output button, leaving no radio checked and Identity unchanged.
            if (_linkSignalManager.LinkSignalConfig.DownstreamInlineShow && _linkSignalManager.LinkSignalConfig.UpstreamInlineShow)
            {
                switch (_linkSignalManager.Identity)
                {
                    case LinkSignalType.下游:
                        rbDownStream.Checked = true;
                        break;
                    case LinkSignalType.上游:
                        rbUpStream.Checked = true;
                        break;
                }
            }
            else if (!_linkSignalManager.LinkSignalConfig.DownstreamInlineShow && _linkSignalManager.LinkSignalConfig.UpstreamInlineShow)
            {
                rbDownStream.Visible = false;
                rbUpStream.Checked = true;
            }
            else if (_linkSignalManager.LinkSignalConfig.DownstreamInlineShow && !_linkSignalManager.LinkSignalConfig.UpstreamInlineShow)
            {
                rbUpStream.Visible = false;
                rbDownStream.Checked = true;
            }
            else
            {
                rbDownStream.Visible = false;
                rbUpStream.Visible = false;
                btnForceOutput.Visible = false;
            }
        }

        /// <summary>
        /// 切换显示上下游
        /// </summary>
        /// <param name="isUpstream"></param>
        private void Toggle(bool isUpstream)
        {
            // The foreach casts expect every child of each flow panel to be the matching row type,
            // which holds because UcLinkSignal_Load adds only rows; isUpstream true shows upstream
            // Test buttons and hides downstream ones.
            foreach (UcUpStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> control in flpUpStream.Controls)
            {
                control.SetTestVisiable(isUpstream);
            }
            foreach (UcDownStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> control in flpDownStream.Controls)
            {
                control.SetTestVisiable(!isUpstream);
            }
        }
        #endregion




        private void ToggleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 是否强制输出
        /// </summary>
        private void btnForceOutput_Click(object sender, EventArgs e)
        {
            // Disabled while the state changes so a second click cannot interleave; IsSelected on
            // the button is the stored on/off state, so each click flips it.
            btnForceOutput.Enabled = false;
            // In both branches the manager flag, button state and row Test buttons are updated
            // before SignalForceOutput is called.
            if (btnForceOutput.IsSelected)
            {
               _linkSignalManager.IsForceOutput =false;
                btnForceOutput.IsSelected = false;
                SetUcItemEnable(false);
                _linkSignalManager.SignalForceOutput(false);
            }
            else
            {
                _linkSignalManager.IsForceOutput = true;
                btnForceOutput.IsSelected = true;
                SetUcItemEnable(true);
                _linkSignalManager.SignalForceOutput(true);//强制输出
            }
            btnForceOutput.Enabled = true;
        }

        /// <summary>
        /// 设置强制输出子项是否可手动切换状态
        /// </summary>
        /// <param name="isEnable"></param>
        private void SetUcItemEnable(bool isEnable)
        {
            // Enabling applies to every row in both lists at once, whichever side Toggle currently
            // shows.
            foreach (UcUpStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> control in flpUpStream.Controls)
            {
                control.SetTestAble(isEnable);
            }
            foreach (UcDownStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> control in flpDownStream.Controls)
            {
                control.SetTestAble(isEnable);
            }
        }

        /// <summary>
        /// 上下游切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbStream_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both radios, so one switch raises it for the button losing the check and
            // the one gaining it; reading rbUpStream.Checked rather than the sender gives both
            // calls the same result.
            if (sender is RadioButton rb)
            {
                LinkSignalType linkSignalType = LinkSignalType.下游;
                if (rbUpStream.Checked)
                    linkSignalType = LinkSignalType.上游;
                _linkSignalManager.Identity = linkSignalType;
                // Toggle receives true when Identity is downstream, which shows the Test buttons
                // of the upstream list.
                Toggle(linkSignalType == LinkSignalType.下游);
            }
        }

        /// <summary>
        /// 强制清除上下游信号
        /// </summary>

        private void btnForceClear_Click(object sender, EventArgs e)
        {
            // Only the side matching Identity is cleared; any other Identity value does nothing.
            switch (_linkSignalManager.Identity)
            {
                case LinkSignalType.下游:
                    _linkSignalManager.DownStreamSignalForceClear();
                    break;
                case LinkSignalType.上游:
                    _linkSignalManager.UpStreamSignalForceClear();
                    break;
            }
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flpDownStream;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flpUpStream;
        private System.Windows.Forms.TableLayoutPanel tablePanel;
        private Garretor.Windows.Forms.SelectableButton btnForceOutput;
        private System.Windows.Forms.RadioButton rbDownStream;
        private System.Windows.Forms.RadioButton rbUpStream;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Garretor.Windows.Forms.SelectableButton btnForceClear;

        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent registers nothing in it, so only
            // the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// topPanel docks to the top 49 pixels with the radios in a flow panel and both buttons
        /// anchored right. tablePanel fills the rest with two 50% columns, upstream group in column
        /// 0 and downstream in column 1. tablePanel is added before topPanel, and docking is
        /// resolved from the last-added control, so topPanel claims its strip first. Both row lists
        /// flow top-down without wrapping and scroll.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpDownStream = new System.Windows.Forms.FlowLayoutPanel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.btnForceClear = new Garretor.Windows.Forms.SelectableButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbDownStream = new System.Windows.Forms.RadioButton();
            this.rbUpStream = new System.Windows.Forms.RadioButton();
            this.btnForceOutput = new Garretor.Windows.Forms.SelectableButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flpUpStream = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.topPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpDownStream
            // 
            this.flpDownStream.AutoScroll = true;
            this.flpDownStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpDownStream.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpDownStream.Font = new System.Drawing.Font("宋体", 9F);
            this.flpDownStream.Location = new System.Drawing.Point(3, 22);
            this.flpDownStream.Name = "flpDownStream";
            this.flpDownStream.Size = new System.Drawing.Size(388, 120);
            this.flpDownStream.TabIndex = 1;
            this.flpDownStream.WrapContents = false;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnForceClear);
            this.topPanel.Controls.Add(this.flowLayoutPanel1);
            this.topPanel.Controls.Add(this.btnForceOutput);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(800, 49);
            this.topPanel.TabIndex = 0;
            // 
            // btnForceClear
            // 
            this.btnForceClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForceClear.AutoSelected = false;
            this.btnForceClear.Font = new System.Drawing.Font("宋体", 10F);
            this.btnForceClear.Location = new System.Drawing.Point(534, 7);
            this.btnForceClear.Name = "btnForceClear";
            this.btnForceClear.SelectedBackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnForceClear.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnForceClear.SelectedText = "强制输出";
            this.btnForceClear.Size = new System.Drawing.Size(124, 34);
            this.btnForceClear.TabIndex = 9;
            this.btnForceClear.Text = "强制清除";
            this.btnForceClear.UseVisualStyleBackColor = true;
            this.btnForceClear.Click += new System.EventHandler(this.btnForceClear_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.rbDownStream);
            this.flowLayoutPanel1.Controls.Add(this.rbUpStream);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 7);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(516, 34);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // rbDownStream
            // 
            this.rbDownStream.AutoSize = true;
            this.rbDownStream.Location = new System.Drawing.Point(3, 3);
            this.rbDownStream.Name = "rbDownStream";
            this.rbDownStream.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.rbDownStream.Size = new System.Drawing.Size(109, 30);
            this.rbDownStream.TabIndex = 7;
            this.rbDownStream.Text = "下游联机";
            this.rbDownStream.UseVisualStyleBackColor = true;
            this.rbDownStream.CheckedChanged += new System.EventHandler(this.RbStream_CheckedChanged);
            // 
            // rbUpStream
            // 
            this.rbUpStream.AutoSize = true;
            this.rbUpStream.Location = new System.Drawing.Point(118, 3);
            this.rbUpStream.Name = "rbUpStream";
            this.rbUpStream.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.rbUpStream.Size = new System.Drawing.Size(109, 30);
            this.rbUpStream.TabIndex = 6;
            this.rbUpStream.Text = "上游联机";
            this.rbUpStream.UseVisualStyleBackColor = true;
            this.rbUpStream.CheckedChanged += new System.EventHandler(this.RbStream_CheckedChanged);
            // 
            // btnForceOutput
            // 
            this.btnForceOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForceOutput.AutoSelected = false;
            this.btnForceOutput.Font = new System.Drawing.Font("宋体", 10F);
            this.btnForceOutput.Location = new System.Drawing.Point(666, 7);
            this.btnForceOutput.Name = "btnForceOutput";
            this.btnForceOutput.SelectedBackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnForceOutput.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.btnForceOutput.SelectedText = "强制输出";
            this.btnForceOutput.Size = new System.Drawing.Size(124, 34);
            this.btnForceOutput.TabIndex = 5;
            this.btnForceOutput.Text = "强制输出";
            this.btnForceOutput.UseVisualStyleBackColor = true;
            this.btnForceOutput.Click += new System.EventHandler(this.btnForceOutput_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flpDownStream);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(403, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(394, 145);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Downstream";
            // 
            // flpUpStream
            // 
            this.flpUpStream.AutoScroll = true;
            this.flpUpStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpUpStream.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpUpStream.Font = new System.Drawing.Font("宋体", 9F);
            this.flpUpStream.Location = new System.Drawing.Point(3, 22);
            this.flpUpStream.Name = "flpUpStream";
            this.flpUpStream.Size = new System.Drawing.Size(388, 120);
            this.flpUpStream.TabIndex = 0;
            this.flpUpStream.WrapContents = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flpUpStream);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 145);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Upstream";
            // 
            // tablePanel
            // 
            this.tablePanel.ColumnCount = 2;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.Controls.Add(this.groupBox2, 1, 0);
            this.tablePanel.Controls.Add(this.groupBox1, 0, 0);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 49);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 1;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanel.Size = new System.Drawing.Size(800, 151);
            this.tablePanel.TabIndex = 4;
            // 
            // UcLinkSignal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel);
            this.Controls.Add(this.topPanel);
            this.Font = new System.Drawing.Font("宋体", 12F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UcLinkSignal";
            this.Size = new System.Drawing.Size(800, 200);
            this.Load += new System.EventHandler(this.UcLinkSignal_Load);
            this.topPanel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
