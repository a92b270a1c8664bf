namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    partial class UcLinkSignal<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData>
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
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
            this.btnForceClear.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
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
            this.btnForceOutput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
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

        private System.Windows.Forms.FlowLayoutPanel flpDownStream;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flpUpStream;
        private System.Windows.Forms.TableLayoutPanel tablePanel;
        private Windows.Forms.SelectableButton btnForceOutput;
        private System.Windows.Forms.RadioButton rbDownStream;
        private System.Windows.Forms.RadioButton rbUpStream;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Windows.Forms.SelectableButton btnForceClear;
    }
}
