using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;


namespace MiriRio
{
    public partial class GraphForm : Form
    {
        /// <summary>
        /// Rende ordinati settori giro tra una vettura e l'altra.
        /// </summary>
        /// <param name="CarNum">Numero Vettura</param>
        /// <param name="Settore">Settore</param>
        /// <param name="lt">Lista Giri</param>
        /// <param name="tempSet">SetUp per il confronto</param>
        /// <param name="comparison">Si tratta di confronto?</param>
        public void PlottaSettoriOrdinati(short CarNum, int Settore,List<Lap> lt,SetUp tempSet, bool comparison)
        {
            int i;
            int j = 1;

            if (setup != null)
            {



                SetupElement sp = tempSet.FindByNumberList(CarNum);

                if (sp != null)
                {

                    // The series name is the car number and name, with "*" added for comparison
                    // data. Since names act as keys into chart1.Series, a car and its comparison
                    // copy can sit side by side.
                    string nomePlot = CarNum.ToString() + " " + sp.Nome;

                    if (comparison)
                    {
                        nomePlot = CarNum.ToString() + " " + sp.Nome + "*";
                    }
                    Series plot = new Series(nomePlot);

                    // With ClassView 5, cars of class 0 and class 1 are both shown. With -1, every
                    // class is shown. Otherwise only the matching class is shown. Hidden series
                    // are still added, just disabled.
                    if (ClassView == 5)
                    {
                        if ((sp.ClasseVettura != 0) && (sp.ClasseVettura != 1))
                        {
                            plot.Enabled = false;
                        }

                    }
                    else
                    {
                        if (sp.ClasseVettura != ClassView && ClassView != -1)
                        {
                            plot.Enabled = false;
                        }

                    }
                    plotSeries.Add(plot);



                    chart1.Series.Add(plot);
                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    chart1.Series[0].YValueType = ChartValueType.DateTime;

                    // The laps are copied before sorting so that the caller's list keeps its
                    // order.
                    List<Lap> ent = new List<Lap>(); ;
                    ent.AddRange(lt);

                    Lap.sortFastestSector sorter4 = new Lap.sortFastestSector(Settore);

                    ent.Sort(sorter4);

                    // BestSettore is given Settore + 1, while the Sectors array is read at index
                    // Settore, so the two sides count sectors differently; change both together.
                    int ris = new BestLap(CarNum, ent).BestSettore(Settore + 1);
                    string outtime = Commons.ToTimeStringComm(ris, "mm:ss.000");

                    // BestSectorAssoluto[Settore] only ever goes down, and it is shared by every
                    // series plotted for this sector. The lowest time seen so far sets the Y-axis
                    // minimum below, so the fastest point sits on the bottom edge.
                    if (ris < BestSectorAssoluto[Settore])
                    {
                        BestSectorAssoluto[Settore] = ris;
                    }


                    foreach (Lap l in ent)
                    {


                        int[] sectorTimes = l.Sectors.ToArray();

                        int dv = sectorTimes.ElementAt(Settore);


                        // Negative sector times are skipped and j is not advanced, so the X
                        // positions stay contiguous with no gaps.
                        if (dv >= 0)
                        {

                            DateTime dt2 = new DateTime(2012, 11, 20, 0, 0, 0, 0);

                            // Milliseconds are turned into a time of day on a fixed date so the
                            // chart can use a DateTime Y axis. For example, 34567 ms becomes
                            // 00:00:34.567. A whole-day part would be dropped, but sector times
                            // stay far below that.
                            dt2 = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(dv).Hours, TimeSpan.FromMilliseconds(dv).Minutes, TimeSpan.FromMilliseconds(dv).Seconds, TimeSpan.FromMilliseconds(dv).Milliseconds);

                            i = chart1.Series[nomePlot].Points.AddXY(j, dt2);
                            // The axis label is the 1-based rank in the sorted order, not the lap
                            // number.
                            chart1.Series[nomePlot].Points[i].AxisLabel = (i + 1).ToString();


                            // The driver name is kept in the point's Tag so it can be read back
                            // from the point itself.
                            chart1.Series[nomePlot].Points[i].Tag = l.DriverName;

                            j++;
                        }

                    }
                    chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                    chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nomePlot].MarkerSize = 5;
                    chart1.Series[nomePlot].MarkerBorderWidth = 1;

                    

                    if (!comparison)
                    {
                        int colore = sp.Colore;

                        // Colore holds 0xRRGGBB, and any top byte is ignored. For example,
                        // 0x3366CC gives RGB 51, 102, 204 at full alpha. Comparison series keep
                        // the chart's default colour.
                        chart1.Series[nomePlot].Color = Color.FromArgb(255, (colore & 0xff0000) >> 16, (colore & 0x00ff00) >> 8, colore & 0x0000ff);


                        chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                        chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                    }
                    plot.EmptyPointStyle.Color = System.Drawing.Color.Gray;
                    plot.EmptyPointStyle.BorderWidth = 2;
                    plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                    plot.EmptyPointStyle.MarkerSize = 7;
                    plot.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                    plot.EmptyPointStyle.MarkerBorderColor = Color.Black;
                    plot.EmptyPointStyle.MarkerColor = System.Drawing.Color.LightGray;

                    // These later assignments override the ones just above: Dash becomes Dot,
                    // width 2 becomes 1, and at the end Gray becomes LightGray.
                    plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                    plot.EmptyPointStyle.BorderWidth = 1;
                    // A series whose name is in TracciaEvidenziata is drawn five pixels wide.
                    // Because the match is on the exact name, the trailing "*" keeps a comparison
                    // series distinct.
                    int highlightIndex = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
                    if (highlightIndex >= 0)
                    {
                        plot.BorderWidth = 5;
                    }
                    else
                    {
                        plot.BorderWidth = 1;
                    }
                    plot.EmptyPointStyle.Color = System.Drawing.Color.LightGray;


                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;

                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Number;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;

                    

                    chart1.ChartAreas[0].AxisY.IsMarginVisible = true;

                    // "ss.f" shows only seconds and tenths, so the minutes of the time value never
                    // appear on the labels.
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "ss.f";

                    DateTime dt3 = new DateTime(2012, 11, 20, 0, 0, 0, 0);


                    dt3 = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Hours, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Minutes, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Seconds, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Milliseconds);
                    chart1.ChartAreas[0].AxisY.Interval = 500;
                    chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Milliseconds;
                    chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                    chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Milliseconds;



                    

