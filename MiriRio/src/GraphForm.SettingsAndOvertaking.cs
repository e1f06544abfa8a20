using MiriRio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;


namespace MiriRio
{
    public partial class GraphForm : Form
    {
        TabPage parentPage;
        SetUp setup;
        public bool HideOutLaps;
        public bool HideSafetyCar;
        public int DriversAn;
        bool SaveEnabled =false;
        
       private System.Windows.Forms.ToolStripDropDownButton menuModo;
       private System.Windows.Forms.ToolStripDropDownButton menuDriver;
       private System.Windows.Forms.ToolStripItem driversItem;
       private System.Windows.Forms.ToolStripItem speedItem;


        List<Series> plotSeries = new List<Series>();
        private ToolStripMenuItem toolStripDropDownButton1;
        private ToolStripMenuItem allClassesToolStripMenuItem;
        private ToolStripMenuItem lMP1ToolStripMenuItem;
        private ToolStripMenuItem lMP2ToolStripMenuItem;
        private ToolStripMenuItem gTPROToolStripMenuItem;
        private ToolStripMenuItem gTAMToolStripMenuItem;
        private ToolStripMenuItem gT3ToolStripMenuItem;
        
        int BestTimeAssoluto = Int32.MaxValue;
        public string Selected="";
        public string SelectedDrivers="";
        public short ClassView = -1;
       

        List<string> TracciaEvidenziata = new List<string>();
        List<short> TracciaSelezionataNum = new List<short>();
        List<string> TracciaPilotaSelezionataNum = new List<string>();

        bool[] TracciaPilotaSelezionata = new bool[1000];
        short[] numeroGiriMacchina = new short[1000];

        /// <summary>
        /// Writes one setting, or all of them when what is -1, into section "&lt;tab
        /// name&gt;_&lt;form name&gt;_SetupNS" of .\config.ini. It does nothing until SaveEnabled
        /// is true, so values set while the form is still loading are not written back. The file is
        /// read fresh and saved each call, so keys written by other views are kept.
        /// </summary>
        private void SaveSettings(int what)
        {
           if( SaveEnabled)
            {
                var parentPage = this.parentPage;
                var name = parentPage.Name + "_" + this.Name;



                IniFile ini = new IniFile();
                ini.Load(@".\config.ini");

                // Codes 0 to 11 each pick a key. An empty selection is still written as an empty
                // value, so an old list does not come back on the next load.
                if (what == -1 || what == 0)
                {
                    // >> >> Tracciato selezionato << <<
                    if (Selected.Length>0)
                    {
                        ini.AddSection(name + "_SetupNS").AddKey("Selected").Value = Selected;

                    }
                    else
                    {
                        ini.SetKeyValue(name + "_SetupNS", "Selected", ""); ;
                    }
                }   
                    
                        
                
                if (what == -1 || what == 1)
                {
                   
                    // >> >> Filtro Classifica: ClassView << <<
                    ini.AddSection(name + "_SetupNS").AddKey("ClassView").Value = ClassView.ToString();
                }

                if (what == -1 || what == 2)
                {

                    // >> >> Mostra Outlaps << <<
                    ini.AddSection(name + "_SetupNS").AddKey("HideOutLaps").Value = HideOutLaps.ToString();
                }
                    
                if (what == -1 || what == 3)
                {
                 
                    // >> >> Mostra Safety Car Lap << <<
                    ini.AddSection(name + "_SetupNS").AddKey("HideSafetyCar").Value =HideSafetyCar.ToString();
                }

                if (what == -1 || what == 4)
                {
                    // >> >> Autoscale << <<
                    ini.AddSection(name + "_SetupNS").AddKey("Autoscale").Value = Autoscale.ToString();
                }
               
                if (what == -1 || what == 5)
                {
                    // >> >> Scala del grafico << <<
                    ini.AddSection(name + "_SetupNS").AddKey("GraphYScale").Value = GraphYScale.ToString();

                }

                if (what == -1 || what == 6)
                {
                    ini.AddSection(name + "_SetupNS").AddKey("GraphXScale").Value = GraphXScale.ToString();
                   
                }
                
                if (what == -1 || what == 7)
                {
                    ini.AddSection(name + "_SetupNS").AddKey("ActiveSector").Value = ActiveSector.ToString(); 
                }


                if (what == -1 || what == 8)
                {
                    ini.AddSection(name + "_SetupNS").AddKey("Mode").Value = Mode.ToString();  

                }

                if (what == -1 || what == 9)
                {
                    ini.AddSection(name + "_SetupNS").AddKey("Drivers").Value = DriversAn.ToString();
                   
                }
                if (what == -1 || what == 10)
                {
                    ini.AddSection(name + "_SetupNS").AddKey("SelectedDrivers").Value = SelectedDrivers;
                }

                if (what == -1 || what == 11)
                {
                    ini.AddSection(name + "_SetupNS").AddKey("minYScale").Value = minManVal.ToString();
                    ini.AddSection(name + "_SetupNS").AddKey("maxYScale").Value = maxManVal.ToString();
                }
               
                ini.Save(@".\config.ini");
            }
        }

