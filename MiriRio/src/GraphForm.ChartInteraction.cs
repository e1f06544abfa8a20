/*
 * Handles the chart window's colour scheme, the sector menu, track selection, mouse interaction on
 * the chart and the adding and removing of compare-file traces. It also fits a least-squares line
 * to a range of points. Many branches depend on the form's Name ("LapAnalisys", "SectorsAnalisys",
 * "GapAnalisys", "PositionAnalisys", "RacePrediction", names containing "Overtaking"), so one
 * class serves several kinds of analysis window. Hovering near a point shows an owner-drawn
 * tooltip and starts timer1, which clears it five ticks later. The stopAnnotations and
 * EnableRemoveSpikes flags switch the mouse handlers between tooltip mode, marker-enlarging mode
 * and spike-removal mode. Compare traces live in both plotSeries and chart1.Series and are named
 * after their label with suffix characters, so adding and removing must follow the same naming.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace MiriRio
{
    /// <summary>
    /// Grpahic form
    /// </summary>
    public partial class GraphForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the components colors for the plot form
        /// </summary>
        /// <param name="isInverted">Checks if we need to change color scheme</param>
        #region Color Change Form
        public void UpdateColors(bool isInverted)
        {
            // True selects the light scheme (white background, black text, light grey grid); false
            // selects the dark scheme with a dark grey grid of RGB 60,60,60. The chosen pair is
            // kept in coloreSfondo and coloreTesto and applied to every control below.
            if (isInverted == true)
            {
                coloreSfondo = Color.White;
                coloreTesto = Color.Black;
                chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;
                chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            }
            else
            {
                coloreSfondo = Color.Black;
                coloreTesto = Color.White;
                chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
                chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
            }
            chart1.BackColor = coloreSfondo;
            chart1.ChartAreas[0].BackColor = coloreSfondo;
            chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = coloreTesto;
            chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor = coloreTesto;
            // Only annotations whose name contains "Trend" follow the scheme; other annotations
            // keep the colours they were created with.
            foreach (Annotation anno in chart1.Annotations)
            {
                if (anno.Name.Contains("Trend"))
                {
                    (anno).ForeColor = coloreTesto;
                    (anno).BackColor = coloreSfondo;
                }
            }
            
            // The gap analysis window has a second chart area, which must be recoloured
            // separately; on other forms ChartAreas[1] is not touched.
            if (this.Name.Equals("GapAnalisys"))
            {
                chart1.ChartAreas[1].AxisX.LabelStyle.ForeColor = coloreTesto;
                chart1.ChartAreas[1].AxisY.LabelStyle.ForeColor = coloreTesto;
                if (isInverted == true)
                {
                    chart1.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.LightGray;
                    chart1.ChartAreas[1].AxisX.MajorGrid.LineColor = Color.LightGray;
                }
                else
                {
                    chart1.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
                    chart1.ChartAreas[1].AxisX.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
                }
            }
            chart1.Legends[0].BackSecondaryColor = coloreSfondo;
            chart1.Legends[0].BackColor = coloreSfondo;
            chart1.Legends[0].ForeColor = coloreTesto;

            // Each drop-down menu is checked for null because a given analysis form only creates
            // the menus it uses.
            if (this.menuDriver != null)
            {
                this.menuDriver.BackColor = coloreSfondo;
                this.menuDriver.ForeColor = coloreTesto;
            }
            if (this.menuGapVersus != null)
            {
                this.menuGapVersus.BackColor = coloreSfondo;
                this.menuGapVersus.ForeColor = coloreTesto;
            }
            if (this.menuModo != null)
            {
                this.menuModo.BackColor = coloreSfondo;
                this.menuModo.ForeColor = coloreTesto;
            }
            if (this.menuSettori != null)
            {
                this.menuSettori.BackColor = coloreSfondo;
                this.menuSettori.ForeColor = coloreTesto;
            }
            this.toolStripDropDownButton1.BackColor = coloreSfondo;
            this.toolStripDropDownButton1.ForeColor = coloreTesto;
            this.toolStrip1.BackColor = coloreSfondo;
            this.toolStrip1.ForeColor = coloreTesto;
            this.statusStrip1.BackColor = coloreSfondo;
            this.statusStrip1.ForeColor = coloreTesto;

            // Each row's DefaultCellStyle is set as well as the grid's own colours, because a row
            // style takes precedence over the grid's defaults.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.DefaultCellStyle.BackColor = coloreSfondo;
                row.DefaultCellStyle.ForeColor = coloreTesto;
            }
            this.dataGridView1.ForeColor = coloreTesto;
            this.dataGridView1.BackColor = coloreSfondo;
            this.dataGridView1.BackgroundColor = coloreSfondo;

            //lenaxis e numaxis
            numLabel.ForeColor = coloreTesto;
            lenLabel.ForeColor = coloreTesto;
            // numItem and lenItem are created together, so the null check on numItem also guards
            // lenItem.
            if (numItem != null)
            {
                numItem.ForeColor = coloreTesto;
                lenItem.ForeColor = coloreTesto;
                numItem.BackColor = coloreSfondo;
                lenItem.BackColor = coloreSfondo;
            }
        }
        #endregion

        #region Sector selection/analysis
        /// <summary>
        /// Updates the menu for sector selection/analysis
        /// </summary>
        /// <param name="numeroSettori">Number of sectors (SectorAnalisys only)</param>
        #region Update Sectors menu
        public void updateMenuSectors(int numeroSettori)
        {
            // Get rid of the existing menu structure.
            this.menuSettori.DropDownItems.Clear();

            // Rebuilds the list as S1 to Sn from Commons.NumSectors, followed by a "Speed" entry.
            // Every item shares OnSectorClick and is told apart by its Name, which matches its
            // text.
            for (int i = 0; i < Commons.NumSectors; i++)
            {
                string nomeSettore = "S" + (i + 1);
                // s1Item is overwritten on each pass, so after the loop it refers to the last
                // sector item only.
                s1Item = this.menuSettori.DropDownItems.Add(nomeSettore);

                s1Item.BackColor = System.Drawing.Color.Black;
                s1Item.ForeColor = System.Drawing.Color.White;
                s1Item.Name = nomeSettore;
                s1Item.Click += new System.EventHandler(this.OnSectorClick);
            }

            // The "Speed" entry is added after the sectors, so an ActiveSector value equal to
            // Commons.NumSectors means speed, while values below it are timed sectors.
            speedItem = this.menuSettori.DropDownItems.Add("Speed");
            this.speedItem.Name = "Speed";
            this.speedItem.BackColor = System.Drawing.Color.Black;
            this.speedItem.ForeColor = System.Drawing.Color.White;
            this.speedItem.Click += new System.EventHandler(this.OnSectorClick);

            // On the sectors analysis form the drivers option is only available while a timed
            // sector is active, and is disabled when speed is shown.
            if (ActiveSector < Commons.NumSectors)
            {
                if (this.Name.Contains("SectorsAnalisys"))
                {
                    driversItem.Enabled = true;
                }
            }
            else
            {
                if (this.Name.Contains("SectorsAnalisys"))
                {
                    driversItem.Enabled = false;
                }
            }
            // Add the new menu back to the tool strip.
            this.toolStrip1.Items.Add(this.menuSettori);
        }
        #endregion
        #endregion


        #region Track Selection
        /// <summary>
        /// Selects all tracks
        /// </summary>
        #region Select all tracks
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The checkbox column depends on DriversAn: in car mode (0) the tick is in cell 1, in
            // driver mode (1) it is in cell 0. The same column index is passed to
            // AggiungiTracciaGrafico.
            foreach(DataGridViewRow row in this.dataGridView1.Rows)
            {
                // Only rows that are not yet ticked are passed on, so running Select all twice
                // does not pass the same row again.
                if ((this.DriversAn == 0 && !Convert.ToBoolean(row.Cells[1].Value)) || (this.DriversAn == 1 && !Convert.ToBoolean(row.Cells[0].Value)))
                {
                    // Rows hidden by a filter are skipped, so Select all only affects what the
                    // user can see.
                    if (row.Visible == true)
                    {
                        if (this.DriversAn == 0)
                        {
                            AggiungiTracciaGrafico(1, row.Index);
                        }
                        else
                        {
                            AggiungiTracciaGrafico(0, row.Index);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Deselects all tracks
        /// </summary>
        #region Deselect all tracks
        private void deselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This mirrors Select all but passes only ticked rows, and it does not check
            // visibility, so hidden rows that are ticked are cleared as well.
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                if ((this.DriversAn == 0 && Convert.ToBoolean(row.Cells[1].Value)) || (this.DriversAn == 1 && Convert.ToBoolean(row.Cells[0].Value)))
                {
                    if (this.DriversAn == 0)
                    {
                        AggiungiTracciaGrafico(1, row.Index);
                    }
                    else
                    {
                        AggiungiTracciaGrafico(0, row.Index);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds/removes a track on double-click (temporarily highlights the track)
        /// </summary>
        #region Highlight track
        private void chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A full hit test is used so that only a double-click on an actual data point does
            // anything; clicks on axes or empty space fall through.
            HitTestResult result = chart1.HitTest(e.X, e.Y);

            //temporarily highlights track
            if (result.ChartElementType == ChartElementType.DataPoint)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    int i = result.PointIndex;
                    if (i >= 0)
                    {
                        Series serie = result.Series;
                        // The border width itself records the highlight state: under 5 means
                        // normal, so a double-click sets 5 and a second one sets it back to 1.
                        // TracciaEvidenziata keeps the names of highlighted series in step with
                        // that.
                        if (serie.BorderWidth < 5)
                        {
                            serie.BorderWidth = 5;
                            TracciaEvidenziata.Add(serie.Name);
                        }
                        else
                        {
                            serie.BorderWidth = 1;
                            TracciaEvidenziata.Remove(serie.Name);
                        }
                    }
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    int i = result.PointIndex;
                    // A right double-click only changes data when spike removal is enabled;
                    // SettaEmptyPoints receives the series and the index of the clicked point.
                    if (i >= 0 && EnableRemoveSpikes)
                    {
                        Series serie = result.Series;

                        SettaEmptyPoints(serie, i);
                        
                    }
                }

            }
        }

        #endregion

        /// <summary>
        /// Calculates the annotations positions and other settings on mouse moving over the chart
        /// </summary>
        #region MouseMove


        private void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            // Moving the chart cursor clears any tooltip left over from hovering.
            tooltip.RemoveAll();
        }

        //definiscono come si comporta e cosa mostra il tooltip sul grafico (solo su punte tracce)
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.Location;

            // Returns early when the pointer has not moved, so the current tooltip is not removed
            // and shown again for the same spot.
            if (prevPosition != null && pos == prevPosition.Value)
            {
                return;
            }
            tooltip.RemoveAll();
            prevPosition = pos;
            // Hit testing with ignoreTransparent false and only DataPoint elements returns every
            // point under the pointer, so overlapping series are each examined.
            var results = chart1.HitTest(pos.X, pos.Y, false,
                                         ChartElementType.DataPoint);
            foreach (var result in results)
            {
                

                // In spike-removal mode hovering does nothing, so tooltips do not get in the way
                // of right double-clicks.
                if (result.ChartElementType == ChartElementType.DataPoint && !EnableRemoveSpikes)
                {
                    var prop = result.Object as DataPoint;
                    // When stopAnnotations is false the hover shows tooltips; when it is true the
                    // else branch only resizes point markers.
                    if (stopAnnotations == false)
                    {

                        if (prop != null)
                        {
                            // The point's X and Y values are converted to pixel positions in that
                            // point's own chart area, so the distance test below works in screen
                            // pixels.
                            var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                            var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);
                            // Each new hover restarts the countdown in timer1_Tick, which hides
                            // the tooltip after five ticks.
                            timerTick = 0;
                            timer1.Enabled = true;

                            // check if the cursor is near the data point
                            if (!this.Name.Equals("PositionAnalisys") && !this.Name.Equals("RacePrediction") && !this.Name.Contains("Overtaking") && !result.Series.Name.Contains("Trend"))
                            {
                                // Both pixel distances must be under 2, so the pointer has to be
                                // within one pixel of the point on each axis before a tooltip
                                // appears.
                                if (Math.Abs(pos.X - pointXPixel) < 2 && Math.Abs(pos.Y - pointYPixel) < 2)
                                {
                                    DateTime time = DateTime.FromOADate(prop.XValue);
                                    DateTime time2 = DateTime.FromOADate(prop.YValues[0]);
                                    // The Y value is an OLE Automation date holding a lap or
                                    // sector time; its time of day is turned into milliseconds.
                                    // For example, 0:01:23.456 gives 60000 + 23000 + 456 = 83456.
                                    // Any day part is dropped.
                                    int tempo = time2.Hour * 60 * 60 * 1000 + time2.Minute * 60 * 1000 + time2.Second * 1000 + time2.Millisecond;
                                    // The car number is the first space-separated word of the
                                    // series name, for example 12 from "12 Team". Convert.ToInt16
                                    // throws if that word is not a number.
                                    short numero = Convert.ToInt16(result.Series.Name.Split(' ')[0]);
                                    string nomePilota = "";

                                    //ricavo nome pilota dal tag
                                    nomePilota = prop.Tag.ToString();


                                    // OwnerDraw makes tooltip_Draw paint the tip, so the BackColor
                                    // and ForeColor set below are the ones actually used.
                                    tooltip.OwnerDraw = true;
                                    // ApplyPaletteColors gives series that rely on the chart
                                    // palette a real colour, so the point colour read next is not
                                    // left empty.
                                    this.chart1.ApplyPaletteColors();
                                    int x = result.Series.Points[0].Color.ToArgb();
                                    // The point colour is split into its red, green and blue bytes
                                    // and rebuilt with alpha 255, so the tooltip is always opaque.
                                    // For example, 0x80FF8000 becomes opaque R 255, G 128, B 0.
                                    tooltip.BackColor = Color.FromArgb(255, (x & 0x00FF0000) >> 16, (x & 0x0000FF00) >> 8, (x & 0x000000FF));
                                    int brightness = this.PerceivedBrightness(result.Series.Color);
                                    // Text colour is chosen from the series colour's perceived
                                    // brightness: below 130 gives white text, otherwise black, to
                                    // keep the tip readable.
                                    if (brightness < 130)
                                    {
                                        tooltip.ForeColor = Color.White;
                                    }
                                    else
                                    {
                                        tooltip.ForeColor = Color.Black;
                                    }

                                    string message = "";
                                    // The message format depends on the form, on DriversAn (car or
                                    // driver view) and on Mode: 0 plots against laps and adds the
                                    // lap number, 1 is the ordered view with no lap number. If no
                                    // branch matches, the tooltip shows an empty string.
                                    if (this.Name.Contains("LapAnal"))
                                    {
                                        if (DriversAn == 0)
                                        {
                                            if (this.Mode == 0)
                                            {
                                                if (this.scalaAsseXTempo == true)
                                                {
                                                    // With a time-of-day X axis the lap's clock time is
                                                    // included. Overtakings and fuel come from giri for
                                                    // this car at the hovered point's index, so point
                                                    // indexes must line up with the car's laps.
                                                    message = result.Series.Name + "- Lap " + (result.PointIndex + 1) + "-" + time.ToShortTimeString() + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000") + " Overtakings: " + giri.NumeroSorpassi(numero, result.PointIndex).ToString() + " Fuel: " + giri.GiriMacchina[numero].ElementAt(result.PointIndex).FuelInNow.ToString("#.##") + " L";
                                                }
                                                else
                                                {
                                                    message = result.Series.Name + "- Lap " + (result.PointIndex + 1)  + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000") + " Overtakings: " + giri.NumeroSorpassi(numero, result.PointIndex).ToString() + " Fuel: " + giri.GiriMacchina[numero].ElementAt(result.PointIndex).FuelInNow.ToString("#.##") + " L";
                                                }
                                            }
                                            else
                                                if (this.Mode == 1)
                                            {
                                                message = result.Series.Name + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                            }
                                        }
                                        else
                                        {
                                            if (this.Mode == 0)
                                            {
                                                message = result.Series.Name + "- Lap " + (result.PointIndex + 1) + "-" + time.ToShortTimeString() + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                            }
                                            else
                                                if (this.Mode == 1)
                                            {
                                                message = result.Series.Name + "- " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                            }
                                        }
                                    }
                                    else if (this.Name.Contains("Sectors"))
                                    {
                                        if (DriversAn == 0)
                                        {
                                            // For a timed sector the Y value is a time; otherwise
                                            // the speed entry is active and the Y value is a
                                            // speed.
                                            if (ActiveSector < Commons.NumSectors)
                                            {
                                                if (this.Mode == 0)
                                                {
                                                    message = result.Series.Name + "- Lap " + (result.PointIndex + 1) + "-" + time.ToShortTimeString() + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                                }
                                                else
                                                    if (this.Mode == 1)
                                                {
                                                    message = result.Series.Name + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                                }
                                            }
                                            else
                                            {
                                                // In speed view the Y value is read directly as Km/h
                                                // rather than through the time conversion above.
                                                Double speed = prop.YValues[0];
                                                if (this.Mode == 0)
                                                {
                                                    message = result.Series.Name + "- Lap " + (result.PointIndex + 1) + "-" + time.ToShortTimeString() + "- " + nomePilota + " " + speed + " Km/h";
                                                }
                                                else
                                                    if (this.Mode == 1)
                                                {
                                                    message = result.Series.Name + "- " + nomePilota + " " + speed + " Km/h";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (this.Mode == 0)
                                            {
                                                message = result.Series.Name + "-" + time.ToShortTimeString() + "- " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                            }
                                            else
                                                if (this.Mode == 1)
                                            {
                                                message = result.Series.Name + "- " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                            }
                                        }

                                    }
                                    else if (this.Name.Contains("GapAnal"))
                                    {
                                        // In the gap window the first chart area plots times and
                                        // the second plots gaps measured in laps, so the area the
                                        // point belongs to decides the unit shown.
                                        if (result.ChartArea == this.chart1.ChartAreas[0])
                                        {
                                            message = result.Series.Name.Trim() + "- Lap " + (result.PointIndex + 1) + "-" + time.ToShortTimeString() + "- " + nomePilota + " " + Commons.ToTimeStringComm(tempo, "m:ss.000");
                                        }
                                        else
                                        {
                                            if (result.ChartArea == this.chart1.ChartAreas[1])
                                            {
                                                message = result.Series.Name.Trim() + "- Lap " + (result.PointIndex + 1) + "-" + time.ToShortTimeString() + "- " + nomePilota + " " + prop.YValues[0] + " Laps";
                                            }
                                        }
                                    }

                                    tooltip.Show(message, chart1, pos.X, pos.Y - 15);
                                }
                            }
                            else if (this.Name.Equals("PositionAnalisys"))
                            {
                                // The position chart shows positions, not times, so the driver
                                // name is looked up from the lap data for this car at the hovered
                                // lap instead of from the point's Tag.
                                short numero = Convert.ToInt16(result.Series.Name.Split(' ')[0]);
                                string nomePilota = giri.GiriMacchina[numero].ElementAt(result.PointIndex).DriverName;
                                tooltip.OwnerDraw = true;
                                // Here the tooltip background is the series colour as set, without
                                // the palette step used above.
                                tooltip.BackColor = result.Series.Color;
                                int brightness = this.PerceivedBrightness(result.Series.Color);
                                if (brightness < 130)
                                {
                                    tooltip.ForeColor = Color.White;
                                }
                                else
                                {
                                    tooltip.ForeColor = Color.Black;
                                }
                                
                                tooltip.Show("P." + prop.YValues[0] + "-" + nomePilota + " Lap " + (result.PointIndex + 1), chart1, pos.X, pos.Y - 15);
                            }
                            else if (this.Name.Equals("RacePrediction"))
                            {
                                tooltip.OwnerDraw = true;
                                tooltip.BackColor = result.Series.Color;
                                int brightness = this.PerceivedBrightness(result.Series.Color);
                                if (brightness < 130)
                                {
                                    tooltip.ForeColor = Color.White;
                                }
                                else
                                {
                                    tooltip.ForeColor = Color.Black;
                                }

                                // In race prediction the whole tooltip text is the point's Tag.
                                tooltip.Show(prop.Tag.ToString(), chart1, pos.X, pos.Y - 15);
                            }
                        }

                    }
                    else
                    {
                        // Instead of a tooltip, the point under the pointer gets a marker of size
                        // 10 and every other hit point is set back to 5.
                        var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                        var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);
                        if (Math.Abs(pos.X - pointXPixel) < 2 && Math.Abs(pos.Y - pointYPixel) < 2)
                        {
                            prop.MarkerSize = 10;
                        }
                        else
                        {
                            prop.MarkerSize = 5;
                        }
                    }
                }
            }

        }
        #endregion

        #region Manage Tooltip

        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Only axis and tick-mark hits are handled: a second hit test for a data point at the
            // same position supplies that point's own ToolTip text. Other element types keep the
            // chart's default text.
            switch (e.HitTestResult.ChartElementType)
            {
                case ChartElementType.Axis:
                case ChartElementType.TickMarks:
                    HitTestResult result = chart1.HitTest(e.X, e.Y, ChartElementType.DataPoint);
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        e.Text = result.Series.Points[result.PointIndex].ToolTip;
                    }
                    break;
            }
        }

        /// <summary>
        /// Called because OwnerDraw is set; it paints with the tooltip's current BackColor and
        /// ForeColor.
        /// </summary>
        private void tooltip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        private void toolStripDropDownButton2_DropDownOpened(object sender, EventArgs e)
        {
        }

        private void GraphForm_MouseLeave(object sender, EventArgs e)
        {
            tooltip.RemoveAll();
        }

        private void chart1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void GraphForm_Leave(object sender, EventArgs e)
        {
            tooltip.RemoveAll();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timerTick++;
            // The tooltip is cleared on the fifth tick after the last hover restarted the count;
            // the timer then stops and resets the counter for the next hover.
            if (timerTick == 5)
            {
                timer1.Enabled = false;
                timerTick = 0;
                tooltip.RemoveAll();
            }
        }

        #endregion

        #region Add/Remove plot
        //Funzione per aggiungere al grafico la traccia del file di compare
        private void AggiungiTracciaCompare(string label, Boolean carAnalisys)
        {
            // Splitting into at most two parts keeps everything after the first space together.
            // For example, "7 John Smith" gives "7" and "John Smith". The first part must parse as
            // a short.
            string[] splitted = label.Split(new char[] { ' ' }, 2);
            short numero = Convert.ToInt16(splitted[0]);
            //Lettura lmc della setup/pilota scelto nella finestra di compare

            List<Lap> compareBackup = new List<Lap>();
            // Laps for this number are read from the compare file LapStructComp.lmc in the Live
            // folder under the working directory, using the setups in setupCompare. The trailing
            // true on each plot call below marks the trace as a compare trace.
            compareBackup = giri.Open(@".\Live\LapStructComp.lmc", setupCompare, numero);

            // Car view plots one trace per car; driver view also passes the driver name, so the
            // same car can give several driver traces.
            if (carAnalisys == true)
            {
                //Caricamento tracce in base alla modalità base, ordinata o istogramma
                if (this.Name.Equals("LapAnalisys"))
                {
                    if (this.Mode == 0)
                    {
                        PlottaTracce(numero, compareBackup,setupCompare, true);
                        this.SettaMax(this.GraphYScale);
                    }
                    else
                        if (this.Mode == 1)
                    {
                        PlottaTracceOrdinate(numero, compareBackup, setupCompare, true);
                        this.SettaMax(this.GraphYScale);
                    }
                    else
                        if (this.Mode == 2)
                    {
                        // Histogram mode (Mode 2) rescales with TrovaMassimoPlot instead of
                        // SettaMax(GraphYScale), which the line modes use.
                        PlottaIstogrammaBestLapCar(numero, compareBackup, setupCompare, true, this.RaceCond);
                        TrovaMassimoPlot();
                    }
                }
                else
                    if (this.Name.Contains("Sector"))
                {
                    if (this.Mode == 0)
                    {
                        if (this.ActiveSector < Commons.NumSectors)
                        {
                            PlottaSettori(numero, this.ActiveSector, compareBackup, setupCompare, true);
                            this.SettaMax(this.GraphYScale);
                        }
                        else
                        {
                            PlottaMaxSpeed(numero, compareBackup, setupCompare, true);
                            // In speed view, plotting a compare car's max speed can change the
                            // absolute best speed, so it is recalculated before rescaling.
                            AggiornaBestSpeedAssoluto();
                            this.SettaMax(this.GraphYScale);
                        }
                    }
                    else
                        if (this.Mode == 1)
                    {
                        if (this.ActiveSector < Commons.NumSectors)
                        {
                            PlottaSettoriOrdinati(numero, this.ActiveSector, compareBackup, setupCompare, true);
                        }
                        else
                        {
                            PlottaMaxSpeedOrdinate(numero, compareBackup, setupCompare, true);
                        }
                        this.SettaMax(this.GraphYScale);
                    }
                    else
                        if (this.Mode == 2)
                    {
                        if (ActiveSector < Commons.NumSectors)
                        {
                            // The sector histogram needs the compare setup's name, looked up by
                            // car number in setupCompare.
                            SetupElement currentSetup = setupCompare.FindByNumberList(numero);
                            PlottaIstogrammaBestSector(numero, currentSetup.Nome, this.ActiveSector, compareBackup, setupCompare, true, this.RaceCond);

                            TrovaMassimoPlot();
                        }
                        else
                        {
                            // The speed histogram calls neither SettaMax nor TrovaMassimoPlot
                            // after plotting.
                            PlottaIstogrammaSpeed(numero, compareBackup, setupCompare, true, this.RaceCond);
                        }
                    }
                }
            }
            else//pilot plot
            {
                //Caricamento tracce in base alla modalità base, ordinata o istogramma
                if (this.Name.Equals("LapAnalisys"))
                {
                    // In driver mode the label is "<number> <driver>". Everything after the first
                    // space is passed on as the driver name, spaces included.
                    if (this.Mode == 0)
                    {
                        // splitted[1] exists only if the label contains a space; without one,
                        // indexing it throws.
                        PlottaTraccePiloti(numero, splitted[1], compareBackup, setupCompare, true);
                        this.SettaMax(this.GraphYScale);
                    }
                    else if (this.Mode == 1)
                    {
                        PlottaTracceOrdinatePiloti(numero, splitted[1], compareBackup, setupCompare, true);
                        this.SettaMax(this.GraphYScale);
                    }
                    else if (this.Mode == 2)
                    {
                        PlottaIstogrammaBestLapPiloti(numero, splitted[1], compareBackup, setupCompare, true, this.RaceCond);
                        TrovaMassimoPlot();
                    }
                }
                else
                    if (this.Name.Contains("Sector"))
                {
                    // Driver view has no speed branch: when ActiveSector points at speed, modes 0
                    // and 2 plot nothing, and mode 1 only rescales.
                    if (this.Mode == 0)
                    {
                        if (this.ActiveSector < Commons.NumSectors)
                        {
                            PlottaSettoriPiloti(numero, splitted[1], this.ActiveSector, compareBackup, setupCompare, true);
                            this.SettaMax(this.GraphYScale);
                        }
                    }
                    else
                        if (this.Mode == 1)
                    {
                        if (this.ActiveSector < Commons.NumSectors)
                        {
                            PlottaSettoriOrdinatiPiloti(numero, splitted[1], this.ActiveSector, compareBackup, setupCompare, true);
                        }
                        this.SettaMax(this.GraphYScale);
                    }
                    else
                        if (this.Mode == 2)
                    {
                        if (ActiveSector < Commons.NumSectors)
                        {
                            PlottaIstogrammaBestSectorPiloti(numero, splitted[1], this.ActiveSector, compareBackup, setupCompare, true, this.RaceCond);
                            TrovaMassimoPlot();
                        }
                    }
                }
            }
        }
        #endregion

        #region Remove plot regarding compare
        //Rimozione dal grafico della traccia specifica del file di compare
        private void RimuoviTracciaCompare(string label)
        {
            string[] splitted = label.Split(' ');
            // Compare traces are named after their label plus "*", so "5 Team" maps to series "5
            // Team*". This keeps them apart from traces of the main data with the same label.
            string nomePlotCompare = label + "*";
            short numero = Convert.ToInt16(splitted[0]);
            Series serieHLinesNodeCompare = null;
            Series serieHLinesCompare = null;
            Series seriePlotCompare = plotSeries.Find(o => o.Name == nomePlotCompare);

            // In histogram mode a compare trace has two companion series, named with the extra
            // suffixes "§" and "@", which must be removed with it.
            if (this.Mode == 2)
            {
                serieHLinesNodeCompare = plotSeries.Find(o => o.Name == nomePlotCompare + "§");
                serieHLinesCompare = plotSeries.Find(o => o.Name == nomePlotCompare + "@");
            }

            // Each series is removed from both plotSeries and chart1.Series so the two stay in
            // step. Companions are only removed when the main compare series was found.
            if (seriePlotCompare != null)
            {
                plotSeries.Remove(seriePlotCompare);
                chart1.Series.Remove(seriePlotCompare);
                if (serieHLinesNodeCompare != null)
                {
                    plotSeries.Remove(serieHLinesNodeCompare);
                    chart1.Series.Remove(serieHLinesNodeCompare);
                }
                if (serieHLinesCompare != null)
                {
                    plotSeries.Remove(serieHLinesCompare);
                    chart1.Series.Remove(serieHLinesCompare);
                }
            }
            // After removing histogram bars the label colours are set again by SettaColoriLabel.
            if (this.Mode == 2)
            {
                SettaColoriLabel();
            }
        }
        #endregion

        #region New click
        private void chart1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                HitTestResult hitTest = chart1.HitTest(e.X, e.Y);
                // A left click on an annotation marks it selected, except on the gap analysis
                // form.
                if (hitTest.ChartElementType == ChartElementType.Annotation && !(this.Name.Contains("GapAnalisys")))
                {
                    var ann = hitTest.Object as RectangleAnnotation;
                    ann.IsSelected = true;
                }

            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // A right click resets the X axis zoom of the first chart area when it is zoomed;
                // single clicks never change zoom on the Y axis.
                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed == true)
                {
                    chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                }
            }
        }
        #endregion

        #region MouseWheel
        private void chart1_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Shift finishes a range selection on the X axis. This is ignored when the
            // main panel is in live mode.
            if (e.KeyCode == Keys.ShiftKey && this.panPrinc.Live == false)
            {
                // A regression needs a lap-based X axis, so with time of day on X the user is only
                // offered the axis swap and nothing is calculated.
                if (this.scalaAsseXTempo == true)
                {
                    DialogResult r = MessageBox.Show("Chart needs to change X-Axis to Laps instead of ToD. Change now?", "Warning", MessageBoxButtons.YesNo);
                    if (r == DialogResult.Yes)
                    {
                        this.swapXaxis();
                    }
                }
                else
                {
                    // The X selection runs from SelectionStart to SelectionEnd. A regression is
                    // drawn only if interpSeries holds a series to fit.
                    this.EnableLinearRegression = false;
                    double start = chart1.ChartAreas[0].CursorX.SelectionStart;
                    double end = chart1.ChartAreas[0].CursorX.SelectionEnd;

                    if (this.interpSeries != null)
                    {
                        this.PlotLinearRegression(start, end, "");
                    }
                    // Zooming, hover tooltips and the selection are all reset here, so the next
                    // Shift release starts from a cleared state with no interpSeries.
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                    chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
                    stopAnnotations = false;
                    interpSeries = null;
                    chart1.ChartAreas[0].CursorX.SelectionStart = 0.0;
                    chart1.ChartAreas[0].CursorX.SelectionEnd = 0.0;
                }
            }
        }

        #region Linear regression method
        /// <summary>
        /// Fits y = slope·x + yintercept by least squares to the points of the series whose indexes
        /// run from inclusiveStart up to and including exclusiveEnd. Points listed in
        /// trendEmptyPoints for the series are skipped. For (1,2), (2,4), (3,6), the slope is 2,
        /// the intercept 0 and rsquared 1. intPart is the smallest fitted X truncated to an
        /// integer.
        /// </summary>
        public void LinearRegression(Series serie, int inclusiveStart, int exclusiveEnd, out double rsquared, out double yintercept, out double slope, out int intPart)
        {
            int index = 0;
            int j = 0;

            // The arrays have one slot per index from start to end inclusive, enough for every
            // point the loop below can accept; unused slots are dropped afterwards.
            double[] xArr = new double[exclusiveEnd - inclusiveStart + 1];
            double[] yArr = new double[exclusiveEnd - inclusiveStart + 1];
            double sumX = 0.0f;
            double sumY = 0.0f;
            double sumXSq = 0.0f;
            double sumYSq = 0.0f;
            double SSxx = 0.0f;
            double SSxy = 0.0f;
            double SSyy = 0.0f;
            double num = 0.0f;

            // count is only a provisional value; it is replaced by the number of points actually
            // used once empty points have been skipped.
            double count = (exclusiveEnd - inclusiveStart);
            
            double xPrec = 0.0f;
            double yPrec = 0.0f;

            //check for empty points
            
            List<int> emptyIndexList = (List<int>)this.trendEmptyPoints[serie.Name];

            foreach (DataPoint point in serie.Points)
            {
                // trendEmptyPoints is looked up by series name and cast to List<int>. A null entry
                // means no point of the series is excluded. Skipped points still advance index, so
                // the range always refers to the series' own point positions.
                if (emptyIndexList == null || !emptyIndexList.Contains(index))
                {
                    // Both ends of the range are accepted here; for example, start 2 and end 5
                    // take points 2, 3, 4 and 5 unless any of them is excluded.
                    if (index <= exclusiveEnd && index >= inclusiveStart)
                    {

                        xArr[j] = point.XValue - xPrec;
                        yArr[j] = point.YValues[0] - yPrec;
                        j++;
                    }
                }
                index++;
            }

            // The filled part of the scratch arrays is copied into arrays of exactly j items, so
            // the sums below see only the real points.
            double[] x = new double[j];
            double[] y = new double[j];

            for (int h = 0; h < j; h++)
            {
                x[h] = xArr[h];
                y[h] = yArr[h];
            }

            // If no point falls in the range, x is empty and Min throws InvalidOperationException.
            // The cast truncates toward zero, so 3.7 gives 3.
            int intpart = (int)x.Min();
            //cacalure e accumulare sommatoria delle x e delle y
            for (int h = 0; h < j; h++)
            {
                num += (x[h] * y[h]);
                sumX += x[h];
                sumY += y[h];
                sumXSq += (x[h] * x[h]);
                sumYSq += (y[h] * y[h]);
            }

            // All sums divide by j, the number of points used. For (1,2), (2,4), (3,6): sumX 6,
            // sumY 12, sumXSq 14, sumYSq 56, num 28, so SSxx = 14 − 36/3 = 2 and SSxy = 28 − 72/3
            // = 4.
            count = j;
            //xxbar = sumXsq - sum(x)^2/n
            SSxx = sumXSq - (sumX * sumX / count);
            //yybar = sumYsq - sum(y)^2/n
            SSyy = sumYSq - sumY * sumY / count;
            // rNumerator and rDenominator give Pearson's r as (nΣxy − ΣxΣy) / √((nΣx² −
            // (Σx)²)(nΣy² − (Σy)²)). In the example this is 12 / √(6·24) = 12/12 = 1.
            double rNumerator = count * num - (sumX * sumY);

            double rDenominator = ((count * sumXSq - sumX * sumX) * (count * sumYSq - sumY * sumY));
            //xybar = sumXY - sum(x)*sum(y)/n
            SSxy = num - sumX * sumY / count;
            //media x
            double xmediax = sumX / count;
            //media y
            double xmediay = sumY / count;
            double SSrgp = 0;
            double b = 0;
            double a = 0;

            // Squaring r gives the coefficient of determination. With a single point or identical
            // X values the denominators are zero, and double division gives NaN or infinity
            // instead of throwing.
            SSrgp = (rNumerator / (Math.Sqrt(rDenominator))) * (rNumerator / (Math.Sqrt(rDenominator)));
            // The intercept makes the line pass through the mean point: mean y minus slope times
            // mean x. In the example that is 4 − 2·2 = 0, and the slope SSxy/SSxx is 4/2 = 2.
            b = xmediay - (SSxy / SSxx) * xmediax;
            a = (SSxy / SSxx);
            rsquared = SSrgp;
            yintercept = b;
            slope = a;
            intPart = intpart;

        }
        #endregion

        #endregion
        #endregion
    }
}
