/*
 * Shows one live timing table in a DataGridView, and the form's Name picks both its columns'
 * meaning and its fill logic ("BestLaps", "RaceRanking", "RaceStatistics",
 * "ProjectedFinalRanking", "Passings" or "WecQualy"). The main constructor builds the columns, the
 * Hide and Font Size menus and, for Passings only, an Alarm menu. It then reads the class filter
 * and hidden columns from config.ini and fills the grid once from the parent's SetUp and LapList.
 * After that the owner calls Update with fresh data; Update reshapes the split columns to
 * Commons.NumSectors, optionally clears all per-car state, and starts the background worker, whose
 * DoWork marshals PopolaDatagrid back onto the UI thread. MacchineInserite, ClassView and
 * SaveEnabled are shared across these paths and decide whether rows are added or overwritten,
 * which cars show, and whether settings are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace MiriRio
{
	public class RankingTable : System.Windows.Forms.Form
	{
		#region Windows Forms Designer generated code

		/// <summary>
		/// Container that owns contextMenuStrip1, so Dispose below releases that menu together with
		/// the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem allClassesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lMP1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lMP2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gTPROToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gTAMToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gT3ToolStripMenuItem;
		public System.Windows.Forms.DataGridView dataGridView1;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pROTOTYPESToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fontSize;
		private System.Windows.Forms.ToolStripMenuItem IncreaseFontSize;
		private System.Windows.Forms.ToolStripMenuItem DecreaseFontSize;

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// components is null when the lightweight path never created designer components,
				// so it is checked before disposing.
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.allClassesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lMP1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lMP2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gTPROToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gTAMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gT3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pROTOTYPESToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fontSize = new System.Windows.Forms.ToolStripMenuItem();
			this.IncreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
			this.DecreaseFontSize = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.BackColor = System.Drawing.Color.Black;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem1,
				this.hideToolStripMenuItem,
				this.fontSize});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(509, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Click += new System.EventHandler(this.menuStrip1_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.CheckOnClick = true;
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.allClassesToolStripMenuItem,
				this.lMP1ToolStripMenuItem,
				this.lMP2ToolStripMenuItem,
				this.gTPROToolStripMenuItem,
				this.gTAMToolStripMenuItem,
				this.gT3ToolStripMenuItem,
				this.pROTOTYPESToolStripMenuItem});
			this.toolStripMenuItem1.ForeColor = System.Drawing.Color.White;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
			this.toolStripMenuItem1.Text = "View";
			// 
			// allClassesToolStripMenuItem
			// 
			this.allClassesToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.allClassesToolStripMenuItem.CheckOnClick = true;
			this.allClassesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.allClassesToolStripMenuItem.Name = "allClassesToolStripMenuItem";
			this.allClassesToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.allClassesToolStripMenuItem.Text = "All Classes";
			this.allClassesToolStripMenuItem.Click += new System.EventHandler(this.allClassesToolStripMenuItem_Click);
			// 
			// lMP1ToolStripMenuItem
			// 
			this.lMP1ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.lMP1ToolStripMenuItem.CheckOnClick = true;
			this.lMP1ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.lMP1ToolStripMenuItem.Name = "lMP1ToolStripMenuItem";
			this.lMP1ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.lMP1ToolStripMenuItem.Text = "LMP1";
			this.lMP1ToolStripMenuItem.Click += new System.EventHandler(this.lMP1ToolStripMenuItem_Click);
			// 
			// lMP2ToolStripMenuItem
			// 
			this.lMP2ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.lMP2ToolStripMenuItem.CheckOnClick = true;
			this.lMP2ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.lMP2ToolStripMenuItem.Name = "lMP2ToolStripMenuItem";
			this.lMP2ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.lMP2ToolStripMenuItem.Text = "LMP2";
			this.lMP2ToolStripMenuItem.Click += new System.EventHandler(this.lMP2ToolStripMenuItem_Click);
			// 
			// gTPROToolStripMenuItem
			// 
			this.gTPROToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.gTPROToolStripMenuItem.CheckOnClick = true;
			this.gTPROToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.gTPROToolStripMenuItem.Name = "gTPROToolStripMenuItem";
			this.gTPROToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.gTPROToolStripMenuItem.Text = "GT PRO";
			this.gTPROToolStripMenuItem.Click += new System.EventHandler(this.gTPROToolStripMenuItem_Click);
			// 
			// gTAMToolStripMenuItem
			// 
			this.gTAMToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.gTAMToolStripMenuItem.CheckOnClick = true;
			this.gTAMToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.gTAMToolStripMenuItem.Name = "gTAMToolStripMenuItem";
			this.gTAMToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.gTAMToolStripMenuItem.Text = "GT AM";
			this.gTAMToolStripMenuItem.Click += new System.EventHandler(this.gTAMToolStripMenuItem_Click);
			// 
			// gT3ToolStripMenuItem
			// 
			this.gT3ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.gT3ToolStripMenuItem.CheckOnClick = true;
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
			// hideToolStripMenuItem
			// 
			this.hideToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
			this.hideToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.hideToolStripMenuItem.Text = "Hide";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.Black;
			this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.LimeGreen;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridView1.EnableHeadersVisualStyles = false;
			this.dataGridView1.Location = new System.Drawing.Point(0, 24);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView1.RowHeadersVisible = false;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridView1.Size = new System.Drawing.Size(509, 289);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
			this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
			this.dataGridView1.Click += new System.EventHandler(this.dataGridView1_Click);
			this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.copyToClipboardToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.ShowImageMargin = false;
			this.contextMenuStrip1.Size = new System.Drawing.Size(159, 26);
			// 
			// copyToClipboardToolStripMenuItem
			// 
			this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
			this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.copyToClipboardToolStripMenuItem.Text = "Copy To Clipboard...";
			this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
			// 
			// fontSize
			// 
			this.fontSize.BackColor = System.Drawing.Color.Transparent;
			this.fontSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.IncreaseFontSize,
				this.DecreaseFontSize});
			this.fontSize.ForeColor = System.Drawing.Color.White;
			this.fontSize.Name = "fontSize";
			this.fontSize.Size = new System.Drawing.Size(66, 20);
			this.fontSize.Text = "Font Size";
			// 
			// IncreaseFontSize
			// 
			this.IncreaseFontSize.BackColor = System.Drawing.Color.Black;
			this.IncreaseFontSize.ForeColor = System.Drawing.Color.White;
			this.IncreaseFontSize.Name = "IncreaseFontSize";
			this.IncreaseFontSize.Size = new System.Drawing.Size(152, 22);
			this.IncreaseFontSize.Text = "Increase";
			this.IncreaseFontSize.Click += new System.EventHandler(this.IncreaseFontSize_Click);
			// 
			// DecreaseFontSize
			// 
			this.DecreaseFontSize.BackColor = System.Drawing.Color.Black;
			this.DecreaseFontSize.ForeColor = System.Drawing.Color.White;
			this.DecreaseFontSize.Name = "DecreaseFontSize";
			this.DecreaseFontSize.Size = new System.Drawing.Size(152, 22);
			this.DecreaseFontSize.Text = "Decrease";
			this.DecreaseFontSize.Click += new System.EventHandler(this.DecreaseFontSize_Click);
			// 
			// RankingTable
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(509, 313);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.menuStrip1);
			this.DoubleBuffered = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form2";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Form2";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
			this.ResizeBegin += new System.EventHandler(this.Form2_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.Form2_ResizeEnd);
			this.Click += new System.EventHandler(this.Form2_Click);
			this.Move += new System.EventHandler(this.Form2_Move);
			this.Resize += new System.EventHandler(this.Form2_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Theme colours set by UpdateColors. calculateRaceRanking reads them again when it
		/// restyles the Flag and Laptime cells, so they must be set before the first fill that
		/// colours rows.
		/// </summary>
		private Color coloreSfondo;
		private Color coloreTesto;
		private Color coloreSfondoAlternate;
		/// <summary>
		/// Owning window. It supplies setup, giri, trayIcon, qualifyMode, invertedColors and
		/// myCarNum, and it receives PositionWEC and the WEC gaps computed in the WecQualy branch.
		/// </summary>
		private Principale parent;
		/// <summary>
		/// Tab hosting this panel. A "*" is appended to its Text whenever the panel is moved,
		/// resized, closed or newly added, which marks the layout as changed.
		/// </summary>
		private TabPage parentPage;
		private List<string> NomiColonne;
		private SetUp setup;
		private LapList giri;
		/// <summary>
		/// LapList seen on the previous Passings refresh. Only entries from its count up to the new
		/// list's count are appended, so this value must be replaced after each Passings pass.
		/// </summary>
		private LapList oldGiri;
		/// <summary>
		/// Column and direction last used to sort the grid, recorded by dataGridView1_Sorted.
		/// BestLaps re-applies them after every fill so a user sort survives refreshes.
		/// </summary>
		private DataGridViewColumn myOrderedColumn;
		private ListSortDirection myOrderedDirection;

		/// <summary>
		/// Class filter: -1 shows all cars, 0 to 4 show a single ClasseVettura value, and 5 shows
		/// classes 0 and 1 together. The value plus one is the index of the matching item under the
		/// View menu, so "All Classes" is item 0 and "LMP1 + LMP2" is item 6.
		/// </summary>
		public short ClassView = -1;
		/// <summary>
		/// Copied from Update's refresh argument and passed to PopolaDatagrid when the background
		/// worker runs.
		/// </summary>
		private bool refreshStatus = true;
		/// <summary>
		/// True until the constructor finishes, so the Move and ResizeEnd events raised while the
		/// form is being positioned do not mark the tab as changed.
		/// </summary>
		private bool opening = true;
		/// <summary>
		/// AVGLaps and AVGMode are only stored from Update's arguments.
		/// </summary>
		private int AVGLaps = 5;
		/// <summary>
		/// Gate for SaveSettings. It is held false during construction, during LoadSettings' replay
		/// of hide clicks, and after Update, so only deliberate saves reach config.ini.
		/// </summary>
		private bool SaveEnabled = false;
		private int AVGMode = 0;
		/// <summary>
		/// Alarm window in seconds. A class 0 passing within this many seconds after the watched
		/// car's last passing raises the tray balloon.
		/// </summary>
		private int alarmThreshold = 10;
		private short myCar = 1;
		/// <summary>
		/// Comma-separated names of hidden columns with a trailing comma, for example "Gap,Speed,".
		/// HideColumn rebuilds it and it is saved as the Hide key.
		/// </summary>
		private string hiddenColumns = "";
		private ToolStripDropDownButton alarm;
		private ToolStripMenuItem enableAlarm;
		private ToolStripMenuItem alarmCar;
		private ToolStripMenuItem alarmSettings;
		private ToolStripTextBox alarmThres;
		private ToolStripTextBox alarmCarText;
		private bool alarmEnabled = false;

		private NotifyIcon trayIcon;
		
		/// <summary>
		/// One flag per setup index, as returned by FindIndexByNumber. A set flag means the car
		/// already has a row, so a non-refresh fill overwrites that row instead of adding a new
		/// one.
		/// </summary>
		private bool[] MacchineInserite = new bool[Commons.MAXNUMVETT];
		/// <summary>
		/// Overall best time per sector in milliseconds, with room for 10 sectors. Slots at or
		/// beyond Commons.NumSectors hold Commons.MSPERDAY so that any real time is smaller, and
		/// UpdateSect lowers a slot when a faster time arrives.
		/// </summary>
		private int[] bestSectorsTemp = new int[10];
		
		/// <summary>
		/// Font sizes cycled by the Font Size menu. indiceFontSize 2 selects 10 points at start,
		/// and both handlers wrap around at the ends.
		/// </summary>
		private float[] arrayFontSize = new float[5] { 8f, 9f, 10f, 11f, 12f };
		private int indiceFontSize = 2;

		
		/// <summary>
		/// Lightweight constructor. It only adds one column per name and sets TopLevel false, so
		/// the form can be placed inside another control; it sets up no data, menus or settings.
		/// </summary>
		public RankingTable(string Title, List<string> Colonne)
		{
			
			InitializeComponent();

			this.Text = Title;
			foreach (string nomeColonna in Colonne) {
				this.dataGridView1.Columns.Add(nomeColonna,nomeColonna);
			}
			TopLevel = false;
		}

		/// <summary>
		/// Main constructor. coords must hold width, height, top and left as integer strings, and
		/// Colonne must have at least four names because column 3 becomes the default sort column.
		/// openLyt true means the panel is restored from a saved layout, so the tab is not marked
		/// as changed.
		/// </summary>
		public RankingTable(string Title, string nome, List<string> Colonne, string[] coords, TabPage parentTabPage, bool openLyt, Principale p)
		{
			// saveDelegate lets the owner trigger SalvaPannello on every panel through one
			// delegate call.
			this.saveDelegate = new DelegateSaveAll(this.SalvaPannello);
            SaveEnabled=false;
			
			InitializeComponent();
			
			this.menuStrip1.Renderer = new PressedRenderer();

            this.Text = Title;
			this.Name = nome;
			this.trayIcon=p.trayIcon;
			TopLevel = false;

			// Convert.ToInt32 throws FormatException on a non-numeric coordinate, and that aborts
			// construction.
			this.Width = Convert.ToInt32(coords[0]);
			this.Height = Convert.ToInt32(coords[1]);
			this.Top = Convert.ToInt32(coords[2]);
			this.Left = Convert.ToInt32(coords[3]);
			
			// Clipboard copies include header text, so "Copy To Clipboard..." pastes a table with
			// column titles.
			this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			this.dataGridView1.AllowUserToOrderColumns = false;

			this.parentPage = parentTabPage;
			this.parent = p;
			this.setup = parent.setup;
			this.giri = parent.giri;
			// oldGiri starts as the same list as giri, so Passings appends only entries added
			// after the LapList handed in by a later Update.
			this.oldGiri = parent.giri;
			
			
			
			
			fontSize.BackColor = Color.Transparent;
			fontSize.ForeColor = Color.White;
			// Starts the grid default font at arrayFontSize[2], 10 points, keeping the designer's
			// style.
			this.dataGridView1.DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);

			for (int i = 0; i < 10; i++) {
				bestSectorsTemp[i] = Commons.MSPERDAY;
			}

			this.NomiColonne = Colonne;
			ToolStripMenuItem hideItem;
			
			// One checkable Hide item per column. Its Name equals the column name, which is how
			// HideColumn and LoadSettings find the matching column.
			foreach(string nomeColonna in Colonne){
				hideItem = new ToolStripMenuItem();
				hideItem.Text = nomeColonna;
				hideItem.Name = nomeColonna;
				hideItem.CheckOnClick = true;
				hideItem.BackColor = Color.Black;
				hideItem.ForeColor = Color.White;
				hideItem.Click += new System.EventHandler(HideColumn);
				hideToolStripMenuItem.DropDownItems.Add(hideItem);
			}
            

			// Cancelling the close on ItemClicked keeps these drop-downs open, so several columns
			// can be toggled or the font stepped several times in one visit.
			hideToolStripMenuItem.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
			fontSize.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);

			// Only the Passings panel gets the Alarm menu. Its text boxes start at car "1" and
			// "10" seconds, matching the myCar and alarmThreshold defaults.
			if (this.Name.Equals("Passings")) {
				alarm = new ToolStripDropDownButton("Alarm");
				alarm.BackColor = Color.Black;
				alarm.ForeColor = Color.White;
				enableAlarm = new ToolStripMenuItem();
				enableAlarm.Name = "EnableAlarm";
				enableAlarm.Text = "Enable Alarm";
				enableAlarm.BackColor = Color.Black;
				enableAlarm.ForeColor = Color.White;
				enableAlarm.CheckOnClick = true;
				alarmCar = new ToolStripMenuItem("Alarm Car #");
				alarmCar.BackColor = Color.Black;
				alarmCar.ForeColor = Color.White;
				alarmCar.Name = "AlarmCar";
				alarmCarText = new ToolStripTextBox();
				alarmCarText.Name = "AlarmCar";
				alarmCarText.Text = "1";
				alarmSettings = new ToolStripMenuItem("Alarm Threshold (s)");
				alarmSettings.BackColor = Color.Black;
				alarmSettings.ForeColor = Color.White;
				alarmSettings.Name = "AlarmSettings";
				alarmThres = new ToolStripTextBox();
				alarmThres.Name = "AlarmThreshold";
				alarmThres.BackColor = Color.Black;
				alarmThres.ForeColor = Color.White;
				alarmThres.Text = "10";
				
				enableAlarm.Click += new EventHandler(this.OnEnableAlarm);
				alarmCarText.KeyDown += new KeyEventHandler(this.OnAlarmKeyDown);
				alarmThres.KeyDown += new KeyEventHandler(this.OnAlarmKeyDown);
				
				alarm.DropDownItems.Add(enableAlarm);
				alarm.DropDownItems.Add(alarmCar);
				alarm.DropDownItems.Add(alarmSettings);
				
				alarmCar.DropDownItems.Add(alarmCarText);
				alarmSettings.DropDownItems.Add(alarmThres);
				
				menuStrip1.Items.Add(alarm);
			}




			for (int a = 0; a < Commons.MAXNUMVETT; a++) {
				MacchineInserite[a] = false;
			}
			int ct = 0;
			// Sort modes are set by position, so ct must track the column just added. Every panel
			// except BestLaps uses Programmatic sorting, so header clicks do not reorder its rows;
			// BestLaps keeps automatic sorting, which raises Sorted.
			foreach(string nomeColonna in Colonne){
				this.dataGridView1.Columns.Add(nomeColonna,nomeColonna);
				if (!Name.Contains("BestLaps")) {
					this.dataGridView1.Columns[ct].SortMode = DataGridViewColumnSortMode.Programmatic;
				}
				ct++;
			}
			
			// Default sort column for BestLaps is column 3, the formatted best lap time in that
			// layout.
			this.myOrderedColumn = this.dataGridView1.Columns[3];
			
			// WecQualy shows row headers; PopolaDatagrid writes the 1-based position into them
			// after sorting.
			if (Name.Contains("WecQualy")) {
				dataGridView1.RowHeadersVisible=true;
				dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			}
			
			// Requires a "Wet Avg" column in the RaceStatistics layout; it is hidden unless
			// Commons.WasWet is set.
			if (this.Name.Contains("RaceStatistics") && !Commons.WasWet) {
				this.dataGridView1.Columns["Wet Avg"].Visible = false;
			}
			
			// Settings are loaded before the first fill, so the stored ClassView already filters
			// the initial rows.
			LoadSettings();

			if (setup != null && giri != null) {
				
				// BestLap with car number 0 over the whole lap list gives the overall best
				// sectors, and these seed bestSectorsTemp for the first NumSectors slots.
				BestLap bestLapTemp = new BestLap(0, giri.ListaGiri);
				for (int t = 0; t < 10; t++) {
					if (t < Commons.NumSectors) {
						bestSectorsTemp[t] = bestLapTemp.BestSectors[t];
					} else {
						bestSectorsTemp[t] = Commons.MSPERDAY;
					}
				}

				// An InvalidOperationException during the first fill is swallowed, which leaves
				// the grid with whatever rows were added before it.
				try {
					PopolaDatagrid(setup, giri, true);
				} catch (InvalidOperationException) {
					
				}
				
			}
			string titleTab = parentPage.Text;
			if (!parentPage.Text.Contains("*") && !openLyt)
				parentPage.Text = titleTab + "*";
			// Saving and move/resize tracking become active only once construction is complete.
			SaveEnabled=true;
			this.opening = false;
			
			this.UpdateColors(parent.invertedColors);
		}
		

		/// <summary>
		/// Keeps a menu open when one of its items is clicked; other close reasons, such as
		/// clicking elsewhere, still close it.
		/// </summary>
		protected void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			if (e.CloseReason==ToolStripDropDownCloseReason.ItemClicked) {
				e.Cancel=true;
			}
		}
		
		/// <summary>
		/// The toggle happens before parsing, so a bad number still flips alarmEnabled. The
		/// threshold is parsed before the car, so a bad threshold leaves myCar unchanged; overflow
		/// and format errors are both caught and shown.
		/// </summary>
		public void OnEnableAlarm(object sender, EventArgs e)
		{
			this.alarmEnabled = !alarmEnabled;
			try {
				this.alarmThreshold = Convert.ToInt32(alarmThres.Text);
				this.myCar = Convert.ToInt16(alarmCarText.Text);
			} catch (System.Exception ex) {
				Console.WriteLine(ex.Message);
				MessageBox.Show("Only numeric values allowed in alarm settings!","Warning",MessageBoxButtons.OK);
			}
		}
		
		/// <summary>
		/// Enter commits only the text box that raised the event. Other keys do nothing, so typed
		/// values take effect only on Enter or on toggling Enable Alarm.
		/// </summary>
		public void OnAlarmKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				try {
					if (sender == alarmThres) {
						this.alarmThreshold = Convert.ToInt32(alarmThres.Text);
					}
					else if (sender == alarmCarText) {
						this.myCar = Convert.ToInt16(alarmCarText.Text);
					}
				} catch (System.Exception ex) {
					Console.WriteLine(ex.Message);
					MessageBox.Show("Only numeric values allowed in alarm settings!","Warning",MessageBoxButtons.OK);
				}
			}
		}
		
		/// <summary>
		/// Wraps the class-filtered race ranking for ClassView in a BindingList.
		/// </summary>
		private BindingList<Lap> CreateData()
		{
			BindingList<Lap> classificaOut = new BindingList<Lap>(giri.ClassificaGara(setup,this.ClassView,false));
			return classificaOut;
		}

		/// <summary>
		/// Fills or updates the grid for the panel named by this.Name. refresh true means rows were
		/// just cleared and every car must be added; refresh false lets cars already in
		/// MacchineInserite be overwritten in place.
		/// </summary>
		private void PopolaDatagrid(SetUp set, LapList l, bool refresh) {
			int rowIndex = 0;
			if (this.Name.Equals("BestLaps")) {
				foreach (SetupElement el in set.setupList) {
					if (el.Numero>0 && l.ListaGiriMacchina(el.Numero).Count>0) {
						// Class test: the first clause passes for the car's own class, for -1 and
						// for 5, and the second clause narrows 5 to classes 0 and 1. For example,
						// ClassView 5 with a class 2 car passes the first clause but fails the
						// second, so the car is skipped.
						if((el.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) && (this.ClassView!=5 || el.ClasseVettura==0 || el.ClasseVettura==1)){
							try {
								int indiceTemp = set.FindIndexByNumber(el.Numero);
								BestLap bl = new BestLap(el.Numero, l.ListaGiriMacchina(el.Numero));
								string carNumber= string.Format("{0:D2}",bl.CarNumber);
								// Row layout: car, driver, best-lap number and best time, then
								// three cells per sector (driver, lap, time), then three for VFL.
								// With NumSectors 3 the array has 16 cells, the loop fills 4 to
								// 12, and j ends at 13 for the VFL cells 13 to 15.
								string[] nr = new string[7+3*Commons.NumSectors];
								nr[0] = carNumber;
								nr[1] = bl.DriverNameLap;
								nr[2] = bl.BestLaptimeLap.ToString();
								nr[3] = Commons.ToTimeStringComm(bl.BestLaptime,"mm:ss.000");
								int s=0;
								int j=4;
								for (; j<4+3*Commons.NumSectors;j+=3) {
									nr[j]= bl.BestSectorsDriver.ElementAt(s);
									nr[j+1]= bl.BestSectorsLap.ElementAt(s).ToString();
									nr[j+2]= Commons.ToTimeStringComm(bl.BestSectors.ElementAt(s),"[mm]:ss.000");
									s++;
								}
								nr[j]=bl.DriverNameVFL;
								nr[j+1]=bl.BestVFLLap.ToString();
								nr[j+2]=bl.BestVFL.ToString();
								// rowIndex counts cars that pass the filter, in setupList order,
								// and names the row overwritten when the car is already present.
								if(refresh || !this.MacchineInserite[indiceTemp]){
									dataGridView1.Rows.Add(nr);	
									this.MacchineInserite[indiceTemp] = true;
								}
								else{
									dataGridView1.Rows[rowIndex].SetValues(nr);
								}
							} catch (InvalidOperationException) {
							}
							// rowIndex advances even when building the row threw, so it stays
							// aligned with the filtered car order.
							rowIndex++;
						}
					}
				}
				// A column removed from the grid has Index -1, so the re-sort is skipped once the
				// remembered split column has been dropped by Update.
				if (myOrderedColumn!=null && myOrderedColumn.Index>=0)
					dataGridView1.Sort(myOrderedColumn,myOrderedDirection);
			}
			else if (this.Name.Equals("RaceRanking")) {
				// A refresh discards the previous ranking. The grid has just been cleared, so
				// every car is found missing and calculateRaceRanking takes the add path without
				// reading the null list.
				if (refresh) {
					this.oldRaceRanking = null;
				}
				calculateRaceRanking(set, l, ClassView, refresh);
			} else if (this.Name.Equals("RaceStatistics")) {
				calculateRaceRanking(set, l, ClassView, refresh);
			} else if (this.Name.Equals("ProjectedFinalRanking")) {
				calculateRaceRanking(set, l, ClassView, refresh);
			} else if (this.Name.Equals("Passings")) {
				// Appends one row per lap entry added since the previous pass. Rows are only
				// filled when the car is in the setup, and the Car # cell is coloured by class: 0
				// red, 1 blue, 2 green, 3 orange, any other yellow with black text.
				if (this.oldGiri!=null && this.oldGiri.ListaGiri.Count != l.ListaGiri.Count) {
					for (int j = this.oldGiri.ListaGiri.Count; j < l.ListaGiri.Count; j++) {

						int Ngiri = dataGridView1.Rows.Count;
						dataGridView1.Rows.Add();
						Ngiri = dataGridView1.Rows.Count;

                        dataGridView1.Rows[Ngiri-1].Cells["Car #"].Value = l.ListaGiri.ElementAt(j).CarNumber.ToString();

						SetupElement eTemp = set.FindByNumberList(l.ListaGiri.ElementAt(j).CarNumber);
						if (eTemp!=null) {
							Color b;
							Color f;
							if (eTemp.ClasseVettura==0) {
								b = Color.Red;
								f = Color.White;
							}else if(eTemp.ClasseVettura==1){
								b = Color.Blue;
								f = Color.White;
							}else if(eTemp.ClasseVettura==2){
								b = Color.Green;
								f = Color.White;
							}else if(eTemp.ClasseVettura==3){
								b = Color.Orange;
								f = Color.White;
							}
							else
							{
								b = Color.Yellow;
								f = Color.Black;
							}
							dataGridView1.Rows[Ngiri-1].Cells["Car #"].Style.BackColor = b;
							dataGridView1.Rows[Ngiri-1].Cells["Car #"].Style.ForeColor = f;
							dataGridView1.Rows[Ngiri-1].Cells["ToD"].Value = Commons.ToTimeStringComm(l.ListaGiri.ElementAt(j).ToDFL, "hh:mm:ss");
							// Gap is the ToDFL difference to the previous entry in the whole lap
							// list, whatever car that was; the very first entry shows "--:--".
							if (j > 0) {
								dataGridView1.Rows[Ngiri-1].Cells["Gap"].Value = Commons.ToTimeStringComm(l.ListaGiri.ElementAt(j).ToDFL - l.ListaGiri.ElementAt(j-1).ToDFL, "mm:ss.000");
							} else {
								dataGridView1.Rows[Ngiri-1].Cells["Gap"].Value = "--:--";
							}							
							// For a class 0 passing, scans upward for the watched car's most
							// recent row. If that car passed at 10:00:00 and this car at 10:00:07
							// with a 10 s threshold, 7000 < 10000 raises the balloon; at 10:00:12
							// nothing fires. Either branch ends the scan by setting i to 0, and
							// row 0 is never examined.
							if(eTemp.ClasseVettura==0 && this.alarmEnabled){
								for (int i = Ngiri-1; i > 0; i--) {
									short car = Convert.ToInt16(dataGridView1.Rows[i].Cells["Car #"].Value);
									if (car==this.myCar) {
										string time = dataGridView1.Rows[i].Cells["ToD"].Value.ToString();
										int counter = (int)TimeSpan.Parse(time).TotalMilliseconds;
										int todTemp = l.ListaGiri.ElementAt(j).ToDFL;
										if(todTemp-counter>=this.alarmThreshold*1000)
											i=0;
										else{
											NotifyAlarm((dataGridView1.Rows[Ngiri-1].Cells["ToD"].Value + ": " + eTemp.Numero + " - " + eTemp.Nome));
											i=0;
										}
									}
								}
							}
							// Shows laps since the last pit over the total lap number; for example
							// lap 42 with the last pit on lap 30 gives "12/42".
							dataGridView1.Rows[Ngiri-1].Cells["Stint Lap/Lap"].Value = (l.ListaGiri.ElementAt(j).LapNumber-l.LastPitLap(l.ListaGiri.ElementAt(j).CarNumber)).ToString() + "/" + l.ListaGiri.ElementAt(j).LapNumber.ToString();
							// Flag bit 0 set paints the whole new row red with white text.
							if ((l.ListaGiri.ElementAt(j).Flag&1) == 1) {
								for (int i = 0; i < dataGridView1.ColumnCount; i++) {
									dataGridView1.Rows[Ngiri-1].Cells[i].Style.BackColor = Color.Red;
									dataGridView1.Rows[Ngiri-1].Cells[i].Style.ForeColor = Color.White;
								}
							}
							dataGridView1.FirstDisplayedScrollingRowIndex = Ngiri-1;
							
							// The Passings log keeps at most Commons.MAXNUMVETT rows by dropping
							// the oldest one after each append.
							if (dataGridView1.Rows.Count > Commons.MAXNUMVETT) {
								this.dataGridView1.Rows.RemoveAt(0);
							}
							
						}
					}
				}
				this.oldGiri = l;
			} else if (this.Name.Equals("WecQualy")) {
				// WecQualy rebuilds the whole grid on each call: rows are inserted at the top,
				// then RowComparer orders them and positions are written into the row headers.
				int i=1;
				dataGridView1.Rows.Clear();
				foreach (SetupElement el in set.setupList) {
					int lengthAvg = 0;
					int index = 1;
					int[] list = new int[2];
					list[0]=0;
					list[1]=0;
					if((el.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) || (this.ClassView==5 && (el.ClasseVettura==0 || el.ClasseVettura==1))){
						if (el.Numero>0 && ((this.ClassView==5 && (el.ClasseVettura==0 || el.ClasseVettura==1)) || this.ClassView!=5)) {
							List<Lap> gcar = l.ListaGiriMacchina(el);
							List<Tuple<short,string>> drivers = l.ListaPiloti(el.Numero);
							if (gcar.Count>0) {
								dataGridView1.Rows.Insert(0,1);
								dataGridView1.Rows[0].Cells["Car #"].Value=el.Numero.ToString();
								dataGridView1.Rows[0].Cells["Name"].Value=el.Nome;
								dataGridView1.Rows[0].Cells["Lap"].Value=gcar.Count;
								dataGridView1.Rows[0].Cells["Driver 1 Lap"].Value="0";
								dataGridView1.Rows[0].Cells["Driver 2 Lap"].Value="0";
								dataGridView1.Rows[0].Cells["Driver 1"].Value="-";
								dataGridView1.Rows[0].Cells["Driver 2"].Value="-";
								
								// Only the first two drivers are shown; the loop breaks once index
								// reaches 3.
								foreach(Tuple<short,string> dr in drivers){
									List<Lap> tempList = new List<Lap>();
									lengthAvg = 0;
									List<Lap> dlist = l.ListaGiriPilota(gcar,el.Numero,dr.Item2);
									foreach (Lap lap in dlist) {
										// A lap counts only if it is not the driver's first lap
										// and neither it nor the previous lap in dlist has Flag
										// bit 0 set. With flags 0,0,1,0,0, laps 2 and 5 count: the
										// first is skipped, the third has its own flag, and the
										// fourth follows a flagged lap.
										if (lengthAvg > 0 && (lap.Flag & 1) != 1 && (dlist.ElementAt(lengthAvg-1).Flag & 1) != 1) {
											tempList.Add(lap);
										}
										lengthAvg++;
									}
									String col = "Driver " + index;
										dataGridView1.Rows[0].Cells[col].Value = dr.Item2;
									col = "Driver " + index + " Lap";
									if (tempList!=null && tempList.Count>0) {
										dataGridView1.Rows[0].Cells[col].Value = tempList.Count.ToString();
									}else{
										dataGridView1.Rows[0].Cells[col].Value = "0";
									}
									
									Lap.sortFastestTime fastestlaps = new Lap.sortFastestTime();
									tempList.Sort(fastestlaps);
									int avg = 0;
									int best = 0;
									// Best is the fastest counted lap, and Avg is the floored mean
									// of the two fastest, the single lap when only one counts, or
									// 0 when none do. For example, 100500 and 100800 ms give an
									// average of 100650.
									if (tempList.Count > 0) {
									best = tempList.ElementAt(0).LapTime; 
										if (tempList.Count == 1) {
											avg = tempList.ElementAt(0).LapTime;
										} else {
											avg = (int)Math.Floor(((float)tempList.ElementAt(0).LapTime + (float)tempList.ElementAt(1).LapTime) / 2);
										}								
									} 
									list[index-1] = avg;
									col = "Driver " + index + " Avg";
									dataGridView1.Rows[0].Cells[col].Value = Commons.ToTimeStringComm(avg, "mm:ss.000");
									col = "Driver " + index + " Best";
									dataGridView1.Rows[0].Cells[col].Value = Commons.ToTimeStringComm(best, "mm:ss.000");
									index++;
									if (index==3)
										break;
								}
								
								// Car Avg averages the two driver averages when both are non-zero,
								// uses the non-zero one when only one is, and is 0 when neither
								// driver has a counted lap.
								int carAvg = 0;
								if (list[0]==0) {
									if (list[1]==0) {
										carAvg = 0;
									} else {
										carAvg = list[1];
									}
								} else {
									if (list[1]==0) {
										carAvg = list[0];
									} else {
										carAvg = (int)Math.Floor((double)(list[1]+list[0])/2);
									}
								}
								dataGridView1.Rows[0].Cells["Car Avg"].Value = Commons.ToTimeStringComm(carAvg, "mm:ss.000");
							}
						}
					}
				}
				RowComparer comparer = new RowComparer();
				dataGridView1.Sort(comparer);
				
				// Row headers get positions 1 to n on alternating backgrounds. Cell values such as
				// "01:40.650" are prefixed with "00:" so TimeSpan.Parse reads them as minutes,
				// giving 100650 ms.
				i=0;
				for (; i < dataGridView1.Rows.Count; i++) {
					dataGridView1.Rows[i].HeaderCell.Value = (i+1).ToString();
					if (i%2==0)
						dataGridView1.Rows[i].HeaderCell.Style.BackColor = Color.Black;
					else
						dataGridView1.Rows[i].HeaderCell.Style.BackColor = Color.FromArgb(40, 40, 40);
					// For the parent's own car, stores the position and the gaps as own Car Avg
					// minus the next row's, and the previous row's minus own, in milliseconds. For
					// example, 100650 followed by 101000 gives a FollowingGapWEC of -350.
					if (Convert.ToInt16(dataGridView1.Rows[i].Cells["Car #"].Value) == parent.myCarNum) {
						parent.PositionWEC = i+1;
						if (i==0) {
							parent.PrecedingGapWEC = 0;
							if (i+1<dataGridView1.Rows.Count) {
								parent.FollowingGapWEC = (int)TimeSpan.Parse("00:"+dataGridView1.Rows[i].Cells["Car Avg"].Value.ToString()).TotalMilliseconds - (int)TimeSpan.Parse("00:"+dataGridView1.Rows[i+1].Cells["Car Avg"].Value.ToString()).TotalMilliseconds;
							} else {
								parent.FollowingGapWEC = 0;
							}
						} else if(i==dataGridView1.Rows.Count-1){
							if (i-1>0) {
								parent.PrecedingGapWEC = (int)TimeSpan.Parse("00:"+dataGridView1.Rows[i-1].Cells["Car Avg"].Value.ToString()).TotalMilliseconds - (int)TimeSpan.Parse("00:"+dataGridView1.Rows[i].Cells["Car Avg"].Value.ToString()).TotalMilliseconds;
							} else {
								parent.PrecedingGapWEC = 0;
							}
							parent.FollowingGapWEC = 0;
						} else {
							parent.FollowingGapWEC = (int)TimeSpan.Parse("00:" + dataGridView1.Rows[i].Cells["Car Avg"].Value.ToString()).TotalMilliseconds - (int)TimeSpan.Parse("00:"+dataGridView1.Rows[i+1].Cells["Car Avg"].Value.ToString()).TotalMilliseconds;
							parent.PrecedingGapWEC = (int)TimeSpan.Parse("00:" + dataGridView1.Rows[i-1].Cells["Car Avg"].Value.ToString()).TotalMilliseconds - (int)TimeSpan.Parse("00:"+dataGridView1.Rows[i].Cells["Car Avg"].Value.ToString()).TotalMilliseconds;
						}
					}
				}
			}
			

		}

		/// <summary>
		/// Clicking the panel raises and activates it within its host.
		/// </summary>
		void Form2_Click(object sender, EventArgs e)
        {
          	this.BringToFront();
			this.Activate();
			this.ActivateMdiChild(this);
		}

		void dataGridView1_Click(object sender, EventArgs e)
		{
			this.BringToFront();
			this.Activate();
		}

		void menuStrip1_Click(object sender, EventArgs e)
		{
			this.BringToFront();
			this.Activate();
		}

		/// <summary>
		/// Closing the panel marks the tab as changed, because the layout loses this panel.
		/// </summary>
		void Form2_FormClosing(object sender, FormClosingEventArgs e)
		{
			string titoloNew = parentPage.Text;
			if (!parentPage.Text.Contains("*"))
				parentPage.Text = titoloNew + "*";
		}

		void Form2_ResizeBegin(object sender, EventArgs e)
		{

		}

		void Form2_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reshapes the split columns, stores the new data and starts a background fill. Split
		/// columns are counted by name, and sectors 4 and 5 carry a suffix in their column names,
		/// so removals and inserts build those names the same way.
		/// </summary>
		internal void Update(LapList g, SetUp s, string p, bool refresh, int lapsAvg, int modeAvg)
		{
			SaveEnabled=false;
			setup = s;
			giri = g;
			int ct = 0;
			// "Best" also matches "BestLaps". That layout removes or adds three columns per
			// sector, while RaceRanking changes only the split time column.
			if (this.Name.Contains("RaceRanking") || this.Name.Contains("Best")) {
				foreach (DataGridViewColumn nomeColonna in dataGridView1.Columns) {
					if (nomeColonna.Name.Contains("Split")) {
						ct++;
					}
				}
				if (ct>Commons.NumSectors) {
					// Removes from the highest sector downward until the count matches NumSectors.
					// For example, going from 5 split columns to 3 removes sectors 5 and 4.
					for (int i = ct; i > Commons.NumSectors; i--) {
						if(this.Name.Contains("Best")){
							if (i==4) {
								dataGridView1.Columns.Remove("Split" + i + " (Porsche)");
							}
							else if(i==5){
								dataGridView1.Columns.Remove("Split" + i + " (Ford)");
							}
							else{
								dataGridView1.Columns.Remove("Split" + i);
							}
							dataGridView1.Columns.Remove("Name S" + i);
							dataGridView1.Columns.Remove("Lap-Best S" + i);
							
						}
						else if (this.Name.Contains("RaceRanking")) {
							if (i==4) {
								dataGridView1.Columns.Remove("Split" + i + " (Porsche)");
							}
							else if(i==5){
								dataGridView1.Columns.Remove("Split" + i + " (Ford)");
							}
							else{
								dataGridView1.Columns.Remove("Split" + i);
							}
						}
						
							
					}
				} else if (ct<Commons.NumSectors) {
					// Rows are cleared before columns are inserted, so no existing row is left
					// with cells for columns it never had.
					dataGridView1.Rows.Clear();
					for (int i = ct; i < Commons.NumSectors; i++) {
						if(this.Name.Contains("Best")){
							DataGridViewTextBoxColumn textCol;
							textCol = new DataGridViewTextBoxColumn();
							textCol.Name = "Name S" + (i+1);
							// BestLaps inserts driver, lap and time for sector i+1 at 3*i+4 to
							// 3*i+6, matching the nr layout in PopolaDatagrid; adding sector 2
							// (i=1) uses indices 7, 8 and 9.
							dataGridView1.Columns.Insert(3*i+4,textCol);
							textCol = new DataGridViewTextBoxColumn();
							textCol.Name = "Lap-Best S" + (i+1);
							dataGridView1.Columns.Insert(3*i+5,textCol);
							textCol = new DataGridViewTextBoxColumn();
							if (i==3) {
								textCol.Name = "Split" + (i+1) + " (Porsche)";
							}
							else if(i==4){
								textCol.Name = "Split" + (i+1) + " (Ford)";
							}
							else{
								textCol.Name = "Split" + (i+1);
							}
							dataGridView1.Columns.Insert(3*i+6,textCol);
						}
						else{
							DataGridViewTextBoxColumn textCol;
							textCol = new DataGridViewTextBoxColumn();
							if (i==3) {
								textCol.Name = "Split" + (i+1) + " (Porsche)";
							}
							else if(i==4){
								textCol.Name = "Split" + (i+1) + " (Ford)";
							}
							else{
								textCol.Name = "Split" + (i+1);
							}
							// RaceRanking inserts the split for sector i+1 at i+8, after the eight
							// fixed cells, matching obj[8+k] in calculateRaceRanking.
							dataGridView1.Columns.Insert(i+8,textCol);
						}
						
						
					}
				}
			}
			
			// A refresh clears the rows, reseeds the overall best sectors from all laps and
			// forgets every inserted car, so the next fill adds all rows again.
			if (refresh) {
				dataGridView1.Rows.Clear();
				for (int i = 0; i < 10; i++) {
					if (i < Commons.NumSectors) {
						BestLap bestLapTemp = new BestLap(0, giri.ListaGiri);
						bestSectorsTemp[i] = bestLapTemp.BestSectors[i];
					} else {
						bestSectorsTemp[i] = Commons.MSPERDAY;
					}
				}
				
				for (int a = 0; a < Commons.MAXNUMVETT; a++) {
					this.MacchineInserite[a] = false;
				}
			}
			this.refreshStatus = refresh;

			this.AVGLaps = lapsAvg;
			this.AVGMode = modeAvg;
			
			// The worker runs one fill at a time. A call that arrives while it is busy starts
			// nothing, but its setup, giri and refreshStatus are already stored in the fields.
			if(!backgroundWorker1.IsBusy)
			{
				backgroundWorker1.RunWorkerAsync();
			}
			// SaveEnabled stays false after an update, so only SalvaPannello writes settings from
			// then on.
			this.SaveEnabled=false;
		}

		/// <summary>
		/// Unchecks every View item and checks only the one whose Name matches. Every item in that
		/// menu is a ToolStripMenuItem, which the cast in the loop needs.
		/// </summary>
		private void DeselectMenuItems(string nomeItem)
		{
			ToolStripItemCollection items = toolStripMenuItem1.DropDownItems;
			foreach (ToolStripMenuItem somemenuitem in items) {
				somemenuitem.Checked = false;
				if (somemenuitem.Name.Equals(nomeItem)) {
					somemenuitem.Checked = true;
				}
			}
		}

		/// <summary>
		/// Each class item sets ClassView, rebuilds the grid through SetClass and then tells the
		/// owner through its updateMode delegate, passing the tab, the panel name and the clicked
		/// item.
		/// </summary>
		void allClassesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = -1;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		void lMP1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = 0;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		void lMP2ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = 1;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		void gTPROToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = 2;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		void gTAMToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = 3;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		void gT3ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = 4;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		void pROTOTYPESToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeselectMenuItems(((ToolStripMenuItem)sender).Name);
			this.ClassView = 5;
			SetClass(this.ClassView);
			parent.Invoke(parent.updateMode, this.parentPage, this.Name, (ToolStripMenuItem)sender);
		}

		/// <summary>
		/// Shows the class label in the View menu, clears all rows and the previous ranking, then
		/// refills with refresh true so every car passing the new filter is added. Any failure is
		/// only written to the console.
		/// </summary>
		public void SetClass(short Class)
		{
			this.ClassView = Class;
			if (Class==-1) {
				toolStripMenuItem1.Text="All Classes";
			}
			else if(Class==0){
				toolStripMenuItem1.Text="LMP1";
			}
			else if(Class==1){
				toolStripMenuItem1.Text="LMP2";
			}
			else if(Class==2){
				toolStripMenuItem1.Text="GT PRO";
			}
			else if(Class==3){
				toolStripMenuItem1.Text="GT AM";
			}
			else if(Class==4){
				toolStripMenuItem1.Text="GT3";
			}
			else if(Class==5){
				toolStripMenuItem1.Text="LMP1 + LMP2";
			}
			dataGridView1.Rows.Clear();
			oldRaceRanking = null;
			
			try {
				PopolaDatagrid(setup, giri, true);
				this.SaveSettings();
			} catch (Exception err) {
				Console.WriteLine(err.Message);
			}
			

		}
		
		/// <summary>
		/// Writes this panel's ClassView and hidden-column list into config.ini in the working
		/// directory, under a section named after the panel. The Hide key is removed when no column
		/// is hidden, and nothing is written unless SaveEnabled is true.
		/// </summary>
		private void SaveSettings()
		{
			if (SaveEnabled) {
				IniFile myIni = new IniFile();
				myIni.Load(@".\config.ini");
				myIni.AddSection(this.Name).AddKey("ClassView").Value = this.ClassView.ToString();
				if (hiddenColumns.Length > 0) {
					myIni.AddSection(this.Name).AddKey("Hide").Value = this.hiddenColumns;
				}
				else
					myIni.AddSection(this.Name).RemoveKey("Hide");
				myIni.Save(@".\config.ini");
			}
		}
		
		/// <summary>
		/// Reads every config.ini section whose name contains this panel's Name. A stored ClassView
		/// selects, checks and labels View item ClassView+1, so "2" selects "GT PRO". Stored hidden
		/// columns are then replayed as clicks on the Hide items.
		/// </summary>
		private void LoadSettings()
		{
			IniFile myIni = new IniFile();
			if(System.IO.File.Exists(@".\config.ini"))
			{
				myIni.Load(@".\config.ini");
				
				foreach (IniFile.IniSection isect in myIni.Sections) {
					if (isect.Name.Contains(this.Name)) {
						
						string temp = myIni.GetKeyValue(isect.Name, "ClassView");
						if (temp!=null && temp.Length>0) {
							this.ClassView = Convert.ToInt16(temp);
							toolStripMenuItem1.DropDownItems[this.ClassView+1].Select();
							ToolStripMenuItem item = (ToolStripMenuItem)toolStripMenuItem1.DropDownItems[this.ClassView+1];
							item.Checked=true;
							toolStripMenuItem1.Text = toolStripMenuItem1.DropDownItems[this.ClassView+1].Text;
						}
						
						// Saving is paused while replaying hide clicks, because each click runs
						// HideColumn, which would otherwise write the file back during loading.
						this.SaveEnabled=false;
						
						temp = myIni.GetKeyValue(isect.Name, "Hide");
						if (temp!=null && temp.Length>0) {
							this.hiddenColumns=temp;
							string[] dummy = hiddenColumns.Split(',');
							foreach (string localstring in dummy) {
								if (hideToolStripMenuItem.DropDownItems.IndexOfKey(localstring) > 0) {
									hideToolStripMenuItem.DropDownItems[localstring].PerformClick();
								}
							}
						}
						this.SaveEnabled=true;
					}
				}
				
			}
		}

		/// <summary>
		/// Replays the stored hidden-column list as clicks on the matching Hide items.
		/// </summary>
		private void NascondiColonne()
		{
			string[] colonne = hiddenColumns.Split(',');
			foreach (string s in colonne) {
				if (hideToolStripMenuItem.DropDownItems.IndexOfKey(s) > 0) {
					hideToolStripMenuItem.DropDownItems[s].PerformClick();
				}
			}
		}

		/// <summary>
		/// Re-selects the stored class by clicking its View item, which also repopulates the grid
		/// and notifies the owner.
		/// </summary>
		private void SettaControlli()
		{
			if (this.ClassView!=-1) {
				toolStripMenuItem1.DropDownItems[this.ClassView + 1].PerformClick();
			}
		}

		/// <summary>
		/// Ranking from the previous calculateRaceRanking pass. RaceRanking compares each
		/// position's race time against it to decide whether that row must be rewritten.
		/// </summary>
		private List<Lap> oldRaceRanking;
		
		/// <summary>
		/// Fills the RaceRanking, RaceStatistics and ProjectedFinalRanking panels. i is the 1-based
		/// position in the ranking list, j counts the RaceStatistics rows written, and refr true
		/// adds rows instead of overwriting them.
		/// </summary>
		private void calculateRaceRanking(SetUp set, LapList l, short classVett, bool refr)
		{
			
			int i = 1;
			int j = 1;
			// The start time used by Commons is the setup's OraStart unless a comparison is open
			// and not closing, in which case it is 0.
			if (!Commons.comparisonOpened || Commons.closingComparison) {
				Commons.oraPartenza = set.OraStart;
			} else {
				Commons.oraPartenza = 0;
			}
			List<Lap> tempList_clas = new List<Lap>();
			// RaceRanking ranks by class and by the parent's qualify mode; the other two panels
			// use the current overall ranking from the lap list.
			if (this.Name.Equals("RaceRanking")) {
				tempList_clas = l.ClassificaGara(set, classVett, parent.qualifyMode);
			} else {
				tempList_clas = l.ClassificaAttuale;
			}

			// The leader's race time and time of day are published through Commons for use
			// elsewhere.
			if (tempList_clas.Count>0) {
				Commons.LeaderRaceTime = tempList_clas.ElementAt(0).CarRaceTime;
				Commons.LeaderToD = tempList_clas.ElementAt(0).ToDFL;
			}
			
			this.SuspendLayout();
			
			int k = Commons.MAXNUMVETT;
			int count = 0;
			
			if (this.Name.Equals("RaceStatistics")) {
				if (!Commons.WasWet) {
					this.dataGridView1.Columns["Wet Avg"].Visible = false;
				} else {
					this.dataGridView1.Columns["Wet Avg"].Visible = true;
				}
			}
			

			foreach (Lap lap in tempList_clas) {
				Predicate<Lap> predTemp = null;
				Predicate<Lap> predTemp1 = null;
				
				int att = 0;
				int avgD = 0;
				int avgW = 0;
				int currHour = 0;
				string[] obj = {"0"};
				string status = "RUN";
				if ((lap.Flag & 1) == 1) {
					status = "PIT";
				}
				SetupElement driverDet = set.FindByNumberList(lap.CarNumber);
				

				if (this.Name.Equals("RaceRanking")) {
					int findIndex = -1;
					// Looks for the car in the grid; findIndex ends at 1 when found and -1
					// otherwise.
					foreach (DataGridViewRow dgvR in dataGridView1.Rows) {
						short tempNum;
						tempNum = Convert.ToInt16(dgvR.Cells["Car #"].Value.ToString());
						if (tempNum==lap.CarNumber) {
							findIndex = 1;
							break;
						} else {
							findIndex = -1;
						}
					}
					
					// A row is rebuilt when the car has no row yet or its race time differs from
					// the car at the same position in the previous ranking, so unchanged positions
					// cost nothing.
					if (findIndex<0 || (oldRaceRanking.Count>0 && i<=oldRaceRanking.Count && lap.CarRaceTime != oldRaceRanking.ElementAt(i-1).CarRaceTime)) {
						int indiceTemp = set.FindIndexByNumber(lap.CarNumber);

						BestLap carLap = new BestLap(driverDet.Numero, l.ListaGiriMacchina(driverDet.Numero));
						
						string gapPrec = Commons.ToHourString(lap.CarRaceTime);

						string gapLead = "-";
						int bestRaceLap = Commons.MSPERDAY;
						count = i;
						string carNumberF = string.Format("{0:D2}",count);
						if (!this.parent.qualifyMode) {
							// Race mode: a car on fewer laps shows the lap deficit, otherwise the
							// absolute race-time difference. For example, lap 40 against a car on
							// lap 41 shows "1"; on the same lap it shows a time such as "03.250".
							if (i>1) {
								if (lap.LapNumber<tempList_clas.ElementAt(i-2).LapNumber) {
									gapPrec = (tempList_clas.ElementAt(i-2).LapNumber - lap.LapNumber).ToString();
								} else {
									gapPrec = Commons.ToTimeStringComm(Math.Abs(tempList_clas.ElementAt(i-2).CarRaceTime - lap.CarRaceTime),"[mm]:ss.000");
								}
								if (lap.LapNumber<tempList_clas.ElementAt(0).LapNumber) {
									gapLead = (tempList_clas.ElementAt(0).LapNumber - lap.LapNumber).ToString();
								} else {
									gapLead = Commons.ToTimeStringComm(Math.Abs(tempList_clas.ElementAt(0).CarRaceTime - lap.CarRaceTime),"[mm]:ss.000");
								}
							}

							
							// Cell layout: position, status, car, driver, lap, lap time, gap
							// ahead, gap to leader, one cell per sector, then VFL, best lap and
							// ideal lap, which makes 11+NumSectors cells.
							obj = new string[11 + Commons.NumSectors];
							obj[0] = carNumberF;
							obj[1] = status;
							obj[2] = lap.CarNumber.ToString();
							obj[3] = lap.DriverName;
							obj[4] = lap.LapNumber.ToString();
							obj[5] = Commons.ToTimeStringComm(lap.LapTime,"m:ss.000");
							obj[6] = gapPrec;
							obj[7] = gapLead;
							

							k = 8;
							for (; k < 8 + Commons.NumSectors; k++) {
								obj[k] = Commons.ToTimeStringComm(lap.Sectors.ElementAt(k-8),"[mm]:ss.000");
							}
							obj[k] = lap.VFL.ToString();
							bestRaceLap = lap.LapTime;

							obj[k+1] = Commons.ToTimeStringComm(carLap.BestLaptime,"m:ss.000");
							obj[k+2] = Commons.ToTimeStringComm(carLap.idealLap,"m:ss.000");
						} else {
							
							// Qualify mode compares lap times instead of race times and shows the
							// car's last lap from giri. The leader's row shows its own best lap in
							// the gap-ahead cell.
							if (i>1) {
								gapPrec = "-"+Commons.ToTimeString(Math.Abs(tempList_clas.ElementAt(i-2).LapTime-lap.LapTime));
								gapLead = "-"+Commons.ToTimeString(Math.Abs(tempList_clas.ElementAt(i-1).LapTime - tempList_clas.ElementAt(0).LapTime));
							} else {
								gapPrec = Commons.ToTimeString(carLap.BestLaptime);
							}
							Lap _ultimo = this.giri.LastLap(lap.CarNumber);
							obj = new string[11 + Commons.NumSectors];
							obj[0] = carNumberF;
							obj[1] = status;
							obj[2] = lap.CarNumber.ToString();
							obj[3] = _ultimo.DriverName;
							obj[4] = lap.LapNumber.ToString();
							obj[5] = Commons.ToTimeStringComm(_ultimo.LapTime,"m:ss.000");
							obj[6] = gapPrec;
							obj[7] = gapLead;
							

							k = 8;
							for (; k < 8 + Commons.NumSectors; k++) {
								obj[k] = Commons.ToTimeStringComm(_ultimo.Sectors.ElementAt(k-8),"[mm]:ss.000");
							}
							obj[k] = lap.VFL.ToString();
							bestRaceLap = _ultimo.LapTime;

							obj[k+1] = Commons.ToTimeStringComm(carLap.BestLaptime,"m:ss.000");
							obj[k+2] = Commons.ToTimeStringComm(carLap.idealLap,"m:ss.000");
						}
						try {
							if((driverDet.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) || (this.ClassView==5 && (driverDet.ClasseVettura==0 || driverDet.ClasseVettura==1))){
								// Rows are added on refresh or for cars not yet shown; otherwise
								// row i-1 is overwritten with the position text recomputed.
								if (refr || !MacchineInserite[indiceTemp]) {
									if (this.ClassView==5 && driverDet.ClasseVettura!=0 && driverDet.ClasseVettura!=1)
										continue;
									int indNew = dataGridView1.Rows.Add(obj);
									dataGridView1.Rows[indNew].DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);
									MacchineInserite[indiceTemp] = true;
								} else {
									if((driverDet.ClasseVettura==this.ClassView || ClassView==-1 || this.ClassView==5) || (this.ClassView==5 && (driverDet.ClasseVettura==0 || driverDet.ClasseVettura==1))){
										if (this.ClassView==5 && driverDet.ClasseVettura!=0 && driverDet.ClasseVettura!=1)
											continue;
										count = i;
										carNumberF = string.Format("{0:D2}",count);
										obj[0] = carNumberF;
										this.dataGridView1.Rows[i-1].SetValues(obj);
									}
								}
							}
							
							// Laptime is magenta when it equals the overall best lap, cyan when it
							// equals the car's own best, and otherwise uses the theme text colour.
							if (bestRaceLap == Commons.bestAssoluto) {
								dataGridView1.Rows[i-1].Cells["Laptime"].Style.ForeColor = Color.Magenta;
							} else if (bestRaceLap == carLap.BestLaptime) {
								dataGridView1.Rows[i-1].Cells["Laptime"].Style.ForeColor = Color.Cyan;
							} else {
								dataGridView1.Rows[i-1].Cells["Laptime"].Style.ForeColor = coloreTesto;
							}

							if (this.Name.Equals("RaceRanking")) {
								// Cell 1 holds the status: red when Flag bit 0 is set, otherwise
								// alternating theme backgrounds by position.
								if ((lap.Flag&1) == 1) {
									dataGridView1.Rows[i-1].Cells[1].Style.BackColor = Color.Red;
									dataGridView1.Rows[i-1].Cells[1].Style.ForeColor = Color.White;
								} else {
									if (i % 2 == 1) {
										dataGridView1.Rows[i-1].Cells[1].Style.BackColor = this.coloreSfondo;
									} else {
										dataGridView1.Rows[i-1].Cells[1].Style.BackColor = this.coloreSfondoAlternate;
									}
									dataGridView1.Rows[i-1].Cells[1].Style.ForeColor = this.coloreTesto;
								}
							}
						} catch (Exception) {
						}
					}
				} else if (this.Name.Equals("RaceStatistics")) {

					try {
						// Looks the car up in the projected final ranking to find how many laps
						// ahead the projection is and how many pit stops remain.
						List<Lap> tempListaPrev = giri.ClassificaFinalePrevista;

						if (predTemp==null) {
							predTemp = delegate(Lap o) {
								if (o.CarNumber==driverDet.Numero) {
									return true;
								} else {
									return false;
								}
							};
						}
						Lap objSwap = tempListaPrev.Find(predTemp);
						
						List<Lap> tempListaPrev_p = giri.ClassificaFinalePrevista;

						if (predTemp1==null) {
							predTemp1 = delegate(Lap o) {
								if (o.CarNumber==driverDet.Numero) {
									return true;
								} else {
									return false;
								}
							};
						}
						
						int index = tempListaPrev_p.FindIndex(predTemp1);
						if (this.Name.Equals("RaceStatistics")) {
							int attTemp = 0;
							att = 0;
							int ultimoPit = l.LastPitLap(lap.CarNumber);
							// Dry and wet averages are indexed by car number and may be missing,
							// in which case they stay 0.
							if (this.giri.listaMedieDry[driverDet.Numero] != null) {
								avgD = (int)this.giri.listaMedieDry[driverDet.Numero];
							}
							if (this.giri.listaMedieWet[driverDet.Numero] != null) {
								avgW = (int)this.giri.listaMedieWet[driverDet.Numero];
							}

							// The race condition selects stint length and average lap: "Dry" uses
							// the dry values and anything else the wet ones.
							if (Commons.CondizioneGara == "Dry") {
								attTemp = driverDet.LungStintAsciutto;
								currHour = avgD;
							} else {
								attTemp = driverDet.LungStintBagnato;
								currHour = avgW;
							}
							
							int num_pits = 0;
							int attpit = 0;
							try{
								// Next pit lap comes from the lap list's projection; when that
								// throws or returns 0, it falls back to the last pit lap plus the
								// stint length.
								attpit = this.giri.NextPitLap(driverDet.Numero,this.giri.GiriFuturi(driverDet, currHour));
							} catch (Exception excInn) {
								Console.WriteLine(excInn.Message);
								attpit = 0;
							}
							
							if (index < 0) {
								num_pits = 0;
							} else {
								// For the projected leader, the remaining stops are its projected
								// total minus the stops already made; other cars show the
								// projected count as it stands.
								if (index == 0) {
									
									num_pits = objSwap.numPits - l.TotPits(objSwap.CarNumber);
								} else {
									num_pits = objSwap.numPits;
								}
								att = objSwap.LapNumber - lap.LapNumber;
							}
							if (attpit==0) {
								attpit = ultimoPit + attTemp;
							}
							// Cell 13 is average lap times stint length plus refuelling, pit lane
							// and tyre-change times; for example, 100000 ms over 30 laps gives
							// 3000000 ms plus those constants. Without an average, the lap and
							// time estimates show "-".
							if (currHour!=0) {
								obj = new string[16] {i.ToString(),status,lap.CarNumber.ToString(),driverDet.Nome,Commons.ToHourString(lap.CarRaceTime),
									lap.LapNumber.ToString(),l.TotPits(driverDet.Numero).ToString(),Commons.ToTimeString(avgD),Commons.ToTimeString(avgW),
									att.ToString(),num_pits.ToString(),(lap.LapNumber - ultimoPit).ToString(),(attpit-ultimoPit).ToString(),Commons.ToHourString(currHour*attTemp+Commons.RefuelingTime+Commons.PitlaneDelta+Commons.TyreChangeTime),(attpit-lap.LapNumber).ToString(),
									Commons.ToHourString(l.NextPitHour(driverDet.Numero,currHour,attpit - lap.LapNumber))};
							} else {
								obj = new string[16] {i.ToString(),status,lap.CarNumber.ToString(),driverDet.Nome,Commons.ToHourString(lap.CarRaceTime),
									lap.LapNumber.ToString(),l.TotPits(driverDet.Numero).ToString(),Commons.ToTimeString(avgD),Commons.ToTimeString(avgW),
									"-","-",(lap.LapNumber - ultimoPit).ToString(),(attpit-ultimoPit).ToString(),"-:-",(attpit-lap.LapNumber).ToString(),
									Commons.ToHourString(l.NextPitHour(driverDet.Numero,currHour,attpit - lap.LapNumber))};
							}
						}
					} catch (InvalidOperationException exc) {
						Console.WriteLine("Form2 - 1 - " + exc.Message);
					} catch (Exception e) {
						Console.WriteLine("Form2 - 1 - " + e.Message);
					}
					
				}

				// Adds or overwrites row j-1 for the current car. Cells 9, 10, 14 and 15 (laps
				// ahead, remaining stops, laps to pit and next pit hour) get pink shades
				// alternating by j.
				if (this.Name.Equals("RaceStatistics")) {
					try {
						int indiceTemp = set.FindIndexByNumber(lap.CarNumber);
						if (refr || !MacchineInserite[indiceTemp]) {
							if (driverDet.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) {
								if (this.ClassView==5 && driverDet.ClasseVettura!=0 && driverDet.ClasseVettura!=1)
									continue;
								dataGridView1.Rows.Add(obj);
	
								this.MacchineInserite[indiceTemp] = true;
								if (this.Name.Equals("RaceStatistics")) {
									if (j % 2 == 1) {
										this.dataGridView1.Rows[j-1].Cells[1].Style.BackColor = this.coloreSfondo;
										this.dataGridView1.Rows[j-1].Cells[9].Style.BackColor = Color.LightPink;
										this.dataGridView1.Rows[j-1].Cells[10].Style.BackColor = Color.LightPink;
										this.dataGridView1.Rows[j-1].Cells[14].Style.BackColor = Color.LightPink;
										this.dataGridView1.Rows[j-1].Cells[15].Style.BackColor = Color.LightPink;
									} else {
										this.dataGridView1.Rows[j-1].Cells[1].Style.BackColor = this.coloreSfondoAlternate;
										this.dataGridView1.Rows[j-1].Cells[9].Style.BackColor = Color.DeepPink;
										this.dataGridView1.Rows[j-1].Cells[10].Style.BackColor = Color.DeepPink;
										this.dataGridView1.Rows[j-1].Cells[14].Style.BackColor = Color.DeepPink;
										this.dataGridView1.Rows[j-1].Cells[15].Style.BackColor = Color.DeepPink;
									}
									this.dataGridView1.Rows[j-1].Cells[1].Style.ForeColor = this.coloreTesto;
									this.dataGridView1.Rows[j-1].Cells[9].Style.ForeColor = Color.Black;
									this.dataGridView1.Rows[j-1].Cells[10].Style.ForeColor = Color.Black;
									this.dataGridView1.Rows[j-1].Cells[14].Style.ForeColor = Color.Black;
									this.dataGridView1.Rows[j-1].Cells[15].Style.ForeColor = Color.Black;

									if ((lap.Flag&1) == 1) {
										this.dataGridView1.Rows[j-1].Cells[1].Style.BackColor = Color.Red;
										this.dataGridView1.Rows[j-1].Cells[1].Style.ForeColor = Color.White;
									} else {
										if (j % 2 == 1) {
											this.dataGridView1.Rows[j-1].Cells[1].Style.BackColor = this.coloreSfondo;
										} else {
											this.dataGridView1.Rows[j-1].Cells[1].Style.BackColor = this.coloreSfondoAlternate;
										}
										this.dataGridView1.Rows[j-1].Cells[1].Style.ForeColor = this.coloreTesto;
									}
								}
								j++;
							}
						} else {
							if (driverDet.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) {
								if (this.ClassView==5 && driverDet.ClasseVettura!=0 && driverDet.ClasseVettura!=1)
									continue;
								// Overwrites only when row j-1 exists, so a ranking longer than
								// the grid does not index past its end.
								if (j - 1 < this.dataGridView1.Rows.Count) {
									this.dataGridView1.Rows[j-1].SetValues(obj);
									if ((lap.Flag&1) == 1) {
										dataGridView1.Rows[j-1].Cells[1].Style.BackColor = Color.Red;
										dataGridView1.Rows[j-1].Cells[1].Style.ForeColor = Color.White;
									} else {
										if (j % 2 == 1) {
											dataGridView1.Rows[j-1].Cells[1].Style.BackColor = this.coloreSfondo;
										} else {
											dataGridView1.Rows[j-1].Cells[1].Style.BackColor = this.coloreSfondoAlternate;
										}
										dataGridView1.Rows[j-1].Cells[1].Style.ForeColor = this.coloreTesto;
									}
								}
								j++;
							}
						}
					} catch (Exception exc) {
						Console.WriteLine(exc.Message);
					}
				}
				i++;
			}
			// Remembered so the next RaceRanking pass can detect which positions changed.
			this.oldRaceRanking = tempList_clas;
			
			// Projected ranking: the first shown car displays its race time, and each later car
			// shows its gap to that car. The gap is "-mm:ss.000" on the same lap or "-nL" when
			// behind; a car on lap 298 against 300 shows "-2L".
			if (this.Name.Equals("ProjectedFinalRanking")) {
				int valCont = 1;
				int precCont = 0;
				int precTime = 0;
				int prevLap = 0;
				string gap ="";
				foreach (Lap norm in giri.ClassificaFinalePrevista) {
					Predicate<Lap> tempPred = null;
					SetupElement driverDet = set.FindByNumberList(norm.CarNumber);
					if (driverDet!=null) {
						int indiceTemp = set.FindIndexByNumber(norm.CarNumber);
						if((driverDet.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) || (this.ClassView==5 && (driverDet.ClasseVettura==0 || driverDet.ClasseVettura==1))){
							if((this.ClassView == 5 && (driverDet.ClasseVettura==0 || driverDet.ClasseVettura==1)) || this.ClassView!=5){
								if (valCont==1) {
									precCont = norm.numPits;
									gap = Commons.ToTimeStringComm(norm.CarRaceTime,"hh:mm:ss");
									precTime = norm.CarRaceTime;
									prevLap = norm.LapNumber;
								} else {
									// Pit stops for cars after the first are the projected stops
									// plus the stops already made.
									precCont = norm.numPits + l.TotPits(driverDet.Numero);
									if (norm.LapNumber==prevLap) {
										gap = "-" + Commons.ToTimeStringComm(norm.CarRaceTime- precTime,"mm:ss.000");
									} else {
										gap = "-" + (prevLap-norm.LapNumber) + "L";
									}
								}
								string[] temp = new string[8] {valCont.ToString(),norm.CarNumber.ToString(),
									driverDet.Nome,norm.LapNumber.ToString(),precCont.ToString(),gap,Commons.ToTimeStringComm(norm.CarRaceTime,"hh:mm:ss"), "0"};
								if(refr || !MacchineInserite[indiceTemp]){
									if((driverDet.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) || (this.ClassView==5 && (driverDet.ClasseVettura==0 || driverDet.ClasseVettura==1))){
										if (this.ClassView==5 && driverDet.ClasseVettura!=0 && driverDet.ClasseVettura!=1)
											continue;
										dataGridView1.Rows.Add(temp);
										this.MacchineInserite[indiceTemp] = true;
									}
								}
								else{
									if((driverDet.ClasseVettura==this.ClassView || this.ClassView==-1 || this.ClassView==5) || (this.ClassView==5 && (driverDet.ClasseVettura==0 || driverDet.ClasseVettura==1))){
										if (this.ClassView==5 && driverDet.ClasseVettura!=0 && driverDet.ClasseVettura!=1)
											continue;
										dataGridView1.Rows[valCont-1].SetValues(temp);
									}
								}
								List<Lap> temp_list = giri.ClassificaGara(set,this.ClassView, false);
								
								if (tempPred==null) {
									tempPred = delegate(Lap o) {
										if (o.CarNumber==driverDet.Numero) {
											return true;
										} else {
											return false;
										}
									};
								}
								// Delta Pos is the car's current class position minus its
								// projected one: current 5th but projected 3rd gives +2 on green,
								// 0 is yellow and negative is red. A car missing from the current
								// ranking gets -valCont.
								int delta_pos = temp_list.FindIndex(tempPred)+1 - (valCont);
								if (delta_pos==0) {
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Style.BackColor = Color.Yellow;
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Style.ForeColor = Color.Black;
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Value = delta_pos.ToString();
								} else if(delta_pos>0){
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Style.BackColor = Color.Green;
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Style.ForeColor = Color.White;
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Value = "+" + delta_pos.ToString();
								} else if(delta_pos<0){
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Style.BackColor = Color.Red;
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Style.ForeColor = Color.White;
									dataGridView1.Rows[valCont-1].Cells["Delta Pos."].Value = delta_pos.ToString();
								}
								valCont++;
							}
						}
					}
				}
			}
			this.ResumeLayout();
		}
		
		/// <summary>
		/// Gap between consecutive ranking entries at a sector, using the Lap property named by
		/// sect. It is only computed when both entries are on the same lap, otherwise 0; index must
		/// be at least 1, and later sectors also add the S1 difference.
		/// </summary>
		public int CalcolaGapSettori(List<Lap> ls,int index, string sect)
		{
			Lap l = new Lap();
			PropertyDescriptorCollection c = TypeDescriptor.GetProperties(l);
			PropertyDescriptor d = c[sect];
			if (ls.ElementAt(index).LapNumber==ls.ElementAt(index-1).LapNumber) {
				if (sect.Equals("Split1")) {
					return ls.ElementAt(index).CarRaceTime - ls.ElementAt(index-1).CarRaceTime + (int)d.GetValue(ls.ElementAt(index)) - (int)d.GetValue(ls.ElementAt(index-1));
				} else {
					return ls.ElementAt(index).CarRaceTime - ls.ElementAt(index-1).CarRaceTime
						+ (ls.ElementAt(index).S1 - ls.ElementAt(index-1).S1) + (int)d.GetValue(ls.ElementAt(index)) - (int)d.GetValue(ls.ElementAt(index-1));
				}
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Writes a live sector time into the row of carNum. The cell is magenta when it beats the
		/// overall best (which also lowers bestSectorsTemp), cyan when it beats the car's own best,
		/// otherwise white, and every later sector cell in that row is blanked to "-- : --".
		/// </summary>
		public void UpdateSect(short carNum, short sect, int time, int gap, int gapLap, List<Lap> listaRankSect)
		{
			BestLap bl = new BestLap(carNum, giri.ListaGiriMacchina(carNum));
			try {
				string cs = "Split"+sect;
				if (sect==4) {
					cs = "Split" + sect + " (Porsche)";
				} else if (sect==5) {
					cs = "Split" + sect + " (Ford)";
				}
				foreach (DataGridViewRow nextRow in dataGridView1.Rows) {
					// Only the first row matching the car is updated, and only if the grid has
					// this sector's column.
					if (nextRow.Cells["Car #"].Value!=null && nextRow.Cells["Car #"].Value.ToString().Equals(carNum.ToString()) && dataGridView1.Columns.Contains(cs)) {
						nextRow.Cells[cs].Value = Commons.ToTimeStringComm(time,"[mm]:ss.000");
						if (time < this.bestSectorsTemp[sect-1]) {
							nextRow.Cells[cs].Style.ForeColor = Color.Magenta;
							nextRow.Cells[cs].Style.Font = new Font("Arial", 9, this.dataGridView1.DefaultCellStyle.Font.Style);
							bestSectorsTemp[sect-1] = time;
						} else if (time < bl.BestSectors[sect-1]) {
							nextRow.Cells[cs].Style.Font = new Font("Arial", 9, this.dataGridView1.DefaultCellStyle.Font.Style);
							nextRow.Cells[cs].Style.ForeColor = Color.Cyan;
						} else {
							nextRow.Cells[cs].Style.Font = new Font("Arial", 8.25f, this.dataGridView1.DefaultCellStyle.Font.Style);
							nextRow.Cells[cs].Style.ForeColor = Color.White;
						}
						// Blanked cells take the row's background, black for even rows and dark
						// grey for odd ones, so the row keeps its striping.
						if (nextRow.Index%2==0) {
							for (int k = sect+1;k<=Commons.NumSectors;k++) {
								string temps = "Split"+k;
								if (k==4) {
									temps = "Split" + k + " (Porsche)";
								} else if (k==5) {
									temps = "Split" + k + " (Ford)";
								} else {
									temps = "Split" + k;
								}
								nextRow.Cells[temps].Style.BackColor = Color.Black;
								nextRow.Cells[temps].Style.ForeColor = Color.White;
								nextRow.Cells[temps].Value = "-- : --";
							}
						} else {
							for (int k = sect+1;k<=Commons.NumSectors;k++) {
								string temps = "Split"+k;
								if (k==4) {
									temps = "Split" + k + " (Porsche)";
								} else if (k==5) {
									temps = "Split" + k + " (Ford)";
								}
								nextRow.Cells[temps].Style.BackColor = Color.FromArgb(40, 40, 40);
								nextRow.Cells[temps].Style.ForeColor = Color.White;
								nextRow.Cells[temps].Value = "-- : --";
							}
						}
						break;
					}
				}
			} catch (ArgumentException exc) {
				Console.WriteLine(exc.Message);
			}
		}

		/// <summary>
		/// Overwrites rows in list order. The grid needs at least as many rows as the list and
		/// columns named Split1 to Split8 without suffixes, or the indexers throw.
		/// </summary>
		private void AggiornaClass(List<Lap> listaG)
		{
			int j = 0;
			foreach (Lap item in listaG) {
				dataGridView1.Rows[j].Cells["Car #"].Value = item.CarNumber.ToString();
				dataGridView1.Rows[j].Cells["Name"].Value = item.DriverName.ToString();
				dataGridView1.Rows[j].Cells["Lap"].Value = item.LapNumber.ToString();
				dataGridView1.Rows[j].Cells["Gap"].Value = "";
				dataGridView1.Rows[j].Cells["Gap To Leader"].Value = "";
				dataGridView1.Rows[j].Cells["Split1"].Value = "";
				dataGridView1.Rows[j].Cells["Split2"].Value = "";
				dataGridView1.Rows[j].Cells["Split3"].Value = "";
				dataGridView1.Rows[j].Cells["Split4"].Value = "";
				dataGridView1.Rows[j].Cells["Split5"].Value = "";
				dataGridView1.Rows[j].Cells["Split6"].Value = "";
				dataGridView1.Rows[j].Cells["Split7"].Value = "";
				dataGridView1.Rows[j].Cells["Split8"].Value = "";
				dataGridView1.Rows[j].Cells["Speed"].Value = item.VFL.ToString();
				dataGridView1.Rows[j].Cells["Laptime"].Value = item.LapTime.ToString();
				j++;
			}
		}

		/// <summary>
		/// Removes the row at indice and the one above it, then reinserts them at indice and
		/// indice-1. indice must be at least 1, and any exception from the row collection is
		/// swallowed.
		/// </summary>
		private void SwapRows(int indice)
		{
			DataGridViewRow row = dataGridView1.Rows[indice];
			DataGridViewRow row1 = dataGridView1.Rows[indice - 1];
			try {
				dataGridView1.Rows.Remove(row);
				dataGridView1.Rows.Remove(row1);
				dataGridView1.Rows.Insert(indice, row1);
				dataGridView1.Rows.Insert(indice - 1, row);
			} catch (Exception) {
				
			}
		}

		/// <summary>
		/// Sets the Flag cell of the first row for carNum: "PIT" paints it red, and anything else
		/// restores the fixed black or dark-grey striping with white text.
		/// </summary>
		public void UpdateStatus(short carNum, string status)
		{
			foreach (DataGridViewRow r in dataGridView1.Rows) {
				if (r.Cells["Car #"].Value!=null && r.Cells["Car #"].Value.ToString().Equals(carNum.ToString())) {
					r.Cells["Flag"].Value = status;
					if (status.Equals("PIT")) {
						r.Cells["Flag"].Style.BackColor = Color.Red;
						r.Cells["Flag"].Style.ForeColor = Color.White;
					} else {
						if (r.Index % 2 == 0) {
							r.Cells["Flag"].Style.BackColor = Color.Black;
						} else {
							r.Cells["Flag"].Style.BackColor = Color.FromArgb(40, 40, 40);
						}
						r.Cells["Flag"].Style.ForeColor = Color.White;
					}
					break;
				}
			}
			
		}
		
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// The grid may only be touched on the UI thread, so the whole fill is marshalled
			// there. The worker thread blocks until it finishes, which keeps IsBusy true for the
			// duration.
			this.Invoke(new MethodInvoker(() => PopolaDatagrid(this.setup, this.giri, this.refreshStatus)));
		}

		void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{

		}

		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Copies the current selection, which the right-click handler has just set to all
			// cells. The true argument keeps the data on the clipboard after the application
			// exits.
			DataObject dataObj = dataGridView1.GetClipboardContent();
			Clipboard.SetDataObject(dataObj,true);
			if (dataGridView1.Rows.Count > 0) {
				dataGridView1.Rows[0].Selected = true;
			}
		}

		/// <summary>
		/// True only while the right-click handler selects all cells; at every other time
		/// SelectionChanged clears any selection.
		/// </summary>
		bool selecting = false;


		/// <summary>
		/// A right click selects every cell with selecting set, so the selection survives
		/// SelectionChanged, then shows the copy menu at the pointer.
		/// </summary>
		void dataGridView1_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button==System.Windows.Forms.MouseButtons.Right) {
				selecting=true;
				dataGridView1.SelectAll();
				contextMenuStrip1.Top = e.Y;
				contextMenuStrip1.Left = e.X;
				contextMenuStrip1.Show(this, e.Location);
				
				selecting=false;
			}
		}

		/// <summary>
		/// Moving the panel after construction marks its tab as changed.
		/// </summary>
		void Form2_Move(object sender, EventArgs e)
		{
			if (!opening) {
				string titoloNew = parentPage.Text;
				if (!parentPage.Text.Contains("*"))
					parentPage.Text = titoloNew + "*";
			}
		}

		void Form2_ResizeEnd(object sender, EventArgs e)
		{
			if (!opening) {
				string titoloNew = parentPage.Text;
				if (!parentPage.Text.Contains("*"))
					parentPage.Text = titoloNew + "*";
			}
			// Column fill mode is re-applied after a resize so the columns stretch to the new
			// width.
			this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		/// <summary>
		/// CheckOnClick toggles Checked before Click fires, so a checked item means a hidden
		/// column. The list is rebuilt from every invisible column and saved; a name with no
		/// matching column leaves the list empty and saves nothing.
		/// </summary>
		void HideColumn(object sender, EventArgs e)
		{
			hiddenColumns="";
			String nomeColonna = ((ToolStripMenuItem)sender).Name;
			if (dataGridView1.Columns.Contains(nomeColonna)) {
				dataGridView1.Columns[nomeColonna].Visible=!((ToolStripMenuItem)sender).Checked;
				foreach (DataGridViewColumn col in dataGridView1.Columns) {
					if (!col.Visible) {
						hiddenColumns += col.Name + ",";
					}
				}
				SaveSettings();
			}
		}
		
		/// <summary>
		/// Shows the alarm through the parent's tray icon as a balloon with a 5000 ms timeout.
		/// </summary>
		void NotifyAlarm(string sender)
		{
			trayIcon.BalloonTipTitle = "WARNING!";
			trayIcon.BalloonTipText = "A P1 Car is approaching: " + Environment.NewLine + " " + sender + Environment.NewLine;
			trayIcon.Visible=true;
			trayIcon.ShowBalloonTip(5000);
		}
		
		/// <summary>
		/// Orders WecQualy rows: rows where both drivers have at least 2 counted laps come first,
		/// by lower Car Avg. Incomplete rows follow, ranked by lap counts capped at 2 each, then by
		/// lower Car Avg. Compare never returns 0, and equal averages give 1.
		/// </summary>
		public class RowComparer : IComparer
		{
			public RowComparer()
			{
			}

			#region IComparer Members

			public int Compare(object x, object y)
			{
				DataGridViewRow row1 = (DataGridViewRow)x;
				DataGridViewRow row2 = (DataGridViewRow)y;
				int result = 0;
				int lap1 = Convert.ToInt32(row1.Cells["Driver 1 Lap"].Value.ToString());
				int lap2 = Convert.ToInt32(row2.Cells["Driver 1 Lap"].Value.ToString());
				int lap1_2 = Convert.ToInt32(row1.Cells["Driver 2 Lap"].Value.ToString());
				int lap2_2 = Convert.ToInt32(row2.Cells["Driver 2 Lap"].Value.ToString());
				TimeSpan lTemp1 = TimeSpan.Parse("00:" + row1.Cells["Car Avg"].Value.ToString());
				int milli1 = (int)lTemp1.TotalMilliseconds;
				int milli2 = (int)TimeSpan.Parse("00:" + row2.Cells["Car Avg"].Value.ToString()).TotalMilliseconds;
				// Both rows complete compares averages, while a complete row against an incomplete
				// one returns -1.
				if (lap1>=2 && lap1_2>=2) {
					if (lap2>=2 && lap2_2>=2) {
						if (milli1<milli2) {
							result = -1;
						} else {
							result = 1;
						}
					} else if(lap2<2) {
						result = -1;
					} else if (lap2_2<2) {
						result=-1;
					}
				}
				else if(lap1<2 || lap1_2<2){
					if (lap2 >= 2) {
						lap2=2;
					}
					if (lap2_2 >= 2) {
						lap2_2=2;
					}
					if (lap1>=2) {
						lap1=2;
					}
					if (lap1_2>=2) {
						lap1_2=2;
					}
					if (lap2>=2 && lap2_2>=2) {
						result = 1;
					}
					else if(lap2<2 || lap2_2<2){
						if (lap1 + lap1_2 > lap2 + lap2_2) {
							result = -1;
						} else if (lap1 + lap1_2 < lap2 + lap2_2) {
							result = 1;
						} else if (milli1<milli2) {
							result = -1;
						} else {
							result = 1;
						}
					}
				}
				
				return result;
			}

			#endregion
		}



		/// <summary>
		/// Records the user's sort so BestLaps can re-apply it after each refresh.
		/// </summary>
		void dataGridView1_Sorted(object sender, EventArgs e)
		{
			this.myOrderedColumn = this.dataGridView1.SortedColumn;
			if (this.dataGridView1.SortOrder==SortOrder.Ascending) {
				this.myOrderedDirection = ListSortDirection.Ascending;
			} else {
				this.myOrderedDirection = ListSortDirection.Descending;
			}
		}
		
		/// <summary>
		/// Rebuilds the Hide menu for a new column list, with each item's Name equal to its column
		/// name so HideColumn can find the column.
		/// </summary>
		public void updateMenuHide(List<string> Colonne)
		{
			this.hideToolStripMenuItem.DropDownItems.Clear();
			this.NomiColonne = Colonne;
			ToolStripMenuItem hideItem;
			
			foreach(string nomeColonna in Colonne){
				hideItem = new ToolStripMenuItem();
				hideItem.Text = nomeColonna;
				hideItem.Name = nomeColonna;
				hideItem.CheckOnClick = true;
				hideItem.Click += new System.EventHandler(HideColumn);
				hideToolStripMenuItem.DropDownItems.Add(hideItem);
			}
		}

		/// <summary>
		/// Keeps the read-only grid free of highlighted cells except during the right-click
		/// select-all.
		/// </summary>
		void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			if (!selecting) {
				dataGridView1.ClearSelection();
			}
		}
		
		/// <summary>
		/// For WecQualy rows after the first, cells from "Driver N" through "Driver N Best" get a
		/// tooltip with two lap targets: one to match the Car Avg of the row above and one to match
		/// row 0. This relies on those columns being contiguous and in that order.
		/// </summary>
		void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if(e.RowIndex > 0)
			{
				if(this.Name.Contains("WecQualy")){
					
					if((e.ColumnIndex <= dataGridView1.Columns["Driver 1 Best"].Index && e.ColumnIndex >= dataGridView1.Columns["Driver 1"].Index)
					   || (e.ColumnIndex <= dataGridView1.Columns["Driver 2 Best"].Index && e.ColumnIndex >= dataGridView1.Columns["Driver 2"].Index)){
						
						if (e.Value != null)
						{
							string promotedAvg = dataGridView1.Rows[e.RowIndex-1].Cells["Car Avg"].Value.ToString();
							string firstAvg = dataGridView1.Rows[0].Cells["Car Avg"].Value.ToString();
							DataGridViewCell cella = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
							
							// Own best and the team-mate's average default to "00:00.000" when the
							// cell is empty. A team-mate average of 0 makes TempoDaFare treat the
							// car as having a single driver.
							string ownBestLap = "00:00.000";
							if (e.ColumnIndex <= dataGridView1.Columns["Driver 1 Best"].Index
							   && e.ColumnIndex >= dataGridView1.Columns["Driver 1"].Index) {
							    if(dataGridView1.Rows[e.RowIndex].Cells["Driver 1 Best"].Value!=null){
							    	ownBestLap = dataGridView1.Rows[e.RowIndex].Cells["Driver 1 Best"].Value.ToString();
							    }
							} else if (e.ColumnIndex <= dataGridView1.Columns["Driver 2 Best"].Index
							   && e.ColumnIndex >= dataGridView1.Columns["Driver 2"].Index) {
							    if(dataGridView1.Rows[e.RowIndex].Cells["Driver 2 Best"].Value!=null){
							    	ownBestLap = dataGridView1.Rows[e.RowIndex].Cells["Driver 2 Best"].Value.ToString();
							   	 }
							}
							
							string otherAvgLap = "00:00.000";
							if (e.ColumnIndex <= dataGridView1.Columns["Driver 1 Best"].Index
							   && e.ColumnIndex >= dataGridView1.Columns["Driver 1"].Index) {
							    if(dataGridView1.Rows[e.RowIndex].Cells["Driver 2 Avg"].Value!=null){
							    	otherAvgLap = dataGridView1.Rows[e.RowIndex].Cells["Driver 2 Avg"].Value.ToString();
							    }
							} else if (e.ColumnIndex <= dataGridView1.Columns["Driver 2 Best"].Index
							   && e.ColumnIndex >= dataGridView1.Columns["Driver 2"].Index) {
							    if(dataGridView1.Rows[e.RowIndex].Cells["Driver 1 Avg"].Value!=null){
							    	otherAvgLap = dataGridView1.Rows[e.RowIndex].Cells["Driver 1 Avg"].Value.ToString();
							   	 }
							}
							
							
							int firstAvgInt = Commons.FromTimeStringComm(firstAvg,"mm:ss.000");
							int secondAvgInt = Commons.FromTimeStringComm(otherAvgLap,"mm:ss.000");
							int ownBestInt = Commons.FromTimeStringComm(ownBestLap,"mm:ss.000");
							int promotedAvgInt = Commons.FromTimeStringComm(promotedAvg,"mm:ss.000");
							// 1 equation for compared to prev pos
							int solutionSwitch = TempoDaFare(ownBestInt,secondAvgInt,promotedAvgInt);
							
							// 2 equation for compared to lead
							int solutionLead = TempoDaFare(ownBestInt,secondAvgInt,firstAvgInt);
							
							cella.ToolTipText = "Switch position target: " + Commons.ToTimeStringComm(solutionSwitch,"m:ss.000") + "\n Lead Position target: " + Commons.ToTimeStringComm(solutionLead,"m:ss.000");
						}
					}
				}
			}
		}
		/// <summary>
		/// Solves for the next lap x that brings the car average to avg, using car avg = (own avg +
		/// mate)/2 and own avg = (best + x)/2. With avg 100000, mate 101000 and best 99500 this
		/// gives 98500; without a mate, x = 2*avg - best = 100500.
		/// </summary>
		private int TempoDaFare(int best, int mediaCompagno, int avg)
		{
			int sol = 0;
			if (mediaCompagno!=0) {
				sol = 2*(2*avg-mediaCompagno)-best;
			} else {
				sol = 2*avg - best;
			}
			return sol;
		}
		
		/// <summary>
		/// Updates the colors of the datagrids. If dark mode then :
		/// coloreSfondo = black
		/// coloreTesto = white
		/// coloreSfondoAlternate = FromArgb(40,40,40)
		/// If !dark mode then :
		/// coloreSfondo = white
		/// coloreTesto = black
		/// coloreSfondoAlternate = FromArgb(224,224,224)
		/// </summary>
		/// <param name="isInverted">whether to invert or not</param>
		public void UpdateColors(bool isInverted)
		{
			if (!isInverted) {
				this.coloreSfondo = Color.Black;
				this.coloreTesto = Color.White;
				this.coloreSfondoAlternate = Color.FromArgb(40, 40, 40);
				this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
				this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.LightGreen;
				this.menuStrip1.BackColor = Color.Black;
                this.toolStripMenuItem1.ForeColor = Color.White;
                this.hideToolStripMenuItem.ForeColor = Color.White;
			} else {
				this.coloreSfondo = Color.White;
				this.coloreTesto = Color.Black;
				this.coloreSfondoAlternate = Color.FromArgb(224, 224, 224);
				this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
				this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.Green;
				this.menuStrip1.BackColor = Color.FromArgb(224, 224, 224);
                this.toolStripMenuItem1.ForeColor = Color.Black;
                this.hideToolStripMenuItem.ForeColor = Color.Black;
			}
			this.dataGridView1.BackgroundColor = coloreSfondo;
			this.BackColor = coloreSfondo;
			
			this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = coloreSfondoAlternate;
			this.dataGridView1.DefaultCellStyle.BackColor = coloreSfondo;
			
			this.dataGridView1.AlternatingRowsDefaultCellStyle.ForeColor = coloreTesto;
			this.dataGridView1.DefaultCellStyle.ForeColor = coloreTesto;
			
			this.fontSize.ForeColor = coloreTesto;
			// Restyles existing rows to the new theme. The RaceRanking and RaceStatistics panels
			// need a non-null Flag value in every row, and cells showing "PIT" keep their red
			// style.
			int i = 0;
			foreach (DataGridViewRow row in this.dataGridView1.Rows) {
				if (this.Name.Equals("RaceRanking")) {
					this.dataGridView1.Rows[i].Cells["Laptime"].Style.ForeColor = coloreTesto;
				}
				if (this.Name.Equals("RaceRanking") || this.Name.Equals("RaceStatistics")) {
					if (!this.dataGridView1.Rows[i].Cells["Flag"].Value.ToString().Equals("PIT")) {
						this.dataGridView1.Rows[i].Cells["Flag"].Style.ForeColor = coloreTesto;
						if (i % 2 == 0) {
							this.dataGridView1.Rows[i].Cells["Flag"].Style.BackColor = coloreSfondo;
						} else {
							this.dataGridView1.Rows[i].Cells["Flag"].Style.BackColor = coloreSfondoAlternate;
						}
					}
				}
				if (i % 2 == 0) {
					row.DefaultCellStyle.BackColor = coloreSfondo;
					row.DefaultCellStyle.ForeColor = coloreTesto;
				} else {
					row.DefaultCellStyle.BackColor = coloreSfondoAlternate;
					row.DefaultCellStyle.ForeColor = coloreTesto;
				}
				i++;
			}
		}

		/// <summary>
		/// Signature of saveDelegate, which the owner calls to save every panel.
		/// </summary>
		public delegate void DelegateSaveAll (bool s);
		public DelegateSaveAll saveDelegate;

		/// <summary>
		/// Enables saving just long enough for one SaveSettings write, then disables it again, so
		/// only explicit saves reach config.ini.
		/// </summary>
		public void SalvaPannello(bool saving)
		{
			if (saving) {
				this.SaveEnabled = true;
				this.SaveSettings();
				this.SaveEnabled = false;
			}
		}
		
		/// <summary>
		/// Steps through 8, 9, 10, 11 and 12 points and wraps from 12 back to 8. New rows pick up
		/// the current size in calculateRaceRanking, and row heights are recomputed only when row
		/// headers are shown.
		/// </summary>
		void IncreaseFontSize_Click(object sender, EventArgs e)
		{
			indiceFontSize++;
			if (indiceFontSize >= arrayFontSize.Length)
				indiceFontSize = 0;
			
			foreach (DataGridViewRow r in this.dataGridView1.Rows) {
				r.DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);
			}
			if (this.dataGridView1.RowHeadersVisible) {
				this.dataGridView1.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllHeaders);
			}
		}
		
		/// <summary>
		/// Steps down and wraps from 8 back to 12 points (index 4), applying the size to every
		/// existing row.
		/// </summary>
		void DecreaseFontSize_Click(object sender, EventArgs e)
		{
			indiceFontSize--;
			if (indiceFontSize < 0)
				indiceFontSize = 4;

			foreach (DataGridViewRow r in this.dataGridView1.Rows) {
				r.DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);
			}
			if (this.dataGridView1.RowHeadersVisible) {
				this.dataGridView1.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllHeaders);
			}
		}
	}
}
