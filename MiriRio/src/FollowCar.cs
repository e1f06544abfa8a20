using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Follow car: one car chosen from the setup and its live state, computed with the lap list:
    /// position overall and in class, laps, last and best lap, gaps to the cars ahead and behind,
    /// laps in the stint and pit stops.
    /// </summary>
    public partial class FollowCar : Form
    {
        private TabPage parentPage;
        private SetUp setup;
        private LapList giri;
        private bool qualifyMode;
        // Car numbers in the order of the combo's items.
        private List<short> numeriVetture = new List<short>();
        private bool opening = true;

        public FollowCar(string controlName, string title, string[] coords, SetUp setupNew, TabPage parent, bool openLyt, Principale principale, LapList record)
        {
            InitializeComponent();

            this.Name = controlName;
            this.Text = title;
            TopLevel = false;

            // Order in coords is width, height, top, left.
            this.Width = Convert.ToInt32(coords[0]);
            this.Height = Convert.ToInt32(coords[1]);
            this.Top = Convert.ToInt32(coords[2]);
            this.Left = Convert.ToInt32(coords[3]);

            parentPage = parent;
            foreach (string voce in new string[] { "Driver", "Position", "Class Position", "Laps", "Last Lap", "Best Lap", "Gap Ahead", "Gap Behind", "Laps In Stint", "Pit Stops" })
                dataGridView1.Rows.Add(voce, "-");

            Update(record, setupNew, true, principale.qualifyMode);

            // The asterisk marks the tab as changed unless it was opened from a saved layout.
            if (!parentPage.Text.Contains("*") && !openLyt)
                parentPage.Text = parentPage.Text + "*";
            opening = false;
        }

        /// <summary>
        /// refresh rebuilds the car list from the setup (a new setup or session); otherwise it is
        /// built only when empty. A null setup or lap list leaves the panel as it is.
        /// </summary>
        internal void Update(LapList g, SetUp s, bool refresh, bool qualify)
        {
            if (s == null)
                return;
            setup = s;
            giri = g;
            qualifyMode = qualify;

            if (refresh || numeriVetture.Count == 0)
            {
                short scelta = SelectedCar();
                numeriVetture.Clear();
                comboBox1.Items.Clear();
                foreach (SetupElement el in setup.setupList)
                {
                    if (el.Numero > 0 && el.Numero < Commons.MAXCARNUM)
                    {
                        numeriVetture.Add(el.Numero);
                        comboBox1.Items.Add(el.Numero + " - " + el.Nome);
                    }
                }
                // Selecting raises SelectedIndexChanged, which shows the car. The same car stays
                // selected if it is still in the setup.
                int indice = numeriVetture.IndexOf(scelta);
                if (indice < 0 && numeriVetture.Count > 0)
                    indice = 0;
                if (indice >= 0)
                    comboBox1.SelectedIndex = indice;
                else
                    ShowCar();
            }
            else
                ShowCar();
        }

        private short SelectedCar()
        {
            if (comboBox1.SelectedIndex < 0 || comboBox1.SelectedIndex >= numeriVetture.Count)
                return 0;
            return numeriVetture[comboBox1.SelectedIndex];
        }

        private void ShowCar()
        {
            short car = SelectedCar();
            if (car == 0 || giri == null)
            {
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                    dataGridView1.Rows[r].Cells[1].Value = "-";
                return;
            }
            SetupElement el = setup.FindByNumberList(car);
            List<Lap> classifica = giri.ClassificaGara(setup, -1, qualifyMode) ?? new List<Lap>();
            List<Lap> classificaClasse = giri.ClassificaGara(setup, el.ClasseVettura, qualifyMode) ?? new List<Lap>();
            int pos = classifica.FindIndex(o => o != null && o.CarNumber == car);
            int posClasse = classificaClasse.FindIndex(o => o != null && o.CarNumber == car);
            Lap ultimo = giri.LastLap(car);
            BestLap best = new BestLap(car, giri.ListaGiriMacchina(car));

            SetRow(0, ultimo != null ? ultimo.DriverName : "-");
            SetRow(1, pos >= 0 ? (pos + 1).ToString() : "-");
            SetRow(2, posClasse >= 0 ? (posClasse + 1).ToString() : "-");
            SetRow(3, giri.TotLaps(car).ToString());
            SetRow(4, ultimo != null ? Commons.ToTimeString(ultimo.LapTime) : "-");
            SetRow(5, best.BestLaptime < Commons.MSPERDAY ? Commons.ToTimeString(best.BestLaptime) : "-");
            SetRow(6, pos > 0 ? Gap(classifica[pos - 1], classifica[pos]) : "-");
            SetRow(7, pos >= 0 && pos < classifica.Count - 1 ? Gap(classifica[pos], classifica[pos + 1]) : "-");
            SetRow(8, giri.LapsInStint(car).ToString());
            SetRow(9, giri.TotPits(car).ToString());
        }

        /// <summary>
        /// The gap between two cars next to each other in the ranking, as the ranking table shows
        /// it: in a race the race time, or the laps when the one behind is laps down; in
        /// qualifying the difference of their best laps.
        /// </summary>
        private string Gap(Lap avanti, Lap dietro)
        {
            if (qualifyMode)
                return Commons.ToTimeString(Math.Abs(dietro.LapTime - avanti.LapTime));
            if (dietro.LapNumber < avanti.LapNumber)
            {
                int giriDistacco = avanti.LapNumber - dietro.LapNumber;
                return giriDistacco + (giriDistacco == 1 ? " Lap" : " Laps");
            }
            return Commons.ToTimeStringComm(Math.Abs(dietro.CarRaceTime - avanti.CarRaceTime), "[mm]:ss.000");
        }

        private void SetRow(int riga, string valore)
        {
            dataGridView1.Rows[riga].Cells[1].Value = valore;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowCar();
        }

        void Form9_Move(object sender, EventArgs e)
        {
            // Moves during construction do not mark the tab as changed.
            if (!opening && !parentPage.Text.Contains("*"))
                parentPage.Text = parentPage.Text + "*";
        }

        void Form9_ResizeEnd(object sender, EventArgs e)
        {
            if (!opening && !parentPage.Text.Contains("*"))
                parentPage.Text = parentPage.Text + "*";
        }

        void Form9_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!parentPage.Text.Contains("*"))
                parentPage.Text = parentPage.Text + "*";
        }
    }
}
