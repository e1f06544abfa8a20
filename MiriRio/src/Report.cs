/*
 * Lets the user tick cars from the main window's setup list and exports their lap times to a new
 * Excel workbook. The constructor fills the checklist and vetture in the same order, so a checked
 * index picks the matching SetupElement. buildButton_Click gathers the checked cars, checks that
 * laps exist and hands both to CreaReport. CreaReport writes one column per car keyed by lap
 * number, adds a line chart, then saves and shows the workbook. Any exception from that step is
 * shown in statoLabel rather than propagated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiriRio
{
    /// <summary>
    /// Build Report: the lap times of the chosen cars go to an Excel worksheet (one column per
    /// car, one row per lap, in seconds) with a line chart of them, saved in .\Saved and shown.
    /// </summary>
    public partial class Report : Form
    {
        private Principale panPrinc;
        /// <summary>
        /// Kept in step with carsCheckedListBox.Items: entry i here is the car shown as item i.
        /// </summary>
        private List<SetupElement> vetture = new List<SetupElement>();

        public Report(Principale p)
        {
            InitializeComponent();
            panPrinc = p;
            if (panPrinc.setup != null)
            {
                foreach (SetupElement el in panPrinc.setup.setupList)
                {
                    // Cars with a Numero of zero or less are left out of both the list and the
                    // report.
                    if (el.Numero <= 0)
                        continue;
                    vetture.Add(el);
                    carsCheckedListBox.Items.Add(el.Numero + " " + el.Nome);
                }
            }
            if (vetture.Count == 0)
                statoLabel.Text = "No race data: start the connection or load a session first.";
        }

        private void allButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < carsCheckedListBox.Items.Count; i++)
                carsCheckedListBox.SetItemChecked(i, true);
        }

        private void noneButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < carsCheckedListBox.Items.Count; i++)
                carsCheckedListBox.SetItemChecked(i, false);
        }

        private void buildButton_Click(object sender, EventArgs e)
        {
            List<SetupElement> scelte = new List<SetupElement>();
            // CheckedIndices are positions in Items, which match positions in vetture because both
            // were filled in the same loop.
            foreach (int i in carsCheckedListBox.CheckedIndices)
                scelte.Add(vetture[i]);
            if (scelte.Count == 0)
            {
                statoLabel.Text = "Choose at least one car.";
                return;
            }
            if (panPrinc.giri == null)
            {
                statoLabel.Text = "No laps yet.";
                return;
            }
            // The finally block puts the cursor back even when Excel throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                statoLabel.Text = "Report saved: " + CreaReport(scelte, panPrinc.giri);
            }
            catch (Exception ex)
            {
                statoLabel.Text = "Excel: " + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the sheet and the chart and returns the path of the saved workbook. Excel's
        /// Application, Workbook and ChartObject have no interface in Excel.cs, so those steps
        /// are late bound.
        /// </summary>
        private string CreaReport(List<SetupElement> scelte, LapList giri)
        {
            List<List<Lap>> giriVetture = new List<List<Lap>>();
            // Sentinel starts. If no lap passes the filter, primoGiro stays int.MaxValue and
            // ultimoGiro int.MinValue, so the check below throws.
            int primoGiro = int.MaxValue, ultimoGiro = int.MinValue;
            int tempoMin = int.MaxValue, tempoMax = int.MinValue;
            foreach (SetupElement el in scelte)
            {
                List<Lap> lista = new List<Lap>();
                List<Lap> tutti = giri.ListaGiriMacchina(el.Numero);
                if (tutti != null)
                {
                    foreach (Lap lap in tutti)
                    {
                        // Laps without a positive time are skipped, so they affect neither the row
                        // range nor the axis scale.
                        if (lap.LapTime <= 0)
                            continue;
                        lista.Add(lap);
                        primoGiro = Math.Min(primoGiro, lap.LapNumber);
                        ultimoGiro = Math.Max(ultimoGiro, lap.LapNumber);
                        tempoMin = Math.Min(tempoMin, lap.LapTime);
                        tempoMax = Math.Max(tempoMax, lap.LapTime);
                    }
                }
                // An empty list is still added so that giriVetture[c] always belongs to scelte[c].
                giriVetture.Add(lista);
            }
            if (primoGiro > ultimoGiro)
                throw new InvalidOperationException("the chosen cars have no laps.");

            object app = Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application", "");
            dynamic excel = app;
            dynamic workbook = excel.Workbooks.Add();
            // Excel collections are 1-based, so this is the workbook's first sheet.
            Excel._Worksheet sheet = (Excel._Worksheet)workbook.Worksheets[1];
            sheet.Name = "Laptimes";

            // Row 1 holds the headers; lap n is on row n - primoGiro + 2.
            sheet.Cells[1, 1] = "Lap";
            // For laps 3 to 7, lap numbers fill rows 2 to 6, and ultimaRiga is 7 - 3 + 2 = 6.
            for (int n = primoGiro; n <= ultimoGiro; n++)
                sheet.Cells[n - primoGiro + 2, 1] = n;
            int ultimaRiga = ultimoGiro - primoGiro + 2;
            for (int c = 0; c < scelte.Count; c++)
            {
                int colonna = c + 2;
                sheet.Cells[1, colonna] = scelte[c].Numero + " " + scelte[c].Nome;
                foreach (Lap lap in giriVetture[c])
                    sheet.Cells[lap.LapNumber - primoGiro + 2, colonna] = lap.LapTime / 1000.0;
            }

            // The chart's left edge clears the data columns at 60 points each plus two; with 2
            // cars it starts at 240.
            dynamic chartObject = ((dynamic)sheet).ChartObjects().Add(60 * (scelte.Count + 2), 10, 640, 360);
            // 4 is xlLine.
            chartObject.Chart.ChartType = 4;
            Excel._Chart chart = (Excel._Chart)chartObject.Chart;
            Excel.SeriesCollection serie = (Excel.SeriesCollection)chart.SeriesCollection(Type.Missing);
            for (int c = 0; c < scelte.Count; c++)
            {
                int colonna = c + 2;
                Excel.Series s = serie.NewSeries();
                s.Name = scelte[c].Numero + " " + scelte[c].Nome;
                // Each series spans every lap row from 2 to ultimaRiga, so all cars share the same
                // lap axis.
                s.Values = sheet[sheet.Cells[2, colonna], sheet.Cells[ultimaRiga, colonna]];
            }
            Excel.Axis asse = (Excel.Axis)chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
            // The maximum first, so the minimum never goes above it on the way.
            asse.MaximumScale = Math.Ceiling(tempoMax / 1000.0);
            // Bounds are rounded outward to whole seconds, e.g. times from 91.2 to 95.7 s give an
            // axis from 91 to 96.
            asse.MinimumScale = Math.Floor(tempoMin / 1000.0);

            string percorso = Path.Combine(Environment.CurrentDirectory, "Saved", "Report_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx");
            workbook.SaveAs(percorso);
            // Excel is shown only after the save, and the returned path is what statoLabel
            // displays.
            excel.Visible = true;
            return percorso;
        }
    }
}
