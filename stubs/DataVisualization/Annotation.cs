// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, the rectangle (text) and horizontal line annotations.

using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Y, Width and Height are percent of the chart, and the annotation starts at its left edge.
    /// With an AnchorDataPoint the annotation sits above that point instead, moved up by
    /// AnchorOffsetY and right by AnchorOffsetX (percent).
    /// </summary>
    public abstract class Annotation : ChartNamedElement
    {
        private double y = double.NaN;
        private bool visible = true, isSelected;
        private string text = "";

        protected Annotation()
        {
            Width = double.NaN;
            Height = double.NaN;
            SmartLabelStyle = new AnnotationSmartLabelStyle();
        }

        public double Y { get { return y; } set { y = value; Invalidate(); } }
        public double Width { get; set; }
        public double Height { get; set; }
        public DataPoint AnchorDataPoint { get; set; }
        public double AnchorOffsetX { get; set; }
        public double AnchorOffsetY { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Invalidate(); } }
        public bool AllowMoving { get; set; }
        public bool AllowAnchorMoving { get; set; }
        public bool AllowResizing { get; set; }
        public bool AllowTextEditing { get; set; }
        public bool IsSizeAlwaysRelative { get; set; } = true;
        public AnnotationSmartLabelStyle SmartLabelStyle { get; private set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Black;
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);

        /// <summary>Changing the text of an annotation in a chart raises AnnotationTextChanged.</summary>
        public virtual string Text
        {
            get { return text; }
            set
            {
                bool changed = text != (value ?? "");
                text = value ?? "";
                Invalidate();
                if (changed && Chart != null) Chart.OnAnnotationTextChanged(this);
            }
        }

        /// <summary>Changing the selection of an annotation in a chart raises AnnotationSelectionChanged.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                bool changed = isSelected != value;
                isSelected = value;
                Invalidate();
                if (changed && Chart != null) Chart.OnAnnotationSelectionChanged(this);
            }
        }

        internal abstract void Paint(Graphics g, RectangleF bounds);
    }

    public class RectangleAnnotation : Annotation
    {
        public bool IsMultiline { get; set; }

        /// <summary>Sets Width and Height so that the text fits.</summary>
        public void ResizeToContent()
        {
            Chart c = Chart;
            if (c == null || c.Width == 0 || c.Height == 0) return;
            Size s = TextRenderer.MeasureText(Text, Font);
            Width = (s.Width + 6) * 100.0 / c.Width;
            Height = (s.Height + 4) * 100.0 / c.Height;
            Invalidate();
        }

        internal override void Paint(Graphics g, RectangleF r)
        {
            if (BackColor.A > 0)
                using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            if (LineColor.A > 0 && LineWidth > 0)
                using (Pen p = new Pen(LineColor, LineWidth)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            using (StringFormat f = new StringFormat())
            using (Brush b = new SolidBrush(ForeColor))
            {
                f.Alignment = StringAlignment.Center;
                f.LineAlignment = StringAlignment.Center;
                f.FormatFlags = StringFormatFlags.NoClip;
                g.DrawString(Text, Font, b, r, f);
            }
        }
    }

    /// <summary>A line at height Y; with IsInfinitive it crosses the whole chart.</summary>
    public class HorizontalLineAnnotation : Annotation
    {
        public bool IsInfinitive { get; set; }
        public LineAnchorCapStyle StartCap { get; set; }
        public LineAnchorCapStyle EndCap { get; set; }

        internal override void Paint(Graphics g, RectangleF r)
        {
            using (Pen p = new Pen(LineColor, Math.Max(1, LineWidth)))
                g.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
        }
    }

    public class AnnotationSmartLabelStyle
    {
        public bool Enabled { get; set; } = true;
    }
}
