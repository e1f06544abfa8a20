using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// The LED pit board as it shows now: four rows in the board's colour on black.
    /// Its Name, "lbStatus", is its layout key.
    /// </summary>
    public partial class LedboardStatus : Form
    {
        public LedboardStatus(string[] coords)
        {
            InitializeComponent();

            TopLevel = false;

            // Order in coords is width, height, top, left.
            Width = Convert.ToInt32(coords[0]);
            Height = Convert.ToInt32(coords[1]);
            Top = Convert.ToInt32(coords[2]);
            Left = Convert.ToInt32(coords[3]);
        }

        /// <summary>
        /// color is a LedColors value: 0 Red, 1 Yellow, 2 Green, 3 Blue.
        /// </summary>
        public void SetStatus(byte color, string r1, string r2, string r3, string r4)
        {
            Color c;
            switch (color)
            {
                case 0: c = Color.Red; break;
                case 2: c = Color.Lime; break;
                case 3: c = Color.DodgerBlue; break;
                default: c = Color.Yellow; break;
            }
            row1Label.ForeColor = c;
            row2Label.ForeColor = c;
            row3Label.ForeColor = c;
            row4Label.ForeColor = c;
            row1Label.Text = r1;
            row2Label.Text = r2;
            row3Label.Text = r3;
            row4Label.Text = r4;
        }
    }
}
