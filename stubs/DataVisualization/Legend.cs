// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, the legend (drawn as a plain list) and the border skin.

using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Legend : ChartNamedElement
    {
        private bool enabled = true;

        public bool Enabled { get { return enabled; } set { enabled = value; Invalidate(); } }
        public Color BackColor { get; set; } = Color.White;
        public Color BackSecondaryColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public string DockedToChartArea { get; set; } = "NotSet";
        public bool IsDockedInsideChartArea { get; set; } = true;
        public LegendStyle LegendStyle { get; set; }
        public LegendTableStyle TableStyle { get; set; }
        public float MaximumAutoSize { get; set; } = 50F;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8F);
    }

    public class BorderSkin
    {
        public int BorderWidth { get; set; } = 1;
    }
}
