using System;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Race settings: the race parameters of net.ini [Race] (the keys UDP.saveRaceConf writes,
    /// in its units), shown from Commons and saved back to net.ini and Commons.
    /// </summary>
    public partial class RaceSettings : Form
    {
        /// <summary>
        /// The values shown are the ones in Commons. The setup and lap list are not needed here.
        /// </summary>
        public RaceSettings(Principale p, SetUp s, LapList l)
        {
            InitializeComponent();
            SetValues();
        }

        /// <summary>
        /// Reads net.ini [Race] into Commons: Tyres, Pitlane and ComingIn in seconds (kept in
        /// ms), Refuel in litres per second, SCFuel in percent (kept as a fraction), Sectors. A
        /// missing file, key or unreadable value keeps what Commons has. Refuel is a divisor, so
        /// 0 is not taken.
        /// </summary>
        public void LoadConfig()
        {
            IniFile iniFile1 = new IniFile();
            iniFile1.Load(@".\net.ini");
            int i;
            float f;
            if (int.TryParse(iniFile1.GetKeyValue("Race", "Tyres"), out i))
                Commons.TyreChangeTime = i * 1000;
            if (float.TryParse(iniFile1.GetKeyValue("Race", "Refuel"), out f) && f > 0)
                Commons.FuelRigPerf = f;
            if (int.TryParse(iniFile1.GetKeyValue("Race", "Pitlane"), out i))
                Commons.PitlaneDelta = i * 1000;
            if (int.TryParse(iniFile1.GetKeyValue("Race", "ComingIn"), out i))
                Commons.TimeLostComingIn = i * 1000;
            if (float.TryParse(iniFile1.GetKeyValue("Race", "SCFuel"), out f))
                Commons.PercentualeRiduzioneConsumoBandieraGialla = f / 100;
            if (int.TryParse(iniFile1.GetKeyValue("Race", "Sectors"), out i))
                Commons.NumSectors = i;
        }

        /// <summary>Writes Commons to net.ini [Race] the way UDP.saveRaceConf does.</summary>
        private void SaveConfig()
        {
            IniFile iniFile1 = new IniFile();
            iniFile1.Load(@".\net.ini");
            iniFile1.SetKeyValue("Race", "Tyres", (Commons.TyreChangeTime / 1000).ToString());
            iniFile1.SetKeyValue("Race", "Refuel", Commons.FuelRigPerf.ToString());
            iniFile1.SetKeyValue("Race", "Pitlane", (Commons.PitlaneDelta / 1000).ToString());
            iniFile1.SetKeyValue("Race", "ComingIn", (Commons.TimeLostComingIn / 1000).ToString());
            iniFile1.SetKeyValue("Race", "SCFuel", (Commons.PercentualeRiduzioneConsumoBandieraGialla * 100).ToString());
            iniFile1.SetKeyValue("Race", "Sectors", (Commons.NumSectors).ToString());
            iniFile1.Save(@".\net.ini");
        }

        private void SetValues()
        {
            SetValue(tyresVal, Commons.TyreChangeTime / 1000);
            SetValue(refuelVal, (decimal)Commons.FuelRigPerf);
            SetValue(pitlaneVal, Commons.PitlaneDelta / 1000);
            SetValue(comingInVal, Commons.TimeLostComingIn / 1000);
            SetValue(scFuelVal, (decimal)(Commons.PercentualeRiduzioneConsumoBandieraGialla * 100));
            SetValue(sectorsVal, Commons.NumSectors);
        }

        // A value outside the control's range would throw, so it is shown at the nearest limit.
        private static void SetValue(NumericUpDown n, decimal v)
        {
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, v));
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            Commons.TyreChangeTime = (int)tyresVal.Value * 1000;
            Commons.FuelRigPerf = (float)refuelVal.Value;
            Commons.PitlaneDelta = (int)pitlaneVal.Value * 1000;
            Commons.TimeLostComingIn = (int)comingInVal.Value * 1000;
            Commons.PercentualeRiduzioneConsumoBandieraGialla = (float)scFuelVal.Value / 100;
            Commons.NumSectors = (int)sectorsVal.Value;
            SaveConfig();
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
