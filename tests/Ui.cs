using System.Diagnostics;
using System.Reflection;
using System.Threading;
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
            // A host's UI thread runs the controls' awaits on this context.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new Form { Width = width, Height = height };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Pump();
            return form;
        }

        /// <summary>
        /// Pumps messages for a while, so queued work and short awaits complete.
        /// </summary>
        public static void Pump(int milliseconds = 50)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>
        /// Pumps messages until the condition holds, for at most five seconds.
        /// </summary>
        public static void PumpUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Pump();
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
