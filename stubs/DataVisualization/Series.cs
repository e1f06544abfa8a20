// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, series, data points and their collection.

using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Appearance shared by series and points. A point's value that was never set is read from
    /// its series, as in the real control.
    /// </summary>
    public class DataPointCustomProperties : ChartNamedElement
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, string> custom = new Dictionary<string, string>();

        internal virtual DataPointCustomProperties Inherited
        {
            get { return null; }
        }

        internal T Get<T>(string name, T def)
        {
            object v;
            if (values.TryGetValue(name, out v)) return (T)v;
            DataPointCustomProperties from = Inherited;
            return from != null ? from.Get(name, def) : def;
        }

        internal void Set(string name, object value)
        {
            values[name] = value;
            Invalidate();
        }

        /// <summary>Custom properties such as "StackedGroupName" or "DrawingStyle".</summary>
        public string this[string name]
        {
            get
            {
                string v;
                if (custom.TryGetValue(name, out v)) return v;
                DataPointCustomProperties from = Inherited;
                return from != null ? from[name] : null;
            }
            set { custom[name] = value; Invalidate(); }
        }

        public Color Color { get { return Get("Color", Color.Empty); } set { Set("Color", value); } }
        public int BorderWidth { get { return Get("BorderWidth", 1); } set { Set("BorderWidth", value); } }
        public ChartDashStyle BorderDashStyle { get { return Get("BorderDashStyle", ChartDashStyle.Solid); } set { Set("BorderDashStyle", value); } }
        public MarkerStyle MarkerStyle { get { return Get("MarkerStyle", MarkerStyle.None); } set { Set("MarkerStyle", value); } }
        public int MarkerSize { get { return Get("MarkerSize", 5); } set { Set("MarkerSize", value); } }
        public Color MarkerColor { get { return Get("MarkerColor", Color.Empty); } set { Set("MarkerColor", value); } }
        public Color MarkerBorderColor { get { return Get("MarkerBorderColor", Color.Empty); } set { Set("MarkerBorderColor", value); } }
        public int MarkerBorderWidth { get { return Get("MarkerBorderWidth", 1); } set { Set("MarkerBorderWidth", value); } }
        public string Label { get { return Get("Label", ""); } set { Set("Label", value ?? ""); } }
        public Color LabelForeColor { get { return Get("LabelForeColor", Color.Black); } set { Set("LabelForeColor", value); } }
        public Color LabelBackColor { get { return Get("LabelBackColor", Color.Empty); } set { Set("LabelBackColor", value); } }
        public string ToolTip { get { return Get("ToolTip", ""); } set { Set("ToolTip", value ?? ""); } }
        public string AxisLabel { get { return Get("AxisLabel", ""); } set { Set("AxisLabel", value ?? ""); } }
        public bool IsVisibleInLegend { get { return Get("IsVisibleInLegend", true); } set { Set("IsVisibleInLegend", value); } }
        public string LegendText { get { return Get("LegendText", ""); } set { Set("LegendText", value ?? ""); } }
    }

    public class SmartLabelStyle
    {
        public bool Enabled { get; set; } = true;
    }

    public class Series : DataPointCustomProperties
    {
        private bool enabled = true;
        private SeriesChartType chartType = SeriesChartType.Column;
        private string chartArea = "";

        public Series()
        {
            Points = new DataPointCollection(this);
            EmptyPointStyle = new DataPointCustomProperties();
            EmptyPointStyle.parent = this;
            SmartLabelStyle = new SmartLabelStyle();
        }

        public Series(string name)
            : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; private set; }
        public DataPointCustomProperties EmptyPointStyle { get; private set; }
        public SmartLabelStyle SmartLabelStyle { get; private set; }

        public bool Enabled { get { return enabled; } set { enabled = value; Invalidate(); } }
        public SeriesChartType ChartType { get { return chartType; } set { chartType = value; Invalidate(); } }

        /// <summary>Name of the chart area it is drawn in; empty or unknown means the first one.</summary>
        public string ChartArea { get { return chartArea; } set { chartArea = value ?? ""; Invalidate(); } }

        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public string YValueMembers { get; set; } = "";
    }

    public class DataPoint : DataPointCustomProperties
    {
        private double xValue;
        private double[] yValues;
        private bool isEmpty;

        public DataPoint()
        {
            yValues = new double[] { 0 };
        }

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            yValues = new double[] { yValue };
        }

        internal override DataPointCustomProperties Inherited
        {
            // An empty point still reads its series' values here, whereas the real control styles
            // it with EmptyPointStyle.
            get { return parent as Series; }
        }

        public double XValue { get { return xValue; } set { xValue = value; Invalidate(); } }

        public double[] YValues
        {
            get { return yValues; }
            set { yValues = value ?? new double[] { 0 }; Invalidate(); }
        }

        public bool IsEmpty { get { return isEmpty; } set { isEmpty = value; Invalidate(); } }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series) : base(series) { }

        private Series Series
        {
            get { return (Series)parent; }
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>DateTime values are kept as OLE automation dates, other numbers as doubles.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint p = new DataPoint();
            if (xValue is string)
                p.AxisLabel = (string)xValue;
            else
                p.XValue = ToDouble(xValue, true);
            // Nothing is checked against YValuesPerPoint here; the real control throws when a
            // point gets more Y values than that.
            p.YValues = ToDoubles(yValue);
            Add(p);
            return Count - 1;
        }

        public int AddY(double yValue)
        {
            Add(new DataPoint(0, yValue));
            return Count - 1;
        }

        public int AddY(params object[] yValue)
        {
            DataPoint p = new DataPoint();
            p.YValues = ToDoubles(yValue);
            Add(p);
            return Count - 1;
        }

        public DataPoint FindMaxByValue()
        {
            DataPoint best = null;
            foreach (DataPoint p in this)
                if (best == null || p.YValues[0] > best.YValues[0]) best = p;
            return best;
        }

        public DataPoint FindMinByValue()
        {
            DataPoint best = null;
            foreach (DataPoint p in this)
                if (best == null || p.YValues[0] < best.YValues[0]) best = p;
            return best;
        }

        private double[] ToDoubles(object[] values)
        {
            if (values == null || values.Length == 0) return new double[] { 0 };
            double[] d = new double[values.Length];
            for (int i = 0; i < values.Length; i++) d[i] = ToDouble(values[i], false);
            return d;
        }

        private double ToDouble(object value, bool isX)
        {
            if (value is DateTime)
            {
                // The first DateTime sets an automatic value type to DateTime, as the real control does.
                if (isX && Series.XValueType == ChartValueType.Auto) Series.XValueType = ChartValueType.DateTime;
                if (!isX && Series.YValueType == ChartValueType.Auto) Series.YValueType = ChartValueType.DateTime;
                return ((DateTime)value).ToOADate();
            }
            if (value == null || value is DBNull) return 0;
            return Convert.ToDouble(value);
        }
    }
}
