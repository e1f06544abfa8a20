/*
 * Keeps one car's records from a list of laps: fastest valid lap, highest speed trap (VFL) and
 * fastest time in each sector, each with the lap number and driver that set it. The constructor
 * fills the instance fields by calling FindBestLaptime, FindBestVFL and, per sector,
 * FindBestSectors, then adds up the best sectors into idealLap. The overloads that take a
 * condition string, and FindBestLap, FindBestLapInStint and FindTopSpeed, return a result for the
 * given list. Of those, FindBestLap and FindBestLapInStint also overwrite listIndex. The
 * "Dry"/"Wet" filters split laps on bit 0x04 of Lap.Flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiriRio
{
    public class BestLap
    {
        public short CarNumber;
        public short LapNumber;
        /// <summary>
        /// Starts at the Commons.MSPERDAY sentinel so the first valid lap is always lower; it stays
        /// at the sentinel if no lap qualifies.
        /// </summary>
        public int BestLaptime = Commons.MSPERDAY;
        public int BestLaptimeLap;
        public int BestVFLLap;
        public string DriverNameLap;
        public string DriverNameVFL;
        public float BestVFL;
        /// <summary>
        /// Only capacity is reserved here; the constructor adds one entry per sector before
        /// FindBestSectors indexes into these lists.
        /// </summary>
        public List<int> BestSectors = new List<int>(Commons.NumSectors);
        public List<int> BestSectorsLap = new List<int>(Commons.NumSectors);
        public List<string> BestSectorsDriver = new List<string>(Commons.NumSectors);
        

        public int ToDFL;
        public int idealLap;
        /// <summary>
        /// Position of the chosen lap in the list last searched, counting null entries as well;
        /// each of the lap searches below overwrites it.
        /// </summary>
        public int listIndex;


        public BestLap(){}
        /// <summary>
        /// Works from the instance state, so the order matters: BestLaptime and BestVFL are
        /// compared against their initial sentinels, and each sector slot must exist before
        /// FindBestSectors writes to it.
        /// </summary>
        public BestLap(short CarN, List<Lap> lista) 
        {
            CarNumber = CarN;
            
            FindBestLaptime(lista);
            FindBestVFL(lista);
            // Sectors are 1-based here; each pass adds slot i-1 with the sentinel, then searches
            // that sector.
            for (int i = 1; i <= Commons.NumSectors;i++)
            {
                BestSectors.Add(Commons.MSPERDAY);
                BestSectorsLap.Add(0);
                BestSectorsDriver.Add("");
                FindBestSectors(i, lista);
            }
            // Only the first three sectors are summed, and only when at least three exist; a
            // sector with no valid time adds the sentinel.
            for (int i = 0; i < 3; i++)
                if (BestSectors.Count > 2)
                {
                    idealLap = idealLap + BestSectors[i];
                }
        }
        /// <summary>
        /// Keeps the earliest of equal times, because the test is strictly lower; it keeps a
        /// running minimum in BestLaptime, so repeated calls only ever lower it.
        /// </summary>
        public void FindBestLaptime(List<Lap> lista)
        {
            int index = 0;
            foreach (Lap l in lista)
            {
                // Skips null entries, zero or negative times, and laps with bit 0 of Flag set.
                if (l != null && (l.LapTime < BestLaptime && l.LapTime > 0 && (l.Flag & 1) != 1))
                {
                    BestLaptime = l.LapTime;
                    BestLaptimeLap = l.LapNumber;
                    DriverNameLap = l.DriverName;
                    listIndex = index;
                }
                index++;
            }
        }
        /// <summary>
        /// Returns a time without touching the instance fields. "Dry" takes laps without flag bit
        /// 0x04, "Wet" only laps with it, and any other string takes every lap. Unlike the
        /// one-argument overload, bit 0 is not checked.
        /// </summary>
        public int FindBestLaptime(List<Lap> lista, String condition)
        {
            int index = 0;
            // This starting value is what comes back when no lap passes the filter.
            int result = Commons.MSPERDAY - 1; 
            if (condition.Equals("Dry"))
            {
                foreach (Lap l in lista)
                {
                    if (l != null && (l.LapTime < result && l.LapTime > 0 && ((l.Flag & 0x04) != 0x04)))
                    {
                        result = l.LapTime;
                    }
                    index++;
                }
            }
            else if (condition.Equals("Wet"))
            {
                foreach (Lap l in lista)
                {
                    if (l != null && (l.LapTime < result && l.LapTime > 0 && ((l.Flag & 0x04) == 0x04)))
                    {
                        result = l.LapTime;
                    }
                    index++;
                }
            }
            else 
            {
                foreach (Lap l in lista)
                {
                    if (l != null && (l.LapTime < result && l.LapTime > 0))
                    {
                        result = l.LapTime;
                    }
                    index++;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the lap number of the fastest positive lap, or 0 when there is none, and records
        /// its list position in listIndex; no flag bits are checked.
        /// </summary>
        public int FindBestLap(List<Lap> lista)
        {
            int index = 0;
            int result = Commons.MSPERDAY;
            int lapNUmber = 0;
            String driverName = "";
            
            foreach (Lap l in lista)
            {
                if (l != null && (l.LapTime < result && l.LapTime > 0))
                {
                    result = l.LapTime;
                    lapNUmber = l.LapNumber;
                    driverName = l.DriverName;
                    listIndex = index;
                }
                index++;
            }
            return lapNUmber;
        }
        /// <summary>
        /// Same search as FindBestLap, but returns the time, or Commons.MSPERDAY - 1 when no lap
        /// qualifies; listIndex is still updated.
        /// </summary>
        public int FindBestLapInStint(List<Lap> lista)
        {
            int index = 0;
            int result = Commons.MSPERDAY - 1;
            int lapNUmber = 0;
            String driverName = "";

            foreach (Lap l in lista)
            {
                if (l != null && (l.LapTime < result && l.LapTime > 0))
                {
                    result = l.LapTime;
                    lapNUmber = l.LapNumber;
                    driverName = l.DriverName;
                    listIndex = index;
                }
                index++;
            }
            return result;
        }
        /// <summary>
        /// sec is 1-based and BestSectors must already hold an entry at sec-1. Laps that recorded
        /// fewer sectors are skipped, and only times above 100 count.
        /// </summary>
        public void FindBestSectors(int sec, List<Lap> lista)
        {
          
            foreach (Lap l in lista)
            {
                if ((sec - 1 < l.Sectors.Count) && (
                    (l.Sectors.ElementAt<int>(sec - 1) < (int)BestSectors.ElementAt<int>(sec - 1)) && (l.Sectors.ElementAt<int>(sec - 1) > 100)))
                {
                    BestSectors[sec - 1] = l.Sectors.ElementAt<int>(sec - 1);
                    BestSectorsLap[sec - 1] = l.LapNumber;
                    BestSectorsDriver[sec - 1] = l.DriverName;
                }
            }
        }
        /// <summary>
        /// Returns the best time for one sector and leaves the instance fields alone. Any condition
        /// other than "Dry" selects flagged (0x04) laps, and here any positive time counts. It
        /// returns Commons.MSPERDAY - 1 when nothing matches.
        /// </summary>
        public int FindBestSectors(int sec, List<Lap> lista, String condition)
        {
            int result = Commons.MSPERDAY - 1;
            if (condition.Equals("Dry"))
            {
                foreach (Lap l in lista)
                {
                    if ((sec - 1 < l.Sectors.Count) && l.Sectors.ElementAt<int>(sec - 1) < result && ((l.Sectors.ElementAt<int>(sec - 1) > 0) && ((l.Flag & 0x04) != 0x04)))
                    {
                        result = l.Sectors.ElementAt<int>(sec - 1);
                    }
                }
            }
            else
            {
                foreach (Lap l in lista)
                {
                    if ((sec - 1 < l.Sectors.Count) && l.Sectors.ElementAt<int>(sec - 1) < result && (l.Sectors.ElementAt<int>(sec - 1) > 0) && ((l.Flag & 0x04) == 0x04))
                    {
                        result = l.Sectors.ElementAt<int>(sec - 1);
                    }
                }
            }
           
            return result;
        }
        /// <summary>
        /// Highest VFL among dry laps (flag 0x04 clear) or, for any other condition, flagged laps;
        /// 0 when none match.
        /// </summary>
        public float FindTopSpeed(List<Lap> lista, String condition)
        {
            float result = 0;
            if (condition.Equals("Dry"))
            {
                foreach (Lap l in lista)
                {
                    if (l.VFL > result && l.VFL > 0 && ((l.Flag & 0x04) != 0x04))
                    {
                        result = l.VFL;
                    }
                }
            }
            else
            {
                foreach (Lap l in lista)
                {
                    if (l.VFL > result && l.VFL > 0 && ((l.Flag & 0x04) == 0x04))
                    {
                        result = l.VFL;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Running maximum starting from BestVFL's current value (0 on a new instance); ties keep
        /// the earlier lap.
        /// </summary>
        public void FindBestVFL(List<Lap> lista)
        {
            foreach (Lap l in lista)
            {
                if (l.VFL > BestVFL)
                {
                    BestVFL = l.VFL;
                    BestVFLLap = l.LapNumber;
                    DriverNameVFL = l.DriverName;
                }
            }
        }
        /// <summary>
        /// sect is 1-based; any sect past Commons.NumSectors returns 0 instead of indexing.
        /// </summary>
        public int BestSettore(int sect)
        {
            if (sect - 1 < Commons.NumSectors)
            {
                return BestSectors.ElementAt<int>(sect-1);
            }
            else return 0;

        }
    }
}
