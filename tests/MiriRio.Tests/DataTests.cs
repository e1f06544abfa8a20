using System;
using System.IO;
using System.Linq;
using IxleNex.XLight.TimerAndCounters;
using MiriRio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiriRio.Tests
{
    public class DataTests
    {
        [Fact]
        public void SetUpSavedAndOpenedKeepsCarsAndRace()
        {
            using (new RaceFolder())
            {
                Commons.CondizioneGara = "Dry";
                // A short file, read as far as it goes, is left closed: the whole one is saved
                // over it.
                File.WriteAllBytes(@".\Live\SetUp.NS", new byte[1000]);
                Assert.Empty(new SetUp(@".\Live\SetUp.NS").setupList);
                RaceFolder.TwoCarSetUp().Save(@".\Live\SetUp.NS");
                Assert.Equal(3552, new FileInfo(@".\Live\SetUp.NS").Length);

                SetUp s = new SetUp(@".\Live\SetUp.NS");

                Assert.Equal(2, s.setupList.Count);
                SetupElement b = s.FindByNumberList(12);
                Assert.Equal("Beta Motorsport", b.Nome);
                Assert.Equal(0x0000FF, b.Colore);
                Assert.Equal(2, b.ClasseVettura);
                Assert.Equal(28, b.LungStintAsciutto);
                Assert.Equal(90f, b.CapacitaSerbatoio);
                Assert.Equal(26000, b.TyreChangeTime);
                Assert.Equal(19000, b.DeltaOut);
                Assert.Equal(1, s.FindIndexByNumber(12));
                Assert.Equal(-1, s.FindIndexByNumber(99));
                Assert.Equal(2, s.FlagGara);
                Assert.Equal("Wet", Commons.CondizioneGara);
                Assert.Equal(6 * 3600 * 1000, Commons.DurataGara);
                Assert.Equal(3, Commons.NumSectors);
                Assert.Equal(50400000, Commons.oraPartenza);
            }
        }

        [Fact]
        public void SetUpIsNotReadWhileTheFilesAreBeingDownloaded()
        {
            using (new RaceFolder())
            {
                RaceFolder.TwoCarSetUp().Save(@".\Live\SetUp.NS");
                Commons.Semaphore = false;
                Assert.Empty(new SetUp(@".\Live\SetUp.NS").setupList);
            }
        }

        [Fact]
        public void LapStructGivesLapsBestsAveragesAndOrder()
        {
            using (new RaceFolder())
            {
                SetUp setup = RaceFolder.TwoCarSetUp();
                setup.FlagGara = 0;
                setup.Save(@".\Live\SetUp.NS");
                setup = new SetUp(@".\Live\SetUp.NS");
                RaceFolder.WriteLaps(@".\Live\LapStruct.LMC", new[] {
                    new RaceFolder.LapRecord(12, "Verdi", 33000, 33000, 33000),
                    new RaceFolder.LapRecord(7, "Rossi", 34000, 33000, 33000),
                    new RaceFolder.LapRecord(12, "Verdi", 32000, 32500, 32500),
                    new RaceFolder.LapRecord(7, "Rossi", 32000, 33000, 33000),
                    new RaceFolder.LapRecord(12, "Bianchi", 32000, 33000, 33000, Commons.INLAP),
                    new RaceFolder.LapRecord(7, "Rossi", 33000, 34000, 34000),
                });
                // A record still being written is left out.
                using (FileStream half = new FileStream(@".\Live\LapStruct.LMC", FileMode.Append))
                    half.Write(new byte[50], 0, 50);

                LapList giri = new LapList(@".\Live\LapStruct.LMC", setup, false);

                Assert.Equal(6, giri.ListaGiri.Count);
                Assert.Equal(new short[] { 1, 2, 3 }, giri.GiriMacchina[7].Select(l => l.LapNumber));
                Assert.Equal(new[] { 100000, 198000, 299000 }, giri.GiriMacchina[7].Select(l => l.CarRaceTime));
                Assert.Equal(50400000 + 299000, giri.GiriMacchina[7][2].ToDFL);
                Assert.Equal(97000, Commons.bestAssoluto);
                Assert.Equal("Verdi", Commons.bestDriver);
                Assert.Equal(98000, new BestLap(7, giri.GiriMacchina[7]).BestLaptime);
                // The first lap is never averaged: (98000 + 101000) / 2.
                Assert.Equal(99500, giri.Medie(giri.GiriMacchina[7], 7, "LapTime", "Dry", 1));
                // Car 12's in-lap is left out of its average.
                Assert.Equal(0, giri.Medie(giri.GiriMacchina[12].Take(1).ToList(), 12, "LapTime", "Dry", 1));
                Assert.Equal(1, giri.TotPits(12));
                Assert.Equal(new short[] { 12, 7 }, giri.ClassificaAttuale.Select(l => l.CarNumber));
                // Both readers close the file, so the next download can replace it.
                Assert.Equal(3, giri.Open(@".\Live\LapStruct.LMC", setup, 7).Count);
                RaceFolder.WriteLaps(@".\Live\LapStruct.LMC", new RaceFolder.LapRecord[0]);
            }
        }

        [Fact]
        public void PredictedPitThatWouldEndAfterTheRaceIsAnAverageLap()
        {
            using (new RaceFolder())
            {
                // A 450 s race. Car 7 (100 s laps, 12.5 l a lap) has 12.5 l left after four laps,
                // so its fifth lap would be a pit (100 s + 20 s in) ending at 520 s.
                SetUp setup = RaceFolder.TwoCarSetUp();
                setup.FlagGara = 0;
                setup.DurataGara = 0.125f;
                setup.LungStintAsciutto[0] = 6;
                setup.LungStintBagnato[0] = 6;
                setup.Save(@".\Live\SetUp.NS");
                setup = new SetUp(@".\Live\SetUp.NS");
                var laps = new System.Collections.Generic.List<RaceFolder.LapRecord>();
                for (int i = 0; i < 4; i++)
                {
                    laps.Add(new RaceFolder.LapRecord(12, "Verdi", 28000, 28000, 29000));
                    laps.Add(new RaceFolder.LapRecord(7, "Rossi", 33000, 33000, 34000));
                }
                RaceFolder.WriteLaps(@".\Live\LapStruct.LMC", laps);

                LapList giri = new LapList(@".\Live\LapStruct.LMC", setup, false);

                // The pit is dropped: lap 5 at the 100 s average ends at 500 s, before car 12's
                // finish (six 85 s laps, 510 s), so car 7 gets its last lap (from 500 + 100 s).
                Assert.Equal(new short[] { 12, 7 }, giri.ClassificaFinalePrevista.Select(l => l.CarNumber));
                Assert.Equal(510000, giri.ClassificaFinalePrevista[0].CarRaceTime);
                Lap last = giri.ClassificaFinalePrevista[1];
                Assert.Equal(6, last.LapNumber);
                Assert.Equal(600000, last.CarRaceTime);
                Assert.Equal(0, last.numPits);

                // Computing again starts over from the real laps.
                int predicted = giri.listaPrevista.Count;
                giri.CalculateAll(setup, false);
                Assert.Equal(predicted, giri.listaPrevista.Count);

                // Recalculating to a new end, for a car that has not pitted yet and for one whose
                // last lap is an in-lap: its out-lap carries the pit lane, tyre and refuel times.
                SetupElement car7 = setup.FindByNumberList(7);
                Assert.Equal(2, giri.RicalcolaGiriFuturi(car7, 600000, giri.GiriMacchina[7], 0).Count);
                giri.GiriMacchina[7][3].Flag = Commons.INLAP;
                Commons.PitlaneDelta = 30000;
                Commons.TyreChangeTime = 20000;
                System.Collections.Generic.List<Lap> afterPit = giri.RicalcolaGiriFuturi(car7, 600000, giri.GiriMacchina[7], 0);
                Commons.PitlaneDelta = 0;
                Commons.TyreChangeTime = 0;
                // 100 s + 30 s pit lane + 20 s tyres + 18.75 l refuelled at 1 l/s.
                Assert.Equal(new[] { 168750, 100000 }, afterPit.Select(l => l.LapTime));

                // A 600 s race: car 7 pits on lap 5 and its out-lap 6 ends before car 12's finish,
                // so its extra lap 7 takes its 100 s average.
                setup.DurataGara = 1f / 6;
                setup.Save(@".\Live\SetUp.NS");
                setup = new SetUp(@".\Live\SetUp.NS");
                giri = new LapList(@".\Live\LapStruct.LMC", setup, false);
                Lap outLap = giri.listaPrevista.Find(l => l.CarNumber == 7 && l.LapNumber == 6);
                Assert.Equal(674851, outLap.CarRaceTime);
                Lap extra = giri.ClassificaFinalePrevista[1];
                Assert.Equal(7, extra.LapNumber);
                Assert.Equal(new[] { outLap.CarRaceTime + 100000, outLap.ToDFL + 100000 }, new[] { extra.CarRaceTime, extra.ToDFL });
            }
        }

        [Fact]
        public void LapsAtOrAfterTheReplayStopTimeAreNotLoaded()
        {
            using (new RaceFolder())
            {
                SetUp setup = RaceFolder.TwoCarSetUp();
                setup.Save(@".\Live\SetUp.NS");
                setup = new SetUp(@".\Live\SetUp.NS");
                RaceFolder.WriteLaps(@".\Live\LapStruct.LMC", new[] {
                    new RaceFolder.LapRecord(7, "Rossi", 33000, 33000, 33000),
                    new RaceFolder.LapRecord(7, "Rossi", 33000, 33000, 33000),
                });
                Commons.StopTime = 150000;
                Assert.Single(new LapList(@".\Live\LapStruct.LMC", setup).GiriMacchina[7]);
            }
        }

        [Fact]
        public void TimeFormatsAndTheirParsing()
        {
            Assert.Equal("1:23.456", Commons.ToTimeStringComm(83456, "m:ss.000"));
            Assert.Equal("01:23.456", Commons.ToTimeStringComm(83456, "mm:ss.000"));
            Assert.Equal("62:03.004", Commons.ToTimeStringComm(3723004, "[mm]:ss.000"));
            Assert.Equal("25:02:03", Commons.ToTimeStringComm(90123000, "hh:mm:ss"));
            Assert.Equal("14:05", Commons.ToTimeStringComm(50700000, "hh:mm"));
            Assert.Equal("1:40.000", Commons.ToTimeString(100000));
            Assert.Equal("02:30:00", Commons.ToHourString(9000000));

            int back = Commons.FromTimeStringComm(Commons.ToTimeStringComm(83456, "mm:ss.000"), "mm:ss.000");
            Assert.Equal(83456, back);
            Assert.Equal(0, (int)Commons.FromTimeStringComm("", "mm:ss.000"));
            Assert.Equal(0, (int)Commons.FromTimeStringComm("--:--", "mm:ss.000"));
            DateTime tod = Commons.FromTimeStringComm("14:00:01.500", "hh:mm:ss.000");
            Assert.Equal(new TimeSpan(0, 14, 0, 1, 500), tod.TimeOfDay);
        }

        [Fact]
        public void IniFileKeepsSectionsAndKeysAcrossSaveAndLoad()
        {
            using (RaceFolder f = new RaceFolder())
            {
                IniFile ini = new IniFile();
                // A first run has no config.ini yet.
                ini.Load("config.ini");
                Assert.Empty(ini.Sections);
                File.WriteAllText("config.ini", "");
                ini.Load("config.ini");
                Assert.Empty(ini.Sections);

                ini.AddSection("tabPage1").AddKey("Name").Value = "Race";
                ini.AddSection("tabPage1").AddKey("LapList1").Value = "600,400,10,20,";
                ini.SetKeyValue("tabPage1_LapList1_SetupNS", "Selected", "");
                ini.SetKeyValue("tabPage10", "Name", "Other");
                ini.SetKeyValue("tabPage10_GapAnalisys_SetupNS", "Mode", "1");
                ini.Save("config.ini");

                IniFile read = new IniFile();
                read.Load("config.ini");
                Assert.Equal("Race", read.GetKeyValue("tabPage1", "Name"));
                Assert.Equal("600,400,10,20,", read.GetKeyValue("tabPage1", "LapList1"));
                Assert.Equal("", read.GetKeyValue("tabPage1_LapList1_SetupNS", "Selected"));
                Assert.Null(read.GetKeyValue("tabPage1", "Missing"));
                Assert.Null(read.GetKeyValue("NoSection", "Name"));
                Assert.Equal(2, read.AddSection("tabPage1").Keys.Count);

                // Saving tab 1 again drops its own sections and keeps tab 10's.
                read.DeleteSectionContaining("tabPage1");
                Assert.Equal(new[] { "tabPage10", "tabPage10_GapAnalisys_SetupNS" },
                    read.Sections.Cast<IniFile.IniSection>().Select(s => s.Name));
            }
        }

        [Fact]
        public void WorksheetNamesSortByTheirNumber()
        {
            var names = new System.Collections.Generic.List<string> { "tabPage10", "tabPage2", "tabPage1" };
            names.Sort(new WorksheetNameComparer());
            Assert.Equal(new[] { "tabPage1", "tabPage2", "tabPage10" }, names);
        }

        [Fact]
        public void TimerMaskAllIsTheOrOfTheNamedFlags()
        {
            foreach (Type t in new[] { typeof(XLightTCMask.Lock), typeof(XLightTCMask.Trigger) })
            {
                ulong or = t.GetFields()
                    .Where(f => f.Name != "ALL" && !f.Name.StartsWith("RESERVED"))
                    .Aggregate(0UL, (a, f) => a | (ulong)f.GetValue(null));
                Assert.Equal((ulong)t.GetField("ALL").GetValue(null), or);
            }
        }
    }
}
