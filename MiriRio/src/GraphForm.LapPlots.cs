/*
 * Adds one line series of lap times per car or per driver to chart1, with each lap time shown as a
 * time-of-day value on the Y axis. PlottaTracce plots every lap of a car against lap number or
 * clock time. PlottaTraccePiloti does the same for one driver's laps. PlottaTracceOrdinatePiloti
 * plots that driver's laps in sorted order against a rank or a percentage. All three share the
 * same state: they register the series in plotSeries and chart1, filter by ClassView, thicken
 * series listed in TracciaEvidenziata, lower the shared BestTimeAssoluto, and pin the Y-axis
 * minimum to it, so the axis floor follows the fastest lap over every series plotted so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.ServiceModel;
using System.Runtime.Serialization.Json;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        /// <summary>
        /// Builds the series named "&lt;CarNum&gt; &lt;se.Nome&gt;", with "*" added when comparison
        /// is set, from the laps in lt, using tempSet for the car's name, class and colour. Any
        /// exception inside, such as a series name already in chart1, is caught and written to the
        /// console, and the method returns with whatever was added up to that point.
        /// </summary>
        public void PlottaTracce(Int16 CarNum, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            // Counts the laps processed so far, so it equals the index of the point just added and
            // is used both to find the previous lap in lapList and to address that point.
            int pIndex = 0;

            // Receives the index returned by AddXY; the driver name is written into that point's
            // Tag.
            int index = 0;

            // Checks the form's giri and setup fields, while the car data itself comes from the
            // tempSet argument; if either field is null, nothing is plotted.
            if (giri != null && setup != null)
            {
                try
                {
                    /// setup della macchina

                    SetupElement se = tempSet.FindByNumberList(CarNum);

                    /// setup del giro

                    List<Lap> lapList = new List<Lap>();

                    // The laps are copied into a new list, so the loop below reads a snapshot and
                    // does not reuse the caller's list object.
                    lapList.AddRange(lt);

                    // A car number not found in tempSet gives a null se, and the method then adds
                    // nothing.
                    if (se != null && lapList != null)
                    {
                        int res = tempSet.FindIndexByNumber(CarNum);

                        // The "*" suffix keeps a comparison series distinct from the normal series
                        // of the same car, since chart1.Series needs unique names and nomePlot is
                        // later used to look the series up and to match TracciaEvidenziata.
                        string nomePlot = CarNum.ToString() + " " + se.Nome;

                        if (comparison)
                        {
                            nomePlot = CarNum.ToString() + " " + se.Nome + "*";
                        }

                        Series s = new Series(nomePlot);

                        // ClassView 5 shows cars whose ClasseVettura is 0 or 1 together; any other
                        // class is added but disabled.
                        if (ClassView == 5)
                        {
                            if (se.ClasseVettura != 0 && se.ClasseVettura != 1)
                            {
                                s.Enabled = false;
                            }
                        }
                        else
                        {
                            // ClassView -1 shows every class; any other value shows only the cars
                            // whose ClasseVettura equals it. A disabled series is still added to
                            // plotSeries and chart1, so it can be enabled later without being
                            // rebuilt.
                            if (se.ClasseVettura != ClassView && ClassView != -1)
                            {
                                s.Enabled = false;
                            }
                        }

                        plotSeries.Add(s);

                        chart1.Series.Add(s);

                        // These value types are set on chart1.Series[0], the first series in the
                        // chart, and not on s unless s is that first series.
                        if (scalaAsseXTempo)
                        {
                            chart1.Series[0].XValueType = ChartValueType.DateTime;
                        }
                        else
                        {
                            chart1.Series[0].XValueType = ChartValueType.Auto;
                        }

                        // The Y values are lap times stored as DateTime, so the Y axis holds OLE
                        // Automation dates and is labelled "mm:ss" further down.
                        chart1.Series[0].YValueType = ChartValueType.DateTime;

                        int weightCorrection = 0;
                        // BestLaptimeLap is taken here as a 1-based position, since the next step
                        // reads lapList at that value minus one.
                        int indexBestLapTime = new BestLap(CarNum, lapList).BestLaptimeLap;

                        if (weightCorrectionEnabled)
                        {
                            // The correction is weightEffect times the best lap's lapInStint, in
                            // the same milliseconds as LapTime. For example, a weightEffect of 30
                            // and a lapInStint of 10 take 300 ms off the best lap.
                            weightCorrection = Commons.parametriScenario[CarNum].weightEffect * lapList.ElementAt(indexBestLapTime - 1).lapInStint;
                        }

                        // The car's best lap, corrected for its own position in the stint, is a
                        // candidate for the shared minimum of the Y axis.
                        int bl = new BestLap(CarNum, lapList).BestLaptime - weightCorrection;

                        // BestTimeAssoluto is only ever lowered here, so across successive calls
                        // it holds the smallest best lap of all the series plotted.
                        if (bl < BestTimeAssoluto){ BestTimeAssoluto = bl; }

                        foreach (Lap l in lapList)
                        {
                            Int16 numeroGiro = l.LapNumber;

                            DateTime toDFL;

                            // ToDFL is turned into a clock time from its hours, minutes and
                            // seconds, with the days dropped. A value below Commons.oraPartenza is
                            // placed on the following calendar day, so on a clock-time X axis it
                            // is drawn after the laps that began on the earlier day.
                            if (l.ToDFL < Commons.oraPartenza)
                            {
                                toDFL = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                       TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                       TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                            }
                            else if ((pIndex > 0) && (lapList[pIndex-1].ToDFL < Commons.oraPartenza))
                            {
                                // Once the previous lap was placed on the following day, this lap
                                // goes there too, even if its own ToDFL is not below
                                // Commons.oraPartenza.
                                toDFL = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                       TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                       TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                            }
                            else
                            {
                                // All other laps stay on the base day. For example, a ToDFL of
                                // 3,723,000 ms becomes 01:02:03 on that day.
                                toDFL = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                       TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                       TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                            }


                            // With the correction on, each lap is corrected by its own lapInStint,
                            // which replaces the best-lap value that was computed above.
                            if (weightCorrectionEnabled)
                            {
                                weightCorrection = Commons.parametriScenario[CarNum].weightEffect * l.lapInStint;
                            }

                            // The corrected time is clamped at zero, so a correction larger than
                            // the lap time gives a zero-length point rather than a negative
                            // TimeSpan.
                            int laptime = Math.Max(0, l.LapTime - weightCorrection);

                            // A zero LapTime would clamp to 0 and drag the axis minimum down to
                            // zero, so only nonzero laps may lower BestTimeAssoluto here.
                            if (weightCorrectionEnabled && l.LapTime != 0 && laptime < BestTimeAssoluto) { BestTimeAssoluto = laptime; }
                            
                            // The lap time becomes a time of day on the base day and keeps its
                            // milliseconds. For example, 95,432 ms becomes 00:01:35.432, which the
                            // Y axis shows as 01:35.
                            DateTime DTlaptime = new DateTime(2012, 11, 20,
                                                    TimeSpan.FromMilliseconds(laptime).Hours,
                                                    TimeSpan.FromMilliseconds(laptime).Minutes,
                                                    TimeSpan.FromMilliseconds(laptime).Seconds,
                                                    TimeSpan.FromMilliseconds(laptime).Milliseconds);

                            // The branch is chosen from the previous lap's Flag bit 1 first, then
                            // the current lap's Flag bit 2, then a zero LapTime. The first test is
                            // skipped for the first lap, because it has no previous lap.
                            if ((pIndex > 0) && ((lapList.ElementAt(pIndex-1).Flag & 1) == 1))
                            {
                                if (scalaAsseXTempo)
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(toDFL,DTlaptime);
                                }
                                else
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(numeroGiro, DTlaptime);
                                }

                                // Points[pIndex] is the point just added, because pIndex equals
                                // the point count before the add. Marking it empty draws it in the
                                // EmptyPointStyle below instead of removing it.
                                if (HidePitStops.Checked) { chart1.Series[nomePlot].Points[pIndex].IsEmpty = true; }
                                else { chart1.Series[nomePlot].Points[pIndex].IsEmpty = false; }

                            }
                            else if ((lapList.ElementAt(pIndex).Flag & 2) == 2)
                            {
                                // A lap with Flag bit 2 set is still plotted, and HideSC decides
                                // whether it is drawn as an empty point.
                                if (scalaAsseXTempo)
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(toDFL,DTlaptime);
                                }
                                else
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(numeroGiro, DTlaptime);
                                }

                                if (HideSC.Checked) { chart1.Series[nomePlot].Points[pIndex].IsEmpty = true; }
                                else { chart1.Series[nomePlot].Points[pIndex].IsEmpty = false; }

                            }
                            else if (l.LapTime == 0)
                            {
                                // A lap with no time is still added, so that lap numbers and clock
                                // positions stay continuous, but it is always marked empty.
                                if (scalaAsseXTempo)
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(toDFL,DTlaptime);
                                }
                                else
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(numeroGiro, DTlaptime);
                                }

                                chart1.Series[nomePlot].Points[pIndex].IsEmpty = true;
                            }
                            else
                            {
                                // The normal case: the point is drawn with no empty marking.
                                if (scalaAsseXTempo)
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(toDFL, DTlaptime);
                                }
                                else
                                {
                                    index = chart1.Series[nomePlot].Points.AddXY(numeroGiro, DTlaptime);
                                }
                            }

                            string nomePilota = l.DriverName;

                            // The point's Tag carries the driver of that lap, so each point of a
                            // car series can name who drove it.
                            chart1.Series[nomePlot].Points[index].Tag = nomePilota;

                            pIndex++;

                        }

                        // Line type, marker and empty-point styling are set after every point
                        // exists.
                        chart1.Series[nomePlot].ChartType =
                        SeriesChartType.Line;

                        //marker
                        chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[nomePlot].MarkerSize = 5;

                        // Comparison series keep their default marker colours. Normal series copy
                        // the series colour, read here before the setup colour is applied below.
                        if (comparison == false)
                        {
                            chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                            chart1.Series[nomePlot].MarkerBorderColor = System.Drawing.Color.Black;
                        }

                        chart1.Series[nomePlot].MarkerBorderWidth = 1;

                        /////////////////////////
                        // EVIDENZIA TRACCIATO
                        ////////////////////////

                        int standOut = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));

                        // A series whose name is in TracciaEvidenziata is drawn 5 pixels wide and
                        // every other series 1 pixel wide, so a comparison series needs its "*"
                        // name in that list to stand out.
                        if (standOut >= 0)
                        {
                            s.BorderWidth = 5;
                        }
                        else
                        {
                            s.BorderWidth = 1;
                        }


                        /////////////////////
                        // Colore della vettura dal setup
                        /////////////////////


                        if (!comparison)
                        {
                            // Colore is a packed 0xRRGGBB integer split into its three channels
                            // with full opacity. For example, 0x3366CC gives red 51, green 102 and
                            // blue 204.
                            int color = 0;

                            color = se.Colore;

                            chart1.Series[nomePlot].Color =

                            System.Drawing.Color.FromArgb(255, ((color & 0xFF0000) >> 16),
                                                                    ((color & 0x00FF00) >> 8),
                                                                    ((color & 0x0000FF)));
                        }


                        /////// PUNTI VUOTI

                        chart1.Series[nomePlot].EmptyPointStyle.Color = Color.Gray;
                        // Some of these properties are set twice; the later values win, so empty
                        // points end up light gray, 1 pixel wide and dotted.
                        chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 2;
                        chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                        chart1.Series[nomePlot].EmptyPointStyle.MarkerSize = 7;
                        chart1.Series[nomePlot].EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                        chart1.Series[nomePlot].EmptyPointStyle.MarkerBorderColor = System.Drawing.Color.Black;
                        chart1.Series[nomePlot].EmptyPointStyle.MarkerColor = System.Drawing.Color.LightGray;
                        chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                        chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 1;
                        chart1.Series[nomePlot].EmptyPointStyle.Color = System.Drawing.Color.LightGray;

                        // These chart-area settings are rewritten on every call, so the last
                        // series added decides them for the whole chart.
                        chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                        chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                        // An interval of 0.2 minutes lets the cursor and selection snap in
                        // 12-second steps when the X axis holds clock times.
                        chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                        chart1.ChartAreas[0].CursorX.Interval = 0.2;

                        chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

                        chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                        chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.2;
                        chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;

                        chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;

                        // Clock-time X values are labelled as hours and minutes, and lap numbers
                        // as whole numbers.
                        if (scalaAsseXTempo)
                        {
                            chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                        }
                        else
                        {
                            chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                        }

                        chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";

                        // The shared best time becomes a time of day on the same base day as every
                        // Y value, so the two can be compared as OLE Automation dates.
                        DateTime BTA = new DateTime(2012, 11, 20,
                                                TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours,
                                                TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes,
                                                TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds,
                                                TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);

                        // A NaN maximum lets the chart scale the top of the Y axis automatically,
                        // while the minimum is pinned to the fastest lap so far.
                        chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                        chart1.ChartAreas[0].AxisY.Minimum = BTA.ToOADate();

                    }
                }
                catch (Exception error)
                {
                    // The message is only printed; no error reaches the caller.
                    Console.WriteLine(error.Message);
                }
            }
        }

        /// <summary>
        /// Builds the series "&lt;CarNum&gt; &lt;drivName&gt;", with "*" added for comparison, from
        /// the laps that giri.ListaGiriPilota returns for that car and driver. It has no weight
        /// correction, no empty-point marking and no setup colour. Exceptions are not caught here.
        /// </summary>
        public void PlottaTraccePiloti(Int16 CarNum, string drivName, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            int pIndex = 0;

            int index = 0;

            // Unlike PlottaTracce, only setup is checked first; giri is checked just before it is
            // used.
            if (setup != null)
            {
                /// setup della macchina

                SetupElement se = tempSet.FindByNumberList(CarNum);

                /// index in setup list
                int res = tempSet.FindIndexByNumber(CarNum);

                if (se != null)
                {
                    // A driver not found in lt, or a null giri, gives -1, and nothing is added.
                    int driverIndex = giri != null ? giri.FindDriverindex(lt, drivName) : -1;

                    /// setup del giro

                    if (driverIndex > -1 && giri != null)
                    {
                        // The name uses the driver, so several drivers of one car each get their
                        // own series, and the name must be unique in chart1.
                        String nomePlot = CarNum.ToString() + " " + drivName;

                        if (comparison)
                        {
                            nomePlot = CarNum.ToString() + " " + drivName + "*";
                        }

                        Series s = new Series(nomePlot);

                        // The same class filter as in PlottaTracce: 5 means classes 0 and 1, -1
                        // means all classes.
                        if (ClassView == 5)
                        {
                            if (se.ClasseVettura != 0 && se.ClasseVettura != 1)
                            {
                                s.Enabled = false;
                            }
                        }
                        else
                        {
                            if (se.ClasseVettura != ClassView && ClassView != -1)
                            {
                                s.Enabled = false;
                            }
                        }
 
                        // The series is registered and added to the chart before any points exist,
                        // and even if no laps follow.
                        plotSeries.Add(s);

                        chart1.Series.Add(s);

                        // As in PlottaTracce, these value types go on the first series in the
                        // chart.
                        if (scalaAsseXTempo)
                        {
                            chart1.Series[0].XValueType = ChartValueType.DateTime;
                        }
                        else
                        {
                            chart1.Series[0].XValueType = ChartValueType.Auto;
                        }
                        
                        chart1.Series[0].YValueType = ChartValueType.DateTime;

                        List<Lap> bufferplot = new List<Lap>();
                        // AddRange copies the laps into a new list, so bufferplot is never null at
                        // the check below.
                        bufferplot.AddRange(giri.ListaGiriPilota(lt, CarNum, drivName));

                        if (bufferplot != null)
                        {
                            // The driver's best time may lower the shared axis minimum; the index
                            // from BestLaptimeLap is not used further here.
                            int indexBestLapTime = new BestLap(CarNum, bufferplot).BestLaptimeLap;
                            int bl = new BestLap(CarNum, bufferplot).BestLaptime;

                            if (bl < BestTimeAssoluto) { BestTimeAssoluto = bl; }

                            foreach (Lap l in bufferplot)
                            {
                                // Only laps of drivName add points, so pIndex counts the points
                                // added, not the position in bufferplot.
                                if (l.DriverName.Equals(drivName))
                                {
                                    Int16 numeroGiro = l.LapNumber;

                                    DateTime toDFL;

                                    // The same date rule as in PlottaTracce: a ToDFL below
                                    // Commons.oraPartenza goes on the following day.
                                    if (l.ToDFL < Commons.oraPartenza)
                                    {
                                        toDFL = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                               TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                               TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                                    }
                                    else if ((pIndex > 0) && (bufferplot[pIndex - 1].ToDFL < Commons.oraPartenza))
                                    {
                                        // This reads bufferplot at pIndex minus one, which lines
                                        // up with the previous matching lap only when every
                                        // earlier lap in bufferplot belongs to drivName.
                                        toDFL = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                               TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                               TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                                    }
                                    else
                                    {
                                        toDFL = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                               TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                               TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                                    }


                                    // The raw LapTime is used with no correction, keeping
                                    // milliseconds on the Y value.
                                    DateTime DTlaptime = new DateTime(2012, 11, 20,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Hours,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Minutes,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Seconds,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Milliseconds);

                                    // The X value is the clock time or the lap number, depending
                                    // on scalaAsseXTempo, as in PlottaTracce.
                                    if (scalaAsseXTempo)
                                    {
                                        index = chart1.Series[nomePlot].Points.AddXY(toDFL, DTlaptime);
                                    }
                                    else
                                    {
                                        index = chart1.Series[nomePlot].Points.AddXY(numeroGiro, DTlaptime);
                                    }

                                    string nomePilota = l.DriverName;

                                    // The point's Tag holds the driver name, as in PlottaTracce.
                                    chart1.Series[nomePlot].Points[index].Tag = nomePilota;

                                    // pIndex advances only for laps that added a point.
                                    pIndex++;
                                }

                                // This styling sits inside the lap loop, so it is applied once for
                                // each lap in bufferplot with the same result each time. With no
                                // laps, the series keeps its defaults and the axes are left
                                // unchanged.
                                chart1.Series[nomePlot].ChartType = SeriesChartType.Line;

                                //marker
                                chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                                chart1.Series[nomePlot].MarkerSize = 5;

                                // The marker takes the series colour as it stands, since this
                                // method never applies se.Colore.
                                chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                                chart1.Series[nomePlot].MarkerBorderColor = System.Drawing.Color.Black;

                                chart1.Series[nomePlot].MarkerBorderWidth = 1;



                                /////////////////////////
                                // EVIDENZIA TRACCIATO
                                ////////////////////////

                                int standOut = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));

                                // A driver series stands out when its "<CarNum> <drivName>" name
                                // is in TracciaEvidenziata.
                                if (standOut >= 0)
                                {
                                    s.BorderWidth = 5;
                                }
                                else
                                {
                                    s.BorderWidth = 1;
                                }

                                /////// PUNTI VUOTI

                                chart1.Series[nomePlot].EmptyPointStyle.Color = Color.Gray;
                                // As above, the later assignments win: light gray, 1 pixel wide,
                                // dotted.
                                chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 2;
                                chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                                chart1.Series[nomePlot].EmptyPointStyle.MarkerSize = 7;
                                chart1.Series[nomePlot].EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                                chart1.Series[nomePlot].EmptyPointStyle.MarkerBorderColor = System.Drawing.Color.Black;
                                chart1.Series[nomePlot].EmptyPointStyle.MarkerColor = System.Drawing.Color.LightGray;
                                chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                                chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 1;
                                chart1.Series[nomePlot].EmptyPointStyle.Color = System.Drawing.Color.LightGray;



                                // 0.5 minutes gives 30-second cursor and scroll steps, coarser
                                // than the 12 seconds used for whole-car series.
                                chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                                chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                                chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                                chart1.ChartAreas[0].CursorX.Interval = 0.5;

                                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                                chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;


                                chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

                                if (scalaAsseXTempo)
                                {
                                    chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                                }
                                else
                                {
                                    chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                                }

                                chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";

                                // The Y-axis floor again comes from the shared BestTimeAssoluto,
                                // so a driver series plotted after a faster one keeps the faster
                                // floor.
                                DateTime BTA = new DateTime(2012, 11, 20,
                                                        TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours,
                                                        TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes,
                                                        TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds,
                                                        TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);

                                chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                                chart1.ChartAreas[0].AxisY.Minimum = BTA.ToOADate();
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plots one driver's laps sorted by the Lap.sortFastestTime comparer, leaving out laps
        /// with Flag bit 1 and out-laps, so the X position is each lap's rank (1, 2, 3, ...) or
        /// that rank as a percentage of the laps kept.
        /// </summary>
        public void PlottaTracceOrdinatePiloti(Int16 CarNum, string drivName, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            int index = 0;

            // The rank starts at 1, so the first lap kept sits at X = 1, or at the first
            // percentage step above zero.
            int Lapcount = 1;

            // Same guards as PlottaTraccePiloti: a null setup, an unknown car, a null giri or an
            // unknown driver adds nothing.
            if (setup != null)
            {
                /// setup della macchina

                SetupElement se = tempSet.FindByNumberList(CarNum);

                /// index in setup list
                int res = tempSet.FindIndexByNumber(CarNum);

                if (se != null)
                {
                    // The driver has to appear in lt, or no series is created.
                    int driverIndex = giri != null ? giri.FindDriverindex(lt, drivName) : -1;

                    /// setup del giro

                    if (driverIndex > -1 && giri != null)
                    {
                        String nomePlot = CarNum.ToString() + " " + drivName;

                        if (comparison)
                        {
                            nomePlot = CarNum.ToString() + " " + drivName + "*";
                        }

                        Series s = new Series(nomePlot);

                        if (ClassView == 5)
                        {
                            if (se.ClasseVettura != 0 && se.ClasseVettura != 1)
                            {
                                s.Enabled = false;
                            }
                        }
                        else
                        {
                            if (se.ClasseVettura != ClassView && ClassView != -1)
                            {
                                s.Enabled = false;
                            }
                        }

                        plotSeries.Add(s);

                        chart1.Series.Add(s);

                        // X values here are plain numbers, rank or percent, so the first series in
                        // the chart is switched to Double whatever scalaAsseXTempo says.
                        chart1.Series[0].XValueType = ChartValueType.Double;
                        chart1.Series[0].YValueType = ChartValueType.DateTime;

                        List<Lap> bufferplot = new List<Lap>();
                        bufferplot.AddRange(giri.ListaGiriPilota(lt, CarNum, drivName));

                        if (bufferplot != null)
                        {
                            // Sorting reorders the laps into the comparer's order; the X value
                            // then comes from the rank after sorting, not from the lap number.
                            Lap.sortFastestTime ft = new Lap.sortFastestTime();
                            bufferplot.Sort(ft);

                            // The best time is taken after sorting and may lower the shared axis
                            // minimum, as in the other two methods.
                            int indexBestLapTime = new BestLap(CarNum, bufferplot).BestLaptimeLap;
                            int bl = new BestLap(CarNum, bufferplot).BestLaptime;

                            if (bl < BestTimeAssoluto) { BestTimeAssoluto = bl; }

                            // The first pass counts the laps that will be plotted, because the
                            // percentage X needs the total before any point is added.
                            int validLapCount = 0;

                            foreach(Lap l in bufferplot)
                            {
                                if (l.DriverName.Equals(drivName) && ((l.Flag & 1) != 1) && (!l.giroDiOut))
                                {
                                    validLapCount++;

                                }
                            }

                            foreach (Lap l in bufferplot)
                            {
                                // The filter must match the counting pass exactly, so that the
                                // last lap kept reaches 100 percent.
                                if (l.DriverName.Equals(drivName) && ((l.Flag & 1) != 1) && (!l.giroDiOut) &&  validLapCount > 0)
                                {
                                    double XpointClassification;

                                    

                                    if (percentXAxis)
                                    {
                                        // The rank is divided by the number of laps kept. For
                                        // example, with 4 laps kept the points fall at 25, 50, 75
                                        // and 100.
                                        XpointClassification = (double)((Double)Lapcount / ((double)validLapCount) * 100.0);
                                    }
                                    else
                                    {
                                        XpointClassification = (double)Lapcount;
                                    }

                                    DateTime DTlaptime = new DateTime(2012, 11, 20,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Hours,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Minutes,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Seconds,
                                                                TimeSpan.FromMilliseconds(l.LapTime).Milliseconds);

                                    // The Y value is the raw LapTime as a time of day on the base
                                    // day, with milliseconds.
                                    index = chart1.Series[nomePlot].Points.AddXY(XpointClassification, DTlaptime);

                                    // The axis label is the point's 1-based position in the
                                    // series, so it matches Lapcount even when the X axis shows
                                    // percentages.
                                    chart1.Series[nomePlot].Points[index].AxisLabel = (index+1).ToString();

                                    // The lap time is read back from the stored Y value and
                                    // formatted as minutes, seconds and milliseconds. For example,
                                    // 95,432 ms gives "01:35.432".
                                    String dtl = String.Format("{0:D2}:{1:D2}.{2:D3}",
                                        DateTime.FromOADate(chart1.Series[nomePlot].Points[index].YValues[0]).Minute,
                                        DateTime.FromOADate(chart1.Series[nomePlot].Points[index].YValues[0]).Second,
                                        DateTime.FromOADate(chart1.Series[nomePlot].Points[index].YValues[0]).Millisecond);

                                    dtl = nomePlot + "-" + dtl;

                                    // The Tag here is "<series name>-<lap time>", unlike the
                                    // driver name stored by the other two methods.
                                    chart1.Series[nomePlot].Points[index].Tag = dtl;

                                    // The rank goes up only for laps kept, so the ranks stay
                                    // contiguous.
                                    Lapcount++;
                                }


                            }

                            // Styling runs once, after the loop, even when no lap passed the
                            // filter.
                            chart1.Series[nomePlot].ChartType = SeriesChartType.Line;

                            //marker
                            chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[nomePlot].MarkerSize = 5;

                            chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                            chart1.Series[nomePlot].MarkerBorderColor = System.Drawing.Color.Black;

                            chart1.Series[nomePlot].MarkerBorderWidth = 1;

                            /////////////////////////
                            // EVIDENZIA TRACCIATO
                            ////////////////////////

                            int standOut = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));

                            if (standOut >= 0)
                            {
                                s.BorderWidth = 5;
                            }
                            else
                            {
                                s.BorderWidth = 1;
                            }

                            /////// PUNTI VUOTI

                            chart1.Series[nomePlot].EmptyPointStyle.Color = Color.Gray;
                            chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 2;
                            chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                            chart1.Series[nomePlot].EmptyPointStyle.MarkerSize = 7;
                            chart1.Series[nomePlot].EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                            chart1.Series[nomePlot].EmptyPointStyle.MarkerBorderColor = System.Drawing.Color.Black;
                            chart1.Series[nomePlot].EmptyPointStyle.MarkerColor = System.Drawing.Color.LightGray;
                            chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                            chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 1;
                            chart1.Series[nomePlot].EmptyPointStyle.Color = System.Drawing.Color.LightGray;

                            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                            // The cursor and the scroll step by 0.5 of an X unit, a half rank or
                            // half a percentage point, rather than by minutes.
                            chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
                            chart1.ChartAreas[0].CursorX.Interval = 0.5;

                            chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Number;
                            chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                            chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;

                            chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

                            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";

                            DateTime BTA = new DateTime(2012, 11, 20,
                                                    TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours,
                                                    TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes,
                                                    TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds,
                                                    TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);

                            // Both maxima are automatic; the X minimum is fixed at 0, so ranks and
                            // percentages start from the origin, and the Y minimum is the shared
                            // best time.
                            chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                            chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
                            chart1.ChartAreas[0].AxisY.Minimum = BTA.ToOADate();
                            chart1.ChartAreas[0].AxisX.Minimum = 0.0;


                        }
                    }
                }
            }
        }
    }
}
