/*
 * Shows car speeds, acceleration times and sector travel times from semicolon-separated files in a
 * chart embedded in a tab page. Loading a .nsa, .nsv or .nso file adds a root node to the tree
 * with one child per run or car, and stores the file's lines in a list at the same position as
 * that root. Checking a child parses those stored lines into a chart series; unchecking removes
 * it. The view mode (selected loop, acceleration on or off, turn analysis, sorted view, laps or
 * time-of-day axis, Y scale) is kept in fields. Most mode changes clear the chart, replot every
 * checked child through PlottaTracciaNodo and then reset the X axis. Class filters rebuild the
 * children from the stored lines and drop those outside the chosen class, and mouse handlers show
 * tooltips from point tags and let the user drag series sideways.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiriRio
{
    public partial class AccelerationsAnalysis : Form
    {
        /// <summary>
        /// Tab page that hosts this form. Its Text gets a trailing '*' when the form is created
        /// outside layout loading or is resized, so it must be assigned before any Resize handler
        /// runs with opening false.
        /// </summary>
        private TabPage parentPage;
        private Principale panPrinc;
        /// <summary>
        /// Car lookup used by the class filter on official data. It may be null until Update
        /// supplies one, which is why the Filter button stays disabled for .nso files in that case.
        /// </summary>
        private SetUp setup;
        private WaitForm _waitForm;
        /// <summary>
        /// Counts the 1000 ms ticks of timer1 since the mouse last passed over a data point;
        /// timer1_Tick hides the tooltip when it reaches 5.
        /// </summary>
        private int timerTick;
        private Color coloreSfondo;
        private Color coloreTesto;
        /// <summary>
        /// Right-button drag state. serieDaMuovere is the series being shifted, ascissaIniziale is
        /// the X value under the cursor at the last move, and enableMoving is true between
        /// MouseDown on a point and MouseUp.
        /// </summary>
        private Series serieDaMuovere;
        private double ascissaIniziale;
        private bool enableMoving;
        /// <summary>
        /// True after an .nsa or .nso load and false after an .nsv load. Together with
        /// Acceleration, it decides whether All Cars rescans the official files or rebuilds
        /// children from the stored lines.
        /// </summary>
        private bool officialData ;
        /// <summary>
        /// Loop length read from the LoopDistances property named "&lt;barrier&gt;Speed". It turns
        /// the time between a -1 and a -2 reading into km/h.
        /// </summary>
        private double barrierLengthSpeed ;
        /// <summary>
        /// Read only for loops whose id contains "A", so it stays 0 until such a loop is chosen.
        /// </summary>
        private double barrierLengthAcc;
        /// <summary>
        /// A separate LanSettings instance that supplies the FTP server, user and password for
        /// FTPDownload.
        /// </summary>
        private LanSettings settingsLocal;
        /// <summary>
        /// Last mouse position handled by the tooltip logic. A MouseMove at the same spot returns
        /// early, so the tooltip is not rebuilt on every event.
        /// </summary>
        private Point? prevPosition = null;
        private ToolTip tooltip = new ToolTip();
        /// <summary>
        /// One entry per loaded .nsa file, holding all of its lines at the same position as its
        /// root node in treeView1. PlottaTracciaNodo and removeButton index it with the root's
        /// Index, so an entry must be added on load and removed together with its root.
        /// </summary>
        private List<List<string>> ListaAccelerazioni = new List<List<string>>();
        /// <summary>
        /// Same layout as ListaAccelerazioni, for .nsv top speed files.
        /// </summary>
        private List<List<string>> ListaVelocita = new List<List<string>>();
        /// <summary>
        /// Same layout, for .nso official timing files. All Cars clears it and rebuilds it from
        /// each root's Tag path.
        /// </summary>
        private List<List<string>> ListaVelocitaUfficiali = new List<List<string>>();
        /// <summary>
        /// Series currently drawn, kept next to chart1.Series. In sorted mode its contents are
        /// replaced by the "Sorted" copies.
        /// </summary>
        private List<Series> plotSeries = new List<Series>();
        /// <summary>
        /// -1 means no class filter. Values 0 to 4 are set by the class menu items and reapplied
        /// after every file load.
        /// </summary>
        private int activeClass = -1;
        /// <summary>
        /// Maps a file's name without its folder to its full path. The duplicate check uses the
        /// name only, so two files with the same name in different folders are refused.
        /// removeButton also uses it to find the path when it rewrites an .nsa file.
        /// </summary>
        private Hashtable ht = new Hashtable();
        /// <summary>
        /// Enables right-button dragging of series. It starts true and is set again by .nsa loads;
        /// .nsv and .nso loads clear it.
        /// </summary>
        private bool Acceleration = true;
        /// <summary>
        /// Id of the selected loop, taken from the text before '(' in the chosen menu item. Ids
        /// containing 'D' switch to sector travel times. The initial "S6" matches the item the
        /// designer checks.
        /// </summary>
        string Barrier = "S6";
        /// <summary>
        /// When true, official rows give the time from a -2 to a -3 reading, shown in seconds,
        /// instead of the -1 to -2 speed.
        /// </summary>
        private bool enableOfficialAcceleration;
        /// <summary>
        /// When true, each plotted series is replaced by a copy sorted by value, and the Laps/ToD
        /// button is disabled.
        /// </summary>
        private bool sortedData;
        /// <summary>
        /// When true, official series use a lap counter as X instead of the time of day.
        /// </summary>
        private bool lapXAxis;
        /// <summary>
        /// Starts true so that the Resize events raised while the constructor sets Width and Height
        /// are ignored before parentPage exists. The constructor sets it false at its end.
        /// </summary>
        private bool opening = true;
        /// <summary>
        /// Set when a 'D' loop is chosen. Official data then gives sector travel times between
        /// S&lt;n&gt;-2 and A&lt;n&gt;-1 readings.
        /// </summary>
        private bool EnableTurnAnalisys ;
        /// <summary>
        /// Y scale percentage chosen in the menu: -1 for autoscale, otherwise 2, 5, 10 or 20.
        /// PlottaTracciaNodo reapplies it after each plot.
        /// </summary>
        int scalaGrafico = -1;
        /// <summary>
        /// Outer size minus client size plus two 3D border thicknesses, measured once in the
        /// constructor. The F8 handler adds or subtracts these when it toggles the border.
        /// </summary>
        int deltaWidth;
        int deltaHeight;

        /// <summary>
        /// coords must hold at least four integer strings, in the order width, height, top, left.
        /// Convert.ToInt32 throws on any other text. openLyt is true when the form is being
        /// restored from a saved layout.
        /// </summary>
        public AccelerationsAnalysis(String Title, String controlName, String[] coords, Principale principale, TabPage parent, bool openLyt, LanSettings settings)
        {

            InitializeComponent();

            tooltip.Draw += new DrawToolTipEventHandler(tooltip_Draw);

            Name = controlName;
            Text = Title;

            // With TopLevel false the form can be added as a child control of the TabPage instead
            // of being a separate window.
            TopLevel = false;

            Width = Convert.ToInt32(coords[0]);
            Height = Convert.ToInt32(coords[1]);
            Top = Convert.ToInt32(coords[2]);
            Left = Convert.ToInt32(coords[3]);

            // Measured after the size is set, so that F8 can switch between bordered and
            // borderless states by the same amounts.
            deltaWidth = Width - ClientRectangle.Width + 2 * SystemInformation.Border3DSize.Width;
            deltaHeight = Height - ClientRectangle.Height + 2 * SystemInformation.Border3DSize.Height;

            parentPage = parent;
            panPrinc = principale;
            setup = principale.setup;
            settingsLocal = new LanSettings(true, panPrinc);

            opening = openLyt;


            // Leaves 160 pixels for the tree panel on the right. For example, a container 651
            // pixels wide puts the splitter at 491.
            splitContainer1.SplitterDistance = splitContainer1.Width-160;
            // Reads the default loop length by property name through TypeDescriptor: Barrier "S6"
            // looks up "S6Speed". If LoopDistances has no such property, the indexer returns null
            // and GetValue throws.
            LoopDistances l = new LoopDistances();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(l);
            PropertyDescriptor speedProp = props[Barrier + "Speed"];
            barrierLengthSpeed = (double)speedProp.GetValue(l);

            chart1.ApplyPaletteColors();

            string tempTitle = parentPage.Text;

            // Marks the tab as modified when the user creates the form, but not while a saved
            // layout is being opened. The Contains check stops a second '*' from being appended.
            if (!parentPage.Text.Contains("*") && !openLyt)
                parentPage.Text = tempTitle + "*";
            opening = false;

            // KeyPreview lets the form see key events before the focused child control does, so F8
            // works while the chart or tree has focus.
            KeyPreview = true;
            KeyUp += new System.Windows.Forms.KeyEventHandler(Form5_KeyEvent);

            KeyPreview = true;

        }

        /// <summary>
        /// F8 toggles the border. The form starts with the designer's default style, so the first
        /// press adds deltaWidth and deltaHeight and goes borderless; the next press subtracts them
        /// and sets Fixed3D. An even number of presses returns to the original size.
        /// </summary>
        private void Form5_KeyEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {

                if (FormBorderStyle == FormBorderStyle.None)
                {
                    Width -= deltaWidth;
                    Height -= deltaHeight;
                    FormBorderStyle = FormBorderStyle.Fixed3D;
                }
                else
                {
                    Width += deltaWidth;
                    Height += deltaHeight;
                    FormBorderStyle = FormBorderStyle.None;
                }
            }
        }

        /// <summary>
        /// Before showing the dialog, scans the roots: the last root whose name ends in .nsa, .nsv
        /// or .nso sets the flags (.nsa sets nsa, .nso sets nso, .nsv clears both). The flags
        /// decide which kind of file may be added. This keeps all roots of one kind, so the
        /// stored-line lists stay index-aligned with the tree.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e)
        {
            bool nsa = false;
            bool nso = false;

        foreach (TreeNode nodo in treeView1.Nodes)
            {
                if (nodo.Name.EndsWith(".nsa"))
                {
                    nsa = true;
                    nso = false;
                }
                if (nodo.Name.EndsWith(".nsv"))
                {
                    nsa = false;
                    nso = false;
                }
                if (nodo.Name.EndsWith(".nso"))
                {
                    nsa = false;
                    nso = true;
                }
            
            }

            // Listing .nso first makes it the default filter. The dialog starts in the
            // Accelerations folder under the application's startup path.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Official Timing Speeds (*.nso)|*.nso" +
                                       "|Accelerations (*.nsa)|*.nsa" +
                                       "|Top Speeds (*.nsv)|*.nsv";
            openFileDialog1.InitialDirectory = Application.StartupPath + "\\Accelerations";
            openFileDialog1.Title = "Select a Accelerations File";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                string file = openFileDialog1.SafeFileName;
                string path = openFileDialog1.FileName;

                if (path == string.Empty) return;

                if (path.EndsWith(".nsa"))
                {
                    // && binds tighter than ||, so the file is accepted when the tree is empty or
                    // when the last recognised root is an .nsa file.
                    if (nsa && !nso || treeView1.Nodes.Count == 0)
                    {
                        toolStripDropDownButton1.Enabled = true;
                        chart1.ChartAreas[0].AxisX.Title = "Samples";
                        chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                        chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                        // Accelerations are plotted against sample numbers, so the X axis is
                        // numeric with ticks every 50.
                        chart1.ChartAreas[0].AxisX.Interval = 50;
                        chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                        chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                        chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;

                        // The duplicate check runs before any node is added, so a refused file
                        // leaves no trace in the tree or the lists.
                        if (ht.ContainsKey(file))
                        {
                            MessageBox.Show("File already added!", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        TreeNode newTreeNode = new TreeNode(file);
                        newTreeNode.Name = path;
                        // The new root's index is passed to the scan so children attach under it.
                        // The name is registered in ht before scanning, so it stays registered
                        // even if the scan fails partway.
                        int indice = treeView1.Nodes.Add(newTreeNode);
                        ht.Add(file, path);
                        ScanAccelerationsFile(path, indice);
                        Acceleration = true;
                        officialData = true;
                    }
                    else
                        MessageBox.Show("You have already loaded a TopSpeed file.\n You cannot load Accelerations and TopSpeeds together!", "Warning",
                                MessageBoxButtons.OK);
                }
                else if (path.EndsWith(".nsv"))
                {
                    // Accepted when the tree is empty or when the last recognised root is neither
                    // .nsa nor .nso. A tree of .nsv roots therefore takes more .nsv files.
                    if (!nsa && !nso || treeView1.Nodes.Count == 0)
                    {
                        toolStripDropDownButton1.Enabled = true;
                        chart1.ChartAreas[0].AxisX.Title = "Time of Day";
                        chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                        chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                        chart1.ChartAreas[0].AxisX.Interval = 30;
                        // Top speeds are plotted against time of day, with ticks every 30 minutes.
                        chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                        chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                        chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;

                        if (ht.ContainsKey(file))
                        {
                            MessageBox.Show("File already added!", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        TreeNode newTreeNode = new TreeNode(file);
                        newTreeNode.Name = path;
                        int indice = treeView1.Nodes.Add(newTreeNode);
                        ht.Add(file, path);

                        ScanTopSpeedFile(path, indice);
                        Acceleration = false;
                        officialData = false;
                    }
                    else
                        MessageBox.Show("You have already loaded an Acceleration file.\n You cannot load Accelerations and TopSpeeds together!", "Warning",
                                MessageBoxButtons.OK);

                }

                else if (path.EndsWith(".nso"))
                {
                    // Accepted when the tree is empty or when the last recognised root is an .nso
                    // file. Otherwise nothing is loaded and no message appears.
                    if (!nsa && nso != false || treeView1.Nodes.Count == 0)
                    {
                        // Filtering official data by class needs car classes from setup, so the
                        // Filter button stays disabled while setup is null.
                        if (setup == null)
                            toolStripDropDownButton1.Enabled = false;
                        else
                            toolStripDropDownButton1.Enabled = true;
                        settaParametriAsseX(false);
                        // Y zoom and Y selection are turned on only for official data.
                        chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
                        chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
                        chart1.ChartAreas[0].CursorY.AutoScroll = true;
                        try
                        {
                            // Hashtable.Add throws ArgumentException for a key it already holds;
                            // that exception is the duplicate check for .nso files.
                            ht.Add(file, path);
                        }
                        catch (System.ArgumentException )
                        {
                            MessageBox.Show("File already added!", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;

                        }

                        TreeNode newTreeNode = new TreeNode(file);
                        newTreeNode.Name = path;
                        // The full path is also kept in Tag, because All Cars reads Tag to rescan
                        // each official file.
                        newTreeNode.Tag = path;
                        int indice = treeView1.Nodes.Add(newTreeNode);
                        treeView1.Nodes[indice].Tag = path;
                        ScanOfficialFile(path, indice);
                        officialData = true;
                        Acceleration = false;
                    }
                }
                // Reapplies the active class filter so that the new file's children also respect
                // it.
                if (activeClass != -1)
                    FiltraAccelerazioni(activeClass);


            }
        }

        /// <summary>
        /// Stores every line of an official file, then adds one child per distinct car number. The
        /// fifth field, minus its last character, is parsed as Int16: "12#" gives child "12". The
        /// plotting query selects rows containing ';' + number + '#', which matches that form.
        /// </summary>
        private void ScanOfficialFile(string fileName, int indiceNodo)
        {

            // Any exception from reading or parsing is swallowed. Children created before the
            // failing line remain, and the rest of the file adds none.
            try
            {
                string[] fileRighe = File.ReadAllLines(fileName);
                List<string> accLinee = fileRighe.ToList();
                // The lines are stored before parsing starts, so the list entry exists even if a
                // later line throws; this keeps list positions aligned with root indexes.
                ListaVelocitaUfficiali.Add(accLinee);
                foreach (string riga in fileRighe)
                {
                    string[] campi = riga.Split(';');
                    string car = campi[0];
                    int indexGara = Convert.ToInt32(car[1]);
                    string header = campi[2];
                    string tempi = campi[3];
                    Int16 nCar = Convert.ToInt16(campi[4].Substring(0, campi[4].Length - 1));
                    String stringa = nCar.ToString();
                    // Lookup by Name keeps a single child per car, even though each car has many
                    // rows.
                    if (!treeView1.Nodes[indiceNodo].Nodes.ContainsKey(stringa))
                    {
                        TreeNode Node = treeView1.Nodes[indiceNodo].Nodes.Add(stringa);
                        Node.Text = stringa;
                        Node.Name = stringa;
                    }
                }
                // Assigning a sorter makes the TreeView sort its nodes. Children compare
                // numerically, so "9" comes before "10".
                treeView1.TreeViewNodeSorter = new NodeSorter();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores every line of a top speed file and adds one child per distinct "field0 - field1"
        /// label; for example, a line starting "7;2;" gives "7 - 2". The plot matches field 0 as
        /// the car, and the class filter reads field 1 as the class. Exceptions are swallowed just
        /// as in ScanOfficialFile.
        /// </summary>
        private void ScanTopSpeedFile(string fileName, int indiceNodo)
        {

            try
            {
                string[] fileRighe = File.ReadAllLines(fileName);
                List<string> accLinee = fileRighe.ToList();
                ListaVelocita.Add(accLinee);
                foreach (string riga in fileRighe)
                {
                    string[] campi = riga.Split(';');
                    string gara = campi[0] + " - " + campi[1];
                    if (!treeView1.Nodes[indiceNodo].Nodes.ContainsKey(gara))
                    {
                        TreeNode Node = treeView1.Nodes[indiceNodo].Nodes.Add(gara);
                        Node.Text = gara;
                        Node.Name = gara;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores every line of an acceleration file and adds one child per line, without removing
        /// duplicates. The label is "field0 - field2 - field1"; for example, "7;2;15;..." gives "7
        /// - 15 - 2". The plot finds the line by the middle part, and the filter reads the last
        /// part as the class.
        /// </summary>
        private void ScanAccelerationsFile(string fileName, int indiceNodo)
        {
            try
            {
                string[] fileRighe = File.ReadAllLines(fileName);
                List<string> accLinee = fileRighe.ToList();
                ListaAccelerazioni.Add(accLinee);
                foreach (string riga in fileRighe)
                {
                    string[] campi = riga.Split(';');

                    string gara = campi[0] + " - " + campi[2] + " - " + campi[1];
                    TreeNode Node = treeView1.Nodes[indiceNodo].Nodes.Add(gara);
                    Node.Text = gara;
                    Node.Name = gara;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The tree panel and the legend are toggled together. Since both start visible, the legend
        /// shows exactly while the car list shows.
        /// </summary>
        private void HideCarsList_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
            chart1.Legends[0].Enabled = !(chart1.Legends[0].Enabled);
        }

        /// <summary>
        /// Removing a root drops its stored lines, its ht entry and its node. For a child of an
        /// .nsa or .nsv file, the user is asked whether to delete the entry from the file. Children
        /// of official files are never removed here.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {


            TreeNode selectedNode = treeView1.SelectedNode;
            if (selectedNode != null)
            {
                // Unchecking first raises AfterCheck, which removes the node's series, or for a
                // root unchecks its children and removes theirs, before the node disappears.
                selectedNode.Checked = false;
                if (selectedNode.Level == 0)
                {
                    // RemoveAt uses the root's index, so later roots' lists move down one position
                    // just as their nodes do.
                    if (selectedNode.Name.EndsWith(".nsa"))
                        ListaAccelerazioni.RemoveAt(selectedNode.Index);
                    else if (selectedNode.Name.EndsWith(".nsv"))
                        ListaVelocita.RemoveAt(selectedNode.Index);
                    else if (selectedNode.Name.EndsWith(".nso"))
                        ListaVelocitaUfficiali.RemoveAt(selectedNode.Index);

                    // ht is keyed by the file name, which is the root's Text.
                    ht.Remove(selectedNode.Text);
                    treeView1.Nodes.Remove(selectedNode);
                }
                else
                {
                    if (selectedNode.Parent.Name.EndsWith(".nsa") || selectedNode.Parent.Name.EndsWith(".nsv"))
                    {
                        DialogResult result = MessageBox.Show("Delete from File?", "Confirm", MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            int car = selectedNode.Parent.Index;
                            int index = -1;
                            // For "7 - 15 - 2", headers[1].Trim() is "15". The first stored line
                            // containing "15" anywhere is the one removed.
                            string[] headers = selectedNode.Text.Split('-');
                            if (selectedNode.Parent.Name.EndsWith(".nsa"))
                            {
                                index = ListaAccelerazioni.ElementAt(car).FindIndex(n => n.Contains(headers[1].Trim()));
                                if (index >= 0)
                                {
                                    ListaAccelerazioni.ElementAt(car).RemoveAt(index);
                                    // The remaining lines go to Temp.txt in the current directory.
                                    // SaveModifiedAccelerationFile then moves that file over the
                                    // original path found in ht, and only after that is the child
                                    // removed from the tree.
                                    File.WriteAllLines("Temp.txt", ListaAccelerazioni.ElementAt(car));
                                    SaveModifiedAccelerationFile(ht[selectedNode.Parent.Text].ToString());
                                    treeView1.Nodes.Remove(selectedNode);
                                }
                            }
                            else if (selectedNode.Parent.Name.EndsWith(".nsv"))
                            {
                                // For .nsv files only the tree node is removed; the file on disk
                                // and the stored lines stay as they were.
                                treeView1.Nodes.Remove(selectedNode);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("No file selected!", "Info", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Restores the full child list of every root. In official mode it clears the chart and the
        /// stored lines, then rescans each root from its Tag path, using the root's position as the
        /// list index. Existing children stay, because ScanOfficialFile adds only the car numbers
        /// that are missing.
        /// </summary>
        private void allCarsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Acceleration == false && officialData)
            {
                plotSeries.Clear();
                chart1.Series.Clear();
                int n = 0;
                ListaVelocitaUfficiali.Clear();
                TreeNodeCollection nodi = treeView1.Nodes;
                foreach (TreeNode node in nodi)
                {
                    ScanOfficialFile((string)node.Tag, n);
                    n++;
                }
            }
            else
            {
                // Each acceleration root is unchecked and its children rebuilt from the stored
                // lines, with the same "field0 - field2 - field1" labels that
                // ScanAccelerationsFile uses.
                for (int i = 0; i < ListaAccelerazioni.Count; i++)
                {
                    treeView1.Nodes[i].Checked = false;
                    treeView1.Nodes[i].Nodes.Clear();
                    foreach (string riga in ListaAccelerazioni.ElementAt(i))
                    {
                        string[] campi = riga.Split(';');

                        string gara = campi[0] + " - " + campi[2] + " - " + campi[1];
                        treeView1.Nodes[i].Nodes.Add(gara);
                    }
                }

                // Uses the same root positions as the .nsa loop. This works because only one kind
                // of file is loaded at a time, so only one of the two loops finds entries.
                for (int i = 0; i < ListaVelocita.Count; i++)
                {
                    treeView1.Nodes[i].Checked = false;
                    treeView1.Nodes[i].Nodes.Clear();
                    foreach (string riga in ListaVelocita.ElementAt(i))
                    {
                        string[] campi = riga.Split(';');
                        string gara = campi[0] + " - " + campi[1];
                        if (!treeView1.Nodes[i].Nodes.ContainsKey(gara))
                        {
                            TreeNode Node = treeView1.Nodes[i].Nodes.Add(gara);
                            Node.Text = gara;
                            Node.Name = gara;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The class menu items set activeClass (0 for LMP1, up to 4 for GT3) and click All Cars
        /// first, so the filter starts from the complete child list rather than from one already
        /// filtered.
        /// </summary>
        private void lMP1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeClass = 0;
            allCarsToolStripMenuItem.PerformClick();
            FiltraAccelerazioni(activeClass);
        }

        private void lMP2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeClass = 1;
            allCarsToolStripMenuItem.PerformClick();
            FiltraAccelerazioni(activeClass);
        }

        private void gTPROToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeClass = 2;
            allCarsToolStripMenuItem.PerformClick();
            FiltraAccelerazioni(activeClass);
        }

        private void gTAMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeClass = 3;
            allCarsToolStripMenuItem.PerformClick();
            FiltraAccelerazioni(activeClass);
        }

        private void gT3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            activeClass = 4;
            allCarsToolStripMenuItem.PerformClick();
            FiltraAccelerazioni(activeClass);
        }

        /// <summary>
        /// Removes children whose class differs from classe. Nodes are collected first and removed
        /// after each loop, because changing a TreeNodeCollection while enumerating it breaks the
        /// enumeration.
        /// </summary>
        private void FiltraAccelerazioni(int classe)
        {
            treeView1.SuspendLayout();
            TreeNodeCollection nodi = treeView1.Nodes;
            List<TreeNode> daRimuovere = new List<TreeNode>();

            foreach (TreeNode nodoGenitore in nodi)
            {
                if (nodoGenitore.Name.EndsWith(".nsa"))
                {
                    TreeNodeCollection nodiFigli = nodoGenitore.Nodes;
                    foreach (TreeNode nodoFiglio in nodiFigli)
                    {
                        if (nodoFiglio != null)
                        {
                            string[] id = nodoFiglio.Text.Split('-');
                            // For "7 - 15 - 2", id[2] is " 2". Convert.ToInt16 accepts the
                            // surrounding spaces and gives 2; text that is not numeric throws.
                            if (Convert.ToInt16(id[2]) != classe)
                                daRimuovere.Add(nodoFiglio);
                        }
                    }
                    foreach (TreeNode rimoz in daRimuovere)
                        treeView1.Nodes.Remove(rimoz);
                }
                else if (nodoGenitore.Name.EndsWith(".nsv"))
                {
                    TreeNodeCollection nodiFigli = nodoGenitore.Nodes;
                    foreach (TreeNode nodoFiglio in nodiFigli)
                    {
                        if (nodoFiglio != null)
                        {
                            string[] id = nodoFiglio.Text.Split('-');
                            // For "7 - 2", id[1] gives class 2.
                            if (Convert.ToInt16(id[1]) != classe)
                                daRimuovere.Add(nodoFiglio);
                        }
                    }
                    foreach (TreeNode rimoz in daRimuovere)
                        treeView1.Nodes.Remove(rimoz);
                }
                else if (nodoGenitore.Name.EndsWith(".nso"))
                {
                    TreeNodeCollection nodiFigli = nodoGenitore.Nodes;
                    foreach (TreeNode nodoFiglio in nodiFigli)
                    {
                        if (nodoFiglio != null)
                        {
                            // Car numbers of 0 or less are kept whatever the class. Positive
                            // numbers are looked up in setup, which must not be null here.
                            Int16 nomeVettura = Convert.ToInt16(nodoFiglio.Text);
                            if (nomeVettura > 0)
                            {
                                SetupElement car = setup.FindByNumberList(nomeVettura);
                                if (car.ClasseVettura != classe)
                                    daRimuovere.Add(nodoFiglio);
                            }
                        }
                    }
                    foreach (TreeNode rimoz in daRimuovere)
                        treeView1.Nodes.Remove(rimoz);
                }

            }
            treeView1.ResumeLayout();
        }

        /// <summary>
        /// Checking a child selects it, checks its parent and draws it; the parent's own AfterCheck
        /// does nothing when it becomes checked. Unchecking a child removes its series. Unchecking
        /// a root unchecks each checked child, and each of those events removes that child's
        /// series. Checking a root alone draws nothing.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent != null)
            {
                treeView1.SelectedNode = e.Node;
                if (e.Node.Checked == true)
                {
                    e.Node.Parent.Checked = true;
                    PlottaTracciaNodo(e.Node);
                }
                else
                    RimuoviTracciaNodo(e.Node);
            }
            else
                if (e.Node.Checked == false)
                {
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        if (e.Node.Nodes[i].Checked == true)
                            e.Node.Nodes[i].Checked = false;
                    }
                }

        }

        /// <summary>
        /// Builds one series for the node. Its name must match the name that RimuoviTracciaNodo
        /// rebuilds, or unchecking will not find it. The branch is chosen by the parent file's
        /// extension.
        /// </summary>
        private void PlottaTracciaNodo(TreeNode nodo)
        {

            int indexNodo = nodo.Parent.Index;

            if (nodo.Parent.Name.EndsWith(".nsa"))
            {


                string[] label = nodo.Text.Split('-');
                // First throws InvalidOperationException if no stored line contains the label's
                // middle part.
                string riga = ListaAccelerazioni.ElementAt(indexNodo).First(o => o.Contains(label[1].Trim()));
                string[] campi = riga.Split(';');
                // Fields 0 to 2 identify the run; each field from index 3 on is one speed sample.
                float[] velocita = new float[campi.Length - 3];
                // "7;2;15;..." gives the series name "7@15".
                string nodeLabel = campi[0] + "@" + campi[2];

                Series s = new Series(nodeLabel);
                s.XValueType = ChartValueType.Int32;
                chart1.ChartAreas[0].AxisX.Interval = 20;
                plotSeries.Add(s);
                chart1.Series.Add(s);

                int ascissa = 0;
                float Max = 0;

                for (int i = 0; i < velocita.Length; i++)
                {

                    // Empty fields are skipped and leave no point. The first sample, at i 0, only
                    // seeds Max and is not plotted.
                    if (campi[i + 3].Length > 0)
                    {
                        velocita[i] = (float)Convert.ToDecimal(campi[i + 3]);
                        if (velocita[i] > Max)
                            Max = velocita[i];
                        if (i > 0)
                        {
                            // AddXY returns the index of the new point, so Points[ascissa]
                            // addresses the point just added.
                            ascissa = chart1.Series[nodeLabel].Points.AddXY(ascissa, velocita[i]);
                            string tagAcc = campi[0] + " - " + velocita[i].ToString();
                            chart1.Series[nodeLabel].Points[ascissa].Tag = tagAcc;
                            // Max is a running maximum. A sample more than 1% below the highest
                            // value so far becomes an empty point, drawn in EmptyPointStyle. With
                            // Max 300, a sample of 296 (below 297) is greyed and 298 is kept.
                            if (velocita[i] < 0.99 * Max || velocita[i] > 1.02 * Max)
                            {
                                chart1.Series[nodeLabel].Points[ascissa].IsEmpty = true;
                            }
                        }
                    }
                }


                chart1.Series[nodeLabel].ChartType = SeriesChartType.Line;
                chart1.Series[nodeLabel].MarkerStyle = MarkerStyle.Circle;
                chart1.Series[nodeLabel].MarkerSize = 5;
                chart1.Series[nodeLabel].BorderWidth = 3;
                chart1.Series[nodeLabel].MarkerColor = chart1.Series[nodeLabel].Color;
                chart1.Series[nodeLabel].MarkerBorderColor = chart1.Series[nodeLabel].Color;
                chart1.Series[nodeLabel].MarkerBorderWidth = 1;

                // The legend text drops the last seven characters of the name; a name shorter than
                // seven characters makes Substring throw.
                chart1.Series[nodeLabel].LegendText = nodeLabel.Substring(0, nodeLabel.Length - 7);
                // Later assignments override earlier ones, so empty points end up as light grey
                // dotted segments of width 1 with no marker.
                s.EmptyPointStyle.Color = Color.Gray;
                s.EmptyPointStyle.BorderWidth = 1;
                s.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dash;
                s.EmptyPointStyle.MarkerSize = 1;
                s.EmptyPointStyle.MarkerStyle = MarkerStyle.None;
                s.EmptyPointStyle.MarkerBorderColor = Color.Black;
                s.EmptyPointStyle.MarkerColor = Color.LightGray;
                s.EmptyPointStyle.BorderDashStyle = ChartDashStyle.Dot;
                s.EmptyPointStyle.BorderWidth = 1;
                s.EmptyPointStyle.Color = Color.LightGray;


                // NaN returns both Y limits to automatic scaling.
                chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;

                chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                chart1.ChartAreas[0].CursorX.Interval = 1;
                chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                double posMax = s.Points.Count - 1;

                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    double minx = chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                    double maxx = chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                    double position = chart1.ChartAreas[0].AxisX.ScaleView.Position;
                    double size = chart1.ChartAreas[0].AxisX.ScaleView.Size;
                    posMax = maxx;
                }
                if (posMax > s.Points.Count)
                    posMax = s.Points.Count - 1;


            }
            else if (nodo.Parent.Name.EndsWith(".nsv"))
            {
                // "7 - 2" gives series "#7".
                string[] label = nodo.Text.Split('-');
                string nodeLabel = "#" + label[0].Trim();


                Series s = new Series(nodeLabel);
                s.XValueType = ChartValueType.DateTime;
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                plotSeries.Add(s);
                chart1.Series.Add(s);
                // Every stored line's field 3 is parsed as a date, even for other cars, so one
                // unparsable time aborts the whole plot. Only rows whose field 0 equals the car
                // are added, with field 2 as Y.
                foreach (string riga in ListaVelocita.ElementAt(indexNodo))
                {
                    string[] campi = riga.Split(';');
                    DateTime time = Convert.ToDateTime(campi[3]);

                    if (campi[0].Trim().Equals(label[0].Trim()))
                    {
                        int pti = chart1.Series[nodeLabel].Points.AddXY(time, Convert.ToDouble(campi[2]));
                        string tagAcc = nodeLabel + " - " + campi[2] + "Km/h";
                        chart1.Series[nodeLabel].Points[pti].Tag = tagAcc;
                    }
                    chart1.Series[nodeLabel].ChartType = SeriesChartType.Line;
                    chart1.Series[nodeLabel].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nodeLabel].MarkerSize = 7;
                    chart1.Series[nodeLabel].BorderWidth = 1;
                    chart1.Series[nodeLabel].MarkerColor = chart1.Series[nodeLabel].Color;
                    chart1.Series[nodeLabel].MarkerBorderColor = Color.Black;
                    chart1.Series[nodeLabel].MarkerBorderWidth = 1;

                    chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
                    chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;

                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType =
                    DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;


                }
            }

            else if (nodo.Parent.Name.EndsWith(".nso"))
            {
                // For a path ending in "\OfficialData.nso", fileNameOnly is "OfficialData" and the
                // series is "#12 - OfficialData", so the same car taken from two files gets two
                // distinct series.
                string[] puntiRiferimentoNome = nodo.Parent.Name.Split('\\');
                string[] filenNameElement = puntiRiferimentoNome[puntiRiferimentoNome.Count() - 1].Split('.');
                string ID = Barrier;
                string fileNameOnly = filenNameElement[0];

                string[] label = nodo.Text.Split('-');
                string nodeLabel = "#" + label[0].Trim() + " - " + fileNameOnly;
                Series s = new Series(nodeLabel);
                // In laps mode the X values are the counter below, so a numeric type replaces
                // DateTime.
                if (!lapXAxis)
                    s.XValueType = ChartValueType.DateTime;
                else
                    s.XValueType = ChartValueType.Double;
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm";
                plotSeries.Add(s);
                chart1.Series.Add(s);

                double lengthSpeed = barrierLengthSpeed;
                double lengthAcc = barrierLengthAcc;
                string[] strInfo = null;
                int nSect = 0;
                IEnumerable<string> QVelocita = null;
                // For a normal loop, the query keeps this car's rows containing ";" + Barrier,
                // such as ";S6". For a 'D' loop such as "D7", nSect is 7 and rows containing ";A7"
                // or ";S7" are kept.
                if (!ID.Contains("D"))
                    QVelocita = from n in ListaVelocitaUfficiali.ElementAt(indexNodo) where n.Contains(";" + label[0] + "#") && n.Contains(";" + ID) select n;
                else
                {
                    strInfo = ID.Split('D');
                    nSect = Convert.ToInt32(strInfo[1]);
                    QVelocita = from n in ListaVelocitaUfficiali.ElementAt(indexNodo) where n.Contains(";" + label[0] + "#") && (n.Contains(";A" + nSect) || n.Contains(";S" + nSect)) select n;
                }

                List<string> accelerazioni = new List<string>();
                List<string> letturaPrecedente = new List<string>();

                // "00:00:00.000" is the sentinel for no reading pending; h0Speed marks a pending
                // start and h1Speed marks that a -2 reading has been seen.
                string h0Speed = "00:00:00.000";
                string h1Speed = "00:00:00.000";
                DateTimeOffset ts0Speed = DateTime.Now;
                DateTimeOffset ts1Speed = DateTime.Now;
                DateTimeOffset ts1Acc = DateTime.Now;
                double lettura = 0;
                bool splitTime = false;

                // Rows are processed in file order, so each start reading must come before the end
                // reading it pairs with.
                foreach (dynamic r in QVelocita)
                {
                    string riga = (string)r;
                    string[] campi = riga.Split(';');
                    string nodeNumber = campi[0];
                    Int64 tick = Convert.ToInt64(campi[1]);
                    string dataOra = campi[2];
                    string[] elements = dataOra.Split(' ');
                    // Field 2 is parsed with the current culture. elements[1], the text after the
                    // first space, is the time of day.
                    DateTimeOffset dtx = DateTime.Parse(dataOra);
                    string timeOfDay = elements[1];
                    string tipoLettura = campi[3];
                    Int16 nCar = Convert.ToInt16(campi[4].Substring(0, campi[4].Length - 1));
                    String stringa = nCar.ToString();

                    if (!ID.Contains("D"))
                    {
                        //speedref-2
                        if (tipoLettura.Contains("-2"))
                        {
                            h1Speed = timeOfDay;
                            ts1Speed = dtx;
                            if (h0Speed != "00:00:00.000")
                            {
                                DateTime h0Sp = Commons.FromTimeStringComm(h0Speed, "hh:mm:ss.000");
                                DateTime h1Sp = Commons.FromTimeStringComm(h1Speed, "hh:mm:ss.000");
                                TimeSpan elapsed = ts1Speed - ts0Speed;
                                double time = elapsed.TotalMilliseconds;
                                // Only pairs closer than 2 seconds count. With the length in
                                // metres the result is km/h: a length of 50 and 800 ms give 3.6 ×
                                // 50 / 0.8 = 225.
                                if (time < 2000)
                                {
                                    lettura = 3.6 * lengthSpeed / (time / 1000.0);


                                    if (enableOfficialAcceleration == false)
                                        accelerazioni.Add(dtx.ToString() + ";" + lettura.ToString("#.###"));
                                }
                            }
                            // Resetting the start means a second -2 without a new -1 yields
                            // nothing.
                            h0Speed = "00:00:00.000";
                        }
                        else if (tipoLettura.Contains("-1"))
                        {
                            h0Speed = timeOfDay;
                            ts0Speed = dtx;
                        }
                        //speedref-3
                        else if (tipoLettura.Contains("-3"))
                        {
                            // A -3 reading measures from the most recent -2, since h1Speed is
                            // never reset; any earlier -2 qualifies. With acceleration on, the
                            // elapsed milliseconds are stored.
                            ts1Acc = dtx;
                            if (h1Speed != "00:00:00.000")
                            {
                                TimeSpan elapsed = ts1Acc - ts1Speed;
                                double time = elapsed.TotalMilliseconds;
                                double a2 = 2.0 * (lengthAcc - ((lettura / 3.6) * time)) / (time * time);

                                if (enableOfficialAcceleration == true)
                                    accelerazioni.Add(dtx.ToString() + ";" + time.ToString("#.###"));
                            }

                        }
                    }
                    else if (tipoLettura.Contains("S" + nSect + "-2"))
                    {
                        // In 'D' mode an S<n>-2 reading starts a sector and a following A<n>-1
                        // ends it. Sectors under 20 seconds are kept: S7-2 at 12:00:01.000 and
                        // A7-1 at 12:00:09.500 give 8500 ms, plotted as 8.5 s after the division
                        // below.
                        h0Speed = timeOfDay;
                        ts0Speed = dtx;
                        splitTime = true;
                    }
                    else if (tipoLettura.Contains("A" + nSect + "-1"))
                    {
                        h1Speed = timeOfDay;
                        ts1Speed = dtx;
                        if (h0Speed != "00:00:00.000")
                        {
                            if (splitTime == true)
                            {
                                DateTime h0Sp = Commons.FromTimeStringComm(h0Speed, "hh:mm:ss.000");
                                DateTime h1Sp = Commons.FromTimeStringComm(h1Speed, "hh:mm:ss.000");
                                TimeSpan elapsed = ts1Speed - ts0Speed;
                                double time = elapsed.TotalMilliseconds;
                                if (time < 20000)
                                {
                                    accelerazioni.Add(dtx.ToString() + ";" + time.ToString("#.###"));

                                }
                                h0Speed = "00:00:00.000";
                                splitTime = false;
                            }
                        }
                    }

                }

                chart1.ChartAreas[0].AxisY.Maximum = 100;
                chart1.ChartAreas[0].AxisY.Minimum = 0;
                // Lap counter used as X in laps mode, starting at 1.
                int ascissa = 1;
                foreach (string riga in accelerazioni)
                {
                    string[] campi = riga.Split(';');

                    // The time text was written by dtx.ToString() above and is read back here with
                    // Convert.ToDateTime, both in the current culture.
                    DateTime ts = Convert.ToDateTime(campi[0]);

                    double h;
                    h = 0;
                    h = Convert.ToDouble(campi[1]);
                    int pti = 0;
                    string tagAcc = " ";

                    // Acceleration and sector values are stored in milliseconds and plotted in
                    // seconds; speeds stay in km/h.
                    if (enableOfficialAcceleration || EnableTurnAnalisys)
                    {
                        h /= 1000.0;
                    }
                    if (!lapXAxis)
                        pti = chart1.Series[nodeLabel].Points.AddXY(ts, h);
                    else
                        pti = chart1.Series[nodeLabel].Points.AddXY(ascissa, h);
                    ascissa++;
                    if (!EnableTurnAnalisys)
                    {
                        if (!enableOfficialAcceleration)
                            tagAcc = nodeLabel + " - " + h.ToString("#.###") + "Km/h";
                        else
                            tagAcc = nodeLabel + " - " + h.ToString("#.###") + "s";

                    }
                    else
                    {
                        tagAcc = nodeLabel + " - " + (h / 1000.0).ToString("#.###") + "s";

                    }
                    chart1.Series[nodeLabel].Points[pti].Tag = tagAcc;
                    chart1.Series[nodeLabel].ChartType = SeriesChartType.Line;
                    chart1.Series[nodeLabel].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nodeLabel].MarkerSize = 7;
                    chart1.Series[nodeLabel].BorderWidth = 1;
                    chart1.Series[nodeLabel].MarkerColor = chart1.Series[nodeLabel].Color;
                    chart1.Series[nodeLabel].MarkerBorderColor = Color.Black;
                    chart1.Series[nodeLabel].MarkerBorderWidth = 1;

                    chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
                    chart1.ChartAreas[0].AxisX.IsMarginVisible = true;
                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;

                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSizeType =
                    DateTimeIntervalType.Minutes;
                    chart1.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = 0.5;
                    chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;


                }
                // In sorted mode a sorted copy is added and the time-ordered series removed, so
                // only "<name>Sorted" stays on the chart.
                if (sortedData)
                {
                    sortData(s, true);
                    plotSeries.Remove(s);
                    chart1.Series.Remove(s);
                }
                // Reapplies the chosen Y scale, which overrides the automatic limits set inside
                // the loop.
                SettaMax(scalaGrafico);
            }
        }

        /// <summary>
        /// Rebuilds the series name that PlottaTracciaNodo used: "7 - 15 - 2" under an .nsa root
        /// gives "7@15". Both the plain series and its "Sorted" copy are removed. FindByName
        /// returns null when a series is absent, so unplotted nodes cause no error.
        /// </summary>
        private void RimuoviTracciaNodo(TreeNode nodo)
        {
            int indexNodo = nodo.Parent.Index;
            String[] label = nodo.Text.Split('-');
            string s = "";
            if (nodo.Parent.Name.EndsWith(".nsa"))
                s = label[0].Trim() + "@" + label[1].Trim();
            else if (nodo.Parent.Name.EndsWith(".nsv"))
                s = "#" + label[0].Trim();
            else if (nodo.Parent.Name.EndsWith(".nso"))
            {
                string[] puntiRiferimentoNome = nodo.Parent.Name.Split('\\');
                string[] filenNameElement = puntiRiferimentoNome[puntiRiferimentoNome.Count() - 1].Split('.');
                string fileNameOnly = filenNameElement[0];
                s = "#" + label[0].Trim() + " - " + fileNameOnly;

            }
            string nodeLabelSorted = s + "Sorted";
            Series daCanc = chart1.Series.FindByName(s);
            Series daCancSorted = chart1.Series.FindByName(nodeLabelSorted);
            if (daCanc != null)
            {
                plotSeries.Remove(daCanc);
                chart1.Series.Remove(daCanc);
            }
            if (daCancSorted != null)
            {
                plotSeries.Remove(daCancSorted);
                chart1.Series.Remove(daCancSorted);
            }
        }
        private void RimuoviTutteTracceNodo(TreeNode nodo)
        {

        }
        /// <summary>
        /// Only in Acceleration mode: pressing the right button on a data point starts a drag of
        /// that point's series from the X value under the cursor.
        /// </summary>
        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            if (Acceleration)
            {
                var hit = chart1.HitTest(e.X, e.Y);
                if (hit.ChartElementType == ChartElementType.DataPoint && e.Button == MouseButtons.Right)
                {
                    if (hit.PointIndex >= 0)
                    {
                        enableMoving = true;
                        serieDaMuovere = hit.Series;
                        ascissaIniziale = hit.ChartArea.AxisX.PixelPositionToValue(e.X);
                    }
                }
            }
        }

        private void chart1_MouseUp(object sender, MouseEventArgs e)
        {
            enableMoving = false;
        }

        /// <summary>
        /// While dragging, every point of the series moves by the X distance since the last move;
        /// starting at 100 and moving to 103 adds 3. The start is then reset, so each later move
        /// adds only its own step. Otherwise the handler shows a tooltip for a point under the
        /// cursor.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {

            if (enableMoving && Acceleration && e.Button == MouseButtons.Right)
            {
                var hit = chart1.HitTest(e.X, e.Y);

                if (hit.ChartArea != null)
                {
                    double ascissaFinale = hit.ChartArea.AxisX.PixelPositionToValue(e.X);
                    double ascissaDelta = ascissaFinale - ascissaIniziale;
                    foreach (var point in serieDaMuovere.Points)
                    {
                        point.XValue = point.XValue + ascissaDelta;

                    }
                    ascissaIniziale = hit.ChartArea.AxisX.PixelPositionToValue(e.X);

                }
            }
            else
            {

                var pos = e.Location;
                if (prevPosition.HasValue && pos == prevPosition.Value)
                    return;
                // Hides any previous tooltip before the new hit test.
                tooltip.RemoveAll();
                prevPosition = pos;
                // Returns every chart element of type DataPoint under the cursor.
                var results = chart1.HitTest(pos.X, pos.Y, false,
                                             ChartElementType.DataPoint);
                foreach (var result in results)
                {
                    if (result.ChartElementType == ChartElementType.DataPoint)
                    {
                        var prop = result.Object as DataPoint;
                        if (prop != null)
                        {
                            var pointXPixel = result.ChartArea.AxisX.ValueToPixelPosition(prop.XValue);
                            var pointYPixel = result.ChartArea.AxisY.ValueToPixelPosition(prop.YValues[0]);
                            // Any point hit restarts the 5-tick countdown in timer1, even if the
                            // cursor is not within 2 pixels of it.
                            timerTick = 0;
                            timer1.Enabled = true;
                            // check if the cursor is really close to the point (2 pixels around)
                            if (Math.Abs(pos.X - pointXPixel) < 2 && Math.Abs(pos.Y - pointYPixel) < 2)
                            {
                                string text = "";
                                text = prop.Tag.ToString();
                                tooltip.OwnerDraw = true;
                                // ApplyPaletteColors fills in series colours from the palette, so
                                // the colour read below is the one actually drawn rather than an
                                // empty value.
                                chart1.ApplyPaletteColors();
                                int argb = (int)result.Series.Points[0].Color.ToArgb();

                                // Keeps the red, green and blue bytes and forces alpha to 255; for
                                // example, 0x80FF8000 becomes opaque (255, 128, 0).
                                tooltip.BackColor = Color.FromArgb(255, (argb & 0x00FF0000) >> 16, (argb & 0x0000FF00) >> 8, (argb & 0x000000FF));
                                // Dark series get white text and light series black text; see
                                // PerceivedBrightness for the scale.
                                int brightness = PerceivedBrightness(result.Series.Color);
                                if (brightness < 130)
                                    tooltip.ForeColor = Color.White;
                                else
                                    tooltip.ForeColor = Color.Black;

                                string tooltiptext = "";
                                tooltiptext = text;

                                tooltip.Show(tooltiptext, chart1, pos.X, pos.Y - 15);
                            }
                        }
                    }
                }
            }
        }

        private void eraseButton_Click(object sender, EventArgs e)
        {
            TreeNodeCollection radiceTree = treeView1.Nodes;
            foreach (TreeNode node in radiceTree)
            {
                TreeNodeCollection nodiChildren = node.Nodes;
                foreach (TreeNode nodoFiglio in nodiChildren)
                {

                }
            }

        }

        private void Form5_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// File.Replace moves Temp.txt over fileName without a backup, so Temp.txt no longer exists
        /// afterwards. Both files must exist, or it throws.
        /// </summary>
        private void SaveModifiedAccelerationFile(string fileName)
        {
            File.Replace("Temp.txt", fileName, null);

        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Overlapping forms share the same tab, so a click raises this one above the others.
        /// </summary>
        private void chart1_Click(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void toolStripDropDownButton2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unchecks every item, then checks those whose Name equals nomeItem. The foreach casts
        /// every item to ToolStripMenuItem, which holds for both of the designer's drop-downs.
        /// </summary>
        private void DeselectMenuItems(ToolStripDropDownButton m, string nomeItem)
        {
            ToolStripItemCollection d = m.DropDownItems;
            foreach (ToolStripMenuItem k in d)
            {
                k.Checked = false;
                if (k.Name.Equals(nomeItem))
                    k.Checked = true;
            }
        }

        private void updateAllData()
        {



        }
        /// <summary>
        /// Changing the loop takes its id from the item text before '(', so "A7 (2° chicane)" gives
        /// "A7". The chart is cleared, and the loop lengths and the acceleration button state are
        /// updated before every checked child is replotted.
        /// </summary>
        private void toolStripDropDownButton2_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DeselectMenuItems(sceltaBarriereDropDown, e.ClickedItem.Text);
            sceltaBarriereDropDown.Text = e.ClickedItem.Text;
            string[] splitText = e.ClickedItem.Text.Split('(');
            Barrier = splitText[0].Trim();
            plotSeries.Clear();
            chart1.Series.Clear();

            if (!Barrier.Contains("D"))
            {
                EnableTurnAnalisys = false;
                LoopDistances l = new LoopDistances();
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(l);
                // Both lengths are looked up by name as "<id>Speed" and "<id>Acc". A property that
                // does not exist gives a null descriptor, and GetValue then throws.
                PropertyDescriptor speed = props[Barrier + "Speed"];
                PropertyDescriptor acc = props[Barrier + "Acc"];
                barrierLengthSpeed = (double)speed.GetValue(l);
                if (Barrier.Contains("A"))
                    barrierLengthAcc = (double)acc.GetValue(l);

                // PerformClick runs toolStripDropDownButton3_Click, which flips
                // enableOfficialAcceleration (here from on to off), clears the chart and replots.
                // The method returns because that handler has already redrawn.
                if (enableOfficialAcceleration && Barrier.Contains("A"))
                {
                    toolStripDropDownButton3.Enabled = true;
                    toolStripDropDownButton3.PerformClick();
                    return;

                }
                else if (enableOfficialAcceleration && Barrier.Contains("S"))
                {
                    // The click comes before the button is disabled, because PerformClick raises
                    // no Click on a disabled item.
                    toolStripDropDownButton3.PerformClick();
                    toolStripDropDownButton3.Enabled = false;
                    chart1.ChartAreas[0].AxisY.Title = "Speed [Km/h]";
                    return;

                }
                else if (!enableOfficialAcceleration && Barrier.Contains("A"))
                {
                    chart1.ChartAreas[0].AxisY.Title = "Speed [Km/h]";
                    toolStripDropDownButton3.Enabled = true;
                }
                else if (!enableOfficialAcceleration && Barrier.Contains("S"))
                {
                    toolStripDropDownButton3.Enabled = false;
                    chart1.ChartAreas[0].AxisY.Title = "Speed [Km/h]";

                }


            }
            else
            {
                // 'D' loops switch to sector times, force acceleration off and disable its button,
                // since the two modes are not combined.
                EnableTurnAnalisys = true;
                enableOfficialAcceleration = false;
                chart1.ChartAreas[0].AxisY.Title = "Time [s]";
                toolStripDropDownButton3.Text = "Acceleration: OFF";
                toolStripDropDownButton3.Enabled = false;
            }
            // Replots every checked child under the new loop.
            foreach (TreeNode nodoGenitore in treeView1.Nodes)
            {
                if (nodoGenitore.Parent == null)
                {
                    foreach (TreeNode figlio in nodoGenitore.Nodes)
                    {
                        if (figlio.Checked)
                            PlottaTracciaNodo(figlio);

                    }
                }
            }
            // Sorted data keeps the numeric lap axis; otherwise the axis follows the Laps/ToD
            // choice.
            if (sortedData)
                settaParametriAsseX(sortedData);
            else
                settaParametriAsseX(lapXAxis);

        }

        /// <summary>
        /// Downloads fileName from the configured FTP server into the Accelerations folder as dest.
        /// Errors are reported in a message box rather than thrown.
        /// </summary>
        public void FTPDownload(string fileName, string dest)
        {
            FtpWebResponse response = null;
            String ftpServer = "ftp://" + settingsLocal.ftpServer + ":21//" + fileName;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpServer);
            request.UseBinary = true;
            request.KeepAlive = false;
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.UsePassive = true;
            request.Credentials = new NetworkCredential(settingsLocal.ftpUser, settingsLocal.ftpPwd);
            try
            {
                response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                // The path is relative to the current directory. FileMode.Create overwrites an
                // existing file with the same name, and a missing folder raises
                // DirectoryNotFoundException, which is an IOException.
                FileStream writeStream = new FileStream(@".\Accelerations\" + dest, FileMode.Create);
                // Copies in 32 KB chunks until Read returns 0 at the end of the stream.
                int Length = 32768;
                Byte[] buffer = new Byte[Length];
                int bytesRead = responseStream.Read(buffer, 0, Length);
                while (bytesRead > 0)
                {
                    writeStream.Write(buffer, 0, bytesRead);
                    bytesRead = responseStream.Read(buffer, 0, Length);
                }
                writeStream.Close();
                responseStream.Close();
                responseStream.Flush();
                response.Close();
            }
            catch (WebException wEx)
            {
                // The request is aborted and any response closed so the FTP connection is
                // released.
                Console.WriteLine("WEB Exception! " + wEx.Message);
                MessageBox.Show(wEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                request.Abort();
                if (response != null) response.Close();
            }
            catch (IOException ioEx)
            {
                MessageBox.Show(ioEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                request.Abort();
                response.Close();
                Console.WriteLine("IO Exception! " + ioEx.Message);
            }
            catch (Exception generalEx)
            {
                MessageBox.Show(generalEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                request.Abort();
                response.Close();
            }
        }

        /// <summary>
        /// Only one wait form is shown at a time. Refresh paints it immediately, because the
        /// download that follows blocks the UI thread and no paint messages are processed until it
        /// ends. The 700 ms sleep keeps it visible before the work starts.
        /// </summary>
        protected void ShowWaitForm()
        {
            if (_waitForm != null && !_waitForm.IsDisposed)
                return;
            _waitForm = new WaitForm();
            _waitForm.TopMost = true;
            _waitForm.StartPosition = FormStartPosition.CenterScreen;
            _waitForm.Show();
            _waitForm.Refresh();
            Thread.Sleep(700);
        }

        /// <summary>
        /// The download runs synchronously on the UI thread. It only saves OfficialData.nso; the
        /// file appears in the tree only after the user loads it.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ShowWaitForm();
            FTPDownload("OfficialData.nso", "OfficialData.nso");
            _waitForm.Close();

        }

        /// <summary>
        /// After a resize (outside construction) the tab is marked modified and the tree panel is
        /// kept at 160 pixels on the right.
        /// </summary>
        private void Form5_ResizeEnd(object sender, EventArgs e)
        {
            if (!opening)
            {
                string tempTitle = parentPage.Text;
                if (!parentPage.Text.Contains("*"))
                    parentPage.Text = tempTitle + "*";
                splitContainer1.SplitterDistance = splitContainer1.Width - 160;
            }
        }

        private void Form5_Resize(object sender, EventArgs e)
        {
            {
                if (!opening)
                {
                    string tempTitle = parentPage.Text;
                    if (!parentPage.Text.Contains("*"))
                        parentPage.Text = tempTitle + "*";
                    splitContainer1.SplitterDistance = splitContainer1.Width - 160;
                }

            }
        }

        /// <summary>
        /// Toggles between official speeds and -2 to -3 times. In turn analysis the Y title stays
        /// "Time [s]" even when acceleration is off. The chart is then cleared and every checked
        /// child replotted in the new mode.
        /// </summary>
        private void toolStripDropDownButton3_Click(object sender, EventArgs e)
        {
            enableOfficialAcceleration = !enableOfficialAcceleration;
            if (enableOfficialAcceleration == false && !EnableTurnAnalisys)
            {
                toolStripDropDownButton3.Text = "Acceleration: OFF";
                chart1.ChartAreas[0].AxisY.Title = "Speed [Km/h]";
            }
            else
            {
                toolStripDropDownButton3.Text = "Acceleration: ON";
                chart1.ChartAreas[0].AxisY.Title = "Time [s]";
            }
            plotSeries.Clear();
            chart1.Series.Clear();
            foreach (TreeNode nodoGenitore in treeView1.Nodes)
            {
                if (nodoGenitore.Parent == null)
                {
                    foreach (TreeNode figlio in nodoGenitore.Nodes)
                    {
                        if (figlio.Checked)
                            PlottaTracciaNodo(figlio);

                    }
                }
            }
            if (sortedData)
                settaParametriAsseX(sortedData);
            else
                settaParametriAsseX(lapXAxis);
        }

        /// <summary>
        /// Opens a LoopDistances window. Lengths are read from a new LoopDistances instance each
        /// time the loop changes.
        /// </summary>
        private void toolStripDropDownButton4_Click(object sender, EventArgs e)
        {
            LoopDistances l = new LoopDistances();
            l.Visible = true;
        }

        /// <summary>
        /// Supplies the car setup when it becomes available. This enables the Filter button, which
        /// FiltraAccelerazioni needs for official data; a null setup is ignored.
        /// </summary>
        internal void Update(SetUp s)
        {
            if (s != null)
            {
                toolStripDropDownButton1.Enabled = true;
                setup = s;
            }
        }
        /// <summary>
        /// The weights add up to 1, so white gives 255. Pure blue (0, 0, 255) gives √(65025 ×
        /// 0.068) ≈ 66, which is under the 130 threshold used for the tooltip, so its text is
        /// white.
        /// </summary>
        private int PerceivedBrightness(Color c)
        {
            return (int)Math.Sqrt(c.R * c.R * .241 + c.G * c.G * .691 + c.B * c.B * .068);
        }

        /// <summary>
        /// Because OwnerDraw is set, the tooltip is painted here, with the BackColor and ForeColor
        /// chosen in MouseMove.
        /// </summary>
        void tooltip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        /// <summary>
        /// With the 1000 ms interval, the tooltip disappears about five seconds after the last
        /// hover over a point.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timerTick++;
            if (timerTick == 5)
            {
                timer1.Enabled = false;
                timerTick = 0;
                tooltip.RemoveAll();

            }
        }

        /// <summary>
        /// Sorting builds a sorted copy of each plotted series in place. Unsorting clears the chart
        /// and replots from the tree. The Laps/ToD button is disabled while sorted, because sorted
        /// series always use a numeric lap axis.
        /// </summary>
        private void toolStripDropDownButton5_Click(object sender, EventArgs e)
        {
            sortedData = !sortedData;

            if (sortedData == true)
            {
                toolStripDropDownButton5.Text = "Unsort Data";
                LapsOrToDButton.Enabled = false;
            }
            else
            {
                toolStripDropDownButton5.Text = "Sort Data";
                LapsOrToDButton.Enabled = true;
            }
            if (sortedData)
            {
                // The originals are collected and removed after the loop, because plotSeries
                // cannot change while it is being enumerated.
                List<Series> serieDaRiordinare = new List<Series>();
                foreach (var serie in plotSeries)
                {
                    sortData(serie, sortedData);
                    serieDaRiordinare.Add(serie);
                }
                foreach (var serie in serieDaRiordinare)
                {
                    plotSeries.Remove(serie);
                    chart1.Series.Remove(serie);
                }
                // Only the sorted copies remain on the chart, so plotSeries now holds exactly
                // them.
                plotSeries.AddRange(chart1.Series);
            }
            else
            {
                // Unsorting replots every checked child from the stored lines, since the
                // time-ordered series were removed.
                this.Cursor = Cursors.WaitCursor;
                plotSeries.Clear();
                chart1.Series.Clear();

                foreach (TreeNode nodoGenitore in treeView1.Nodes)
                {
                    if (nodoGenitore.Parent == null)
                    {
                        foreach (TreeNode figlio in nodoGenitore.Nodes)
                        {
                            if (figlio.Checked)
                                PlottaTracciaNodo(figlio);

                        }
                    }
                }
                if (sortedData)
                    settaParametriAsseX(sortedData);
                else
                    settaParametriAsseX(lapXAxis);

                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Creates "&lt;name&gt;Sorted" with the Y values re-plotted at X 1, 2, 3, and so on.
        /// Speeds are sorted in descending order, times in ascending order, so the best value comes
        /// first: speeds 280, 295, 290 give 295, 290, 280. The original series is left for the
        /// caller to remove.
        /// </summary>
        public void sortData(Series s, bool sortIt)
        {
            if (sortIt)
            {
                DataPointCollection points = s.Points;
                List<DataPoint> dataPoints = points.ToList<DataPoint>();
                List<double> sortedList = new List<double>();
                foreach (DataPoint pt in dataPoints)
                    sortedList.Add(pt.YValues[0]);
                sortedList.Sort();
                if (!EnableTurnAnalisys && !enableOfficialAcceleration)
                    sortedList.Reverse();

                // RimuoviTracciaNodo looks for this "Sorted" suffix when a node is unchecked.
                string nodeLabel = s.Name + "Sorted";
                Series s1 = new Series(nodeLabel);
                s1.XValueType = ChartValueType.Double;
                chart1.Series.Add(s1);
                string tagAcc = " ";

                double lap = 1.0;

                foreach (var value in sortedList)
                {
                    double h = (double)value;
                    int pti = chart1.Series[nodeLabel].Points.AddXY(lap, h);
                    lap = lap + 1.0;
                    if (!EnableTurnAnalisys)
                    {
                        if (!enableOfficialAcceleration)
                            tagAcc = nodeLabel + " - " + h.ToString("#.###") + "Km/h";
                        else
                            tagAcc = nodeLabel + " - " + h.ToString("#.###") + "s";

                    }
                    else
                    {
                        tagAcc = nodeLabel + " - " + h.ToString("#.###") + "s";

                    }
                    chart1.Series[nodeLabel].Points[pti].Tag = tagAcc;
                    chart1.Series[nodeLabel].ChartType = SeriesChartType.Line;
                    chart1.Series[nodeLabel].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series[nodeLabel].MarkerSize = 7;
                    chart1.Series[nodeLabel].BorderWidth = 1;
                    chart1.Series[nodeLabel].MarkerColor = chart1.Series[nodeLabel].Color;
                    chart1.Series[nodeLabel].MarkerBorderColor = Color.Black;
                    chart1.Series[nodeLabel].MarkerBorderWidth = 1;

                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    chart1.ChartAreas[0].CursorX.IntervalType = DateTimeIntervalType.Number;
                    chart1.ChartAreas[0].CursorX.Interval = 0.5;

                }
                // The sorted view always uses the numeric lap axis.
                settaParametriAsseX(true);
            }
        }

        /// <summary>
        /// Switches official series between time of day and a lap counter as X, then replots every
        /// checked child and sets the axis to match.
        /// </summary>
        private void LapsOrToDButton_Click(object sender, EventArgs e)
        {
            lapXAxis = !lapXAxis;
            if (lapXAxis)
                LapsOrToDButton.Text = "Laps";
            else
                LapsOrToDButton.Text = "ToD";
            this.Cursor = Cursors.WaitCursor;
            plotSeries.Clear();
            chart1.Series.Clear();
            foreach (TreeNode nodoGenitore in treeView1.Nodes)
            {
                if (nodoGenitore.Parent == null)
                {
                    foreach (TreeNode figlio in nodoGenitore.Nodes)
                    {
                        if (figlio.Checked)
                            PlottaTracciaNodo(figlio);

                    }
                }
            }
            settaParametriAsseX(lapXAxis);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// true gives a numeric axis starting at 0, with ticks every 10 and whole-number labels,
        /// titled "Laps" or "Sorted Laps". false gives time-of-day ticks every 30 minutes with
        /// automatic limits.
        /// </summary>
        public void settaParametriAsseX(bool lapsOrTod)
        {
            if (lapsOrTod)
            {
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 10;
                chart1.ChartAreas[0].AxisX.Interval = 10;
                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Number;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 10;
                chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Number;
                chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                if (!sortedData)
                    chart1.ChartAreas[0].AxisX.Title = "Laps";
                else
                    chart1.ChartAreas[0].AxisX.Title = "Sorted Laps";
                chart1.ChartAreas[0].AxisX.Minimum = 0;

            }
            else
            {
                chart1.ChartAreas[0].AxisX.Title = "Time of Day";
                chart1.ChartAreas[0].AxisX.LabelStyle.Enabled = true;
                chart1.ChartAreas[0].AxisX.LabelStyle.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.Interval = 30;
                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Minutes;
                chart1.ChartAreas[0].AxisX.IntervalOffset = 0;
                chart1.ChartAreas[0].AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
                chart1.ChartAreas[0].AxisX.Minimum = Double.NaN;
            }
        }

        /// <summary>
        /// Escape resets the zoom on both axes. KeyDown and KeyUp both handle it; the second finds
        /// nothing zoomed and does nothing.
        /// </summary>
        private void chart1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                if (chart1.ChartAreas[0].AxisY.ScaleView.IsZoomed)
                    chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset();
            }

        }

        private void chart1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void chart1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                if (chart1.ChartAreas[0].AxisY.ScaleView.IsZoomed)
                    chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset();
            }

        }

        private void yAxisScaleButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each scale item stores its percentage in scalaGrafico, so later replots reapply it
        /// through SettaMax.
        /// </summary>
        private void Scala2_Click(object sender, EventArgs e)
        {
            scalaGrafico = 2;
            SettaMax(2);
        }

        private void Scala5_Click(object sender, EventArgs e)
        {
            scalaGrafico = 5;
            SettaMax(5);
        }

        private void Scala10_Click(object sender, EventArgs e)
        {
            scalaGrafico = 10;
            SettaMax(10);
        }

        private void Scala20_Click(object sender, EventArgs e)
        {
            scalaGrafico = 20;
            SettaMax(20);
        }

        /// <summary>
        /// Checks the menu item for scala, then fixes the Y range. For speeds the range runs from
        /// the highest point down by scala percent: a maximum of 300 with 5 gives 285 to 300. For
        /// times it runs from the lowest point up: 3.2 s with 10 gives 3.2 to 3.52. A value of -1
        /// restores automatic limits.
        /// </summary>
        private void SettaMax(int scala)
        {
            foreach (ToolStripMenuItem s in yAxisScaleButton.DropDownItems)
                s.Checked = false;
            if (scala == -1)
                ScalaAuto.Checked = true;
            else if (scala == 2)
                Scala2.Checked = true;
            else if (scala == 5)
                Scala5.Checked = true;
            else if (scala == 10)
                Scala10.Checked = true;
            else if (scala == 20)
                Scala20.Checked = true;
            if (scala > 0)
            {
                double max = 0;
                if (enableOfficialAcceleration || EnableTurnAnalisys)
                {
                    // The search starts at Commons.MSPERDAY, and any series minimum below it
                    // replaces it.
                    max = Commons.MSPERDAY;
                    foreach (Series s in chart1.Series)
                    {
                        if (s.Points.Count > 0)
                            if (max > s.Points.FindMinByValue().YValues[0])
                                max = s.Points.FindMinByValue().YValues[0];
                    }
                    chart1.ChartAreas[0].AxisY.Maximum = max + max / 100.0 * scala;
                    chart1.ChartAreas[0].AxisY.Minimum = max;

                }
                else
                {
                    foreach (Series s in chart1.Series)
                    {
                        if (s.Points.Count > 0)
                            if (max < s.Points.FindMaxByValue().YValues[0])
                                max = s.Points.FindMaxByValue().YValues[0];
                    }
                    chart1.ChartAreas[0].AxisY.Maximum = max;
                    chart1.ChartAreas[0].AxisY.Minimum = max - max / 100.0 * scala;
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F2";
                }

            }
            else
            {
                chart1.ChartAreas[0].AxisY.Maximum = Double.NaN;
                chart1.ChartAreas[0].AxisY.Minimum = Double.NaN;
            }
        }
        /// <summary>
        /// -1 selects autoscale and is stored so that replots keep automatic limits.
        /// </summary>
        private void ScalaAuto_Click(object sender, EventArgs e)
        {
            scalaGrafico = -1;
            SettaMax(-1);
        }

        private void d6ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.BringToFront();

        }

        private void treeView1_Click(object sender, EventArgs e)
        {
            this.BringToFront();

        }

        private void toolStrip2_Click(object sender, EventArgs e)
        {
            this.BringToFront();

        }

        private void statusStrip1_Click(object sender, EventArgs e)
        {
            this.BringToFront();

        }
        /// <summary>
        /// Switches the chart, legend, tool strips and tree between dark text on white (isInverted)
        /// and light text on black, with a dark grey grid in the latter.
        /// </summary>
        public void UpdateColors(bool isInverted)
        {
            if (isInverted)
            {
                coloreSfondo = Color.White;
                coloreTesto = Color.Black;

                chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;
                chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.LightGray;

            }
            else
            {
                coloreSfondo = Color.Black;
                coloreTesto = Color.White;
                chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
                chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(255, 60, 60, 60);
            }

            chart1.BackColor = coloreSfondo;
            (chart1).ChartAreas[0].BackColor = coloreSfondo;
            (chart1).ChartAreas[0].AxisX.LabelStyle.ForeColor = coloreTesto;
            (chart1).ChartAreas[0].AxisY.LabelStyle.ForeColor = coloreTesto;

            (chart1).Legends[0].BackSecondaryColor = coloreSfondo;
            (chart1).Legends[0].BackColor = coloreSfondo;
            (chart1).Legends[0].ForeColor = coloreTesto;
            toolStripDropDownButton1.BackColor = coloreSfondo;
            toolStripDropDownButton1.ForeColor = coloreTesto;
            statusStrip1.BackColor = coloreSfondo;
            statusStrip1.ForeColor = coloreTesto;
            yAxisScaleButton.BackColor = coloreSfondo;
            yAxisScaleButton.ForeColor = coloreTesto;
            sceltaBarriereDropDown.BackColor = coloreSfondo;
            sceltaBarriereDropDown.ForeColor = coloreTesto;
            toolStripDropDownButton1.BackColor = coloreSfondo;
            toolStripDropDownButton1.ForeColor = coloreTesto;
            toolStripDropDownButton5.BackColor = coloreSfondo;
            toolStripDropDownButton5.ForeColor = coloreTesto;
            toolStripDropDownButton3.BackColor = coloreSfondo;
            toolStripDropDownButton3.ForeColor = coloreTesto;
            toolStripDropDownButton4.BackColor = coloreSfondo;
            toolStripDropDownButton4.ForeColor = coloreTesto;
            LapsOrToDButton.BackColor = coloreSfondo;
            LapsOrToDButton.ForeColor = coloreTesto;
            toolStrip2.BackColor = coloreSfondo;
            toolStrip2.ForeColor = coloreTesto;
            treeView1.ForeColor = coloreTesto;
            treeView1.BackColor = coloreSfondo;

        }

        /// <summary>
        /// Orders tree nodes for the TreeView once ScanOfficialFile assigns it.
        /// </summary>
        public class NodeSorter : IComparer
        {
            /// <summary>
            /// Both nodes being children compares their Text as Int16 values, so "9" sorts before
            /// "10"; text that is not numeric throws. A comparison involving a root returns 2,
            /// which places x after y.
            /// </summary>
            public int Compare(object x, object y)
            {
                // If the Text is numeric, then compare by number, not alphabetically.

                if (x == null)
                {
                    if (y == null)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (((TreeNode)x).Level > 0 && ((TreeNode)y).Level > 0)
                    {
                        if (y == null)
                            return 1;
                        {
                            int n1 = Convert.ToInt16(((TreeNode)x).Text);
                            int n2 = Convert.ToInt16(((TreeNode)y).Text);
                            if (n1 > n2)
                                return 1;
                            else if (n1 < n2)
                                return -1;
                            else return 0;
                        }
                    }
                    else
                        return 2;
                }
            }
        }

    }

}
