using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiriRio;
using Xunit;

namespace MiriRio.Tests
{
    /// <summary>
    /// The live jobs, through the main window with the programs it talks to started by LiveHosts
    /// (vsftpd, the timing server, LED board and camera stand-ins). Where the exact moment matters
    /// the test sends the server's datagram itself.
    /// </summary>
    public class LiveTests
    {
        /// <summary>
        /// Cars 1 and 7 (both LMP2), three laps each at 100x: car 1 pits after lap 2 (45 s stop,
        /// A. Rossi hands over to M. Conti), so car 7 wins by 41.5 s; race control speaks at 10 s.
        /// </summary>
        private const string Race = @"hours 1
sectors 3
start now
lmserver LMSRV
port 5000
speed 100
nickname server
length 5000
msg 00:00:10;YELLOW FLAG SECTOR 2
car 1;1;D01010;75;12;10;30000;10000;12000;15000;Rosso Corse;A. Rossi;M. Conti
car 7;1;1030D0;75;12;10;31000;10000;12000;15000;Blu Motorsport;J. Smith;P. Martin
lap 1;1;30000;31000;32000;0
lap 1;1;30500;31000;32000;1
lap 1;2;75000;31000;32000;0
lap 7;1;31000;31500;32000;0
lap 7;1;31000;31000;32500;0
lap 7;1;31000;31000;32000;0
";

        /// <summary>
        /// Start Connection with vsftpd up, then the timing server plays Race; returns once its
        /// six laps are in.
        /// </summary>
        private static void GoLive(Gui g, LiveHosts hosts)
        {
            Connect(g, hosts);
            hosts.StartTimingServer(Race);
            g.WaitFor(() => g.Field<ToolStripStatusLabel>("totLapsLabel").Text == "Laps: 6", "the race's laps");
            // The panels redraw on background workers of their own; the tests look once they are done.
            g.WaitFor(() => !Busy(g.Window) && !g.Field<TabControl>("tabControl1").SelectedTab.Controls.Cast<Control>().Any(Busy), "the panels' refresh");
            g.Pump(300);
        }

        /// <summary>Start Connection with vsftpd up; returns once the window is live.</summary>
        private static void Connect(Gui g, LiveHosts hosts)
        {
            hosts.StartFtp();
            g.Click("Start");
            g.WaitFor(() => g.Window.Live, "the connection");
        }

        private static bool Busy(Control c)
        {
            FieldInfo f = c.GetType().GetField("backgroundWorker1", BindingFlags.NonPublic | BindingFlags.Instance);
            return f != null && ((System.ComponentModel.BackgroundWorker)f.GetValue(c)).IsBusy;
        }

        /// <summary>Runs test live; the connection is stopped and every stand-in ended, even on failure.</summary>
        private static void Live(Action<Gui, LiveHosts> test)
        {
            Gui.Run(g =>
            {
                using (LiveHosts hosts = new LiveHosts())
                {
                    try
                    {
                        test(g, hosts);
                    }
                    finally
                    {
                        if (g.Window.Live)
                            g.Click("Start");
                        // A chat balloon left to the finalizer would close itself through a gone X connection.
                        g.Window.trayIcon.Dispose();
                    }
                }
            });
        }

        private static DataGridViewRow Row(DataGridView grid, string car)
        {
            return grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells["Car #"].Value != null && r.Cells["Car #"].Value.ToString() == car);
        }

        private static string[] Cells(DataGridViewRow r)
        {
            return r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray();
        }

