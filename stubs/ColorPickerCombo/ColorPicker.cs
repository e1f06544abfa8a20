// Stand-in for the third-party ColorPickerCombo control, which no package registry serves: a grid
// column whose cells hold a System.Drawing.Color and paint it as a swatch. Only what MiriRio calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorPickerCombo
{
    public class ColorPickerColumn : DataGridViewColumn
    {
        public ColorPickerColumn()
            : base(new ColorPickerCell())
        {
        }
    }

    public class ColorPickerCell : DataGridViewCell
    {
        public override Type ValueType
        {
            get { return typeof(Color); }
        }

        public override object DefaultNewRowValue
        {
            get { return Color.Empty; }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            return value is Color ? ((Color)value).Name : "";
        }

        // The swatch that Paint draws, in the cell's coordinates: a click on it is a content click.
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            Size size = GetSize(rowIndex);
            return new Rectangle(2, 2, size.Width - 5, size.Height - 5);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            using (Brush back = new SolidBrush(cellStyle.BackColor))
                graphics.FillRectangle(back, cellBounds);
            if (value is Color)
            {
                Rectangle swatch = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, cellBounds.Width - 5, cellBounds.Height - 5);
                using (Brush b = new SolidBrush((Color)value))
                    graphics.FillRectangle(b, swatch);
                graphics.DrawRectangle(Pens.Black, swatch);
            }
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
        }
    }
}
