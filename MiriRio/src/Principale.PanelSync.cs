/*
 * Implements the main form's menu and toolbar actions: opening centred panels, saving worksheet
 * layouts and panel data, starting and stopping the live UDP link, and pushing reloaded data,
 * colours, scales and filters into the panels hosted on the tab pages. Panels are found by walking
 * every TabPage's Controls and matching a substring of Control.Name, then cast to the concrete
 * panel type, so a name and its type must agree. Start_Click prepares runningSettings and the
 * tyre-change lists before startUdpConnection clears the Live files, starts the receiver thread
 * and sets Live. UpdateAll later rereads those Live files and refreshes each panel. The Live flag,
 * UdpInstance, sampleUdpThread, setup/localSetup and the Commons statics are shared across these
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;

namespace MiriRio
{
    public partial class Principale : Form
    {
        private void pitStopsButton_Click(object sender, EventArgs e)
        {
            // The two subtractions centre a 600 by 400 window in tabControl1: for a control 1000
            // wide and 800 high, top = 800/2 - 200 = 200 and left = 1000/2 - 300 = 200. The values
            // are passed as strings in the same width, height, top, left order that salvaTabPage
            // writes to config.ini.
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriBox(l);
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void LapAnalisysButton_Click(object sender, EventArgs e)
        {
            // Same centred 600 by 400 placement as the pit stops box.
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriLapAnalisys(l);
        }

        private void GapAnalisysButton_Click(object sender, EventArgs e)
        {
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriGapAnalisys(l);
        }

        private void SectorsAnalisys_Click(object sender, EventArgs e)
        {
            // The empty second argument is passed through as is to ApriSectorsAnalisys.
            string[] l = new string[4] { Convert.ToString(600), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 300) };
            ApriSectorsAnalisys(l, "");
        }

        private void hideToolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toolbar is shown while the menu item is checked and hidden while it is
            // unchecked.
            MainToolbar.Visible = hideToolbarToolStripMenuItem.Checked;           
        }

        /// <summary>
        /// Writes the layout of every window on tab page t to config.ini, one section per page, and
        /// then asks each known panel type to save its own data. With rebuild set, the whole file
        /// is emptied first, so the caller must save every page in turn; otherwise only this page's
        /// sections are replaced.
        /// </summary>
        private void salvaTabPage(TabPage t, bool rebuild)
        {
            bool isMaximized = false;
            // The ini file is read from and written back to the process's current directory, not
            // the executable's folder.
            IniFile i = new IniFile();
            i.Load(".\\config.ini");
            // se siamo in fase di creazione dei worksheets svuoto tutto il file, altrimenti mi limito a cancellare il worksheet corrente
            // piu' eventuale worksheet con lo stesso nome
            if (rebuild)
                i.RemoveAllSections();
            else
                i.DeleteSectionContaining(t.Name);
            // The section is keyed by the page's Name, while the Text the user sees is stored
            // under the "Name" key so it can be shown again.
            i.AddSection(t.Name).AddKey("Name").Value = t.Text;
            // form maximized non sono salvabili: li rendo floating e riconfiguro cosi' il worksheet
            foreach (Control c in t.Controls)
            {
                // Every child of the page is cast to Form here, so the page must hold only Form
                // controls; any other kind of control would make this cast throw.
                if (((Form)c).WindowState != FormWindowState.Normal)
                {
                    ((Form)c).WindowState = FormWindowState.Normal;
                    isMaximized = true;
                }
            }
            // Once a window has been restored to Normal, the whole save runs again; on that pass
            // no window is maximized, so the recursion goes only one level deep. The outer call
            // then goes on and writes the same sections.
            if (isMaximized)
            {
                salvaTabPage(t, rebuild);
            }

            int w, h, top, left;
            string flags;
            foreach (Control c in t.Controls)
            {
                // Only controls whose direct base class is Form are written, so a panel that
                // derives from another Form subclass gets no layout entry.
                if (c.GetType().BaseType == typeof(Form))
                {
                    w = c.Width;
                    h = c.Height;
                    top = c.Top;
                    left = c.Left;
                    // Each entry ends with a trailing comma, for example "600,400,200,200," for a
                    // 600 by 400 window at top 200 and left 200.
                    flags = w + "," + h + "," + top + "," + left + ",";
                    // A null Name makes Contains throw; the catch shows the error in the status
                    // bar and the loop carries on with the next control.
                    try
                    {
                        // a volte c.name e' uguale a null, e non ho capito quando e perche'
                        if (!c.Name.Contains("tempTabName") && c.Name.Length > 0)
                            i.AddSection(t.Name).AddKey(c.Name).Value = flags;
                    }
                    catch (Exception)
                    {
                        statusLabel.Text = "Error: Cannot save layout!";
                    }
                }
            }
            // The layout is written to disk before the panels are asked to save their data, so it
            // is kept even if one of the calls below throws.
            i.Save(".\\config.ini");

            // salvo anche i dati dei grafici e delle tabelle per fare vedere i plot storici correttamente
            foreach (Control c in t.Controls)
            {
                // Types are matched by their full name string, so renaming a class or moving it
                // out of the MiriRio namespace silently stops its data from being saved.
                if (c.GetType().ToString().Equals("MiriRio.GraphForm"))
                {
                    // Invoke runs the panel's save delegate synchronously on this form's UI
                    // thread, with true as its only argument.
                    this.Invoke(((GraphForm)c).saveDelegate, new object[] { true });
                }
                else if (c.GetType().ToString().Equals("MiriRio.CarTable"))
                {
                    this.Invoke(((CarTable)c).saveDelegate, new object[] { true });
                }
                else if (c.GetType().ToString().Equals("MiriRio.TrackMap"))
                {
                    this.Invoke(((TrackMap)c).saveDelegate, new object[] { true });
                }
                else if (c.GetType().ToString().Equals("MiriRio.RankingTable"))
                {
                    this.Invoke(((RankingTable)c).saveDelegate, new object[] { true });
                }
                else if (c.GetType().ToString().Equals("MiriRio.SpeedForm"))
                {
                    ((SpeedForm)c).SalvaPannello(true);
                }
            }
        }
        
        private void saveWorksheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A trailing asterisk in the tab text marks unsaved changes; a page without it is not
            // saved at all.
            TabPage c = tabControl1.SelectedTab;
            if (c.Text.Contains("*"))
            {
                // The last character is dropped on the rule that the asterisk always sits at the
                // end of the text.
                c.Text = c.Text.Remove(c.Text.Length - 1);
                salvaTabPage(c, false);
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the main form; each handled case sets SuppressKeyPress so the key
        /// is not passed on to the focused control.
        /// </summary>
        private void Principale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                // Going through PerformClick runs exactly the same handler as the menu item, so
                // the shortcut and the menu stay in step.
                saveWorksheetToolStripMenuItem.PerformClick();
                e.SuppressKeyPress = true;
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                saveAllWorksheetsToolStripMenuItem.PerformClick();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.F1)
            {
                TabPage currPage = tabControl1.SelectedTab;
                Control.ControlCollection cc = currPage.Controls;
                // F1 steps the field selected through the page's controls and brings each one to
                // the front. The index wraps back to 1, never to 0, and a value that is out of
                // range for this page is reset to 1 without raising any control.
                if (cc.Count > selected)
                {
                    // BringToFront moves the control to index 0 of the collection, so the indices
                    // of the other controls shift after every press.
                    cc[selected].BringToFront();
                    selected++;
                    if (selected == cc.Count)
                        selected = 1;
                }
                else selected = 1;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Shift)
            {
                Console.WriteLine("SHIFT");
            }
        }

        private void MapButton_Click(object sender, EventArgs e)
        {
            // Centres a 400 by 400 window: for a 1000 by 800 tab control, top = 400 - 200 = 200
            // and left = 500 - 200 = 300.
            string[] l = new string[4] { Convert.ToString(400), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 200) };
            ApriMappa(l);
        }

        private void pallaButton_Click(object sender, EventArgs e)
        {
            // Same centred 400 by 400 placement as the track map.
            string[] l = new string[4] { Convert.ToString(400), Convert.ToString(400), Convert.ToString(tabControl1.Height / 2 - 200), Convert.ToString(tabControl1.Width / 2 - 200) };
            ApriPalla(l);
        }

        /// <summary>
        /// Checks that the configured FTP server can be reached by listing its root directory with
        /// the user and password from runningSettings. On success the welcome text and the listing
        /// go to the console and a confirmation box is shown. A WebException or
        /// InvalidOperationException is thrown again as a WebException with a prefixed message,
        /// which startUdpConnection catches; any other exception passes through unchanged.
        /// </summary>
        public void TestFTP()
        {
            List<string> lines = new List<string>();
            string ftpDir = "ftp://" + runningSettings.ftpServer + "//";
            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(ftpDir);

            // With KeepAlive off, the control connection is closed after this single request
            // rather than kept for reuse.
            reqFTP.KeepAlive = false;
            reqFTP.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

            // Timeout after 5 seconds.
            reqFTP.Timeout = 5000;

            reqFTP.Credentials = new NetworkCredential(runningSettings.ftpUser, runningSettings.ftpPwd);
            try
            {
                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                Console.WriteLine(response.WelcomeMessage);
                Stream stream = response.GetResponseStream();
                StreamReader reader = new StreamReader(stream);
                Console.WriteLine(reader.ReadToEnd());
                reader.Close();
                stream.Close();
                response.Close();
                MessageBox.Show("Successfully connected to FTP server", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (WebException e)
            {
                throw new WebException("Problems trying to reach the FTP server!! " + e.Message);
            }
            catch (InvalidOperationException e)
            {
                throw new WebException("Problems trying to reach the FTP server!! " + e.Message);
            }
        }

        /// <summary>
        /// Callers on another thread must reach this through Invoke or BeginInvoke, because
        /// WinForms controls may only be touched from the thread that created them; the same holds
        /// for the two label methods below.
        /// </summary>
        public void UpdateStatusLabelMethod(string lab)   // python-like function pointer :-)
        {
            statusLabel.Text = lab;
        }

        public void UpdateLedBoardStatusLabelMethod(string lab)   // python-like function pointer :-)
        {
            // The LED board label stays hidden until the first status text arrives, and it is
            // never hidden again here.
            LedBoardStatus.Visible = true;
            LedBoardStatus.Text = lab;
        }

        public void UpdateTimeLabelMethod(string lab)   // python-like function pointer :-)
        {
            timeLabel.Text = lab;
        }

        private void connectionSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings window is shown without being modal, so the main form stays usable
            // while it is open.
            LanSettings lset = new LanSettings(this);
            lset.Visible = true;
        }

        /// <summary>
        /// Resets the race state, creates the UDP instance, clears the Live files, checks the FTP
        /// server and only then starts the receiver thread and sets Live. Any exception stops the
        /// sequence at that point.
        /// </summary>
        private void startUdpConnection(LanSettings set)
        {
            try
            {
                // uno o piu giri, insomma all'utente viene comunque chiesto se vuole gli stint precedenti
                Commons.StopTime = 90000000;
                Commons.yellow = false;
                Commons.blue = false;
                conditionLabel.Text = "Condition: Green";
                conditionLabel.BackColor = System.Drawing.Color.Lime;
                toolStripTextBox1.Text = "25:00";
                toolStripTextBox1.Enabled = false;
                timerReplay.Stop();
                // The best lap is reset along with the driver name and lap number, so the new
                // session starts with no fastest lap recorded.
                Commons.bestAssoluto = Commons.MSPERDAY;
                Commons.bestDriver = "";
                Commons.bestLapLap = 0;
                Commons.ToTimeStringComm(Commons.bestAssoluto, "mm:ss.000");
                UdpInstance = new UDP(set, this);
                // These files are removed so the session starts without stale laps, pit data or
                // setup; File.Delete does nothing when a file is absent, but a missing Live folder
                // makes it throw, which lands in the generic catch below.
                File.Delete(Directory.GetCurrentDirectory() + @"\Live\BoxDaSpedire.NS");
                File.Delete(Directory.GetCurrentDirectory() + @"\Live\LapStruct.LMC");
                File.Delete(Directory.GetCurrentDirectory() + @"\Live\SetUp.NS");
                // Answering No deletes the stored messages; Yes loads them back through
                // LoadMessages.
                DialogResult delMessages = MessageBox.Show("Keep previous messages?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (delMessages == DialogResult.No)
                    File.Delete(Directory.GetCurrentDirectory() + @"\Live\Messages.msg");
                else
                    LoadMessages();
                
                // TestFTP runs before the thread is created, so an unreachable server leaves the
                // receiver unstarted and Live false, while UdpInstance has already been assigned.
                TestFTP();
                Start.Text = "Stop Connection";
                Start.Image = new Bitmap(MiriRio.Properties.Resources.Stop);
                // in questo punto deve predisporre le tabelle per ricevere i dati
                StopThread = false;
                sampleUdpThread = new Thread(new ThreadStart(UdpInstance.StartReceiveFrom));
                sampleUdpThread.Start();
                this.Live = true;
                this.Text = "CalvaLor - LMClient 2014 -V2.1.2 - Live";
            }
            catch (WebException web)
            {
                // An FTP failure shows its message and puts the start button and the time box back
                // in their idle state.
                MessageBox.Show(web.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Start.Text = "Start Connection";
                Start.Image = new Bitmap(MiriRio.Properties.Resources.PlayHS);
                toolStripTextBox1.Enabled = true;
            }
            catch (Exception)
            {
                // Any other failure resets the start button to its idle look without showing a
                // message.
                Start.Text = "Start Connection";
                Start.Image = new Bitmap(MiriRio.Properties.Resources.PlayHS);
            }
        }

        public void RestartUDPThread()
        {
            // Start_Click toggles on Live, so one call stops a live connection or starts an idle
            // one; restarting a live link takes two calls.
            Start.PerformClick();
        }

        /// <summary>
        /// Tears down the live link; when UdpInstance is null nothing happens, not even the button
        /// reset.
        /// </summary>
        private void stopUdpConnection()
        {
            // chiamo i metodi del thread che lavora in background, che devono arrestarsi
            if (UdpInstance != null)
            {
                UdpInstance.StopThread = true;
                // Closing the sockets first makes a blocking receive in the worker thread fail, so
                // the thread can leave its loop before Abort is reached.
                UdpInstance.client.Client.Close();
                UdpInstance.clientSend.Client.Close();
                UdpInstance.client.Close();
                UdpInstance.clientSend.Close();
                UdpInstance.aTimer.Close();
                StopThread = true;
                if (sampleUdpThread != null)
                    sampleUdpThread.Abort();
                // Clearing UdpInstance makes a second call a no-op and lets a later start build a
                // fresh instance.
                UdpInstance = null;
                Start.Text = "Start Connection";
                statusLabel.Text = "Click \"Start Connection\" to go live...";
                Start.Image = new Bitmap(MiriRio.Properties.Resources.PlayHS);
                Live = false;
                toolStripTextBox1.Enabled = true;
            }
        }

        private void Start_Click(object sender, EventArgs e)
        {
            // Start and stop share this single button; Live decides which way it goes.
            if (!Live)
            {
                // se ci sono state modifiche ai nomi delle macchine qui e adesso chiedo all'utente se li vuole salvare prima
                if (coloriCambiati)
                {
                    // The flag is cleared before the question, so the prompt is shown once
                    // whatever the answer is.
                    coloriCambiati = false;
                    DialogResult res = MessageBox.Show("Save Color Changes?", "Save", MessageBoxButtons.YesNo);
                    if (res == DialogResult.Yes)
                    {
                        // Copies the edited live setup over the file at setupStr, overwriting it,
                        // so the colour changes made offline are kept.
                        File.Copy(Directory.GetCurrentDirectory() + @"\Live\SetUp.NS", setupStr, true);
                    }
                }
                runningSettings = new LanSettings(true, this);
                myCarNum = runningSettings.myCar;
                Commons.CambiGomme.Clear();
                // Builds one empty tyre-change list per car index, MAXNUMVETT in all, before any
                // data arrives.
                for (int i = 0; i < Commons.MAXNUMVETT; i++)
                {
                    List<Boolean> lb = new List<bool>();
                    Commons.CambiGomme.Add(lb);
                }
                // Live becomes true only if startUdpConnection gets through to the thread start.
                startUdpConnection(runningSettings);   // start UDP thread
                Commons.yellow = false;
                Commons.WasWet = false;
            }
            else
            {
                Live = false;
                stopUdpConnection();
                this.Text = "CalvaLor - LMClient 2014 -V2.1.2";
            }
        }

        internal void UpdateBackground()
        {
            // A refresh requested while the worker is still running is dropped, not queued, so
            // several quick calls give a single run.
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        // se ha cambiato qualcosa nei setup dall'ultima volta fa ripartire i grafici...
        // ci sono mille casi in cui e' sbagliato, ma tant'e'...
        private bool CompareSetups(SetUp newSet, SetUp oldSet)
        {
            // Returns true only when every per-car value at indices 0 to MAXNUMVETT - 1, and the
            // start time and race length, are equal in both setups; the first difference ends the
            // loop. For example, if only DeltaIn[3] differs, the loop stops at i = 3 and returns
            // false. Both setups need arrays of at least MAXNUMVETT entries.
            bool toRet = true;
            for (int i = 0; i < Commons.MAXNUMVETT; i++)
            {
                if (newSet.LungStintAsciutto[i] != oldSet.LungStintAsciutto[i])
                {
                    toRet = false;
                    break;
                }
                if (newSet.LungStintBagnato[i] != oldSet.LungStintBagnato[i])
                {
                    toRet = false;
                    break;
                }
                if (newSet.CapacitaSerbatoio[i] != oldSet.CapacitaSerbatoio[i])
                {
                    toRet = false;
                    break;
                }
                if (newSet.DeltaIn[i] != oldSet.DeltaIn[i])
                {
                    toRet = false;
                    break;
                }
                if (newSet.DeltaOut[i] != oldSet.DeltaOut[i])
                {
                    toRet = false;
                    break;
                }
                if (newSet.TyreChangeTime[i] != oldSet.TyreChangeTime[i])
                {
                    toRet = false;
                    break;
                }
                if (newSet.RefuelingTime[i] != oldSet.RefuelingTime[i])
                {
                    toRet = false;
                    break;
                }
                // The start time and race length do not depend on i, but they are checked inside
                // the loop, so with MAXNUMVETT at zero they are never compared and the result is
                // true.
                if (newSet.OraStart != oldSet.OraStart)
                {
                    toRet = false;
                    break;
                }
                if (newSet.DurataGara != oldSet.DurataGara)
                {
                    toRet = false;
                    break;
                }
            }
            return toRet;
        }

        /// <summary>
        /// Gives each best lap, race ranking and statistics table one blank row per car slot,
        /// MAXNUMVETT rows, after clearing any rows already there.
        /// </summary>
        private void AddRowsToDGV()
        {
            TabControl.TabPageCollection i = tabControl1.TabPages;
            foreach (TabPage tp in i)
            {
                Control.ControlCollection cl = tp.Controls;
                if (cl.Count > 0)
                {
                    foreach (Control c in cl)
                    {
                        // Controls are matched by name alone and then cast to RankingTable, so a
                        // control with one of these names must be a RankingTable.
                        if (c.Name.Contains("BestLap") || c.Name.Contains("RaceRanking") || c.Name.Contains("RaceStatistics"))
                        {
                            ((RankingTable)c).dataGridView1.Rows.Clear();
                            ((RankingTable)c).dataGridView1.Rows.Add(Commons.MAXNUMVETT);
                        }
                    }
                }
            }
        }

        public void SerializeObject(string filename, SetUp objectToSerialize)
        {
            // FileMode.Create overwrites an existing file and truncates it before the setup is
            // written.
            Stream stream = File.Open(filename, FileMode.Create);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bFormatter.Serialize(stream, objectToSerialize);
            stream.Close();
        }

        /// <summary>
        /// Serializes the object into memory first and only then opens the file, so a serialization
        /// failure leaves an existing file unchanged. It returns true on success; on any exception
        /// it logs to the console and returns false.
        /// </summary>
        public bool ObjectToFile(Object _Object, string _FileName)
        {
            try
            {
                System.IO.MemoryStream _MemoryStream = new System.IO.MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter _BinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                _BinaryFormatter.Serialize(_MemoryStream, _Object);
                byte[] buffer = _MemoryStream.ToArray();
                System.IO.FileStream file = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                file.Write(buffer.ToArray(), 0, buffer.Length);
                file.Close();
                _MemoryStream.Close();
                _MemoryStream.Dispose();
                _MemoryStream = null;
                buffer = null;
                return true;
            }
            catch (Exception _Exception)
            {
                // Error
                Console.WriteLine("Exception caught in process: {0}", _Exception.ToString());
            }
            return false;
        }

        /// <summary>
        /// Applies a new plot colour for one car, only while not live. When the car is found in the
        /// setup, the colour is stored in both the setup arrays and its list element, written to
        /// the live setup file, and coloriCambiati is set so Start_Click can offer to keep the
        /// change. The graph panels are updated even when the car number is not found.
        /// </summary>
        private void SetPlotColors(short carNum, String nomePlot, System.Drawing.Color col)
        {
            if (!Live)
            {
                int n = setup.FindIndexByNumber(carNum);
                
                if (n >= 0)
                {
                    SetupElement sel = setup.FindByNumberList(carNum);
                    int colore = col.ToArgb();
                    // The mask keeps the low 24 bits, the RGB part, and drops alpha: Color.Red
                    // gives ToArgb() = -65536 (0xFFFF0000), and -65536 & 16777215 = 16711680
                    // (0x00FF0000).
                    setup.Colore[n] = colore & 16777215;
                    sel.Colore = colore & 16777215;
                    setup.Save(Directory.GetCurrentDirectory() + @"\Live\SetUp.NS");
                    coloriCambiati = true;
                }
                TabControl.TabPageCollection i = tabControl1.TabPages;
                foreach (TabPage tp in i)
                {
                    Control.ControlCollection cl = tp.Controls;
                    if (cl.Count > 0)
                    {
                        foreach (Control c in cl)
                        {
                            // The first matching name wins, and every match is cast to GraphForm,
                            // so those panels must be GraphForm instances.
                            if (c.Name.Contains("LapAnalisys"))          ((GraphForm)c).UpdateColor(carNum, nomePlot, col);
                            else if (c.Name.Contains("SectorsAnalisys")) ((GraphForm)c).UpdateColor(carNum, nomePlot, col);
                            else if (c.Name.Contains("GapAnalisys"))     ((GraphForm)c).UpdateColor(carNum, nomePlot, col);
                            else if (c.Name.Contains("RacePrediction"))  ((GraphForm)c).UpdateColor(carNum, nomePlot, col);
                            else if (c.Name.Contains("PositionAnalisys"))  ((GraphForm)c).UpdateColor(carNum, nomePlot, col);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With graphChained set, every sector, lap and gap graph on the page gets the same Y and X
        /// maxima, including gf if it sits on tp; otherwise only gf is changed.
        /// </summary>
        public void SetCommonScales(TabPage tp, GraphForm gf, Int16 X, Int16 Y)
        {
            if (graphChained)
            {
                Control.ControlCollection cl = tp.Controls;
                foreach (Control c in cl)
                {
                    if (c.Name.Contains("SectorsAnalisys") || c.Name.Contains("LapAnalisys") || c.Name.Contains("GapAnalisys"))
                    {
                        ((GraphForm)c).SettaMax(Y);
                        ((GraphForm)c).SettaXMax(X);
                    }
                }
            }
            else
            {
                gf.SettaMax(Y);
                gf.SettaXMax(X);
            }
        }

        /// <summary>
        /// With graphChained set, repeats the menu choice s1 on every other linked panel of the
        /// page, skipping the one named nome; when not chained nothing is done here.
        /// </summary>
        public void SetCommonMode(TabPage tp, String nome, ToolStripMenuItem s1)
        {
            if (graphChained)
            {
                Control.ControlCollection cl = tp.Controls;
                foreach (Control c in cl)
                {
                    if (!c.Name.Equals(nome))
                    {
                        if (c.Name.Contains("SectorsAnalisys") || c.Name.Contains("LapAnalisys") || c.Name.Contains("GapAnalisys") ||
                            c.Name.Contains("LapList") || c.Name.Contains("GapList") || c.Name.Contains("StintsResume") || c.Name.Contains("PitStops") || c.Name.Contains("RaceRanking") ||
                            c.Name.Contains("RaceStatistics") || c.Name.Contains("ProjectedFinalRanking") || c.Name.Contains("WecQualy") || c.Name.Contains("Best"))
                        {
                            // Sorting, dry or wet histograms and car or driver grouping are passed
                            // on only to the sector and lap graphs.
                            if (c.Name.Contains("SectorsAnalisys") || c.Name.Contains("LapAnalisys"))
                            {
                                if (s1.Name.Equals("Sorted")) ((GraphForm)c).SetSorted();
                                else if (s1.Name.Equals("Unsorted")) ((GraphForm)c).SetUnsorted();
                                else if (s1.Name.Equals("Dry") || s1.Name.Equals("Wet")) ((GraphForm)c).SetHistograms(s1.Name);
                                else if (s1.Name.Equals("Cars")) ((GraphForm)c).SetDrivers(0);
                                else if (s1.Name.Equals("Drivers")) ((GraphForm)c).SetDrivers(1);
                            }
                            if (c.Name.Contains("SectorsAnalisys") || c.Name.Contains("LapAnalisys") || c.Name.Contains("GapAnalisys"))
                            {
                                // The class menu items map to the indices -1 for all classes, then
                                // 0 for LMP1, 1 for LMP2, 2 for GT PRO, 3 for GT AM and 4 for GT3;
                                // the same mapping is used for the tables below.
                                if (s1.Name.Equals("allClassesToolStripMenuItem")) ((GraphForm)c).SetClass(-1);
                                else if (s1.Name.Equals("lMP1ToolStripMenuItem")) ((GraphForm)c).SetClass(0);
                                else if (s1.Name.Equals("lMP2ToolStripMenuItem")) ((GraphForm)c).SetClass(1);
                                else if (s1.Name.Equals("gTPROToolStripMenuItem")) ((GraphForm)c).SetClass(2);
                                else if (s1.Name.Equals("gTAMToolStripMenuItem")) ((GraphForm)c).SetClass(3);
                                else if (s1.Name.Equals("gT3ToolStripMenuItem")) ((GraphForm)c).SetClass(4);
                            }
                            else if (c.Name.Contains("LapList") || c.Name.Contains("GapList") || c.Name.Contains("StintsResume") || c.Name.Contains("PitStops") || c.Name.Contains("Percent"))
                            {
                                if (s1.Name.Equals("allClassesToolStripMenuItem")) ((CarTable)c).SetClass(-1);
                                else if (s1.Name.Equals("lMP1ToolStripMenuItem")) ((CarTable)c).SetClass(0);
                                else if (s1.Name.Equals("lMP2ToolStripMenuItem")) ((CarTable)c).SetClass(1);
                                else if (s1.Name.Equals("gTPROToolStripMenuItem")) ((CarTable)c).SetClass(2);
                                else if (s1.Name.Equals("gTAMToolStripMenuItem")) ((CarTable)c).SetClass(3);
                                else if (s1.Name.Equals("gT3ToolStripMenuItem")) ((CarTable)c).SetClass(4);
                            }
                            else if (c.Name.Contains("RaceRanking") || c.Name.Contains("RaceStatistics") || c.Name.Contains("ProjectedFinalRanking") || c.Name.Contains("WecQualy") || c.Name.Contains("Best"))
                            {
                                if (s1.Name.Equals("allClassesToolStripMenuItem")) ((RankingTable)c).SetClass(-1);
                                else if (s1.Name.Equals("lMP1ToolStripMenuItem")) ((RankingTable)c).SetClass(0);
                                else if (s1.Name.Equals("lMP2ToolStripMenuItem")) ((RankingTable)c).SetClass(1);
                                else if (s1.Name.Equals("gTPROToolStripMenuItem")) ((RankingTable)c).SetClass(2);
                                else if (s1.Name.Equals("gTAMToolStripMenuItem")) ((RankingTable)c).SetClass(3);
                                else if (s1.Name.Equals("gT3ToolStripMenuItem")) ((RankingTable)c).SetClass(4);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the live files and refreshes every panel on every tab, then shows the time taken
        /// in milliseconds. If the setup on disk differs from the one kept from the last call,
        /// UpdateRefresh handles it and the method returns before any file other than the setup is
        /// read and before any panel is updated.
        /// </summary>
        public void UpdateAll()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            setup = new SetUp(Directory.GetCurrentDirectory() + @"\Live\SetUp.NS");
            if (!CompareSetups(setup, localSetup))
            {
                UpdateRefresh();
                return;
            }
            // Only a setup that compares equal is kept, so localSetup changes here only to an
            // equal copy of itself.
            localSetup = setup; // salvo il setup per farlo restore al prossimo giro
            giri = new LapList(Directory.GetCurrentDirectory() + @"\Live\LapStruct.LMC", setup, qualifyMode);
            box = new Box(Directory.GetCurrentDirectory() + @"\Live\BoxDaSpedire.NS");
            totLapsLabel.Text = "Laps: " + giri.ListaGiri.Count;
            fastestLapToolStripMenuItem.Text = "Fastest Lap: " + Commons.bestDriver + " - Lap " + Commons.bestLapLap + " - " + Commons.ToTimeStringComm(Commons.bestAssoluto, "mm:ss.000");
            // FlagGara bit 1 (value 1) or the yellow flag wins over bit 2 (value 2) or the blue
            // flag: with FlagGara = 3 the label shows Safety Car, not Wet.
            if ((setup.FlagGara & 1) == 1 || Commons.yellow)
            {
                conditionLabel.Text = "Condition: Safety Car";
                conditionLabel.BackColor = System.Drawing.Color.Yellow;
            }
            else if ((setup.FlagGara & 2) == 2 || Commons.blue)
            {
                conditionLabel.Text = "Condition: Wet";
                conditionLabel.BackColor = System.Drawing.Color.Cyan;
            }
            else
            {
                conditionLabel.Text = "Condition: Green";
                conditionLabel.BackColor = System.Drawing.Color.Lime;
            }
            TabControl.TabPageCollection i = tabControl1.TabPages;
            foreach (TabPage tp in i)
            {
                Control.ControlCollection cl = tp.Controls;
                if (cl.Count > 0)
                {
                    foreach (Control c in cl)
                    {
                        // The tests run from top to bottom and stop at the first substring match,
                        // so a name holding two of these keys goes to the earlier branch, and each
                        // match is cast to the type its branch expects.
                        if (c.Name.Contains("LapAnalisys"))             ((GraphForm)c).Update(giri, setup, true, false);
                        else if (c.Name.Contains("SectorsAnalisys"))    ((GraphForm)c).Update(giri, setup, true, false);
                        else if (c.Name.Contains("GapAnalisys"))        ((GraphForm)c).Update(giri, setup, false);
                        else if (c.Name.Contains("RacePrediction"))     ((GraphForm)c).Update(giri, setup, false);
                        else if (c.Name.Contains("LapList"))            ((CarTable)c).Update(giri, setup, box, false);
                        else if (c.Name.Contains("GapList"))            ((CarTable)c).Update(giri, setup, box, false);
                        else if (c.Name.Contains("BestLap"))            ((RankingTable)c).Update(giri, setup, c.Name, false, Commons.AVGLaps, Commons.useAVG);
                        else if (c.Name.Contains("RaceRanking"))        ((RankingTable)c).Update(giri, setup, c.Name, false, Commons.AVGLaps, Commons.useAVG);
                        else if (c.Name.Contains("Passings"))           ((RankingTable)c).Update(giri, setup, c.Name, false, Commons.AVGLaps, Commons.useAVG);
                        else if (c.Name.Contains("RaceStatistics"))     ((RankingTable)c).Update(giri, setup, c.Name, false, Commons.AVGLaps, Commons.useAVG);
                        else if (c.Name.Contains("WecQualy"))           ((RankingTable)c).Update(giri, setup, c.Name, true, Commons.AVGLaps, Commons.useAVG);
                        else if (c.Name.Contains("Track"))              ((TrackMap)c).Update(setup, false);
                        else if (c.Name.Contains("Ball"))              ((TrackMap)c).Update(setup, false);
                        else if (c.Name.Contains("ProjectedFinalRanking")) ((RankingTable)c).Update(giri, setup, c.Name, false, Commons.AVGLaps, Commons.useAVG);
                        else if (c.Name.Contains("StintsResume"))       ((CarTable)c).Update(giri, setup, box, false);
                        else if (c.Name.Contains("PitStops"))           ((CarTable)c).Update(giri, setup, box, false);
                        else if (c.Name.Contains("Percent"))            ((CarTable)c).Update(giri, setup, box, false);
                        else if (c.Name.Contains("PositionAnalisys"))   ((GraphForm)c).Update(giri, setup, false);
                        else if (c.Name.Contains("Follow"))             ((FollowCar)c).Update(giri, setup, false, qualifyMode);
                        else if (c.Name.Contains("Scenario"))           ((ScenarioTab)c).Update(giri, setup, 2);
                        else if (c.Name.Contains("OvertakingAnalisys")) ((GraphForm)c).Update(giri, setup, true);
                        else if (c.Name.Contains("SpeedTraps"))         ((SpeedForm)c).Update(giri, setup);
                    }
                }
            }
            sw.Stop();
            statusLabel.Text = "Time: " + sw.ElapsedMilliseconds;
        }

        public void swapColors()
        {
            TabControl.TabPageCollection i = tabControl1.TabPages;
            foreach (TabPage tp in i)
            {
                // The bar is reset for each page and sized to that page's control count; it counts
                // every control, matched or not, so it is full at the end of each non-empty page.
                // An empty page leaves it at 0 with the previous maximum.
                ProgressBar.Value = 0;
                Control.ControlCollection cl = tp.Controls;
                if (cl.Count > 0)
                {
                    ProgressBar.Maximum = cl.Count;
                    foreach (Control c in cl)
                    {
                        // invertedColors is passed unchanged to every panel, so the caller sets
                        // the field before calling; the first matching name picks the panel type.
                        if (c.Name.Contains("LapAnalisys"))             ((GraphForm)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("SectorsAnalisys"))    ((GraphForm)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("GapAnalisys"))        ((GraphForm)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("Acceleration"))       ((AccelerationsAnalysis)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("RacePrediction"))     ((GraphForm)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("PositionAnalisys"))   ((GraphForm)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("OvertakingAnalisys")) ((GraphForm)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("LapList"))            ((CarTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("GapList"))            ((CarTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("BestLap"))            ((RankingTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("WecQualy"))           ((RankingTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("RaceRanking"))        ((RankingTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("RaceStatistics"))     ((RankingTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("ProjectedFinalRanking")) ((RankingTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("StintsResume"))       ((CarTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("PitStops"))           ((CarTable)c).UpdateColors(invertedColors);
                        else if (c.Name.Contains("Percent"))            ((CarTable)c).UpdateColors(invertedColors);
                        // Incremented for every control, including those that matched no branch,
                        // so the count always ends at Maximum.
                        ProgressBar.Value += 1;
                    }
                }
            }
        }
    }
}
