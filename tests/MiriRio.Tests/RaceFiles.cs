using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MiriRio;

namespace MiriRio.Tests
{
    /// <summary>
    /// A working folder with the program's subfolders, made current for the test, and writers for
    /// the timing server's files, which the program only reads.
    /// </summary>
    public class RaceFolder : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "miririo-" + Guid.NewGuid().ToString("N"));

        public RaceFolder()
        {
            foreach (string d in new[] { "Live", "Saved", "Accelerations" })
                Directory.CreateDirectory(System.IO.Path.Combine(Path, d));
            Directory.SetCurrentDirectory(Path);
            Commons.Semaphore = true;
            Commons.StopTime = 90000000;
            Commons.oraPartenza = 0;
            Commons.CambiGomme.Clear();
            for (int i = 0; i < Commons.MAXNUMVETT; i++)
                Commons.CambiGomme.Add(new List<bool>());
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }

        /// <summary>Two cars: 7 (LMP2, red) and 12 (GT, blue), a 6-hour wet race with 3 sectors.</summary>
        public static SetUp TwoCarSetUp()
        {
            SetUp s = new SetUp();
            s.Nome[0] = "Alpha Racing"; s.Numero[0] = 7; s.Colore[0] = 0xFF0000; s.ClasseVettura[0] = 1;
            s.LungStintAsciutto[0] = 30; s.LungStintBagnato[0] = 25; s.CapacitaSerbatoio[0] = 75f;
            s.RefuelingTime[0] = 30000; s.DeltaIn[0] = 20000; s.DeltaOut[0] = 18000; s.TyreChangeTime[0] = 25000;
            s.Nome[1] = "Beta Motorsport"; s.Numero[1] = 12; s.Colore[1] = 0x0000FF; s.ClasseVettura[1] = 2;
            s.LungStintAsciutto[1] = 28; s.LungStintBagnato[1] = 24; s.CapacitaSerbatoio[1] = 90f;
            s.RefuelingTime[1] = 35000; s.DeltaIn[1] = 21000; s.DeltaOut[1] = 19000; s.TyreChangeTime[1] = 26000;
            s.DurataGara = 6f; s.FlagGara = 2; s.numSettori = 3; s.OraStart = 50400000;
            return s;
        }

        /// <summary>One lap of LapStruct.LMC: car, driver, three sectors and a flag.</summary>
        public struct LapRecord
        {
            public short Car;
            public string Driver;
            public int S1, S2, S3;
            public byte Flag;

            public LapRecord(short car, string driver, int s1, int s2, int s3, byte flag = 0)
            {
                Car = car; Driver = driver; S1 = s1; S2 = s2; S3 = s3; Flag = flag;
            }
        }

        /// <summary>
        /// Six laps each of cars 7 and 12: car 12 sets the best lap (97.000) but pits on its fourth
        /// lap, where its drivers change, so car 7 leads.
        /// </summary>
        public static LapRecord[] RaceLaps()
        {
            return new[] {
                new LapRecord(12, "Verdi", 33000, 33000, 33000), new LapRecord(7, "Rossi", 34000, 33000, 33000),
                new LapRecord(12, "Verdi", 32000, 32500, 32500), new LapRecord(7, "Rossi", 32000, 33000, 33000),
                new LapRecord(12, "Verdi", 32000, 32000, 33000), new LapRecord(7, "Rossi", 33000, 34000, 34000),
                new LapRecord(12, "Verdi", 32000, 33000, 58000, Commons.INLAP), new LapRecord(7, "Rossi", 33500, 33000, 33000),
                new LapRecord(12, "Bianchi", 45000, 33000, 33000), new LapRecord(7, "Rossi", 33000, 33500, 33000),
                new LapRecord(12, "Bianchi", 32500, 32500, 33000), new LapRecord(7, "Rossi", 33000, 33000, 33000),
            };
        }

        /// <summary>The program's layout file, config.ini.</summary>
        public void WriteConfig(string text)
        {
            File.WriteAllText(System.IO.Path.Combine(Path, "config.ini"), text);
        }

        /// <summary>
        /// Saved/name.lmc with its setup (a dry race) and box history, the files Load Session reads.
        /// </summary>
        public void WriteSession(string name, IEnumerable<LapRecord> laps)
        {
            SetUp s = TwoCarSetUp();
            s.FlagGara = 0;
            s.Save(@".\Live\SetUp.NS");
            File.Copy(System.IO.Path.Combine(Path, "Live", "SetUp.NS"), System.IO.Path.Combine(Path, "Saved", name + "_setUp.NS"), true);
            WriteLaps(System.IO.Path.Combine(Path, "Saved", name + ".lmc"), laps);
            // Car 12's stop, in the block of race position 2: in at 14:07, 45.5 l, 25 s, 58 s, lap 4.
            using (BinaryWriter w = new BinaryWriter(File.Create(System.IO.Path.Combine(Path, "Saved", name + "_BoxHistory.NS"))))
            {
                w.Write(new byte[1000]);
                w.Write(50820000); w.Write(4550); w.Write(25000); w.Write(58000); w.Write(4);
                w.Write(new byte[210000 - 1020]);
            }
        }

        /// <summary>
        /// Writes 96-byte records in the order given, race times summed per car; lap n's top speed
        /// is 280.5 + n.
        /// </summary>
        public static void WriteLaps(string file, IEnumerable<LapRecord> laps)
        {
            Dictionary<short, int> raceTime = new Dictionary<short, int>();
            Dictionary<short, short> lapNo = new Dictionary<short, short>();
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                foreach (LapRecord l in laps)
                {
                    int lt = l.S1 + l.S2 + l.S3;
                    raceTime[l.Car] = (raceTime.ContainsKey(l.Car) ? raceTime[l.Car] : 0) + lt;
                    lapNo[l.Car] = (short)((lapNo.ContainsKey(l.Car) ? lapNo[l.Car] : 0) + 1);
                    byte[] name = new byte[40];
                    Encoding.ASCII.GetBytes(l.Driver).CopyTo(name, 0);
                    w.Write(l.Car); w.Write(lapNo[l.Car]); w.Write(name);
                    w.Write(l.S1); w.Write(0f); w.Write(l.S2); w.Write(0f); w.Write(l.S3);
                    w.Write(0); w.Write(0); w.Write(0f);
                    w.Write(lt); w.Write(280.5f + lapNo[l.Car]); w.Write(0); w.Write(raceTime[l.Car]);
                    w.Write(l.Flag); w.Write(new byte[3]);
                }
            }
        }
    }
}
