/*
 * Adds series to chart1 for three views of lap data: a stacked column of average and top speed per
 * car, a line of each lap's speed over time of day, and a line of one sector's time over time of
 * day for a single driver. Each method builds a series name from the car number plus a name,
 * appending "*" when comparison is set. It adds the new Series to both plotSeries and chart1,
 * fills its points from the laps, then styles the series and the first chart area. State on the
 * form links the calls: ClassView decides which series are enabled, TracciaEvidenziata picks thick
 * lines, and BestSpeedAssoluto and BestSectorAssoluto collect bests across every call.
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
        /// <summary>
        /// Draws one stacked column for CarNum. The lower segment is the average VFL of a window of
        /// laps and the upper segment is the gap up to the top speed, so the column top lands on
        /// the best value. Nothing is added if the car is not in tempSet; if lt is null the two
        /// empty series are still added.
        /// </summary>
        public void PlottaIstogrammaSpeed(short CarNum, List<Lap> lt, SetUp tempSet, bool comparison, string cond)
        {
            if (setup != null)
            {
                SetupElement temp = tempSet.FindByNumberList(CarNum);

                if (temp != null)
                {
                    int indexNum = tempSet.FindIndexByNumber(CarNum);
                    string nomePlot = CarNum.ToString() + " " + temp.Nome;
                    // The "§" suffix gives the upper segment its own series name; both series are
                    // looked up by name below, so the two names must differ.
                    string nomePlotStacked = CarNum.ToString() + " " + temp.Nome + "§";


                    if (comparison)
                    {
                        nomePlotStacked = CarNum.ToString() + " " + temp.Nome + "*§";
                        nomePlot = CarNum.ToString() + " " + temp.Nome + "*";
                    }
                    Series plotseries = new Series(nomePlot);
                    Series plotseriesStacked = new Series(nomePlotStacked);

                    // ClassView 5 keeps classes 0 and 1, -1 keeps every class, and any other value
                    // keeps only the matching class. Filtered series are still added but disabled,
                    // so they sit in plotSeries and chart1 without being drawn.
                    if (ClassView == 5)
                    {
                        if (temp.ClasseVettura != 0 && temp.ClasseVettura != 1)
                        { plotseries.Enabled = false; plotseriesStacked.Enabled = false; }
                    }
                    else if ((temp.ClasseVettura != ClassView) && ClassView != -1)
                    { plotseries.Enabled = false; plotseriesStacked.Enabled = false; };

                    plotSeries.Add(plotseries);
                    chart1.Series.Add(plotseries);

                    plotSeries.Add(plotseriesStacked);
                    chart1.Series.Add(plotseriesStacked);

                    chart1.Series[nomePlot].XValueType = ChartValueType.DateTime;
                    chart1.Series[nomePlot].YValueType = ChartValueType.Double;

                    chart1.Series[nomePlotStacked].XValueType = ChartValueType.DateTime;
                    chart1.Series[nomePlotStacked].YValueType = ChartValueType.Double;
                    if (lt != null)
                    {
                        // Sorting a copy leaves the caller's lt in its own order.
                        List<Lap> tempLt = new List<Lap>();
                        tempLt.AddRange(lt);
                        Lap.sortFastestVFL comp = new Lap.sortFastestVFL();
                        tempLt.Sort(comp);

                        List<Lap> copiaMedie = new List<Lap>();
                        // Picks the laps to average by position in the order Lap.sortFastestVFL
                        // gives. With 10 laps, lunghezzaMedie 5 and startMedie 3, 3 + 5 = 8 fits
                        // and GetRange(2, 5) takes the third to seventh laps. With startMedie 7
                        // the window would overrun, so all 10 laps are used. With lunghezzaMedie
                        // 12 the whole sorted list is used as is.
                        if (lunghezzaMedie <= tempLt.Count)
                            if (startMedie + lunghezzaMedie <= tempLt.Count)
                            {
                                copiaMedie = tempLt.GetRange(startMedie - 1, lunghezzaMedie);
                            }
                            else
                            {
                                copiaMedie = tempLt.GetRange(0, tempLt.Count);
                            }
                        else
                        {
                            // Here copiaMedie refers to the same list as tempLt, not a copy.
                            copiaMedie = tempLt;
                        }
                        BestLap msb = new BestLap();
                        // Top speed comes from all sorted laps, while the average on the next line
                        // uses only the window.
                        float miglioreStint = msb.FindTopSpeed(tempLt, cond);
                        float mediaStint = giri.Medie(copiaMedie, CarNum, "VFL", cond, 0);
                        // For best 305.2 and average 298.7 the difference is 6.5, which stacks on
                        // the 298.7 segment to reach 305.2.
                        float differenza = (float)miglioreStint - mediaStint;
                        chart1.Series[nomePlot].Points.AddY(mediaStint);
                        chart1.Series[nomePlotStacked].Points.AddY(differenza);

                        // Each series holds one point, so index 0 is the column; the best-speed
                        // label sits on the upper segment and the average label on the lower one,
                        // and only the lower series shows in the legend.
                        chart1.Series[nomePlotStacked].Points[0].Label = nomePlot + "\nBest: " + (float)miglioreStint + " Km/h";
                        chart1.Series[nomePlotStacked].IsVisibleInLegend = false;
                        chart1.Series[nomePlot].Points[0].Label = "Avg: " + ((float)mediaStint) + " Km/h";

                        chart1.Series[nomePlot].ChartType = SeriesChartType.StackedColumn;
                        chart1.Series[nomePlotStacked].ChartType = SeriesChartType.StackedColumn;

                        // Sharing one group name makes both series stack into a single column per
                        // car instead of two separate columns.
                        chart1.Series[nomePlot]["StackedGroupName"] = nomePlot;
                        chart1.Series[nomePlotStacked]["StackedGroupName"] = nomePlot;

                        chart1.Series[nomePlot]["DrawingStyle"] = "Emboss";
                        chart1.Series[nomePlotStacked]["DrawingStyle"] = "Emboss";
                        chart1.ChartAreas[0].AxisX.IsMarginVisible = false;

                        if (!comparison)
                        {
                            // Colore is split into RGB by masks and shifts; for 0x3366CC this
                            // gives red 51, green 102, blue 204. The lower segment is opaque,
                            // while the upper one uses alpha 80 and its label background alpha
                            // 128, so the gap reads as a lighter band in the car's colour.
                            int col = temp.Colore;
                            chart1.Series[nomePlot].Points[0].Color = Color.FromArgb(255, (col & 0xff0000) >> 16, (col & 0xff00) >> 8, col & 0xff);
                            chart1.Series[nomePlot].Color = Color.FromArgb(255, (col & 0xff0000) >> 16, (col & 0xff00) >> 8, col & 0xff);
                            chart1.Series[nomePlotStacked].Points[0].Color = Color.FromArgb(80, (col & 0xff0000) >> 16, (col & 0xff00) >> 8, col & 0xff);
                            chart1.Series[nomePlot].Points[0].LabelBackColor = chart1.Series[nomePlot].Points[0].Color;
                            chart1.Series[nomePlotStacked].Points[0].LabelBackColor = Color.FromArgb(128, (col & 0xff0000) >> 16, (col & 0xff00) >> 8, col & 0xff);
                        }
                        else
                        {
                            // In comparison mode the car colour is not used. The palette is
                            // applied first, and the point colour read on the next line supplies
                            // the RGB for the translucent shades.
                            chart1.ApplyPaletteColors();
                            int col = chart1.Series[nomePlot].Points[0].Color.ToArgb();
                            chart1.Series[nomePlotStacked].Points[0].Color = Color.FromArgb(80, (col & 0xff0000) >> 16, (col & 0xff00) >> 8, col & 0xff);
                            chart1.Series[nomePlot].Points[0].LabelBackColor = chart1.Series[nomePlot].Points[0].Color;
                            chart1.Series[nomePlotStacked].Points[0].LabelBackColor = Color.FromArgb(128, (col & 0xff0000) >> 16, (col & 0xff00) >> 8, col & 0xff);
                        }
                        // Label text is white when PerceivedBrightness of the label background is
                        // below 130 and black otherwise. This is checked separately for each
                        // segment because their backgrounds differ in alpha.
                        int pb = PerceivedBrightness(chart1.Series[nomePlot].Points[0].LabelBackColor);
                        if (pb < 130)
                        {
                            chart1.Series[nomePlot].Points[0].LabelForeColor = Color.White;
                        }
                        else
                        {
                            chart1.Series[nomePlot].Points[0].LabelForeColor = Color.Black;
                        }
                        pb = PerceivedBrightness(chart1.Series[nomePlotStacked].Points[0].LabelBackColor);
                        if (pb < 130)
                        {
                            chart1.Series[nomePlotStacked].Points[0].LabelForeColor = Color.White;
                        }
                        else
                        {
                            chart1.Series[nomePlotStacked].Points[0].LabelForeColor = Color.Black;
                        }
                        // Y axis labels show one decimal place.
                        chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F1";
                        // NaN returns the X axis limits to automatic, clearing any fixed limits.
                        chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
                        chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
                    }

                }
            }
        }

        /// <summary>
        /// Draws one line series of each lap's VFL for CarNum against the lap's time of day. It
        /// also raises BestSpeedAssoluto if this car's BestVFL is higher. lt is copied with
        /// AddRange, which throws on null.
        /// </summary>
        public void PlottaMaxSpeed(short CarNum, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            int temp_a;
            int cont = 0;
            if (setup != null)
            {
                
                SetupElement temp = tempSet.FindByNumberList(CarNum);
                int indexNum = tempSet.FindIndexByNumber(CarNum);

                if (temp != null)
                {
                    string nomePlot = CarNum.ToString() + " " + temp.Nome;
                    if (comparison) { nomePlot = CarNum.ToString() + " " + temp.Nome + "*"; }
                    Series plotseries = new Series(nomePlot);

                    if (ClassView == 5)
                    {
                        if (temp.ClasseVettura != 0 && temp.ClasseVettura != 1)
                        { plotseries.Enabled = false; }
                    }
                    else if ((temp.ClasseVettura != ClassView) && ClassView != -1)
                    { plotseries.Enabled = false; };

                    plotSeries.Add(plotseries);
                    chart1.Series.Add(plotseries);

                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    chart1.Series[0].YValueType = ChartValueType.Double;
                    List<Lap> copiaLt = new List<Lap>();
                    copiaLt.AddRange(lt);
                    // BestSpeedAssoluto keeps the highest best speed across every car plotted so
                    // far. The Y axis scales automatically.
                    float best = new BestLap(CarNum, copiaLt).BestVFL;
                    if (best > BestSpeedAssoluto)
                        BestSpeedAssoluto = best;

                    // cont tracks the position of tempLap in copiaLt; the series is new, so cont
                    // also equals the index of the point just added.
                    foreach (Lap tempLap in copiaLt)
                    {
                        float laptime = tempLap.VFL;

                        DateTime time;

                        // ToDFL is read as milliseconds and only hours, minutes and seconds are
                        // kept. Laps before Commons.oraPartenza go on the later of two fixed days.
                        // So does the first lap at or after it that follows such a lap. Other laps
                        // go on the earlier day. If oraPartenza were 15:00, a lap at 01:10 would
                        // plot after one at 23:50 rather than before it.
                        if (tempLap.ToDFL < Commons.oraPartenza)
                        {
                            time = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(tempLap.ToDFL).Hours, TimeSpan.FromMilliseconds(tempLap.ToDFL).Minutes, TimeSpan.FromMilliseconds(tempLap.ToDFL).Seconds);
                        }
                        else
                        {
                            if (cont > 0 && copiaLt[cont - 1].ToDFL < Commons.oraPartenza)
                                time = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(tempLap.ToDFL).Hours, TimeSpan.FromMilliseconds(tempLap.ToDFL).Minutes, TimeSpan.FromMilliseconds(tempLap.ToDFL).Seconds);
                            else
                                time = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(tempLap.ToDFL).Hours, TimeSpan.FromMilliseconds(tempLap.ToDFL).Minutes, TimeSpan.FromMilliseconds(tempLap.ToDFL).Seconds);

                        }



                        float tempf = (float)laptime;
                        // Bit 1 of the previous lap's Flag marks a point that HidePitStops can
                        // hide; otherwise bit 2 of this lap's Flag marks one that HideSC can hide.
                        // Hidden points stay in the series as empty points, drawn with
                        // EmptyPointStyle, so their X positions remain.
                        if (cont > 0 && (copiaLt.ElementAt(cont - 1).Flag & 1) == 1)
                        {
                            temp_a = chart1.Series[nomePlot].Points.AddXY(time, tempf);
                            if (HidePitStops.Checked)
                            {
                                chart1.Series[nomePlot].Points[cont].IsEmpty = true;
                            }
                            else
                            {
                                chart1.Series[nomePlot].Points[cont].IsEmpty = false;
                            }
                        }

                        else if ((copiaLt.ElementAt(cont).Flag & 2) == 2)
                        {
                            temp_a = chart1.Series[nomePlot].Points.AddXY(time, tempf);
                            if (HideSC.Checked)
                            {
                                chart1.Series[nomePlot].Points[cont].IsEmpty = true;
                            }
                            else
                            {
                                chart1.Series[nomePlot].Points[cont].IsEmpty = false;
                            }
                        }

                        else { temp_a = chart1.Series[nomePlot].Points.AddXY(time, tempf); }
                        // Each point carries the lap's driver name in its Tag.
                        String copy = tempLap.DriverName;
                        chart1.Series[nomePlot].Points[temp_a].Tag = copy;
                        cont++;
                    }

                    chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                    chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nomePlot].MarkerSize = 5;
                    chart1.Series[nomePlot].MarkerBorderWidth = 1;
                    // Series whose names are listed in TracciaEvidenziata are drawn five pixels
                    // wide, others one.
                    int index = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
                    if (index >= 0)
                        plotseries.BorderWidth = 5;
                    else
                        plotseries.BorderWidth = 1;

                    // In comparison mode no colour is set here, so the series keeps whatever
                    // colour the chart assigns.
                    if (!comparison)
                    {
                        int color = temp.Colore;
                        chart1.Series[nomePlot].Color = Color.FromArgb(255, (color & 0xff0000) >> 16, (color & 0xff00) >> 8, color & 0xff);
                        chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                        chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                    }

                    // Later assignments replace earlier ones, so empty points end up light gray
                    // with a dotted line of width 1 and no marker.
                    chart1.Series[nomePlot].EmptyPointStyle.Color = Color.Gray;
                    chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 2;
                    chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                    chart1.Series[nomePlot].EmptyPointStyle.MarkerSize = 7;
                    chart1.Series[nomePlot].EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                    chart1.Series[nomePlot].EmptyPointStyle.MarkerBorderColor = Color.Black;
                    chart1.Series[nomePlot].EmptyPointStyle.MarkerColor = Color.LightGray;
                    chart1.Series[nomePlot].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                    chart1.Series[nomePlot].EmptyPointStyle.BorderWidth = 1;
                    chart1.Series[nomePlot].EmptyPointStyle.Color = Color.LightGray;
                    // The cursor interval and small scroll step are both half a minute, so the
                    // user selects and scrolls in 30-second steps on the zoomable X axis.
                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;
                    chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                    chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F1";
                    // NaN lets the Y axis fit the plotted speeds.
                    chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;


                }
            }
        }

        /// <summary>
        /// Draws one line of a single sector's time for each lap driven by drivName in car CarNum,
        /// against the lap's time of day. It lowers BestSectorAssoluto[Settore] if this driver has
        /// a faster sector. Nothing is added if giri.FindDriverindex finds no such driver in lt.
        /// </summary>
        public void PlottaSettoriPiloti(short CarNum, String drivName, int Settore, List<Lap> lt, SetUp tempSet, bool comparison)
        {
            int temp_a;
            int cont = 0;
            if (giri != null)
            {
                string nomePlot = CarNum.ToString() + " " + drivName;
                if (comparison) { nomePlot = CarNum.ToString() + " " + drivName + "*"; }
                Series plotseries = new Series(nomePlot);
                int driverIndex = giri.FindDriverindex(lt, drivName);
                if (driverIndex > -1)
                {
                    plotSeries.Add(plotseries);
                    chart1.Series.Add(plotseries);

                    chart1.Series[0].XValueType = ChartValueType.DateTime;
                    chart1.Series[0].YValueType = ChartValueType.DateTime;
                    List<Lap> copiaLt = new List<Lap>();
                    // Only the laps giri.ListaGiriPilota returns for this car and driver are
                    // plotted.
                    copiaLt.AddRange(giri.ListaGiriPilota(lt, CarNum, drivName));

                    // BestSettore receives Settore + 1, whereas each lap's own sector is read from
                    // Sectors at index Settore.
                    int bestSectorCar = new BestLap(CarNum, copiaLt).BestSettore(Settore + 1);
                    string timeBestSectorCar = Commons.ToTimeStringComm(bestSectorCar, "mm:ss.000");
                    // BestSectorAssoluto[Settore] holds the smallest value seen over all series
                    // drawn so far and sets the Y axis floor further down.
                    if (bestSectorCar < BestSectorAssoluto[Settore])
                        BestSectorAssoluto[Settore] = bestSectorCar;

                    foreach (Lap tempLap in copiaLt)
                    {
                        // cont counts only the laps that pass this name check, so it stays equal
                        // to the index of the next point added to the series.
                        if (tempLap.DriverName.Equals(drivName))
                        {

                            int laptime = (int)tempLap.Sectors.ElementAt(Settore);

                            DateTime time;

                            if (tempLap.ToDFL < Commons.oraPartenza)
                            {
                                time = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(tempLap.ToDFL).Hours, TimeSpan.FromMilliseconds(tempLap.ToDFL).Minutes, TimeSpan.FromMilliseconds(tempLap.ToDFL).Seconds);
                            }
                            else
                            {
                                if (cont > 0 && copiaLt[cont - 1].ToDFL < Commons.oraPartenza)
                                    time = new DateTime(2012, 11, 21, TimeSpan.FromMilliseconds(tempLap.ToDFL).Hours, TimeSpan.FromMilliseconds(tempLap.ToDFL).Minutes, TimeSpan.FromMilliseconds(tempLap.ToDFL).Seconds);
                                else
                                    time = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(tempLap.ToDFL).Hours, TimeSpan.FromMilliseconds(tempLap.ToDFL).Minutes, TimeSpan.FromMilliseconds(tempLap.ToDFL).Seconds);
                            }

                            // The sector time in milliseconds becomes a time of day on a fixed
                            // date, so the Y axis can show it as a time. For example, 32456 ms
                            // becomes 00:00:32.456, and the "ss.f" format labels it 32.4.
                            DateTime gap = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(laptime).Hours, TimeSpan.FromMilliseconds(laptime).Minutes, TimeSpan.FromMilliseconds(laptime).Seconds, TimeSpan.FromMilliseconds(laptime).Milliseconds);

                            temp_a = chart1.Series[nomePlot].Points.AddXY(time, gap);

                            String copy = tempLap.DriverName;
                            chart1.Series[nomePlot].Points[temp_a].Tag = copy;
                            cont++;
                        }
                    }

                    chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                    chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nomePlot].MarkerSize = 5;
                    chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                    chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                    chart1.Series[nomePlot].MarkerBorderWidth = 1;

                    int index = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
                    if (index >= 0)
                        plotseries.BorderWidth = 5;
                    else
                        plotseries.BorderWidth = 1;


                    plotseries.EmptyPointStyle.Color = Color.Gray;
                    plotseries.EmptyPointStyle.BorderWidth = 2;
                    plotseries.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                    plotseries.EmptyPointStyle.MarkerSize = 7;
                    plotseries.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                    plotseries.EmptyPointStyle.MarkerBorderColor = Color.Black;
                    plotseries.EmptyPointStyle.MarkerColor = Color.LightGray;
                    plotseries.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                    plotseries.EmptyPointStyle.BorderWidth = 1;
                    plotseries.EmptyPointStyle.Color = Color.LightGray;
                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;
                    chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                    chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
                    // X labels show hours and minutes. Y labels show seconds with one decimal, so
                    // a sector of a minute or more shows only its seconds part.
                    chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "ss.f";
                    // The Y axis starts at the fastest sector of all drivers plotted so far,
                    // converted to the OLE date number the chart uses for DateTime values, while
                    // the top stays automatic.
                    DateTime minVfl = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Hours, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Minutes, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Seconds, TimeSpan.FromMilliseconds(BestSectorAssoluto[Settore]).Milliseconds);
                    chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chart1.ChartAreas[0].AxisY.Minimum = minVfl.ToOADate();
                }
            }
        }
    }
}
