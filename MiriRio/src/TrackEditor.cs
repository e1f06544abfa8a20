using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// The track map in edit mode. A click adds an outline point; with "Sector Line" on, a click
    /// puts the next sector line (S1, S2, ...; the last one is the finish line) on the outline
    /// point nearest to it. Save writes the file the track map reads.
    /// </summary>
    public partial class TrackEditor : TrackMap
    {
        public TrackEditor(string title, string name, TabPage parent, Principale principale, string[] coords)
            : base(title, name, parent, principale, coords)
        {
            InitializeComponent();
            Text = title;
            Name = name;
        }

        /// <summary>
        /// The editor starts from the saved outline, or from nothing: no default oval.
        /// </summary>
        protected override void CaricaTracciato()
        {
            LeggiFileTracciato();
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (sectorButton.Checked)
            {
                if (puntiTracciato.Count == 0)
                    return;
                int vicino = 0;
                double distanzaMin = double.MaxValue;
                for (int i = 0; i < puntiTracciato.Count; i++)
                {
                    PointF p = SuSchermo(puntiTracciato[i]);
                    double d = (p.X - e.X) * (p.X - e.X) + (p.Y - e.Y) * (p.Y - e.Y);
                    if (d < distanzaMin)
                    {
                        distanzaMin = d;
                        vicino = i;
                    }
                }
                if (!lineeSettori.Contains(vicino))
                    lineeSettori.Add(vicino);
            }
            else
            {
                puntiTracciato.Add(DaSchermo(e.Location));
            }
            statoLabel.Text = puntiTracciato.Count + " points, " + lineeSettori.Count + " sector lines";
            pictureBox1.Invalidate();
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            puntiTracciato.Clear();
            lineeSettori.Clear();
            statoLabel.Text = "";
            pictureBox1.Invalidate();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                SalvaFileTracciato();
                statoLabel.Text = "Saved";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Track Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void DisegnaExtra(Graphics g, PointF[] punti)
        {
            for (int i = 0; i < punti.Length; i++)
                g.FillRectangle(i == 0 ? Brushes.Green : Brushes.Blue, punti[i].X - 3, punti[i].Y - 3, 6, 6);
        }
    }
}
