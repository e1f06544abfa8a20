using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;

namespace MiriRio
{
    public partial class Principale : Form
    {
        #region Menu items that open the same panel as their toolbar button

        private void lapAnalisysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LapAnalisysButton.PerformClick();
        }

        private void gapAnalisysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GapAnalisysButton.PerformClick();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            toolStripButton3.PerformClick();
        }

        private void sectorsAnalisysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SectorsAnalisys.PerformClick();
        }

        private void racePredictionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            racePredButton.PerformClick();
        }

        private void raceRankingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RaceRankingButton.PerformClick();
        }

        private void wECQualifyingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton1.PerformClick();
        }

        private void statisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StatisticsButton.PerformClick();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            percentAnalisysToolStripButton4.PerformClick();
        }

        private void positionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            positionButton.PerformClick();
        }

        private void lapListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LapListButton.PerformClick();
        }

        private void gapListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GapListButton.PerformClick();
        }

        private void followCarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton2.PerformClick();
        }

        private void stintResumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StintsResumeButton.PerformClick();
        }

        private void pitStopsResumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pitStopsButton.PerformClick();
        }

        private void bestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bestButton.PerformClick();
        }

        private void projFinalRankingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FinalRankingButton.PerformClick();
        }

        private void passingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            passingsToolStripButton1.PerformClick();
        }

        private void trackMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapButton.PerformClick();
        }

        private void ballToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pallaButton.PerformClick();
        }

        private void liveTVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            videoToolStripButton3.PerformClick();
        }

        private void liveStreamingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            videoToolStripButton3.PerformClick();
        }

        private void accelerationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            accelerationsButton.PerformClick();
        }

        private void scenarioItem_Click(object sender, EventArgs e)
        {
            scenarioTable.PerformClick();
        }

        private void trackEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriEditor(l);
        }

        #endregion

        #region Toolbar buttons

        private void scenarioTable_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriScenarioTable(l, "");
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriWecQualy(l);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriFollowDriver(l);
        }

        private void positionButton_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriPositionAnalisys(l);
        }

        private void passingsToolStripButton1_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriPassings(l);
        }

        private void percentAnalisysToolStripButton4_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            // CarTable recognises the percent panel by exactly this name.
            ApriPercentAnalisys(l, "PercentAnalisys");
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriLTvsOvertakings(l);
        }

        private void videoToolStripButton3_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriLiveStreaming(l, "");
        }

        /// <summary>
        /// Several live streaming panels may exist on one page. A name given by the layout is kept;
        /// a panel opened by hand gets "LiveStreaming" plus the next free number.
        /// </summary>
        private void ApriLiveStreaming(string[] coords, string NomeControllo)
        {
            String NomeFinestra = "Live Streaming";

            TabPage current = tabControl1.SelectedTab;

            if (NomeControllo.Length > 0)
            {
                Control[] found = current.Controls.Find(NomeControllo, true);

                if (found.Count() > 0)
                {
                    found.ElementAt(0).BringToFront();
                    return;
                }
            }
            else
            {
                // 13 is the length of "LiveStreaming". The new number follows the highest one on
                // the page, so LiveStreaming0 and LiveStreaming1 give LiveStreaming2.
                int nomeControllo = 0;
                foreach (Control item in current.Controls)
                {
                    int numero;
                    if (item.Name.StartsWith("LiveStreaming") && Int32.TryParse(item.Name.Remove(0, 13), out numero) && numero >= nomeControllo)
                        nomeControllo = numero + 1;
                }
                NomeControllo = "LiveStreaming" + nomeControllo;
            }

            LiveStreaming scheda = new LiveStreaming(NomeFinestra, NomeControllo, coords);
            current.Controls.Add(scheda);
            scheda.Visible = true;
            scheda.BringToFront();
            scheda.Name = NomeControllo;
        }

        #endregion

        #region Sessions and comparison

        /// <summary>
        /// The reverse of Load Session: the files under .\Live are copied beside the chosen .lmc
        /// file with the names Load Session looks for.
        /// </summary>
        private void saveSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!File.Exists(".\\Live\\LapStruct.LMC") || !File.Exists(".\\Live\\SetUp.NS") || !File.Exists(".\\Live\\BoxDaSpedire.NS"))
            {
                MessageBox.Show("There is no session to save.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Race Sessions (*.lmc)|*.lmc";
            dialog.InitialDirectory = Application.StartupPath + "\\Saved";
            dialog.Title = "Save the Session as";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string selectedSession = dialog.FileName;
                if (!selectedSession.ToLower().EndsWith(".lmc"))
                    selectedSession += ".lmc";
                string str = selectedSession.Substring(0, selectedSession.Length - 4);

                File.Copy(".\\Live\\LapStruct.LMC", selectedSession, true);
                File.Copy(".\\Live\\SetUp.NS", str + "_setUp.NS", true);
                File.Copy(".\\Live\\BoxDaSpedire.NS", str + "_BoxHistory.NS", true);
                // The messages file is optional, as it is for Load Session.
                if (File.Exists(".\\Live\\Messages.msg"))
                    File.Copy(".\\Live\\Messages.msg", str + "_Messages.msg", true);
                statusLabel.Text = "Session saved.";
            }
        }

        private void loadComparisonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Race Sessions (*.lmc)|*.lmc";
            dialog.InitialDirectory = Application.StartupPath + "\\Saved";
            dialog.Title = "Select a Session File to compare";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string selectedSession = dialog.FileName;
                string str = selectedSession.Substring(0, selectedSession.Length - 4);

                File.Copy(selectedSession, ".\\Live\\LapStructComp.lmc", true);
                File.Copy(str + "_setUp.NS", ".\\Live\\SetUpComp.NS", true);

                Commons.comparisonOpened = true;
                Commons.closingComparison = false;
                // UpdateRefresh adds the compare menus to the lists and graphs.
                comparedDone = true;
                RefreshPanels();
            }
        }

        private void closeComparisonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Commons.comparisonOpened)
            {
                // UpdateRefresh removes the compare menus and takes the start hour from the setup
                // again while closingComparison is set.
                Commons.closingComparison = true;
                comparedDone = false;
                RefreshPanels();
                Commons.comparisonOpened = false;
                Commons.closingComparison = false;
            }
        }

        /// <summary>
        /// Rebuilds every panel from the files under .\Live, as Load Session does. Nothing happens
        /// before any data has been read.
        /// </summary>
        private void RefreshPanels()
        {
            if (giri == null)
                return;
            // SetUp reads its file only while the semaphore is raised.
            bool semaforo = Commons.Semaphore;
            Commons.Semaphore = true;
            UpdateRefresh();
            Commons.Semaphore = semaforo;
        }

        #endregion

        #region Worksheets and settings

        private void saveAllWorksheetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first page rebuilds config.ini from scratch, the others are added to it.
            bool rebuild = true;
            foreach (TabPage t in tabControl1.TabPages)
            {
                if (t.Text.Contains("*"))
                    t.Text = t.Text.Remove(t.Text.Length - 1);
                salvaTabPage(t, rebuild);
                rebuild = false;
            }
        }

        private void alwaysSaveOnClosingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alwaysSave = alwaysSaveOnClosingToolStripMenuItem.Checked;
            MiriRio.Properties.Settings.Default.AutoSave = alwaysSave;
            MiriRio.Properties.Settings.Default.Save();
        }

        private void pitAlertAutoPopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pitAlertAutoPop = pitAlertAutoPopToolStripMenuItem.Checked;
            MiriRio.Properties.Settings.Default.PitAlert = pitAlertAutoPop;
            MiriRio.Properties.Settings.Default.Save();
        }

        private void chainGraphsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            graphChained = chainGraphsToolStripMenuItem.Checked;
            MiriRio.Properties.Settings.Default.graphChained = graphChained;
            MiriRio.Properties.Settings.Default.Save();
        }

        private void enableWECQualifyModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WecQualyMode = enableWECQualifyModeToolStripMenuItem.Checked;
            updateRaceModeDelegate();
        }

        /// <summary>
        /// Applies WecQualyMode: the menu shows it, and the panels are rebuilt so the WEC
        /// qualifying table recomputes the position and gaps the pit board shows in this mode.
        /// </summary>
        public void UpdateRaceMode()
        {
            enableWECQualifyModeToolStripMenuItem.Checked = WecQualyMode;
            RefreshPanels();
        }

        /// <summary>
        /// Called through updateSet after LanSettings has saved net.ini.
        /// </summary>
        public void UpdateSettings()
        {
            runningSettings = new LanSettings(true, this);
            myCarNum = runningSettings.myCar;
        }

        public void SetBestLapLabel(string driver, int lap, int laptime)
        {
            fastestLapToolStripMenuItem.Text = "Fastest Lap: " + driver + " - Lap " + lap + " - " + Commons.ToTimeStringComm(laptime, "mm:ss.000");
        }

        private void raceAVGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Commons.useAVG = 0;
            raceAVGToolStripMenuItem.Checked = true;
            movingAVGToolStripMenuItem.Checked = false;
            customAVGToolStripMenuItem.Checked = false;
            AVGStatusLabel1.Text = "Using Race AVG";
            RefreshPanels();
        }

        private void movingAVGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The text box holds the number of laps; a value that is not a positive number keeps
            // the previous span.
            int giriMedia;
            if (Int32.TryParse(movingAVGTextBox1.Text, out giriMedia) && giriMedia > 0)
                Commons.AVGLaps = giriMedia;
            movingAVGTextBox1.Text = Commons.AVGLaps.ToString();
            Commons.useAVG = 1;
            raceAVGToolStripMenuItem.Checked = false;
            movingAVGToolStripMenuItem.Checked = true;
            customAVGToolStripMenuItem.Checked = false;
            AVGStatusLabel1.Text = "Using Moving AVG (" + Commons.AVGLaps + " laps)";
            RefreshPanels();
        }

        private void movingAVGTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                movingAVGToolStripMenuItem.PerformClick();
                e.SuppressKeyPress = true;
            }
        }

        private void customAVGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Commons.useAVG = 2;
            raceAVGToolStripMenuItem.Checked = false;
            movingAVGToolStripMenuItem.Checked = false;
            customAVGToolStripMenuItem.Checked = true;
            AVGStatusLabel1.Text = "Using Custom AVG";
            RefreshPanels();
        }

        private void changeColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            invertedColors = !invertedColors;
            swapColors();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The title reads "<maker> - <program> -V<version>[ - <session>]"; the second part is
            // the program's name and version.
            string[] parti = this.Text.Split(new string[] { " - " }, StringSplitOptions.None);
            string programma = parti.Length > 1 ? parti[1] : this.Text;
            MessageBox.Show(programma, "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Replay and stop time

        /// <summary>
        /// Starts the replay of the loaded session from the race start, or pauses and resumes it.
        /// Stop Replay resets it.
        /// </summary>
        private void startReplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A replay needs a loaded session and no live connection.
            if (Live || giri == null)
                return;
            if (!replayStarted)
            {
                timerElapsedTick = 0;
                replayStarted = true;
                replayPaused = false;
                startReplayToolStripMenuItem.Text = "Pause Replay";
                timerReplay.Start();
            }
            else if (!replayPaused)
            {
                replayPaused = true;
                timerReplay.Stop();
                startReplayToolStripMenuItem.Text = "Resume Replay";
            }
            else
            {
                replayPaused = false;
                startReplayToolStripMenuItem.Text = "Pause Replay";
                timerReplay.Start();
            }
        }

        private void toolStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ApplicaStopTime();
                e.SuppressKeyPress = true;
            }
        }

        private void toolStripTextBox1_Validated(object sender, EventArgs e)
        {
            ApplicaStopTime();
        }

        /// <summary>
        /// The box holds the race time "hh:mm" up to which laps are read; "25:00" is 90000000 ms.
        /// Text that is not hh:mm is ignored.
        /// </summary>
        private void ApplicaStopTime()
        {
            string[] parti = toolStripTextBox1.Text.Split(':');
            int ore, minuti;
            if (parti.Length == 2 && Int32.TryParse(parti[0], out ore) && Int32.TryParse(parti[1], out minuti))
            {
                int stopTime = ore * 3600000 + minuti * 60000;
                if (stopTime != Commons.StopTime)
                {
                    Commons.StopTime = stopTime;
                    RefreshPanels();
                }
            }
        }

        #endregion

        #region Window arrangement

        private void tileHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One column: the panels are stacked in rows across the whole width.
            TilePanels(1);
        }

        private void tileVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One row: the panels stand side by side in columns.
            TilePanels(tabControl1.SelectedTab.Controls.OfType<Form>().Count());
        }

        private void tileTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A grid as square as possible: 5 panels give 3 columns and 2 rows.
            int n = tabControl1.SelectedTab.Controls.OfType<Form>().Count();
            TilePanels((int)Math.Ceiling(Math.Sqrt(n)));
        }

        /// <summary>
        /// Lays the panels of the selected tab out in a grid with the given number of columns,
        /// filling it row by row.
        /// </summary>
        private void TilePanels(int colonne)
        {
            TabPage current = tabControl1.SelectedTab;
            List<Form> pannelli = current.Controls.OfType<Form>().ToList();
            if (pannelli.Count == 0 || colonne < 1)
                return;
            int righe = (pannelli.Count + colonne - 1) / colonne;
            int larghezza = current.ClientSize.Width / colonne;
            int altezza = current.ClientSize.Height / righe;
            for (int i = 0; i < pannelli.Count; i++)
            {
                Form f = pannelli[i];
                f.WindowState = FormWindowState.Normal;
                f.SetBounds((i % colonne) * larghezza, (i / colonne) * altezza, larghezza, altezza);
            }
        }

        #endregion

        #region Pit board and board status

        public MiriRio.LedboardControlService.LedboardControlClient GetLedboardClient(string url)
        {
            return new MiriRio.LedboardControlService.LedboardControlClient(new BasicHttpBinding(), new EndpointAddress(url));
        }

        private void showLedboardStatusToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (showLedboardStatusToolStripMenuItem.Checked)
            {
                TabPage current = tabControl1.SelectedTab;

                Control[] found = current.Controls.Find("lbStatus", true);

                if (found.Count() > 0)
                {
                    found.ElementAt(0).BringToFront();
                    return;
                }

                // A small panel, 300 by 160, centred in the tab control.
                string[] l = new string[4] { Convert.ToString(300), Convert.ToString(160), Convert.ToString(tabControl1.Height / 2 - 80), Convert.ToString(tabControl1.Width / 2 - 150) };
                LedboardStatus scheda = new LedboardStatus(l);
                current.Controls.Add(scheda);
                scheda.Visible = true;
                scheda.BringToFront();
                scheda.Name = "lbStatus";
            }
            else
            {
                foreach (TabPage tp in tabControl1.TabPages)
                {
                    foreach (Control c in tp.Controls.Find("lbStatus", false))
                        ((Form)c).Close();
                }
            }
        }

        private void LedboardEnabledLabel_Click(object sender, EventArgs e)
        {
            showLedboardStatusToolStripMenuItem.PerformClick();
        }

        private void LedboardEnabledLabel_DoubleClick(object sender, EventArgs e)
        {
            enablePitBoardToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Shows what the board displays, in colour c (a LedColors value), on the board status
        /// panels and in the status strip.
        /// </summary>
        public void SetLedboardStatus(byte c, string r1, string r2, string r3, string r4)
        {
            foreach (TabPage tp in tabControl1.TabPages)
            {
                foreach (Control ctl in tp.Controls.Find("lbStatus", false))
                    ((LedboardStatus)ctl).SetStatus(c, r1, r2, r3, r4);
            }
            UpdateLedBoardStatusLabelMethod(r1 + " | " + r2 + " | " + r3 + " | " + r4);
        }

        /// <summary>
        /// Pit board auto mode, one tick a second after my car crossed the trigger sector: after
        /// OpenDelay seconds the board moves out, Interval seconds later it shows the four
        /// configured rows, and CloseDelay seconds after that it moves back in.
        /// </summary>
        private void timerTabellaOpen_Tick(object sender, EventArgs e)
        {
            if (!EnablePitBoard || ledboardClient == null || runningSettings == null)
            {
                timerTabellaOpen.Enabled = false;
                return;
            }
            timerTabellaOpenElapsed++;
            int tempoDisplay = Math.Max(runningSettings.openDelay + runningSettings.operationInterval, 1);
            int tempoIn = tempoDisplay + runningSettings.closeDelay;
            try
            {
                if (!boardStatus && timerTabellaOpenElapsed >= runningSettings.openDelay)
                {
                    ledboardClient.MoveOut();
                    boardStatus = true;
                    UpdateLedBoardStatusLabelMethod("Move Out LedBoard");
                }
                if (timerTabellaOpenElapsed == tempoDisplay)
                {
                    if (ledboard == null)
                    {
                        ledboard = new MiriRio.LedboardControlService.Ledboard();
                        ledboard.Color = MiriRio.LedboardControlService.LedColors.Green;
                    }
                    ledboard.Row1 = RigaTabella(runningSettings.row1Index, 0);
                    ledboard.Row2 = RigaTabella(runningSettings.row2Index1, runningSettings.row2Index2);
                    ledboard.Row3 = RigaTabella(runningSettings.row3Index1, runningSettings.row3Index2);
                    ledboard.Row4 = RigaTabella(runningSettings.row4Index1, runningSettings.row4Index2);
                    ledboardClient.Display(ledboard);
                    updateLedStatus((byte)ledboard.Color, ledboard.Row1, ledboard.Row2, ledboard.Row3, ledboard.Row4);
                }
                if (timerTabellaOpenElapsed >= tempoIn)
                {
                    ledboardClient.MoveIn();
                    boardStatus = false;
                    UpdateLedBoardStatusLabelMethod("Move In LedBoard");
                    timerTabellaOpen.Enabled = false;
                }
            }
            catch (CommunicationException earg)
            {
                Console.WriteLine(earg.Message);
                timerTabellaOpen.Enabled = false;
            }
        }

        private string RigaTabella(short indice1, short indice2)
        {
            return (ValoreTabella(indice1) + " " + ValoreTabella(indice2)).Trim();
        }

        /// <summary>
        /// The value of one pit board item, by its index in the LanSettings row lists: 1 Class
        /// Position, 2 Preceding Gap, 3 Following Gap, 4 Laptime, 5 Car Number, 6 Laps In Stint,
        /// 7 Time Remaining. Any other index is empty.
        /// </summary>
        private string ValoreTabella(short indice)
        {
            int posizione = 0;
            string gapPrima = "";
            string gapDopo = "";
            if (WecQualyMode)
            {
                // Set by the WEC qualifying table: gaps between the car averages, in ms.
                posizione = PositionWEC;
                gapPrima = (PrecedingGapWEC / 1000.0).ToString("0.0");
                gapDopo = (FollowingGapWEC / 1000.0).ToString("0.0");
            }
            else if (classGaraPerTabella != null)
            {
                // The class ranking worked out when my car crossed sector 1.
                int i = classGaraPerTabella.FindIndex(o => o != null && o.CarNumber == myCarNum);
                if (i >= 0)
                {
                    posizione = i + 1;
                    if (i > 0)
                        gapPrima = GapTabella(classGaraPerTabella[i - 1], classGaraPerTabella[i]);
                    if (i < classGaraPerTabella.Count - 1)
                        gapDopo = GapTabella(classGaraPerTabella[i], classGaraPerTabella[i + 1]);
                }
            }
            switch (indice)
            {
                case 1:
                    return posizione > 0 ? "P" + posizione : "";
                case 2:
                    return gapPrima;
                case 3:
                    return gapDopo;
                case 4:
                    if (giri != null)
                    {
                        Lap ultimo = giri.LastLap(myCarNum);
                        if (ultimo != null)
                            return Commons.ToTimeStringComm(ultimo.LapTime, "m:ss.000");
                    }
                    return "";
                case 5:
                    return myCarNum.ToString();
                case 6:
                    return giri != null ? giri.LapsInStint(myCarNum).ToString() : "";
                case 7:
                    if (setup != null)
                    {
                        // As the UDP ping does: race length minus the time since the start hour.
                        DateTime now = DateTime.Now;
                        int trascorso = now.Hour * 3600000 + now.Minute * 60000 + now.Second * 1000 - setup.OraStart;
                        if (trascorso < 0) trascorso = Commons.MSPERDAY + trascorso;
                        int residuo = (int)(setup.DurataGara * 3600 * 1000) - trascorso;
                        if (residuo < 0) residuo = 0;
                        return Commons.ToTimeStringComm(residuo, "hh:mm");
                    }
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The gap between two cars of the class ranking, the first ahead of the second: in laps
        /// when they are on different laps, otherwise in seconds (best laps in free practice mode).
        /// </summary>
        private string GapTabella(Lap davanti, Lap dietro)
        {
            if (davanti == null || dietro == null)
                return "";
            if (qualifyMode)
                return ((dietro.BestLapTime - davanti.BestLapTime) / 1000.0).ToString("0.0");
            if (davanti.LapNumber != dietro.LapNumber)
                return (davanti.LapNumber - dietro.LapNumber) + "L";
            return ((dietro.CarRaceTime - davanti.CarRaceTime) / 1000.0).ToString("0.0");
        }

        #endregion

        #region Other controls

        private void timerMessage_Tick(object sender, EventArgs e)
        {
            // The chat button blinks until the chat is opened; chatToolStripMenuItem_Click stops
            // the timer and restores the colour.
            if (toolStripDropDownButton2.BackColor == Color.Orange)
                toolStripDropDownButton2.BackColor = SystemColors.Control;
            else
                toolStripDropDownButton2.BackColor = Color.Orange;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // The panels belong to the UI thread, so the refresh runs there.
            this.Invoke(new DelegateUpdateAll(this.UpdateAll));
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) { }

        private void tabControl1_TabIndexChanged(object sender, EventArgs e) { }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e) { }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e) { }

        #endregion
    }
}