        [Fact]
        public void StartConnectionBringsTheRaceInAndStopConnectionEndsIt()
        {
            Live((g, hosts) =>
            {
                g.Click("RaceRankingButton");
                g.Click("LapListButton");
                GoLive(g, hosts);

                Assert.Equal("Stop Connection", g.Field<ToolStripButton>("Start").Text);
                Assert.EndsWith(" - Live", g.Window.Text);
                DataGridView ranking = WindowTests.Grid(g.Panel<RankingTable>("RaceRanking"));
                Assert.Equal(new[] { "7", "J. Smith", "3", "1:34.000" }, Cells(ranking.Rows[0]).Skip(2).Take(4));
                Assert.Equal(new[] { "1", "M. Conti", "3", "2:18.000" }, Cells(ranking.Rows[1]).Skip(2).Take(4));
                CarTable lapList = g.Panel<CarTable>("LapList0");
                WindowTests.PickCar(g, lapList, Gui.Get<CheckedListBox>(lapList, "checkedListBox1").Items.IndexOf("7 Blu Motorsport"));
                DataGridView laps = WindowTests.Grid(lapList);
                g.WaitFor(() => laps.Rows.Count >= 3, "car 7's laps");
                Assert.Equal(new[] { "01:34.500", "01:34.500", "01:34.000" }, laps.Rows.Cast<DataGridViewRow>().Take(3).Select(r => r.Cells["Laptime"].Value.ToString()));

                g.Click("Start");
                Assert.False(g.Window.Live);
                Assert.Equal("Start Connection", g.Field<ToolStripButton>("Start").Text);
                Assert.False(g.Window.Text.EndsWith(" - Live"));
                g.WaitFor(() => !g.Window.sampleUdpThread.IsAlive, "the receiver thread to end");
                // A message now reaches nobody.
                ToolStripComboBox messages = g.Field<ToolStripComboBox>("MessageComboBox");
                int before = messages.Items.Count;
                LiveHosts.Send(0x01, "PIT LANE OPEN;LMSRV");
                g.Pump(1000);
                Assert.Equal(before, messages.Items.Count);
            });
        }

        [Fact]
        public void StartConnectionWithoutTheFtpServerSaysSoAndStaysOffline()
        {
            Live((g, hosts) =>
            {
                g.Click("Start");
                g.WaitFor(() => g.Shown.Any(m => m.StartsWith("Error!: Problems trying to reach the FTP server!!")), "the error");
                Assert.False(g.Window.Live);
                Assert.Equal("Start Connection", g.Field<ToolStripButton>("Start").Text);
                Assert.Null(g.Window.sampleUdpThread);
                Assert.False(g.Window.Text.EndsWith(" - Live"));
            });
        }

        [Fact]
        public void MessageAndSectorCrossingReachMessageListRankingAndTrackMap()
        {
            Live((g, hosts) =>
            {
                g.Click("RaceRankingButton");
                g.Click("MapButton");
                GoLive(g, hosts);

                ToolStripComboBox messages = g.Field<ToolStripComboBox>("MessageComboBox");
                Assert.Equal(new object[] { "YELLOW FLAG SECTOR 2" }, messages.Items.Cast<object>());
                Assert.Equal("YELLOW FLAG SECTOR 2", messages.Text);
                Assert.Equal(new[] { "YELLOW FLAG SECTOR 2" }, File.ReadAllLines(Path.Combine(g.Folder.Path, "Live", "Messages.msg")));

                // Car 7 crosses sector line 2 of lap 4 in 31.234 s.
                DataGridView ranking = WindowTests.Grid(g.Panel<RankingTable>("RaceRanking"));
                LiveHosts.Send(0x09, "2;7;4;314234;0;31234;0;0;LMSRV");
                g.WaitFor(() => Row(ranking, "7") != null && "00:31.234".Equals(Row(ranking, "7").Cells["Split2"].Value), "car 7's split 2");
                Assert.Equal("-- : --", Row(ranking, "7").Cells["Split3"].Value);
                Assert.Equal("00:32.000", Row(ranking, "1").Cells["Split3"].Value);
                Assert.Equal(Color.FromArgb(0x10, 0x30, 0xD0), CarColourAtLine(g.Panel<TrackMap>("TrackMap"), 2));
            });
        }

