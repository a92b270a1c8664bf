using System.Reflection;
using System.Windows.Forms;

namespace Garretor.CIM.UI.Tests
{
    /// <summary>
    /// Shows a control on a form the way a host does, and reaches its designer fields.
    /// </summary>
    internal static class Ui
    {
        public static Form Show(Control control, int width = 900, int height = 600)
        {
            var form = new Form { Width = width, Height = height };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Pump();
            return form;
        }

        public static void Pump(int times = 5)
        {
            for (var i = 0; i < times; i++)
            {
                Application.DoEvents();
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(owner, args);
        }
    }
}
