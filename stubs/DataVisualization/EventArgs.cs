// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, the hit-test result and the chart event arguments.

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class HitTestResult
    {
        public HitTestResult()
        {
            PointIndex = -1;
        }

        public ChartElementType ChartElementType { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; }
        public ChartArea ChartArea { get; internal set; }
        public object Object { get; internal set; }
    }

    /// <summary>No members: MiriRio's cursor and selection handlers never read them.</summary>
    public class CursorEventArgs : EventArgs
    {
    }

    /// <summary>No members: MiriRio's view handler never reads them.</summary>
    public class ViewEventArgs : EventArgs
    {
    }

    /// <summary>Asks the form for the tooltip of the element under the mouse; a Text left empty shows none.</summary>
    public class ToolTipEventArgs : EventArgs
    {
        public ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x;
            Y = y;
            Text = text;
            HitTestResult = result;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; private set; }
    }
}
