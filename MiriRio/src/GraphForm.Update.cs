/*
 * Refreshes a chart form that plots per-car lap data, and maintains the form's comparison menus.
 * Update either rebuilds its state from a new lap list and setup (when a refresh is asked for, or
 * always in race mode) or patches the chart as it stands: it recolours or renames changed cars,
 * appends newly completed laps and rescales the axes, branching throughout on the form's Name to
 * pick the analysis. Fields such as giri, setup, vecchioSetup and TracciaSelezionataNum carry
 * state between calls, so each call compares the incoming data with what the previous call left.
 * Helpers derive axis bounds from the plotted series, and small handlers keep drop-downs open,
 * mark the parent page as changed and resize stacked chart areas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using Microsoft.Win32;
using System.Windows.Forms.VisualStyles;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        #region Procedure
        /// <summary>
        /// Applies new lap data g and setup set to the chart. With refresh true it reassigns both
        /// and resets the per-form state; otherwise it updates only what changed since the previous
        /// call. In both cases the safety-car strip lines are rebuilt at the end.
        /// </summary>
        public void Update(LapList g, SetUp set, bool refresh)
        {
			// SaveEnabled stays false for the whole update and is set back to true only at the
			// end, so every step below runs while it is false.
			SaveEnabled = false;
			// During a live session the trend controls and toolStripDropDownButton4 are disabled;
			// outside live they are enabled again on every call.
			if (panPrinc.Live)
			{
				hideTrends.Enabled = false;
				resetEmpties.Enabled = false;
				loadTrendFile.Enabled = false;
				toolStripDropDownButton4.Enabled = false;
			}
			else
			{ 
				hideTrends.Enabled = true;
				resetEmpties.Enabled = true;
				loadTrendFile.Enabled = true;
				toolStripDropDownButton4.Enabled = true;
			}
			// Race mode always takes the full-rebuild path, whatever the caller passed as refresh.
			if (Mode == (int) DatiUtente.visualization.race)
				refresh = true;
			if (refresh)
            {
                setup = set;
                giri  = g;                  // Assegna i nuovi dati
                                            // Rimuovi elementi cancellati
                List<short> traccePerRimuoverle = new List<short>();
                // Selected car numbers that no longer appear in the new setup are gathered first
                // and removed afterwards. Removing them inside this foreach would change
                // TracciaSelezionataNum while it is being enumerated, which List<T> rejects with
                // an exception.
                foreach (short t in TracciaSelezionataNum)
                { 
                    if (!setup.Numero.Contains(t))
                        traccePerRimuoverle.Add(t);
                }
                if (traccePerRimuoverle.Count > 0)
                {
                    foreach (short t in traccePerRimuoverle)
                        TracciaSelezionataNum.Remove(t);
                }
                // Inizializzazione variabili
                if (this.Name.Equals("LapAnalisys"))
                    BestTimeAssoluto = Commons.MSPERDAY;
                if (this.Name.Contains("SectorsAnalisys"))
                {
                    // The array has NumSectors+1 slots, but the loop fills only indices 0 to
                    // NumSectors-1 with MSPERDAY, so the last slot keeps its default of zero.
                    BestSectorAssoluto = new int[Commons.NumSectors+1];
                    for (int i = 0; i < Commons.NumSectors; i++)
                    {
						if (i < BestSectorAssoluto.Length)
							BestSectorAssoluto[i] = Commons.MSPERDAY;
                    }
                }
                // A fresh array of Commons.MAXCARNUM lists is made; each entry starts as null.
                VecchiaListaTemp = new List<Lap>[Commons.MAXCARNUM];
                if (this.Name.Equals("RacePrediction"))
                {
                    // The race-prediction form drops its cached data, annotations and custom Y
                    // labels, and starts counting selected traces from zero before the axis origin
                    // is reset.
                    ht.Clear();
                    chart1.Annotations.Clear();
                    foreach (List<RectangleAnnotation> l in plotAnnotations)
                    {
                        if (l != null)
                            l.Clear();
                    }
                    chart1.ChartAreas[0].AxisY.CustomLabels.Clear();
                    numTracceSel = 0;
                    // Times of day are placed on one fixed calendar day so that only the time of
                    // day matters on the axis; the X values of every series and strip line built
                    // the same way line up.
                    DateTime d = new DateTime(2012, 11, 20,
                    TimeSpan.FromMilliseconds(Commons.oraPartenza).Hours,
                    TimeSpan.FromMilliseconds(Commons.oraPartenza).Minutes,
                    TimeSpan.FromMilliseconds(Commons.oraPartenza).Seconds,
                    TimeSpan.FromMilliseconds(Commons.oraPartenza).Milliseconds);
                    // The X axis starts at the session start time Commons.oraPartenza, converted
                    // from milliseconds to an OLE date on the fixed calendar day.
                    chart1.ChartAreas[0].AxisX.Minimum = d.ToOADate();
                }
                // The side list is rebuilt per car or per driver, following the DriversAn setting.
                if (DriversAn == (int) DatiUtente.Drivers.Cars)
                    AggiornaListaVetture(refresh, setup);
                else
                    AggiornaListaPiloti();
                // The label format is set only for sector forms whose active sector is a real
                // sector index, below NumSectors.
                if (this.Name.Contains("Sectors") && ActiveSector < Commons.NumSectors)
                    SettaFormatoLabel();
                // Outside historical mode, the lap form recomputes its best lap and the Y axis
                // minimum from the series it currently holds.
                if (this.Name.Equals("LapAnalisys") && Mode != (int) DatiUtente.visualization.historical)
                    AggiornaBestLapTimeAssoluto();
                // For the lap-type forms outside historical mode, the hide checks are cleared
                // first, so the PerformClick calls below, driven by HideOutLaps and HideSafetyCar,
                // always start from an unchecked state.
                if (!this.Name.Equals("RacePrediction") && !this.Name.Equals("PositionAnalisys") && Mode != (int) DatiUtente.visualization.historical)
                {
                    SaveEnabled = false;
                    HidePitStops.Checked = false;
                    HideSC.Checked = false;
                    // In race mode the X maximum is left as it is; only the Y maximum is set.
                    if (Mode != (int) DatiUtente.visualization.race)
                        SettaXMax(GraphXScale);
                    SettaMax(GraphYScale);
                    if (HideOutLaps)
                        HidePitStops.PerformClick();
                    if (HideSafetyCar)
                        HideSC.PerformClick();
                }
            }
            else
            {
				// The new setup is matched to vecchioSetup by position: element i of set.setupList
				// is compared with Colore[i] and Nome[i] of the old setup. Changed colours and
				// names are applied in place without a redraw. On the first call vecchioSetup is
				// null, so nothing is compared and the setup is only stored.
				int index = 0;
				if (set != null && vecchioSetup != null)
					foreach (SetupElement setEl in set.setupList)
					{
						if (setEl.Colore != vecchioSetup.Colore[index])
							AggiornaColoreTraccia(index, setEl.Colore);
						if (setEl.Nome != vecchioSetup.Nome[index])
							AggiornaNomeTraccia(index, setEl.Nome, vecchioSetup.Nome[index]);
						index++;
					}
				// This stores a reference to set, so the next call compares its incoming setup
				// with this same object.
				vecchioSetup = set;
                setup        = set;
                if (!this.Name.Contains("SectorsAnalisys"))
                {
                    if (this.Name.Contains("PositionAnalisys"))
                    {
                        // The current race classification is computed once. History is then
                        // extended only for cars whose lap count in g is above the count recorded
                        // in numeroGiriMacchina, and the recorded count is moved up so the same
                        // laps are not added twice.
                        List<Lap> attualePositionList = giri.ClassificaGara(setup, ClassView, false); 
                        foreach (short num in TracciaSelezionataNum)
                        {
                            if (g.GiriMacchina[num].Count > numeroGiriMacchina[num])
                            {
                                AggiornaPositionHistory(attualePositionList, num);
                                numeroGiriMacchina[num] = (short) g.GiriMacchina[num].Count;
                            }
                        }
                    }
                    else if(this.Name.Contains("GapAnalisys"))
                    {
                        // The gap form replots every selected car in full, then rescales the axes;
                        // in race mode only the Y maximum is set.
                        foreach(short num in TracciaSelezionataNum)
                        {
                            PlottaGap(num);
                        }
                        if (Mode != (int) DatiUtente.visualization.race)
                            SettaXMax(GraphXScale);
                        SettaMax(GraphYScale);
                    }
                    else if (this.Name.Contains("RacePrediction"))
                    {
                        // Cars no longer found in the setup are skipped rather than plotted.
                        foreach(short num in TracciaSelezionataNum)
                        {
                            SetupElement se = setup.FindByNumberList(num);
                            if (se != null)
                                PlottaRacePredictionVelocizzato(num);
                        }
                    }
                    else if (this.Name.Equals("LapAnalisys")) 
                    {
                        // o and g refer to the same list, so count2 is measured on the list
                        // received in this call, and count1 on giri, which still holds the list
                        // from the previous call until the reassignment at the end of the branch.
                        LapList o       = g;
                        // If the chart already has series, only new laps are appended to them;
                        // with no series yet, every selected car is plotted in full by
                        // PlottaTracce.
                        if (chart1.Series.Count > 0)
                        {
                            foreach (short num in TracciaSelezionataNum)
                            {
                                int val = 0;
                                SetupElement se = setup.FindByNumberList(num);
                                if (se != null)
                                {
                                    // Series are keyed as the car number, a space and the setup
                                    // name; AggiornaColoreTraccia and AggiornaNomeTraccia build
                                    // the same key.
                                    string nomePlot = num.ToString() + " " + se.Nome;
                                    if (o != null)
                                    {
                                        int count1 = giri.ListaGiriMacchina(num).Count,
                                            count2 = o.ListaGiriMacchina(num).Count;
                                        // When new laps exist, listaTemp starts one lap before the
                                        // first new lap, so that lap can act as the predecessor
                                        // for the flag test below. Example: count1 = 5 and count2
                                        // = 7 give val = 4, so listaTemp holds indices 4, 5 and 6;
                                        // index 4 is skipped as a point and only laps 5 and 6 are
                                        // plotted.
                                        if (count1 < count2)
                                        {
                                            List<Lap> listaTemp = new List<Lap>();
                                            // With no earlier laps, listaTemp holds just the first
                                            // lap. Since n = 0 is never plotted, this call adds no
                                            // point for that car.
                                            if (count1 == 0)
                                            {
                                                val = 0;
                                                listaTemp.Add(o.ListaGiriMacchina(num).ElementAt(0));
                                            }
                                            else
                                            {
                                                val = count1-1;
                                                for (int i = val; i < count2; i++)
                                                    listaTemp.Add(o.ListaGiriMacchina(num).ElementAt(i));;
                                            }
                                            int n = 0;
                                            foreach (Lap l in listaTemp)
                                            {
                                                // Laps with a zero or negative LapTime are not
                                                // plotted, but n still advances, so they still serve
                                                // as the predecessor of the next lap.
                                                if (n > 0 && l.LapTime > 0)
                                                {
													// The X value is the lap's ToDFL time to whole
													// seconds (milliseconds are dropped), while the Y
													// value below keeps the lap time's milliseconds.
													DateTime TrackTimeFromSession = new DateTime(2012, 11, 20,
                                                    TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                                    TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                                    TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
													DateTime LapTimeinDateTime = new DateTime(2012, 11, 20,
                                                    TimeSpan.FromMilliseconds(l.LapTime).Hours,
                                                    TimeSpan.FromMilliseconds(l.LapTime).Minutes,
                                                    TimeSpan.FromMilliseconds(l.LapTime).Seconds,
                                                    TimeSpan.FromMilliseconds(l.LapTime).Milliseconds);
                                                    // If bit 0 of the previous lap's Flag is set, the
                                                    // new point is shown or hidden by HidePitStops.
                                                    // Otherwise, if bit 1 of this lap's Flag is set, it
                                                    // follows HideSC. A hidden point is kept but marked
                                                    // empty, so it is drawn with EmptyPointStyle.
                                                    if ((listaTemp.ElementAt(n-1).Flag & 1) == 1)
                                                    {
                                                        chart1.Series[nomePlot].Points.AddXY(TrackTimeFromSession, LapTimeinDateTime);
                                                        if (HidePitStops.Checked)
                                                            chart1.Series[nomePlot].Points[chart1.Series[nomePlot].Points.Count - 1].IsEmpty = true;
                                                        else
                                                            chart1.Series[nomePlot].Points[chart1.Series[nomePlot].Points.Count - 1].IsEmpty = false;
                                                    }
                                                    else if ((listaTemp.ElementAt(n).Flag & 2) == 2)
                                                    {
                                                        chart1.Series[nomePlot].Points.AddXY(TrackTimeFromSession, LapTimeinDateTime);
                                                        if (HideSC.Checked)
                                                            chart1.Series[nomePlot].Points[chart1.Series[nomePlot].Points.Count - 1].IsEmpty = true;
                                                        else
                                                            chart1.Series[nomePlot].Points[chart1.Series[nomePlot].Points.Count - 1].IsEmpty = false;
                                                    }
                                                    else
                                                        chart1.Series[nomePlot].Points.AddXY(TrackTimeFromSession, LapTimeinDateTime);
                                                    // The line and marker style is applied again after
                                                    // every added point. Where a property is set twice
                                                    // further down, the later value (dotted border,
                                                    // width 1, light gray) is the one that holds.
                                                    chart1.Series[nomePlot].ChartType = SeriesChartType.Line;
                                                    chart1.Series[nomePlot].MarkerStyle = MarkerStyle.Circle;
                                                    chart1.Series[nomePlot].MarkerSize = 5;
                                                    chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                                                    chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                                                    chart1.Series[nomePlot].MarkerBorderWidth = 1;
                                                    
                                                    // A series whose name appears in TracciaEvidenziata
                                                    // is drawn five pixels wide; all others one pixel.
                                                    if(TracciaEvidenziata.FindIndex(nome => nome.Equals(nomePlot))>=0)
                                                        chart1.Series[nomePlot].BorderWidth = 5;
                                                    else
                                                        chart1.Series[nomePlot].BorderWidth = 1;
                                                    int colo = se.Colore;
                                                    // se.Colore packs red, green and blue in its low 24
                                                    // bits. Example: 0x3366CC gives red 0x33 = 51, green
                                                    // 0x66 = 102 and blue 0xCC = 204, with alpha always
                                                    // 255.
                                                    chart1.Series[nomePlot].Color = Color.FromArgb(255, ((colo & 0xFF0000) >> 16), ((colo & 0xFF00) >> 8), colo & 0xFF);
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
                                                }
                                                n++;;
                                            }
                                        }
                                        else if (giri.ListaGiriMacchina(se.Numero).Count > g.ListaGiriMacchina(num).Count && chart1.Series[nomePlot].Enabled)
                                        {
                                            UpdateSeriesPoints(chart1.Series[nomePlot].Points,g.ListaGiriMacchina(num));
                                            int colo = se.Colore;
                                            chart1.Series[nomePlot].Color = Color.FromArgb(255, ((colo & 0xFF0000) >> 16), ((colo & 0xFF00) >> 8), colo & 0xFF); 
                                        }
                                    }
                                }
                            }
							// After all selected cars have been appended, both axes are rescaled
							// once, with SaveEnabled held false around the rescale.
							SaveEnabled = false;
							SettaXMax(GraphXScale);
							SettaMax(GraphYScale);
							SaveEnabled = true;
						}
                        else
                        {
                            // The full plot reads from giri, which at this point still holds the
                            // list from the previous call.
                            foreach(short num in TracciaSelezionataNum)
                                PlottaTracce(num, giri.ListaGiriMacchina(num), setup, false);
                        }
                    }
                }
                // giri takes the new list only at the end of the branch, so every comparison above
                // is made against the previous list.
                giri         = g;
                
            }
                // Except on the position form, the strip lines are cleared and rebuilt from the
                // yellow-flag times on each call; the gap form also clears those of its second
                // chart area.
                if (!this.Name.Contains("PositionAnalisys"))
                {
					int index = 0;
					chart1.ChartAreas[0].AxisX.StripLines.Clear();
					if (this.Name.Contains("GapAnalisys"))
						chart1.ChartAreas[1].AxisX.StripLines.Clear();
					foreach (DateTime ds in Commons.OraBandieraGiallaOn)
					{
						DateTime d2 = ds;
						// Each on-time is paired by index with the off-time at the same position.
						// If no off-time exists yet, the period is given the on-time as both start
						// and end.
						if (index < Commons.OraBandieraGiallaOff.Count)
							d2 = Commons.OraBandieraGiallaOff.ElementAt(index);
						//Condizioni Safety car
						AggiungiSafetyCar(ds, d2);
						index++;
					}
                }
            SaveEnabled = true;
        }

        /// <summary>
        /// With isCompared true, it builds or rebuilds the "Cars Compare" and "Drivers Compare"
        /// drop-downs from the compare setup and lap files, then enables whichever matches
        /// DriversAn. With false, it removes those buttons and every compare series.
        /// </summary>
        public void UpdateMenuStrip(bool isCompared)
        {
            if (isCompared)
            {
                bool esiste = false;
                ToolStripItem tsi = null;
                // The "Cars Compare" button is found by its text. If several buttons had that
                // text, the last one found is used.
                foreach (ToolStripItem toolp in toolStrip1.Items)
                {
                    if (toolp.Text == "Cars Compare")
                    {
                        esiste = true;
                        tsi = toolp;
                    }

                }
                if (!esiste)
                {
                    menuCompare = new ToolStripDropDownButton("Cars Compare");
                    menuCompare.BackColor = System.Drawing.Color.Black;
                    menuCompare.ForeColor = System.Drawing.Color.White;
                    menuDriversCompare = new ToolStripDropDownButton("Drivers Compare");
                    menuDriversCompare.BackColor = System.Drawing.Color.Black;
                    menuDriversCompare.ForeColor = System.Drawing.Color.White;
                    // The compare setup is read from a fixed path relative to the working
                    // directory, and Commons.oraPartenza is reset to 0 before the entries are
                    // built.
                    setupCompare = new SetUp(".\\Live\\SetUpComp.NS");
                    Commons.oraPartenza = 0;
                    if (setupCompare != null)
                    {
                        foreach (SetupElement se in setupCompare.setupList)
                        {
                            // Only setup entries with a positive car number get a menu item.
                            if (se.Numero > 0)
                            {
                                string menuEntry = se.Numero.ToString() + " " + se.Nome;
                                compareItem = new ToolStripMenuItem();
                                compareItem.Text = menuEntry;
                                compareItem.Name = menuEntry;
                                compareItem.CheckOnClick = true;
                                compareItem.Click += new EventHandler(OnCompareClick);
                                menuCompare.DropDownItems.Add(compareItem);
                                compareItem.BackColor = System.Drawing.Color.Black;
                                compareItem.ForeColor = System.Drawing.Color.White;
                                // For each compare car, its laps are opened from the compare lap
                                // file and turned into (number, name) driver tuples; each tuple
                                // becomes one item in the drivers drop-down.
                                List<Tuple<short, string>> drivCompare = giri.ListaPiloti(giri.Open(".\\Live\\LapStructComp.lmc",setupCompare,se.Numero));
                                foreach(Tuple<short,string> t in drivCompare)
                                {
                                    driversCompareItem = new ToolStripMenuItem();
                                    driversCompareItem.Text = t.Item1.ToString() + " " + t.Item2;
                                    driversCompareItem.Name = t.Item1.ToString() + " " + t.Item2;
                                    driversCompareItem.CheckOnClick = true;
                                    driversCompareItem.Click += new EventHandler(OnCompareClick);
                                    menuDriversCompare.DropDownItems.Add(driversCompareItem);
                                    driversCompareItem.BackColor = System.Drawing.Color.Black;
                                    driversCompareItem.ForeColor = System.Drawing.Color.White;
                                }
                            }
                        }
                    }
                    toolStrip1.Items.Add(menuCompare);
                    toolStrip1.Items.Add(menuDriversCompare);
                    // Both drop-downs get the Closing handler that keeps them open when an item is
                    // clicked, so several cars can be toggled in one visit.
                    menuCompare.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
                    menuDriversCompare.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
                }
                else
                {
                    // On a rebuild, compare series, which are marked by a "*" in their name, are
                    // removed from both plotSeries and the chart before the menus are refilled.
                    // This path uses the menuDriversCompare field left by the call that first
                    // created the buttons.
                    if (tsi != null)
                    {
                        List<Series> compareSeries = new List<Series>();
                        // The matching series are gathered first and removed in a second loop,
                        // because removing them from plotSeries while it is being enumerated would
                        // change the list during the foreach.
                        foreach (Series s in plotSeries)
                        {
                            if (s.Name.Contains("*"))
                                compareSeries.Add(s);
                        }
                        foreach (Series s in compareSeries)
                        {
                            plotSeries.Remove(s);
                            chart1.Series.Remove(s);
                        }
                        ((ToolStripDropDownButton)tsi).DropDownItems.Clear();
                        menuDriversCompare.DropDownItems.Clear();
                        setupCompare = new SetUp(".\\Live\\SetUpComp.NS");
                        Commons.oraPartenza = 0;
                        if (setupCompare != null)
                        {
                            foreach (SetupElement se in setupCompare.setupList)
                            {
                                if (se.Numero > 0)
                                {
                                    string menuEntry = se.Numero.ToString() + " " + se.Nome;
                                    compareItem = new ToolStripMenuItem();
                                    compareItem.Text = menuEntry;
                                    compareItem.Name = menuEntry;
                                    compareItem.CheckOnClick = true;
                                    compareItem.Click += new EventHandler(OnCompareClick);
                                    ((ToolStripDropDownButton)tsi).DropDownItems.Add(compareItem);
                                    compareItem.BackColor = System.Drawing.Color.Black;
                                    compareItem.ForeColor = System.Drawing.Color.White;
                                    List<Tuple<short,string>> drivCompare = giri.ListaPiloti(giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, se.Numero));
                                    foreach(Tuple<short,string> t in drivCompare)
                                    {
                                        driversCompareItem = new ToolStripMenuItem();
                                        driversCompareItem.Text = t.Item1.ToString() + " " + t.Item2;
                                        driversCompareItem.Name = t.Item1.ToString() + " " + t.Item2;
                                        driversCompareItem.CheckOnClick = true;
                                        driversCompareItem.Click += new EventHandler(OnCompareClick);
                                        menuDriversCompare.DropDownItems.Add(driversCompareItem);
                                        driversCompareItem.BackColor = System.Drawing.Color.Black;
                                        driversCompareItem.ForeColor = System.Drawing.Color.White;
                                    }
                                }
                            }
                        }
                    }
                }
                // Only one compare menu is active at a time: cars when DriversAn is Cars, drivers
                // otherwise.
                if (DriversAn == (int) DatiUtente.Drivers.Cars)
                {
                    menuDriversCompare.Enabled = false;
                    menuCompare.Enabled = true;
                }
                else
                {
                    menuCompare.Enabled = false;
                    menuDriversCompare.Enabled = true;
                }
            }
            else
            {
                bool esiste = false;
                ToolStripItem tsi = null;
                foreach (ToolStripItem toolp in toolStrip1.Items)
                {
                    if (toolp.Text == "Cars Compare")
                    {
                        esiste = true;
                        tsi = toolp;
                    }
                }
                // Turning comparison off removes the "*" series and both buttons; the menu fields
                // themselves keep their last objects.
                if (esiste)
                {
                    List<Series> compareSeries = new List<Series>();
                    foreach (Series s in plotSeries)
                    {
                        if (s.Name.Contains("*"))
                            compareSeries.Add(s);
                    }
                    foreach (Series s in compareSeries)
                    {
                        plotSeries.Remove(s);
                        chart1.Series.Remove(s);
                    }
                    toolStrip1.Items.Remove((ToolStripDropDownButton)tsi);
                    toolStrip1.Items.Remove(menuDriversCompare);
                }
            }
        }
        /// <summary>
        /// Cancels the drop-down's closing only when the close was caused by an item click; every
        /// other close reason goes ahead.
        /// </summary>
        protected void DropDown_Closing(Object sender,ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
                return;
            }
        }

        /* 
         * These two little functions change the color and name of the cars 
         * without having to redraw all the graph or the list with the setup.
         */
        private void AggiornaColoreTraccia(int indice, int colore)
        {
            // Converts the packed 0xRRGGBB value as in Update, then updates row indice of the grid
            // and, if that car is selected and plotted, the marker and line colour of its series.
            // The grid row index is assumed to match the setup index.
            Color c = Color.FromArgb(255, ((colore & 0xFF0000) >> 16), ((colore & 0xFF00) >> 8), colore & 0xFF);
            if (indice < dataGridView1.Rows.Count)
            {
                dataGridView1.Rows[indice].Cells[0].Value = c;
                short carNum = setup.Numero[indice];
                if(TracciaSelezionataNum.FindIndex(o => o == carNum) >= 0)
                { 
                    string nomePlot = carNum.ToString() + " " + setup.Nome[indice];
                    int plotIndex = plotSeries.FindIndex(o => o.Name == nomePlot);
                    if(plotIndex >= 0)
                    {
                        chart1.Series[nomePlot].MarkerColor = c;
                        chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                        chart1.Series[nomePlot].Color = c;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the new name into column 3 of row indice and, if that car is selected, renames
        /// its series.
        /// </summary>
        private void AggiornaNomeTraccia(int indice, string nuovoNome, string vecchioNome)
        {
            dataGridView1.Rows[indice].Cells[3].Value = nuovoNome;
            
            if (TracciaSelezionataNum.FindIndex(o => o == setup.Numero[indice]) >= 0)
            {
                // The series is looked up under the old "number name" key and then renamed to the
                // new "number name" key.
                string nomePlot =  setup.Numero[indice].ToString() + " " + vecchioNome;
                chart1.Series[nomePlot].Name = setup.Numero[indice].ToString() + " " + nuovoNome;
            }
        }
        /// <summary>
        /// Finds the smallest Y value among the enabled, non-empty series whose names do not end in
        /// "§" or "@", and stores it as BestTimeAssoluto in milliseconds. The Y axis then starts at
        /// that time. If no point is smaller than the MSPERDAY start value, the earlier
        /// BestTimeAssoluto is kept.
        /// </summary>
        private void AggiornaBestLapTimeAssoluto()
        {
            DataPoint dp = new DataPoint(Commons.MSPERDAY, (double) Commons.MSPERDAY);
            foreach (Series s in chart1.Series)
            {
                if (s.Points.Count > 0 && s.Enabled && !s.Name.EndsWith("§") && !s.Name.EndsWith("@"))
                {
					DataPoint d = s.Points.FindMinByValue();
                    if (d != null && d.YValues[0] < dp.YValues[0])
                    {
                        dp = d;
                        DateTime pv = DateTime.FromOADate(dp.YValues[0]);
                        // The OLE date is turned back into milliseconds. Example: 00:01:23.456
                        // gives 0 + 60,000 + 23,000 + 456 = 83,456.
                        BestTimeAssoluto = pv.Hour * 3600 * 1000 + pv.Minute * 60 * 1000 + pv.Second * 1000 + pv.Millisecond;
                    }
                }
            }
            DateTime convt = new DateTime(2012, 11, 20,
                TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours,
                TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes,
                TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds,
                TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);
            chart1.ChartAreas[0].AxisY.Minimum = convt.ToOADate();
        }
        /// <summary>
        /// The first pass takes maxP, the highest value among "§" series. The second pass takes max
        /// over every enabled series and min over the enabled series without "§". The Y axis then
        /// runs from min - 5 to max + maxP + 5. Example: max 310, maxP 12 and min 180 give
        /// BestSpeedAssoluto 322 and an axis from 175 to 327.
        /// </summary>
        private void AggiornaBestSpeedAssoluto()
        {
            float max      = 0, min      = 1000, maxP = 0;
            foreach (Series s in chart1.Series)
            {
				if (s.Points.Count > 0 && s.Enabled && s.Name.Contains('§'))
				{
					DataPoint d2 = s.Points.FindMaxByValue();
					if (d2 != null && d2.YValues[0] > maxP)
					{
						maxP = (float)d2.YValues[0];
					}
				}
            }
            foreach (Series s in chart1.Series)
            {
                if (s.Points.Count > 0 && s.Enabled)
                {
                    DataPoint d = s.Points.FindMaxByValue();
                    DataPoint d3 = s.Points.FindMinByValue();
                    if ( d != null && d.YValues[0] > max)
                    {
                        max = (float)d.YValues[0];
                        BestSpeedAssoluto = max;
                    }
                    if (!s.Name.Contains("§") && d3 != null && d3.YValues[0] < min)
					{
						min = (float)d3.YValues[0];

                    }
                }
            }
			BestSpeedAssoluto = max + maxP;
            chart1.ChartAreas[0].AxisY.Maximum = BestSpeedAssoluto+5;
            chart1.ChartAreas[0].AxisY.Minimum = min - 5;
        }
        /// <summary>
        /// Finds the smallest Y value among enabled series not ending in "§" and, while
        /// ActiveSector is a real sector, stores it in milliseconds in BestSectorAssoluto[settore].
        /// </summary>
        private void AggiornaBestSectorAssoluto(int settore)
        {
            DataPoint dp = new DataPoint(Commons.MSPERDAY,(double) Commons.MSPERDAY);
            foreach (Series s in chart1.Series)
            {
                if (s.Points.Count > 0 && s.Enabled && !s.Name.EndsWith("§"))
                {
                    DataPoint d = s.Points.FindMinByValue();
                    DateTime convd = DateTime.FromOADate(d.YValues[0]);
                    if (d != null && d.YValues[0] < dp.YValues[0])
                    {
                        // A point whose minute and second parts are both zero, such as 0.4
                        // seconds, is never taken as the best.
                        if (convd.Minute > 0 || convd.Second > 0)
                        {
                            dp = d;
                            if (ActiveSector < Commons.NumSectors)
                            {
                                DateTime conv = DateTime.FromOADate(dp.YValues[0]); 
                                BestSectorAssoluto[settore] = conv.Hour * 3600 * 1000 + conv.Minute * 60 * 1000 + conv.Second * 1000 + conv.Millisecond;
                            }
                        }
                    }
                }
            }
            // The Y axis starts one second below the best sector. Example: a best of 28,350 ms
            // gives a minimum of 27,350 ms, or 00:00:27.350.
            DateTime convt = new DateTime(2012, 11, 20,
            TimeSpan.FromMilliseconds(BestSectorAssoluto[settore]-1000).Hours,
            TimeSpan.FromMilliseconds(BestSectorAssoluto[settore]-1000).Minutes,
            TimeSpan.FromMilliseconds(BestSectorAssoluto[settore]-1000).Seconds,
            TimeSpan.FromMilliseconds(BestSectorAssoluto[settore]-1000).Milliseconds);
            chart1.ChartAreas[0].AxisY.Minimum = convt.ToOADate(); 
        }
        /// <summary>
        /// Rewrites the points of a series from listaPlot and drops points beyond the list's
        /// length. It walks backwards so RemoveAt never shifts a point that has not been visited
        /// yet. Example: 6 points and 4 laps remove indices 5 and 4, then rewrite 3 down to 0.
        /// Along the way BestTimeAssoluto is lowered to any smaller lap time found.
        /// </summary>
        private void UpdateSeriesPoints(DataPointCollection p, List<Lap> listaPlot)
        {
            int y   = p.Count;
            for (int j = y-1; j >= 0; j--)
            {
                if (j < listaPlot.Count)
                {
                    DateTime convcolTime = new DateTime(2012, 11, 20,
                    TimeSpan.FromMilliseconds(listaPlot[j].ToDFL).Hours,
                    TimeSpan.FromMilliseconds(listaPlot[j].ToDFL).Minutes,
                    TimeSpan.FromMilliseconds(listaPlot[j].ToDFL).Seconds);
                    DateTime convLapTime = new DateTime(2012, 11, 20,
                    TimeSpan.FromMilliseconds(listaPlot[j].LapTime).Hours,
                    TimeSpan.FromMilliseconds(listaPlot[j].LapTime).Minutes,
                    TimeSpan.FromMilliseconds(listaPlot[j].LapTime).Seconds,
                    TimeSpan.FromMilliseconds(listaPlot[j].LapTime).Milliseconds);
                    p[j].XValue = convcolTime.ToOADate();
                    p[j].YValues[0]  = convLapTime.ToOADate();
                    if (listaPlot[j].LapTime < BestTimeAssoluto)
                        BestTimeAssoluto = listaPlot[j].LapTime;
                }
                else
                    p.RemoveAt(j);

            }
        }
        private void HideCarsList_Click(object sender, EventArgs e)
        {
            // Each click toggles whether the side panel of splitContainer1 is collapsed.
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }
        private void statusStrip1_Click(object sender, EventArgs e)
        {
            BringToFront();
        }
        private void GraphForm_Move(object sender, EventArgs e)
        {
            // Once the form has finished opening, a move marks the parent page as changed by
            // appending "*" to its title, and only once, because a title that already contains "*"
            // is left alone.
            if (!opening)
            {
                string oldText = parentPage.Text;
                if (!parentPage.Text.Contains("*"))
                {
                    parentPage.Text = oldText + "*";
                }
            }
        }
        private void GraphForm_ResizeBegin(object sender, EventArgs e)
        {

        }
        private void GraphForm_ResizeEnd(object sender, EventArgs e)
        {
            // A finished resize marks the parent page title with "*" under the same rule as a
            // move.
            if (!opening)
            {
                string oldText = parentPage.Text;
                if (!parentPage.Text.Contains("*"))
                {
                    parentPage.Text = oldText + "*";
                }
            }
        }
        private void GraphForm_Resize(object sender, EventArgs e)
        {
        }
		#endregion
        /// <summary>
        /// On the gap form, dragging the first annotation moves the border between the two stacked
        /// chart areas. The drag distance is added to the height of the upper area and taken from
        /// the lower one, and the lower area is placed at the upper area's new bottom, so their
        /// total height stays the same. Example: Y going from 50 to 55 gives delta 5, so heights of
        /// 45 and 50 become 50 and 45.
        /// </summary>
        private void chart1_AnnotationPositionChanged(object sender, EventArgs e)
        {
            if (this.Name.Equals("GapAnalisys"))
            {
                var yPos = chart1.Annotations[0].Y;
                var delta = Convert.ToSingle(yPos - _lastAnnotationYPosition);
                // Automatic layout is switched off for both areas, or the chart would compute
                // positions itself instead of using the heights set here.
                chart1.ChartAreas[0].Position.Auto = false;
                chart1.ChartAreas[1].Position.Auto = false;
                chart1.ChartAreas[0].Position.Height += delta;
                chart1.ChartAreas[1].Position.Height -= delta;
                chart1.ChartAreas[1].Position.Y = chart1.ChartAreas[0].Position.Bottom;
                // The new Y is stored so the next drag is measured from this position.
                _lastAnnotationYPosition = yPos;
            }
        }

        private void chart1_SelectionRangeChanged(object sender, CursorEventArgs e)
        {
        }
    }
}
