/*
 * Picks the block type name that best fits the event selected in cbbEventName. Both names are
 * split into camel-case words, and the candidates for the chosen block type are narrowed by word
 * containment. The remaining candidates are then ranked by a word-level difference count, and the
 * winner is stored in selectBlock. The class also counts open monitors, releases the timer on
 * close, and lays out the header, the two tree views and the timer.
 */
using Garretor.CIM.Entities.Monitor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Garretor.CIM.UI.Forms.Other.Monitor
{
    /// <summary>
    /// PLC的块监控 - Address Block
    /// </summary>
    public partial class FrmPopupAddressBlockMonitor<TtriggerBlock> : FrmPopupBase where TtriggerBlock : ITriggerBlock
    {
        /// <summary>
        /// 同时打开的监视器窗口数量提醒上限
        /// </summary>
        public static int FrmLimit = 4;
        /// <summary>
        /// Static fields of a generic class exist once per type argument, so this count is shared
        /// only by monitors with the same TtriggerBlock.
        /// </summary>
        private static int FrmNum = 0;//总共打开的窗口数量

        /// <summary>
        /// 根据输入的参数名，查询匹配度较高的字段
        /// 先按 匹配字段数 进行筛选 再 用 Levenshtein_Distance 进行评分  结果 最低 即 最匹配
        /// </summary>
        private void Lexical_Matching()
        {
            var selecteventName = (KeyValuePair<string, PropertyInfo>)cbbEventName.SelectedItem;
            // Splits at each lowercase-to-uppercase change and before an uppercase letter followed
            // by lowercase, e.g. "PLCDataReport" gives "PLC", "Data", "Report".
            var splitString = Regex.Split(selecteventName.Key, @"(?<!(^|[A-Z]))(?=[A-Z])|(?<!^)(?=[A-Z][a-z])");
            var result = new List<string>();
            // Index 0 takes candidates from LTMtype and index 1 from MTLtype; any other index
            // leaves the list empty, so selectBlock keeps its previous value.
            switch (cbbBlockType.SelectedIndex)
            {
                case 0:
                    foreach (var type in blocksType.LTMtype)
                    {
                        result.Add(type.Name);
                    }
                    break;
                case 1:
                    foreach (var type in blocksType.MTLtype)
                    {
                        result.Add(type.Name);
                    }
                    break;
            }

            // Narrows by at most the first four words and never by the last one; a word that no
            // candidate contains is skipped, so this step cannot empty the list.
            for (int i = 0; i < 4; i++)
            {
                if (splitString.Length > i + 1)
                {
                    var split = splitString[i];
                    var keys = result.Where(x => x.Contains(split)).ToList();
                    if (keys.Count > 0)
                    {
                        result = keys;
                    }
                }
            }

            if (result.Count > 1)
            {
                // The lowest difference wins and ties keep the earlier candidate; a candidate is
                // only taken if its difference is below 99.
                var score = 99;
                for (int i = 0; i < result.Count; i++)
                {
                    var current = Regex.Split(result[i], @"(?<!(^|[A-Z]))(?=[A-Z])|(?<!^)(?=[A-Z][a-z])");
                    var distance = Levenshtein_Distance(current, splitString);
                    if (distance < score)
                    {
                        score = distance;
                        selectBlock = result[i];
                    }
                }
            }
            else if (result.Count > 0)
            {
                selectBlock = result[0];
            }
        }

        /// <summary>
        /// 计算两个分词序列的差异度（基于最长公共子序列），值越小越相似
        /// </summary>
        public int Levenshtein_Distance(string[] str1, string[] str2)
        {
            // Fills a longest-common-subsequence table over whole words compared exactly; e.g.
            // Panel,Data,Report against Panel,Report shares 2 words, giving (3-2) + (2-2) = 1.
            int length1 = str1.Length;
            int length2 = str2.Length;
            int[,] matrix = new int[length1 + 1, length2 + 1];
            for (int i = 0; i <= length1; i++)
            {
                for (int j = 0; j <= length2; j++)
                {
                    if (i == 0 || j == 0)
                    {
                        matrix[i, j] = 0;
                    }
                    else if (str1[i - 1] == str2[j - 1])
                    {
                        matrix[i, j] = matrix[i - 1, j - 1] + 1;
                    }
                    else
                    {
                        matrix[i, j] = Math.Max(matrix[i - 1, j], matrix[i, j - 1]);
                    }
                }
            }
            int common = matrix[length1, length2];
            return length1 - common + (length2 - common);
        }

        /// <summary>
        /// 闭合监视器
        /// </summary>
        private void FrmPopupAddressBlockMonitor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lowers the count shared by monitors of this TtriggerBlock when one of them closes.
            FrmNum--;

            timerMonitor.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns timerMonitor, which is created with Timer(components), so disposing
            // components also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tlpHeader = new TableLayoutPanel();
            cbbEventName = new ComboBox();
            cbbBlockType = new ComboBox();
            btnExecute = new Button();
            cbLiveUpdate = new CheckBox();
            tvBlockData = new TreeView();
            tvBlockEvent = new TreeView();
            splitContainer1 = new SplitContainer();
            timerMonitor = new Timer(components);
            tlpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // tlpHeader
            // 
            tlpHeader.CellBorderStyle = TableLayoutPanelCellBorderStyle.Outset;
            tlpHeader.ColumnCount = 4;
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89F));
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            tlpHeader.Controls.Add(cbbEventName, 1, 0);
            tlpHeader.Controls.Add(cbbBlockType, 0, 0);
            tlpHeader.Controls.Add(btnExecute, 2, 0);
            tlpHeader.Controls.Add(cbLiveUpdate, 3, 0);
            tlpHeader.Dock = DockStyle.Top;
            tlpHeader.Location = new System.Drawing.Point(0, 0);
            tlpHeader.Margin = new Padding(4, 4, 4, 4);
            tlpHeader.Name = "tlpHeader";
            tlpHeader.RowCount = 1;
            tlpHeader.RowStyles.Add(new RowStyle(SizeType.Absolute, 72F));
            tlpHeader.Size = new System.Drawing.Size(634, 40);
            tlpHeader.TabIndex = 0;
            // 
            // cbbEventName
            // 
            cbbEventName.Dock = DockStyle.Fill;
            cbbEventName.DropDownStyle = ComboBoxStyle.DropDownList;
            cbbEventName.FormattingEnabled = true;
            cbbEventName.Location = new System.Drawing.Point(108, 6);
            cbbEventName.Margin = new Padding(4, 4, 4, 4);
            cbbEventName.Name = "cbbEventName";
            cbbEventName.Size = new System.Drawing.Size(322, 24);
            cbbEventName.TabIndex = 3;
            // 
            // cbbBlockType
            // 
            cbbBlockType.Dock = DockStyle.Fill;
            cbbBlockType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbbBlockType.FormattingEnabled = true;
            cbbBlockType.Location = new System.Drawing.Point(6, 6);
            cbbBlockType.Margin = new Padding(4, 4, 4, 4);
            cbbBlockType.Name = "cbbBlockType";
            cbbBlockType.Size = new System.Drawing.Size(92, 24);
            cbbBlockType.TabIndex = 2;
            // 
            // btnExecute
            // 
            btnExecute.Dock = DockStyle.Top;
            btnExecute.Location = new System.Drawing.Point(438, 4);
            btnExecute.Margin = new Padding(2, 2, 2, 2);
            btnExecute.Name = "btnExecute";
            btnExecute.Size = new System.Drawing.Size(85, 32);
            btnExecute.TabIndex = 4;
            btnExecute.Text = "监听";
            btnExecute.UseVisualStyleBackColor = true;
            btnExecute.Click += btnExecute_Click;
            // 
            // cbLiveUpdate
            // 
            cbLiveUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbLiveUpdate.AutoSize = true;
            cbLiveUpdate.Location = new System.Drawing.Point(530, 5);
            cbLiveUpdate.Name = "cbLiveUpdate";
            cbLiveUpdate.Padding = new Padding(6, 6, 0, 0);
            cbLiveUpdate.Size = new System.Drawing.Size(99, 26);
            cbLiveUpdate.TabIndex = 5;
            cbLiveUpdate.Text = "实时";
            cbLiveUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            cbLiveUpdate.UseVisualStyleBackColor = true;
            cbLiveUpdate.CheckedChanged += cbLiveUpdate_CheckedChanged;
            // 
            // tvBlockData
            // 
            tvBlockData.Dock = DockStyle.Fill;
            tvBlockData.Location = new System.Drawing.Point(0, 0);
            tvBlockData.Margin = new Padding(0, 0, 0, 0);
            tvBlockData.Name = "tvBlockData";
            tvBlockData.Size = new System.Drawing.Size(634, 592);
            tvBlockData.TabIndex = 1;
            // 
            // tvBlockEvent
            // 
            tvBlockEvent.Dock = DockStyle.Fill;
            tvBlockEvent.Location = new System.Drawing.Point(0, 0);
            tvBlockEvent.Margin = new Padding(0, 0, 0, 0);
            tvBlockEvent.Name = "tvBlockEvent";
            tvBlockEvent.Size = new System.Drawing.Size(634, 75);
            tvBlockEvent.TabIndex = 0;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 40);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(tvBlockEvent);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(tvBlockData);
            splitContainer1.Size = new System.Drawing.Size(634, 671);
            splitContainer1.SplitterDistance = 75;
            splitContainer1.TabIndex = 2;

            // 
            // FrmPopupAddressBlockMonitor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(634, 711);
            Controls.Add(splitContainer1);
            Controls.Add(tlpHeader);
            Margin = new Padding(4, 4, 4, 4);
            Name = "FrmPopupAddressBlockMonitor";
            Text = "PLC-BlockData监视器";
            FormClosed += FrmPopupAddressBlockMonitor_FormClosed;
            Load += FrmPopupAddressBlockMonitor_Load;
            tlpHeader.ResumeLayout(false);
            tlpHeader.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
