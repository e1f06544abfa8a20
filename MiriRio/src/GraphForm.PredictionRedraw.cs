/*
 * Draws lap data for one car at a time on the form's chart1. PlottaTracceOrdinate creates a new
 * line series of a car's lap times, fastest first, and lowers the Y axis floor to the best lap
 * seen so far. PlottaRacePredictionVelocizzato does not create a series: it writes into the series
 * already named after the car, placing real and predicted laps on a time-of-day X axis, one row
 * per selected car. That redraw runs only when the car's lap list differs from the copy cached in
 * VecchiaListaTemp. Both methods share form state: BestTimeAssoluto, plotSeries, plotAnnotations,
 * TracciaEvidenziata, TracciaSelezionataNum and the car's setup entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        #region Ploting Functions

        /// <summary>
        /// Adds one new series per call for the car, so calling twice with the same name and flag
        /// adds a second series with the same name. The series is kept in plotSeries as well as in
        /// the chart. The lap points are ranked by speed, not ordered by lap number.
        /// </summary>
        public void PlottaTracceOrdinate(short CarNum, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            if (setup != null)
            {
                SetupElement e = tempSet.FindByNumberList(CarNum);
                int k = tempSet.FindIndexByNumber(CarNum);
                if (e != null)
                {
                    // The name is the key used to look the series up through
                    // chart1.Series[nomePlot]. A comparison trace gets a trailing "*" so it can
                    // sit beside the normal trace of the same car.
                    string nomePlot = CarNum.ToString() + " " + e.Nome;
                    if (comparison)
                        nomePlot = CarNum.ToString() + " " + e.Nome + "*";
                    Series plotSerie = new Series(nomePlot);
                    // ClassView 5 shows classes 0 and 1 together, and -1 shows every class. Any
                    // other value shows only the matching class. Hidden series are still added,
                    // only disabled.
                    if(ClassView == 5)
                    {
                        if ((e.ClasseVettura != 0) && (e.ClasseVettura != 1))
                            plotSerie.Enabled = false;
                    }
                    else if (e.ClasseVettura != ClassView && ClassView != -1)
                        plotSerie.Enabled = false;


                    plotSeries.Add(plotSerie);

                    chart1.Series.Add(plotSerie);
                    // These value types are set on the chart's first series, whichever one that
                    // is, not on the series just added.
                    this.chart1.Series[0].XValueType = ChartValueType.DateTime;
                    this.chart1.Series[0].YValueType = ChartValueType.DateTime;

                    // Sorting a copy leaves the caller's lap list in its original order.
                    List<Lap> item = new List<Lap>();
                    item.AddRange(lt);

                    if (item != null)
                    {
                        Lap.sortFastestTime a = new Lap.sortFastestTime();
                        item.Sort(a);
                        int BLapn = (new BestLap(CarNum, item)).BestLaptimeLap;
                        int BLap = (new BestLap(CarNum, item)).BestLaptime;
                        string shorterTime = Commons.ToTimeStringComm(BLap, "mm:ss.000");

                        // BestTimeAssoluto is a running minimum over every trace plotted so far.
                        // It sets the Y axis floor further down.
                        if (BLap < BestTimeAssoluto)
                            BestTimeAssoluto = BLap;

                        // temp counts the laps kept for plotting: those without the PIT flag that
                        // are also not out laps. It is the denominator for the percentage X axis.
                        int temp = 0;
                        foreach (Lap it in item)
                        {
                            if ((it.Flag & Lap.LapFlag.PIT) != Lap.LapFlag.PIT && !it.giroDiOut)
                                temp++; 
                        }


                        // i is the 1-based rank among kept laps. With temp = 4 and percentXAxis,
                        // the points fall at X = 25, 50, 75 and 100; without it they fall at 1, 2,
                        // 3 and 4.
                        int i = 1;
                        foreach (Lap it in item)
                        {
                            if ((it.Flag & Lap.LapFlag.PIT) != Lap.LapFlag.PIT && !it.giroDiOut && temp > 0)
                            {
                                double Py;
                                if (percentXAxis)
                                    Py = (double)i / (double)temp * 100;
                                else
                                    Py = (double)i;

                                // The lap time in ms becomes a time of day on a fixed date so the
                                // DateTime Y axis can format it as mm:ss. For example, 95432 ms
                                // becomes 00:01:35.432. Whole days would be dropped because only
                                // the Hours component is used.
                                DateTime timesp = new DateTime(2012, 11, 20,
                                      TimeSpan.FromMilliseconds(it.LapTime).Hours,
                                      TimeSpan.FromMilliseconds(it.LapTime).Minutes,
                                      TimeSpan.FromMilliseconds(it.LapTime).Seconds,
                                      TimeSpan.FromMilliseconds(it.LapTime).Milliseconds);
                                // AddXY returns the new point's index. The axis label is that
                                // index plus 1, and the Tag carries the driver name for later
                                // lookup.
                                int o = chart1.Series[nomePlot].Points.AddXY(Py, timesp);
                                chart1.Series[nomePlot].Points[o].AxisLabel = (o + 1).ToString();
                                string DName = it.DriverName;
                                chart1.Series[nomePlot].Points[o].Tag = DName;
                                i++;
                            }
                        }

                        chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                        chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[nomePlot].MarkerSize = 5;
                        // For normal traces, the marker takes the series' current color before the
                        // line color is replaced by the car color. That car color is packed as
                        // 0xRRGGBB in Colore, so 0x10FF00 gives R = 16, G = 255, B = 0.
                        if (!comparison)
                        {
                            chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                            chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                            int colVal = e.Colore;
                            chart1.Series[nomePlot].Color = Color.FromArgb(255, (colVal & 0xff0000) >> 16, (colVal & 0x00ff00) >> 8, colVal & 0x0000ff);
                        }
                        chart1.Series[nomePlot].MarkerBorderWidth = 1;
                        // Traces whose name is listed in TracciaEvidenziata are drawn five times
                        // thicker.
                        int ss = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
                        if (ss >= 0)
                            plotSerie.BorderWidth = 5;
                        else
                            plotSerie.BorderWidth = 1;

                        // Several empty-point properties are assigned twice, and the later value
                        // wins. The result is light gray, dotted, width 1, with no marker.
                        plotSerie.EmptyPointStyle.Color = Color.Gray;
                        plotSerie.EmptyPointStyle.BorderWidth = 2;
                        plotSerie.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                        plotSerie.EmptyPointStyle.MarkerSize = 7;
                        plotSerie.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                        plotSerie.EmptyPointStyle.MarkerBorderColor = Color.Black;
                        plotSerie.EmptyPointStyle.MarkerColor = Color.LightGray;
                        plotSerie.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                        plotSerie.EmptyPointStyle.BorderWidth = 1;
                        plotSerie.EmptyPointStyle.Color = Color.LightGray;
                        // The cursor and scrolling step through X in 0.5 units, so a user
                        // selection can start between two ranked laps.
                        chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                        // Enable range selection and zooming end user interface
                        chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                        chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
                        chart1.ChartAreas[0].CursorX.Interval = 0.5;
                        chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                        // Set automatic scrolling for the X axis
                        chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Number;
                        chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                        chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                        chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                        chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";

                        // The best time is converted on the same fixed date as the points, so its
                        // ToOADate value lines up with them as the Y minimum. Setting the maxima
                        // to NaN lets the chart scale the top automatically.
                        DateTime bt = new DateTime(2012, 11, 20,
                                    TimeSpan.FromMilliseconds((double)BestTimeAssoluto).Hours,
                                    TimeSpan.FromMilliseconds((double)BestTimeAssoluto).Minutes,
                                    TimeSpan.FromMilliseconds((double)BestTimeAssoluto).Seconds,
                                    TimeSpan.FromMilliseconds((double)BestTimeAssoluto).Milliseconds);

                        chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                        chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                        chart1.ChartAreas[0].AxisY.Minimum = bt.ToOADate();
                        chart1.ChartAreas[0].AxisX.Minimum = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Refreshes the existing series of one car in the race timeline. Each lap from the
        /// predicted list, real or predicted, becomes a point at X = time of day and Y = the car's
        /// row. Pit and waiting laps also get numbered annotations. A status label at the end shows
        /// the laps run since the last pit.
        /// </summary>
        public void PlottaRacePredictionVelocizzato(short CarNum)
        {
            List<Lap> lap2plot;
            // flag marks that the next predicted pit is the first one. After that, laps holds the
            // lap number of the previous predicted pit.
            LapList l = giri;

            bool flag = true;
            int laps = 0;

            if (setup != null)
            {
                SetupElement plotElem = setup.FindByNumberList(CarNum);
                if (plotElem != null)
                {
                    string nomePlot = CarNum.ToString() + " " + plotElem.Nome;
                    int offset = 0;
                    lap2plot = new List<Lap>();

                    //Se la lista giri prevista è non vuota
                    if (l.listaPrevista != null && l.listaPrevista.Count > 0)
                    {
                        int endLapReal = 0;
                        // endLapReal is the car's count of real laps. lap2plot takes the car's
                        // laps from listaPrevista, where Previsto tells predicted laps from real
                        // ones.
                        if (l != null && l.ListaGiriMacchina(plotElem) != null)
                        {
                            endLapReal = l.ListaGiriMacchina(plotElem).Count;
                            lap2plot = l.ListaGiriMacchina(l.listaPrevista, plotElem);
                        }
                        int endLapTemp = 0;
                        // VecchiaListaTemp is indexed by car number and holds the car's real laps
                        // as of the last redraw. On the first call it is only seeded, and
                        // endLapTemp stays 0.
                        if (VecchiaListaTemp[plotElem.Numero] != null)
                            endLapTemp = VecchiaListaTemp[plotElem.Numero].Count;
                        else
                            VecchiaListaTemp[plotElem.Numero] = l.ListaGiriMacchina(plotElem).ToList();

                        bool sameLaps = true;
                        List<Lap> toRemoveLast = new List<Lap>();
                        // A change is detected only when the counts differ and some lap in
                        // lap2plot is absent from the cache. Except compares laps with Lap's own
                        // equality.
                        if (endLapReal != endLapTemp)
                        {
                            var diff = lap2plot.Except(VecchiaListaTemp[plotElem.Numero]);
                            sameLaps = true;
                            foreach (Lap m in diff)
                            {
                                sameLaps = false;
                                toRemoveLast.Add(m);
                            }
                            endLapTemp = endLapReal;
                        }
                        if (!sameLaps)
                        {
                            // last is the most recent real lap. It is the base for the gap shown
                            // at the first predicted pit.
                            Lap last = lap2plot.FindLast(o => !o.Previsto);
                            // Annotations from the previous redraw of this car are removed from
                            // the chart before new ones are built, so stale pit labels don't pile
                            // up.
                            foreach (RectangleAnnotation n in plotAnnotations[CarNum])
                                chart1.Annotations.Remove(n);
                            plotAnnotations[CarNum].Clear();

                            // pitNowN counts the predicted pit laps with a positive lap number.
                            // laps2LeaveTemp starts there and counts down at each predicted pit,
                            // so the first predicted pit shows the total.
                            int pitNowN = lap2plot.Where(o => o.LapNumber > 0 && (o.Flag & Lap.LapFlag.PIT) == Lap.LapFlag.PIT && o.Previsto).Count();
                            int laps2LeaveTemp = pitNowN;
                            // i numbers the real pit and waiting stops in plotting order, starting
                            // from 1.
                            int i = 0;
                            int col = plotElem.Colore;
                            foreach (Lap L in lap2plot)
                            {
                                DateTime timesp;
                                // ToDFL is a time of day in ms. A lap earlier than the start time,
                                // or with race time past the rest of the start day, is put on the
                                // next date. For example, with a 15:00 start (54,000,000 ms), a
                                // lap at 02:00 (7,200,000 ms) lands on the 21st. Milliseconds are
                                // dropped here.
                                if (L.ToDFL < (Commons.oraPartenza) || L.CarRaceTime > Commons.MSPERDAY - Commons.oraPartenza)
                                    timesp = new DateTime(2012, 11, 21,
                                              TimeSpan.FromMilliseconds((double)L.ToDFL).Hours,
                                              TimeSpan.FromMilliseconds((double)L.ToDFL).Minutes,
                                              TimeSpan.FromMilliseconds((double)L.ToDFL).Seconds);
                                else
                                    timesp = new DateTime(2012, 11, 20,
                                                  TimeSpan.FromMilliseconds(L.ToDFL).Hours,
                                                  TimeSpan.FromMilliseconds(L.ToDFL).Minutes,
                                                  TimeSpan.FromMilliseconds(L.ToDFL).Seconds);

                                // The series color changes with every lap. The markers copy it
                                // below, so predicted points get the car color and real points get
                                // gray.
                                if (L.Previsto)
                                    chart1.Series[nomePlot].Color = Color.FromArgb(255, (col & 0xff0000) >> 16, (col & 0x00ff00) >> 8, col & 0x0000ff);
                                else
                                    chart1.Series[nomePlot].Color = Color.Gray;

                                if (chart1.Series[nomePlot] != null)
                                {
                                    // The Y row is 1 plus the car's position in
                                    // TracciaSelezionataNum, which gives 0 if the car is not
                                    // listed. First throws when no custom label matches the name,
                                    // so the label is added only once per name.
                                    int indexChart = (1 + TracciaSelezionataNum.FindIndex(o => o == CarNum));
                                    CustomLabel cl = new CustomLabel((double)indexChart, (double)indexChart, CarNum.ToString(),
                                                                     (int)(indexChart - 1), LabelMarkStyle.None);
                                    try
                                    {
                                        var ss = chart1.ChartAreas[0].AxisY.CustomLabels.First(o => o.Text == nomePlot);
                                    }
                                    catch (InvalidOperationException)
                                    {
                                        chart1.ChartAreas[0].AxisY.CustomLabels.Add((double)(indexChart - 1), (double)(indexChart + 1), nomePlot);
                                    }
                                    // Points are matched to laps by index LapNumber - 1. An
                                    // existing point only has its X moved, and a missing one is
                                    // appended, which assumes lap numbers start at 1 without gaps.
                                    offset = L.LapNumber - 1;
                                    if (L.LapNumber <= chart1.Series[nomePlot].Points.Count)
                                        chart1.Series[nomePlot].Points[L.LapNumber - 1].XValue = timesp.ToOADate();
                                    else
                                        offset = chart1.Series[nomePlot].Points.AddXY(timesp, indexChart);
                                    // The Tag text reads like "Lap 12-NAME 01:35.432" and is kept
                                    // on the point.
                                    string Info = "Lap " + L.LapNumber.ToString()
                                                  + "-" + L.DriverName + " "
                                                  + Commons.ToTimeStringComm(L.LapTime, "mm:ss.000");
                                    chart1.Series[nomePlot].Points[offset].Tag = Info;
                                    // Pit and waiting laps get larger markers and a text
                                    // annotation. Real stops show their running number in white,
                                    // one unit wider for two digits. Predicted stops show
                                    // "remaining/ -gap" in the car color.
                                    if ((L.Flag & Lap.LapFlag.PIT) == Lap.LapFlag.PIT || (L.Flag & Lap.LapFlag.WAITING) == Lap.LapFlag.WAITING)
                                    {
                                        if (!L.Previsto)
                                        {
                                            i++;
                                            RectangleAnnotation rr = new RectangleAnnotation();
                                            rr.Text = i.ToString();
                                            if (i >= 10)
                                                rr.Width = 2;
                                            else
                                                rr.Width = 1;

                                            rr.AnchorDataPoint = chart1.Series[nomePlot].Points[offset];
                                            rr.Font = new Font("Arial", 8, FontStyle.Regular);
                                            rr.AnchorOffsetY = 1.5;
                                            chart1.Annotations.Add(rr);
                                            rr.Visible = true;
                                            rr.BackColor = Color.Transparent;
                                            rr.ForeColor = Color.White;
                                            rr.LineColor = Color.Transparent;
                                            rr.SmartLabelStyle.Enabled = false;
                                            plotAnnotations[CarNum].Add(rr);
                                        }
                                        else
                                        {
                                            RectangleAnnotation rr = new RectangleAnnotation();

                                            // The gap is counted from the last real lap for the
                                            // first predicted pit, then from the previous
                                            // predicted pit. For example, with the last real lap
                                            // at 40, predicted pits at 55 and 70, and pitNowN = 2,
                                            // the labels are "2/ -15" and "1/ -15".
                                            if (flag) //If is the first pit...
                                            {
                                                if (laps2LeaveTemp > 0)
                                                    rr.Text = laps2LeaveTemp.ToString() + "/ -" + (L.LapNumber - last.LapNumber).ToString();
                                                else
                                                    rr.Text = laps2LeaveTemp.ToString() + "/ -" + (L.LapNumber - last.LapNumber).ToString();
                                                laps = L.LapNumber;
                                                flag = false;
                                            }
                                            else
                                            {
                                                rr.Text = laps2LeaveTemp.ToString() + "/ -" + (L.LapNumber - laps).ToString();
                                                laps = L.LapNumber;
                                            }
                                            if (laps2LeaveTemp >= 10)
                                                rr.Width = 4;
                                            else
                                                rr.Width = 3;
                                            rr.Font = new Font("Arial", 8, FontStyle.Regular);
                                            rr.BackColor = Color.Transparent;
                                            rr.ForeColor = Color.FromArgb(255, (col & 0xff0000) >> 16, (col & 0x00ff00) >> 8, col & 0x0000ff);
                                            rr.AnchorDataPoint = chart1.Series[nomePlot].Points[offset];
                                            rr.AnchorOffsetY = 1.5;
                                            rr.LineColor = Color.Transparent;
                                            rr.SmartLabelStyle.Enabled = false;
                                            chart1.Annotations.Add(rr);
                                            rr.Visible = true;
                                            plotAnnotations[CarNum].Add(rr);

                                            laps2LeaveTemp--;
                                        }

                                        chart1.Series[nomePlot].Points[offset].MarkerSize = 8;
                                        chart1.Series[nomePlot].Points[offset].MarkerColor = chart1.Series[nomePlot].Color;
                                        chart1.Series[nomePlot].Points[offset].MarkerBorderColor = Color.Black;
                                        chart1.Series[nomePlot].Points[offset].MarkerBorderWidth = 1;
                                    }
                                    else
                                    {
                                        chart1.Series[nomePlot].Points[offset].MarkerSize = 4;
                                        chart1.Series[nomePlot].Points[offset].MarkerColor = chart1.Series[nomePlot].Color;
                                        chart1.Series[nomePlot].Points[offset].MarkerBorderColor = Color.Black;
                                        chart1.Series[nomePlot].Points[offset].MarkerBorderWidth = 1;
                                    }





                                    // Points beyond the last lap number in lap2plot are removed
                                    // from index lastGiro onward. For example, 80 points with a
                                    // last lap of 75 lose five points at index 75. This check runs
                                    // on every lap of the loop.
                                    int lastGiro = 0;
                                    if (lap2plot.Count > 0)
                                        lastGiro = lap2plot.ElementAt(lap2plot.Count-1).LapNumber;

                                    int lastPit = l.LastPitLap(lap2plot);
                                    int toRemove = chart1.Series[nomePlot].Points.Count - lastGiro;
                                    if (toRemove > 0)
                                    {
                                        int pointsCount = chart1.Series[nomePlot].Points.Count;
                                        for (int ii = lastGiro; ii < lastGiro + toRemove; ii++)
                                            if (chart1.Series[nomePlot].Points.Count > lastGiro)
                                                chart1.Series[nomePlot].Points.RemoveAt(lastGiro);
                                    }
                                }

                                // Y max of numTracceSel + 1 with an interval of 1 leaves one row
                                // per selected trace. Cursor and scroll steps here are half a
                                // minute.
                                chart1.Series[nomePlot].ChartType = SeriesChartType.Point;
                                chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                                chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                                // Enable range selection and zooming end user interface
                                chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                                chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                                chart1.ChartAreas[0].CursorX.Interval = 0.5;
                                chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                                // Set automatic scrolling for the X axis
                                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                                chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                                chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                                chart1.ChartAreas[0].AxisY.Maximum = numTracceSel+1;
                                chart1.ChartAreas[0].AxisY.Minimum = 0;

                                DateTime bt = new DateTime(2012, 11, 20,
                                    TimeSpan.FromMilliseconds((double)Commons.oraPartenza).Hours,
                                    TimeSpan.FromMilliseconds((double)Commons.oraPartenza).Minutes,
                                    TimeSpan.FromMilliseconds((double)Commons.oraPartenza).Seconds,
                                    TimeSpan.FromMilliseconds((double)Commons.oraPartenza).Milliseconds);

                                // The X axis ends 30 minutes (1,800,000 ms) after start time plus
                                // race duration, on the same fixed date used for the points.
                                DateTime minLap = bt.AddMilliseconds(Commons.DurataGara + 1800000);

                                chart1.ChartAreas[0].AxisX.Maximum = minLap.ToOADate();

                                
                                chart1.ChartAreas[0].AxisY.Interval = 1;
                                // The cache is refreshed with the current real laps, so the next
                                // call redraws only if they change again.
                                VecchiaListaTemp[plotElem.Numero] = l.ListaGiriMacchina(plotElem).ToList();
                            }

                            #region status
                            // The status label shows laps since the last pit when predicted pits
                            // exist, and otherwise laps since the last real lap. It is anchored to
                            // the last point, shifted right and up, and stored with the car's
                            // annotations so the next redraw removes it.
                            int finalLap = 0;
                            if (lap2plot.Count > 0)
                                finalLap = lap2plot.ElementAt(lap2plot.Count - 1).LapNumber;

                            int finallastPit = l.LastPitLap(lap2plot);
                            RectangleAnnotation statusAnnotation = new RectangleAnnotation();
                            if (pitNowN > 0)
                                statusAnnotation.Text = "-" + (finalLap - finallastPit);
                            else
                                statusAnnotation.Text = "-" + (finalLap - last.LapNumber).ToString();
                            statusAnnotation.Font = new Font("Arial", 8, FontStyle.Bold);
                            statusAnnotation.BackColor = Color.Transparent;
                            statusAnnotation.ForeColor = chart1.Series[nomePlot].Color;
                            statusAnnotation.LineColor = Color.Transparent;
                            int pointCount = chart1.Series[nomePlot].Points.Count;
                            if (pointCount > 0)
                                statusAnnotation.AnchorDataPoint = chart1.Series[nomePlot].Points[pointCount - 1];
                            
                            statusAnnotation.AnchorOffsetY = -1;
                            statusAnnotation.AnchorOffsetX = 2;
                            statusAnnotation.Width = 2;

                            chart1.Annotations.Add(statusAnnotation);
                            statusAnnotation.Visible = true;
                            plotAnnotations[CarNum].Add(statusAnnotation);
                            #endregion
                        }
                    }

                }
            }
        }
        #endregion
    }
}
