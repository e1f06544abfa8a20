/*
 * Draws two kinds of per-car charts on the form's chart from the lap data in giri and the car list
 * in setup: a position-by-lap line, and a pair of gap-over-time lines. Both methods name a car's
 * series as its number plus its name. Each series is kept both in chart1.Series and in a
 * form-level list (plotSeries, plotSeriesGap), so an earlier series with the same name can be
 * found and dropped before a new one is built. PlottaGap saves the car's lap list in
 * VecchiaListaTemp after drawing and redraws a car only when its lap count has changed since then.
 * ClassView sets the range of the position axis and decides which gap series are enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows;


namespace MiriRio
{
	public partial class GraphForm : Form
	{
		#region PlottaPositionHistory
		/// <summary>
		/// Plotta le History delle posizioni
		/// </summary>
		/// <param name="CarNum"></param>
		public void PlottaPositionHistory(short CarNum)
		{
			// Each tuple holds a position in Item1 and flags in Item2. Each point's index is later
			// used as an index into the car's lap list, so the sequence and the lap list must line
			// up in order.
			List<Tuple<int,byte>> Sequenza = CalcolaPosizione(CarNum);
			SetupElement myCar = setup.FindByNumberList(CarNum);
			if (myCar != null)
			{
				int nNumInd;
				nNumInd = 0;
				int myCarIndex = setup.FindIndexByNumber(CarNum);
				string nomePlot = CarNum.ToString() + " " + myCar.Nome;
				// Replacing the series rather than adding another keeps a single position line per
				// car across repeated calls.
				Series foundRow = plotSeries.Find(o => o.Name == nomePlot);
				if (foundRow != null)
				{
					plotSeries.Remove(foundRow);
					chart1.Series.Remove(foundRow);
				}
				Series mySeries = new Series(nomePlot);
				plotSeries.Add(mySeries);
				chart1.Series.Add(mySeries);

				mySeries.XValueType = ChartValueType.Int32;
				mySeries.YValueType = ChartValueType.Int32;

				foreach (Tuple<int, byte> sequence in Sequenza)
				{
					nNumInd = mySeries.Points.AddY(sequence.Item1);
					// Points with bit 0 of the flags set get marker size 10 and the others get 3.
					// For example, flags 0x03 draw a large marker and 0x02 a small one.
					if ((sequence.Item2 & (byte)1) == (byte)1)
					{
						mySeries.ChartType = SeriesChartType.Line;
						mySeries.MarkerStyle = MarkerStyle.Circle;
						mySeries.Points[nNumInd].MarkerSize = 10;
						mySeries.MarkerColor = chart1.Series[nomePlot].Color;
						mySeries.MarkerBorderColor = Color.Black;
						mySeries.MarkerBorderWidth = 1;
						mySeries.BorderWidth = 5;
					}
					else
					{
						mySeries.ChartType = SeriesChartType.Line;
						mySeries.MarkerStyle = MarkerStyle.Circle;
						mySeries.MarkerSize = 2;
						mySeries.Points[nNumInd].MarkerSize = 3;
						mySeries.MarkerColor = chart1.Series[nomePlot].Color;
						mySeries.MarkerBorderColor = Color.Black;
						mySeries.MarkerBorderWidth = 1;
						mySeries.BorderWidth = 5;
					}
					// ElementAt throws ArgumentOutOfRangeException when the car has fewer laps
					// than Sequenza has entries. The driver name stored in the point's tag comes
					// from the lap at the same index.
					string DriverName = giri.ListaGiriMacchina(CarNum).ElementAt(nNumInd).DriverName;
					var Tag = DriverName;
					chart1.Series[nomePlot].Points[nNumInd].Tag = Tag;
				}
				// The position range depends on the class filter. With Tutte the maximum is the
				// number of cars in classes 0 and 1. With any value other than -1 it is the number
				// of cars in that class. With -1 it is the number of cars numbered 0 to 99, so
				// five such cars give positions 1 to 5.
				chart1.ChartAreas[0].AxisY.Minimum = 1;
				if (ClassView == (short)EnumClasseVetture.Tutte)
				{
					//TUTTE
					chart1.ChartAreas[0].AxisY.Maximum = setup.setupList.Count(o => o.ClasseVettura == 0 || o.ClasseVettura == 1);
				}
				else if (ClassView != -1)
				{
					//CLASSE
					chart1.ChartAreas[0].AxisY.Maximum = setup.setupList.Count(o => o.ClasseVettura == ClassView);
				}
				else
				{
					//GENERALE
					chart1.ChartAreas[0].AxisY.Maximum = setup.setupList.Count(o => o.Numero >= 0 && o.Numero < 100);
				}

				mySeries.MarkerColor = chart1.Series[nomePlot].Color;
				mySeries.MarkerBorderColor = Color.Black;

				int miocolore = myCar.Colore;
				// Colore packs red, green and blue into bits 16-23, 8-15 and 0-7. For example,
				// 0x00FF8000 gives red 255, green 128 and blue 0, and alpha is forced to fully
				// opaque.
				mySeries.Color = Color.FromArgb(255, (miocolore & 0x00FF0000) >> 16, (miocolore & 0x0000FF00) >> 8, (miocolore & 0x000000FF));

				// impostazione degli assi
				chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
				chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
				chart1.ChartAreas[0].AxisX.Interval = 10;
				chart1.ChartAreas[0].AxisY.Interval = 1;
				chart1.ChartAreas[0].AxisY.Minimum = 1;
				chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
				chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
				chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
				// Reversing the Y axis puts position 1 at the top. The NaN maximum below leaves
				// the X range to automatic scaling.
				chart1.ChartAreas[0].AxisY.IsReversed = true;
				chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
			}
		}
		#endregion
		#region PlottaGap
		/// <summary>
		/// Plotta il Grafico dei Distacchi
		/// </summary>
		/// <param name="CarNum"></param>
		public void PlottaGap(short CarNum)
		{
			int nNumInd;
			int cont = 0;
			// Nothing is drawn unless both the lap data and the car setup exist and the car number
			// is found.
			if ((giri != null) && (setup != null))
			{
				LapList myGiri = giri;
				SetupElement myCar = setup.FindByNumberList(CarNum);
				List<Lap> vecchiaLista = new List<Lap>();

				if (myCar != null)
				{
					Int32 totaleGiriMacchina = 0;
					Int32 totaleGiriMacchinaPrecedente = 0;
					int myCarIndex = setup.FindIndexByNumber(CarNum);
					string nomePlot = CarNum.ToString() + " " + myCar.Nome;
					bool sameCount = true;
					if (myGiri != null)
						if (myGiri.ListaGiriMacchina(myCar) != null)
						{
							totaleGiriMacchina = myGiri.ListaGiriMacchina(myCar).Count;
							// The points are gated on vecchiaLista, which comes from
							// listaPrevista, while the count compared below comes from the car's
							// own lap list.
							vecchiaLista = myGiri.ListaGiriMacchina(myGiri.listaPrevista, myCar).ToList();
						}
					// VecchiaListaTemp is indexed by car number and holds the lap list saved at
					// the end of the last full draw. A null entry counts as zero laps, so a car
					// with no saved list and no laps is skipped.
					if (VecchiaListaTemp[myCar.Numero] != null)
					{
						totaleGiriMacchinaPrecedente = VecchiaListaTemp[myCar.Numero].Count;
					}
					// When the counts match, nothing below runs and the existing series stay on
					// the chart unchanged. For example, 12 laps now and 12 saved means no redraw,
					// while 13 now triggers a rebuild.
					if (totaleGiriMacchina != totaleGiriMacchinaPrecedente) sameCount = false;

					// rimuovo eventuali graficci
					if (!sameCount)
					{
						Series foundRow = plotSeries.Find(o => o.Name == nomePlot);
						Series foundRow2 = plotSeriesGap.Find(o => o.Name == nomePlot + "Gap");
						// Each old series is removed on its own, since series names must be
						// unique in the chart.
						if (foundRow != null)
						{
							plotSeries.Remove(foundRow);
							chart1.Series.Remove(foundRow);
						}
						if (foundRow2 != null)
						{
							plotSeriesGap.Remove(foundRow2);
							chart1.Series.Remove(foundRow2);
						}

						// creo l'array dei grafici
						Series mySeries = new Series(nomePlot);
						Series mySeries2 = new Series(nomePlot + "Gap");
						// Disabled series stay in the chart but are not drawn. Tutte shows classes
						// 0 and 1, -1 shows every class, and any other value shows only the
						// matching class.
						if (ClassView == (short)EnumClasseVetture.Tutte)
						{
							if (myCar.ClasseVettura != 0 && myCar.ClasseVettura != 1)
							{
								mySeries.Enabled = false;
								mySeries2.Enabled = false;
							}
						}
						else if (myCar.ClasseVettura != ClassView && ClassView != -1)
						{
							mySeries.Enabled = false;
							mySeries2.Enabled = false;
						}
						plotSeries.Add(mySeries);
						plotSeriesGap.Add(mySeries2);
						chart1.Series.Add(mySeries);
						chart1.Series.Add(mySeries2);
						mySeries2.ChartArea = "LapGap";

						// definisco le unita di misura degli assi
						mySeries2.XValueType = ChartValueType.DateTime;
						mySeries2.YValueType = ChartValueType.Int32;
						mySeries.XValueType = ChartValueType.DateTime;
						mySeries.YValueType = ChartValueType.DateTime;

						// popolo i punti dei grafici
						if (vecchiaLista != null)
						{
							vecchiaLista.Sort(new Lap.sortRaceTime());
							vecchiaLista.Reverse();
							// If vecchiaLista is empty, the freshly added series stay empty and
							// VecchiaListaTemp is not updated, so the next call compares the
							// counts again.
							if (vecchiaLista.Count > 0)
							{
								Int16 selectedCar;
								List<Tuple<Int32, Int32, int, byte>> risultati;
								// A calcGapVS of -1 measures each gap against the leader within
								// ClassView. Any other value is an index into setup.setupList that
								// names the reference car.
								if (calcGapVS == -1)
								{
									selectedCar = myGiri.ClassificaAttuale.ElementAt(0).CarNumber;
									risultati = myGiri.CalcolaDistaccoDalLeader(CarNum, ClassView, setup);
								}
								else
								{
									SetupElement gapCar = setup.setupList.ElementAt(calcGapVS);
									selectedCar = gapCar.Numero;
									risultati = myGiri.CalcolaDistacco(CarNum, selectedCar);
								}

								foreach (Tuple<Int32, Int32, Int32, byte> item in risultati)
								{
									// Only a negative Item1 is plotted, as its magnitude. Zero or
									// positive becomes 0, so a car ahead of or level with the
									// reference sits on the zero line. For example, -83500 becomes
									// 83500 ms, which reads 01:23 on the mm:ss axis.
									Int32 gap = item.Item1;
									if (gap < 0)
									{
										gap = -gap;
									}
									else
									{
										gap = 0;
									}

									DateTime asseX;
									// Item3 is a time of day in milliseconds. Times earlier than
									// Commons.oraPartenza go on the following day, so a race that
									// passes midnight keeps rising X values. With a 15:00 start, a
									// lap at 01:00 plots after one at 23:00. A point at or after
									// the start that follows one before it also goes on the
									// following day. Seconds are kept and milliseconds dropped.
									if (item.Item3 < Commons.oraPartenza)
									{
										asseX = new DateTime(2012, 11, 21,
																TimeSpan.FromMilliseconds((double)(item.Item3)).Hours,
																TimeSpan.FromMilliseconds((double)(item.Item3)).Minutes,
																TimeSpan.FromMilliseconds((double)(item.Item3)).Seconds);
									}
									else
									{
										if (cont > 0 && risultati[cont - 1].Item3 < Commons.oraPartenza)
										{
											asseX = new DateTime(2012, 11, 21,
																	TimeSpan.FromMilliseconds((double)(item.Item3)).Hours,
																	TimeSpan.FromMilliseconds((double)(item.Item3)).Minutes,
																	TimeSpan.FromMilliseconds((double)(item.Item3)).Seconds);
										}
										else
										{
											asseX = new DateTime(2012, 11, 20,
																	TimeSpan.FromMilliseconds((double)(item.Item3)).Hours,
																	TimeSpan.FromMilliseconds((double)(item.Item3)).Minutes,
																	TimeSpan.FromMilliseconds((double)(item.Item3)).Seconds);
										}
									}
									// The gap becomes a time of day so that the mm:ss label format
									// reads it as minutes and seconds. A gap of an hour or more
									// shows only its minute and second part.
									DateTime asseY = new DateTime(2012, 11, 20,
																TimeSpan.FromMilliseconds((double)(gap)).Hours,
																TimeSpan.FromMilliseconds((double)(gap)).Minutes,
																TimeSpan.FromMilliseconds((double)(gap)).Seconds,
																TimeSpan.FromMilliseconds((double)(gap)).Milliseconds);


									// Item2 is plotted as a plain integer in the LapGap area, at
									// the same X as the gap point.
									Int32 asseY2 = item.Item2;

									nNumInd = mySeries.Points.AddXY(asseX, asseY);
									// The driver name comes from the lap at the same index in
									// GiriMacchina, so risultati must not hold more entries than
									// the car has laps.
									string DriverName = myGiri.GiriMacchina[CarNum].ElementAt(nNumInd).DriverName;
									var Tag = DriverName;

									mySeries.Points[nNumInd].Tag = Tag;
									// Both series get one point per item, so the index returned
									// here equals the first series' index and is used for both
									// below.
									nNumInd = mySeries2.Points.AddXY(asseX, asseY2);
									// With HidePitStops checked, items with bit 0 of Item4 set
									// become empty points and are drawn with the EmptyPointStyle
									// set further down.
									if (HidePitStops.Checked)
									{
										if ((item.Item4 & (byte)1) == (byte)1)
										{
											mySeries.Points[nNumInd].IsEmpty = true;
											mySeries2.Points[nNumInd].IsEmpty = true;
										}
										else
										{
											mySeries.Points[nNumInd].IsEmpty = false;
											mySeries2.Points[nNumInd].IsEmpty = false;
										}
									}

									if (asseY2 < 0)
									{
										Tag = asseY2 + "L";
									}
									else
									{
										Tag = "";
									}
									Tag = DriverName;
									mySeries2.Points[nNumInd].Tag = Tag;
									mySeries2.IsVisibleInLegend = false;
									cont++;
								}

								mySeries.ChartType = SeriesChartType.Line;
								mySeries.MarkerStyle = MarkerStyle.Circle;
								mySeries.MarkerSize = 5;
								mySeries.MarkerColor = chart1.Series[nomePlot].Color;
								mySeries.MarkerBorderColor = Color.Black;
								mySeries.MarkerBorderWidth = 1;

								mySeries2.ChartType = SeriesChartType.Line;
								mySeries2.MarkerStyle = MarkerStyle.Circle;
								mySeries2.MarkerSize = 5;
								mySeries2.MarkerColor = chart1.Series[nomePlot].Color;
								mySeries2.MarkerBorderColor = Color.Black;
								mySeries2.MarkerBorderWidth = 1;

								//evidenziata?
								int evid = TracciaEvidenziata.FindIndex(o => o.Equals(nomePlot));
								// Names listed in TracciaEvidenziata get thick lines of width 5,
								// and all others get width 1.
								if (evid >= 0)
								{
									mySeries.BorderWidth = 5;
									mySeries2.BorderWidth = 5;
								}
								else
								{
									mySeries.BorderWidth = 1;
									mySeries2.BorderWidth = 1;
								}

								int miocolore = myCar.Colore;
								mySeries.Color = Color.FromArgb(255, (miocolore & 0x00FF0000) >> 16, (miocolore & 0x0000FF00) >> 8, (miocolore & 0x000000FF));
								// Later assignments override earlier ones, so empty points end up
								// light gray and dotted at width 1, with no marker.
								mySeries.EmptyPointStyle.Color = Color.Gray;
								mySeries.EmptyPointStyle.BorderWidth = 2;
								mySeries.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
								mySeries.EmptyPointStyle.MarkerSize = 7;
								mySeries.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
								mySeries.EmptyPointStyle.MarkerBorderColor = Color.Black;
								mySeries.EmptyPointStyle.MarkerColor = Color.LightGray;
								mySeries.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
								mySeries.EmptyPointStyle.BorderWidth = 1;
								mySeries.EmptyPointStyle.Color = Color.LightGray;

								mySeries2.Color = Color.FromArgb(255, (miocolore & 0x00FF0000) >> 16, (miocolore & 0x0000FF00) >> 8, (miocolore & 0x000000FF));
								mySeries2.EmptyPointStyle.Color = Color.Gray;
								mySeries2.EmptyPointStyle.BorderWidth = 2;
								mySeries2.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
								mySeries2.EmptyPointStyle.MarkerSize = 7;
								mySeries2.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
								mySeries2.EmptyPointStyle.MarkerBorderColor = Color.Black;
								mySeries2.EmptyPointStyle.MarkerColor = Color.LightGray;
								mySeries2.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
								mySeries2.EmptyPointStyle.BorderWidth = 1;
								mySeries2.EmptyPointStyle.Color = Color.LightGray;

								// rinormalizzo le scale
								// asse X
								chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
								chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
								chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
								chart1.ChartAreas[0].CursorX.Interval = 0.5;
								chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

								// axis scaling 
								chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
								chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
								chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
								chart1.ChartAreas[0].AxisY.IsMarginVisible = false;

								// axis styling 
								chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
								chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";

								chart1.ChartAreas[1].AxisX.LabelStyle.Format = "HH:mm";
								chart1.ChartAreas[1].AxisY.Interval = 1;
								// This saved list is what the lap-count check compares against on
								// the next call.
								VecchiaListaTemp[myCar.Numero] = myGiri.ListaGiriMacchina(myCar).ToList();

							}
						}
					}
				}
			}
		}
		#endregion
	}
}
