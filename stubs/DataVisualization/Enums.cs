// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, the enumerations and the members the code names.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Most of these enums hold only some of the members of the library enums with the same names.
    /// </summary>
    public enum SeriesChartType
    {
        Point = 0,
        Line = 3,
        Column = 10,
        StackedColumn = 11
    }

    public enum MarkerStyle
    {
        None = 0,
        Circle = 2
    }

    public enum ChartDashStyle
    {
        NotSet = 0,
        Dash = 1,
        Dot = 4,
        Solid = 5
    }

    public enum ChartValueType
    {
        Auto = 0,
        Double = 1,
        Int32 = 4,
        DateTime = 9
    }

    public enum DateTimeIntervalType
    {
        Auto = 0,
        Number = 1,
        Minutes = 7,
        Seconds = 8,
        Milliseconds = 9
    }

    public enum ChartElementType
    {
        Nothing = 0,
        Axis = 3,
        TickMarks = 4,
        DataPoint = 16,
        Annotation = 21,
        PlottingArea = 22
    }

    public enum IntervalAutoMode
    {
        FixedCount = 0,
        VariableCount = 1
    }

    public enum LabelMarkStyle
    {
        None = 0
    }

    [Flags]
    public enum AreaAlignmentOrientations
    {
        None = 0,
        Vertical = 1
    }

    [Flags]
    public enum AreaAlignmentStyles
    {
        None = 0,
        All = 15
    }

    public enum LegendStyle
    {
        Column = 1
    }

    public enum LegendTableStyle
    {
        Auto = 0,
        Tall = 2
    }

    public enum GradientStyle
    {
        None = 0,
        TopBottom = 2
    }

    public enum LineAnchorCapStyle
    {
        None = 0
    }

    public enum ChartColorPalette
    {
        None = 0,
        BrightPastel = 2,
        Pastel = 9
    }
}
