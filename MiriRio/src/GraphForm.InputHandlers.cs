/*
 * Handles the graph form's toolbar and menu input: the manual Y scale boxes, the compare, gap,
 * sector, mode and cars/drivers menus, and the moving-average inputs. Each handler reads which
 * item was clicked, mostly by its index in the owning drop-down, and unchecks the other items
 * there through DeselectMenuItems. It then stores that choice in shared form state such as Mode,
 * ActiveSector, DriversAn, RaceCond or calcGapVS, and redraws through Update or UpdateSectors.
 * Most handlers also mark the parent tab as changed by adding a single "*" to its text. The mode,
 * histogram and cars/drivers handlers also report the clicked item to panPrinc.updateMode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    #region CONTROLLI DI INPUT SUI DATI
    
    public partial class GraphForm : Form
    {

        /// <summary>
        /// Runs only on Enter and only when both boxes hold text; toolStripTextBox2 gives the
        /// minimum and toolStripTextBox1 the maximum.
        /// </summary>
        public void ManualScaleEvent(Object sender, KeyEventArgs e)                            //scala manuale modificata
        {
            if (e.KeyCode == Keys.Return && toolStripTextBox2.Text.Length > 0 && toolStripTextBox1.Text.Length > 0)
            {
                double minVal, maxVal;
                // If either box fails to parse as a double, the key press is ignored and nothing
                // changes.
                if (!double.TryParse(toolStripTextBox2.Text, out minVal) || !double.TryParse(toolStripTextBox1.Text, out maxVal))
                {
                    return;
                }
                // The manual-values item sits in a drop-down, so its owner is used to uncheck the
                // other scale choices before the new range is applied.
                ToolStripDropDownButton menuPrec = (ToolStripDropDownButton)manualValuesToolStripMenuItem.OwnerItem;
                DeselectMenuItems(menuPrec, manualValuesToolStripMenuItem.Name);
                AggiornaScalaManuale(minVal, maxVal);
                // The typed values are stored whether or not AggiornaScalaManuale accepted and
                // applied them.
                minManVal = minVal;
                maxManVal = maxVal;
                string oldText = parentPage.Text;
                // The Contains check adds the "*" changed marker only once, so repeated edits do
                // not stack markers.
                if (!parentPage.Text.Contains("*"))
                {
                    parentPage.Text = oldText + "*";
                }
            }
        }

        /// <summary>
        /// Reads the item's Checked state after the click: a checked item adds a compare trace
        /// named by the item's text, and an unchecked item removes it.
        /// </summary>
        public void OnCompareClick(object sender, EventArgs e)                                //cliccato uno dei piloti del menu compare
        {
            ToolStripDropDownButton menu = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            ToolStripItemCollection items = menu.DropDownItems;
            int index = items.IndexOf((ToolStripItem)sender);
            if (((ToolStripMenuItem)sender).Checked == true)
            {
                // The bool tells AggiornaTracciaCompare whether the item came from the "Cars
                // Compare" menu (true) or from any other compare menu (false).
                if (menu.Text.Equals("Cars Compare"))
                {
                    AggiungiTracciaCompare(((ToolStripMenuItem)sender).Text, true);
                }
                else
                {
                    AggiungiTracciaCompare(((ToolStripMenuItem)sender).Text, false);
                }
            }
            else
            {
                RimuoviTracciaCompare(((ToolStripMenuItem)sender).Text);
            }
        }

        public void OnGapVersusClick(object sender, EventArgs e)                               //cliccato uno dei piloti del menu GAP versus
        {
            ToolStripDropDownButton menu = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(menu, ((ToolStripMenuItem)sender).Name);
            ToolStripItemCollection items = menu.DropDownItems;
            // The gap reference is the item's index minus one, so the first item gives -1 and the
            // third gives 1; the chart is then rebuilt by Update.
            calcGapVS = (short)(items.IndexOf((ToolStripItem)sender) - 1);
            Update(giri, setup,true);
        }

        public void OnSectorClick(object sender, EventArgs e)                                  //cliccato uno dei settori del grafico dei settori
        {
            ToolStripDropDownButton menu = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(menu, ((ToolStripMenuItem)sender).Name);
            ToolStripItemCollection items = menu.DropDownItems;
            // Indices below Commons.NumSectors pick a sector. Any index from NumSectors up is
            // handled by the else branch, which offers no Drivers mode and whose warning names
            // speed analysis. AggiornaScalaManuale treats ActiveSector equal to NumSectors as the
            // speed view.
            ActiveSector = items.IndexOf((ToolStripItem)sender);
            menuSettori.Text = ((ToolStripMenuItem)sender).Name;
            // Resets the Y range inverted: yMin becomes one millisecond below Commons.MSPERDAY and
            // yMax becomes midnight, both on a fixed calendar day. yMin therefore starts above
            // yMax, so any real lap time falls between the two sentinels.
            yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Hours, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Minutes, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Seconds, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Milliseconds);
            yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
            // Speed extremes are reset the same inverted way, with the maximum at 0 and the
            // minimum at 1000.
            maxSpeed = 0;
            minSpeed = 1000;
            if (ActiveSector < Commons.NumSectors)
            {
                // Only the sectors-analysis form has a cars/drivers item to enable; other forms
                // that use this handler skip it.
                if (this.Name.Contains("SectorsAnalisys"))
                {
                    driversItem.Enabled = true;
                }
                UpdateSectors(ActiveSector);
                SettaFormatoLabel();
            }
            else
            {
                if (this.Name.Contains("SectorsAnalisys"))
                {
                    driversItem.Enabled = false;
                }
                // The speed view is drawn only in cars mode (DriversAn 0). In drivers mode a
                // warning is shown and DriversAn is set back to 0, and this call draws nothing.
                if (DriversAn == 0)
                {
                    UpdateSectors(ActiveSector);
                }
                else
                {
                    MessageBox.Show("Speed analisys is not enabled for Drivers mode", "Warning", MessageBoxButtons.OK);
                    DriversAn = 0;
                }
            }
            string oldText = parentPage.Text;
            if (!parentPage.Text.Contains("*"))
            {
                parentPage.Text = oldText + "*";
            }
            
        }

        /// <summary>
        /// Applies the cars/drivers choice by its index, then passes the parent page, this form's
        /// name and the clicked item to panPrinc.updateMode through panPrinc.Invoke.
        /// </summary>
        public void OnDriversClick(object sender, EventArgs e)
        {
            ToolStripDropDownButton d1 = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(d1, ((ToolStripMenuItem)sender).Name);
            ToolStripItemCollection items = d1.DropDownItems;
            SetDrivers(items.IndexOf((ToolStripItem)sender));
            panPrinc.Invoke(panPrinc.updateMode, new Object[] { parentPage, this.Name, (ToolStripMenuItem)sender });
        }

        public void OnMode2Click(object sender, EventArgs e)                                   //cliccata modalità Rain/Dry per gli istogrammi
        {
            chart1.Annotations.Clear();
            // The Dry/Wet items are nested one level deeper, so the outer drop-down is the owner's
            // owner, and deselection covers that whole menu.
            ToolStripDropDownButton d1 = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem.OwnerItem;
            DeselectMenuItems(d1, ((ToolStripMenuItem)sender).Name);
            ToolStripItemCollection items = bestItem.DropDownItems;
            Mode = 2;
            string oldText = parentPage.Text;
            if (!parentPage.Text.Contains("*"))
            {
                parentPage.Text = oldText + "*";
            }
            // The position in bestItem's submenu picks the condition: index 0 is Dry and index 1
            // is Wet. Any other index, including -1 when the item is not in bestItem, leaves
            // RaceCond unchanged.
            if (items.IndexOf((ToolStripItem)sender) == 0)
            {
                RaceCond = "Dry";
            }
            else if (items.IndexOf((ToolStripItem)sender) == 1)
            {
                RaceCond = "Wet";
            }
            SetHistograms(RaceCond);
            panPrinc.Invoke(panPrinc.updateMode, new Object[] { parentPage, this.Name, (ToolStripMenuItem)sender });
        }

        /// <summary>
        /// The item's index becomes Mode: 0 unsorted, 1 sorted, 2 histogram. Any other index only
        /// marks the page changed, unchecks the other items, sets Mode and renames the menu.
        /// </summary>
        public void OnModeClick(object sender, EventArgs e)                                    //cliccata la modalità Sorted/Unsorted/Histo
        {
            chart1.Annotations.Clear();
            string oldText = parentPage.Text;
            if (!parentPage.Text.Contains("*"))
            {
                parentPage.Text = oldText + "*";
            }
            ToolStripDropDownButton d1 = (ToolStripDropDownButton)((ToolStripMenuItem)sender).OwnerItem;
            DeselectMenuItems(d1, ((ToolStripMenuItem)sender).Name);
            ToolStripItemCollection items = d1.DropDownItems;
            // Mode is stored before the branches, and SetUnsorted and SetSorted then write the
            // same value again.
            Mode = items.IndexOf((ToolStripItem)sender);
            menuModo.Text = ((ToolStripMenuItem)sender).Name;
            if (Mode == 0)
            {
                //unsorted mode
                SetUnsorted();
                panPrinc.Invoke(panPrinc.updateMode, new Object[] { parentPage, this.Name, (ToolStripMenuItem)sender });
                return;
            }
            if (Mode == 1)
            {
                //sorted mode
                SetSorted();
                panPrinc.Invoke(panPrinc.updateMode, new Object[] { parentPage, this.Name, (ToolStripMenuItem)sender });
                return;
            }
            // This histogram path sets modoHisto from the item's text. Unlike SetHistograms, it
            // leaves the length inputs and RaceCond untouched and does not notify panPrinc.
            if (Mode == 2)
            {
                //mode == "Histogram"
                numLabel.Visible = true;
                numItem.Visible = true;
                toolStripDropDownButton2.Enabled = false;
                toolStripDropDownButton3.Enabled = false;
                plotSeries.Clear();
                chart1.Series.Clear();
                modoHisto = ((ToolStripMenuItem)sender).Text;
                yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Hours, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Minutes, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Seconds, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Milliseconds);
                yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
                maxSpeed = 0;
                minSpeed = 1000;
                // The zoom is reset before redrawing, so the new series are not shown through an
                // old X zoom window.
                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                }
                // Forms whose name contains "Sector" redraw the active sector, and all other forms
                // redraw from giri and setup.
                if (this.Name.Contains("Sector"))
                {
                    UpdateSectors(ActiveSector);
                }
                else
                {
                    Update(giri, setup, true);
                }
                // The X axis is set after the redraw: labels are hidden and a zero interval lets
                // the chart choose its own spacing on a plain numeric axis.
                chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Interval = 0;
                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                return;
            }
        }

        /// <summary>
        /// Index 0 selects Cars and any other index selects Drivers. The Y range is reset and the
        /// page marked changed on every call, but series are rebuilt only when the mode actually
        /// changes.
        /// </summary>
        public void SetDrivers(int ind)                                                        //cliccata la modalità Cars/Drivers
        {
            yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Hours, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Minutes, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Seconds, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Milliseconds);
            yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
            string oldText = parentPage.Text;
            if (!parentPage.Text.Contains("*"))
            {
                parentPage.Text = oldText + "*";
            }
            if (DriversAn != ind)
            {
                DriversAn = ind;
                // Not every graph has the two compare menus, so they are switched only when both
                // exist. Only the menu that matches the current mode stays enabled.
                if (menuDriversCompare != null && menuCompare != null)
                {
                    if (DriversAn == 0)
                    {
                        menuDriversCompare.Enabled = false;
                        menuCompare.Enabled = true;
                    }
                    else
                    {
                        menuCompare.Enabled = false;
                        menuDriversCompare.Enabled = true;
                    }
                }
                // Existing series are cleared before the car or driver list is rebuilt, so old
                // entries do not stay on the chart.
                plotSeries.Clear();
                chart1.Series.Clear();
                if (DriversAn == 0)
                {
                    menuDriver.Text = "Cars";
                    if (this.Name.Contains("SectorsAnalisys"))
                    {
                        speedItem.Enabled = true;
                    }
                    AggiornaListaVetture(true, setup);
                }
                else
                {
                    menuDriver.Text = "Drivers";
                    if (this.Name.Contains("SectorsAnalisys"))
                    {
                        speedItem.Enabled = false;
                    }
                    AggiornaListaPiloti();
                }
                // In histogram mode (Mode 2) SettaControlli is skipped.
                if (Mode != 2)
                {
                    SettaControlli();
                }
            }

        }

        /// <summary>
        /// Puts the chart in histogram mode for the given condition. It shows both moving-average
        /// inputs, disables two toolbar buttons, records cond in modoHisto, RaceCond and the mode
        /// menu, resets the ranges and redraws.
        /// </summary>
        public void SetHistograms(string cond)                                                 //imposta il grafico in modalità istogramma
        {
            numLabel.Visible = true;
            numItem.Visible = true;
            lenItem.Visible = true;
            lenLabel.Visible = true;
            toolStripDropDownButton2.Enabled = false;
            toolStripDropDownButton3.Enabled = false;
            modoHisto = cond;
            Mode = 2;
            RaceCond = cond;
            menuModo.Text = cond;
            yMin = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Hours, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Minutes, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Seconds, TimeSpan.FromMilliseconds(Commons.MSPERDAY - 1).Milliseconds);
            yMax = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(0).Hours, TimeSpan.FromMilliseconds(0).Minutes, TimeSpan.FromMilliseconds(0).Seconds, TimeSpan.FromMilliseconds(0).Milliseconds);
            maxSpeed = 0;
            minSpeed = 1000;
            // As in OnModeClick, the X zoom is cleared before the data is redrawn.
            if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
            if (this.Name.Contains("Sector"))
            {
                UpdateSectors(ActiveSector);
            }
            else
            {
                Update(giri, setup, true);
            }
            // After the redraw the X labels are hidden and the interval is left for the chart to
            // choose on a numeric axis.
            chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
            chart1.ChartAreas[0].AxisX.Interval = 0;
            chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
            chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
            chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
        }

        /// <summary>
        /// Switches to time-ordered (unsorted) plotting. It ticks only the unsorted item, hides the
        /// moving-average inputs, re-sorts the plots and sets up the X axis either as time of day
        /// or as lap numbers.
        /// </summary>
        public void SetUnsorted()                                                              //imposta il grafico in modalità unsorted
        {
            Mode = 0;
            //grafica
            ((ToolStripMenuItem)sortedItem).Checked = false;
            ((ToolStripMenuItem)unsortedItem).Checked = true;
            ((ToolStripMenuItem)wetItem).Checked = false;
            ((ToolStripMenuItem)dryItem).Checked = false;

            numLabel.Visible = false;
            menuModo.Text = "Unsorted";
            numItem.Visible = false;
            lenItem.Visible = false;
            lenLabel.Visible = false;

            toolStripDropDownButton2.Enabled = true;
            toolStripDropDownButton3.Enabled = true;
            if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
            // SortPlots runs after Mode is set to 0, and the axis is set up afterwards.
            SortPlots();
            toolStripDropDownButton3.Enabled = true;
            chart1.ChartAreas[0].AxisX.CustomLabels.Clear();
            chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
            // With a time scale the X axis is labelled every 30 minutes from the axis start and
            // titled "ToD".
            if (scalaAsseXTempo)
            {
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Interval = 30;
                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
                chart1.ChartAreas[0].AxisX.Title = "ToD";
            }
            else if (!scalaAsseXTempo)
            {
                // On the lap scale the first label and grid line are shifted 9 units from the axis
                // start, and after that one appears every 10 units.
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 9;
                chart1.ChartAreas[0].AxisX.Interval = 10;
                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 9;
                chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                chart1.ChartAreas[0].AxisX.Title = "Laps";
                
            }
            chart1.ChartAreas[0].AxisY.IntervalOffset = 0;
            // Y grid spacing is intervalloGridY multiplied by 1000.
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
            // SaveEnabled is cleared while SettaControlli runs and set to true afterwards.
            SaveEnabled = false;
            SettaControlli();
            SaveEnabled = true;
        }

        /// <summary>
        /// Switches to sorted plotting. It ticks only the sorted item, hides the moving-average
        /// inputs, re-sorts the plots and numbers the X axis in laps or in percent.
        /// </summary>
        public void SetSorted()                                                                //imposta il grafico in modalità sorted
        {
            Mode = 1;
            //grafica
            ((ToolStripMenuItem)sortedItem).Checked = true;
            ((ToolStripMenuItem)unsortedItem).Checked = false;
            ((ToolStripMenuItem)wetItem).Checked = false;
            ((ToolStripMenuItem)dryItem).Checked = false;
            menuModo.Text = "Sorted";
            numLabel.Visible = false;
            numItem.Visible = false;
            lenItem.Visible = false;
            lenLabel.Visible = false;
            toolStripDropDownButton2.Enabled = true;
            toolStripDropDownButton3.Enabled = true;

            if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
            SortPlots();
            // toolStripDropDownButton3 is enabled above and then disabled after sorting, so in
            // sorted mode it ends up disabled.
            toolStripDropDownButton3.Enabled = false;
            chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
            chart1.ChartAreas[0].AxisX.LabelStyle.Format = "d";
            chart1.ChartAreas[0].AxisX.CustomLabels.Clear();
            // Without the percent option, the X axis shows lap numbers every 10 units starting at
            // the axis start.
            if (!percentXAxis)
            {
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Interval = 10;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Title = "Laps";
                
            }
            else
            {
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Interval = 10;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Title = "%";
                // Builds nine custom labels, each spanning ten units around its value. For i=1 the
                // label "10" covers 5 to 15, and for i=9 the label "90" covers 85 to 95, so each
                // text is centred on its tick.
                for (int i = 1; i < 10; i++)
                {
                    CustomLabel label = new CustomLabel();
                    chart1.ChartAreas[0].AxisX.CustomLabels.Add((i * 10) - 5, ((i + 1) * 10) - 5, ((i * 10).ToString()));
                    chart1.ChartAreas[0].AxisX.CustomLabels[i - 1].Text = ((i * 10).ToString());
                }
            }
            chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
            chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
            // The Y offset here is 1, while SetUnsorted uses 0.
            chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
            chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
            SaveEnabled = false;
            SettaControlli();
            SaveEnabled = true;
        }

        /// <summary>
        /// numItem supplies the moving-average length (lunghezzaMedie) and lenItem its start
        /// (startMedie). Both must parse as integers, or the change is ignored.
        /// </summary>
        public void OnAVGChange(object sender, System.EventArgs e)                            //modificato il numero di giri del grafico delle medi
        {
            if (numItem.Text.Length > 0 && lenItem.Text.Length > 0)
            {
                int lenVal, startVal;
                if (!int.TryParse(numItem.Text, out lenVal) || !int.TryParse(lenItem.Text, out startVal))
                {
                    return;
                }
                lunghezzaMedie = lenVal;
                startMedie = startVal;
                // A length below 2 is raised to 2 and written back to numItem. For example,
                // numItem "1" with lenItem "5" gives length 2 and start 5, and the chart then
                // redraws.
                if (lunghezzaMedie < 2)
                {
                    lunghezzaMedie = 2;
                    numItem.Text = "2";
                }
                // A start below 1 is raised to 1 and written back to lenItem. In that case this
                // call does not redraw, because the redraw is only in the else branch.
                if (startMedie < 1)
                {
                    startMedie = 1;
                    lenItem.Text = "1";
                }
                else
                {
                    if (this.Name.Contains("Sector"))
                    {
                        UpdateSectors(ActiveSector);
                    }
                    else
                    {
                        Update(giri, setup, true);
                    }
                    // After the redraw, TrovaMassimoPlot is called.
                    TrovaMassimoPlot();
                }
            }
        }

        /// <summary>
        /// Applies a manual Y range only when the minimum is above 0. A minimum at or above the
        /// maximum only shows a warning. A valid range sets GraphYScale to -1, turns Autoscale off
        /// and ticks the manual-values item.
        /// </summary>
        private void AggiornaScalaManuale(double minManual, double maxManual)                     //modificata la scala manualmente
        {
            if (minManual > 0)
            {
                if (minManual >= maxManual)
                {
                    MessageBox.Show("Minimum should be lower than Maximum", "Warning", MessageBoxButtons.OK);
                }
                else
                {
                    GraphYScale = -1;
                    Autoscale = false;
                    // The speed view of the sectors analysis uses raw numbers, with five grid
                    // steps across the range; for example, 200 to 300 gives an interval of 20.
                    if (this.Name.Contains("SectorsAnalisys") && ActiveSector == Commons.NumSectors)
                    {
                        chart1.ChartAreas[0].AxisY.Maximum = maxManual;
                        chart1.ChartAreas[0].AxisY.Minimum = minManual;
                        chart1.ChartAreas[0].AxisY.Interval = (maxManual - minManual) / 5;
                        chart1.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Number;
                        chart1.ChartAreas[0].AxisY.IntervalOffset = 1;
                    }
                    else
                    {
                        // Every other view treats the inputs as seconds and turns them into a time
                        // of day on a fixed day, then into an OLE date. For example, 95.5 gives
                        // 00:01:35.500. Only the hour to millisecond parts are used, so whole days
                        // beyond the first are dropped.
                        DateTime max = new DateTime(2012, 11, 20, TimeSpan.FromSeconds(maxManual).Hours, TimeSpan.FromSeconds(maxManual).Minutes, TimeSpan.FromSeconds(maxManual).Seconds, TimeSpan.FromSeconds(maxManual).Milliseconds);
                        chart1.ChartAreas[0].AxisY.Maximum = max.ToOADate();
                        DateTime min = new DateTime(2012, 11, 20, TimeSpan.FromSeconds(minManual).Hours, TimeSpan.FromSeconds(minManual).Minutes, TimeSpan.FromSeconds(minManual).Seconds, TimeSpan.FromSeconds(minManual).Milliseconds);
                        chart1.ChartAreas[0].AxisY.Minimum = min.ToOADate();
                        chart1.ChartAreas[0].AxisY.IntervalOffset = 0;
                        // Time views keep the usual grid spacing of intervalloGridY multiplied by
                        // 1000, not a fifth of the manual range.
                        chart1.ChartAreas[0].AxisY.Interval = intervalloGridY * 1000;
                    }
                    manualValuesToolStripMenuItem.Checked = true;

                }
            }
        }
        #endregion
    }
}
