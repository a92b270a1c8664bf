/*
 * Shows one upstream signal bit as a lit or unlit label with a Test button. The initial state
 * comes from the constructor; from load on, the row listens to the manager's
 * UpstreamSignalChanged, ignores changes to other bits, and detaches when disposed. Test reads the
 * bit through DownstreamLink_UpstreamSignalGet and writes back its negation, while the parent
 * panel decides whether Test is enabled and visible.
 */
using Garretor.CIM.Managers.LinkSignals;
using Garretor.Windows;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Garretor.CIM.UI.UserControls.LinkSignals

{
    public class UcUpStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> : ThemeUserControl
        where TUpstreamSignalBitScheme : Enum, new()
        where TDownstreamSignalBitScheme : Enum, new()
    {
        private readonly TUpstreamSignalBitScheme _signalBitScheme;
        private readonly ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme,TJobData> _linkSignalManager;
        public UcUpStreamItem(ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> linkSignalManager, TUpstreamSignalBitScheme signalBitScheme, bool signal)
        {
            this._signalBitScheme = signalBitScheme;
            _linkSignalManager = linkSignalManager;
            InitializeComponent();
            // Sets the starting lit state, since changes raised before the load-time subscription
            // are not received.
            slbSignal.IsTurnOn = signal;
        }
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                // The label shows the enum value's name, set at load rather than in the
                // constructor, so the designer keeps its placeholder text.
                slbSignal.Text = this._signalBitScheme.ToString();
                _linkSignalManager.UpstreamSignalChanged += LinkSignalManager_UpstreamSignalChanged;
                // Detaching on Disposed stops the manager's event from calling into a disposed
                // row.
                this.Disposed += UcUpStreamItem_Disposed;
            }
            base.OnLoad(e);
        }

        private void LinkSignalManager_UpstreamSignalChanged(object sender, LinkSignalChangedEventAgrs<TUpstreamSignalBitScheme> e)
        {
            // Equals compares the boxed enum values, so only the row for the changed bit updates.
            if (e.LinkSignalBitScheme.Equals(_signalBitScheme))
            {
                slbSignal.IsTurnOn = e.NewSignal;
            }
        }

        private void UcUpStreamItem_Disposed(object sender, EventArgs e)
        {
            _linkSignalManager.UpstreamSignalChanged -= LinkSignalManager_UpstreamSignalChanged;
        }
        private void btnTest_Click(object sender, EventArgs e)
        {
            var downStreamValue = _linkSignalManager.DownstreamLink_UpstreamSignalGet(_signalBitScheme);
            // Writes the negation of the value just read, so each click flips the bit: read false,
            // write true.
            _linkSignalManager.DownstreamLink_UpstreamSignalSet(_signalBitScheme, !downStreamValue.Result);
        }

        /// <summary>
        /// Called by the parent for every row when force output is switched, so Test is usable only
        /// while forcing.
        /// </summary>
        public void SetTestAble(bool isEnable)
        {
            btnTest.Enabled = isEnable;
        }

        public void SetTestVisiable(bool visible)
        {
            btnTest.Visible = visible;
        }

        #region 组件设计器生成的代码

        private IContainer components = null;
        private Garretor.Windows.Forms.SignalLabel slbSignal;
        private System.Windows.Forms.Button btnTest;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.slbSignal = new Garretor.Windows.Forms.SignalLabel();
            this.btnTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // slbSignal
            // 
            this.slbSignal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.slbSignal.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.slbSignal.Location = new System.Drawing.Point(3, 2);
            this.slbSignal.Name = "slbSignal";
            this.slbSignal.Size = new System.Drawing.Size(200, 20);
            this.slbSignal.TabIndex = 1;
            this.slbSignal.Text = "LinkSignal";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnTest.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.Location = new System.Drawing.Point(222, 1);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // UcUpStreamItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.slbSignal);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UcUpStreamItem";
            this.Size = new System.Drawing.Size(300, 25);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
