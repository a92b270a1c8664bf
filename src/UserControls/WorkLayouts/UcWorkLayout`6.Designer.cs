namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    partial class UcWorkLayout<TJobData, TFrmPopupRemove, TFrmPopupRecovery, TFrmPopupRequest, TFrmPopupJobDataHistory, TFrmPopupTransfer>
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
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
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Font = new System.Drawing.Font("宋体", 10F);
            this.btnRemove.Location = new System.Drawing.Point(10, 376);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 35);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "拔片";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRecovery
            // 
            this.btnRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecovery.Font = new System.Drawing.Font("宋体", 10F);
            this.btnRecovery.Location = new System.Drawing.Point(91, 376);
            this.btnRecovery.Name = "btnRecovery";
            this.btnRecovery.Size = new System.Drawing.Size(86, 35);
            this.btnRecovery.TabIndex = 2;
            this.btnRecovery.Text = "拔片履历";
            this.btnRecovery.UseVisualStyleBackColor = true;
            this.btnRecovery.Click += new System.EventHandler(this.btnRecovery_Click);
            // 
            // btnRequest
            // 
            this.btnRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRequest.Font = new System.Drawing.Font("宋体", 10F);
            this.btnRequest.Location = new System.Drawing.Point(183, 376);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(86, 35);
            this.btnRequest.TabIndex = 3;
            this.btnRequest.Text = "复投建账";
            this.btnRequest.UseVisualStyleBackColor = true;
            this.btnRequest.Click += new System.EventHandler(this.btnRequest_Click);
            // 
            // slBoth
            // 
            this.slBoth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.slBoth.Font = new System.Drawing.Font("宋体", 10F);
            this.slBoth.IsTurnOn = true;
            this.slBoth.Location = new System.Drawing.Point(32, 346);
            this.slBoth.Name = "slBoth";
            this.slBoth.SignalColor = System.Drawing.Color.Silver;
            this.slBoth.Size = new System.Drawing.Size(80, 20);
            this.slBoth.TabIndex = 8;
            this.slBoth.Text = "账物一致";
            // 
            // slProdlOnly
            // 
            this.slProdlOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.slProdlOnly.Font = new System.Drawing.Font("宋体", 10F);
            this.slProdlOnly.IsTurnOn = true;
            this.slProdlOnly.Location = new System.Drawing.Point(127, 346);
            this.slProdlOnly.Name = "slProdlOnly";
            this.slProdlOnly.SignalColor = System.Drawing.Color.Silver;
            this.slProdlOnly.Size = new System.Drawing.Size(80, 20);
            this.slProdlOnly.TabIndex = 9;
            this.slProdlOnly.Text = "有物无账";
            // 
            // slDataOnly
            // 
            this.slDataOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.slDataOnly.Font = new System.Drawing.Font("宋体", 10F);
            this.slDataOnly.IsTurnOn = true;
            this.slDataOnly.Location = new System.Drawing.Point(222, 346);
            this.slDataOnly.Name = "slDataOnly";
            this.slDataOnly.SignalColor = System.Drawing.Color.Silver;
            this.slDataOnly.Size = new System.Drawing.Size(80, 20);
            this.slDataOnly.TabIndex = 10;
            this.slDataOnly.Text = "有账无物";
            // 
            // slEmpty
            // 
            this.slEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.slEmpty.Font = new System.Drawing.Font("宋体", 10F);
            this.slEmpty.IsTurnOn = true;
            this.slEmpty.Location = new System.Drawing.Point(317, 346);
            this.slEmpty.Name = "slEmpty";
            this.slEmpty.SignalColor = System.Drawing.Color.Silver;
            this.slEmpty.Size = new System.Drawing.Size(80, 20);
            this.slEmpty.TabIndex = 11;
            this.slEmpty.Text = "无账无物";
            // 
            // btnJobDataHistory
            // 
            this.btnJobDataHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnJobDataHistory.Font = new System.Drawing.Font("宋体", 10F);
            this.btnJobDataHistory.Location = new System.Drawing.Point(367, 376);
            this.btnJobDataHistory.Name = "btnJobDataHistory";
            this.btnJobDataHistory.Size = new System.Drawing.Size(120, 35);
            this.btnJobDataHistory.TabIndex = 14;
            this.btnJobDataHistory.Text = "接收发送履历";
            this.btnJobDataHistory.UseVisualStyleBackColor = true;
            this.btnJobDataHistory.Click += new System.EventHandler(this.btnJobDataHistory_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Location = new System.Drawing.Point(3, 3);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(814, 329);
            this.mainPanel.TabIndex = 15;
            // 
            // btnTransfer
            // 
            this.btnTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTransfer.Font = new System.Drawing.Font("宋体", 10F);
            this.btnTransfer.Location = new System.Drawing.Point(275, 376);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(86, 35);
            this.btnTransfer.TabIndex = 16;
            this.btnTransfer.Text = "账务转移";
            this.btnTransfer.UseVisualStyleBackColor = true;
            this.btnTransfer.Click += new System.EventHandler(this.btnTransfer_Click);
            // 
            // UcWorkLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.btnJobDataHistory);
            this.Controls.Add(this.slEmpty);
            this.Controls.Add(this.slDataOnly);
            this.Controls.Add(this.slProdlOnly);
            this.Controls.Add(this.slBoth);
            this.Controls.Add(this.btnRequest);
            this.Controls.Add(this.btnRecovery);
            this.Controls.Add(this.btnRemove);
            this.Name = "UcWorkLayout";
            this.Size = new System.Drawing.Size(820, 420);
            this.Load += new System.EventHandler(this.UcWorkLayout_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnRecovery;
        private System.Windows.Forms.Button btnRequest;
        private Garretor.Windows.Forms.SignalLabel slBoth;
        private Garretor.Windows.Forms.SignalLabel slProdlOnly;
        private Garretor.Windows.Forms.SignalLabel slDataOnly;
        private Garretor.Windows.Forms.SignalLabel slEmpty;
        private System.Windows.Forms.Button btnJobDataHistory;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button btnTransfer;
    }
}
