/*
 * Refreshes the main window's tab pages from the session files kept under .\Live, and handles the
 * form's menu, message, pit-alert, chat and ledboard events. A saved session is loaded by copying
 * its lap, setup, box-history and optional message files into .\Live and then calling
 * UpdateRefresh. UpdateRefresh rereads those files into the giri, setup and box fields and pushes
 * them to every hosted control, choosing each call by a substring of the control's name.
 * UpdateRefreshQualy repeats that dispatch for a smaller set of controls when qualify mode is
 * toggled, while UpdateSectors and OpenPitAlert push single sector and pit events into the ranking
 * tables and track maps. Race messages are kept both in MessageComboBox, coloured after the latest
 * one, and in .\Live\Messages.msg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.PeerResolvers;
using System.Resources;



namespace MiriRio
{
    public partial class Principale : Form
    {
        /// <summary>
        /// Rebuilds the live data from the three files under .\Live and pushes it to every control
        /// on every tab page, timing the whole pass. loadSessionToolStripMenuItem_Click copies a
        /// saved session into those files before calling this, so the order is copy first, then
        /// refresh.
        /// </summary>
        private void UpdateRefresh()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Cursor.Current = Cursors.WaitCursor;
            ProgressBar.Visible = true;
            // setup, giri and box are replaced on each call, so every control updated below
            // receives objects built from the files as they are now. localSetup points at the same
            // SetUp instance.
            setup = new SetUp(".\\Live\\SetUp.NS");
            localSetup = setup;
            // The start time is taken from the setup unless a comparison is open and not closing,
            // in which case it is forced to 0. For example, with comparisonOpened true and
            // closingComparison false, oraPartenza becomes 0 whatever OraStart holds.
            if (!Commons.comparisonOpened || Commons.closingComparison)
            {
                if (localSetup != null)
                {
                    Commons.oraPartenza = localSetup.OraStart;
                }
            }
            else
            {
                Commons.oraPartenza = 0;
            }
            // LapList takes the setup and qualifyMode, so the setup has to be read first. The box
            // history is read separately and is passed only to the CarTable controls.
            giri = new LapList(".\\Live\\LapStruct.LMC", setup, qualifyMode);
            box = new Box(".\\Live\\BoxDaSpedire.NS");
            ProgressBar.Value = 0;
            // Counts every entry in giri.ListaGiri, not the laps of one car.
            totLapsLabel.Text = "Laps: " + giri.ListaGiri.Count;
            // Built from the best-lap values held in Commons. Driver D on lap 12 gives "Fastest
            // Lap: D - Lap 12 - " followed by the time formatted as mm:ss.000.
            fastestLapToolStripMenuItem.Text = "Fastest Lap: " + Commons.bestDriver + " - Lap " + Commons.bestLapLap + " - " + Commons.ToTimeStringComm(Commons.bestAssoluto, "mm:ss.000");
            // Bit 0 of FlagGara or the Commons.yellow switch wins over everything else, so a wet
            // race under safety car shows Safety Car. The wet state, from CondizioneGara or
            // Commons.blue, is checked only after that.
            if (((setup.FlagGara & 1) == 1) || Commons.yellow)
            {
                conditionLabel.Text = "Condition: Safety Car"; conditionLabel.BackColor = Color.Yellow;
            }
            else if (Commons.CondizioneGara.Equals("Wet") || Commons.blue)
            {
                conditionLabel.Text = "Condition: Wet"; conditionLabel.BackColor = Color.Cyan;
            }
            else
            {
                conditionLabel.Text = "Condition: Green"; conditionLabel.BackColor = Color.Lime;
            }
            //Cerco tutti elementi contenuti nel tabPage
            TabControl.TabPageCollection controllers = tabControl1.TabPages;
            // The progress bar is reset for each tab page and its maximum is set to that page's
            // control count, so it fills once per page rather than once for the whole refresh.
            // Pages with no controls are skipped, which keeps Maximum from being set to 0.
            foreach (TabPage temp in controllers)
            {
                TabPage page = (TabPage)temp;
                ProgressBar.Value = 0;
                Control.ControlCollection graphControllers = page.Controls;
                if (graphControllers.Count > 0)
                {
                    ProgressBar.Maximum = graphControllers.Count;
                    foreach (Control c in graphControllers)
                    {
                        // Controls are told apart only by substrings of their Name, tested in this
                        // order, and the first match wins. Order matters where one key contains
                        // another: PercentAnalisys1 takes the PercentAnalisys branch and never
                        // reaches the plain Percent branch below. Each branch casts to the type it
                        // expects, so a name that matches the wrong key throws
                        // InvalidCastException.
                        if (c.Name.Contains("LapAnalisys"))
                        {
                            ((GraphForm)c).Update(giri, setup, true);
                            // UpdateMenuStrip is called only while a comparison is open, and only
                            // for the lap, sector, lap-list and percent views.
                            if (Commons.comparisonOpened)
                                ((GraphForm)c).UpdateMenuStrip(comparedDone);
                        }
                        else
                            if (c.Name.Contains("SectorsAnalisys"))
                            {
                                ((GraphForm)c).updateMenuSectors(Commons.NumSectors);
                                ((GraphForm)c).Update(giri, setup, true);
                                if (Commons.comparisonOpened)
                                    ((GraphForm)c).UpdateMenuStrip(comparedDone);
                            }
                            else
                                if (c.Name.Contains("GapAnalisys"))
                                {
                                    ((GraphForm)c).Update(giri, setup, true);
                                    ((GraphForm)c).AggiornaMenuGap();
                                }
                                else
                                    if (c.Name.Contains("RacePrediction"))
                                    {
                                        ((GraphForm)c).Update(giri, setup, true);
                                    }
                                    else
                                        if (c.Name.Contains("PositionAnalisys"))
                                        {
                                            ((GraphForm)c).Update(giri, setup, true);
                                        }
                                        else
                                            if (c.Name.Contains("OvertakingAnalisys"))
                                            {
                                                ((GraphForm)c).Update(giri, setup, true);
                                            }
                                            else
                                                if (c.Name.Contains("LapList"))
                                                {
                                                    ((CarTable)c).Update(giri, setup, box, true);
                                                    if (Commons.comparisonOpened)
                                                        ((CarTable)c).UpdateMenuStrip(comparedDone);
                                                }
                                                else
                                                    if (c.Name.Contains("PercentAnalisys"))
                                                    {
                                                        ((CarTable)c).Update(giri, setup, box, true);
                                                        if (Commons.comparisonOpened)
                                                            ((CarTable)c).UpdateMenuStrip(comparedDone);
                                                    }
                                                    else
                                                        if (c.Name.Contains("GapList"))
                                                        {
                                                            ((CarTable)c).Update(giri, setup, box, true);
                                                        }
                                                        else
                                                            if (c.Name.Contains("BestLap"))
                                                            {
                                                                // Builds the column names offered in the BestLap
                                                                // table's hide menu: four fixed entries, three per
                                                                // sector and three speed entries. With NumSectors =
                                                                // 3 that is 4 + 9 + 3 = 16 names. Splits 4 and 5
                                                                // carry a bracketed suffix, so they only show it
                                                                // when there are at least that many sectors.
                                                                List<string> dataAddinToMenuStrip = new List<string>();
                                                                dataAddinToMenuStrip.Add("Car #"); dataAddinToMenuStrip.Add("Name"); dataAddinToMenuStrip.Add("Lap-BestLT"); dataAddinToMenuStrip.Add("Laptime");
                                                                // i starts at 1, so a NumSectors of 0 or less adds
                                                                // no sector entries and leaves only the fixed names.
                                                                for (int i = 1; i <= Commons.NumSectors; i++)
                                                                {
                                                                    dataAddinToMenuStrip.Add("Name S" + i); dataAddinToMenuStrip.Add("Lap-Best S" + i);
                                                                    if (i == 4)
                                                                        dataAddinToMenuStrip.Add("Split" + i + " (Porsche)");
                                                                    else
                                                                        if (i == 5)
                                                                            dataAddinToMenuStrip.Add("Split" + i + " (Ford)");
                                                                        else
                                                                            dataAddinToMenuStrip.Add("Split" + i);
                                                                }
                                                                dataAddinToMenuStrip.Add("Name Speed");
                                                                dataAddinToMenuStrip.Add("Lap-Best Speed");
                                                                dataAddinToMenuStrip.Add("Speed");
                                                                ((RankingTable)c).updateMenuHide(dataAddinToMenuStrip);
                                                                ((RankingTable)c).Update(giri, setup, c.Name, true, 5, 0);
                                                            }
                                                            else
                                                                if (c.Name.Contains("WecQualy"))
                                                                    ((RankingTable)c).Update(giri, setup, c.Name, true, 5, 0);
                                                                else
                                                                    if (c.Name.Contains("RaceRanking"))
                                                                    {
                                                                        // The RaceRanking hide menu has seven leading
                                                                        // columns, one split per sector and four trailing
                                                                        // ones, so NumSectors = 3 gives 7 + 3 + 4 = 14
                                                                        // names. BestLap, WecQualy and RaceRanking tables
                                                                        // get the fixed arguments 5 and 0. RaceStatistics
                                                                        // and ProjectedFinalRanking get Commons.AVGLaps and
                                                                        // Commons.useAVG instead.
                                                                        List<string> dataAddinToMenuStrip = new List<string>();
                                                                        dataAddinToMenuStrip.Add("Pos."); dataAddinToMenuStrip.Add("Flag"); dataAddinToMenuStrip.Add("Car #"); dataAddinToMenuStrip.Add("Name"); dataAddinToMenuStrip.Add("Lap"); dataAddinToMenuStrip.Add("Gap"); dataAddinToMenuStrip.Add("Gap To Leader");
                                                                        for (int i = 1; i <= Commons.NumSectors; i++)
                                                                        {
                                                                            if (i == 4)
                                                                                dataAddinToMenuStrip.Add("Split" + i + " (Porsche)");
                                                                            else
                                                                                if (i == 5)
                                                                                    dataAddinToMenuStrip.Add("Split" + i + " (Ford)");
                                                                                else
                                                                                    dataAddinToMenuStrip.Add("Split" + i);
                                                                        }
                                                                        dataAddinToMenuStrip.Add("Speed");
                                                                        dataAddinToMenuStrip.Add("Laptime");
                                                                        dataAddinToMenuStrip.Add("Best"); dataAddinToMenuStrip.Add("Ideal");
                                                                        ((RankingTable)c).updateMenuHide(dataAddinToMenuStrip);
                                                                        ((RankingTable)c).Update(giri, setup, c.Name, true, 5, 0);
                                                                    }
                                                                    else
                                                                        if (c.Name.Contains("RaceStatistics"))
                                                                            ((RankingTable)c).Update(giri, setup, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                                                                        else
                                                                            if (c.Name.Contains("Track"))
                                                                            {
                                                                                ((TrackMap)c).Update(setup, true);
                                                                            }
                                                                            else
                                                                                if (c.Name.Contains("Ball"))
                                                                                {
                                                                                    ((TrackMap)c).Update(setup, true);
                                                                                }
                                                                                else
                                                                                    if (c.Name.Contains("ProjectedFinalRanking"))
                                                                                        ((RankingTable)c).Update(giri, setup, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                                                                                    else
                                                                                        if (c.Name.Contains("StintsResume"))
                                                                                            ((CarTable)c).Update(giri, setup, box, true);
                                                                                        else
                                                                                            if (c.Name.Contains("PitStops"))
                                                                                                ((CarTable)c).Update(giri, setup, box, true);
                                                                                            else
                                                                                                if (c.Name.Contains("Percent"))
                                                                                                    ((CarTable)c).Update(giri, setup, box, true);
                                                                                                else
                                                                                                    if (c.Name.Contains("Follow"))
                                                                                                        ((FollowCar)c).Update(giri, setup, true, qualifyMode);
                                                                                                    else
                                                                                                        if (c.Name.Contains("Scenario"))
                                                                                                            ((ScenarioTab)c).Update(giri, setup, 1);
                                                                                                        else
                                                                                                            if (c.Name.Contains("Acceleration"))
                                                                                                                ((AccelerationsAnalysis)c).Update(setup);
                                                                                                            else
                                                                                                                if (c.Name.Contains("SpeedTraps"))
                                                                                                                    ((SpeedForm)c).Update(giri, setup);

                        // Advanced once for every control, matched or not, so the bar reaches the
                        // page's control count exactly when the page is done.
                        ProgressBar.Value = ProgressBar.Value + 1;
                    }
                }
            }
            // The wait cursor and progress bar are restored only after all pages are done. An
            // exception from any control's Update leaves them as they are.
            ProgressBar.Value = 0;
            ProgressBar.Visible = false;
            Cursor.Current = Cursors.Default;
            sw.Stop();
            // ElapsedMilliseconds covers reading the files and updating every control, e.g. "Time:
            // 350" for a 350 ms pass.
            statusLabel.Text = "Time: " + sw.ElapsedMilliseconds;
        }

               
        /// <summary>
        /// Refreshes the tab controls with a given lap list and setup when qualify mode is toggled;
        /// nothing happens if ll is null. Most calls here pass false where UpdateRefresh passes
        /// true. The flag state is read from the setup field, not from stp.
        /// </summary>
        private void UpdateRefreshQualy(LapList ll, SetUp stp)
        {
            if (ll != null)
            {
                totLapsLabel.Text = "Laps: " + ll.ListaGiri.Count;
                // Here bit 1 (value 2) of FlagGara means wet and is checked after bit 0: FlagGara
                // = 3 shows Safety Car, while FlagGara = 2 shows Wet. Commons.yellow and
                // Commons.blue are not consulted in this path.
                if ((setup.FlagGara & 1) == 1)
                {
                    conditionLabel.Text = "Condition: Safety Car"; conditionLabel.BackColor = Color.Yellow;
                }
                else if ((setup.FlagGara & 2) == 2)
                {
                    conditionLabel.Text = "Condition: Wet"; conditionLabel.BackColor = Color.Cyan;
                }
                else
                {
                    conditionLabel.Text = "Condition: Green"; conditionLabel.BackColor = Color.Lime;
                }
                //Cerco tutti elementi contenuti nel tabPage
                TabControl.TabPageCollection controllers = tabControl1.TabPages;
                foreach (TabPage temp in controllers)
                {
                    TabPage page = (TabPage)temp;
                    Control.ControlCollection graphControllers = page.Controls;
                    if (graphControllers.Count > 0)
                        foreach (Control c in graphControllers)
                        {
                            // The first two tests are separate if statements and the else chain
                            // only starts at SectorsAnalisys, so a LapAnalisys or RacePrediction
                            // control is still compared against every later key. StintsResume,
                            // PitStops and Follow controls receive the giri and setup fields
                            // rather than ll and stp; from
                            // enableQualifyModeToolStripMenuItem_Click these are the same objects.
                            // Controls matching no key, such as track maps, are left untouched.
                            if (c.Name.Contains("LapAnalisys"))
                                ((GraphForm)c).Update(ll, stp, false);
                            if (c.Name.Contains("RacePrediction"))
                                ((GraphForm)c).Update(ll, stp, false);
                            if (c.Name.Contains("SectorsAnalisys"))
                                ((GraphForm)c).Update(ll, stp, false);
                            else
                                if (c.Name.Contains("LapList"))
                                    ((CarTable)c).Update(ll, stp, box, false);
                                else
                                    if (c.Name.Contains("GapList"))
                                        ((CarTable)c).Update(ll, stp, box, false);
                                    else
                                        if (c.Name.Contains("BestLap"))
                                            ((RankingTable)c).Update(ll, stp, c.Name, false, Commons.AVGLaps, Commons.useAVG); //è qualy
                                        else
                                            if (c.Name.Contains("RaceRanking"))
                                                ((RankingTable)c).Update(ll, stp, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                                            else
                                                if (c.Name.Contains("RaceStatistics"))
                                                    ((RankingTable)c).Update(ll, stp, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                                                else
                                                    if (c.Name.Contains("ProjectedFinalRanking"))
                                                        ((RankingTable)c).Update(ll, stp, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                                                    else
                                                        if (c.Name.Contains("StintsResume"))
                                                            ((CarTable)c).Update(giri, setup, box, false);
                                                        else
                                                            if (c.Name.Contains("PitStops"))
                                                                ((CarTable)c).Update(giri, setup, box, false);
                                                            else
                                                                if (c.Name.Contains("Passings"))
                                                                    ((RankingTable)c).Update(ll, stp, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                                                                else
                                                                    if (c.Name.Contains("Follow"))
                                                                        ((FollowCar)c).Update(giri, setup, true, qualifyMode);
                        }
                }
            }
        }

        /// <summary>
        /// Loads a saved session, and only while not Live; otherwise a warning is shown. It stops
        /// any replay, resets flags and the clock box, and offers to save colour changes. It then
        /// lets the user choose a .lmc file, copies it and its companion files into .\Live, and
        /// rebuilds every view through UpdateRefresh.
        /// </summary>
        private void loadSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Live)
            {
                // PerformClick runs the stop-replay handler before returning, so replay is stopped
                // before the live files are overwritten.
                stopReplayToolStripMenuItem.PerformClick();
                // StopTime, the flags, the condition label and toolStripTextBox1 are reset before
                // any file is chosen, so they change even if the dialog is cancelled.
                Commons.StopTime = 90000000;
                Commons.yellow = false;
                Commons.blue = false;
                conditionLabel.Text = "Condition: Green";
                conditionLabel.BackColor = Color.Lime;
                toolStripTextBox1.Text = "25:00";
                // Colour edits live in .\Live\SetUp.NS. Answering Yes copies that file back over
                // setupStr, the setup file of the session loaded before, before the new session's
                // setup replaces it. The flag is cleared either way, so the question is asked
                // once.
                if (coloriCambiati)
                {
                    coloriCambiati = false;
                    DialogResult dr = MessageBox.Show("Save Changes?", "Save", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        //Save Colors in the setup file
                        File.Copy(".\\Live\\SetUp.NS", setupStr, true);
                    }
                }
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Race Sessions (*.lmc)|*.lmc";
                dialog.InitialDirectory = Application.StartupPath + "\\Saved";
                dialog.Title = "Select a Session File";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Commons.Semaphore is raised here and lowered when the companion files are
                    // missing, and again after UpdateRefresh.
                    Commons.Semaphore = true;
                    MessageComboBox.Text = ""; MessageComboBox.Items.Clear();
                    string selectedSession = dialog.FileName;
                    string safeFileName = dialog.SafeFileName;
                    this.Text = "Demo Vendor - LMClient 2014 -V2.1.2 - " + safeFileName;
                    // The absolute best lap is reset to Commons.MSPERDAY and the driver and lap
                    // are cleared, so values from the previous session are not carried into the
                    // new one.
                    Commons.bestAssoluto = Commons.MSPERDAY;
                    Commons.bestDriver = ""; Commons.bestLapLap = 0; Commons.ToTimeStringComm(Commons.bestAssoluto, "mm:ss.000");
                    // Check if a session has been selected


                    if (selectedSession == String.Empty)
                    {
                        return;
                    }
                    Commons.WasWet = false;
                    // Strips the last four characters, the .lmc extension the dialog filter
                    // expects. Saved\race1.lmc gives Saved\race1, so the companions are
                    // race1_setUp.NS, race1_BoxHistory.NS and race1_Messages.msg beside it.
                    string str = selectedSession.Substring(0, selectedSession.Length - 4);
                    if (!File.Exists(str + "_setUp.NS") || !File.Exists(str + "_BoxHistory.NS"))
                    {
                        Commons.Semaphore = false;
                        MessageBox.Show("Setup or box history file of the session not found.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // OpenedFileName is the chosen file name without its four-character extension,
                    // e.g. race1.
                    Commons.OpenedFileName = safeFileName.Substring(0, safeFileName.Length - 4);
                    // Copy LMC file to Live directory

                    File.Copy(selectedSession, ".\\Live\\LapStruct.LMC", true);

                    // Copy NS file to Live directory
                    setupStr = str + "_setUp.NS";

                    // The setup and box-history companions must exist beside the session; a
                    // missing one stops the load before any file is copied.
                    File.Copy(setupStr, ".\\Live\\SetUp.NS", true);

                    string boxStr = str + "_BoxHistory.NS";
                    File.Copy(boxStr, ".\\Live\\BoxDaSpedire.NS", true);

                    // The messages file is optional. If it is missing, the FileNotFoundException
                    // from File.Copy skips LoadMessages and the load goes on with the combo box
                    // left empty, since it was cleared above.
                    string messageStr = str + "_Messages.msg";
                    try
                    {
                        File.Copy(messageStr, ".\\Live\\Messages.msg", true);
                        LoadMessages();
                    }
                    catch (FileNotFoundException) { }

                    Commons.bestAssoluto = Commons.MSPERDAY;
                    // vecchiaOraPartenza keeps the start time from before this load, because
                    // UpdateRefresh replaces Commons.oraPartenza with the new setup's value.
                    vecchiaOraPartenza = Commons.oraPartenza;
                    UpdateRefresh();
                    Commons.Semaphore = false;

                }
            }
            else
                MessageBox.Show("Can't load a saved session while connected to server.\n Please stop connection.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Fills MessageComboBox from .\Live\Messages.msg, one ASCII line at a time. Each line
        /// becomes an item and is stored in the Message field, the colours are recomputed for it
        /// and the last item is selected. After the loop the box shows the file's last line and is
        /// coloured after it.
        /// </summary>
        private void LoadMessages()
        {
            try
            {
                string Msg;

                StreamReader sr = new StreamReader(".//Live//Messages.msg", Encoding.ASCII);
                while ((Msg = sr.ReadLine()) != null)
                {
                    Message = Msg;
                    MessageComboBox.Items.Add(Message);
                    // Colour rules, shared with WriteMsg: an exact SAFETY CAR is yellow; any line
                    // containing GREEN FLAG, RACE START or PIT LANE OPEN is light green; an exact
                    // RED FLAG is red with white text; anything else is white. "GREEN FLAG LAP 3"
                    // turns green, while "SAFETY CAR IN" stays white because the yellow test needs
                    // an exact match.
                    if (Message.Equals("SAFETY CAR"))
                    {
                        MessageComboBox.BackColor = Color.Yellow;
                        MessageComboBox.ForeColor = Color.Black;

                    }
                    else
                        if (Message.Contains("GREEN FLAG") || Message.Contains("RACE START") || Message.Contains("PIT LANE OPEN"))
                        {
                            MessageComboBox.BackColor = Color.LightGreen;
                            MessageComboBox.ForeColor = Color.Black;
                        }

                        else
                            if (Message.Equals("RED FLAG") && !Message.Contains("CHECKERED"))
                            {
                                MessageComboBox.BackColor = Color.Red;
                                MessageComboBox.ForeColor = Color.White;
                            }
                            else
                            {
                                MessageComboBox.BackColor = Color.White;
                                MessageComboBox.ForeColor = Color.Black;
                            }
                    // Selecting after every line keeps the newest added message in view.
                    MessageComboBox.SelectedIndex = MessageComboBox.Items.Count - 1;
                }
                sr.Close();

            }
            catch (FileNotFoundException)
            {
                // Only a missing file is caught here; other read errors propagate to the caller.
                Console.WriteLine("File Messaggi non trovato");
            }
        }

        /// <summary>
        /// Runs when the main form is closing. It first offers to save colour changes, then asks
        /// for confirmation. On Yes it checks tab titles for unsaved layout, saves worksheets as
        /// alwaysSave or the user decides, and releases the tray icon and UDP connection; on No it
        /// cancels the close.
        /// </summary>
        private void Principale_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool unsaved_changes = false;
            // The colour question comes before the quit question, so a colour save happens and
            // coloriCambiati is cleared even if the user then declines to quit.
            if (coloriCambiati)
            {
                coloriCambiati = false;
                DialogResult dr = MessageBox.Show("Save Changes?", "Save", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    //Save Colors in the setup file
                    File.Copy(".\\Live\\SetUp.NS", setupStr, true);
                }
            }
            DialogResult result = MessageBox.Show("Do you really want to quit?", "Exiting Application", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                TabControl.TabPageCollection controllers = tabControl1.TabPages;

                foreach (TabPage temp in controllers)
                {
                    TabPage page = (TabPage)temp;

                    // A tab whose title contains an asterisk marks unsaved layout. The first one
                    // found is enough, so the loop stops there.
                    if (page.Text.Contains("*"))
                    {
                        unsaved_changes = true;
                        break;
                    }
                }

                // With alwaysSave, worksheets are saved without asking, even when no tab is
                // marked. Without it, saving happens only when a tab is marked and the user
                // answers Yes.
                if (unsaved_changes)
                {
                    if (!alwaysSave)
                    {
                        result = MessageBox.Show("There are unsaved changes in layout. Do you want to save?", "Confirm", MessageBoxButtons.YesNo);

                        if (result == DialogResult.Yes)
                        {
                            saveAllWorksheetsToolStripMenuItem.PerformClick();
                        }
                    }
                    else
                        saveAllWorksheetsToolStripMenuItem.PerformClick();
                }
                else if (alwaysSave)
                {
                    saveAllWorksheetsToolStripMenuItem.PerformClick();
                }

                // Tray cleanup runs only on a confirmed exit; the UDP link is stopped only if
                // UdpInstance exists.
                trayMenu.Dispose();
                trayIcon.Visible = false;
                trayIcon = null;
                if (UdpInstance != null)
                    stopUdpConnection();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Flips qualifyMode and refreshes with the current giri and setup. If no lap list is
        /// loaded yet, the flag still changes but UpdateRefreshQualy does nothing.
        /// </summary>
        private void enableQualifyModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            qualifyMode = !qualifyMode;
            UpdateRefreshQualy(giri, setup);
        }

        /// <summary>
        /// Adds the current Message field to MessageComboBox, recolours the box by the same rules
        /// as LoadMessages, selects the new item and appends it to the messages file so
        /// LoadMessages can rebuild the list. Message must be set before the call; a null value
        /// fails at the first Equals.
        /// </summary>
        public void WriteMsg()
        {
            MessageComboBox.Items.Add(Message);
            if (Message.Equals("SAFETY CAR"))
            {
                MessageComboBox.BackColor = Color.Yellow;
                MessageComboBox.ForeColor = Color.Black;
            }
            else
                if (Message.Contains("GREEN FLAG") || Message.Contains("RACE START") || Message.Contains("PIT LANE OPEN"))
                {
                    MessageComboBox.BackColor = Color.LightGreen;
                    MessageComboBox.ForeColor = Color.Black;
                }

                else
                    if (Message.Equals("RED FLAG") && !Message.Contains("CHECKERED"))
                    {
                        MessageComboBox.BackColor = Color.Red;
                        MessageComboBox.ForeColor = Color.White;
                    }
                    else
                    {
                        MessageComboBox.BackColor = Color.White;
                        MessageComboBox.ForeColor = Color.Black;
                    }
            MessageComboBox.SelectedIndex = MessageComboBox.Items.Count - 1;
            SaveMessageToFile(Message);


        }

        /// <summary>
        /// Appends one line to .\Live\Messages.msg in ASCII, creating the file if it is absent. The
        /// file is opened and closed again for each message.
        /// </summary>
        public void SaveMessageToFile(string msg)
        {
            StreamWriter sw = new StreamWriter(".//Live//Messages.msg", true, Encoding.ASCII);
            sw.WriteLine(Message);
            sw.Close();
        }

        /// <summary>
        /// Handles a pit event held in pitMsg as semicolon-separated fields. Exactly four fields
        /// mean the car entered the pit: a row is added with the car, field 1 and a stint status,
        /// and ranking and statistics tables mark the car PIT. Any other count is treated as
        /// leaving: a row is added from fields 0, 3 and 1 and the tables mark the car RUN. The
        /// single PitLaneAlert window is then placed at the saved PitAlertLocation and shown only
        /// if pitAlertAutoPop is set.
        /// </summary>
        public void OpenPitAlert()
        {
            PitLaneAlert pitLaneWindow = PitLaneAlert.getInstance();
            pitLaneWindow.TopLevel = false;
            pitLaneWindow.Parent = this;
            // PitAlertLocation is read as x;y; Convert.ToInt32 below throws if either part is not
            // numeric.
            string position = Properties.Settings.Default.PitAlertLocation;
            string[] coordinate = position.Split(';');
            string[] paths = pitMsg.Split(';');
            if (paths.Length == 4) //inpit
            {
                // Field 0 is the car number; Convert.ToInt16 throws for non-numeric text.
                short pitCar = Convert.ToInt16(paths[0]);
                short playercar = runningSettings.myCar;
                string status = "0";
                if (giri != null)
                    status = (giri.LapsInStint(pitCar) + 1) + "/" + (giri.TotLaps(pitCar) + 1);
                pitLaneWindow.AddInRow(paths[0], paths[1], status);
                TabControl.TabPageCollection pages = tabControl1.TabPages;
                foreach (TabPage temp in pages)
                {
                    TabPage page = (TabPage)temp;

                    Control.ControlCollection graphControllers = page.Controls;
                    foreach (Control c in graphControllers)
                    {
                        // Track and ball maps are skipped on purpose, so a name that also contains
                        // "Statistics" is never cast to RankingTable.
                        if (c.Name.Contains("Track") || c.Name.Contains("Ball"))
                        {

                        }
                        else
                            if (c.Name.Contains("RaceRanking") || c.Name.Contains("Statistics"))
                            {
                                // Car numbers of 0 or below are not sent to the tables, though the
                                // pit row has already been added.
                                if (pitCar > 0)
                                {
                                    ((RankingTable)c).UpdateStatus(pitCar, "PIT");
                                }
                            }
                    }
                }

            }

            else //goInPit && not inpit
            {
                // This branch reads index 3, so pitMsg needs at least four fields. Since exactly
                // four goes to the branch above, this one expects five or more.
                short playerCar = Convert.ToInt16(paths[0]);
                pitLaneWindow.AddOutRow(paths[0], paths[3], paths[1]);
                TabControl.TabPageCollection pages = tabControl1.TabPages;
                foreach (TabPage temp in pages)
                {
                    TabPage page = (TabPage)temp;

                    Control.ControlCollection graphControllers = page.Controls;
                    foreach (Control c in graphControllers)
                    {
                        if (c.Name.Contains("RaceRanking") || c.Name.Contains("Statistics"))
                        {
                            if (playerCar > 0)
                            {
                                ((RankingTable)c).UpdateStatus(playerCar, "RUN");
                            }
                        }
                    }
                }
            }
            // Left and Top are set on every event from the saved setting. Without pitAlertAutoPop,
            // rows are added to a window that stays hidden until it is opened by hand.
            pitLaneWindow.TopLevel = false;
            pitLaneWindow.Left = Convert.ToInt32(coordinate[0]);
            pitLaneWindow.Top = Convert.ToInt32(coordinate[1]);
            if (pitAlertAutoPop)
            {
                pitLaneWindow.Visible = true;
                pitLaneWindow.BringToFront();
            }
        }


        /// <summary>
        /// Copies lap number, race time, done-sector count and one sector time from actualLap into
        /// the entry at indLista of listaRankingSettori. sec is 1-based, so sec = 2 writes
        /// Sectors[1]. Any exception, such as indLista or sec out of range or a null actualLap, is
        /// swallowed, and the entry keeps whatever was already written to it.
        /// </summary>
        public void updateListaRankSettori(List<Lap> list, Lap actualLap, short sec, int indLista)
        {
            try
            {
                listaRankingSettori.ElementAt(indLista).LapNumber = actualLap.LapNumber;
                listaRankingSettori.ElementAt(indLista).CarRaceTime = actualLap.CarRaceTime;
                listaRankingSettori.ElementAt(indLista).doneSectors = actualLap.doneSectors;
                listaRankingSettori.ElementAt(indLista).Sectors[sec - 1] = actualLap.Sectors[sec - 1];

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Pushes one sector crossing to the views. RaceRanking tables showing the car's class, or
        /// all classes when ClassView is -1, get UpdateSect, and track and ball maps move the car
        /// for sectors 1 to 3. When the watched car starts sector 1, the class ranking used by the
        /// pit board table is recomputed.
        /// </summary>
        public void UpdateSectors(short carNum, short sec, short lapNow, int secTime, int secHour, int inPit)
        {
            TabControl.TabPageCollection pages = tabControl1.TabPages;
            foreach (TabPage temp in pages)
            {
                TabPage page = (TabPage)temp;

                Control.ControlCollection graphControllers = page.Controls;
                if (graphControllers.Count > 0)
                {
                    foreach (Control c in graphControllers)
                    {
                        if (c.Name.Contains("RaceRanking"))
                        {

                            int indCarra = 0, lineaConsid = 0;
                            // Car numbers of 0 or below, a missing setup, and cars the setup
                            // cannot find (index below 0) all leave the ranking tables unchanged.
                            if (carNum > 0)
                            {
                                if (setup != null)
                                {
                                    int carNumIndex = setup.FindIndexByNumber(carNum);
                                    if (carNumIndex >= 0)
                                        if (setup.ClasseVettura[carNumIndex] == ((RankingTable)c).ClassView || ((RankingTable)c).ClassView == -1)
                                        {
                                            // When myCar crosses trigSector and the pit board is
                                            // enabled, timerTabellaOpen is started with its
                                            // elapsed count reset to 0. The check sits inside the
                                            // ranking loop, so with two matching RaceRanking
                                            // tables it runs twice with the same result.
                                            if (carNum == runningSettings.myCar && sec == runningSettings.trigSector)
                                                if (EnablePitBoard)
                                                {
                                                    timerTabellaOpen.Enabled = true;
                                                    timerTabellaOpenElapsed = 0;
                                                }

                                            ((RankingTable)c).UpdateSect(carNum, sec, secTime, lineaConsid, indCarra, listaRankingSettori);
                                        }
                                }
                            }
                        }
                        else
                        {
                            if (c.Name.Contains("Track") || c.Name.Contains("Ball"))
                            {
                                if (carNum > 0)
                                {
                                    int raceFlag = 0;
                                    if (setup != null)
                                        raceFlag = setup.FlagGara;
                                    // Sectors above 3 are not sent to the maps. A car with a
                                    // nonzero inPit is sent as sector 0 with zero times, true and
                                    // 1 instead of its sector data. raceFlag stays 0 when there is
                                    // no setup.
                                    if (sec <= 3)
                                    {
                                        if (inPit == 0)
                                            ((TrackMap)c).UpdateSect(carNum, sec, secTime, secHour, 0, false, 0, raceFlag);
                                        else
                                            ((TrackMap)c).UpdateSect(carNum, 0, 0, 0, 0, true, 1, raceFlag);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // myCarNum is set from runningSettings.myCar in the pit-board handlers. Only the
            // watched car's first sector triggers ClassificaGara, with the car's class taken from
            // the setup and qualifyMode passed through.
            if (carNum == myCarNum && sec == 1)
            {
                if (setup != null)
                {
                    if (giri != null)
                    {
                        int carNumIndex = setup.FindIndexByNumber(carNum);
                        if (carNumIndex >= 0)
                        {
                            classGaraPerTabella = giri.ClassificaGara(setup, (short)setup.ClasseVettura[carNumIndex], qualifyMode);
                        }
                    }
                }
            }
        }
        //ScanTelemetry
        private void ScanTelemetry()
        {
            float possibilePitTime = 0;
            if (possibilePitTime > runningSettings.openDist)
                return;
            float distance = possibilePitTime;
            float closeDistance = (float)runningSettings.closeDist;
        }

        /// <summary>
        /// Opens the accelerations view with four numbers given as strings: 600, 400 and two
        /// offsets, half the tab control's height minus 200 and half its width minus 300. Those
        /// offsets would centre an area 600 wide and 400 tall: a tab control 800 high and 1000 wide
        /// gives 200 and 200.
        /// </summary>
        private void accelerationsButton_Click(object sender, EventArgs e)
        {
            string[] paths = new string[4];
            paths[0] = Convert.ToString(600);
            paths[1] = Convert.ToString(400);
            paths[2] = Convert.ToString(tabControl1.Height/2-200);
            paths[3] = Convert.ToString(tabControl1.Width/2-300);
            ApriAccelerationsAnalisys(paths);

        }

        /// <summary>
        /// Each click opens a new, modeless Report built with this form.
        /// </summary>
        private void buildReportToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Report r = new Report(this);
            r.Show();
        }

        /// <summary>
        /// Shows the single PitLaneAlert window as a child of this form at the saved x;y location.
        /// Layout is suspended while its visibility and position change.
        /// </summary>
        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
             PitLaneAlert pitLaneWindow =PitLaneAlert.getInstance();
            pitLaneWindow.TopLevel = false;
            pitLaneWindow.Parent = this;            
            string position = Properties.Settings.Default.PitAlertLocation;
            string[] coordinate = position.Split(';');
            int xpos = Convert.ToInt32(coordinate[0]), ypos = Convert.ToInt32(coordinate[1]);
            pitLaneWindow.SuspendLayout();
            pitLaneWindow.Visible = true;
            pitLaneWindow.Left = xpos;
            pitLaneWindow.Top=ypos;
            pitLaneWindow.BringToFront();
            pitLaneWindow.ResumeLayout();
        }

        /// <summary>
        /// Announces a chat message through a tray balloon shown for 5000 ms and stores it in
        /// ChatList as time - sender: text. Each time part is padded to two digits, so a message at
        /// 9:05:07 is stored with the prefix 09:05:07. It then starts timerMessage, which
        /// chatToolStripMenuItem_Click switches off again.
        /// </summary>
        private void ChatMessageArrived(string sender, string message)
        {
            trayIcon.BalloonTipIcon = ToolTipIcon.Info;
            trayIcon.BalloonTipTitle = "Warning!";
            trayIcon.BalloonTipText = "You have just received a new message from " + Environment.NewLine + sender + Environment.NewLine + "Click on the icon to open chat panel";
            trayIcon.Visible = true;
            trayIcon.ShowBalloonTip(5000);
            DateTime localDate = DateTime.Now;
            String time = String.Format("{0:D2}:{1:D2}:{2:D2}", localDate.Hour, localDate.Minute, localDate.Second);
            string toPrint = time + " - " + sender + ": " + message;
            ChatList.Add(toPrint);
            timerMessage.Enabled = true;
        }


        /// <summary>
        /// Stores the client list in clientsList and pushes it to the chat window only if that
        /// window is visible. A hidden window gets the stored list when chatToolStripMenuItem_Click
        /// opens it.
        /// </summary>
        private void updateClients(List<string> clients)
        {
            Chat chatForm = Chat.getInstance();
            chatForm.TopLevel = false;
            chatForm.Parent = this;
            clientsList = clients;
            if (chatForm.Visible)
                chatForm.updateClientList(clientsList);
        }


        /// <summary>
        /// Clicking the balloon opens the chat panel the same way the menu item does.
        /// </summary>
        public void OnBalloonClick(Object sender, EventArgs e)
        {
            chatToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Opens the single Chat window as a child of this form. First it gives the window the
        /// stored messages, the UDP instance, the server and nickname read from LanSettings, and
        /// the client list. Then it stops timerMessage and restores toolStripDropDownButton2's
        /// colour.
        /// </summary>
        private void chatToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Chat chatForm = Chat.getInstance();
            chatForm.UpdateMsgList(ChatList);
            chatForm.updateParams(UdpInstance, new LanSettings(this).ftpServer, new LanSettings(this).nickName);
            chatForm.updateClientList(clientsList);
            chatForm.TopLevel = false;
            chatForm.Parent = this;
            chatForm.Visible = true;
            chatForm.BringToFront();
            timerMessage.Enabled = false;
            toolStripDropDownButton2.BackColor = SystemColors.Control;
        }

        private void toolStripDropDownButton2_Click(object sender, EventArgs e)
        {
            chatToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Sets automatic ledboard mode from the menu item's checked state. If manual mode is
        /// checked, its item is clicked, so drivePitBoardToolStripMenuItem_Click runs with whatever
        /// state that item then has. Settings are reloaded and myCarNum refreshed either way. When
        /// enabling, the client is created for the service at pitBoardIP on port 8000. If that
        /// endpoint is not found, the message goes to the console and the label keeps its previous
        /// text; other exceptions propagate.
        /// </summary>
        private void enablePitBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnablePitBoard = enablePitBoardToolStripMenuItem.Checked;
            if (drivePitBoardToolStripMenuItem.Checked)
                drivePitBoardToolStripMenuItem.PerformClick();
            runningSettings = new LanSettings(true, this);
            myCarNum = runningSettings.myCar;
            if (EnablePitBoard)
            {
                string ledboardUrl = "http://" + runningSettings.pitBoardIP.ToString() + ":8000/LedboardControl/service";
                try
                {
                    ledboardClient = GetLedboardClient(ledboardUrl);
                    ledboard = ledboardClient.GetLedboard();
                    LedboardEnabledLabel.Text = "Ledboard AUTO mode";
                }
                catch (EndpointNotFoundException earg)
                {
                    Console.WriteLine(earg.Message);
                }
            }
            else
            {
                LedboardEnabledLabel.Text = "Ledboard disabled";
            }
        }

        /// <summary>
        /// Manual mode. When checked, automatic mode is clicked off if it is checked, settings are
        /// reloaded, and the single PitBoardPanel is given the board's IP and port and shown at
        /// 50,70 inside this form. When unchecked, the panel instance is closed and the label
        /// reset.
        /// </summary>
        private void drivePitBoardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (drivePitBoardToolStripMenuItem.Checked)
            {
                if (enablePitBoardToolStripMenuItem.Checked)
                    enablePitBoardToolStripMenuItem.PerformClick();
                runningSettings = new LanSettings(true, this);
                myCarNum = runningSettings.myCar;
                PitBoardPanel panal = PitBoardPanel.getInstance(runningSettings, this);
                panal.AggiornaIP(runningSettings.pitBoardIP, runningSettings.pitBoardPort, runningSettings);
                panal.TopLevel = false;
                panal.Top = 70;
                panal.Left = 50;
                panal.Parent = this;
                panal.Visible = true;
                panal.BringToFront();
                LedboardEnabledLabel.Text = "Ledboard MANUAL mode";
            }

            else
            {
                PitBoardPanel panal = PitBoardPanel.getInstance(runningSettings, this);
                panal.Close();
                LedboardEnabledLabel.Text = "Ledboard disabled";
            }
        }

        private void statusLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each click creates a new RaceSettings window for the current setup and giri, hosted as a
        /// child of this form.
        /// </summary>
        private void raceSettingsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            RaceSettings raceSettingsWindow = new RaceSettings(this, setup, giri);
            raceSettingsWindow.TopLevel = false;
            raceSettingsWindow.Parent = this;
            raceSettingsWindow.Visible = true;
            raceSettingsWindow.BringToFront();
        }
    }
}
