/*
 * Base control that adds three helpers, each showing a modal OK-only message box owned by the
 * given window, on top of the theme control with a 9-point font and a 150 by 150 default size. The
 * helpers differ only in icon and caption.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Garretor.Windows;

namespace Garretor.CIM.UI.UserControls
{
    public class UserControlBase : ThemeUserControl
    {
        public UserControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The captions are fixed literals, so they do not follow any language switch.
        /// </summary>
        public void MessageBoxInfo(IWin32Window owner, string str)
        {
            MessageBox.Show(owner, str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void MessageBoxWarning(IWin32Window owner, string str)
        {
            MessageBox.Show(owner, str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void MessageBoxError(IWin32Window owner, string str)
        {
            MessageBox.Show(owner, str, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // UserControlBase
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Name = "UserControlBase";
            Size = new Size(150, 150);
            ResumeLayout(false);
        }

        #endregion
    }
}
