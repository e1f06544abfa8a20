/*
 * Shows race results for one panel kind, chosen by the form's Name, in a grid hosted inside a tab
 * page. Lap and gap lists show one car at a time, while stint summary, pit stop and percent
 * analysis panels collect several checked cars. The full constructor applies size and position,
 * builds the hide menus and, for gap lists, a Versus menu, loads settings, fills the car checklist
 * from the SetUp and draws the grid through UpdateGrids. A check change then runs
 * myCheckedListBox1, which either swaps the single shown car and redraws, or passes the car to
 * AggiungiMacchinaInDatagrid, which keeps TracciaSelezionata, TracciaSelezionataNum and
 * stringaTracceSel in step. User changes add an asterisk to the parent tab title, and
 * SalvaPannello saves settings through saveDelegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// programma windows form associato alle la finestre di lap list e gap list 
    /// consente di visualizzare e confrontare i risultati di piu macchine in una tabella
    /// </summary>
    public partial class CarTable : Form
    {
        /// <summary>
        /// delegato per salvataggio file, puntato al metodo omonimo
        /// </summary>
        public DelegateSaveAll saveDelegate;

        private Color coloreSfondo;
        private Color coloreTesto;
        private Color coloreSfondoAlternate;
        private Color color1;
        private Color color2;
        private Color color3;
        private Color color4;
        private Color color5;
        private Color color6;
        private Color color7;
        /// <summary>
        /// Main form of the program: it supplies box and invertedColors, and its updateMode
        /// delegate is invoked after every class change.
        /// </summary>
        private Principale panPrinc;
        /// <summary>
        /// Tab page hosting this form; an asterisk appended to its Text marks the page as modified.
        /// </summary>
        private TabPage parentPage;
        /// <summary>
        /// setup, setupNew and vecchioSetup all start as the same SetUp passed to the constructor;
        /// setup is the one used to fill the car list and to look up car indexes.
        /// </summary>
        private SetUp setup;
        private SetUp setupNew;
        private Box boxNew;
        private SetUp vecchioSetup;
        /// <summary>
        /// giri and giriNew both start as the constructor's LapList; giri gives each car's laps and
        /// is passed to UpdateGrids.
        /// </summary>
        private LapList giri;
        private LapList giriNew;
        /// <summary>
        /// Set to null before a redraw whenever the shown car or the gap reference changes.
        /// </summary>
        private LapList OldList;
        private Box box;
        private ToolStripDropDownButton menuGapVersus;
        /// <summary>
        /// False while the constructor builds the form, true after the first draw, and raised only
        /// around the settings calls in SalvaPannello and during check handling.
        /// </summary>
        private bool SaveEnabled;
        private ToolStripMenuItem leaderItem;
        /// <summary>
        /// Border and title bar size, measured as outer size minus client area once the saved size
        /// has been applied.
        /// </summary>
        private int deltaWidth;
        private int deltaHeight;
        private int AbsLongest;
        private byte includeSafety;
        private bool programmaticScroll;
        /// <summary>
        /// While true, AggiungiMacchinaInDatagrid does nothing, so checks restored by
        /// AggiornaListaVetture don't add the same car again.
        /// </summary>
        private bool doNotFire;
        private bool selecting;
        /// <summary>
        /// While true, myCheckedListBox1 does not mark the parent tab as modified.
        /// </summary>
        private bool updating;
        private ToolStripMenuItem compareItem;
        private ToolStripDropDownButton menuCompare;
        private SetUp setupCompare;
        private int numeroColonne;
        /// <summary>
        /// Index into arrayFontSize; its default of 0 selects 8 point.
        /// </summary>
        private int indiceFontSize;
        /// <summary>
        /// Created with Commons.NumSectors entries in the constructor, one value per sector.
        /// </summary>
        private int[] bestAVGSectorsStep1;
        private int[] bestAVGSectorsStep2;
        private int[] bestAVGSectorsStep3;
        private double bestAVGSpeedStep1;
        private double bestAVGSpeedStep2;
        private double bestAVGSpeedStep3;
        private int indiceBestAvgLaptimeStep1;
        private int indiceBestAvgLaptimeStep2;
        private int indiceBestAvgLaptimeStep3;
        private int indiceBestAvgSpeedStep1;
        private int indiceBestAvgSpeedStep2;
        private int indiceBestAvgSpeedStep3;
        private int[] indiceBestAvgSectorsStep1;
        private int[] indiceBestAvgSectorsStep2;
        private int[] indiceBestAvgSectorsStep3;
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem allClassesToolStripMenuItem;
        private ToolStripMenuItem lMP1ToolStripMenuItem;
        private ToolStripMenuItem lMP2ToolStripMenuItem;
        private ToolStripMenuItem gTPROToolStripMenuItem;
        private ToolStripMenuItem gTAMToolStripMenuItem;
        private ToolStripMenuItem gT3ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private BackgroundWorker backgroundWorker1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private CheckedListBox checkedListBox1;
        private DataGridView dataGridView1;
        private SplitContainer splitContainer1;
        private CheckBox checkBox1;
        private ToolStripMenuItem prototypesToolStripMenuItem;
        private ToolStripMenuItem fontSize;
        private ToolStripMenuItem IncreaseFontSize;
        private ToolStripMenuItem decreaseFontSize;

        int numRowsStintR = 7;
        int numRowsPitR = 7;
        /// <summary>
        /// Car number shown by lap and gap lists; -1 means no car is selected and clears the grid
        /// state.
        /// </summary>
        private short numeroAutoSelezionata = -1;
        /// <summary>
        /// Class filter used by AggiornaListaVetture: -1 all, 0 to 4 a single class, 5 LMP1 and
        /// LMP2 together, matching the labels set in SetClass.
        /// </summary>
        public short ClassView = -1;
        /// <summary>
        /// Gap reference: -1 is the leader, otherwise the Versus item index minus one, so the first
        /// car listed after Leader gives 0.
        /// </summary>
        public short calcGapVS = -1;
        /// <summary>
        /// Indexed by the car's position in the SetUp (FindIndexByNumber), not by its race number.
        /// </summary>
        private bool[] TracciaSelezionata = new bool[Commons.MAXNUMVETT];
        /// <summary>
        /// Race numbers of checked cars in the order they were checked; AggiornaListaVetture uses
        /// it to restore checks.
        /// </summary>
        private List<short> TracciaSelezionataNum = new List<short>();
        /// <summary>
        /// Checked numbers joined by commas, for example cars 7 then 22 give "7,22".
        /// </summary>
        private string stringaTracceSel = "";
        private bool refreshStatus = true;
        private List<int[]> AbsLongestList = new List<int[]>();
        private List<int[]> OldAbsLongestList = new List<int[]>();
        private List<int[]> AbsBestList = new List<int[]>();
        private List<int[]> AbsBestAVGList = new List<int[]>();
        /// <summary>
        /// True until the end of the full constructor.
        /// </summary>
        private bool opening = true;
        private bool goToLastRow = true;
        private string hiddenColumns = "";
        /// <summary>
        /// Font sizes in points, selected by indiceFontSize.
        /// </summary>
        private float[] arrayFontSize = new float[] { 8f, 9f, 10f, 11f, 12f };
        private int[] arrayGiriVeloci = new int[Commons.MAXCARNUM];
        private int bestAVGLaptimeStep1 = Commons.MSPERDAY;
        private int bestAVGLaptimeStep2 = Commons.MSPERDAY;
        private int bestAVGLaptimeStep3 = Commons.MSPERDAY;

        /// <summary>
        /// delegato per salvataggio file, puntato al metodo omonimo
        /// </summary>
        public delegate void DelegateSaveAll(bool update);

        /// <summary>
        /// Inizializer per la Find
        /// </summary>
        /// <param name="Title">Titolo da assegnare</param>
        /// <param name="Colonne">colonne da popolare</param>
        public CarTable(string Title, List<string> Colonne)
        {
            // Short form used only for a titled grid with plain columns; it sets up no menus,
            // setup, settings or save delegate.
            InitializeComponent();
            this.Text = Title;
            foreach (var colonna in Colonne)
            {
                dataGridView1.Columns.Add(colonna, colonna);
            }
            // TopLevel must be false so the form can be placed as a child control.
            this.TopLevel = false;
        }

        /// <summary>
        /// aggiunge una riga al menu, cliccandola si nasconde una riga (dataNome) del datagrid (solo stintsResume)
        /// </summary>
        /// <param name="menuText"> testo da visualizzare</param>
        /// <param name="rowNumber">numero della riga ( data)</param>
        private void addHiderRowToMenu(string menuText, int rowNumber)
        {
            var hideMenu = new ToolStripMenuItem();
            hideMenu.Text = menuText;

            hideMenu.CheckOnClick = true;
            // The lambda captures rowNumber, so each menu item passes its own row index to
            // hideRow.
            hideMenu.Click += (sender, e) => hideRow(sender, e, rowNumber);
            hideMenu.BackColor = Color.Black;
            hideMenu.ForeColor = Color.White;
            //aggiunge la riga al menu, per permettere all utente di visualizzarla o nasconderla
            this.toolStripMenuItem2.DropDownItems.Add(hideMenu);
        }

        /// <summary>
        /// Inizializer per la FindSession
        /// </summary>
        /// <param name="Name">nome del prog da rilanciare al caricamento file</param>
        /// <param name="Title">Titolo della pagina</param>
        /// <param name="coords">coordinate dello schermo</param>
        /// <param name="Colonne">colonne da aggiungere</param>
        /// <param name="parentSetup">setup della sessione</param>
        /// <param name="parent">padre della pagina ( tab page)</param>
        /// <param name="openLyt">caricato da layout?</param>
        /// <param name="principale">form principale del programma</param>
        public CarTable(string Name, string Title, List<string> Colonne, String[] coords, SetUp parentSetup, TabPage parent, bool openLyt, Principale principale, LapList record, Box box)
        {
            // The save delegate is wired before anything else so the owner can call SalvaPannello
            // through it.
            saveDelegate = SalvaPannello;
            SaveEnabled = false;
            InitializeComponent();
            panPrinc = principale;
            giri = record;
            giriNew = record;
            this.parentPage = parent;
            this.Text = Title;
            this.Name = Name;
            // Custom renderer for the menu strip's pressed look.
            this.menuStrip1.Renderer = new PressedRenderer();
            this.numeroColonne = Colonne.Count;

            foreach (var colonna in Colonne)
            {
                dataGridView1.Columns.Add(colonna, colonna);
            }

            this.TopLevel = false;
            // coords order is width, height, top, left; at least four numeric strings are needed,
            // and a non-numeric one makes Convert.ToInt32 throw FormatException.
            this.Width = Convert.ToInt32(coords[0]);
            this.Height = Convert.ToInt32(coords[1]);
            this.Top = Convert.ToInt32(coords[2]);
            this.Left = Convert.ToInt32(coords[3]);
            // Measured after the saved size is applied, so the deltas hold the frame size for this
            // form.
            this.deltaWidth = this.Width - this.ClientRectangle.Width;
            this.deltaHeight = this.Height - this.ClientRectangle.Height;
            this.KeyPreview = true;
            // Copying from the grid always includes the column header text.
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            // Arial at arrayFontSize[indiceFontSize], keeping the grid's current style; with the
            // default index this is 8 point.
            dataGridView1.DefaultCellStyle.Font = new Font("Arial", arrayFontSize[indiceFontSize], dataGridView1.DefaultCellStyle.Font.Style);
            
            for (int i = 0; i < Commons.MAXNUMVETT; i++)
            {
                this.TracciaSelezionata[i] = false;
            }
            setupNew = parentSetup;
            setup = parentSetup;
            boxNew = box;
            vecchioSetup = parentSetup;
            // The constructor's box parameter goes to boxNew and is used for the first draw, while
            // later redraws use the main form's box.
            this.box = principale.box;

            //aggiorna le liste ( crea array d interi per i settori migliori)
            this.bestAVGSectorsStep1 = new int[Commons.NumSectors];
            this.bestAVGSectorsStep2 = new int[Commons.NumSectors];
            this.bestAVGSectorsStep3 = new int[Commons.NumSectors];
            this.indiceBestAvgSectorsStep1 = new int[Commons.NumSectors];
            this.indiceBestAvgSectorsStep2 = new int[Commons.NumSectors];
            this.indiceBestAvgSectorsStep3 = new int[Commons.NumSectors];   

            {
                toolStripMenuItem2.BackColor = Color.Transparent;
                toolStripMenuItem2.ForeColor = Color.White;
                toolStripMenuItem1.BackColor = Color.Transparent;
                toolStripMenuItem1.ForeColor = Color.White;
                fontSize.BackColor = Color.Transparent;
                fontSize.ForeColor = Color.White;

                // One checkable item per column, named after it and wired to HideColumn, so a
                // column can be toggled from the menu.
                foreach (var colonna in Colonne)
                {
                    var hiderMenu = new ToolStripMenuItem();
                    hiderMenu.Text = colonna;
                    hiderMenu.Name = colonna;
                    hiderMenu.CheckOnClick = true;
                    hiderMenu.Click += this.HideColumn;

                    hiderMenu.BackColor = Color.Black;
                    hiderMenu.ForeColor = Color.White;
                    this.toolStripMenuItem2.DropDownItems.Add(hiderMenu);
                }
                // A separator then a Car List toggle follow the column items in the same dropdown.
                ToolStripSeparator separator = new ToolStripSeparator();
                
                separator.BackColor = Color.Black;
                separator.ForeColor = Color.Black;
                separator.Height = 1;
                this.toolStripMenuItem2.DropDownItems.Add(separator);

                var carListMenu = new ToolStripMenuItem();
                carListMenu.Text = "Car List";
                carListMenu.CheckOnClick = true;
                carListMenu.Click += this.HideCarList;
                carListMenu.BackColor = Color.Black;
                carListMenu.ForeColor = Color.White;
                this.toolStripMenuItem2.DropDownItems.Add(carListMenu);
                // Both dropdowns stay open after an item click, so several columns or sizes can be
                // toggled in one go.
                toolStripMenuItem2.DropDown.Closing += DropDown_Closing;
                fontSize.DropDown.Closing += DropDown_Closing;

            }

            //inizializza per percent analisys
            if (this.Name.Equals("PercentAnalisys"))
            {
                this.bestAVGSpeedStep1 = 0;
                this.bestAVGSpeedStep2 = 0;
                this.bestAVGSpeedStep3 = 0;
                this.bestAVGLaptimeStep1 = Commons.MSPERDAY;
                this.bestAVGLaptimeStep2 = Commons.MSPERDAY;
                this.bestAVGLaptimeStep3 = Commons.MSPERDAY;
                this.bestAVGSectorsStep1 = new int[Commons.NumSectors];
                this.bestAVGSectorsStep2 = new int[Commons.NumSectors];
                this.bestAVGSectorsStep3 = new int[Commons.NumSectors];
                this.indiceBestAvgSectorsStep1 = new int[Commons.NumSectors];
                this.indiceBestAvgSectorsStep2 = new int[Commons.NumSectors];
                this.indiceBestAvgSectorsStep3 = new int[Commons.NumSectors];
                for (int i = 0; i < Commons.NumSectors; i++)
                {
                    bestAVGSectorsStep1[i] = Commons.MSPERDAY;
                    bestAVGSectorsStep2[i] = Commons.MSPERDAY;
                    bestAVGSectorsStep3[i] = Commons.MSPERDAY;

                }
                dataGridView1.Columns.Clear();
                AggiornaColonnePercent();
            }
            //nasconde la check box e aggiunge il menu a tendina 
            if (this.Name.Contains("GapList"))
            {
                this.menuGapVersus = new ToolStripDropDownButton("Versus");
                this.menuGapVersus.BackColor = Color.Transparent;
                this.menuGapVersus.ForeColor = Color.White;

                this.leaderItem = new ToolStripMenuItem();
                this.leaderItem.Name = "Leader";
                this.leaderItem.Text = "Leader";
                this.leaderItem.Click += this.OnGapVersusClick;
                this.leaderItem.BackColor = Color.Black;
                this.leaderItem.ForeColor = Color.White;

                this.menuGapVersus.DropDownItems.Add(this.leaderItem);

                ToolStripItemCollection cItems = this.menuGapVersus.DropDownItems;
                // The foreach casts each item to ToolStripMenuItem, which holds because only menu
                // items were added.
                foreach (ToolStripMenuItem menui in cItems)
                {
                    menui.Checked = false;
                    if (menui.Name.Equals("Leader"))
                        menui.Checked = true;
                }
                this.menuStrip1.Items.Add(this.menuGapVersus);

                this.checkBox1.Visible = false;
            }

            // Called before AggiornaListaVetture, which restores checks from numeroAutoSelezionata
            // and TracciaSelezionataNum.
            LoadSettings();
            //aggiorna vetture
            AggiornaListaVetture(-1, setup);




            // Stint and pit tables keep row headers and size columns to the shown cells; all other
            // panels hide row headers and stretch columns to fill.
            if ((this.Name.Equals("StintsResume")) || (this.Name.Equals("PitStops")))
            {
                dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader;
                Commons.SetColumnSortMode(dataGridView1, DataGridViewColumnSortMode.NotSortable);
            }
            else
            {
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }


            // Row hiders for the stint summary go after the column items and Car List, each tied
            // to one row of StintsResumeGridColumns.
            if (this.Name.Equals("StintsResume"))
            {
                this.addHiderRowToMenu("Driver", (int)StintsResumeGridColumns.Driver);
                this.addHiderRowToMenu("Length", (int)StintsResumeGridColumns.Length);
                this.addHiderRowToMenu("Average", (int)StintsResumeGridColumns.Average);
                this.addHiderRowToMenu("Fastest", (int)StintsResumeGridColumns.Fastest);
                this.addHiderRowToMenu("PitStop", (int)StintsResumeGridColumns.PitStop);
                this.addHiderRowToMenu("Driv Time", (int)StintsResumeGridColumns.EquipageTotalTime);
                this.addHiderRowToMenu("IN hour", (int)StintsResumeGridColumns.inHourColumn);
            }

            SettaControlli();
            // First draw of the grid, using boxNew and the car chosen by any restored selection.
            UpdateGrids(numeroAutoSelezionata, giri, setup, boxNew, true);
            SaveEnabled = true;
            //segna come modifica il pannello
            string nomepagina = parentPage.Text;
            if (!parentPage.Text.Contains("*") && !openLyt)
                parentPage.Text = nomepagina + "*";
            opening = false;
            // Sort mode is first set to NotSortable by the helper, then every column is switched
            // to Programmatic, so header clicks never sort on their own.
            Commons.SetColumnSortMode(dataGridView1, DataGridViewColumnSortMode.NotSortable);
            foreach (DataGridViewColumn item in dataGridView1.Columns)
            {
                item.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            // The check handler is attached only now, so checks made during construction skip it.
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.myCheckedListBox1);
            if ((this.Name.Equals("PitStops")) || this.Name.Equals("PercentAnalisys"))
                this.checkBox1.Visible = false;
            // Colours follow the main form's inverted colour setting.
            UpdateColors(panPrinc.invertedColors);
        }
        /// <summary>
        /// gestre la la chiusura dei dropd down dei menu, se clicco su un item non si lascia chiudere
        /// </summary>
        protected void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Only a close caused by clicking an item is cancelled; clicking elsewhere or pressing
            // Escape still closes the dropdown.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                e.Cancel = true;
        }
        #region eventi 


        /// <summary>
        /// associato ai comandi del menu di comparazione
        /// </summary>
        public void OnCompareClick(Object sender, System.EventArgs e)
        {
            // sender must be a ToolStripMenuItem whose OwnerItem is a ToolStripDropDownButton,
            // otherwise the cast throws InvalidCastException.
            ToolStripDropDownButton menu = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            if (this.Name.Contains("LapList"))
                DeselectMenuItems(menu, ((ToolStripMenuItem)sender).Name);

            ToolStripItemCollection cItems = menu.DropDownItems;
            if (this.Name.Contains("LapList"))
                uncheckItems();

            String stringaParap = ((ToolStripMenuItem)sender).Text;

            // The item text starts with the car number and a space, so "7 Name" gives car 7; a
            // non-numeric first word makes Convert.ToInt16 throw.
            String[] lista = stringaParap.Split(' ');
            // The trailing asterisk marks the comparison car in the title and in the name passed
            // to RemoveCarPercent.
            String newValue1 = stringaParap + "*";
            Int16 auto = Convert.ToInt16(lista[0]);

            if (this.Name.Contains("LapList"))
                this.Text = "LapList - #" + newValue1;
            List<Lap> res = new List<Lap>();
            // The comparison laps are read whether the item is being checked or unchecked; they
            // are used only in the checked branch.
            res = giri.Open(".\\Live\\LapStructComp.lmc", setupCompare, auto);
            if (((ToolStripMenuItem)sender).Checked)
            {
                

                AggiungiAutoComparazione(auto, res, setupCompare, box, true);
                
            }
            else
            {
                // On uncheck a lap list resets its title and clears its rows, percent analysis
                // removes the starred car, and other panels do nothing.
                if (this.Name.Contains("LapList"))
                {
                    this.Text = "LapList";
                    this.dataGridView1.Rows.Clear();
                }
                else
                    if (this.Name.Contains("Percent"))
                        RemoveCarPercent(auto, stringaParap + "*");

            }

        }

        /// <summary>
        /// associato al comando di comparazione gap vs leader
        /// </summary>
        public void OnGapVersusClick(Object sender, System.EventArgs e)
        {
            ToolStripDropDownButton menu = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;

            DeselectMenuItems(menu, ((ToolStripMenuItem)sender).Name);
            ToolStripItemCollection cItems = menu.DropDownItems;
            // Leader is item 0, so Leader gives -1 and the first car after it gives 0.
            this.calcGapVS = Convert.ToInt16(cItems.IndexOf((ToolStripMenuItem)sender) - 1);

            // With no car shown there is nothing to redraw; the new reference is used on the next
            // selection.
            if (numeroAutoSelezionata != -1)
            {
                OldList = null;
                UpdateGrids(numeroAutoSelezionata, giri, setup, box, true);
            }
        }

        /// <summary>
        /// porta la finestra in primo piano al click sul datagrid
        /// </summary>
        private void dataGridView1_Click(Object sender, System.EventArgs e)
        {
            this.BringToFront();
        }

        private void dataGridView1_MouseUp(Object sender, MouseEventArgs e)
        {
            // A right click selects every cell and opens the copy menu at the pointer; selecting
            // is true only while this runs.
            if (e.Button == MouseButtons.Right)
            {
                selecting = true;
                dataGridView1.SelectAll();
                contextMenuStrip1.Top = e.Y;
                contextMenuStrip1.Left = e.X;
                contextMenuStrip1.Show(this, e.Location);
                selecting = false;
            }
        }

        /// <summary>
        /// associato al click su un checklistbox
        /// </summary>
        private void checkedListBox1_Click(Object sender, System.EventArgs e)
        {
            this.BringToFront();
        }

        private void menuStrip1_Click(Object sender, System.EventArgs e)
        {
            this.BringToFront();
        }

        private void Form3_Click(Object sender, System.EventArgs e)
        {
            this.BringToFront();
        }
        #endregion

        #region metodi generici

        /// <summary>
        /// aggiorna la lista delle vetture in base alla classe della vettura
        /// </summary>
        /// <param name="classe">classe della vettura, -1 per tutte</param>
        public void AggiornaListaVetture(int classe, SetUp ss)
        {
            // For gap lists the Versus menu is rebuilt with Leader first, keeping the rule that a
            // car's menu index is one more than calcGapVS.
            this.checkedListBox1.Items.Clear();
            if (this.Name.Contains("GapList"))
            {
                this.menuGapVersus.DropDownItems.Clear();
                this.leaderItem = new ToolStripMenuItem();
                this.leaderItem.Name = "Leader";
                this.leaderItem.Text = "Leader";
                this.leaderItem.BackColor = Color.Black;
                this.leaderItem.ForeColor = Color.White;
                this.leaderItem.Click += this.OnGapVersusClick;
                this.menuGapVersus.DropDownItems.Add(this.leaderItem);
            }

            // A null SetUp leaves the list empty, and the Versus menu holds only Leader.
            if (ss != null)
                foreach (SetupElement s in ss.setupList)
                {
                    // -1 and 5 both pass this test; 5 is narrowed below to classes 0 and 1, so
                    // with 5 a class 2 car passes here but is skipped at the next test.
                    if ((classe == -1) || (classe == 5) || (s.ClasseVettura == classe))
                    {
                        // Entries numbered 0 or below are never listed.
                        if (s.Numero > 0)
                        {
                            int res = ss.FindIndexByNumber(s.Numero);
                            // Item text is "number name"; the handlers get the number back by
                            // splitting on the first space.
                            String tmp = s.Numero.ToString() + " " + s.Nome;
                            if ((classe != 5) || ((s.ClasseVettura == 0) || (s.ClasseVettura == 1)))
                            {

                                int indx = this.checkedListBox1.Items.Add(tmp);

                                // Lap and gap lists re-check only the car they show; doNotFire
                                // keeps the add path from running for it.
                                if ((s.Numero == this.numeroAutoSelezionata) && ((this.Name.Contains("GapList")) || (this.Name.Contains("LapList"))))
                                {

                                    //aggiunge la macchina premuta dall'utente tra quelle selezionare (controllo)
                                    this.doNotFire = true;
                                    this.checkedListBox1.SetItemChecked(indx, true);
                                    this.doNotFire = false;

                                }
                                else if ((this.Name.Contains("Stint")) || (this.Name.Contains("PitStop")) || (this.Name.Equals("PercentAnalisys")))
                                {
                                    this.doNotFire = true;
                                    {


                                        bool controllo;
                                        Predicate<short> isThisCar = delegate (short o) { return o == s.Numero; };
                                        controllo = TracciaSelezionataNum.Exists(isThisCar);
                                        if (controllo)
                                            checkedListBox1.SetItemChecked(indx, true);
                                    }

                                    this.doNotFire = false;
                                }

                                // Each listed car also gets a Versus item in list order, so
                                // calcGapVS equals the car's position in the filtered list.
                                if (this.Name.Contains("GapList"))
                                {


                                    this.leaderItem = new ToolStripMenuItem();
                                    this.leaderItem.Text = tmp;
                                    this.leaderItem.Name = tmp;
                                    this.leaderItem.BackColor = Color.Black;
                                    this.leaderItem.ForeColor = Color.White;
                                    this.leaderItem.Click += this.OnGapVersusClick;
                                    this.menuGapVersus.DropDownItems.Add(this.leaderItem);
                                }
                            }
                        }
                    }

                }
            // After a rebuild the menu goes back to Leader; a class change (SetClass) resets
            // calcGapVS with it, while a refresh keeps it.
            if (this.Name.Contains("GapList"))
            {
                ToolStripItemCollection cItems = this.menuGapVersus.DropDownItems;
                foreach (ToolStripMenuItem menui in cItems)
                {
                    menui.Checked = false;
                    if (menui.Name.Equals("Leader"))
                        menui.Checked = true;
                }
            }
        }

        /// <summary>
        /// seleziona nel menu solo la voce indicata
        /// </summary>
        /// <param name="m">menu da aggiornare</param>
        /// <param name="nomeItem">nome della voce da selezionare</param>
        private void DeselectMenuItems(ToolStripDropDownButton m, String nomeItem)
        {
            // Works like a radio group: every item is unchecked and only the one whose Name
            // matches is checked; none is checked if no Name matches.
            ToolStripItemCollection cItems = m.DropDownItems;

            foreach (ToolStripMenuItem menui in cItems)
            {
                menui.Checked = false;
                if (menui.Name.Equals(nomeItem))
                    menui.Checked = true;
            }
        }

        #endregion

        #region eventi modifica hitory page
        private void Form3_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing the panel marks its tab as modified unless it already is.
            string newValue = this.parentPage.Text;
            if (!this.parentPage.Text.Contains("*"))
                this.parentPage.Text = newValue + "*";
        }
        #endregion

        #region metodi per salvataggio

        /// <summary>
        /// salva eventuali modifiche sulla pagina e la segna come salvata
        /// </summary>
        public void SalvaPannello(bool saving)
        {
            // Does nothing when saving is false; otherwise SaveEnabled is raised only around the
            // two SaveSettings calls, one with -1 and one without arguments.
            if (saving)
            {
                {
                    this.SaveEnabled = true;
                    this.SaveSettings(-1);
                    this.SaveSettings();
                    this.SaveEnabled = false;

                }
            }
        }
        #endregion

        #region metodi per quando si toglie o aggiunge macchina dallo stintsResume e da pit
        /// <summary>
        /// aggiunge o toglie la vettura selezionata nella lista dal datagrid
        /// </summary>
        /// <param name="checkStatus">nuovo stato della voce ("Checked" o "Unchecked")</param>
        /// <param name="ind">indice della voce nella lista</param>
        private void AggiungiMacchinaInDatagrid(string checkStatus, int ind)
        {
            // Skipped entirely while doNotFire is set, so restored checks change neither the grid
            // nor the selection lists.
            if (!this.doNotFire)
            {
                if (checkStatus.Equals("Checked"))
                {
                    // The car number is the first word of the item text, for example "22 Name"
                    // gives 22.
                    String[] lista = checkedListBox1.Items[ind].ToString().Split(' ');
                    Int16 auto = Convert.ToInt16(lista[0]);
                    String nomeAuto = checkedListBox1.Items[ind].ToString();
                    // Only the stint summary also refreshes colours after adding a car.
                    if (this.Name.Equals("StintsResume"))
                    {
                        AddCarStintsResume(auto, nomeAuto, true);
                        RinfrescaColori(nomeAuto);
                    }
                    else if (this.Name.Equals("PitStops"))
                        AddCarPitStops(auto, nomeAuto, true);
                    else if (this.Name.Equals("PercentAnalisys"))
                        AddCarPercent(giri.ListaGiriMacchina(auto), auto, nomeAuto, true);

                    // The SetUp position of the car indexes TracciaSelezionata, so the flag goes
                    // with the car's place in the setup, not its number.
                    int indice = setup.FindIndexByNumber(auto);
                    TracciaSelezionata[indice] = true;
                    TracciaSelezionataNum.Add(auto);
                    stringaTracceSel = "";
                    // Rebuilt in full: numbers 7 and 22 give ",7,22", and the first character is
                    // then dropped to leave "7,22".
                    foreach (short num in TracciaSelezionataNum)
                    {
                        stringaTracceSel = stringaTracceSel + "," + num.ToString();
                    }
                    stringaTracceSel = stringaTracceSel.Substring(1);
                }
                else
                {
                    String[] lista = checkedListBox1.Items[ind].ToString().Split(' ');
                    Int16 auto = Convert.ToInt16(lista[0]);
                    String nomeAuto = checkedListBox1.Items[ind].ToString();
                    if (this.Name.Equals("StintsResume"))
                        RemoveCarStintsResume(auto, nomeAuto);
                    else if (this.Name.Equals("PitStops"))
                        RemoveCarPitStops(auto, nomeAuto);
                    else if (this.Name.Equals("PercentAnalisys"))
                        RemoveCarPercent(auto, nomeAuto);

                    int indice = setup.FindIndexByNumber(auto);
                    TracciaSelezionata[indice] = false;
                    TracciaSelezionataNum.Remove(auto);
                    stringaTracceSel = "";
                    foreach (short num in TracciaSelezionataNum)
                    {
                        stringaTracceSel = stringaTracceSel + "," + num.ToString();
                    }
                    // After the last car is removed the string is empty, so the leading comma is
                    // dropped only when there is one.
                    if (stringaTracceSel.Length > 0)
                        stringaTracceSel = stringaTracceSel.Substring(1);
                }
            }
        }

        /// <summary>
        /// disattiva l'atto del checked o unchecked di un elemento 
        /// serve per aggirare l'evento di deselezionare tutte le vetture all'inizio ( cosi non mi rompe i coglioni)
        /// </summary>
        private void myCheckedListBox1(Object sender, ItemCheckEventArgs e)
        {
            int i = 0;
            // The handler detaches itself so its own SetItemCheckState calls don't run it again,
            // and reattaches at the end.
            this.checkedListBox1.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.myCheckedListBox1);
            SaveEnabled = true;
            if ((!this.Name.Equals("StintsResume")) && (!this.Name.Equals("PitStops")) && (!this.Name.Equals("PercentAnalisys")))
            {
                // Lap and gap lists hold one car: checking one unchecks every other item before
                // the new car is drawn.
                if (e.NewValue.ToString().Equals("Checked"))
                {
                    this.OldList = null;
                    for (i = 0; i < checkedListBox1.Items.Count; i++)
                    {
                        if (i != e.Index)
                            checkedListBox1.SetItemCheckState(i, CheckState.Unchecked);
                    }
                    // The car number is read from the list's Text; if its first word is empty,
                    // nothing is redrawn.
                    String[] lista = checkedListBox1.Text.Split(' ');
                    if (lista[0].Length > 0)
                    {
                        Int32 auto = Convert.ToInt16(lista[0]);

                        this.numeroAutoSelezionata = (short)auto;
                        this.dataGridView1.Rows.Clear();
                        // The grid is hidden while UpdateGrids refills it, then shown again with
                        // Fill sizing.
                        this.dataGridView1.Visible = false;
                        UpdateGrids(this.numeroAutoSelezionata, giri, setup, box, true);
                        dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        dataGridView1.Visible = true;

                    }
                }
                else
                {
                    // Unchecking the shown car resets the title, sets numeroAutoSelezionata to -1
                    // and empties the grid.
                    this.menuStrip1.BackColor = Color.Black;
                    if (this.Name.Contains("LapList"))
                        this.Text = "LapList";
                    else this.Text = "GapList";
                    this.numeroAutoSelezionata = -1;
                    dataGridView1.Rows.Clear();
                }
            }
            else
            {
                // ItemCheck fires before the state changes, so NewValue is the coming state that
                // is passed on.
                AggiungiMacchinaInDatagrid(e.NewValue.ToString(), e.Index);
                // CheckedItems still counts the car being removed, so a count of 1 on uncheck
                // means the last car is leaving; percent analysis keeps its columns.
                if ((e.NewValue.ToString().Equals("Unchecked")) && (checkedListBox1.CheckedItems.Count == 1) && (!this.Name.Equals("PercentAnalisys")))
                    dataGridView1.Columns.Clear();
            }


            Commons.SetColumnSortMode(dataGridView1, DataGridViewColumnSortMode.NotSortable);





            String nomepagina = parentPage.Text;
            // The tab is marked as modified unless updating is set.
            if ((!updating) && (!parentPage.Text.Contains("*")))
                parentPage.Text = nomepagina + "*";
            SaveEnabled = false;
            this.doNotFire = false;

            // Rows added during the change get the current font size again.
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                r.DefaultCellStyle.Font = new Font("Arial", arrayFontSize[indiceFontSize], dataGridView1.DefaultCellStyle.Font.Style);
            }
            // Only panels with row headers shown, stint and pit tables, resize their rows to fit
            // headers.
            if (dataGridView1.RowHeadersVisible)
            {
                dataGridView1.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllHeaders);
            }
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.myCheckedListBox1);
        }
        #endregion

        #region eventi per cambio classe
        /// <summary>
        /// seleziona nel menu delle classi solo la voce indicata
        /// </summary>
        /// <param name="nomeItem">nome della voce da selezionare</param>
        private void DeselectMenuItems(String nomeItem)
        {
            ToolStripItemCollection cItems = this.toolStripMenuItem1.DropDownItems;

            foreach (ToolStripMenuItem menui in cItems)
            {
                menui.Checked = false;
                if (menui.Name.Equals(nomeItem))
                    menui.Checked = true;
            }
        }

        /// <summary>
        /// deseleziona tutte le vetture della lista
        /// </summary>
        private void uncheckItems()
        {
            for (int i = 0; i < this.checkedListBox1.Items.Count; i++)
            {
                if (this.checkedListBox1.GetItemChecked(i))
                {
                    this.checkedListBox1.SetItemChecked(i, false);
                }
            }
        }

        public void SetClass(short Class)
        {
            // The class code maps to the menu label; codes outside -1 to 5 keep the old label.
            this.ClassView = Class;
            if (Class == -1)
                this.toolStripMenuItem1.Text = "All Classes";
            else if (Class == 0)
                this.toolStripMenuItem1.Text = "LMP1";
            else if (Class == 1)
                this.toolStripMenuItem1.Text = "LMP2";
            else if (Class == 2)
                this.toolStripMenuItem1.Text = "GT PRO";
            else if (Class == 3)
                this.toolStripMenuItem1.Text = "GT AM";
            else if (Class == 4)
                this.toolStripMenuItem1.Text = "GT3";
            else if (Class == 5)
                this.toolStripMenuItem1.Text = "LMP1 + LMP2";
            // Unchecking runs with the check handler attached, so each checked car takes the usual
            // removal path before the list is cleared.
            this.uncheckItems();
            this.checkedListBox1.Items.Clear();
            this.dataGridView1.Rows.Clear();
            // The Versus menu is rebuilt for the new class and shows Leader, so the gap reference
            // goes back to the leader as well.
            this.calcGapVS = -1;
            // The list, and for gap lists the Versus menu, is rebuilt for the new class.
            this.AggiornaListaVetture(ClassView, setup);

        }
        /// <summary>
        /// riscrive in lista le vetture in base classe
        /// </summary>
        private void allClassesToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {

            // Checks the chosen class item, applies class -1, then tells the main form through
            // updateMode with this page, panel name and item.
            DeselectMenuItems(((ToolStripMenuItem)sender).Name);
            ClassView = -1;

            this.SetClass(ClassView);
            // Control.Invoke runs updateMode on the main form's thread and waits for it to finish.
            this.panPrinc.Invoke(this.panPrinc.updateMode, parentPage, this.Name, (ToolStripMenuItem)sender);
        }

        private void lMP1ToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // Same sequence with class 0.
            DeselectMenuItems(((ToolStripMenuItem)sender).Name);
            ClassView = 0;
            this.SetClass(ClassView);
            this.panPrinc.Invoke(this.panPrinc.updateMode, parentPage, this.Name, (ToolStripMenuItem)sender);
        }

        private void lMP2ToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {

            // Same sequence with class 1.
            DeselectMenuItems(((ToolStripMenuItem)sender).Name);
            ClassView = 1;
            this.SetClass(ClassView);
            this.panPrinc.Invoke(this.panPrinc.updateMode, parentPage, this.Name, (ToolStripMenuItem)sender);
        }

        private void gTPROToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // Same sequence with class 2.
            DeselectMenuItems(((ToolStripMenuItem)sender).Name);
            ClassView = 2;
            this.SetClass(ClassView);
            this.panPrinc.Invoke(this.panPrinc.updateMode, parentPage, this.Name, (ToolStripMenuItem)sender);
        }

        private void gTAMToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // Same sequence with class 3.
            DeselectMenuItems(((ToolStripMenuItem)sender).Name);
            ClassView = 3;
            this.SetClass(ClassView);

            this.panPrinc.Invoke(this.panPrinc.updateMode, parentPage, this.Name, (ToolStripMenuItem)sender);
        }

        private void gT3ToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {

            // Same sequence with class 4.
            DeselectMenuItems(((ToolStripMenuItem)sender).Name);
            ClassView = 4;
            this.SetClass(ClassView);
            this.panPrinc.Invoke(this.panPrinc.updateMode, parentPage, this.Name, (ToolStripMenuItem)sender);
        }
        #endregion
    }
}
