// Stand-in for the maker's Garretor.Windows library: a button with a selected state.
using System.Drawing;
using System.Windows.Forms;

namespace Garretor.Windows.Forms
{
    /// <summary>
    /// While IsSelected it shows SelectedBackColor, SelectedForeColor and SelectedText, otherwise
    /// its own; with AutoSelected a click toggles IsSelected.
    /// </summary>
    public class SelectableButton : Button
    {
        private bool _isSelected;
        private string _text;
        private Color _backColor;
        private Color _foreColor;
        private bool _useVisualStyleBackColor;

        public bool AutoSelected { get; set; } = true;
        public Color SelectedBackColor { get; set; } = Color.DeepSkyBlue;
        public Color SelectedForeColor { get; set; } = SystemColors.ControlText;
        public string SelectedText { get; set; } = string.Empty;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (value == _isSelected)
                {
                    return;
                }
                _isSelected = value;
                if (value)
                {
                    _text = Text;
                    _backColor = BackColor;
                    _foreColor = ForeColor;
                    _useVisualStyleBackColor = UseVisualStyleBackColor;
                    Text = SelectedText;
                    BackColor = SelectedBackColor;
                    ForeColor = SelectedForeColor;
                }
                else
                {
                    Text = _text;
                    BackColor = _backColor;
                    ForeColor = _foreColor;
                    UseVisualStyleBackColor = _useVisualStyleBackColor;
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (AutoSelected)
            {
                IsSelected = !IsSelected;
            }
            base.OnClick(e);
        }
    }
}
