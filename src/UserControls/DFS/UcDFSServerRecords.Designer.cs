namespace Garretor.CIM.UI.UserControls.DFS
{
    partial class UcDFSServerRecords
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

        /// <summary>
        /// Windows 窗体设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            panel4 = new System.Windows.Forms.Panel();
            panel6 = new System.Windows.Forms.Panel();
            panel5 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            DataGridView = new System.Windows.Forms.DataGridView();
            panel3 = new System.Windows.Forms.Panel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel7 = new System.Windows.Forms.Panel();
            panel8 = new System.Windows.Forms.Panel();
            SearchButton = new System.Windows.Forms.Button();
            panel9 = new System.Windows.Forms.Panel();
            StartDateTextBox = new System.Windows.Forms.DateTimePicker();
            panel10 = new System.Windows.Forms.Panel();
            EndDateTextBox = new System.Windows.Forms.DateTimePicker();
            panel11 = new System.Windows.Forms.Panel();
            JobIdTextBox = new System.Windows.Forms.TextBox();
            panel1 = new System.Windows.Forms.Panel();
            TipsLabel = new System.Windows.Forms.Label();
            TotalCountLabel = new System.Windows.Forms.Label();
            PageSizeLabel = new System.Windows.Forms.Label();
            NextButton = new System.Windows.Forms.Button();
            PreButton = new System.Windows.Forms.Button();
            PageIndexLabel = new System.Windows.Forms.Label();
            DfsGridPanelId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridServerIp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridIsSuccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridCreationTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridLocalFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridUploadTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridServerFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridLocalDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridServerDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridLocalPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DfsGridLocalFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            panel4.SuspendLayout();
            panel6.SuspendLayout();
            panel5.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DataGridView).BeginInit();
            panel3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel8.SuspendLayout();
            panel9.SuspendLayout();
            panel10.SuspendLayout();
            panel11.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel4
            // 
            panel4.Controls.Add(panel6);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1080, 513);
            panel4.TabIndex = 9;
            // 
            // panel6
            // 
            panel6.Controls.Add(panel5);
            panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(1080, 513);
            panel6.TabIndex = 8;
            // 
            // panel5
            // 
            panel5.Controls.Add(panel2);
            panel5.Controls.Add(panel3);
            panel5.Controls.Add(panel1);
            panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            panel5.Location = new System.Drawing.Point(0, 0);
            panel5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel5.Name = "panel5";
            panel5.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel5.Size = new System.Drawing.Size(1080, 513);
            panel5.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.Controls.Add(DataGridView);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(3, 44);
            panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1074, 406);
            panel2.TabIndex = 7;
            // 
            // DataGridView
            // 
            DataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            DataGridView.ColumnHeadersHeight = 36;
            DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { DfsGridPanelId, DfsGridServerIp, DfsGridIsSuccess, DfsGridMessage, DfsGridFileType, DfsGridCreationTime, DfsGridLocalFilePath, DfsGridUploadTime, DfsGridServerFilePath, DfsGridId, DfsGridLocalDirectory, DfsGridServerDirectory, DfsGridLocalPath, DfsGridLocalFileName });
            DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            DataGridView.Location = new System.Drawing.Point(0, 0);
            DataGridView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            DataGridView.Name = "DataGridView";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)134));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            DataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            DataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            DataGridView.RowTemplate.Height = 30;
            DataGridView.Size = new System.Drawing.Size(1074, 406);
            DataGridView.TabIndex = 12;
            DataGridView.CellContentClick += DataGridView_CellContentClick;
            DataGridView.CellFormatting += DataGridView_CellFormatting;
            DataGridView.RowHeaderMouseClick += DataGridView_RowHeaderMouseClick;
            DataGridView.RowsAdded += DataGridView_RowsAdded;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.SystemColors.ControlLight;
            panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel3.Controls.Add(tableLayoutPanel1);
            panel3.Dock = System.Windows.Forms.DockStyle.Top;
            panel3.Location = new System.Drawing.Point(3, 4);
            panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1074, 40);
            panel3.TabIndex = 33;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 187F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 187F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(panel7, 4, 0);
            tableLayoutPanel1.Controls.Add(panel8, 3, 0);
            tableLayoutPanel1.Controls.Add(panel9, 0, 0);
            tableLayoutPanel1.Controls.Add(panel10, 1, 0);
            tableLayoutPanel1.Controls.Add(panel11, 2, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1072, 38);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // panel7
            // 
            panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            panel7.Location = new System.Drawing.Point(842, 4);
            panel7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(227, 30);
            panel7.TabIndex = 0;
            // 
            // panel8
            // 
            panel8.Controls.Add(SearchButton);
            panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            panel8.Location = new System.Drawing.Point(610, 4);
            panel8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(226, 30);
            panel8.TabIndex = 4;
            // 
            // SearchButton
            // 
            SearchButton.Dock = System.Windows.Forms.DockStyle.Left;
            SearchButton.Location = new System.Drawing.Point(0, 0);
            SearchButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            SearchButton.Name = "SearchButton";
            SearchButton.Size = new System.Drawing.Size(90, 30);
            SearchButton.TabIndex = 4;
            SearchButton.Text = "查询";
            SearchButton.UseVisualStyleBackColor = true;
            SearchButton.Click += SearchButton_Click;
            // 
            // panel9
            // 
            panel9.Controls.Add(StartDateTextBox);
            panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            panel9.Location = new System.Drawing.Point(3, 3);
            panel9.Name = "panel9";
            panel9.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            panel9.Size = new System.Drawing.Size(181, 32);
            panel9.TabIndex = 5;
            // 
            // StartDateTextBox
            // 
            StartDateTextBox.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            StartDateTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            StartDateTextBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            StartDateTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            StartDateTextBox.Location = new System.Drawing.Point(0, 5);
            StartDateTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            StartDateTextBox.Name = "StartDateTextBox";
            StartDateTextBox.Size = new System.Drawing.Size(181, 21);
            StartDateTextBox.TabIndex = 5;
            // 
            // panel10
            // 
            panel10.Controls.Add(EndDateTextBox);
            panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            panel10.Location = new System.Drawing.Point(190, 3);
            panel10.Name = "panel10";
            panel10.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            panel10.Size = new System.Drawing.Size(181, 32);
            panel10.TabIndex = 6;
            // 
            // EndDateTextBox
            // 
            EndDateTextBox.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            EndDateTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            EndDateTextBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            EndDateTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            EndDateTextBox.Location = new System.Drawing.Point(0, 5);
            EndDateTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            EndDateTextBox.Name = "EndDateTextBox";
            EndDateTextBox.Size = new System.Drawing.Size(181, 21);
            EndDateTextBox.TabIndex = 6;
            // 
            // panel11
            // 
            panel11.Controls.Add(JobIdTextBox);
            panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            panel11.Location = new System.Drawing.Point(377, 3);
            panel11.Name = "panel11";
            panel11.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            panel11.Size = new System.Drawing.Size(227, 32);
            panel11.TabIndex = 7;
            // 
            // JobIdTextBox
            // 
            JobIdTextBox.Location = new System.Drawing.Point(3, 5);
            JobIdTextBox.Name = "JobIdTextBox";
            JobIdTextBox.Size = new System.Drawing.Size(221, 21);
            JobIdTextBox.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Controls.Add(TipsLabel);
            panel1.Controls.Add(TotalCountLabel);
            panel1.Controls.Add(PageSizeLabel);
            panel1.Controls.Add(NextButton);
            panel1.Controls.Add(PreButton);
            panel1.Controls.Add(PageIndexLabel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(3, 450);
            panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1074, 59);
            panel1.TabIndex = 1;
            // 
            // TipsLabel
            // 
            TipsLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            TipsLabel.AutoSize = true;
            TipsLabel.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            TipsLabel.Location = new System.Drawing.Point(360, 38);
            TipsLabel.Name = "TipsLabel";
            TipsLabel.Size = new System.Drawing.Size(263, 12);
            TipsLabel.TabIndex = 10;
            TipsLabel.Text = "每隔{0}小时会自动清理超出{1}天的本地DFS记录";
            // 
            // TotalCountLabel
            // 
            TotalCountLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            TotalCountLabel.AutoSize = true;
            TotalCountLabel.Location = new System.Drawing.Point(510, 12);
            TotalCountLabel.Name = "TotalCountLabel";
            TotalCountLabel.Size = new System.Drawing.Size(35, 12);
            TotalCountLabel.TabIndex = 9;
            TotalCountLabel.Text = "共0条";
            // 
            // PageSizeLabel
            // 
            PageSizeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            PageSizeLabel.AutoSize = true;
            PageSizeLabel.Location = new System.Drawing.Point(722, 12);
            PageSizeLabel.Name = "PageSizeLabel";
            PageSizeLabel.Size = new System.Drawing.Size(59, 12);
            PageSizeLabel.TabIndex = 8;
            PageSizeLabel.Text = "每页500条";
            // 
            // NextButton
            // 
            NextButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            NextButton.Location = new System.Drawing.Point(595, 2);
            NextButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            NextButton.Name = "NextButton";
            NextButton.Size = new System.Drawing.Size(90, 32);
            NextButton.TabIndex = 7;
            NextButton.Text = "下一页";
            NextButton.UseVisualStyleBackColor = true;
            NextButton.Click += NextButton_Click;
            // 
            // PreButton
            // 
            PreButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            PreButton.Enabled = false;
            PreButton.Location = new System.Drawing.Point(300, 2);
            PreButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            PreButton.Name = "PreButton";
            PreButton.Size = new System.Drawing.Size(90, 32);
            PreButton.TabIndex = 6;
            PreButton.Text = "上一页";
            PreButton.UseVisualStyleBackColor = true;
            PreButton.Click += PreButton_Click;
            // 
            // PageIndexLabel
            // 
            PageIndexLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            PageIndexLabel.AutoSize = true;
            PageIndexLabel.Location = new System.Drawing.Point(432, 12);
            PageIndexLabel.Name = "PageIndexLabel";
            PageIndexLabel.Size = new System.Drawing.Size(35, 12);
            PageIndexLabel.TabIndex = 5;
            PageIndexLabel.Text = "第1页";
            // 
            // DfsGridPanelId
            // 
            DfsGridPanelId.DataPropertyName = "PanelId";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DfsGridPanelId.DefaultCellStyle = dataGridViewCellStyle3;
            DfsGridPanelId.HeaderText = "玻璃ID";
            DfsGridPanelId.Name = "DfsGridPanelId";
            DfsGridPanelId.ReadOnly = true;
            DfsGridPanelId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            DfsGridPanelId.Width = 250;
            // 
            // DfsGridServerIp
            // 
            DfsGridServerIp.DataPropertyName = "ServerIp";
            DfsGridServerIp.HeaderText = "Ip通道";
            DfsGridServerIp.Name = "DfsGridServerIp";
            DfsGridServerIp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            DfsGridServerIp.Width = 160;
            // 
            // DfsGridIsSuccess
            // 
            DfsGridIsSuccess.DataPropertyName = "Status";
            DfsGridIsSuccess.HeaderText = "上抛结果";
            DfsGridIsSuccess.Name = "DfsGridIsSuccess";
            DfsGridIsSuccess.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            DfsGridIsSuccess.Width = 130;
            // 
            // DfsGridMessage
            // 
            DfsGridMessage.DataPropertyName = "Message";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DfsGridMessage.DefaultCellStyle = dataGridViewCellStyle4;
            DfsGridMessage.HeaderText = "异常信息";
            DfsGridMessage.Name = "DfsGridMessage";
            DfsGridMessage.ReadOnly = true;
            DfsGridMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            DfsGridMessage.Width = 500;
            // 
            // DfsGridFileType
            // 
            DfsGridFileType.DataPropertyName = "FileType";
            DfsGridFileType.HeaderText = "文件类型";
            DfsGridFileType.Name = "DfsGridFileType";
            // 
            // DfsGridCreationTime
            // 
            DfsGridCreationTime.DataPropertyName = "CreationTime";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            DfsGridCreationTime.DefaultCellStyle = dataGridViewCellStyle5;
            DfsGridCreationTime.HeaderText = "创建时间";
            DfsGridCreationTime.Name = "DfsGridCreationTime";
            DfsGridCreationTime.ReadOnly = true;
            DfsGridCreationTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            DfsGridCreationTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            DfsGridCreationTime.Width = 160;
            // 
            // DfsGridLocalFilePath
            // 
            DfsGridLocalFilePath.DataPropertyName = "LocalFilePath";
            DfsGridLocalFilePath.HeaderText = "本地全路径";
            DfsGridLocalFilePath.Name = "DfsGridLocalFilePath";
            DfsGridLocalFilePath.Width = 700;
            // 
            // DfsGridUploadTime
            // 
            DfsGridUploadTime.DataPropertyName = "UploadTime";
            DfsGridUploadTime.HeaderText = "上抛时间";
            DfsGridUploadTime.Name = "DfsGridUploadTime";
            DfsGridUploadTime.Width = 160;
            // 
            // DfsGridServerFilePath
            // 
            DfsGridServerFilePath.DataPropertyName = "ServerFilePath";
            DfsGridServerFilePath.HeaderText = "服务器全路径";
            DfsGridServerFilePath.Name = "DfsGridServerFilePath";
            DfsGridServerFilePath.Width = 700;
            // 
            // DfsGridId
            // 
            DfsGridId.DataPropertyName = "Id";
            DfsGridId.HeaderText = "隐藏主键Id";
            DfsGridId.Name = "DfsGridId";
            DfsGridId.ReadOnly = true;
            DfsGridId.Visible = false;
            // 
            // DfsGridLocalDirectory
            // 
            DfsGridLocalDirectory.DataPropertyName = "LocalDirectory";
            DfsGridLocalDirectory.HeaderText = "隐藏LocalDirectory";
            DfsGridLocalDirectory.Name = "DfsGridLocalDirectory";
            DfsGridLocalDirectory.Visible = false;
            // 
            // DfsGridServerDirectory
            // 
            DfsGridServerDirectory.DataPropertyName = "ServerDirectory";
            DfsGridServerDirectory.HeaderText = "隐藏ServerDirectory";
            DfsGridServerDirectory.Name = "DfsGridServerDirectory";
            DfsGridServerDirectory.Visible = false;
            // 
            // DfsGridLocalPath
            // 
            DfsGridLocalPath.DataPropertyName = "LocalPath";
            DfsGridLocalPath.HeaderText = "隐藏LocalPath";
            DfsGridLocalPath.Name = "DfsGridLocalPath";
            DfsGridLocalPath.Visible = false;
            // 
            // DfsGridLocalFileName
            // 
            DfsGridLocalFileName.DataPropertyName = "LocalFileName";
            DfsGridLocalFileName.HeaderText = "隐藏LocalFileName";
            DfsGridLocalFileName.Name = "DfsGridLocalFileName";
            DfsGridLocalFileName.Visible = false;
            // 
            // UcDFSServerRecords
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel4);
            Name = "UcDFSServerRecords";
            Size = new System.Drawing.Size(1080, 513);
            panel4.ResumeLayout(false);
            panel6.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)DataGridView).EndInit();
            panel3.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            panel8.ResumeLayout(false);
            panel9.ResumeLayout(false);
            panel10.ResumeLayout(false);
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label TotalCountLabel;
        private System.Windows.Forms.Label PageSizeLabel;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Button PreButton;
        private System.Windows.Forms.Label PageIndexLabel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.DateTimePicker StartDateTextBox;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.DateTimePicker EndDateTextBox;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox JobIdTextBox;
        private System.Windows.Forms.Label TipsLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridPanelId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridServerIp;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridIsSuccess;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridFileType;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridCreationTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridLocalFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridUploadTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridServerFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridId;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridLocalDirectory;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridServerDirectory;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridLocalPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn DfsGridLocalFileName;
    }
}
