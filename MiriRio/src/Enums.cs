namespace MiriRio
{
    /// <summary>GraphForm.Mode values: 0 = Race, 1 = Free practice, 2 = Private test.</summary>
    public enum RaceMode
    {
        Race = 0,
        Test = 2
    }

    /// <summary>What a graph shows: its time or lap axis, and cars or drivers.</summary>
    public class DatiUtente
    {
        public enum visualization
        {
            race = 1,
            historical = 2
        }

        public enum Drivers
        {
            Cars = 0
        }
    }

    /// <summary>Class filter of the views: Tutte shows LMP1 and LMP2 together.</summary>
    public enum EnumClasseVetture
    {
        Tutte = 5
    }

    /// <summary>Class codes of SetUp.ClasseVettura.</summary>
    public static class ClassVettura
    {
        public const byte LMP1 = 0;
        public const byte LMP2 = 1;
    }
}