        [Fact]
        public void PitInAndOutAddRowsToThePitAlertAndTheRankingFlag()
        {
            Live((g, hosts) =>
            {
                g.Click("RaceRankingButton");
                GoLive(g, hosts);

                // The timing server's own stop of car 1: in after lap 2, out after 45 s.
                PitLaneAlert alert = PitLaneAlert.getInstance();
                DataGridView rows = WindowTests.Grid(alert);
                Assert.True(alert.Visible);
                Assert.Equal(new[] { "1", "A. Rossi", "0:45.000" }, Cells(rows.Rows[0]));
                Assert.Equal(new[] { "1", "A. Rossi" }, Cells(rows.Rows[1]).Take(2));

                // Car 7 comes in after its 3 laps (its 4th lap of its first stint), and goes out.
                DataGridView ranking = WindowTests.Grid(g.Panel<RankingTable>("RaceRanking"));
                LiveHosts.Send(0x02, "7;J. Smith;3;LMSRV");
                g.WaitFor(() => rows.Rows.Count > 2 && "7".Equals(rows.Rows[0].Cells[0].Value), "car 7 in");
                Assert.Equal(new[] { "7", "J. Smith", "4/4" }, Cells(rows.Rows[0]));
                Assert.Equal(Color.DarkRed, rows.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal("PIT", Row(ranking, "7").Cells["Flag"].Value);
                Assert.Equal("RUN", Row(ranking, "1").Cells["Flag"].Value);

                LiveHosts.Send(0x03, "7;J. Smith;3;0:46.500;LMSRV");
                g.WaitFor(() => Row(ranking, "7") != null && "RUN".Equals(Row(ranking, "7").Cells["Flag"].Value), "car 7 out");
                Assert.Equal(new[] { "7", "J. Smith", "0:46.500" }, Cells(rows.Rows[0]));
                Assert.Equal(Color.DarkGreen, rows.Rows[0].DefaultCellStyle.BackColor);
                // A datagram of another timing server is not ours.
                int count = rows.Rows.Count;
                LiveHosts.Send(0x02, "1;M. Conti;3;OTHERSRV");
                g.Pump(1000);
                Assert.Equal(count, rows.Rows.Count);
            });
        }

        [Fact]
        public void ChatMessageReachesThePeerAndItsAnswerComesBack()
        {
            Live((g, hosts) =>
            {
                GoLive(g, hosts);
                g.Click("chatToolStripMenuItem");
                Chat chat = Chat.getInstance();
                ListBox clients = Gui.Get<ListBox>(chat, "clientListBox");
                // The timing server announces itself in its 0x05 ping every 2 s.
                g.WaitFor(() => clients.Items.Contains("server - 127.0.0.2"), "the peer in the client list");
                Assert.Contains("ADMIN - 127.0.0.1", clients.Items.Cast<string>());
                clients.SelectedItem = "server - 127.0.0.2";
                Gui.Get<TextBox>(chat, "msgTextBox").Text = "box this lap";
                Gui.Get<Button>(chat, "sendButton").PerformClick();
                ListBox msgs = Gui.Get<ListBox>(chat, "msgListBox");
                Assert.EndsWith(" - me -> server: box this lap", (string)msgs.Items[msgs.Items.Count - 1]);

                // The answer makes the chat button blink; opening the chat shows it.
                g.WaitFor(() => g.Field<Timer>("timerMessage").Enabled, "the peer's answer");
                Assert.Contains(hosts.Lines("TimingServer"), l => l.StartsWith("chat from 127.0.0.1:5000: me;server;box this lap"));
                g.Click("chatToolStripMenuItem");
                Assert.EndsWith(" - server: echo: box this lap", (string)msgs.Items[msgs.Items.Count - 1]);
                Assert.False(g.Field<Timer>("timerMessage").Enabled);
            });
        }

        [Fact]
        public void PitBoardAutoModeShowsTheRowsWhenMyCarCrossesTheTriggerSector()
        {
            Live((g, hosts) =>
            {
                g.Click("RaceRankingButton");
                g.Click("showLedboardStatusToolStripMenuItem");
                GoLive(g, hosts);
                hosts.StartLedboard();
                g.Click("enablePitBoardToolStripMenuItem");
                Assert.Equal("Ledboard AUTO mode", g.Field<ToolStripStatusLabel>("LedboardEnabledLabel").Text);
                Assert.Contains(hosts.Lines("Ledboard"), l => l.StartsWith("GetLedboard "));

                // net.ini: MyCar=1, TrigSect=1, OpenDelay=1, Interval=2; rows 1 / 2 3 / 4 5 / 6 7.
                LiveHosts.Send(0x09, "1;1;4;354500;0;30000;0;0;LMSRV");
                // A second later the board moves out, two more and it shows the rows: car 1 is second
                // in class, 41.5 s behind car 7, its last lap 2:18.000, one lap in its stint, and an
                // hour's race has 59 minutes to go. The colour is the board's own (GetLedboard).
                g.WaitFor(() => hosts.Lines("Ledboard").Any(l => l.StartsWith("Display ")), "the board's rows", 10);
                Assert.Equal(new[] { "MoveOut", "Display Red|P2|41.5|2:18.000 1|1 00:59" }, hosts.Lines("Ledboard").Skip(2));
                LedboardStatus status = g.Panel<LedboardStatus>("lbStatus");
                Assert.Equal(new[] { "P2", "41.5", "2:18.000 1", "1 00:59" }, BoardRows(status));
                Assert.Equal(Color.Red, Gui.Get<Label>(status, "row1Label").ForeColor);
                Assert.Equal("P2 | 41.5 | 2:18.000 1 | 1 00:59", g.Field<ToolStripStatusLabel>("LedBoardStatus").Text);
            });
        }

        [Fact]
        public void PitBoardManualModeDisplaysTheTypedRows()
        {
            Live((g, hosts) =>
            {
                hosts.StartLedboard();
                g.Click("showLedboardStatusToolStripMenuItem");
                g.Click("drivePitBoardToolStripMenuItem");
                Assert.Equal("Ledboard MANUAL mode", g.Field<ToolStripStatusLabel>("LedboardEnabledLabel").Text);
                PitBoardPanel panel = PitBoardPanel.getInstance(null, null);
                Assert.True(panel.Visible);
                Gui.Get<TextBox>(panel, "row1Text").Text = "BOX";
                Gui.Get<TextBox>(panel, "row2Text").Text = "THIS LAP";
                Gui.Get<TextBox>(panel, "row3Text").Text = "P3";
                Gui.Get<TextBox>(panel, "row4Text").Text = "+1.2";
                Gui.Get<ComboBox>(panel, "colorComboBox").SelectedIndex = 2;
                Gui.Get<Button>(panel, "displayButton").PerformClick();

                Assert.Equal("Display: done", Gui.Get<Label>(panel, "statoLabel").Text);
                Assert.Equal("Display Green|BOX|THIS LAP|P3|+1.2", hosts.Lines("Ledboard").Last());
                LedboardStatus status = g.Panel<LedboardStatus>("lbStatus");
                Assert.Equal(new[] { "BOX", "THIS LAP", "P3", "+1.2" }, BoardRows(status));
                Assert.Equal(Color.Lime, Gui.Get<Label>(status, "row4Label").ForeColor);
                Assert.Equal("BOX | THIS LAP | P3 | +1.2", g.Field<ToolStripStatusLabel>("LedBoardStatus").Text);
            });
        }

        [Fact]
        public void RaceParametersFromTheServerGoToNetIniAndClockSyncLeavesTheReceiverRunning()
        {
            Live((g, hosts) =>
            {
                Connect(g, hosts);
                // net.ini has Pitlane=30, Tyres=25, Refuel=1. The admin sends pit lane 40 s, tyres
                // 20 s, refuelling 2.5, to every client (0.0.0.0).
                LiveHosts.Send(0x06, "40;0;20;2.5;0;0;0;0;LMSRV;0.0.0.0");
                g.WaitFor(() => Commons.PitlaneDelta == 40000, "the pit lane time");
                Assert.Equal(20000, Commons.TyreChangeTime);
                Assert.Equal(2.5f, Commons.FuelRigPerf);
                string[] ini = File.ReadAllLines(Path.Combine(g.Folder.Path, "net.ini"));
                Assert.Equal(new[] { "[Race]", "Tyres=20", "Refuel=2.5", "Pitlane=40", "ComingIn=5", "SCFuel=100", "Sectors=3" }, ini.SkipWhile(l => l != "[Race]").Where(l => l.Length > 0));
                Assert.Contains("MyCar=1", ini);

                // Parameters for another client are not ours. The clock sync calls the Windows
                // clock API, which Linux has not, and an empty datagram holds nothing: the
                // receiver must go on to the next datagram after each.
                LiveHosts.Send(0x06, "50;0;30;3;0;0;0;0;LMSRV;10.1.2.3");
                LiveHosts.Send(0x00, "43200000");
                using (System.Net.Sockets.UdpClient u = new System.Net.Sockets.UdpClient())
                    u.Send(new byte[0], 0, "127.0.0.1", 5000);
                LiveHosts.Send(0x01, "CLOCK SET;LMSRV");
                g.WaitFor(() => g.Field<ToolStripComboBox>("MessageComboBox").Items.Contains("CLOCK SET"), "the message after the clock sync");
                Assert.Equal(40000, Commons.PitlaneDelta);
                Assert.Equal(20000, Commons.TyreChangeTime);
                Assert.True(g.Window.sampleUdpThread.IsAlive);
            });
        }

        [Fact]
        public void LiveStreamingPanelShowsTheCameraFrame()
        {
            Live((g, hosts) =>
            {
                hosts.StartCamera();
                g.Click("videoToolStripButton3");
                LiveStreaming panel = g.Panel<LiveStreaming>("LiveStreaming0");
                PictureBox picture = Gui.Get<PictureBox>(panel, "pictureBox1");
                g.WaitFor(() => picture.Image != null, "the camera frame", 10);
                Assert.Equal(new Size(640, 360), picture.Image.Size);
                // The label tells when the frame came.
                Assert.Matches(@"^\d\d:\d\d:\d\d$", Gui.Get<Label>(panel, "statoLabel").Text);
            });
        }

        /// <summary>The four rows the board status panel shows.</summary>
        private static string[] BoardRows(LedboardStatus status)
        {
            return new[] { "row1Label", "row2Label", "row3Label", "row4Label" }.Select(r => Gui.Get<Label>(status, r).Text).ToArray();
        }

        /// <summary>
        /// The colour the track map shows where the first car standing at sector line sec is drawn.
        /// </summary>
        private static Color CarColourAtLine(TrackMap map, int sec)
        {
            PictureBox box = Gui.Get<PictureBox>(map, "pictureBox1");
            int punto = Gui.Get<System.Collections.Generic.List<int>>(map, "lineeSettori")[sec - 1];
            Point p = Gui.Get<System.Collections.Generic.List<Point>>(map, "puntiTracciato")[punto];
            PointF s = (PointF)typeof(TrackMap).GetMethod("SuSchermo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { p });
            using (Bitmap b = new Bitmap(box.Width, box.Height))
            {
                box.DrawToBitmap(b, new Rectangle(0, 0, box.Width, box.Height));
                // The first car's dot is centred 8 px up and left of the line; its number is in the middle.
                Color c = b.GetPixel((int)s.X - 13, (int)s.Y - 8);
                return Color.FromArgb(c.R, c.G, c.B);
            }
        }
    }
}
