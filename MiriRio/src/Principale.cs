/*
 * Main window: it hosts panels in a tab control and restores their layout from an ini file. The
 * constructor fixes the thread culture, builds the tray icon and binds the public delegate fields
 * to this form's handlers. It also removes files left in the Live folder and fills
 * Commons.CambiGomme. On Load, CaricaFileIni reads config.ini and creates or selects one tab per
 * tabPage section. It passes each key of that section to ApriPannello, which routes it to an Apri
 * method by name. The openingLayout flag is true only during that restore; the Apri methods pass
 * it to each new GraphForm, and ApriSectorsAnalisys uses it to keep saved panel names.
 */
namespace MiriRio {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows.Forms;

    public partial class Principale : Form {
        /// <summary>
        /// Worker threads are kept as fields so other code can reach them after start; StopThread
        /// below is the flag shared with them.
        /// </summary>
        public Thread sampleUdpThread;
        public Thread ftpThread;
        /// <summary>
        /// volatile makes a write from one thread visible to a loop polling it on another thread
        /// without extra locking.
        /// </summary>
        public volatile bool StopThread;
        public SetUp setup;
        private SetUp localSetup;
        public LapList giri;
        public Box box;
        public string Message;
        public string pitMsg;
        private bool openingLayout;
        private TextBox dynamictextbox;
        private LanSettings runningSettings;
        public bool Live;
        public bool qualifyMode;
        private bool EnablePitBoard;
        public UDP UdpInstance;
        public NotifyIcon trayIcon;
        private ContextMenu trayMenu;
        private bool showError;
        private bool CloseApp;
        private bool alwaysSave;
        private int timerTabellaOpenElapsed;
        private MiriRio.LedboardControlService.LedboardControlClient ledboardClient;
        private MiriRio.LedboardControlService.Ledboard ledboard;
        public int nGiriPerMedia;
        private bool WecQualyMode;
        public int PrecedingGapWEC;
        public int FollowingGapWEC;
        public int PositionWEC;
        public short myCarNum;
        private bool boardStatus;
        private bool coloriCambiati;
        public bool graphChained;
        private bool comparedDone;
        private int vecchiaOraPartenza;
        public bool invertedColors;
        private int firstStep;
        private int secondStep;
        private int thirdStep;
        private bool replayStarted;
        private bool replayPaused;
        private int timerElapsedTick;
        private MenuStrip MainMenu;
        private ToolStrip MainToolbar;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadSessionToolStripMenuItem;
        private ToolStripMenuItem saveSessionToolStripMenuItem;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem layoutToolStripMenuItem;
        private ToolStripMenuItem aToolStripMenuItem;
        private ToolStripMenuItem saveWorksheetToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem utilityToolStripMenuItem;
        private StatusStrip MainStatusStrip;
        private ToolStripButton RaceRankingButton;
        private ToolStripButton StatisticsButton;
        private ToolStripMenuItem removeWorksheetToolStripMenuItem;
        private ToolStripButton LapListButton;
        private ToolStripButton LapAnalisysButton;
        private ToolStripMenuItem hideToolbarToolStripMenuItem;
        private TabPage tabPage1;
        private ToolStripButton bestButton;
        private ToolStripButton MapButton;
        private ToolStripMenuItem connectionSettingsToolStripMenuItem;
        private ToolStripButton Start;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox MessageComboBox;
        private ToolStripMenuItem raceSettingsToolStripMenuItem;
        private ToolStripMenuItem enableQualifyModeToolStripMenuItem;
        private ToolStripButton FinalRankingButton;
        private ToolStripButton racePredButton;
        private ToolStripButton SectorsAnalisys;
        private ToolStripButton GapListButton;
        private ToolStripButton GapAnalisysButton;
        private ToolStripButton StintsResumeButton;
        private ToolStripButton accelerationsButton;
        private ToolStripButton toolStripButton4;
        private ToolStripButton pitStopsButton;
        private ToolStripProgressBar ProgressBar;
        private ToolStripButton pallaButton;
        private ToolStripStatusLabel totLapsLabel;
        private ToolStripStatusLabel conditionLabel;
        public ToolStripStatusLabel timeLabel;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private NotifyIcon notifyIcon;
        private ToolStripMenuItem buildReportToolStripMenuItem;
        private ToolStripMenuItem chatToolStripMenuItem;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem enablePitBoardToolStripMenuItem;
        private ToolStripStatusLabel statusLabel;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Timer timerMessage;
        private System.Windows.Forms.Timer timerTabellaOpen;
        private ToolStripStatusLabel LedBoardStatus;
        private BackgroundWorker backgroundWorker1;
        private ToolStripMenuItem saveAllWorksheetsToolStripMenuItem;
        private ToolStripMenuItem alwaysSaveOnClosingToolStripMenuItem;
        private ToolStripMenuItem windowStripMenuItem1;
        private ToolStripMenuItem tileHorizontallyToolStripMenuItem;
        private ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem averageSettingsToolStripMenuItem;
        private ToolStripMenuItem raceAVGToolStripMenuItem;
        private ToolStripMenuItem movingAVGToolStripMenuItem;
        private ToolStripTextBox movingAVGTextBox1;
        private ToolStripMenuItem customAVGToolStripMenuItem;
        private ToolStripTextBox customAVGTextBox1;
        private ToolStripStatusLabel LedboardEnabledLabel;
        private ToolStripStatusLabel AVGStatusLabel1;
        private ToolStripButton passingsToolStripButton1;
        private ToolStripMenuItem enableWECQualifyModeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripButton toolStripButton1;
        private ToolStripMenuItem tileTestToolStripMenuItem;
        private ToolStripMenuItem pitAlertAutoPopToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton positionButton;
        private ToolStripMenuItem trackEditorToolStripMenuItem;
        private ToolStripButton toolStripButton2;
        private ToolStripMenuItem showLedboardStatusToolStripMenuItem;
        private ToolStripMenuItem liveStreamingToolStripMenuItem;
        private ToolStripButton videoToolStripButton3;
        private ToolStripMenuItem chainGraphsToolStripMenuItem;
        private ToolStripTextBox fastestLapToolStripMenuItem;
        public ToolStripMenuItem drivePitBoardToolStripMenuItem;
        private ToolStripMenuItem analisysToolsToolStripMenuItem;
        private ToolStripMenuItem lapAnalisysToolStripMenuItem;
        private ToolStripMenuItem gapAnalisysToolStripMenuItem;
        private ToolStripMenuItem sectorsAnalisysToolStripMenuItem;
        private ToolStripMenuItem racePredictionToolStripMenuItem;
        private ToolStripMenuItem raceRankingToolStripMenuItem;
        private ToolStripMenuItem wECQualifyingToolStripMenuItem;
        private ToolStripMenuItem statisticsToolStripMenuItem;
        private ToolStripMenuItem positionsToolStripMenuItem;
        private ToolStripMenuItem lapListToolStripMenuItem;
        private ToolStripMenuItem gapListToolStripMenuItem;
        private ToolStripMenuItem followCarToolStripMenuItem;
        private ToolStripMenuItem stintResumeToolStripMenuItem;
        private ToolStripMenuItem pitStopsResumeToolStripMenuItem;
        private ToolStripMenuItem bestsToolStripMenuItem;
        private ToolStripMenuItem projFinalRankingToolStripMenuItem;
        private ToolStripMenuItem passingsToolStripMenuItem;
        private ToolStripMenuItem trackMapToolStripMenuItem;
        private ToolStripMenuItem ballToolStripMenuItem;
        private ToolStripMenuItem liveTVToolStripMenuItem;
        private ToolStripMenuItem accelerationsToolStripMenuItem;
        private ToolStripMenuItem loadComparisonToolStripMenuItem;
        private ToolStripMenuItem closeComparisonToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButton3;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem changeColorsToolStripMenuItem;
        private ToolStripButton percentAnalisysToolStripButton4;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripButton scenarioTable;
        public TabControl tabControl1;
        private ToolStripMenuItem scenarioItem;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.Timer timerReplay;
        private ToolStripMenuItem replayToolStripMenuItem;
        private ToolStripMenuItem startReplayToolStripMenuItem;
        private ToolStripMenuItem fForwardToolStripMenuItem;
        private ToolStripMenuItem stopReplayToolStripMenuItem;
        /// <summary>
        /// The delegate fields below are all bound in the constructor to this form's own handler
        /// methods, so outside code can call them through these fields.
        /// </summary>
        public DelegateUpdateRefresh updateRefreshDelegate;
        public DelegateUpdateAll updateDelegate;
        public DelegateWriteMsg messageDelegate;
        public DelegatePitAlert pitAlertDelegate;
        public DelegateRankingSectors sectorsDelegate;
        public DelegateChat chatDelegate;
        public DelegateUpdateClientList clientListDelegate;
        public DelegateRestartUDP restartUDPDelegate;
        public DelegateUpdateStatusLabel updateStatusLabel;
        public DelegateUpdateLedBoardStatusLabel updateLedBoardStatusLabel;
        public DelegateUpdateTimeLabel updateTimeLabel;
        public DelegateUpdateRunningSettings updateSet;
        public DelegateUpdateRaceMode updateRaceModeDelegate;
        public DelegateLedStatus updateLedStatus;
        public DelegateBestLap updateBestLapLabel;
        public DelegateUpdateColors updateColors;
        public DelegateCommonScales updateScale;
        public DelegateCommonMode updateMode;
        /// <summary>
        /// Highest tab number found among the tabPage sections of config.ini; it starts at 1 and
        /// CaricaFileIni only ever raises it.
        /// </summary>
        private int maxNumTabpage = 1;
        private List<string> ChatList = new List<string>();
        private List<string> clientsList = new List<string>();
        private List<Lap> listaSectors = new List<Lap>();
        private List<Lap> listaRankingSettori = new List<Lap>();
        private List<Lap> classGaraPerTabella = new List<Lap>();
        private int selected = 1;
        private bool pitAlertAutoPop = true;
        private string setupStr = "";
        private int replayJump = 1;

