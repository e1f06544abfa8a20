/*
 * Plots each ticked car's per-lap VFL value as a coloured line, with a car list beside the chart,
 * inside a panel hosted on a TabPage. The constructor places the form from coords, reads this
 * panel's section of config.ini through LoadSettings, builds the list's three columns and calls
 * Update, which refills the list from the setup and calls Plotta. Ticked cars live in
 * TracciaSelezionataNum: a click adds or removes a number, CreaStringaTracceSelezionate joins the
 * numbers into Selected, and every Update rebuilds the tick column from that list. Menu handlers
 * change ClassView or a hide flag, write one key through SaveSettings and redraw. SalvaPannello
 * writes every key, and SaveEnabled gates all writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    /// <summary>
    /// A Form used as a child control: it is sized and placed by its host rather than shown as its
    /// own window.
    /// </summary>
    public class SpeedForm : Form
    {
        /// <summary>
        /// Takes the constructor's openLyt value and is set back to false once construction ends.
        /// </summary>
        private bool opening = true;
        /// <summary>
        /// Comma-joined numbers of the ticked cars, e.g. "7,22". It is read back by LoadSettings
        /// and written under the key Selected.
        /// </summary>
        public string Selected = "";
        public string SelectedDrivers = "";
        /// <summary>
        /// -1 lists every class, 0 to 4 a single class and 5 both LMP1 and LMP2. Plus one, it is
        /// also the index of the matching View menu item.
        /// </summary>
        public short ClassView = -1;
        public bool HideOutLaps = false;
        public bool HideSafetyCar = false;
        public bool Autoscale = true;
        /// <summary>
        /// Loaded from config.ini and written back unchanged. GraphYScale is saved with code 4 and
        /// GraphXScale with code 6.
        /// </summary>
        public short GraphYScale;
        public short GraphXScale;
        /// <summary>
        /// Manual y limits from the keys minYScale and maxYScale, also shown in the two text boxes
        /// of the Manual Values menu.
        /// </summary>
        public double minManVal =0;
        public double maxManVal = 0;
        public int ActiveSector;
        public int Mode = 0;
        public int DriversAn = 0;
        
        private TabPage parentPage;
        private Principale panPrinc;
        
        private bool[] TracciaSelezionata = new bool[Commons.MAXNUMVETT];

        private List<string> TracciaEvidenziata = new List<string>();
        /// <summary>
        /// Numbers of the ticked cars. It is not cleared when the class changes, so a car hidden by
        /// the class filter is ticked again when its class is listed.
        /// </summary>
        private List<Int16> TracciaSelezionataNum = new List<Int16>();
        /// <summary>
        /// Filled from SelectedDrivers by LoadSettings.
        /// </summary>
        private List<string> TracciaPilotaSelezionataNum = new List<string>(); 

        private List<Lap>[] VecchiaListaTemp = new List<Lap>[Commons.MAXCARNUM];

        private bool[] TracciaPilotaSelezionata
            = new bool[Commons.MAXNUMVETT * 4];

        private SetUp setup = null;
        private LapList giri = null;
        private SetUp setupCompare = null;
        private SetUp vecchioSetup = null;
        /// <summary>
        /// When false, SaveSettings writes nothing. SalvaPannello leaves it false after a full
        /// save, and the next Update sets it back to true.
        /// </summary>
        private bool SaveEnabled;
        private Color coloreSfondo;
        private Color coloreTesto;
        #region Windows Form Designer generated code
		private IContainer components;
		private MenuStrip toolStrip1;
		private ToolStripMenuItem toolStripDropDownButton1;
		private ToolStripMenuItem allClassesToolStripMenuItem;
		private ToolStripMenuItem lMP1ToolStripMenuItem;
		private ToolStripMenuItem lMP2ToolStripMenuItem;
		private ToolStripMenuItem gTPROToolStripMenuItem;
		private ToolStripMenuItem gTAMToolStripMenuItem;
		private ToolStripMenuItem gT3ToolStripMenuItem;
		private ToolStripMenuItem pROTOTYPESToolStripMenuItem;
		private StatusStrip statusStrip1;
		private ToolStripDropDownButton toolStripSplitButton1;
		private ToolStripMenuItem HideSC;
		private ToolStripMenuItem HidePitStops;
		private ToolStripDropDownButton toolStripDropDownButton2;
		private ToolStripMenuItem Scala20MenuItem;
		private ToolStripMenuItem Scala10MenuItem;
		private ToolStripMenuItem Scala5MenuItem;
		private ToolStripMenuItem Scala2MenuItem;
		private ToolStripMenuItem manualValuesToolStripMenuItem;
		private ToolStripMenuItem resetZoomToolStripMenuItem;
		private ToolStripDropDownButton toolStripDropDownButton3;
		private ToolStripMenuItem last30MinutesToolStripMenuItem;
		private ToolStripMenuItem lastHourToolStripMenuItem;
		private ToolStripMenuItem last3HoursToolStripMenuItem;
		private ToolStripMenuItem last6HoursToolStripMenuItem;
		private ToolStripMenuItem wholeRaceToolStripMenuItem;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem deselectAllToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
		private ToolStripDropDownButton HideCarsList;
		private ToolStripDropDownButton SwapAxis;
        private ToolStripDropDownButton hideTrends;
        private ToolStripDropDownButton resetEmpties;
        private ToolStripDropDownButton loadTrendFile;
        private ToolStripDropDownButton toolStripDropDownButton4;
        private ToolStripDropDownButton weightCorrection;
        private ToolStripDropDownButton toolStripDropDownButton5;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripTextBox toolStripTextBox2;
        private SplitContainer splitContainer1;
        private global::System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private DataGridView dataGridView1;
		
		/// <summary>
		/// coords holds width, height, top and left as integer strings; Convert.ToInt32 throws on
		/// any value that is not an integer.
		/// </summary>
		public SpeedForm(string Title, string controlName, string[] coords, SetUp setupNew, 
                         TabPage parent, bool openLyt, Principale principale, LapList record)
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            statusStrip1.Renderer = new PressedRenderer();
            toolStrip1.Renderer = new PressedRenderer();
			SaveEnabled = false;
            this.Name = controlName;
            this.Text = Title;
            // Must be false before the form can be added as a child of another control, such as
            // its TabPage.
            TopLevel = false ;
            this.Width = Convert.ToInt32(coords[0]);
            this.Height = Convert.ToInt32(coords[1]);
            this.Top = Convert.ToInt32(coords[2]);
            this.Left = Convert.ToInt32(coords[3]);
            this.opening = openLyt;
            this.parentPage = parent;
            this.panPrinc = principale;
            // Lets the chart skip rendering errors instead of throwing them, e.g. while it has no
            // series or no points.
            chart1.SuppressExceptions= true;
            string username = parentPage.Text;
            // A panel added by hand marks its page as changed. While a layout is being opened
            // (openLyt), the page title is left as it is.
            if (!(parentPage.Text.Contains("*")) && !openLyt)
            {
                parentPage.Text = username + "*";
            }
            setup = setupNew;
            vecchioSetup = setup;
            giri = record;
            // Must run before Update: it puts the saved ClassView and ticked numbers in place, and
            // the first car list and plot are built from them.
            LoadSettings();
            // The car list: a tick box, the number and the name.
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
            dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
            Update(giri, setup);
            this.SaveEnabled = true;
            this.opening=false;
            // Recolours only the rows that exist at that moment, so it has to follow Update, which
            // fills the list.
            UpdateColors(this.panPrinc.invertedColors);
        }

        /// <summary>
        /// Inverted gives a white background with black text and light-gray grid lines. Otherwise
        /// the background is black, the text white and the grid lines dark gray (60,60,60). Only
        /// chart area 0 and legend 0 are styled.
        /// </summary>
        public void UpdateColors(bool isInverted)
        {
            if (isInverted)
            {
                this.coloreSfondo = Color.White;
                this.coloreTesto = Color.Black;
                this.chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;
                this.chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;
            }
            else
            {
                this.coloreSfondo = Color.Black;
                this.coloreTesto = Color.White;
                this.chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
                this.chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
            }

            this.chart1.BackColor = this.coloreSfondo;
            this.chart1.ChartAreas[0].BackColor = this.coloreSfondo;
            this.chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = this.coloreTesto;
            this.chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor = this.coloreTesto;
            this.chart1.Legends[0].BackSecondaryColor = this.coloreSfondo;
            this.chart1.Legends[0].BackColor = this.coloreSfondo;
            this.chart1.Legends[0].ForeColor = this.coloreTesto;

            this.toolStripDropDownButton1.BackColor = this.coloreSfondo;
            this.toolStripDropDownButton1.ForeColor = this.coloreTesto;
            this.toolStrip1.BackColor = this.coloreSfondo;
            this.toolStrip1.ForeColor = this.coloreTesto;
            this.statusStrip1.BackColor = this.coloreSfondo;
            this.statusStrip1.ForeColor = this.coloreTesto;

            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                row.DefaultCellStyle.BackColor = this.coloreSfondo;
                row.DefaultCellStyle.ForeColor = this.coloreTesto;
            }
            this.dataGridView1.ForeColor = this.coloreTesto;
            this.dataGridView1.BackColor = this.coloreSfondo;
            this.dataGridView1.BackgroundColor = this.coloreSfondo;
        }

        /// <summary>
        /// Checks the item for classes -1 to 4 and unchecks the other five. For 5 no case matches,
        /// so all checks stay as they were, and the LMP1 + LMP2 item is never checked by code.
        /// </summary>
        private void CheckItem(short classe)
        {
            switch(classe)
            {
                    case(-1):
                    allClassesToolStripMenuItem.Checked=true;
                    lMP1ToolStripMenuItem.Checked=false;
                    lMP2ToolStripMenuItem.Checked=false;
                    gTPROToolStripMenuItem.Checked=false;
                    gTAMToolStripMenuItem.Checked=false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                    case(0):
                    allClassesToolStripMenuItem.Checked=false;
                    lMP1ToolStripMenuItem.Checked=true;
                    lMP2ToolStripMenuItem.Checked=false;
                    gTPROToolStripMenuItem.Checked=false;
                    gTAMToolStripMenuItem.Checked=false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                    case(1):
                    allClassesToolStripMenuItem.Checked=false;
                    lMP2ToolStripMenuItem.Checked=true;
                    lMP1ToolStripMenuItem.Checked=false;
                    gTPROToolStripMenuItem.Checked=false;
                    gTAMToolStripMenuItem.Checked=false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                    case(2):
                    allClassesToolStripMenuItem.Checked=false;
                    gTPROToolStripMenuItem.Checked=true;
                    lMP2ToolStripMenuItem.Checked=false;
                    lMP1ToolStripMenuItem.Checked=false;
                    gTAMToolStripMenuItem.Checked=false;
                    gT3ToolStripMenuItem.Checked = false;

                    break;
                    case(3):
                    allClassesToolStripMenuItem.Checked=false;
                    gTAMToolStripMenuItem.Checked=true;
                    lMP2ToolStripMenuItem.Checked=false;
                    gTPROToolStripMenuItem.Checked=false;
                    lMP1ToolStripMenuItem.Checked=false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                    case(4):
                    allClassesToolStripMenuItem.Checked=false;
                    gT3ToolStripMenuItem.Checked=true;
                    lMP2ToolStripMenuItem.Checked=false;
                    gTPROToolStripMenuItem.Checked=false;
                    gTAMToolStripMenuItem.Checked=false;
                    lMP1ToolStripMenuItem.Checked=false;
                    break;
            }
        }
        #endregion
		
		#region Cars And Plot
        /// <summary>
        /// Called with the main window's lap list and setup whenever it refreshes its panels: the
        /// car list and the plot are rebuilt from them.
        /// </summary>
        public void Update(LapList g, SetUp set)
        {
            // The passed objects replace the stored ones even when set is null. The list is then
            // cleared in every case.
            giri = g;
            setup = set;
            dataGridView1.Rows.Clear();
            // With no setup the list stays empty and Plotta is not called, so the chart keeps the
            // series it already had.
            if (setup == null)
                return;
            // As in GraphForm: -1 lists every class, 5 lists LMP1 and LMP2.
            foreach (SetupElement car in setup.setupList)
                if (car.Numero > 0 && (car.ClasseVettura == ClassView || ClassView == -1 || (ClassView == 5 && car.ClasseVettura <= 1)))
                    dataGridView1.Rows.Add(TracciaSelezionataNum.Contains(car.Numero), car.Numero.ToString(), car.Nome);
            // Plotta reads the ticks from the rows that were just added, so it must follow the
            // refill.
            Plotta();
            // As GraphForm's Update does, a refresh turns single-key saves back on after a full save.
            SaveEnabled = true;
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the tick column counts; a negative RowIndex would be a header.
            if (e.ColumnIndex != 0 || e.RowIndex < 0)
                return;
            // As in GraphForm, a tick or untick marks the page as changed, once.
            if (!parentPage.Text.Contains("*"))
                parentPage.Text += "*";
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            Int16 num = Convert.ToInt16(row.Cells[1].Value);
            // The grid is ReadOnly with programmatic editing, so the tick is flipped here in code
            // instead of by the grid.
            row.Cells[0].Value = !Convert.ToBoolean(row.Cells[0].Value);
            // The value is read after the flip: a now-ticked row adds its number, and an unticked
            // one removes the first copy of it.
            if (Convert.ToBoolean(row.Cells[0].Value))
                TracciaSelezionataNum.Add(num);
            else
                TracciaSelezionataNum.Remove(num);
            // Only updates Selected in memory. It reaches config.ini with a full save, because no
            // shown call uses code 0.
            CreaStringaTracceSelezionate();
            Plotta();
        }

        /// <summary>
        /// One line a ticked car: its top speed (VFL) on each lap. As GraphForm's speed plot does,
        /// HideOutLaps leaves out the lap after an in-lap and HideSafetyCar the safety-car laps.
        /// </summary>
        private void Plotta()
        {
            // Rebuilt from scratch on each call. When giri is null the chart is left empty.
            chart1.Series.Clear();
            if (giri == null)
                return;
            // Only the listed cars (those of ClassView) are plotted.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (!Convert.ToBoolean(row.Cells[0].Value))
                    continue;
                Int16 num = Convert.ToInt16(row.Cells[1].Value);
                // A listed number missing from the setup gets no line.
                SetupElement car = setup.FindByNumberList(num);
                if (car == null)
                    continue;
                Series plot = new Series(num + " " + car.Nome);
                plot.ChartType = SeriesChartType.Line;
                plot.MarkerStyle = MarkerStyle.Circle;
                // Colore packs red, green and blue into 0xRRGGBB. For example 0x1E90FF gives red
                // 30, green 144 and blue 255 at full opacity.
                plot.Color = Color.FromArgb(255, (car.Colore & 0xff0000) >> 16, (car.Colore & 0xff00) >> 8, car.Colore & 0xff);
                List<Lap> laps = giri.ListaGiriMacchina(num);
                for (int i = 0; i < laps.Count; i++)
                {
                    // Bit 1 of the previous lap's Flag marks an in-lap, so this lap is the
                    // out-lap; lap 0 never counts as one. With flags [0,1,0] and HideOutLaps on,
                    // the lap at index 2 is left out.
                    bool outLap = i > 0 && (laps[i - 1].Flag & 1) == 1;
                    // Bit 2 of the lap's own Flag marks a safety-car lap. The x value is LapNumber
                    // and the y value is VFL.
                    if (!(HideOutLaps && outLap) && !(HideSafetyCar && (laps[i].Flag & 2) == 2))
                        plot.Points.AddXY(laps[i].LapNumber, laps[i].VFL);
                }
                chart1.Series.Add(plot);
            }
        }
		#endregion

		#region Menus
        /// <summary>
        /// Each View item passes its ClassView code, from -1 for all classes up to 5 for LMP1 +
        /// LMP2.
        /// </summary>
        private void allClasseToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(-1); }
        private void lMP1ToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(0); }
        private void lMP2ToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(1); }
        private void gTPROToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(2); }
        private void gTAMToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(3); }
        private void gT3ToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(4); }
        private void pROTOTYPESToolStripMenuItem_Click(object sender, EventArgs e) { SetClass(5); }

        /// <summary>
        /// The View menu: the class is shown on the button, checked, stored and the car list
        /// refilled with its cars.
        /// </summary>
        private void SetClass(short classe)
        {
            ClassView = classe;
            // The item index is ClassView + 1: -1 picks "All Classes" at index 0 and 5 picks "LMP1
            // + LMP2" at index 6.
            toolStripDropDownButton1.Text = toolStripDropDownButton1.DropDownItems[ClassView + 1].Text;
            CheckItem(ClassView);
            // Writes only the ClassView key, and only while SaveEnabled is true.
            SaveSettings(1);
            Update(giri, setup);
        }

        private void HideSC_Click(object sender, EventArgs e)
        {
            // With CheckOnClick, WinForms flips Checked before raising Click, so this reads the
            // new state.
            HideSafetyCar = HideSC.Checked;
            SaveSettings(3);
            Plotta();
        }

        private void HidePitStops_Click(object sender, EventArgs e)
        {
            HideOutLaps = HidePitStops.Checked;
            SaveSettings(2);
            Plotta();
        }

        /// <summary>
        /// Ticks every listed car that is not ticked, as a click on its tick box does.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
                if (!Convert.ToBoolean(row.Cells[0].Value))
                    dataGridView1_CellContentClick(this, new DataGridViewCellEventArgs(0, row.Index));
        }

        private void deselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unticks each ticked row through the click handler, with the same per-car effects as
            // Select All.
            foreach (DataGridViewRow row in dataGridView1.Rows)
                if (Convert.ToBoolean(row.Cells[0].Value))
                    dataGridView1_CellContentClick(this, new DataGridViewCellEventArgs(0, row.Index));
        }

        private void HideCarsList_Click(object sender, EventArgs e)
        {
            // Hides or shows the car list. The state is not saved.
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }
		#endregion

		#region Write And Read From Files
        /// <summary>
        /// Reads only the section named page name + "_" + form name + "_SetupNS" from config.ini in
        /// the working directory. A key is applied only when it is present and not empty. A
        /// malformed value makes Convert throw.
        /// </summary>
        private void LoadSettings()
        {
            IniFile iniFile = new IniFile();
            iniFile.Load(".\\config.ini");
            foreach (IniFile.IniSection sec in iniFile.Sections)
            {
                // Only the section this panel saves to is read.
                if (sec.Name == parentPage.Name + "_" + this.Name + "_SetupNS")
                {
                    string s;
                    s = iniFile.GetKeyValue(sec.Name, "ClassView");
                    if (s != null && s.Length > 0)
                    {
                        this.ClassView = Convert.ToInt16(s);
                        // A stored ClassView outside -1 to 5 makes this index fail.
                        this.toolStripDropDownButton1.Text = this.toolStripDropDownButton1
                            .DropDownItems[this.ClassView+1].Text;
                        this.CheckItem(this.ClassView);
                    }
                    s = iniFile.GetKeyValue(sec.Name, "HideOutLaps");
                    if (s != null && s.Length > 0)
                    {
                        this.HideOutLaps = Convert.ToBoolean(s);
                        this.HidePitStops.Checked = this.HideOutLaps;
                    }
                    s = iniFile.GetKeyValue(sec.Name, "HideSafetyCar");
                    if (s != null && s.Length > 0)
                    {
                        this.HideSafetyCar = Convert.ToBoolean(s);
                        this.HideSC.Checked = this.HideSafetyCar;
                    }
                    s = iniFile.GetKeyValue(sec.Name, "Autoscale");
                    if (s != null && s.Length > 0)
                    {
                        this.Autoscale = Convert.ToBoolean(s);
                    }
                    s = iniFile.GetKeyValue(sec.Name, "GraphYScale");
                    if (s != null && s.Length > 0)
                    {
                        this.GraphYScale = Convert.ToInt16(s);
                    }
                    s = iniFile.GetKeyValue(sec.Name, "minYScale");
                    if (s != null && s.Length > 0)
                    {
                        this.minManVal = Convert.ToDouble(s);
                        this.toolStripTextBox2.Text = s;
                    }
                    s = iniFile.GetKeyValue(sec.Name, "maxYScale");
                    if (s != null && s.Length > 0)
                    {
                        this.maxManVal = Convert.ToDouble(s);
                        this.toolStripTextBox1.Text = s;
                    }
                    s = iniFile.GetKeyValue(sec.Name, "GraphXScale");
                    if (s != null && s.Length > 0)
                    {
                        this.GraphXScale = Convert.ToInt16(s);
                    }
                    s = iniFile.GetKeyValue(sec.Name, "Selected");
                    if (s != null && s.Length > 0)
                    {
                        this.Selected = s;
                        // "7,22" adds 7 and 22. The list is only added to, so the form relies on
                        // this method running once, from the constructor, while the list is still
                        // empty.
                        string[] selectedClasses = this.Selected.Split(',');
                        foreach (string selectedClass in selectedClasses)
                            this.TracciaSelezionataNum.Add(Convert.ToInt16(selectedClass));
                    }
                    s = iniFile.GetKeyValue(sec.Name, "SelectedDrivers");
                    if (s != null && s.Length > 0)
                    {
                        this.SelectedDrivers = s;
                        string[] selectedDrivers = this.SelectedDrivers.Split(',');
                        foreach (string selectedClass in selectedDrivers)
                            this.TracciaPilotaSelezionataNum.Add(selectedClass);
                    }
                }
            }
        }

        /// <summary>
        /// Trims the trailing comma on each pass: [7, 22] gives "7," and then "7,22". An empty list
        /// leaves Selected as "".
        /// </summary>
        private void CreaStringaTracceSelezionate()
        {
            string result = "";
            this.Selected = result;
            foreach (Int16 num in this.TracciaSelezionataNum)
            {
                result += num + ",";
                this.Selected = result.Remove(result.Length - 1);
            }
        }

        /// <summary>
        /// Turns saving on just long enough for a full write. Afterwards single-key writes stay off
        /// until the next Update. Passing false does nothing.
        /// </summary>
        public void SalvaPannello(bool saving)
        {
            if (saving)
            {
                this.SaveEnabled = true;
                this.SaveSettings(-1);
                this.SaveEnabled = false;
            }
        }

        /// <summary>
        /// what selects the keys written: -1 writes all of them, 0 Selected, 1 ClassView, 2
        /// HideOutLaps, 3 HideSafetyCar, 4 Autoscale and GraphYScale, 6 GraphXScale, 7
        /// ActiveSector, 8 Mode, and 11 the manual y limits. The file is loaded, changed and saved
        /// again on every call.
        /// </summary>
        private void SaveSettings(int what)
        {
            if (!this.SaveEnabled)
            {
            }
            else
            {
                TabPage page = this.parentPage;
                IniFile iniFile = new IniFile();
                iniFile.Load(".\\config.ini");
                if (what == -1 || what == 0)
                {
                    // An empty selection is stored as "", and LoadSettings skips empty values, so
                    // no car is ticked on the next load.
                    if (this.Selected.Length > 0)
                    {
                        iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                            .AddKey(("Selected")).Value = this.Selected;
                    }
                    else
                    {
                        iniFile.SetKeyValue(page.Name + "_" + this.Name + "_SetupNS",
                            "Selected", "");
                    }
                }

                if (what == -1 || what == 1)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("ClassView").Value = this.ClassView.ToString();
                }

                if (what == -1 || what == 2)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("HideOutLaps").Value = this.HideOutLaps.ToString();
                }

                if (what == -1 || what == 3)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("HideSafetyCar").Value = this.HideSafetyCar.ToString();
                }
                if (what == -1 || what == 4)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("Autoscale").Value = this.Autoscale.ToString();
                }
                if (what == -1 || what == 4)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("GraphYScale").Value = this.GraphYScale.ToString();
                }
                if (what == -1 || what == 6)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("GraphXScale").Value = this.GraphXScale.ToString();
                }
                if (what == -1 || what == 7)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("ActiveSector").Value = this.ActiveSector.ToString();
                }
                if (what == -1 || what == 8)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("Mode").Value = this.Mode.ToString();
                }
                if (what == -1 || what == 11)
                {
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("minYScale").Value = this.minManVal.ToString();
                    iniFile.AddSection(page.Name + "_" + this.Name + "_SetupNS")
                        .AddKey("maxYScale").Value = this.maxManVal.ToString();
                }
                iniFile.Save(".\\config.ini");
            }
        }
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Frees the designer container only when disposing is true, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
		/// <summary>
		/// Puts the chart on the left of a split container whose splitter is fixed at 510, with the
		/// car list on the right. The order of the View items here sets the ClassView + 1 index
		/// used by SetClass and LoadSettings.
		/// </summary>
		private void InitializeComponent() {
			global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
			global::System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
			this.toolStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripMenuItem();
			this.allClassesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lMP1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lMP2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gTPROToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gTAMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gT3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pROTOTYPESToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.HideSC = new System.Windows.Forms.ToolStripMenuItem();
			this.HidePitStops = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
			this.Scala20MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Scala10MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Scala5MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Scala2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manualValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
			this.last30MinutesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lastHourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.last3HoursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.last6HoursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wholeRaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
			this.deselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HideCarsList = new System.Windows.Forms.ToolStripDropDownButton();
			this.SwapAxis = new System.Windows.Forms.ToolStripDropDownButton();
			this.hideTrends = new System.Windows.Forms.ToolStripDropDownButton();
			this.resetEmpties = new System.Windows.Forms.ToolStripDropDownButton();
			this.loadTrendFile = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
			this.weightCorrection = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.chart1 = new global::System.Windows.Forms.DataVisualization.Charting.Chart();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripTextBox2 = new System.Windows.Forms.ToolStripTextBox();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// toolStrip1
			this.toolStrip1.BackColor = System.Drawing.Color.Black;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripDropDownButton1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(611, 24);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// toolStripDropDownButton1
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.allClassesToolStripMenuItem,
			this.lMP1ToolStripMenuItem,
			this.lMP2ToolStripMenuItem,
			this.gTPROToolStripMenuItem,
			this.gTAMToolStripMenuItem,
			this.gT3ToolStripMenuItem,
			this.pROTOTYPESToolStripMenuItem});
			this.toolStripDropDownButton1.ForeColor = System.Drawing.Color.White;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(44, 20);
			this.toolStripDropDownButton1.Text = "View";
			// allClassesToolStripMenuItem
			this.allClassesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.allClassesToolStripMenuItem.Checked = true;
			this.allClassesToolStripMenuItem.CheckOnClick = true;
			this.allClassesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.allClassesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.allClassesToolStripMenuItem.Name = "allClassesToolStripMenuItem";
			this.allClassesToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.allClassesToolStripMenuItem.Text = "All Classes";
			this.allClassesToolStripMenuItem.Click += new System.EventHandler(this.allClasseToolStripMenuItem_Click);
			// lMP1ToolStripMenuItem
			this.lMP1ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.lMP1ToolStripMenuItem.CheckOnClick = true;
			this.lMP1ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.lMP1ToolStripMenuItem.Name = "lMP1ToolStripMenuItem";
			this.lMP1ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.lMP1ToolStripMenuItem.Text = "LMP1";
			this.lMP1ToolStripMenuItem.Click += new System.EventHandler(this.lMP1ToolStripMenuItem_Click);
			// lMP2ToolStripMenuItem
			this.lMP2ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.lMP2ToolStripMenuItem.CheckOnClick = true;
			this.lMP2ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.lMP2ToolStripMenuItem.Name = "lMP2ToolStripMenuItem";
			this.lMP2ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.lMP2ToolStripMenuItem.Text = "LMP2";
			this.lMP2ToolStripMenuItem.Click += new System.EventHandler(this.lMP2ToolStripMenuItem_Click);
			// gTPROToolStripMenuItem
			this.gTPROToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.gTPROToolStripMenuItem.CheckOnClick = true;
			this.gTPROToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.gTPROToolStripMenuItem.Name = "gTPROToolStripMenuItem";
			this.gTPROToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.gTPROToolStripMenuItem.Text = "GT PRO";
			this.gTPROToolStripMenuItem.Click += new System.EventHandler(this.gTPROToolStripMenuItem_Click);
			// gTAMToolStripMenuItem
			this.gTAMToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.gTAMToolStripMenuItem.CheckOnClick = true;
			this.gTAMToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.gTAMToolStripMenuItem.Name = "gTAMToolStripMenuItem";
			this.gTAMToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.gTAMToolStripMenuItem.Text = "GT AM";
			this.gTAMToolStripMenuItem.Click += new System.EventHandler(this.gTAMToolStripMenuItem_Click);
			// gT3ToolStripMenuItem
			this.gT3ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.gT3ToolStripMenuItem.CheckOnClick = true;
			this.gT3ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.gT3ToolStripMenuItem.Name = "gT3ToolStripMenuItem";
			this.gT3ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.gT3ToolStripMenuItem.Text = "GT3";
			this.gT3ToolStripMenuItem.Click += new System.EventHandler(this.gT3ToolStripMenuItem_Click);
			// pROTOTYPESToolStripMenuItem
			this.pROTOTYPESToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.pROTOTYPESToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.pROTOTYPESToolStripMenuItem.Name = "pROTOTYPESToolStripMenuItem";
			this.pROTOTYPESToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.pROTOTYPESToolStripMenuItem.Text = "LMP1 + LMP2";
			this.pROTOTYPESToolStripMenuItem.Click += new System.EventHandler(this.pROTOTYPESToolStripMenuItem_Click);
			// statusStrip1
			this.statusStrip1.BackColor = System.Drawing.Color.Black;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSplitButton1,
			this.toolStripDropDownButton2,
			this.toolStripDropDownButton3,
			this.toolStripSplitButton2,
			this.HideCarsList,
			this.SwapAxis,
			this.hideTrends,
			this.resetEmpties,
			this.loadTrendFile,
			this.toolStripDropDownButton4,
			this.weightCorrection,
			this.toolStripDropDownButton5});
			this.statusStrip1.Location = new System.Drawing.Point(0, 400);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(611, 22);
			this.statusStrip1.TabIndex = 5;
			this.statusStrip1.Text = "statusStrip1";
			// toolStripSplitButton1
			this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.HideSC,
			this.HidePitStops});
			this.toolStripSplitButton1.Image = global::MiriRio.Properties.Resources.imbuto16x16;
			this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Black;
			this.toolStripSplitButton1.Name = "toolStripSplitButton1";
			this.toolStripSplitButton1.Size = new System.Drawing.Size(29, 20);
			this.toolStripSplitButton1.Text = "Show/hide laps";
			// HideSC
			this.HideSC.BackColor = System.Drawing.Color.Black;
			this.HideSC.CheckOnClick = true;
			this.HideSC.ForeColor = System.Drawing.Color.White;
			this.HideSC.Name = "HideSC";
			this.HideSC.Size = new System.Drawing.Size(182, 22);
			this.HideSC.Text = "Hide Safety Car Laps";
			this.HideSC.Click += new System.EventHandler(this.HideSC_Click);
			// HidePitStops
			this.HidePitStops.BackColor = System.Drawing.Color.Black;
			this.HidePitStops.CheckOnClick = true;
			this.HidePitStops.ForeColor = System.Drawing.Color.White;
			this.HidePitStops.Name = "HidePitStops";
			this.HidePitStops.Size = new System.Drawing.Size(182, 22);
			this.HidePitStops.Text = "Hide In/Out Laps";
			this.HidePitStops.Click += new System.EventHandler(this.HidePitStops_Click);
			// toolStripDropDownButton2
			this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Scala20MenuItem,
			this.Scala10MenuItem,
			this.Scala5MenuItem,
			this.Scala2MenuItem,
			this.manualValuesToolStripMenuItem,
			this.resetZoomToolStripMenuItem});
			this.toolStripDropDownButton2.Image = global::MiriRio.Properties.Resources.stock_zoom_page_height;
			this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.SystemColors.Control;
			this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
			this.toolStripDropDownButton2.Size = new System.Drawing.Size(29, 20);
			this.toolStripDropDownButton2.Text = "y Axis setting";
			// Scala20MenuItem
			this.Scala20MenuItem.BackColor = System.Drawing.Color.Black;
			this.Scala20MenuItem.CheckOnClick = true;
			this.Scala20MenuItem.ForeColor = System.Drawing.Color.White;
			this.Scala20MenuItem.Name = "Scala20MenuItem";
			this.Scala20MenuItem.ShowShortcutKeys = false;
			this.Scala20MenuItem.Size = new System.Drawing.Size(160, 22);
			this.Scala20MenuItem.Text = "20%";
			// Scala10MenuItem
			this.Scala10MenuItem.BackColor = System.Drawing.Color.Black;
			this.Scala10MenuItem.CheckOnClick = true;
			this.Scala10MenuItem.ForeColor = System.Drawing.Color.White;
			this.Scala10MenuItem.Name = "Scala10MenuItem";
			this.Scala10MenuItem.ShowShortcutKeys = false;
			this.Scala10MenuItem.Size = new System.Drawing.Size(160, 22);
			this.Scala10MenuItem.Text = "10%";
			// Scala5MenuItem
			this.Scala5MenuItem.BackColor = System.Drawing.Color.Black;
			this.Scala5MenuItem.CheckOnClick = true;
			this.Scala5MenuItem.ForeColor = System.Drawing.Color.White;
			this.Scala5MenuItem.Name = "Scala5MenuItem";
			this.Scala5MenuItem.ShowShortcutKeys = false;
			this.Scala5MenuItem.Size = new System.Drawing.Size(160, 22);
			this.Scala5MenuItem.Text = "5%";
			// Scala2MenuItem
			this.Scala2MenuItem.BackColor = System.Drawing.Color.Black;
			this.Scala2MenuItem.CheckOnClick = true;
			this.Scala2MenuItem.ForeColor = System.Drawing.Color.White;
			this.Scala2MenuItem.Name = "Scala2MenuItem";
			this.Scala2MenuItem.ShowShortcutKeys = false;
			this.Scala2MenuItem.Size = new System.Drawing.Size(160, 22);
			this.Scala2MenuItem.Text = "2%";
			// manualValuesToolStripMenuItem
			this.manualValuesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.manualValuesToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.manualValuesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripTextBox1,
			this.toolStripTextBox2});
			this.manualValuesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.manualValuesToolStripMenuItem.Name = "manualValuesToolStripMenuItem";
			this.manualValuesToolStripMenuItem.ShortcutKeyDisplayString = "";
			this.manualValuesToolStripMenuItem.ShowShortcutKeys = false;
			this.manualValuesToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.manualValuesToolStripMenuItem.Text = "Manual Values (s)";
			// resetZoomToolStripMenuItem
			this.resetZoomToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.resetZoomToolStripMenuItem.CheckOnClick = true;
			this.resetZoomToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.resetZoomToolStripMenuItem.Name = "resetZoomToolStripMenuItem";
			this.resetZoomToolStripMenuItem.ShowShortcutKeys = false;
			this.resetZoomToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.resetZoomToolStripMenuItem.Text = "Autoscale";
			// toolStripDropDownButton3
			this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.last30MinutesToolStripMenuItem,
			this.lastHourToolStripMenuItem,
			this.last3HoursToolStripMenuItem,
			this.last6HoursToolStripMenuItem,
			this.wholeRaceToolStripMenuItem});
			this.toolStripDropDownButton3.Image = global::MiriRio.Properties.Resources.stock_zoom_page_width;
			this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
			this.toolStripDropDownButton3.Size = new System.Drawing.Size(29, 20);
			this.toolStripDropDownButton3.Text = "x Axis setting";
			// last30MinutesToolStripMenuItem
			this.last30MinutesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.last30MinutesToolStripMenuItem.CheckOnClick = true;
			this.last30MinutesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.last30MinutesToolStripMenuItem.Name = "last30MinutesToolStripMenuItem";
			this.last30MinutesToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.last30MinutesToolStripMenuItem.Text = "Last 30 Minutes";
			// lastHourToolStripMenuItem
			this.lastHourToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.lastHourToolStripMenuItem.CheckOnClick = true;
			this.lastHourToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.lastHourToolStripMenuItem.Name = "lastHourToolStripMenuItem";
			this.lastHourToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.lastHourToolStripMenuItem.Text = "Last Hour";
			// last3HoursToolStripMenuItem
			this.last3HoursToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.last3HoursToolStripMenuItem.CheckOnClick = true;
			this.last3HoursToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.last3HoursToolStripMenuItem.Name = "last3HoursToolStripMenuItem";
			this.last3HoursToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.last3HoursToolStripMenuItem.Text = "Last 3 Hours";
			// last6HoursToolStripMenuItem
			this.last6HoursToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.last6HoursToolStripMenuItem.CheckOnClick = true;
			this.last6HoursToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.last6HoursToolStripMenuItem.Name = "last6HoursToolStripMenuItem";
			this.last6HoursToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.last6HoursToolStripMenuItem.Text = "Last 6 Hours";
			// wholeRaceToolStripMenuItem
			this.wholeRaceToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.wholeRaceToolStripMenuItem.CheckOnClick = true;
			this.wholeRaceToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.wholeRaceToolStripMenuItem.Name = "wholeRaceToolStripMenuItem";
			this.wholeRaceToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.wholeRaceToolStripMenuItem.Text = "Whole Race";
			// toolStripSplitButton2
			this.toolStripSplitButton2.Alignment = ToolStripItemAlignment.Right;
			this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.deselectAllToolStripMenuItem,
			this.selectAllToolStripMenuItem});
			this.toolStripSplitButton2.ForeColor = System.Drawing.Color.White;
			this.toolStripSplitButton2.Image = global::MiriRio.Properties.Resources.checkboxOn;
			this.toolStripSplitButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButton2.Name = "toolStripSplitButton2";
			this.toolStripSplitButton2.Size = new System.Drawing.Size(32, 20);
			this.toolStripSplitButton2.Text = "Add/Remove all plots";
			// deselectAllToolStripMenuItem
			this.deselectAllToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.deselectAllToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.deselectAllToolStripMenuItem.Name = "deselectAllToolStripMenuItem";
			this.deselectAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
			this.deselectAllToolStripMenuItem.Text = "Deselect All";
			this.deselectAllToolStripMenuItem.Click += new System.EventHandler(this.deselectAllToolStripMenuItem_Click);
			// selectAllToolStripMenuItem
			this.selectAllToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.selectAllToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
			this.selectAllToolStripMenuItem.Text = "Select All";
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// HideCarsList
			this.HideCarsList.Alignment = ToolStripItemAlignment.Right;
			this.HideCarsList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.HideCarsList.Image = global::MiriRio.Properties.Resources._1390496371_minus;
			this.HideCarsList.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.HideCarsList.Name = "HideCarsList";
			this.HideCarsList.ShowDropDownArrow = false;
			this.HideCarsList.Size = new System.Drawing.Size(20, 20);
			this.HideCarsList.Text = "Hide/Show Cars List";
			this.HideCarsList.Click += new System.EventHandler(this.HideCarsList_Click);
			// SwapAxis
			this.SwapAxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SwapAxis.Image = global::MiriRio.Properties.Resources._1390496315_arrow_right;
			this.SwapAxis.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.SwapAxis.Name = "SwapAxis";
			this.SwapAxis.ShowDropDownArrow = false;
			this.SwapAxis.Size = new System.Drawing.Size(20, 20);
			this.SwapAxis.Text = "x Axis Laps/ToD";
			// hideTrends
			this.hideTrends.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.hideTrends.Image = global::MiriRio.Properties.Resources._1391441087_stock_slide_showhide;
			this.hideTrends.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.hideTrends.Name = "hideTrends";
			this.hideTrends.ShowDropDownArrow = false;
			this.hideTrends.Size = new System.Drawing.Size(20, 20);
			this.hideTrends.Text = "Hide Tendency Lines";
			// resetEmpties
			this.resetEmpties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.resetEmpties.Image = global::MiriRio.Properties.Resources.emptyPoints;
			this.resetEmpties.ImageTransparentColor = System.Drawing.Color.Black;
			this.resetEmpties.Name = "resetEmpties";
			this.resetEmpties.ShowDropDownArrow = false;
			this.resetEmpties.Size = new System.Drawing.Size(20, 20);
			this.resetEmpties.Text = "Reset Crazy Points";
			// loadTrendFile
			this.loadTrendFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.loadTrendFile.Image = global::MiriRio.Properties.Resources.OpenHH;
			this.loadTrendFile.ImageTransparentColor = System.Drawing.Color.Black;
			this.loadTrendFile.Name = "loadTrendFile";
			this.loadTrendFile.ShowDropDownArrow = false;
			this.loadTrendFile.Size = new System.Drawing.Size(20, 20);
			this.loadTrendFile.Text = "Load Tendency Lines";
			// toolStripDropDownButton4
			this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton4.Image = global::MiriRio.Properties.Resources.SaveHL;
			this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
			this.toolStripDropDownButton4.ShowDropDownArrow = false;
			this.toolStripDropDownButton4.Size = new System.Drawing.Size(20, 20);
			this.toolStripDropDownButton4.Text = "Save Tendency Lines";
			// weightCorrection
			this.weightCorrection.BackColor = System.Drawing.Color.Black;
			this.weightCorrection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.weightCorrection.Image = global::MiriRio.Properties.Resources.Glyphish_Glyphish_138_scales_black;
			this.weightCorrection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.weightCorrection.Name = "weightCorrection";
			this.weightCorrection.ShowDropDownArrow = false;
			this.weightCorrection.Size = new System.Drawing.Size(20, 20);
			this.weightCorrection.Text = "Apply/Remove Weight Correction";
			// toolStripDropDownButton5
			this.toolStripDropDownButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton5.Image = global::MiriRio.Properties.Resources.Percent;
			this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
			this.toolStripDropDownButton5.ShowDropDownArrow = false;
			this.toolStripDropDownButton5.Size = new System.Drawing.Size(20, 20);
			this.toolStripDropDownButton5.Text = "X Axis Laps/%";
			// splitContainer1
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1.Name = "splitContainer1";
			// splitContainer1.Panel1
			this.splitContainer1.Panel1.Controls.Add(this.chart1);
			// splitContainer1.Panel2
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer1.Size = new System.Drawing.Size(611, 376);
			this.splitContainer1.SplitterDistance = 510;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 6;
			// chart1
			this.chart1.BackColor = System.Drawing.Color.Black;
			this.chart1.BackSecondaryColor = System.Drawing.Color.Gray;
			this.chart1.BorderlineColor = System.Drawing.Color.DarkGray;
			this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
			this.chart1.BorderSkin.BorderWidth = 0;
			chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
			chartArea1.AxisX.LineColor = System.Drawing.Color.DarkGray;
			chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.Transparent;
			chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.SystemColors.Control;
			chartArea1.AxisX.ScrollBar.IsPositionedInside = false;
			chartArea1.AxisY.Crossing = -1.7976931348623157E+308;
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
			chartArea1.AxisY.LineColor = System.Drawing.Color.DimGray;
			chartArea1.BackColor = System.Drawing.Color.Transparent;
			chartArea1.BackSecondaryColor = System.Drawing.Color.Transparent;
			chartArea1.BorderColor = System.Drawing.Color.DarkGray;
			chartArea1.CursorX.IsUserEnabled = true;
			chartArea1.CursorX.IsUserSelectionEnabled = true;
			chartArea1.CursorX.LineColor = System.Drawing.Color.Transparent;
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.BackColor = System.Drawing.Color.DimGray;
			legend1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			legend1.BackSecondaryColor = System.Drawing.Color.Black;
			legend1.DockedToChartArea = "ChartArea1";
			legend1.ForeColor = System.Drawing.Color.White;
			legend1.IsDockedInsideChartArea = false;
			legend1.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Column;
			legend1.MaximumAutoSize = 15F;
			legend1.Name = "Legend1";
			legend1.TableStyle = System.Windows.Forms.DataVisualization.Charting.LegendTableStyle.Tall;
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 0);
			this.chart1.Name = "chart1";
			this.chart1.Size = new System.Drawing.Size(510, 376);
			this.chart1.TabIndex = 0;
			this.chart1.Text = "chart1";
			// dataGridView1
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.Black;
			this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.ColumnHeadersVisible = false;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridView1.EnableHeadersVisualStyles = false;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView1.RowHeadersVisible = false;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
			this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.ShowCellToolTips = false;
			this.dataGridView1.Size = new System.Drawing.Size(100, 376);
			this.dataGridView1.TabIndex = 0;
			// toolStripTextBox1
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
			// toolStripTextBox2
			this.toolStripTextBox2.Name = "toolStripTextBox2";
			this.toolStripTextBox2.Size = new System.Drawing.Size(100, 23);
			// SpeedForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(611, 422);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "SpeedForm";
			this.Text = "SpeedForm";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
    }
}
