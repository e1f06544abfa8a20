// Stands in for Microsoft Excel (a host program, not available here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Excel
{
    public class Workbook
    {
        private Sheets worksheets = new Sheets();

        public Workbook()
        {
            // A new workbook has one sheet, "Sheet1".
            worksheets.Add();
        }

        public Sheets Worksheets
        {
            get { return worksheets; }
        }

        /// <summary>
        /// Writes the workbook as text, whatever the extension:
        ///   [Sheet name]          then one line per row, cells separated by ';' (empty for blank)
        ///   [Chart n]             for each chart of that sheet, then
        ///   ChartType=t
        ///   ValueAxis=min;max     (empty when automatic)
        ///   Series=name;v1;v2;... one line per series, the values it shows
        /// Numbers use the invariant culture.
        /// </summary>
        public void SaveAs(object Filename)
        {
            string path = Convert.ToString(Filename);
            StringBuilder sb = new StringBuilder();
            foreach (Worksheet ws in worksheets)
            {
                sb.AppendLine("[Sheet " + ws.Name + "]");
                int righe = ws.UltimaRiga, colonne = ws.UltimaColonna;
                for (int r = 1; r <= righe; r++)
                {
                    string[] campi = new string[colonne];
                    for (int c = 1; c <= colonne; c++)
                        campi[c - 1] = Testo(ws.GetCella(r, c));
                    sb.AppendLine(string.Join(";", campi));
                }
                int n = 1;
                foreach (ChartObject co in ws.ListaGrafici)
                {
                    Chart ch = co.Chart;
                    sb.AppendLine("[Chart " + n++ + "]");
                    sb.AppendLine("ChartType=" + ch.ChartType);
                    ChartAxis asse = ch.AsseValori;
                    sb.AppendLine("ValueAxis=" + (asse.MinimumScaleIsAuto ? "" : Testo(asse.MinimumScale)) + ";" + (asse.MaximumScaleIsAuto ? "" : Testo(asse.MaximumScale)));
                    foreach (ChartSeries s in ch.Serie)
                    {
                        List<string> campi = new List<string>();
                        campi.Add(s.Name);
                        foreach (object v in s.ValoriMostrati())
                            campi.Add(Testo(v));
                        sb.AppendLine("Series=" + string.Join(";", campi.ToArray()));
                    }
                }
            }
            File.WriteAllText(path, sb.ToString());
        }

        internal static string Testo(object v)
        {
            if (v == null)
                return "";
            IFormattable f = v as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
        }
    }

    public class Sheets : System.Collections.IEnumerable
    {
        private List<Worksheet> lista = new List<Worksheet>();

        /// <summary>1-based index.</summary>
        public Worksheet this[object index]
        {
            get { return lista[Convert.ToInt32(index) - 1]; }
        }

        public Worksheet Add()
        {
            Worksheet w = new Worksheet("Sheet" + (lista.Count + 1));
            lista.Add(w);
            return w;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }
}
