/*
 * Builds a standings table from one lap per car, in the order returned by the lap list's ranking
 * call for the given setup, class and qualifying mode. The constructor turns each lap into a
 * display row with formatted times, a pit or run flag, a gap to the row above, and the car's best
 * and ideal lap. Rows are added to a binding list in ranking order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MiriRio
{
    public class Classifica
    {

        /// <summary>
        /// Filled only by the constructor, one row per ranked lap, with list change notifications
        /// for bound views.
        /// </summary>
        public BindingList<GiroClassifica> bindable = new BindingList<GiroClassifica>();

        public class GiroClassifica
        {
            public short Pos
            {
                get;
                set;
            }
            public string Flag
            {
                get;
                set;
            }
            public short CarNumber
            {
                get;
                set;
            }
            public string DriverName
            {
                get;
                set;
            }
            public string CarRaceTime
            {
                get;
                set;
            }
            public short LapNumber
            {
                get;
                set;
            }
            public string Gap
            {
                get;
                set;
            }
            public float Speed
            {
                get;
                set;
            }
            public string Last
            {
                get;
                set;
            }
            public string Best
            {
                get;
                set;
            }
            public string Ideal
            {
                get;
                set;
            }
        }
        public Classifica(LapList giri, SetUp set, short classeVett, bool qualy)
        {
            List<Lap> laps = giri.ClassificaGara(set, classeVett, qualy);
            int i = 0;

            foreach(Lap lap in laps)
            {
                GiroClassifica g = new GiroClassifica();
                // Only bit 0 of the lap flag decides the row flag: a flag of 5 (binary 101) gives
                // "PIT", and 4 gives "RUN".
                if ((lap.Flag & (1 << 0)) == (1 << 0)) // pit stop
                {
                    g.Flag = "PIT";
                }
                else
                {
                    g.Flag = "RUN";
                }
                g.CarNumber = lap.CarNumber;
                g.DriverName = lap.DriverName;
                g.CarRaceTime = Commons.ToTimeStringComm(lap.CarRaceTime, "hh:mm:ss");
                g.LapNumber = lap.LapNumber;
                g.Speed = lap.VFL;
                if (i == 0)
                {
                    g.Gap = g.CarRaceTime;
                }
                else
                {
                    // The row above is laps[i - 1], since i has not been incremented yet. If both
                    // are on lap 14, the gap is their race-time difference; if this car is on 12,
                    // the gap is "-2".
                    if (g.LapNumber - laps.ElementAt(i - 1).LapNumber == 0)
                    {
                        g.Gap = Commons.ToTimeStringComm(lap.CarRaceTime - laps.ElementAt(i - 1).CarRaceTime, "mm:ss.000");
                    }
                    else
                    {
                        g.Gap = (g.LapNumber - laps.ElementAt(i - 1).LapNumber).ToString();
                    }
                }
                g.Last = Commons.ToTimeStringComm(lap.LapTime, "mm:ss.000");
                // Best and ideal come from all of this car's laps, not just the ranked lap.
                BestLap gv = new BestLap(g.CarNumber, giri.ListaGiriMacchina(g.CarNumber));
                g.Best = Commons.ToTimeStringComm(gv.BestLaptime, "mm:ss.000");
                g.Ideal = Commons.ToTimeStringComm(gv.idealLap, "mm:ss.000");
                // Incrementing before assigning Pos makes positions start at 1.
                i++;
                g.Pos = (short)i;
                bindable.Add(g);
            }
        }
    }
}
