using System;
using System.Windows.Forms;
using MiriRio.LedboardControlService;

namespace MiriRio
{
    /// <summary>
    /// Manual mode of the LED pit board: the four rows and the colour are typed here and sent to
    /// the board service at ip:port; Clear, Move In and Move Out are passed on as they are.
    /// </summary>
    public partial class PitBoardPanel : Form
    {
        private static PitBoardPanel instance;
        private Principale panPrinc;
        private string ip;
        private int port;

        private PitBoardPanel(LanSettings s, Principale p)
        {
            InitializeComponent();
            panPrinc = p;
            colorComboBox.SelectedIndex = (int)LedColors.Yellow;
        }

        /// <summary>
        /// The one panel; a new one once the previous was closed.
        /// </summary>
        public static PitBoardPanel getInstance(LanSettings s, Principale p)
        {
            if (instance == null || instance.IsDisposed)
                instance = new PitBoardPanel(s, p);
            return instance;
        }

        public void AggiornaIP(string boardIP, int boardPort, LanSettings s)
        {
            ip = boardIP;
            port = boardPort;
            Text = "Pit Board Manual Mode - " + ip + ":" + port;
        }

        /// <summary>
        /// Runs one call on a new client and shows how it went.
        /// </summary>
        private bool Esegui(string nome, Func<LedboardControlClient, bool> chiamata)
        {
            LedboardControlClient client = null;
            try
            {
                client = panPrinc.GetLedboardClient("http://" + ip + ":" + port + "/LedboardControl/service");
                bool esito = chiamata(client);
                client.Close();
                statoLabel.Text = nome + (esito ? ": done" : ": refused by the board");
                return esito;
            }
            catch (Exception ex)
            {
                if (client != null)
                    client.Abort();
                statoLabel.Text = nome + ": " + ex.Message;
                return false;
            }
        }

        private void displayButton_Click(object sender, EventArgs e)
        {
            Ledboard board = new Ledboard();
            board.Color = (LedColors)colorComboBox.SelectedIndex;
            board.Row1 = row1Text.Text;
            board.Row2 = row2Text.Text;
            board.Row3 = row3Text.Text;
            board.Row4 = row4Text.Text;
            if (Esegui("Display", c => c.Display(board)))
                panPrinc.updateLedStatus((byte)board.Color, board.Row1, board.Row2, board.Row3, board.Row4);
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            if (Esegui("Clear", c => c.ClearDisplay()))
                panPrinc.updateLedStatus((byte)colorComboBox.SelectedIndex, "", "", "", "");
        }

        private void moveInButton_Click(object sender, EventArgs e)
        {
            Esegui("Move In", c => c.MoveIn());
        }

        private void moveOutButton_Click(object sender, EventArgs e)
        {
            Esegui("Move Out", c => c.MoveOut());
        }
    }
}
