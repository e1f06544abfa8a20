using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    partial class GraphForm
    {
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls every panel shares: the "View" class menu, the status strip with the
        /// lap filters, axis and trend buttons, and the chart beside the car list. The job-specific
        /// menus (Sort, Mode, Sectors, Versus, Compare) are added later by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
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
            this.toolStripDropDownButton6 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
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
            this.numLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lenLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lab = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Black;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(611, 24);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Click += new System.EventHandler(this.toolStrip1_Click);
            // 
            // toolStripDropDownButton1
            // 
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
            // 
            // allClassesToolStripMenuItem
            // 
            this.allClassesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.allClassesToolStripMenuItem.Checked = true;
            this.allClassesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allClassesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.allClassesToolStripMenuItem.Name = "allClassesToolStripMenuItem";
            this.allClassesToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.allClassesToolStripMenuItem.Text = "All Classes";
            this.allClassesToolStripMenuItem.Click += new System.EventHandler(this.allClasseToolStripMenuItem_Click);
            // 
            // lMP1ToolStripMenuItem
            // 
            this.lMP1ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.lMP1ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.lMP1ToolStripMenuItem.Name = "lMP1ToolStripMenuItem";
            this.lMP1ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.lMP1ToolStripMenuItem.Text = "LMP1";
            this.lMP1ToolStripMenuItem.Click += new System.EventHandler(this.lMP1ToolStripMenuItem_Click);
            // 
            // lMP2ToolStripMenuItem
            // 
            this.lMP2ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.lMP2ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.lMP2ToolStripMenuItem.Name = "lMP2ToolStripMenuItem";
            this.lMP2ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.lMP2ToolStripMenuItem.Text = "LMP2";
            this.lMP2ToolStripMenuItem.Click += new System.EventHandler(this.lMP2ToolStripMenuItem_Click);
            // 
            // gTPROToolStripMenuItem
            // 
            this.gTPROToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.gTPROToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.gTPROToolStripMenuItem.Name = "gTPROToolStripMenuItem";
            this.gTPROToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.gTPROToolStripMenuItem.Text = "GT PRO";
            this.gTPROToolStripMenuItem.Click += new System.EventHandler(this.gTPROToolStripMenuItem_Click);
            // 
            // gTAMToolStripMenuItem
            // 
            this.gTAMToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.gTAMToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.gTAMToolStripMenuItem.Name = "gTAMToolStripMenuItem";
            this.gTAMToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.gTAMToolStripMenuItem.Text = "GT AM";
            this.gTAMToolStripMenuItem.Click += new System.EventHandler(this.gTAMToolStripMenuItem_Click);
            // 
            // gT3ToolStripMenuItem
            // 
            this.gT3ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.gT3ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.gT3ToolStripMenuItem.Name = "gT3ToolStripMenuItem";
            this.gT3ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.gT3ToolStripMenuItem.Text = "GT3";
            this.gT3ToolStripMenuItem.Click += new System.EventHandler(this.gT3ToolStripMenuItem_Click);
            // 
            // pROTOTYPESToolStripMenuItem
            // 
            this.pROTOTYPESToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.pROTOTYPESToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.pROTOTYPESToolStripMenuItem.Name = "pROTOTYPESToolStripMenuItem";
            this.pROTOTYPESToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.pROTOTYPESToolStripMenuItem.Text = "LMP1 + LMP2";
            this.pROTOTYPESToolStripMenuItem.Click += new System.EventHandler(this.pROTOTYPESToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Black;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.toolStripDropDownButton2,
            this.toolStripDropDownButton6,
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
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            this.statusStrip1.Click += new System.EventHandler(this.statusStrip1_Click);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HideSC,
            this.HidePitStops});
            this.toolStripSplitButton1.Image = global::MiriRio.Properties.Resources.imbuto16x16;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(29, 20);
            this.toolStripSplitButton1.Text = "Show/hide laps";
            // 
            // HideSC
            // 
            this.HideSC.BackColor = System.Drawing.Color.Black;
            this.HideSC.CheckOnClick = true;
            this.HideSC.ForeColor = System.Drawing.Color.White;
            this.HideSC.Name = "HideSC";
            this.HideSC.Size = new System.Drawing.Size(182, 22);
            this.HideSC.Text = "Hide Safety Car Laps";
            this.HideSC.Click += new System.EventHandler(this.HideSC_Click);
            // 
            // HidePitStops
            // 
            this.HidePitStops.BackColor = System.Drawing.Color.Black;
            this.HidePitStops.CheckOnClick = true;
            this.HidePitStops.ForeColor = System.Drawing.Color.White;
            this.HidePitStops.Name = "HidePitStops";
            this.HidePitStops.Size = new System.Drawing.Size(182, 22);
            this.HidePitStops.Text = "Hide In/Out Laps";
            this.HidePitStops.Click += new System.EventHandler(this.HidePitStops_Click);
            // 
            // toolStripDropDownButton2
            // 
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
            this.toolStripDropDownButton2.DropDownOpened += new System.EventHandler(this.toolStripDropDownButton2_DropDownOpened);
            // 
            // Scala20MenuItem
            // 
            this.Scala20MenuItem.BackColor = System.Drawing.Color.Black;
            this.Scala20MenuItem.CheckOnClick = true;
            this.Scala20MenuItem.ForeColor = System.Drawing.Color.White;
            this.Scala20MenuItem.Name = "Scala20MenuItem";
            this.Scala20MenuItem.ShowShortcutKeys = false;
            this.Scala20MenuItem.Size = new System.Drawing.Size(160, 22);
            this.Scala20MenuItem.Text = "20%";
            this.Scala20MenuItem.Click += new System.EventHandler(this.Scala20MenuItem_Click);
            // 
            // Scala10MenuItem
            // 
            this.Scala10MenuItem.BackColor = System.Drawing.Color.Black;
            this.Scala10MenuItem.CheckOnClick = true;
            this.Scala10MenuItem.ForeColor = System.Drawing.Color.White;
            this.Scala10MenuItem.Name = "Scala10MenuItem";
            this.Scala10MenuItem.ShowShortcutKeys = false;
            this.Scala10MenuItem.Size = new System.Drawing.Size(160, 22);
            this.Scala10MenuItem.Text = "10%";
            this.Scala10MenuItem.Click += new System.EventHandler(this.Scala10MenuItem_Click);
            // 
            // Scala5MenuItem
            // 
            this.Scala5MenuItem.BackColor = System.Drawing.Color.Black;
            this.Scala5MenuItem.CheckOnClick = true;
            this.Scala5MenuItem.ForeColor = System.Drawing.Color.White;
            this.Scala5MenuItem.Name = "Scala5MenuItem";
            this.Scala5MenuItem.ShowShortcutKeys = false;
            this.Scala5MenuItem.Size = new System.Drawing.Size(160, 22);
            this.Scala5MenuItem.Text = "5%";
            this.Scala5MenuItem.Click += new System.EventHandler(this.Scala5MenuItem_Click);
            // 
            // Scala2MenuItem
            // 
            this.Scala2MenuItem.BackColor = System.Drawing.Color.Black;
            this.Scala2MenuItem.CheckOnClick = true;
            this.Scala2MenuItem.ForeColor = System.Drawing.Color.White;
            this.Scala2MenuItem.Name = "Scala2MenuItem";
            this.Scala2MenuItem.ShowShortcutKeys = false;
            this.Scala2MenuItem.Size = new System.Drawing.Size(160, 22);
            this.Scala2MenuItem.Text = "2%";
            this.Scala2MenuItem.Click += new System.EventHandler(this.Scala2MenuItem_Click);
            // 
            // manualValuesToolStripMenuItem
            // 
            this.manualValuesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.manualValuesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.manualValuesToolStripMenuItem.Name = "manualValuesToolStripMenuItem";
            this.manualValuesToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.manualValuesToolStripMenuItem.Text = "Manual Values (s)";
            this.manualValuesToolStripMenuItem.Click += new System.EventHandler(this.manualValuesToolStripMenuItem_Click);
            // 
            // resetZoomToolStripMenuItem
            // 
            this.resetZoomToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.resetZoomToolStripMenuItem.CheckOnClick = true;
            this.resetZoomToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.resetZoomToolStripMenuItem.Name = "resetZoomToolStripMenuItem";
            this.resetZoomToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.resetZoomToolStripMenuItem.Text = "Autoscale";
            this.resetZoomToolStripMenuItem.Click += new System.EventHandler(this.resetZoomToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton6
            // 
            this.toolStripDropDownButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
            this.toolStripDropDownButton6.ForeColor = System.Drawing.Color.White;
            this.toolStripDropDownButton6.Name = "toolStripDropDownButton6";
            this.toolStripDropDownButton6.Size = new System.Drawing.Size(42, 20);
            this.toolStripDropDownButton6.Text = "Grid";
            this.toolStripDropDownButton6.ToolTipText = "y Axis grid step";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.BackColor = System.Drawing.Color.Black;
            this.toolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem2.Text = "1 s";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.BackColor = System.Drawing.Color.Black;
            this.toolStripMenuItem3.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem3.Text = "5 s";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.BackColor = System.Drawing.Color.Black;
            this.toolStripMenuItem4.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem4.Text = "20 s";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.BackColor = System.Drawing.Color.Black;
            this.toolStripMenuItem5.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem5.Text = "60 s";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripDropDownButton3
            // 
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
            // 
            // last30MinutesToolStripMenuItem
            // 
            this.last30MinutesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.last30MinutesToolStripMenuItem.CheckOnClick = true;
            this.last30MinutesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.last30MinutesToolStripMenuItem.Name = "last30MinutesToolStripMenuItem";
            this.last30MinutesToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.last30MinutesToolStripMenuItem.Text = "Last 30 Minutes";
            this.last30MinutesToolStripMenuItem.Click += new System.EventHandler(this.last30MinutesToolStripMenuItem_Click);
            // 
            // lastHourToolStripMenuItem
            // 
            this.lastHourToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.lastHourToolStripMenuItem.CheckOnClick = true;
            this.lastHourToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.lastHourToolStripMenuItem.Name = "lastHourToolStripMenuItem";
            this.lastHourToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.lastHourToolStripMenuItem.Text = "Last Hour";
            this.lastHourToolStripMenuItem.Click += new System.EventHandler(this.lastHourToolStripMenuItem_Click);
            // 
            // last3HoursToolStripMenuItem
            // 
            this.last3HoursToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.last3HoursToolStripMenuItem.CheckOnClick = true;
            this.last3HoursToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.last3HoursToolStripMenuItem.Name = "last3HoursToolStripMenuItem";
            this.last3HoursToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.last3HoursToolStripMenuItem.Text = "Last 3 Hours";
            this.last3HoursToolStripMenuItem.Click += new System.EventHandler(this.last3HoursToolStripMenuItem_Click);
            // 
            // last6HoursToolStripMenuItem
            // 
            this.last6HoursToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.last6HoursToolStripMenuItem.CheckOnClick = true;
            this.last6HoursToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.last6HoursToolStripMenuItem.Name = "last6HoursToolStripMenuItem";
            this.last6HoursToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.last6HoursToolStripMenuItem.Text = "Last 6 Hours";
            this.last6HoursToolStripMenuItem.Click += new System.EventHandler(this.last6HoursToolStripMenuItem_Click);
            // 
            // wholeRaceToolStripMenuItem
            // 
            this.wholeRaceToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.wholeRaceToolStripMenuItem.CheckOnClick = true;
            this.wholeRaceToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.wholeRaceToolStripMenuItem.Name = "wholeRaceToolStripMenuItem";
            this.wholeRaceToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.wholeRaceToolStripMenuItem.Text = "Whole Race";
            this.wholeRaceToolStripMenuItem.Click += new System.EventHandler(this.wholeRaceToolStripMenuItem_Click);
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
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
            // 
            // deselectAllToolStripMenuItem
            // 
            this.deselectAllToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.deselectAllToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.deselectAllToolStripMenuItem.Name = "deselectAllToolStripMenuItem";
            this.deselectAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.deselectAllToolStripMenuItem.Text = "Deselect All";
            this.deselectAllToolStripMenuItem.Click += new System.EventHandler(this.deselectAllToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.selectAllToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // HideCarsList
            // 
            this.HideCarsList.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.HideCarsList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HideCarsList.Image = global::MiriRio.Properties.Resources._1390496371_minus;
            this.HideCarsList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HideCarsList.Name = "HideCarsList";
            this.HideCarsList.ShowDropDownArrow = false;
            this.HideCarsList.Size = new System.Drawing.Size(20, 20);
            this.HideCarsList.Text = "Hide/Show Cars List";
            this.HideCarsList.Click += new System.EventHandler(this.HideCarsList_Click);
            // 
            // SwapAxis
            // 
            this.SwapAxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SwapAxis.Image = global::MiriRio.Properties.Resources._1390496315_arrow_right;
            this.SwapAxis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SwapAxis.Name = "SwapAxis";
            this.SwapAxis.ShowDropDownArrow = false;
            this.SwapAxis.Size = new System.Drawing.Size(20, 20);
            this.SwapAxis.Text = "x Axis Laps/ToD";
            this.SwapAxis.Click += new System.EventHandler(this.SwapAxis_Click);
            // 
            // hideTrends
            // 
            this.hideTrends.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hideTrends.Image = global::MiriRio.Properties.Resources._1391441087_stock_slide_showhide;
            this.hideTrends.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hideTrends.Name = "hideTrends";
            this.hideTrends.ShowDropDownArrow = false;
            this.hideTrends.Size = new System.Drawing.Size(20, 20);
            this.hideTrends.Text = "Hide Tendency Lines";
            this.hideTrends.Click += new System.EventHandler(this.hideTrends_Click);
            // 
            // resetEmpties
            // 
            this.resetEmpties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resetEmpties.Image = global::MiriRio.Properties.Resources.emptyPoints;
            this.resetEmpties.ImageTransparentColor = System.Drawing.Color.Black;
            this.resetEmpties.Name = "resetEmpties";
            this.resetEmpties.ShowDropDownArrow = false;
            this.resetEmpties.Size = new System.Drawing.Size(20, 20);
            this.resetEmpties.Text = "Reset Crazy Points";
            this.resetEmpties.Click += new System.EventHandler(this.resetEmpties_Click);
            // 
            // loadTrendFile
            // 
            this.loadTrendFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loadTrendFile.Image = global::MiriRio.Properties.Resources.OpenHH;
            this.loadTrendFile.ImageTransparentColor = System.Drawing.Color.Black;
            this.loadTrendFile.Name = "loadTrendFile";
            this.loadTrendFile.ShowDropDownArrow = false;
            this.loadTrendFile.Size = new System.Drawing.Size(20, 20);
            this.loadTrendFile.Text = "Load Tendency Lines";
            this.loadTrendFile.Click += new System.EventHandler(this.loadTrendFile_Click);
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton4.Image = global::MiriRio.Properties.Resources.SaveHL;
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.ShowDropDownArrow = false;
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(20, 20);
            this.toolStripDropDownButton4.Text = "Save Tendency Lines";
            this.toolStripDropDownButton4.Click += new System.EventHandler(this.toolStripDropDownButton4_Click);
            // 
            // weightCorrection
            // 
            this.weightCorrection.BackColor = System.Drawing.Color.Black;
            this.weightCorrection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.weightCorrection.Image = global::MiriRio.Properties.Resources.Glyphish_Glyphish_138_scales_black;
            this.weightCorrection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.weightCorrection.Name = "weightCorrection";
            this.weightCorrection.ShowDropDownArrow = false;
            this.weightCorrection.Size = new System.Drawing.Size(20, 20);
            this.weightCorrection.Text = "Apply/Remove Weight Correction";
            this.weightCorrection.Click += new System.EventHandler(this.weightCorrection_Click);
            // 
            // toolStripDropDownButton5
            // 
            this.toolStripDropDownButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton5.Image = global::MiriRio.Properties.Resources.Percent;
            this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
            this.toolStripDropDownButton5.ShowDropDownArrow = false;
            this.toolStripDropDownButton5.Size = new System.Drawing.Size(20, 20);
            this.toolStripDropDownButton5.Text = "X Axis Laps/%";
            this.toolStripDropDownButton5.Click += new System.EventHandler(this.toolStripDropDownButton5_Click);
            // 
            // numLabel
            // 
            this.numLabel.Name = "numLabel";
            this.numLabel.Size = new System.Drawing.Size(34, 17);
            this.numLabel.Text = "Laps:";
            this.numLabel.ToolTipText = "Number of laps in the average";
            // 
            // lenLabel
            // 
            this.lenLabel.Name = "lenLabel";
            this.lenLabel.Size = new System.Drawing.Size(34, 17);
            this.lenLabel.Text = "From:";
            this.lenLabel.ToolTipText = "First lap of the average";
            // 
            // lab
            // 
            this.lab.Name = "lab";
            this.lab.Size = new System.Drawing.Size(120, 17);
            this.lab.Text = "Weight correction ON";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chart1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(611, 376);
            this.splitContainer1.SplitterDistance = 450;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 6;
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Black;
            this.chart1.BorderlineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DimGray;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BorderColor = System.Drawing.Color.DarkGray;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Black;
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(450, 376);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.CursorPositionChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.chart1_CursorPositionChanged);
            this.chart1.SelectionRangeChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(this.chart1_SelectionRangeChanged);
            this.chart1.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.chart1_AxisViewChanged);
            this.chart1.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.chart1_GetToolTipText);
            this.chart1.AnnotationPositionChanged += new System.EventHandler(this.chart1_AnnotationPositionChanged);
            this.chart1.AnnotationSelectionChanged += new System.EventHandler(this.chart1_AnnotationSelectionChanged);
            this.chart1.AnnotationTextChanged += new System.EventHandler(this.chart1_AnnotationTextChanged);
            this.chart1.Click += new System.EventHandler(this.chart1_Click);
            this.chart1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chart1_KeyDown);
            this.chart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chart1_KeyPress);
            this.chart1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chart1_KeyUp);
            this.chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseClick);
            this.chart1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDoubleClick);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            this.chart1.MouseLeave += new System.EventHandler(this.chart1_MouseLeave);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseUp);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.Black;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.ShowCellToolTips = false;
            this.dataGridView1.Size = new System.Drawing.Size(160, 376);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.Click += new System.EventHandler(this.dataGridView1_Click);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // GraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(611, 422);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "GraphForm";
            this.Text = "GraphForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphForm_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.GraphForm_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.GraphForm_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphForm_KeyPress);
            this.Leave += new System.EventHandler(this.GraphForm_Leave);
            this.MouseLeave += new System.EventHandler(this.GraphForm_MouseLeave);
            this.Move += new System.EventHandler(this.GraphForm_Move);
            this.Resize += new System.EventHandler(this.GraphForm_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public DelegateSaveAll saveDelegate;

        // Controls built by InitializeComponent.
        private System.Windows.Forms.MenuStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem pROTOTYPESToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem HideSC;
        private System.Windows.Forms.ToolStripMenuItem HidePitStops;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.ToolStripMenuItem deselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton HideCarsList;
        private System.Windows.Forms.ToolStripDropDownButton SwapAxis;
        private System.Windows.Forms.ToolStripDropDownButton hideTrends;
        private System.Windows.Forms.ToolStripDropDownButton resetEmpties;
        private System.Windows.Forms.ToolStripDropDownButton loadTrendFile;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripDropDownButton weightCorrection;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton5;
        private System.Windows.Forms.ToolStripStatusLabel numLabel;
        private System.Windows.Forms.ToolStripStatusLabel lenLabel;
        private System.Windows.Forms.ToolStripStatusLabel lab;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip tooltip;

        // Menus built at run time by the constructor and by UpdateMenuStrip/AggiornaMenuGap.
        private System.Windows.Forms.ToolStripDropDownButton menuGapVersus;
        private System.Windows.Forms.ToolStripMenuItem leaderItem;
        private System.Windows.Forms.ToolStripItem unsortedItem;
        private System.Windows.Forms.ToolStripItem sortedItem;
        private System.Windows.Forms.ToolStripMenuItem bestItem;
        private System.Windows.Forms.ToolStripItem dryItem;
        private System.Windows.Forms.ToolStripItem wetItem;
        private System.Windows.Forms.ToolStripItem carsItem;
        private System.Windows.Forms.ToolStripItem s1Item;
        private System.Windows.Forms.ToolStripDropDownButton menuCompare;
        private System.Windows.Forms.ToolStripDropDownButton menuDriversCompare;
        private System.Windows.Forms.ToolStripMenuItem compareItem;
        private System.Windows.Forms.ToolStripMenuItem driversCompareItem;
        private ToolStripNumericUpDownItem numItem;
        private ToolStripNumericUpDownItem lenItem;

        // Chart bookkeeping.
        private List<Series> plotSeriesGap = new List<Series>();
        // Race prediction annotations, indexed by car number.
        private List<RectangleAnnotation>[] plotAnnotations = new List<RectangleAnnotation>[Commons.MAXCARNUM];
        private Hashtable ht = new Hashtable();
        // Series name -> List<int> of the points greyed out of the regressions.
        private Hashtable trendEmptyPoints = new Hashtable();
        private List<Lap>[] VecchiaListaTemp = new List<Lap>[Commons.MAXCARNUM];
        private int numTracceSel;
        private int LRStartIndex;
        private int LRStopIndex;
        private Point? prevPosition = null;
        private double _lastAnnotationYPosition;
        private DateTime yMin;
        private DateTime yMax;
        private float minSpeed;
        private float maxSpeed;

        // Panel state.
        private bool savingFlag;
        // True until the constructor has finished, so the Move/Resize handlers leave the tab alone.
        private bool opening = true;
        private Principale panPrinc;
        private SetUp setupCompare = null;
        private SetUp vecchioSetup = null;
        private int deltaWidth;
        private int deltaHeight;
        private Color coloreSfondo = Color.Black;
        private Color coloreTesto = Color.White;
        // -1 = gap to the leader, otherwise the index in setup.setupList of the reference car.
        private short calcGapVS = -1;
        private string RaceCond = "Dry";
        private string modoHisto = "";
        // Moving average: number of laps (at least 2) and first lap (at least 1), as OnAVGChange enforces.
        private int lunghezzaMedie = 2;
        private int startMedie = 1;
        private bool percentXAxis;
        private bool weightCorrectionEnabled;
        private bool hiddenTrendLines;
        private bool EnableLinearRegression;
        private int timerTick;
        private bool AddingPlot;
        private bool removingPlot;

        [System.Windows.Forms.Design.ToolStripItemDesignerAvailability(
         System.Windows.Forms.Design.ToolStripItemDesignerAvailability.ToolStrip |
         System.Windows.Forms.Design.ToolStripItemDesignerAvailability.StatusStrip)]
        public class ToolStripTraceBarItem : ToolStripControlHost
        {
            public ToolStripTraceBarItem()
                : base(new TrackBar())
            { } 
        }


        public class ToolStripNumericUpDownItem : ToolStripControlHost
        {
            public int Value;
            public int Minimum;

            public ToolStripNumericUpDownItem(int Val,int min)
                : base(new NumericUpDown())
            {
                this.Text = Val.ToString();
                this.Minimum = min;
                this.Value = Val;
                this.Minimum = min;
                NumericUpDown upDown = (NumericUpDown)this.Control;
                upDown.Maximum = int.MaxValue;
                upDown.Minimum = min;
                upDown.Value = System.Math.Max(Val, min);
            }
        }
    
}
}
