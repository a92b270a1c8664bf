// Stand-in for the maker's Garretor.Windows library: a label with a signal lamp before its text.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garretor.Windows.Forms
{
    /// <summary>
    /// Draws a round lamp before its Text: SignalColor while IsTurnOn, grey while off.
    /// </summary>
    public class SignalLabel : Label
    {
        private bool _isTurnOn;
        private Color _signalColor = Color.Lime;

        public bool IsTurnOn
        {
            get => _isTurnOn;
            set { _isTurnOn = value; Invalidate(); }
        }

        public Color SignalColor
        {
            get => _signalColor;
            set { _signalColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var diameter = Math.Max(4, Math.Min(Height, Font.Height) - 4);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(IsTurnOn ? SignalColor : Color.Gray))
            {
                e.Graphics.FillEllipse(brush, 2, (Height - diameter) / 2, diameter, diameter);
            }
            var textBounds = new Rectangle(diameter + 6, 0, Math.Max(0, Width - diameter - 6), Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
