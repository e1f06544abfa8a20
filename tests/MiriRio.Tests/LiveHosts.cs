using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MiriRio.Tests
{
    /// <summary>
    /// The programs the client talks to while live, started for one test and all stopped by
    /// Dispose: vsftpd (127.0.0.1:21, anonymous, root = FtpRoot), the timing server stand-in, the
    /// LED board stand-in (:8000) and the camera stand-in (:8080). The tests run as root in a
    /// private network namespace (test.sh), so the ports are free and port 21 may be bound.
    /// Each stand-in's output lines are kept in Output.
    /// </summary>
    public sealed class LiveHosts : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Work = Path.Combine(Path.GetTempPath(), "miririo-live-" + Guid.NewGuid().ToString("N"));
        public readonly string FtpRoot;
        public readonly Dictionary<string, List<string>> Output = new Dictionary<string, List<string>>();
        private readonly List<Process> started = new List<Process>();

        public LiveHosts()
        {
            FtpRoot = Path.Combine(Work, "ftp");
            Directory.CreateDirectory(FtpRoot);
        }

        private static string FindRoot()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "MiriRio.sln")))
                    return d.FullName;
            }
            throw new DirectoryNotFoundException("MiriRio.sln above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>vsftpd with stubs/vsftpd.conf, its root FtpRoot; returns once port 21 answers.</summary>
        public void StartFtp()
        {
            Directory.CreateDirectory("/var/run/vsftpd/empty");
            // vsftpd refuses a chroot root that its user could write to.
            using (Process chmod = Process.Start(new ProcessStartInfo("chmod", "755 " + Work + " " + FtpRoot) { UseShellExecute = false }))
                chmod.WaitForExit();
            string conf = Path.Combine(Work, "vsftpd.conf");
            File.WriteAllText(conf, File.ReadAllText(Path.Combine(Root, "stubs", "vsftpd.conf")).Replace("@FTP_ROOT@", FtpRoot));
            Keep("vsftpd", Run("vsftpd", conf));
            WaitUntil(() =>
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", 21))
                        return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }, "vsftpd on port 21");
        }

        /// <summary>
        /// The timing server playing race (the text of a race file, see
        /// stubs/TimingServer/sample-race.txt) into FtpRoot and to 127.0.0.1:5000.
        /// </summary>
        public void StartTimingServer(string race)
        {
            string file = Path.Combine(Work, "race.txt");
            File.WriteAllText(file, race);
            // It writes the FTP files case-sensitively: no MONO_IOMAP for it (as start.sh).
            Keep("TimingServer", Run("mono", Stand("TimingServer") + " " + file + " " + FtpRoot, true));
        }

        /// <summary>The LED board service; returns once it listens.</summary>
        public void StartLedboard()
        {
            Keep("Ledboard", Run("mono", Stand("Ledboard")));
            WaitUntil(() => Answers("http://127.0.0.1:8000/LedboardControl/service"), "the LED board service to answer");
        }

        /// <summary>The camera; returns once it listens.</summary>
        public void StartCamera()
        {
            Keep("Camera", Run("mono", Stand("Camera")));
            WaitUntil(() => Lines("Camera").Any(l => l.Contains("Camera at")), "the camera");
        }

        /// <summary>True once url gives any HTTP answer, on a connection of its own.</summary>
        private static bool Answers(string url)
        {
            HttpWebRequest r = (HttpWebRequest)WebRequest.Create(url);
            r.KeepAlive = false;
            r.Timeout = 5000;
            try
            {
                r.GetResponse().Close();
                return true;
            }
            catch (WebException e)
            {
                if (e.Response == null)
                    return false;
                e.Response.Close();
                return true;
            }
        }

        /// <summary>A copy of what the stand-in called name has printed so far.</summary>
        public List<string> Lines(string name)
        {
            lock (Output)
                return Output.ContainsKey(name) ? new List<string>(Output[name]) : new List<string>();
        }

        /// <summary>One datagram to the client, as the timing server sends them: kind, then ASCII text.</summary>
        public static void Send(byte kind, string text)
        {
            byte[] body = Encoding.ASCII.GetBytes(text);
            byte[] data = new byte[body.Length + 1];
            data[0] = kind;
            body.CopyTo(data, 1);
            using (UdpClient u = new UdpClient())
                u.Send(data, data.Length, "127.0.0.1", 5000);
        }

        private static string Stand(string name)
        {
            return Path.Combine(Root, "stubs", name, "bin", "Debug", "net48", name + ".exe");
        }

        private static Process Run(string file, string args, bool noIomap = false)
        {
            ProcessStartInfo si = new ProcessStartInfo(file, args);
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            si.RedirectStandardError = true;
            if (noIomap)
                si.EnvironmentVariables.Remove("MONO_IOMAP");
            return Process.Start(si);
        }

        private void Keep(string name, Process p)
        {
            started.Add(p);
            lock (Output)
                Output[name] = new List<string>();
            // Read on threads of their own: Mono's asynchronous reads would hold a pool thread each,
            // which the window's timers and workers need.
            foreach (StreamReader r in new[] { p.StandardOutput, p.StandardError })
            {
                StreamReader reader = r;
                Thread t = new Thread(() =>
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        lock (Output)
                            Output[name].Add(line);
                });
                t.IsBackground = true;
                t.Start();
            }
        }

        private void WaitUntil(Func<bool> done, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                if (started.Any(p => p.HasExited))
                    throw new InvalidOperationException(what + ": a stand-in ended: " + string.Join(" | ", Output.SelectMany(o => o.Value.Select(l => o.Key + ": " + l))));
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain for " + what);
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            foreach (Process p in started)
            {
                try
                {
                    if (!p.HasExited)
                        p.Kill();
                    p.WaitForExit(5000);
                }
                catch (InvalidOperationException) { }
                p.Dispose();
            }
            try { Directory.Delete(Work, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
