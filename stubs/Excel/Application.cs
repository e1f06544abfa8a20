// Stands in for Microsoft Excel (a host program, not available here).
// Only what MiriRio's Report uses: Application.Workbooks.Add(), Workbook.Worksheets[1],
// Worksheet.ChartObjects().Add(...).Chart, Workbook.SaveAs(path), Application.Visible.
// SaveAs writes the sheet and the charts as plain text (see Workbook.SaveAs).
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
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }
    }
}
