// Stand-in for the maker's Garretor.Windows library: the themed UserControl base of the controls.
using System.Windows.Forms;

namespace Garretor.Windows
{
    /// <summary>
    /// The UserControl base of the controls; the theme itself is not part of this stand-in.
    /// </summary>
    public class ThemeUserControl : UserControl
    {
    }
}
