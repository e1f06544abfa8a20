using System;
using System.Linq;

namespace MiriRio {
   public class LapList {

       /// <summary>
       /// Evento is declared here but not used in this class.
       /// </summary>
       public struct Evento {
           public short carNum;
           public short sec;
           public short secTime;
           public short secHour;
           public short status;
           public short flag;
       }

       public System.Collections.Generic.List<Lap> ListaGiri = new System.Collections.Generic.List<Lap>();
       public System.Collections.Generic.List<Lap> GiriPerMedia = new System.Collections.Generic.List<Lap>();

       public System.Collections.Generic.List<Lap> ClassificaGlobale = new System.Collections.Generic.List<Lap>();

       /// <summary>
       /// These arrays are indexed directly by car number, so only numbers 0 to 209 are valid and
       /// number 0 is never filled by Open.
       /// </summary>
       private short[] nGiriMacchina = new short[Commons.MAXCARNUM];
       public System.Collections.Generic.List<Lap>[] GiriMacchina = new System.Collections.Generic.List<Lap>[Commons.MAXCARNUM];

       public System.Collections.Generic.List<Lap> ClassificaAttuale = new System.Collections.Generic.List<Lap>();
       public System.Collections.Generic.List<Lap> ClassificaFinalePrevista = new System.Collections.Generic.List<Lap>();

       public System.Collections.Generic.List<Lap> listaPrevista = new System.Collections.Generic.List<Lap>();
       public System.Collections.Generic.List<Lap> listaLast = new System.Collections.Generic.List<Lap>();

       public int[] rt = new int[Commons.MAXCARNUM];
       public int[] rt2 = new int[Commons.MAXCARNUM];

       private System.Random rnd = new System.Random();
       public System.Collections.Generic.List<Lap> listaFinale = new System.Collections.Generic.List<Lap>();

       public System.Collections.Hashtable listaMedieDry;
       public System.Collections.Hashtable listaMedieWet;

       public int count = 0;

       public LapList() {
           for (int i = 0; i < Commons.MAXCARNUM; i++) {
               GiriMacchina[i] = new System.Collections.Generic.List<Lap>();
               if (i < Commons.MAXNUMVETT)
                   listaLast.Add(null);
           }
       }

       public LapList(string fileName, SetUp setup) {
           for (int i = 0; i < Commons.MAXCARNUM; i++) {
               GiriMacchina[i] = new System.Collections.Generic.List<Lap>();
               if (i < Commons.MAXNUMVETT)
                   listaLast.Add(null);
           }
           Open(fileName, setup);

       }

       public SetUp MainSetup;
       private bool qualyMode;

       private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
           CalculateAll(MainSetup, qualyMode);

       }

       /// <summary>
       /// This recomputes the current standings, each car's predicted laps and the predicted final
       /// standings. The leader's race time and time of day are published to Commons for use
       /// elsewhere.
       /// </summary>
       public void CalculateAll(SetUp setup, bool qualy) {
           ClassificaAttuale = ClassificaGara(setup, -1, qualy);


           System.Collections.Generic.List<Lap>[] giriFutMacchina = new System.Collections.Generic.List<Lap>[Commons.MAXCARNUM];

           if (ClassificaAttuale.Count > 0) {
               Commons.LeaderRaceTime = ClassificaAttuale.ElementAt(0).CarRaceTime;
               Commons.LeaderToD = ClassificaAttuale.ElementAt(0).ToDFL;

               System.Collections.Generic.List<Lap> vigenti = new System.Collections.Generic.List<Lap>();
               listaMedieDry = new System.Collections.Hashtable();
               listaMedieWet = new System.Collections.Hashtable();
               // listaPrevista is refilled with all real laps followed by each car's predicted laps.
               // The final ranking therefore sees actual and predicted laps together.
               listaPrevista.Clear();
               listaPrevista.AddRange(ListaGiri);
               foreach (Lap ultimoGiro in ClassificaAttuale) {
                   int mediaD = 0;
                   int mediaW = 0;
                   try {
                       SetupElement element = setup.FindByNumberList(ultimoGiro.CarNumber);
                       mediaD = MedieTempoGiro(ultimoGiro.CarNumber, "Dry");
                       listaMedieDry.Add(ultimoGiro.CarNumber, mediaD);
                       mediaW = MedieTempoGiro(ultimoGiro.CarNumber, "Wet");
                       // With no wet laps, the wet average is taken as twice the dry one. Example:
                       // dry 100000 ms gives wet 200000 ms.
                       if (mediaW == 0)
                           mediaW = mediaD * 2;
                       listaMedieWet.Add(ultimoGiro.CarNumber, mediaW);

                       int stintC;
                       if ((ultimoGiro.Flag & 4) == 4)
                           stintC = element.LungStintBagnato;
                       else
                           stintC = element.LungStintAsciutto;

                       System.Collections.Generic.List<Lap> laps = new System.Collections.Generic.List<Lap>();

                       if (Commons.CondizioneGara == "Wet") {
                           // The average is keyed by element.Numero but was stored under the lap's
                           // car number. The two must match for the lookup to succeed.
                           if (listaMedieWet[element.Numero] != null) {
                               laps = GiriFuturi(element, (int)listaMedieWet[element.Numero]);
                           } else
                               System.Console.WriteLine("");
                       } else {
                           if (listaMedieDry[element.Numero] != null) {
                               laps = GiriFuturi(element, (int)listaMedieDry[element.Numero]);
                           } else
                               System.Console.WriteLine("");
                       }

                       // Only predicted laps flagged as pits are counted. The total is stored on
                       // the car's last predicted lap, which the final standings use.
                       int numPits = laps.Count((o) => { return o.LapNumber > 0 && (o.Flag & 1) == 1; });
                       if (laps.Count > 0)
                           laps.ElementAt(laps.Count - 1).numPits = numPits;
                       giriFutMacchina[element.Numero] = laps;
                       listaPrevista.AddRange(laps);
                   } catch (System.InvalidOperationException e) {
                       System.Console.WriteLine("Form2 - 1 - " + e.Message);
                       continue;
                   } catch (System.Exception e) {
                       System.Console.WriteLine("Form2 - 1 - " + e.Message);
                   }
               }

               try {
                   System.Collections.Generic.List<Lap> laptemp = ClassificaGara(listaPrevista, setup, -1, false);
                   if (laptemp.Count > 0) {
                       Lap[] ultimoTempo = new Lap[Commons.MAXCARNUM];
                       int[] giroUltimo = new int[Commons.MAXCARNUM];

                       Lap p1 = laptemp.ElementAt(0);
                       ultimoTempo[p1.CarNumber] = p1;
                       giroUltimo[p1.CarNumber] = p1.LapNumber;
                       int numpits = TotPits(listaPrevista, p1.CarNumber);
                       p1.numPits = numpits;
                       int vincenteGara = p1.CarRaceTime;

                       int p1Num = p1.CarNumber;

                       short posiz = 1;

                       // Positions are assigned in current-standings order, starting at 1 and
                       // including the predicted winner.
                       foreach (Lap ultimoGiro in ClassificaAttuale) {
                           if (ultimoGiro.CarNumber != p1Num) {
                               SetupElement element = setup.FindByNumberList(ultimoGiro.CarNumber);
                               element.Pos = posiz++;

                               System.Collections.Generic.List<Lap> list = new System.Collections.Generic.List<Lap>();
                               list = giriFutMacchina[element.Numero];

                               if (list != null && list.Count > 0) {
                                   Lap my_lt = list.ElementAt(list.Count - 1);

                                   ultimoTempo[ultimoGiro.CarNumber] = my_lt;
                                   giroUltimo[ultimoGiro.CarNumber] = my_lt.LapNumber;

                                   // A car whose predicted last lap ends before the predicted
                                   // winner's finish gets one extra lap at its average. This
                                   // reflects that it still crosses the line after the winner.
                                   if (my_lt.CarRaceTime < laptemp.ElementAt(0).CarRaceTime) {
                                       Lap lx = new Lap();
                                       lx.CarNumber = ultimoGiro.CarNumber;
                                       lx.LapNumber = (short)(my_lt.LapNumber + 1);
                                       if (Commons.CondizioneGara == "Wet") {
                                           if (listaMedieWet[ultimoGiro.CarNumber] != null) {
                                               lx.LapTime = (int)listaMedieWet[ultimoGiro.CarNumber];
                                           }
                                       } else {
                                           if (Commons.CondizioneGara == "Dry") {
                                               if (listaMedieDry[ultimoGiro.CarNumber] != null) {
                                                   lx.LapTime = (int)listaMedieDry[ultimoGiro.CarNumber];
                                               }
                                           }
                                       }
                                       lx.numPits = my_lt.numPits;
                                       // The extra lap's race time adds the average just set on lx.
                                       lx.CarRaceTime = my_lt.CarRaceTime + lx.LapTime;
                                       ultimoTempo[ultimoGiro.CarNumber] = lx;
                                       giroUltimo[ultimoGiro.CarNumber] = lx.LapNumber;
                                       listaPrevista.Add(lx);
                                   }
                               }
                           } else {
                               SetupElement element = setup.FindByNumberList(ultimoGiro.CarNumber);
                               element.Pos = posiz++;
                           }
                       }
                       this.ClassificaFinalePrevista = ClassificaGaraVeloce(giroUltimo, ultimoTempo, setup, -1);
                   }
               } catch (System.InvalidOperationException e) {
                   System.Console.WriteLine("Form2 + " + e.Message);
               }
           }
       }

