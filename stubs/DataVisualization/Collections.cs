// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's copy is not implemented).
// It holds only what MiriRio calls: here, the element base classes and the element collections.

using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Base of every chart element: knows its owner so that a change repaints the chart.</summary>
    public abstract class ChartElement
    {
        internal object parent;

        public object Tag { get; set; }

        internal Chart Chart
        {
            get { return ChartOf(parent); }
        }

        /// <summary>The chart an owner (a chart or a chart element) belongs to, if any.</summary>
        internal static Chart ChartOf(object owner)
        {
            Chart c = owner as Chart;
            if (c != null) return c;
            ChartElement e = owner as ChartElement;
            return e != null ? e.Chart : null;
        }

        internal void Invalidate()
        {
            Chart c = Chart;
            if (c != null) c.Invalidate();
        }
    }

    public abstract class ChartNamedElement : ChartElement
    {
        private string name = "";

        public virtual string Name
        {
            get { return name; }
            set { name = value ?? ""; }
        }
    }

    /// <summary>Keeps the elements in order; adding or removing one repaints the chart.</summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        internal object parent;

        internal ChartElementCollection(object parent)
        {
            this.parent = parent;
        }

        internal void Invalidate()
        {
            Chart c = ChartElement.ChartOf(parent);
            if (c != null) c.Invalidate();
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            base.InsertItem(index, item);
            item.parent = parent;
            Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            this[index].parent = null;
            base.SetItem(index, item);
            item.parent = parent;
            Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].parent = null;
            base.RemoveItem(index);
            Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (T item in this) item.parent = null;
            base.ClearItems();
            Invalidate();
        }
    }

    /// <summary>Elements with unique names, reachable by index or by name.</summary>
    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        private readonly string prefix;

        internal ChartNamedElementCollection(object parent, string prefix)
            : base(parent)
        {
            this.prefix = prefix;
        }

        public T this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0)
                    throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + GetType().Name + "'.");
                return this[i];
            }
        }

        public T FindByName(string name)
        {
            int i = IndexOf(name);
            return i < 0 ? null : this[i];
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name) return i;
            return -1;
        }

        /// <summary>
        /// Only inserting gives an element a name and checks it here. Replacing an element by index
        /// goes through the base SetItem, which neither names an unnamed element nor rejects a name
        /// already in use. The library's named collection does both when an element is replaced as
        /// well.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            // An element without a name gets the next free "<prefix>N", as in the real control.
            if (item.Name.Length == 0)
            {
                int n = 1;
                while (IndexOf(prefix + n) >= 0) n++;
                item.Name = prefix + n;
            }
            if (IndexOf(item.Name) >= 0)
                throw new ArgumentException("A chart element with the name '" + item.Name + "' already exists in the '" + GetType().Name + "'.");
            base.InsertItem(index, item);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart, "ChartArea") { }

        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, "Series") { }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart, "Legend") { }
    }

    public class AnnotationCollection : ChartNamedElementCollection<Annotation>
    {
        internal AnnotationCollection(Chart chart) : base(chart, "Annotation") { }
    }

    public class StripLinesCollection : ChartElementCollection<StripLine>
    {
        internal StripLinesCollection(Axis axis) : base(axis) { }
    }

    public class CustomLabelsCollection : ChartElementCollection<CustomLabel>
    {
        internal CustomLabelsCollection(Axis axis) : base(axis) { }

        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            CustomLabel label = new CustomLabel(fromPosition, toPosition, text, 0, LabelMarkStyle.None);
            Add(label);
            return label;
        }
    }
}
