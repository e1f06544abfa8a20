/*
 * Sets up one chart panel of the analysis window, tied to a tab page. It shapes the toolbar,
 * status bar and chart areas by the control name passed in, so one form class serves the gap,
 * sector, lap, overtaking, position and race prediction views. The constructor runs in a fixed
 * order: build the shared controls, add the menus for the view, let LoadSettings apply stored
 * values, then set the axes by Mode and fill the chart from the car or driver list. Several menu
 * items are then clicked in code so their handlers apply the loaded state. SaveEnabled stays
 * false, and opening keeps the layout flag, until the very end, covering everything those handlers
 * trigger during construction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ServiceModel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;

namespace MiriRio
{
    public partial class GraphForm : Form
    {
        /// <summary>
        /// coords must hold at least four numeric strings in the order width, height, top, left,
        /// and parent must be non-null because its text is read and changed. openLyt true means the
        /// panel is being rebuilt from a layout, which leaves the tab title unmarked. Every branch
        /// below depends on the form name matching one of the exact strings compared, except
        /// "SectorsAnalisys", which is matched with Contains so longer names holding it also count.
        /// </summary>
        public GraphForm(string Title,string controlName,string[] coords,SetUp setupNew,TabPage parent,bool openLyt, Principale principale, LapList record)
        {
            // The save delegate is wired first, before any control exists, pointing at
            // SalvaPannello.
            saveDelegate = new DelegateSaveAll(SalvaPannello);

            // Held false until the end of the constructor, so any code run during setup, including
            // handlers fired by PerformClick, reads SaveEnabled as false.
            SaveEnabled = false;
            int s = 0;
            InitializeComponent();
            statusStrip1.Renderer = new PressedRenderer();
            toolStrip1.Renderer = new PressedRenderer();

            // Border and caption size, taken after InitializeComponent and before coords resize
            // the form; a Width of 816 with a client width of 800 gives a deltaWidth of 16.
            deltaWidth = this.Width - this.ClientRectangle.Width;
            deltaHeight = this.Height - this.ClientRectangle.Height;
            
            tooltip.Draw += new DrawToolTipEventHandler(tooltip_Draw);
            giri = record;

            this.chart1.Palette = ChartColorPalette.Pastel;
            this.Name = controlName;
            this.Text = Title;
           // A form must not be top level to be placed inside another control such as the tab
           // page, since WinForms throws when a top-level form is added as a child.
           this.TopLevel = false;

            #region stop live
            // During a live session the trend, empty-reset and trend-file controls and the fourth
            // dropdown are disabled; principale is checked for null before Live is read.
            if (principale != null && principale.Live)
            {
                hideTrends.Enabled = false;
                resetEmpties.Enabled = false;
                loadTrendFile.Enabled = false;
                toolStripDropDownButton4.Enabled = false;
            }
            #endregion

            #region Lyt Settings
            if (this.Name.Equals("LapAnalisys"))
            {
                toolStripDropDownButton5.Visible = true;
            }
            else
            {
                toolStripDropDownButton5.Visible = false;
            }
            // Weight correction, empty reset and the fifth dropdown end up shown only for
            // LapAnalisys and hidden for every other view.
            if (this.Name.Equals("LapAnalisys"))
            {
                toolStripDropDownButton5.Visible = true;
                weightCorrection.Visible = true;
                resetEmpties.Visible = true;

            }
            else
            {
                toolStripDropDownButton5.Visible = false;
                weightCorrection.Visible = false;
                resetEmpties.Visible = false;

            }
            #endregion
            // Case OVertakingAnalysis

            if (this.Name.Equals("OvertakingAnalisys"))
            {
                // Overtaking starts in lap mode, Mode 1, set before LoadSettings runs further
                // down.
                Mode = 1;
            }
            // Convert.ToInt32 throws FormatException on a non-numeric entry and returns 0 for a
            // null one; fewer than four entries throws IndexOutOfRangeException.
            this.Width = Convert.ToInt32(coords[0]);
            this.Height = Convert.ToInt32(coords[1]);
            this.Top = Convert.ToInt32(coords[2]);
            this.Left = Convert.ToInt32(coords[3]);
            // Manual Y scale: a black dropdown holding two text boxes, the first for the maximum
            // and the second for the minimum, both sending KeyDown to ManualScaleEvent.
            ToolStripDropDown dropdown = new ToolStripDropDown();
                dropdown.BackColor = Color.Black;
                manualValuesToolStripMenuItem.DropDown = dropdown;
                toolStripTextBox1 = new ToolStripTextBox();
                toolStripTextBox2 = new ToolStripTextBox();
                toolStripTextBox1.BackColor = Color.Black;
                toolStripTextBox1.ForeColor = Color.White;
                toolStripTextBox2.BackColor = Color.Black;
                toolStripTextBox2.ForeColor = Color.White;
                manualValuesToolStripMenuItem.DropDownItems.Add(toolStripTextBox1);
                manualValuesToolStripMenuItem.DropDownItems.Add(toolStripTextBox2);
                this.toolStripTextBox2.ToolTipText = "Minimum Y Axis Value";
                this.toolStripTextBox1.ToolTipText = "Maximum Y Axis Value";
                this.toolStripTextBox1.KeyDown += new KeyEventHandler(ManualScaleEvent);
                this.toolStripTextBox2.KeyDown += new KeyEventHandler(ManualScaleEvent);
                // opening keeps openLyt only until the end of the constructor resets it to false.
                opening = openLyt;
                parentPage = parent;
                panPrinc = principale;
                
                // The chart swallows non-critical errors while rendering instead of throwing them.
                chart1.SuppressExceptions = true;


            // A panel created by hand rather than rebuilt from a layout marks its tab title with
            // an asterisk; "Race" becomes "Race*", and the Contains check keeps an already marked
            // title from turning into "Race**".
            string parentText = parentPage.Text;
            if (!parentPage.Text.Contains("*") && !openLyt)
            {
                parentPage.Text = parentText + "*";
            }

            this.setup = setupNew;
            vecchioSetup = this.setup;
            
            // Each absolute best sector starts at Commons.MSPERDAY rather than zero.
            for (s = 0; s < Commons.NumSectors; s++)
            {
                BestSectorAssoluto[s] = Commons.MSPERDAY;
            }

            ht = new Hashtable();

            this.chart1.ChartAreas[0].AxisX.TitleForeColor = Color.White;

            #region Gestione extra Modulo Gap (Versus)
            if (this.Name.Equals("GapAnalisys"))
            {
                // The gap view gets a Versus menu filled by AggiornaMenuGap; every entry is cast
                // to ToolStripMenuItem, unchecked and recoloured, and only the entry named
                // "Leader" ends up checked.
                menuGapVersus = new ToolStripDropDownButton("Versus");
                menuGapVersus.BackColor = Color.Black;
                menuGapVersus.ForeColor = Color.White;
                AggiornaMenuGap();
                foreach (ToolStripMenuItem Items in menuGapVersus.DropDownItems)
                {
                    Items.Checked = false;
                    Items.BackColor = Color.Black;
                    Items.ForeColor = Color.White;
                    if (Items.Name.Equals("Leader"))
                        Items.Checked = true;
                }
                toolStrip1.Items.Add(menuGapVersus);
                this.chart1.Legends[0].Enabled = true;
                // A second area, LapGap, is stacked under area 0 and aligned with it vertically in
                // all styles, so position, plot area, cursor and axis view stay matched between
                // the two.
                this.chart1.ChartAreas.Add("LapGap");
                this.chart1.ChartAreas[1].BackColor = Color.Transparent;
                this.chart1.ChartAreas[1].AlignWithChartArea = this.chart1.ChartAreas[0].Name;
                this.chart1.ChartAreas[1].AlignmentOrientation = AreaAlignmentOrientations.Vertical;
                this.chart1.ChartAreas[1].AlignmentStyle = AreaAlignmentStyles.All;
                this.chart1.ChartAreas[1].AxisX.LabelStyle.ForeColor = Color.White;
                this.chart1.ChartAreas[1].AxisY.LabelStyle.ForeColor = Color.White;
                // A gap is carried as a time on 20 November 2012 (see PlottaGap), so a gap of 0
                // is that day's midnight, as SettaMax pins it.
                this.chart1.ChartAreas[0].AxisY.Minimum = new DateTime(2012, 11, 20).ToOADate();
                this.chart1.ChartAreas[1].CursorX.LineColor = Color.Transparent;
                this.chart1.ChartAreas[1].AxisX.ScrollBar.Enabled = false;
                this.chart1.ChartAreas[0].InnerPlotPosition.Auto = false;
                this.chart1.ChartAreas[1].InnerPlotPosition.Auto = false;
                // Area 0 hides its X labels because the LapGap area beneath shows the shared X
                // axis.
                this.chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                // Positions are percentages of the chart: area 0 takes a height of 65 from Y 0 and
                // LapGap a height of 30; the Y of 5 given to LapGap here is replaced below.
                this.chart1.ChartAreas[1].Position.Height = 30;
                this.chart1.ChartAreas[1].Position.Width = 85;
                this.chart1.ChartAreas[0].Position.Height = 65;
                this.chart1.ChartAreas[0].Position.Width = 85;
                this.chart1.ChartAreas[1].Position.X = 2;
                this.chart1.ChartAreas[1].Position.Y = 5;
                this.chart1.ChartAreas[0].Position.X = 2;
                this.chart1.ChartAreas[0].Position.Y = 0;
                this.chart1.ChartAreas[1].InnerPlotPosition.Height = 75;
                this.chart1.ChartAreas[1].InnerPlotPosition.Width = 95;
                this.chart1.ChartAreas[0].InnerPlotPosition.Height = 90;
                this.chart1.ChartAreas[0].InnerPlotPosition.Width = 95;
                this.chart1.ChartAreas[1].InnerPlotPosition.X = 5;
                this.chart1.ChartAreas[1].InnerPlotPosition.Y = 5;
                this.chart1.ChartAreas[0].InnerPlotPosition.X = 5;
                this.chart1.ChartAreas[0].InnerPlotPosition.Y = 2;
                // Bottom is area 0's Y plus its Height, 0 + 65 = 65, so LapGap starts where area 0
                // ends and the two fill 95 of the 100 percent.
                this.chart1.ChartAreas[1].Position.Y = this.chart1.ChartAreas[0].Position.Bottom;
                this.chart1.ChartAreas[0].RecalculateAxesScale();
                this.chart1.ChartAreas[1].AxisY.Title = "Laps";
                this.chart1.ChartAreas[1].AxisY.TitleForeColor = Color.White;
                this.chart1.ChartAreas[1].AxisY.TitleFont = new Font("Arial", 11, FontStyle.Bold);
                HorizontalLineAnnotation hAnnotation = new HorizontalLineAnnotation();
                // The grey divider line sits at the same 65 percent as the boundary,
                // _lastAnnotationYPosition records that start value, and AllowMoving lets the user
                // drag it.
                hAnnotation.Y = (this.chart1.ChartAreas[0].Position.Height);
                _lastAnnotationYPosition = (this.chart1.ChartAreas[0].Position.Height);
                hAnnotation.AllowAnchorMoving = true;
                hAnnotation.AllowMoving = true;
                hAnnotation.IsInfinitive = true;
                hAnnotation.Height = -25;
                hAnnotation.LineWidth = 1;
                hAnnotation.StartCap = LineAnchorCapStyle.None;
                hAnnotation.EndCap = LineAnchorCapStyle.None;
                hAnnotation.BackColor = Color.Gray;
                hAnnotation.LineColor = Color.Gray;
                this.chart1.Annotations.Add(hAnnotation);
                this.chart1.Legends[0].Enabled = true;
                this.chart1.ChartAreas[1].AxisY.LabelStyle.IsEndLabelVisible = true;
                this.chart1.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.FromArgb(255,60,60,60);
                this.chart1.ChartAreas[1].AxisX.MajorGrid.LineColor = Color.FromArgb(255,60,60,60);
                this.chart1.ChartAreas[1].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                this.chart1.ChartAreas[1].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                
            }
            #endregion
            #region MODULI DEFINITI PER I SETTORI
            if (this.Name.Contains("SectorsAnalisys") || this.Name.Equals("LapAnalisys"))
            {
                // Sector and lap views get two numeric spinners, seeded from lunghezzaMedie and
                // startMedie, that call OnAVGChange on every text change; lenItem cannot go below
                // 1. They are added here but made visible only in Mode 2, near the end.
                numItem = new ToolStripNumericUpDownItem(lunghezzaMedie, 2);
                numItem.BackColor = Color.Black;
                numItem.ForeColor = Color.White;
                numItem.Height = 20;

                lenItem = new ToolStripNumericUpDownItem(startMedie, 1);
                
                lenItem.BackColor = Color.Black;
                lenItem.ForeColor = Color.White;
                
                lenLabel.BackColor = Color.Black;
                lenLabel.ForeColor = Color.White;
                numLabel.BackColor = Color.Black;
                numLabel.ForeColor = Color.White;
                lenItem.Minimum = 1;
                lenItem.Height = 20;
                statusStrip1.Items.Add(numLabel);
                statusStrip1.Items.Add(numItem);
                statusStrip1.Items.Add(lenLabel);
                statusStrip1.Items.Add(lenItem);
                numItem.TextChanged += new EventHandler(OnAVGChange);
                lenItem.TextChanged += new EventHandler(OnAVGChange);

                // Sort menu: Unsorted and Sorted go to OnModeClick, Dry and Wet under Histograms
                // go to OnMode2Click, and Histograms itself has no click handler. Each item's Name
                // matches its caption, so the shared handlers receive distinct senders.
                menuModo = new ToolStripDropDownButton("Sort");
                menuModo.BackColor = Color.Black;
                menuModo.ForeColor = Color.White;
                unsortedItem = menuModo.DropDownItems.Add("Unsorted");
                unsortedItem.BackColor = Color.Black;
                unsortedItem.ForeColor = Color.White;
                sortedItem = menuModo.DropDownItems.Add("Sorted");
                sortedItem.BackColor = Color.Black;
                sortedItem.ForeColor = Color.White;
                sortedItem.Name = "Sorted";
                unsortedItem.Name = "Unsorted";
                bestItem = (ToolStripMenuItem)menuModo.DropDownItems.Add("Histograms");
                bestItem.BackColor = Color.Black;
                bestItem.ForeColor = Color.White;
                dryItem = bestItem.DropDownItems.Add("Dry");
                dryItem.BackColor = Color.Black;
                dryItem.ForeColor = Color.White;
                wetItem = bestItem.DropDownItems.Add("Wet");
                wetItem.BackColor = Color.Black;
                wetItem.ForeColor = Color.White;
                bestItem.Name = "Histograms";
                wetItem.Name = "Wet";
                dryItem.Name = "Dry";
                wetItem.Click += new EventHandler(OnMode2Click);
                dryItem.Click += new EventHandler(OnMode2Click);
                sortedItem.Click += new EventHandler(OnModeClick);
                unsortedItem.Click += new EventHandler(OnModeClick);
                toolStrip1.Items.Add(menuModo);


            }
            #endregion
            #region MODULO DRIVERS
            if (this.Name.Contains("SectorsAnalisys") || this.Name.Equals("LapAnalisys")
                || this.Name.Equals("OvertakingAnalisys"))
            {
                // Cars and Drivers, both routed to OnDriversClick, are offered for the sector, lap
                // and overtaking views.
                menuDriver = new ToolStripDropDownButton("Mode");
                menuDriver.BackColor = Color.Black;
                menuDriver.ForeColor = Color.White;
                carsItem = menuDriver.DropDownItems.Add("Cars");
                carsItem.BackColor = Color.Black;
                carsItem.ForeColor = Color.White;
                driversItem = menuDriver.DropDownItems.Add("Drivers");
                driversItem.BackColor = Color.Black;
                driversItem.ForeColor = Color.White;
                carsItem.Name = "Cars";
                driversItem.Name = "Drivers";
                carsItem.Click += new EventHandler(OnDriversClick);
                driversItem.Click += new EventHandler(OnDriversClick);
                toolStrip1.Items.Add(menuDriver);
            }
            #endregion

            #region MODULO SETTORI
            if (this.Name.Contains("SectorsAnalisys"))
            {
                // One item per sector plus Speed, all routed to OnSectorClick; with three sectors
                // the menu reads S1, S2, S3, Speed, and s1Item is left holding the last sector
                // item.
                menuSettori = new ToolStripDropDownButton("Sectors");
                menuSettori.BackColor = Color.Black;
                menuSettori.ForeColor = Color.White;
                for (s = 0; s < Commons.NumSectors; s++)
                {
                    string T = "S" + (s + 1);
                    s1Item = menuSettori.DropDownItems.Add(T);
                    s1Item.BackColor = Color.Black;
                    s1Item.ForeColor = Color.White;
                    s1Item.Name = T;
                    s1Item.Click += new EventHandler(OnSectorClick);
                }
                speedItem = menuSettori.DropDownItems.Add("Speed");
                speedItem.BackColor = Color.Black;
                speedItem.ForeColor = Color.White;
                speedItem.Name = "Speed";
                speedItem.Click += new EventHandler(OnSectorClick);
                toolStrip1.Items.Add(menuSettori);
            }
            #endregion

            // NaN returns the X axis to automatic scaling before LoadSettings runs.
            this.chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
            this.chart1.ChartAreas[0].AxisX.Maximum = Double.NaN;
            // Stored settings are applied here, so every later check of Mode, DriversAn,
            // ActiveSector, ClassView and the hide flags reads the values as they stand after this
            // call.
            LoadSettings();
           
            

            if (!this.Name.Equals("PositionAnalisys"))
            {
                s = 0;
                // Mode 0 plots against time with a tick every 30 minutes, mirrored on LapGap for
                // the gap view. Mode 1 plots against lap number with a tick every 10 laps, or
                // every lap for overtaking. Mode 2 counts Y in milliseconds and hides the X
                // labels, and an X interval of 0 leaves the spacing to the chart.
                if (Mode == 0)
                {
                    // Case time
                    this.chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    this.chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                    this.chart1.ChartAreas[0].AxisX.Interval = 30;
                    this.chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                    this.chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                    this.chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
                    if (this.Name.Equals("GapAnalisys"))
                    {
                        this.chart1.ChartAreas[1].AxisX.LabelStyle.Enabled = true;
                        this.chart1.ChartAreas[1].AxisX.LabelStyle.IntervalOffset = 0;
                        this.chart1.ChartAreas[1].AxisX.Interval = 30;
                        this.chart1.ChartAreas[1].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                        this.chart1.ChartAreas[1].AxisX.IntervalOffset = 0;
                        this.chart1.ChartAreas[1].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
                    }
                }
                else if (Mode == 1)
                {
                    // Case lap
                    this.chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                    this.chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 10;
                    if (!this.Name.Equals("OvertakingAnalisys"))
                    {
                        this.chart1.ChartAreas[0].AxisX.Interval = 10;
                    }
                    else
                    {
                        this.chart1.ChartAreas[0].AxisX.Interval = 1;
                    }
                    this.chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                    this.chart1.ChartAreas[0].AxisX.IntervalOffset = 10;
                    this.chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                }
                else if (Mode == 2)
                {
                    this.chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Milliseconds;
                    this.chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                    this.chart1.ChartAreas[0].AxisY.IntervalOffsetType = DateTimeIntervalType.Milliseconds;

                    this.chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                    this.chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                    this.chart1.ChartAreas[0].AxisX.Interval = 0;
                    this.chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                    this.chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                    this.chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                }
                // Check del tipo di analisi
                if (DriversAn == 0)
                {
                    // Analisi per vetture
                    AggiornaListaVetture(true, setup);
                }
                else
                {
                    // Analisi per piloti
                    AggiornaListaPiloti();
                }
                // Setto le label se nel caso velocità
                if (this.Name.Contains("Sectors") && ActiveSector < Commons.NumSectors)
                {
                    // The car or driver list has just been filled, chosen by DriversAn being 0 or
                    // not; label formatting then runs only for sector views whose ActiveSector is
                    // below Commons.NumSectors.
                    SettaFormatoLabel();
                }
                // Setto le caratteristiche del cursore generico
                this.chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                // Cursor and selection let the user zoom X by dragging; scroll steps are in
                // minutes on X and 0.01 on Y, and the HH:mm label format is set whatever the Mode.
                this.chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                this.chart1.ChartAreas[0].AxisX.ScaleView.MinSize = 0;
                this.chart1.ChartAreas[0].AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Minutes;
                this.chart1.ChartAreas[0].AxisY.ScaleView.MinSize = 0;
                this.chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Minutes;
                this.chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                this.chart1.ChartAreas[0].AxisY.ScaleView.SmallScrollMinSize = 0.01;
                this.chart1.ChartAreas[0].AxisY.ScaleView.SmallScrollSize = 0.01;
                this.chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                this.chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                this.chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                // Setto in maniera coerente gli assi dell'analisi dei gap 
                if (this.Name.Equals("GapAnalisys"))
                {
                    // LapGap gets the same cursor, zoom and scroll settings, so both areas behave
                    // alike under the mouse.
                    this.chart1.ChartAreas[1].CursorX.IsUserEnabled = true;
                    this.chart1.ChartAreas[1].CursorX.IsUserSelectionEnabled = true;
                    this.chart1.ChartAreas[1].AxisX.ScaleView.MinSize = 0;
                    this.chart1.ChartAreas[1].AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Minutes;
                    this.chart1.ChartAreas[1].AxisY.ScaleView.MinSize = 0;
                    this.chart1.ChartAreas[1].AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Minutes;
                    this.chart1.ChartAreas[1].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Minutes;
                    this.chart1.ChartAreas[1].AxisY.ScaleView.SmallScrollMinSize = 0.01;
                    this.chart1.ChartAreas[1].AxisY.ScaleView.SmallScrollSize = 0.01;
                    this.chart1.ChartAreas[1].AxisX.ScaleView.Zoomable = true;
                    this.chart1.ChartAreas[1].AxisX.LabelStyle.Format = "HH:mm";
                    this.chart1.ChartAreas[1].AxisX.ScaleView.Zoomable = true;
                    this.chart1.ChartAreas[1].AxisX.IsMarginVisible = false;
                }
                // Controlli accessori
                if (Mode != 2)
                {
                    // SettaControlli is skipped in Mode 2.
                    SettaControlli();
                }
                // In car mode, outside the race prediction and gap views and not in Mode 2,
                // PerformClick raises the hide buttons' Click events as a user press would, so the
                // stored hide states go through the same handlers as a manual click.
                if (!this.Name.Equals("RacePrediction") && !this.Name.Equals("GapAnalisys") && Mode != 2 && DriversAn == 0)
                {
                    if (HideOutLaps)
                    {
                        HidePitStops.PerformClick();
                    }
                    if (HideSafetyCar)
                    {
                        HideSC.PerformClick();
                    }
                }
                // Case Race Prediction
                if (this.Name.Equals("RacePrediction"))
                {
                    // Race prediction disables two dropdowns and turns off the legend.
                    toolStripDropDownButton2.Enabled = false;
                    toolStripDropDownButton3.Enabled = false;
                    this.chart1.Legends[0].Enabled = false;
                }
            }
            else
            {
                // case indice di posizione
                toolStripSplitButton1.Visible = false;
                // The position view hides the trend buttons and ticks X every 10 laps. Y has a
                // minimum of 1 and is reversed, so position 1 is drawn at the top.
                toolStripDropDownButton2.Visible = false;
                toolStripDropDownButton3.Visible = false;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                this.chart1.ChartAreas[0].AxisX.Interval = 10;
                this.chart1.ChartAreas[0].AxisY.Interval = 1;
                this.chart1.ChartAreas[0].AxisY.Minimum = 1;
                this.chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                this.chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                this.chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                this.chart1.ChartAreas[0].AxisY.IsReversed = true;
                // ClassView + 1 skips item 0, and the sum must be a valid index into the
                // dropdown's items or ArgumentOutOfRangeException is thrown; the click runs before
                // the car list is rebuilt.
                toolStripDropDownButton1.DropDownItems[ClassView + 1].PerformClick();
                    AggiornaListaVetture(true, setup);
            }
            // Shared by every view: the end label on Y stays visible and grid lines are dashed
            // dark grey, ARGB 255, 60, 60, 60.
            this.chart1.ChartAreas[0].AxisY.LabelStyle.IsEndLabelVisible = true;
            this.chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(255,60,60,60);
            this.chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(255,60,60,60);
            this.chart1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            this.chart1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            
            if (this.Name.Contains("SectorsAnalisys") || this.Name.Equals("LapAnalisys"))
            {
                // The average spinners are shown only in Mode 2 and hidden in Modes 0 and 1.
                if (Mode != 2)
                {
                    numLabel.Visible = false;
                    numItem.Visible = false;
                    lenItem.Visible = false;
                    lenLabel.Visible = false;
                }
                else
                {
                    numLabel.Visible = true;
                    numItem.Visible = true;
                    lenItem.Visible = true;
                    lenLabel.Visible = true;
                }
            }
            // Setup is finished: from here on SaveEnabled is true and opening is false for every
            // handler.
            SaveEnabled = true;
            opening = false;
            // The colour scheme follows the invertedColors flag of the Principale passed in.
            UpdateColors(panPrinc.invertedColors);
            // Axis swap and the trend controls are kept only for LapAnalisys.
            if (!this.Name.Equals("LapAnalisys"))
            {
                SwapAxis.Visible = false;
                toolStripDropDownButton4.Visible = false;
                hideTrends.Visible = false;
                loadTrendFile.Visible = false;
            }
            statusStrip1.ShowItemToolTips = true;
            if (this.Name.Equals("GapAnalisys"))
            {
                // The Mode 0 branch turned area 0's X labels back on; they are switched off again
                // so only LapGap shows times, and toolStripMenuItem5's click handler is then fired
                // once.
                this.chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                toolStripMenuItem5.PerformClick();
                Console.WriteLine(this.chart1.ChartAreas[0].Position.X);
                Console.WriteLine(this.chart1.ChartAreas[0].Position.Y);
            }
        }

    }
}
