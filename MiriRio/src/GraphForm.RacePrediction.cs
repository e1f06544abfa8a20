/*
 * Plots race data for one car at a time onto chart1. PlottaRacePrediction lays a car's actual and
 * predicted laps along a horizontal row whose height is the running count numTracceSel, and labels
 * flagged laps with annotations. PlottaSettori draws one sector's times for a car as a line
 * against time of day, turning some laps into gap points. SettaFormatoLabel chooses the Y label
 * format from the Y axis minimum. Both plotting methods share plotSeries and chart1, and they
 * place times on two fixed calendar days so that laps after midnight sort after those before it.
 */
namespace MiriRio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;


    public partial class GraphForm : Form
    {
        /// <summary>
        /// Adds one car's lap timeline, plus pit-style annotations, to the chart, and only draws
        /// when the form's setup is set, the car is found in setupTemp, listaPrevista has entries
        /// and the car has at least one lap with Previsto false.
        /// </summary>
        public void PlottaRacePrediction(Int16 CarNum, SetUp setupTemp)
        {
            LapList giriPlot = this.giri;
            // flag stays true until the first predicted flagged lap is labelled; from then on
            // tempGiro holds that lap's number, so each later label counts laps from the previous
            // one.
            Boolean flag = true;
            int tempGiro = 0;

            if (this.setup != null)
            {               
                SetupElement setupProblem = setupTemp.FindByNumberList(CarNum);

                if (setupProblem != null)
                {
                    int currentCarIndex = setupTemp.FindIndexByNumber(CarNum);

                    string nomePlot = CarNum.ToString() + " " + setupProblem.Nome;

                    Series plot = new Series(nomePlot);
                    // The counter is raised before use, so the first car plotted sits on Y row 1,
                    // the second on row 2, and so on; the axis range and the custom label below
                    // depend on this value.
                    numTracceSel += 1;

                    // Any earlier annotation list for this car is replaced, but ht is given the
                    // list only when it has no entry for the car yet.
                    this.plotAnnotations[CarNum] = new List<RectangleAnnotation>();

                   
                        if (!ht.ContainsKey(CarNum))
                        {
                            ht.Add(CarNum, this.plotAnnotations[CarNum]);
                        }
                  
                    // plot always goes into plotSeries, but is added to the chart only when no
                    // series of that name exists; the later steps reach the series by name, so
                    // with a duplicate name they write to the series already on the chart.
                    plotSeries.Add(plot);

                    if (this.chart1.Series.FindByName(nomePlot) == null)
                    {
                        chart1.Series.Add(plot);
                    }

                    // Only the first series on the chart receives these value types.
                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    chart1.Series[0].YValueType = ChartValueType.Auto;

                    int col = setupProblem.Colore;
                    // Colore packs red, green and blue into the low 24 bits, for example 0x3366CC
                    // gives R=51, G=102, B=204, with full alpha.
                    plot.Color = Color.FromArgb(255, (col & 0xFF0000) >> 16, (col & 0xFF00) >> 8, (col & 0xFF));

                    int IDPoint = 0;

                    List<Lap> giriMacchinaCorrente = new List<Lap>();

                    // giriMacchinaCorrente was just created and is never null here, so the test
                    // depends on listaPrevista holding laps.
                    if (giriMacchinaCorrente != null && this.giri.listaPrevista != null && this.giri.listaPrevista.Count > 0)
                    {
                        giriMacchinaCorrente = this.giri.ListaGiriMacchina(this.giri.listaPrevista, setupProblem);

                        // The last lap with Previsto false is the reference point for the first
                        // predicted label and for the final label; without it the car is not drawn
                        // at all.
                        Lap lastNoPrevious = giriMacchinaCorrente.FindLast(o => !o.Previsto);

                        if (lastNoPrevious != null)
                        {
                            bool flag2 = false;
                            if (!flag2)
                            {
                                // Counts the predicted laps with a positive lap number and bit
                                // 0x01 set. numCarPit goes down by one for each predicted flagged
                                // label, so labels count down, while countCarPit keeps the
                                // starting total for the final label.
                                int numCarPit = giriMacchinaCorrente.Where(o => o.LapNumber > 0 && (o.Flag & 1) == 1 && o.Previsto).Count();
                                int countCarPit = numCarPit;
                                int tempTimeToPlot = 0;
                                DateTime timeToPlot;
                                
                                foreach (Lap t in giriMacchinaCorrente)
                                {                              
                                    // Laps whose time of day is earlier than the start time, or
                                    // whose race time is greater than MSPERDAY minus oraPartenza,
                                    // go on the second calendar day. For example, with a 15:00
                                    // start a lap at 02:00 lands on day 21 and sorts after a lap
                                    // at 23:00 on day 20; milliseconds are dropped here.
                                    if (t.ToDFL < Commons.oraPartenza || t.CarRaceTime > Commons.MSPERDAY - Commons.oraPartenza)
                                    {
                                        
                                        timeToPlot = new DateTime(2012, 11, 21,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Hours,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Minutes,
                                                                 TimeSpan.FromMilliseconds((double)t.ToDFL).Seconds);
                                    }
                                    else
                                    {
                                        
                                        timeToPlot = new DateTime(2012, 11, 20,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Hours,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Minutes,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Seconds);
                                    }


                                    // Color belongs to the whole series, so it is reset on every
                                    // lap and ends with the last lap's choice. The marker colors
                                    // set below copy it per point, which gives actual laps gray
                                    // markers and predicted laps the car color.
                                    if (t.Previsto)
                                        chart1.Series[nomePlot].Color = Color.FromArgb(255, (col & 0xFF0000) >> 16, (col & 0xFF00) >> 8, (col & 0xFF));
                                    else
                                        chart1.Series[nomePlot].Color = Color.Gray;


                                    // Every point of this car gets the same Y, so the car shows as
                                    // one horizontal row of markers.
                                    int tempY = (numTracceSel);
                                    IDPoint = chart1.Series[nomePlot].Points.AddXY(timeToPlot, tempY);

                                    // The tooltip tag joins the lap number, driver name and lap
                                    // time, formatted by ToTimeStringComm with the mm:ss.000
                                    // pattern.
                                    string tag = "Lap " +
                                                 t.LapNumber.ToString() +
                                                 "-" +
                                                    t.DriverName +
                                                 " " +
                                                 Commons.ToTimeStringComm(t.LapTime, "mm:ss.000");
                                    chart1.Series[nomePlot].Points[IDPoint].Tag = tag;


                                    // Laps with bit 0x01 or 0x10 set get a larger marker and a
                                    // text annotation anchored to their point; all other laps get
                                    // a size-4 marker.
                                    if ((t.Flag & 1) == 1 || (t.Flag & 0x10) == 0x10)
                                    {
                                        if (!t.Previsto)
                                        {
                                            // Flagged actual laps are numbered 1, 2, 3 and so on
                                            // in list order, drawn in white text just above the
                                            // point.
                                            tempTimeToPlot++;
                                            RectangleAnnotation annotation5 = new RectangleAnnotation();
                                            annotation5.Text = tempTimeToPlot.ToString();
                                            annotation5.Width = double.NaN;
                                            annotation5.AnchorDataPoint = chart1.Series[nomePlot].Points[IDPoint];
                                            annotation5.Font = new Font("Arial", 8F, FontStyle.Regular);
                                            annotation5.AnchorOffsetY = 1.5;
                                            annotation5.AllowResizing = false;
                                            annotation5.IsSizeAlwaysRelative = true;
                                            annotation5.Height = 4.0;

                                            chart1.Annotations.Add(annotation5);

                                            annotation5.Visible = true;
                                            annotation5.BackColor = Color.Transparent;
                                            annotation5.ForeColor = Color.White;
                                            annotation5.LineColor = Color.Transparent;
                                            annotation5.SmartLabelStyle.Enabled = false;
                                            plotAnnotations[CarNum].Add(annotation5);
                                        }
                                        else
                                        {
                                            RectangleAnnotation annotation6 = new RectangleAnnotation();
                                            if (flag)
                                            {
                                                // The first predicted flagged lap shows the
                                                // remaining count and its distance from the last
                                                // actual lap. For example, with last actual lap 40,
                                                // predicted flagged laps 65 and 90 and numCarPit 2,
                                                // the labels read "2/ -25" and then "1/ -25".
                                                annotation6.Text = numCarPit.ToString() + "/ -" + (t.LapNumber - lastNoPrevious.LapNumber).ToString();

                                                tempGiro = t.LapNumber;
                                                flag = false;
                                            }
                                            else
                                            {
                                                // Later predicted labels measure the distance from
                                                // the previous predicted flagged lap, whose number
                                                // flag and tempGiro kept.
                                                annotation6.Text = numCarPit.ToString() + "/ -" + (t.LapNumber - tempGiro).ToString();
                                                tempGiro = t.LapNumber;

                                            }
                                            annotation6.Width = double.NaN;
                                            annotation6.Font = new Font("Arial", 8F, FontStyle.Regular);
                                            annotation6.BackColor = Color.Transparent;
                                            annotation6.ForeColor = Color.FromArgb(255, (col & 0xFF0000) >> 16, (col & 0xFF00) >> 8, (col & 0xFF));
                                            annotation6.LineColor = Color.Transparent;
                                            annotation6.SmartLabelStyle.Enabled = false;
                                            annotation6.AnchorDataPoint = chart1.Series[nomePlot].Points[IDPoint];
                                            annotation6.AnchorOffsetY = 1.5;
                                            annotation6.AllowResizing = false;
                                            annotation6.IsSizeAlwaysRelative = true;
                                            annotation6.Height = 4.0;

                                            chart1.Annotations.Add(annotation6);


                                            annotation6.Visible = true;
                                            plotAnnotations[CarNum].Add(annotation6);
                                            // Decremented after use so the next predicted label
                                            // shows one fewer.
                                            numCarPit--;
                                        }
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerSize = 8;
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerColor = chart1.Series[nomePlot].Color;
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerBorderColor = Color.Black;
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerBorderWidth = 1;
                                    }
                                    else
                                    {
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerSize = 4;
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerColor = chart1.Series[nomePlot].Color;
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerBorderColor = Color.Black;
                                        chart1.Series[nomePlot].Points[IDPoint].MarkerBorderWidth = 1;
                                    }
                                }




                                // numGiro is the lap number of the last entry in the car's list;
                                // the list is not empty here because lastNoPrevious was found in
                                // it.
                                int numGiro = 0;
                                if (giriMacchinaCorrente.Count > 0)
                                {
                                    numGiro = giriMacchinaCorrente.ElementAt(giriMacchinaCorrente.Count - 1).LapNumber;
                                }
                                {   
                                    int idLastNoPrevious = giri.LastPitLap(giriMacchinaCorrente);

                                    RectangleAnnotation annotation7 = new RectangleAnnotation();
                                    // The closing label shows how many laps run from a reference
                                    // lap to the last lap. With predicted flagged laps the
                                    // reference is LastPitLap's result; otherwise it is the last
                                    // actual lap, for example "-80" for numGiro 120 and last
                                    // actual lap 40.
                                    if (countCarPit > 0)      
                                        annotation7.Text = "-" + (numGiro - idLastNoPrevious).ToString();
                                    else
                                        annotation7.Text = "-" + (numGiro - lastNoPrevious.LapNumber).ToString();
                                    annotation7.Font = new Font("Arial", 8F, FontStyle.Bold);
                                    annotation7.BackColor = Color.Transparent;
                                    annotation7.ForeColor = chart1.Series[nomePlot].Color;
                                    annotation7.LineColor = Color.Transparent;
                                       
                                    int typeOfPoints = this.chart1.Series[nomePlot].Points.Count;
                                    // The label is anchored to the last point only when the series
                                    // has points, and is pushed right and up from it by the
                                    // offsets.
                                    if (typeOfPoints > 0)
                                    {
                                        annotation7.AnchorDataPoint = this.chart1.Series[nomePlot].Points[typeOfPoints - 1];
                                    }
                                    annotation7.AnchorOffsetY = -1;
                                    annotation7.AnchorOffsetX = 2;
                                    annotation7.Width = 2;

                                    this.chart1.Annotations.Add(annotation7);

                                    annotation7.Visible = true;
                                    this.plotAnnotations[CarNum].Add(annotation7);

                                    CustomLabel etichetta2 = new CustomLabel((double)numTracceSel, (double)numTracceSel, CarNum.ToString(), numTracceSel - 1, LabelMarkStyle.None);
                                    // The Y-axis label for this row spans numTracceSel-1 to
                                    // numTracceSel+1, so it is centered on the car's row and shows
                                    // the series name.
                                    chart1.ChartAreas[0].AxisY.CustomLabels.Add(numTracceSel - 1, numTracceSel + 1, nomePlot);
                                    chart1.Series[nomePlot].ChartType = SeriesChartType.Point;
                                    chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;

                                    // Several EmptyPointStyle properties are set twice; the later
                                    // values, a dotted light gray line of width 1, are the ones
                                    // that stay.
                                    plot.EmptyPointStyle.Color = Color.Gray;
                                    plot.EmptyPointStyle.BorderWidth = 2;
                                    plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                                    plot.EmptyPointStyle.MarkerSize = 7;
                                    plot.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                                    plot.EmptyPointStyle.MarkerBorderColor = Color.Black;
                                    plot.EmptyPointStyle.MarkerColor = Color.LightGray;
                                    plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                                    plot.EmptyPointStyle.BorderWidth = 1;
                                    plot.EmptyPointStyle.Color = Color.LightGray;

                                    plot.SmartLabelStyle.Enabled = false;
                                    chart1.Series[nomePlot].SmartLabelStyle.Enabled = false;
                                    // The X cursor and scroll step are half a minute and the X
                                    // axis can be zoomed; these are chart-wide settings, reapplied
                                    // on each call.
                                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                                    chart1.ChartAreas[0].CursorX.Interval = 0.5;
                                    chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;

                                    chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                                    chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";

                                    // The Y range runs from 0 to one row above the newest car, so
                                    // every row plotted so far stays in view.
                                    chart1.ChartAreas[0].AxisY.Maximum = numTracceSel + 1;
                                    chart1.ChartAreas[0].AxisY.Minimum = 0;

                                    // The X axis ends at the race start on the first calendar day
                                    // plus DurataGara plus 30 minutes (1,800,000 ms). For example,
                                    // a 15:00 start with a 24-hour duration ends the axis at 15:30
                                    // on the second day.
                                    DateTime date1 = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.oraPartenza).Hours, TimeSpan.FromMilliseconds(Commons.oraPartenza).Minutes, TimeSpan.FromMilliseconds(Commons.oraPartenza).Seconds, TimeSpan.FromMilliseconds(Commons.oraPartenza).Milliseconds);
                                    DateTime date2 = date1.AddMilliseconds(Commons.DurataGara + (30 * 60 * 1000));
                                    chart1.ChartAreas[0].AxisX.Maximum = date2.ToOADate();
                                    chart1.ChartAreas[0].AxisY.Interval = 1;
                                    // Keeps a list copy of the car's laps, keyed by car number.
                                    VecchiaListaTemp[setupProblem.Numero] = giri.ListaGiriMacchina(setupProblem).ToList();
                                }
                            }
                        }
                    }
                }
            }
        }
        
       
        
        /// <summary>
        /// Draws one sector for one car as a line: X is the lap's time of day and Y is the sector
        /// time shown as a clock time. Settore is a zero-based index into each lap's Sectors;
        /// comparison adds "*" to the series name and leaves the default colors. Nothing is drawn
        /// when Mode is 2 or the car is unknown, and any exception is written to the console and
        /// swallowed.
        /// </summary>
        public void PlottaSettori(Int16 CarNum, int Settore, List<Lap> lt, SetUp tempSet, bool comparison)
        {   
            int IDPoint;
            int tempIndex = 0;
            try
            {

                // The check is on this.setup, while the car is looked up in tempSet.
                if (Mode != 2 && this.setup != null)
                {
                    SetupElement setupProblem = tempSet.FindByNumberList(CarNum);
                    
                    if (setupProblem != null)
                    {
                        int currentCarIndex = tempSet.FindIndexByNumber(CarNum);
                        string nomePlot = CarNum.ToString() + " " + setupProblem.Nome;

                        if (comparison)
                        {
                            nomePlot = CarNum.ToString() + " " + setupProblem.Nome + "*";
                        }

                        Series plot = new Series(nomePlot);

                        // ClassView 5 shows classes 0 and 1, -1 shows every class, and any other
                        // value shows only its own class. Cars that do not match keep their series
                        // but with Enabled false.
                        if(this.ClassView == 5)
                        {
                            if(setupProblem.ClasseVettura != 0 && setupProblem.ClasseVettura != 1)
                            {
                                plot.Enabled = false;
                            }

                        }else if (setupProblem.ClasseVettura != this.ClassView && this.ClassView != -1)
                        {
                            plot.Enabled = false;
                        }


                        // A series whose name is already in plotSeries is left as it is, so a
                        // repeated call for the same car, sector state and comparison flag adds
                        // nothing.
                        if (this.plotSeries.FindIndex(o => o.Name == nomePlot) < 0)
                        {
                            plotSeries.Add(plot);
                            this.chart1.Series.Add(plot);

                            chart1.Series[0].XValueType = ChartValueType.DateTime;
                            chart1.Series[0].YValueType = ChartValueType.DateTime;

                            if (lt != null)
                            {


                                // The laps are copied into temp, so the loop and BestLap work on
                                // this list and not on the caller's lt.
                                List<Lap> temp = new List<Lap>();
                                temp.AddRange(lt);
                                // BestSettore takes a one-based sector number, hence Settore + 1.
                                int bestTimeSettore = new BestLap(CarNum, temp).BestSettore(Settore + 1);
                                string bestTimeSettoreString = Commons.ToTimeStringComm(bestTimeSettore, "mm:ss.000");

                                foreach (Lap t in temp)
                                {

                                    int time = t.Sectors.ElementAt(Settore);
                                    // Negative sector times are plotted by their absolute value.
                                    if (time < 0)
                                        time = -time;
                                    DateTime timeToPlot;

                                    // A lap earlier than the start time goes on the second day,
                                    // and so does a lap whose previous lap did, even when its own
                                    // time is later than the start. Only the previous lap is
                                    // checked, not laps further back.
                                    if (t.ToDFL < Commons.oraPartenza)               //sarà giorno 2
                                    {
                                        timeToPlot = new DateTime(2012, 11, 21,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Hours,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Minutes,
                                                                 TimeSpan.FromMilliseconds((double)t.ToDFL).Seconds);
                                    }
                                    else if (tempIndex > 0 && temp[tempIndex - 1].ToDFL < Commons.oraPartenza)  //il giro precedente era già nel giorno 2
                                    {
                                        timeToPlot = new DateTime(2012, 11, 21,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Hours,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Minutes,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Seconds);
                                    }
                                    else                                       //giorno 1
                                    {
                                        timeToPlot = new DateTime(2012, 11, 20,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Hours,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Minutes,
                                                                 TimeSpan.FromMilliseconds(t.ToDFL).Seconds);
                                    }

                                    
                                    // The sector time is shown as a clock time on the first day,
                                    // milliseconds kept, so 83,456 ms plots as 00:01:23.456 and
                                    // the Y axis reads as durations.
                                    DateTime timeToPlot2 = new DateTime(2012, 11, 20,
                                                             TimeSpan.FromMilliseconds(time).Hours,
                                                             TimeSpan.FromMilliseconds(time).Minutes,
                                                             TimeSpan.FromMilliseconds(time).Seconds,
                                                             TimeSpan.FromMilliseconds(time).Milliseconds);

                                    
                                    
                                    // Every lap still gets exactly one point, so Points[tempIndex]
                                    // is the point just added; this holds because the series is
                                    // new and starts empty. The checks run in order: the previous
                                    // lap's bit 0x01, controlled by HidePitStops, then this lap's
                                    // bit 0x02, controlled by HideSC, then a time of 0 or 3599999,
                                    // which always becomes an empty point.
                                    if (tempIndex > 0 && (temp.ElementAt(tempIndex - 1).Flag & 0x01) == 0x01)
                                    {
                                        IDPoint = chart1.Series[nomePlot].Points.AddXY(timeToPlot, timeToPlot2);
                                        if (HidePitStops.Checked == true)
                                        {
                                            chart1.Series[nomePlot].Points[tempIndex].IsEmpty = true;
                                        }
                                        else
                                        {
                                            chart1.Series[nomePlot].Points[tempIndex].IsEmpty = false;
                                        }
                                    }
                                    else if ((temp.ElementAt(tempIndex).Flag & 0x02) == 0x02)
                                    {
                                        IDPoint = chart1.Series[nomePlot].Points.AddXY(timeToPlot, timeToPlot2);
                                        if (HideSC.Checked == true)
                                        {
                                            chart1.Series[nomePlot].Points[tempIndex].IsEmpty = true;
                                        }
                                        else
                                        {
                                            chart1.Series[nomePlot].Points[tempIndex].IsEmpty = false;
                                        }
                                    }
                                    else if (time == 0)
                                    {
                                        IDPoint = chart1.Series[nomePlot].Points.AddXY(timeToPlot, timeToPlot2);
                                        chart1.Series[nomePlot].Points[tempIndex].IsEmpty = true;
                                    }
                                    else if (time == 3599999)
                                    {
                                        IDPoint = chart1.Series[nomePlot].Points.AddXY(timeToPlot, timeToPlot2);
                                        chart1.Series[nomePlot].Points[tempIndex].IsEmpty = true;
                                    }
                                    else
                                    {
                                        IDPoint = chart1.Series[nomePlot].Points.AddXY(timeToPlot, timeToPlot2);
                                    }


                                    // The tooltip tag for sector points holds only the driver's
                                    // name.
                                    string tag = t.DriverName;

                                    chart1.Series[nomePlot].Points[IDPoint].Tag = tag;
                                    // tempIndex is kept in step with the point index and with the
                                    // lap's position in temp, which the day logic and the flag
                                    // checks rely on.
                                    tempIndex++;
                                }


                                // Empty points break the line and are drawn with EmptyPointStyle
                                // below, not at their stored value.
                                chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                                chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                                chart1.Series[nomePlot].MarkerSize = 5;

                                chart1.Series[nomePlot].MarkerBorderWidth = 1;
                                // Series named in TracciaEvidenziata are drawn with a 5-pixel line
                                // and all others with 1.
                                int positionInTracceEvidenziate = this.TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
                                
                                if (positionInTracceEvidenziate >= 0)
                                {
                                    plot.BorderWidth = 5;
                                }
                                else
                                {
                                    plot.BorderWidth = 1;
                                }

                                // Comparison series skip the car color and keep whatever color the
                                // chart assigns them.
                                if (!comparison)
                                {
                                    int col = setupProblem.Colore;
                                    chart1.Series[nomePlot].Color = Color.FromArgb(255, (col & 0xFF0000) >> 16, (col & 0xFF00) >> 8, (col & 0xFF));
                                    chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                                    chart1.Series[nomePlot].MarkerBorderColor = Color.Black;

                                }


                                // As in the prediction plot, the later assignments override the
                                // earlier ones, so gaps appear as dotted light gray lines of width
                                // 1.
                                plot.EmptyPointStyle.Color = Color.Gray;
                                plot.EmptyPointStyle.BorderWidth = 2;
                                plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                                plot.EmptyPointStyle.MarkerSize = 7;
                                plot.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                                plot.EmptyPointStyle.MarkerBorderColor = Color.Black;
                                plot.EmptyPointStyle.MarkerColor = Color.LightGray;
                                plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                                plot.EmptyPointStyle.BorderWidth = 1;
                                plot.EmptyPointStyle.Color = Color.LightGray;

                                chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                                chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                                chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                                chart1.ChartAreas[0].CursorX.Interval = 0.5;
                                chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                                chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                                chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";

                                // The Y axis starts at the best time recorded for this sector
                                // index, built the same way as the points, and its maximum is NaN
                                // so the chart sets it automatically.
                                DateTime timeTemp = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Hours, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Minutes, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Seconds, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Milliseconds);
                                chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                                chart1.ChartAreas[0].AxisY.Minimum = timeTemp.ToOADate();
                            }


                        }
                    }
                }
            }
            catch(Exception exc)
            {
                System.Console.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Picks the Y label format from the time part of the axis minimum. A minimum of 00:01:23
        /// has a nonzero minute and gets "m:ss", while 00:00:42 gets "ss.f". Only the minute part
        /// is checked, and if the conversion throws, the format stays unchanged.
        /// </summary>
        private void SettaFormatoLabel()
        {
            try
            {
                if (DateTime.FromOADate(chart1.ChartAreas[0].AxisY.Minimum).Minute > 0)
                {
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "m:ss";
                }
                else
                {
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "ss.f";
                }
            }
            catch (Exception)
            {
                
            }
        }
    }
}
