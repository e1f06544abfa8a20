/*
 * Manages the traces shown in the form's chart when the user clicks the side grid. It also
 * recolours series, hides pit-stop and safety-car laps, handles keyboard shortcuts and saves the
 * panel on close. A grid click goes through dataGridView1_CellContentClick. That handler marks the
 * parent page as modified and calls AggiungiTracciaGrafico. AggiungiTracciaGrafico picks a
 * plotting routine from the form's Name, Mode and DriversAn, then the yellow-flag bands are
 * rebuilt from Commons through AggiungiSafetyCar. Shared fields carry state between handlers:
 * Mode, DriversAn, the selection lists, the HideOutLaps and HideSafetyCar flags, and the
 * AddingPlot, removingPlot and SaveEnabled switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;
using ColorPickerCombo;

namespace MiriRio {
    public partial class GraphForm : Form {

        /// <summary>
        /// Adds one semi-transparent band to the X axis covering inizio to fine, in OLE Automation
        /// date units. If fine equals inizio, the band has zero width.
        /// </summary>
        private void AggiungiSafetyCar(DateTime inizio, DateTime fine) {
            StripLine stripline = new StripLine();
            Int32 strpAlpha = 101;
            stripline.StripWidthType = DateTimeIntervalType.Auto;

            // OADate values are days as doubles, so the width is a fraction of a day: 10:00 to
            // 10:05 gives 5/1440, about 0.00347.
            stripline.StripWidth = fine.ToOADate() - inizio.ToOADate();
            stripline.IntervalOffset = inizio.ToOADate();
            // ToArgb packs the colour as AARRGGBB. The masks and shifts below pull out the red,
            // green and blue bytes, which are recombined with an alpha of 101 out of 255 so the
            // plotted traces show through the band.
            Int32 alpha = Color.DarkGoldenrod.ToArgb();
            stripline.BorderColor = Color.FromArgb(strpAlpha, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
            stripline.BackColor = Color.FromArgb(strpAlpha, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
            chart1.ChartAreas[0].AxisX.StripLines.Add(stripline);
            // Forms named with GapAnalisys use a second chart area, which gets its own StripLine
            // with the same span and colour so both areas show the same band.
            if (Name.Contains("GapAnalisys")) {
                StripLine strip2 = new StripLine();
                strip2.StripWidthType = DateTimeIntervalType.Auto;
                strip2.StripWidth = fine.ToOADate() - inizio.ToOADate();
                strip2.IntervalOffset = inizio.ToOADate();
                strip2.BorderColor = Color.FromArgb(strpAlpha, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
                strip2.BackColor = Color.FromArgb(strpAlpha, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
                chart1.ChartAreas[1].AxisX.StripLines.Add(strip2);
            }
        }

        /// <summary>
        /// Handles a click on any grid cell. It appends a single "*" to the parent page title,
        /// applies the toggle, then clears and redraws every yellow-flag band on the chart.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            String prev = parentPage.Text;

            // The Contains check keeps repeated clicks from stacking more than one asterisk on the
            // title.
            if (!parentPage.Text.Contains("*"))
                parentPage.Text = prev + "*";

            AggiungiTracciaGrafico(e.ColumnIndex, e.RowIndex);

            Int32 cnt = 0;
            // Bands are cleared before they are re-added, so each click leaves exactly one band
            // per yellow-flag period instead of duplicates.
            chart1.ChartAreas[0].AxisX.StripLines.Clear();
            if (Name.Contains("GapAnalisys")) {
                chart1.ChartAreas[1].AxisX.StripLines.Clear();
            }
            // The i-th On time is paired with the i-th Off time. With three On entries and two Off
            // entries, the third pair keeps tt equal to t, so that band has zero width.
            foreach (DateTime t in Commons.OraBandieraGiallaOn) {
                DateTime tt = t;
                if (cnt < Commons.OraBandieraGiallaOff.Count) {
                    tt = Commons.OraBandieraGiallaOff.ElementAt(cnt);
                }
                AggiungiSafetyCar(t, tt);
                cnt++;
            }
        }

        /// <summary>
        /// Three cases are handled. Column 0 with DriversAn 1 is a driver checkbox, column 1 with
        /// DriversAn 0 is a car checkbox, and column 0 with DriversAn 0 is the colour cell. Any
        /// other column and mode pair does nothing.
        /// </summary>
        private void AggiungiTracciaGrafico(Int32 indColonna, Int32 indRiga) {
            string nomePil = "";

            if (indColonna == 0 && DriversAn == 1) {
                // The checkbox value is flipped by hand. Convert.ToBoolean turns a null cell into
                // false, so an unset cell becomes true on its first click.
                dataGridView1.Rows[indRiga].Cells[indColonna].Value = !Convert.ToBoolean(dataGridView1.Rows[indRiga].Cells[indColonna].Value);
                // In the driver layout, cell 1 holds the car number and cell 2 the driver name.
                Int16 Num = Convert.ToInt16(dataGridView1.Rows[indRiga].Cells[1].Value);
                String NomePil = dataGridView1.Rows[indRiga].Cells[2].Value.ToString();
                nomePil = NomePil;
                if ((Boolean)dataGridView1.Rows[indRiga].Cells[indColonna].Value == true) {
                    // The selection is recorded as the car number and driver name joined by one
                    // space, for example "7 Rossi".
                    TracciaPilotaSelezionataNum.Add(Num + " " + NomePil);
                    // The plotting routine depends on the form's Name and on Mode. Mode 2 plots a
                    // best-lap histogram and then calls TrovaMassimoPlot, Mode 0 calls
                    // PlottaTraccePiloti, and any other mode calls the ordered variant.
                    if (Name.Equals("LapAnalisys")) {
                        if (Mode != 2) {
                            if (Mode == 0) PlottaTraccePiloti(Num, NomePil, giri.ListaGiriMacchina(Num), setup, false);
                            else PlottaTracceOrdinatePiloti(Num, NomePil, giri.ListaGiriMacchina(Num), setup, false);
                        } else {
                            PlottaIstogrammaBestLapPiloti(Num, NomePil, giri.ListaGiriMacchina(Num), setup, false, RaceCond);
                            TrovaMassimoPlot();
                        }
                    }
                    // ----------------------- ANALISI SETTORI -----------------------
                    else if (Name.Contains("SectorsAnalisys")) {
                        // ActiveSector below Commons.NumSectors selects a real sector. A value at
                        // or above it selects the speed view, which is not plotted per driver. In
                        // Mode 2 that case is silently skipped, while Modes 0 and 1 show a
                        // warning.
                        if (Mode == 2) {
                            if (ActiveSector < Commons.NumSectors) {
                                PlottaIstogrammaBestSectorPiloti(Num, NomePil, ActiveSector, giri.ListaGiriMacchina(Num), setup, false, RaceCond);
                                TrovaMassimoPlot();
                            }
                        } else {
                            if (Mode == 0) {
                                if (ActiveSector < Commons.NumSectors) {
                                    PlottaSettoriPiloti(Num, NomePil, ActiveSector, giri.ListaGiriMacchina(Num), setup, false);
                                } else
                                    MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                            } else {
                                if (ActiveSector < Commons.NumSectors) {
                                    PlottaSettoriOrdinatiPiloti(Num, NomePil, ActiveSector, giri.ListaGiriMacchina(Num), setup, false);
                                } else
                                    MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                            }
                        }

                    } else if (Name.Equals("OvertakingAnalisys")) {
                        // Overtaking analysis passes both the car's laps and the whole lap list
                        // giri.
                        PlottaOvertakingPiloti(Num, NomePil, giri.ListaGiriMacchina(Num), giri, setup, false);
                    }
                } else {
                    // removingPlot is true only while RimuoviTracce runs and is reset straight
                    // after.
                    removingPlot = true;
                    RimuoviTracce(Num, nomePil);
                    removingPlot = false;
                }
                // The selection string is rebuilt after both adding and removing, so it matches
                // the checked rows.
                CreaStringaTraccePilotiSelezionate();
                // Outside histogram mode, SettaControlli runs with AddingPlot true and SaveEnabled
                // false. SaveEnabled is set true and then false again, so it ends false.
                if (Mode != 2) {
                    SaveEnabled = false;
                    AddingPlot = true;
                    SettaControlli();
                    AddingPlot = false;

                    SaveEnabled = true;
                    SaveEnabled = false;
                }
            } else if (indColonna == 1 && DriversAn == 0) {
                // In the car layout the checkbox is column 1 and the car number is in cell 2.
                dataGridView1.Rows[indRiga].Cells[indColonna].Value = !Convert.ToBoolean(dataGridView1.Rows[indRiga].Cells[indColonna].Value);
                Int16 Num = Convert.ToInt16(dataGridView1.Rows[indRiga].Cells[2].Value);
                if ((Boolean)dataGridView1.Rows[indRiga].Cells[indColonna].Value == true) {
                    // Analisi passo gara
                    if (Name.Equals("LapAnalisys")) {
                        // Mode 2 plots a best-lap histogram. Mode 0 plots the raw traces and then
                        // updates the absolute best lap and applies SettaMax with GraphYScale.
                        // Other modes plot the ordered traces.
                        if (Mode == 2) {
                            PlottaIstogrammaBestLapCar(Num, giri.ListaGiriMacchina(Num), setup, false, RaceCond);
                            TrovaMassimoPlot();
                        } else if (Mode == 0) {
                            PlottaTracce(Num, giri.ListaGiriMacchina(Num), setup, false);
                            AggiornaBestLapTimeAssoluto();
                            SettaMax(GraphYScale);
                        } else {
                            PlottaTracceOrdinate(Num, giri.ListaGiriMacchina(Num), setup, false);
                        }
                    } else if (Name.Equals("RacePrediction")) {
                        // Race prediction receives only the car number and setup, not a lap list.
                        PlottaRacePrediction(Num, setup);
                    }
                    // ----------------------- ANALISI SETTORI -----------------------
                    else if (Name.Contains("SectorsAnalisys")) {
                        // In Mode 2 a real sector gives a sector histogram. Otherwise the speed
                        // histogram is plotted and the absolute best speed is updated.
                        if (Mode == 2) {
                            if (ActiveSector < Commons.NumSectors) {
                                PlottaIstogrammaBestSector(Num, "", ActiveSector, giri.ListaGiriMacchina(Num), setup, false, RaceCond);
                                TrovaMassimoPlot();
                            } else {
                                PlottaIstogrammaSpeed(Num, giri.ListaGiriMacchina(Num), setup, false, RaceCond);
                                AggiornaBestSpeedAssoluto();
                            }

                        } else {
                            // Mode 0 plots sector or max-speed traces and then updates the
                            // matching absolute best and the Y scale. Other modes plot the ordered
                            // versions; the ordered sector view also calls SettaFormatoLabel, the
                            // ordered speed view does not.
                            if (Mode == 0) {
                                if (ActiveSector < Commons.NumSectors) {
                                    PlottaSettori(Num, ActiveSector, giri.ListaGiriMacchina(Num), setup, false);
                                    AggiornaBestSectorAssoluto(ActiveSector);
                                    SettaMax(GraphYScale);
                                    SettaFormatoLabel();
                                } else {
                                    PlottaMaxSpeed(Num, giri.ListaGiriMacchina(Num), setup, false);
                                    AggiornaBestSpeedAssoluto();
                                    SettaMax(GraphYScale);
                                }

                            } else {
                                if (ActiveSector < Commons.NumSectors) {
                                    PlottaSettoriOrdinati(Num, ActiveSector, giri.ListaGiriMacchina(Num), setup, false);
                                    SettaFormatoLabel();
                                } else {
                                    PlottaMaxSpeedOrdinate(Num, giri.ListaGiriMacchina(Num), setup, false);
                                }
                            }
                        }


                    } else if (Name.Equals("GapAnalisys")) {
                        // Gap and position analysis take only the car number.
                        PlottaGap(Num);
                    } else if (Name.Equals("PositionAnalisys")) {
                        PlottaPositionHistory(Num);
                    } else if (Name.Equals("OvertakingAnalisys")) {
                        PlottaOvertaking(Num, giri.ListaGiriMacchina(Num), giri, setup, false);
                    }
                    // The car number is added to TracciaSelezionataNum only after the trace has
                    // been plotted.
                    TracciaSelezionataNum.Add(Num);
                } else {
                    // On uncheck, the number is dropped from the selection before its traces are
                    // removed, with removingPlot raised around both steps.
                    removingPlot = true;
                    TracciaSelezionataNum.Remove(Num);
                    RimuoviTracce(Num);
                    removingPlot = false;
                }
                CreaStringaTracceSelezionate();
                // Histogram mode, RacePrediction and PositionAnalisys skip this block. The hide
                // buttons are unchecked first so SettaControlli runs with all laps visible. If
                // HideOutLaps or HideSafetyCar was set, PerformClick raises the matching hide
                // handler afterwards.
                if ((Mode != 2) && (!Name.Equals("RacePrediction")) && (!Name.Equals("PositionAnalisys"))) {
                    SaveEnabled = false;
                    HidePitStops.Checked = false;
                    HideSC.Checked = false;
                    AddingPlot = true;
                    SettaControlli();
                    AddingPlot = false;
                    if (HideOutLaps) HidePitStops.PerformClick();
                    if (HideSafetyCar) HideSC.PerformClick();
                    SaveEnabled = true;
                    SaveEnabled = false;
                }
            } else if (indColonna == 0 && DriversAn == 0) {
                // Column 0 in the car layout is a colour cell. Its current colour seeds the
                // dialog, and an OK result writes the new colour back and spreads it.
                ColorDialog colorD = new ColorDialog();
                ColorPickerCell cpc = (ColorPickerCell)dataGridView1[indColonna, indRiga];
                colorD.Color = (Color)cpc.Value;
                if (colorD.ShowDialog() == DialogResult.OK)
                    if (cpc != null) {
                        cpc.Value = colorD.Color;
                        this.Invalidate();
                        Int16 Num = Convert.ToInt16(dataGridView1.Rows[indRiga].Cells[2].Value);
                        // In the car layout the name sits in cell 3, one column right of the
                        // driver layout.
                        String NomePil = (String)dataGridView1.Rows[indRiga].Cells[3].Value;
                        String nomePilStr = Num.ToString() + " " + NomePil;
                        // Control.Invoke runs panPrinc's updateColors delegate on the thread that
                        // owns panPrinc. It passes the number, the "number name" string and the
                        // colour so the change can be spread to other panels.
                        panPrinc.Invoke(panPrinc.updateColors, Num, nomePilStr, colorD.Color);
                    }
            }
        }

        /// <summary>
        /// Applies colour c to every grid row whose cell 2 equals cNum and to the series named
        /// NomePl, if present. It also recolours that series' companions named with the suffixes
        /// "Gap", "§" and "@". Each recoloured series must have at least one point, because
        /// Points[0] is read.
        /// </summary>
        public void UpdateColor(Int16 cNum, String NomePl, Color c) {
            /* Cerco la riga corrispondente al numero di macchina e ne modifico il colore */
            Int32 i;
            for (i = 0; i < dataGridView1.Rows.Count; i++)
                if (Convert.ToInt16(dataGridView1.Rows[i].Cells[2].Value.ToString()) == cNum) {
                    dataGridView1.Rows[i].Cells[0].Value = c;
                }
            if (chart1.Series.FindByName(NomePl) != null) {
                chart1.Series[NomePl].MarkerColor = c;
                chart1.Series[NomePl].MarkerBorderColor = Color.Black;
                chart1.Series[NomePl].Color = c;
                chart1.Series[NomePl].Points[0].Color = c;
                if (chart1.Series.FindByName(NomePl + "Gap") != null) {
                    chart1.Series[NomePl + "Gap"].MarkerColor = c;
                    chart1.Series[NomePl + "Gap"].MarkerBorderColor = Color.Black;
                    chart1.Series[NomePl + "Gap"].Color = c;
                    chart1.Series[NomePl + "Gap"].Points[0].Color = c;
                }
                // When a "§" companion exists, the same RGB is reused at three opacities. The "§"
                // point gets alpha 80, the main series' first point gets 144, and the "@" point,
                // if any, gets 255. Each label background matches its point.
                if (chart1.Series.FindByName(NomePl + "§") != null) {
                    Int32 alpha = c.ToArgb();
                    chart1.Series[NomePl + "§"].Points[0].Color = Color.FromArgb(80, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
                    chart1.Series[NomePl + "§"].Points[0].LabelBackColor = chart1.Series[NomePl + "§"].Points[0].Color;

                    chart1.Series[NomePl].Points[0].Color = Color.FromArgb(144, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
                    chart1.Series[NomePl].Points[0].LabelBackColor = chart1.Series[NomePl].Points[0].Color;
                    // modifico anche il colore del marker relativo allo streak, se esiste
                    if (chart1.Series.FindByName(NomePl + "@") != null) {
                        chart1.Series[NomePl + "@"].Points[0].Color = Color.FromArgb(255, (alpha & 0xFF0000) >> 16, (alpha & 0xFF00) >> 8, (alpha & 0xFF));
                        chart1.Series[NomePl + "@"].Points[0].LabelBackColor = chart1.Series[NomePl + "@"].Points[0].Color;
                        // Label text is white when PerceivedBrightness of the background is below
                        // 130, otherwise black. A result of 129 gives white text and 130 gives
                        // black.
                        Int32 pb = PerceivedBrightness(chart1.Series[NomePl + "@"].Points[0].LabelBackColor);
                        if (pb < 130) {
                            chart1.Series[NomePl + "@"].Points[0].LabelForeColor = Color.White;
                        } else {
                            chart1.Series[NomePl + "@"].Points[0].LabelForeColor = Color.Black;
                        }
                    }
                    Int32 v = PerceivedBrightness(chart1.Series[NomePl + "§"].Points[0].LabelBackColor);
                    if (v < 130) {
                        chart1.Series[NomePl + "§"].Points[0].LabelForeColor = Color.White;
                    } else {
                        chart1.Series[NomePl + "§"].Points[0].LabelForeColor = Color.Black;
                    }
                    Int32 r = PerceivedBrightness(chart1.Series[NomePl].Points[0].LabelBackColor);
                    if (r < 130) {
                        chart1.Series[NomePl].Points[0].LabelForeColor = Color.White;
                    } else {
                        chart1.Series[NomePl].Points[0].LabelForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Runs only in Mode 0. The button state is stored in HideOutLaps. For each checked row it
        /// finds the lap list for the car, or for the driver in driver layout, and empties or
        /// restores chart points around pit laps. If Autoscale is on, it then sets the Y maximum to
        /// the largest Y value found.
        /// </summary>
        private void HidePitStops_Click(object sender, EventArgs e) {
            if (Mode == 0) {
                Int16 Num;
                Int32 cnt = 0;
                bool ischecked;
                LapList lpl = giri;
                HideOutLaps = HidePitStops.Checked;

                foreach (DataGridViewRow row in dataGridView1.Rows) {
                    List<Lap> lpList;
                    cnt = 0;
                    // The checkbox is column 1 in the car layout and column 0 in the driver
                    // layout. The number and name columns shift the same way.
                    if (DriversAn == 0) ischecked = Convert.ToBoolean(row.Cells[1].Value);
                    else ischecked = Convert.ToBoolean(row.Cells[0].Value);
                    if (ischecked) {
                        String nomePlot;
                        if (DriversAn == 0) {
                            Num = Convert.ToInt16(row.Cells[2].Value);
                            nomePlot = Num.ToString() + " " + row.Cells[3].Value.ToString();
                        } else {
                            Num = Convert.ToInt16(row.Cells[1].Value);
                            nomePlot = Num.ToString() + " " + row.Cells[2].Value.ToString();
                        }

                        // In driver layout, the car's laps are filtered by the driver name in cell
                        // 2.
                        if (DriversAn == 0) lpList = lpl.ListaGiriMacchina(Num);
                        else lpList = lpl.ListaGiriPilota(lpl.ListaGiriMacchina(Num), Num, row.Cells[2].Value.ToString());

                        // Rows whose series is missing from plotSeries are skipped.
                        var ss = plotSeries.Find(o => o.Name == nomePlot);
                        if (ss != null)
                            foreach (Lap lp in lpList) {
                                if (HidePitStops.Checked == true) {
                                    // A lap whose predecessor has Flag bit 1 set hides both the
                                    // predecessor's point and its own. If lap 2 is flagged, then
                                    // at cnt 3 points 2 and 3 become empty. The Points.Count guard
                                    // skips laps beyond the end of the series.
                                    if (cnt > 0 && (((lpList.ElementAt(cnt - 1)).Flag & 1) == 1) && cnt < chart1.Series[nomePlot].Points.Count) {
                                        if (cnt > 0) chart1.Series[nomePlot].Points[cnt - 1].IsEmpty = true;
                                        chart1.Series[nomePlot].Points[cnt].IsEmpty = true;
                                    }
                                } else {
                                    // Unchecking restores every point that has a matching lap, not
                                    // only those that were hidden.
                                    if (cnt > 0 && cnt < chart1.Series[nomePlot].Points.Count) chart1.Series[nomePlot].Points[cnt - 1].IsEmpty = false;
                                    if (cnt < chart1.Series[nomePlot].Points.Count) chart1.Series[nomePlot].Points[cnt].IsEmpty = false;
                                }
                                cnt++;
                            }
                    }
                }
                // Punto massimo:
                DataPoint max = new DataPoint(0, 0);
                foreach (Series s in chart1.Series) {
                    foreach (DataPoint dp in s.Points) {
                        if (dp.YValues[0] > max.YValues[0]) max = dp;
                    }
                }
                if (Autoscale)
                    chart1.ChartAreas[0].AxisY.Maximum = max.YValues[0];
            }
        }

        /// <summary>
        /// Runs only in Mode 0. The button state is stored in HideSafetyCar. Points for laps with
        /// Flag bit 2 set are emptied or restored, and if Autoscale is on the zoom is reset through
        /// resetZoomToolStripMenuItem.
        /// </summary>
        private void HideSC_Click(object sender, EventArgs e) {
            if (Mode == 0) {
                Int32 cnt = 0;
                bool ischecked;
                LapList lpl = giri;
                HideSafetyCar = HideSC.Checked;
                foreach (DataGridViewRow row in dataGridView1.Rows) {
                    List<Lap> lpList;
                    cnt = 0;
                    if (DriversAn == 0) ischecked = Convert.ToBoolean(row.Cells[1].Value);
                    else ischecked = Convert.ToBoolean(row.Cells[0].Value);
                    if (ischecked) {
                        Int16 Num;
                        String nomePlot;
                        if (DriversAn == 0) {
                            Num = Convert.ToInt16(row.Cells[2].Value);
                            nomePlot = Num.ToString() + " " + row.Cells[3].Value.ToString();
                        } else {
                            Num = Convert.ToInt16(row.Cells[1].Value);
                            nomePlot = Num.ToString() + " " + row.Cells[2].Value.ToString();
                        }
                        if (DriversAn == 0) lpList = lpl.ListaGiriMacchina(Num);
                        else lpList = lpl.ListaGiriPilota(lpl.ListaGiriMacchina(Num), Num, row.Cells[2].Value.ToString());

                        if (lpList.Count > 0)
                            foreach (Lap lp in lpList) {
                                // Unlike the pit-stop case, only the flagged lap's own point is
                                // affected. cnt > 0 means the first lap is never hidden.
                                if (cnt > 0 && ((lpList.ElementAt(cnt).Flag & 2) == 2) && cnt < chart1.Series[nomePlot].Points.Count) {
                                    if (HideSC.Checked == true) {
                                        chart1.Series[nomePlot].Points[cnt].IsEmpty = true;
                                    } else {
                                        chart1.Series[nomePlot].Points[cnt].IsEmpty = false;
                                    }
                                }
                                cnt++;
                            }
                    }
                }
                // Punto massimo:
                DataPoint max = new DataPoint(0, 0);
                foreach (Series s in chart1.Series) {
                    if (s.Points.Count > 0) {
                        foreach (DataPoint dp in s.Points) {
                            if (dp.YValues[0] > max.YValues[0]) max = dp;
                        }
                    }
                }
                if (Autoscale)
                    resetZoomToolStripMenuItem.PerformClick();
            }
        }

        /// <summary>
        /// Closing the form marks the parent page as modified, then saves the panel only when
        /// savingFlag is set.
        /// </summary>
        private void GraphForm_FormClosing(object sender, FormClosingEventArgs e) {
            String prev = parentPage.Text;
            if (!parentPage.Text.Contains("*"))
                parentPage.Text = prev + "*";
            SalvaPannello(savingFlag);
        }

        /// <summary>
        /// SaveEnabled is true only for the duration of SaveSettings(-1) and is false again
        /// afterwards.
        /// </summary>
        private void SalvaPannello(Boolean saving) {
            if (saving) {
                SaveEnabled = true;
                if (DriversAn == 0) {
                    SaveSettings(-1);
                } else {
                    SaveSettings(-1);
                }
                SaveEnabled = false;
            }
        }

        /// <summary>
        /// Form-level shortcuts. Ctrl+H collapses or expands the grid panel and suppresses the key.
        /// Ctrl+plus and Ctrl+minus select or deselect all. Q, W, E and R switch modes without
        /// needing Ctrl.
        /// </summary>
        private void GraphForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.Control && e.KeyCode == Keys.H) {
                splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
                e.SuppressKeyPress = true;
            }
            if (e.Control && e.KeyCode == Keys.Oemplus)
                selectAllToolStripMenuItem.PerformClick();
            if (e.Control && e.KeyCode == Keys.OemMinus)
                deselectAllToolStripMenuItem.PerformClick();
            if (e.KeyCode == Keys.Q) OnModeClick(unsortedItem, null);
            if (e.KeyCode == Keys.W) OnModeClick(sortedItem, null);
            if (e.KeyCode == Keys.E) OnMode2Click(dryItem,null);
            if (e.KeyCode == Keys.R) OnMode2Click(wetItem,null);
            // F8 toggles borderless display. Going borderless enlarges the form by deltaWidth and
            // deltaHeight, and leaving it subtracts them, so the size returns to where it was.
            if(e.KeyCode == Keys.F8) {
                if(FormBorderStyle == FormBorderStyle.None) {
                    Width -= deltaWidth;
                    Height -= deltaHeight;
                    FormBorderStyle = FormBorderStyle.Fixed3D;
                    FormBorderStyle = FormBorderStyle.Sizable;
                } else {
                    Width += deltaWidth;
                    Height += deltaHeight;
                    FormBorderStyle = FormBorderStyle.None;
                }
            }
                 
             
        }

        /// <summary>
        /// The grid's own handler has the same shortcuts as the form, except F8.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e) {
            if (e.Control && e.KeyCode == Keys.H) {
                splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
                e.SuppressKeyPress = true;
            }
            if (e.Control && e.KeyCode == Keys.Oemplus)
                selectAllToolStripMenuItem.PerformClick();
            if (e.Control && e.KeyCode == Keys.OemMinus)
                deselectAllToolStripMenuItem.PerformClick();
            if (e.KeyCode == Keys.Q) OnModeClick(unsortedItem, null);
            if (e.KeyCode == Keys.W) OnModeClick(sortedItem, null);
            if (e.KeyCode == Keys.E) OnMode2Click(dryItem, null);
            if (e.KeyCode == Keys.R) OnMode2Click(wetItem, null);
        }

        /// <summary>
        /// The chart handler adds more keys on top of the shared ones. Escape undoes an X zoom.
        /// Shift turns off linear regression, annotations, the time-based X axis and zoom on both
        /// axes. Delete removes the selected rectangle annotation. F9 swaps the X axis, and F8
        /// toggles the border.
        /// </summary>
        private void chart1_KeyDown(object sender, KeyEventArgs e) {
            Cursor = Cursors.Default;
            if (e.Control && e.KeyCode == Keys.H) {
                splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
                e.SuppressKeyPress = true;
            }
            if (e.Control && e.KeyCode == Keys.Oemplus)
                selectAllToolStripMenuItem.PerformClick();
            if (e.Control && e.KeyCode == Keys.OemMinus)
                deselectAllToolStripMenuItem.PerformClick();
            if (e.KeyCode == Keys.Q) OnModeClick(unsortedItem, null);
            if (e.KeyCode == Keys.W) OnModeClick(sortedItem, null);
            if (e.KeyCode == Keys.E) OnMode2Click(dryItem, null);
            if (e.KeyCode == Keys.R) OnMode2Click(wetItem, null);
            if (e.KeyCode == Keys.Escape) {
                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed) {
                    chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                }
            } else if (e.KeyCode == Keys.ShiftKey) {
                EnableLinearRegression = false;
                stopAnnotations = true;
                scalaAsseXTempo = false;
                chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = false;
                chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = false;
            } else if (e.KeyCode == Keys.Delete) {
                // If several annotations are selected, the last one in the collection is the one
                // removed. A series with the same name as that annotation is removed with it.
                RectangleAnnotation b=null;
                Cursor = Cursors.Default;
                foreach (RectangleAnnotation a in chart1.Annotations) {
                    if (a.IsSelected) b=a;
                }
                if (b != null) {
                    chart1.Annotations.Remove(b);
                    Series s=chart1.Series.FindByName(b.Name);
                    if(s!=null) chart1.Series.Remove(s);
                }
            } else if(e.KeyCode == Keys.F9) {
                swapXaxis();
            } else if(e.KeyCode == Keys.F8) {
                if(FormBorderStyle == FormBorderStyle.None) {
                    Width -= deltaWidth;
                    Height -= deltaHeight;
                    FormBorderStyle = FormBorderStyle.Fixed3D;
                    FormBorderStyle = FormBorderStyle.Sizable;
                } else {
                    Width += deltaWidth;
                    Height += deltaHeight;
                    FormBorderStyle = FormBorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Works only for LapAnalisys in Mode 0. It flips the X axis between time and lap-number
        /// scales, hides trend lines in time mode, clears annotations and redraws through Update.
        /// </summary>
        private void swapXaxis() {
            if(Name.Equals("LapAnalisys") && Mode==0) {
                scalaAsseXTempo = !scalaAsseXTempo;
                if(scalaAsseXTempo) {
                    hiddenTrendLines = true;
                    chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                    // In time mode, labels and intervals fall every 30 minutes with no offset.
                    chart1.ChartAreas[0].AxisX.Interval = 30;
                    chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                    chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
                } else if(!scalaAsseXTempo) {
                    hiddenTrendLines = false;
                    chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    // In lap mode the interval is 10 with an offset of 9, so with an axis minimum
                    // of 1 the marks fall on 10, 20, 30 and so on.
                    chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 9;
                    chart1.ChartAreas[0].AxisX.Interval = 10;
                    chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                    chart1.ChartAreas[0].AxisX.IntervalOffset = 9;
                    chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                }
                HideTendencyLines(hiddenTrendLines);
                chart1.Annotations.Clear();
                Update(giri, setup,true);
            }
        }

        /// <summary>
        /// Clicking the grid or the toolbar brings this form in front of other windows.
        /// </summary>
        private void dataGridView1_Click(object sender, EventArgs e) {
            BringToFront();
        }

        private void toolStrip1_Click(object sender, EventArgs e) {
            BringToFront();
        }

        /// <summary>
        /// Acts like a radio group on a menu item's drop-down. Every entry is unchecked and then
        /// the one whose Name equals nomeItem is checked. If no name matches, all entries stay
        /// unchecked.
        /// </summary>
        private void DeselectMenuItems(ToolStripMenuItem m, String nomeItem) {
            ToolStripItemCollection lista = m.DropDownItems;
            foreach (ToolStripMenuItem dpi in lista) {
                dpi.Checked = false;
                if (dpi.Name.Equals(nomeItem)) {
                    dpi.Checked = true;
                }
            }
        }

        /// <summary>
        /// Same single-selection behaviour, for the drop-down of a toolbar button.
        /// </summary>
        private void DeselectMenuItems(ToolStripDropDownButton m, String nomeItem) {
            ToolStripItemCollection lista = m.DropDownItems;
            foreach (ToolStripMenuItem dpi in lista) {
                dpi.Checked = false;
                if (dpi.Name.Equals(nomeItem)) {
                    dpi.Checked = true;
                }
            }
        }
    }
}
