// Stand-in for the maker's Garretor.Windows library: the extension methods the controls call.
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Garretor.Windows
{
    public static class Extensions
    {
        /// <summary>
        /// Sets the control's protected DoubleBuffered property.
        /// </summary>
        public static void SetDoubleBuffered(this Control control, bool doubleBuffered)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(control, doubleBuffered, null);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
