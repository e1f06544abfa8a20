using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Chat between clients: the messages received (kept by Principale), the clients seen on the
    /// network ("IP;NICK" entries from their 0x05 pings), and a box to send a message to the
    /// chosen client as a 0x07 datagram "myNick;toNick;text".
    /// </summary>
    public partial class Chat : Form
    {
        private static Chat instance;
        private UDP udp;
        private string nickName;
        private List<string> listaMessaggi = new List<string>();
        private List<string> listaClient = new List<string>();

        private Chat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The one chat window; a new one once the previous was closed.
        /// </summary>
        public static Chat getInstance()
        {
            if (instance == null || instance.IsDisposed)
                instance = new Chat();
            return instance;
        }

        /// <summary>
        /// Shows the messages. The list is kept, and sent messages are added to it too.
        /// </summary>
        public void UpdateMsgList(List<string> messaggi)
        {
            listaMessaggi = messaggi;
            msgListBox.BeginUpdate();
            msgListBox.Items.Clear();
            foreach (string m in listaMessaggi)
                msgListBox.Items.Add(m);
            msgListBox.EndUpdate();
            if (msgListBox.Items.Count > 0)
                msgListBox.TopIndex = msgListBox.Items.Count - 1;
        }

        public void updateParams(UDP udpInstance, string server, string nick)
        {
            udp = udpInstance;
            nickName = nick;
            Text = "Chat - " + nickName;
        }

        public void updateClientList(List<string> clients)
        {
            listaClient = new List<string>(clients);
            string scelto = clientListBox.SelectedIndex >= 0 ? (string)clientListBox.SelectedItem : null;
            clientListBox.Items.Clear();
            foreach (string c in listaClient)
            {
                // Entry "IP;NICK" is shown as "NICK - IP".
                string[] campi = c.Split(';');
                string voce = campi.Length > 1 ? campi[1] + " - " + campi[0] : c;
                clientListBox.Items.Add(voce);
                if (voce == scelto)
                    clientListBox.SelectedIndex = clientListBox.Items.Count - 1;
            }
        }

        private void msgTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                sendButton.PerformClick();
            }
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            string testo = msgTextBox.Text.Trim();
            if (testo.Length == 0)
                return;
            if (udp == null)
            {
                MessageBox.Show("Start the connection first.", "Chat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (clientListBox.SelectedIndex < 0)
            {
                MessageBox.Show("Choose a client to send the message to.", "Chat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string[] campi = listaClient[clientListBox.SelectedIndex].Split(';');
            if (campi.Length < 2)
                return;
            string ip = campi[0].Trim();
            string destinatario = campi[1];
            // The receiver splits on ';' and shows field 2 only, so the text must hold none.
            string msg = nickName + ";" + destinatario + ";" + testo.Replace(';', ',');
            udp.SendUDPMessageChat(0x07, msg, msg.Length, ip);

            DateTime localDate = DateTime.Now;
            String time = String.Format("{0:D2}:{1:D2}:{2:D2}", localDate.Hour, localDate.Minute, localDate.Second);
            string toPrint = time + " - " + nickName + " -> " + destinatario + ": " + testo;
            listaMessaggi.Add(toPrint);
            msgListBox.Items.Add(toPrint);
            msgListBox.TopIndex = msgListBox.Items.Count - 1;
            msgTextBox.Clear();
        }
    }
}