       /// <summary>
       /// This works like CalculateAll, but also times itself to the console and extends ToDFL on
       /// the extra lap. A car with an empty prediction falls back to its current last lap.
       /// </summary>
       public LapList(string fileName, SetUp setup, bool qualy) {
           int i = 0;
           for (; i < Commons.MAXCARNUM; i++) {
               GiriMacchina[i] = new System.Collections.Generic.List<Lap>();
               if (i < Commons.MAXNUMVETT)
                   listaLast.Add(null);
           }

           Open(fileName, setup);

           System.Diagnostics.Stopwatch stw = new System.Diagnostics.Stopwatch();
           stw.Start();

           ClassificaAttuale = ClassificaGara(setup, -1, qualy);


           System.Collections.Generic.List<Lap>[] giriFutMacchina = new System.Collections.Generic.List<Lap>[Commons.MAXCARNUM];

           if (ClassificaAttuale.Count > 0) {
               Commons.LeaderRaceTime = ClassificaAttuale.ElementAt(0).CarRaceTime;
               Commons.LeaderToD = ClassificaAttuale.ElementAt(0).ToDFL;

               System.Collections.Generic.List<Lap> vigenti = new System.Collections.Generic.List<Lap>();
               listaMedieDry = new System.Collections.Hashtable();
               listaMedieWet = new System.Collections.Hashtable();
               listaPrevista.AddRange(ListaGiri);
               foreach (Lap ultimoGiro in ClassificaAttuale) {
                   int mediaD = 0;
                   int mediaW = 0;
                   try {
                       SetupElement element = setup.FindByNumberList(ultimoGiro.CarNumber);
                       mediaD = MedieTempoGiro(ultimoGiro.CarNumber, "Dry");
                       listaMedieDry.Add(ultimoGiro.CarNumber, mediaD);
                       mediaW = MedieTempoGiro(ultimoGiro.CarNumber, "Wet");
                       if (mediaW == 0)
                           mediaW = mediaD * 2;
                       listaMedieWet.Add(ultimoGiro.CarNumber, mediaW);

                       int stintC;
                       if ((ultimoGiro.Flag & 4) == 4)
                           stintC = element.LungStintBagnato;
                       else
                           stintC = element.LungStintAsciutto;

                       string hotNum = string.Format("{0:D2}", i);

                       System.Collections.Generic.List<Lap> laps = new System.Collections.Generic.List<Lap>();

                       if (Commons.CondizioneGara == "Wet") {
                           if (listaMedieWet[element.Numero] != null) {
                               laps = GiriFuturi(element, (int)listaMedieWet[element.Numero]);
                           } else
                               System.Console.WriteLine("");
                       } else {
                           if (listaMedieDry[element.Numero] != null) {
                               laps = GiriFuturi(element, (int)listaMedieDry[element.Numero]);
                           } else
                               System.Console.WriteLine("");
                       }

                       int numPits = laps.Count((o) => { return o.LapNumber > 0 && (o.Flag & 1) == 1; });
                       if (laps.Count > 0)
                           laps.ElementAt(laps.Count - 1).numPits = numPits;
                       giriFutMacchina[element.Numero] = laps;
                       listaPrevista.AddRange(laps);
                   } catch (System.InvalidOperationException e) {
                       System.Console.WriteLine("Form2 - 1 - " + e.Message);
                       continue;
                   } catch (System.Exception e) {
                       System.Console.WriteLine("Form2 - 1 - " + e.Message);
                   }
               }

               try {
                   System.Collections.Generic.List<Lap> laptemp = ClassificaGara(listaPrevista, setup, -1, false);
                   if (laptemp.Count > 0) {
                       Lap[] ultimoTempo = new Lap[Commons.MAXCARNUM];
                       int[] giroUltimo = new int[Commons.MAXCARNUM];

                       Lap p1 = laptemp.ElementAt(0);
                       ultimoTempo[p1.CarNumber] = p1;
                       giroUltimo[p1.CarNumber] = p1.LapNumber;
                       int numpits = TotPits(listaPrevista, p1.CarNumber);
                       p1.numPits = numpits;
                       int vincenteGara = p1.CarRaceTime;

                       int p1Num = p1.CarNumber;

                       short posiz = 1;

                       foreach (Lap ultimoGiro in ClassificaAttuale) {
                           if (ultimoGiro.CarNumber != p1Num) {
                               SetupElement element = setup.FindByNumberList(ultimoGiro.CarNumber);
                               element.Pos = posiz++;

                               System.Collections.Generic.List<Lap> list = new System.Collections.Generic.List<Lap>();
                               list = giriFutMacchina[element.Numero];

                               if (list != null) {
                                   if (list.Count > 0) {
                                       Lap my_lt = list.ElementAt(list.Count - 1);

                                       ultimoTempo[ultimoGiro.CarNumber] = my_lt;
                                       giroUltimo[ultimoGiro.CarNumber] = my_lt.LapNumber;

                                       if (my_lt.CarRaceTime < laptemp.ElementAt(0).CarRaceTime) {
                                           Lap lx = new Lap();
                                           lx.CarNumber = ultimoGiro.CarNumber;
                                           lx.LapNumber = (short)(my_lt.LapNumber + 1);
                                           if (Commons.CondizioneGara == "Wet") {
                                               if (listaMedieWet[ultimoGiro.CarNumber] != null) {
                                                   lx.LapTime = (int)listaMedieWet[ultimoGiro.CarNumber];
                                               }
                                           } else {
                                               if (Commons.CondizioneGara == "Dry") {
                                                   if (listaMedieDry[ultimoGiro.CarNumber] != null) {
                                                       lx.LapTime = (int)listaMedieDry[ultimoGiro.CarNumber];
                                                   }
                                               }
                                           }
                                           lx.numPits = my_lt.numPits;
                                           lx.CarRaceTime = my_lt.CarRaceTime + lx.LapTime;
                                           lx.ToDFL = my_lt.ToDFL + lx.LapTime;
                                           ultimoTempo[ultimoGiro.CarNumber] = lx;
                                           giroUltimo[ultimoGiro.CarNumber] = lx.LapNumber;
                                           listaPrevista.Add(lx);
                                       }
                                   } else {
                                       // The car has no predicted laps, so its current last real
                                       // lap becomes the base for the extra lap.
                                       Lap my_lt = ultimoGiro;
                                       ultimoTempo[ultimoGiro.CarNumber] = my_lt;
                                       giroUltimo[ultimoGiro.CarNumber] = my_lt.LapNumber;

                                       if (my_lt.CarRaceTime < laptemp.ElementAt(0).CarRaceTime) {
                                           Lap lx = new Lap();
                                           lx.CarNumber = ultimoGiro.CarNumber;
                                           lx.LapNumber = (short)(my_lt.LapNumber + 1);
                                           if (Commons.CondizioneGara == "Wet") {
                                               if (listaMedieWet[ultimoGiro.CarNumber] != null) {
                                                   lx.LapTime = (int)listaMedieWet[ultimoGiro.CarNumber];
                                               }
                                           } else {
                                               if (Commons.CondizioneGara == "Dry") {
                                                   if (listaMedieDry[ultimoGiro.CarNumber] != null) {
                                                       lx.LapTime = (int)listaMedieDry[ultimoGiro.CarNumber];
                                                   }
                                               }
                                           }
                                           lx.numPits = my_lt.numPits;
                                           lx.CarRaceTime = my_lt.CarRaceTime + lx.LapTime;
                                           lx.ToDFL = my_lt.ToDFL + lx.LapTime;
                                           ultimoTempo[ultimoGiro.CarNumber] = lx;
                                           giroUltimo[ultimoGiro.CarNumber] = lx.LapNumber;
                                           listaPrevista.Add(lx);
                                       }
                                   }

                               }
                           } else {
                               SetupElement element = setup.FindByNumberList(ultimoGiro.CarNumber);
                               element.Pos = posiz++;
                           }
                       }
                       this.ClassificaFinalePrevista = ClassificaGaraVeloce(giroUltimo, ultimoTempo, setup, -1);
                   }
               } catch (System.InvalidOperationException e) {
                   System.Console.WriteLine("Form2 + " + e.Message);
               }
               stw.Stop();
               System.Console.WriteLine("Time: " + stw.ElapsedMilliseconds);
           }
       }


       private void Open(string fileName, SetUp set) {
           long counter = 0;

           // Per-car lap counters and running race times are cleared here, which gives each load a
           // fresh cumulative rebuild.
           for (int i = 0; i < Commons.MAXCARNUM; i++) {
               nGiriMacchina[i] = 0;
               rt[i] = 0;
           }

           // Nothing is loaded unless Commons.Semaphore is set. Without it the lap lists stay
           // empty and every standing comes back empty.
           if (Commons.Semaphore) {
               System.IO.FileStream fs = null;
               try {
                   int hotIndex = 0;
                   System.IO.FileInfo f = new System.IO.FileInfo(fileName);
                   long numRecords = f.Length;
                   fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                   System.IO.BinaryReader br = new System.IO.BinaryReader(fs);

                   Commons.bestAssoluto = Commons.MSPERDAY;
                   float[] FuelInCar = new float[Commons.MAXCARNUM];
                   for (short i = 0; i < Commons.MAXCARNUM; i++) {
                       SetupElement test = set.FindByNumberList(i);
                       if (test != null) {
                           // Starting fuel is the full tank minus one wet lap's consumption scaled
                           // by the yellow factor. Example: capacity 90, wet stint 10, factor 0.5
                           // gives 90 - 4.5 = 85.5.
                           FuelInCar[i] = (float)System.Math.Round(test.CapacitaSerbatoio - (test.CapacitaSerbatoio / test.LungStintBagnato * Commons.PercentualeRiduzioneConsumoBandieraGialla), 2);
                       }
                   }


                   Commons.OraBandieraGiallaOn.Clear();
                   Commons.OraBandieraGiallaOff.Clear();
                   bool[] OnTrackFull = new bool[Commons.MAXCARNUM];
                   for (int i = 0; i < OnTrackFull.Length; i++)
                       OnTrackFull[i] = false;
                   bool isYellow = false;
                   // Each record is 96 bytes: car 2, lap 2, name 40, then S1, S6, S2, S7, S3, S4,
                   // S5, S8, lap time, VFL, time of day and race time at 4 bytes each, then flag
                   // and three sector-status bytes at 1 byte each. The loop counts bytes against
                   // the file length, so a partial last record raises EndOfStreamException. The
                   // outer catch swallows it and keeps the laps read so far.
                   while (counter < numRecords) {
                       float instantFuelUsage = 0f;
                       Lap lap = new Lap();

                       #region Acquisition
                       lap.CarNumber = br.ReadInt16();
                       SetupElement posC = set.FindByNumberList(lap.CarNumber);
                       int hot = set.FindIndexByNumber(lap.CarNumber);
                       lap.LapNumber = br.ReadInt16();
                       byte[] nameBytes = new byte[40];
                       nameBytes = br.ReadBytes(40);
                       lap.DriverName = ASCIIStringFromNullTerminatedBytes(nameBytes);
                       lap.S1 = br.ReadInt32();
                       lap.Sectors[0] = lap.S1;
                       lap.S6 = (int)System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                       lap.S2 = br.ReadInt32();
                       if (lap.Sectors.Count > 1)
                           lap.Sectors[1] = lap.S2;
                       lap.S7 = (int)System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                       lap.S3 = br.ReadInt32();
                       if (lap.Sectors.Count > 2)
                           lap.Sectors[2] = lap.S3;
                       lap.S4 = br.ReadInt32();
                       if (Commons.NumSectors >= 4)
                           lap.Sectors[3] = lap.S4;
                       lap.S5 = br.ReadInt32();
                       if (Commons.NumSectors >= 5)
                           lap.Sectors[4] = lap.S5;
                       lap.S8 = (int)System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                       if (Commons.NumSectors >= 6)
                           lap.Sectors[5] = lap.S6;
                       if (Commons.NumSectors >= 7)
                           lap.Sectors[6] = lap.S7;
                       if (Commons.NumSectors >= 8)
                           lap.Sectors[7] = lap.S8;
                       lap.LapTime = br.ReadInt32();
                       if (lap.LapTime < Commons.bestAssoluto) {
                           Commons.bestAssoluto = lap.LapTime;
                           Commons.bestLapLap = lap.LapNumber;
                           Commons.bestDriver = lap.DriverName;
                       }
                       lap.VFL = System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                       lap.ToDFL = br.ReadInt32(); //ora calcolata
                       lap.CarRaceTime = br.ReadInt32();
                       // Reading stops at the first record at or past StopTime, before its flag
                       // bytes are read, so that record and everything after it are dropped.
                       if (lap.CarRaceTime >= Commons.StopTime)
                           break;
                       #endregion

                       #region Elaborations
                       //riempimento del numero di giri
                       if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0)
                           nGiriMacchina[lap.CarNumber]++;
                       // The lap number read from the file is replaced by a per-car counter, so
                       // LapNumber always equals the car's position in GiriMacchina plus one.
                       // bestLapLap above still holds the lap number from the file.
                       if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0)
                           lap.LapNumber = nGiriMacchina[lap.CarNumber];

                       //Modifyes the ToD using the race delta
                       lap.ToDFL = Commons.oraPartenza + lap.CarRaceTime;
                       // This wraps past midnight only when the value is strictly greater than
                       // MSPERDAY, so a value equal to MSPERDAY is kept as is.
                       if (lap.ToDFL > Commons.MSPERDAY) {
                           lap.ToDFL = lap.ToDFL - Commons.MSPERDAY;
                       }
                       //Modifies the race time *BUGFIX*
                       if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0)
                           lap.CarRaceTime = rt[lap.CarNumber] + lap.LapTime;
                       if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0)
                           rt[lap.CarNumber] = lap.CarRaceTime;

                       lap.Flag = br.ReadByte();
                       if ((lap.Flag & 4) == 4)
                           Commons.WasWet = true;
                       lap.S1Status = br.ReadByte();
                       lap.S2Status = br.ReadByte();
                       lap.S3Status = br.ReadByte();

                       // listaLast is indexed by setup position, not by car number. Its size is
                       // MAXNUMVETT, filled with nulls in the constructors.
                       if (hot >= 0)
                           listaLast[hot] = (Lap)lap.Clone();
                       #endregion //elaborations

                       ListaGiri.Add(lap);