        /// <summary>
        /// Runs before any layout is restored. The culture, delegates and tray icon it sets up must
        /// exist before Load calls CaricaFileIni and panels start to open.
        /// </summary>
        public Principale() {
            // The empty culture name gives the invariant culture, so number and date formatting on
            // this thread does not depend on the machine's regional settings.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("");
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
            Commons.CondizioneGara = "Dry";
            // InitializeComponent creates the designer controls, such as Start, totLapsLabel and
            // MessageComboBox, which later lines in this constructor use.
            this.InitializeComponent();
            // The tray icon's only menu entry, Exit, goes through OnExit to Application.Exit.
            this.trayMenu = new ContextMenu();
            this.trayMenu.MenuItems.Add("Exit", new EventHandler(this.OnExit));
            this.trayIcon = new NotifyIcon();
            this.trayIcon.Text = "Contoso Timing - LMClient 2014";
            // The icon path is relative, so it resolves against the process's current directory,
            // and startup fails here if the file is missing there.
            this.trayIcon.Icon = new Icon(@".\Img\ns.ico", 40, 40);
            this.trayIcon.BalloonTipClicked += this.OnBalloonClick;
            this.trayIcon.ContextMenu = this.trayMenu;
            this.trayIcon.Visible = true;
            this.Start.Image = new Bitmap(MiriRio.Properties.Resources.PlayHS);
            this.updateRefreshDelegate = new DelegateUpdateRefresh(this.UpdateRefresh);
            this.updateDelegate = new DelegateUpdateAll(this.UpdateBackground);
            this.messageDelegate = new DelegateWriteMsg(this.WriteMsg);
            this.pitAlertDelegate = new DelegatePitAlert(this.OpenPitAlert);
            this.sectorsDelegate = new DelegateRankingSectors(this.UpdateSectors);
            this.chatDelegate = new DelegateChat(this.ChatMessageArrived);
            this.clientListDelegate = new DelegateUpdateClientList(this.updateClients);
            this.restartUDPDelegate = new DelegateRestartUDP(this.RestartUDPThread);
            this.updateStatusLabel = new DelegateUpdateStatusLabel(this.UpdateStatusLabelMethod);
            this.updateLedBoardStatusLabel = new DelegateUpdateLedBoardStatusLabel(this.UpdateLedBoardStatusLabelMethod);
            this.updateTimeLabel = new DelegateUpdateTimeLabel(this.UpdateTimeLabelMethod);
            this.updateSet = new DelegateUpdateRunningSettings(this.UpdateSettings);
            this.updateRaceModeDelegate = new DelegateUpdateRaceMode(this.UpdateRaceMode);
            this.updateLedStatus = new DelegateLedStatus(this.SetLedboardStatus);
            this.updateBestLapLabel = new DelegateBestLap(this.SetBestLapLabel);
            this.updateColors = new DelegateUpdateColors(this.SetPlotColors);
            this.updateScale = new DelegateCommonScales(this.SetCommonScales);
            this.updateMode = new DelegateCommonMode(this.SetCommonMode);
            // Config is loaded from the constructor with the current values of setup and giri,
            // before the window is shown.
            new RaceSettings(this, this.setup, this.giri).LoadConfig();
            try {
                // File.Delete does nothing for a missing file, so a first run is fine; other
                // failures, such as a missing Live folder, are caught below so that startup goes
                // on.
                File.Delete(@".\Live\BoxDaSpedire.NS");
                File.Delete(@".\Live\LapStruct.LMC");
                File.Delete(@".\Live\SetUp.NS");
            }
            catch (Exception exc) {
                // Errors are only written to the console; the form still opens.
                Console.WriteLine(exc.Message);
            }
            this.totLapsLabel.Text = "Laps: 0";
            this.timeLabel.Text = "Time Remaining: --:--";
            this.MessageComboBox.Size = new Size(500, 16);
            // Shows an information box only, once the day of the year reaches a fixed threshold;
            // startup goes on whatever the user answers.
            if (DateTime.Today.DayOfYear >= 300) {
                MessageBox.Show("This version could be not updated. Please ask Contoso Timing for the latest release.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Appends Commons.MAXNUMVETT empty lists. If CambiGomme started empty, indexes 0 to
            // MAXNUMVETT - 1 then exist before any element is read or added.
            for (int i = 0; i < Commons.MAXNUMVETT; i++) {
                List<bool> list = new List<bool>();
                Commons.CambiGomme.Add(list);
            }
        }

        private void OnExit(object sender, EventArgs e) {
            Application.Exit();
        }

        private static bool Mode(bool modo) {
            return modo;
        }

        /// <summary>
        /// CloseApp set before Load makes the form exit straight away instead of restoring
        /// anything.
        /// </summary>
        private void Principale_Load(object sender, EventArgs e) {
            if (!this.CloseApp) {
                this.Visible = false;
                // The form is hidden and layout is suspended while every saved panel is created,
                // so the panels are not drawn one at a time.
                this.SuspendLayout();
                // Holding Shift while the form loads skips config.ini, so the window opens with no
                // restored tabs; the saved user settings below are applied either way.
                if (Control.ModifierKeys != Keys.Shift) {
                    this.CaricaFileIni(".\\config.ini");
                }
                // The three saved user settings are copied into the fields and into the check
                // state of their menu items, so both agree from the start.
                this.alwaysSave = MiriRio.Properties.Settings.Default.AutoSave;
                this.graphChained = MiriRio.Properties.Settings.Default.graphChained;
                this.pitAlertAutoPop = MiriRio.Properties.Settings.Default.PitAlert;
                this.alwaysSaveOnClosingToolStripMenuItem.Checked = this.alwaysSave;
                this.pitAlertAutoPopToolStripMenuItem.Checked = this.pitAlertAutoPop;              
                this.chainGraphsToolStripMenuItem.Checked = this.graphChained;
                this.ResumeLayout();
                this.Visible = true;
                // Showing the restored panels moves each of them once, after its constructor, and
                // that move marks its page changed; the pages are as saved, so the mark goes.
                foreach (TabPage t in this.tabControl1.TabPages)
                    t.Text = t.Text.TrimEnd('*');
            }
            else {
                // Exits the application instead of showing the window, in the CloseApp case.
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns a new sorted list and leaves the input alone. The first 7 characters are cut
        /// from each item, so every item must be at least 7 characters long or Remove throws.
        /// </summary>
        private List<string> SortNums(List<string> liststr) {
            List<string> list = new List<string>();
            list.AddRange(liststr);
            int index = 0;
            foreach (string str in liststr) {
                // For tabPage12 this leaves "12". The result is still a string, so the later Sort
                // is textual: tabPage2 and tabPage10 come out as "10", "2".
                string str2 = (list.ElementAt<string>(index)).Remove(0, 7);
                list[index] = str2;
                index++;
            }
            list.Sort();
            return list;
        }

        /// <summary>
        /// Restore runs in two passes over the sections. The first pass collects distinct tab keys
        /// and the highest tab number. The second pass visits the keys in WorksheetNameComparer
        /// order and, for each key, goes over all sections again to build that tab's panels.
        /// </summary>
        private void CaricaFileIni(string fileName) {
            TabPage pagina_dimensioni;
            List<string> list = new List<string>();
            // Set before any panel opens and cleared at the end, so every GraphForm made during
            // the restore gets true, and ApriSectorsAnalisys keeps the saved control name instead
            // of making a new one.
            this.openingLayout = true;
            if (File.Exists(fileName)) {
                IniFile file = new IniFile();
                file.Load(fileName);
                // Sections named with SetupNS are skipped here, so they never add a tab key or
                // raise maxNumTabpage.
                foreach (IniFile.IniSection section in file.Sections) {
                    if (section.Name.Contains("tabPage") && !section.Name.Contains("SetupNS")) {
                        // The key is the text before the first underscore, so tabPage3_anything
                        // and tabPage3 both give tabPage3, and all such sections fill the same
                        // tab.
                        string key = section.Name.Split(new char[] { '_' })[0];
                        string[] strArray = key.Split(new char[] { 'e' });
                        // tabPage3 has one 'e', so the split gives "tabPag" and "3", and index 1
                        // parses to 3. A key with no digits after the 'e', or with a second 'e',
                        // makes Convert.ToInt32 throw.
                        int num2 = Convert.ToInt32(strArray[1]);
                        if (num2 > this.maxNumTabpage) {
                            this.maxNumTabpage = num2;
                        }
                        // A key already in the list is not added again, so each tab is listed once
                        // even when it has several sections.
                        if (!list.Contains(key)) {
                            list.Add(key);
                        }
                    }
                }
                // The comparer sets the order in which tabs are added to the tab control, so it
                // fixes the tab order on screen.
                WorksheetNameComparer comparer = new WorksheetNameComparer();
                list.Sort(comparer);
                foreach (string str2 in list) {
                    // Enumerates by hand and disposes the enumerator in finally if it is
                    // IDisposable, the same as a foreach does.
                    IEnumerator enumerator2 = file.Sections.GetEnumerator();
                    try {
                        while (enumerator2.MoveNext()) {
                            IniFile.IniSection current = (IniFile.IniSection)enumerator2.Current;
                            string[] strArray2 = current.Name.Split(new char[] { '_' });
                            // Only sections whose prefix before the first underscore matches the
                            // current key exactly are applied, so tabPage1 does not pick up
                            // tabPage12 sections.
                            if (strArray2[0].Equals(str2)) {
                                string tabPageName;
                                TabPage page3;
                                TabControl.TabPageCollection tabPages = this.tabControl1.TabPages;
                                // A later section for a tab already created only selects it, so
                                // its keys add to the same page.
                                if (tabPages.ContainsKey(str2)) {
                                    this.tabControl1.SelectTab(str2);
                                }
                                else if (!current.Name.Contains("SetupNS")) {
                                    tabPageName = str2;
                                    page3 = new TabPage(tabPageName);
                                    page3.Name = str2;
                                    // Parses the digits after the 7-character prefix; a key that
                                    // does not parse throws here, before the page is added.
                                    int result = Convert.ToInt32(page3.Name.Remove(0, 7));
                                    this.tabControl1.TabPages.Add(page3);
                                    this.tabControl1.SelectedTab = page3;
                                }
                                // Every Apri method works on tabControl1.SelectedTab, so the tab
                                // selected just above is where the section's panels go.
                                pagina_dimensioni = this.tabControl1.SelectedTab;
                                foreach (IniFile.IniSection.IniKey key2 in current.Keys) {
                                    // The Name key only sets the tab caption and opens no panel.
                                    if (key2.Name == "Name") {
                                        pagina_dimensioni.Text = key2.Value;
                                    }
                                    else if (((key2 != null) && (key2.Value != string.Empty)) && (key2.Value != null)) {
                                        string[] coordinate = key2.Value.Split(new char[] { ',' });
                                        if (key2.Name.Contains("LapList")) {
                                            // For LapList keys this reads the third and fourth
                                            // parts, so such a value must have at least four
                                            // comma-separated parts or indexing throws.
                                            Console.WriteLine(key2.Name + "--" + coordinate[2] + " " + coordinate[3]);
                                        }
                                        
                                        // The key name chooses the panel type, and the split value
                                        // gives its placement.
                                        this.ApriPannello(pagina_dimensioni, key2.Name, coordinate);
                                    }
                                }
                            }
                        }
                    }
                    finally {
                        // Enumerators that implement IDisposable are disposed here even when
                        // applying a section throws.
                        IDisposable disposable = enumerator2 as IDisposable;
                        if (disposable != null) {
                            disposable.Dispose();
                        }
                    }
                }
            }
            // The first tab is shown after the restore, whichever tab was selected last while
            // loading.
            this.tabControl1.SelectedIndex = 0;
            // Cleared only when the whole method finishes, so panels opened later by the user get
            // false.
            this.openingLayout = false;
            Console.WriteLine("Load");
        }

        /// <summary>
        /// Maps a saved key name to the method that opens its panel. Names tested with Equals must
        /// match exactly. Names tested with Contains may carry a suffix, as in LapList2, and most
        /// of those calls get the full name. The first match in this order wins, and a name that
        /// matches nothing is ignored.
        /// </summary>
        private void ApriPannello(TabPage tabAttiva, string nomePannello, string[] coordinate) {
            if (nomePannello.Equals("RaceRanking")) {
                this.ApriRaceRanking(coordinate);
            }
            else if (nomePannello.Equals("RaceStatistics")) {
                this.ApriRaceStatistics(coordinate);
            }
            else if (nomePannello.Equals("BestLaps")) {
                this.ApriBestLaps(coordinate);
            }
            else if (nomePannello.Equals("StintsResume")) {
                this.ApriStintsResume(coordinate);
            }
            else if (nomePannello.Equals("PitStops")) {
                // PitStops and, further down, any name containing BoxHistory both go to ApriBox
                // with only the coordinates.
                this.ApriBox(coordinate);
            }
            else if (nomePannello.Contains("LapList")) {
                this.ApriLapList(coordinate, nomePannello);
            }
            else if (nomePannello.Contains("GapList")) {
                this.ApriGapList(coordinate, nomePannello);
            }
            else if (nomePannello.Contains("Percent")) {
                this.ApriPercentAnalisys(coordinate, nomePannello);
            }
            else if (nomePannello.Equals("LapAnalisys")) {
                this.ApriLapAnalisys(coordinate);
            }
            else if (nomePannello.Equals("GapAnalisys")) {
                this.ApriGapAnalisys(coordinate);
            }
            else if (nomePannello.Equals("RacePrediction")) {
                this.ApriRacePrediction(coordinate);
            }
            else if (nomePannello.Equals("TrackMap")) {
                this.ApriMappa(coordinate);
            }
            else if (nomePannello.Equals("TrackEditor")) {
                this.ApriEditor(coordinate);
            }
            else if (nomePannello.Equals("BallMap")) {
                this.ApriPalla(coordinate);
            }
            else if (nomePannello.Equals("ProjectedFinalRanking")) {
                this.ApriFinalRaceRanking(coordinate);
            }
            else if (nomePannello.Contains("SectorsAnalisys")) {
                this.ApriSectorsAnalisys(coordinate, nomePannello);
            }
            else if (nomePannello.Contains("BoxHistory")) {
                this.ApriBox(coordinate);
            }
            else if (nomePannello.Contains("Passings")) {
                this.ApriPassings(coordinate);
            }
            else if (nomePannello.Contains("WecQualy")) {
                this.ApriWecQualy(coordinate);
            }
            else if (nomePannello.Contains("PositionAnalisys")) {
                this.ApriPositionAnalisys(coordinate);
            }
            else if (nomePannello.Contains("Follow")) {
                this.ApriFollowDriver(coordinate);
            }
            else if (nomePannello.Contains("LiveStreaming")) {
                this.ApriLiveStreaming(coordinate, nomePannello);
            }
            else if (nomePannello.Contains("lbStatus")) {
                this.showLedboardStatusToolStripMenuItem.Checked = true;
            }
            else if (nomePannello.Contains("Overtaking")) {
                this.ApriLTvsOvertakings(coordinate);
            }
            else if (nomePannello.Contains("Scenario")) {
                this.ApriScenarioTable(coordinate, nomePannello);
            }
            else if (nomePannello.Contains("AccelerationsAn")) {
                this.ApriAccelerationsAnalisys(coordinate);
            }
            else if (nomePannello.Contains("SpeedTraps")) {
                this.ApriSpeedTraps(coordinate);
            }
        }

        /// <summary>
        /// Looks for a control named LapAnalisys on the selected tab and creates a LapAnalisys
        /// GraphForm when none is found, the same steps as ApriLapAnalisys.
        /// </summary>
        private void ApriLedBoardStatus(string[] coords) {
            string tableTitle = "Lap Analisys";
            TabPage page = this.tabControl1.SelectedTab;
            Control[] controlArray = page.Controls.Find("LapAnalisys", true);
            if (Enumerable.Count<Control>(controlArray) > 0) {
                Enumerable.ElementAt<Control>(controlArray, 0).BringToFront();
            }
            else {
                GraphForm form = new GraphForm(tableTitle, "LapAnalisys", coords, this.setup, page, this.openingLayout, this, this.giri);
                page.Controls.Add(form);
                form.Visible = true;
                form.BringToFront();
            }
        }
        /// <summary>
        /// One panel of this kind per tab: a repeat request brings the existing one forward and
        /// creates nothing.
        /// </summary>
        private void ApriLapAnalisys(string[] coords) {
            string tableTitle = "Lap Analisys";
            TabPage page = this.tabControl1.SelectedTab;
            // Find with true also searches nested controls by Name, so an existing panel is reused
            // only if its Name is exactly LapAnalisys.
            Control[] controlArray = page.Controls.Find("LapAnalisys", true);
            if (Enumerable.Count<Control>(controlArray) > 0) {
                Enumerable.ElementAt<Control>(controlArray, 0).BringToFront();
            }
            else {
                GraphForm form = new GraphForm(tableTitle, "LapAnalisys", coords, this.setup, page, this.openingLayout, this, this.giri);
                page.Controls.Add(form);
                form.Visible = true;
                form.BringToFront();
            }
        }

        /// <summary>
        /// Same one-per-tab rule as ApriLapAnalisys, keyed on the name PositionAnalisys.
        /// </summary>
        private void ApriPositionAnalisys(string[] coords) {
            string tableTitle = "Position Analisys";
            TabPage page = this.tabControl1.SelectedTab;
            Control[] controlArray = page.Controls.Find("PositionAnalisys", true);
            if (Enumerable.Count<Control>(controlArray) > 0) {
                Enumerable.ElementAt<Control>(controlArray, 0).BringToFront();
            }
            else {
                GraphForm form = new GraphForm(tableTitle, "PositionAnalisys", coords, this.setup, page, this.openingLayout, this, this.giri);
                page.Controls.Add(form);
                form.Visible = true;
                form.BringToFront();
            }
        }

        /// <summary>
        /// Same one-per-tab rule as ApriLapAnalisys, keyed on the name GapAnalisys.
        /// </summary>
        private void ApriGapAnalisys(string[] coords) {
            string tableTitle = "Gap Analisys";
            TabPage page = this.tabControl1.SelectedTab;
            Control[] controlArray = page.Controls.Find("GapAnalisys", true);
            if (Enumerable.Count<Control>(controlArray) > 0) {
                Enumerable.ElementAt<Control>(controlArray, 0).BringToFront();
            }
            else {
                GraphForm form = new GraphForm(tableTitle, "GapAnalisys", coords, this.setup, page, this.openingLayout, this, this.giri);
                page.Controls.Add(form);
                form.Visible = true;
                form.BringToFront();
            }
        }
        /// <summary>
        /// Several panels of this kind may share a tab, each with its own name. During a layout
        /// restore the saved name is kept. Otherwise the new name is one more than the highest
        /// existing number, or SectorsAnalisys0 when none exists.
        /// </summary>
        private void ApriSectorsAnalisys(string[] coords, string NomeControllo) {
            string tableTitle = "Sectors Analisys";
            TabPage page = this.tabControl1.SelectedTab;
            List<Control> list = new List<Control>();
            // Only the page's direct children are checked, not nested controls, so the numbering
            // counts only panels that sit directly on the tab.
            foreach (Control control in page.Controls) {
                if (control.Name.Contains("SectorsAnalisys")) {
                    list.Add(control);
                }
            }
            // Null names sort first and a shorter name sorts first, so after Reverse the highest
            // number comes first, and it is used as the base for the new one.
            list.Sort(delegate (Control x, Control y) {
                if ((x.Name == null) && (y.Name == null)) {
                    return 0;
                }
                if (x.Name == null) {
                    return -1;
                }
                if (y.Name == null) {
                    return 1;
                }
                return x.Name.Length != y.Name.Length ? x.Name.Length.CompareTo(y.Name.Length) : x.Name.CompareTo(y.Name);
            });
            // Sorting by length first is what puts SectorsAnalisys10 after SectorsAnalisys2. With
            // names 0, 2 and 10, the reversed list starts with 10 and the new panel becomes
            // SectorsAnalisys11.
            list.Reverse();
            // During a restore, NomeControllo keeps the name read from config.ini, so saved
            // numbers are reused as they stand.
            if (!this.openingLayout) {
                if (Enumerable.Count<Control>(list) > 0) {
                    // Drops the 15-character SectorsAnalisys prefix to keep the number, so
                    // SectorsAnalisys10 gives 10. A matching name with no number after the prefix
                    // makes Convert.ToInt32 throw.
                    string str = (Enumerable.ElementAt<Control>(list, 0).Name).Remove(0, 15);
                    int num = Convert.ToInt32(str) + 1;
                    NomeControllo = "SectorsAnalisys" + num;
                }
                else {
                    // The first panel of this kind on a tab is numbered 0.
                    NomeControllo = "SectorsAnalisys" + 0;
                }
            }
            // A new panel is always created here, unlike the one-per-tab methods above.
            GraphForm form = new GraphForm(tableTitle, NomeControllo, coords, this.setup, page, this.openingLayout, this, this.giri);
            page.Controls.Add(form);
            form.Visible = true;
            form.BringToFront();
            // Name is set after the panel is added, so the chosen name is kept whatever the
            // constructor set, and the next call can find and number it.
            form.Name = NomeControllo;
        }
        /// <summary>
        /// Always builds its own name, whatever openingLayout is. The number is one more than the
        /// first matching control's suffix, in the page's collection order, with no sort; with no
        /// match it stays SectorsAnalisys0.
        /// </summary>
        private void ApriSectorsAnalisys2(string[] coords) {
            string tableTitle = "Sectors Analisys";
            string NomeControllo = "SectorsAnalisys" + 0;
            TabPage page = this.tabControl1.SelectedTab;
            List<Control> list = new List<Control>();
            // Like ApriSectorsAnalisys, only the direct children of the selected page are checked.
            foreach (Control control in page.Controls) {
                if (control.Name.Contains("SectorsAnalisys")) {
                    list.Add(control);
                }
            }
            // With SectorsAnalisys3 first in the collection, the new panel is named
            // SectorsAnalisys4.
            if (Enumerable.Count<Control>(list) > 0) {
                string str = (Enumerable.ElementAt<Control>(list, 0).Name).Remove(0, 15);
                int num = Convert.ToInt32(str) + 1;
                NomeControllo = "SectorsAnalisys" + num;
            }
            GraphForm form = new GraphForm(tableTitle, NomeControllo, coords, this.setup, page, this.openingLayout, this, this.giri);
            page.Controls.Add(form);
            form.Visible = true;
            form.BringToFront();
            form.Name = NomeControllo;
        }
    }
}
