using System.Windows.Forms;

namespace Garretor.CIM.UI.Forms.MaterialChanges
{
    /// <summary>
    /// 物料工位数据信息弹窗 - 设计图
    /// </summary>
    partial class FrmPopupMaterialBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            SuspendLayout();
            // 
            // FrmPopupMaterialBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Name = "FrmPopupMaterialBase";
            Text = "FrmPopupMaterialBase";
            FormClosed += FrmPopupMaterialBase_FormClosed;
            Load += FrmPopupMaterialBase_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}
