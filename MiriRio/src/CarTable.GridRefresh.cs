/*
 * Fills and refreshes the grids of a CarTable form, whose behaviour is picked by the form's Name:
 * "LapList", "GapList", "StintsResume", "PitStops" or "Percent". UpdateGrids is the main entry
 * point. For lap and gap lists it compares the car's lap count in OldList with the new list and
 * rebuilds only when the count changed, saving and restoring the scroll position around the
 * rebuild. The other modes hand each selected car to the AddCar/AggiornaCar helpers.
 * AggiungiAutoComparazione builds a LapList grid from a lap list it is given. Rows are coloured
 * from the lap flag bits, and the laps are split into stints at in-laps and out-laps, each with a
 * running average and a highlighted best lap. RinfrescaColori marks the extreme values in stint
 * summary blocks, and AggiornaColonnePercent builds the column set of the percentage view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    public partial class CarTable : Form
    {
        /// <summary>
        /// In LapList mode the grid is rebuilt from the lap list lt with one row per lap, using the
        /// same stint numbering, averaging and colouring as the LapList branch of UpdateGrids. In
        /// Percent mode the car is added to the percentage table instead, with its label marked by
        /// a trailing asterisk.
        /// </summary>
        public void AggiungiAutoComparazione(short carNum, List<Lap> lt, SetUp setupNewLoc, Box boxNewLoc, bool refreshe)
        {
            // a holds the index of the last row added and is used for colouring; d is the lap's
            // position within the current stint; e is the first lap position to show (0 shows
            // every lap); i walks the columns when colouring.
            int a = 0;
            int i = 0;
            int d = 1;
            int e = 0;
            if (this.Name.Contains("LapList"))
            {
                // Clearing first means each call rebuilds the whole list instead of appending to
                // it.
                dataGridView1.Rows.Clear();

                if (carNum > 0)
                {
                    // car is used below only to colour the menu strip.
                    SetupElement car = setupNewLoc.FindByNumberList(carNum);

                    
                    Int16 flag = 0;

                    // If rows are still present, stint numbering carries on from the last row: it
                    // restarts at 1 after an in-lap or out-lap, and otherwise takes the last row's
                    // "Lap" cell plus one.
                    if (dataGridView1.Rows.Count > 0)
                    {
                        // The index of the last grid row is used as a position into lt to read
                        // that lap's flags.
                        flag = lt.ElementAt<Lap>(dataGridView1.Rows[dataGridView1.Rows.Count - 1].Index).Flag;
                        if ((flag & Commons.INLAP) == Commons.INLAP || (flag & Commons.OUTLAP) == Commons.OUTLAP)
                            d = 1;
                        else
                            d = Convert.ToInt32(dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["Lap"].Value) + 1;
                    }
                    else
                        d = 1;

                    if (this.Name.Contains("LapList"))
                    {

                        
                        // temp collects the laps of the current stint and is emptied at each
                        // in-lap or out-lap; it feeds both the running average and the best-lap
                        // search. tempLAPTIME is a sorted copy, so lt itself is not reordered.
                        List<Lap> temp = new List<Lap>(); List<Lap> tempLAPTIME = new List<Lap>();
                        tempLAPTIME.AddRange(lt);
                        // Laps are sorted with Lap.sortRaceTime and then reversed, so the grid
                        // lists them in the reverse of that comparer's order.
                        Lap.sortRaceTime sortLAPTIME = new Lap.sortRaceTime();
                        tempLAPTIME.Sort(sortLAPTIME);
                        tempLAPTIME.Reverse();

                        int b = 0;
                        foreach (Lap lap in tempLAPTIME)
                        {
                            // b counts every lap visited, and only laps at position e or later
                            // produce a row; because e is 0 here, none are skipped.
                            if (b >= e)
                            {
                                temp.Add(lap);
                                string LTSTRING = Commons.ToTimeStringComm(lap.LapTime, "[mm]:ss.000");
                                string TO = Commons.ToTimeStringComm(lap.ToDFL, "hh:mm");
                                int dryMedia = 0;

                                // Medie averages over temp, which holds the stint so far including
                                // this lap, so the average column is a running stint average. Wet
                                // laps are averaged as "Wet" and all other laps as "Dry", with the
                                // form's includeSafety setting passed on.
                                if ((lap.Flag & Commons.WETLAP) == 0)
                                    dryMedia = giri.Medie(temp, lap.CarNumber, "LapTime", "Dry", includeSafety);
                                else
                                    dryMedia = giri.Medie(temp, lap.CarNumber, "LapTime", "Wet", includeSafety);

                                string dryMediaString = Commons.ToTimeStringComm(dryMedia, "[mm]:ss.000");

                                // A zero average is shown as "--:--" instead of a formatted zero
                                // time.
                                if (dryMedia == 0)
                                    dryMediaString = "--:--";

                                int sect = 0;
                                // Row layout, for example with NumSectors 3 (9 cells): 0 lap
                                // label, 1 driver, 2 lap time, 3 average, 4 to 6 sector times, 7
                                // VFL, 8 time of day. After the sector loop sect equals 4 +
                                // NumSectors, so the last two cells are filled through sect and
                                // sect + 1.
                                string[] row = new string[6 + Commons.NumSectors];
                                // The label is the car's lap number followed by the position in
                                // the stint; for example "23 / 4" is lap 23, the fourth lap of its
                                // stint.
                                row[0] = lap.LapNumber.ToString() + " / " + d.ToString();
                                row[1] = lap.DriverName;
                                row[2] = LTSTRING;
                                row[3] = dryMediaString;
                                for (sect=4; sect < 4 + Commons.NumSectors; sect++)
                                {
                                    row[sect] = Commons.ToTimeStringComm(lap.Sectors.ElementAt<int>(sect-4), "[mm]:ss.000");
                                }
                                row[sect] = lap.VFL.ToString();
                                row[sect+1] = TO;
                                d++;
                                // Rows.Add returns the new row's index, which the colouring below
                                // addresses.
                                a = dataGridView1.Rows.Add(row);

                                // An in-lap or out-lap closes a stint. The best lap among the laps
                                // gathered in temp is looked up, temp is emptied, and d restarts
                                // so the next row is numbered 1.
                                if ((lap.Flag & Commons.INLAP) == Commons.INLAP || (lap.Flag & Commons.OUTLAP) == Commons.OUTLAP)
                                {
                                    // A positive result v colours grid row v - 1 green; a result
                                    // of zero or less colours nothing.
                                    int ind = new BestLap().FindBestLap(temp);
                                    temp.Clear();
                                    d = 1;

                                    for (i = 0; i < dataGridView1.ColumnCount; i++)
                                    {

                                        // FLAG LAPTIME
                                        if (ind > 0)
                                        {
                                            dataGridView1.Rows[ind - 1].Cells[i].Style.BackColor = Color.Green;
                                            dataGridView1.Rows[ind - 1].Cells[i].Style.ForeColor = Color.White;
                                        }
                                        // In-lap and out-lap rows also get selection colours, so
                                        // they keep their red or purple while selected; the green
                                        // best-lap row sets only its normal colours.
                                        if ((lap.Flag & Commons.INLAP) == Commons.INLAP)
                                        {
                                            dataGridView1.Rows[a].Cells[i].Style.BackColor = Color.Red;
                                            dataGridView1.Rows[a].Cells[i].Style.SelectionBackColor = Color.Red;
                                            dataGridView1.Rows[a].Cells[i].Style.ForeColor = Color.White;
                                            dataGridView1.Rows[a].Cells[i].Style.SelectionForeColor = Color.White;
                                        }
                                        else if ((lap.Flag & Commons.OUTLAP) == Commons.OUTLAP)
                                        {
                                            dataGridView1.Rows[a].Cells[i].Style.BackColor = Color.Purple;
                                            dataGridView1.Rows[a].Cells[i].Style.SelectionBackColor = Color.Purple;
                                            dataGridView1.Rows[a].Cells[i].Style.ForeColor = Color.White;
                                            dataGridView1.Rows[a].Cells[i].Style.SelectionForeColor = Color.White;
                                        }


                                    }
                                }
                                else if ((lap.Flag & Commons.SAFETYCAR) == Commons.SAFETYCAR)
                                {
                                    for (i = 0; i < dataGridView1.ColumnCount; i++)
                                    {
                                        dataGridView1.Rows[a].Cells[i].Style.BackColor = Color.Yellow;
                                        dataGridView1.Rows[a].Cells[i].Style.ForeColor = Color.Black;
                                    }
                                }
                                else if ((lap.Flag & Commons.WETLAP) == Commons.WETLAP)
                                {
                                    for (i = 0; i < dataGridView1.ColumnCount; i++)
                                    {
                                        dataGridView1.Rows[a].Cells[i].Style.BackColor = Color.Cyan;
                                        dataGridView1.Rows[a].Cells[i].Style.ForeColor = Color.Black;
                                    }
                                }
                            }
                            b++;
                        }

                        // Colore packs RGB as 0xRRGGBB with alpha fixed at 255. For example,
                        // 0x3366CC gives R 51, G 102, B 204.
                        menuStrip1.BackColor = menuStrip1.BackColor = Color.FromArgb(255, (car.Colore & 0xFF0000) >> 16, (car.Colore & 0x00FF00) >> 8, (car.Colore & 0x0000FF));
                        // Menu text turns white when the strip's perceived brightness is below 130
                        // and black otherwise, so it stays readable. menuCompare is only
                        // recoloured when it exists.
                        int percBrig = PerceivedBrightness(menuStrip1.BackColor);
                        if (percBrig < 130)
                        {
                            toolStripMenuItem1.ForeColor = Color.White;
                            toolStripMenuItem2.ForeColor = Color.White;
                            fontSize.ForeColor = Color.White;
                            if (menuCompare != null)
                                menuCompare.ForeColor = Color.White;
                        }
                        else
                        {
                            toolStripMenuItem1.ForeColor = Color.Black;
                            toolStripMenuItem2.ForeColor = Color.Black;
                            fontSize.ForeColor = Color.Black;
                            if (menuCompare != null)
                                menuCompare.ForeColor = Color.Black;
                        }
                    }
                }
            }
            else if (this.Name.Contains("Percent")) // PERCENTAGES
            {
                // Only cars found in the setup are added. The label is the number, the name and an
                // asterisk, which sets it apart from the plain "number name" labels that
                // UpdateGrids uses.
                SetupElement boh = setupNewLoc.FindByNumberList(carNum);
                if (boh != null)
                    AddCarPercent(lt, carNum, carNum + " " + boh.Nome + "*", true);
            }
        }

        /// <summary>
        /// Brings the form up to date with a new lap list and setup. The refresh argument is stored
        /// in refreshStatus. In the StintsResume, PitStops and Percent modes it decides whether
        /// cars are added afresh or updated in place.
        /// </summary>
        public void UpdateGrids(short carNum, LapList giriNewLoc, SetUp setupNewLoc, Box boxNewLoc, bool refresh)
        {
            // The counters play the same roles as in AggiungiAutoComparazione, with c walking the
            // columns. havingMacchina and havingMacchinaNew hold the car's lap count in the
            // previous list and in the new list.
            int a = 0;
            int b = 0;
            int c = 0;
            int d = 1;
            int e = 0;
            int havingMacchina = 0;
            int havingMacchinaNew = 0;

            // refreshStatus keeps the caller's value even though refresh itself can be forced to
            // true further down.
            refreshStatus = refresh;

            if (giriNewLoc != null && setupNewLoc != null)
            {
                // Without a previous list the old count stays 0, so a car that has laps in the new
                // list triggers a rebuild. With carNum 0 both counts stay 0 and the lap and gap
                // grids are left alone.
                if (OldList != null)
                {
                    if (carNum > 0)
                    {
                        List<Lap> giriMU = OldList.ListaGiriMacchina(carNum);
                        havingMacchina = giriMU.Count;
                    }
                }
                else
                {
                    havingMacchina = 0;
                }

                if (carNum > 0)
                {
                    List<Lap> giriMU = giriNewLoc.ListaGiriMacchina(carNum);
                    havingMacchinaNew = giriMU.Count;
                }

                // The car list is rebuilt only on an explicit refresh, and only when a different
                // setup object arrives; the objects are compared by reference.
                if (refresh && setup != setupNewLoc)
                {
                    checkedListBox1.Items.Clear();
                    AggiornaListaVetture(ClassView, setupNewLoc);
                }

                if (this.Name.Contains("GapList") || this.Name.Contains("LapList"))
                {
                    // SE CI SONO GIRI ALTRIMENTI LASCIO STARE
                    if (havingMacchina != havingMacchinaNew)
                    {
                        // OldList takes the new list so that the next call compares lap counts
                        // against it.
                        OldList = giriNewLoc;
                        // Forcing refresh makes the branch below clear the grid and refill it from
                        // the first lap, with e set to 0.
                        refresh = true;
                        // programmaticScroll stays true until the end of the outer block. The
                        // first visible row and column are saved and the scroll bars hidden while
                        // rows are refilled, and both are restored after the fill.
                        programmaticScroll = true;
                        int firstDVIndex = dataGridView1.FirstDisplayedScrollingRowIndex;
                        int firstDVIndexCol = dataGridView1.FirstDisplayedScrollingColumnIndex;
                        dataGridView1.ScrollBars = ScrollBars.None;

                        // FirstDisplayedScrollingRowIndex is -1 when no row is shown; clamping it
                        // to 0 keeps the later restore a valid index.
                        if (firstDVIndex < 0)
                            firstDVIndex = 0;
                        
                        if (refresh)
                        {
                            // giri and setup take the new objects before the fill, because the
                            // rows below are read from these fields and not from the parameters.
                            giri = giriNewLoc;
                            setup = setupNewLoc;
                            dataGridView1.Rows.Clear();
                            e = 0;
                        }
                        else if (carNum > 0)
                        {
                            // 1) controllo se i nomi delle piste sono cambiate.
                            int b1 = 0;
                            foreach (SetupElement elem in setupNewLoc.setupList)
                            {
                                if (elem.Nome != vecchioSetup.Nome[b1])
                                {
                                    AggiornaNomeTraccia(b1, elem.Nome, elem.Numero);
                                }
                                b1 = b1 + 1;
                            }
                            vecchioSetup = setupNewLoc;


                            if (giri.ListaGiriMacchina(carNum).Count < giriNewLoc.ListaGiriMacchina(carNum).Count)
                            {
                                e = giri.ListaGiriMacchina(carNum).Count;
                            }
                            else if (giri.ListaGiriMacchina(carNum).Count > giriNewLoc.ListaGiriMacchina(carNum).Count)
                            {
                                dataGridView1.Rows.Clear();
                                e = 0;
                            }
                            else
                                return;
                            giri = giriNewLoc;
                            setup = setupNewLoc;
                        }

                        // The title becomes, for example, "LapList - #7 " followed by the car
                        // name. When the car is not found, the plain title and a light grey strip
                        // are used.
                        SetupElement car = setup.FindByNumberList(carNum);
                        if (car != null)
                        {
                            if(this.Name.Contains("LapList"))
                                this.Text = "LapList - #" + carNum.ToString() + " " + car.Nome;
                            else
                                this.Text = "GapList - #" + carNum.ToString() + " " + car.Nome;

                            // The same 0xRRGGBB unpacking as in AggiungiAutoComparazione.
                            menuStrip1.BackColor = Color.FromArgb(255, (car.Colore & 0xFF0000) >> 16, (car.Colore & 0x00FF00) >> 8, (car.Colore & 0x0000FF));
                        }
                        else
                        {
                            if (this.Name.Contains("LapList"))
                                this.Text = "LapList";
                            else
                                this.Text = "GapList";

                            menuStrip1.BackColor = Color.LightGray;
                        }

                        // The same brightness threshold of 130 applies; GapList forms also
                        // recolour menuGapVersus.
                        int percBrig = PerceivedBrightness(menuStrip1.BackColor);
                        if (percBrig < 130)
                        {
                            toolStripMenuItem1.ForeColor = Color.White;
                            toolStripMenuItem2.ForeColor = Color.White;
                            fontSize.ForeColor = Color.White;
                            if (menuCompare != null)
                                menuCompare.ForeColor = Color.White;
                            if (this.Name.Contains("GapList"))
                                menuGapVersus.ForeColor = Color.White;
                        }
                        else
                        {
                            toolStripMenuItem1.ForeColor = Color.Black;
                            toolStripMenuItem2.ForeColor = Color.Black;
                            fontSize.ForeColor = Color.Black;
                            if (menuCompare != null)
                                menuCompare.ForeColor = Color.Black;
                            if (this.Name.Contains("GapList"))
                                menuGapVersus.ForeColor = Color.Black;
                        }

                        if (carNum > 0)
                        {
                            Int16 flag = 0;

                            // The same stint-numbering carry-over as in AggiungiAutoComparazione.
                            // After the clear above the grid is empty, so numbering starts at 1.
                            if (dataGridView1.Rows.Count > 0)
                            {
                                flag = giri.ListaGiriMacchina(carNum).ElementAt<Lap>(dataGridView1.Rows[dataGridView1.Rows.Count - 1].Index).Flag;
                                if ((flag & Commons.INLAP) == Commons.INLAP || (flag & Commons.OUTLAP) == Commons.OUTLAP)
                                    d = 1;
                                else
                                    d = Convert.ToInt32(dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["Lap"].Value) + 1;
                            }
                            else
                                d = 1;


                            if (this.Name.Contains("GapList"))
                            {
                                // The classification is used only to check that it is not empty
                                // and to name the leader; an empty classification adds no gap
                                // rows.
                                List<Lap> clt = giri.ClassificaGara(setup, ClassView, panPrinc.qualifyMode);
                                if (clt.Count > 0)
                                {
                                    Int16 sonoLeader = 0;
                                   
                                    List<Tuple<int, int, int, byte>> distacco;
                                    // calcGapVS == -1 measures gaps to the current classification
                                    // leader. Any other value is an index into setup.setupList,
                                    // and the car at that position becomes the reference;
                                    // sonoLeader holds its number.
                                    if (calcGapVS == -1)
                                    {
                                        sonoLeader = clt.ElementAt<Lap>(0).CarNumber;
                                        distacco = giri.CalcolaDistaccoDalLeader(carNum, ClassView, setup);
                                    }
                                    else
                                    {
                                        SetupElement tt = setup.setupList.ElementAt<SetupElement>(calcGapVS);
                                        sonoLeader = tt.Numero;
                                        distacco = giri.CalcolaDistacco(carNum, sonoLeader);
                                    }
                                    // b is the lap's position in the car's lap list, and the same
                                    // position indexes distacco, so each lap is paired with the
                                    // gap tuple at the same index.
                                    foreach (Lap lap in giri.ListaGiriMacchina(carNum))
                                    {
                                        if (b >= e)
                                        {

                                            int dist = 0, DFLEADER = 0;
                                            double distTot = 0;
                                            double distStint = 0;
                                            string TO = Commons.ToTimeStringComm(lap.ToDFL, "hh:mm:ss");
                                            string LTSTRING = Commons.ToTimeStringComm(lap.LapTime, "[mm]:ss.000");
                                            // Laps past the end of distacco keep zero gap values.
                                            if (b < distacco.Count)
                                            {
                                                dist = distacco.ElementAt<Tuple<int, int, int, byte>>(b).Item1;
                                                DFLEADER = distacco.ElementAt<Tuple<int, int, int, byte>>(b).Item2;
                                                // Item1 is in milliseconds. For example, a previous
                                                // Item1 of 12500 and a current one of 13750 give
                                                // distTot 13.75 and distStint 1.25, meaning the gap
                                                // grew by 1.25 seconds on this lap. For the first
                                                // lap, distStint is the whole gap.
                                                distTot = (dist) / 1000.0;
                                                if (b == 0)
                                                    distStint = distTot;
                                                else
                                                    distStint = distTot - distacco.ElementAt<Tuple<int, int, int, byte>>(b - 1).Item1 / 1000.0;
                                            }

                                            // Cells are: label, driver, lap time, total gap in
                                            // seconds, Item2, the per-lap change to 4 significant
                                            // digits, and time of day as hh:mm:ss. The trailing
                                            // "0" is a placeholder that is overwritten just below
                                            // with the running stint total.
                                            string[] row = new string[8] { lap.LapNumber.ToString() + " / " + d.ToString(), lap.DriverName, LTSTRING, distTot.ToString(), DFLEADER.ToString(), distStint.ToString("G4"), TO, "0" };
                                            d = d + 1;
                                            a = dataGridView1.Rows.Add(row);

                                            double rt;
                                            // The running total restarts on the first row or after
                                            // an in-lap; otherwise it adds distStint to the
                                            // previous row's value. For example, 2.5 plus -0.75
                                            // gives 1.75. The a == 0 test comes first, so b - 1 is
                                            // not read for the first row. The previous value is
                                            // read back from its G4 string, so its rounding
                                            // carries into the sum.
                                            if (a == 0 || (giri.ListaGiriMacchina(carNum).ElementAt<Lap>(b-1).Flag & Commons.INLAP) == Commons.INLAP)
                                                rt = distStint;
                                            else
                                                rt = Convert.ToDouble(dataGridView1.Rows[a-1].Cells["Gain/Loss in Stint"].Value) + distStint;

                                            dataGridView1.Rows[a].Cells["Gain/Loss in Stint"].Value = rt.ToString("G4");
                                            // Safety-car and wet colours are applied first. In-lap
                                            // and out-lap colours are tested in a separate if, so
                                            // they override the whole row and also restart the
                                            // stint counter.
                                            if ((lap.Flag & Commons.SAFETYCAR) == Commons.SAFETYCAR)
                                            {
                                                for (c = 0; c < dataGridView1.ColumnCount; c++)
                                                {
                                                    dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Yellow;
                                                    dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.Black;
                                                }
                                            }
                                            else if ((lap.Flag & Commons.WETLAP) == Commons.WETLAP)
                                            {
                                                for (c = 0; c < dataGridView1.ColumnCount; c++)
                                                {
                                                    dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Cyan;
                                                    dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.Black;
                                                }
                                            }
                                            if ((lap.Flag & Commons.INLAP) == Commons.INLAP)
                                            {
                                                d = 1;
                                                for (c = 0; c < dataGridView1.ColumnCount; c++)
                                                {
                                                    dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Red;
                                                    dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.White;
                                                }
                                            }
                                            else if ((lap.Flag & Commons.OUTLAP) == Commons.OUTLAP)
                                            {
                                                d = 1;
                                                for (c = 0; c < dataGridView1.ColumnCount; c++)
                                                {
                                                    dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Purple;
                                                    dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.White;
                                                }
                                            }

                                            // The "Gain/Loss" cell is coloured last, so in that
                                            // cell its colour wins over the row colour: orange
                                            // when the lap change is negative, green when it is
                                            // zero or positive.
                                            if (distStint < 0)
                                            {
                                                dataGridView1.Rows[a].Cells["Gain/Loss"].Style.BackColor = Color.Orange;
                                                dataGridView1.Rows[a].Cells["Gain/Loss"].Style.ForeColor = Color.Black;
                                            }
                                            else
                                            {
                                                dataGridView1.Rows[a].Cells["Gain/Loss"].Style.BackColor = Color.Green;
                                                dataGridView1.Rows[a].Cells["Gain/Loss"].Style.ForeColor = Color.White;
                                            }
                                        }
                                        b++;
                                    }

                                }
                            }
                            else if (this.Name.Contains("LapList"))
                            {
                                // This is the same stint build as in AggiungiAutoComparazione, but
                                // it reads the car's laps from giri. b starts at 0 because the
                                // GapList branch did not run.
                                List<Lap> temp = new List<Lap>(); List<Lap> tempLAPTIME = new List<Lap>();
                                tempLAPTIME.AddRange(giri.ListaGiriMacchina(carNum));
                                Lap.sortRaceTime sortLAPTIME = new Lap.sortRaceTime();
                                tempLAPTIME.Sort(sortLAPTIME);
                                tempLAPTIME.Reverse();
                                
                                foreach (Lap lap in tempLAPTIME)
                                {
                                    if (b >= e)
                                    {
                                        temp.Add(lap);
                                        string LTSTRING = Commons.ToTimeStringComm(lap.LapTime, "[mm]:ss.000");
                                        string TO = Commons.ToTimeStringComm(lap.ToDFL, "hh:mm");
                                        int dryMedia = 0;

                                        if ((lap.Flag & Commons.WETLAP) == 0)
                                            dryMedia = giri.Medie(temp, lap.CarNumber, "LapTime", "Dry", includeSafety);
                                        else
                                            dryMedia = giri.Medie(temp, lap.CarNumber, "LapTime", "Wet", includeSafety);

                                        string dryMediaString = Commons.ToTimeStringComm(dryMedia, "[mm]:ss.000");

                                        if (dryMedia == 0)
                                            dryMediaString = "--:--";

                                        
                                        int sect = 0;
                                        string[] row = new string[6 + Commons.NumSectors];
                                        row[0] = lap.LapNumber.ToString() + " / " + d.ToString();
                                        row[1] = lap.DriverName;
                                        row[2] = LTSTRING;
                                        row[3] = dryMediaString;
                                        for (sect = 4; sect < 4 + Commons.NumSectors; sect++)
                                        {
                                            row[sect] = Commons.ToTimeStringComm(lap.Sectors.ElementAt<int>(sect-4), "[mm]:ss.000");
                                        }
                                        row[sect] = lap.VFL.ToString();
                                        row[sect + 1] = TO;
                                        d++;
                                        a = dataGridView1.Rows.Add(row);

                                        if ((lap.Flag & Commons.INLAP) == Commons.INLAP || (lap.Flag & Commons.OUTLAP) == Commons.OUTLAP)
                                        {
                                            // The FindBestLap result is mapped to grid row v - 1
                                            // exactly as in AggiungiAutoComparazione.
                                            int ind = new BestLap().FindBestLap(temp);
                                            temp.Clear();
                                            d = 1;
                                            for (c = 0; c < dataGridView1.ColumnCount; c++)
                                            {

                                                // FLAG LAPTIME
                                                if (ind > 0)
                                                {
                                                    dataGridView1.Rows[ind - 1].Cells[c].Style.BackColor = Color.Green;
                                                    dataGridView1.Rows[ind - 1].Cells[c].Style.ForeColor = Color.White;
                                                }
                                                if ((lap.Flag & Commons.INLAP) == Commons.INLAP)
                                                {
                                                    dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Red;
                                                    dataGridView1.Rows[a].Cells[c].Style.SelectionBackColor = Color.Red;
                                                    dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.White;
                                                    dataGridView1.Rows[a].Cells[c].Style.SelectionForeColor = Color.White;
                                                }
                                                else if ((lap.Flag & Commons.OUTLAP) == Commons.OUTLAP)
                                                {
                                                    dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Purple;
                                                    dataGridView1.Rows[a].Cells[c].Style.SelectionBackColor = Color.Purple;
                                                    dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.White;
                                                    dataGridView1.Rows[a].Cells[c].Style.SelectionForeColor = Color.White;
                                                }


                                            }
                                        }
                                        else if ((lap.Flag & Commons.SAFETYCAR) == Commons.SAFETYCAR)
                                        {
                                            for (c = 0; c < dataGridView1.ColumnCount; c++)
                                            {
                                                dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Yellow;
                                                dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.Black;
                                            }
                                        }
                                        else if ((lap.Flag & Commons.WETLAP) == Commons.WETLAP)
                                        {
                                            for (c = 0; c < dataGridView1.ColumnCount; c++)
                                            {
                                                dataGridView1.Rows[a].Cells[c].Style.BackColor = Color.Cyan;
                                                dataGridView1.Rows[a].Cells[c].Style.ForeColor = Color.Black;
                                            }
                                        }
                                    }
                                    b++;
                                }
                            }

                            dataGridView1.ScrollBars = ScrollBars.Both;
                            if (!goToLastRow)
                            {
                                // Math.Min keeps the restored row inside a grid that may now be
                                // shorter. For example, a saved row of 40 in a 25-row grid becomes
                                // 24.
                                if (dataGridView1.Rows.Count > 0)
                                    dataGridView1.FirstDisplayedScrollingRowIndex = Math.Min(firstDVIndex, dataGridView1.Rows.Count - 1);
                            }
                            else
                            {
                                if (dataGridView1.Rows.Count > 0)
                                {
                                    // Any exception from moving the view to the last row is
                                    // swallowed, leaving the scroll position as it was.
                                    try
                                    {
                                        dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - 1;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            // The column is restored only if one was visible before; a saved value
                            // of -1 means none was.
                            if (dataGridView1.Columns.Count > 0 && firstDVIndexCol >= 0)
                                dataGridView1.FirstDisplayedScrollingColumnIndex = firstDVIndexCol;

                        }
                    }
                }
                else if (this.Name.Contains("StintsResume"))
                {
                    // On refresh, rows and columns are cleared so each selected car's block is
                    // rebuilt by AddCarStintsResume. Otherwise the existing blocks are updated in
                    // place by AggiornaCarStintsResume.
                    if (refreshStatus)
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                    }
                    // Here giri and setup come from the giriNew and setupNew fields, not from the
                    // parameters; both are set again from the parameters after the branches.
                    box = boxNewLoc;
                    // AbsLongest is reset before the cars are processed again.
                    AbsLongest = 0;
                    giri = giriNew;
                    setup = setupNew;
                    if (setup != null)
                    {
                        // TracciaSelezionataNum holds car numbers, and numbers missing from the
                        // setup are skipped. The "number name" label must match the row header
                        // that RinfrescaColori(string) searches for.
                        foreach (Int16 sel in TracciaSelezionataNum)
                        {
                            SetupElement inc = setup.FindByNumberList(sel);
                            if (inc != null)
                            {
                                string selcar = inc.Numero + " " + inc.Nome;
                                if (refreshStatus)
                                {
                                    AddCarStintsResume(sel, selcar, refreshStatus);
                                    // Recolouring after each car makes its block show its current
                                    // extremes.
                                    RinfrescaColori(selcar);
                                }
                                else
                                {
                                    AggiornaCarStintsResume(sel, selcar);
                                    RinfrescaColori(selcar);
                                }
                            }
                        }
                    }
                }
                else if (this.Name.Contains("PitStops")) // PITSTOPS
                {
                    box = boxNewLoc;
                    giri = giriNew;
                    setup = setupNew;
                    if (setup != null)
                    {
                        foreach (Int16 sel in TracciaSelezionataNum)
                        {
                            SetupElement inc = setup.FindByNumberList(sel);
                            if (inc != null)
                            {
                                string selcar = inc.Numero + " " + inc.Nome;
                                // Pit stops always go through AddCarPitStops, with refreshStatus
                                // passed on.
                                AddCarPitStops(sel, selcar, refreshStatus);
                            }
                        }
                    }
                }
                else if (this.Name.Contains("Percent")) // PERCENTAGES
                {
                    giri = giriNew;
                    setup = setupNew;
                    if (setup != null)
                    {
                        foreach (Int16 sel in TracciaSelezionataNum)
                        {
                            SetupElement inc = setup.FindByNumberList(sel);
                            if (inc != null)
                            {
                                string selcar = inc.Numero + " " + inc.Nome;
                                // The refresh parameter picks update or add. The lap list is
                                // fetched through the SetupElement overload of ListaGiriMacchina.
                                if (!refresh)
                                    AggiornaCarPercent(giri.ListaGiriMacchina(inc), sel, selcar, refreshStatus);
                                else
                                    AddCarPercent(giri.ListaGiriMacchina(inc), sel, selcar, refreshStatus);
                            }
                        }
                    }
                }

                // Whichever branch ran, the fields end up holding the objects passed in.
                giri = giriNewLoc;
                setup = setupNewLoc;

                programmaticScroll = false;
            }
            // This loop runs even when the inputs were null. With Programmatic sort mode, clicking
            // a column header does not sort the grid by itself; any sorting is done from code.
            foreach (DataGridViewColumn item in dataGridView1.Columns)
            {
                item.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            // updating is cleared once the update finishes.
            updating = false;
        }

        /// <summary>
        /// Each column's name equals its header text. There are 6 lap columns, 4 per sector and 4
        /// for speed; for example, NumSectors 3 gives 6 + 12 + 4 = 22 columns. Each group holds the
        /// best value plus one column for each of Commons.FirstStep, SecondStep and ThirdStep.
        /// Columns are only added here, never removed.
        /// </summary>
        private void AggiornaColonnePercent()
        {
            dataGridView1.Columns.Add("Car", "Car");
            dataGridView1.Columns.Add("Laps", "Laps");
            dataGridView1.Columns.Add("Best", "Best");
            dataGridView1.Columns.Add("Best " + Commons.FirstStep.ToString() + "%", "Best " + Commons.FirstStep.ToString() + "%");
            dataGridView1.Columns.Add("Best " + Commons.SecondStep.ToString() + "%", "Best " + Commons.SecondStep.ToString() + "%");
            dataGridView1.Columns.Add("Best " + Commons.ThirdStep.ToString() + "%", "Best " + Commons.ThirdStep.ToString() + "%");
            for (int i = 1; i <= Commons.NumSectors; i++)
            {
                dataGridView1.Columns.Add("Best S" + i, "Best S" + i);
                dataGridView1.Columns.Add("Best " + Commons.FirstStep.ToString() + "% S" + i, "Best " + Commons.FirstStep.ToString() + "% S" + i);
                dataGridView1.Columns.Add("Best " + Commons.SecondStep.ToString() + "% S" + i, "Best " + Commons.SecondStep.ToString() + "% S" + i);
                dataGridView1.Columns.Add("Best " + Commons.ThirdStep.ToString() + "% S" + i, "Best " + Commons.ThirdStep.ToString() + "% S" + i);
            }
            dataGridView1.Columns.Add("Best Speed", "Best Speed");
            dataGridView1.Columns.Add("Best Speed " + Commons.FirstStep.ToString() + "%", "Best Speed " + Commons.FirstStep.ToString() + "%");
            dataGridView1.Columns.Add("Best Speed " + Commons.SecondStep.ToString() + "%", "Best Speed " + Commons.SecondStep.ToString() + "%");
            dataGridView1.Columns.Add("Best Speed " + Commons.ThirdStep.ToString() + "%", "Best Speed " + Commons.ThirdStep.ToString() + "%");
        }
        
        /// <summary>
        /// Each car occupies a block of numRowsStintR rows. The first row's header holds the car's
        /// name, so every numRowsStintR-th row starts a block.
        /// </summary>
        private void RinfrescaColori()
        {
            // i counts rows, so i % numRowsStintR == 0 finds the first row of each block.
            int i = 0;
            string name;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (i % numRowsStintR == 0)
                {
                    // The block's first row must carry a header value. The name is passed on, and
                    // the overload searches the rows for it again.
                    name = r.HeaderCell.Value.ToString();
                    RinfrescaColori(name);
                }
                i++;
            }

        }
        /// <summary>
        /// Finds the first row whose header equals nome and treats the three rows after it as
        /// rowSoqr, rowTot and rowSo. In each of these rows it marks the columns holding the
        /// extreme value, with every tied column marked.
        /// </summary>
        private void RinfrescaColori(string nome)
        {
            int rInd = -1;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // Equals is called on each header value until a match is found, so every row
                // scanned needs a header value.
                if (r.HeaderCell.Value.Equals(nome))
                {
                    rInd = r.Index;
                    break;
                }
            }
            // If the name is not found, nothing is coloured.
            if (rInd >= 0)
            {
                int longest = 0;
                // Commons.MSPERDAY is the starting minimum, so the first time below it replaces
                // it.
                int minSo = Commons.MSPERDAY;
                int minTot = Commons.MSPERDAY;
                int longestIdx = -1;

                // A block must have at least three rows below its header row.
                int rowSoqr = rInd + 1;
                int rowTot = rInd + 2;
                int rowSo = rInd + 3;

                List<Int32> l1 = new List<int>(), l2 = new List<int>(), l3 = new List<int>();
                foreach (DataGridViewColumn c in dataGridView1.Columns)
                {
                    if (dataGridView1.Rows[rowSoqr].Cells[c.Index].Value != null)
                    {
                        String long1 = dataGridView1.Rows[rowSoqr].Cells[c.Index].Value.ToString();
                        // Only the text before the first '/' is compared, as an integer. For
                        // example, cells "5/12", "7/20" and "7/18" give 5, 7 and 7, so the last
                        // two columns both land in l1.
                        string[] v = long1.Split('/');
                        longest = Convert.ToInt32(v[0]);
                        if (longest > longestIdx)
                        {
                            l1.Clear();
                            longestIdx = longest;
                            l1.Add(c.Index);
                        }
                        else if (longest == longestIdx)
                            l1.Add(c.Index);
                    }
                    if (dataGridView1.Rows[rowSo].Cells[c.Index].Value != null)
                    {
                        String fast = dataGridView1.Rows[rowSo].Cells[c.Index].Value.ToString();
                        int time = Commons.FromTimeStringComm(fast, "mm:ss.000");

                        // The lowest time in rowSo is kept in l3, with tied columns added
                        // alongside it.
                        if (time < minSo)
                        {
                            l3.Clear();
                            minSo = time;
                            l3.Add(c.Index);
                        }
                        else if (time == minSo)
                            l3.Add(c.Index);
                    }
                    if (dataGridView1.Rows[rowTot].Cells[c.Index].Value != null)
                    {
                        String fast = dataGridView1.Rows[rowTot].Cells[c.Index].Value.ToString();
                        int time = Commons.FromTimeStringComm(fast, "mm:ss.000");
                        // In rowTot only positive times compete for the minimum kept in l2.
                        if (time > 0)
                        {
                            if (time < minTot)
                            {
                                l2.Clear();
                                minTot = time;
                                l2.Add(c.Index);
                            }
                            else if (time == minTot)
                                l2.Add(c.Index);
                        }
                    }
                }
                // rowSoqr maxima are shown dark green, rowTot minima dark red and rowSo minima
                // dark blue, each with white text.
                foreach (int col in l1)
                {
                    dataGridView1.Rows[rowSoqr].Cells[col].Style.BackColor = Color.DarkGreen;
                    dataGridView1.Rows[rowSoqr].Cells[col].Style.ForeColor = Color.White;
                }
                foreach (int col in l2)
                {
                    dataGridView1.Rows[rowTot].Cells[col].Style.BackColor = Color.DarkRed;
                    dataGridView1.Rows[rowTot].Cells[col].Style.ForeColor = Color.White;
                }
                foreach (int col in l3)
                {
                    dataGridView1.Rows[rowSo].Cells[col].Style.BackColor = Color.DarkBlue;
                    dataGridView1.Rows[rowSo].Cells[col].Style.ForeColor = Color.White;
                }

            }
        }
    }
}