                       if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0) {
                           //Calculates the instant fuel used by all cars
                           if ((lap.Flag & 4) / 4 == 0) {
                               if (posC != null)
                                   instantFuelUsage = Truncate(posC.CapacitaSerbatoio / posC.LungStintAsciutto);
                               else
                                   instantFuelUsage = 0f;
                           } else {
                               if (posC != null)
                                   instantFuelUsage = Truncate(posC.CapacitaSerbatoio / posC.LungStintBagnato);
                               else
                                   instantFuelUsage = 0f;
                           }

                           //YellowPeriods for the Graph Plot
                           if (isYellow) {
                               // While a yellow period is open, each later lap pushes the period's
                               // end to that lap's time of day. A time of day earlier than the
                               // race start is treated as the following calendar day, so periods
                               // that cross midnight stay in order.
                               if (lap.ToDFL < Commons.oraPartenza) {
                                   DateTime newDtY = new DateTime(2012, 11, 21, System.TimeSpan.FromMilliseconds(lap.ToDFL).Hours, System.TimeSpan.FromMilliseconds(lap.ToDFL).Minutes, System.TimeSpan.FromMilliseconds(lap.ToDFL).Seconds);
                                   Commons.OraBandieraGiallaOff[hotIndex - 1] = Commons.OraBandieraGiallaOn[hotIndex - 1].AddMilliseconds(((TimeSpan)(newDtY - Commons.OraBandieraGiallaOn[hotIndex - 1])).TotalMilliseconds);
                               } else {
                                   DateTime newDtY = new DateTime(2012, 11, 20, System.TimeSpan.FromMilliseconds(lap.ToDFL).Hours, System.TimeSpan.FromMilliseconds(lap.ToDFL).Minutes, System.TimeSpan.FromMilliseconds(lap.ToDFL).Seconds);
                                   Commons.OraBandieraGiallaOff[hotIndex - 1] = Commons.OraBandieraGiallaOn[hotIndex - 1].AddMilliseconds(((TimeSpan)(newDtY - Commons.OraBandieraGiallaOn[hotIndex - 1])).TotalMilliseconds);
                               }
                           }

                           // Bit 2 marks a lap under yellow. Fuel use on such a lap is scaled by
                           // PercentualeRiduzioneConsumoBandieraGialla, and only the first lap of
                           // a run opens a new On/Off entry.
                           if ((lap.Flag & 2) / 2 == 1) { //se è sotto giallo...

                               instantFuelUsage = instantFuelUsage * Commons.PercentualeRiduzioneConsumoBandieraGialla;

                               //store one instance per yellow for Graphs
                               if (!isYellow) {
                                   isYellow = true;
                                   if (lap.ToDFL < Commons.oraPartenza) {
                                       DateTime newDtY = new DateTime(2012, 11, 21, System.TimeSpan.FromMilliseconds(lap.ToDFL).Hours, System.TimeSpan.FromMilliseconds(lap.ToDFL).Minutes, System.TimeSpan.FromMilliseconds(lap.ToDFL).Seconds);
                                       Commons.OraBandieraGiallaOn.Add(newDtY);
                                       // The provisional end is set one lap after the start, so a
                                       // yellow that lasts a single lap still has a non-zero
                                       // length.
                                       Commons.OraBandieraGiallaOff.Add(newDtY.AddMilliseconds(lap.LapTime));
                                   } else {
                                       DateTime newDtY = new DateTime(2012, 11, 20, System.TimeSpan.FromMilliseconds(lap.ToDFL).Hours, System.TimeSpan.FromMilliseconds(lap.ToDFL).Minutes, System.TimeSpan.FromMilliseconds(lap.ToDFL).Seconds);
                                       Commons.OraBandieraGiallaOn.Add(newDtY);
                                       Commons.OraBandieraGiallaOff.Add(newDtY.AddMilliseconds(lap.LapTime));
                                   }
                                   // hotIndex counts the yellow periods opened so far. The
                                   // [hotIndex - 1] lookups only run while isYellow is true, which
                                   // is set together with the first Add, so they never index
                                   // before the list start.
                                   hotIndex++;
                               }
                           } else {
                               if (isYellow) {
                                   isYellow = false;
                                   if (lap.ToDFL < Commons.oraPartenza) {
                                       DateTime newDtY = new DateTime(2012, 11, 21, System.TimeSpan.FromMilliseconds(lap.ToDFL).Hours, System.TimeSpan.FromMilliseconds(lap.ToDFL).Minutes, System.TimeSpan.FromMilliseconds(lap.ToDFL).Seconds);
                                       Commons.OraBandieraGiallaOff[hotIndex - 1] = newDtY;
                                   } else {
                                       DateTime newDtY = new DateTime(2012, 11, 20, System.TimeSpan.FromMilliseconds(lap.ToDFL).Hours, System.TimeSpan.FromMilliseconds(lap.ToDFL).Minutes, System.TimeSpan.FromMilliseconds(lap.ToDFL).Seconds);
                                       Commons.OraBandieraGiallaOff[hotIndex - 1] = newDtY;
                                   }
                               }
                           }

                           //calculates the fuel left in the tank
                           lap.FuelInNow = FuelInCar[lap.CarNumber] - instantFuelUsage;

                           //stores the current lap
                           int stintLength = 0;
                           if (GiriMacchina[lap.CarNumber].Count > 0)
                               stintLength = GiriMacchina[lap.CarNumber].Last().lapInStint;
                           lap.Previsto = false;

                           // The first lap and the lap after a pit (bit 1) are marked as out laps
                           // and restart the stint count at 1. Otherwise the stint count continues
                           // from the car's previous lap.
                           if (lap.LapNumber == 1 || (GiriMacchina[lap.CarNumber].Count > 0 && (GiriMacchina[lap.CarNumber].Last().Flag & 1) == 1))
                               lap.giroDiOut = true;
                           if (lap.giroDiOut)
                               lap.lapInStint = 1;
                           else
                               lap.lapInStint = (short)(stintLength + 1);
                           GiriMacchina[lap.CarNumber].Add(lap);

                           //refueling
                           if ((lap.Flag & 1) == 1) {
                               if (posC != null) FuelInCar[lap.CarNumber] = posC.CapacitaSerbatoio;
                               else FuelInCar[lap.CarNumber] = 0f;
                           } else {
                               FuelInCar[lap.CarNumber] = lap.FuelInNow;
                           }
                       }
                       counter += 96;
                   }

                   br.Close();
                   fs.Close();
               } catch (System.Exception e) {//catch exception
                   // The file is closed so that the next download can replace it.
                   if (fs != null)
                       fs.Close();
               }
               // count and the yellow/blue state come from ListaGiri. They are updated even if the
               // read failed part way. Blue follows bit 4, the same bit that marks wet laps.
               count = ListaGiri.Count;
               //RaceStatus & flag analysys
               if (count > 0) {
                   if ((ListaGiri.ElementAt(ListaGiri.Count - 1).Flag & 2) == 2)
                       Commons.yellow = true;
                   else
                       Commons.yellow = false;
                   if ((ListaGiri.ElementAt(ListaGiri.Count - 1).Flag & 4) == 4)
                       Commons.blue = true;
                   else
                       Commons.blue = false;
               }
           }
       }

       /// <summary>
       /// This reads the file for a single car without touching the shared lists. It sets
       /// Commons.oraPartenza to 0 globally, which shifts the time of day computed by any later
       /// main Open.
       /// </summary>
       public System.Collections.Generic.List<Lap> Open(string fileName, SetUp set, short carNum) {
           System.Collections.Generic.List<Lap> listTemp = new System.Collections.Generic.List<Lap>();
           bool first = true;
           long counter = 0;
           System.IO.FileStream fs = null;
           try {
               System.IO.FileInfo f = new System.IO.FileInfo(fileName);
               long numRecords = f.Length;
               fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
               System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
               while (counter < numRecords) {

                   Lap lap = new Lap();

                   #region Acquisition
                   lap.CarNumber = br.ReadInt16();
                   SetupElement posC = set.FindByNumberList(lap.CarNumber);
                   int hot = set.FindIndexByNumber(lap.CarNumber);
                   lap.LapNumber = br.ReadInt16();
                   byte[] nameBytes = new byte[40];
                   nameBytes = br.ReadBytes(40);
                   lap.DriverName = ASCIIStringFromNullTerminatedBytes(nameBytes);
                   lap.S1 = br.ReadInt32();
                   lap.Sectors[0] = lap.S1;
                   lap.S6 = (int)System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                   lap.S2 = br.ReadInt32();
                   if (lap.Sectors.Count > 1)
                       lap.Sectors[1] = lap.S2;
                   lap.S7 = (int)System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                   lap.S3 = br.ReadInt32();
                   if (lap.Sectors.Count > 2)
                       lap.Sectors[2] = lap.S3;
                   lap.S4 = br.ReadInt32();
                   if (Commons.NumSectors >= 4)
                       lap.Sectors[3] = lap.S4;
                   lap.S5 = br.ReadInt32();
                   if (Commons.NumSectors >= 5)
                       lap.Sectors[4] = lap.S5;
                   lap.S8 = (int)System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                   if (Commons.NumSectors >= 6)
                       lap.Sectors[5] = lap.S6;
                   if (Commons.NumSectors >= 7)
                       lap.Sectors[6] = lap.S7;
                   if (Commons.NumSectors >= 8)
                       lap.Sectors[7] = lap.S8;
                   lap.LapTime = br.ReadInt32();
                   if (lap.LapTime < Commons.bestAssoluto) {
                       Commons.bestAssoluto = lap.LapTime;
                       Commons.bestLapLap = lap.LapNumber;
                       Commons.bestDriver = lap.DriverName;
                   }
                   lap.VFL = System.BitConverter.ToSingle(br.ReadBytes(4), 0);
                   lap.ToDFL = br.ReadInt32(); //ora calcolata
                   lap.CarRaceTime = br.ReadInt32();
                   #endregion

                   #region Elaborations
                   //Modifyes the ToD using the race delta
                   Commons.oraPartenza = 0;
                   lap.ToDFL = Commons.oraPartenza + lap.CarRaceTime;

                   //Modifies the race time *BUGFIX*
                   if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0)
                       lap.CarRaceTime = rt2[lap.CarNumber] + lap.LapTime;
                   if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0)
                       rt2[lap.CarNumber] = lap.CarRaceTime;

                   lap.Flag = br.ReadByte();
                   lap.S1Status = br.ReadByte();
                   lap.S2Status = br.ReadByte();
                   lap.S3Status = br.ReadByte();
                   // giroDiOut is true for the car's first lap and for the lap after each of its
                   // pits. first is only updated on that car's records.
                   lap.giroDiOut = first;
                   #endregion //elaborations

                   if (lap.CarNumber == carNum) {
                       listTemp.Add(lap);
                       if ((lap.Flag & 1) == 1)
                           first = true;
                       else
                           first = false;
                   }

                   if (lap.CarNumber < Commons.MAXCARNUM && lap.CarNumber > 0) {
                       lap.FuelInNow = 0f;
                       lap.Previsto = false;
                   }
                   counter += 96;
               }

               br.Close();
               fs.Close();
           } catch (System.Exception e) {//catch exception
               if (fs != null)
                   fs.Close();
           }
           return listTemp;
       }

       /// <summary>
       /// This returns the stored list itself, not a copy, so changes made by the caller affect
       /// GiriMacchina.
       /// </summary>
       public System.Collections.Generic.List<Lap> ListaGiriMacchina(short CarNumber) {
           System.Collections.Generic.List<Lap> list = new System.Collections.Generic.List<Lap>();
           list = GiriMacchina[CarNumber];
           return list;
       }

       /// <summary>
       /// Fuel is recomputed for each stored lap, writing FuelInNow on the shared Lap objects. The
       /// start is a full tank minus two wet laps' use scaled by the yellow factor, and a pit lap
       /// resets the next lap to full capacity.
       /// </summary>
       public System.Collections.Generic.List<Lap> ListaGiriMacchina(SetupElement s) {
           System.Collections.Generic.List<Lap> list = new System.Collections.Generic.List<Lap>();
           float tFuel;
           float gTankTemp = (float)System.Math.Round(s.CapacitaSerbatoio - (2 * Commons.PercentualeRiduzioneConsumoBandieraGialla * s.CapacitaSerbatoio / s.LungStintBagnato), 2);

           foreach (Lap lap in GiriMacchina[s.Numero]) {
               if ((lap.Flag & 4) / 4 == 0)
                   tFuel = Truncate(s.CapacitaSerbatoio / s.LungStintAsciutto);
               else
                   tFuel = Truncate(s.CapacitaSerbatoio / s.LungStintBagnato);
               if ((lap.Flag & 2) / 2 == 1) {
                   tFuel = tFuel * Commons.PercentualeRiduzioneConsumoBandieraGialla;
               }
               // Yellow scaling is applied before this second truncate, so both the base rate and
               // the scaled rate are cut to two decimals.
               tFuel = Truncate(tFuel);
               lap.FuelInNow = gTankTemp - tFuel;
               list.Add(lap);
               if ((lap.Flag & 1) == 1)
                   gTankTemp = s.CapacitaSerbatoio;
               else
                   gTankTemp = lap.FuelInNow;
           }
           return list;
       }

       public System.Collections.Generic.List<Lap> ListaGiriMacchina(System.Collections.Generic.List<Lap> lista, SetupElement s) {
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in lista where n.CarNumber == s.Numero select n;
           return query.ToList<Lap>();
       }

       public System.Collections.Generic.List<Lap> ListaGiriMacchina(System.Collections.Generic.List<Lap> lista, short CarNumber) {
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in lista where n.CarNumber == CarNumber select n;
           return query.ToList<Lap>();
       }

       /// <summary>
       /// Any cond other than "Wet" returns the dry laps, those without bit 4.
       /// </summary>
       public System.Collections.Generic.List<Lap> ListaGiriMacchina(short CarNumber, string cond) {
           System.Collections.Generic.IEnumerable<Lap> query;
           query =
                        from n in GiriMacchina[CarNumber] where (n.Flag & 4) == 0 select n;
           if (cond.Equals("Wet"))
               query =
                        from n in GiriMacchina[CarNumber] where (n.Flag & 4) == 4 select n;
           return query.ToList<Lap>();
       }

       public System.Collections.Generic.List<Lap> ListaGiriMacchina(System.Collections.Generic.List<Lap> lt, string cond) {
           System.Collections.Generic.IEnumerable<Lap> query;
           query =
                        from n in lt where (n.Flag & 4) == 0 select n;
           if (cond.Equals("Wet"))
               query =
                        from n in lt where (n.Flag & 4) == 4 select n;
           return query.ToList<Lap>();
       }

       public System.Collections.Generic.List<Lap> ListaGiriPilota(System.Collections.Generic.List<Lap> lista, short CarNumber, string driverName) {
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in lista where (n.CarNumber == CarNumber && n.DriverName.Contains(driverName)) select n;
           return query.ToList<Lap>();
       }

       /// <summary>
       /// Lap 1 is left out, so an opening lap does not enter qualifying results.
       /// </summary>
       public System.Collections.Generic.List<Lap> ListaGiriPilotaWecQualy(System.Collections.Generic.List<Lap> lista, short CarNumber, string driverName) {
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in lista where (n.CarNumber == CarNumber && n.DriverName.Contains(driverName) && n.LapNumber > 1) select n;
           return query.ToList<Lap>();
       }

       /// <summary>
       /// A lap counts as a pit if it has bit 1 or bit 16 set. LastPitLap and the prediction logic
       /// look only at bit 1.
       /// </summary>
       public int TotPits(short CarNumber) {
           int count = 0;
           System.Collections.Generic.List<Lap> query = GiriMacchina[CarNumber];
           System.Collections.Generic.IEnumerable<Lap> query2 =
               from n in query where (n.Flag & 1) == 1 || (n.Flag & 16) == 16 select n; ;
           count = query2.Count();
           return count;
       }

       public int TotPits(System.Collections.Generic.List<Lap> lista, short CarNumber) {
           int count = 0;
           System.Collections.Generic.List<Lap> query = ListaGiriMacchina(lista, CarNumber);
           System.Collections.Generic.IEnumerable<Lap> query2 =
               from n in query where (n.Flag & 1) == 1 || (n.Flag & 16) == 16 select n; ;
           count = query2.Count();
           return count;
       }

       /// <summary>
       /// This sorts the caller's list in place by fastest time and throws on an empty list.
       /// </summary>
       public int AbsBestLap(System.Collections.Generic.List<Lap> lista) {
           int time = 0;
           Lap.sortFastestTime sorter = new Lap.sortFastestTime();
           lista.Sort(sorter);
           time = lista.ElementAt(0).LapTime;
           return time;
       }

       public int LastPitLap(short CarNumber) {
           System.Collections.Generic.List<Lap> T = GiriMacchina[CarNumber];
           Lap lt = T.FindLast(o => o.LapNumber > 0 && o.CarNumber == CarNumber && (o.Flag & 1) == 1);
           if (lt != null)
               return lt.LapNumber;
           return 0;
       }

       public Lap LastLap(short CarNumber) {
           System.Collections.Generic.List<Lap> T = GiriMacchina[CarNumber];
           Lap lt = T.FindLast(o => o.LapNumber > 0 && o.CarNumber == CarNumber);
           if (lt != null)
               return lt;
           return null;
       }

       /// <summary>
       /// Both a match at index 0 and no match return 0.
       /// </summary>
       public int LastLapIndex(short CarNumber) {
           System.Collections.Generic.List<Lap> T = GiriMacchina[CarNumber];
           int index = T.FindLastIndex(o => o.LapNumber > 0 && o.CarNumber == CarNumber);
           if (index > 0)
               return index;
           return 0;
       }

       public int LastPitLap(System.Collections.Generic.List<Lap> lg) {
           System.Collections.Generic.List<Lap> T = lg;
           Lap lt = T.FindLast(o => o.LapNumber > 0 && (o.Flag & 1) == 1);
           if (lt != null)
               return lt.LapNumber;
           return 0;
       }

       /// <summary>
       /// This returns 0 when there is no pit lap, the same as a pit at index 0.
       /// </summary>
       public int LastPitIndex(System.Collections.Generic.List<Lap> lg) {
           System.Collections.Generic.List<Lap> T = lg;
           Lap lt = T.FindLast(o => o.LapNumber > 0 && (o.Flag & 1) == 1);
           int indc = T.IndexOf(lt);
           if (lt != null)
               return indc;
           return 0;
       }

       /// <summary>
       /// This works because LapNumber equals list position plus one. Example: 30 laps with the
       /// last pit on lap 22 gives 8.
       /// </summary>
       public int LapsInStint(short CarNumber) {
           return (GiriMacchina[CarNumber].Count - this.LastPitLap(CarNumber));
       }

       public int TotLaps(short CarNumber) {
           return (GiriMacchina[CarNumber].Count);
       }

       public int LastPitHour(short CarNumber) {
           System.Collections.Generic.List<Lap> T = GiriMacchina[CarNumber];
           Lap lt = T.FindLast(o => o.LapNumber > 0 && o.CarNumber == CarNumber && (o.Flag & 1) == 1);
           if (lt != null)
               return lt.ToDFL;
           // With no pit, the stint start is the start of the first lap, its time of day minus its
           // lap time. First throws if the car has no laps.
           Lap lt1 = T.First(o => o.LapNumber > 0 && o.CarNumber == CarNumber);
           return lt1.ToDFL - lt1.LapTime;
       }

       public int NextPitLap(short CarNumber, System.Collections.Generic.List<Lap> lg) {
           int pitline = 0;
           Lap lt = lg.Find(o => o.LapNumber > 0 && (o.Flag & 1) == 1);
           if (lt != null) {
               pitline = lt.LapNumber;
           }
           return pitline;
       }

       /// <summary>
       /// This returns the predicted time of day of the next pit: the last lap's time of day plus
       /// laps left times the average plus the pit-in loss, wrapped at midnight. It throws if the
       /// car has no laps.
       /// </summary>
       public int NextPitHour(short CarNumber, int media, int giriFineStint) {
           System.Collections.Generic.List<Lap> T = GiriMacchina[CarNumber];
           Lap lt = T.FindLast(o => o.LapNumber > 0);
           int timeAv = media * giriFineStint;
           int pit = lt.ToDFL + timeAv + Commons.TimeLostComingIn;
           if (pit > Commons.MSPERDAY)
               pit -= Commons.MSPERDAY;
           return pit;
       }

       /// <summary>
       /// This averages the property named by part over filtered laps and floors the result.
       /// includeSC 0 drops yellow laps, and bit 8 laps are dropped when condition is Dry or Wet.
       /// The first filtered lap is always skipped.
       /// </summary>
       public int Medie(System.Collections.Generic.List<Lap> lista, short CarNumber, string part,
           string condition, byte includeSC) {

           int result = 0;
           int count = 0;
           int index = 0;
           Lap lt = new Lap();
           System.ComponentModel.PropertyDescriptorCollection properties =
           System.ComponentModel.TypeDescriptor.GetProperties(lt);

           System.ComponentModel.PropertyDescriptor property =
               properties[part];

           int tempo = 0;
           float velFin = 0f;

           System.Collections.Generic.List<Lap> temp = lista;
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in temp select n;

           if (includeSC == 0)
               query =
                   from n in query where !((n.Flag & 2) == 2) select n;

           if (condition.Equals("Dry")) {
               query =
                   from n in query where (n.Flag & 4) == 0 && !((n.Flag & 8) == 8) select n;
           } else if (condition.Equals("Wet")) {
               query =
                   from n in query where (n.Flag & 4) == 4 && !((n.Flag & 8) == 8) select n;
           }
           foreach (Lap lt2 in query) {
               if (index > 0) {
                   // VFL is summed as a float and only positive values count. Other parts are read
                   // as int and need the out-lap and pit checks.
                   if (!part.Equals("VFL")) {
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index - 1).Flag & 1) != 1) && ((lt2.Flag & 1) != 1)
                           && ((lt2.Flag & 8) != 8)) {
                           // Values of 3599999 or more are excluded from the time average.
                           if ((int)property.GetValue(lt2) < 3599999) {
                               count++;
                               tempo += (int)property.GetValue(lt2);
                           }
                       }
                   } else {
                       if ((float)property.GetValue(lt2) > 0f) {
                           count++;
                           velFin += (float)property.GetValue(lt2);
                       }
                   }
               }
               index++;
           }
           if (part.Equals("VFL")) {
               if (count > 0)
                   result = (int)System.Math.Floor((float)velFin / (float)count);
           } else {
               if (count > 0)
                   result = (int)System.Math.Floor((float)tempo / (float)count);
           }
           return result;
       }

       /// <summary>
       /// Unlike the other overloads, this one has no filter and includes the first lap. It counts
       /// every time under 3599999, or every positive VFL.
       /// </summary>
       public int Medie(System.Collections.Generic.List<Lap> lista, short CarNumber, string part) {

           int result = 0;
           int count = 0;
           int index = 0;
           Lap lt = new Lap();
           System.ComponentModel.PropertyDescriptorCollection properties =
           System.ComponentModel.TypeDescriptor.GetProperties(lt);

           System.ComponentModel.PropertyDescriptor property =
               properties[part];

           int tempo = 0;
           float velFin = 0f;

           System.Collections.Generic.List<Lap> temp = lista;
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in temp select n;

           foreach (Lap lt2 in query) {
               if (count > 0) {
                   if (!part.Equals("VFL")) {
                       if ((int)property.GetValue(lt2) < 3599999) {
                           count++;
                           tempo += (int)property.GetValue(lt2);
                       }
                   } else {
                       if ((float)property.GetValue(lt2) > 0f) {
                           count++;
                           velFin += (float)property.GetValue(lt2);
                       }
                   }
               } else if (count == 0) {
                   if (!part.Equals("VFL")) {
                       if ((int)property.GetValue(lt2) < 3599999) {
                           count++;
                           tempo += (int)property.GetValue(lt2);
                       }
                   } else {
                       if ((float)property.GetValue(lt2) > 0f) {
                           count++;
                           velFin += (float)property.GetValue(lt2);
                       }
                   }
               }
               index++;
           }
           if (part.Equals("VFL")) {
               if (count > 0)
                   result = (int)System.Math.Floor((float)velFin / (float)count);
           } else {
               if (count > 0)
                   result = (int)System.Math.Floor((float)tempo / (float)count);
           }
           return result;
       }

       public int Medie(System.Collections.Generic.List<Lap> lista, short CarNumber, string part,
           string condition, byte includeSC, bool includeFirst) {

           int result = 0;
           int count = 0;
           int index = 0;
           Lap lt = new Lap();
           System.ComponentModel.PropertyDescriptorCollection properties =
           System.ComponentModel.TypeDescriptor.GetProperties(lt);

           System.ComponentModel.PropertyDescriptor property =
               properties[part];

           int tempo = 0;
           float velFin = 0f;

           // includeFirst is always overridden to false, so the argument has no effect.
           includeFirst = false; //forcing false since we are acquiring all the stints average in Lap_Xing


           System.Collections.Generic.List<Lap> temp = lista;
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in temp select n;

           if (includeSC == 0)
               query =
                   from n in query where !((n.Flag & 2) == 2) select n;

           if (condition.Equals("Dry")) {
               query =
                   from n in query where (n.Flag & 4) == 0 && !((n.Flag & 8) == 8) select n;
           } else if (condition.Equals("Wet")) {
               query =
                   from n in query where (n.Flag & 4) == 4 && !((n.Flag & 8) == 8) select n;
           }
           foreach (Lap lt2 in query) {
               if (index > 0) {
                   if (!part.Equals("VFL")) {
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index - 1).Flag & 1) != 1) && ((lt2.Flag & 1) != 1)
                           && ((lt2.Flag & 8) != 8)) {
                           if ((int)property.GetValue(lt2) < 3599999) {
                               count++;
                               tempo += (int)property.GetValue(lt2);
                           }
                       }
                   } else {
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index - 1).Flag & 1) != 1) && ((lt2.Flag & 1) != 1) && ((lt2.Flag & 8) != 8)) {
                           if ((!lt2.giroDiOut) &&
                               ((query.ElementAt(index - 1).Flag & 16) != 16) && ((lt2.Flag & 16) != 16) && (float)property.GetValue(lt2) > 0) {
                               count++;
                               velFin += (float)property.GetValue(lt2);
                           }
                       }
                   }
               } else if (index == 0) {
                   if (!part.Equals("VFL")) {
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index).Flag & 1) != 1) && ((lt2.Flag & 1) != 1) && ((lt2.Flag & 8) != 8)) {
                           if ((int)property.GetValue(lt2) < 3599999) {
                               count++;
                               tempo += (int)property.GetValue(lt2);
                           }
                       }
                   } else {
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index).Flag & 1) != 1) && ((lt2.Flag & 1) != 1) && ((lt2.Flag & 8) != 8)) {
                           if ((!lt2.giroDiOut) &&
                               ((query.ElementAt(index).Flag & 16) != 16) && ((lt2.Flag & 16) != 16) && (float)property.GetValue(lt2) > 0) {
                               count++;
                               velFin += (float)property.GetValue(lt2);
                           }
                       }
                   }
               }
               index++;
           }
           if (part.Equals("VFL")) {
               if (count > 0)
                   result = (int)System.Math.Floor((float)velFin / (float)count);
           } else {
               if (count > 0)
                   result = (int)System.Math.Floor((float)tempo / (float)count);
           }
           return result;
       }

       /// <summary>
       /// This averages LapTime over laps in the requested condition, excluding yellow (bit 2) and
       /// bit 8 laps. A lap is skipped if it is an out lap, has bit 1 or 16 set, or follows a lap
       /// with bit 1 or 16 set. The result is floored, and 0 means no qualifying laps.
       /// </summary>
       public int MedieTempoGiro(short CarNumber, string condition) {

           int result = 0;
           int count = 0;
           int index = 0;
           Lap lt = new Lap();

           int tempo = 0;

           System.Collections.Generic.List<Lap> temp = GiriMacchina[CarNumber];
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in temp select n;

           if (condition.Equals("Dry")) {
               query =
                   from n in temp where ((n.Flag & 4) == 0 && ((n.Flag & 2) != 2) && !((n.Flag & 8) == 8)) select n;
           } else {
               query =
                   from n in temp where ((n.Flag & 4) == 4 && ((n.Flag & 2) != 2) && !((n.Flag & 8) == 8)) select n;
           }
           int numlaps;
           if (Commons.useAVG == 0) { //all laps
               foreach (Lap lt2 in query) {
                   if (index > 0) {
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index - 1).Flag & 1) != 1) && ((lt2.Flag & 1) != 1)
                           && ((query.ElementAt(index - 1).Flag & 16) != 16) && ((lt2.Flag & 16) != 16)) {
                           {
                               count++;
                               tempo += lt2.LapTime;
                           }
                       }
                   } else if (index == 0) {
                       // The first lap in the filtered list has no predecessor, so it is checked
                       // against itself.
                       if ((!lt2.giroDiOut) &&
                           ((query.ElementAt(index).Flag & 1) != 1) && ((lt2.Flag & 1) != 1)
                           && ((query.ElementAt(index).Flag & 16) != 16) && ((lt2.Flag & 16) != 16)) {
                           {
                               count++;
                               tempo += lt2.LapTime;
                           }
                       }
                   }
                   index++;
               }
           } else {
               index = 0;
               numlaps = 0;
               // With useAVG set, only the most recent laps are used, up to AVGLaps. With fewer
               // laps available the limit is count - 1, because each lap needs the lap before it.
               // Example: 5 laps with AVGLaps 10 allows 4.
               if (query.Count() >= Commons.AVGLaps)
                   numlaps = Commons.AVGLaps;
               else
                   numlaps = query.Count() - 1;
               foreach (Lap lt2 in query.Reverse()) {
                   // The oldest filtered lap is never averaged in this mode, because it has no
                   // earlier lap to check.
                   if (count >= numlaps || (index + 1) >= query.Count()) {
                       break;
                   }
                   if ((!lt2.giroDiOut) &&
                       ((query.Reverse().ElementAt(index + 1).Flag & 1) != 1) && ((lt2.Flag & 1) != 1)
                       && ((query.Reverse().ElementAt(index + 1).Flag & 16) != 16) && ((lt2.Flag & 16) != 16)) {
                       {
                           count++;
                           tempo += lt2.LapTime;
                       }
                   }
                   index++;
               }
           }

           if (count > 0)
               result = (int)System.Math.Floor((float)tempo / (float)count);
           return result;
       }


       /// <summary>
       /// This reads from GiriMacchina for the car. Any condition other than "Dry" is treated as
       /// wet, and the first filtered lap is skipped.
       /// </summary>
       public int Medie(short CarNumber, string part, string condition,
           byte includeSC) {
           int result = 0;
           int count = 0;
           int index = 0;
           Lap lt = new Lap();
           System.ComponentModel.PropertyDescriptorCollection properties =
           System.ComponentModel.TypeDescriptor.GetProperties(lt);

           System.ComponentModel.PropertyDescriptor property =
               properties[part];

           int tempo = 0;

           System.Collections.Generic.List<Lap> temp = GiriMacchina[CarNumber];
           System.Collections.Generic.IEnumerable<Lap> query =
               from n in temp select n;

           if (includeSC == 0)
               query =
                   from n in query where !((n.Flag & 2) == 2) select n;

           if (condition.Equals("Dry")) {
               query =
                   from n in query where (n.Flag & 4) == 0 && !((n.Flag & 8) == 8) select n;
           } else {
               query =
                   from n in query where (n.Flag & 4) == 4 && !((n.Flag & 8) == 8) select n;
           }
           foreach (Lap lt2 in query) {
               if (index > 0) {
                   if ((!lt2.giroDiOut) &&
                       ((query.ElementAt(index - 1).Flag & 1) != 1) && ((lt2.Flag & 1) != 1)
                       && ((query.ElementAt(index - 1).Flag & 16) != 16) && ((lt2.Flag & 16) != 16)) {
                       if ((int)property.GetValue(lt2) < 3599999) {
                           count++;
                           tempo += (int)property.GetValue(lt2);
                       }
                   }
               }
               index++;
           }
           if (count > 0)
               result = (int)System.Math.Floor((float)tempo / (float)count);
           return result;
       }

       /// <summary>
       /// Bytes up to the first zero, or all 40 if there is none, are decoded as ISO-8859-1, not
       /// ASCII, so accented names survive.
       /// </summary>
       private string ASCIIStringFromNullTerminatedBytes(byte[] bytes) {
           int length = 0;
           for (int i = 0; i < bytes.Length; i++) {
               if (bytes[i] != '\0')
                   length += 1;
               else
                   break;
           }

           return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(bytes, 0, length);
       }

       /// <summary>
       /// This builds standings from one chosen lap per car, sorted by race time. A car is included
       /// only if its entry in numGiriAuto is positive. classeVett -1 means all classes, and 5
       /// means classes 0 and 1 together.
       /// </summary>
       public System.Collections.Generic.List<Lap> ClassificaGaraVeloce(int[] numGiriAuto, Lap[] lastLaps, SetUp set, short classeVett) {
           System.Collections.Generic.List<Lap> classifica = new System.Collections.Generic.List<Lap>();
           int i = 0;
           foreach (SetupElement setupElement in set.setupList) {
               if (setupElement.Numero > 0 && numGiriAuto[setupElement.Numero] > 0) {
                   if (setupElement.ClasseVettura == classeVett || classeVett == -1 || classeVett == 5) {
                       if (classeVett == 5 && (setupElement.ClasseVettura != 0 && setupElement.ClasseVettura != 1))
                           continue;
                       Lap lp1 = lastLaps[setupElement.Numero];
                       classifica.Add(lp1);
                   }
               }
               i++;
           }
           if (classifica.Count > 0) {
               Lap.sortRaceTime sorter = new Lap.sortRaceTime();
               classifica.Sort(sorter);
           }
           return classifica;
       }

       /// <summary>
       /// In race mode, each car's last lap in lista is ranked by race time. In qualy mode, each
       /// car's best lap is ranked by fastest time, with status, sectors, race time and lap number
       /// copied over from its last lap.
       /// </summary>
       public System.Collections.Generic.List<Lap> ClassificaGara(System.Collections.Generic.List<Lap> lista, SetUp set, short classeVett, bool qualy) {
           System.Collections.Generic.List<Lap> classifica = new System.Collections.Generic.List<Lap>();

           if (!qualy) {
               int i = 0;
               foreach (SetupElement setupElement in set.setupList) {
                   if (setupElement.Numero > 0 && ListaGiriMacchina(lista, setupElement).Count > 0) {
                       if (setupElement.ClasseVettura == classeVett || classeVett == -1 || classeVett == 5) {
                           if (classeVett == 5 && (setupElement.ClasseVettura != 0 && setupElement.ClasseVettura != 1))
                               continue;
                           Lap lp = lista.FindLast(o => o.LapNumber > 0 && o.CarNumber == setupElement.Numero);
                           classifica.Add(lp);
                       }
                   }
                   i++;
               }
               if (classifica.Count > 0) {
                   Lap.sortRaceTime sorter = new Lap.sortRaceTime();
                   classifica.Sort(sorter);
               }
           } else {
               int i = 0;
               foreach (SetupElement setupElement in set.setupList) {
                   if (setupElement.Numero > 0 && ListaGiriMacchina(lista, setupElement).Count > 0) {
                       if (setupElement.ClasseVettura == classeVett || classeVett == -1) {
                           BestLap bsLT = new BestLap(setupElement.Numero, ListaGiriMacchina(lista, setupElement));

                           Lap lp = lista.FindLast(o => o.LapNumber > 0 && o.CarNumber == setupElement.Numero);
                           // This lap is taken from lista itself and not cloned, so the copies
                           // below overwrite the car's best lap inside the caller's list.
                           Lap lrc = ListaGiriMacchina(lista, setupElement).ElementAt(bsLT.listIndex);
                           lrc.Flag = lp.Flag;
                           lrc.S1 = lp.S1;
                           lrc.S2 = lp.S2;
                           lrc.S3 = lp.S3;
                           lrc.CarRaceTime = lp.CarRaceTime;
                           // BestLapTime here gets the last lap's time. The overload without a
                           // list uses BestLap.BestLaptime instead.
                           lrc.BestLapTime = lp.LapTime;
                           lrc.LapNumber = lp.LapNumber;
                           classifica.Add(lrc);
                       }
                   }
                   i++;
               }
               if (classifica.Count > 0) {
                   Lap.sortFastestTime sorter = new Lap.sortFastestTime();
                   classifica.Sort(sorter);
               }
           }

           return classifica;
       }

       /// <summary>
       /// This is the same ranking over the loaded data. It returns null when an
       /// InvalidOperationException occurs, for example a First or ElementAt with no match, so
       /// callers must expect null as well as an empty list.
       /// </summary>
       public System.Collections.Generic.List<Lap> ClassificaGara(SetUp set, short classeVett, bool qualy) {
           System.Collections.Generic.List<Lap> classifica = new System.Collections.Generic.List<Lap>();
           try {
               if (!qualy) {
                   int i = 0;
                   foreach (SetupElement setupElement in set.setupList) {
                       if (setupElement.Numero > 0 && GiriMacchina[setupElement.Numero].Count > 0) {
                           if (setupElement.ClasseVettura == classeVett || classeVett == -1 || classeVett == 5) {
                               if (classeVett == 5 && (setupElement.ClasseVettura != 0 && setupElement.ClasseVettura != 1))
                                   continue;
                               Lap lp = ListaGiri.FindLast(o => o.LapNumber > 0 && o.CarNumber == setupElement.Numero);
                               classifica.Add(lp);
                           }
                       }
                       i++;
                   }
                   if (classifica.Count > 0) {
                       Lap.sortRaceTime sorter = new Lap.sortRaceTime();
                       classifica.Sort(sorter);
                   }
               } else {
                   int i = 0;
                   foreach (SetupElement setupElement in set.setupList) {
                       if (setupElement.Numero > 0 && GiriMacchina[setupElement.Numero].Count > 0) {
                           if (setupElement.ClasseVettura == classeVett || classeVett == -1 || classeVett == 5) {
                               if (classeVett == 5 && (setupElement.ClasseVettura != 0 && setupElement.ClasseVettura != 1))
                                   continue;
                               BestLap bsLT = new BestLap(setupElement.Numero, GiriMacchina[setupElement.Numero]);

                               Lap lp = ListaGiri.FindLast(o => o.LapNumber > 0 && o.CarNumber == setupElement.Numero);
                               Lap lrc = new Lap();
                               // The best lap is cloned, so overwriting its fields does not change
                               // the stored laps.
                               lrc = (Lap)GiriMacchina[setupElement.Numero].ElementAt(bsLT.listIndex).Clone();

                               lrc.Flag = lp.Flag;
                               lrc.S1 = lp.S1;
                               lrc.S2 = lp.S2;
                               lrc.S3 = lp.S3;
                               lrc.CarRaceTime = lp.CarRaceTime;
                               lrc.BestLapTime = bsLT.BestLaptime;
                               lrc.LapNumber = lp.LapNumber;
                               classifica.Add(lrc);
                           }
                       }
                       i++;
                   }
                   if (classifica.Count > 0) {
                       Lap.sortFastestTime sorter = new Lap.sortFastestTime();
                       classifica.Sort(sorter);
                   }
               }
           } catch (System.InvalidOperationException e) {
               return null;
           }

           return classifica;
       }

       #region PREDICTION

       //FUNZIONI DI PREVISIONE ANDAMENTO GARA

       public static float Truncate(float value) {
           // This truncates toward zero to two decimals. For example, 2.567 becomes 2.56 and
           // -2.567 becomes -2.56; values are never rounded up.
           float temp = (int)(value * 100);
           float result = (float)temp / 100;
           return result;
       }

       /// <summary>
       /// This predicts a car's laps from its last recorded lap up to DurataGara at the average lap
       /// time giroMedio. It returns an empty list when the car has no laps or giroMedio is 0. It
       /// also resizes Commons.CambiGomme for this car to the total of past and predicted pits.
       /// </summary>
       public System.Collections.Generic.List<Lap> GiriFuturi(SetupElement s, int giroMedio) {
           int deltaOut = 0;
           int conta = 0;
           float vecchioFuel = 0f;
           float nuovoSerbatoio = 0f;
           byte flagged = 0;
           int lungStint = 0;

           System.Collections.Generic.List<Lap> giriPrevisti = new System.Collections.Generic.List<Lap>();
           System.Collections.Generic.List<Lap> giriFatti = new System.Collections.Generic.List<Lap>();
           giriFatti.AddRange(GiriMacchina[s.Numero]);

           Lap giroAttuale = giriFatti.FindLast(o => o.LapNumber > 0);
           Lap ultimoPit = giriFatti.FindLast(o => o.LapNumber > 0 && (o.Flag & 1) == 1);
           int numeroPit = TotPits(giriFatti, s.Numero);
           int indexpit = 0;
           if (ultimoPit != null)
               indexpit = ultimoPit.LapNumber;

           // vincente is the last lap in ListaGiri with a car number, in file order, not a
           // computed leader. Each predicted lap is compared with its race time.
           Lap vincente = ListaGiri.FindLast(o => o.LapNumber > 0 && o.CarNumber > 0);

           // Because giroMedio != 0 is already required here, the two fallbacks below that
           // recompute it never change it.
           if (giriFatti.Count > 0 && giroMedio != 0) {
               int ToD = giroAttuale.ToDFL;
               int lastTime = giroAttuale.CarRaceTime;
               int currentTime = giroAttuale.CarRaceTime;
               if (giroMedio == 0)
                   giroMedio = MedieTempoGiro(s.Numero, "Dry");
               if (giroMedio == 0)
                   giroMedio = MedieTempoGiro(s.Numero, "Wet");
               float fuelAttuale = giroAttuale.FuelInNow;
               int nextLapLap = giroAttuale.LapNumber + 1;
               if (Commons.CondizioneGara.Equals("Wet"))
                   lungStint = s.LungStintBagnato;
               else if (Commons.CondizioneGara.Equals("Dry"))
                   lungStint = s.LungStintAsciutto;
               if (Commons.CondizioneGara.Equals("Dry"))
                   vecchioFuel = Truncate(s.CapacitaSerbatoio / s.LungStintAsciutto);
               else if (Commons.CondizioneGara.Equals("Wet"))
                   vecchioFuel = Truncate(s.CapacitaSerbatoio / s.LungStintBagnato);
               // If the last real lap was a pit, the refill amount is computed first. It covers
               // the remaining time plus one lap of margin, or a full tank if a whole stint still
               // fits. Example: 600000 ms left, 100000 ms average, 3 per lap gives 6 * 3 + 3 = 21.
               if ((giroAttuale.Flag & 1) == 1) {
                   // CambiGomme holds one bool per pit for this car; true means tyres are changed.
                   // Past the end of the list a tyre change is assumed. numeroPit - 1 is the entry
                   // of the latest pit.
                   if (Commons.CambiGomme.ElementAt(s.Index).Count >= (numeroPit)) {
                       if (Commons.CambiGomme.ElementAt(s.Index).ElementAt(numeroPit - 1) == true)
                           deltaOut = s.DeltaOut + s.TyreChangeTime + s.RefuelingTime;
                       else
                           deltaOut = s.DeltaOut + s.RefuelingTime;
                   } else
                       deltaOut = s.DeltaOut + s.TyreChangeTime + s.RefuelingTime;
                   flagged = 0;
                   int t_rimasto = Commons.DurataGara - currentTime - deltaOut;
                   if (t_rimasto > 0 && (t_rimasto < lungStint * giroMedio))
                       nuovoSerbatoio = (float)System.Math.Round(((float)t_rimasto / giroMedio * vecchioFuel + vecchioFuel), 2, System.MidpointRounding.AwayFromZero);
                   else
                       nuovoSerbatoio = s.CapacitaSerbatoio;
                   if (Commons.CambiGomme.ElementAt(s.Index).Count >= (numeroPit)) {
                       if (Commons.CambiGomme.ElementAt(s.Index).ElementAt((numeroPit - 1)) == true)
                           deltaOut = s.DeltaOut + s.TyreChangeTime + (int)(((nuovoSerbatoio - fuelAttuale) / (s.CapacitaSerbatoio / (s.RefuelingTime / 1000))) * 1000);
                       else
                           deltaOut = s.DeltaOut + (int)(((nuovoSerbatoio - fuelAttuale) / (s.CapacitaSerbatoio / (s.RefuelingTime / 1000))) * 1000);
                   } else
                       deltaOut = s.DeltaOut + s.TyreChangeTime + s.RefuelingTime;
                   fuelAttuale = nuovoSerbatoio;
               }
               // The next lap is flagged as a pit when fuel after one more lap would fall below
               // one lap's consumption, that is, when the current fuel is under twice the per-lap
               // amount.
               if ((fuelAttuale - vecchioFuel) < vecchioFuel) {
                   flagged = 1;
               }

               while (currentTime < Commons.DurataGara) {
                   Lap futureLap = new Lap();
                   futureLap.CarNumber = s.Numero;
                   futureLap.LapNumber = (short)nextLapLap++;
                   futureLap.Flag = flagged;
                   futureLap.FuelInNow = (float)System.Math.Round((float)(fuelAttuale - vecchioFuel), 2);
                   fuelAttuale = futureLap.FuelInNow;
                   if (flagged == 1) {
                       conta++;
                       
                       // While that reference lap's race time is less than two laps plus the
                       // pit-in loss ahead, the pit lap uses the average plus losses. Otherwise
                       // the lap time is set to the whole remaining gap to it.
                       if (vincente.CarRaceTime - currentTime < (2 * giroMedio + s.DeltaIn))
                           futureLap.LapTime = giroMedio + s.DeltaIn + DegradoGomme(s.Numero) +
                               WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       else
                       futureLap.LapTime = vincente.CarRaceTime - currentTime;

                       futureLap.ToDFL = ToD + futureLap.LapTime;
                       if (futureLap.ToDFL > Commons.MSPERDAY) {
                           futureLap.ToDFL = futureLap.ToDFL - Commons.MSPERDAY;
                       }
                       futureLap.CarRaceTime = lastTime + futureLap.LapTime;
                       lastTime = futureLap.CarRaceTime;

                       // A pit that would finish after DurataGara is dropped. The lap is recorded
                       // as an ordinary lap at the average time, from the race time before it.
                       if (futureLap.CarRaceTime > Commons.DurataGara) {
                           futureLap.Flag = 0;
                           futureLap.LapTime = giroMedio;
                           futureLap.CarRaceTime = currentTime + futureLap.LapTime;
                           lastTime = futureLap.CarRaceTime;
                           currentTime = futureLap.CarRaceTime;
                           ToD = futureLap.ToDFL;

                       } else {
                           currentTime = futureLap.CarRaceTime;
                           ToD = futureLap.ToDFL;
                           deltaOut = 0;
                           if (Commons.CambiGomme.ElementAt(s.Index).Count >= (numeroPit + conta)) {
                               if (Commons.CambiGomme.ElementAt(s.Index).ElementAt((numeroPit + conta - 1)) == true)
                                   deltaOut = Commons.DurataGara - currentTime - s.DeltaOut - s.TyreChangeTime;
                               else
                                   deltaOut = Commons.DurataGara - currentTime - s.DeltaOut;
                           } else
                               deltaOut = Commons.DurataGara - currentTime - s.DeltaOut - s.TyreChangeTime;

                           // Later refills also leave two laps of margin instead of one. Example:
                           // 600000 ms left at 100000 ms and 3 per lap gives 6 * 3 + 6 = 24.
                           if (deltaOut > 0 && (deltaOut < lungStint * giroMedio))
                               nuovoSerbatoio = (float)System.Math.Round(((float)deltaOut / giroMedio * vecchioFuel + 2 * vecchioFuel), 2, System.MidpointRounding.AwayFromZero);
                           else
                               nuovoSerbatoio = s.CapacitaSerbatoio;
                           if (Commons.CambiGomme.ElementAt(s.Index).Count >= (numeroPit + conta)) {
                               if (Commons.CambiGomme.ElementAt(s.Index).ElementAt((numeroPit + conta - 1)) == true)
                                   deltaOut = s.DeltaOut + s.TyreChangeTime + (int)(((nuovoSerbatoio - fuelAttuale) / (s.CapacitaSerbatoio / (s.RefuelingTime / 1000))) * 1000);
                               else
                                   deltaOut = s.DeltaOut + (int)(((nuovoSerbatoio - fuelAttuale) / (s.CapacitaSerbatoio / (s.RefuelingTime / 1000))) * 1000);
                           } else
                               deltaOut = s.DeltaOut + s.TyreChangeTime + (int)(((nuovoSerbatoio - fuelAttuale) / (s.CapacitaSerbatoio / (s.RefuelingTime / 1000))) * 1000);
                           fuelAttuale = nuovoSerbatoio;
                       }
                       flagged = 0;
                   } else {
                       // deltaOut is added only to the first lap after a pit and is cleared right
                       // after, so the pit stop time is charged once.
                       if (vincente.CarRaceTime - currentTime < (2 * giroMedio + deltaOut))
                           futureLap.LapTime = giroMedio + deltaOut + DegradoGomme(s.Numero) +
                               WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       else
                           futureLap.LapTime = vincente.CarRaceTime - currentTime;
                       futureLap.ToDFL = ToD + futureLap.LapTime;
                       if (futureLap.ToDFL > Commons.MSPERDAY) {
                           futureLap.ToDFL = futureLap.ToDFL - Commons.MSPERDAY;
                       }
                       futureLap.CarRaceTime = lastTime + futureLap.LapTime;
                       ToD = futureLap.ToDFL;
                       currentTime = futureLap.CarRaceTime;
                       lastTime = futureLap.CarRaceTime;
                       deltaOut = 0;
                   }

                   if ((fuelAttuale - vecchioFuel) < vecchioFuel) {
                       flagged = 1;
                   }
                   giriPrevisti.Add(futureLap);
               }
               // CambiGomme for this car is cut or padded with true so it has exactly one entry
               // per past and predicted pit.
               if ((conta + numeroPit) < Commons.CambiGomme.ElementAt(s.Index).Count) {
                   Commons.CambiGomme.ElementAt(s.Index).RemoveRange(conta + numeroPit, Commons.CambiGomme.ElementAt(s.Index).Count - (conta + numeroPit));
               } else if ((conta + numeroPit) > Commons.CambiGomme.ElementAt(s.Index).Count) {
                   int mancanti = (conta + numeroPit) - Commons.CambiGomme.ElementAt(s.Index).Count;
                   for (int i = 0; i < mancanti; i++) {
                       Commons.CambiGomme.ElementAt(s.Index).Add(true);
                   }
               }
           }
           return giriPrevisti;
       }

       /// <summary>
       /// This variant recomputes the prediction up to nuovaFineGara from a given lap list. It uses
       /// the global pit timings from Commons instead of the car's own setup values.
       /// </summary>
       public System.Collections.Generic.List<Lap> RicalcolaGiriFuturi(SetupElement s, int nuovaFineGara, System.Collections.Generic.List<Lap> GiriMacchina, int giroMedio) {
           int deltaOut = 0;
           float vecchioFuel = 0f;
           float nuovoSerbatoio = 0f;
           byte flagged = 0;
           int lungStint = 0;

           System.Collections.Generic.List<Lap> giriPrevisti = new System.Collections.Generic.List<Lap>();
           System.Collections.Generic.List<Lap> giriFatti = new System.Collections.Generic.List<Lap>();
           giriFatti.AddRange(GiriMacchina);
           // LastPitIndex returns 0 when no pit exists; with no pit before the third lap nothing
           // is removed.
           int ultimoIndex = LastPitIndex(GiriMacchina);
           if (ultimoIndex >= 2)
               giriFatti.RemoveRange(ultimoIndex - 2, giriFatti.Count - ultimoIndex + 1);

           Lap giroAttuale = GiriMacchina.FindLast(o => o.LapNumber > 0);
           Lap vincente = ListaGiri.FindLast(o => o.LapNumber > 0 && o.CarNumber > 0);
           int currentTime = giroAttuale.CarRaceTime;

           if (giroMedio == 0)
               giroMedio = MedieTempoGiro(s.Numero, "Dry");
           if (giroMedio == 0)
               giroMedio = MedieTempoGiro(s.Numero, "Wet");

           if (giroMedio != 0) {
               float fuelAttuale = giroAttuale.FuelInNow;
               int nextLapLap = giroAttuale.LapNumber + 1;
               if (Commons.CondizioneGara.Equals("Wet"))
                   lungStint = s.LungStintBagnato;
               else if (Commons.CondizioneGara.Equals("Dry"))
                   lungStint = s.LungStintAsciutto;
               if (Commons.CondizioneGara.Equals("Dry"))
                   vecchioFuel = Truncate(s.CapacitaSerbatoio / s.LungStintAsciutto);
               else if (Commons.CondizioneGara.Equals("Wet"))
                   vecchioFuel = Truncate(s.CapacitaSerbatoio / s.LungStintBagnato);
               if ((giroAttuale.Flag & 1) == 1) {
                   int pitlaneTime = Commons.PitlaneDelta;
                   int changetyres = Commons.TyreChangeTime;
                   int gmrifornimento = Commons.RefuelingTime;
                   flagged = 0;
                   int t_rimasto = nuovaFineGara - currentTime - Commons.PitlaneDelta - Commons.TyreChangeTime;
                   if (t_rimasto > 0 && (t_rimasto < lungStint * giroMedio))
                       nuovoSerbatoio = (float)System.Math.Round(((float)t_rimasto / giroMedio * vecchioFuel + vecchioFuel), 2, System.MidpointRounding.AwayFromZero);
                   else
                       nuovoSerbatoio = s.CapacitaSerbatoio;
                   int pitl = Commons.PitlaneDelta;
                   int tyre = Commons.TyreChangeTime;
                   int tims = (int)(((nuovoSerbatoio - fuelAttuale) / Commons.FuelRigPerf) * 1000);
                   // The stop's time is charged to the next lap, as in the other variant.
                   deltaOut = pitl + tyre + tims;

                   fuelAttuale = nuovoSerbatoio;
               }

               if ((fuelAttuale - vecchioFuel) < vecchioFuel) {
                   flagged = 1;
               }

               while (currentTime < nuovaFineGara) {
                   Lap futureLap = new Lap();
                   futureLap.CarNumber = s.Numero;
                   futureLap.LapNumber = (short)nextLapLap++;
                   futureLap.Flag = flagged;
                   futureLap.FuelInNow = (float)System.Math.Round((float)(fuelAttuale - vecchioFuel), 2);
                   fuelAttuale = futureLap.FuelInNow;
                   if (flagged == 1) {
                       if (vincente.CarRaceTime - currentTime < (giroMedio + deltaOut + Commons.TimeLostComingIn + DegradoGomme(s.Numero) + WeightEffect(s.Numero) + Traffico(s.ClasseVettura))) {
                           futureLap.LapTime = giroMedio + deltaOut + Commons.TimeLostComingIn + DegradoGomme(s.Numero) +
                               WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       } else
                           futureLap.LapTime = vincente.CarRaceTime - currentTime;
                       futureLap.CarRaceTime = currentTime + futureLap.LapTime;
                       currentTime = futureLap.CarRaceTime;
                       int remainingT = nuovaFineGara - currentTime - Commons.PitlaneDelta - Commons.TyreChangeTime;
                       if (remainingT > 0 && (remainingT < lungStint * giroMedio))
                           nuovoSerbatoio = (float)System.Math.Round(((float)remainingT / giroMedio * vecchioFuel + 2 * vecchioFuel), 2, System.MidpointRounding.AwayFromZero);
                       else
                           nuovoSerbatoio = s.CapacitaSerbatoio;
                       int pitlaneTime = Commons.PitlaneDelta;
                       int changetyres = Commons.TyreChangeTime;
                       int tims = (int)(((nuovoSerbatoio - fuelAttuale) / Commons.FuelRigPerf) * 1000);
                       deltaOut = pitlaneTime + changetyres + tims;

                       fuelAttuale = nuovoSerbatoio;
                       flagged = 0;
                   } else {
                       if (vincente.CarRaceTime - currentTime < giroMedio + deltaOut)
                           futureLap.LapTime = giroMedio + deltaOut + Commons.TimeLostComingIn + DegradoGomme(s.Numero) + WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       else
                           futureLap.LapTime = vincente.CarRaceTime - currentTime;
                       futureLap.CarRaceTime = currentTime + futureLap.LapTime;
                       currentTime = futureLap.CarRaceTime;
                       deltaOut = 0;
                   }

                   if ((fuelAttuale - vecchioFuel) < vecchioFuel) {
                       flagged = 1;
                   }
                   giriPrevisti.Add(futureLap);
               }
           }
           return giriPrevisti;
       }

       /// <summary>
       /// Like GiriFuturi but ending at nuovaFineGara, with global pit timings and refuel time
       /// derived from FuelRigPerf. It does not change CambiGomme.
       /// </summary>
       public System.Collections.Generic.List<Lap> RicalcolaGiriFuturi(SetupElement s, int nuovaFineGara, int giroMedio) {
           int deltaOut = 0;
           float vecchioFuel = 0f;
           float nuovoSerbatoio = 0f;
           byte flagged = 0;
           int lungStint = 0;

           System.Collections.Generic.List<Lap> giriPrevisti = new System.Collections.Generic.List<Lap>();
           System.Collections.Generic.List<Lap> giriFatti = new System.Collections.Generic.List<Lap>();
           giriFatti.AddRange(GiriMacchina[s.Numero]);

           Lap giroAttuale = giriFatti.FindLast(o => o.LapNumber > 0);
           Lap vincente = ListaGiri.FindLast(o => o.LapNumber > 0 && o.CarNumber > 0);
           int ToD = giroAttuale.ToDFL;
           int currentTime = giroAttuale.CarRaceTime;

           if (giroMedio == 0)
               giroMedio = MedieTempoGiro(s.Numero, "Dry");
           if (giroMedio == 0)
               giroMedio = MedieTempoGiro(s.Numero, "Wet");

           if (giroMedio != 0) {
               float fuelAttuale = giroAttuale.FuelInNow;
               int nextLapLap = giroAttuale.LapNumber + 1;
               if (Commons.CondizioneGara.Equals("Wet"))
                   lungStint = s.LungStintBagnato;
               else if (Commons.CondizioneGara.Equals("Dry"))
                   lungStint = s.LungStintAsciutto;
               if (Commons.CondizioneGara.Equals("Dry"))
                   vecchioFuel = Truncate(s.CapacitaSerbatoio / s.LungStintAsciutto);
               else if (Commons.CondizioneGara.Equals("Wet"))
                   vecchioFuel = Truncate(s.CapacitaSerbatoio / s.LungStintBagnato);
               if ((giroAttuale.Flag & 1) == 1) {
                   deltaOut = Commons.PitlaneDelta + Commons.TyreChangeTime + Commons.RefuelingTime;
                   flagged = 0;
                   int t_rimasto = nuovaFineGara - currentTime - Commons.PitlaneDelta - Commons.TyreChangeTime;
                   if (t_rimasto > 0 && (t_rimasto < lungStint * giroMedio))
                       nuovoSerbatoio = (float)System.Math.Round(((float)t_rimasto / giroMedio * vecchioFuel + vecchioFuel), 2, System.MidpointRounding.AwayFromZero);
                   else
                       nuovoSerbatoio = s.CapacitaSerbatoio;
                   // Refuel time here is fuel added divided by FuelRigPerf, in seconds, times
                   // 1000. Example: 30 added at 2 per second gives 15000 ms.
                   deltaOut = Commons.PitlaneDelta + Commons.TyreChangeTime + (int)(((nuovoSerbatoio - fuelAttuale) / Commons.FuelRigPerf) * 1000);
                   fuelAttuale = nuovoSerbatoio;
               }

               if ((fuelAttuale - vecchioFuel) < vecchioFuel) {
                   flagged = 1;
               }

               while (currentTime < nuovaFineGara) {
                   Lap futureLap = new Lap();
                   futureLap.CarNumber = s.Numero;
                   futureLap.LapNumber = (short)nextLapLap++;
                   futureLap.Flag = flagged;

                   futureLap.FuelInNow = (float)System.Math.Round((float)(fuelAttuale - vecchioFuel), 2);
                   fuelAttuale = futureLap.FuelInNow;
                   if (flagged == 1) {
                       int timeToLeaderFinish = vincente.CarRaceTime - currentTime;
                       int th = giroMedio + deltaOut + Commons.TimeLostComingIn + DegradoGomme(s.Numero) +
                               WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       if (timeToLeaderFinish < th) {
                           futureLap.LapTime = giroMedio + deltaOut + Commons.TimeLostComingIn + DegradoGomme(s.Numero) +
                               WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       } else
                           futureLap.LapTime = vincente.CarRaceTime - currentTime;
                       futureLap.CarRaceTime = currentTime + futureLap.LapTime;
                       currentTime = futureLap.CarRaceTime;
                       int remainingT = nuovaFineGara - currentTime - Commons.PitlaneDelta - Commons.TyreChangeTime;
                       if (remainingT > 0 && (remainingT < lungStint * giroMedio))
                           nuovoSerbatoio = (float)System.Math.Round(((float)remainingT / giroMedio * vecchioFuel + 2 * vecchioFuel), 2, System.MidpointRounding.AwayFromZero);
                       else
                           nuovoSerbatoio = s.CapacitaSerbatoio;
                       deltaOut = Commons.PitlaneDelta + Commons.TyreChangeTime + (int)(((nuovoSerbatoio - fuelAttuale) / Commons.FuelRigPerf) * 1000);

                       fuelAttuale = nuovoSerbatoio;
                       flagged = 0;
                   } else {
                       int timeToLeaderFinish = vincente.CarRaceTime - currentTime;
                       int th = giroMedio + deltaOut + DegradoGomme(s.Numero) +
                               WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       if (timeToLeaderFinish < th) {
                           futureLap.LapTime = giroMedio + deltaOut + DegradoGomme(s.Numero) + WeightEffect(s.Numero) + Traffico(s.ClasseVettura);
                       } else
                           futureLap.LapTime = vincente.CarRaceTime - currentTime;
                       futureLap.CarRaceTime = currentTime + futureLap.LapTime;
                       currentTime = futureLap.CarRaceTime;
                       deltaOut = 0;
                   }

                   if ((fuelAttuale - vecchioFuel) < vecchioFuel) {
                       flagged = 1;
                   }
                   giriPrevisti.Add(futureLap);
               }
           }
           return giriPrevisti;
       }

       //PARAMETRI DA STIMARE
       private int DegradoGomme(short CarNum) {
           int deg = 0;

           return deg;
       }
       private int WeightEffect(short CarNum) {
           int carico = 0;

           return carico;
       }

       private int Traffico(byte classe) {
           int fattoreTraffico = 0;
           return fattoreTraffico;
       }

       #endregion

       #region SCANNER
       /// <summary>
       /// This sorts both cars' stored lists in place by race time; sortRaceTime puts the newest
       /// lap first and Reverse turns that back, so the lists end oldest first, as loaded. It
       /// returns (gap in ms, lap difference, time of day, flag) per lap, with signs flipped so
       /// that a car behind shows negative values.
       /// </summary>
       public System.Collections.Generic.List<System.Tuple<int, int, int, byte>> CalcolaDistacco(short carNum, short leader) {
           int i = 0;
           System.Collections.Generic.List<System.Tuple<int, int, int, byte>> dist_tb = new System.Collections.Generic.List<System.Tuple<int, int, int, byte>>();
           System.Collections.Generic.List<Lap> temp = GiriMacchina[carNum];
           Lap.sortRaceTime sorter = new Lap.sortRaceTime();
           temp.Sort(sorter);
           temp.Reverse();

           System.Collections.Generic.List<Lap> leaders = GiriMacchina[leader];
           leaders.Sort(sorter);
           leaders.Reverse();

           foreach (Lap lt in temp) {
               if (i < leaders.Count) {
                   int deltaLaps = 0;
                   int delta = lt.CarRaceTime - leaders.ElementAt(i).CarRaceTime;
                   if (delta >= 0) {
                       deltaLaps = 0;
                       Lap leaderLap = leaders.FindLast(o => o.CarRaceTime <= lt.CarRaceTime);
                       int plIndex = leaders.IndexOf(leaderLap);
                       int plTime = leaderLap.LapTime;
                       // The lap difference grows while the gap exceeds the leader's lap times
                       // added up going back. Example: a 250000 ms gap with 100000 ms laps gives
                       // 2.
                       while ((delta - plTime) > 0 && deltaLaps <= plIndex) {
                           plTime += leaders.ElementAt(plIndex - deltaLaps).LapTime;
                           deltaLaps++;
                       }
                       delta = lt.CarRaceTime - leaderLap.CarRaceTime;
                   } else {
                       deltaLaps = 0;
                       int count = 0;
                       Lap leaderLap = leaders.Find(o => o.CarRaceTime >= lt.CarRaceTime);
                       int plIndex = leaders.IndexOf(leaderLap);
                       int plTime = leaderLap.LapTime;
                       while ((delta + plTime) < 0) {
                           plTime += leaders.ElementAt(plIndex + count).LapTime;
                           count++;
                           deltaLaps = -count;
                       }
                   }
                   System.Tuple<int, int, int, byte> pilota = new System.Tuple<int, int, int, byte>(-delta, -deltaLaps, lt.ToDFL, lt.Flag);
                   dist_tb.Add(pilota);
                   i++;
               }
           }
           return dist_tb;
       }

       /// <summary>
       /// The leader is tracked as the highest lap number seen so far in file order. Each of this
       /// car's laps is compared with it. A negative gap or lap difference is clamped to 0.
       /// </summary>
       public System.Collections.Generic.List<System.Tuple<int, int, int, byte>> CalcolaDistaccoDalLeader(short carNum, short classe, SetUp set) {
           int i = 0;
           System.Collections.Generic.List<System.Tuple<int, int, int, byte>> dist_tb = new System.Collections.Generic.List<System.Tuple<int, int, int, byte>>();
           int maxLap = 0;
           int maxToD = 0;

           for (i = 0; i < ListaGiri.Count(); i++) {
               SetupElement s = set.FindByNumberList(ListaGiri[i].CarNumber);
               if (s != null) {
                   // Class 5 means classes 0 and 1 together. Other classes match exactly, and -1
                   // matches all.
                   if (classe != 5 || (s.ClasseVettura == 0 || s.ClasseVettura == 1)) {
                       if (ListaGiri[i].LapNumber > maxLap) {
                           if (s.ClasseVettura == classe || classe == -1) {
                               maxLap = ListaGiri[i].LapNumber;
                               maxToD = ListaGiri[i].ToDFL;
                           }
                       }

                       if (ListaGiri[i].CarNumber == carNum) {
                           int delta = ListaGiri[i].ToDFL - maxToD;
                           int deltaLaps = maxLap - ListaGiri[i].LapNumber;
                           int deltaT = ListaGiri[i].ToDFL;
                           if (delta < 0)
                               delta = 0;
                           if (deltaLaps < 0)
                               deltaLaps = 0;
                           System.Tuple<int, int, int, byte> pilota = new System.Tuple<int, int, int, byte>(-delta, -deltaLaps, deltaT, ListaGiri[i].Flag);
                           dist_tb.Add(pilota);
                       }
                   }
               }
           }
           return dist_tb;
       }
       #endregion

       #region DRIVERS LIST
       /// <summary>
       /// Drivers are grouped by name, and each name is paired with the car of its first lap. A
       /// driver who appears in two cars is listed under the first one only.
       /// </summary>
       public System.Collections.Generic.List<System.Tuple<short, string>> ListaPiloti(short num) {
           System.Collections.Generic.List<System.Tuple<short, string>> vals = new System.Collections.Generic.List<System.Tuple<short, string>>();
           var query4 = ListaGiri.GroupBy(x => x.DriverName, x => x.CarNumber);
           foreach (var grp in query4) {
               string name = grp.Key;
               short numero = grp.ElementAt(0);
               System.Tuple<short, string> pilot = new System.Tuple<short, string>(numero, name);
               if (numero == num)
                   vals.Add(pilot);
           }
           vals.Sort();
           return vals;
       }

       public System.Collections.Generic.List<System.Tuple<short, string>> ListaPiloti(int classe, SetUp set) {
           int indexTemp = -1;
           System.Collections.Generic.List<System.Tuple<short, string>> vals = new System.Collections.Generic.List<System.Tuple<short, string>>();
           var query4 = ListaGiri.GroupBy(x => x.DriverName, x => x.CarNumber);
           foreach (var grp in query4) {
               string name = grp.Key;
               short numero = grp.ElementAt(0);
               System.Tuple<short, string> pilot = new System.Tuple<short, string>(numero, name);

               System.Console.WriteLine(name + "-" + numero);
               indexTemp = set.FindIndexByNumber(numero);
               if (indexTemp >= 0) {
                   if (set.setupList.ElementAt(indexTemp).ClasseVettura == classe ||
                       classe == -1 || classe == 5) {
                       if (!(classe == 5 && (set.setupList.ElementAt(indexTemp).ClasseVettura != 0 &&
                           set.setupList.ElementAt(indexTemp).ClasseVettura != 1)))
                           vals.Add(pilot);
                   }
               }
           }
           vals.Sort();
           return vals;
       }

       public System.Collections.Generic.List<System.Tuple<short, string>> ListaPiloti() {
           System.Collections.Generic.List<System.Tuple<short, string>> vals = new System.Collections.Generic.List<System.Tuple<short, string>>();
           var query4 = ListaGiri.GroupBy(x => x.DriverName, x => x.CarNumber);
           foreach (var grp in query4) {
               string name = grp.Key;
               short numero = grp.ElementAt(0);
               System.Tuple<short, string> pilot = new System.Tuple<short, string>(numero, name);
               vals.Add(pilot);
           }
           vals.Sort();
           return vals;
       }

       public System.Collections.Generic.List<System.Tuple<short, string>> ListaPiloti(System.Collections.Generic.List<Lap> list) {
           System.Collections.Generic.List<System.Tuple<short, string>> vals = new System.Collections.Generic.List<System.Tuple<short, string>>();
           var query4 = list.GroupBy(x => x.DriverName, x => x.CarNumber);
           foreach (var grp in query4) {
               string name = grp.Key;
               short numero = grp.ElementAt(0);
               System.Tuple<short, string> pilot = new System.Tuple<short, string>(numero, name);
               vals.Add(pilot);
           }
           vals.Sort();
           return vals;
       }

       /// <summary>
       /// The index is the position in the sorted pair list, not in ListaGiri. It is -1 when the
       /// name is not found.
       /// </summary>
       public int FindDriverindex(string drivName) {
           int index = -1;
           int i = 0;
           System.Collections.Generic.List<System.Tuple<short, string>> carsD = ListaPiloti();
           foreach (System.Tuple<short, string> n in carsD) {
               if (n.Item2.Equals(drivName)) {
                   index = i;
                   return index;
               }
               i++;
           }
           return index;
       }

       public int FindDriverindex(System.Collections.Generic.List<Lap> lt, string drivName) {
           int index = -1;
           int i = 0;
           System.Collections.Generic.List<System.Tuple<short, string>> carsD = ListaPiloti(lt);
           foreach (System.Tuple<short, string> n in carsD) {
               if (n.Item2.Equals(drivName)) {
                   index = i;
                   return index;
               }
               i++;
           }
           return index;
       }
       #endregion
       #region STATS
       /// <summary>
       /// This counts the cars that finished a lap in the window between this car's two previous
       /// laps but not in the window of its latest lap. lapIndex must be at least 2, or the result
       /// is 0.
       /// </summary>
       public int NumeroSorpassi(short carNum, int lapIndex) {
           int numeroSorpassi = 0;
           if (lapIndex >= 2) {
               int iCarT1 = GiriMacchina[carNum].ElementAt(lapIndex).CarRaceTime;
               int iCarT2 = GiriMacchina[carNum].ElementAt(lapIndex - 1).CarRaceTime;
               int iCarT3 = GiriMacchina[carNum].ElementAt(lapIndex - 2).CarRaceTime;
               System.Collections.Generic.List<Lap> Lista1 =
                   ListaGiri.Where(n => ((n.CarRaceTime < iCarT2) && (n.CarRaceTime > iCarT3))).ToList<Lap>();
               System.Collections.Generic.List<Lap> Lista2 =
                   ListaGiri.Where(n => ((n.CarRaceTime < iCarT1) && (n.CarRaceTime > iCarT2))).ToList<Lap>();

               System.Collections.Generic.List<short> uniqueIds1 = new System.Collections.Generic.List<short>();
               System.Collections.Generic.List<short> uniqueIds2 = new System.Collections.Generic.List<short>();
               foreach (Lap l in Lista1)
                   uniqueIds2.Add(l.CarNumber);
               foreach (Lap l in Lista2)
                   uniqueIds1.Add(l.CarNumber);
               // Except removes duplicates, so each car counts once however many laps it finished
               // in the window.
               System.Collections.Generic.List<short> r1 = uniqueIds2.Except(uniqueIds1).ToList<short>();
               System.Collections.Generic.List<short> r2 = uniqueIds1.Except(uniqueIds2).ToList<short>();
               numeroSorpassi = r1.Count;
           }
           return numeroSorpassi;
       }

       public int NumeroSorpassiPilota(System.Collections.Generic.List<Lap> lt, int lapIndex) {
           int numeroSorpassi = 0;
           if (lapIndex >= 2) {
               int iCarT1 = lt.ElementAt(lapIndex).CarRaceTime;
               int iCarT2 = lt.ElementAt(lapIndex - 1).CarRaceTime;
               int iCarT3 = lt.ElementAt(lapIndex - 2).CarRaceTime;
               System.Collections.Generic.List<Lap> Lista1 =
                   ListaGiri.Where(n => ((n.CarRaceTime < iCarT2) && (n.CarRaceTime > iCarT3))).ToList<Lap>();
               System.Collections.Generic.List<Lap> Lista2 =
                   ListaGiri.Where(n => ((n.CarRaceTime < iCarT1) && (n.CarRaceTime > iCarT2))).ToList<Lap>();

               System.Collections.Generic.List<short> uniqueIds1 = new System.Collections.Generic.List<short>();
               System.Collections.Generic.List<short> uniqueIds2 = new System.Collections.Generic.List<short>();
               foreach (Lap l in Lista1)
                   uniqueIds2.Add(l.CarNumber);
               foreach (Lap l in Lista2)
                   uniqueIds1.Add(l.CarNumber);
               System.Collections.Generic.List<short> r1 = uniqueIds2.Except(uniqueIds1).ToList<short>();
               System.Collections.Generic.List<short> r2 = uniqueIds1.Except(uniqueIds2).ToList<short>();
               numeroSorpassi = r1.Count;
           }
           return numeroSorpassi;
       }
       #endregion
   }
}
