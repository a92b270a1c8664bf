namespace Garretor.CIM.UI.UserControls.MaterialChanges
{
    partial class UcMaterialList<TMaterialUsing, TFrmPopupMaterialBase>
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
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.tlpMaterialItemList = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.Controls.Add(this.panelContainer);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(800, 560);
            this.panelMain.TabIndex = 0;
            // 
            // panelContainer
            // 
            this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.panelContainer.Controls.Add(this.tlpMaterialItemList);
            this.panelContainer.Location = new System.Drawing.Point(4, 4);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Padding = new System.Windows.Forms.Padding(4, 13, 4, 13);
            this.panelContainer.Size = new System.Drawing.Size(794, 50);
            this.panelContainer.TabIndex = 0;
            // 
            // tlpMaterialItemList
            // 
            this.tlpMaterialItemList.ColumnCount = 3;
            this.tlpMaterialItemList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpMaterialItemList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpMaterialItemList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpMaterialItemList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMaterialItemList.Location = new System.Drawing.Point(4, 13);
            this.tlpMaterialItemList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpMaterialItemList.Name = "tlpMaterialItemList";
            this.tlpMaterialItemList.RowCount = 1;
            this.tlpMaterialItemList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMaterialItemList.Size = new System.Drawing.Size(786, 24);
            this.tlpMaterialItemList.TabIndex = 0;
            // 
            // UcMaterialList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UcMaterialList";
            this.Size = new System.Drawing.Size(800, 560);
            this.Load += new System.EventHandler(this.UcMaterialList_Load);
            this.panelMain.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.TableLayoutPanel tlpMaterialItemList;
    }
}
