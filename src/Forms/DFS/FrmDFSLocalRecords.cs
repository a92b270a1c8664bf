/*
 * Shows one DFS record's local directory, file name and full path as three read-only rows, each a
 * caption and a text box, in a two-column table inside a popup centred on its parent.
 */
using System.Windows.Forms;
using Garretor.CIM.DFS.Storage.DatabaseStore;

namespace Garretor.CIM.UI.Forms.DFS
{
    /// <summary>
    /// DFS 记录的本地文件
    /// </summary>
    public class FrmDFSLocalRecords : FrmPopupBase
    {
        public FrmDFSLocalRecords(DFSEntity dfsEntity)
        {
            // The caption column is fixed at 90 pixels and the value column takes the rest;
            // RowCount 3 matches the three AddRow calls below.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow(table, "本地目录", dfsEntity.LocalDirectory);
            AddRow(table, "文件名", dfsEntity.LocalFileName);
            AddRow(table, "本地全路径", dfsEntity.LocalFilePath);
            Controls.Add(table);

            Text = "本地文件";
            ClientSize = new System.Drawing.Size(600, 130);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Adds a caption and then its value; the table fills its cells left to right, so each call
        /// takes up exactly one row of the two columns.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string caption, string value)
        {
            table.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            table.Controls.Add(new TextBox { Text = value, ReadOnly = true, Dock = DockStyle.Fill });
        }
    }
}
