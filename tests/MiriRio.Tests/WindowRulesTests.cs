/*
 * Checks how the main window turns config.ini and saved sessions into pages and panels. Each test
 * hands Gui.Run a body that works on the open window and, in most tests, a second lambda that
 * writes config.ini or a saved session into the RaceFolder. Panels are found by control name on a
 * tab page, so the tests also check the rules that make those names. The rules covered are the
 * layout key order, page numbering past nine, next-free panel numbers, and each panel reading its
 * own settings section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiriRio;
using Xunit;

namespace MiriRio.Tests
{
    /// <summary>
    /// The rules the window jobs rest on where a slip would not show in WindowTests: how layout
    /// keys and page numbers are read back, how panels are named, how the lap list marks laps.
    /// </summary>
    public class WindowRulesTests
    {
        [Fact]
        public void EveryLayoutKeyOpensItsPanelKind()
        {
            Gui.Run(g =>
            {
                TabPage page = g.Field<TabControl>("tabControl1").TabPages[0];
                // Each layout key maps to the control type the window must create for it; several
                // keys share one panel class.
                Dictionary<string, Type> expected = new Dictionary<string, Type>
                {
                    { "RaceStatistics", typeof(RankingTable) }, { "BestLaps", typeof(RankingTable) }, { "ProjectedFinalRanking", typeof(RankingTable) },
                    { "Passings", typeof(RankingTable) }, { "WecQualy", typeof(RankingTable) }, { "StintsResume", typeof(CarTable) },
                    { "PitStops", typeof(CarTable) }, { "GapList1", typeof(CarTable) }, { "PercentAnalisys", typeof(CarTable) },
                    { "GapAnalisys", typeof(GraphForm) }, { "RacePrediction", typeof(GraphForm) }, { "SectorsAnalisys2", typeof(GraphForm) },
                    { "PositionAnalisys", typeof(GraphForm) }, { "OvertakingAnalisys", typeof(GraphForm) }, { "TrackMap", typeof(TrackMap) },
                    { "BallMap", typeof(TrackMap) }, { "TrackEditor", typeof(TrackEditor) }, { "FollowCar", typeof(FollowCar) },
                    { "Scenario0", typeof(ScenarioTab) }, { "AccelerationsAnalisys0", typeof(AccelerationsAnalysis) }, { "SpeedTraps0", typeof(SpeedForm) },
                };
                foreach (KeyValuePair<string, Type> panel in expected)
                {
                    Control c = page.Controls[panel.Key];
                    Assert.True(c != null, panel.Key + " is not on the page; it has " + string.Join(",", page.Controls.Cast<Control>().Select(x => x.Name)));
                    Assert.IsType(panel.Value, c);
                }
                // The page must hold exactly the 21 listed panels, so no key may open a second
                // control or an unlisted extra.
                Assert.Equal(expected.Count, page.Controls.Count);
                // The layout values read as width, height, top, left: "GapList1=320,200,30,40"
                // gives width 320, height 200, Y 30 and X 40.
                Assert.Equal(new System.Drawing.Rectangle(40, 30, 320, 200), page.Controls["GapList1"].Bounds);
            }, f => f.WriteConfig("[tabPage1]\nName=All\n" +
                "RaceStatistics=600,400,0,0,\nBestLaps=600,400,0,0,\nProjectedFinalRanking=600,400,0,0,\nPassings=600,400,0,0,\n" +
                "WecQualy=600,400,0,0,\nStintsResume=600,400,0,0,\nPitStops=600,400,0,0,\nGapList1=320,200,30,40,\n" +
                "PercentAnalisys=600,400,0,0,\nGapAnalisys=600,400,0,0,\nRacePrediction=600,400,0,0,\nSectorsAnalisys2=600,400,0,0,\n" +
                "PositionAnalisys=600,400,0,0,\nOvertakingAnalisys=600,400,0,0,\nTrackMap=400,400,0,0,\nBallMap=400,400,0,0,\n" +
                "TrackEditor=400,400,0,0,\nFollowCar=600,400,0,0,\nScenario0=600,400,0,0,\nAccelerationsAnalisys0=600,400,0,0,\n" +
                "SpeedTraps0=600,400,0,0,\n"));
        }

        [Fact]
        public void SpeedTrapsListTheSavedClassAndLeaveOutTheOutLap()
        {
            Gui.Run(g =>
            {
                g.LoadSession("race");
                SpeedForm speed = g.Panel<SpeedForm>("SpeedTraps0");
                // ClassView=2 limits the list to class 2, and only car 12 has ClasseVettura 2, so
                // car 7 is left out. That shows the page 1 section was read, not page 10's
                // ClassView=0.
                Assert.Equal(new object[] { "12" }, WindowTests.Grid(speed).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                // Car 12 pits at the end of lap 4.
                System.Windows.Forms.DataVisualization.Charting.Series s = Gui.Get<System.Windows.Forms.DataVisualization.Charting.Chart>(speed, "chart1").Series.Single();
                // Car 12's lap 4 is the in-lap, so lap 5 is its out-lap; with HideOutLaps=True it
                // is dropped from the points, while laps 1 to 4 and 6 stay.
                Assert.Equal(new double[] { 1, 2, 3, 4, 6 }, s.Points.Select(p => p.XValue));
                // The HideOutLaps=True from the page 1 section shows as the HidePitStops menu item
                // being checked.
                Assert.True(Gui.Get<ToolStripMenuItem>(speed, "HidePitStops").Checked);
            }, f =>
            {
                WindowTests.Race(f);
                // Page 10's panel of the same name keeps its own settings.
                f.WriteConfig("[tabPage1]\nName=Speed\nSpeedTraps0=600,400,0,0,\n\n" +
                    "[tabPage1_SpeedTraps0_SetupNS]\nClassView=2\nSelected=12\nHideOutLaps=True\n\n" +
                    "[tabPage10]\nName=Ten\nSpeedTraps0=600,400,0,0,\n\n" +
                    "[tabPage10_SpeedTraps0_SetupNS]\nClassView=0\nSelected=7\nHideOutLaps=False\n");
            });
        }

        [Fact]
        public void PagesNumberedPastNineKeepTheirOrderAndSections()
        {
            Gui.Run(g =>
            {
                TabControl tabs = g.Field<TabControl>("tabControl1");
                // Page 10 comes after page 2, not after page 1.
                Assert.Equal(new[] { "One", "Two", "Ten" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // Page 10's section must land on the third tab, the one named Ten.
                Assert.NotNull(tabs.TabPages[2].Controls["BestLaps"]);

                // Saving page 1 rewrites its sections only, not page 10's.
                tabs.SelectedIndex = 0;
                // Adding a panel marks the page as changed, which shows as a trailing asterisk on
                // its title.
                g.Click("StatisticsButton");
                Assert.Equal("One*", tabs.SelectedTab.Text);
                g.Click("saveWorksheetToolStripMenuItem");
                string[] ini = File.ReadAllLines(Path.Combine(g.Folder.Path, "config.ini"));
                int ten = Array.IndexOf(ini, "[tabPage10]");
                Assert.True(ten >= 0, string.Join("|", ini));
                // Page 10's section must come through the save with its two lines unchanged and in
                // order.
                Assert.Equal(new[] { "Name=Ten", "BestLaps=600,400,0,0," }, ini.Skip(ten + 1).Take(2));
                // The panel just added to page 1 is written out with it.
                Assert.Contains(ini, l => l.StartsWith("RaceStatistics="));

                // A new page takes the number after the highest one.
                g.Click("aToolStripMenuItem");
                // The new number is one past the highest, 10, so it is 11; counting the three
                // pages would give 4 and clash with nothing, but would break the ordering rule.
                Assert.Equal("tabPage11", tabs.SelectedTab.Name);
            }, f => f.WriteConfig("[tabPage1]\nName=One\nRaceRanking=600,400,0,0,\n\n[tabPage10]\nName=Ten\nBestLaps=600,400,0,0,\n\n" +
                "[tabPage2]\nName=Two\nWecQualy=600,400,0,0,\n"));
        }

        [Fact]
        public void NumberedPanelsTakeTheNextFreeNumber()
        {
            Gui.Run(g =>
            {
                TabPage page = g.Field<TabControl>("tabControl1").SelectedTab;
                // Reads the page's controls anew on each call, so later clicks show up in the
                // lists.
                Func<string, List<string>> named = prefix => page.Controls.Cast<Control>().Select(c => c.Name).Where(n => n.StartsWith(prefix)).ToList();
                // Past ten: "LapList10" sorts before "LapList9" as text.
                foreach (string button in new[] { "LapListButton", "GapListButton", "SectorsAnalisys" })
                    for (int i = 0; i < 12; i++)
                        g.Field<ToolStripItem>(button).PerformClick();
                g.Pump(200);
                foreach (string prefix in new[] { "LapList", "GapList", "SectorsAnalisys" })
                {
                    // Twelve clicks must give twelve different names, 0 to 11. If the next number
                    // came from the last name in text order, LapList9 would be taken as highest
                    // after LapList10 and a number would repeat.
                    Assert.Equal(12, named(prefix).Distinct().Count());
                    Assert.Contains(prefix + "11", named(prefix));
                }

                // After the first panel is brought to the front, as a click on it does.
                foreach (string button in new[] { "toolStripButton4", "scenarioTable", "accelerationsButton" })
                    for (int i = 0; i < 2; i++)
                        g.Click(button);
                // Bringing the first panel to the front changes the order of the page's controls,
                // so the third click must not take its number from whichever control comes first.
                foreach (string first in new[] { "SpeedTraps0", "Scenario0", "AccelerationsAnalisys0" })
                    page.Controls[first].BringToFront();
                foreach (string button in new[] { "toolStripButton4", "scenarioTable", "accelerationsButton" })
                    g.Click(button);
                foreach (string prefix in new[] { "SpeedTraps", "Scenario", "AccelerationsAnalisys" })
                    Assert.Equal(new[] { prefix + "0", prefix + "1", prefix + "2" }, named(prefix).OrderBy(n => n));
            });
        }

        [Fact]
        public void LapListMarksLapsByFlagAndAveragesEachStint()
        {
            Gui.Run(g =>
            {
                g.LoadSession("flags");
                g.Click("LapListButton");
                CarTable list = g.Panel<CarTable>("LapList0");
                // Index 1 in the car picker is car 12, whose stints the first checks cover.
                WindowTests.PickCar(g, list, 1);
                DataGridView laps = WindowTests.Grid(list);
                Func<int, System.Drawing.Color> colour = r => laps.Rows[r].Cells["Laptime"].Style.BackColor;
                // Car 12: a stint of four laps ending in the pits, then two more.
                Assert.Equal(System.Drawing.Color.Red, colour(3));
                // Row 4 is the out-lap after the stop. It has no flag of its own in the record
                // here beyond OUTLAP, and it starts the second stint.
                Assert.Equal(System.Drawing.Color.Purple, colour(4));
                // The best lap of the first stint, lap 2 (97.000), is green.
                Assert.Equal(System.Drawing.Color.Green, colour(1));
                // The average runs over the stint so far, without its first lap and in and out laps.
                Assert.Equal(new[] { "--:--", "01:37.000", "01:37.500", "01:37.500", "--:--" },
                    laps.Rows.Cast<DataGridViewRow>().Take(5).Select(r => Convert.ToString(r.Cells["Avg"].Value)));

                // Car 7: a safety car lap and a wet lap.
                WindowTests.PickCar(g, list, 0);
                // Car 7's lap 3 carries SAFETYCAR (120.000).
                Assert.Equal(System.Drawing.Color.Yellow, colour(2));
                // Car 7's lap 5 carries WETLAP.
                Assert.Equal(System.Drawing.Color.Cyan, colour(4));
                // Car 7's lap 4 has no flag, and at 99.500 it is slower than lap 2's 98.000, so it
                // gets no colour at all.
                Assert.Equal(System.Drawing.Color.Empty, colour(3));
            }, f => f.WriteSession("flags", new[] {
                new RaceFolder.LapRecord(12, "Verdi", 33000, 33000, 33000), new RaceFolder.LapRecord(7, "Rossi", 34000, 33000, 33000),
                new RaceFolder.LapRecord(12, "Verdi", 32000, 32500, 32500), new RaceFolder.LapRecord(7, "Rossi", 32000, 33000, 33000),
                new RaceFolder.LapRecord(12, "Verdi", 32000, 33000, 33000), new RaceFolder.LapRecord(7, "Rossi", 40000, 40000, 40000, Commons.SAFETYCAR),
                new RaceFolder.LapRecord(12, "Verdi", 32000, 33000, 58000, Commons.INLAP), new RaceFolder.LapRecord(7, "Rossi", 33500, 33000, 33000),
                new RaceFolder.LapRecord(12, "Bianchi", 45000, 33000, 33000, Commons.OUTLAP), new RaceFolder.LapRecord(7, "Rossi", 36000, 36000, 36000, Commons.WETLAP),
                new RaceFolder.LapRecord(12, "Bianchi", 32500, 32500, 33000), new RaceFolder.LapRecord(7, "Rossi", 33000, 33000, 33000),
            }));
        }
    }
}
