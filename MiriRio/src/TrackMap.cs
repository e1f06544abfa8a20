using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Track map ("TrackMap") and ball map ("BallMap"): the outline of the track with its sector
    /// lines, and each car of the setup as a dot in its colour at the sector line it crossed
    /// last. Cars in the pit lane are listed on the right instead. Safety car tints the map.
    /// </summary>
    public partial class TrackMap : Form
    {
        /// <summary>
        /// The outline saved by the track editor, next to config.ini: one "x;y" point per line
        /// (0..1000 on both axes), then a line "SECTORS", then one outline point index per line
        /// for the sector lines S1, S2, ... in order. The last sector line is the finish line.
        /// </summary>
        public const string FileTracciato = @".\track.trk";
        protected const int SCALA = 1000;

        public delegate void DelegateSaveAll(bool s);
        public DelegateSaveAll saveDelegate;

        protected SetUp setup;
        protected List<Point> puntiTracciato = new List<Point>();
        protected List<int> lineeSettori = new List<int>();
        private short[] settoreVettura = new short[Commons.MAXCARNUM];
        private bool[] vetturaInPit = new bool[Commons.MAXCARNUM];
        private int flagGara;

        public TrackMap(string title, string name, TabPage parent, Principale principale, string[] coords)
        {
            saveDelegate = new DelegateSaveAll(SalvaPannello);

            InitializeComponent();

            Text = title;
            Name = name;
            TopLevel = false;

            // Order in coords is width, height, top, left.
            Width = Convert.ToInt32(coords[0]);
            Height = Convert.ToInt32(coords[1]);
            Top = Convert.ToInt32(coords[2]);
            Left = Convert.ToInt32(coords[3]);

            setup = principale.setup;
            if (setup != null)
                flagGara = setup.FlagGara;

            CaricaTracciato();
            AggiornaSfondo();
            AggiornaListaPit();
        }

        /// <summary>
        /// The map has no settings of its own: its size and position are written with the layout
        /// by salvaTabPage.
        /// </summary>
        public void SalvaPannello(bool saving)
        {
        }

        public void Update(SetUp set, bool refresh)
        {
            setup = set;
            if (setup != null)
                flagGara = setup.FlagGara;
            // A full refresh also reads the outline again, so a track saved by the editor shows up.
            if (refresh)
                CaricaTracciato();
            AggiornaSfondo();
            AggiornaListaPit();
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// A car crossed sector line sec (inPit false), or is in the pit lane (inPit true, sec 0).
        /// </summary>
        public void UpdateSect(short carNum, short sec, int secTime, int secHour, int lap, bool inPit, int stato, int flag)
        {
            if (carNum <= 0 || carNum >= Commons.MAXCARNUM)
                return;
            flagGara = flag;
            bool eraInPit = vetturaInPit[carNum];
            vetturaInPit[carNum] = inPit;
            if (!inPit)
                settoreVettura[carNum] = sec;
            if (eraInPit != inPit)
                AggiornaListaPit();
            AggiornaSfondo();
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Ball map: a circle. Track map: the editor's file, or a plain oval when there is none.
        /// The circle and the oval get the current number of sectors, evenly spaced, with the
        /// finish line on point 0.
        /// </summary>
        protected virtual void CaricaTracciato()
        {
            if (Name.Equals("BallMap"))
                CreaEllisse(SCALA / 2 - 50, SCALA / 2 - 50);
            else if (!LeggiFileTracciato())
                CreaEllisse(SCALA / 2 - 50, SCALA / 2 - 250);
        }

        private void CreaEllisse(int raggioX, int raggioY)
        {
            int numPunti = 60;
            puntiTracciato.Clear();
            lineeSettori.Clear();
            for (int i = 0; i < numPunti; i++)
            {
                // Point 0 is at the bottom and the points run clockwise on screen.
                double angolo = Math.PI / 2 + 2 * Math.PI * i / numPunti;
                puntiTracciato.Add(new Point(SCALA / 2 + (int)(raggioX * Math.Cos(angolo)), SCALA / 2 + (int)(raggioY * Math.Sin(angolo))));
            }
            int numSettori = Commons.NumSectors;
            for (int s = 1; s <= numSettori; s++)
                lineeSettori.Add((s * numPunti / numSettori) % numPunti);
        }

        protected bool LeggiFileTracciato()
        {
            puntiTracciato.Clear();
            lineeSettori.Clear();
            if (!File.Exists(FileTracciato))
                return false;
            try
            {
                bool settori = false;
                foreach (string riga in File.ReadAllLines(FileTracciato))
                {
                    string r = riga.Trim();
                    if (r.Length == 0)
                        continue;
                    if (r.Equals("SECTORS"))
                    {
                        settori = true;
                        continue;
                    }
                    if (settori)
                    {
                        lineeSettori.Add(Convert.ToInt32(r));
                    }
                    else
                    {
                        string[] xy = r.Split(';');
                        puntiTracciato.Add(new Point(Convert.ToInt32(xy[0]), Convert.ToInt32(xy[1])));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Track file: " + e.Message);
                puntiTracciato.Clear();
                lineeSettori.Clear();
                return false;
            }
            lineeSettori.RemoveAll(o => o < 0 || o >= puntiTracciato.Count);
            return puntiTracciato.Count > 1;
        }

        protected void SalvaFileTracciato()
        {
            using (StreamWriter w = new StreamWriter(FileTracciato, false))
            {
                foreach (Point p in puntiTracciato)
                    w.WriteLine(p.X + ";" + p.Y);
                w.WriteLine("SECTORS");
                foreach (int i in lineeSettori)
                    w.WriteLine(i);
            }
        }

        /// <summary>
        /// The square drawing area, centred in the picture box with a margin.
        /// </summary>
        private RectangleF AreaDisegno()
        {
            float lato = Math.Max(10, Math.Min(pictureBox1.ClientSize.Width, pictureBox1.ClientSize.Height) - 40);
            return new RectangleF((pictureBox1.ClientSize.Width - lato) / 2, (pictureBox1.ClientSize.Height - lato) / 2, lato, lato);
        }

        protected PointF SuSchermo(Point p)
        {
            RectangleF a = AreaDisegno();
            return new PointF(a.Left + p.X * a.Width / SCALA, a.Top + p.Y * a.Height / SCALA);
        }

        protected Point DaSchermo(Point p)
        {
            RectangleF a = AreaDisegno();
            int x = (int)((p.X - a.Left) * SCALA / a.Width);
            int y = (int)((p.Y - a.Top) * SCALA / a.Height);
            return new Point(Math.Max(0, Math.Min(SCALA, x)), Math.Max(0, Math.Min(SCALA, y)));
        }

        /// <summary>
        /// The outline point a car stands on: the line of the last sector it crossed, or the
        /// finish line (the last sector line, else point 0) when none is known.
        /// </summary>
        private int IndicePosizione(short sec)
        {
            if (sec >= 1 && sec <= lineeSettori.Count)
                return lineeSettori[sec - 1];
            if (lineeSettori.Count > 0)
                return lineeSettori[lineeSettori.Count - 1];
            return 0;
        }

        private void AggiornaSfondo()
        {
            // Bit 1 of FlagGara means safety car.
            if ((flagGara & 1) == 1)
                pictureBox1.BackColor = Color.FromArgb(255, 255, 150);
            else
                pictureBox1.BackColor = Color.White;
        }

        private void AggiornaListaPit()
        {
            pitListBox.Items.Clear();
            if (setup == null)
                return;
            foreach (SetupElement el in setup.setupList)
            {
                if (el.Numero > 0 && el.Numero < Commons.MAXCARNUM && vetturaInPit[el.Numero])
                    pitListBox.Items.Add("#" + el.Numero + " " + el.Nome);
            }
        }

        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            PointF[] punti = new PointF[puntiTracciato.Count];
            for (int i = 0; i < punti.Length; i++)
                punti[i] = SuSchermo(puntiTracciato[i]);

            if (punti.Length > 1)
            {
                using (Pen asfalto = new Pen(Color.DarkGray, 10))
                using (Pen bordo = new Pen(Color.DimGray, 1))
                {
                    asfalto.LineJoin = LineJoin.Round;
                    g.DrawPolygon(asfalto, punti);
                    g.DrawPolygon(bordo, punti);
                }
            }

            using (Pen penSettore = new Pen(Color.Red, 3))
            using (Font f = new Font("Arial", 8, FontStyle.Bold))
            {
                for (int s = 0; s < lineeSettori.Count; s++)
                {
                    int i = lineeSettori[s];
                    PointF p = punti[i];
                    PointF prec = punti[(i - 1 + punti.Length) % punti.Length];
                    PointF succ = punti[(i + 1) % punti.Length];
                    // The sector line is drawn across the track, square to the outline.
                    float dx = succ.X - prec.X, dy = succ.Y - prec.Y;
                    float len = (float)Math.Sqrt(dx * dx + dy * dy);
                    if (len < 0.001f)
                    {
                        dx = 1; dy = 0; len = 1;
                    }
                    float nx = -dy / len * 12, ny = dx / len * 12;
                    g.DrawLine(penSettore, p.X - nx, p.Y - ny, p.X + nx, p.Y + ny);
                    g.DrawString("S" + (s + 1), f, Brushes.Red, p.X + nx * 1.3f, p.Y + ny * 1.3f);
                }
            }

            DisegnaExtra(g, punti);

            if (setup == null || punti.Length == 0)
                return;

            int[] occupati = new int[punti.Length];
            using (Font f = new Font("Arial", 7, FontStyle.Bold))
            {
                StringFormat centro = new StringFormat();
                centro.Alignment = StringAlignment.Center;
                centro.LineAlignment = StringAlignment.Center;
                foreach (SetupElement el in setup.setupList)
                {
                    if (el.Numero <= 0 || el.Numero >= Commons.MAXCARNUM || vetturaInPit[el.Numero])
                        continue;
                    int i = IndicePosizione(settoreVettura[el.Numero]);
                    // Cars on the same line are spread in rows of three so none hides another.
                    int k = occupati[i]++;
                    float x = punti[i].X + (k % 3) * 16 - 8;
                    float y = punti[i].Y + (k / 3) * 16 - 8;
                    Color colore = Color.FromArgb(255, (el.Colore & 0xFF0000) >> 16, (el.Colore & 0x00FF00) >> 8, (el.Colore & 0x0000FF));
                    using (SolidBrush b = new SolidBrush(colore))
                        g.FillEllipse(b, x - 8, y - 8, 16, 16);
                    g.DrawEllipse(Pens.Black, x - 8, y - 8, 16, 16);
                    int luminosita = CarTable.PerceivedBrightness(colore);
                    g.DrawString(el.Numero.ToString(), f, luminosita > 130 ? Brushes.Black : Brushes.White, new RectangleF(x - 10, y - 8, 20, 16), centro);
                }
            }
        }

        /// <summary>
        /// Drawn over the outline and under the cars; the editor marks its points here.
        /// </summary>
        protected virtual void DisegnaExtra(Graphics g, PointF[] punti)
        {
        }
    }
}
