namespace MiriRio
{
    partial class AccelerationsAnalysis
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccelerationsAnalysis));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.HideCarsList = new System.Windows.Forms.ToolStripDropDownButton();
            this.yAxisScaleButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.Scala20 = new System.Windows.Forms.ToolStripMenuItem();
            this.Scala10 = new System.Windows.Forms.ToolStripMenuItem();
            this.Scala5 = new System.Windows.Forms.ToolStripMenuItem();
            this.Scala2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ScalaAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.sceltaBarriereDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.d8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.d7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.d6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a18FordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a11ArnageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a8MulsanneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a72ChicaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.a61ChicaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.s9IndianapolisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.s83ChicaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sT1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton();
            this.LapsOrToDButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.loadButton = new System.Windows.Forms.ToolStripButton();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.allCarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lMP1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lMP2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gTPROToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gTAMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gT3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Black;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HideCarsList,
            this.yAxisScaleButton,
            this.sceltaBarriereDropDown,
            this.toolStripDropDownButton3,
            this.toolStripDropDownButton5,
            this.LapsOrToDButton,
            this.toolStripDropDownButton4});
            this.statusStrip1.Location = new System.Drawing.Point(0, 371);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(651, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            this.statusStrip1.Click += new System.EventHandler(this.statusStrip1_Click);
            // 
            // HideCarsList
            // 
            this.HideCarsList.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.HideCarsList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HideCarsList.Image = ((System.Drawing.Image)(resources.GetObject("HideCarsList.Image")));
            this.HideCarsList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HideCarsList.Name = "HideCarsList";
            this.HideCarsList.ShowDropDownArrow = false;
            this.HideCarsList.Size = new System.Drawing.Size(20, 20);
            this.HideCarsList.Text = "Hide/Show Cars List";
            this.HideCarsList.Click += new System.EventHandler(this.HideCarsList_Click);
            // 
            // yAxisScaleButton
            // 
            this.yAxisScaleButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Scala20,
            this.Scala10,
            this.Scala5,
            this.Scala2,
            this.ScalaAuto});
            this.yAxisScaleButton.ForeColor = System.Drawing.Color.White;
            this.yAxisScaleButton.Image = ((System.Drawing.Image)(resources.GetObject("yAxisScaleButton.Image")));
            this.yAxisScaleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.yAxisScaleButton.Name = "yAxisScaleButton";
            this.yAxisScaleButton.Size = new System.Drawing.Size(97, 20);
            this.yAxisScaleButton.Text = "Y Axis Scale";
            this.yAxisScaleButton.ToolTipText = "Y Axis Scale";
            this.yAxisScaleButton.Click += new System.EventHandler(this.yAxisScaleButton_Click);
            // 
            // Scala20
            // 
            this.Scala20.Name = "Scala20";
            this.Scala20.Size = new System.Drawing.Size(126, 22);
            this.Scala20.Text = "20%";
            this.Scala20.Click += new System.EventHandler(this.Scala20_Click);
            // 
            // Scala10
            // 
            this.Scala10.Name = "Scala10";
            this.Scala10.Size = new System.Drawing.Size(126, 22);
            this.Scala10.Text = "10%";
            this.Scala10.Click += new System.EventHandler(this.Scala10_Click);
            // 
            // Scala5
            // 
            this.Scala5.Name = "Scala5";
            this.Scala5.Size = new System.Drawing.Size(126, 22);
            this.Scala5.Text = "5%";
            this.Scala5.Click += new System.EventHandler(this.Scala5_Click);
            // 
            // Scala2
            // 
            this.Scala2.Name = "Scala2";
            this.Scala2.Size = new System.Drawing.Size(126, 22);
            this.Scala2.Text = "2%";
            this.Scala2.Click += new System.EventHandler(this.Scala2_Click);
            // 
            // ScalaAuto
            // 
            this.ScalaAuto.Name = "ScalaAuto";
            this.ScalaAuto.Size = new System.Drawing.Size(126, 22);
            this.ScalaAuto.Text = "Autoscale";
            this.ScalaAuto.Click += new System.EventHandler(this.ScalaAuto_Click);
            // 
            // sceltaBarriereDropDown
            // 
            this.sceltaBarriereDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.d8ToolStripMenuItem,
            this.d7ToolStripMenuItem,
            this.d6ToolStripMenuItem,
            this.a18FordToolStripMenuItem,
            this.a11ArnageToolStripMenuItem,
            this.a8MulsanneToolStripMenuItem,
            this.a72ChicaneToolStripMenuItem,
            this.a61ChicaneToolStripMenuItem,
            this.s9IndianapolisToolStripMenuItem,
            this.s83ChicaneToolStripMenuItem,
            this.aToolStripMenuItem,
            this.sT1ToolStripMenuItem});
            this.sceltaBarriereDropDown.ForeColor = System.Drawing.Color.White;
            this.sceltaBarriereDropDown.Image = ((System.Drawing.Image)(resources.GetObject("sceltaBarriereDropDown.Image")));
            this.sceltaBarriereDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sceltaBarriereDropDown.Name = "sceltaBarriereDropDown";
            this.sceltaBarriereDropDown.Size = new System.Drawing.Size(114, 20);
            this.sceltaBarriereDropDown.Text = "S6 (1° chicane)";
            this.sceltaBarriereDropDown.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripDropDownButton2_DropDownItemClicked);
            this.sceltaBarriereDropDown.Click += new System.EventHandler(this.toolStripDropDownButton2_Click);
            // 
            // d8ToolStripMenuItem
            // 
            this.d8ToolStripMenuItem.Name = "d8ToolStripMenuItem";
            this.d8ToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.d8ToolStripMenuItem.Text = "D8 (Mulsanne Travelling Time)";
            // 
            // d7ToolStripMenuItem
            // 
            this.d7ToolStripMenuItem.Name = "d7ToolStripMenuItem";
            this.d7ToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.d7ToolStripMenuItem.Text = "D7 (2° Chicane Travelling Time)";
            // 
            // d6ToolStripMenuItem
            // 
            this.d6ToolStripMenuItem.Name = "d6ToolStripMenuItem";
            this.d6ToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.d6ToolStripMenuItem.Text = "D6 (1° Chicane Travelling Time)";
            this.d6ToolStripMenuItem.Click += new System.EventHandler(this.d6ToolStripMenuItem_Click);
            // 
            // a18FordToolStripMenuItem
            // 
            this.a18FordToolStripMenuItem.CheckOnClick = true;
            this.a18FordToolStripMenuItem.Name = "a18FordToolStripMenuItem";
            this.a18FordToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.a18FordToolStripMenuItem.Text = "A18 (Ford)";
            // 
            // a11ArnageToolStripMenuItem
            // 
            this.a11ArnageToolStripMenuItem.CheckOnClick = true;
            this.a11ArnageToolStripMenuItem.Name = "a11ArnageToolStripMenuItem";
            this.a11ArnageToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.a11ArnageToolStripMenuItem.Text = "A11 (Arnage)";
            // 
            // a8MulsanneToolStripMenuItem
            // 
            this.a8MulsanneToolStripMenuItem.CheckOnClick = true;
            this.a8MulsanneToolStripMenuItem.Name = "a8MulsanneToolStripMenuItem";
            this.a8MulsanneToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.a8MulsanneToolStripMenuItem.Text = "A8 (Mulsanne)";
            // 
            // a72ChicaneToolStripMenuItem
            // 
            this.a72ChicaneToolStripMenuItem.CheckOnClick = true;
            this.a72ChicaneToolStripMenuItem.Name = "a72ChicaneToolStripMenuItem";
            this.a72ChicaneToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.a72ChicaneToolStripMenuItem.Text = "A7 (2° chicane)";
            // 
            // a61ChicaneToolStripMenuItem
            // 
            this.a61ChicaneToolStripMenuItem.CheckOnClick = true;
            this.a61ChicaneToolStripMenuItem.Name = "a61ChicaneToolStripMenuItem";
            this.a61ChicaneToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.a61ChicaneToolStripMenuItem.Text = "A6 (1° chicane)";
            // 
            // s9IndianapolisToolStripMenuItem
            // 
            this.s9IndianapolisToolStripMenuItem.CheckOnClick = true;
            this.s9IndianapolisToolStripMenuItem.Name = "s9IndianapolisToolStripMenuItem";
            this.s9IndianapolisToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.s9IndianapolisToolStripMenuItem.Text = "S9 (Indianapolis)";
            // 
            // s83ChicaneToolStripMenuItem
            // 
            this.s83ChicaneToolStripMenuItem.CheckOnClick = true;
            this.s83ChicaneToolStripMenuItem.Name = "s83ChicaneToolStripMenuItem";
            this.s83ChicaneToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.s83ChicaneToolStripMenuItem.Text = "S8 (Mulsanne)";
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.CheckOnClick = true;
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.aToolStripMenuItem.Text = "S7 (2° chicane)";
            // 
            // sT1ToolStripMenuItem
            // 
            this.sT1ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.sT1ToolStripMenuItem.Checked = true;
            this.sT1ToolStripMenuItem.CheckOnClick = true;
            this.sT1ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sT1ToolStripMenuItem.Name = "sT1ToolStripMenuItem";
            this.sT1ToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.sT1ToolStripMenuItem.Text = "S6 (1° chicane)";
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.Enabled = false;
            this.toolStripDropDownButton3.ForeColor = System.Drawing.Color.White;
            this.toolStripDropDownButton3.Image = global::MiriRio.Properties.Resources.Icons8_Android_Measurement_Units_speed1;
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.ShowDropDownArrow = false;
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(120, 20);
            this.toolStripDropDownButton3.Text = "Acceleration: OFF";
            this.toolStripDropDownButton3.Click += new System.EventHandler(this.toolStripDropDownButton3_Click);
            // 
            // toolStripDropDownButton5
            // 
            this.toolStripDropDownButton5.ForeColor = System.Drawing.Color.White;
            this.toolStripDropDownButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton5.Image")));
            this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
            this.toolStripDropDownButton5.ShowDropDownArrow = false;
            this.toolStripDropDownButton5.Size = new System.Drawing.Size(75, 20);
            this.toolStripDropDownButton5.Text = "Sort Data";
            this.toolStripDropDownButton5.Click += new System.EventHandler(this.toolStripDropDownButton5_Click);
            // 
            // LapsOrToDButton
            // 
            this.LapsOrToDButton.ForeColor = System.Drawing.Color.White;
            this.LapsOrToDButton.Image = ((System.Drawing.Image)(resources.GetObject("LapsOrToDButton.Image")));
            this.LapsOrToDButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LapsOrToDButton.Name = "LapsOrToDButton";
            this.LapsOrToDButton.Size = new System.Drawing.Size(58, 20);
            this.LapsOrToDButton.Text = "ToD";
            this.LapsOrToDButton.Click += new System.EventHandler(this.LapsOrToDButton_Click);
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.ForeColor = System.Drawing.Color.White;
            this.toolStripDropDownButton4.Image = global::MiriRio.Properties.Resources.Visualpharm_Icons8_Metro_Style_Measurement_Units_Length1;
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.ShowDropDownArrow = false;
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(107, 20);
            this.toolStripDropDownButton4.Text = "Loop Distances";
            this.toolStripDropDownButton4.Click += new System.EventHandler(this.toolStripDropDownButton4_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chart1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Size = new System.Drawing.Size(651, 371);
            this.splitContainer1.SplitterDistance = 413;
            this.splitContainer1.TabIndex = 6;
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Black;
            this.chart1.BackSecondaryColor = System.Drawing.Color.Black;
            this.chart1.BorderlineColor = System.Drawing.Color.DarkGray;
            this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.Interval = 20D;
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.Color.Black;
            chartArea1.AxisX.ScrollBar.IsPositionedInside = false;
            chartArea1.AxisX.Title = "Samples";
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.Crossing = double.MinValue;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.ScaleView.Zoomable = false;
            chartArea1.AxisY.ScrollBar.BackColor = System.Drawing.Color.Transparent;
            chartArea1.AxisY.ScrollBar.ButtonColor = System.Drawing.Color.Black;
            chartArea1.AxisY.ScrollBar.IsPositionedInside = false;
            chartArea1.AxisY.Title = "Speed [Km/h]";
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackSecondaryColor = System.Drawing.Color.Transparent;
            chartArea1.BorderColor = System.Drawing.Color.White;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = System.Drawing.Color.Transparent;
            chartArea1.CursorX.SelectionColor = System.Drawing.Color.DarkGray;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Black;
            legend1.BackSecondaryColor = System.Drawing.Color.White;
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
            this.chart1.Size = new System.Drawing.Size(413, 371);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.Click += new System.EventHandler(this.chart1_Click);
            this.chart1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chart1_KeyDown);
            this.chart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chart1_KeyPress);
            this.chart1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chart1_KeyUp);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseUp);
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.Black;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.ForeColor = System.Drawing.Color.White;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new System.Drawing.Point(0, 25);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(234, 346);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Black;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadButton,
            this.removeButton,
            this.toolStripDropDownButton1,
            this.eraseButton,
            this.toolStripButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(234, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.Click += new System.EventHandler(this.toolStrip2_Click);
            // 
            // loadButton
            // 
            this.loadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.loadButton.Image = ((System.Drawing.Image)(resources.GetObject("loadButton.Image")));
            this.loadButton.ImageTransparentColor = System.Drawing.SystemColors.Control;
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(23, 22);
            this.loadButton.Text = "Load";
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
            this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(23, 22);
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allCarsToolStripMenuItem,
            this.lMP1ToolStripMenuItem,
            this.lMP2ToolStripMenuItem,
            this.gTPROToolStripMenuItem,
            this.gTAMToolStripMenuItem,
            this.gT3ToolStripMenuItem});
            this.toolStripDropDownButton1.ForeColor = System.Drawing.Color.White;
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(62, 22);
            this.toolStripDropDownButton1.Text = "Filter";
            // 
            // allCarsToolStripMenuItem
            // 
            this.allCarsToolStripMenuItem.Name = "allCarsToolStripMenuItem";
            this.allCarsToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.allCarsToolStripMenuItem.Text = "All Cars";
            this.allCarsToolStripMenuItem.Click += new System.EventHandler(this.allCarsToolStripMenuItem_Click);
            // 
            // lMP1ToolStripMenuItem
            // 
            this.lMP1ToolStripMenuItem.Name = "lMP1ToolStripMenuItem";
            this.lMP1ToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.lMP1ToolStripMenuItem.Text = "LMP1";
            this.lMP1ToolStripMenuItem.Click += new System.EventHandler(this.lMP1ToolStripMenuItem_Click);
            // 
            // lMP2ToolStripMenuItem
            // 
            this.lMP2ToolStripMenuItem.Name = "lMP2ToolStripMenuItem";
            this.lMP2ToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.lMP2ToolStripMenuItem.Text = "LMP2";
            this.lMP2ToolStripMenuItem.Click += new System.EventHandler(this.lMP2ToolStripMenuItem_Click);
            // 
            // gTPROToolStripMenuItem
            // 
            this.gTPROToolStripMenuItem.Name = "gTPROToolStripMenuItem";
            this.gTPROToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.gTPROToolStripMenuItem.Text = "GT PRO";
            this.gTPROToolStripMenuItem.Click += new System.EventHandler(this.gTPROToolStripMenuItem_Click);
            // 
            // gTAMToolStripMenuItem
            // 
            this.gTAMToolStripMenuItem.Name = "gTAMToolStripMenuItem";
            this.gTAMToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.gTAMToolStripMenuItem.Text = "GT AM";
            this.gTAMToolStripMenuItem.Click += new System.EventHandler(this.gTAMToolStripMenuItem_Click);
            // 
            // gT3ToolStripMenuItem
            // 
            this.gT3ToolStripMenuItem.Name = "gT3ToolStripMenuItem";
            this.gT3ToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.gT3ToolStripMenuItem.Text = "GT3";
            this.gT3ToolStripMenuItem.Click += new System.EventHandler(this.gT3ToolStripMenuItem_Click);
            // 
            // eraseButton
            // 
            this.eraseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.eraseButton.Image = ((System.Drawing.Image)(resources.GetObject("eraseButton.Image")));
            this.eraseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.eraseButton.Name = "eraseButton";
            this.eraseButton.Size = new System.Drawing.Size(23, 22);
            this.eraseButton.Text = "Erase From File";
            this.eraseButton.Visible = false;
            this.eraseButton.Click += new System.EventHandler(this.eraseButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Download ACO Speeds";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AccelerationsAnalysis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(651, 393);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form5";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Form5";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form5_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.Form5_ResizeEnd);
            this.Resize += new System.EventHandler(this.Form5_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripDropDownButton HideCarsList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton loadButton;
        private System.Windows.Forms.ToolStripButton removeButton;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem allCarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lMP1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lMP2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gTPROToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gTAMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gT3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton eraseButton;
        private System.Windows.Forms.ToolStripDropDownButton sceltaBarriereDropDown;
        private System.Windows.Forms.ToolStripMenuItem a18FordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem a11ArnageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem a8MulsanneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem a72ChicaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem a61ChicaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem s9IndianapolisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem s83ChicaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sT1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton5;
        private System.Windows.Forms.ToolStripDropDownButton LapsOrToDButton;
        private System.Windows.Forms.ToolStripDropDownButton yAxisScaleButton;
        private System.Windows.Forms.ToolStripMenuItem Scala2;
        private System.Windows.Forms.ToolStripMenuItem Scala5;
        private System.Windows.Forms.ToolStripMenuItem Scala10;
        private System.Windows.Forms.ToolStripMenuItem Scala20;
        private System.Windows.Forms.ToolStripMenuItem ScalaAuto;
        private System.Windows.Forms.ToolStripMenuItem d6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem d8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem d7ToolStripMenuItem;
    }
}
