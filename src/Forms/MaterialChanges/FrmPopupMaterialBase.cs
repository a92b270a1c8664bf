/*
 * Base for popups that show material station information. Subclasses must implement Init with a
 * position index and name. Every instance of any subclass writes the one static IsVisible flag,
 * setting it on load and clearing it on close, so the flag reflects whichever popup was most
 * recently loaded or closed.
 */
#nullable disable
using System.Windows.Forms;
using Garretor.CIM.UI.Forms;
using System;

namespace Garretor.CIM.UI.Forms.MaterialChanges
{
    /// <summary>
    /// 物料工位数据信息弹窗
    /// 物料使用信息弹框
    /// </summary>
    public abstract partial class FrmPopupMaterialBase : FrmPopupBase
    {
        /// <summary>
        /// 弹窗状态
        /// </summary>
        public static bool IsVisible { get; set; }
        /// <summary>
        /// 弹窗构造函数
        /// </summary>
        public FrmPopupMaterialBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public abstract void Init(int positionIndex, string positionName);

        /// <summary>
        /// 弹窗加载
        /// </summary>
        private void FrmPopupMaterialBase_Load(object sender, EventArgs e)
        {
            IsVisible = true;
        }

        /// <summary>
        /// 弹窗关闭
        /// </summary>
        private void FrmPopupMaterialBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsVisible = false;
        }
    }
}
