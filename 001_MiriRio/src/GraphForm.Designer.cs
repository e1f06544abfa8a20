using System.Windows.Forms;

namespace MiriRio
{
    partial class GraphForm
    {
        [System.Windows.Forms.Design.ToolStripItemDesignerAvailability(
         System.Windows.Forms.Design.ToolStripItemDesignerAvailability.ToolStrip |
         System.Windows.Forms.Design.ToolStripItemDesignerAvailability.StatusStrip)]
        public class ToolStripTraceBarItem : ToolStripControlHost
        {
            public ToolStripTraceBarItem()
                : base(new TrackBar())
            { } 
        }


        public class ToolStripNumericUpDownItem : ToolStripControlHost
        {
            public int Value;
            public int Minimum;

            public ToolStripNumericUpDownItem(int Val,int min)
                : base(new NumericUpDown())
            {
                this.Text = Val.ToString();
                this.Minimum = min;
                this.Value = Val;
                this.Minimum = min;
            }
        }
    
}
}
