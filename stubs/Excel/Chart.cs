// Stands in for Microsoft Excel (a host program, not available here).
// Chart, SeriesCollection, Series and Axis implement the interfaces MiriRio declares in
// MiriRio/src/Microsoft/Office/Interop/Excel/Excel.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using XL = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class ChartObjects
    {
        internal List<ChartObject> Lista = new List<ChartObject>();

        /// <summary>The place and size are not kept: SaveAs does not write them.</summary>
        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            ChartObject co = new ChartObject();
            Lista.Add(co);
            return co;
        }
    }

    public class ChartObject
    {
        private Chart chart = new Chart();

        public Chart Chart
        {
            get { return chart; }
        }
    }

    public class Chart : XL._Chart
    {
        private SeriesList serie = new SeriesList();
        private ChartAxis asseValori = new ChartAxis();

        /// <summary>An XlChartType value; 51 (xlColumnClustered) is Excel's default.</summary>
        public int ChartType { get; set; } = 51;

        public bool AutoScaling { get; set; }

        /// <summary>Only the value axis is kept.</summary>
        public object Axes(object Type, XL.XlAxisGroup AxisGroup = XL.XlAxisGroup.xlPrimary)
        {
            if (Convert.ToInt32(Type) == (int)XL.XlAxisType.xlValue)
                return asseValori;
            throw new ArgumentException("Axes: unknown axis type " + Type);
        }

        /// <summary>The whole collection; Report asks for it with no index.</summary>
        public object SeriesCollection(object Index)
        {
            return serie;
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

        /// <summary>A range of the sheet.</summary>
        public object Values { get; set; }

        /// <summary>The values the series shows: the cells of its range, read now.</summary>
        internal IEnumerable<object> ValoriMostrati()
        {
            return ((CellRange)Values).Valori();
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
