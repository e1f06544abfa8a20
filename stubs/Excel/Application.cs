// Stands in for Microsoft Excel (a host program, not available here).
// Only what MiriRio's Report uses: Application.Workbooks.Add(), Workbook.Worksheets[1],
// Worksheet.ChartObjects().Add(...).Chart, Workbook.SaveAs(path), Application.Visible/Quit.
// SaveAs writes the sheet and the charts as plain text (see Workbook.SaveAs).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Excel
{
    /// <summary>
    /// Created by Interaction.CreateObject("Excel.Application"): matched by its ProgId, and by
    /// its full name as well.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Excel.Application")]
    public class Application
    {
        private Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public void Quit()
        {
            workbooks.Clear();
        }
    }

    public class Workbooks
    {
        private List<Workbook> lista = new List<Workbook>();

        public int Count
        {
            get { return lista.Count; }
        }

        /// <summary>1-based, as in Excel.</summary>
        public Workbook this[object index]
        {
            get { return lista[Convert.ToInt32(index) - 1]; }
        }

        public Workbook Add()
        {
            return Add(null);
        }

        public Workbook Add(object template)
        {
            Workbook w = new Workbook();
            lista.Add(w);
            return w;
        }

        internal void Clear()
        {
            lista.Clear();
        }
    }
}