        /// <summary>
        /// Ticks only the menu item for the given class and clears the rest. -1 ticks "all classes"
        /// and 0 to 4 each tick one class item. Any other value, 5 included, leaves every check
        /// mark as it was.
        /// </summary>
        private void CheckItem(short classe)
        {
            switch(classe)
            {
                case -1:
                    allClassesToolStripMenuItem.Checked=true;
                    lMP1ToolStripMenuItem.Checked = false;
                    lMP2ToolStripMenuItem.Checked = false;
                    gTPROToolStripMenuItem.Checked = false;
                    gTAMToolStripMenuItem.Checked = false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                case 0:
                    allClassesToolStripMenuItem.Checked = false;
                    lMP1ToolStripMenuItem.Checked = true;
                    lMP2ToolStripMenuItem.Checked = false;
                    gTPROToolStripMenuItem.Checked = false;
                    gTAMToolStripMenuItem.Checked = false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                case 1:
                    allClassesToolStripMenuItem.Checked = false;
                    lMP2ToolStripMenuItem.Checked = true;
                    lMP1ToolStripMenuItem.Checked = false;
                    gTPROToolStripMenuItem.Checked = false;
                    gTAMToolStripMenuItem.Checked = false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                case 2:
                    allClassesToolStripMenuItem.Checked = false;
                    gTPROToolStripMenuItem.Checked = true;
                    lMP2ToolStripMenuItem.Checked = false;
                    lMP1ToolStripMenuItem.Checked = false;
                    gTAMToolStripMenuItem.Checked = false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                case 3:
                    allClassesToolStripMenuItem.Checked = false;
                    gTAMToolStripMenuItem.Checked = true;
                    lMP2ToolStripMenuItem.Checked = false;
                    gTPROToolStripMenuItem.Checked = false;
                    lMP1ToolStripMenuItem.Checked = false;
                    gT3ToolStripMenuItem.Checked = false;
                    break;
                case 4:
                    allClassesToolStripMenuItem.Checked = false;
                    gT3ToolStripMenuItem.Checked = true;
                    lMP2ToolStripMenuItem.Checked = false;
                    gTPROToolStripMenuItem.Checked = false;
                    gTAMToolStripMenuItem.Checked = false;
                    lMP1ToolStripMenuItem.Checked = false;
                    break;
            }

        }

