/*
 * Opens the floating analysis panels on the worksheet tab that is currently selected, and adds,
 * renames and removes those worksheet tabs. A toolbar handler builds a four-string coords array
 * (width, height, top, left) that centres a 600×400 panel and passes it to an Apri* method. Each
 * Apri* method either brings an existing panel with the same name to the front or builds a new
 * one, giving it column headers and the form's shared fields. Lap List, Gap List, Accelerations
 * and Scenario panels may appear more than once, so their names get a numeric suffix taken from
 * the siblings already on the page. Removing a worksheet also deletes its sections from config.ini
 * before the tab itself is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MiriRio
{
    public partial class Principale : Form
    {

        /// <summary>
        /// Keeps one panel of this kind per page. Controls.Find with true also searches nested
        /// controls, and the name comparison ignores case, so a match anywhere under the page stops
        /// a second panel from being created.
        /// </summary>
        private void ApriLTvsOvertakings(string[] coords)
        {
            string NomeFinestra = "Laptime vs Overtaking Analisys";

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("OvertakingAnalisys", true);

            // When a panel is found, it is only raised to the top and the coords are ignored, so
            // an already open panel keeps its size and position.
            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            // The panel gets the page it lives on and this form, along with the shared setup, giri
            // and openingLayout fields.
            GraphForm finestra = new GraphForm(NomeFinestra, "OvertakingAnalisys", coords, setup, current, openingLayout, this, giri);
            current.Controls.Add(finestra);
            finestra.Visible = true;
            finestra.BringToFront();
        }

        /// <summary>
        /// Uses the same find-or-create pattern as the overtaking panel, keyed on the name
        /// "RacePrediction".
        /// </summary>
        private void ApriRacePrediction(string[] coords)
        {
            string NomeFinestra = "Race Prediction";

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("RacePrediction", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            GraphForm finestra = new GraphForm(NomeFinestra, "RacePrediction", coords, setup, current, openingLayout, this, giri);
            current.Controls.Add(finestra);
            finestra.Visible = true;
            finestra.BringToFront();
        }

        /// <summary>
        /// Turns a pattern with * wildcards into an anchored regex. Example: "Lap*" becomes
        /// "^Lap.*$", which matches "laplist3" because case is ignored. Every other character, "?"
        /// included, is escaped and so matched literally.
        /// </summary>
        private bool MatchWildcards(string pattern, string text)
        {
            pattern = "^" + Regex.Escape(pattern).Replace("\\*", ".*") + "$";

            return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// An empty NomeControllo, as sent by the toolbar button, asks for an automatic numbered
        /// name. A non-empty name is kept when other Lap Lists already exist or when openingLayout
        /// is true.
        /// </summary>
        public void ApriLapList(string[] coords, String NomeControllo)
        {
            String NomeFinestra = "Lap List";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            List<Control> foundLaps = new List<Control>();
            // Only direct children of the page are scanned, unlike the recursive Find used
            // elsewhere, and any name that merely contains "LapList" counts.
            foreach (Control item in current.Controls)
            {
                if (item.Name.Contains("LapList"))
                {
                    foundLaps.Add(item);
                }
            }

            // Orders LapList controls by name, with a null name sorting first. A shorter name sorts
            // first, so "LapList9" comes before "LapList10" and, after the reverse, element 0 has
            // the highest number.
            foundLaps.Sort((x, y) => x.Name == null || y.Name == null ? (x.Name == null ? (y.Name == null ? 0 : -1) : 1) : x.Name.Length != y.Name.Length ? x.Name.Length.CompareTo(y.Name.Length) : x.Name.CompareTo(y.Name));

            // Reversing puts the highest number at index 0, so the new suffix is built
            // from that entry plus one. With LapList0 and LapList1 open, the next name is
            // LapList2.
            foundLaps.Reverse();

            // While openingLayout is true, numbering is skipped completely and the name passed in
            // is used as given.
            if (!openingLayout)
            {
                if (foundLaps.Count() > 0)
                {
                    // "LapList" is 7 characters long, so removing them leaves the numeric suffix.
                    // Example: LapList4 gives "4" and then 5. If the text after the first 7
                    // characters is not an integer, Convert.ToInt32 throws a FormatException.
                    string numero = foundLaps.ElementAt(0).Name.Remove(0, 7);
                    int nomeControllo = Convert.ToInt32(numero) + 1;

                    // A name supplied by the caller takes precedence over the computed one.
                    if (NomeControllo.Length == 0)
                        NomeControllo = ("LapList" + nomeControllo);
                }
                else
                {
                    // When the page has no Lap List, the name becomes LapList0 whatever the caller
                    // passed.
                    NomeControllo = ("LapList" + 0);
                }
            }

            // The headers come to 6 plus one per sector. With Commons.NumSectors at 3 that gives
            // Lap, Driver, Laptime, Avg, Split1–Split3, Speed and ToD, which is 9 columns.
            colonne.Add("Lap");
            colonne.Add("Driver");
            colonne.Add("Laptime");
            colonne.Add("Avg");

            for (int x = 1; x <= Commons.NumSectors; x++)
                colonne.Add("Split" + x);

            colonne.Add("Speed");
            colonne.Add("ToD");

            // The header list is handed to CarTable together with coords and the shared setup,
            // giri and box objects.
            CarTable scheda = new CarTable(NomeControllo, NomeFinestra, colonne, coords, setup, current, openingLayout, this, giri, box);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            // The name is set after CarTable is added and shown, and the sibling scan above matches
            // on this Name. Each LapList therefore keeps a unique suffix only if this assignment
            // stays.
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// The existing-panel check searches for the fixed name "PercentAnalisys", but the new
        /// panel is named from the argument. The two match only when the caller passes exactly that
        /// name.
        /// </summary>
        public void ApriPercentAnalisys(string[] coords, String NomeControllo)
        {
            String NomeFinestra = "Percent Analisys";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("PercentAnalisys", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            // The three step values are copied from Commons into form fields each time a new panel
            // is opened, before the headers are built, so the header text follows whatever Commons
            // holds at that moment.
            firstStep = Commons.FirstStep;
            secondStep = Commons.SecondStep;
            thirdStep = Commons.ThirdStep;

            colonne.Add("Car");
            colonne.Add("Laps");
            colonne.Add("Best");
            colonne.Add("Best " + firstStep + "%");
            colonne.Add("Best " + secondStep + "%");
            colonne.Add("Best " + thirdStep + "%");

            // Each sector adds four columns: its best split and the best split for each of the
            // three steps. With 3 sectors the total is 6 + 12 + 4 = 22 columns.
            for (int x = 1; x <= Commons.NumSectors; x++)
            {
                colonne.Add("Best S" + x);
                colonne.Add("Best " + firstStep + "% S" + x);
                colonne.Add("Best " + secondStep + "% S" + x);
                colonne.Add("Best " + thirdStep + "% S" + x);
            }

            colonne.Add("Best Speed");
            colonne.Add("Best Speed " + firstStep + "%");
            colonne.Add("Best Speed " + secondStep + "%");
            colonne.Add("Best Speed " + thirdStep + "%");

            CarTable scheda = new CarTable(NomeControllo, NomeFinestra, colonne, coords, setup, current, openingLayout, this, giri, box);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// Works like the other single-instance panels, but it applies coords itself once the
        /// control has been added to the page.
        /// </summary>
        public void ApriFollowDriver(string[] coords)
        {
            String NomeFinestra = "Follow Car";
            string NomeControllo = "FollowCar";

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find(NomeControllo, true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            FollowCar scheda = new FollowCar(NomeControllo, NomeFinestra, coords, setup, current, openingLayout, this, giri);
            current.Controls.Add(scheda);
            // This call shows the meaning of the coords layout: [0] is width, [1] is height, [2]
            // is top and [3] is left. Each entry must parse as an integer, or Convert.ToInt32
            // throws.
            scheda.Size = new Size(Convert.ToInt32(coords[0]), Convert.ToInt32(coords[1]));
            scheda.Top = Convert.ToInt32(coords[2]);
            scheda.Left = Convert.ToInt32(coords[3]);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// A single Stints Resume is allowed per page. Its size and position are set here from
        /// coords, as for Follow Car.
        /// </summary>
        private void ApriStintsResume(string[] coords)
        {
            String NomeFinestra = "Stints Resume"; ;
            string NomeControllo = "StintsResume";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find(NomeControllo, true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            // An empty header list is passed for this table.
            CarTable scheda = new CarTable(NomeControllo, NomeFinestra, colonne, coords, setup, current, openingLayout, this, giri, box);
            current.Controls.Add(scheda);
            scheda.Size = new Size(Convert.ToInt32(coords[0]), Convert.ToInt32(coords[1]));
            scheda.Top = Convert.ToInt32(coords[2]);
            scheda.Left = Convert.ToInt32(coords[3]);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// Mirrors ApriLapList, using the "GapList" prefix. That prefix is also 7 characters, so
        /// the same Remove(0, 7) isolates the suffix, and the same openingLayout and empty-name
        /// rules apply.
        /// </summary>
        public void ApriGapList(string[] coords, String NomeControllo)
        {
            String NomeFinestra = "Gap List";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            List<Control> foundGaps = new List<Control>();
            foreach (Control item in current.Controls)
            {
                if (item.Name.Contains("GapList"))
                {
                    foundGaps.Add(item);
                }
            }

            // Same ordering as the LapList scan: the highest number comes first after the reverse,
            // so "GapList10" comes before "GapList9".
            foundGaps.Sort((x, y) => x.Name == null || y.Name == null ? (x.Name == null ? (y.Name == null ? 0 : -1) : 1) : x.Name.Length != y.Name.Length ? x.Name.Length.CompareTo(y.Name.Length) : x.Name.CompareTo(y.Name));

            foundGaps.Reverse();

            if (!openingLayout)
            {
                if (foundGaps.Count() > 0)
                {
                    // Example: with GapList0 and GapList3 on the page, the sorted and reversed
                    // list starts with GapList3, so the new name is GapList4.
                    string numero = foundGaps.ElementAt(0).Name.Remove(0, 7);
                    int nomeControllo = Convert.ToInt32(numero) + 1;

                    if (NomeControllo.Length == 0)
                        NomeControllo = ("GapList" + nomeControllo);
                }
                else
                {
                    NomeControllo = ("GapList" + 0);
                }
            }

            // The header list has a fixed set of 8 entries and does not depend on the number of
            // sectors.
            colonne.Add("Lap");
            colonne.Add("Driver");
            colonne.Add("Laptime");
            colonne.Add("Gap");
            // "Gap" is added twice on purpose in this list. CarTable receives two columns with the
            // same header, so column lookups by header text would be ambiguous.
            colonne.Add("Gap");
            colonne.Add("Gain/Loss");
            colonne.Add("ToD");
            colonne.Add("Gain/Loss in Stint");

            CarTable scheda = new CarTable(NomeControllo, NomeFinestra, colonne, coords, setup, current, openingLayout, this, giri, box);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// A single race ranking is allowed per page. Unlike CarTable, RankingTable does not
        /// receive setup, giri or box.
        /// </summary>
        private void ApriRaceRanking(string[] coords)
        {

            String NomeFinestra = "Race Ranking";

            int j = 0;

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("RaceRanking", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            // The total is 8 leading columns, plus one per sector, plus Speed, Best and Ideal at
            // the end.
            colonne.Add("Pos.");
            colonne.Add("Flag");
            colonne.Add("Car #");
            colonne.Add("Name");
            colonne.Add("Lap");
            colonne.Add("Laptime");
            colonne.Add("Gap");
            colonne.Add("Gap To Leader");
            // Sectors 4 and 5 get a fixed label appended to their header. Example: with NumSectors
            // at 5 the headers read Split1, Split2, Split3, then the labelled Split4 and Split5.
            // With 3 sectors no labels appear.
            for(j = 1; j <= Commons.NumSectors; j++)
            {
                if (j == 4)
                    colonne.Add("Split" + j + " (Porsche)");
                else if (j == 5)
                    colonne.Add("Split" + j + " (Ford)");
                else
                    colonne.Add("Split" + j);
            }
            colonne.Add("Speed");
            colonne.Add("Best");
            colonne.Add("Ideal");

            RankingTable scheda = new RankingTable(NomeFinestra, "RaceRanking", colonne, coords, current, openingLayout, this);
            current.Controls.Add(scheda);
            scheda.Visible = true;
            scheda.BringToFront();
        }

        /// <summary>
        /// Builds a fixed 12-column table: car, name, lap and car average, then four columns for
        /// each of two drivers.
        /// </summary>
        private void ApriWecQualy(string[] coords)
        {

            String NomeFinestra = "WEC Qualifying";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("WecQualy", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            colonne.Add("Car #");
            colonne.Add("Name");
            colonne.Add("Lap");
            colonne.Add("Car Avg");
            colonne.Add("Driver 1");
            colonne.Add("Driver 1 Lap");
            colonne.Add("Driver 1 Avg");
            colonne.Add("Driver 1 Best");
            colonne.Add("Driver 2");
            colonne.Add("Driver 2 Lap");
            colonne.Add("Driver 2 Avg");
            colonne.Add("Driver 2 Best");

            RankingTable scheda = new RankingTable(NomeFinestra, "WecQualy", colonne, coords, current, openingLayout, this);
            current.Controls.Add(scheda);
            scheda.Visible = true;
            scheda.BringToFront();
        }

        /// <summary>
        /// A single Passings table is allowed per page, with four fixed columns.
        /// </summary>
        private void ApriPassings(string[] coords)
        {

            String NomeFinestra = "Passings";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("Passings", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            colonne.Add("Car #");
            colonne.Add("ToD");
            colonne.Add("Gap");
            colonne.Add("Stint Lap/Lap");

            RankingTable scheda = new RankingTable(NomeFinestra, "Passings", colonne, coords, current, openingLayout, this);
            current.Controls.Add(scheda);
            scheda.Visible = true;
            scheda.BringToFront();
        }

        /// <summary>
        /// A single statistics table is allowed per page, with 16 fixed columns that cover totals,
        /// averages, stints and the next pit stop.
        /// </summary>
        private void ApriRaceStatistics(string[] coords)
        {
            String NomeFinestra = "Race Statistics";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("RaceStatistics", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            colonne.Add("Pos.");
            colonne.Add("Flag");
            colonne.Add("Car #");
            colonne.Add("Name");
            colonne.Add("Tot.Time");
            colonne.Add("Laps");
            colonne.Add("Pits");
            colonne.Add("Dry Avg");
            colonne.Add("Wet Avg");
            colonne.Add("Laps to Go");
            colonne.Add("Pits to Go");
            colonne.Add("Laps in Stint");
            colonne.Add("Stint Length");
            colonne.Add("Stint Duration");
            colonne.Add("Next Pit (Laps)");
            colonne.Add("Next Pit (ToD)");

            RankingTable scheda = new RankingTable(NomeFinestra, "RaceStatistics", colonne, coords, current, openingLayout, this);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
        }

        /// <summary>
        /// The lookup key "ProjectedFinalRanking" differs from the window title, and it is the key
        /// that decides uniqueness.
        /// </summary>
        private void ApriFinalRaceRanking(string[] coords)
        {

            String NomeFinestra = "Projected Final Ranking";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("ProjectedFinalRanking", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            colonne.Add("Pos.");
            colonne.Add("Car #");
            colonne.Add("Name");
            colonne.Add("Laps");
            colonne.Add("Pits");
            colonne.Add("Gap");
            colonne.Add("Race Time");
            colonne.Add("Delta Pos.");

            RankingTable scheda = new RankingTable(NomeFinestra, "ProjectedFinalRanking", colonne, coords, current, openingLayout, this);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
        }

        /// <summary>
        /// Best Laps lists the holder and lap for the best lap, for each sector and for speed.
        /// </summary>
        private void ApriBestLaps(string[] coords)
        {

            String NomeFinestra = "Best Laps";

            int j = 0;

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("BestLaps", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            colonne.Add("Car #");
            colonne.Add("Name");
            colonne.Add("Lap-BestLT");
            colonne.Add("Laptime");
            // Each sector adds three columns (name, lap and split) and uses the same labels for
            // sectors 4 and 5 as the race ranking. With 3 sectors the total is 4 + 9 + 3 = 16
            // columns.
            for (j = 1; j <= Commons.NumSectors; j++)
            {
                colonne.Add("Name S" + j);
                colonne.Add("Lap-Best S" + j);
                if (j == 4)
                    colonne.Add("Split" + j + " (Porsche)");
                else if (j == 5)
                    colonne.Add("Split" + j + " (Ford)");
                else
                    colonne.Add("Split" + j);
            }
            colonne.Add("Name Speed");
            colonne.Add("Lap-Best Speed");
            colonne.Add("Speed");

            RankingTable scheda = new RankingTable(NomeFinestra, "BestLaps", colonne, coords, current, openingLayout, this);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
        }

        /// <summary>
        /// A single pit-stop table is allowed per page. Like Stints Resume, it is given an empty
        /// header list.
        /// </summary>
        private void ApriBox(string[] coords)
        {
            String NomeFinestra = "Pit Stops Resume"; ;
            string NomeControllo = "PitStops";

            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find(NomeControllo, true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            CarTable scheda = new CarTable(NomeControllo, NomeFinestra, colonne, coords, setup, current, openingLayout, this, giri, box);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// A single track map is allowed per page, and the name is set again once the map has been
        /// added.
        /// </summary>
        private void ApriMappa(string[] coords)
        {
            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("TrackMap", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            // The same TrackMap class serves the "BallMap" panel as well. The different names let
            // both exist on one page at once.
            TrackMap scheda = new TrackMap("Track Map", "TrackMap", current, this, coords);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = "TrackMap";
        }

        /// <summary>
        /// A single track editor is allowed per page, using the same find-or-create steps as the
        /// map.
        /// </summary>
        private void ApriEditor(string[] coords)
        {
            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("TrackEditor", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            TrackEditor scheda = new TrackEditor("Track Editor", "TrackEditor", current, this, coords);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = "TrackEditor";
        }

        /// <summary>
        /// Opens a TrackMap under the name "BallMap". Its lookup ignores any "TrackMap" panel
        /// already on the page.
        /// </summary>
        private void ApriPalla(string[] coords)
        {
            TabPage current = tabControl1.SelectedTab;

            Control[] found = current.Controls.Find("BallMap", true);

            if (found.Count() > 0)
            {
                found.ElementAt(0).BringToFront();
                return;
            }

            TrackMap scheda = new TrackMap("Ball Map", "BallMap", current, this, coords);
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = "BallMap";
        }

        /// <summary>
        /// Unlike the Lap and Gap lists, this method takes no name argument. It starts from
        /// AccelerationsAnalisys0 and numbers itself even while a layout is opening.
        /// </summary>
        private void ApriAccelerationsAnalisys(string[] coords)
        {
            String NomeFinestra = "Accelerations Analisys";
            string NomeControllo = "AccelerationsAnalisys0";

            TabPage current = tabControl1.SelectedTab;

            List<Control> foundAccAn = new List<Control>();
            foreach (Control item in current.Controls)
            {
                if (item.Name.Contains("AccelerationsAnalisys"))
                {
                    foundAccAn.Add(item);
                }
            }

            // The suffix follows the highest number on the page, whatever the panels' order, and
            // no check is made for openingLayout.
            int nomeControllo;
            if (foundAccAn.Count() > 0)
            {
                // "AccelerationsAnalisys" is 21 characters long. Example: with suffixes 0 and 2 on
                // the page, Max returns 2 and the new name ends in 3. A sibling whose name has no
                // integer after those 21 characters makes Convert.ToInt32 throw.
                nomeControllo = foundAccAn.Max(c => Convert.ToInt32(c.Name.Remove(0, 21))) + 1;

                NomeControllo = ("AccelerationsAnalisys" + nomeControllo);
            }

            // This panel takes runningSettings instead of the setup, giri and box objects that the
            // table panels receive.
            AccelerationsAnalysis scheda = new AccelerationsAnalysis(NomeFinestra, NomeControllo, coords, this, current, openingLayout, runningSettings);
            current.Controls.Add(scheda);
            scheda.Visible = true;
            scheda.BringToFront();
            scheda.Name = NomeControllo;
        }

        /// <summary>
        /// Numbering works as it does for Lap List, but with the "Scenario" prefix and Max in place
        /// of sorting. An empty NomeControllo asks for the next free number.
        /// </summary>
        public void ApriScenarioTable(string[] coords, String NomeControllo)
        {
            List<string> colonne = new List<string>();

            TabPage current = tabControl1.SelectedTab;

            List<Control> foundLaps = new List<Control>();
            foreach (Control item in current.Controls)
            {
                if (item.Name.Contains("Scenario"))
                {
                    foundLaps.Add(item);
                }
            }

            // Any control whose name contains "Scenario" counts here, and the highest number
            // supplies the suffix. "Scenario" is 8 characters, which is why 8 are removed below.
            if (foundLaps.Count() > 0)
            {
                // Example: with Scenario0 and Scenario1 present, Max gives 1, so a caller that
                // passed an empty name gets Scenario2.
                int nomeControllo = foundLaps.Max(c => Convert.ToInt32(c.Name.Remove(0, 8))) + 1;

                if (NomeControllo.Length == 0)
                    NomeControllo = ("Scenario" + nomeControllo);
            }
            else
                NomeControllo = ("Scenario" + 0);

            ScenarioTab scheda = new ScenarioTab(coords, current, openingLayout, this);
            // Writes the size the scenario tab reports right after construction, before it is
            // added to the page, to the console.
            int x = scheda.Width;
            Console.WriteLine(x.ToString() + " " + scheda.Height.ToString());
            current.Controls.Add(scheda);
            scheda.BringToFront();
            scheda.Visible = true;
            scheda.Name = NomeControllo;
        }   

        /// <summary>
        /// This centring arithmetic is shared by every toolbar handler: top is half the tab height
        /// less half of 400, and left is half the tab width less half of 600. Example: a 1000×700
        /// tab control gives top 150 and left 200.
        /// </summary>
        private void RaceRankingButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriRaceRanking(coords);
        }

        private void StatisticsButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriRaceStatistics(coords);
        }

        private void racePredButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriRacePrediction(coords);
        }

        private void FinalRankingButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriFinalRaceRanking(coords);
        }

        private void bestButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriBestLaps(coords);
        }

        /// <summary>
        /// A double-click places an empty text box at the top-left corner of the selected page and
        /// gives it focus for entering a new tab title. The box is kept in the dynamictextbox field
        /// so the key handler can read and remove it.
        /// </summary>
        private void tabControl1_DoubleClick(object sender, EventArgs e)
        {
            dynamictextbox = new TextBox();

            TabPage currentTabPage = tabControl1.SelectedTab;

            dynamictextbox.Visible = true;
            dynamictextbox.Name = ("tempTabName");
            dynamictextbox.Text = "";
            dynamictextbox.Top = 0;
            dynamictextbox.Left = 0;

            dynamictextbox.PreviewKeyDown += new PreviewKeyDownEventHandler(dynamictextbox_PreviewKeyDown);

            currentTabPage.Controls.Add(dynamictextbox);
            dynamictextbox.BringToFront();
            dynamictextbox.Select();
        }

        private void dynamictextbox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            TabPage currentTabPage = tabControl1.SelectedTab;

            // Key value 13 is Enter, which commits the title. Escape throws the text away. Any
            // other key leaves the box open.
            if (e.KeyValue == 13)
            {
                // The title is taken from whichever page is selected when the key arrives, and a
                // "*" is appended. The remove handler strips that "*" when it matches titles
                // against config.ini.
                currentTabPage.Text = dynamictextbox.Text + "*";
                currentTabPage.Controls.Remove(dynamictextbox);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                currentTabPage.Controls.Remove(dynamictextbox);
            }
        }

        /// <summary>
        /// maxNumTabpage only ever grows, so a new tab never reuses a number. Example: at 3, the
        /// new tab is tabPage4 and the counter becomes 4. Selecting the new tab makes it the target
        /// for the next Apri* call.
        /// </summary>
        private void addWorksheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string name = "tabPage" + (maxNumTabpage + 1).ToString();
            maxNumTabpage++;

            TabPage tb1 = new TabPage(name);
            tb1.Name = name;
            tabControl1.TabPages.Add(tb1);
            tabControl1.SelectedTab = tb1;
        }

        private void removeWorksheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> sectionsToRemove = new List<string>();
            // The tab's visible text is the fallback section name when no "Name" key in the file
            // matches it.
            string nameSection = tabControl1.SelectedTab.Text;

            // At least one worksheet must stay open, so removal is refused when only one tab is
            // left.
            if (tabControl1.TabPages.Count > 1)
            {
                IniFile ini = new IniFile();
                
                // The relative path resolves against the process's current working directory.
                string path = @".\config.ini";

                ini.Load(path);

                // The saved layout identifies a sheet by its section name ("tabPage..."), while
                // the visible title is stored under a "Name" key. This scan maps the current title,
                // less the unsaved-changes "*" that Name never holds, back to its section. Sections
                // containing "SetupNS" are skipped.
                foreach (IniFile.IniSection section in ini.Sections)
                {
                    if (section.Name.Contains("tabPage") && !section.Name.Contains("SetupNS"))
                    {
                        foreach (IniFile.IniSection.IniKey k in section.Keys)
                        {
                            // When several sections carry the same Name, the last one read wins.
                            if (k.Name.Equals("Name") && k.Value.Equals(tabControl1.SelectedTab.Text.TrimEnd('*')))
                            {
                                nameSection = section.Name;
                            }
                        }
                    }
                }

                foreach (IniFile.IniSection section in ini.Sections)
                {
                    // Removes the sheet's own section and any section whose name contains the
                    // sheet name followed by "_". Example: for tabPage2 that covers tabPage2 and
                    // tabPage2_LapList0, but not tabPage12_LapList0.
                    if (section.Name.Equals(nameSection) || section.Name.Contains(nameSection + "_"))
                    {
                        sectionsToRemove.Add(section.Name);
                    }
                }

                // Section names are gathered in the first pass and removed in this separate loop,
                // so ini.Sections is never changed while it is being enumerated.
                foreach (string sec in sectionsToRemove)
                {
                    ini.RemoveSection(sec);
                }

                // The file is saved before the tab is removed, so the saved layout no longer lists
                // the sheet even if the tab removal that follows throws.
                ini.Save(path);

                // The focus leaves the page first: Mono moves a focus held inside a removed page
                // through the tab control, which then reads the removed page's index and throws.
                tabControl1.Select();
                tabControl1.TabPages.Remove(tabControl1.SelectedTab);
            }
            else
            {
                MessageBox.Show("You can't remove this tabPage!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void StintsResumeButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriStintsResume(coords);
        }

        /// <summary>
        /// Passing an empty name tells ApriLapList to pick the next free LapList number.
        /// </summary>
        private void LapListButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriLapList(coords, "");
        }

        /// <summary>
        /// As with Lap List, the empty name makes ApriGapList choose the next GapList number on the
        /// selected page.
        /// </summary>
        private void GapListButton_Click(object sender, EventArgs e)
        {
            string[] coords = new string[4];

            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            coords[2] = Convert.ToString(tabControl1.Height / 2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width / 2 - 300);

            ApriGapList(coords, "");
        }
    }
}
