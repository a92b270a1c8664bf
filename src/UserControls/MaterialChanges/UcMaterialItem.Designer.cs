namespace Garretor.CIM.UI.UserControls.MaterialChanges
{
    partial class UcMaterialItem<TMaterialUsing>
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
            this.tlpMaterial = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tlpMaterial
            // 
            this.tlpMaterial.AutoSize = true;
            this.tlpMaterial.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpMaterial.ColumnCount = 2;
            this.tlpMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpMaterial.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpMaterial.Location = new System.Drawing.Point(4, 4);
            this.tlpMaterial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpMaterial.Name = "tlpMaterial";
            this.tlpMaterial.RowCount = 1;
            this.tlpMaterial.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMaterial.Size = new System.Drawing.Size(244, 24);
            this.tlpMaterial.TabIndex = 2;
            // 
            // UcMaterialItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMaterial);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UcMaterialItem";
            this.Size = new System.Drawing.Size(250, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpMaterial;
    }
}
