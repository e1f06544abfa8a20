/*
 * Draws bar columns on chart1 that compare a driver's best time with an average time, for one
 * sector or for the whole lap. Each call adds two stacked-column series that share one stack
 * group. The lower bar rises to the best time, set on a fixed base date. A translucent upper bar
 * adds the gap up to the average, so the top of the column marks the average. The average comes
 * from laps that match the weather flag, sorted fastest first and cut to the window set by
 * startMedie and lunghezzaMedie. Each call only widens yMin and yMax, by one second around the
 * best and the average, so later drivers share one Y range; both series also go into plotSeries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Timers;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ServiceModel;

namespace MiriRio
{
    public partial class GraphForm: System.Windows.Forms.Form
    {
        /// <summary>
        /// Plots best versus average for one sector, using the laps that giri.ListaGiriPilota
        /// selects from lt for this car and driver. Settore is zero-based here. tempSet is not
        /// read.
        /// </summary>
        public void PlottaIstogrammaBestSectorPiloti(Int16 carNum, String driverName, Int32 Settore, List<Lap> lt, SetUp tempSet, bool comparison, String cond)
        {
			// Series are looked up by name below, so the "§" suffix keeps the name of the gap
			// series apart from the name of the best series.
			String nome = carNum.ToString()+" "+driverName;
			String nomeBavaglio = carNum.ToString()+" "+driverName+"§";
			// In comparison mode a "*" goes before the suffix, so the same driver can be plotted
			// twice without a name clash.
			if(comparison == true){
				nome = carNum.ToString()+" "+driverName+"*";
				nomeBavaglio = carNum.ToString()+" "+driverName+"*§";
			}
            Series mySeries = new Series(nome);
            Series mySeries2 = new Series(nomeBavaglio);
            // If giri is null or the driver is not found in lt, nothing is added to the chart.
            if(giri != null)
            { 
                int CarIndex = giri.FindDriverindex(lt, driverName);
                if (CarIndex > -1)
                {
                    // Both series are added before the average is checked. When the check further
                    // down fails, they stay in the chart and in plotSeries with no points.
                    plotSeries.Add(mySeries);
                    chart1.Series.Add(mySeries);
                    plotSeries.Add(mySeries2);
                    chart1.Series.Add(mySeries2);
                    chart1.Series[nome].XValueType = ChartValueType.Auto;
                    chart1.Series[nomeBavaglio].XValueType = ChartValueType.Auto;
                    // Y values are DateTimes, so the time axis formats below can show times of day
                    // as lap or sector times.
                    chart1.Series[nome].YValueType = ChartValueType.DateTime;
                    chart1.Series[nome].YValuesPerPoint = 1;
                    chart1.Series[nome].YValueMembers = "Value,intvalueforcolor";
                    chart1.Series[nomeBavaglio].YValueType = ChartValueType.DateTime;
                    chart1.Series[nomeBavaglio].YValuesPerPoint = 1;
                    chart1.Series[nomeBavaglio].YValueMembers = "Value,intvalueforcolor";
                    // Only the best-time series shows in the legend, so each driver appears once.
                    chart1.Series[nomeBavaglio].IsVisibleInLegend = false;

                    // FindBestSectors takes a one-based sector number, so Settore 0 asks for
                    // sector 1. It searches every lap that ListaGiriPilota returns, with cond
                    // passed through.
                    int bs = new BestLap().FindBestSectors(Settore + 1, giri.ListaGiriPilota(lt, carNum, driverName), cond);
                    // The milliseconds become a time on a fixed day. For example, bs = 83456 gives
                    // 00:01:23.456, which the axis can format.
                    DateTime y = new DateTime(2012,11,20,TimeSpan.FromMilliseconds(bs).Hours, TimeSpan.FromMilliseconds(bs).Minutes, TimeSpan.FromMilliseconds(bs).Seconds, TimeSpan.FromMilliseconds(bs).Milliseconds);
					// Lowers yMin when this best minus one second lies below it. For bs = 83456
					// and yMin at 00:01:25.000, yMin becomes 00:01:22.456.
					if(y.AddMilliseconds(-1*1000) < yMin){
						yMin = new DateTime(2012,11,20,TimeSpan.FromMilliseconds(bs-1000).Hours, TimeSpan.FromMilliseconds(bs-1000).Minutes, TimeSpan.FromMilliseconds(bs-1000).Seconds, TimeSpan.FromMilliseconds(bs-1000).Milliseconds);
					}
					
                    // AddRange copies the laps into a new list, so the sorting and removal below
                    // leave the list that ListaGiriPilota returned unchanged.
                    List<Lap> listaGiriAvg = new List<Lap>();
                    listaGiriAvg.AddRange(giri.ListaGiriPilota(lt, carNum, driverName));
                    
                    // Sorts by the zero-based sector Settore, fastest first, so startMedie counts
                    // laps from the fastest one.
                    Lap.sortFastestSector ordi = new Lap.sortFastestSector(Settore);
                    listaGiriAvg.Sort(ordi);

                    // Only laps whose Flag equals raceFlag are kept: 0 normally, and 4 when cond
                    // is "Wet".
                    short raceFlag = 0;
                    if (cond == "Wet")
                    {
                        raceFlag = 4;
                    }
                    // RemoveAll keeps the relative order of the laps that remain, so the list is
                    // still sorted after filtering.
                    listaGiriAvg.RemoveAll(o => o.Flag != raceFlag);

                    List<Lap> listaGiriAvg2;
                    // Averaging window. When lunghezzaMedie laps fit and startMedie +
                    // lunghezzaMedie is at most Count, the laps from startMedie are
                    // taken. Otherwise every filtered lap is used. An exact fit (sum == Count)
                    // also takes the window.
                    if (lunghezzaMedie <= listaGiriAvg.Count)
                    {
                        // Example with 10 laps left: startMedie 2 and lunghezzaMedie 5 take sorted
                        // laps 2 to 6. startMedie 7 would need 12 laps, so all 10 are used.
                        if (startMedie + lunghezzaMedie <= listaGiriAvg.Count)
                        {
                            listaGiriAvg2 = listaGiriAvg.GetRange(startMedie, lunghezzaMedie);
                        }
                        else
                        {
                            listaGiriAvg2 = listaGiriAvg.GetRange(0, listaGiriAvg.Count);
                        }
                    }
                    else
                    {
                        listaGiriAvg2 = listaGiriAvg;
                    }
                    // The sector key is one-based, for example "S1" for Settore 0, to match the
                    // numbering used for FindBestSectors.
                    int avg = giri.Medie(listaGiriAvg2, carNum, String.Concat("S",Settore+1), cond, 0, true);

                    // Nothing is plotted unless the average is positive and strictly slower than
                    // the best, so the gap bar always has a positive height.
                    if (avg > 0 && avg > bs)
                    {
                        DateTime x = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg- bs).Hours, TimeSpan.FromMilliseconds(avg - bs).Minutes, TimeSpan.FromMilliseconds(avg - bs).Seconds, TimeSpan.FromMilliseconds(avg - bs).Milliseconds);
                        DateTime b;
                        b = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg).Hours, TimeSpan.FromMilliseconds(avg).Minutes, TimeSpan.FromMilliseconds(avg).Seconds, TimeSpan.FromMilliseconds(avg).Milliseconds);

						// difMax is the gap in OLE Automation days. For bs = 83456 and avg = 85210
						// it is 1754 ms, about 0.0000203 days.
						Double difMax = b.ToOADate() - y.ToOADate();
						
						// Raises yMax to the average plus one second when that passes the current
						// maximum, so the top of the column and its label stay inside the axis.
						if(b.AddMilliseconds(1*1000) > yMax){
							yMax = new DateTime(2012,11,20,TimeSpan.FromMilliseconds(avg+1000).Hours, TimeSpan.FromMilliseconds(avg+1000).Minutes, TimeSpan.FromMilliseconds(avg+1000).Seconds, TimeSpan.FromMilliseconds(avg+1000).Milliseconds);
						}
						
						// FromOADate turns the gap back into a DateTime whose OA value is just the
						// gap. Stacked on y, the column then ends exactly at b, the average.
						x = DateTime.FromOADate(difMax);
				
                        // Each series gets exactly one point, so Points[0] below always refers to
                        // this driver's column.
                        chart1.Series[nome].Points.AddY(y);
                        chart1.Series[nomeBavaglio].Points.AddY(x);
                        if (comparison)
                        {
                            // Changes only the local copy, so the "*" appears in the label text
                            // and nowhere else.
                            driverName += "*";
                        }
                        // The label sits on the upper bar, so it shows next to the average at the
                        // top of the column.
                        chart1.Series[nomeBavaglio].Points[0].Label = driverName + "\n" + "Avg:" + Commons.ToTimeStringComm(avg, "[mm]:ss.000");

                        chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.Black;

                        // Palette colours are applied first so that the automatic colour of the
                        // best bar can be read back on the next line and used for the gap bar.
                        chart1.ApplyPaletteColors();
                    
                        // temp holds the ARGB value of the best bar.
                        int temp = chart1.Series[nome].Points[0].Color.ToArgb();

                        // The masks pull out red, green and blue; the alpha of 80 makes the gap
                        // bar a faint copy of the best bar's colour. For 0xFF3366CC that gives R
                        // 0x33, G 0x66, B 0xCC.
                        chart1.Series[nomeBavaglio].Points[0].Color = Color.FromArgb(80, (temp & 0xff0000) >> 16, (temp & 0x00ff00) >> 8, temp & 0x0000ff);
                        chart1.Series[nome].Points[0].Label = "Best:" + Commons.ToTimeStringComm(bs, "[mm]:ss.000");

                        chart1.Series[nome].Points[0].LabelBackColor = chart1.Series[nome].Points[0].Color;
                        // The label behind the average gets the same RGB at alpha 128, more opaque
                        // than the bar under it.
                        chart1.Series[nomeBavaglio].Points[0].LabelBackColor = Color.FromArgb(128, (temp & 0xff0000) >> 16, (temp & 0x00ff00) >> 8, temp & 0x0000ff);
                        
                        // Label text turns white when the background's PerceivedBrightness score
                        // is below 130 and black otherwise. The same test runs for each of the two
                        // labels.
                        int PerceivedBrightness = this.PerceivedBrightness(chart1.Series[nome].Points[0].LabelBackColor);
                        if (PerceivedBrightness < 130)
                        {
                            chart1.Series[nome].Points[0].LabelForeColor = Color.White;
                        }
                        else
                        {
                            chart1.Series[nome].Points[0].LabelForeColor = Color.Black;
                        }
                        PerceivedBrightness = this.PerceivedBrightness(chart1.Series[nomeBavaglio].Points[0].LabelBackColor);
                        if (PerceivedBrightness < 130)
                        {
                            chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.White;
                        }
                        else
                        {
                            chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.Black;
                        }
                       
						
						chart1.Series[nome].ChartType = SeriesChartType.StackedColumn;
					 	chart1.Series[nomeBavaglio].ChartType = SeriesChartType.StackedColumn;
						// Giving both series this driver's best-series name as the stack group
						// stacks the gap on the best bar. Other drivers get their own groups and
						// stand side by side.
						chart1.Series[nome]["StackedGroupName"] = nome;
                        chart1.Series[nomeBavaglio]["StackedGroupName"] = nome;
                        chart1.Series[nome]["DrawingStyle"] = "Emboss";
                        chart1.Series[nomeBavaglio]["DrawingStyle"] = "Emboss";

                        // Clearing the X margin and setting the X limits to NaN lets the chart
                        // size the X axis itself, while Y uses the shared yMin/yMax range.
                        chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                        chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";
                        chart1.ChartAreas[0].AxisY.Maximum = yMax.ToOADate();
                        chart1.ChartAreas[0].AxisY.Minimum = yMin.ToOADate();
                        chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
                        chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;

						// This format replaces the "mm:ss" set a few lines above, so the Y labels
						// show seconds and tenths.
						chart1.ChartAreas[0].AxisY.LabelStyle.Format = "ss.f";
                    }
                }
            }
        }

        /// <summary>
        /// Plots best versus average for the whole lap, with the same two stacked series as the
        /// sector version. It does nothing when cond is "Ideal". tempSet is not read.
        /// </summary>
        public void PlottaIstogrammaBestLapPiloti(Int16 carNum, String driverName, List<Lap> lt, SetUp tempSet, bool comparison, String cond)
        {
            if (!cond.Equals("Ideal"))
            {
                String nome = carNum.ToString() + " " + driverName;
                String nomeBavaglio = carNum.ToString() + " " + driverName + "§";
                if (comparison == true)
                {
                    nome = carNum.ToString() + " " + driverName + "*";
                    nomeBavaglio = carNum.ToString() + " " + driverName + "*§";
                }
                Series mySeries = new Series(nome);
                Series mySeries2 = new Series(nomeBavaglio);
                if (giri != null)
                {
                    // As in the sector version, a null giri or a driver missing from lt adds
                    // nothing.
                    int CarIndex = giri.FindDriverindex(lt, driverName);
                    if (CarIndex > -1)
                    {
                        // The series are added before the average check, so they can remain
                        // without points.
                        plotSeries.Add(mySeries);
                        chart1.Series.Add(mySeries);
                        plotSeries.Add(mySeries2);
                        chart1.Series.Add(mySeries2);
                        chart1.Series[nome].XValueType = ChartValueType.Auto;
                        chart1.Series[nomeBavaglio].XValueType = ChartValueType.Auto;
                        chart1.Series[nome].YValueType = ChartValueType.DateTime;
                        chart1.Series[nome].YValuesPerPoint = 1;
                        chart1.Series[nome].YValueMembers = "Value,intvalueforcolor";
                        chart1.Series[nomeBavaglio].YValueType = ChartValueType.DateTime;
                        chart1.Series[nomeBavaglio].YValuesPerPoint = 1;
                        chart1.Series[nomeBavaglio].YValueMembers = "Value,intvalueforcolor";
                        chart1.Series[nomeBavaglio].IsVisibleInLegend = false;

                        List<Lap> listaGiriAvg = new List<Lap>();
                        listaGiriAvg.AddRange(giri.ListaGiriPilota(lt, carNum, driverName));

                        //ordino la lista
                        Lap.sortFastestTime ordi = new Lap.sortFastestTime();
                        // The same weather filter as the sector version is used, but here the
                        // filter runs before the fastest-lap sort. Because RemoveAll keeps order,
                        // the result is the same either way.
                        short raceFlag = 0;
                        if (cond == "Wet")
                        {
                            raceFlag = 4;
                        }
                        listaGiriAvg.RemoveAll(o => o.Flag != raceFlag);
                        listaGiriAvg.Sort(ordi);

                        // The best lap is searched in the unfiltered lap list with cond passed
                        // through, while the average below uses only the filtered, windowed laps.
                        int bs = new BestLap().FindBestLaptime(giri.ListaGiriPilota(lt, carNum, driverName), cond);
                        DateTime y = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(bs).Hours, TimeSpan.FromMilliseconds(bs).Minutes, TimeSpan.FromMilliseconds(bs).Seconds, TimeSpan.FromMilliseconds(bs).Milliseconds);
                        // Widens yMin by one second below this best lap, as in the sector version.
                        if (y.AddMilliseconds(-1 * 1000) < yMin)
                        {
                            yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(bs - 1000).Hours, TimeSpan.FromMilliseconds(bs - 1000).Minutes, TimeSpan.FromMilliseconds(bs - 1000).Seconds, TimeSpan.FromMilliseconds(bs - 1000).Milliseconds);
                        }


                        List<Lap> listaGiriAvg2;
                        // This is the same window as in the sector version: a window that fits is
                        // taken from startMedie, and otherwise every filtered lap is used.
                        if (lunghezzaMedie <= listaGiriAvg.Count)
                        {
                            if (startMedie + lunghezzaMedie <= listaGiriAvg.Count)
                            {
                                listaGiriAvg2 = listaGiriAvg.GetRange(startMedie, lunghezzaMedie);
                            }
                            else
                            {
                                listaGiriAvg2 = listaGiriAvg.GetRange(0, listaGiriAvg.Count);
                            }
                        }
                        else
                        {
                            listaGiriAvg2 = listaGiriAvg;
                        }
                        // "LapTime" selects the whole-lap time for the average, where the sector
                        // version uses an "S" key.
                        int avg = giri.Medie(listaGiriAvg2, carNum, "LapTime", cond, 0, true);

                        // A non-positive average, or one no slower than the best, leaves the two
                        // series with no points.
                        if (avg > 0 && avg > bs)
                        {
                            DateTime x = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg - bs).Hours, TimeSpan.FromMilliseconds(avg - bs).Minutes, TimeSpan.FromMilliseconds(avg - bs).Seconds, TimeSpan.FromMilliseconds(avg - bs).Milliseconds);
                            DateTime b;
                            b = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg).Hours, TimeSpan.FromMilliseconds(avg).Minutes, TimeSpan.FromMilliseconds(avg).Seconds, TimeSpan.FromMilliseconds(avg).Milliseconds);

                            // This gap in days becomes the height of the upper bar, so the column
                            // top equals the average.
                            Double difMax = b.ToOADate() - y.ToOADate();

                            // Raises yMax to one second above the average when needed, so the
                            // column fits the shared range.
                            if (b.AddMilliseconds(1 * 1000) > yMax)
                            {
                                yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg + 1000).Hours, TimeSpan.FromMilliseconds(avg + 1000).Minutes, TimeSpan.FromMilliseconds(avg + 1000).Seconds, TimeSpan.FromMilliseconds(avg + 1000).Milliseconds);
                            }

                            x = DateTime.FromOADate(difMax);

                            chart1.Series[nome].Points.AddY(y);
                            chart1.Series[nomeBavaglio].Points.AddY(x);
                            // Only the label gets the "*"; the series names already carry it from
                            // the start of the method.
                            if (comparison)
                            {
                                driverName += "*";
                            }
                            chart1.Series[nomeBavaglio].Points[0].Label = driverName + "\n" + "Avg:" + Commons.ToTimeStringComm(avg, "[mm]:ss.000");

                            chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.Black;

                            // Palette colours are applied before the best bar's colour is read, as
                            // in the sector version.
                            chart1.ApplyPaletteColors();

                            int temp = chart1.Series[nome].Points[0].Color.ToArgb();

                            // The gap bar uses the best bar's RGB at alpha 80, and its label uses
                            // alpha 128 a few lines below.
                            chart1.Series[nomeBavaglio].Points[0].Color = Color.FromArgb(80, (temp & 0xff0000) >> 16, (temp & 0x00ff00) >> 8, temp & 0x0000ff);
                            chart1.Series[nome].Points[0].Label = "Best:" + Commons.ToTimeStringComm(bs, "[mm]:ss.000");

                            chart1.Series[nome].Points[0].LabelBackColor = chart1.Series[nome].Points[0].Color;
                            chart1.Series[nomeBavaglio].Points[0].LabelBackColor = Color.FromArgb(128, (temp & 0xff0000) >> 16, (temp & 0x00ff00) >> 8, temp & 0x0000ff);

                            // Picks white or black label text from the background, using the same
                            // threshold of 130.
                            int PerceivedBrightness = this.PerceivedBrightness(chart1.Series[nome].Points[0].LabelBackColor);
                            if (PerceivedBrightness < 130)
                            {
                                chart1.Series[nome].Points[0].LabelForeColor = Color.White;
                            }
                            else
                            {
                                chart1.Series[nome].Points[0].LabelForeColor = Color.Black;
                            }
                            PerceivedBrightness = this.PerceivedBrightness(chart1.Series[nomeBavaglio].Points[0].LabelBackColor);
                            if (PerceivedBrightness < 130)
                            {
                                chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.White;
                            }
                            else
                            {
                                chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.Black;
                            }

                            chart1.Series[nome].ChartType = SeriesChartType.StackedColumn;
                            chart1.Series[nomeBavaglio].ChartType = SeriesChartType.StackedColumn;
                            chart1.Series[nome]["StackedGroupName"] = nome;
                            // The shared stack group puts the gap bar on top of this driver's best
                            // bar.
                            chart1.Series[nomeBavaglio]["StackedGroupName"] = nome;
                            chart1.Series[nome]["DrawingStyle"] = "Emboss";
                            chart1.Series[nomeBavaglio]["DrawingStyle"] = "Emboss";

                            chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                            // Unlike the sector version, the Y labels keep the "mm:ss" format
                            // here.
                            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";
                            chart1.ChartAreas[0].AxisY.Maximum = yMax.ToOADate();
                            chart1.ChartAreas[0].AxisY.Minimum = yMin.ToOADate();
                            chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
                            chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plots best versus average for one sector, with the car's entry in tempSet supplying the
        /// display name, class and colour. Here lt is taken as already holding this car's laps, and
        /// drivName is not read.
        /// </summary>
        public void PlottaIstogrammaBestSector(Int16 CarNum, String drivName, Int32 Settore, List<Lap> lt, SetUp tempSet, bool comparison, String cond)
        {
            // The check is on the setup field, but the lookup uses the tempSet parameter. A car
            // number not found in tempSet, or a null giri, adds nothing.
            if(setup != null)
            { 
					SetupElement temp = tempSet.FindByNumberList(CarNum);
					if(temp != null && giri != null)
					{
						Int32 indexTempSet = tempSet.FindIndexByNumber(CarNum);
                        // Names are built from the setup entry's Nome, with the same "§" and "*"
                        // rules as the other methods.
                        String nome = CarNum.ToString()+" "+temp.Nome;
                        String nomeBavaglio = CarNum.ToString() + " " + temp.Nome + "§";
						if(comparison == true){
                            nomeBavaglio = CarNum.ToString() + " " + temp.Nome + "*§";
                            nome = CarNum.ToString() + " " + temp.Nome + "*";
						}
						Series mySeries = new Series(nome);
						Series mySeries2 = new Series(nomeBavaglio);
                        // ClassView 5 shows only cars of class 0 or 1. -1 shows every class, and
                        // any other value shows only the matching class.
                        if (ClassView == 5)
                        {
                            if(temp.ClasseVettura!= 0 && temp.ClasseVettura != 1)
                            {
                                // A filtered-out car still gets its series and points, but they
                                // are disabled so they are not drawn.
                                mySeries.Enabled = false;
                                mySeries2.Enabled = false;
                            }
                        }
                        else if (temp.ClasseVettura != ClassView && ClassView != -1)
                        {
						    mySeries.Enabled = false;
                            mySeries2.Enabled = false;
                        }
						plotSeries.Add(mySeries);
						chart1.Series.Add(mySeries);
						plotSeries.Add(mySeries2);
						chart1.Series.Add(mySeries2);
						chart1.Series[nome].XValueType = ChartValueType.Auto;
						chart1.Series[nomeBavaglio].XValueType = ChartValueType.Auto;
						chart1.Series[nome].YValueType = ChartValueType.DateTime;
						chart1.Series[nome].YValuesPerPoint = 1;
						chart1.Series[nome].YValueMembers = "Value,intvalueforcolor";
						chart1.Series[nomeBavaglio].YValueType = ChartValueType.DateTime;
						chart1.Series[nomeBavaglio].YValuesPerPoint = 1;
						chart1.Series[nomeBavaglio].YValueMembers = "Value,intvalueforcolor";
						chart1.Series[nomeBavaglio].IsVisibleInLegend = false;
						// The best sector is searched directly in lt, with the one-based sector
						// number.
						int bs = new BestLap().FindBestSectors(Settore + 1, lt, cond);
						DateTime y = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(bs).Hours, TimeSpan.FromMilliseconds(bs).Minutes, TimeSpan.FromMilliseconds(bs).Seconds, TimeSpan.FromMilliseconds(bs).Milliseconds);

						// Widens yMin to one second below this best, as in the other methods.
						if (y.AddMilliseconds(-1 * 1000) < yMin)
						{
							yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(bs - 1000).Hours, TimeSpan.FromMilliseconds(bs - 1000).Minutes, TimeSpan.FromMilliseconds(bs - 1000).Seconds, TimeSpan.FromMilliseconds(bs - 1000).Milliseconds);
						}

                        // Copies lt, so the sort and the weather filter do not change the caller's
                        // list.
                        List<Lap> listaGiriAvg = new List<Lap>();
                        listaGiriAvg.AddRange(lt);

                        //ordino la lista
                        Lap.sortFastestSector ordi = new Lap.sortFastestSector(Settore);
                        listaGiriAvg.Sort(ordi);
                        // Keeps flag 0 laps normally, or flag 4 laps when cond is "Wet". The
                        // sorted order survives the filter.
                        short raceFlag = 0;
                        if (cond == "Wet")
                        {
                            raceFlag = 4;
                        }
                        listaGiriAvg.RemoveAll(o => o.Flag != raceFlag);
                        

						List<Lap> listaGiriAvg2;
						// This is the same averaging window as the other methods, applied to the
						// filtered sector-sorted laps.
						if (lunghezzaMedie <= listaGiriAvg.Count)
						{
							if (startMedie + lunghezzaMedie <= listaGiriAvg.Count)
							{
								listaGiriAvg2 = listaGiriAvg.GetRange(startMedie, lunghezzaMedie);
							}
							else
							{
								listaGiriAvg2 = listaGiriAvg.GetRange(0, listaGiriAvg.Count);
							}
						}
						else
						{
							listaGiriAvg2 = listaGiriAvg;
						}
						// The sector key is one-based, for example "S3" when Settore is 2.
						int avg = giri.Medie(listaGiriAvg2, CarNum, "S" + (Settore + 1), cond, 0, true);
						// Points are added only when the average is positive and slower than the
						// best.
						if (avg > 0 && avg > bs)
						{
							DateTime x = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg - bs).Hours, TimeSpan.FromMilliseconds(avg - bs).Minutes, TimeSpan.FromMilliseconds(avg - bs).Seconds, TimeSpan.FromMilliseconds(avg - bs).Milliseconds);
							DateTime b;
							b = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg).Hours, TimeSpan.FromMilliseconds(avg).Minutes, TimeSpan.FromMilliseconds(avg).Seconds, TimeSpan.FromMilliseconds(avg).Milliseconds);

							// The gap in days becomes the upper bar's height, so the stacked
							// column ends at the average.
							Double difMax = b.ToOADate() - y.ToOADate();

							if (b.AddMilliseconds(1 * 1000) > yMax)
							{
								yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(avg + 1000).Hours, TimeSpan.FromMilliseconds(avg + 1000).Minutes, TimeSpan.FromMilliseconds(avg + 1000).Seconds, TimeSpan.FromMilliseconds(avg + 1000).Milliseconds);
							}

							// x now carries only the gap as its OA value, ready to stack on y.
							x = DateTime.FromOADate(difMax);

							// Stacking follows the order of the series in the chart, not the order
							// points are added, so the gap still sits on top of the best bar.
							chart1.Series[nomeBavaglio].Points.AddY(x);
							chart1.Series[nome].Points.AddY(y);
							// The average label uses the full series name, car number included,
							// where the other two methods use the driver name.
							chart1.Series[nomeBavaglio].Points[0].Label = nome + "\n" + " Avg:" + Commons.ToTimeStringComm(avg, "[mm]:ss.000");
							chart1.Series[nome].Points[0].Label = "Best:" + Commons.ToTimeStringComm(bs, "[mm]:ss.000");

							chart1.Series[nome].ChartType = SeriesChartType.StackedColumn;
							chart1.Series[nomeBavaglio].ChartType = SeriesChartType.StackedColumn;
							// The two series share a stack group named after the best series,
							// making one column per car.
							chart1.Series[nome]["StackedGroupName"] = nome;
							chart1.Series[nomeBavaglio]["StackedGroupName"] = nome;
							chart1.Series[nome]["DrawingStyle"] = "Emboss";
							chart1.Series[nomeBavaglio]["DrawingStyle"] = "Emboss";
							chart1.ChartAreas[0].AxisX.IsMarginVisible = false;

							// X-axis labels are hidden; each column is identified by its own
							// labels.
							chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                            if (!comparison)
                            {
                                // Colore is read as 0xRRGGBB. The best bar and its label are
                                // opaque, while the gap bar gets alpha 80 and its label alpha 128.
                                // For example, 0x1E90FF gives R 30, G 144, B 255.
                                int hex = temp.Colore;
                                chart1.Series[nome].Points[0].Color = Color.FromArgb(255, (hex & 0xff0000) >> 16, (hex & 0x00ff00) >> 8, hex & 0x0000ff);
                                chart1.Series[nome].Color = Color.FromArgb(255, (hex & 0xff0000) >> 16, (hex & 0x00ff00) >> 8, hex & 0x0000ff);
                                chart1.Series[nomeBavaglio].Points[0].Color = Color.FromArgb(80, (hex & 0xff0000) >> 16, (hex & 0x00ff00) >> 8, hex & 0x0000ff);
                                chart1.Series[nome].Points[0].LabelBackColor = chart1.Series[nome].Points[0].Color;
                                chart1.Series[nomeBavaglio].Points[0].LabelBackColor = Color.FromArgb(128, (hex & 0xff0000) >> 16, (hex & 0x00ff00) >> 8, hex & 0x0000ff);
                            }
                            else
                            {
                                // In comparison mode the car's own colour is not used. Palette
                                // colours are applied so the best bar's automatic colour can be
                                // read and copied to the gap bar.
                                chart1.ApplyPaletteColors();
                                int colore = chart1.Series[nome].Points[0].Color.ToArgb();
                                chart1.Series[nomeBavaglio].Points[0].Color = Color.FromArgb(80, (colore & 0xff0000) >> 16, (colore & 0x00ff00) >> 8, colore & 0x0000ff);
                                chart1.Series[nome].Points[0].LabelBackColor = chart1.Series[nome].Points[0].Color;
                                chart1.Series[nomeBavaglio].Points[0].LabelBackColor = Color.FromArgb(128, (colore & 0xff0000) >> 16, (colore & 0x00ff00) >> 8, colore & 0x0000ff);
                            }
                            // Label text is white when the background scores below 130 on
                            // PerceivedBrightness, and black otherwise.
                            int PerceivedBrightness = this.PerceivedBrightness(chart1.Series[nome].Points[0].LabelBackColor);
                            if (PerceivedBrightness < 130)
                            {
                                chart1.Series[nome].Points[0].LabelForeColor = Color.White;
                            }
                            else
                            {
                                chart1.Series[nome].Points[0].LabelForeColor = Color.Black;
                            }
                            PerceivedBrightness = this.PerceivedBrightness(chart1.Series[nomeBavaglio].Points[0].LabelBackColor);
                            if (PerceivedBrightness < 130)
                            {
                                chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.White;
                            }
                            else
                            {
                                chart1.Series[nomeBavaglio].Points[0].LabelForeColor = Color.Black;
                            }

                            // The Y labels show seconds and tenths, and both Y limits come from
                            // the shared yMin/yMax.
                            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "ss.f";
							chart1.ChartAreas[0].AxisY.Maximum = yMax.ToOADate();
							chart1.ChartAreas[0].AxisY.Minimum = yMin.ToOADate();
							// NaN lets the chart pick the X limits itself.
							chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
							chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
						}
					}
            }
        }
	}
}