    /// <summary>
    /// Restores this view's settings from .\config.ini, from the section "&lt;tab name&gt;_&lt;form
    /// name&gt;_SetupNS" that SaveSettings writes. A missing or empty key leaves the field
    /// unchanged. A malformed value makes Convert throw, and nothing here catches it.
    /// </summary>
    private void LoadSettings()
        {
            IniFile ini = new IniFile();
            ini.Load(".\\config.ini");



            foreach (IniFile.IniSection S in ini.Sections)
            {
                if (S.Name == parentPage.Name + "_" + this.Name + "_SetupNS")
                {


                    string rt = ini.GetKeyValue(S.Name, "ClassView");
                    if (rt != null && rt.Length > 0)
                    {

                        ClassView = Convert.ToInt16(rt);
                        // Drop-down index is ClassView + 1 because "all classes" (-1) sits at item
                        // 0. For example, class 2 shows item 3. A stored value outside the item
                        // range throws.
                        toolStripDropDownButton1.Text = toolStripDropDownButton1.DropDownItems[ClassView+1].Text;
                        
                        CheckItem(ClassView);
                     
                    }

                   
                   

                    rt = ini.GetKeyValue(S.Name, "ActiveSector");
                    if (rt != null && rt.Length > 0)
                    {
                        ActiveSector = Convert.ToInt32(rt);

                        // The sector choice is shown only on views whose name contains "Sector".
                        // An index at or past Commons.NumSectors means the speed trap, not a
                        // sector. On the sectors analysis view that choice also disables the
                        // drivers item.
                        if (Name.Contains("Sector"))
                        {
                            if (ActiveSector < Commons.NumSectors)
                            {
                                menuSettori.Text = "S" + (ActiveSector + 1).ToString();
                            }
                            else
                            {
                                menuSettori.Text = "Speed";

                                if (Name.Contains("SectorsAnalisys"))
                                    driversItem.Enabled = false;

                            }
                        }
                    }



                    rt = ini.GetKeyValue(S.Name, "Drivers");
                    if (rt != null && rt.Length > 0)
                    {
                        DriversAn = Convert.ToInt32(rt);
                      
                    }

                    // DriversAn 0 means per car, and anything else means per driver. On the
                    // sectors analysis view, speed can only be picked in per-car mode.
                    if (Name.Contains("SectorsAnalisys") || this.Name.Equals("LapAnalisys"))
                    {
                        if (DriversAn == 0)
                        {
                            menuDriver.Text = "Cars";
                            if (Name.Contains("SectorsAnalisys"))
                                speedItem.Enabled = true;
                        }
                        else
                        {
                            menuDriver.Text = "Drivers";
                            if (Name.Contains("SectorsAnalisys"))
                                speedItem.Enabled = false;
                        }
                    }

                    rt = ini.GetKeyValue(S.Name, "HideOutLaps");
                    if (rt != null && rt.Length > 0)
                    {
                        HideOutLaps = Convert.ToBoolean(rt);
                       
                    }

                    rt = ini.GetKeyValue(S.Name, "HideSafetyCar");
                    if (rt != null && rt.Length > 0)
                    {
                        HideSafetyCar = Convert.ToBoolean(rt);
                     
                    }

                    rt = ini.GetKeyValue(S.Name, "Autoscale");
                    if (rt != null && rt.Length > 0)
                    {
                        Autoscale = Convert.ToBoolean(rt);

                    }

                    rt = ini.GetKeyValue(S.Name, "GraphYScale");
                    if (rt != null && rt.Length > 0)
                    {
                        GraphYScale = Convert.ToInt16(rt);
                       
                    }

                    rt = ini.GetKeyValue(S.Name, "minYScale");
                    if (rt != null && rt.Length > 0)
                    {
                        minManVal = Convert.ToDouble(rt);
                        toolStripTextBox2.Text = rt;

                    }

                    rt = ini.GetKeyValue(S.Name, "maxYScale");
                    if (rt != null && rt.Length > 0)
                    {
                        maxManVal = Convert.ToDouble(rt);
                        toolStripTextBox1.Text = rt;

                    }

                    rt = ini.GetKeyValue(S.Name, "GraphXScale");
                    if (rt != null && rt.Length > 0)
                    {
                        GraphXScale = Convert.ToInt16(rt);
                        
                    }

                    rt = ini.GetKeyValue(S.Name, "Mode");

                    // Mode is not restored on the gap, position, prediction and overtaking views.
                    // Those keep whatever Mode they already hold.
                    if (rt != null && rt.Length > 0 && !this.Name.Equals("GapAnalisys")
                        && !this.Name.Equals("PositionAnalisys") && !this.Name.Equals("RacePrediction") && !this.Name.Equals("OvertakingAnalisys"))
                    {
                        Mode = Convert.ToInt16(rt);

                        // Only the unsorted mode (0) keeps the class filter drop-down enabled.
                        // Sorted (1) and histogram (2) disable it. Other values change the field
                        // but not the menu.
                        if (Mode == 0)
                        {
                            toolStripDropDownButton3.Enabled = true;
                            menuModo.Text = "Unsorted";
                        }
                        else if (Mode == 1)
                        {

                            toolStripDropDownButton3.Enabled = false;
                            menuModo.Text = "Sorted";

                        }
                        else if (Mode == 2)
                        {
                            toolStripDropDownButton3.Enabled = false;
                            menuModo.Text = "Histograms";
                        }
                    }

                    rt = ini.GetKeyValue(S.Name, "Selected");

                    if (rt != null && rt.Length > 0)
                    {
                        Selected = rt;
                        if (Selected.Length > 0)
                        {
                           
                            
                                // The list is comma separated with no trailing comma, as
                                // CreaStringaTracceSelezionate writes it. Entries are appended to
                                // the existing list, so loading twice duplicates them. A
                                // non-numeric entry throws.
                                string[] SelectionList = Selected.Split(',');
                                foreach (string s in SelectionList)
                                {
                                    TracciaSelezionataNum.Add(Convert.ToInt16(s));

                                }

                            
                        }
                    }

                    rt = ini.GetKeyValue(S.Name, "SelectedDrivers");

                    if (rt != null && rt.Length > 0)
                    {
                        SelectedDrivers = rt;
                        if (SelectedDrivers.Length > 0)
                        {


                            // Driver entries are kept as raw strings, so names must not contain
                            // commas.
                            string[] SelectionList = SelectedDrivers.Split(',');
                            foreach (string s in SelectionList)
                            {
                                TracciaPilotaSelezionataNum.Add(s);

                            }


                        }
                    }
                }

            }

        }


