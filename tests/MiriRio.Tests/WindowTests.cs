using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MiriRio;
using Xunit;

namespace MiriRio.Tests
{
    /// <summary>
    /// The user's jobs, through the main window as Program creates it, on the test race of
    /// RaceFolder (cars 7 and 12, six laps each).
    /// </summary>
    public class WindowTests
    {
        // The charts carry times as a time of day on 20 November 2012.
        private static readonly double Day = new DateTime(2012, 11, 20).ToOADate();

        internal static DataGridView Grid(Control panel)
        {
            return Gui.Get<DataGridView>(panel, "dataGridView1");
        }

        internal static string Cell(DataGridView grid, int row, string column)
        {
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }

        /// <summary>
        /// Waits until a table shows expected in a cell and its worker is done: the tables fill
        /// their rows on a worker, and while it is busy a new refresh starts no fill.
        /// </summary>
        internal static void Shows(Gui g, DataGridView grid, int row, string column, string expected)
        {
            System.ComponentModel.BackgroundWorker worker = Gui.Get<System.ComponentModel.BackgroundWorker>(grid.FindForm(), "backgroundWorker1");
            try
            {
                g.WaitFor(() => grid.Rows.Count > row && Cell(grid, row, column) == expected && !worker.IsBusy, column, 5);
            }
            catch (TimeoutException)
            {
            }
            Assert.Equal(expected, grid.Rows.Count > row ? Cell(grid, row, column) : "(no row " + row + ")");
        }

        internal static Series SeriesOf(GraphForm graph, string name)
        {
            return Gui.Get<Chart>(graph, "chart1").Series.FindByName(name);
        }

        /// <summary>A lap time point of a chart, in ms.</summary>
        internal static int Ms(double y)
        {
            return (int)Math.Round((y - Day) * Commons.MSPERDAY);
        }

        internal static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Ticks car n's box in a list panel as a click does: the item is selected, then checked.</summary>
        internal static void PickCar(Gui g, CarTable list, int item)
        {
            CheckedListBox cars = Gui.Get<CheckedListBox>(list, "checkedListBox1");
            cars.SelectedIndex = item;
            cars.SetItemChecked(item, true);
            g.Pump(200);
        }

        internal static void SelectAllTraces(Gui g, GraphForm graph)
        {
            Gui.Get<ToolStripMenuItem>(graph, "selectAllToolStripMenuItem").PerformClick();
            g.Pump(200);
        }

        internal static void StopTime(Gui g, string hhmm)
        {
            ToolStripTextBox box = g.Field<ToolStripTextBox>("toolStripTextBox1");
            box.Text = hhmm;
            Call(g.Window, "toolStripTextBox1_KeyDown", box, new KeyEventArgs(Keys.Enter));
            g.Pump(200);
        }

        internal static void Race(RaceFolder f)
        {
            f.WriteSession("race", RaceFolder.RaceLaps());
        }

        [Fact]
        public void StartRestoresTheSavedLayout()
        {
            Gui.Run(g =>
            {
                TabControl tabs = g.Field<TabControl>("tabControl1");
                Assert.Equal(new[] { "Race", "Graphs" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Control ranking = tabs.TabPages[0].Controls["RaceRanking"];
                Assert.Equal(new System.Drawing.Rectangle(20, 10, 500, 300), ranking.Bounds);
                Assert.Null(tabs.TabPages[0].Controls["LapAnalisys"]);
                Assert.IsType<GraphForm>(tabs.TabPages[1].Controls["LapAnalisys"]);
                Assert.Equal(new System.Drawing.Rectangle(60, 50, 400, 250), tabs.TabPages[1].Controls["LapList2"].Bounds);
            }, f => f.WriteConfig(
                "[tabPage1]\nName=Race\nRaceRanking=500,300,10,20,\n\n" +
                "[tabPage3]\nName=Graphs\nLapAnalisys=600,350,30,40,\nLapList2=400,250,50,60,\n"));
        }

        [Fact]
        public void ConnectionSettingsSaveIntoNetIni()
        {
            Gui.Run(g =>
            {
                g.Click("connectionSettingsToolStripMenuItem");
                LanSettings settings = Application.OpenForms.OfType<LanSettings>().Single();
                Gui.Get<TextBox>(settings, "nickNameStr").Text = "pitwall";
                Gui.Get<NumericUpDown>(settings, "myCarText").Value = 12;
                Gui.Get<Button>(settings, "saveButton").PerformClick();
                g.Pump(200);
                string[] ini = File.ReadAllLines(Path.Combine(g.Folder.Path, "net.ini"));
                Assert.Contains("Nickname=pitwall", ini);
                Assert.Contains("MyCar=12", ini);
                Assert.Contains("FTPServer=127.0.0.1", ini);
                Assert.Empty(Application.OpenForms.OfType<LanSettings>());
            });
        }

        [Fact]
        public void RaceSettingsShowNetIniAndSaveBack()
        {
            Gui.Run(g =>
            {
                g.Click("raceSettingsToolStripMenuItem");
                RaceSettings race = g.Window.Controls.OfType<RaceSettings>().Single();
                Assert.Equal(40, Gui.Get<NumericUpDown>(race, "tyresVal").Value);
                Assert.Equal(30, Gui.Get<NumericUpDown>(race, "pitlaneVal").Value);
                Gui.Get<NumericUpDown>(race, "pitlaneVal").Value = 45;
                Gui.Get<Button>(race, "saveButton").PerformClick();
                g.Pump(200);
                Assert.Equal(45000, Commons.PitlaneDelta);
                string[] ini = File.ReadAllLines(Path.Combine(g.Folder.Path, "net.ini"));
                Assert.Contains("Pitlane=45", ini);
                Assert.Contains("Tyres=40", ini);
            }, f => File.WriteAllText(Path.Combine(f.Path, "net.ini"),
                File.ReadAllText(Path.Combine(f.Path, "net.ini")).Replace("Tyres=25", "Tyres=40")));
        }

        [Fact]
        public void LoadSessionAndSaveSessionTheFilesItReads()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                Assert.EndsWith("race.lmc", g.Window.Text);
                Assert.Equal("Laps: 12", g.Field<ToolStripStatusLabel>("totLapsLabel").Text);
                string saved = Path.Combine(g.Folder.Path, "Saved");
                g.FileAnswers.Enqueue(Path.Combine(saved, "copy.lmc"));
                g.Click("saveSessionToolStripMenuItem");
                g.WaitFor(() => File.Exists(Path.Combine(saved, "copy_BoxHistory.NS")), "the saved session");
                foreach (string part in new[] { ".lmc", "_setUp.NS", "_BoxHistory.NS" })
                    Assert.Equal(File.ReadAllBytes(Path.Combine(saved, "race" + part)), File.ReadAllBytes(Path.Combine(saved, "copy" + part)));
                g.LoadSession("copy");
                Assert.EndsWith("copy.lmc", g.Window.Text);
                Assert.Equal("Laps: 12", g.Field<ToolStripStatusLabel>("totLapsLabel").Text);

                // A session without its box history is refused, and the updates go on.
                File.Delete(Path.Combine(saved, "copy_BoxHistory.NS"));
                g.FileAnswers.Enqueue(Path.Combine(saved, "copy.lmc"));
                g.Click("loadSessionToolStripMenuItem");
                g.WaitFor(() => g.Shown.Any(s => s.Contains("box history file of the session not found")), "the warning");
                Assert.False(Commons.Semaphore);
            }, Race);
        }

