using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Pit lane alert: one window for the whole program listing the cars that enter and leave
    /// the pit lane, newest first. IN rows are red, OUT rows green. Principale places it at
    /// Settings.PitAlertLocation and shows it.
    /// </summary>
    public partial class PitLaneAlert : Form
    {
        private static PitLaneAlert instance;

        private PitLaneAlert()
        {
            InitializeComponent();
        }

        /// <summary>The one window; a new one only if there is none yet or it was disposed.</summary>
        public static PitLaneAlert getInstance()
        {
            if (instance == null || instance.IsDisposed)
                instance = new PitLaneAlert();
            return instance;
        }

        /// <summary>A car entering the pit lane; status is "laps in stint/total laps".</summary>
        public void AddInRow(string car, string name, string status)
        {
            AddRow(car, name, status, Color.DarkRed);
        }

        /// <summary>
        /// A car leaving the pit lane: field1 and field3 are the fields 1 and 3 of the pit
        /// message, shown as name and status.
        /// </summary>
        public void AddOutRow(string car, string field3, string field1)
        {
            AddRow(car, field1, field3, Color.DarkGreen);
        }

        private void AddRow(string car, string name, string status, Color colore)
        {
            dataGridView1.Rows.Insert(0, car, name, status);
            dataGridView1.Rows[0].DefaultCellStyle.BackColor = colore;
            dataGridView1.Rows[0].DefaultCellStyle.SelectionBackColor = colore;
        }

        /// <summary>
        /// Closing by the user only hides the window, so the rows are kept, and remembers where
        /// it was for the next time it is shown.
        /// </summary>
        private void Form7_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            Properties.Settings.Default.PitAlertLocation = Left + ";" + Top;
            Properties.Settings.Default.Save();
            Visible = false;
        }
    }
}