                    chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    // The top of the axis is left to autoscale (NaN) and the bottom is pinned to
                    // the best sector time.
                    chart1.ChartAreas[0].AxisY.Minimum = dt3.ToOADate();


                    chart1.ChartAreas[0].AxisX.Minimum = 0;



                }
            }
            

        }




        /// <summary>
        /// Rende vista del grafico per velocità massima
        /// </summary>
        /// <param name="CarNum">Numero Vettura</param>
        /// <param name="lt">Lista Giri</param>
        /// <param name="tempSet">SetUp per il confronto</param>
        /// <param name="comparison">Si tratta di confronto?</param>
        public void PlottaMaxSpeedOrdinate(short CarNum, List<Lap> lt,SetUp tempSet, bool comparison)
        {
            int i;
            // X positions start at 0 here and in the per-driver view, but at 1 in the sector view.
            int j = 0;


            if (setup != null)
            {
                SetupElement sp = tempSet.FindByNumberList(CarNum);


                if (sp != null)
                {

                    string nomePlot = CarNum.ToString() + " " + sp.Nome;
                    if (comparison)
                    {
                        nomePlot = CarNum.ToString() + " " + sp.Nome + "*";
                    }
                    Series plot = new Series(nomePlot);
                    plotSeries.Add(plot);

                    // The series is added to the chart only if no series with that name exists
                    // yet, but it is always appended to plotSeries.
                    if (chart1.Series.FindByName(nomePlot) == null)
                    {
                        chart1.Series.Add(plot);
                    }

                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    chart1.Series[0].YValueType = ChartValueType.Double;



                    List<Lap> ent = new List<Lap>(); ;
                    ent.AddRange(lt);

                    Lap.sortFastestVFL sorter4 = new Lap.sortFastestVFL();

                    ent.Sort(sorter4);

                    float ris = new BestLap(CarNum, ent).BestVFL;

                    // BestSpeedAssoluto only ever rises. It caps the Y axis for every speed series
                    // plotted.
                    if (ris > BestSpeedAssoluto)
                    {
                        BestSpeedAssoluto = ris;
                    }

                    foreach (Lap l in ent)
                    {


                        float dv = (l.VFL);


                        float dv2 = (float)dv;


                        // The pit flag (bit 0x1) is read from the lap before this one in race order,
                        // taken from the unsorted list; only if it is clear is bit 0x2 on the
                        // current lap checked.
                        int k = lt.IndexOf(l);
                        if (k > 0 && ((lt.ElementAt(k - 1).Flag & 0x00000001) == 1))
                        {

                            i = chart1.Series[nomePlot].Points.AddXY(j, dv2);

                            if (HidePitStops.Checked)
                            {
                                // A point marked IsEmpty keeps its slot on the X axis but is drawn
                                // with EmptyPointStyle instead of its value.
                                chart1.Series[nomePlot].Points[i].IsEmpty = true;
                            }
                            else
                            {
                                chart1.Series[nomePlot].Points[i].IsEmpty = false;
                            }


                        }
                        else if ((ent.ElementAt(j).Flag & 0x00000002) == 2)
                        {

                            i = chart1.Series[nomePlot].Points.AddXY(j, dv2);

                            if (HideSC.Checked)
                            {
                                chart1.Series[nomePlot].Points[i].IsEmpty = true;
                            }
                            else
                            {
                                chart1.Series[nomePlot].Points[i].IsEmpty = false;

                            }

                        }
                        else
                        {


                            i = chart1.Series[nomePlot].Points.AddXY(j, dv2);


                        }

                        chart1.Series[nomePlot].Points[i].AxisLabel = (i + 1).ToString();


                        chart1.Series[nomePlot].Points[i].Tag = l.DriverName;

                        j++;

                    }

                    chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                    chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nomePlot].MarkerSize = 5;
                    chart1.Series[nomePlot].MarkerBorderWidth = 1;
                    int highlightIndex = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
                    if (highlightIndex >= 0)
                    {
                        plot.BorderWidth = 5;
                    }
                    else
                    {
                        plot.BorderWidth = 1;
                    }

                    if (!comparison)
                    {
                        int colore = sp.Colore;

                        chart1.Series[nomePlot].Color = Color.FromArgb(255, (colore & 0xff0000) >> 16, (colore & 0x00ff00) >> 8, colore & 0x0000ff);


                        chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                        chart1.Series[nomePlot].MarkerBorderColor = Color.Black;

                    }
                    plot.EmptyPointStyle.Color = System.Drawing.Color.Gray;
                    plot.EmptyPointStyle.BorderWidth = 2;
                    plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                    plot.EmptyPointStyle.MarkerSize = 7;
                    plot.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                    plot.EmptyPointStyle.MarkerBorderColor = Color.Black;
                    plot.EmptyPointStyle.MarkerColor = System.Drawing.Color.LightGray;
                    plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                    plot.EmptyPointStyle.BorderWidth = 1;

                    plot.EmptyPointStyle.Color = System.Drawing.Color.LightGray;


                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;

                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Number;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;

                    chart1.ChartAreas[0].AxisY.IsMarginVisible = true;
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F1";
                    float bestSpeed = BestSpeedAssoluto;


                    // The Y axis is capped at the highest top speed seen and its minimum is left
                    // to autoscale.
                    chart1.ChartAreas[0].AxisY.Maximum = bestSpeed;
                    chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
                    chart1.ChartAreas[0].AxisY.Interval = (-chart1.ChartAreas[0].AxisY.Minimum + chart1.ChartAreas[0].AxisY.Maximum) / 5;


                    // VariableCount lets the chart choose how many intervals to draw as the view
                    // is zoomed.
                    chart1.ChartAreas[0].AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;

                }


            }

        }


        /// <summary>
        /// Rende differenze settori giro tra i piloti di una stessa vettura
        /// </summary>
        /// <param name="CarNum">Numero vettura</param>
        /// <param name="drivName">Nome pilota</param>
        /// <param name="Settore">Settore</param>
        /// <param name="lt">Lista Giri</param>
        /// <param name="tempSet">SetUp per il confronto</param>
        /// <param name="comparison">Si tratta di confronto?</param>
        public void PlottaSettoriOrdinatiPiloti(short CarNum,string drivName, int Settore, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            int i;
            int j=0;

            string nomePlot = CarNum.ToString() + " " + drivName;

            if (comparison)
            {
                nomePlot = CarNum.ToString() + " " + drivName + "*";
            }
            
            Series plot = new Series(nomePlot);
                    int pilotoCode = giri.FindDriverindex(lt, drivName);
                    plotSeries.Add(plot);
                    chart1.Series.Add(plot);
                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    chart1.Series[0].YValueType = ChartValueType.DateTime;

            List<Lap> ent = new List<Lap>(); ;
            // Only the laps of this car and driver are taken. The DriverName check in the loop
            // repeats that filter.
            ent.AddRange(giri.ListaGiriPilota(lt,CarNum,drivName));

            Lap.sortFastestSector sorter4 = new Lap.sortFastestSector(Settore);

            ent.Sort(sorter4);

            int ris = new BestLap(CarNum, ent).BestSettore(Settore+1);
            string outtime = Commons.ToTimeStringComm(ris, "mm:ss.000");

            if (ris < BestSectorAssoluto[Settore])
            {
                BestSectorAssoluto[Settore] = ris;
            }

            foreach (Lap l in ent)
            {

                if (l.DriverName.Equals(drivName))
                {
                    int[] sectorTimes = l.Sectors.ToArray();

                    // As in the car-wide sector view, negative times are skipped here.
                    int dv = sectorTimes.ElementAt(Settore);
                    if (dv < 0)
                    {
                        continue;
                    }


                    
                    DateTime dt = new DateTime(2012, 11, 20, 0, 0, 0, 0);

                    dt = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(dv).Hours, TimeSpan.FromMilliseconds(dv).Minutes, TimeSpan.FromMilliseconds(dv).Seconds, TimeSpan.FromMilliseconds(dv).Milliseconds);
                    i = chart1.Series[nomePlot].Points.AddXY(j , dt);
                    chart1.Series[nomePlot].Points[i].AxisLabel = (i + 1).ToString();


                    chart1.Series[nomePlot].Points[i].Tag = l.DriverName;

                    j++;

                }
            }
            chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
            chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
            chart1.Series[nomePlot].MarkerSize = 5;
            chart1.Series[nomePlot].MarkerBorderWidth = 1;

            // No colour is assigned in this method, so the markers take whatever colour the series
            // already has.
            chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
            chart1.Series[nomePlot].MarkerBorderColor = Color.Black;

            int highlightIndex = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
            if (highlightIndex >= 0)
            {
                plot.BorderWidth = 5;
            }
            else
            {
                plot.BorderWidth = 1;
            }
            plot.EmptyPointStyle.Color = System.Drawing.Color.Gray;
            plot.EmptyPointStyle.BorderWidth = 2;
            plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
            plot.EmptyPointStyle.MarkerSize = 7;
            plot.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
            plot.EmptyPointStyle.MarkerBorderColor = Color.Black;
            plot.EmptyPointStyle.MarkerColor = System.Drawing.Color.LightGray;

            plot.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
            plot.EmptyPointStyle.BorderWidth = 1;
            plot.EmptyPointStyle.Color = System.Drawing.Color.LightGray;


            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
            chart1.ChartAreas[0].CursorX.Interval = 0.5;

            chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Number;
            chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
            chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            
            chart1.ChartAreas[0].AxisY.IsMarginVisible = true;

            // "mm:ss" drops the milliseconds, unlike the "ss.f" format of the car-wide sector
            // view.
            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";


            DateTime dt2 = new DateTime(2012, 11, 20, 0, 0, 0, 0);


            dt2 = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Hours, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Minutes, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Seconds, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Milliseconds);
            chart1.ChartAreas[0].AxisY.Interval = 500;
            chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Milliseconds;
            chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
            chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Milliseconds;

            
            
            chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
            // As in the car-wide sector view, the best sector time across all calls sets the floor
            // of the axis.
            chart1.ChartAreas[0].AxisY.Minimum = dt2.ToOADate();

        }

    }
}
