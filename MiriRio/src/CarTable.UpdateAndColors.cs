/*
 * Keeps a car data grid form in step with incoming lap, setup and box data, and restyles it for a
 * light or dark palette. Update stores the new data in the "New" fields and fixes the count of
 * "Split" columns to match Commons.NumSectors. It then either rebuilds the grid at once or starts
 * backgroundWorker1, whose DoWork passes UpdateGrids back to the UI thread. The form's Name
 * decides behaviour throughout: "LapList" gets sector column fixes, "PercentAnalisys" resets its
 * best-average state, and "Resume" or "PitStop" get repeating row group shading by row index
 * modulo numRowsStintR or numRowsPitR. The remaining handlers copy to the clipboard, hide columns
 * or rows, cycle font sizes, build the Compare menu from a setup file, and mark the parent tab
 * with "*" after a move or resize.
 */
using MiriRio.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.ServiceModel;

namespace MiriRio
{
    public partial class CarTable : Form
    {
        internal void Update(LapList g, SetUp s, Box b, bool refresh)
        {
            this.SaveEnabled = false;


            // se il numero di colonne è diverso devo modificarlo nel form
            // questa fase è necessaria quando si è connessi all'api game.json
            // perchè può succedere di passare da due a tre settori
            this.updating = true;
            // The incoming data is kept in fields rather than passed along, because the background
            // path reads giriNew, setupNew and boxNew later inside DoWork, not from this call's
            // arguments.
            this.setupNew = s;
            this.giriNew = g;
            this.boxNew = b;
            // Counts the grid's current sector columns; any column whose name contains "Split" is
            // counted.
            int lastSector = 0;
            //correggo il numero di settori
            if (this.Name.Contains("LapList"))
            {
                foreach (DataGridViewColumn colonna in this.dataGridView1.Columns)
                {
                    if (colonna.Name.Contains("Split"))
                    {
                        lastSector++;
                    }
                }
                // Too many sectors: columns are removed from the highest down, so with
                // Split1..Split3 and NumSectors 2 the loop runs once at i = 3 and removes
                // "Split3".
                if (lastSector > Commons.NumSectors)
                {
                    for (int i = lastSector; i > Commons.NumSectors; i--)
                    {
                        this.dataGridView1.Columns.Remove("Split" + i);
                    }
                }
                else if (lastSector < Commons.NumSectors)
                {
                    // Too few sectors: rows are cleared first, so the grid stays empty until the
                    // next UpdateGrids run fills it with the wider layout.
                    this.dataGridView1.Rows.Clear();
                    for (int i = lastSector; i < Commons.NumSectors; i++)
                    {
                        DataGridViewColumn col = new DataGridViewTextBoxColumn();
                        col.Name = "Split" + (i + 1);
                        // The new column goes to index i + 4, so with two existing splits and
                        // NumSectors 3 the loop runs once at i = 2 and inserts "Split3" at column
                        // index 6.
                        this.dataGridView1.Columns.Insert((i + 4), col);
                    }
                }

            }

            // Kept in a field for the same reason as the data above: DoWork reads refreshStatus
            // when it calls UpdateGrids.
            this.refreshStatus = refresh;
            if (refresh)
            {
                // A full refresh drops OldList and every row before the grid is rebuilt;
                // checkBox1_CheckedChanged does the same before its own forced rebuild.
                this.OldList = null;

                this.dataGridView1.Rows.Clear();

                if (this.Name.Equals("PercentAnalisys"))
                {

                    // Best-average state is reset: speeds start at 0 and lap and sector times
                    // start at Commons.MSPERDAY.
                    bestAVGSpeedStep1 = 0.0;
                    bestAVGSpeedStep2 = 0.0;
                    bestAVGSpeedStep3 = 0.0;
                    bestAVGLaptimeStep1 = Commons.MSPERDAY;
                    bestAVGLaptimeStep2 = Commons.MSPERDAY;
                    bestAVGLaptimeStep3 = Commons.MSPERDAY;
                    // The arrays are sized from the current NumSectors, so they follow a change in
                    // the number of sectors. The index arrays stay at their default of zero.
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
                    // All Percent columns are dropped and rebuilt by AggiornaColonnePercent, so
                    // the column layout matches the reset arrays above.
                    this.dataGridView1.Columns.Clear();
                    this.AggiornaColonnePercent();

                }
                // aggiorno la lapList
                this.AggiornaListaVetture(this.ClassView, this.setupNew);

                // On the refresh path UpdateGrids runs synchronously on the UI thread, using the
                // fields stored at the top of this method.
                this.UpdateGrids(this.numeroAutoSelezionata, this.giriNew, this.setupNew, this.boxNew, this.refreshStatus);
                //font dimension handling
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    // Rows created by the rebuild get the font size currently selected by
                    // indiceFontSize, keeping the grid's default font style (bold, italic and so
                    // on).
                    row.DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);
                }
            }
            else
            {
                // This event handler starts the form's 
                // BackgroundWorker by calling RunWorkerAsync. 
                if (!this.backgroundWorker1.IsBusy)
                {
                    // RunWorkerAsync throws if the worker is already running, so a busy worker
                    // means this call starts nothing. The data stored above is read by whichever
                    // UpdateGrids run next reads the fields.
                    this.backgroundWorker1.RunWorkerAsync();
                }

            }

