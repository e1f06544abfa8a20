/*
 * Loads the network and pit-board settings from net.ini into public fields, shows them in the
 * form's controls, and writes them back when Save is pressed. The full constructor builds the
 * controls, fills the NIC list, loads the file and copies the fields into the controls, in that
 * order; the two-argument constructor only loads the fields. Save copies the control values back
 * into the fields, rewrites net.ini, then runs the parent form's updateSet delegate on the
 * parent's thread before closing. The fields are the shared state that both the file and the
 * controls read from and write to.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Security.AccessControl;
using System.Windows.Forms;


namespace MiriRio
{
    public partial class LanSettings : Form
    {
        /// <summary>
        /// Settings mirrored from the Network section of net.ini. LoadConfig fills them, SetValues
        /// shows them, and saveButton_Click updates them from the controls.
        /// </summary>
        public string ftpServer;
        public string ftpUser;
        public string ftpPwd;
        public string lmServer;
        
        public string udpNic;
        public int udpPort;
        public string nickName;
        public string pitBoardIP;
        public int pitBoardPort;
        public short myCar;
        public int openDist;
        public int closeDist;
        public int closeDelay;
        public int openDelay;
        public int operationInterval;
        public int trigSector;
        /// <summary>
        /// Positions in the row combo boxes, whose item 0 is the empty entry and item 7 the last.
        /// Row 1 has one box and rows 2 to 4 have two each. A value of -1 means no item was
        /// selected.
        /// </summary>
        public short row1Index;
        public short row2Index1;
        public  short row2Index2;
        public short row3Index1;
        public short row3Index2;
        public short row4Index1;
        public short row4Index2;
        /// <summary>
        /// Form that is notified through its updateSet delegate after a save.
        /// </summary>
        Principale parent;

        /// <summary>
        /// Order matters here. DisplayIPAddresses selects the first address, and that selection's
        /// handler overwrites the NIC box, so SetValues must run afterwards to put the saved NIC
        /// back.
        /// </summary>
        public LanSettings(Principale p)
        {
            InitializeComponent();
            parent = p;
            DisplayIPAddresses();
            LoadConfig();
            SetValues();
        }

        /// <summary>
        /// Reads the settings without building any controls, so only the fields are usable. Calling
        /// SetValues on this instance, or showing it, would hit null controls. The bool argument is
        /// not read.
        /// </summary>
        public LanSettings(bool CaricaConfig, Principale p)
        {
            LoadConfig();
            parent = p;

        }

        private void LoadConfig()
        {
            IniFile iniFile1 = new IniFile();
            // The path is relative, so it resolves against the process's current directory, not
            // the executable's folder.
            iniFile1.Load(@".\net.ini");

            ftpServer = iniFile1.GetKeyValue("Network", "FTPServer").ToString();
            ftpUser = iniFile1.GetKeyValue("Network", "FTPUser").ToString();
            ftpPwd = iniFile1.GetKeyValue("Network", "FTPPassword").ToString();
            lmServer = iniFile1.GetKeyValue("Network", "LMServer").ToString();
            udpNic = iniFile1.GetKeyValue("Network", "UDPNIC").ToString();
            udpPort = Convert.ToInt32(iniFile1.GetKeyValue("Network", "UDPPort"));
            nickName = iniFile1.GetKeyValue("Network", "Nickname").ToString();
            pitBoardIP = iniFile1.GetKeyValue("Network", "PitBoardIP").ToString();
            pitBoardPort = Convert.ToInt32(iniFile1.GetKeyValue("Network", "PitBoardPort").ToString());
            myCar = Convert.ToInt16(iniFile1.GetKeyValue("Network", "MyCar").ToString());
            openDist = Convert.ToInt32(iniFile1.GetKeyValue("Network", "Open").ToString());
            closeDist = Convert.ToInt32(iniFile1.GetKeyValue("Network", "CloseDist").ToString());
            closeDelay = Convert.ToInt32(iniFile1.GetKeyValue("Network", "CloseDelay").ToString());
            openDelay = Convert.ToInt32(iniFile1.GetKeyValue("Network", "OpenDelay").ToString());
            // Interval is the only key with a fallback: a null or empty value gives 5. Every other
            // key is converted directly, so net.ini needs all of them.
            string intString = iniFile1.GetKeyValue("Network", "Interval");
            if (intString != null && intString.Length > 0)
            {
                operationInterval = Convert.ToInt32(intString);
            }
            else
            {
                operationInterval = 5;
            }
            
            trigSector = Convert.ToInt32(iniFile1.GetKeyValue("Network", "TrigSect").ToString());
            // Convert.ToInt16 throws on text that isn't a number or that lies outside
            // -32768..32767.
            row1Index = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row1Ind").ToString());
            row2Index1 = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row2Ind1").ToString());
            row2Index2 = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row2Ind2").ToString());
            row3Index1 = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row3Ind1").ToString());
            row3Index2 = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row3Ind2").ToString());
            row4Index1 = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row4Ind1").ToString());
            row4Index2 = Convert.ToInt16(iniFile1.GetKeyValue("Network", "row4Ind2").ToString());
        }

        private void SaveConfig()
        {
            IniFile iniFile1 = new IniFile();
            // The file is loaded first and the keys are set on what it already holds, then it is
            // written back to the same path.
            iniFile1.Load(@".\net.ini");
            iniFile1.SetKeyValue("Network", "FTPServer", ftpServer);
            iniFile1.SetKeyValue("Network", "FTPUser", ftpUser);
            iniFile1.SetKeyValue("Network", "FTPPassword", ftpPwd);
            iniFile1.SetKeyValue("Network", "LMServer", lmServer);
            iniFile1.SetKeyValue("Network", "UDPNIC", udpNic);
            iniFile1.SetKeyValue("Network", "UDPPort", udpPort.ToString());
            iniFile1.SetKeyValue("Network", "Nickname", nickName.ToString());
            iniFile1.SetKeyValue("Network", "PitBoardIP", pitBoardIP.ToString());
            iniFile1.SetKeyValue("Network", "PitBoardPort", pitBoardPort.ToString());
            iniFile1.SetKeyValue("Network", "MyCar", myCar.ToString());
            iniFile1.SetKeyValue("Network", "Open", openDist.ToString());
            iniFile1.SetKeyValue("Network", "CloseDist", closeDist.ToString());
            iniFile1.SetKeyValue("Network", "CloseDelay", closeDelay.ToString());
            iniFile1.SetKeyValue("Network", "OpenDelay", openDelay.ToString());
            iniFile1.SetKeyValue("Network", "Interval", operationInterval.ToString());
            iniFile1.SetKeyValue("Network", "TrigSect", trigSector.ToString());
            iniFile1.SetKeyValue("Network", "row1Ind", row1Index.ToString());
            iniFile1.SetKeyValue("Network", "row2Ind1", row2Index1.ToString());
            iniFile1.SetKeyValue("Network", "row2Ind2", row2Index2.ToString());
            iniFile1.SetKeyValue("Network", "row3Ind1", row3Index1.ToString());
            iniFile1.SetKeyValue("Network", "row3Ind2", row3Index2.ToString());
            iniFile1.SetKeyValue("Network", "row4Ind1", row4Index1.ToString());
            iniFile1.SetKeyValue("Network", "row4Ind2", row4Index2.ToString());

            iniFile1.Save(@".\net.ini");
            
        }

        private void SetValues()
        {
            // Copy values in textboxes
            ftpServerString.Text = ftpServer;
            ftpUserString.Text = ftpUser;
            ftpPasswordString.Text = ftpPwd;
            lmServerString.Text = lmServer;
            udpNicString.Text = udpNic;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
            // here 0..65535, so a negative or larger number in net.ini makes this fail.
            udpPortVal.Value = (decimal)udpPort;
            nickNameStr.Text = nickName;
            pitBoardAddress.Text = pitBoardIP;
            pitBoardPorta.Value = (decimal)pitBoardPort;
            myCarText.Value = (decimal)myCar;
            openDistText.Value = (decimal)openDist;
            closeDistText.Value = (decimal)closeDist;
            closeDelayText.Value = (decimal)closeDelay;
            openDelayText.Value = (decimal)openDelay;
            opInterval.Value = (decimal)operationInterval;
            trigSectorText.Value = (decimal)trigSector;
            // SelectedIndex accepts -1 to 7 for these eight-item lists; any other value throws
            // ArgumentOutOfRangeException.
            row1comboBox.SelectedIndex = row1Index;
            row2comboBox1.SelectedIndex = row2Index1;
            row2comboBox2.SelectedIndex = row2Index2;
            row3comboBox1.SelectedIndex = row3Index1;
            row3comboBox2.SelectedIndex = row3Index2;
            row4comboBox1.SelectedIndex = row4Index1;
            row4comboBox2.SelectedIndex = row4Index2;

        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            //Copy values from the textboxes
            ftpServer = ftpServerString.Text;
            ftpUser = ftpUserString.Text;
            ftpPwd = ftpPasswordString.Text;
            lmServer = lmServerString.Text;
            udpNic = udpNicString.Text;
            // Casting from decimal truncates toward zero, so 12.7 would become 12.
            udpPort = (int)udpPortVal.Value;
            nickName = nickNameStr.Text;
            pitBoardIP = pitBoardAddress.Text;
            pitBoardPort = (int)pitBoardPorta.Value;
            myCar = (short)myCarText.Value;
            openDist = (int)openDistText.Value;
            closeDist = (int)closeDistText.Value;
            closeDelay = (int)closeDelayText.Value;
            openDelay = (int)openDelayText.Value;
            trigSector = (int)trigSectorText.Value;
            operationInterval = (int)opInterval.Value;
            // SelectedIndex is -1 when no item is selected, and that -1 is what gets stored and
            // saved.
            row1Index = (short)row1comboBox.SelectedIndex;
            row2Index1 = (short)row2comboBox1.SelectedIndex;
            row2Index2 = (short)row2comboBox2.SelectedIndex;
            row3Index1 = (short)row3comboBox1.SelectedIndex;
            row3Index2 = (short)row3comboBox2.SelectedIndex;
            row4Index1 = (short)row4comboBox1.SelectedIndex;
            row4Index2 = (short)row4comboBox2.SelectedIndex;
            //tell the main program to upgrade the settings
            SaveConfig();
            // The fields are set first because SaveConfig writes from them, and the file is
            // written before updateSet runs. Invoke blocks until that delegate finishes on the
            // parent's thread, so this form closes only afterwards.
            parent.Invoke(parent.updateSet);
            
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            
            // Closing without copying from the controls leaves the fields and net.ini as they were
            // loaded.
            this.Close();
        }



       //changed preferences
        private void row1comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selection changes take effect only when saveButton_Click reads SelectedIndex.
        /// </summary>
        private void row2comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        private void row2comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        private void row3comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        private void row3comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        private void row4comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        private void row4comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Lists each IPv4, non-loopback unicast address of every adapter whose status isn't Down,
        /// as "address - adapter name". Items are appended, not replaced, so a rescan must clear
        /// the list first, as ScanNIC_Click does.
        /// </summary>
        private void DisplayIPAddresses()
        {
            // Display adapter info
            System.Net.NetworkInformation.NetworkInterface[] interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            System.Net.NetworkInformation.IPInterfaceProperties properties;

            foreach (System.Net.NetworkInformation.NetworkInterface adapter in interfaces)
            {
              
                if (!adapter.OperationalStatus.ToString().Equals("Down"))
                {
                    properties = adapter.GetIPProperties();
                    
                    foreach (System.Net.NetworkInformation.IPAddressInformation anycast in properties.UnicastAddresses)
                    {
                        if (anycast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork &&
                            !System.Net.IPAddress.IsLoopback(anycast.Address))
                        {
                            comboBox1.Items.Add(anycast.Address.ToString() + " - " + adapter.Name);
                            
                        }
                    }
                    // Selecting the first item raises comboBox1_SelectedIndexChanged, which copies
                    // that address into the NIC box. Once index 0 is selected, later adapters set
                    // the same index again and the event is not raised a second time.
                    if (comboBox1.Items.Count > 0)
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                }

            }
        }

        private void ScanNIC_Click(object sender, EventArgs e)
        {
            comboBox1.Items.Clear();
            DisplayIPAddresses();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] myStrings;
            myStrings = comboBox1.Text.Split('-');
            udpNicString.Text = myStrings[0].Trim();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Queries the Box table of an Access database on a network path for one fixed vehicle
            // number and prints the second and third columns of each row to the console. OleDb
            // errors are printed rather than thrown, and the connection is closed both in finally
            // and by the using block.
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection())
            {
                try
                {
                    
                    conn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\\timing-pc.example\Users\timinguser\AppData\Roaming\Al Kamel Technologies\Timing LiveData Client\visu.mdb;";
                    conn.Open();
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "Select * From Box where N_Veh=49";
                    System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        Console.WriteLine(reader[1].ToString() + "," + reader[2].ToString());
                    }
                }
                catch (System.Data.OleDb.OleDbException ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }

        }

       
    
    }
}
