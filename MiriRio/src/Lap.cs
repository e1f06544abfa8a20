/*
 * Holds one lap's timing for a car (sector splits, lap time, race time, fuel and pit state) plus
 * comparers that order Lap lists in different ways. The constructor zeroes the fields and fills
 * Sectors with one zero per Commons.NumSectors, so every sector index can be assigned straight
 * away. CompareTo orders by LapNumber, while the nested comparers order by race position, fastest
 * lap, a chosen sector or VFL.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;



namespace MiriRio {
    [Serializable()]
    public class Lap : IComparable<Lap>, ICloneable {

        #region "Properties"

        public int S1 {
            get;
            set;
        }
        public int S2 {
            get;
            set;
        }
        public int S3 {
            get;
            set;
        }
        public int S4 {
            get;
            set;
        }
        public int S5 {
            get;
            set;
        }
        public int S6 {
            get;
            set;
        }
        public int S7 {
            get;
            set;
        }
        public int S8 {
            get;
            set;
        }
        public int S9 {
            get;
            set;
        }
        public int S10 {
            get;
            set;
        }
        #endregion

        // nuove variabili x exp compatibility
        public short CarNumber;
        public short LapNumber;
        public string DriverName;
        // modificate nel parser

        public int LapTime {
            get;
            set;
        }
        public float VFL {
            get;
            set;
        }
        /// <summary>
        /// Created with capacity only; the constructor adds the zeros that make indices 0 to
        /// NumSectors-1 valid.
        /// </summary>
        public List<int> Sectors = new List<int> (Commons.NumSectors);

        public int ToDFL;
        public int CarRaceTime;

        // usato solo per predictor strategy
        public byte Flag;
        public byte S1Status;
        public byte S2Status;
        public byte S3Status;
        public int S1Hour;
        public int S2Hour;
        public int S3Hour;
        /// <summary>
        /// Used by sortRaceTimeSectors to rank cars that are on the same lap.
        /// </summary>
        public short doneSectors;
        public int BestLapTime;
        public float FuelInNow;
        public int numPits;
        public bool Previsto;   // indica se il giro era gia previsto o manca (da simulazione di rientro in pits)
        public int posizione;
        public bool giroDiOut;
        public short lapInStint;

        public int lapsOnTyres; // laps on current tyre before lap increment. Used in simulations to retrieve user-entered wear rate

        public bool TyreChange; // forse non usato

        /// <summary>
        /// Previsto starts true and DriverName empty; S9 and S10 are not set here and keep their
        /// default of 0.
        /// </summary>
        public Lap() {



            int a = 0;

            CarNumber = 0;
            LapNumber = 0;
            DriverName = "";
            S1 = 0;
            S6 = 0;
            S2 = 0;
            S7 = 0;
            S3 = 0;
            S4 = 0;
            S5 = 0;
            S8 = 0;

            // Without this fill, Sectors[i] assignments and sortFastestSector lookups would throw
            // because the list starts empty.
            for (a = 0; a < Commons.NumSectors; a++)
                Sectors.Add(0);


            LapTime = 0;
            BestLapTime = 0;
            VFL = 0;
            ToDFL = 0;
            CarRaceTime = 0;

            Flag = 0;
            S1Status = 0;
            S2Status = 0;
            S3Status = 0;
            S1Hour = 0;
            S2Hour = 0;
            S3Hour = 0;
            numPits = 0;
            Previsto = true;
            posizione = 0;
            giroDiOut = false;

            lapInStint = 0;

            lapsOnTyres = 0;

        }



        /// <summary>
        /// MemberwiseClone copies value fields, but the Sectors list is shared, so changing a
        /// sector on the clone also changes the original.
        /// </summary>
        public Object Clone() {
            return (this.MemberwiseClone());
        }



        /// <summary>
        /// Ascending LapNumber, so List.Sort() with no comparer puts the earliest laps first.
        /// </summary>
        public int CompareTo(Lap b) {
            return (this.LapNumber.CompareTo(b.LapNumber));
        }

        /// <summary>
        /// Bits of Flag that mark a pit: PIT on the in-lap, WAITING while the car waits in the pit.
        /// </summary>
        public static class LapFlag {
            public const byte PIT = 0x01;
            public const byte WAITING = 0x10;
        }



        /// <summary>
        /// Puts higher LapNumber first; on the same lap, more doneSectors first; if those also
        /// match, a goes first only when its CarRaceTime is lower. Example: laps 7 and 6 give -1
        /// for the lap-7 car whatever the race times. It never returns 0.
        /// </summary>
        public class sortRaceTimeSectors : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {
                if (a.CarRaceTime < b.CarRaceTime) {
                    if (a.LapNumber > b.LapNumber)
                        return -1;

                    if (a.LapNumber == b.LapNumber) {
                        if (a.doneSectors >= b.doneSectors)
                            return -1;
                        else
                            return 1;
                    }

                    return 1;
                }
                else {
                    if (a.LapNumber > b.LapNumber)
                        return -1;

                    if (a.LapNumber == b.LapNumber) {
                        if (a.doneSectors > b.doneSectors)
                            return -1;
                        else
                            return 1;
                    }

                    return 1;
                }
            }
        }



        /// <summary>
        /// Orders by lap first and race time second: higher LapNumber sorts earlier, and on equal
        /// laps the lower CarRaceTime sorts earlier. Equal race times return 0 whatever the laps.
        /// Example: a on lap 5 at 100 and b on lap 4 at 90 gives -1, so a leads.
        /// </summary>
        public class sortRaceTime : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {

                // sort by car race time due to exception o wrong start order
                 if ((a.CarRaceTime < b.CarRaceTime && a.LapNumber >= b.LapNumber))
                    return -1;
                if (((a.CarRaceTime < b.CarRaceTime) && (a.LapNumber < b.LapNumber)))
                    return 1;

                if (((a.CarRaceTime > b.CarRaceTime) && (a.LapNumber > b.LapNumber)))
                    return -1;
                if ((a.CarRaceTime > b.CarRaceTime && a.LapNumber <= b.LapNumber))
                    return 1;

                return 0;

            }
        }



        /// <summary>
        /// Ascending LapTime; equal times return 1 rather than 0.
        /// </summary>
        public class sortFastestTime : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {
                if (a.LapTime < b.LapTime)
                    return -1;

                if (a.LapTime >= b.LapTime)
                    return 1;

     
                return 0;
            }
        }



        /// <summary>
        /// Ascending by the sector at index sect, with zero times pushed after every nonzero one;
        /// two zeros or two equal times return 1.
        /// </summary>
        public class sortFastestSector : IComparer<Lap> {
            public int sect;

            /// <summary>
            /// n is used directly as a Sectors index, so it must be between 0 and NumSectors-1.
            /// </summary>
            public sortFastestSector(int n) {
                sect = n;
            }

            public int Compare(Lap a, Lap b) {

                if (a.Sectors[sect] == 0 && b.Sectors[sect] == 0)
                    return 1;
                if (b.Sectors[sect] == 0 && a.Sectors[sect] != 0)
                    return -1;

                if (b.Sectors[sect] != 0 && a.Sectors[sect] == 0)
                    return 1;

                // sect[0] parte da 1
                if (a.Sectors[sect] < b.Sectors[sect])
                    return -1;

                if (a.Sectors[sect] >= b.Sectors[sect])
                    return 1;


                return 0;
            }

        }


        /// <summary>
        /// Ascending S1 with equal values returning 1; sortFastestS2 to sortFastestS5 follow the
        /// same pattern on their own property.
        /// </summary>
        public class sortFastestS1 : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {

                if (a.S1 < b.S1)
                    return -1;

                if (a.S1 >= b.S1)
                    return 1;


                return 0;
            }

        }

        public class sortFastestS2 : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {
                if (a.S2 < b.S2)
                    return -1;

                if (a.S2 >= b.S2)
                    return 1;


                return 0;
            }
        }



        public class sortFastestS3 : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {
                if (a.S3 < b.S3)
                    return -1;

                if (a.S3 >= b.S3)
                    return 1;

                return 0;
            }
        }




        public class sortFastestS4 : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {
                if (a.S4 < b.S4)
                    return -1;

                if (a.S4 >= b.S4)
                    return 1;

                return 0;
            }

        }


        public class sortFastestS5 : IComparer<Lap> {
            public int Compare(Lap a, Lap b) {
                if (a.S5 < b.S5)
                    return -1;

                if (a.S5 >= b.S5)
                    return 1;

                return 0;
            }

        }



        /// <summary>
        /// Descending VFL: the larger value sorts first and equal values return 1.
        /// </summary>
        public class sortFastestVFL : IComparer<Lap> {

            public int Compare(Lap a, Lap b) {
                if (a.VFL <= b.VFL)
                    return 1;

                if (a.VFL > b.VFL)
                    return -1;

                
                return 0;

            }
        }


    }
}
