// Stands in for Microsoft Excel (a host program, not available here).
// Chart, SeriesCollection, Series and Axis implement the interfaces MiriRio declares in
// 001_MiriRio/src/Microsoft/Office/Interop/Excel/Excel.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using XL = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ChartObjects
    {
        internal List<ChartObject> Lista = new List<ChartObject>();

        public int Count
        {
            get { return Lista.Count; }
        }

        /// <summary>1-based.</summary>
        public ChartObject this[object index]
        {
            get { return Lista[Convert.ToInt32(index) - 1]; }
        }

        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            ChartObject co = new ChartObject(Left, Top, Width, Height);
            Lista.Add(co);
            return co;
        }
    }

    public class ChartObject
    {
        private Chart chart = new Chart();

        public ChartObject(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public Chart Chart
        {
            get { return chart; }
        }
    }

    public class Chart : XL._Chart
    {
        private SeriesList serie = new SeriesList();
        private ChartAxis asseCategorie = new ChartAxis();
        private ChartAxis asseValori = new ChartAxis();
        private ChartAxis asseSerie = new ChartAxis();

        /// <summary>An XlChartType value; 51 (xlColumnClustered) is Excel's default.</summary>
        public int ChartType { get; set; } = 51;

        public bool AutoScaling { get; set; }

        public object Axes(object Type, XL.XlAxisGroup AxisGroup = XL.XlAxisGroup.xlPrimary)
        {
            switch (Convert.ToInt32(Type))
            {
                case (int)XL.XlAxisType.xlCategory: return asseCategorie;
                case (int)XL.XlAxisType.xlValue: return asseValori;
                case (int)XL.XlAxisType.xlSeriesAxis: return asseSerie;
            }
            throw new ArgumentException("Axes: unknown axis type " + Type);
        }

        /// <summary>With no index the collection, with a 1-based index one series.</summary>
        public object SeriesCollection(object Index)
        {
            if (Index == null || Index is System.Reflection.Missing)
                return serie;
            return serie.Lista[Convert.ToInt32(Index) - 1];
        }

        internal IEnumerable<ChartSeries> Serie
        {
            get { return serie.Lista; }
        }

        internal ChartAxis AsseValori
        {
            get { return asseValori; }
        }
    }

    public class SeriesList : XL.SeriesCollection
    {
        internal List<ChartSeries> Lista = new List<ChartSeries>();

        public int Count
        {
            get { return Lista.Count; }
        }

        public XL.Series NewSeries()
        {
            ChartSeries s = new ChartSeries();
            s.Name = "Series" + (Lista.Count + 1);
            Lista.Add(s);
            return s;
        }

        public IEnumerator GetEnumerator()
        {
            return Lista.GetEnumerator();
        }
    }

    public class ChartSeries : XL.Series
    {
        public string Name { get; set; }

        /// <summary>A range of the sheet, or an array of values.</summary>
        public object Values { get; set; }

        /// <summary>The values the series shows: the cells of its range, read now.</summary>
        internal IEnumerable<object> ValoriMostrati()
        {
            CellRange r = Values as CellRange;
            if (r != null)
                return r.Valori();
            List<object> lista = new List<object>();
            IEnumerable e = Values as IEnumerable;
            if (e != null && !(Values is string))
            {
                foreach (object v in e)
                    lista.Add(v);
            }
            else if (Values != null)
                lista.Add(Values);
            return lista;
        }
    }

    public class ChartAxis : XL.Axis
    {
        private double massimo, minimo;

        public ChartAxis()
        {
            MaximumScaleIsAuto = true;
            MinimumScaleIsAuto = true;
        }

        public double MaximumScale
        {
            get { return massimo; }
            set
            {
                massimo = value;
                MaximumScaleIsAuto = false;
            }
        }

        public bool MaximumScaleIsAuto { get; set; }

        public double MinimumScale
        {
            get { return minimo; }
            set
            {
                minimo = value;
                MinimumScaleIsAuto = false;
            }
        }

        public bool MinimumScaleIsAuto { get; set; }
    }
}
