// Stands in for Microsoft Excel (a host program, not available here).
// Worksheet and Range implement the interfaces MiriRio declares in
// MiriRio/src/Microsoft/Office/Interop/Excel/Excel.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using XL = Microsoft.Office.Interop.Excel;

namespace Excel
{
    public class Worksheet : XL._Worksheet
    {
        internal const int MAXRIGHE = 1048576;
        internal const int MAXCOLONNE = 16384;

        private Dictionary<long, object> celle = new Dictionary<long, object>();
        private ChartObjects grafici = new ChartObjects();

        public Worksheet(string nome)
        {
            Name = nome;
        }

        public string Name { get; set; }

        public XL.Range Cells
        {
            get { return new CellRange(this, 1, 1, MAXRIGHE, MAXCOLONNE); }
        }

        /// <summary>Range[Cell1, Cell2]: the block between two corner cells (ranges).</summary>
        public XL.Range this[object Cell1, object Cell2]
        {
            get
            {
                // Only ranges are accepted as corners: an address string such as "A1", which
                // Excel's Range takes, fails the cast here.
                CellRange a = (CellRange)Cell1, b = (CellRange)Cell2;
                return new CellRange(this, Math.Min(a.Riga1, b.Riga1), Math.Min(a.Col1, b.Col1), Math.Max(a.Riga2, b.Riga2), Math.Max(a.Col2, b.Col2));
            }
        }

        public XL.Range Rows
        {
            // Rows gives every cell of the sheet here, not the sheet's rows as in Excel, so
            // Rows.Count is the cell count clipped to int.MaxValue instead of Excel's 1048576.
            get { return Cells; }
        }

        public ChartObjects ChartObjects()
        {
            return grafici;
        }

        internal IEnumerable<ChartObject> ListaGrafici
        {
            get { return grafici.Lista; }
        }

        internal object GetCella(int riga, int colonna)
        {
            object v;
            celle.TryGetValue(Chiave(riga, colonna), out v);
            return v;
        }

        internal void SetCella(int riga, int colonna, object valore)
        {
            if (valore == null)
                celle.Remove(Chiave(riga, colonna));
            else
                celle[Chiave(riga, colonna)] = valore;
        }

        internal int UltimaRiga
        {
            get
            {
                int max = 0;
                foreach (long k in celle.Keys)
                    max = Math.Max(max, (int)(k / (MAXCOLONNE + 1)));
                return max;
            }
        }

        internal int UltimaColonna
        {
            get
            {
                int max = 0;
                foreach (long k in celle.Keys)
                    max = Math.Max(max, (int)(k % (MAXCOLONNE + 1)));
                return max;
            }
        }

        private static long Chiave(int riga, int colonna)
        {
            return (long)riga * (MAXCOLONNE + 1) + colonna;
        }
    }

    /// <summary>
    /// A block of cells of a worksheet, rows riga1..riga2 and columns col1..col2 (1-based).
    /// </summary>
    public class CellRange : XL.Range
    {
        private Worksheet foglio;
        internal readonly int Riga1, Col1, Riga2, Col2;

        internal CellRange(Worksheet ws, int riga1, int col1, int riga2, int col2)
        {
            foglio = ws;
            Riga1 = riga1;
            Col1 = col1;
            Riga2 = riga2;
            Col2 = col2;
        }

        private int Righe
        {
            get { return Riga2 - Riga1 + 1; }
        }

        private int Colonne
        {
            get { return Col2 - Col1 + 1; }
        }

        public int Count
        {
            get { return (int)Math.Min(int.MaxValue, (long)Righe * Colonne); }
        }

        /// <summary>
        /// [row, column] relative to the top-left cell (Cells[1, 1] is that cell). Reading gives
        /// the cell as a range, writing sets its value.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r, c;
                Cella(RowIndex, ColumnIndex, out r, out c);
                return new CellRange(foglio, r, c, r, c);
            }
            set
            {
                int r, c;
                Cella(RowIndex, ColumnIndex, out r, out c);
                foglio.SetCella(r, c, value);
            }
        }

        public object get_Value(object RangeValueDataType)
        {
            if (Righe == 1 && Colonne == 1)
                return foglio.GetCella(Riga1, Col1);
            object[,] valori = (object[,])Array.CreateInstance(typeof(object), new int[] { Righe, Colonne }, new int[] { 1, 1 });
            for (int r = 1; r <= Righe; r++)
                for (int c = 1; c <= Colonne; c++)
                    valori[r, c] = foglio.GetCella(Riga1 + r - 1, Col1 + c - 1);
            return valori;
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            Array a = value as Array;
            for (int r = 0; r < Righe; r++)
            {
                for (int c = 0; c < Colonne; c++)
                {
                    // A 2D array smaller than the range throws here when indexed past its end,
                    // where Excel fills the extra cells with #N/A.
                    if (a != null && a.Rank == 2)
                        foglio.SetCella(Riga1 + r, Col1 + c, a.GetValue(a.GetLowerBound(0) + r, a.GetLowerBound(1) + c));
                    else
                        foglio.SetCella(Riga1 + r, Col1 + c, value);
                }
            }
        }

        /// <summary>The cell values, row by row.</summary>
        internal IEnumerable<object> Valori()
        {
            for (int r = Riga1; r <= Riga2; r++)
                for (int c = Col1; c <= Col2; c++)
                    yield return foglio.GetCella(r, c);
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = Riga1; r <= Riga2; r++)
                for (int c = Col1; c <= Col2; c++)
                    yield return new CellRange(foglio, r, c, r, c);
        }

        private void Cella(object RowIndex, object ColumnIndex, out int r, out int c)
        {
            // Nothing is checked against the sheet's size, so an index past the last row or column
            // gives a cell outside it, where Excel raises an error.
            r = Riga1 + Convert.ToInt32(RowIndex) - 1;
            c = Col1 + Convert.ToInt32(ColumnIndex) - 1;
        }
    }
}