        [Fact]
        public void ComparisonAddsAndRemovesACarOfTheOtherSession()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("LapAnalisysButton");
                GraphForm graph = g.Panel<GraphForm>("LapAnalisys");
                g.FileAnswers.Enqueue(Path.Combine(g.Folder.Path, "Saved", "other.lmc"));
                g.Click("loadComparisonToolStripMenuItem");
                Assert.Equal(File.ReadAllBytes(Path.Combine(g.Folder.Path, "Saved", "other.lmc")), File.ReadAllBytes(Path.Combine(g.Folder.Path, "Live", "LapStructComp.lmc")));
                Assert.True(File.Exists(Path.Combine(g.Folder.Path, "Live", "SetUpComp.NS")));

                ToolStripDropDownButton compare = Gui.Get<ToolStrip>(graph, "toolStrip1").Items.OfType<ToolStripDropDownButton>().Single(i => i.Text == "Cars Compare");
                compare.DropDownItems["12 Beta Motorsport"].PerformClick();
                g.Pump(200);
                Series compared = Gui.Get<Chart>(graph, "chart1").Series.Single(s => s.Name.Contains("*"));
                Assert.Equal(new[] { 95000, 95000 }, compared.Points.Select(p => Ms(p.YValues[0])));

                g.Click("closeComparisonToolStripMenuItem");
                Assert.DoesNotContain(Gui.Get<Chart>(graph, "chart1").Series, s => s.Name.Contains("*"));
                Assert.DoesNotContain(Gui.Get<ToolStrip>(graph, "toolStrip1").Items.Cast<ToolStripItem>(), i => i.Text == "Cars Compare");
            }, f =>
            {
                f.WriteSession("other", new[] { new RaceFolder.LapRecord(12, "Neri", 31000, 32000, 32000), new RaceFolder.LapRecord(12, "Neri", 31000, 32000, 32000) });
                Race(f);
            });
        }

        [Fact]
        public void WorksheetsAreAddedRenamedSavedAndRemoved()
        {
            Gui.Run(g =>
            {
                TabControl tabs = g.Field<TabControl>("tabControl1");
                string ini = Path.Combine(g.Folder.Path, "config.ini");
                g.Click("aToolStripMenuItem");
                Assert.Equal(2, tabs.TabPages.Count);
                Assert.Equal("tabPage2", tabs.SelectedTab.Name);

                System.Drawing.Rectangle tab2 = tabs.GetTabRect(1);
                Gui.LeftClick(tabs, tab2.X + tab2.Width / 2, tab2.Y + tab2.Height / 2, true);
                TextBox name = (TextBox)tabs.SelectedTab.Controls["tempTabName"];
                name.Text = "Gaps";
                Message enter = Message.Create(name.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero); // WM_KEYDOWN
                name.PreProcessControlMessage(ref enter);
                Assert.Equal("Gaps*", tabs.SelectedTab.Text);
                Assert.Null(tabs.SelectedTab.Controls["tempTabName"]);

                g.Click("RaceRankingButton");
                g.Click("saveWorksheetToolStripMenuItem");
                Assert.Equal("Gaps", tabs.SelectedTab.Text);
                string[] lines = File.ReadAllLines(ini);
                int page = Array.IndexOf(lines, "[tabPage2]");
                Assert.True(page >= 0);
                Assert.Equal("Name=Gaps", lines[page + 1]);
                Assert.StartsWith("RaceRanking=600,400,", lines[page + 2]);

                tabs.TabPages[0].Text = "Main*";
                g.Click("saveAllWorksheetsToolStripMenuItem");
                lines = File.ReadAllLines(ini);
                Assert.Contains("Name=Main", lines);
                Assert.Contains("Name=Gaps", lines);

                g.Click("removeWorksheetToolStripMenuItem");
                Assert.Equal(1, tabs.TabPages.Count);
                lines = File.ReadAllLines(ini);
                Assert.DoesNotContain("[tabPage2]", lines);
                Assert.Contains("[tabPage1]", lines);

                // Tab A dragged over tab C of A,B,C, with the screen point that drag events carry.
                g.Click("aToolStripMenuItem");
                g.Click("aToolStripMenuItem");
                System.Drawing.Rectangle c = tabs.GetTabRect(2);
                System.Drawing.Point over = tabs.PointToScreen(new System.Drawing.Point(c.X + c.Width / 2, c.Y + c.Height / 2));
                Call(tabs, "OnDragOver", new DragEventArgs(new DataObject(tabs.TabPages[0]), 1, over.X, over.Y, DragDropEffects.All, DragDropEffects.None));
                g.Click("saveAllWorksheetsToolStripMenuItem");
                Assert.Equal(new[] { "[tabPage3]", "[tabPage4]", "[tabPage1]" }, File.ReadAllLines(ini).Where(l => l.StartsWith("[")));

                // A page whose title shows unsaved changes ("*") leaves config.ini as well.
                tabs.SelectedIndex = 0;
                tabs.SelectedTab.Text += "*";
                g.Click("removeWorksheetToolStripMenuItem");
                Assert.Equal(new[] { "[tabPage4]", "[tabPage1]" }, File.ReadAllLines(ini).Where(l => l.StartsWith("[")));
            });
        }

        [Fact]
        public void TilingArrangesThePanelsAndF1CyclesThem()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                foreach (string b in new[] { "RaceRankingButton", "StatisticsButton", "bestButton" })
                    g.Click(b);
                TabPage page = g.Field<TabControl>("tabControl1").SelectedTab;
                List<Form> panels = page.Controls.OfType<Form>().ToList();
                int w = page.ClientSize.Width, h = page.ClientSize.Height;

                g.Click("tileHorizontallyToolStripMenuItem");
                Assert.All(panels, p => Assert.Equal(0, p.Left));
                Assert.All(panels, p => Assert.Equal(w, p.Width));
                Assert.Equal(new[] { 0, h / 3, 2 * (h / 3) }, panels.Select(p => p.Top).OrderBy(t => t));

                g.Click("tileVerticallyToolStripMenuItem");
                Assert.All(panels, p => Assert.Equal(0, p.Top));
                Assert.All(panels, p => Assert.Equal(h, p.Height));
                Assert.Equal(new[] { 0, w / 3, 2 * (w / 3) }, panels.Select(p => p.Left).OrderBy(l => l));

                g.Click("tileTestToolStripMenuItem");
                Assert.Equal(new[] { 0, 0, w / 2 }, panels.Select(p => p.Left).OrderBy(l => l));
                Assert.Equal(new[] { 0, 0, h / 2 }, panels.Select(p => p.Top).OrderBy(t => t));
                Assert.All(panels, p => Assert.Equal(new System.Drawing.Size(w / 2, h / 2), p.Size));

                HashSet<Control> fronts = new HashSet<Control>();
                for (int i = 0; i < 4; i++)
                {
                    Call(g.Window, "Principale_KeyDown", g.Window, new KeyEventArgs(Keys.F1));
                    fronts.Add(page.Controls[0]);
                }
                Assert.Equal(3, fronts.Count);
            }, Race);
        }

        [Fact]
        public void TablesShowTheSessionComputed()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                foreach (string b in new[] { "RaceRankingButton", "toolStripButton1", "StatisticsButton", "bestButton", "FinalRankingButton" })
                    g.Click(b);
                // Car 7: 597 s in six laps; car 12: 625 s, best lap 97.000 on lap 2, ideal 32+32+32.5.
                DataGridView ranking = Grid(g.Panel<RankingTable>("RaceRanking"));
                Shows(g, ranking, 0, "Car #", "7");
                Shows(g, ranking, 1, "Car #", "12");
                Shows(g, ranking, 1, "Gap To Leader", "00:28.000");
                Shows(g, ranking, 1, "Best", "1:37.000");
                Shows(g, ranking, 1, "Ideal", "1:36.500");

                // WEC: car average of the drivers' averages of their two best valid laps.
                DataGridView wec = Grid(g.Panel<RankingTable>("WecQualy"));
                Shows(g, wec, 0, "Car #", "12");
                Shows(g, wec, 0, "Car Avg", "01:37.500");
                Shows(g, wec, 1, "Car Avg", "01:38.500");

                // Car 12's dry average leaves out lap 1 and the in and out laps: (97+97+98)/3.
                DataGridView stats = Grid(g.Panel<RankingTable>("RaceStatistics"));
                Shows(g, stats, 1, "Car #", "12");
                Shows(g, stats, 1, "Dry Avg", "1:37.333");
                Shows(g, stats, 1, "Pits", "1");
                Shows(g, stats, 1, "Laps", "6");

                DataGridView bests = Grid(g.Panel<RankingTable>("BestLaps"));
                Shows(g, bests, 0, "Car #", "12");
                Shows(g, bests, 0, "Laptime", "01:37.000");
                Shows(g, bests, 0, "Lap-BestLT", "2");
                Shows(g, bests, 0, "Split3", "00:32.500");

                DataGridView final = Grid(g.Panel<RankingTable>("ProjectedFinalRanking"));
                Shows(g, final, 0, "Car #", "12");
                Shows(g, final, 1, "Car #", "7");
                Shows(g, final, 1, "Delta Pos.", "-1");
            }, Race);
        }

        [Fact]
        public void ListsShowTheChosenCars()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                foreach (string b in new[] { "LapListButton", "GapListButton", "StintsResumeButton", "pitStopsButton", "percentAnalisysToolStripButton4" })
                    g.Click(b);
                TabPage page = g.Field<TabControl>("tabControl1").SelectedTab;
                foreach (CarTable list in page.Controls.OfType<CarTable>())
                    PickCar(g, list, 1);

                DataGridView laps = Grid(g.Panel<CarTable>("LapList0"));
                Assert.Equal(6, laps.Rows.Count);
                Assert.Equal(new[] { "01:39.000", "01:37.000", "01:37.000", "02:03.000", "01:51.000", "01:38.000" },
                    laps.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Laptime"].Value)));
                Assert.Equal("5 / 1", Cell(laps, 4, "Lap"));
                Assert.Equal("Bianchi", Cell(laps, 4, "Driver"));
                Assert.Equal("00:58.000", Cell(laps, 3, "Split3"));

                // Car 7 against the leader: 1, 2 and 6 s behind car 12, then ahead.
                PickCar(g, g.Panel<CarTable>("GapList0"), 0);
                DataGridView gaps = Grid(g.Panel<CarTable>("GapList0"));
                Assert.Equal(new[] { "-1", "-2", "-6", "0", "0", "0" }, gaps.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Gap"].Value)));
                Assert.Equal(new[] { "-1", "-1", "-4", "6", "0", "0" }, gaps.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Gain/Loss"].Value)));
                // Against car 12, then a class change: the gaps go back to the leader with the Versus menu.
                CarTable gapList = g.Panel<CarTable>("GapList0");
                ToolStripDropDownButton versus = Gui.Get<ToolStripDropDownButton>(gapList, "menuGapVersus");
                versus.DropDownItems["12 Beta Motorsport"].PerformClick();
                g.Pump(200);
                Assert.Equal(new[] { "-1", "-2", "-6", "17.5", "29", "28" }, gaps.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Gap"].Value)));
                Gui.Get<ToolStripMenuItem>(gapList, "allClassesToolStripMenuItem").PerformClick();
                PickCar(g, gapList, 1);
                PickCar(g, gapList, 0);
                Assert.True(((ToolStripMenuItem)versus.DropDownItems["Leader"]).Checked);
                Assert.Equal(new[] { "-1", "-2", "-6", "0", "0", "0" }, gaps.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Gap"].Value)));

                DataGridView stints = Grid(g.Panel<CarTable>("StintsResume"));
                Assert.Equal(new[] { "Verdi", "Bianchi" }, new[] { Cell(stints, 0, "Stint 1"), Cell(stints, 0, "Stint 2") });
                Assert.Equal("4/00:06:56", Cell(stints, 1, "Stint 1"));

                DataGridView pits = Grid(g.Panel<CarTable>("PitStops"));
                Assert.Equal(new[] { "Verdi", "4", "14:07:00", "00:25.000", "00:58.000", "45.50" },
                    pits.Rows.Cast<DataGridViewRow>().Take(6).Select(r => Convert.ToString(r.Cells["Pit 1"].Value)));

                DataGridView percent = Grid(g.Panel<CarTable>("PercentAnalisys"));
                Assert.Equal("12 Beta Motorsport", Cell(percent, 0, "Car"));
                Assert.Equal("1:37.000", Cell(percent, 0, "Best"));
            }, Race);
        }

        [Fact]
        public void GraphsPlotTheSessionsLaps()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                foreach (string b in new[] { "LapAnalisysButton", "GapAnalisysButton", "SectorsAnalisys", "racePredButton", "positionButton", "toolStripButton3" })
                    g.Click(b);
                foreach (GraphForm graph in g.Field<TabControl>("tabControl1").SelectedTab.Controls.OfType<GraphForm>())
                    SelectAllTraces(g, graph);

                Series lap12 = SeriesOf(g.Panel<GraphForm>("LapAnalisys"), "12 Beta Motorsport");
                Assert.Equal(new[] { 99000, 97000, 97000, 123000, 111000, 98000 }, lap12.Points.Select(p => Ms(p.YValues[0])));
                Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, lap12.Points.Select(p => p.XValue));
                // Its last lap sits on the plot's right edge: a double-click just beside it, within
                // the point's tolerance, highlights the trace.
                Chart lapChart = Gui.Get<Chart>(g.Panel<GraphForm>("LapAnalisys"), "chart1");
                ChartArea lapArea = lapChart.ChartAreas[0];
                Call(lapChart, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2,
                    (int)lapArea.AxisX.ValueToPixelPosition(6) + 2, (int)lapArea.AxisY.ValueToPixelPosition(lap12.Points[5].YValues[0]), 0));
                Assert.Equal(5, lap12.BorderWidth);

                // Car 7 is 1, 2 and 6 s behind car 12 after laps 1 to 3, then leads; the scale
                // runs from no gap to the largest.
                GraphForm gap = g.Panel<GraphForm>("GapAnalisys");
                Series gap7 = SeriesOf(gap, "7 Alpha Racing");
                Assert.Equal(new[] { 1000, 2000, 6000, 0, 0, 0 }, gap7.Points.Select(p => Ms(p.YValues[0])));
                Axis gapY = Gui.Get<Chart>(gap, "chart1").ChartAreas[0].AxisY;
                Assert.Equal(new[] { 0, 6000 }, new[] { Ms(gapY.Minimum), Ms(gapY.Maximum) });

                Series sector1 = SeriesOf(g.Panel<GraphForm>("SectorsAnalisys0"), "12 Beta Motorsport");
                Assert.Equal(new[] { 33000, 32000, 32000, 32000, 45000, 32500 }, sector1.Points.Select(p => Ms(p.YValues[0])));
                // Top speeds sorted (laps 6 to 1) with in/out laps hidden: only lap 5, after the
                // in-lap 4, is hidden, as the second point.
                GraphForm sectors = g.Panel<GraphForm>("SectorsAnalisys0");
                Gui.Get<ToolStripDropDownButton>(sectors, "menuSettori").DropDownItems[Commons.NumSectors].PerformClick();
                Gui.Get<ToolStripMenuItem>(sectors, "HidePitStops").PerformClick();
                Gui.Get<ToolStripItem>(sectors, "sortedItem").PerformClick();
                g.Pump(200);
                Assert.Equal(new[] { 1 }, SeriesOf(sectors, "12 Beta Motorsport").Points.Select((p, i) => p.IsEmpty ? i : -1).Where(i => i >= 0));

                Series position7 = SeriesOf(g.Panel<GraphForm>("PositionAnalisys"), "7 Alpha Racing");
                Assert.Equal(new double[] { 2, 2, 2, 1, 1, 1 }, position7.Points.Select(p => p.YValues[0]));

                // The prediction runs to the race's end: six hours of about 100 s laps.
                Assert.True(SeriesOf(g.Panel<GraphForm>("RacePrediction"), "7 Alpha Racing").Points.Count > 200);

                // Car 7's laps 2 to 6 against its overtakes on each lap; car 12's trend, from laps
                // that all have none, has no values and sets no scale.
                GraphForm overtaking = g.Panel<GraphForm>("OvertakingAnalisys");
                Series over7 = SeriesOf(overtaking, "7 Alpha Racing");
                Assert.Equal(new[] { 98000, 101000, 99500, 99500, 99000 }, over7.Points.Select(p => Ms(p.YValues[0])));
                Assert.Equal(new double[] { 0, 0, 1, 0, 0 }, over7.Points.Select(p => p.XValue));
                Assert.Equal(10, SeriesOf(overtaking, "7 Alpha RacingTrend").Points.Count);
                Axis overY = Gui.Get<Chart>(overtaking, "chart1").ChartAreas[0].AxisY;
                Assert.Equal(new[] { 97000, 101000 }, new[] { Ms(overY.Minimum), Ms(overY.Maximum) });
            }, Race);
        }

        [Fact]
        public void GraphActionsFilterClassesAndSwitchToDrivers()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("LapAnalisysButton");
                GraphForm graph = g.Panel<GraphForm>("LapAnalisys");
                Chart chart = Gui.Get<Chart>(graph, "chart1");

                // View > LMP2 leaves car 7 (class 1) alone in the grid.
                Gui.Get<ToolStripMenuItem>(graph, "lMP2ToolStripMenuItem").PerformClick();
                g.Pump(200);
                DataGridView grid = Grid(graph);
                Assert.Equal(new[] { "7" }, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => Convert.ToString(r.Cells[2].Value)));
                Gui.Get<ToolStripMenuItem>(graph, "allClassesToolStripMenuItem").PerformClick();
                g.Pump(200);

                // Drivers mode: a trace per driver.
                ToolStripItem drivers = Gui.Get<ToolStripItem>(graph, "driversItem");
                drivers.PerformClick();
                g.Pump(200);
                SelectAllTraces(g, graph);
                Series bianchi = chart.Series.FindByName("12 Bianchi");
                Assert.Equal(new[] { 111000, 98000, 98000, 98000 }, bianchi.Points.Select(p => Ms(p.YValues[0])));
                Gui.Get<ToolStripItem>(graph, "carsItem").PerformClick();
                g.Pump(200);
                SelectAllTraces(g, graph);
                Assert.Equal(8, chart.Series.FindByName("12 Beta Motorsport").Points.Count);

                // A driver's overtakes are counted on his own laps: car 7 ends a lap during
                // Bianchi's second (597 s, between 527 and 625 s) and none during his third.
                g.Click("toolStripButton3");
                GraphForm overtaking = g.Panel<GraphForm>("OvertakingAnalisys");
                Gui.Get<ToolStripItem>(overtaking, "driversItem").PerformClick();
                g.Pump(200);
                SelectAllTraces(g, overtaking);
                Assert.Equal(new double[] { 0, 1, 0 }, SeriesOf(overtaking, "12 Bianchi").Points.Select(p => p.XValue));
            }, f => f.WriteSession("race", RaceFolder.RaceLaps().Concat(new[] {
                new RaceFolder.LapRecord(12, "Bianchi", 33000, 32000, 33000),
                new RaceFolder.LapRecord(7, "Rossi", 33000, 33000, 64000, Commons.INLAP),
                new RaceFolder.LapRecord(12, "Bianchi", 33000, 32000, 33000) })));
        }

        [Fact]
        public void FollowCarShowsCar12()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("toolStripButton2");
                FollowCar follow = g.Panel<FollowCar>("FollowCar");
                Gui.Get<ComboBox>(follow, "comboBox1").SelectedItem = "12 - Beta Motorsport";
                g.Pump(200);
                DataGridView grid = Grid(follow);
                Dictionary<string, string> shown = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => Convert.ToString(r.Cells[0].Value), r => Convert.ToString(r.Cells[1].Value));
                Assert.Equal("2", shown["Position"]);
                Assert.Equal("1", shown["Class Position"]);
                Assert.Equal("6", shown["Laps"]);
                Assert.Equal("1:37.000", shown["Best Lap"]);
                Assert.Equal("1", shown["Pit Stops"]);
                Assert.Equal("00:28.000", shown["Gap Ahead"]);
                Assert.Equal("Bianchi", shown["Driver"]);
            }, Race);
        }
        [Fact]
        public void TrackEditorSavesTheTrackTheMapShowsWithTheCars()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("trackEditorToolStripMenuItem");
                TrackEditor editor = g.Panel<TrackEditor>("TrackEditor");
                PictureBox area = Gui.Get<PictureBox>(editor, "pictureBox1");
                int cx = area.ClientSize.Width / 2, cy = area.ClientSize.Height / 2, r = Math.Min(cx, cy) / 2;
                foreach (System.Drawing.Point p in new[] { new System.Drawing.Point(cx - r, cy - r), new System.Drawing.Point(cx + r, cy - r), new System.Drawing.Point(cx + r, cy + r), new System.Drawing.Point(cx - r, cy + r) })
                    Call(editor, "pictureBox1_MouseClick", area, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                Gui.Get<ToolStripButton>(editor, "sectorButton").Checked = true;
                Call(editor, "pictureBox1_MouseClick", area, new MouseEventArgs(MouseButtons.Left, 1, cx + r + 2, cy + r + 2, 0));
                Call(editor, "pictureBox1_MouseClick", area, new MouseEventArgs(MouseButtons.Left, 1, cx - r - 2, cy - r - 2, 0));
                Gui.Get<ToolStripButton>(editor, "saveButton").PerformClick();

                string[] track = File.ReadAllLines(Path.Combine(g.Folder.Path, "track.trk"));
                Assert.Equal(new[] { "SECTORS", "2", "0" }, track.Skip(4));
                int[][] points = track.Take(4).Select(l => l.Split(';').Select(int.Parse).ToArray()).ToArray();
                Assert.True(points[0][0] < points[1][0] && points[1][1] < points[2][1]);

                g.Click("MapButton");
                TrackMap map = g.Panel<TrackMap>("TrackMap");
                PictureBox mapArea = Gui.Get<PictureBox>(map, "pictureBox1");
                using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(mapArea.Width, mapArea.Height))
                {
                    mapArea.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, shot.Width, shot.Height));
                    // The outline passes through the saved points.
                    float side = Math.Max(10, Math.Min(mapArea.ClientSize.Width, mapArea.ClientSize.Height) - 40);
                    System.Drawing.Color corner = shot.GetPixel((int)((mapArea.ClientSize.Width - side) / 2 + points[1][0] * side / 1000),
                        (int)((mapArea.ClientSize.Height - side) / 2 + points[1][1] * side / 1000));
                    Assert.True(corner.R == corner.G && corner.G == corner.B && corner.R < 200, "outline colour " + corner);
                    // Car 12 is a blue dot.
                    int blue = 0;
                    for (int x = 0; x < shot.Width; x++)
                        for (int y = 0; y < shot.Height; y++)
                            if (shot.GetPixel(x, y).ToArgb() == System.Drawing.Color.FromArgb(0, 0, 255).ToArgb())
                                blue++;
                    Assert.True(blue > 50, blue + " blue pixels");
                }
            }, Race);
        }

        [Fact]
        public void ScenarioWeightEffectCorrectsTheLapGraph()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("scenarioTable");
                DataGridView scenario = Grid(g.Panel<ScenarioTab>("Scenario0"));
                DataGridViewRow car12 = scenario.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["carColumn"].Value) == "12");
                try
                {
                    car12.Cells["weightColumn"].Value = "1000";
                    Assert.Equal(1000, Commons.parametriScenario[12].weightEffect);

                    g.Click("LapAnalisysButton");
                    GraphForm graph = g.Panel<GraphForm>("LapAnalisys");
                    SelectAllTraces(g, graph);
                    Gui.Get<ToolStripItem>(graph, "weightCorrection").PerformClick();
                    g.Pump(200);
                    // Lap 6 is Bianchi's second lap of his stint: 98.000 less 2 x 1000 ms.
                    Series lap12 = SeriesOf(graph, "12 Beta Motorsport");
                    Assert.Equal(96000, Ms(lap12.Points[5].YValues[0]));
                    Assert.Equal(98000, Ms(SeriesOf(graph, "7 Alpha Racing").Points[1].YValues[0]));
                }
                finally
                {
                    Commons.parametriScenario[12].weightEffect = 0;
                }
            }, Race);
        }

        [Fact]
        public void AccelerationsAnalysisPlotsALoadedNsaFile()
        {
            Gui.Run(g =>
            {
                g.Click("accelerationsButton");
                AccelerationsAnalysis acc = g.Panel<AccelerationsAnalysis>("AccelerationsAnalisys0");
                g.FileAnswers.Enqueue(Path.Combine(g.Folder.Path, "Accelerations", "lemans.nsa"));
                Gui.Get<ToolStripButton>(acc, "loadButton").PerformClick();
                g.WaitFor(() => Gui.Get<TreeView>(acc, "treeView1").Nodes.Count > 0, "the file in the tree");
                TreeNode file = Gui.Get<TreeView>(acc, "treeView1").Nodes[0];
                Assert.Equal("lemans.nsa", file.Text);
                Assert.Equal(new[] { "7 - 14:05:33 - 1", "12 - 14:06:10 - 2" }, file.Nodes.Cast<TreeNode>().Select(n => n.Text));
                file.Nodes[1].Checked = true;
                g.Pump(200);
                Series s = Gui.Get<Chart>(acc, "chart1").Series.FindByName("12@14:06:10");
                Assert.Equal(new double[] { 252, 253, 254 }, s.Points.Select(p => p.YValues[0]));

                // The same file a second time is refused.
                g.FileAnswers.Enqueue(Path.Combine(g.Folder.Path, "Accelerations", "lemans.nsa"));
                Gui.Get<ToolStripButton>(acc, "loadButton").PerformClick();
                g.WaitFor(() => g.Shown.Contains("Warning: File already added!"), "the refusal");
                Assert.Single(Gui.Get<TreeView>(acc, "treeView1").Nodes.Cast<TreeNode>());
            }, f => File.WriteAllLines(Path.Combine(f.Path, "Accelerations", "lemans.nsa"), new[] { "7;1;14:05:33;240;241;242;243", "12;2;14:06:10;250;252;253;254" }));
        }

        [Fact]
        public void SpeedTrapsPanelsOpenNumberedAndPlotATickedCarsTopSpeeds()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("toolStripButton4");
                g.Click("toolStripButton4");
                TabPage page = g.Field<TabControl>("tabControl1").SelectedTab;
                Assert.Equal(new[] { "SpeedTraps0", "SpeedTraps1" }, page.Controls.OfType<SpeedForm>().Select(f => f.Name).OrderBy(n => n));
                Assert.Equal("Speed Traps", page.Controls.OfType<SpeedForm>().First().Text);

                SpeedForm speed = g.Panel<SpeedForm>("SpeedTraps1");
                DataGridView cars = Grid(speed);
                Assert.Equal(new[] { "7 Alpha Racing", "12 Beta Motorsport" }, cars.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value));
                System.Drawing.Rectangle box = cars.GetCellDisplayRectangle(0, 1, false);
                Gui.LeftClick(cars, box.X + box.Width / 2, box.Y + box.Height / 2);
                Series s = Gui.Get<Chart>(speed, "chart1").Series.Single();
                Assert.Equal("12 Beta Motorsport", s.Name);
                Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6 }, s.Points.Select(p => p.XValue));
                Assert.Equal(new double[] { 281.5, 282.5, 283.5, 284.5, 285.5, 286.5 }, s.Points.Select(p => p.YValues[0]));

                // Select All plots car 7 too; View > GT PRO then lists and plots car 12 alone, and
                // Hide In/Out Laps leaves out lap 5, after its in-lap. Save Worksheet stores them.
                Gui.Get<ToolStripMenuItem>(speed, "selectAllToolStripMenuItem").PerformClick();
                Assert.Equal(2, Gui.Get<Chart>(speed, "chart1").Series.Count);
                Gui.Get<ToolStripMenuItem>(speed, "gTPROToolStripMenuItem").PerformClick();
                Assert.Equal(new object[] { "12" }, cars.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                Gui.Get<ToolStripMenuItem>(speed, "HidePitStops").PerformClick();
                s = Gui.Get<Chart>(speed, "chart1").Series.Single();
                Assert.Equal(new double[] { 1, 2, 3, 4, 6 }, s.Points.Select(p => p.XValue));
                g.Click("saveWorksheetToolStripMenuItem");
                Func<List<string>> section = () => File.ReadAllLines(Path.Combine(g.Folder.Path, "config.ini"))
                    .SkipWhile(l => l != "[" + page.Name + "_SpeedTraps1_SetupNS]").Skip(1).TakeWhile(l => !l.StartsWith("[")).ToList();
                Assert.Contains("Selected=12,7", section());
                Assert.Contains("ClassView=2", section());
                Assert.Contains("HideOutLaps=True", section());

                // After the save, an untick marks the page and the next save stores it; after a
                // refresh, as the lap refresh makes, a class change is stored at once.
                box = cars.GetCellDisplayRectangle(0, 0, false);
                Gui.LeftClick(cars, box.X + box.Width / 2, box.Y + box.Height / 2);
                Assert.EndsWith("*", page.Text);
                g.Click("saveWorksheetToolStripMenuItem");
                Assert.Contains("Selected=7", section());
                speed.Update(g.Field<LapList>("giri"), g.Field<SetUp>("setup"));
                Gui.Get<ToolStripMenuItem>(speed, "lMP1ToolStripMenuItem").PerformClick();
                Assert.Contains("ClassView=0", section());
            }, Race);
        }

        [Fact]
        public void AveragesAndQualifyModeChangeTheTables()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("StatisticsButton");
                g.Click("RaceRankingButton");
                DataGridView stats = Grid(g.Panel<RankingTable>("RaceStatistics"));
                DataGridView ranking = Grid(g.Panel<RankingTable>("RaceRanking"));
                try
                {
                    // Car 7's race average leaves out lap 1: (98+101+99.5+99.5+99)/5.
                    Shows(g, stats, 0, "Dry Avg", "1:39.400");
                    g.Field<ToolStripTextBox>("movingAVGTextBox1").Text = "2";
                    g.Click("movingAVGToolStripMenuItem");
                    Shows(g, stats, 0, "Dry Avg", "1:39.250");
                    Assert.Equal("Using Moving AVG (2 laps)", g.Field<ToolStripStatusLabel>("AVGStatusLabel1").Text);
                    g.Click("raceAVGToolStripMenuItem");
                    Shows(g, stats, 0, "Dry Avg", "1:39.400");

                    // Free practice: the ranking goes by best lap, car 12 first.
                    Shows(g, ranking, 0, "Car #", "7");
                    g.Click("enableQualifyModeToolStripMenuItem");
                    Shows(g, ranking, 0, "Car #", "12");
                    Shows(g, ranking, 1, "Car #", "7");
                }
                finally
                {
                    Commons.useAVG = 0;
                    Commons.AVGLaps = 5;
                }
            }, Race);
        }

        [Fact]
        public void ColourChangesReachTheOtherGraphsAndInvertSwapsThem()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("GapAnalisysButton");
                GraphForm gap = g.Panel<GraphForm>("GapAnalisys");
                SelectAllTraces(g, gap);
                g.Click("LapAnalisysButton");
                GraphForm lap = g.Panel<GraphForm>("LapAnalisys");

                g.ColorAnswers.Enqueue(System.Drawing.Color.Lime);
                DataGridViewRow row12 = Grid(lap).Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[2].Value) == "12");
                System.Drawing.Rectangle swatch = Grid(lap).GetCellDisplayRectangle(0, row12.Index, false);
                Gui.LeftClick(Grid(lap), swatch.X + swatch.Width / 2, swatch.Y + swatch.Height / 2);
                g.Pump(200);
                Assert.Equal(System.Drawing.Color.Lime.ToArgb(), SeriesOf(gap, "12 Beta Motorsport").Color.ToArgb());

                g.Click("RaceRankingButton");
                DataGridView ranking = Grid(g.Panel<RankingTable>("RaceRanking"));
                Assert.Equal(System.Drawing.Color.Black, ranking.BackgroundColor);
                g.Click("changeColorsToolStripMenuItem");
                Assert.Equal(System.Drawing.Color.White, ranking.BackgroundColor);
                Assert.Equal(System.Drawing.Color.LightGray, Gui.Get<Chart>(lap, "chart1").ChartAreas[0].AxisY.MajorGrid.LineColor);
                g.Click("changeColorsToolStripMenuItem");
                Assert.Equal(System.Drawing.Color.Black, ranking.BackgroundColor);
            }, Race);
        }

        [Fact]
        public void StopTimeCutsTheLapsAndReplayFeedsThePassings()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("RaceRankingButton");
                DataGridView ranking = Grid(g.Panel<RankingTable>("RaceRanking"));
                // Five minutes of race: three laps each (car 12's fourth ends at 416 s).
                StopTime(g, "00:05");
                Assert.Equal("Laps: 6", g.Field<ToolStripStatusLabel>("totLapsLabel").Text);
                Shows(g, ranking, 0, "Lap", "3");
                // Text that is not hh:mm changes nothing.
                StopTime(g, "5 min");
                Assert.Equal("Laps: 6", g.Field<ToolStripStatusLabel>("totLapsLabel").Text);
                StopTime(g, "25:00");
                Assert.Equal("Laps: 12", g.Field<ToolStripStatusLabel>("totLapsLabel").Text);

                g.Click("passingsToolStripButton1");
                DataGridView passings = Grid(g.Panel<RankingTable>("Passings"));
                for (int i = 0; i < 5; i++)
                    g.Click("fForwardToolStripMenuItem");
                Assert.Equal("F.Forward (x32)", g.Field<ToolStripMenuItem>("fForwardToolStripMenuItem").Text);
                g.Click("startReplayToolStripMenuItem");
                Assert.Equal("Pause Replay", g.Field<ToolStripMenuItem>("startReplayToolStripMenuItem").Text);
                g.WaitFor(() => passings.Rows.Count >= 2, "passings in the replay", 15);
                Shows(g, passings, 0, "Car #", "12");
                Shows(g, passings, 0, "ToD", "14:01:39");
                Shows(g, passings, 1, "Car #", "7");
                Shows(g, passings, 1, "Gap", "00:01.000");
                g.Click("stopReplayToolStripMenuItem");
                Assert.Equal("Start Replay", g.Field<ToolStripMenuItem>("startReplayToolStripMenuItem").Text);
                Assert.False(g.Field<Timer>("timerReplay").Enabled);
            }, Race);
        }

        [Fact]
        public void BuildReportWritesTheChosenCarsLapsAndChartThroughExcel()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                g.Click("buildReportToolStripMenuItem");
                Report report = Application.OpenForms.OfType<Report>().Single();
                CheckedListBox cars = Gui.Get<CheckedListBox>(report, "carsCheckedListBox");
                Assert.Equal(new object[] { "7 Alpha Racing", "12 Beta Motorsport" }, cars.Items.Cast<object>());
                Gui.Get<Button>(report, "allButton").PerformClick();
                Gui.Get<Button>(report, "buildButton").PerformClick();

                // The Excel stand-in saves the workbook as text: the sheet, then the chart.
                string stato = Gui.Get<Label>(report, "statoLabel").Text;
                Assert.StartsWith("Report saved: " + Path.Combine(g.Folder.Path, "Saved", "Report_"), stato);
                Assert.Equal(new[] {
                    "[Sheet Laptimes]",
                    "Lap;7 Alpha Racing;12 Beta Motorsport",
                    "1;100;99", "2;98;97", "3;101;97", "4;99.5;123", "5;99.5;111", "6;99;98",
                    "[Chart 1]",
                    "ChartType=4",
                    "ValueAxis=97;123",
                    "Series=7 Alpha Racing;100;98;101;99.5;99.5;99",
                    "Series=12 Beta Motorsport;99;97;97;123;111;98",
                }, File.ReadAllLines(stato.Substring("Report saved: ".Length)));
            }, Race);
        }
    }
}
