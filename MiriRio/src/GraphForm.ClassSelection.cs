/*
 * Rebuilds a graph form's driver grid when the car class on view changes, and handles the menu
 * items that pick the class or the Y scale. A class menu click unchecks its sibling items and
 * stores the class code in ClassView. It then calls SetClass and reports the clicked item through
 * panPrinc.updateMode. SetClass labels the drop-down, enables or hides chart series by class, and
 * then calls SelectCars, which refills dataGridView1 from setup.setupList and resets plot state
 * according to this.Name. Scale items set GraphYScale and Autoscale, report through
 * panPrinc.updateScale and reset the Y grid interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization;
using System.Drawing;
using ColorPickerCombo;
namespace MiriRio
{
    public partial class GraphForm : Form
    {
        #region Drivers Grid & Cars selection
        /// <summary>
        /// Called from SetClass after the rows are cleared; the Y-axis refresh it performs depends
        /// on this.Name and Mode.
        /// </summary>
        private void SelectCars(int classe)
        {
            // classe
            // -1 = ALL
            // 0 = LMP1
            // 1 = LMP2
            // 2 = GT PRO
            // 3 = GT AM
            // 4 = GT3
            // 5 = LMP1 + LMP2

            dataGridView1.SuspendLayout();

            // Any nonzero DriversAn skips the four-column grid below and builds the list through
            // AggiornaListaPiloti instead.
            if (DriversAn == 0) //se stamp tutti piloti
            {
                #region NORMAL DRIVER GRID
                // Columns are rebuilt on every call in the order color, checkbox, number and name;
                // the Cells[0] to Cells[3] writes below depend on this order.
                ColorPickerColumn colorColumn = new ColorPickerColumn();
                colorColumn.Name = "Color";

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(colorColumn);
                dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                dataGridView1.Columns[0].Width = 5;
                dataGridView1.Columns[1].Width = 10;
                dataGridView1.Columns[2].Width = 10;
                dataGridView1.Columns[3].Width = 20;

                dataGridView1.Columns[0].FillWeight = 10.59177f;
                dataGridView1.Columns[1].FillWeight = 10.59177f;
                dataGridView1.Columns[2].FillWeight = 10.76142f;
                dataGridView1.Columns[3].FillWeight = 20.9295f;

                if (setup != null)
                {
                    foreach (SetupElement s in setup.setupList)
                    {
                        // A car is listed only when Numero > 0 and its class matches, or classe is
                        // -1, or classe is 5. For example, with classe 5 a GT3 car numbered 7
                        // passes this test and is then dropped by the next line.
                        if ((s.ClasseVettura == classe && s.Numero > 0) || (classe == -1 && s.Numero > 0) || (classe == 5 && s.Numero > 0))
                        {
                            if (classe == 5 && s.ClasseVettura != ClassVettura.LMP1 && s.ClasseVettura != ClassVettura.LMP2) continue;
                            int index = dataGridView1.Rows.Add();

                            int coloreIntero = s.Colore;
                            // Colore holds RGB in its low 24 bits; the top byte is ignored and
                            // alpha is forced to 255. For example, 0x00FF8000 gives R 255, G 128,
                            // B 0.
                            dataGridView1.Rows[index].Cells[0].Value = Color.FromArgb(255, (coloreIntero & 0x00FF0000) >> 16, (coloreIntero & 0x0000FF00) >> 8, (coloreIntero & 0x000000FF));

                            // On most forms the checkbox shows whether the car number is already
                            // in TracciaSelezionataNum, so a selection outlives a class change; on
                            // RacePrediction and PositionAnalisys the selection is emptied and
                            // saved again for each listed car.
                            if (!this.Name.Equals("RacePrediction") && !this.Name.Equals("PositionAnalisys"))
                            {
                                if (TracciaSelezionataNum.FindIndex(o => o == s.Numero) >= 0)
                                {
                                    dataGridView1.Rows[index].Cells[1].Value = true;
                                }
                                else
                                {
                                    dataGridView1.Rows[index].Cells[1].Value = false;
                                }
                            }
                            else
                            {
                                TracciaSelezionataNum.Clear(); // per evitare che se seleziono altre macchine queste si sommino alle altre se sono selezionate ancora..
                                dataGridView1.Rows[index].Cells[1].Value = false;

                                SaveSettings(-1); // resetto le tracce selezionate
                            }

                            dataGridView1.Rows[index].Cells[2].Value = s.Numero.ToString();
                            dataGridView1.Rows[index].Cells[3].Value = s.Nome.ToString();
                        }
                    }

                    // The new array holds Commons.MAXCARNUM null entries, one slot per possible
                    // car.
                    VecchiaListaTemp = new List<Lap>[Commons.MAXCARNUM];    // ho cambiato lista kartnumbers --> resetto l'array di vecchi ogetti (altrimenti errore)
                    // Entries of plotAnnotations may be null, and only the lists that exist are
                    // emptied.
                    foreach (List<RectangleAnnotation> anno in plotAnnotations)
                    {
                        if (anno != null)
                        {
                            anno.Clear();
                        }
                    }

                    // These two forms also drop every series, annotation and custom Y label, and
                    // zero numTracceSel, which matches the emptied selection above.
                    if (this.Name.Equals("RacePrediction") || this.Name.Equals("PositionAnalisys"))
                    {
                        chart1.Annotations.Clear();
                        plotSeries.Clear();
                        chart1.Series.Clear();
                        chart1.ChartAreas[0].AxisY.CustomLabels.Clear();
                        numTracceSel = 0;
                    }

                    // When Mode is not 2, the absolute best lap is recomputed and the Y maximum
                    // comes from GraphYScale; when Mode is 2, TrovaMassimoPlot sets it instead.
                    if (this.Name.Equals("LapAnalisys"))
                    {
                        if (Mode != 2)
                        {
                            AggiornaBestLapTimeAssoluto();
                            SettaMax(GraphYScale);
                        }
                        else
                            TrovaMassimoPlot();
                    }

                    if (this.Name.Contains("SectorsAnalisys"))
                    {
                        if (Mode != 2)
                        {
                            // An ActiveSector below Commons.NumSectors selects a sector; any value
                            // at or above it switches to the speed view.
                            if (ActiveSector < Commons.NumSectors)
                            {
                                AggiornaBestSectorAssoluto(ActiveSector);
                                SettaMax(GraphYScale);
                            }
                            else
                            {
                                AggiornaBestSpeedAssoluto();
                                SettaMax(GraphYScale);
                            }
                        }
                        else
                            TrovaMassimoPlot();
                    }

                    if (this.Name.Equals("GapAnalisys"))
                    {
                        // GapAnalisys redraws through Update using the current giri and setup.
                        Update(giri, setup, true, true);
                    }
                }
                #endregion
            }
            else //se lista non normal drivers
            {
                #region DELETED DRIVERS GRID
                // The deleted-drivers list starts from an empty chart and grid, and
                // AggiornaListaPiloti builds both columns and rows.
                plotSeries.Clear();
                chart1.Series.Clear();
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                AggiornaListaPiloti();

                // Unlike the normal branch, Mode 2 here calls TrovaMassimoPlot whatever the form's
                // name.
                if (Mode != 2)
                {
                    if (this.Name.Equals("LapAnalisys"))
                    {
                        AggiornaBestLapTimeAssoluto();
                        SettaMax(GraphYScale);
                    }
                    else if (this.Name.Contains("SectorsAnalisys"))
                    {
                        if (ActiveSector < Commons.NumSectors)
                        {
                            AggiornaBestSectorAssoluto(ActiveSector);
                            SettaMax(GraphYScale);
                        }
                        else
                        {
                            AggiornaBestSpeedAssoluto();
                            SettaMax(GraphYScale);
                        }
                    }
                }
                else
                    TrovaMassimoPlot();

                // SettaControlli runs with SaveEnabled false, and the flag is set to true
                // afterwards whatever its earlier value was.
                SaveEnabled = false;
                SettaControlli();
                SaveEnabled = true;
                #endregion
            }

            // Pairs with the SuspendLayout at the start, so the grid lays itself out once after
            // all rows are added.
            dataGridView1.ResumeLayout();
        }

        /// <summary>
        /// Used for class -1, so that every series hidden by an earlier class choice becomes
        /// visible again.
        /// </summary>
        private void enableAllPlots()
        {
            foreach (Series s in chart1.Series)
            {
                s.Enabled = true;
            }
        }

        /// <summary>
        /// Codes outside -1 to 5 leave the button text unchanged, but the series filtering and the
        /// grid rebuild still run.
        /// </summary>
        public void SetClass(short Class)
        {
            ClassView = Class;

            if (Class == -1)
                toolStripDropDownButton1.Text = "All Classes";
            else if (Class == 0)
                toolStripDropDownButton1.Text = "LMP1";
            else if (Class == 1)
                toolStripDropDownButton1.Text = "LMP2";
            else if (Class == 2)
                toolStripDropDownButton1.Text = "GT PRO";
            else if (Class == 3)
                toolStripDropDownButton1.Text = "GT AM";
            else if (Class == 4)
                toolStripDropDownButton1.Text = "GT3";
            else if (Class == 5)
                toolStripDropDownButton1.Text = "LMP1 + LMP2";

            dataGridView1.Rows.Clear();
            // Series visibility is updated before SelectCars, so the chart and the grid reflect
            // the same class when the call returns.
            if (Class == -1)
                enableAllPlots();
            else
                HideOtherClassesPlot((byte)Class);

            SelectCars(Class);
            SaveEnabled = false;
            SettaControlli();
            SaveEnabled = true;
        }
        #endregion

        #region Class Setting
        /// <summary>
        /// Every class handler follows the same pattern and differs only in the code it stores. The
        /// cast of OwnerItem needs the item to sit under a ToolStripMenuItem. panPrinc.updateMode
        /// receives the page, this form's name and the clicked item.
        /// </summary>
        private void allClasseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = -1;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        private void lMP1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = 0;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        private void lMP2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = 1;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        private void gTPROToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = 2;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        private void gTAMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = 3;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        private void gT3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = 4;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        /// <summary>
        /// The PROTOTYPES item maps to code 5, which keeps both LMP1 and LMP2 cars.
        /// </summary>
        private void pROTOTYPESToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem dad = (ToolStripMenuItem)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);
            ClassView = 5;
            SetClass(ClassView);
            panPrinc.Invoke(panPrinc.updateMode, parentPage, this.Name, ((ToolStripMenuItem)sender));
        }

        /// <summary>
        /// Skipped for any form whose name contains "Prediction". Each series name must begin with
        /// the car number followed by a space, for example "12 …" for car 12, and Convert.ToInt16
        /// throws if that first field is not numeric. A series whose car is not in setup, or every
        /// series when setup is null, keeps its current Enabled state.
        /// </summary>
        private void HideOtherClassesPlot(byte classe)
        {
            if (!this.Name.Contains("Prediction"))
            {
                foreach (Series s in chart1.Series)
                {
                    string nome = s.Name;
                    var fields = nome.Split(' ');
                    short pilota = Convert.ToInt16(fields[0]);

                    if (setup != null)
                    {
                        int index = setup.FindIndexByNumber(pilota);
                        if (index >= 0)
                        {
                            if (classe != 5)
                            {
                                if (setup.ClasseVettura[index] != classe)
                                {
                                    s.Enabled = false;
                                }
                                else
                                    s.Enabled = true;
                            }
                            else
                            {
                                // Code 5 has no single matching class, so both prototype classes
                                // are tested explicitly.
                                if (setup.ClasseVettura[index] != ClassVettura.LMP1 && setup.ClasseVettura[index] != ClassVettura.LMP2)
                                    s.Enabled = false;
                                else
                                    s.Enabled = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Resizing the chart
        /// <summary>
        /// Besides giving focus and raising the form, GapAnalisys writes the X maximum of two chart
        /// areas to the console, so that form needs at least two chart areas.
        /// </summary>
        private void chart1_Click(object sender, EventArgs e)
        {
            chart1.Focus();
            if (this.Name.Equals("GapAnalisys"))
            {
                System.Console.WriteLine(chart1.ChartAreas[0].AxisX.Maximum);
                System.Console.WriteLine(chart1.ChartAreas[1].AxisX.Maximum);
            }
            this.BringToFront();
        }

        /// <summary>
        /// GraphYScale 0 together with Autoscale true means automatic scaling. The grid step is
        /// intervalloGridY times 1000; for example, 2 gives 2000.
        /// </summary>
        private void resetZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GraphYScale = 0;
            Autoscale = true;
            panPrinc.Invoke(panPrinc.updateScale, parentPage, this, GraphXScale, GraphYScale);
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        }

        /// <summary>
        /// The fixed-scale handlers set Autoscale only after calling updateScale, so that call
        /// still sees the previous Autoscale value, whereas the reset handler sets it first.
        /// </summary>
        private void Scala2MenuItem_Click(object sender, EventArgs e)
        {
            GraphYScale = 2;
            panPrinc.Invoke(panPrinc.updateScale, parentPage, this, GraphXScale, GraphYScale);
            Autoscale = false;
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        }

        private void Scala5MenuItem_Click(object sender, EventArgs e)
        {
            GraphYScale = 5;
            panPrinc.Invoke(panPrinc.updateScale, parentPage, this, GraphXScale, GraphYScale);
            Autoscale = false;
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        }

        private void Scala10MenuItem_Click(object sender, EventArgs e)
        {
            GraphYScale = 10;
            panPrinc.Invoke(panPrinc.updateScale, parentPage, this, GraphXScale, GraphYScale);
            Autoscale = false;
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        }

        private void Scala20MenuItem_Click(object sender, EventArgs e)
        {
            GraphYScale = 20;
            panPrinc.Invoke(panPrinc.updateScale, parentPage, this, GraphXScale, GraphYScale);
            Autoscale = false;
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
        }

        /// <summary>
        /// This item's owner is cast to ToolStripDropDownButton rather than ToolStripMenuItem, so
        /// it must hang directly under a drop-down button.
        /// </summary>
        private void manualValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownButton dad = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(dad, ((ToolStripMenuItem)sender).Name);


            // GraphYScale -1 marks manual scaling; it and Autoscale change before the inputs are
            // checked and stay changed even when the method returns early.
            GraphYScale = -1;
            Autoscale = false;

            // toolStripTextBox2 holds the minimum and toolStripTextBox1 holds the maximum.
            if (toolStripTextBox2.Text.Length > 0 && toolStripTextBox1.Text.Length > 0)
            {
                double valoreMin, valoreMax;
                // If either value fails to parse, the method returns without a message and leaves
                // minManVal and maxManVal unchanged.
                if (!double.TryParse(toolStripTextBox2.Text, out valoreMin) || !double.TryParse(toolStripTextBox1.Text, out valoreMax))
                    return;
                minManVal = valoreMin;
                maxManVal = valoreMax;
                // Both values are stored even when they are not positive, but they are applied
                // only when both exceed zero; for example, 80 and 120 call
                // AggiornaScalaManuale(80, 120).
                if (minManVal > 0 && maxManVal > 0)
                {
                    AggiornaScalaManuale(valoreMin, valoreMax);
                }
            }
            else
            {
                // This warning appears only when at least one text box is empty.
                MessageBox.Show("Minimum should be lower than Maximum", "Warning", MessageBoxButtons.OK);
            }
        }
        #endregion
    }
}