        /// <summary>
        /// Rebuilds Selected as a comma-joined list with no trailing comma, trimming after each
        /// item. For example, 3 and 7 give "3,7". An empty list leaves "".
        /// </summary>
        private void CreaStringaTracceSelezionate()
        {

            string s = "";
            Selected = s;
            foreach (short tr in TracciaSelezionataNum)
            {
                s += tr.ToString() + ",";
                
                Selected = s.Remove(s.Length - 1);

            }
        }

        /// <summary>
        /// Same joining as CreaStringaTracceSelezionate, for the driver series names.
        /// </summary>
        private void CreaStringaTraccePilotiSelezionate()
        {

            string s = "";
            SelectedDrivers = s;
            foreach (string dr in TracciaPilotaSelezionataNum)
            {
                s += dr.ToString() + ",";

                SelectedDrivers = s.Remove(s.Length - 1);

            }
        }




        /// <summary>
        /// Replays the race lap by lap to get the car's position after each of its own laps. Laps
        /// of all cars are added in ListaGiri order. Each time this car completes a lap, the
        /// partial list is ranked with ClassificaGara and the 1-based index is recorded with that
        /// lap's flag. A car missing from the ranking gives position 0. Ranking runs once per lap
        /// of the car over a growing list, so cost grows with the square of the lap count.
        /// </summary>
        public List<Tuple<int,byte>> CalcolaPosizione(short CarNum)
        {
            List<Lap> giriA = new List<Lap>();
            List<Tuple<int,byte>> prov = new List<Tuple<int,byte>>();
            foreach (Lap l in this.giri.ListaGiri)
            {
                if (l.CarNumber != CarNum)
                    giriA.Add(l);
                else
                {
                    // CarNum indexes a 1000-slot array, so car numbers must be 0 to 999.
                    numeroGiriMacchina[CarNum] = l.LapNumber;
                    giriA.Add(l);
                    List<Lap> classifica = this.giri.ClassificaGara(giriA, setup, ClassView, false);
                    int indexOf = classifica.FindIndex(o => o.CarNumber == CarNum);
                    prov.Add(new Tuple<int,byte>(indexOf + 1,  l.Flag));
                    
                }
            }
            return prov;

        }

