/*
 * Builds one card for a material position. The card is a two-column table: a header row holds a
 * request button and an "index - name" label, and below it comes one name/value row for each
 * public property of TMaterialUsing except Id, CreationTime and PositionNumber. The constructor
 * creates these rows by reflection, with empty value cells. SetUcMaterialItem stores a record and
 * fills the value cells by walking the same properties. Both loops skip the same three names,
 * because a value cell is found purely by its row number. Clicking the button raises
 * MaterialItemSelected with the stored record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garretor.CIM.Entities;
using Garretor.CIM.Entities.MaterialChanges;
using Garretor.CIM.Languages;
using Garretor.CIM.UI.Forms.MaterialChanges;
using Garretor.Windows;

namespace Garretor.CIM.UI.UserControls.MaterialChanges
{
    public partial class UcMaterialItem<TMaterialUsing> : ThemeUserControl
        where TMaterialUsing : IMaterialUsing
    {
        /// <summary>
        /// 位置号
        /// </summary>
        public readonly int PositionIndex;
        /// <summary>
        /// 位置名称
        /// </summary>
        public readonly string PositionName;

        /// <summary>
        /// 钢材出库的钢材数据（外部只读）
        /// </summary>
        public TMaterialUsing MaterialUsing { get; private set; }

        /// <summary>
        /// 钢材数据切换信号
        /// </summary>
        public event EventHandler<TMaterialUsing> MaterialItemSelected;

        /// <summary>
        /// index and location only feed the header label and the public fields; they are not
        /// checked.
        /// </summary>
        public UcMaterialItem(int index, string location)
        {
            InitializeComponent();
            LanguageHelper.Instance.LanguageChanged += Languager_LanguageChanged;
            this.PositionIndex = index;
            this.PositionName = location;
            // Row 0 is the header, so property rows start at 1.
            var rowindex = 1;
            var propertyInfos = typeof(TMaterialUsing).GetProperties();

            var buttonChangeMaterial = GetButtonWithStyle("换型请求");
            tlpMaterial.Controls.Add(buttonChangeMaterial);
            tlpMaterial.SetCellPosition(buttonChangeMaterial, new TableLayoutPanelCellPosition() { Column = 0, Row = 0 });

            var lblPosition = GetLabelWithStyle($"{PositionIndex} - {PositionName}", true);
            tlpMaterial.Controls.Add(lblPosition);
            tlpMaterial.SetCellPosition(lblPosition, new TableLayoutPanelCellPosition() { Column = 1, Row = 0 });

            // Example: if the type has Id, Weight, Grade and CreationTime, Weight goes to row 1
            // and Grade to row 2, and rowindex ends at 3.
            foreach (var propertyInfo in propertyInfos)
            {
                switch (propertyInfo.Name)
                {
                    case "Id":
                    case nameof(IMaterialUsing.CreationTime):
                    case nameof(IMaterialUsing.PositionNumber):
                        continue;
                    default:
                        var label = GetLabelWithStyle(propertyInfo.Name);
                        tlpMaterial.Controls.Add(label);
                        tlpMaterial.SetCellPosition(label, new TableLayoutPanelCellPosition() { Column = 0, Row = rowindex });
                        var text = GetLabelWithStyle(string.Empty);
                        tlpMaterial.Controls.Add(text);
                        // The post-increment moves on to the next row only after both cells of
                        // this row are placed.
                        tlpMaterial.SetCellPosition(text, new TableLayoutPanelCellPosition() { Column = 1, Row = rowindex++ });
                        break;
                }
            }
            // The designer makes the table AutoSize, so its height already fits every row. It is
            // read before Fill docking, so the card takes that height instead of the table
            // following the card.
            this.Height = tlpMaterial.Height;
            tlpMaterial.Dock = DockStyle.Fill;
            tlpMaterial.SetDoubleBuffered(true);
        }

        private void Languager_LanguageChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// MaterialUsing changes at once on the calling thread, but the cells are only written
        /// later on the UI thread through BeginInvoke.
        /// </summary>
        public void SetUcMaterialItem(TMaterialUsing materialUsing)
        {
            var rowindex = 1;
            MaterialUsing = materialUsing;
            this.BeginInvoke(() =>
            {
                var propertyInfos = typeof(TMaterialUsing).GetProperties();
                foreach (var propertyInfo in propertyInfos)
                {
                    switch (propertyInfo.Name)
                    {
                        case "Id":
                        case nameof(IMaterialUsing.CreationTime):
                        case nameof(IMaterialUsing.PositionNumber):
                            continue;
                        default:
                            // Finds the value label that the constructor put in column 1 of this
                            // row. A skipped name must not advance rowindex, or every later value
                            // lands one row too high.
                            var text = tlpMaterial.GetControlFromPosition(1, rowindex++) as Label;
                            // Each call shows this record's value, so a second call with new data
                            // overwrites the cell; a null property value leaves the cell empty.
                            var value = propertyInfo.GetValue(materialUsing);
                            text.Text = value != null ? value.ToString() : string.Empty;
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Fill docking stretches the label over its whole table cell; IsBold is set only for the
        /// header label.
        /// </summary>
        internal Label GetLabelWithStyle(string? Text, bool IsBold = false)
        {
            return new Label()
            {
                Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 11, IsBold ? FontStyle.Bold : FontStyle.Regular),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
                Text = Text
            };
        }

        /// <summary>
        /// Each button made here is wired to Button_Click, which raises MaterialItemSelected for
        /// this card.
        /// </summary>
        internal Button GetButtonWithStyle(string? Text)
        {
            var button = new Button()
            {
                Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 12, FontStyle.Regular),
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom,
                Margin = new Padding(10, 10, 10, 10),
                Size = new Size(100, 30),
                Text = Text
            };

            button.Click += Button_Click;

            return button;
        }

        private void Button_Click(object? sender, EventArgs e)
        {
            // Sends the record from the last SetUcMaterialItem call, or the type's default value
            // if there was none.
            this.MaterialItemSelected?.Invoke(this, this.MaterialUsing);
        }
    }
}
