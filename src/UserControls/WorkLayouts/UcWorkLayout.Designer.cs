namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    partial class UcWorkLayout<TJobData, TFrmPopupUpdate, TFrmPopupRemove, TFrmPopupRecovery, TFrmPopupRequest, TFrmPopupJobDataHistory, TFrmPopupTransfer>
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
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnRecovery = new System.Windows.Forms.Button();
            this.btnRequest = new System.Windows.Forms.Button();
            this.slBoth = new Garretor.Windows.Forms.SignalLabel();
            this.slProdlOnly = new Garretor.Windows.Forms.SignalLabel();
            this.slDataOnly = new Garretor.Windows.Forms.SignalLabel();
            this.slEmpty = new Garretor.Windows.Forms.SignalLabel();
            this.btnJobDataHistory = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.tlpJobDataColor = new System.Windows.Forms.TableLayoutPanel();
            this.tlpJobDataButton = new System.Windows.Forms.TableLayoutPanel();

            this.tlpJobDataColor.SuspendLayout();
            this.tlpJobDataButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.AutoSize = true;
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemove.Font = new System.Drawing.Font("宋体", 10F);
            this.btnRemove.Location = new System.Drawing.Point(4, 4);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(92, 32);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "拔片";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRecovery
            // 
            this.btnRecovery.AutoSize = true;
            this.btnRecovery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRecovery.Font = new System.Drawing.Font("宋体", 10F);
            this.btnRecovery.Location = new System.Drawing.Point(104, 4);
            this.btnRecovery.Margin = new System.Windows.Forms.Padding(4);
            this.btnRecovery.Name = "btnRecovery";
            this.btnRecovery.Size = new System.Drawing.Size(112, 32);
            this.btnRecovery.TabIndex = 2;
            this.btnRecovery.Text = "拔片履历";
            this.btnRecovery.UseVisualStyleBackColor = true;
            this.btnRecovery.Click += new System.EventHandler(this.btnRecovery_Click);
            // 
            // btnRequest
            // 
            this.btnRequest.AutoSize = true;
            this.btnRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRequest.Font = new System.Drawing.Font("宋体", 10F);
            this.btnRequest.Location = new System.Drawing.Point(224, 4);
            this.btnRequest.Margin = new System.Windows.Forms.Padding(4);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(112, 32);
            this.btnRequest.TabIndex = 3;
            this.btnRequest.Text = "复投建账";
            this.btnRequest.UseVisualStyleBackColor = true;
            this.btnRequest.Click += new System.EventHandler(this.btnRequest_Click);
            // 
            // slBoth
            // 
            this.slBoth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slBoth.Font = new System.Drawing.Font("宋体", 10F);
            this.slBoth.IsTurnOn = true;
            this.slBoth.Location = new System.Drawing.Point(4, 4);
            this.slBoth.Margin = new System.Windows.Forms.Padding(4);
            this.slBoth.Name = "slBoth";
            this.slBoth.SignalColor = System.Drawing.Color.Silver;
            this.slBoth.Size = new System.Drawing.Size(133, 22);
            this.slBoth.TabIndex = 8;
            this.slBoth.Text = "账物一致";
            this.slBoth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slProdlOnly
            // 
            this.slProdlOnly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slProdlOnly.Font = new System.Drawing.Font("宋体", 10F);
            this.slProdlOnly.IsTurnOn = true;
            this.slProdlOnly.Location = new System.Drawing.Point(145, 4);
            this.slProdlOnly.Margin = new System.Windows.Forms.Padding(4);
            this.slProdlOnly.Name = "slProdlOnly";
            this.slProdlOnly.SignalColor = System.Drawing.Color.Silver;
            this.slProdlOnly.Size = new System.Drawing.Size(133, 22);
            this.slProdlOnly.TabIndex = 9;
            this.slProdlOnly.Text = "有物无账";
            this.slProdlOnly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slDataOnly
            // 
            this.slDataOnly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slDataOnly.Font = new System.Drawing.Font("宋体", 10F);
            this.slDataOnly.IsTurnOn = true;
            this.slDataOnly.Location = new System.Drawing.Point(286, 4);
            this.slDataOnly.Margin = new System.Windows.Forms.Padding(4);
            this.slDataOnly.Name = "slDataOnly";
            this.slDataOnly.SignalColor = System.Drawing.Color.Silver;
            this.slDataOnly.Size = new System.Drawing.Size(133, 22);
            this.slDataOnly.TabIndex = 10;
            this.slDataOnly.Text = "有账无物";
            this.slDataOnly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slEmpty
            // 
            this.slEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slEmpty.Font = new System.Drawing.Font("宋体", 10F);
            this.slEmpty.IsTurnOn = true;
            this.slEmpty.Location = new System.Drawing.Point(427, 4);
            this.slEmpty.Margin = new System.Windows.Forms.Padding(4);
            this.slEmpty.Name = "slEmpty";
            this.slEmpty.SignalColor = System.Drawing.Color.Silver;
            this.slEmpty.Size = new System.Drawing.Size(133, 22);
            this.slEmpty.TabIndex = 11;
            this.slEmpty.Text = "无账无物";
            this.slEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnJobDataHistory
            // 
            this.btnJobDataHistory.AutoSize = true;
            this.btnJobDataHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJobDataHistory.Location = new System.Drawing.Point(464, 4);
            this.btnJobDataHistory.Margin = new System.Windows.Forms.Padding(4);
            this.btnJobDataHistory.Name = "btnJobDataHistory";
            this.btnJobDataHistory.Size = new System.Drawing.Size(152, 32);
            this.btnJobDataHistory.TabIndex = 14;
            this.btnJobDataHistory.Text = "接收发送履历";
            this.btnJobDataHistory.UseVisualStyleBackColor = true;
            this.btnJobDataHistory.Font = new System.Drawing.Font("宋体", 10F);
            this.btnJobDataHistory.Click += new System.EventHandler(this.btnJobDataHistory_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mainPanel.Location = new System.Drawing.Point(4, 4);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(4);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(814, 336);
            this.mainPanel.TabIndex = 15;
            // 
            // btnTransfer
            // 
            this.btnTransfer.AutoSize = true;
            this.btnTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTransfer.Font = new System.Drawing.Font("宋体", 10F);
            this.btnTransfer.Location = new System.Drawing.Point(344, 4);
            this.btnTransfer.Margin = new System.Windows.Forms.Padding(4);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(112, 32);
            this.btnTransfer.TabIndex = 16;
            this.btnTransfer.Text = "账务转移";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // tlpJobDataColor
            // 
            this.tlpJobDataColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpJobDataColor.ColumnCount = 5;
            this.tlpJobDataColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataColor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpJobDataColor.Controls.Add(this.slProdlOnly, 1, 0); // 列1：有物无账
            this.tlpJobDataColor.Controls.Add(this.slDataOnly, 2, 0); // 列2：有账无物
            this.tlpJobDataColor.Controls.Add(this.slEmpty, 3, 0); // 列3：无账无物
            this.tlpJobDataColor.Controls.Add(this.slBoth, 0, 0); // 列0：账物一致（靠左）
            this.tlpJobDataColor.Location = new System.Drawing.Point(3, 343);
            this.tlpJobDataColor.Margin = new System.Windows.Forms.Padding(4);
            this.tlpJobDataColor.Name = "tlpJobDataColor";
            this.tlpJobDataColor.RowCount = 1;
            this.tlpJobDataColor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpJobDataColor.Size = new System.Drawing.Size(814, 30);
            this.tlpJobDataColor.TabIndex = 17;
            // 
            // tlpJobDataButton
            // 
            this.tlpJobDataButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpJobDataButton.ColumnCount = 6;
            this.tlpJobDataButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpJobDataButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpJobDataButton.Controls.Add(this.btnRemove, 0, 0);
            this.tlpJobDataButton.Controls.Add(this.btnRecovery, 1, 0);
            this.tlpJobDataButton.Controls.Add(this.btnTransfer, 3, 0);
            this.tlpJobDataButton.Controls.Add(this.btnJobDataHistory, 4, 0);
            this.tlpJobDataButton.Controls.Add(this.btnRequest, 2, 0);
            this.tlpJobDataButton.Location = new System.Drawing.Point(3, 376);
            this.tlpJobDataButton.Margin = new System.Windows.Forms.Padding(4);
            this.tlpJobDataButton.Name = "tlpJobDataButton";
            this.tlpJobDataButton.RowCount = 1;
            this.tlpJobDataButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpJobDataButton.Size = new System.Drawing.Size(814, 40);
            this.tlpJobDataButton.TabIndex = 18;
            // 
            // UcWorkLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpJobDataButton);
            this.Controls.Add(this.tlpJobDataColor);
            this.Controls.Add(this.mainPanel);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UcWorkLayout";
            this.Size = new System.Drawing.Size(820, 420);
            this.tlpJobDataColor.ResumeLayout(false);
            this.tlpJobDataButton.ResumeLayout(false);
            this.tlpJobDataButton.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnRecovery;
        private System.Windows.Forms.Button btnRequest;
        private Windows.Forms.SignalLabel slBoth;
        private Windows.Forms.SignalLabel slProdlOnly;
        private Windows.Forms.SignalLabel slDataOnly;
        private Windows.Forms.SignalLabel slEmpty;
        private System.Windows.Forms.Button btnJobDataHistory;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.TableLayoutPanel tlpJobDataColor;
        private System.Windows.Forms.TableLayoutPanel tlpJobDataButton;
    }
}
