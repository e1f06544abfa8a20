using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>
    /// Scenario table: one row per car of the setup with its weight effect in ms per lap, kept in
    /// Commons.parametriScenario[car].weightEffect, which the graphs' weight correction reads.
    /// </summary>
    public partial class ScenarioTab : Form
    {
        private static readonly string[] nomiClassi = { "LMP1", "LMP2", "GT PRO", "GT AM", "GT3" };

        private TabPage parentPage;
        private bool opening = true;
        // True while the rows are written from the setup, so the edits handler ignores them.
        private bool aggiornando;

        public ScenarioTab(string[] coords, TabPage parent, bool openLyt, Principale principale)
        {
            InitializeComponent();

            TopLevel = false;

            // Order in coords is width, height, top, left.
            this.Width = Convert.ToInt32(coords[0]);
            this.Height = Convert.ToInt32(coords[1]);
            this.Top = Convert.ToInt32(coords[2]);
            this.Left = Convert.ToInt32(coords[3]);

            parentPage = parent;
            Update(principale.giri, principale.setup, 1);

            // The asterisk marks the tab as changed unless it was opened from a saved layout.
            if (!parentPage.Text.Contains("*") && !openLyt)
                parentPage.Text = parentPage.Text + "*";
            opening = false;
        }

        /// <summary>
        /// Makes the rows follow the setup: cars no longer in it are removed, new ones added, and
        /// number, name, class and weight effect rewritten. mode (1 on a new setup or session, 2
        /// on a live update) makes no difference here. A null setup leaves the table as it is.
        /// </summary>
        internal void Update(LapList g, SetUp s, int mode)
        {
            if (s == null)
                return;
            List<SetupElement> vetture = s.setupList.FindAll(o => o.Numero > 0 && o.Numero < Commons.MAXCARNUM);
            aggiornando = true;
            for (int r = dataGridView1.Rows.Count - 1; r >= 0; r--)
            {
                short numero = (short)dataGridView1.Rows[r].Cells["carColumn"].Value;
                if (!vetture.Exists(o => o.Numero == numero))
                    dataGridView1.Rows.RemoveAt(r);
            }
            for (int i = 0; i < vetture.Count; i++)
            {
                SetupElement el = vetture[i];
                DataGridViewRow riga = null;
                foreach (DataGridViewRow dgvR in dataGridView1.Rows)
                    if ((short)dgvR.Cells["carColumn"].Value == el.Numero)
                        riga = dgvR;
                if (riga == null)
                    riga = dataGridView1.Rows[dataGridView1.Rows.Add()];
                riga.Cells["carColumn"].Value = el.Numero;
                riga.Cells["nameColumn"].Value = el.Nome;
                riga.Cells["classColumn"].Value = el.ClasseVettura < nomiClassi.Length ? nomiClassi[el.ClasseVettura] : el.ClasseVettura.ToString();
                // A cell being edited keeps what the user is typing.
                if (!riga.Cells["weightColumn"].IsInEditMode)
                    riga.Cells["weightColumn"].Value = Commons.parametriScenario[el.Numero].weightEffect;
            }
            aggiornando = false;
        }

        /// <summary>
        /// An edited weight effect goes to Commons; text that is not a whole number of ms is
        /// replaced by the value kept there.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (aggiornando || e.RowIndex < 0 || dataGridView1.Columns[e.ColumnIndex].Name != "weightColumn")
                return;
            DataGridViewRow riga = dataGridView1.Rows[e.RowIndex];
            short numero = (short)riga.Cells["carColumn"].Value;
            int effetto;
            if (int.TryParse(Convert.ToString(riga.Cells["weightColumn"].Value), out effetto))
                Commons.parametriScenario[numero].weightEffect = effetto;
            aggiornando = true;
            riga.Cells["weightColumn"].Value = Commons.parametriScenario[numero].weightEffect;
            aggiornando = false;
        }

        void ScenarioTab_Move(object sender, EventArgs e)
        {
            // Moves during construction do not mark the tab as changed.
            if (!opening && !parentPage.Text.Contains("*"))
                parentPage.Text = parentPage.Text + "*";
        }

        void ScenarioTab_ResizeEnd(object sender, EventArgs e)
        {
            if (!opening && !parentPage.Text.Contains("*"))
                parentPage.Text = parentPage.Text + "*";
        }

        void ScenarioTab_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!parentPage.Text.Contains("*"))
                parentPage.Text = parentPage.Text + "*";
        }
    }
}
