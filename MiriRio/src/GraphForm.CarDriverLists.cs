/*
 * Rebuilds the chart series and the car or driver selection grid of a graph form. The current
 * selection is read from the chart itself: series whose names do not end in "§" or "@" are taken
 * as "number name" strings. A "*" in a name marks comparison data, whose laps are loaded from
 * LapStructComp.lmc with setupCompare, while other names use giri and setup. The form's Name
 * chooses the plotting routine and Mode chooses the plot style. Names must be collected before
 * chart1.Series is cleared, because once it is cleared they are gone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Drawing;
using ColorPickerCombo;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        /// <summary>
        /// Re-plots the cars or drivers currently shown after clearing the chart and resetting
        /// cursor and zoom. The grid is not rebuilt here.
        /// </summary>
        private void SortPlots()
        {
            // Holds the "number name" text of each series that will be plotted again, captured
            // before the chart is cleared.
            List<string> NomiVettureSelezionate = new List<string>();

            // RimuoviTracceTrend is called with each series name while plotSeries still lists
            // them, so this must run before plotSeries.Clear().
            foreach (Series s in plotSeries)
            {
                RimuoviTracceTrend(s.Name);
            }

            // Names ending in "§" or "@" are not treated as selections and are not re-plotted by
            // this method.
            foreach (Series s in chart1.Series)
            {
                if (!s.Name.EndsWith("§") && !s.Name.EndsWith("@"))
                    NomiVettureSelezionate.Add(s.Name);
            }

            // Clearing happens only after both loops above have read the old series names.
            plotSeries.Clear();
            chart1.Series.Clear();

            // The cursor and its range selection step in units of 0.5 on a numeric X axis,
            // matching the scroll step set below.
            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
            chart1.ChartAreas[0].CursorX.Interval = 0.5;
            chart1.ChartAreas[0].AxisY.IsMarginVisible = false;
            chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Number;
            chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
            chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            // Setting NaN as minimum and maximum returns the X axis to automatic scaling, so a
            // range fixed by an earlier plot does not stay in force.
            chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
            chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;

            bool compare;
            SetUp tempSetup;
            List<Lap> tempGiri;
            string[] splits;
            short numeroTemp;

            // DriversAn equal to 0 is car mode, where each name starts with a car number; any
            // other value uses the driver branch, but only when giri is not null.
            if (DriversAn == 0)
            {
                foreach (string item in NomiVettureSelezionate)
                {
                    compare = false;
                    tempGiri = new List<Lap>();
                    // For "12 Name", splits[0] is "12". Convert.ToInt16 throws if the first token
                    // is not a number or is outside the short range.
                    splits = item.Split(' ');
                    numeroTemp = Convert.ToInt16(splits[0]);

                    // A "*" anywhere in the name selects comparison data read from the .lmc file
                    // under the Live folder of the working directory, using setupCompare.
                    if (item.Contains("*"))
                    {
                        compare = true;
                        tempSetup = setupCompare;
                        tempGiri = giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, numeroTemp);
                    }
                    else
                    {
                        tempSetup = setup;
                        tempGiri = giri.ListaGiriMacchina(numeroTemp);
                    }

                    // Only the LapAnalisys and SectorsAnalisys forms are re-plotted here; for any
                    // other form Name, the loop plots nothing.
                    if (this.Name.Equals("LapAnalisys"))
                    {
                        // Mode 1 plots lap-ordered traces; any other Mode plots the time-based
                        // variant.
                        if (Mode == 1)
                            PlottaTracceOrdinate(numeroTemp, tempGiri, tempSetup, compare);
                        else
                            PlottaTracce(numeroTemp, tempGiri, tempSetup, compare);
                    }
                    else if (this.Name.Contains("SectorsAnalisys"))
                    {
                        if (Mode == 1)
                        {
                            // An ActiveSector equal to or above Commons.NumSectors selects the
                            // max-speed plot instead of a sector.
                            if (ActiveSector < Commons.NumSectors)
                                PlottaSettoriOrdinati(numeroTemp, ActiveSector, tempGiri, tempSetup, compare);
                            else
                                PlottaMaxSpeedOrdinate(numeroTemp, tempGiri, tempSetup, compare);
                        }
                        else
                        {
                            if (ActiveSector < Commons.NumSectors)
                                PlottaSettori(numeroTemp, ActiveSector, tempGiri, tempSetup, compare);
                            else
                                PlottaMaxSpeed(numeroTemp, tempGiri, tempSetup, compare);
                        }
                    }
                }
            }
            else if (giri != null)
            {
                foreach (string item in NomiVettureSelezionate)
                {
                    splits = item.Split(' ');
                    // The driver name is every token after the number, joined with single spaces.
                    // For "7 Mario Rossi*", splits is ["7","Mario","Rossi*"] and nomePilota
                    // becomes "Mario Rossi*". A name with no space has no splits[1], so indexing
                    // it throws.
                    string nomePilota = splits[1];
                    for (int i = 2; i < splits.Length; i++)
                        nomePilota = nomePilota + " " + splits[i];

                    numeroTemp = Convert.ToInt16(splits[0]);
                    compare = false;
                    tempGiri = new List<Lap>();

                    if (item.Contains("*"))
                    {
                        compare = true;
                        tempSetup = setupCompare;
                        // This drops the last character, which is the "*" only when it ends the
                        // name. "Mario Rossi*" becomes "Mario Rossi".
                        nomePilota = nomePilota.Substring(0, nomePilota.Length - 1);
                        tempGiri = giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, numeroTemp);
                    }
                    else
                    {
                        tempSetup = setup;
                        tempGiri = giri.ListaGiriMacchina(numeroTemp);
                    }

                    if (this.Name.Equals("LapAnalisys"))
                    {
                        if (Mode == 1)
                            PlottaTracceOrdinatePiloti(numeroTemp, nomePilota, tempGiri, tempSetup, compare);
                        else
                            PlottaTraccePiloti(numeroTemp, nomePilota, tempGiri, tempSetup, compare);
                    }
                    else if (this.Name.Contains("SectorsAnalisys"))
                    {
                        // In driver mode, sectors are plotted even when ActiveSector is at or
                        // above NumSectors; there is no max-speed branch here.
                        if (Mode == 1)
                            PlottaSettoriOrdinatiPiloti(numeroTemp, nomePilota, ActiveSector, tempGiri, tempSetup, compare);
                        else
                            PlottaSettoriPiloti(numeroTemp, nomePilota, ActiveSector, tempGiri, tempSetup, compare);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the gap reference menu. The fixed "Leader" entry comes first, followed by one
        /// entry per car with Numero &gt; 0, in setupList order. Every entry shares
        /// OnGapVersusClick, so its Name ("Leader" or "number name") is what tells the entries
        /// apart.
        /// </summary>
        public void AggiornaMenuGap()
        {
            // Clearing first keeps a repeated call from duplicating entries.
            menuGapVersus.DropDownItems.Clear();
            // leaderItem is reused for every entry, so after the call it refers to the last item
            // added, not necessarily the Leader entry.
            leaderItem = new ToolStripMenuItem();
            leaderItem.Name = "Leader";
            leaderItem.Text = "Leader";
            leaderItem.Click += new EventHandler(OnGapVersusClick);

            leaderItem.BackColor = Color.Black;
            leaderItem.ForeColor = Color.White;

            menuGapVersus.DropDownItems.Add(leaderItem);

            // With no setup loaded, the menu holds only the Leader entry.
            if (setup != null)
            {
                var nome = "";

                foreach (var elem in setup.setupList)
                {
                    if (elem.Numero > 0)
                    {
                        // For car 7 named "Rossi", Text and Name become "7 Rossi".
                        nome = elem.Numero.ToString() + " " + elem.Nome;

                        leaderItem = new ToolStripMenuItem();
                        leaderItem.Text = nome;
                        leaderItem.Name = nome;
                        leaderItem.Click += new EventHandler(OnGapVersusClick);
                        menuGapVersus.DropDownItems.Add(leaderItem);


                        leaderItem.BackColor = Color.Black;
                        leaderItem.ForeColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds only the car grid from setup, with four columns: color picker, selection
        /// checkbox, number and name. The chart and its series are left untouched.
        /// </summary>
        private void AggiornaSoloListaVetture()
        {

            //Colonna per la picker
            ColorPickerColumn col = new ColorPickerColumn();
            col.Name = "Color";

            // Layout is suspended while columns and rows are replaced, and resumed at the end of
            // the method.
            dataGridView1.SuspendLayout();

            int firstIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
            if (firstIndex < 0)
                firstIndex = 0;

            // Rows are cleared before Columns because the grid is rebuilt from scratch on every
            // call.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();

            //Aggiunta Colonna
            dataGridView1.Columns.Add(col);
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());

            dataGridView1.Columns[0].Width = 10;
            dataGridView1.Columns[1].Width = 20;
            dataGridView1.Columns[2].Width = 30;

            // Fill weights are relative, so the name column gets about twice the share of each of
            // the others.
            dataGridView1.Columns[0].FillWeight = 10.59177F;
            dataGridView1.Columns[1].FillWeight = 10.59177F;
            dataGridView1.Columns[2].FillWeight = 10.76142F;
            dataGridView1.Columns[3].FillWeight = 20.9295F;

            int rowIndex;
            int tempColor;

            if (setup != null)
            {
                foreach (var row in setup.setupList)
                {
                    // Cars with Numero 0 or below are skipped. ClassView -1 lists all classes, 5
                    // lists only classes 0 and 1, and any other value lists only that class. For
                    // example, ClassView 5 with a class-2 car passes the first test but fails the
                    // second; ClassView 3 with a class-3 car passes both.
                    if (row.Numero > 0)
                        if (row.ClasseVettura == ClassView || ClassView == -1 || ClassView==5)
                            if (ClassView != 5 || row.ClasseVettura == 0 || row.ClasseVettura == 1)
                            {
                                rowIndex = dataGridView1.Rows.Add();

                                tempColor = row.Colore;
                                // Colore holds the color packed as 0xRRGGBB; the masks and shifts
                                // pull out each channel and alpha is forced to 255. Example:
                                // 0x00FF8000 gives R 255, G 128, B 0.
                                dataGridView1.Rows[rowIndex].Cells[0].Value = System.Drawing.Color.FromArgb(255, (int)(tempColor & 0x00FF0000) >> 16, (int)(tempColor & 0x0000FF00) >> 8, (int)(tempColor & 0x000000FF));
                                // The checkbox is ticked when the car number appears in
                                // TracciaSelezionataNum.
                                if (TracciaSelezionataNum.FindIndex(o => o == row.Numero) >= 0)
                                    dataGridView1.Rows[rowIndex].Cells[1].Value = true;
                                else
                                    dataGridView1.Rows[rowIndex].Cells[1].Value = false;
                                dataGridView1.Rows[rowIndex].Cells[2].Value = row.Numero.ToString();
                                dataGridView1.Rows[rowIndex].Cells[3].Value = row.Nome.ToString();

                            }
                }
            }

            dataGridView1.ResumeLayout();
        }

        /// <summary>
        /// Lists the cars of setupTemp and re-plots the selection according to the form's Name.
        /// When refresh is true, the grid is rebuilt and every chart series is removed first. The
        /// scroll position of the grid is kept across the rebuild.
        /// </summary>
        private void AggiornaListaVetture(Boolean refresh, SetUp setupTemp)
        {
            #region Local I/O
            // Captured before any rows are cleared; it is restored at the end of the method when
            // still in range.
            int firstIndex = dataGridView1.FirstDisplayedScrollingRowIndex;


            int rowIndex;
            int tempColor;


            List<string> NomiVettureSelezionate = new List<string>();
            // With series on the chart, the selection comes from their names. Otherwise it comes
            // from TracciaSelezionataNum, which yields names that are just the number: "12" splits
            // to ["12"] and carries no "*".
            if (chart1.Series.Count > 0)
            {
                foreach (Series s in chart1.Series)
                {
                    if (!s.Name.EndsWith("§") && !s.Name.EndsWith("@"))
                        NomiVettureSelezionate.Add(s.Name);
                }
            }
            else
            {
                foreach (short item in TracciaSelezionataNum)
                {
                    NomiVettureSelezionate.Add(item.ToString());
                }
            }
            #endregion

            #region Actions
            // When refresh is false, the grid and the chart series stay as they are and only the
            // plotting below runs.
            if (refresh)
            {
                plotSeries.Clear();
                plotSeriesGap.Clear();
                chart1.Series.Clear();

                //Colonna per la picker
                ColorPickerColumn col = new ColorPickerColumn();
                col.Name = "Color";

                // Layout is suspended only on a refresh, while ResumeLayout runs at the end in
                // both cases.
                dataGridView1.SuspendLayout();

                if (firstIndex < 0)
                    firstIndex = 0;

                #region GridView Setting
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                //Aggiunta Colonna
                dataGridView1.Columns.Add(col);
                dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());

                // As relative weights these give 10, 10, 10 and 20 out of 50, so the name column
                // takes the largest share.
                dataGridView1.Columns[0].FillWeight = 10.0f;
                dataGridView1.Columns[1].FillWeight = 10.0f;
                dataGridView1.Columns[2].FillWeight = 10.0f;
                dataGridView1.Columns[3].FillWeight = 20.0f;
                #endregion
            }
            #endregion



            #region Elab
            if (setupTemp != null)
            {
                if (refresh)
                {
                    foreach (var row in setupTemp.setupList)
                    {
                        // Same filter as in AggiornaSoloListaVetture: a positive number, and a
                        // class matching ClassView, with -1 meaning all classes and 5 meaning
                        // classes 0 and 1.
                        if (row.Numero > 0)
                            if (row.ClasseVettura == ClassView || ClassView == -1 || ClassView==5)
                                if (ClassView != 5 || row.ClasseVettura == 0 || row.ClasseVettura == 1)
                                {
                                    rowIndex = dataGridView1.Rows.Add();

                                    tempColor = row.Colore;
                                    // Row colors come from coloreSfondo and coloreTesto, which
                                    // AggiornaSoloListaVetture does not apply.
                                    dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor = coloreSfondo;
                                    dataGridView1.Rows[rowIndex].DefaultCellStyle.ForeColor = coloreTesto;
                                    dataGridView1.Rows[rowIndex].Cells[0].Value = System.Drawing.Color.FromArgb(255, (int)(tempColor & 0x00FF0000) >> 16, (int)(tempColor & 0x0000FF00) >> 8, (int)(tempColor & 0x000000FF));
                                    if (TracciaSelezionataNum.FindIndex(o => o == row.Numero) >= 0)
                                        dataGridView1.Rows[rowIndex].Cells[1].Value = true;
                                    else
                                        dataGridView1.Rows[rowIndex].Cells[1].Value = false;
                                    dataGridView1.Rows[rowIndex].Cells[2].Value = row.Numero.ToString();
                                    dataGridView1.Rows[rowIndex].Cells[3].Value = row.Nome.ToString();

                                }
                    }

                }


                bool compare;
                SetUp tempSetup;
                string[] splits;
                List<Lap> tempGiri;
                short numeroTemp;


                // The sectors form does not loop over the selection here; it resets the extremes
                // and delegates to UpdateSectors and the absolute-best routines.
                if (this.Name.Contains("SectorsAnalisys"))
                {
                   
                    // yMin starts at the time of day MSPERDAY-1 milliseconds after midnight and
                    // yMax at midnight. Together with maxSpeed 0 and minSpeed 1000, these are
                    // inverted extremes that any real value replaces when the routines that follow
                    // keep a running minimum and maximum.
                    yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY-1).Hours, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Minutes, TimeSpan.FromMilliseconds(Commons.MSPERDAY-1).Seconds, TimeSpan.FromMilliseconds(Commons.MSPERDAY-1).Milliseconds);
                    yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
                    maxSpeed = 0.0F;
                    minSpeed = 1000.0F;
                    UpdateSectors(ActiveSector);

                    // Below NumSectors, ActiveSector is a sector index; at or above it, the speed
                    // view is used.
                    if (ActiveSector < Commons.NumSectors)
                    {
                       AggiornaBestSectorAssoluto(ActiveSector);
                    }
                    else
                    {
                        AggiornaBestSpeedAssoluto();
                    }
                }
                else
                {
                    foreach (string item in NomiVettureSelezionate)
                    {

                        compare = false;

                        tempGiri = new List<Lap>();

                        splits = item.Split(' ');

                        numeroTemp = Convert.ToInt16(splits[0]);

                        // Compare selections always load laps from the .lmc file with
                        // setupCompare, whatever setupTemp holds.
                        if (item.Contains("*"))
                        {
                            compare = true;
                            tempSetup = setupCompare;
                            tempGiri = giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, numeroTemp);
                        }
                        else
                        {
                            tempSetup = setup;
                            tempGiri = giri.ListaGiriMacchina(numeroTemp);
                        }

                        if (this.Name.Equals("LapAnalisys"))
                        {
                            // Mode 2 draws a best-lap histogram per car, Mode 0 draws traces
                            // against time of day, and any other Mode draws lap-ordered traces
                            // titled "Laps", or "%" when percentXAxis is set.
                            if (Mode == 2)
                            {
                                chart1.ChartAreas[0].AxisX.Title = "";
                                PlottaIstogrammaBestLapCar(numeroTemp, tempGiri, tempSetup, compare, RaceCond);
                                // TrovaMassimoPlot runs after each car's histogram is added, not
                                // once at the end.
                                this.TrovaMassimoPlot();
                              
                            }
                            else
                            {
                                if (Mode == 0)
                                {

                                    chart1.ChartAreas[0].AxisX.Title = "ToD";
                                    PlottaTracce(numeroTemp, tempGiri, tempSetup, compare);
                                }
                                else
                                {
                                    if (!percentXAxis)
                                        chart1.ChartAreas[0].AxisX.Title = "Laps";
                                    else
                                        chart1.ChartAreas[0].AxisX.Title = "%";
                                    PlottaTracceOrdinate(numeroTemp, tempGiri, tempSetup, compare);
                                }
                            }
                        }
                        else if (this.Name.Equals("OvertakingAnalisys"))
                        {
                            // Selections whose name contains "Trend" are not plotted in the
                            // overtaking view.
                            if (!item.Contains("Trend"))
                            {
                                PlottaOvertaking(numeroTemp, tempGiri, giri, tempSetup, compare);
                            }
                        }
                        else if (this.Name.Equals("RacePrediction"))
                        {
                            // RacePrediction and GapAnalisys receive only the car number; race
                            // prediction also receives setupTemp.
                            PlottaRacePrediction(numeroTemp, setupTemp);
                        }
                        else if (this.Name.Equals("GapAnalisys"))
                        {
                            PlottaGap(numeroTemp);
                        }
                        else if (this.Name.Equals("PositionAnalisys"))
                        {
                            // These axis settings are applied again for every selected car before
                            // its position history is drawn.
                            chart1.ChartAreas[0].AxisX.Minimum = 1;

                            // The Y maximum is the number of cars in the shown class set.
                            // ClassView 5 counts classes 0 and 1, any other value except -1 counts
                            // that class, and -1 counts cars numbered 0 to 99.
                            if (ClassView == 5)
                                chart1.ChartAreas[0].AxisY.Maximum = setupTemp.setupList.Count(o => o.ClasseVettura == 0 || o.ClasseVettura == 1);
                            else if (ClassView != -1)
                                chart1.ChartAreas[0].AxisY.Maximum = setupTemp.setupList.Count(o => o.ClasseVettura == ClassView);
                            else
                                chart1.ChartAreas[0].AxisY.Maximum = setupTemp.setupList.Count(o => o.Numero >= 0 && o.Numero < 100);

                            chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                            chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                            chart1.ChartAreas[0].AxisX.Interval = 10;
                            chart1.ChartAreas[0].AxisY.Interval = 1;
                            chart1.ChartAreas[0].AxisY.Minimum = 1;
                            chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                            chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                            chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                            // The Y axis is reversed so that position 1 is drawn at the top and
                            // higher positions lower down.
                            chart1.ChartAreas[0].AxisY.IsReversed = true;
                            chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;

                            PlottaPositionHistory(numeroTemp);
                        }
                    }
                }
            }

            #region Safety Car, elab row
            // Yellow-flag periods are drawn as strip lines on every form except PositionAnalisys.
            // Old strip lines are cleared first so that repeated calls do not stack them.
            if (!this.Name.Contains("PositionAnalisys"))
            {
                int i = 0;
                chart1.ChartAreas[0].AxisX.StripLines.Clear();

                if (this.Name.Contains("GapAnalisys"))
                {
                    // The gap form has a second chart area, whose strip lines are cleared as well.
                    chart1.ChartAreas[1].AxisX.StripLines.Clear();                        
                }

                foreach (DateTime item in Commons.OraBandieraGiallaOn)
                {
                    // Each entry of OraBandieraGiallaOn is paired by index with
                    // OraBandieraGiallaOff. When there is no matching end yet, the start time is
                    // also passed as the end.
                    DateTime itemOut = item;

                    if (i < Commons.OraBandieraGiallaOff.Count)
                        itemOut = Commons.OraBandieraGiallaOff.ElementAt(i);

                    AggiungiSafetyCar(item, itemOut);
                    i++;
                }                    
                
            }

            // The saved scroll row is restored only while it still indexes an existing row; on a
            // refresh, firstIndex has already been raised to 0 when it was negative.
            if (dataGridView1.Rows.Count > 0)
                if (firstIndex >= 0)
                    if (firstIndex < dataGridView1.Rows.Count)
                        dataGridView1.FirstDisplayedScrollingRowIndex = firstIndex;
            dataGridView1.ResumeLayout();

            #endregion
            #endregion
        }

        /// <summary>
        /// Rebuilds the driver grid (checkbox, number, name) from giri.ListaPiloti and plots each
        /// selected driver while its row is added. Comparison entries are plotted afterwards. The
        /// chart is always cleared first, so only drivers matched here, plus the comparison
        /// entries, end up plotted.
        /// </summary>
        private void AggiornaListaPiloti()
        {
            #region Variable Declaration
            List<String> NomiVettureSelezionate = new List<string>();
            if (chart1.Series.Count > 0)
            {
                foreach (System.Windows.Forms.DataVisualization.Charting.Series s in chart1.Series)
                {
                    if (!s.Name.EndsWith("§") && !s.Name.EndsWith("@"))
                        NomiVettureSelezionate.Add(s.Name);
                }
            }
            else
            {
                // Without chart series, the selection comes from TracciaPilotaSelezionataNum,
                // whose strings are matched below against "number name".
                foreach (string item in TracciaPilotaSelezionataNum)
                {
                    NomiVettureSelezionate.Add(item);
                }
            }
            #endregion

            plotSeries.Clear();
            plotSeriesGap.Clear();
            chart1.Series.Clear();

            // Layout is suspended before the grid is rebuilt and resumed at the end of the method.
            dataGridView1.SuspendLayout();
            int firstIndex = dataGridView1.FirstDisplayedScrollingRowIndex;

            if (firstIndex < 0)
                firstIndex = 0;


            int rowIndex;
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();

            //Aggiunta Colonna
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());

            dataGridView1.Columns[0].FillWeight = 30.59177F;
            dataGridView1.Columns[1].FillWeight = 30.59177F;
            dataGridView1.Columns[2].FillWeight = 70.59177F;

            if (giri != null)
            {
                // Each tuple is a driver's car number and name, filtered by ClassView using setup.
                List<Tuple<short, string>> tempPiloti = giri.ListaPiloti(ClassView,setup);
                if (tempPiloti.Count > 0)
                {
                    int indice = giri.FindDriverindex(tempPiloti.ElementAt(0).Item2);
                    // When ActiveSector is at or above NumSectors, a warning is shown and the grid
                    // keeps no rows.
                    if (ActiveSector < Commons.NumSectors)
                    {
                        // Names with "*" cannot equal the plain "number name" built for a row, so
                        // they would never be plotted in the row loop; they are gathered here and
                        // plotted after it.
                        List<string> tempNomeCompare = new List<string>();

                        foreach (var item in NomiVettureSelezionate)
                        {
                            if (item.Contains("*"))
                            {
                                tempNomeCompare.Add(item);
                            }
                        }

                        foreach (var item in tempPiloti)
                        {
                            rowIndex = dataGridView1.Rows.Add();

                            string nomeTemp = item.Item1.ToString() + " " + item.Item2;
                            // The row is selected only on an exact match: tuple (7, "Mario Rossi")
                            // gives "7 Mario Rossi".
                            int indiceTemp = NomiVettureSelezionate.FindIndex(o => o.Equals(nomeTemp));

                            if (indiceTemp >= 0)
                            {
                                #region Variable Declaration
                                bool compare = false;
                                SetUp tempSetup;
                                List<Lap> tempGiri = new List<Lap>();
                                string[] splits = NomiVettureSelezionate.ElementAt(indiceTemp).Split(' ');
                                short numeroTemp = Convert.ToInt16(splits[0]);
                                #endregion

                                #region Local elab
                                if (NomiVettureSelezionate.ElementAt(indiceTemp).Contains("*"))
                                {
                                    compare = true;
                                    tempSetup = setupCompare;
                                    tempGiri = giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, numeroTemp);
                                }
                                else
                                {
                                    tempSetup = setup;
                                    tempGiri = giri.ListaGiriMacchina(numeroTemp);
                                }
                                #endregion

                                // The checkbox is ticked for matched drivers; unmatched rows get
                                // false below.
                                dataGridView1.Rows[rowIndex].Cells[0].Value = true;

                                #region Charts settings

                                if (this.Name.Equals("LapAnalisys"))
                                {
                                    // Same Mode choice as for cars: 2 draws a histogram, 0 draws
                                    // traces against time of day, and any other value draws
                                    // lap-ordered traces.
                                    if (Mode == 2)
                                    {
                                        PlottaIstogrammaBestLapPiloti(item.Item1, item.Item2, tempGiri, tempSetup, compare, RaceCond);
                                        chart1.ChartAreas[0].AxisX.Title = "";
                                    }
                                    else
                                    {
                                        if (Mode == 0)
                                        {
                                            chart1.ChartAreas[0].AxisX.Title = "ToD";
                                            PlottaTraccePiloti(item.Item1, item.Item2, tempGiri, tempSetup, compare);
                                        }
                                        else
                                        {
                                            if (!percentXAxis)
                                                chart1.ChartAreas[0].AxisX.Title = "Laps";
                                            else
                                                chart1.ChartAreas[0].AxisX.Title = "%";
                                            PlottaTracceOrdinatePiloti(item.Item1, item.Item2, tempGiri, tempSetup, compare);
                                        }
                                    }
                                }
                                else if (this.Name.Contains("SectorsAnalisys"))
                                {
                                    // Mode 2 in the sectors form draws a best-sector histogram;
                                    // other modes draw sector traces by time or by lap.
                                    if (Mode != 2)
                                    {
                                        if (Mode == 0)
                                        {
                                            chart1.ChartAreas[0].AxisX.Title = "ToD";
                                            if (ActiveSector < Commons.NumSectors)
                                                PlottaSettoriPiloti(item.Item1, item.Item2, ActiveSector, tempGiri, tempSetup, compare);
                                            else
                                                MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                                        }
                                        else
                                        {
                                            chart1.ChartAreas[0].AxisX.Title = "Laps";
                                            if (ActiveSector < Commons.NumSectors)
                                                PlottaSettoriOrdinatiPiloti(item.Item1, item.Item2, ActiveSector, tempGiri, tempSetup, compare);
                                            else
                                                MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                                        }
                                    }
                                    else
                                    {
                                        if (ActiveSector < Commons.NumSectors)
                                        {
                                            chart1.ChartAreas[0].AxisX.Title = "";
                                            PlottaIstogrammaBestSectorPiloti(item.Item1, item.Item2, ActiveSector, tempGiri, tempSetup, compare, RaceCond);
                                        }
                                    }
                                }
                                else if (this.Name.Contains("OvertakingAnalisys"))
                                {
              
                                        // Overtaking plots pass both the laps of the driver's car
                                        // and the whole giri collection.
                                        PlottaOvertakingPiloti(item.Item1, item.Item2, tempGiri, giri, tempSetup, compare);
                                }
                                #endregion
                            }
                            else
                            {
                                dataGridView1.Rows[rowIndex].Cells[0].Value = false;
                            }

                            // Number and name are filled for every row, selected or not.
                            dataGridView1.Rows[rowIndex].Cells[1].Value = item.Item1;
                            dataGridView1.Rows[rowIndex].Cells[2].Value = item.Item2;

                        }

                        // Every compare entry is drawn as a best-lap histogram with compare set to
                        // true, whatever the form's Name or Mode.
                        foreach (var item in tempNomeCompare)
                        {
                            #region Variable Declaration
                            SetUp tempSetup;
                            List<Lap> tempGiri = new List<Lap>();
                            string[] splits = item.Split(' ');
                            // The first token must be the car number; Convert.ToInt16 throws
                            // otherwise.
                            short numeroTemp = Convert.ToInt16(splits[0]);
                            #endregion

                            #region Local elab
                            tempSetup = setupCompare;
                            // The name after the car number is joined again with single spaces and
                            // its last character, the trailing "*", is dropped.
                            string nometemp = string.Join(" ", splits, 1, splits.Length - 1);
                            nometemp = nometemp.Substring(0, nometemp.Length - 1);
                            // Laps are read again from the .lmc file for each compare entry.
                            tempGiri = giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, numeroTemp);
                            PlottaIstogrammaBestLapPiloti(numeroTemp, nometemp, tempGiri, tempSetup, true, RaceCond);
                            #endregion
                        }

                    }
                    else
                    {
                        MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                    }
                }
            }

            // The saved scroll row is restored only if it is still below the new row count.
            if (dataGridView1.Rows.Count > 0 && firstIndex < dataGridView1.Rows.Count)
                dataGridView1.FirstDisplayedScrollingRowIndex = firstIndex;

            dataGridView1.ResumeLayout();
        }

        /// <summary>
        /// Adds a translucent DarkGoldenrod band on the X axis of the first chart area, from inizio
        /// to fine. For example, inizio 12 and fine 15 give a band starting at 12 with a width of
        /// 3.
        /// </summary>
        private void AggiungiSafetyCarPositionPlot(int inizio, int fine)
        {
            StripLine stripline = new StripLine();

            // Alpha 101 out of 255 leaves the band about 40 percent opaque, so the traces behind
            // it stay visible.
            int alpha = 101; // 0 .. 255
            stripline.StripWidth = (double)(fine - inizio);
            stripline.IntervalOffset = (double)inizio;

            // The RGB channels of DarkGoldenrod are masked out of its ARGB value and recombined
            // with the chosen alpha, for both border and fill.
            int ARGB = System.Drawing.Color.DarkGoldenrod.ToArgb();
            stripline.BorderColor = System.Drawing.Color.FromArgb(alpha, (int)(ARGB & 0x00FF0000) >> 16,
                                                                         (int)(ARGB & 0x0000FF00) >> 8,
                                                                         (int)(ARGB & 0x000000FF));
            stripline.BackColor = System.Drawing.Color.FromArgb(alpha, (int)(ARGB & 0x00FF0000) >> 16,
                                                                         (int)(ARGB & 0x0000FF00) >> 8,
                                                                         (int)(ARGB & 0x000000FF));

            chart1.ChartAreas[0].AxisX.StripLines.Add(stripline);
        }
    }
}
