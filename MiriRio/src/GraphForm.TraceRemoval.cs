/*
 * Builds and tears down lap-time traces on the form's chart1 control. PlottaIstogrammaBestLapCar
 * adds one stacked column per car: its three segments are the ideal lap, the gap from ideal to
 * best, and the gap from best to a windowed average. While it does so it widens the shared
 * yMin/yMax bounds. The two RimuoviTracce overloads remove a driver's or a car's series by
 * rebuilding the same name keys ("number name" plus suffixes such as §, @, Trend or Gap) and keep
 * plotSeries and chart1.Series in step. They then refresh the view in a way that depends on
 * this.Name and Mode. SettaColoriTracce and SettaColoriLabel repaint companion series from palette
 * colours, using PerceivedBrightness to pick white or black label text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        /// <summary>
        /// Adds one car's bar to the histogram. Nothing is drawn if tempSet is null, the car number
        /// is not found in it, or giri is null. With cond "Ideal" only the Name2 series is added,
        /// and it holds the best lap. Otherwise Name2, Name1 and Name3 are stacked so that the
        /// column's top sits at the average lap time. The series are added to the chart even when
        /// later guards skip adding points, which leaves them empty.
        /// </summary>
        public void PlottaIstogrammaBestLapCar(short CarNum, List<Lap> lt, SetUp tempSet, bool comparison, String cond)
        {
            if (tempSet != null)
            {
                SetupElement currentTeam = tempSet.FindByNumberList(CarNum);

                if (currentTeam != null && giri != null)
                {

                    int numVettura = tempSet.FindIndexByNumber(CarNum);

                    // These keys must match the ones RimuoviTracce rebuilds: Name2 is the plain
                    // "number name" key, Name1 adds § and Name3 adds @. In comparison mode a *
                    // comes before the suffix, so a car can appear twice, for example as "7 Team*"
                    // beside "7 Team".
                    String Name1 = CarNum.ToString() + " " + currentTeam.Nome + "§";
                    String Name2 = CarNum.ToString() + " " + currentTeam.Nome;

                    if (comparison)
                    {
                        Name1 = CarNum.ToString() + " " + currentTeam.Nome + "*§";
                        Name2 = CarNum.ToString() + " " + currentTeam.Nome + "*";
                    }

                    // add a series 
                    Series ser2 = new Series(Name2);
                    Series ser1 = new Series(Name1);

                    // Class filter: with ClassView 5 only cars of class 0 or 1 stay enabled, and
                    // with -1 every class stays enabled. Any other value keeps only cars whose
                    // ClasseVettura equals it. Disabled series are still added to the chart but
                    // are not drawn.
                    if (ClassView == 5)
                    {
                        if (currentTeam.ClasseVettura != 0 && currentTeam.ClasseVettura != 1)
                        {
                            if (ser1 != null)
                                ser1.Enabled = false;
                            if (ser2 != null)
                                ser2.Enabled = false;
                        }
                    }
                    else if (currentTeam.ClasseVettura != ClassView && ClassView != -1)
                    {
                        if (ser1 != null)
                            ser1.Enabled = false;
                        if (ser2 != null)
                            ser2.Enabled = false;
                    }

                    plotSeries.Add(ser2);
                    this.chart1.Series.Add(ser2);

                    // Series are looked up by name right after being added, so Name2 must be
                    // unique within chart1.Series for these settings to reach this series.
                    this.chart1.Series[Name2].XValueType = ChartValueType.Auto;
                    this.chart1.Series[Name2].YValueType = ChartValueType.DateTime;
                    this.chart1.Series[Name2].YValuesPerPoint = 1;
                    this.chart1.Series[Name2].YValueMembers = "Value,intvalueforcolor";

                    // bestTemp and idealTemp are lap times in milliseconds. The best lap depends
                    // on cond, while the ideal lap is computed by BestLap from CarNum and lt.
                    int bestTemp = new BestLap().FindBestLaptime(lt, cond);
                    int idealTemp = new BestLap(CarNum, lt).idealLap;

                    // Milliseconds become a DateTime on a fixed day so the DateTime Y axis can
                    // show them; only the hour, minute, second and millisecond parts carry over.
                    // For 91500 ms this gives a time of day of 00:01:31.500.
                    DateTime idealDT = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(idealTemp).Hours, TimeSpan.FromMilliseconds(idealTemp).Minutes, TimeSpan.FromMilliseconds(idealTemp).Seconds, TimeSpan.FromMilliseconds(idealTemp).Milliseconds);
                    DateTime bestDT = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(bestTemp).Hours, TimeSpan.FromMilliseconds(bestTemp).Minutes, TimeSpan.FromMilliseconds(bestTemp).Seconds, TimeSpan.FromMilliseconds(bestTemp).Milliseconds);

                    // Keeps one second of room below the lowest ideal lap seen so far. yMin is
                    // shared by every car plotted, so this line only ever moves it down.
                    if (idealDT.AddMilliseconds(-1000) < yMin)
                        yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(idealTemp - 1000).Hours, TimeSpan.FromMilliseconds(idealTemp - 1000).Minutes, TimeSpan.FromMilliseconds(idealTemp - 1000).Seconds, TimeSpan.FromMilliseconds(idealTemp - 1000).Milliseconds);

                    // Every cond except "Ideal" builds the three-segment column; "Ideal" falls
                    // through to the single best-lap bar at the end.
                    if (!cond.Equals("Ideal"))
                    {

                        String Name3 = CarNum.ToString() + " " + currentTeam.Nome + "@";
                        if (comparison)
                            Name3 = CarNum.ToString() + " " + currentTeam.Nome + "*@";

                        Series ser3 = new Series(Name3);

                        if (ClassView == 5)
                        {
                            if (currentTeam.ClasseVettura != 0 && currentTeam.ClasseVettura != 1)
                            {
                                if (ser3 != null)
                                    ser3.Enabled = false;
                            }
                        }
                        else if (currentTeam.ClasseVettura != ClassView && ClassView != -1)
                        {
                            if (ser3 != null)
                                ser3.Enabled = false;
                        }

                        // Name1 and Name3 are hidden from the legend, so each car shows only the
                        // Name2 entry that is made visible later.
                        plotSeries.Add(ser1);
                        this.chart1.Series.Add(ser1);

                        this.chart1.Series[Name1].XValueType = ChartValueType.Auto;
                        this.chart1.Series[Name1].YValueType = ChartValueType.DateTime;
                        this.chart1.Series[Name1].YValuesPerPoint = 1;
                        this.chart1.Series[Name1].YValueMembers = "Value,intvalueforcolor";
                        this.chart1.Series[Name1].IsVisibleInLegend = false;

                        plotSeries.Add(ser3);
                        this.chart1.Series.Add(ser3);

                        this.chart1.Series[Name3].XValueType = ChartValueType.Auto;
                        this.chart1.Series[Name3].YValueType = ChartValueType.DateTime;
                        this.chart1.Series[Name3].YValuesPerPoint = 1;
                        this.chart1.Series[Name3].YValueMembers = "Value,intvalueforcolor";
                        this.chart1.Series[Name3].IsVisibleInLegend = false;

                        // Copies the car's laps for cond and sorts them fastest first, so the
                        // averaging window below starts from the quickest laps.
                        List<Lap> temp = new List<Lap>();
                        temp.AddRange(giri.ListaGiriMacchina(lt, cond));
                        Lap.sortFastestTime sorderF = new Lap.sortFastestTime();
                        temp.Sort(sorderF);

                        int raceFlag = 0;
                        // Only laps whose Flag equals raceFlag are kept. raceFlag is 4 when cond
                        // is "Wet" and 0 otherwise.
                        if (cond.Equals("Wet"))
                            raceFlag = 4;

                        //uso solo i giri della flag effettiva
                        temp.RemoveAll(o => o.Flag != raceFlag);
                        
                        // Averaging uses a window of the sorted (fastest-first) laps. With 20
                        // laps, startMedie 2 and lunghezzaMedie 10, laps 3 to 12 by speed are
                        // used. If the window would pass the end (start + length > count), or
                        // there are fewer laps than lunghezzaMedie, all laps are averaged.
                        List<Lap> temp2;
                        if (lunghezzaMedie <= temp.Count)
                        {
                            if (startMedie + lunghezzaMedie <= temp.Count)
                                temp2 = temp.GetRange(startMedie, lunghezzaMedie);
                            else
                                temp2 = temp.GetRange(0, temp.Count);
                        }
                        else
                            temp2 = temp;

                        int averageTemp = giri.Medie(temp2, CarNum, "LapTime", cond,0,true);

                        // Points are added only when the average is positive and slower than the
                        // best lap. Otherwise the three series stay empty and the axes are left
                        // unchanged.
                        if (averageTemp > 0 && averageTemp - bestTemp > 0)
                        {

                            DateTime avgDT = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(averageTemp).Hours,
                                                          TimeSpan.FromMilliseconds(averageTemp).Minutes,
                                                          TimeSpan.FromMilliseconds(averageTemp).Seconds,
                                                          TimeSpan.FromMilliseconds(averageTemp).Milliseconds);
                            DateTime idealDT2 = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(idealTemp).Hours,
                                                             TimeSpan.FromMilliseconds(idealTemp).Minutes,
                                                             TimeSpan.FromMilliseconds(idealTemp).Seconds,
                                                             TimeSpan.FromMilliseconds(idealTemp).Milliseconds);

                            // Segment heights are differences of OLE Automation dates, which are
                            // fractions of a day. Example: an ideal of 90000 ms, a best of 91500
                            // and an average of 93000 give segments of 90000, 1500 and 1500 ms.
                            // These stack back up to 93000 ms, the average.
                            double diffAveBest = avgDT.ToOADate() - bestDT.ToOADate();
                            double diffBestIdle = bestDT.ToOADate() - idealDT.ToOADate();

                            // Raises the shared yMax to one second above this car's average so
                            // that the top of the stacked column fits.
                            if (avgDT.AddMilliseconds(1000) > yMax)
                                yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(averageTemp + 1000).Hours,
                                                    TimeSpan.FromMilliseconds(averageTemp + 1000).Minutes,
                                                    TimeSpan.FromMilliseconds(averageTemp + 1000).Seconds,
                                                    TimeSpan.FromMilliseconds(averageTemp + 1000).Milliseconds);


                            // idealDT and bestDT are reused from here on. idealDT now holds the
                            // best-to-average gap and bestDT the ideal-to-best gap, each turned
                            // back into a DateTime whose value is just that gap.
                            idealDT = DateTime.FromOADate(diffAveBest);
                            bestDT = DateTime.FromOADate(diffBestIdle);

                            //aggiungo i punti alle series
                            chart1.Series[Name2].Points.AddY(idealDT2);
                            // Each of these series was created above and receives exactly one
                            // point, so Points[0] below always refers to it.
                            chart1.Series[Name1].Points.AddY(bestDT);
                            chart1.Series[Name3].Points.AddY(idealDT);

                            //formatto le label
                            chart1.Series[Name3].Points[0].Label = Name2 + "\nAvg:" + String.Format("{0:D2}:{1:D2}.{2:D3}", TimeSpan.FromMilliseconds(averageTemp).Minutes, TimeSpan.FromMilliseconds(averageTemp).Seconds, TimeSpan.FromMilliseconds(averageTemp).Milliseconds);
                            // The Name3 label carries the car name and the average, Name1 the best
                            // lap and Name2 the ideal lap. Each reads mm:ss.fff, so any hours are
                            // not shown.
                            chart1.Series[Name1].Points[0].Label = "Best:" + String.Format("{0:D2}:{1:D2}.{2:D3}", TimeSpan.FromMilliseconds(bestTemp).Minutes, TimeSpan.FromMilliseconds(bestTemp).Seconds, TimeSpan.FromMilliseconds(bestTemp).Milliseconds);
                            chart1.Series[Name2].Points[0].Label = "Ideal:" + String.Format("{0:D2}:{1:D2}.{2:D3}", TimeSpan.FromMilliseconds(idealTemp).Minutes, TimeSpan.FromMilliseconds(idealTemp).Seconds, TimeSpan.FromMilliseconds(idealTemp).Milliseconds);

                            chart1.Series[Name2].IsVisibleInLegend = true;

                            //setto il chartype e il groupname per ogni serie
                            chart1.Series[Name1].ChartType = SeriesChartType.StackedColumn;
                            chart1.Series[Name3].ChartType = SeriesChartType.StackedColumn;
                            chart1.Series[Name2].ChartType = SeriesChartType.StackedColumn;

                            // All three series share one StackedGroupName, so they stack into one
                            // column. In comparison mode the * names form a separate group, and so
                            // a second column beside the first.
                            chart1.Series[Name1]["StackedGroupName"] = Name1;
                            chart1.Series[Name3]["StackedGroupName"] = Name1;
                            chart1.Series[Name2]["StackedGroupName"] = Name1;

                            chart1.Series[Name1]["DrawingStyle"] = "Emboss";
                            chart1.Series[Name3]["DrawingStyle"] = "Emboss";
                            chart1.Series[Name2]["DrawingStyle"] = "Emboss";

                            chart1.ChartAreas[0].AxisX.IsMarginVisible = false;

                            // A single car takes its colour from its team's Colore, with alpha 255
                            // on the ideal segment, 144 on the best gap and 80 on the average gap,
                            // so the two gap segments look lighter than the ideal one.
                            if (!comparison)
                            {

                                //setto le varie colorazioni di accento per la visualizzazione del dato singolo
                                int color = currentTeam.Colore;
                                // Colore is read as a 0xRRGGBB integer: the masks and shifts pull
                                // out red, green and blue, and any higher byte is ignored. For
                                // 0x3366CC this gives 51, 102 and 204.
                                chart1.Series[Name1].Points[0].Color = Color.FromArgb(144, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                                chart1.Series[Name1].Color = Color.FromArgb(144, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                                chart1.Series[Name3].Points[0].Color = Color.FromArgb(80, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                                chart1.Series[Name1].Points[0].LabelBackColor = chart1.Series[Name1].Points[0].Color;
                                chart1.Series[Name3].Points[0].LabelBackColor = chart1.Series[Name3].Points[0].Color;

                                chart1.Series[Name2].Points[0].Color = Color.FromArgb(255, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                                chart1.Series[Name2].Color = Color.FromArgb(255, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);

                                chart1.Series[Name2].Points[0].LabelBackColor = chart1.Series[Name2].Points[0].Color;
                            }
                            else
                            {
                                //adatto il colore delle label alla colorazione della serie
                                chart1.ApplyPaletteColors();
                                // In comparison mode the chart palette picks the colour instead,
                                // so ApplyPaletteColors must run first to fill Points[0].Color
                                // before it is copied into the lighter segments.
                                int color = chart1.Series[Name2].Points[0].Color.ToArgb();
                                chart1.Series[Name3].Points[0].Color = Color.FromArgb(80, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                                chart1.Series[Name1].Points[0].Color = Color.FromArgb(144, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);

                                chart1.Series[Name2].Points[0].LabelBackColor = chart1.Series[Name2].Points[0].Color;
                                chart1.Series[Name3].Points[0].LabelBackColor = Color.FromArgb(80, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                                chart1.Series[Name1].Points[0].LabelBackColor = Color.FromArgb(144, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                            }

                            // Label text is white when the background brightness is below 130 and
                            // black otherwise, so it stays readable on each segment.
                            int colorLabelTemp = PerceivedBrightness(chart1.Series[Name1].Points[0].LabelBackColor);
                            if (colorLabelTemp < 130)
                                chart1.Series[Name1].Points[0].LabelForeColor = Color.White;
                            else
                                chart1.Series[Name1].Points[0].LabelForeColor = Color.Black;

                            colorLabelTemp = PerceivedBrightness(chart1.Series[Name3].Points[0].LabelBackColor);
                            if (colorLabelTemp < 130)
                                chart1.Series[Name3].Points[0].LabelForeColor = Color.White;
                            else
                                chart1.Series[Name3].Points[0].LabelForeColor = Color.Black;

                            colorLabelTemp = PerceivedBrightness(chart1.Series[Name2].Points[0].LabelBackColor);
                            if (colorLabelTemp < 130)
                                chart1.Series[Name2].Points[0].LabelForeColor = Color.White;
                            else
                                chart1.Series[Name2].Points[0].LabelForeColor = Color.Black;

                            // The Y limits come from the shared yMin and yMax built up over every
                            // car. The X limits are set to NaN so the chart picks them itself.
                            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";
                            chart1.ChartAreas[0].AxisY.Maximum = yMax.ToOADate();
                            chart1.ChartAreas[0].AxisY.Minimum = yMin.ToOADate();
                            chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                            chart1.ChartAreas[0].AxisX.Minimum = double.NaN;
                        }
                    }
                    else
                    {
                        // For "Ideal" only the best lap is drawn, as a single bar with a red
                        // label; nothing is added when bestTemp is not positive.
                        if (bestTemp > 0)
                        {
                            if (bestDT.AddMilliseconds(1000) > yMax)
                                yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(bestTemp + 1000).Hours, TimeSpan.FromMilliseconds(bestTemp + 1000).Minutes, TimeSpan.FromMilliseconds(bestTemp + 1000).Seconds, TimeSpan.FromMilliseconds(bestTemp + 1000).Milliseconds);

                            chart1.Series[Name2].Points.AddY(bestDT);
                            chart1.Series[Name2].Points[0].Label = String.Format("{0:D2}:{1:D2}.{2:D3}", TimeSpan.FromMilliseconds(bestTemp).Minutes, TimeSpan.FromMilliseconds(bestTemp).Seconds, TimeSpan.FromMilliseconds(bestTemp).Milliseconds);
                            chart1.Series[Name2].Points[0].LabelForeColor = Color.White;
                            chart1.Series[Name2].Points[0].LabelBackColor = Color.Red;
                            chart1.Series[Name2].ChartType = SeriesChartType.StackedColumn;
                            chart1.Series[Name2]["StackedGroupName"] = Name2;
                            chart1.Series[Name2]["DrawingStyle"] = "Emboss";
                            chart1.ChartAreas[0].AxisX.IsMarginVisible = false;

                            //setto le varie colorazioni di accento per la visualizzazione del dato singolo
                            int color = currentTeam.Colore;
                            chart1.Series[Name2].Points[0].Color = Color.FromArgb(255, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                            chart1.Series[Name2].Color = Color.FromArgb(255, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);

                            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";
                            chart1.ChartAreas[0].AxisY.Maximum = yMax.ToOADate();
                            chart1.ChartAreas[0].AxisY.Minimum = yMin.ToOADate();
                            chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                            chart1.ChartAreas[0].AxisX.Minimum = double.NaN;
                        }
                    }
                }
            }
        }

        private int PerceivedBrightness(Color c)
        {
            // Returns the weighted length of the RGB vector. The weights sum to 1, so the result
            // ranges from 0 to 255. Pure red (255, 0, 0) gives sqrt(255 * 255 * 0.241), about 125,
            // which is below 130 and gets white text; pure green gives 211 and gets black text.
            return (int)Math.Sqrt(
            c.R * c.R * .241 +
            c.G * c.G * .691 +
            c.B * c.B * .068);
        }

        /// <summary>
        /// Removes one driver's trace, keyed as "CarNum drivName". Nothing happens when giri does
        /// not know the driver or when no series has that name. The series leaves both plotSeries
        /// and chart1.Series together with its Trend series, and the driver's slot in
        /// TracciaPilotaSelezionata is cleared. The refresh that follows depends on this.Name and
        /// Mode.
        /// </summary>
        public void RimuoviTracce(short CarNum, string drivName)
        {
            int numDriv = giri.FindDriverindex(drivName);
            
            if (numDriv >= 0)
            {
                String nomePlot = CarNum.ToString() + " " + drivName;

                Series ser1 = plotSeries.Find(o => o.Name == nomePlot);

                if (ser1 != null)
                {
                    TracciaPilotaSelezionataNum.Remove(nomePlot);
                    RimuoviTracceTrend(nomePlot);

                    plotSeries.Remove(ser1);
                    chart1.Series.Remove(ser1);

                    TracciaPilotaSelezionata[numDriv] = false;

                    TracciaPilotaSelezionataNum.Remove(ser1.Name);

                    if (this.Name.Equals("LapAnalisys"))
                    {
                        // Outside Mode 2 the best lap is recomputed without this driver and the
                        // controls are refreshed. In Mode 2 the § companion is removed only when
                        // RaceCond is not "Ideal", matching PlottaIstogrammaBestLapCar, which adds
                        // § series only for other conditions. TrovaMassimoPlot then runs on the
                        // series that remain.
                        if (Mode != 2)
                        {
                            AggiornaBestLapTimeAssoluto();
                            SettaControlli();
                        }
                        else
                        {
                            if (!RaceCond.Equals("Ideal"))
                            {
                                nomePlot = CarNum.ToString() + " " + drivName + "§";
                                ser1 = plotSeries.Find(o => o.Name == nomePlot);
                                plotSeries.Remove(ser1);
                                chart1.Series.Remove(ser1);
                            }

                            TrovaMassimoPlot();
                        }
                    }
                    else if (this.Name.Contains("SectorsAnalisys"))
                    {
                        if (Mode != 2)
                        {
                            // An ActiveSector below Commons.NumSectors recomputes that sector's
                            // best time; any higher value recomputes the best speed instead.
                            if (ActiveSector < Commons.NumSectors)
                                AggiornaBestSectorAssoluto(ActiveSector);
                            else
                                AggiornaBestSpeedAssoluto();
                            SettaControlli();
                        }
                        else
                        {
                            nomePlot = CarNum.ToString() + " " + drivName + "§";
                            ser1 = plotSeries.Find(o => o.Name == nomePlot);
                            plotSeries.Remove(ser1);
                            chart1.Series.Remove(ser1);

                            TrovaMassimoPlot();
                        }
                    }
                    else if (this.Name.Equals("OvertakingAnalisys"))
                    {
                        nomePlot = nomePlot + "Trend";

                        ser1 = plotSeries.Find(o => o.Name == nomePlot);
                        plotSeries.Remove(ser1);
                        chart1.Series.Remove(ser1);

                        // After the removal, the remaining Trend series are repainted in their
                        // main series' palette colours, and the best lap time is recomputed.
                        SettaColoriTracce();
                        AggiornaBestLapTimeAssoluto();
                    }

                    // SettaColoriLabel reapplies the palette to the remaining series and recolours
                    // their labels and their § companions.
                    if (Mode == 2 && !RaceCond.Equals("Ideal"))
                        SettaColoriLabel();
                }
            }
        }

        private void SettaColoriTracce()
        {
            // Palette colours are applied first so that Points[0].Color is filled in. Every series
            // whose name does not end in "Trend" must have at least one point and a partner named
            // with "Trend" appended for the lookup below to work.
            chart1.ApplyPaletteColors();

            foreach (Series ser in chart1.Series)
            { 
                if(!ser.Name.EndsWith("Trend"))
                {
                    int color = ser.Points[0].Color.ToArgb();
                    
                    String nome = ser.Name + "Trend";
    
                    chart1.Series[nome].Color = Color.FromArgb(255, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                }
            }
        }

        private void SettaColoriLabel()
        {
            // Main series (names without § or @) get a label background equal to their palette
            // colour and contrasting text. Each must have a point and a § partner; that partner's
            // point is tinted with alpha 80 and its label with alpha 128. The @ series are left
            // unchanged.
            chart1.ApplyPaletteColors();

            foreach (Series ser in chart1.Series)
            { 
                if(!ser.Name.EndsWith("§") && !ser.Name.EndsWith("@"))
                {
                    int color = ser.Points[0].Color.ToArgb();
                    
                    ser.Points[0].LabelBackColor = ser.Points[0].Color;
                    int colorLabelTemp = PerceivedBrightness(ser.Points[0].LabelBackColor);
                    if (colorLabelTemp < 130)
                        ser.Points[0].LabelForeColor = Color.White;
                    else
                        ser.Points[0].LabelForeColor = Color.Black;
                    
                    String nome = ser.Name + "§";
    
                    chart1.Series[nome].Points[0].Color = Color.FromArgb(80, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                    chart1.Series[nome].Points[0].LabelBackColor = Color.FromArgb(128, (color & 0xFF0000) >> 0x10, (color & 0xFF00) >> 8, color & 0xFF);
                    colorLabelTemp = PerceivedBrightness(chart1.Series[nome].Points[0].LabelBackColor);
                    if (colorLabelTemp < 130)
                        chart1.Series[nome].Points[0].LabelForeColor = Color.White;
                    else
                        chart1.Series[nome].Points[0].LabelForeColor = Color.Black;
                }
            }
        }
        
        private void RimuoviTracceTrend(string nomePlot)
        {
            // interpSeries is cleared on every call, even when no Trend series match.
            interpSeries = null;
            // Collects every series whose name contains nomePlot and ends with "Trend". Each is
            // removed from plotSeries and chart1.Series, along with any annotation that shares its
            // name.
            List<Series> tempSers1 = plotSeries.FindAll(o => o.Name.Contains(nomePlot) && o.Name.EndsWith("Trend"));
            int count = tempSers1.Count;
            
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    plotSeries.Remove(tempSers1.ElementAt(i));
                    chart1.Series.Remove(tempSers1.ElementAt(i));

                    // The annotation is removed only when one carries the series' name.
                    RectangleAnnotation an = (RectangleAnnotation)chart1.Annotations.FindByName(tempSers1.ElementAt(i).Name);

                    if (an != null)
                        chart1.Annotations.Remove(an);
                }
            }

        }

        /// <summary>
        /// Removes a car's traces by its number, using the key "number team name" taken from setup.
        /// numTracceSel is decremented and the car leaves TracciaSelezionataNum before the cleanup
        /// specific to each view runs. The car's Trend series and its main series go first in every
        /// view.
        /// </summary>
        public void RimuoviTracce(short CarNum)
        {
            int numVettura = setup.FindIndexByNumber(CarNum);

            if (numVettura >= 0)
            {
                numTracceSel--;

                String nomePlot = CarNum.ToString() + " " + setup.setupList[numVettura].Nome;

                Series ser1 = plotSeries.Find(o => o.Name == nomePlot);

                TracciaSelezionataNum.Remove(CarNum);

                RimuoviTracceTrend(nomePlot);
                
                plotSeries.Remove(ser1);
                chart1.Series.Remove(ser1);

                if (this.Name.Equals("LapAnalisys"))
                {
                    if (Mode != 2)
                    {
                        // SaveEnabled is held false while the pit-stop and safety-car boxes are
                        // unchecked and the controls are refreshed. When HideOutLaps or
                        // HideSafetyCar is set, the matching box is clicked again so its handler
                        // runs on the remaining traces, and only then does SaveEnabled return to
                        // true.
                        AggiornaBestLapTimeAssoluto();

                        SaveEnabled = false;
                        HidePitStops.Checked = false;
                        HideSC.Checked = false;
                        SettaControlli();

                        if (HideOutLaps)
                            HidePitStops.PerformClick();
                        if (HideSafetyCar)
                            HideSC.PerformClick();

                        SaveEnabled = true;

                        return;
                    }
                    else
                    {
                        // Mode 2 also removes the § and @ companions built by
                        // PlottaIstogrammaBestLapCar, then runs TrovaMassimoPlot on what is left.
                        // Labels are recoloured only when DriversAn is 1.
                        String nomePlot2 = nomePlot + "@";
                        nomePlot = nomePlot + "§";

                        ser1 = plotSeries.Find(o => o.Name == nomePlot);
                        plotSeries.Remove(ser1);
                        chart1.Series.Remove(ser1);

                        ser1 = plotSeries.Find(o => o.Name == nomePlot2);
                        plotSeries.Remove(ser1);
                        chart1.Series.Remove(ser1);

                        TrovaMassimoPlot();

                        if (DriversAn == 1)
                            SettaColoriLabel();

                        return;
                    }
                }
                else if (this.Name.Contains("SectorsAnalisys"))
                {
                    if (Mode != 2)
                    {
                        if (ActiveSector < Commons.NumSectors)
                            AggiornaBestSectorAssoluto(ActiveSector);
                        else
                            AggiornaBestSpeedAssoluto();
                        SettaControlli();
                    }
                    else
                    {
                        nomePlot = nomePlot + "§";
                        ser1 = plotSeries.Find(o => o.Name == nomePlot);
                        plotSeries.Remove(ser1);
                        chart1.Series.Remove(ser1);
                        
                        // In Mode 2 the maximum is recomputed by TrovaMassimoPlot for a sector, or
                        // by AggiornaBestSpeedAssoluto when ActiveSector is past the last sector.
                        if (ActiveSector < Commons.NumSectors)
                            TrovaMassimoPlot();
                        else
                            AggiornaBestSpeedAssoluto();

                        if (DriversAn == 1)
                            SettaColoriLabel();

                        return;
                    }
                }
                else if (this.Name.Equals("RacePrediction"))
                {
                    // Rows are renumbered from 1 in the chart's current series order. Every point
                    // of a series moves to its row, and a custom label spanning row−1 to row+1
                    // shows the series name. With three series left they sit at rows 1, 2 and 3,
                    // and the axis runs from 0 to 4.
                    numTracceSel = 0;
                    
                    chart1.ChartAreas[0].AxisY.CustomLabels.Clear();
                    
                    foreach (Series s in chart1.Series)
                    {
                        numTracceSel++;

                        foreach (DataPoint d in s.Points)
                            d.YValues[0] = numTracceSel;

                        chart1.ChartAreas[0].AxisY.CustomLabels.Add(numTracceSel - 1, numTracceSel + 1, s.Name);
                    }

                    // This car's annotations are kept in ht under its number and are removed
                    // together with it.
                    foreach (RectangleAnnotation an in (List<RectangleAnnotation>)ht[CarNum])
                        chart1.Annotations.Remove(an);

                    ht.Remove(CarNum);

                    chart1.ChartAreas[0].AxisY.Maximum = numTracceSel + 1;
                    chart1.ChartAreas[0].AxisY.Minimum = 0;

                    return;
                }
                else if (this.Name.Equals("GapAnalisys"))
                {
                    // Gap series live in plotSeriesGap, named with "Gap" appended. The car's slot
                    // in VecchiaListaTemp, indexed by car number, is also cleared.
                    ser1 = plotSeriesGap.Find(o => o.Name == nomePlot + "Gap");
                    plotSeriesGap.Remove(ser1);
                    chart1.Series.Remove(ser1);

                    VecchiaListaTemp[CarNum] = null;

                    return;
                }
                else if (this.Name.Equals("OvertakingAnalisys"))
                {
                    // In the overtaking view the car's Trend key is looked up and removed as well,
                    // and then the best lap time is recomputed.
                    nomePlot = nomePlot + "Trend";

                    ser1 = plotSeries.Find(o => o.Name == nomePlot);
                    plotSeries.Remove(ser1);
                    chart1.Series.Remove(ser1);

                    AggiornaBestLapTimeAssoluto();
                }
            }
        }
    }
}
