/*
 * Draws straight-line trend segments over a chosen X range of a chart series and saves them to,
 * and restores them from, an INI file under .\Saved, along with a set of point indices drawn
 * greyed and dotted. PlotLinearRegression builds a trend series plus an editable annotation named
 * after it, and SaveTrends, LoadTrends and HideTendencyLines all find trends through that naming.
 * The trendEmptyPoints table, keyed by series name, holds the greyed indices so that they can be
 * saved, restored, reapplied after hiding, or reset. The remaining handlers toggle display options
 * such as weight correction, percent X axis and Y grid spacing, and keep a second chart area's X
 * range in step with the first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;  

namespace MiriRio
{
	public partial class GraphForm : Form
	{
        /// <summary>
        /// Fits a line to the points of interpSeries whose XValue lies in [start, end] and adds it
        /// as a new series with an annotation; comment, when not empty, replaces the generated
        /// equation as the annotation text. Nothing is drawn when start &gt;= end, no point falls
        /// in the range, or the fit gives NaN.
        /// </summary>
        private void PlotLinearRegression(double start, double end, String comment)
        {
            if (start < end)
            {
                double a;
                double b;
                double r;
                int n;
                int i = 0;
                Series serie = interpSeries;
                // Point indices whose X lies inside the range; the first and last of them become
                // the fit bounds LRStartIndex and LRStopIndex.
                List<int> indici = new List<int>();
                foreach (var point in serie.Points)
                {
                    if ((point.XValue >= start) && (point.XValue <= end))
                    {
                        indici.Add(i);
                    }
                    i++;
                }
                if (indici.Count > 0)
                {
                    // Takes the number found between the series name and "Trend" in the last
                    // matching existing trend and adds one, so with "Speed0Trend" present the next
                    // trend is named "Speed1Trend".
                    int num_trend = 0;
                    foreach (var ser in chart1.Series)
                    {
                        if ((ser.Name.Contains(serie.Name)) && (ser.Name.Contains("Trend")))
                        {
                            String num = ser.Name.Replace(serie.Name, "");
                            Console.WriteLine(num);
                            num = num.Replace("Trend", "");
                            Console.WriteLine(num);
                            num_trend = Convert.ToInt32(num) + 1;
                        }
                    }
                    LRStartIndex = indici.ElementAt(0);
                    LRStopIndex = indici.Last<int>();
                    DataPoint[] datTrend = new DataPoint[LRStopIndex - LRStartIndex+1];
                    // a and n are not used afterwards; the line drawn below is r times X plus b.
                    LinearRegression(serie,LRStartIndex,LRStopIndex, out a, out b, out r, out n);
                    if (!Double.IsNaN(r))
                    {
                        Series Trend = new Series(serie.Name+num_trend.ToString()+"Trend");
                        Trend.IsVisibleInLegend = false;
                        Trend.ChartType = SeriesChartType.Line;
                        // Palette colors are applied first so that serie.Color holds the color
                        // actually shown and the trend and annotation can match it.
                        chart1.ApplyPaletteColors();
                        Trend.Color = serie.Color;
                        // One trend point per source point from LRStartIndex to LRStopIndex, so
                        // the line shares the source's X values over the range.
                        for (int j = 0; j < (LRStopIndex - LRStartIndex+1); j++)
                        {
                            double val = r * chart1.Series[serie.Name].Points[LRStartIndex + j].XValue + b;
                            datTrend[j] = new DataPoint(chart1.Series[serie.Name].Points[LRStartIndex + j].XValue, val);
                            Trend.Points.Add(datTrend[j]);
                        }
                        Trend.BorderWidth = 5;
                        plotSeries.Add(Trend);
                        chart1.Series.Add(Trend);                       
                        RectangleAnnotation annotazione = new RectangleAnnotation();
                        // Slope and intercept are read as OLE Automation dates and only their
                        // minute, second and millisecond parts are kept as seconds, e.g. 1/1440
                        // (one minute) gives 60; any hour or day part is dropped.
                        DateTime ab_valre = DateTime.FromOADate(r);
                        DateTime ord_or_valb = DateTime.FromOADate(b);
                        double ab_val_re = (ab_valre.Minute * 60 * 1000 + ab_valre.Second * 1000 + ab_valre.Millisecond) / 1000.0;
                        double ord_or_val_b = (ord_or_valb.Minute * 60 * 1000 + ord_or_valb.Second * 1000 + ord_or_valb.Millisecond) / 1000.0;
                        String eq="";
                        // The "-" prefix is added by the sign test on r, not by the converted
                        // value, which is built from time parts only.
                        if (r >= 0)
                        {
                            eq = "y=" + ab_val_re.ToString() + "x + " + ord_or_val_b.ToString();
                        }
                        else
                        {
                            eq = "y=-" + ab_val_re.ToString() + "x + " + ord_or_val_b.ToString();
                        }
                        if (comment.Equals(""))
                            annotazione.Text = eq;
                        else
                            annotazione.Text = comment;
                        annotazione.AllowMoving = true;
                        annotazione.AllowTextEditing = true;
                        annotazione.BackColor = Color.Transparent;
                        annotazione.ForeColor = serie.Color;
                        annotazione.IsMultiline = true;
                        // The annotation takes the trend series' name so that SaveTrends and
                        // HideTendencyLines can look it up through
                        // chart1.Annotations[series.Name].
                        annotazione.Name = Trend.Name;
                        chart1.Annotations.Add(annotazione);
                        annotazione.SmartLabelStyle.Enabled = true;
                        // Anchored at the middle trend point, e.g. index 3 of 7 points.
                        annotazione.AnchorDataPoint = Trend.Points[Trend.Points.Count / 2];
                    }
                }
            }
        }

        private void SwapAxis_Click(object sender, EventArgs e)
        {
            swapXaxis();
        }

        void chart1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-button release turns off spike removal.
                EnableRemoveSpikes = false;
            }
        }

        void chart1_AnnotationSelectionChanged(object sender,EventArgs e)
        {
            Console.WriteLine("SelChanged");
        }

        void chart1_AnnotationTextChanged(object sender, EventArgs e)
        {
            // Annotations are created with text editing enabled, so the box is resized to fit the
            // edited text.
            RectangleAnnotation ann = (RectangleAnnotation)sender;
            ann.ResizeToContent();
        }

        /// <summary>
        /// Writes every trend series to .\Saved\&lt;nomeFile&gt;_Trends.ini; nothing is written
        /// when nomeFile is empty or no series name contains "Trend".
        /// </summary>
        public void SaveTrends(String nomeFile)
		{
			bool found = false;
			
			foreach (var ser in chart1.Series) {
				if (ser.Name.Contains("Trend"))
				{
					found = true;
					break;
				}
			}

			if (nomeFile.Length != 0)
            {
                if (found)
                {
					
					// Creates the file, or empties an existing one, so that IniFile.Load has a
					// file to read and the old trends are replaced.
					BinaryWriter bw1 = new BinaryWriter(new FileStream(".\\Saved\\" + nomeFile + "_Trends.ini", FileMode.Create));
                    bw1.Close();
					
					IniFile ini = new IniFile();
					ini.Load(".\\Saved\\" + nomeFile + "_Trends.ini");
					int contaLinee = 0;
                    foreach (var ser in chart1.Series) {
	                	if (ser.Name.Contains("Trend"))
						{
	                		// Drops "Trend" and the one character before it, e.g. "Speed0Trend"
	                		// (11 characters) becomes "Speed"; LoadTrends looks up the source
	                		// series by this name.
	                		String nomeSerie = ser.Name.Substring(0, ser.Name.Length - "Trend".Length - 1 );
	                		double start = ser.Points[0].XValue;
			                double end = ser.Points[ser.Points.Count - 1].XValue;
			                String testo = ((RectangleAnnotation)chart1.Annotations[ser.Name]).Text;
			                // Line breaks become ¶ so the whole annotation text fits on a single
			                // INI value; LoadTrends turns them back.
			                String testo1 = testo.Replace("\r\n","¶");
							String indici = "";
							if (trendEmptyPoints.ContainsKey(nomeSerie)) {
								List<int> points = (List<int>)trendEmptyPoints[nomeSerie];
								foreach (var p in points) {
									indici += "," + p.ToString() ;
								}
							}
			                // Value layout is name,start,end,text followed by ",index" for each
			                // greyed point; the invariant culture keeps the decimal separator a
			                // dot so it does not clash with the comma separators.
			                ini.AddSection(parentPage.Name + "_" + this.Name + "_Trends").AddKey("Plot" + contaLinee.ToString()).Value = nomeSerie + "," + start.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + end.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + testo1 + indici;
			                contaLinee++;
						}
						
					}
                    ini.Save(".\\Saved\\" + nomeFile + "_Trends.ini");
						
						
					MessageBox.Show("Trend Lines have been saved on disk", "Done", MessageBoxButtons.OK);
				}
            }
		}
		
		/// <summary>
		/// Reads trend entries from sections whose name contains both the parent page name and this
		/// form's name, reapplies their greyed points, and redraws each trend through
		/// PlotLinearRegression.
		/// </summary>
		private void LoadTrends(String fileName) {
			if (System.IO.File.Exists(fileName)) {
	            IniFile ini = new IniFile();
	            ini.Load(fileName);
	            foreach (IniFile.IniSection sez in ini.Sections)
	            {
	                if (sez.Name.Contains(parentPage.Name) && sez.Name.Contains(this.Name))
	                {
	                    foreach (IniFile.IniSection.IniKey chiave in sez.Keys)
	                    {
	                        String[] line_split = chiave.Value.Split(',');
	                        String nomeTrend = line_split[0];
	                        double start = Convert.ToDouble(line_split[1], System.Globalization.CultureInfo.InvariantCulture);
	                        double stop = Convert.ToDouble(line_split[2], System.Globalization.CultureInfo.InvariantCulture);
	                        List<int> indiciEmpty = new List<int>();

							String testo = line_split[3];
							String testo1 = testo.Replace("¶", "\r\n");
							
							// Fields after the fourth are greyed point indices, applied to the
							// source series before the duplicate check below, so they are applied
							// even when the trend is already shown.
							if (line_split.Length > 4) {
								for (int ii = 4; ii < line_split.Length; ii++) {
									indiciEmpty.Add(Convert.ToInt32(line_split[ii]));
								}
								Series trendSeries = chart1.Series.FindByName(nomeTrend);
								if (trendSeries != null) {
									foreach (int pos in indiciEmpty) {
										SettaEmptyPoints(trendSeries, pos);
									}
								}
							}
							
							// A trend counts as already present when any annotation has exactly
							// the same text, and is then not plotted again.
							bool isNewTrend = true;
							foreach (RectangleAnnotation ann in chart1.Annotations) {
								if (ann.Text.Equals(testo1)) {
									isNewTrend = false;
									break;
								}
							}
							
							Series serie = chart1.Series.FindByName(nomeTrend);
							if (serie != null) {
								if (isNewTrend) {
		                            // PlotLinearRegression always fits interpSeries, so it is
		                            // pointed at the loaded source series first.
		                            interpSeries = serie;
		                            PlotLinearRegression(start, stop, testo1);	
								}
							}
	                    }
	                }
	            }
			} else {
				MessageBox.Show("Trend Line File doesn't exists", "Warning", MessageBoxButtons.OK);
			}
		}
		
        void toolStripDropDownButton4_Click(object sender, EventArgs e)
        {
            SaveTrends(Commons.OpenedFileName);
        }

        
        /// <summary>
        /// Disables or enables every trend series and its annotation; hiding also restores the
        /// normal look of greyed points, and showing applies them again from trendEmptyPoints,
        /// which hiding leaves unchanged.
        /// </summary>
        private void HideTendencyLines(bool hide)
        {
            foreach (var series in chart1.Series)
            {
                if (series.Name.Contains("Trend"))
                {
                    if (hide)
                    {
                        series.Enabled = false;
                        chart1.Annotations[series.Name].Visible = false;
						resetEmptyPoints();
                    }
                    else
                    {
                        series.Enabled = true;
                        chart1.Annotations[series.Name].Visible = true;
						
						//a copy of the table is iterated, since SettaEmptyPoints updates the original
						Hashtable tempEmptyPoints = (Hashtable)trendEmptyPoints.Clone();
						
						foreach (DictionaryEntry elem in tempEmptyPoints)
						{
							// Matches a table key to a trend by substring, so the source series
							// "Speed" is matched by "Speed0Trend".
							if (series.Name.Contains((String)elem.Key)) {
								foreach (int pos in (List<int>)elem.Value) {
									SettaEmptyPoints(chart1.Series[(String)elem.Key], pos);
								}
							}							
						}
                    }
                }
            }
        }
		
        private void hideTrends_Click(object sender, EventArgs e)
        {
            // The flag keeps the current state so each click switches between hidden and shown.
            hiddenTrendLines = !hiddenTrendLines;
            HideTendencyLines(hiddenTrendLines);
        }

        void loadTrendFile_Click(object sender, EventArgs e)
        {
			String fileName = ".\\Saved\\" + Commons.OpenedFileName +"_Trends.ini";
			
			// The stored start and end are compared with the points' current XValue, so when
			// scalaAsseXTempo is set the X axis is swapped before loading.
			if (scalaAsseXTempo) swapXaxis();
		
			LoadTrends(fileName);		                
        }
		
		/// <summary>
		/// Draws point indice and the following point grey with a dotted border and records indice
		/// for serie.Name in trendEmptyPoints without duplicates; indice must be a valid point
		/// index.
		/// </summary>
		private void SettaEmptyPoints(Series serie, int indice) {
            serie.Points[indice].Color = System.Drawing.Color.Gray;
            serie.Points[indice].BorderDashStyle = ChartDashStyle.Dot;
            if ((indice + 1) < serie.Points.Count)
            {
                serie.Points[indice + 1].Color = System.Drawing.Color.Gray;
                serie.Points[indice + 1].MarkerColor = serie.Color;
                serie.Points[indice + 1].BorderDashStyle = ChartDashStyle.Dot;
            }
			serie.Points[indice].MarkerColor = System.Drawing.Color.Gray;
			List <int> indici = new List<int>();
			// A Hashtable returns null for a missing key, which marks the first greyed point of
			// this series.
			if (trendEmptyPoints[serie.Name] == null) {
                indici.Add(indice);
                trendEmptyPoints.Add(serie.Name, indici);
            }
            else {
                indici = (List<int>)trendEmptyPoints[serie.Name];
				if (!indici.Contains (indice)) {
					indici.Add(indice);
				}
                trendEmptyPoints[serie.Name] = indici;
            }
		}
		
		/// <summary>
		/// Gives every recorded point, and the point after it, the series color and a solid border
		/// again; the table is kept, so the points can be greyed again later.
		/// </summary>
		private void resetEmptyPoints() {
			foreach (DictionaryEntry elem in trendEmptyPoints) {
				foreach (int pos in (List<int>)elem.Value) {
					chart1.Series[(String)elem.Key].Points[pos].Color = chart1.Series[(String)elem.Key].Color;
					chart1.Series[(String)elem.Key].Points[pos].BorderDashStyle = ChartDashStyle.Solid;
					if (pos + 1 < chart1.Series[(String)elem.Key].Points.Count) {
						chart1.Series[(String)elem.Key].Points[pos + 1].Color = chart1.Series[(String)elem.Key].Color;
						chart1.Series[(String)elem.Key].Points[pos + 1].MarkerColor = chart1.Series[(String)elem.Key].Color;
						chart1.Series[(String)elem.Key].Points[pos + 1].BorderDashStyle = ChartDashStyle.Solid;
					}
					chart1.Series[(String)elem.Key].Points[pos].MarkerColor = chart1.Series[(String)elem.Key].Color;
				}
			}
		}

		void resetEmpties_Click(object sender, EventArgs e)
		{
			resetEmptyPoints();					
			// Clearing after the reset means neither a later show nor a save brings these points
			// back.
			trendEmptyPoints.Clear();
		}
		
		void weightCorrection_Click(object sender, EventArgs e)
		{
			// The label text is the same in both states; the label is added to the status strip
			// when correction is on and removed when it is off.
			weightCorrectionEnabled = !weightCorrectionEnabled;
			lab.Text = "Weight correction ON";
            lab.ForeColor = coloreTesto;
            lab.BackColor = coloreSfondo;
            
			if (weightCorrectionEnabled) {
				statusStrip1.Items.Add(lab);
			} else{
				statusStrip1.Items.Remove(lab);
			}
			// Update is called again so the new correction state takes effect.
			Update(giri, setup, true);
		}

        private void chart1_KeyPress(Object sender,KeyPressEventArgs e)
        {
        }

        void toolStripDropDownButton5_Click(object sender, EventArgs e)
        {
            // SetSorted is called after the flag changes so the new X axis mode takes effect.
            percentXAxis = !percentXAxis;
            SetSorted();
        }
        
        void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
        	// Runs only when the clicked item is not yet checked; the other items of
        	// toolStripDropDownButton6 are deselected and the Y grid interval becomes
        	// intervalloGridY times 1000, here 1000.
        	if (!((ToolStripMenuItem)sender).Checked) {
        		this.DeselectMenuItems(toolStripDropDownButton6, ((ToolStripMenuItem)sender).Name);
        		intervalloGridY = 1;
				chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        	}
        }
        
        void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
			if (!((ToolStripMenuItem)sender).Checked) {
        		this.DeselectMenuItems(toolStripDropDownButton6, ((ToolStripMenuItem)sender).Name);
        		// Same as above with an axis interval of 5 × 1000 = 5000.
        		intervalloGridY = 5;
				chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        	}
        }
        
        void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
        	if (!((ToolStripMenuItem)sender).Checked) {
        		this.DeselectMenuItems(toolStripDropDownButton6, ((ToolStripMenuItem)sender).Name);
        		// Same as above with an axis interval of 20 × 1000 = 20000.
        		intervalloGridY = 20;
				chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        	}
        }
        
        void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
        	if (!((ToolStripMenuItem)sender).Checked) {
        		this.DeselectMenuItems(toolStripDropDownButton6, ((ToolStripMenuItem)sender).Name);
        		// Same as above with an axis interval of 60 × 1000 = 60000.
        		intervalloGridY = 60;
				chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        	}
        }
        
        void GraphForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        	
        }
        
        void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            // On the form named "GapAnalisys", the second chart area is given the first area's X
            // minimum and maximum so both show the same range.
            if (this.Name.Equals("GapAnalisys"))
            {
                chart1.ChartAreas[1].AxisX.Maximum = chart1.ChartAreas[0].AxisX.Maximum;
                chart1.ChartAreas[1].AxisX.Minimum = chart1.ChartAreas[0].AxisX.Minimum;
            }
        }
        
		protected override void Dispose(bool disposing)
		{
			// Releases the designer components before the base form is disposed.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
