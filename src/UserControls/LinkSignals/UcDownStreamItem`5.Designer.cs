namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    partial class UcDownStreamItem<
        TUpstreamUpStreamSignalBitScheme,
        TUpstreamDownstreamSignalBitScheme,
        TDownstreamUpStreamSignalBitScheme,
        TDownstreamDownstreamSignalBitScheme,
        TJobData>
    {
        private System.ComponentModel.IContainer components = null;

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
            this.slbSignal.TabIndex = 0;
            this.slbSignal.Text = "LinkSignal";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnTest.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.Location = new System.Drawing.Point(222, 1);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // UcDownStreamItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.slbSignal);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UcDownStreamItem";
            this.Size = new System.Drawing.Size(300, 25);
            this.ResumeLayout(false);
        }

        private Garretor.Windows.Forms.SignalLabel slbSignal;
        private System.Windows.Forms.Button btnTest;
    }
}
