using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Live streaming panel: shows the JPEG snapshot found at the address in the box, fetched
    /// again every second. The first address is net.ini [Network] StreamURL.
    /// </summary>
    public partial class LiveStreaming : Form
    {
        private string indirizzo = "";
        /// <summary>
        /// True while a download runs, so a slow source gets no second request on top.
        /// </summary>
        private bool inCorso;

        public LiveStreaming(string title, string controlName, string[] coords)
        {
            InitializeComponent();

            Text = title;
            Name = controlName;
            TopLevel = false;

            // Order in coords is width, height, top, left.
            Width = Convert.ToInt32(coords[0]);
            Height = Convert.ToInt32(coords[1]);
            Top = Convert.ToInt32(coords[2]);
            Left = Convert.ToInt32(coords[3]);

            IniFile iniFile1 = new IniFile();
            iniFile1.Load(@".\net.ini");
            string url = iniFile1.GetKeyValue("Network", "StreamURL");
            if (url != null)
                indirizzo = url.Trim();
            urlTextBox.Text = indirizzo;
            timer1.Enabled = true;
        }

        private void urlTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                goButton.PerformClick();
            }
        }

        private void goButton_Click(object sender, EventArgs e)
        {
            indirizzo = urlTextBox.Text.Trim();
            statoLabel.Text = "";
            timer1_Tick(sender, e);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (inCorso || indirizzo.Length == 0)
                return;
            inCorso = true;
            string url = indirizzo;
            ThreadPool.QueueUserWorkItem(delegate
            {
                Image immagine = null;
                string errore = null;
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        byte[] dati = client.DownloadData(url);
                        // The stream stays open for the image's lifetime, as GDI+ wants.
                        immagine = Image.FromStream(new MemoryStream(dati));
                    }
                }
                catch (Exception ex)
                {
                    errore = ex.Message;
                }
                try
                {
                    BeginInvoke((MethodInvoker)delegate
                    {
                        inCorso = false;
                        if (immagine != null)
                        {
                            Image vecchia = pictureBox1.Image;
                            pictureBox1.Image = immagine;
                            if (vecchia != null)
                                vecchia.Dispose();
                            statoLabel.Text = DateTime.Now.ToString("HH:mm:ss");
                        }
                        else
                        {
                            statoLabel.Text = errore;
                        }
                    });
                }
                catch (InvalidOperationException)
                {
                    // The panel was closed while the frame was on its way.
                    if (immagine != null)
                        immagine.Dispose();
                }
            });
        }
    }
}
