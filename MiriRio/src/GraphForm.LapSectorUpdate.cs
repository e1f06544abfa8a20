/*
 * Keeps a GraphForm's charts in step with the race data. Update takes each new LapList and SetUp
 * and then does one of two things: on refresh it rebuilds every series from scratch, otherwise it
 * patches the chart in place (changed colours and names, lap points appended or resynced, gap and
 * prediction traces replotted). It then redraws the yellow-flag bands. UpdateSectors rebuilds
 * sector, speed or histogram traces for cars or drivers, chosen by Mode, DriversAn and
 * ActiveSector, and TrovaMassimoPlot fits the Y axis to the enabled series. The time-window menu
 * items only set GraphXScale and hand it to panPrinc.updateScale through Invoke. Series names
 * encode their role: the first space-separated token is the car number, a '*' marks a compare
 * trace, and names ending in '§' or '@' are companion series read together with their base trace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        // Trova il max tra tutte le serie del plot e setta come valore massimo dell'asse delle Y.
        private void TrovaMassimoPlot()
        {
            //data: 2012,11,20; ora: 23;59;59;999
            DateTime bestTime = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Hours,
                                       TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Minutes,
                                       TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Seconds,
                                       TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Milliseconds);
            //data: 2012,11,20; ora: 00;00;00;00
            DateTime worstTime = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours,
                                       TimeSpan.FromMilliseconds(0).Minutes,
                                       TimeSpan.FromMilliseconds(0).Seconds,
                                       TimeSpan.FromMilliseconds(0).Milliseconds);
            // ActiveSector at or past Commons.NumSectors is the speed view (UpdateSectors plots
            // maximum speeds there), so Y values are plain numbers; below it Y values are times
            // held as OLE Automation dates, handled in the else branch.
            if (ActiveSector >= Commons.NumSectors)
            {
                // Start values: max 0 means a chart whose enabled series never rise above 0 ends
                // with Maximum 5, and min 1000 means a series minimum of 1000 or more never
                // replaces it.
                double max = 0;
                double min = 1000.00;
                // Cicla tutti i plot per trovare il Massimo assoluto
                foreach (Series plot in chart1.Series)
                {
                    // Empty or disabled series are skipped, so hidden traces do not stretch the
                    // axis.
                    if (plot.Points.Count > 0 && plot.Enabled)
                    {
                        // Both searches compare the first Y value of each point, and only
                        // YValues[0] is read back.
                        double localMax = plot.Points.FindMaxByValue().YValues[0];
                        double localMin = plot.Points.FindMinByValue().YValues[0];

                        // Example: series maxima 310 and 325 give Maximum 330; a series whose
                        // lowest point is 0 fails the 50 test and leaves min unchanged.
                        if (localMax > max)
                            max = localMax;

                        //localmin>50.0 evita i punti fittizzi del grafico delle navette
                        if ((localMin < min) && (localMin > 50.00))
                            min = localMin;
                    }
                }
                // Setta il valore trovato
                chart1.ChartAreas[0].AxisY.Maximum = max + 5;
                // If no enabled series has a usable minimum, min stays above max and the chart
                // picks the minimum automatically. The 5-unit margin keeps the extreme markers off
                // the plot border.
                chart1.ChartAreas[0].AxisY.Minimum = min > max ? double.NaN : min - 5;



            }
            else
            {
                //Vado a prendere il massimo delle tracce sommando pitStop e safetycar
                foreach (Series plot in chart1.Series)
                {
                    // Only base traces are measured; their '§' and '@' companions are read by name
                    // inside the loop and stacked on top.
                    if (!plot.Name.EndsWith("§") && !plot.Name.EndsWith("@"))
                    {
                        if (plot.Points.Count > 0 && plot.Enabled)
                        {
                            // For a time series this is the slowest value of the trace as an OA
                            // date.
                            double max = plot.Points.FindMaxByValue().YValues[0];
                            string nome = "";
                            nome = plot.Name;
                            double piMax = 0;
                            // The '§' series is fetched through the indexer, so it is expected to
                            // exist whenever its base series has points; the '@' series is
                            // optional and looked up with FindByName first.
                            piMax = chart1.Series[nome + "§"].Points.FindMaxByValue().YValues[0];
                            double scMax = 0;
                            // When no '@' series exists scMax stays 0, which converts to midnight
                            // and so adds nothing to newTime.
                            Series scPlot = chart1.Series.FindByName(nome + "@");
                            if (scPlot != null)
                                scMax = chart1.Series[nome + "@"].Points.FindMaxByValue().YValues[0];

                            //verifico settori di box e SafetyCar
                            //trasformo i valori dall'asse y in date
                            DateTime pitTime = DateTime.FromOADate(piMax);
                            DateTime scTime = DateTime.FromOADate(scMax);
                            // raceTime can only lower bestTime and newTime can only raise
                            // worstTime, so the lower bound is the smallest of the base-series
                            // maxima and the upper bound includes the stacked pit and safety-car
                            // time. Both start at the opposite end of the fixed date, so the first
                            // measured series replaces them.
                            DateTime raceTime = DateTime.FromOADate(max);
                            // Only the minute, second and millisecond parts of the pit and
                            // safety-car maxima are added; hours are dropped. Example: a slowest
                            // lap of 1:32.500 with a pit maximum of 0:25.000 and a safety-car
                            // maximum of 0:10.000 gives newTime 2:07.500.
                            DateTime newTime = DateTime.FromOADate(max).AddMilliseconds((pitTime.Minute * 60 * 1000) + (pitTime.Second * 1000) + pitTime.Millisecond + (scTime.Minute * 60 * 1000) + (scTime.Second * 1000) + scTime.Millisecond);
                            // verifico se il tempo trovato è minore
                            if (raceTime < bestTime)
                                bestTime = raceTime;
                            // verifico se il tempo trovato è maggiore
                            if (newTime > worstTime)
                                worstTime = newTime;

                        }
                    }
                }
                // One second of padding on each side keeps the extreme points off the plot border;
                // a worst of 2:07.500 becomes a Maximum of 2:08.500 on the same date.
                worstTime = worstTime.AddSeconds(1);
                bestTime = bestTime.AddSeconds(-1);
                // Setto il valore trovato
                chart1.ChartAreas[0].AxisY.Maximum = worstTime.ToOADate();
                // ToOADate turns the padded times back into the numeric scale the points are
                // plotted on.
                chart1.ChartAreas[0].AxisY.Minimum = bestTime.ToOADate();
            }
        }

        /// <summary>
        /// GraphXScale is the time-window code: 0 for the whole race here, and 12, 6, 2 and 1 in
        /// the six-hour, three-hour, one-hour and thirty-minute handlers below. Update later passes
        /// the same code to SettaXMax.
        /// </summary>
        private void wholeRaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dato l'ordine dei giri è: tutta la gara, ultime 6 ore, ultime 3, ultima ora, ultimi 30 minuti;
            GraphXScale = 0;
            // Control.Invoke runs the panPrinc.updateScale delegate synchronously on panPrinc's UI
            // thread, passing the parent page, this form and both scales.
            panPrinc.Invoke(panPrinc.updateScale, this.parentPage, this, GraphXScale, GraphYScale);
        }

        private void last6HoursToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The six-hour window uses code 12, twice its hours, like the three-hour (6) and
            // one-hour (2) handlers.
            GraphXScale = 12;
            panPrinc.Invoke(panPrinc.updateScale, this.parentPage, this, GraphXScale, GraphYScale);
        }

        private void last3HoursToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same path as the other window handlers, with code 6.
            GraphXScale = 6;
            panPrinc.Invoke(panPrinc.updateScale, this.parentPage, this, GraphXScale, GraphYScale);
        }

        private void lastHourToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same path as the other window handlers, with code 2.
            GraphXScale = 2;
            panPrinc.Invoke(panPrinc.updateScale, this.parentPage, this, GraphXScale, GraphYScale);
        }

        private void last30MinutesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shortest window uses code 1.
            GraphXScale = 1;
            panPrinc.Invoke(panPrinc.updateScale, this.parentPage, this, GraphXScale, GraphYScale);
        }

        /// <summary>
        /// Rebuilds the traces of every selected car or driver in three stages. It collects the
        /// trace names, deletes their old series from both plotSeries and chart1, then replots each
        /// one. The Plotta method is chosen by Mode (0 plain, 2 histogram, any other value the
        /// ordered variants) and by whether ActiveSector names a sector or the speed slot.
        /// </summary>
        private void UpdateSectors(int sect)
        {
            // Each entry starts with the car number; in driver mode a second token holds the
            // driver, and a '*' marks a compare trace.
            List<string> TracceSel = new List<string>();

            //Leggo prima le tracce correnti anziche quelle che ho settato a visible.
            //nel caso in cui per avere il grafico della pioggia carico un srx, la lista non contiene tutte le macchine
            //e quindi devo usare quelle settate nel chart1
            if (chart1.Series.Count > 0)
            {
                foreach (Series plot in chart1.Series)
                {
                    // '§' and '@' companions are not listed on their own; they are handled through
                    // their base trace.
                    if (!plot.Name.EndsWith("§") && !plot.Name.EndsWith("@"))
                        TracceSel.Add(plot.Name);
                }
            }
            else
            {
                foreach (short z in TracciaSelezionataNum)
                {
                    // Without chart series each name is just the car number as text, so the Split
                    // below yields a single token.
                    TracceSel.Add(z.ToString());
                }
            }
            // Reset so that AggiornaBestSpeedAssoluto, called after each speed histogram, rebuilds
            // the absolute best speed from zero.
            BestSpeedAssoluto = 0;
            // DriversAn 0 plots per car; any other value plots per driver and allows only sector
            // views.
            if (DriversAn == 0)
            {
                // Without a setup, car mode neither removes nor replots anything.
                if (setup != null)
                {
                    foreach (string i in TracceSel)
                    {
                        //Elimino la curva col nome relativo.
                        {
                            string nomePlot = i;
                            // The same Series object sits in plotSeries and chart1.Series, so it
                            // is removed from both to keep them in step.
                            Series tempPlot = plotSeries.Find(
                                delegate(Series o)
                                {
                                    return o.Name == nomePlot;
                                }
                            );

                            if (tempPlot != null)
                            {
                                plotSeries.Remove(tempPlot);
                                chart1.Series.Remove(tempPlot);
                            }
                            // In histogram mode each trace has a '§' companion, which is removed
                            // together with it.
                            if (Mode == 2)
                            {
                                nomePlot = i + "§";
                                tempPlot = plotSeries.Find(
                                    delegate(Series o)
                                    {
                                        return o.Name == nomePlot;
                                    }
                                );
                                if (tempPlot != null)
                                {
                                    plotSeries.Remove(tempPlot);
                                    chart1.Series.Remove(tempPlot);
                                }

                            }
                        }
                    }
                    foreach (string s in TracceSel)
                    {
                        bool compare = false;
                        List<Lap> giriScelti = new List<Lap>();
                        string[] nomeVettura = s.Split(' ');
                        // Convert.ToInt16 throws FormatException when the first token is not a
                        // number, so every trace name has to start with its car number, e.g. "7
                        // ABC*" gives 7.
                        short numeroMacchina = Convert.ToInt16(nomeVettura[0]);
                        SetUp setupScelto;
                        // A '*' anywhere in the name makes this a compare trace. Its laps are
                        // reloaded from the file under .\Live, relative to the current directory,
                        // with setupCompare instead of being taken from the live LapList.
                        if (s.Contains("*"))
                        {
                            compare = true;
                            setupScelto = setupCompare;
                            giriScelti = giri.Open(@".\Live\LapStructComp.lmc", setupCompare, numeroMacchina);
                        }
                        else
                        {
                            setupScelto = setup;
                            giriScelti = giri.ListaGiriMacchina(numeroMacchina);
                        }
                        // Mode 2 draws histograms; Mode 0 uses the plain Plotta methods and any
                        // other Mode value the Ordinati/Ordinate variants.
                        if (Mode != 2)
                        {
                            if (Mode == 0)
                            {
                                // An ActiveSector below Commons.NumSectors selects a sector; any
                                // value at or past it selects the top-speed view.
                                if (ActiveSector < Commons.NumSectors)
                                {
                                    //sector analisys
                                    PlottaSettori(numeroMacchina, ActiveSector, giriScelti, setupScelto, compare);
                                }
                                else
                                {
                                    //speed analisys
                                    PlottaMaxSpeed(numeroMacchina, giriScelti, setupScelto, compare);
                                }
                            }
                            else
                            {
                                if (ActiveSector < Commons.NumSectors)
                                {
                                    PlottaSettoriOrdinati(numeroMacchina, ActiveSector, giriScelti, setupScelto, compare);
                                }
                                else
                                {
                                    PlottaMaxSpeedOrdinate(numeroMacchina, giriScelti, setupScelto, compare);
                                }

                            }
                        }
                        else
                        {
                            if (ActiveSector < Commons.NumSectors)
                            {
                                // Histograms look the car up in the live setup, even for compare
                                // traces; a car missing from it is skipped and gets no histogram.
                                SetupElement tracciaSelTemp = setup.FindByNumberList(numeroMacchina);
                                if (tracciaSelTemp != null)
                                {
                                    PlottaIstogrammaBestSector(numeroMacchina, tracciaSelTemp.Nome, ActiveSector, giriScelti, setupScelto, compare, RaceCond);
                                }
                            }
                            else
                            {
                                SetupElement tracciaSelTemp = setup.FindByNumberList(numeroMacchina);
                                if (tracciaSelTemp != null)
                                {
                                    PlottaIstogrammaSpeed(numeroMacchina, giriScelti, setupScelto, compare, RaceCond);
                                    // Called after each speed histogram, so the absolute best
                                    // speed covers every car plotted so far.
                                    AggiornaBestSpeedAssoluto();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Driver mode needs a loaded LapList; with none, no series is removed or plotted.
                if (giri != null)
                {
                    giri.ListaPiloti();

                    // Only sector views are supported for drivers; with the speed slot active,
                    // just the warning at the end of this branch is shown.
                    if (ActiveSector < Commons.NumSectors)
                    {
                        //Elimino tutte le curve selezionate
                        foreach (string s in TracceSel)
                        {
                            Series tempPlot = plotSeries.Find(
                                delegate(Series o)
                                {
                                    return o.Name == s;
                                }
                            );

                            if (tempPlot != null)
                            {
                                plotSeries.Remove(tempPlot);
                                chart1.Series.Remove(tempPlot);
                            }

                            // Histogram '§' companions are removed along with their base trace, as
                            // in car mode.
                            if (Mode == 2)
                            {
                                string record = s + "§";
                                tempPlot = plotSeries.Find(
                                    delegate(Series o)
                                    {
                                        return o.Name == record;
                                    }
                                );
                                if (tempPlot != null)
                                {
                                    plotSeries.Remove(tempPlot);
                                    chart1.Series.Remove(tempPlot);
                                }


                            }


                        }
                        foreach (string s in TracceSel)
                        {
                            bool compare = false;
                            List<Lap> giriScelti = new List<Lap>();
                            string[] nomeVettura = s.Split(' ');
                            short numeroMacchina = Convert.ToInt16(nomeVettura[0]);
                            // In driver mode, the name must contain a second space-separated token
                            // for the driver. A name without it is skipped.
                            if (nomeVettura.Length < 2)
                                continue;
                            string nomePilota = nomeVettura[1];
                            SetUp setupScelto;
                            if (s.Contains("*"))
                            {
                                compare = true;
                                setupScelto = setupCompare;
                                // For a compare trace the last character of the driver token is
                                // dropped, which relies on the '*' ending that token.
                                nomePilota = nomePilota.Substring(0, nomePilota.Length - 1);
                                giriScelti = giri.Open(@".\Live\LapStructComp.lmc", setupCompare, numeroMacchina);
                            }
                            else
                            {
                                setupScelto = setup;
                                giriScelti = giri.ListaGiriMacchina(numeroMacchina);
                            }
                            // Same Mode dispatch as car mode, using the Piloti variants that also
                            // take the driver name.
                            if (Mode != 2)
                            {
                                //sector analisys
                                if (Mode == 0)
                                {
                                    if (ActiveSector < Commons.NumSectors)
                                    {
                                        PlottaSettoriPiloti(numeroMacchina, nomePilota, ActiveSector, giriScelti, setupScelto, compare);
                                    }
                                    else
                                    {
                                        //speed analisys non abilitata su drivers
                                        MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                                    }
                                }
                                else
                                {
                                    if (ActiveSector < Commons.NumSectors)
                                    {
                                        PlottaSettoriOrdinatiPiloti(numeroMacchina, nomePilota, ActiveSector, giriScelti, setupScelto, compare);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                                    }

                                }
                            }
                            else
                            {
                                if (ActiveSector < Commons.NumSectors)
                                {
                                    PlottaIstogrammaBestSectorPiloti(numeroMacchina, nomePilota, ActiveSector, giriScelti, setupScelto, compare, RaceCond);
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                    }
                }
            }
            // Only line plots, not histograms, get the pit-stop and safety-car hiding re-applied
            // to their new series.
            if (Mode != 2)
            {
                // SaveEnabled stays false while the controls are reset and the hide buttons are
                // clicked in code, and returns to true at the end.
                SaveEnabled = false;
                if (DriversAn == 0)
                {
                    // Both toggles are forced unchecked first, so the PerformClick calls below
                    // start from a known state when re-applying the stored HideOutLaps and
                    // HideSafetyCar choices.
                    HidePitStops.Checked = false;
                    HideSC.Checked = false;
                }

                // SettaControlli runs between the reset and the re-clicks, while both toggles are
                // unchecked.
                SettaControlli();

                if (DriversAn == 0)
                {
                    if (HideOutLaps)
                        HidePitStops.PerformClick();
                    if (HideSafetyCar)
                        HideSC.PerformClick();
                }
                SaveEnabled = true;
            }
        }

        /// <summary>
        /// Entry point for new race data. It stores set and g as the current setup and laps,
        /// keeping the previous LapList to compare against. It then either rebuilds everything
        /// (refresh) or updates in place, and last redraws the yellow-flag bands.
        /// </summary>
        public void Update(LapList g, SetUp set, bool refresh, bool refreshListaVetture)
        {
            setup = set;
            // Once giri is replaced, giriPrecedenti is the only reference to the previous laps;
            // the incremental lap update compares lap counts against it.
            LapList giriPrecedenti = giri;
            giri = g;

            // In live mode the trend controls and toolStripDropDownButton4 are disabled on every
            // call.
            if (panPrinc.Live)
            {
                hideTrends.Enabled = false;
                resetEmpties.Enabled = false;
                loadTrendFile.Enabled = false;
                toolStripDropDownButton4.Enabled = false;
            }
            // Mode 1 always takes the full rebuild path whatever the caller passed, so ordered
            // plots are never patched point by point.
            if (Mode == 1)
                refresh = true;

            if (refresh)
            {
                //Entro in caso di: avvenuto un cambio scale, un orario.
                List<short> newTracciaSelezionataNum = new List<short>();
                foreach (short s in TracciaSelezionataNum)
                {
                    if ((setup.Numero.Contains(s)))
                    {
                        newTracciaSelezionataNum.Add(s);
                    }
                }
                //Elimino solo il contenuto delle serie e quindi dati di gap
                    plotSeries.Clear();
                    // Clearing both lists and chart1.Series together drops every trace, '§' and
                    // '@' companions included, before the replot.
                    plotSeriesGap.Clear();
                    chart1.Series.Clear();
                // Cambiato LMS 2010, istanzio la lista all'atto del refresh, così ho la certezza di non aver file aperti
                    VecchiaListaTemp = new List<Lap>[Commons.MAXCARNUM];
                    // Annotation lists are emptied in place; null entries in plotAnnotations are
                    // skipped.
                    foreach (List<RectangleAnnotation> annotations in plotAnnotations)
                    {
                        if (annotations != null)
                            annotations.Clear();
                    }
                    // Commons.MSPERDAY is the starting best lap time, so the first real lap below
                    // it replaces it.
                    if (this.Name.Equals("LapAnalisys"))
                        BestTimeAssoluto = Commons.MSPERDAY;

                    if (this.Name.Contains("SectorsAnalisys"))
                    {
                        // The array has one slot more than there are sectors, and the loop fills
                        // only the first Commons.NumSectors slots with MSPERDAY; with three
                        // sectors, slots 0 to 2 are set and slot 3 stays 0.
                        BestSectorAssoluto = new int[Commons.NumSectors + 1];
                        for (int i = 0; i < Commons.NumSectors; i++)
                        {
                            if (i < BestSectorAssoluto.Length)
                                BestSectorAssoluto[i] = Commons.MSPERDAY;
                        }
                    }

                    // The race-prediction view starts again with no custom Y labels and a trace
                    // counter of zero.
                    if (this.Name.Equals("RacePrediction"))
                    {
                        chart1.ChartAreas[0].AxisY.CustomLabels.Clear();
                        numTracceSel = 0;
                    }


                    // The list shown to the user is rebuilt from the cars in setup or from the
                    // drivers, depending on DriversAn; refreshListaVetture is passed only to the
                    // car list.
                    if (DriversAn == 0)
                        AggiornaListaVetture(refreshListaVetture, setup);
                    else
                        AggiornaListaPiloti();
                    // Cambiato LMS 2010, formatto l'etichetta in base ai decimali impostati (se presenti)
                    if (this.Name.Contains("Sectors") && ActiveSector < Commons.NumSectors)
                    {
                        SettaFormatoLabel();
                    }
                    // Absolute bests are recomputed after the lists are rebuilt. LapAnalisys skips
                    // this in histogram mode, and only a form named exactly SectorsAnalisys
                    // recomputes sector bests, while the reset above matched with Contains.
                    if (this.Name.Equals("LapAnalisys"))
                    {
                        if (Mode != 2)
                        {
                            AggiornaBestLapTimeAssoluto();
                        }
                    }
                    else
                    {
                        if (this.Name.Equals("SectorsAnalisys"))
                        {
                            AggiornaBestSectorAssoluto(ActiveSector);
                        }
                    }

                // Line views of the other forms get their axes and hide toggles reset in order: X
                // window (skipped in Mode 1), then Y scale, then the stored hide choices
                // re-applied by click.
                if (!this.Name.Equals("RacePrediction") && !this.Name.Equals("PositionAnalisys") && Mode != 2)
                {
                    SaveEnabled = false;
                    //In caso di refresh i checkstate devono essere resettati
                    HidePitStops.Checked = false;
                    HideSC.Checked = false;
                    if (Mode != 1)
                        SettaXMax(GraphXScale);
                    //Setto la giusta scala
                    SettaMax(GraphYScale);
                    if (HideOutLaps)
                        HidePitStops.PerformClick();
                    if (HideSafetyCar)
                        HideSC.PerformClick();
                    SaveEnabled = true;
                }
            }
            else
            {
                // Colore e nome della vettura sono gestibili con un cambio di set pre-esistente a quello corrente
                int ii = 0;
                // Colour and name are compared by position, setupList[ii] against
                // vecchioSetup.Colore[ii] and Nome[ii]. Both setups must therefore list cars in
                // the same order, and vecchioSetup must have at least as many entries.
                if (set != null)
                {
                    if (vecchioSetup != null)
                    {
                        foreach (SetupElement q in set.setupList)
                        {
                            if (q.Colore != vecchioSetup.Colore[ii])
                            {
                                AggiornaColoreTraccia(ii, q.Colore);
                            }
                            if (q.Nome != vecchioSetup.Nome[ii])
                            {
                                AggiornaNomeTraccia(ii, q.Nome, vecchioSetup.Nome[ii]);
                            }
                            ii++;
                        }
                    }
                }
                // Stored after the comparison, so the next call compares against this setup; on a
                // first call with no previous setup nothing is compared.
                vecchioSetup = set;
                // Forms whose name contains SectorsAnalisys get no in-place update on this path;
                // only gap, race-prediction and the form named exactly LapAnalisys are replotted.
                if (!this.Name.Contains("SectorsAnalisys"))
                {
                    if (this.Name.Contains("GapAnalisys"))
                    {
                        //Lancio PlottaGap su tutte le macchine
                        foreach (short sTemp in TracciaSelezionataNum)
                        {
                            // Gap traces are redrawn for every selected car on each update,
                            // without comparing against the old data.
                            PlottaGap(sTemp);
                        }
                    }
                    else
                    {
                        if (this.Name.Contains("RacePrediction"))
                        {
                            //Lancio PlottaRacePrediction su tutte le macchine
                            foreach (short sTemp in TracciaSelezionataNum)
                            {
                                // Cars no longer present in the setup are skipped.
                                SetupElement tracciaSelTemp = setup.FindByNumberList(sTemp);
                                if (tracciaSelTemp != null)
                                {
                                    PlottaRacePredictionVelocizzato(sTemp);
                                }
                            }
                        }
                        else
                        {
                            if ((this.Name.Equals("LapAnalisys")))
                            {
                                //gestione incrementale della lista giri
                                //controllo se ci sono nuovi giri e nel caso plotto solo i nuovi input
                                //è di vitale importanza il parametro refresh, se true vuol dire che la 
                                //lista generale del piloti/macchine è variata per cui non posso effettuare 
                                //l' update diretto perchè i dati delle serie potrebbero non corrispondere
                                LapList newGiri = giriPrecedenti;
                                giri = g;
                                setup = set;
                                // newGiri is the previous LapList (giriPrecedenti). With series
                                // already on the chart only the difference is drawn; an empty
                                // chart falls through to a full PlottaTracce per car.
                                if (chart1.Series.Count > 0)
                                {
                                    foreach (short sTemp in TracciaSelezionataNum)
                                    {
                                        int start = 0;
                                        SetupElement tracciaSelTemp = setup.FindByNumberList(sTemp);
                                        if (tracciaSelTemp != null)
                                        {
                                            // Series are keyed by car number, a space and the
                                            // setup name, e.g. "7 ABC", the same form as the names
                                            // UpdateSectors collects.
                                            string name = sTemp + " " + tracciaSelTemp.Nome;
                                            if (newGiri != null)
                                            {
                                                // The lap count per car picks the path: more laps
                                                // than before are appended, fewer are resynced with
                                                // UpdateSeriesPoints, and an equal count changes
                                                // nothing.
                                                int oldCount = newGiri.ListaGiriMacchina(sTemp).Count;
                                                int newCount = giri.ListaGiriMacchina(sTemp).Count;

                                                if (oldCount < newCount)
                                                {
                                                    List<Lap> tempGiri = new List<Lap>();
                                                    // With no earlier laps only the first lap is taken;
                                                    // because j starts at 0 it adds no point in this
                                                    // update.
                                                    if (oldCount == 0) 
                                                    {
                                                        start = 0;
                                                        tempGiri.Add(giri.ListaGiriMacchina(sTemp).ElementAt(0));
                                                    }
                                                    else
                                                    {
                                                        // Appending starts one lap before the new ones, so
                                                        // each new lap can check the pit flag of the lap
                                                        // before it. Example: oldCount 10 and newCount 12
                                                        // take laps 9, 10 and 11, and points are added for
                                                        // laps 10 and 11.
                                                        start = oldCount - 1;
                                                        for (int i = start; i < newCount; i++)
                                                        {
                                                            tempGiri.Add(giri.ListaGiriMacchina(sTemp).ElementAt(i));
                                                        }
                                                    }
                                                    int j = 0;
                                                    foreach (Lap l in tempGiri)
                                                    {
                                                        // The first lap in tempGiri serves only as context,
                                                        // and laps without a positive LapTime add no point.
                                                        if ((j > 0) && (l.LapTime > 0))
                                                        {
                                                            // X is ToDFL as a time of day on the fixed date, in
                                                            // whole seconds; Y is LapTime on the same date with
                                                            // milliseconds, the date TrovaMassimoPlot also uses.
                                                            // Example: LapTime 92500 gives 00:01:32.500.
                                                            // TimeSpan components drop whole days.
                                                            DateTime pitTime = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(l.ToDFL).Hours,
                                                                TimeSpan.FromMilliseconds(l.ToDFL).Minutes,
                                                                TimeSpan.FromMilliseconds(l.ToDFL).Seconds);
                                                            DateTime worstTime = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(l.LapTime).Hours,
                                                                       TimeSpan.FromMilliseconds(l.LapTime).Minutes,
                                                                       TimeSpan.FromMilliseconds(l.LapTime).Seconds,
                                                                       TimeSpan.FromMilliseconds(l.LapTime).Milliseconds);
                                                            // Bit 1 in the previous lap's Flag puts this lap in
                                                            // the pit-stop group, and bit 2 in its own Flag puts
                                                            // it in the safety-car group. A lap hidden by the
                                                            // matching toggle is still added, but as an empty
                                                            // point drawn with EmptyPointStyle.
                                                            if ((tempGiri.ElementAt(j - 1).Flag & 1) == 1)
                                                            {
                                                                chart1.Series[name].Points.AddXY(pitTime, worstTime);
                                                                if (HidePitStops.Checked)
                                                                {
                                                                    chart1.Series[name].Points[chart1.Series[name].Points.Count - 1].IsEmpty = true;
                                                                }
                                                                else
                                                                {
                                                                    chart1.Series[name].Points[chart1.Series[name].Points.Count - 1].IsEmpty = false;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The pit check comes first, so a lap following a
                                                                // pit lap is treated only as a pit lap even if it
                                                                // also carries bit 2.
                                                                if ((tempGiri.ElementAt(j).Flag & 2) == 2)
                                                                {
                                                                    chart1.Series[name].Points.AddXY(pitTime, worstTime);
                                                                    if (HideSC.Checked)
                                                                    {
                                                                        chart1.Series[name].Points[chart1.Series[name].Points.Count - 1].IsEmpty = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        chart1.Series[name].Points[chart1.Series[name].Points.Count - 1].IsEmpty = false;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    chart1.Series[name].Points.AddXY(pitTime, worstTime);
                                                                }
                                                            }
                                                            // The style is set again for every added point, with
                                                            // the same values each time.
                                                            chart1.Series[name].ChartType = SeriesChartType.Line;
                                                            chart1.Series[name].MarkerStyle = MarkerStyle.Circle;
                                                            chart1.Series[name].MarkerSize = 5;
                                                            // MarkerColor copies Color as it stands before the
                                                            // next line sets Color from the setup entry.
                                                            chart1.Series[name].MarkerColor = chart1.Series[name].Color;
                                                            chart1.Series[name].MarkerBorderColor = Color.Black;
                                                            chart1.Series[name].MarkerBorderWidth = 1;
                                                            int Colore = tracciaSelTemp.Colore;
                                                            // Colore packs red, green and blue into its low
                                                            // three bytes, and the alpha is always 255; e.g.
                                                            // 0x00FF8000 gives red 255, green 128, blue 0.
                                                            chart1.Series[name].Color = Color.FromArgb(255, (Colore & 0x00FF0000) >> 16, (Colore & 0x0000FF00) >> 8, (Colore & 0x000000FF));
                                                            // Later EmptyPointStyle assignments replace earlier
                                                            // ones, so the effective style is LightGray, width
                                                            // 1, dotted, with no marker.
                                                            chart1.Series[name].EmptyPointStyle.Color = Color.Gray;
                                                            chart1.Series[name].EmptyPointStyle.BorderWidth = 2;
                                                            chart1.Series[name].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                                                            chart1.Series[name].EmptyPointStyle.MarkerSize = 7;
                                                            chart1.Series[name].EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                                                            chart1.Series[name].EmptyPointStyle.MarkerBorderColor = Color.Black;
                                                            chart1.Series[name].EmptyPointStyle.MarkerColor = Color.LightGray;
                                                            chart1.Series[name].EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                                                            chart1.Series[name].EmptyPointStyle.BorderWidth = 1;
                                                            chart1.Series[name].EmptyPointStyle.Color = Color.LightGray;
                                                            // The absolute best can only go down here; after the
                                                            // loop it sets the Y minimum.
                                                            if (l.LapTime < BestTimeAssoluto)
                                                            {
                                                                BestTimeAssoluto = l.LapTime;
                                                            }
                                                        }
                                                        j++;
                                                    }
                                                }
                                                else
                                                {
                                                    // With fewer laps than before, the whole series is
                                                    // resynced from the new list and its colour is reset
                                                    // from the setup.
                                                    if (newGiri.ListaGiriMacchina(tracciaSelTemp.Numero).Count > g.ListaGiriMacchina(sTemp).Count)
                                                    {
                                                        UpdateSeriesPoints(chart1.Series[name].Points, g.ListaGiriMacchina(sTemp));

                                                        //Reimposto da capo il colore della vettura. 
                                                        //Il colore differente della vettura è impostata solo se nuovi giri sono stati aggiunti in live
                                                        int Colore = tracciaSelTemp.Colore;
                                                        chart1.Series[name].Color = Color.FromArgb(255, (Colore & 0x00FF0000) >> 16, (Colore & 0x0000FF00) >> 8, (Colore & 0x000000FF));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // bestTime is the absolute best lap on the fixed date. It
                                    // becomes the Y minimum, while a Maximum of NaN leaves the top
                                    // to automatic scaling.
                                    DateTime bestTime = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours,
                                                                       TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes,
                                                                       TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds,
                                                                       TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);
                                    chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                                    chart1.ChartAreas[0].AxisY.Minimum = bestTime.ToOADate();
                                    // SettaXMax and SettaMax then apply the current window and
                                    // scale while SaveEnabled is false.
                                    SaveEnabled = false;
                                    //Imposto la visualizzazione in base alle scale di base;
                                    SettaXMax(GraphXScale);
                                    SettaMax(GraphYScale);
                                    SaveEnabled = true;
                                }
                                else
                                {
                                    //Mostro tutti i piloti
                                    foreach (short sTemp in TracciaSelezionataNum)
                                    {
                                        // With no series yet, every selected car is plotted in
                                        // full from the current laps.
                                        PlottaTracce(sTemp, giri.ListaGiriMacchina(sTemp), setup, false);
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // Plotto le fasce dei periodi di bandiera gialla
            if ((!this.Name.Contains("PositionAnalisys")))
            {
                // Yellow-flag bands are cleared and redrawn on every update for all forms except
                // position analysis; the gap form also clears the bands of its second chart area.
                int j = 0;
                chart1.ChartAreas[0].AxisX.StripLines.Clear();
                if (this.Name.Contains("GapAnalisys"))
                {
                    chart1.ChartAreas[1].AxisX.StripLines.Clear();
                }
                foreach (DateTime tempOraOn in Commons.OraBandieraGiallaOn)
                {
                    // On and off times are paired by index; an on time with no matching off time
                    // gets an off time equal to itself.
                    DateTime tempOraOff = tempOraOn;
                    if (j < Commons.OraBandieraGiallaOff.Count)
                    {
                        tempOraOff = Commons.OraBandieraGiallaOff.ElementAt(j);
                    }
                    AggiungiSafetyCar(tempOraOn, tempOraOff);
                    j++;
                }
            }
        }
    }
}