            this.SaveEnabled = false;

        }
        private void backgroundWorker1_DoWork(Object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread, but grid controls may only be touched on the UI
            // thread. Invoke therefore runs UpdateGrids there, and the worker thread just blocks
            // until it finishes.
            this.Invoke(new MethodInvoker(() => UpdateGrids(this.numeroAutoSelezionata, this.giriNew, this.setupNew, this.boxNew, this.refreshStatus)));
        }

        private void backgroundWorker1_ProgressChanged(Object sender,
            ProgressChangedEventArgs e)
        {
        }

        private void backgroundWorker1_RunWorkerCompleted(Object sender,
            RunWorkerCompletedEventArgs e)
        {
        }




        private void copyToolStripMenuItem_Click(Object sender, EventArgs e)
        {

            // GetClipboardContent returns null when no cells are selected; in that case the
            // clipboard is left unchanged.
            DataObject dataObj = this.dataGridView1.GetClipboardContent();
            if (dataObj != null)
            {
                // The second argument true keeps the copied data on the clipboard after the
                // application exits.
                Clipboard.SetDataObject(dataObj, true);
            }
        }

        private void Form3_ResizeEnd(Object sender, EventArgs e)
        {
            // Resizing while the form is opening does not count as a user change. Afterwards the
            // parent tab title gets a single "*"; the Contains check stops "**" from building up.
            if (!this.opening)
            {
                String tabName = this.parentPage.Text;
                if (!this.parentPage.Text.Contains("*"))
                {
                    this.parentPage.Text = tabName + "*";
                }
            }
        }

        private void splitContainer1_Panel2_Click(Object sender, EventArgs e)
        {
            // Clicking the car list panel raises this form above the other forms.
            this.BringToFront();
        }

        private void checkBox1_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                // The checkbox state is turned into 1 or 0 for includeSafety.
                this.includeSafety = 1;
            }
            else
            {
                this.includeSafety = 0;
            }
            this.OldList = null;
            // This forced rebuild uses the giri, setup and box fields, not the "New" fields that
            // Update fills.
            this.UpdateGrids(this.numeroAutoSelezionata, this.giri, this.setup, this.box, true);
        }

        private void Form3_Move(Object sender, EventArgs e)
        {
            // Same dirty marking as Form3_ResizeEnd: a move after opening adds one "*" to the tab
            // title.
            if (!this.opening)
            {
                String tabName = this.parentPage.Text;
                if (!this.parentPage.Text.Contains("*"))
                {
                    this.parentPage.Text = tabName + "*";
                }
            }
        }

        private void HideColumn(Object sender, System.EventArgs e)
        {
            // hiddenColumns is rebuilt from scratch on every toggle as a comma-separated list with
            // a trailing comma, for example "Split2,Split3,".
            this.hiddenColumns = "";
            String name = ((ToolStripMenuItem)sender).Name;

            // The menu item's Name must match a grid column Name exactly. The column is shown when
            // the item is unchecked and hidden when it is checked.
            this.dataGridView1.Columns[name].Visible = !((ToolStripMenuItem)sender).Checked;
            foreach (DataGridViewColumn col in this.dataGridView1.Columns)
            {
                if (!col.Visible) { this.hiddenColumns = this.hiddenColumns + col.Name + ","; }

            }
        }

        private void HideCarList(Object sender, System.EventArgs e)
        {
            // Each call flips the car list panel between collapsed and shown.
            this.splitContainer1.Panel2Collapsed = !this.splitContainer1.Panel2Collapsed;
        }

        #region MenuStripFormatting

        private void hideRow(Object sender, System.EventArgs e, int rowToHide)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // Toggles every row at the same position in each repeating group. With
                // numRowsStintR 7 and rowToHide 2, rows 2, 9, 16 and so on are flipped. A
                // numRowsStintR of 0 throws DivideByZeroException.
                if (row.Index % this.numRowsStintR == rowToHide)
                {
                    row.Visible = !row.Visible;
                }
            }


        }


        #endregion

        private void dataGridView1_ColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks only write to the console; no sorting is done here.
            Console.WriteLine("Sorting");
        }

        private void dataGridView1_Scroll(Object sender, ScrollEventArgs e)
        {
            // Scrolls caused by the code are ignored, so only user scrolling changes goToLastRow.
            if (!this.programmaticScroll)
            {
                // DisplayedRowCount(true) also counts a partly visible last row.
                int rowsDisplayed = this.dataGridView1.DisplayedRowCount(true);
                int firstRowDispayed = this.dataGridView1.FirstDisplayedScrollingRowIndex;
                int totalRows = this.dataGridView1.Rows.Count;
                // With 50 rows, the first shown at index 30 and 20 displayed, 30 + 20 = 50, so the
                // view is at the end and goToLastRow becomes true.
                if (firstRowDispayed + rowsDisplayed == totalRows)
                {
                    //... è in coda;
                    this.goToLastRow = true;
                }
                else
                {
                    this.goToLastRow = false;
                }
            }
        }


        private void dataGridView1_SelectionChanged(Object sender, EventArgs e)
        {
            if (!this.selecting)
            {
                // Outside a selecting phase any selection is cleared at once, so cells stay
                // unselected unless the selecting flag is set.
                this.dataGridView1.ClearSelection();
            }
        }


        public void UpdateMenuStrip(bool isCompared)
        {

            // When comparing, the "Compare" menu is created or refilled; otherwise any existing
            // one is removed.
            if (isCompared == true)
            {
                bool trovato = false;
                ToolStripItem mC = null;
                // If several items have the text "Compare", mC ends up holding the last one.
                foreach (ToolStripItem item in this.menuStrip1.Items)
                {
                    if (item.Text == "Compare")
                    {
                        trovato = true;
                        mC = item;
                    }
                }
                if (!trovato)
                {
                    this.menuCompare = new ToolStripDropDownButton("Compare");
                    this.menuCompare.BackColor = Color.Transparent;
                    this.menuCompare.ForeColor = Color.White;
                    // PerceivedBrightness below 130 counts the menu strip as dark and gives white
                    // text; otherwise black. This replaces the White set just above.
                    int temp = CarTable.PerceivedBrightness(this.menuStrip1.BackColor);
                    if (temp < 130)
                    {
                        this.menuCompare.ForeColor = Color.White;
                    }
                    else
                    {
                        this.menuCompare.ForeColor = Color.Black;
                    }
                    // The compare setup is loaded from a path relative to the process working
                    // directory, and Commons.oraPartenza is reset to 0 each time the list is
                    // loaded.
                    this.setupCompare = new SetUp(@".\Live\SetUpComp.NS");
                    Commons.oraPartenza = 0;
                    if (this.setupCompare != null)
                    {
                        foreach (SetupElement car in this.setupCompare.setupList)
                        {
                            // Only cars with a positive Numero get an entry. Its text and Name are
                            // the number and name, such as "12 Name", so two cars with the same
                            // number and name produce items with equal Names.
                            if (car.Numero > 0)
                            {
                                String nome = car.Numero.ToString() + " " + car.Nome;
                                this.compareItem = new ToolStripMenuItem();
                                this.compareItem.Text = nome;
                                this.compareItem.Name = nome;
                                this.compareItem.CheckOnClick = true;
                                // Each item is a checkable toggle wired to OnCompareClick.
                                // compareItem ends up holding only the last item added.
                                this.compareItem.Click += this.OnCompareClick;
                                this.menuCompare.DropDownItems.Add(this.compareItem);
                                this.compareItem.BackColor = Color.Black;
                                this.compareItem.ForeColor = Color.White;
                            }
                        }
                    }
                    this.menuStrip1.Items.Add(this.menuCompare);
                }
                else
                {
                    if (mC != null)
                    {

                        ((ToolStripDropDownButton)mC).DropDownItems.Clear();
                        this.setupCompare = new SetUp(@".\Live\SetUpComp.NS");
                        Commons.oraPartenza = 0;
                        if (this.setupCompare != null)
                        {
                            foreach (SetupElement car in this.setupCompare.setupList)
                            {
                                if (car.Numero > 0)
                                {
                                    String nome = car.Numero.ToString() + " " + car.Nome;
                                    this.compareItem = new ToolStripMenuItem();
                                    this.compareItem.Text = nome;
                                    this.compareItem.Name = nome;
                                    this.compareItem.CheckOnClick = true;
                                    this.compareItem.Click += this.OnCompareClick;
                                    ((ToolStripDropDownButton)mC).DropDownItems.Add(this.compareItem);
                                    this.compareItem.BackColor = Color.Black;
                                    this.compareItem.ForeColor = Color.White;
                                }
                            }
                        }
                    }
                }
            }
            else
            {

                bool trovato = false;
                ToolStripItem mC = null;
                foreach (ToolStripItem item in this.menuStrip1.Items)
                {
                    if (item.Text == "Compare")
                    {
                        trovato = true;
                        mC = item;
                    }
                }
                if (trovato)
                {
                    // Without comparison the Compare menu is removed from the strip. Nothing is
                    // done if it was never added.
                    this.menuStrip1.Items.Remove(((ToolStripDropDownButton)mC));
                }
            }
        }

        public void UpdateColors(bool isInverted)
        {
            // Inverted selects the light palette: white background, black text and a grey gradient
            // for color1..color7. Otherwise the dark palette runs from black upward in steps of
            // 20.
            if (isInverted)
            {
                this.coloreSfondo = Color.White;
                this.coloreTesto = Color.Black;
                this.coloreSfondoAlternate = Color.FromArgb(224, 224, 224);
                this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(224, 224, 224);
                this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.Green;
                this.color1 = Color.White;
                this.color2 = Color.FromArgb(235, 235, 235);
                this.color3 = Color.FromArgb(215, 215, 215);
                this.color4 = Color.FromArgb(195, 195, 195);
                this.color5 = Color.FromArgb(175, 175, 175);
                this.color6 = Color.FromArgb(155, 155, 155);
                this.color7 = Color.FromArgb(135, 135, 135);

            }
            else
            {
                //STILE NOTTE
                this.color1 = Color.Black;
                this.color2 = Color.FromArgb(20, 20, 20);
                this.color3 = Color.FromArgb(40, 40, 40);
                this.color4 = Color.FromArgb(60, 60, 60);
                this.color5 = Color.FromArgb(80, 80, 80);
                this.color6 = Color.FromArgb(100, 100, 100);
                this.color7 = Color.FromArgb(120, 120, 120);
                this.coloreSfondo = Color.Black;
                this.coloreTesto = Color.White;
                this.coloreSfondoAlternate = Color.FromArgb(40, 40, 40);
                this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.LightGreen;
            }
            // These grid-wide defaults cover rows that have no row-level style of their own.
            this.dataGridView1.BackgroundColor = this.coloreSfondo;
            this.BackColor = this.coloreSfondo;
            this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = this.coloreSfondoAlternate;
            this.dataGridView1.RowsDefaultCellStyle.BackColor = this.coloreSfondo;
            this.dataGridView1.AlternatingRowsDefaultCellStyle.ForeColor = this.coloreTesto;
            this.dataGridView1.RowsDefaultCellStyle.ForeColor = this.coloreTesto;

            this.checkedListBox1.BackColor = this.coloreSfondo;
            this.checkedListBox1.ForeColor = this.coloreTesto;
            this.checkBox1.ForeColor = this.coloreTesto;

            this.splitContainer1.Panel2.BackColor = this.coloreSfondo;
            this.splitContainer1.Panel1.BackColor = this.coloreSfondo;
            this.splitContainer1.BackColor = this.coloreSfondo;

            // Only the Resume form calls RinfrescaColori, before the row shading below.
            if (this.Name.Contains("Resume"))
            {
                this.RinfrescaColori();
            }


            if (this.Name.Contains("Resume") || this.Name.Contains("PitStop") || this.Name.Contains("Percent"))
            {


                // Resume, PitStop and Percent forms also recolour their menu strip and font menu
                // items, and get explicit text colours per row.
                this.menuStrip1.BackColor = this.coloreSfondo;
                this.toolStripMenuItem1.ForeColor = this.coloreTesto;
                this.toolStripMenuItem2.ForeColor = this.coloreTesto;
                this.fontSize.ForeColor = this.coloreTesto;

                // rownum follows the foreach position, so it always equals the row's index.
                int rownum = 0;
                foreach (DataGridViewRow row in this.dataGridView1.Rows)
                {
                    {
                        // A row's own DefaultCellStyle takes precedence over RowsDefaultCellStyle
                        // and AlternatingRowsDefaultCellStyle. Rows that were styled earlier must
                        // therefore be recoloured one by one.
                        this.dataGridView1.Rows[rownum].DefaultCellStyle.ForeColor = this.coloreTesto;
                        this.dataGridView1.Rows[rownum].HeaderCell.Style.ForeColor = this.coloreTesto;

                        if (this.Name.Contains("Resume"))
                        {
                            // Resume rows form groups of numRowsStintR. With 7, row 10 gives 10 %
                            // 7 = 3 and takes color3 on its header. For positions 1 to 3 only the
                            // header is coloured, and the body keeps the alternating defaults.
                            // Positions 7 and above get no group colour.
                            switch (rownum % this.numRowsStintR)
                            {
                                case 0:
                                    //riga coi piloti
                                    this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color1;
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color1;
                                    break;
                                case 1:
                                    //riga laptimes
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color2;
                                    break;
                                case 2:
                                    //riga tempi settori
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color3;
                                    break;
                                case 3:
                                    //riga di consumo
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color3;
                                    break;
                                case 4:
                                    //riga di gomme
                                    this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color5;
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color5;
                                    break;
                                case 5:
                                    //riga di ride height
                                    this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color6;
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color6;
                                    break;
                                case 6:
                                    //riga di riparazioni
                                    this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color7;
                                    this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color7;
                                    break;
                            }
                        }
                        else if (this.Name.Contains("PitStop"))
                        {
                            // PitStop groups of numRowsPitR colour both body and header with
                            // color1..color7 by position. Position 3 uses color4 here, while in
                            // Resume it uses color3.
                            if (rownum % this.numRowsPitR == 0)
                            {
                                //riga coi piloti
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color1;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color1;
                            }
                            else if (rownum % this.numRowsPitR == 1)
                            {
                                //riga laptimes
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color2;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color2;
                            }
                            else if (rownum % this.numRowsPitR == 2)
                            {
                                //riga tempi settori
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color3;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color3;
                            }
                            else if (rownum % this.numRowsPitR == 3)
                            {
                                //riga di consumo
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color4;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color4;
                            }
                            else if (rownum % this.numRowsPitR == 4)
                            {
                                //riga di gomme
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color5;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color5;
                            }
                            else if (rownum % this.numRowsPitR == 5)
                            {
                                //riga di ride height
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color6;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color6;
                            }
                            else if (rownum % this.numRowsPitR == 6)
                            {
                                //riga di riparazioni
                                this.dataGridView1.Rows[rownum].DefaultCellStyle.BackColor = this.color7;
                                this.dataGridView1.Rows[rownum].HeaderCell.Style.BackColor = this.color7;
                            }
                        }

                    }

                    rownum++;
                }

            }

        }

        private void IncreaseFontSize_Click(object sender, EventArgs e)
        {
            // Moves to the next font size and wraps at the end. With five sizes, index 4 becomes 5
            // and wraps to 0.
            this.indiceFontSize++;
            if (this.indiceFontSize >= this.arrayFontSize.Length)
            {
                this.indiceFontSize = 0;
            }
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                row.DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);
            }

            // Row heights are refitted to the new font only when row headers are visible.
            if (this.dataGridView1.RowHeadersVisible)
            {
                this.dataGridView1.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllHeaders);
            }
        }

        private void decreaseFontSize_Click(object sender, EventArgs e)
        {

            // Moves to the previous font size. Going below index 0 wraps to the largest, at
            // arrayFontSize.Length - 1.
            this.indiceFontSize--;
            if (this.indiceFontSize < 0)
            {
                this.indiceFontSize = this.arrayFontSize.Length - 1;
            }
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                row.DefaultCellStyle.Font = new Font("Arial", this.arrayFontSize[this.indiceFontSize], this.dataGridView1.DefaultCellStyle.Font.Style);
            }

            if (this.dataGridView1.RowHeadersVisible)
            {
                this.dataGridView1.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllHeaders);
            }
        }


        private void Form3_SizeChanged(object sender, System.EventArgs e)
        {
            // Size changes only write the current WindowState to the console.
            Console.WriteLine(this.WindowState);
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose (disposing true), not from
            // a finalizer. The base Form is disposed in either case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
