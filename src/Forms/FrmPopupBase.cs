using System.Windows.Forms;

namespace Garretor.CIM.UI.Forms
{
    /// <summary>
    /// 弹窗基类
    /// </summary>
    public class FrmPopupBase : Form
    {
    }
}
