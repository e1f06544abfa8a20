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
        public Axis Axis { get; internal set; }
        public object Object { get; internal set; }
    }

    public class CursorEventArgs : EventArgs
    {
        public CursorEventArgs(ChartArea chartArea, Axis axis, double newPosition)
        {
            ChartArea = chartArea;
            Axis = axis;
            NewPosition = newPosition;
            NewSelectionStart = double.NaN;
            NewSelectionEnd = double.NaN;
        }

        public CursorEventArgs(ChartArea chartArea, Axis axis, double newSelectionStart, double newSelectionEnd)
        {
            ChartArea = chartArea;
            Axis = axis;
            NewPosition = double.NaN;
            NewSelectionStart = newSelectionStart;
            NewSelectionEnd = newSelectionEnd;
        }

        public ChartArea ChartArea { get; private set; }
        public Axis Axis { get; private set; }
        public double NewPosition { get; set; }
        public double NewSelectionStart { get; set; }
        public double NewSelectionEnd { get; set; }
    }

    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs(Axis axis, double newPosition, double newSize, DateTimeIntervalType newSizeType)
        {
            Axis = axis;
            ChartArea = axis.Area;
            NewPosition = newPosition;
            NewSize = newSize;
            NewSizeType = newSizeType;
        }

        public Axis Axis { get; private set; }
        public ChartArea ChartArea { get; private set; }
        public double NewPosition { get; set; }
        public double NewSize { get; set; }
        public DateTimeIntervalType NewSizeType { get; set; }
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
