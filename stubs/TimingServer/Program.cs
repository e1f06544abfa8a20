// Stands in for the race timing server, another program. It plays a race described in a plain text
// file (the format is documented at the top of sample-race.txt): as race time passes (elapsed real
// time x the speed factor) it writes SetUpNew.NS, LapStruct.LMC and BoxDaSpedire.NS into its FTP root
// folder and sends the client's UDP datagrams to 127.0.0.1:<port>: 0x04 download trigger, 0x09 sector
// crossings, 0x01 race-control messages, 0x02/0x03 pit in/out, and 0x06 race parameters, each after
// a 0x00 with its clock, at the race times the race file gives them. As a chat peer it sends a 0x05 ping
// every 2 s and echoes each 0x07 message addressed to its nickname.
//
// Usage: mono TimingServer.exe <race file> <ftp root folder>
//
// The client binds 0.0.0.0:<port> with SO_REUSEADDR. On Linux a unicast datagram to 127.0.0.1:<port>
// goes to one socket only, so a second wildcard socket on that port would take the client's data.
// This program therefore binds OwnAddress:<port> (127.0.0.0/8 is all loopback): datagrams to
// 127.0.0.1 reach the client only, and the client's chat, sent to the address announced in the ping,
// reaches this program only.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TimingServer
{
    class Car
    {
        public short Number;
        public byte Class;
        public int Colour;
        public float Tank;
        public byte StintDry, StintWet;
        public int Refuel, DeltaIn, DeltaOut, Tyres;
        public string Name;
        public List<string> Drivers = new List<string>();
        public List<Lap> Laps = new List<Lap>();
        public List<Stop> Stops = new List<Stop>();
        public int LapsDone;
    }

    class Lap
    {
        public Car Car;
        public short Number;
        public string Driver;
        public int[] Sectors;
        public byte Flag;
        public int LapTime;
        public int EndRaceTime;
        public float Vfl;
    }

    class Stop
    {
        public int InRaceTime;
        public float Fuel;
        public int Duration;
        public int TotDuration;
        public int LapNumber;
    }

    class Event
    {
        public int Time;
        public Action Play;
    }

    class Program
    {
        const string OwnAddress = "127.0.0.2";
        const int MaxCars = 70;
        const int MsPerDay = 86400000;

        static CultureInfo inv = CultureInfo.InvariantCulture;
        static float hours = 1;
        static int sectors = 3;
        static int startToD;
        static string lmServer = "LMSRV";
        static int port = 5000;
        static double speed = 1;
        static string nick = "server";
        static float trackLength = 5000;
        static List<Car> cars = new List<Car>();
        static List<Event> events = new List<Event>();
        static List<Lap> done = new List<Lap>();
        static string lastMessage = "";
        static bool safetyCar;
        static bool dirty;

        static string root;
        static UdpClient udp;
        static IPEndPoint client;

        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: TimingServer.exe <race file> <ftp root folder>");
                return;
            }
            startToD = (int)DateTime.Now.TimeOfDay.TotalMilliseconds;
            Load(args[0]);
            root = args[1];
            Directory.CreateDirectory(root);
            BuildEvents();
            Console.WriteLine("TimingServer: {0} cars, {1} laps, {2} events, last at race time {3}; speed x{4}; FTP root {5}",
                cars.Count, cars.Sum(c => c.Laps.Count), events.Count, TimeText(events.Count > 0 ? events[events.Count - 1].Time : 0), speed, Path.GetFullPath(root));

            udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Parse(OwnAddress), port));
            client = new IPEndPoint(IPAddress.Loopback, port);
            Thread chat = new Thread(ReceiveChat);
            chat.IsBackground = true;
            chat.Start();

            WriteFiles();
            Send(0x04, "0;" + lmServer + ";1");

            // Events are played as race time reaches them; after a change the files are rewritten and
            // a 0x04 sent, at most once a second of real time.
            Stopwatch clock = Stopwatch.StartNew();
            long nextPing = 0, nextFiles = 1000;
            int next = 0;
            bool ended = false;
            while (true)
            {
                int now = (int)(clock.ElapsedMilliseconds * speed);
                while (next < events.Count && events[next].Time <= now)
                {
                    events[next].Play();
                    next++;
                }
                if (dirty && clock.ElapsedMilliseconds >= nextFiles)
                {
                    WriteFiles();
                    Send(0x04, "0;" + lmServer + ";0");
                    dirty = false;
                    nextFiles = clock.ElapsedMilliseconds + 1000;
                }
                if (clock.ElapsedMilliseconds >= nextPing)
                {
                    SendPing();
                    nextPing += 2000;
                }
                if (next == events.Count && !dirty && !ended)
                {
                    Console.WriteLine("race played out; still answering chat");
                    ended = true;
                }
                Thread.Sleep(100);
            }
        }

        static void Load(string file)
        {
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                int sp = line.IndexOf(' ');
                string key = sp < 0 ? line : line.Substring(0, sp);
                string val = sp < 0 ? "" : line.Substring(sp + 1).Trim();
                string[] f = val.Split(';').Select(x => x.Trim()).ToArray();
                switch (key)
                {
                    case "hours": hours = float.Parse(val, inv); break;
                    case "sectors": sectors = int.Parse(val, inv); break;
                    case "start":
                        if (val != "now")
                            startToD = (int)TimeSpan.Parse(val, inv).TotalMilliseconds;
                        break;
                    case "lmserver": lmServer = val; break;
                    case "port": port = int.Parse(val, inv); break;
                    case "speed": speed = double.Parse(val, inv); break;
                    case "nickname": nick = val; break;
                    case "length": trackLength = float.Parse(val, inv); break;
                    case "params":
                        // 0x00: the time of day in ms. 0x06: pit lane s;0;tyre change s;refuelling
                        // l/s;0;0;0;0;LMServer;IP, where 0.0.0.0 is every client.
                        int when = (int)TimeSpan.Parse(f[0], inv).TotalMilliseconds;
                        string race = int.Parse(f[3], inv) + ";0;" + int.Parse(f[1], inv) + ";"
                            + float.Parse(f[2], inv).ToString(inv) + ";0;0;0;0";
                        AddEvent(when, () =>
                        {
                            Send(0x00, ((startToD + when) % MsPerDay).ToString(inv));
                            Send(0x06, race + ";" + lmServer + ";0.0.0.0");
                        });
                        break;
                    case "car":
                        Car c = new Car();
                        c.Number = short.Parse(f[0], inv);
                        c.Class = byte.Parse(f[1], inv);
                        c.Colour = int.Parse(f[2], NumberStyles.HexNumber, inv);
                        c.Tank = float.Parse(f[3], inv);
                        c.StintDry = byte.Parse(f[4], inv);
                        c.StintWet = byte.Parse(f[5], inv);
                        c.Refuel = int.Parse(f[6], inv);
                        c.DeltaIn = int.Parse(f[7], inv);
                        c.DeltaOut = int.Parse(f[8], inv);
                        c.Tyres = int.Parse(f[9], inv);
                        c.Name = f[10];
                        c.Drivers.AddRange(f.Skip(11));
                        cars.Add(c);
                        break;
                    case "lap":
                        Car car = cars.First(x => x.Number == short.Parse(f[0], inv));
                        Lap lap = new Lap();
                        lap.Car = car;
                        lap.Number = (short)(car.Laps.Count + 1);
                        lap.Driver = car.Drivers[int.Parse(f[1], inv) - 1];
                        lap.Sectors = new int[sectors];
                        for (int s = 0; s < sectors; s++)
                            lap.Sectors[s] = int.Parse(f[2 + s], inv);
                        lap.Flag = byte.Parse(f[2 + sectors], inv);
                        car.Laps.Add(lap);
                        break;
                    case "msg":
                        int at = (int)TimeSpan.Parse(f[0], inv).TotalMilliseconds;
                        string text = f[1];
                        AddEvent(at, () => Message(text));
                        break;
                    default:
                        throw new FormatException("unknown line: " + raw);
                }
            }
        }

        static void AddEvent(int time, Action play)
        {
            events.Add(new Event { Time = time, Play = play });
        }

        // Lap times, race times, top speeds and pit stops follow from the sector times and flags:
        // a lap with flag bit 1 is an in-lap, the car enters the pit when it ends and leaves after
        // its refuelling plus tyre change time; the fuel put in is what the laps since the last stop
        // used (tank / stint length per lap, the wet stint for wet laps).
        static void BuildEvents()
        {
            foreach (Car car in cars)
            {
                int t = 0;
                float used = 0;
                foreach (Lap lap in car.Laps)
                {
                    Lap l = lap;
                    lap.LapTime = lap.Sectors.Sum();
                    lap.Vfl = (float)Math.Round(trackLength / (lap.LapTime / 1000f) * 3.6f * 1.3f, 1);
                    int cross = t;
                    for (int s = 0; s < sectors; s++)
                    {
                        cross += lap.Sectors[s];
                        int sec = s + 1, at = cross;
                        AddEvent(at, () => Sector(l, sec, at));
                    }
                    t += lap.LapTime;
                    lap.EndRaceTime = t;
                    used += car.Tank / ((lap.Flag & 4) == 4 ? car.StintWet : car.StintDry);
                    if ((lap.Flag & 1) == 1)
                    {
                        Stop stop = new Stop();
                        stop.InRaceTime = t;
                        stop.Fuel = Math.Min(used, car.Tank);
                        stop.Duration = car.Refuel + car.Tyres;
                        stop.TotDuration = car.DeltaIn + stop.Duration + car.DeltaOut;
                        stop.LapNumber = lap.Number;
                        used = 0;
                        AddEvent(t, () => Send(0x02, l.Car.Number + ";" + l.Driver + ";" + l.Number + ";" + lmServer));
                        AddEvent(t + stop.Duration, () => PitOut(l, stop));
                    }
                }
            }
            // OrderBy is stable: events at the same time keep the order they were added in.
            events = events.OrderBy(e => e.Time).ToList();
        }

        static void Sector(Lap lap, int sec, int at)
        {
            int inPit = (sec == sectors && (lap.Flag & 1) == 1) ? 1 : 0;
            Send(0x09, sec + ";" + lap.Car.Number + ";" + lap.Number + ";" + at + ";0;" + lap.Sectors[sec - 1] + ";0;" + inPit + ";" + lmServer);
            if (sec == sectors)
            {
                lap.Car.LapsDone++;
                done.Add(lap);
                dirty = true;
            }
        }

        static void PitOut(Lap lap, Stop stop)
        {
            lap.Car.Stops.Add(stop);
            dirty = true;
            Send(0x03, lap.Car.Number + ";" + lap.Driver + ";" + lap.Number + ";" + TimeText(stop.Duration) + ";" + lmServer);
        }

        static void Message(string text)
        {
            lastMessage = text;
            if (text.Contains("SAFETY CAR"))
                safetyCar = true;
            else if (text.Contains("GREEN FLAG"))
                safetyCar = false;
            dirty = true;
            Send(0x01, text + ";" + lmServer);
        }

        // A datagram is the kind byte followed by the text in ASCII.
        static byte[] Frame(byte kind, string text)
        {
            byte[] body = Encoding.ASCII.GetBytes(text);
            byte[] data = new byte[body.Length + 1];
            data[0] = kind;
            body.CopyTo(data, 1);
            return data;
        }

        static void Send(byte kind, string text)
        {
            byte[] data = Frame(kind, text);
            lock (udp)
                udp.Send(data, data.Length, client);
            Console.WriteLine("0x{0:X2} {1}", kind, text);
            Console.Out.Flush();
        }

        static void SendPing()
        {
            int pitlane = cars.Count > 0 ? (int)cars.Average(c => c.DeltaIn + c.DeltaOut) / 1000 : 0;
            int tyres = cars.Count > 0 ? (int)cars.Average(c => c.Tyres) / 1000 : 0;
            Send(0x05, OwnAddress + "(" + nick + ") - " + lmServer + " - " + done.Count + " - " + DateTime.Now.ToString("HH:mm:ss", inv)
                + " ;90;86400000;450;" + pitlane + ";25;" + tyres + ";");
        }

        // A chat message is "from;toNick;text"; the answer goes back to the sender's address and port.
        static void ReceiveChat()
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data = udp.Receive(ref from);
                if (data.Length < 2 || data[0] != 0x07)
                    continue;
                string[] f = Encoding.ASCII.GetString(data, 1, data.Length - 1).TrimEnd('\0').Split(';');
                Console.WriteLine("chat from {0}: {1}", from, string.Join(";", f));
                if (f.Length >= 3 && f[1].Trim() == nick)
                {
                    byte[] reply = Frame(0x07, nick + ";" + f[0] + ";echo: " + string.Join(";", f.Skip(2)));
                    lock (udp)
                        udp.Send(reply, reply.Length, from);
                    Console.WriteLine("0x07 to {0}: {1}", from, Encoding.ASCII.GetString(reply, 1, reply.Length - 1));
                }
                Console.Out.Flush();
            }
        }

        // locker.lck exists while the files are rewritten; each file is written under a temporary
        // name and renamed into place.
        static void WriteFiles()
        {
            string lck = Path.Combine(root, "locker.lck");
            File.WriteAllBytes(lck, new byte[0]);
            WriteAtomic("SetUpNew.NS", SetUpBytes());
            WriteAtomic("LapStruct.LMC", LapStructBytes());
            WriteAtomic("BoxDaSpedire.NS", BoxBytes());
            File.Delete(lck);
        }

        static void WriteAtomic(string name, byte[] data)
        {
            string tmp = Path.Combine(root, "." + name + ".tmp");
            string dest = Path.Combine(root, name);
            File.WriteAllBytes(tmp, data);
            if (File.Exists(dest))
                File.Replace(tmp, dest, null);
            else
                File.Move(tmp, dest);
        }

        // SetUpNew.NS, 3552 bytes: the per-car arrays column by column over 70 slots, then the race
        // fields, then the per-car pit timings.
        static byte[] SetUpBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            for (int i = 0; i < MaxCars; i++)
                w.Write(Fixed(i < cars.Count ? cars[i].Name : "", 20, Encoding.ASCII));
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].Number : (short)0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].StintDry : (byte)0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].StintWet : (byte)0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].Colour : 0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].Tank : 0f);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].Class : (byte)0);
            w.Write(new byte[2]);
            w.Write(hours);
            // bit 1: safety car out; bit 2: the last lap completed was wet
            int flag = (safetyCar ? 1 : 0) | (done.Count > 0 && (done[done.Count - 1].Flag & 4) == 4 ? 2 : 0);
            w.Write(flag);
            w.Write(Fixed(lastMessage, 100, Encoding.ASCII));
            w.Write(0);
            w.Write(sectors);
            w.Write(startToD);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].Refuel : 0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].DeltaIn : 0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].DeltaOut : 0);
            for (int i = 0; i < MaxCars; i++)
                w.Write(i < cars.Count ? cars[i].Tyres : 0);
            w.Flush();
            return ms.ToArray();
        }

        // LapStruct.LMC: one 96-byte record per completed lap, in time order.
        static byte[] LapStructBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            foreach (Lap lap in done)
            {
                w.Write(lap.Car.Number);
                w.Write(lap.Number);
                w.Write(Fixed(lap.Driver, 40, Encoding.GetEncoding("ISO-8859-1")));
                w.Write(lap.Sectors[0]);
                w.Write(0f);
                w.Write(lap.Sectors[1]);
                w.Write(0f);
                w.Write(lap.Sectors[2]);
                w.Write(sectors >= 4 ? lap.Sectors[3] : 0);
                w.Write(sectors >= 5 ? lap.Sectors[4] : 0);
                w.Write(0f);
                w.Write(lap.LapTime);
                w.Write(lap.Vfl);
                w.Write((startToD + lap.EndRaceTime) % MsPerDay);
                w.Write(lap.EndRaceTime);
                w.Write(lap.Flag);
                w.Write(new byte[3]);
            }
            w.Flush();
            return ms.ToArray();
        }

        // BoxDaSpedire.NS: 210 blocks of 50 records of 5 Int32 (time of day in, fuel x 100, stop
        // duration, total pit-lane time, lap); block n holds the stops of the car now in position n+1.
        static byte[] BoxBytes()
        {
            byte[] data = new byte[210 * 1000];
            // The sort is stable: cars level on both keep their order in the race file.
            List<Car> order = cars.OrderByDescending(c => c.LapsDone)
                .ThenBy(c => c.LapsDone > 0 ? c.Laps[c.LapsDone - 1].EndRaceTime : 0).ToList();
            for (int p = 0; p < order.Count && p < 210; p++)
            {
                List<Stop> stops = order[p].Stops;
                for (int k = 0; k < stops.Count && k < 50; k++)
                {
                    int off = p * 1000 + k * 20;
                    BitConverter.GetBytes((startToD + stops[k].InRaceTime) % MsPerDay).CopyTo(data, off);
                    BitConverter.GetBytes((int)Math.Round(stops[k].Fuel * 100)).CopyTo(data, off + 4);
                    BitConverter.GetBytes(stops[k].Duration).CopyTo(data, off + 8);
                    BitConverter.GetBytes(stops[k].TotDuration).CopyTo(data, off + 12);
                    BitConverter.GetBytes(stops[k].LapNumber).CopyTo(data, off + 16);
                }
            }
            return data;
        }

        static byte[] Fixed(string text, int size, Encoding enc)
        {
            byte[] b = new byte[size];
            byte[] t = enc.GetBytes(text);
            Array.Copy(t, b, Math.Min(t.Length, size));
            return b;
        }

        static string TimeText(int ms)
        {
            TimeSpan t = TimeSpan.FromMilliseconds(ms);
            return string.Format("{0}:{1:00}.{2:000}", (int)t.TotalMinutes, t.Seconds, t.Milliseconds);
        }
    }
}
