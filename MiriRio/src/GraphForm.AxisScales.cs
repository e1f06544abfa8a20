/*
 * Sets the chart's Y and X axis ranges and grid intervals for one lap-timing analysis form,
 * choosing the computation by the form's Name (lap, overtaking, sectors or gap) and by Mode.
 * SettaMax builds the Y range in one of three ways: from the best lap, sector or speed value plus
 * a percentage margin, from the plotted points, or from manual limits. SettaXMax builds an X
 * window that ends at the last valid lap. SettaControlli replays the stored GraphYScale,
 * GraphXScale and Autoscale choices through those two methods, so they must already hold the
 * wanted state. Times go on the axes as OLE Automation dates on one fixed calendar day, with the
 * following day used for times past midnight.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        /// <summary>
        /// Laps that SettaXMax scans for the first and last valid lap; while it is null the X
        /// limits are left as they are.
        /// </summary>
        private LapList giri;
        private float BestSpeedAssoluto;
        /// <summary>
        /// Y menu choice: 2, 5, 10 or 20 percent margin, 0 for automatic from the data, -1 for
        /// manual limits. SettaMax stores it before widening 20 to 40, so it keeps 20 and can be
        /// replayed.
        /// </summary>
        public short GraphYScale;
        /// <summary>
        /// X window in steps of 30 minutes as used by SettaXMax (1, 2, 6 or 12), or 0 for the whole
        /// race from Commons.oraPartenza.
        /// </summary>
        public short GraphXScale;
        /// <summary>
        /// Manual Y limits passed to AggiornaScalaManuale whenever GraphYScale is -1;
        /// SettaControlli refreshes them from the two text boxes.
        /// </summary>
        public double minManVal;
        public double maxManVal;
        /// <summary>
        /// Sector being plotted. Values below Commons.NumSectors select sector times; any other
        /// value selects speed. SettaMax tests it for every form when picking the Y interval.
        /// </summary>
        public int ActiveSector;
        public int Mode; //0 = Race; 1 = Free practic; 2 = Private Test
        private ToolStripDropDownButton menuSettori;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripTextBox toolStripTextBox2;
        /// <summary>
        /// Set true by a right click in chart1_MouseDown; nothing in this code sets it back.
        /// </summary>
        private bool EnableRemoveSpikes;
        /// <summary>
        /// While true, a left click on a data point stores that point's series in interpSeries.
        /// </summary>
        private bool stopAnnotations;
        private Chart chart1;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem Scala5MenuItem;
        private ToolStripMenuItem Scala2MenuItem;
        private ToolStripMenuItem resetZoomToolStripMenuItem;
        private ToolStripMenuItem Scala10MenuItem;
        private ToolStripMenuItem Scala20MenuItem;
        private ToolStripDropDownButton toolStripDropDownButton3;
        private ToolStripMenuItem last30MinutesToolStripMenuItem;
        private ToolStripMenuItem lastHourToolStripMenuItem;
        private ToolStripMenuItem last3HoursToolStripMenuItem;
        private ToolStripMenuItem last6HoursToolStripMenuItem;
        private ToolStripMenuItem wholeRaceToolStripMenuItem;
        private ToolStripMenuItem manualValuesToolStripMenuItem;
        /// <summary>
        /// Sized NumSectors + 1, so any ActiveSector from 0 to NumSectors is a valid index;
        /// SettaMax reads only indexes below NumSectors.
        /// </summary>
        private int[] BestSectorAssoluto = new int[Commons.NumSectors + 1];
        /// <summary>
        /// True after SettaMax(0) and false after a fixed percentage; SettaMax(-1) leaves it
        /// unchanged. SettaControlli checks it before GraphYScale.
        /// </summary>
        public bool Autoscale;
        /// <summary>
        /// When false, SettaXMax sets both X limits to NaN so the chart chooses them.
        /// </summary>
        private bool scalaAsseXTempo;
        private Series interpSeries;
        /// <summary>
        /// Grid step in seconds for time plots. SettaMax multiplies it by 1000 and lets it override
        /// the interval computed earlier, except on the gap form.
        /// </summary>
        private int intervalloGridY;
        #region Metodi

        /// <summary>
        /// Does nothing in Test mode. percent is 2, 5, 10, 20, 0 (autoscale) or -1 (manual). It
        /// selects the matching menu tick, then sets the Y range and the interval for the kind of
        /// form.
        /// </summary>
        public void SettaMax(double percent)
        {
            if (Mode != (int)RaceMode.Test)
            {
                int valMaxVal = 0;
                float valMaxSp = 0;
                GraphYScale = (short)percent;
                // Each entry of the Y drop-down is cast to ToolStripMenuItem and unticked before
                // the chosen one is ticked.
                foreach (ToolStripMenuItem menuItem in toolStripDropDownButton2.DropDownItems)
                {
                    menuItem.Checked = false;
                }
                if (percent == 2)
                {
                    Scala2MenuItem.Checked = true;
                    Autoscale = false;
                }
                else if (percent == 5)
                {
                    Scala5MenuItem.Checked = true;
                    Autoscale = false;
                }
                else if (percent == 10)
                {
                    Scala10MenuItem.Checked = true;
                    Autoscale = false;
                }
                else if (percent == 20)
                {
                    // The 20 entry widens the margin to 40 percent of the best value. GraphYScale
                    // was already set to 20, so the stored choice still matches the menu.
                    percent = 40;
                    Scala20MenuItem.Checked = true;
                    Autoscale = false;
                }
                else if (percent == 0)
                {
                    // Only 0 turns autoscale on. -1 ticks no entry and keeps the current Autoscale
                    // value.
                    Autoscale = true;
                    resetZoomToolStripMenuItem.Checked = true;
                    DataPoint p1 = new DataPoint(0, 0);
                    DataPoint p2 = new DataPoint(24 * 3600 * 1000, 24 * 3600 * 1000);
                }
                // The gap form needs no best value: its Y range comes from fixed steps or from the
                // data.
                if (!this.Name.Equals("GapAnalisys"))
                {
                    if (this.Name.Equals("LapAnalisys") || this.Name.Equals("OvertakingAnalisys"))
                    {
                        AggiornaBestLapTimeAssoluto();
                        // The best lap is used as a millisecond count from here on, for the
                        // rounding below and for TimeSpan.FromMilliseconds.
                        valMaxVal = BestTimeAssoluto;
                        Console.WriteLine(valMaxVal);
                    }
                    else if (this.Name.Contains("SectorsAnalisys"))
                    {
                        if (ActiveSector < Commons.NumSectors)
                        {
                            AggiornaBestSectorAssoluto(ActiveSector);
                            valMaxVal = BestSectorAssoluto[ActiveSector];
                        }
                        else
                        {
                            // Speed plot: valMaxVal stays 0, and the best speed goes to valMaxSp
                            // for the non-time branch.
                            AggiornaBestSpeedAssoluto();
                            valMaxSp = BestSpeedAssoluto;
                        }
                    }
                    // Integer division already drops the fraction, so the minimum is the best
                    // value rounded down to a whole second: 93456 ms gives 93 and then 93000.
                    double valMinVal = valMaxVal / 1000;
                    valMinVal = Math.Floor(valMinVal);
                    int valMinValInt = ((int)valMinVal) * 1000;
                    // Time plots are the lap and overtaking forms and sector forms showing a
                    // sector time; every other form falls to the speed branch.
                    if (this.Name.Equals("LapAnalisys") || this.Name.Equals("OvertakingAnalisys") || (this.Name.Contains("SectorsAnalisys") && ActiveSector < Commons.NumSectors))
                    {
                        if (GraphYScale != -1)
                        {
                            if (GraphYScale != 0)
                            {
                                // percent is a double, so the margin is fractional. With a 93456
                                // ms best and 5 percent: 93456 × 1.05 = 98128.8, /1000 = 98.13,
                                // ceiling 99, giving a 99000 ms maximum.
                                double valMaxValD = (valMaxVal) * (1 + percent / 100) / 1000;
                                valMaxValD = Math.Ceiling(valMaxValD);
                                int valMaxValInt = ((int)valMaxValD) * 1000;
                                // The axis value is the time of day on a fixed date.
                                // TimeSpan.Hours drops whole days, so a value of 24 hours or more
                                // would wrap.
                                DateTime dtValMaxVal = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(valMaxValInt).Hours, TimeSpan.FromMilliseconds(valMaxValInt).Minutes, TimeSpan.FromMilliseconds(valMaxValInt).Seconds, TimeSpan.FromMilliseconds(valMaxValInt).Milliseconds);
                                chart1.ChartAreas[0].AxisY.Maximum = dtValMaxVal.ToOADate();
                                DateTime dtValMinVal = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(valMinValInt).Hours, TimeSpan.FromMilliseconds(valMinValInt).Minutes, TimeSpan.FromMilliseconds(valMinValInt).Seconds, TimeSpan.FromMilliseconds(valMinValInt).Milliseconds);
                                chart1.ChartAreas[0].AxisY.Minimum = dtValMinVal.ToOADate();
                            }
                            else
                            {
                                double maxY = 0;
                                DateTime dtValMinVal = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(valMinValInt).Hours, TimeSpan.FromMilliseconds(valMinValInt).Minutes, TimeSpan.FromMilliseconds(valMinValInt).Seconds, TimeSpan.FromMilliseconds(valMinValInt).Milliseconds);
                                chart1.ChartAreas[0].AxisY.Minimum = dtValMinVal.ToOADate();
                                // Autoscale for time plots: the minimum stays the rounded best
                                // value, and the maximum is the largest Y among the series that
                                // qualify.
                                foreach (Series serie in chart1.Series)
                                {
                                    if (!serie.Name.Contains("Trend"))
                                    {
                                        // Series whose names contain "Trend" are ignored. A series
                                        // with any NaN Y value is ignored entirely, not just that
                                        // point.
                                        bool isValido = true;
                                        foreach (DataPoint p in serie.Points)
                                        {
                                            if (Double.IsNaN(p.YValues[0]))
                                            {
                                                isValido = false;
                                                break;
                                            }
                                        }
                                        if (serie.Points.Count > 0)
                                        {
                                            if (isValido && maxY < serie.Points.FindMaxByValue().YValues[0])
                                            {
                                                maxY = serie.Points.FindMaxByValue().YValues[0];
                                            }
                                        }
                                    }
                                }
                                //Caso limite (insensato)
                                if (maxY <= dtValMinVal.ToOADate())
                                {
                                    // This is reached only when no valid point lies above the
                                    // minimum. OADate counts days, so adding 1000 puts the maximum
                                    // 1000 days above the minimum.
                                    maxY = dtValMinVal.ToOADate() + 1000;
                                }
                                chart1.ChartAreas[0].AxisY.Maximum = maxY;
                            }
                        }
                        else
                        {
                            // Manual mode keeps the limits last stored in minManVal and maxManVal.
                            AggiornaScalaManuale(minManVal, maxManVal);
                        }
                    }
                    else
                    {
                        if (GraphYScale != -1)
                        {
                            if (GraphYScale != 0)
                            {
                                // The range runs from best speed × (1 − percent/100) up to the
                                // best speed. For 250 at 10 percent that is 225 to 250; the 20
                                // entry becomes 40 and gives 150 to 250.
                                float scalaY = valMaxSp;
                                chart1.ChartAreas[0].AxisY.Maximum = scalaY;
                                float scalaYMin = valMaxSp * (1 - (float)percent / 100);
                                chart1.ChartAreas[0].AxisY.Minimum = scalaYMin;
                            }
                            else
                            {
                                double maxY = 0;
                                // minY starts at 1000. If no series has points, the axis ends up
                                // with maximum 0 and minimum 1000, and data above 1000 never
                                // lowers the minimum.
                                double minY = 1000;
                                foreach (Series serie in chart1.Series)
                                {
                                    if (serie.Points.Count > 0)
                                    {
                                        if (maxY < serie.Points.FindMaxByValue().YValues[0])
                                        {
                                            maxY = serie.Points.FindMaxByValue().YValues[0];
                                        }
                                        if (minY > serie.Points.FindMinByValue().YValues[0])
                                        {
                                            minY = serie.Points.FindMinByValue().YValues[0];
                                        }
                                    }
                                }
                                chart1.ChartAreas[0].AxisY.Maximum = maxY;
                                chart1.ChartAreas[0].AxisY.Minimum = minY;
                            }
                        }
                        else
                        {
                            AggiornaScalaManuale(minManVal, maxManVal);
                        }
                    }
                }
                else if (!Autoscale)
                {
                    if (GraphYScale != -1)
                    {
                        // The gap maximum is 25000 × percent ms: 2 gives 50 s, 5 gives 125 s, 10
                        // gives 250 s, and 20 (widened to 40) gives 1,000,000 ms, or 16 min 40 s.
                        // The minimum is midnight, a zero gap.
                        DateTime maxY = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(2.5 * percent * 10000).Hours, TimeSpan.FromMilliseconds(2.5 * percent * 10000).Minutes, TimeSpan.FromMilliseconds(2.5 * percent * 10000).Seconds, TimeSpan.FromMilliseconds(2.5 * percent * 10000).Milliseconds);
                        chart1.ChartAreas[0].AxisY.Maximum = maxY.ToOADate();
                        DateTime minY = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
                        chart1.ChartAreas[0].AxisY.Minimum = minY.ToOADate();
                    }
                    else
                    {
                        AggiornaScalaManuale(minManVal, maxManVal);
                    }
                }
                else
                {
                    // Gap autoscale scans every point of every series, Trend ones included. NaN
                    // fails the comparison, so those points are skipped.
                    double maxY = 0;
                    DateTime minY = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
                    chart1.ChartAreas[0].AxisY.Minimum = minY.ToOADate();
                    maxY = 0;
                    foreach (Series serie in chart1.Series)
                    {
                        foreach (DataPoint p in serie.Points)
                        {
                            if (p.YValues[0] > maxY)
                            {
                                maxY = p.YValues[0];
                            }
                        }
                    }
                    //Caso limite (insensato)
                    if (maxY <= minY.ToOADate())
                    {
                        // This runs when no point lies above midnight; it adds 1000 days to the
                        // maximum.
                        maxY = minY.ToOADate() + 1000;
                    }
                    chart1.ChartAreas[0].AxisY.Maximum = maxY;
                }
                // One fifth of the final range, in OADate days for time plots. It is recomputed
                // below when autoscaling.
                double intervallo = (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum)/ 5;
                if (this.Name.Equals("LapAnalisys") || this.Name.Equals("OvertakingAnalisys") || this.Name.Equals("GapAnalisys") || (this.Name.Contains("SectorsAnalisys") && ActiveSector < Commons.NumSectors))
                {
                    // For time plots, a positive range gives millisecond intervals; an empty or
                    // inverted range falls back to seconds.
                    if (intervallo > 0)
                    {
                        chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Milliseconds;
                        chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Milliseconds;
                    }
                    else
                    {
                        chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Seconds;
                        chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Seconds;
                    }
                }
                if (percent == 0)
                {
                    intervallo = (chart1.ChartAreas[0].AxisY.Maximum - chart1.ChartAreas[0].AxisY.Minimum) / 5;
                    // When maximum equals minimum, the step becomes a fifth of the maximum and the
                    // minimum drops to 0, so the axis still has a span.
                    if (intervallo == 0)
                    {
                        intervallo = (chart1.ChartAreas[0].AxisY.Maximum / 5);
                        chart1.ChartAreas[0].AxisY.Minimum = 0;
                    }
                    if (intervallo > 0)
                    {
                        if (ActiveSector < Commons.NumSectors)
                        {
                            // The step, a fraction of a day, becomes minutes, seconds and
                            // milliseconds; hours are dropped. For example, 0.0001 day is 8.64 s,
                            // so the interval is 8640 ms.
                            DateTime y = DateTime.FromOADate(intervallo);
                            chart1.ChartAreas[0].AxisY.Interval = y.Minute * 60 * 1000 + y.Second * 1000 + y.Millisecond;
                            chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Milliseconds;
                            chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                            chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Milliseconds;
                        }
                        else
                        {
                            // For speed plots only the interval type and offset change; the
                            // interval keeps its previous value.
                            double y1 = chart1.ChartAreas[0].AxisY.Maximum;
                            double y2 = chart1.ChartAreas[0].AxisY.Minimum;
                            chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Number;
                            chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                        }
                    } else
                    {
                        if (ActiveSector < Commons.NumSectors)
                        {
                            // OADate 50 is a whole number of days, so its minute, second and
                            // millisecond parts are all zero and the interval set here is 0.
                            DateTime z = DateTime.FromOADate(50);
                            chart1.ChartAreas[0].AxisY.Interval = z.Minute * 60 * 1000 + z.Second * 1000 + z.Millisecond;
                            chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Milliseconds;
                            chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                            chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Milliseconds;
                        }
                        else
                        {
                            double z1 = chart1.ChartAreas[0].AxisY.Maximum;
                            double z2 = chart1.ChartAreas[0].AxisY.Minimum;
                            // Speed plots with no positive range get a fixed step of 10 units.
                            chart1.ChartAreas[0].AxisY.Interval = 10;
                            chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Number;
                            chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                        }
                    }
                }
                // This runs last, so for non-gap forms with ActiveSector below NumSectors it
                // replaces any interval set above.
                if (!this.Name.Equals("GapAnalisys"))
                {
                    if (ActiveSector < Commons.NumSectors)
                    {
                            chart1.ChartAreas[0].AxisY.IntervalOffset = 0;
                            // intervalloGridY is in seconds and the axis works in milliseconds
                            // here: 2 gives a 2000 ms grid step.
                            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
                            
                    }
                }
                else
                {
                    // The gap form clears the offset and makes the chart recompute its scale from
                    // the new limits.
                    chart1.ChartAreas[0].AxisY.IntervalOffset = 0;
                    chart1.ChartAreas[0].RecalculateAxesScale();
                }
            }
        }

        /// <summary>
        /// Ticks the X menu entry for scala. On a time axis, it sets the X range of the first chart
        /// area (and the second on the gap form) to the last scala × 30 minutes before the last
        /// valid lap.
        /// </summary>
        public void SettaXMax(short scala)
        {
            Lap primoGiro = new Lap();
            Lap ultimoGiro = new Lap();
            GraphXScale = scala;
            foreach (ToolStripMenuItem menuItem in toolStripDropDownButton3.DropDownItems)
            {
                menuItem.Checked = false;
            }
            if (scala == 1)
            {
                last30MinutesToolStripMenuItem.Checked = true;
            }
            else if (scala == 2)
            {
                lastHourToolStripMenuItem.Checked = true;
            }
            else if (scala == 6)
            {
                last3HoursToolStripMenuItem.Checked = true;
            }
            else if (scala == 12)
            {
                last6HoursToolStripMenuItem.Checked = true;
            }
            else if (scala == 0)
            {
                wholeRaceToolStripMenuItem.Checked = true;
            }
            if (scalaAsseXTempo)
            {
                if (giri != null)
                {
                    try
                    {
                        // FindLast returns null when no lap has positive lap and car numbers.
                        // First, below, throws InvalidOperationException in that case; the catch
                        // then leaves the axes untouched.
                        ultimoGiro = giri.ListaGiri.FindLast(o => o.LapNumber > 0 && o.CarNumber > 0);
                        // With an empty list primoGiro keeps the blank Lap created above, but
                        // ultimoGiro is then null, so no limits are set.
                        if (giri.ListaGiri.Count > 0)
                        {
                            primoGiro = giri.ListaGiri.First(o => o.LapNumber > 0 && o.CarNumber > 0);
                        }

                        if (ultimoGiro != null && primoGiro != null)
                        {
                            // ToDFL is used as a millisecond time of day for both ends of the
                            // window.
                            int massimoValore = ultimoGiro.ToDFL;
                            int minimoValore = primoGiro.ToDFL;

                            DateTime valoreScalaMassimo;
                            //Se mode == 0 adesso calcolo il valore massimo, altrimenti lo lascio in automatico
                            if (Mode == (int)RaceMode.Race)
                            {
                                // The next calendar day is used when the last lap's time of day is
                                // before the race start (the clock has passed midnight), or when a
                                // 24-hour race has run beyond its duration.
                                if (massimoValore < Commons.oraPartenza || (ultimoGiro.CarRaceTime > Commons.DurataGara && Commons.DurataGara == Commons.MSPERDAY))
                                {
                                    valoreScalaMassimo = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(massimoValore).Hours, TimeSpan.FromMilliseconds(massimoValore).Minutes, TimeSpan.FromMilliseconds(massimoValore).Seconds, TimeSpan.FromMilliseconds(massimoValore).Milliseconds);
                                }
                                else
                                {
                                    valoreScalaMassimo = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(massimoValore).Hours, TimeSpan.FromMilliseconds(massimoValore).Minutes, TimeSpan.FromMilliseconds(massimoValore).Seconds, TimeSpan.FromMilliseconds(massimoValore).Milliseconds);
                                }
                                chart1.ChartAreas[0].AxisX.Maximum = valoreScalaMassimo.ToOADate();
                                if (this.Name.Equals("GapAnalisys"))
                                {
                                    chart1.ChartAreas[1].AxisX.Maximum = valoreScalaMassimo.ToOADate();
                                }
                            }
                            else
                            {
                                // Outside Race mode the maximum is left to the chart, and the
                                // minimum is not changed.
                                chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
                                if (this.Name.Equals("GapAnalisys"))
                                {
                                    chart1.ChartAreas[1].AxisX.Maximum = Double.NaN;
                                }
                            }
                            if (Mode == (int)RaceMode.Race && scalaAsseXTempo)
                            {
                                if (scala != 0)
                                {
                                    // A window start is computed only if data exists before it and
                                    // the last lap is after the start time, or in the
                                    // past-midnight case. Otherwise the axis begins at the race
                                    // start.
                                    DateTime valoreScalaMinimo;
                                    //Reduce numbers of ticks on axis X between 30,60,120,360 minutes
                                    if (((minimoValore < (massimoValore - (scala * 30 * 60 * 1000))) && (massimoValore >= Commons.oraPartenza)) || (massimoValore < Commons.oraPartenza || (ultimoGiro.CarRaceTime > Commons.DurataGara && Commons.DurataGara == Commons.MSPERDAY)))
                                    {
                                        if (massimoValore < Commons.oraPartenza || (ultimoGiro.CarRaceTime > Commons.DurataGara && Commons.DurataGara == Commons.MSPERDAY))
                                        {
                                            
                                            // A negative start means the window reaches back
                                            // before midnight: Commons.MSPERDAY is added and the
                                            // result is placed on the earlier day.
                                            if ((massimoValore - (scala * 30 * 60 * 1000)) < 0)
                                            {
                                                valoreScalaMinimo = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY + (massimoValore - (scala * 30 * 60 * 1000))).Hours, TimeSpan.FromMilliseconds(Commons.MSPERDAY + (massimoValore - (scala * 30 * 60 * 1000))).Minutes, TimeSpan.FromMilliseconds(Commons.MSPERDAY + (massimoValore - (scala * 30 * 60 * 1000))).Seconds, TimeSpan.FromMilliseconds(Commons.MSPERDAY + (massimoValore - (scala * 30 * 60 * 1000))).Milliseconds);
                                            }
                                            else
                                            {
                                                // Past midnight with a non-negative start, the start
                                                // stays on the next day. For a maximum of 3,600,000
                                                // ms and scala 2, the start is 0, which is 00:00 on
                                                // that day.
                                                valoreScalaMinimo = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Hours, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Minutes, TimeSpan.FromMilliseconds((massimoValore -(scala * 30 * 60 * 1000))).Seconds, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Milliseconds);
                                            }
                                        } else
                                        {
                                            // Same-day case: for a last lap at 14:00 and scala 2,
                                            // the window starts at 13:00.
                                            valoreScalaMinimo = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Hours, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Minutes, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Seconds, TimeSpan.FromMilliseconds((massimoValore - (scala * 30 * 60 * 1000))).Milliseconds);
                                        }
                                    }
                                    else
                                    {
                                        // The data is shorter than the window, so the axis starts
                                        // at the race start time.
                                        valoreScalaMinimo = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.oraPartenza).Hours, TimeSpan.FromMilliseconds(Commons.oraPartenza).Minutes, TimeSpan.FromMilliseconds(Commons.oraPartenza).Seconds, TimeSpan.FromMilliseconds(Commons.oraPartenza).Milliseconds);
                                    }
                                    chart1.ChartAreas[0].AxisX.Minimum = valoreScalaMinimo.ToOADate();
                                    if (this.Name.Equals("GapAnalisys"))
                                    {
                                        chart1.ChartAreas[1].AxisX.Minimum = valoreScalaMinimo.ToOADate();
                                    }
                                }else
                                {
                                    // scala 0 shows the whole race from the start time up to the
                                    // last lap.
                                    DateTime valoreScalaMinimo = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.oraPartenza).Hours, TimeSpan.FromMilliseconds(Commons.oraPartenza).Minutes, TimeSpan.FromMilliseconds(Commons.oraPartenza).Seconds, TimeSpan.FromMilliseconds(Commons.oraPartenza).Milliseconds);
                                    chart1.ChartAreas[0].AxisX.Minimum = valoreScalaMinimo.ToOADate();
                                    if (this.Name.Equals("GapAnalisys"))
                                    {
                                        chart1.ChartAreas[1].AxisX.Minimum = valoreScalaMinimo.ToOADate();
                                    }
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        // Only the First lookup above can throw here. Any limits already assigned
                        // before the throw stay in place.
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            else
            {
                // A non-time X axis always uses the chart's automatic limits, whatever scala is.
                chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
                chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
            }
            if (this.Name.Equals("GapAnalisys"))
            {
                // Writes the gap chart's layout values to the console.
                Console.WriteLine("Position:" + chart1.ChartAreas[0].Position.Y);
                Console.WriteLine("InnerPosition:" + chart1.ChartAreas[0].InnerPlotPosition.Y);
                Console.WriteLine("Height:" + chart1.Size.Height);
            }
        }

        /// <summary>
        /// Reapplies the stored axis settings through SettaMax and SettaXMax, and on sector forms
        /// selects the active sector's menu entry.
        /// </summary>
        private void SettaControlli()
        {
            if (this.Name.Contains("SectorsAnalisys"))
            {
                ToolStripItemCollection menuItems = menuSettori.DropDownItems;
                // The bounds check keeps a speed index, or any index past the last menu entry,
                // from reading outside the menu items.
                if (ActiveSector < menuItems.Count)
                {
                    menuItems[ActiveSector].Select();
                    menuSettori.Text = menuItems[ActiveSector].Name;
                }
            }
            if (Autoscale)
            {
                if (this.Name.Equals("LapAnalisys") || this.Name.Contains("SectorsAnalisys") || this.Name.Equals("GapAnalisys") || this.Name.Equals("OvertakingAnalisys"))
                {
                    // Autoscale takes priority over any stored GraphYScale.
                    SettaMax(0);
                }
            }
            else if (this.Name.Equals("LapAnalisys") || this.Name.Contains("SectorsAnalisys") || this.Name.Equals("GapAnalisys") || this.Name.Equals("OvertakingAnalisys"))
            {
                double valoreMin, valoreMax;
                // Each stored percentage is passed back unchanged; SettaMax itself widens 20 to 40
                // again.
                if (GraphYScale == 2)
                {
                    SettaMax(2);
                }
                else if (GraphYScale == 5)
                {
                    SettaMax(5);
                }
                else if (GraphYScale == 10)
                {
                    SettaMax(10);
                }
                else if (GraphYScale == 20)
                {
                    SettaMax(20);
                }
                else if (GraphYScale == -1 && double.TryParse(toolStripTextBox2.Text, out valoreMin) && double.TryParse(toolStripTextBox1.Text, out valoreMax))
                {
                    // toolStripTextBox2 holds the minimum and toolStripTextBox1 holds the maximum.
                    // Both must hold numbers before the manual scale is applied again.
                    AggiornaScalaManuale(valoreMin, valoreMax);
                    // The limits are stored so that later SettaMax(-1) calls reuse them. If either
                    // box fails to parse, the manual scale is not reapplied.
                    minManVal = valoreMin;
                    maxManVal = valoreMax;
                    manualValuesToolStripMenuItem.Checked = true;
                }
            }
            if (GraphXScale == 0)
            {
                // The overtaking form is not included in the X replay.
                if (this.Name.Equals("LapAnalisys") || this.Name.Contains("SectorsAnalisys") || this.Name.Equals("GapAnalisys"))
                {
                    SettaXMax(GraphXScale);
                }
            }
            else
            {
                if (this.Name.Equals("LapAnalisys") || this.Name.Contains("SectorsAnalisys") || this.Name.Equals("GapAnalisys"))
                {
                    // Stored windows other than 0 are replayed only in Race mode, and only for 1,
                    // 2, 6 or 12; any other value changes nothing.
                    if (Mode == (int)RaceMode.Race)
                    {
                        if (GraphXScale == 12)
                        {
                            SettaXMax(GraphXScale);
                        }
                        else if (GraphXScale == 6)
                        {
                            SettaXMax(GraphXScale);
                        }
                        else if (GraphXScale == 2)
                        {
                            SettaXMax(GraphXScale);
                        }
                        else if (GraphXScale == 1)
                        {
                            SettaXMax(GraphXScale);
                        }
                    }
                }
            }
        }
        #endregion

        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            // Focusing the chart and raising the form happen for every mouse button.
            chart1.Focus();
            this.BringToFront();
            if (e.Button == System.Windows.Forms.MouseButtons.Right) 
            {
                // A right click only sets the flag; it changes nothing on the chart here.
                EnableRemoveSpikes = true;
            }else if (e.Button == System.Windows.Forms.MouseButtons.Left) 
            {
                if (stopAnnotations) {
                    // The hit test finds the chart element under the cursor; only a data point hit
                    // replaces interpSeries.
                    HitTestResult result = chart1.HitTest(e.X, e.Y);
                    if (result.ChartElementType == ChartElementType.DataPoint) {
                        interpSeries = result.Series;
                    }
                }
            }
        }
  
    }
}