        /// <summary>
        /// Adds the car's current position as the next point of its series. It builds the series
        /// from scratch when none exists yet. Nothing is drawn when the car has no setup entry or
        /// is absent from the standings.
        /// </summary>
        public void AggiornaPositionHistory(List<Lap> classifica, short CarNum)
        {
            SetupElement elem = setup.FindByNumberList(CarNum);
            if (elem != null)
            {

                string nomePlot = CarNum.ToString() + " " + elem.Nome;

                int i =classifica.FindIndex(o => o.CarNumber == CarNum);

                Series s = plotSeries.Find(o => o.Name == nomePlot);
                if (i >= 0)
                {

                    if (s != null)
                    {
                        
                        int index = s.Points.AddY(i + 1);
                        // Flag bit 0x01 on the car's standings lap draws a larger marker on this
                        // point. The line style is reset the same way in both branches.
                        if ((classifica.ElementAt(i).Flag & 0x01) == 0x01)
                        {
                            s.ChartType = SeriesChartType.Line;
                            s.MarkerStyle = MarkerStyle.Circle;
                            s.Points[index].MarkerSize =10;
                            s.MarkerColor = chart1.Series[nomePlot].Color;
                            s.MarkerBorderColor = Color.Black;
                            s.MarkerBorderWidth = 1;

                            s.BorderWidth = 5;
                            int coloreCodificato = elem.Colore;

                            // elem.Colore packs colour as 0xRRGGBB. For example, 0x12AB34 gives R
                            // 0x12, G 0xAB and B 0x34, with full alpha.
                            s.Color = Color.FromArgb(255, (coloreCodificato & 0xFF0000) >> 16,
                                (coloreCodificato & 0xFF00) >> 8,
                                (coloreCodificato & 0xFF));


                        }
                        else
                        {
                            s.ChartType = SeriesChartType.Line;
                            s.MarkerStyle = MarkerStyle.Circle;
                            s.MarkerSize =2;
                            s.Points[index].MarkerSize = 3;
                            s.MarkerColor = chart1.Series[nomePlot].Color;
                            s.MarkerBorderColor = Color.Black;
                            s.MarkerBorderWidth = 1;

                            s.BorderWidth = 5;
                            int coloreCodificato = elem.Colore;

                            s.Color = Color.FromArgb(255, (coloreCodificato & 0xFF0000) >> 16,
                                (coloreCodificato & 0xFF00) >> 8,
                                (coloreCodificato & 0xFF));
                        }
                        // Point index N is tied to the car's lap at N - 1, so points and laps must
                        // stay one-to-one in order. The tag holds the driver of that lap.
                        Lap myTag = this.giri.ListaGiriMacchina(CarNum).ElementAt(index-1);
                        string driver = myTag.DriverName;
                        chart1.Series[nomePlot].Points[index].Tag = driver;

                    }
                    else
                    { PlottaPositionHistory(CarNum); }

                }
            }
        }
        /// <summary>
        /// Plots one car's lap times against its overtake count, one point per lap, with a straight
        /// trend line. Comparison series get a "*" suffix and keep the palette colours instead of
        /// the car colour. Any exception is only written to the console, so a failure can leave the
        /// data series added without its trend series.
        /// </summary>
        public void PlottaOvertaking(short CarNum,List<Lap> lt,LapList listTot, SetUp tempSet, bool comparison)
        {
            int index = 0;

            if (giri != null && setup != null)
            {

                try
            {
                SetupElement elem = tempSet.FindByNumberList(CarNum);
                List<Lap> tloc =new List<Lap>();
                tloc.AddRange(lt);
                
                if (elem != null && tloc !=null)
                {

                    int thisindex = tempSet.FindIndexByNumber(CarNum);

                    string nomePlot = CarNum.ToString() + " " + elem.Nome;

                    if (comparison)
                        nomePlot = CarNum.ToString() + " " + elem.Nome + "*";
                    Series s = new Series(nomePlot);
                   
                    

                    // Class filter: 5 shows classes 0 and 1 only, and -1 shows all classes.
                    // Otherwise only the matching class is shown. Filtered series are still added,
                    // just disabled.
                    if (ClassView == 5)
                    {

                        if (elem.ClasseVettura != 0 && elem.ClasseVettura != 1)
                            s.Enabled = false;
                           
                    }
                    else if (elem.ClasseVettura != ClassView && ClassView != -1)
                        s.Enabled = false;
                    

                    plotSeries.Add(s);
                    this.chart1.Series.Add(s);
                    this.chart1.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                    this.chart1.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;

                   
                    BestLap BLap = new BestLap(CarNum, tloc);
                    int i = BLap.BestLaptimeLap;
                    int bestl = BLap.BestLaptime;
                    string bestLapString = Commons.ToTimeStringComm(bestl, "mm:ss.000");
                    //Prendo per impostare la scala del grafico
                    if (bestl < BestTimeAssoluto)
                        BestTimeAssoluto = bestl;

                  
                    

                    DateTime[] dataPoints = new DateTime[tloc.Count];
                    double[] doubleX = new double[tloc.Count];
                    double[] doubleY = new double[tloc.Count];
                    int j = 0;


                    foreach (Lap lap in tloc)
                    {
                        {
                            

                            // Only the time of day is used, so lap times of 24 hours or more wrap
                            // around.
                            DateTime CurDate = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(lap.LapTime).Hours, TimeSpan.FromMilliseconds(lap.LapTime).Minutes, TimeSpan.FromMilliseconds(lap.LapTime).Seconds, TimeSpan.FromMilliseconds(lap.LapTime).Milliseconds);
                            // A lap is skipped when flag bit 0x01 is set on it or on the lap
                            // before, when bit 0x02 is set on it, and on the first lap. index
                            // counts the kept laps, so arrays fill only up to index.
                            if ((lap.Flag & 0x01) != 0x01 && j > 0)
                            {
                                if ((tloc.ElementAt(j-1).Flag & 0x01) != 0x01 && (lap.Flag & 0x02) != 0x02 )
                                {

                                    
                                   // X is the overtake count up to lap j and Y is the lap time as
                                   // an OLE date. That fits the mm:ss label format on the Y axis.
                                   dataPoints[index] = CurDate; doubleX[index] = CurDate.ToOADate(); doubleY[index] = listTot.NumeroSorpassi(CarNum, j);
                                    s.Points.AddXY(doubleY[index], dataPoints[index].ToOADate());
                                    index++;
                                }
                            }
                        }
                        j++;
                    }

                    this.chart1.Series[nomePlot].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;

                    int n = TracciaEvidenziata.FindIndex(o => (o.Equals(nomePlot)));

                    this.chart1.Series[nomePlot].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                    this.chart1.Series[nomePlot].MarkerSize = 5;
                    if (!comparison)
                    {
                        this.chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                        this.chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                    }
                    this.chart1.Series[nomePlot].MarkerBorderWidth = 1;

                    if (n >= 0)
                        s.BorderWidth = 5;
                    else
                        s.BorderWidth = 1;

                    if (!comparison)
                    {
                        int coloreCodificato = elem.Colore;

                        this.chart1.Series[nomePlot].Color = Color.FromArgb(255, (coloreCodificato & 0xFF0000) >> 16,
                            (coloreCodificato & 0xFF00) >> 8,
                            (coloreCodificato & 0xFF));

                    }

                   
                    chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                    chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                    this.chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                    this.chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";


                    DateTime BestTimeDate = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours, TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes, TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds, TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);

                    // NaN leaves the maximums to the chart's autoscale, while the Y minimum is
                    // pinned to the best lap seen.
                    chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                    this.chart1.ChartAreas[0].AxisY.Minimum = BestTimeDate.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                    this.chart1.ChartAreas[0].AxisX.Minimum = double.NaN;



                    Series sTrend = new Series(nomePlot + "Trend");
                    sTrend.IsVisibleInLegend = false;
                    sTrend.ChartType = SeriesChartType.Line;
                    sTrend.Color = chart1.Series[nomePlot].Color;
                    DataPoint[] dp = new DataPoint[10];
                    double x1;
                    double yintercept;
                    double slope;

                    // Overtakes are passed as regression x and lap times as y, so the trend gives
                    // lap time per overtake. The line is drawn at x = 0 to 9 only.
                    LinearRegression(doubleY, doubleX, 0, index, out x1, out yintercept, out slope);
                    for (int i1 = 0; i1 < 10; ++i1)
                    {
                        double curDate = slope * i1 + yintercept;
                        dp[i1] = new DataPoint(i1, curDate);
                        sTrend.Points.Add(dp[i1]);
                    }
                    sTrend.BorderWidth = 5;
                    plotSeries.Add(sTrend);
                    this.chart1.Series.Add(sTrend);


                }
            }
            catch (Exception e)
                {

                    Console.WriteLine(e.Message);
                }
        }
        }
        /// <summary>
        /// Same plot as PlottaOvertaking but for one driver's laps in that car. It also records the
        /// series as selected for that driver, except in comparison mode.
        /// </summary>
        public void PlottaOvertakingPiloti(short CarNum, string drivName, List<Lap> lt, LapList listTot, SetUp tempSet, bool comparison)
        {
            int index = 0;

            if (giri != null && setup != null)
            {

                try
                {
                    // Palette colours are applied up front so that reading Series.Color below
                    // returns the assigned colour and not an empty one.
                    chart1.ApplyPaletteColors();
                    SetupElement elem = tempSet.FindByNumberList(CarNum);
                    if (elem != null)
                    {

                        int thisindex = tempSet.FindIndexByNumber(CarNum);
                        // The driver index also indexes the 1000-slot TracciaPilotaSelezionata
                        // array.
                        int ind = giri.FindDriverindex(lt,drivName);
                        if (ind > -1 && giri != null)
                        {
                            string nomePlot = CarNum.ToString() + " " + drivName;
                            if (comparison)
                                nomePlot = CarNum.ToString() + " " + drivName + "*";
                            Series s = new Series(nomePlot);

                            if (ClassView == 5)
                            {

                                if (elem.ClasseVettura != 0 && elem.ClasseVettura != 1)
                                    s.Enabled = false;

                            }
                            else if (elem.ClasseVettura != ClassView && ClassView != -1)
                                s.Enabled = false;
                            plotSeries.Add(s);
                            this.chart1.Series.Add(s);
                            this.chart1.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
                            this.chart1.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                            if (!comparison)
                            {
                                TracciaPilotaSelezionata[ind] = true;
                                TracciaPilotaSelezionataNum.Add(nomePlot);
                            }

                            List<Lap> tloc = new List<Lap>();
                            tloc.AddRange(giri.ListaGiriPilota(lt, CarNum, drivName));

                            BestLap BLap = new BestLap(CarNum, tloc);
                            int i = BLap.BestLaptimeLap;
                            int bestl = BLap.BestLaptime;
                            string bestLapString = Commons.ToTimeStringComm(bestl, "mm:ss.000");
                            //Prendo per impostare la scala del grafico
                            if (bestl < BestTimeAssoluto)
                                BestTimeAssoluto = bestl;




                            DateTime[] dataPoints = new DateTime[tloc.Count];
                            double[] doubleX = new double[tloc.Count];
                            double[] doubleY = new double[tloc.Count];
                            int j = 0;


                            foreach (Lap lap in tloc)
                            {
                                {


                                    DateTime CurDate = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(lap.LapTime).Hours, TimeSpan.FromMilliseconds(lap.LapTime).Minutes, TimeSpan.FromMilliseconds(lap.LapTime).Seconds, TimeSpan.FromMilliseconds(lap.LapTime).Milliseconds);
                                    if ((lap.Flag & 0x01) != 0x01 && j > 0)
                                    {
                                        if ((tloc.ElementAt(j - 1).Flag & 0x01) != 0x01 && (lap.Flag & 0x02) != 0x02)
                                        {
                                            dataPoints[index] = CurDate; doubleX[index] = CurDate.ToOADate(); doubleY[index] = listTot.NumeroSorpassiPilota(tloc, j);
                                            s.Points.AddXY(doubleY[index], dataPoints[index].ToOADate());
                                            index++;
                                        }
                                    }
                                }
                                j++;
                            }

                            this.chart1.Series[nomePlot].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;

                            int n = TracciaEvidenziata.FindIndex(o => (o.Equals(nomePlot)));

                            this.chart1.Series[nomePlot].MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
                            this.chart1.Series[nomePlot].MarkerSize = 5;
                            if (!comparison)
                            {
                                this.chart1.Series[nomePlot].MarkerColor = chart1.Series[nomePlot].Color;
                                this.chart1.Series[nomePlot].MarkerBorderColor = Color.Black;
                            }
                                this.chart1.Series[nomePlot].MarkerBorderWidth = 1;

                            if (n >= 0)
                                s.BorderWidth = 5;
                            else
                                s.BorderWidth = 1;

                            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
                            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
                            this.chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                            this.chart1.ChartAreas[0].AxisY.LabelStyle.Format = "mm:ss";


                            DateTime BestTimeDate = new DateTime(2012, 11, 20, TimeSpan.FromMilliseconds(BestTimeAssoluto).Hours, TimeSpan.FromMilliseconds(BestTimeAssoluto).Minutes, TimeSpan.FromMilliseconds(BestTimeAssoluto).Seconds, TimeSpan.FromMilliseconds(BestTimeAssoluto).Milliseconds);

                            chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                            this.chart1.ChartAreas[0].AxisY.Minimum = BestTimeDate.ToOADate();
                            chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                            this.chart1.ChartAreas[0].AxisX.Minimum = double.NaN;



                            Series sTrend = new Series(nomePlot + "Trend");
                            sTrend.IsVisibleInLegend = false;
                            sTrend.ChartType = SeriesChartType.Line;
                            chart1.ApplyPaletteColors();
                            sTrend.Color = chart1.Series[nomePlot].Color;
                            DataPoint[] dp = new DataPoint[10];
                            double x1;
                            double yintercept;
                            double slope;

                            LinearRegression(doubleY, doubleX, 0, index, out x1, out yintercept, out slope);
                            for (int i1 = 0; i1 < 10; ++i1)
                            {
                                double curDate = slope * i1 + yintercept;
                                dp[i1] = new DataPoint(i1, curDate);
                                sTrend.Points.Add(dp[i1]);
                            }
                            sTrend.BorderWidth = 5;
                            plotSeries.Add(sTrend);
                            this.chart1.Series.Add(sTrend);

                            Console.WriteLine(drivName+ ":" +slope.ToString());

                        }
                    }
               


            }
            catch (Exception e)
                {

                    Console.WriteLine(e.Message);
                }
        }

        }

        /// <summary>
        /// Ordinary least squares over xVals and yVals from inclusiveStart up to, but not
        /// including, exclusiveEnd. For example, points (0,1), (1,3) and (2,5) give slope 2,
        /// intercept 1 and r² of 1. With fewer than two points, or when all x are equal, the
        /// results are NaN or infinite rather than an exception.
        /// </summary>
        public static void LinearRegression(double[] xVals, double[] yVals,
                                            int inclusiveStart, int exclusiveEnd,
                                            out double rsquared, out double yintercept,
                                            out double slope)
        {
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXSq = 0;
            double sumOfYSq = 0;
            double ssX = 0;
            double ssY = 0;
            double sumCodeviates = 0;
            double sCo = 0;
            // count is a double, so the divisions below never do integer division.
            double count = exclusiveEnd - inclusiveStart;

            for (int ctr = inclusiveStart; ctr < exclusiveEnd; ctr++)
            {
                double x = xVals[ctr];
                double y = yVals[ctr];
                sumCodeviates += x * y;
                sumOfX += x;
                sumOfY += y;
                sumOfXSq += x * x;
                sumOfYSq += y * y;
            }
            ssX = sumOfXSq - ((sumOfX * sumOfX) / count);
            ssY = sumOfYSq - ((sumOfY * sumOfY) / count);
            double RNumerator = (count * sumCodeviates) - (sumOfX * sumOfY);
            double RDenom = (count * sumOfXSq - (sumOfX * sumOfX))
             * (count * sumOfYSq - (sumOfY * sumOfY));
            // sCo is the co-deviation sum and ssX the x deviation sum, so slope = sCo / ssX.
            sCo = sumCodeviates - ((sumOfX * sumOfY) / count);

            double meanX = sumOfX / count;
            double meanY = sumOfY / count;
            double dblR = RNumerator / Math.Sqrt(RDenom);
            rsquared = dblR * dblR;
            yintercept = meanY - ((sCo / ssX) * meanX);
            slope = sCo / ssX;
        }
    }

    
}
