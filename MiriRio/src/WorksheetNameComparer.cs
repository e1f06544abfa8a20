using System;
using System.Collections.Generic;

namespace MiriRio
{
    /// <summary>
    /// Orders worksheet names "tabPageN" by N, so tabPage2 comes before tabPage10. Names without
    /// a number after "tabPage" keep the ordinal order.
    /// </summary>
    public class WorksheetNameComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int a, b;
            if (int.TryParse(x.Replace("tabPage", ""), out a) && int.TryParse(y.Replace("tabPage", ""), out b))
                return a.CompareTo(b);
            return string.CompareOrdinal(x, y);
        }
    }
}
