using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Race parameters, shared state and time helpers used by every part of the program. Other
    /// classes read these members in their field initializers, so every starting value is valid
    /// as soon as the type is touched.
    /// </summary>
    public static class Commons
    {
        // ms per day: the time-of-day wrap and the "no time" sentinel.
        public const int MSPERDAY = 86400000;
        // Car slots of a setup file (SetUp.NS holds 70 of them).
        public const int MAXNUMVETT = 70;
        // Range of car numbers (0..209) for the arrays indexed by number.
        public const int MAXCARNUM = 210;

        // Bits of Lap.Flag.
        public const byte INLAP = 1;
        public const byte SAFETYCAR = 2;
        public const byte WETLAP = 4;
        public const byte OUTLAP = 8;

        // Race, from the setup file and net.ini [Race]; times in ms.
        public static int NumSectors = 3;
        public static string CondizioneGara = "Dry";
        public static int DurataGara;
        public static int oraPartenza;
        public static int StopTime = 90000000;
        public static int PitlaneDelta;
        public static int TyreChangeTime;
        public static int RefuelingTime;
        public static int TimeLostComingIn;
        // Litres per second of the refuelling rig: a divisor, never 0.
        public static float FuelRigPerf = 1;
        public static float PercentualeRiduzioneConsumoBandieraGialla = 1;

        // State shared between the download thread, the loaders and the views.
        public static bool Semaphore;
        public static bool yellow;
        public static bool blue;
        public static bool WasWet;
        public static int bestAssoluto = MSPERDAY;
        public static string bestDriver = "";
        public static int bestLapLap;
        public static int LeaderRaceTime;
        public static int LeaderToD;

        // Averages: useAVG 0 = race, 1 = moving over AVGLaps laps, 2 = custom.
        public static int useAVG;
        public static int AVGLaps = 5;
        // Percent analysis steps, in percent of the laps.
        public static int FirstStep = 20;
        public static int SecondStep = 40;
        public static int ThirdStep = 60;

        public static string OpenedFileName = "";
        public static bool comparisonOpened;
        public static bool closingComparison;

        public static List<List<bool>> CambiGomme = new List<List<bool>>();
        public static List<DateTime> OraBandieraGiallaOn = new List<DateTime>();
        public static List<DateTime> OraBandieraGiallaOff = new List<DateTime>();
        // Weight effect per car number, set in the scenario table.
        public static ParametroScenario[] parametriScenario = NewScenario();

        private static ParametroScenario[] NewScenario()
        {
            ParametroScenario[] p = new ParametroScenario[MAXCARNUM];
            for (int i = 0; i < p.Length; i++)
                p[i] = new ParametroScenario();
            return p;
        }

        /// <summary>
        /// Formats ms with a pattern of hh (hours, not wrapped at 24), mm (minutes of the hour),
        /// [mm] (all minutes), m (minutes, no leading zero), ss (seconds) and 000 (ms).
        /// </summary>
        public static string ToTimeStringComm(int ms, string format)
        {
            TimeSpan t = TimeSpan.FromMilliseconds(ms);
            return Regex.Replace(format, @"hh|\[mm\]|mm|m|ss|000", f =>
            {
                switch (f.Value)
                {
                    case "hh": return ((int)t.TotalHours).ToString("00");
                    case "[mm]": return ((int)t.TotalMinutes).ToString("00");
                    case "mm": return t.Minutes.ToString("00");
                    case "m": return t.Minutes.ToString();
                    case "ss": return t.Seconds.ToString("00");
                    default: return t.Milliseconds.ToString("000");
                }
            });
        }

        /// <summary>A lap time, as m:ss.000.</summary>
        public static string ToTimeString(int ms)
        {
            return ToTimeStringComm(ms, "m:ss.000");
        }

        /// <summary>A race time or time of day, as hh:mm:ss.</summary>
        public static string ToHourString(int ms)
        {
            return ToTimeStringComm(ms, "hh:mm:ss");
        }

        /// <summary>
        /// Reads back a text written with ToTimeStringComm and the same pattern. Empty or
        /// unreadable text gives 0.
        /// </summary>
        public static TimeValue FromTimeStringComm(string text, string format)
        {
            string[] fields = (text ?? "").Trim().Split(':', '.');
            string[] parts = format.Split(':', '.');
            if (fields.Length != parts.Length)
                return new TimeValue(0);
            int ms = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                int v;
                if (!int.TryParse(fields[i], NumberStyles.None, CultureInfo.InvariantCulture, out v))
                    return new TimeValue(0);
                if (parts[i].Contains("h"))
                    ms += v * 3600000;
                else if (parts[i].Contains("m"))
                    ms += v * 60000;
                else if (parts[i].Contains("s"))
                    ms += v * 1000;
                else
                    ms += v * (int)Math.Pow(10, 3 - Math.Min(3, fields[i].Length));
            }
            return new TimeValue(ms);
        }

        /// <summary>
        /// A parsed time: ms for the grids, a time of day for the acceleration files.
        /// </summary>
        public struct TimeValue
        {
            private readonly int ms;

            public TimeValue(int ms)
            {
                this.ms = ms;
            }

            public static implicit operator int(TimeValue t)
            {
                return t.ms;
            }

            public static implicit operator DateTime(TimeValue t)
            {
                return DateTime.Today.AddMilliseconds(t.ms);
            }
        }

        public static void SetColumnSortMode(DataGridView grid, DataGridViewColumnSortMode mode)
        {
            foreach (DataGridViewColumn c in grid.Columns)
                c.SortMode = mode;
        }
    }

    /// <summary>Scenario parameters of one car.</summary>
    public class ParametroScenario
    {
        // ms added per lap in the stint (the graphs' weight correction).
        public int weightEffect;
    }
}
