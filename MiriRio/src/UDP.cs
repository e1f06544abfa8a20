/*
 * Networks one client with a race server: it listens on the configured UDP port, also joined to a
 * multicast group, and acts on each datagram according to its first byte. It also fetches setup
 * and lap files over FTP into the Live folder and broadcasts a status ping every two seconds.
 * StartReceiveFrom must be called after construction. It binds the socket, starts the timer and
 * loops until StopThread is set. Each packet goes through ScanReceivedData, which updates the UI
 * only through parent.Invoke with the form's delegates. The authorization handler and the timer
 * run the same download sequence and share oldDimLapStruct, remoteFtpCounter, refresh and the
 * Commons.Semaphore flag, which stays false while files are being replaced.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Collections.Generic;


namespace MiriRio
{
    public class UDP
    {
        /// <summary>
        /// Win32 local-time calls used by the time-sync message; they take the SystemTime struct
        /// below by reference.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetLocalTime", SetLastError = true)]
        public static extern void Win32GetLocalTime(ref SystemTime sysTime);
        [DllImport("kernel32.dll", EntryPoint = "SetLocalTime", SetLastError = true)]
        public static extern bool Win32SetLocalTime(ref SystemTime sysTime);
        private const int MAXNUMINPUTS = 100;
        public UdpClient clientSend;
        public UdpClient client;
        private LanSettings newSettings;
        public Principale parent;
        private SetUp setup;
        private List<String> ListaClient = new List<String>();
        public bool IsAlive;
        /// <summary>
        /// Polled between receives only, so a Receive that is already blocked does not notice it
        /// until a datagram arrives or the socket fails.
        /// </summary>
        public volatile bool StopThread;

        public int receivedInput;
        // this will be used when we send data over the network
        //
        private IPEndPoint sendLocalEp;

        // we will need strings to store our data in
        //
        private String serverAddress;
        private String lmServerAddress;
        private String ftpPass;

        // accounts for authentication on our FTP server
        //
        private String ftpUser;

        // our receiving end points oh yeah for the receiving clients
        //
        private IPEndPoint receiveLocalEp;

        public Boolean GetAuthorized;
        public Boolean refresh = true;

        /// <summary>
        /// Captured at each timer tick and used both for the ping's clock text and for the
        /// time-remaining calculation.
        /// </summary>
        private DateTime actualTime;
        private String nick;
        private String myIp;

        public System.Timers.Timer aTimer;
        IPAddress multicastaddress;

        // variabili per il download automatico via ftp
        private long oldDimLapStruct;
        private SetUp setupLocale;
        /// <summary>
        /// Counts timer ticks since the last download attempt; the authorization message and the
        /// timer both reset it.
        /// </summary>
        int remoteFtpCounter;

        public UDP(LanSettings settings, Principale p)
        {
            parent = p;
 
            client = new UdpClient();
            clientSend = new UdpClient();

            // Must be set before the bind in StartReceiveFrom so the port can be shared with other
            // sockets.
            client.ExclusiveAddressUse = false;
            serverAddress = settings.ftpServer;
            lmServerAddress = settings.lmServer;
            ftpPass = settings.ftpPwd;
            ftpUser = settings.ftpUser;
            newSettings = settings;
            setup = p.setup;

            clientSend.EnableBroadcast = true;
            multicastaddress = IPAddress.Parse("224.225.226.227");
 
            // Listens on every local address; the broadcast endpoint below is where SendUDPMessage
            // sends.
            receiveLocalEp = new IPEndPoint(IPAddress.Any, settings.udpPort);
            sendLocalEp = new IPEndPoint(IPAddress.Broadcast, settings.udpPort);

            try
            {
                // Failures joining the multicast group are only reported in a message box;
                // construction continues, so broadcast and unicast reception can still work.
                client.JoinMulticastGroup(multicastaddress);
            }
            catch (SocketException e)
            {
                MessageBox.Show(e.Message, "Socket", MessageBoxButtons.OK);
            }
            catch (ObjectDisposedException e)
            {
                MessageBox.Show(e.Message, "Object", MessageBoxButtons.OK);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show(e.Message, "Argument", MessageBoxButtons.OK);
            }

            // The FTP server entry is always the first item in the client list, tagged ADMIN; ping
            // messages append the others.
            ListaClient.Add(serverAddress + ";ADMIN");
            parent.Invoke(this.parent.clientListDelegate, ListaClient);
            nick = settings.nickName;
            myIp = settings.udpNic;

            remoteFtpCounter = 0;

            // The timer is only wired here; StartReceiveFrom enables it after the socket is bound.
            aTimer = new System.Timers.Timer();
            aTimer.Elapsed +=new System.Timers.ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 2000;
        }

        /// <summary>
        /// Blocks until StopThread is set or the thread is interrupted, then closes the receiving
        /// socket.
        /// </summary>
        public void StartReceiveFrom()
        {
            byte[] recBuf = new byte[1];
            try
            {
                // If the bind fails, the outer SocketException handler runs, the loop never starts
                // and the timer is switched off.
                client.Client.Bind(receiveLocalEp);

                aTimer.Enabled = true;
                
                while (!StopThread)
                {
                    try
                    {
                        // receiveLocalEp is passed by ref and is overwritten with the sender's
                        // endpoint on each receive.
                        recBuf = client.Receive(ref receiveLocalEp);
                        ScanReceivedData(recBuf, recBuf.Length);
                        // Flipped per datagram so code watching it can tell traffic is still
                        // arriving by seeing it change.
                        IsAlive = !IsAlive;
                    }
                    catch (ThreadInterruptedException e)
                    {
                        Console.WriteLine("Thread Interrupted!" + e.ToString());
                        break;

                    }
                    catch (SocketException e)
                    {
                        // A socket error while receiving is logged and the loop continues; only an
                        // interrupt ends it from inside.
                        Console.WriteLine("Socket Closed - Thread Interrupted!" + e.ToString());
                    }
                }
            }
            catch (SocketException e)
            {
                Console.WriteLine("A Socket Exception has occurred!" + e.ToString() + recBuf);
                aTimer.Enabled = false;
            }
            catch (Exception e)
            {
                Console.WriteLine("receive Exception! - " + e.Message + recBuf);
            }
            // Reached on every exit path of the loop or the bind, so the socket is closed once the
            // thread stops.
            client.Close();
         }



        /// <summary>
        /// The first byte selects the message type; everything after it is copied into data as the
        /// payload. Codes without a branch are ignored, and any parse or index error in a branch
        /// ends up in the catch blocks below.
        /// </summary>
        private void ScanReceivedData(byte[] recBuf, int length)
        {
            // A packet of exactly one byte passes this check and gives an empty payload.
            if (length < 1) return;
            byte[] data = new byte[(length - 1)];
            // extract real data from buffer
            for (int i = 1; i < length; i++)
            {
                data[i - 1] = recBuf[i];
            }

            try
            {
                // qui scansiona il messaggio e decide cosa fare in base al primo carattere
                // Synchro ora
                if (recBuf[0] == 0x00)
                {
                    // Code 0x00: the payload is an ASCII integer of milliseconds since midnight.
                    // For example 45296000 becomes 12:34:56. The date and the millisecond field
                    // are kept from the current local time.
                    parent.Invoke(parent.updateStatusLabel, "Synchronizing Hour!");
                    Encoding enc = Encoding.ASCII;
                    String data1 = enc.GetString(data);
                    SystemTime tempo = new SystemTime();
                    Win32GetLocalTime(ref tempo);
                    int milliSeconds = System.Convert.ToInt32(data1);
                    // Hours is the hour component of the TimeSpan, so whole days in a larger value
                    // are dropped rather than overflowing the hour.
                    tempo.Hour = (ushort)(TimeSpan.FromMilliseconds(milliSeconds).Hours);
                    tempo.Minute = (ushort)(TimeSpan.FromMilliseconds(milliSeconds).Minutes);
                    tempo.Second = (ushort)(TimeSpan.FromMilliseconds(milliSeconds).Seconds);
                    // SetLocalTime applies the current daylight-saving state, so a second call
                    // makes sure the final time uses the state after the change.
                    Win32SetLocalTime(ref tempo);
                    Win32SetLocalTime(ref tempo);
                }
                // Stringa di testo
                else if (recBuf[0] == 0x01)
                {
                        Encoding enc = Encoding.ASCII;
                        String data1 = enc.GetString(data);
                        String[] coll = data1.Split(';');
                        // The server address only has to appear somewhere in the payload; the text
                        // shown is the part before the first semicolon.
                        if (data1.Contains(lmServerAddress))
                        {
                            parent.Message = coll[0];
                            parent.Invoke(parent.messageDelegate);
                        }
                }
                // Messaggio della ADMIN
                else if (recBuf[0] == 0x02)
                {
                    Encoding enc = Encoding.ASCII;
                    String data1 = enc.GetString(data);
                    if (data1.Contains(lmServerAddress))
                    {
                        // Codes 0x02 and 0x03 are handled the same way: the whole payload goes to
                        // the pit alert.
                        parent.pitMsg = data1;
                        parent.Invoke(parent.pitAlertDelegate);
                    }
                }
                // Messaggio ufficiali di pista
                else if (recBuf[0] == 0x03)
                {
                    Encoding enc = Encoding.ASCII;
                    String data1 = enc.GetString(data);
                    if (data1.Contains(lmServerAddress))
                    {
                        parent.pitMsg = data1;
                        parent.Invoke(parent.pitAlertDelegate);
                    }
                }
                    // Auth (Authoritation)
                    else if (recBuf[0] == 0x04)
                    {
                        Encoding enc = Encoding.ASCII;
                        String data1 = enc.GetString(data);
                        String[] coll = data1.Split(';');
                        // First payload character: '0' grants authorization and starts a download,
                        // '1' revokes it. An empty payload throws here and is caught below.
                        char byteControllo = (Char)data[0];
                        if (byteControllo == '0' && data1.Contains(lmServerAddress))
                        {
                            GetAuthorized = true;
                            // Resetting the counter keeps the timer from starting its own download
                            // for the next 15 ticks.
                            remoteFtpCounter = 0;
                            parent.Invoke(parent.updateStatusLabel, "Beginning Download.");
                            // Lowered before any file is replaced; it is raised again only in the
                            // LapStruct branch below.
                            Commons.Semaphore = false;
                            long tmpLength = CheckSize("LapStruct.LMC");
                            Console.WriteLine("Size:" + tmpLength);
                            // parametri gare passati dall'admin
                            if (coll.Length >= 3)
                            {
                                // An optional third semicolon field equal to 1 forces the next lap
                                // download and a full refresh of the display.
                                int tel = System.Convert.ToInt32(coll[2]);
                                if (tel == 1) refresh = true;
                            }
                            // download setups
                            FTPDownload("SetUpNew.NS", "SetUp.NS");
                            FTPDownload("BoxDaSpedire.NS", "BoxDaSpedire.NS");
                            // A failed size check returns -1, which differs from the stored size,
                            // so a download is still attempted. When the size is unchanged and no
                            // refresh is requested, Commons.Semaphore is left false by this
                            // message.
                            if (tmpLength != oldDimLapStruct || refresh)
                            {
                                FTPDownload("LapStruct.LMC", "LapStruct.LMC");
                                oldDimLapStruct = tmpLength;
                                Thread.Sleep(200);
                                Commons.Semaphore = true;
                                if (!refresh)
                                {
                                    parent.Invoke(this.parent.updateDelegate);
                                }
                                else
                                {
                                    parent.Invoke(this.parent.updateRefreshDelegate);
                                    refresh = false;
                                }

                            }
                            // Pauses the receive thread briefly after the download sequence before
                            // it reads the next packet.
                            Thread.Sleep(200);
                        }
                        else if (byteControllo == '1' && data1.Contains(lmServerAddress))
                        {
                            // Revocation only clears the flag; files already downloaded are left
                            // in place.
                            GetAuthorized = false;
                        }
                    }
                    // Messaggio di ping per la lista connessi
                    else if (recBuf[0] == 0x05)
                    {
                        try
                        {
                            Encoding enc = Encoding.ASCII;
                           String data1 = enc.GetString(data);
                           char[] splitters = { '(', ')' };
                           String[] message = data1.Split(splitters);
                           int pos = ListaClient.FindIndex(o => o.Equals(message[0] + ";" + message[1]));
                           // Duplicates are skipped, and so is any ping containing this client's
                           // own nick, which covers the echo of its own broadcasts.
                           if (pos < 0 && !data1.Contains(nick))
                           {
                               ListaClient.Add(message[0] + ";" + message[1]);
                               parent.Invoke(this.parent.clientListDelegate, ListaClient);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                    // Admin triggera aggiorna parametri su database
                    else if (recBuf[0] == 0x06)
                    {
                         Encoding enc = Encoding.ASCII;
                         String data1 = enc.GetString(data);
                         parent.Invoke(parent.updateStatusLabel, "ADMIN is updating race parameters.");
                         String[] splitters = data1.Split(';');
                         String nickAdmin = splitters[8];
                         String ipAdmin = splitters[9];
                         if ((nickAdmin.Equals(lmServerAddress)) && (ipAdmin.Contains("0.0.0.0") || ipAdmin.Contains(myIp)))
                         {
                             // Fields 0 and 2 are in seconds and stored in milliseconds, and field
                             // 3 is the refuel rate. A zero in any of them keeps the current
                             // value.
                             if (System.Convert.ToInt32(splitters[0]) != 0)
                                 Commons.PitlaneDelta = System.Convert.ToInt32(splitters[0]) * 1000;
                             if (System.Convert.ToInt32(splitters[2]) != 0)
                                 Commons.TyreChangeTime = System.Convert.ToInt32(splitters[2]) * 1000;
                             if (System.Convert.ToDecimal(splitters[3]) != 0)
                                 Commons.FuelRigPerf = System.Convert.ToSingle(System.Convert.ToDecimal(splitters[3]));
                             // Persists the new values so they survive a restart.
                             saveRaceConf();
                         }
                    }
                    // messaggio chat 
                    else if (recBuf[0] == 0x07)
                    {
                        Encoding enc = Encoding.ASCII;
                        String data1 = enc.GetString(data);
                        String[] asplitters = data1.Split(';');
                        // Chat fields are sender;recipient;text, and only messages whose recipient
                        // contains this client's nick are shown.
                        if (asplitters[1].Contains(nick))
                        {
                            parent.Invoke(parent.chatDelegate, asplitters[0], asplitters[2]);
                        }
                    }
                    // broadcast timing server data
                    else if (recBuf[0] == 0x09)
                    {
                        short flaggone=0;
                        short statogone=0;
                        short numGiro=0;
                        int tGiro=0;
                        int tGara=0;
                        int topspeed=0;
                        
                        Encoding enc = Encoding.ASCII;
                        String data1 = enc.GetString(data);
                        String[] splitters = data1.Split(';');
                        if (data1.Contains(lmServerAddress))
                        {
                            // Timing fields by position: 0 flag, 1 state, 2 lap number, 3 lap time
                            // offset, 5 race time, 7 top speed. Fields 4 and 6 are not used.
                            flaggone = System.Convert.ToInt16(splitters[0]);
                            statogone = System.Convert.ToInt16(splitters[1]);
                            numGiro = System.Convert.ToInt16(splitters[2]);
                            tGara = System.Convert.ToInt32(splitters[5]);
                            topspeed = System.Convert.ToInt32(splitters[7]);
                            tGiro = System.Convert.ToInt32(splitters[3]);
                            // Turns the offset into a time of day by adding the recorded start
                            // time, and wraps it once past Commons.MSPERDAY so a race running over
                            // midnight still gives a time within one day.
                            int oraAbsGiro = tGiro + Commons.oraPartenza;
                            if (oraAbsGiro > Commons.MSPERDAY)
                                oraAbsGiro = oraAbsGiro - Commons.MSPERDAY;
                            parent.Invoke(parent.sectorsDelegate, statogone, flaggone, numGiro, tGara, oraAbsGiro, topspeed);
                        }
                    } 
            }
            catch (WebException e)
            {
                // Any error in a handler is only logged, so one malformed packet does not stop the
                // receive loop.
                Console.WriteLine("SCAN:" + e.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine("SCAN:" + e.Message);
            }
        }

        public void saveRaceConf()
        {
                // Reads net.ini from the working directory, updates only the Race section keys and
                // writes the whole file back.
                IniFile ini2 = new IniFile();
                ini2.Load(".\\net.ini");
                // Millisecond values are stored as whole seconds by integer division, so 25500 is
                // written as 25.
                ini2.SetKeyValue("Race", "Tyres", (Commons.TyreChangeTime / 1000).ToString());
                ini2.SetKeyValue("Race", "Refuel", Commons.FuelRigPerf.ToString());
                ini2.SetKeyValue("Race", "Pitlane", (Commons.PitlaneDelta / 1000).ToString());
                ini2.SetKeyValue("Race", "ComingIn", (Commons.TimeLostComingIn / 1000).ToString());
                // The fraction is written as a percentage.
                ini2.SetKeyValue("Race", "SCFuel", (Commons.PercentualeRiduzioneConsumoBandieraGialla * 100).ToString());
                ini2.SetKeyValue("Race", "Sectors", (Commons.NumSectors).ToString());

                ini2.Save(".\\net.ini");
        }

        /// <summary>
        /// Uses a file-size request as an existence test. Any WebException counts as absent, so an
        /// unreachable server or a 5-second timeout also returns false.
        /// </summary>
        public bool CheckExists(string fileName)
        {
            bool fileExists = true;

            // Get the object used to communicate with the server.
            String uri = "ftp://" + serverAddress + "//" + fileName;
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(uri);
            request.KeepAlive = false;
            request.Method = WebRequestMethods.Ftp.GetFileSize;
            request.Timeout = 5000; 
            request.Credentials = new NetworkCredential(ftpUser, ftpPass);

            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                long bytesLength = response.ContentLength;
                responseStream.Close();
                response.Close();
                fileExists = true;
                return fileExists;
            }
            catch (WebException e)
            {
                fileExists = false;
                return fileExists;
            }
            catch (InvalidOperationException e)
            {
                fileExists = false;
                return fileExists;
            }
        }

        /// <summary>
        /// Returns the remote size in bytes, or -1 on any WebException or
        /// InvalidOperationException; callers compare it with oldDimLapStruct.
        /// </summary>
        public long CheckSize(string fileName)
        {
            long bytesLength = 0;

            // Get the object used to communicate with the server.
            String uri = "ftp://" + serverAddress + "//" + fileName;
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(uri);
            request.KeepAlive = false;
            request.Method = WebRequestMethods.Ftp.GetFileSize;
            request.Timeout = 5000; 
            request.Credentials = new NetworkCredential(ftpUser, ftpPass);

            try
            {
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                bytesLength = response.ContentLength;
                responseStream.Close();
                response.Close();
                return bytesLength;
            }
            catch (WebException e)
            {
                return bytesLength = -1;
            }
            catch (InvalidOperationException e)
            {
                return bytesLength = -1;
            }


        }

        /// <summary>
        /// Downloads one file in binary passive mode to Live\dest under the working directory,
        /// overwriting it. A WebException is dropped without a status message, while other failures
        /// update the status label and the console.
        /// </summary>
        public void FTPDownload(string fileName, string dest)
        {
            FtpWebResponse response = null;
            // Get the object used to communicate with the server.
            String uri = "ftp://" + serverAddress + ":21//" + fileName;
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(uri);
            request.UseBinary = true;
            request.KeepAlive = false;
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.UsePassive = true;
            request.Credentials = new NetworkCredential(ftpUser, ftpPass);

            try
            {
                response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                FileStream writeStream = new FileStream(".\\Live\\" + dest, FileMode.Create);
                // Copies in 32 KB chunks until Read returns 0, which marks the end of the FTP data
                // stream.
                int Length = 32768;
                Byte[] buffer = new Byte[Length];

                int bytesRead = responseStream.Read(buffer, 0, Length);

                while (bytesRead > 0)
                {
                    writeStream.Write(buffer, 0, bytesRead);
                    bytesRead = responseStream.Read(buffer, 0, Length);
                }

                writeStream.Close();
                responseStream.Close();
                responseStream.Flush();
                response.Close();
                parent.Invoke(parent.updateStatusLabel, "Download Completed!");
            }
            catch (WebException e)
            {
                request.Abort();
                if (response != null) response.Close();
            }
            catch (IOException e)
            {
                parent.Invoke(parent.updateStatusLabel, "Download IO Exception!");
                request.Abort();
                if (response != null) response.Close();
                Console.WriteLine("IO Exception! " + e.Message);
            }
            catch (Exception e)
            {
                parent.Invoke(parent.updateStatusLabel, "Download General Exception!");
                request.Abort();
                if (response != null) response.Close();
                Console.WriteLine("General Exception! " + e.Message);
            }
        }

        /// <summary>
        /// The packet is the code byte, the ASCII text and a trailing 0x00. For example code 0x05
        /// with "AB" gives 05 41 42 00. It is broadcast on the configured port, and receivers keep
        /// the trailing zero as part of the payload.
        /// </summary>
        public void SendUDPMessage(byte code, String msg)
        {
            Byte[] bufferMessage = Encoding.ASCII.GetBytes(msg);
            Byte[] senderBuffer = new Byte[2 + bufferMessage.Length];
            // control byte
            senderBuffer[0] = code;
            bufferMessage.CopyTo(senderBuffer, 1);
            senderBuffer[senderBuffer.Length - 1] = 0x00;
            try
            {
                // Sent from the separate broadcast-enabled socket; send errors only update the
                // status label.
                clientSend.Send(senderBuffer, senderBuffer.Length, sendLocalEp);
            }
            catch (Exception e)
            {
                parent.Invoke(parent.updateStatusLabel, "Problems sending ping message to server...");
            }
        }

        /// <summary>
        /// Sends count + 1 bytes unicast to recipient on the configured port, through the receiving
        /// socket so the source port is the listening one. count must not exceed the ASCII byte
        /// length of msg, or SendTo throws and only the status label reports it.
        /// </summary>
        public void SendUDPMessageChat(byte code, String msg, int count, String recipient)
        {
            // Parsed before the try, so an invalid recipient string throws to the caller.
            IPAddress recIP = IPAddress.Parse(recipient);
            IPEndPoint remEp = new IPEndPoint(recIP, newSettings.udpPort);
            Byte[] senderData = new Byte[count];
            // control byte
            senderData = Encoding.ASCII.GetBytes(msg);
            Byte[] bufferMessage = new Byte[1 + senderData.Length];
            bufferMessage[0] = code;
            senderData.CopyTo(bufferMessage, 1);
            try
            {
                client.Client.SendTo(bufferMessage, count + 1, SocketFlags.None, remEp);
            }
            catch (Exception e)
            {
                parent.Invoke(parent.updateStatusLabel, "Problems sending Chat message to server..."); 
            }
        }

        /// <summary>
        /// Field order and sizes follow the Win32 SYSTEMTIME layout that the kernel32 calls fill by
        /// reference, so they must not be reordered.
        /// </summary>
        public struct SystemTime
        {
            public ushort Year;
            public ushort Month;
            public ushort DayOfWeek;
            public ushort Day;
            public ushort Hour;
            public ushort Minute;
            public ushort Second;
            public ushort Millisecond;
        };

        /// <summary>
        /// Runs every 2 seconds on a timer thread rather than the UI thread, which is why UI
        /// updates go through parent.Invoke. It runs a fallback download, then broadcasts the
        /// status ping and refreshes the time-remaining label.
        /// </summary>
        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            actualTime = DateTime.Now;
            String time = String.Format("{0:D2}:{1:D2}:{2:D2}", actualTime.Hour, actualTime.Minute, actualTime.Second);

            String recSET;
            bool lockFileExists;
            long tmpLength;
            // After 15 ticks (about 30 seconds) without a download, it tries one on each tick
            // until the lock file is absent.
            if (remoteFtpCounter >= 15)
            {
                // An existing locker.lck on the server postpones the download; a failed check
                // counts as absent, so the download proceeds.
                lockFileExists = CheckExists("locker.lck");
                if (!lockFileExists)
                {
                    remoteFtpCounter = 0;
                    Commons.Semaphore = false;
                    
                    tmpLength = CheckSize("LapStruct.LMC");
                    FTPDownload("SetUpNew.NS", "SetUp.NS");
                    FTPDownload("BoxDaSpedire.NS", "BoxDaSpedire.NS");
                    // Unlike the authorization path, only a size change triggers the lap download
                    // here; refresh only chooses which update delegate runs.
                    if (tmpLength != oldDimLapStruct  )
                        {
                            FTPDownload("LapStruct.LMC", "LapStruct.LMC");
                            oldDimLapStruct = tmpLength;
                            Thread.Sleep(200);
                            Commons.Semaphore = true;
                            if (!refresh)
                            {
                                parent.Invoke(this.parent.updateDelegate);
                            }
                            else
                            {
                                parent.Invoke(this.parent.updateRefreshDelegate);
                                refresh = false;
                            }

                        }
                }
            }
            remoteFtpCounter++;
            // This string follows the "ip(nick) - ..." form that the 0x05 handler on other clients
            // splits on the parentheses.
            if (parent.giri != null)
                recSET = myIp + "(" + nick + ") - " + lmServerAddress + " - " + parent.giri.count + " - " + time + " ;90;86400000;450;" + (Commons.PitlaneDelta / 1000) + ";25;" + (Commons.TyreChangeTime / 1000) + ";";
            else
                recSET = myIp + "(" + nick + ") - " + lmServerAddress + " - 0" + " - " + time + " ;90;86400000;450;" + (Commons.PitlaneDelta / 1000) + ";25;" + (Commons.TyreChangeTime / 1000) + ";";
            // Invio Datagramma
            int residuo;
            int giri;

            if (parent.setup != null)
            {
                // Milliseconds elapsed since the start time, assuming OraStart is in milliseconds
                // since midnight; a negative value means the start was before midnight and wraps
                // by one day.
                residuo = actualTime.Hour * 3600 * 1000 + actualTime.Minute * 60 * 1000 + actualTime.Second * 1000 - parent.setup.OraStart;
                if (residuo < 0) residuo = Commons.MSPERDAY + residuo;
                // Remaining = race duration in hours × 3,600,000 − elapsed, floored at 0. For
                // example, a 6-hour race started at 14:00 and checked at 15:30 gives 21,600,000 −
                // 5,400,000 = 16,200,000 ms, which is 4.5 hours.
                giri = (int)(parent.setup.DurataGara * 3600 * 1000) - residuo;
                if (giri < 0) giri = 0;
            }
            else
            {
                residuo = 0;
                if (residuo < 0) residuo = Commons.MSPERDAY + residuo;
                giri = 0;
                if (giri < 0) giri = 0;
            }
            String sendMessage = "Time Remaining: " + Commons.ToTimeStringComm(giri, "hh:mm:ss");
            parent.Invoke(parent.updateTimeLabel, sendMessage);

            // The ping is broadcast even when the download above was skipped or failed.
            SendUDPMessage(0x05, recSET);
        }
    }
}
