using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MiriRio
{
    public partial class CarTable : Form
    {
        /// <summary>
        /// Row offsets inside a car's block of the stints resume grid (numRowsStintR rows). The
        /// first row has the car as header and the driver of each stint in its cells.
        /// </summary>
        public enum StintsResumeGridColumns
        {
            Driver,
            Length,
            Average,
            Fastest,
            PitStop,
            EquipageTotalTime,
            inHourColumn
        }

        // Row headers of a stints resume block after the car row; the labels of the Hide menu.
        private string[] intestazioniStint = new string[] { "", "Length", "Average", "Fastest", "PitStop", "Driv Time", "IN hour" };
        // Row headers of a pit stops block after the car row.
        private string[] intestazioniSoste = new string[] { "", "Lap", "IN hour", "Duration", "Tot. Duration", "Fuel", "Stint Laps" };
        // Row offsets hidden through the Hide menu, as read by LoadSettings ("2,5,").
        private string righeNascoste = "";

        /// <summary>
        /// Weighted RGB brightness from 0 to 255; under 130 a background counts as dark.
        /// </summary>
        public static int PerceivedBrightness(Color c)
        {
            return (int)Math.Sqrt(
            c.R * c.R * .241 +
            c.G * c.G * .691 +
            c.B * c.B * .068);
        }

        #region impostazioni

        /// <summary>
        /// Section of .\config.ini holding this panel's settings: "&lt;tab name&gt;_&lt;form
        /// name&gt;_SetupNS", as the graphs use.
        /// </summary>
        private string SezioneImpostazioni()
        {
            return this.parentPage.Name + "_" + this.Name + "_SetupNS";
        }

        /// <summary>
        /// Writes the selection keys into the panel's section: the selected cars (and the single
        /// car of LapList and GapList), ClassView, the Versus car of GapList and the safety car
        /// check. Its one caller passes -1, all keys. Nothing is written unless SaveEnabled is
        /// true.
        /// </summary>
        private void SaveSettings(int what)
        {
            if (SaveEnabled)
            {
                string name = SezioneImpostazioni();
                IniFile ini = new IniFile();
                ini.Load(@".\config.ini");

                ini.AddSection(name).AddKey("Selected").Value = stringaTracceSel;
                ini.AddSection(name).AddKey("SelectedCar").Value = numeroAutoSelezionata.ToString();
                ini.AddSection(name).AddKey("ClassView").Value = ClassView.ToString();
                ini.AddSection(name).AddKey("GapVersus").Value = calcGapVS.ToString();
                ini.AddSection(name).AddKey("IncludeSafety").Value = includeSafety.ToString();
                ini.Save(@".\config.ini");
            }
        }

        /// <summary>
        /// Writes the view keys into the panel's section: the hidden columns, the hidden rows of
        /// the stints resume, the collapsed car list and the font size.
        /// </summary>
        private void SaveSettings()
        {
            if (SaveEnabled)
            {
                string name = SezioneImpostazioni();
                IniFile ini = new IniFile();
                ini.Load(@".\config.ini");

                ini.AddSection(name).AddKey("Hide").Value = hiddenColumns;
                string righe = "";
                List<ToolStripMenuItem> voci = VociRigheNascoste();
                for (int i = 0; i < voci.Count; i++)
                {
                    if (voci[i].Checked)
                        righe = righe + i + ",";
                }
                ini.AddSection(name).AddKey("HideRows").Value = righe;
                ini.AddSection(name).AddKey("CarList").Value = splitContainer1.Panel2Collapsed.ToString();
                ini.AddSection(name).AddKey("FontSize").Value = indiceFontSize.ToString();
                ini.Save(@".\config.ini");
            }
        }

        /// <summary>
        /// Restores the panel's section of .\config.ini: selected cars, ClassView, Versus car,
        /// safety car check, hidden columns, collapsed car list and font size. The class and the
        /// hidden rows reach the menus later in SettaControlli, once the car list and the row
        /// items exist. A missing key leaves its field as it is; a malformed value makes Convert
        /// throw.
        /// </summary>
        private void LoadSettings()
        {
            IniFile ini = new IniFile();
            ini.Load(@".\config.ini");
            string name = SezioneImpostazioni();

            string rt = ini.GetKeyValue(name, "Selected");
            if (rt != null && rt.Length > 0)
            {
                TracciaSelezionataNum.Clear();
                foreach (string s in rt.Split(','))
                {
                    TracciaSelezionataNum.Add(Convert.ToInt16(s));
                }
                stringaTracceSel = rt;
            }

            rt = ini.GetKeyValue(name, "SelectedCar");
            if (rt != null && rt.Length > 0)
                numeroAutoSelezionata = Convert.ToInt16(rt);

            rt = ini.GetKeyValue(name, "ClassView");
            if (rt != null && rt.Length > 0)
                ClassView = Convert.ToInt16(rt);

            rt = ini.GetKeyValue(name, "GapVersus");
            if (rt != null && rt.Length > 0)
                calcGapVS = Convert.ToInt16(rt);

            rt = ini.GetKeyValue(name, "IncludeSafety");
            if (rt != null && rt.Length > 0)
            {
                includeSafety = Convert.ToByte(rt);
                // The handler is detached so that the check only restores the flag and does not
                // redraw the grid before the car list is built.
                checkBox1.CheckedChanged -= new EventHandler(this.checkBox1_CheckedChanged);
                checkBox1.Checked = (includeSafety == 1);
                checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            }

            rt = ini.GetKeyValue(name, "Hide");
            if (rt != null && rt.Length > 0)
            {
                foreach (string col in rt.Split(','))
                {
                    // PerformClick ticks the item and runs HideColumn, which hides the column and
                    // rebuilds hiddenColumns. The empty entry after the last comma is skipped.
                    if (col.Length > 0 && toolStripMenuItem2.DropDownItems.IndexOfKey(col) >= 0)
                        toolStripMenuItem2.DropDownItems[col].PerformClick();
                }
            }

            rt = ini.GetKeyValue(name, "CarList");
            if (rt != null && rt.Length > 0 && Convert.ToBoolean(rt))
            {
                foreach (ToolStripItem voce in toolStripMenuItem2.DropDownItems)
                {
                    if (voce.Text == "Car List")
                        voce.PerformClick();
                }
            }

            rt = ini.GetKeyValue(name, "FontSize");
            if (rt != null && rt.Length > 0)
            {
                indiceFontSize = Convert.ToInt32(rt);
                dataGridView1.DefaultCellStyle.Font = new Font("Arial", arrayFontSize[indiceFontSize], dataGridView1.DefaultCellStyle.Font.Style);
            }

            rt = ini.GetKeyValue(name, "HideRows");
            if (rt != null)
                righeNascoste = rt;
        }

        /// <summary>
        /// Brings the menus in line with the loaded settings: the class (the car list is rebuilt
        /// for it), the Versus car of GapList and the hidden rows of the stints resume.
        /// </summary>
        private void SettaControlli()
        {
            if (this.ClassView != -1)
            {
                // Menu index is ClassView + 1: All Classes at 0 through "LMP1 + LMP2" at 6.
                DeselectMenuItems(toolStripMenuItem1.DropDownItems[this.ClassView + 1].Name);
                // SetClass resets the Versus car, so the loaded one is put back after it.
                short versus = this.calcGapVS;
                SetClass(this.ClassView);
                this.calcGapVS = versus;
            }
            if (this.Name.Contains("GapList") && this.calcGapVS + 1 < this.menuGapVersus.DropDownItems.Count)
            {
                // Item 0 is Leader (calcGapVS -1), so the car items follow the same offset as in
                // OnGapVersusClick.
                DeselectMenuItems(this.menuGapVersus, this.menuGapVersus.DropDownItems[this.calcGapVS + 1].Name);
            }
            if (righeNascoste.Length > 0)
            {
                List<ToolStripMenuItem> voci = VociRigheNascoste();
                foreach (string riga in righeNascoste.Split(','))
                {
                    // PerformClick ticks the item and runs hideRow; rows added later take the
                    // item's state in AddCarStintsResume.
                    if (riga.Length > 0 && Convert.ToInt32(riga) < voci.Count)
                        voci[Convert.ToInt32(riga)].PerformClick();
                }
            }
        }

        /// <summary>
        /// The Hide menu items that hide a row of the stints resume blocks, in row order: the ones
        /// added by addHiderRowToMenu, which have no Name (unlike the column items) and are not
        /// the "Car List" item.
        /// </summary>
        private List<ToolStripMenuItem> VociRigheNascoste()
        {
            List<ToolStripMenuItem> voci = new List<ToolStripMenuItem>();
            foreach (ToolStripItem voce in toolStripMenuItem2.DropDownItems)
            {
                if ((voce is ToolStripMenuItem) && string.IsNullOrEmpty(voce.Name) && voce.Text != "Car List")
                    voci.Add((ToolStripMenuItem)voce);
            }
            return voci;
        }

        #endregion

        #region blocchi stintsResume e pitStops

        /// <summary>
        /// Index of the first row of the block whose header is carName, or -1. Blocks are
        /// righeBlocco rows long and start at multiples of it.
        /// </summary>
        private int TrovaBlocco(string carName, int righeBlocco)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i += righeBlocco)
            {
                if (carName.Equals(dataGridView1.Rows[i].HeaderCell.Value))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Adds the columns prefisso + n until the grid has numero of them, at least one, since a
        /// grid without columns takes no rows.
        /// </summary>
        private void AggiungiColonne(string prefisso, int numero)
        {
            if (numero < 1)
                numero = 1;
            for (int i = dataGridView1.Columns.Count + 1; i <= numero; i++)
            {
                int c = dataGridView1.Columns.Add(prefisso + i, prefisso + i);
                dataGridView1.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Appends a block of one row per header: the first row has the car as header, the others
        /// the given labels. Returns the index of its first row.
        /// </summary>
        private int AggiungiBlocco(string carName, string[] intestazioni)
        {
            int primaRiga = dataGridView1.Rows.Count;
            dataGridView1.Rows.Add(intestazioni.Length);
            for (int k = 0; k < intestazioni.Length; k++)
            {
                DataGridViewRow r = dataGridView1.Rows[primaRiga + k];
                if (k == 0)
                    r.HeaderCell.Value = carName;
                else
                    r.HeaderCell.Value = intestazioni[k];
                r.DefaultCellStyle.Font = new Font("Arial", arrayFontSize[indiceFontSize], dataGridView1.DefaultCellStyle.Font.Style);
            }
            return primaRiga;
        }

        /// <summary>
        /// Removes the block whose header is carName, if it is in the grid.
        /// </summary>
        private void RimuoviBlocco(string carName, int righeBlocco)
        {
            int primaRiga = TrovaBlocco(carName, righeBlocco);
            if (primaRiga >= 0)
            {
                for (int k = 0; k < righeBlocco; k++)
                {
                    dataGridView1.Rows.RemoveAt(primaRiga);
                }
            }
        }

        /// <summary>
        /// Empties column c of the block and drops the colours set by RinfrescaColori.
        /// </summary>
        private void PulisciColonnaBlocco(int primaRiga, int righeBlocco, int c)
        {
            for (int k = 0; k < righeBlocco; k++)
            {
                DataGridViewCell cella = dataGridView1.Rows[primaRiga + k].Cells[c];
                cella.Value = null;
                cella.Style.BackColor = Color.Empty;
                cella.Style.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// The car's laps in lap order, split into stints. A stint ends with its in-lap (flag
        /// Commons.INLAP); the last stint may still be running.
        /// </summary>
        private List<List<Lap>> StintsMacchina(short carNum)
        {
            List<List<Lap>> stints = new List<List<Lap>>();
            List<Lap> giriAuto = new List<Lap>();
            giriAuto.AddRange(giri.ListaGiriMacchina(carNum));
            giriAuto.Sort();
            List<Lap> stint = new List<Lap>();
            foreach (Lap lap in giriAuto)
            {
                stint.Add(lap);
                if ((lap.Flag & Commons.INLAP) == Commons.INLAP)
                {
                    stints.Add(stint);
                    stint = new List<Lap>();
                }
            }
            if (stint.Count > 0)
                stints.Add(stint);
            return stints;
        }

        /// <summary>
        /// The car's pit stops from the Box file. Box groups the stops by race position (list
        /// index = position - 1), so the car's place in the overall ranking picks its group.
        /// </summary>
        private List<Box.PitStop> SosteMacchina(short carNum)
        {
            List<Box.PitStop> soste = new List<Box.PitStop>();
            if (box != null && giri != null && setup != null)
            {
                List<Lap> classifica = giri.ClassificaGara(setup, -1, panPrinc.qualifyMode);
                if (classifica != null)
                {
                    int indice = classifica.FindIndex(l => l != null && l.CarNumber == carNum);
                    if (indice >= 0 && indice < box.listaSoste.Count)
                        soste.AddRange(box.listaSoste[indice]);
                }
            }
            return soste;
        }

        /// <summary>
        /// Adds the car's block to the stints resume, or rewrites it in place when it is already
        /// in the grid, so refr changes nothing. One column per stint; AbsLongest keeps the
        /// largest stint count of the cars shown and sets the number of columns.
        /// </summary>
        private void AddCarStintsResume(short carNum, string carName, bool refr)
        {
            List<List<Lap>> stints = StintsMacchina(carNum);
            if (stints.Count > AbsLongest)
                AbsLongest = stints.Count;
            AggiungiColonne("Stint ", AbsLongest);

            int primaRiga = TrovaBlocco(carName, numRowsStintR);
            if (primaRiga < 0)
            {
                primaRiga = AggiungiBlocco(carName, intestazioniStint);
                // New rows take the state of the row items of the Hide menu, since hideRow only
                // toggles the rows already in the grid.
                List<ToolStripMenuItem> voci = VociRigheNascoste();
                for (int k = 0; k < voci.Count && k < numRowsStintR; k++)
                {
                    if (voci[k].Checked)
                        dataGridView1.Rows[primaRiga + k].Visible = false;
                }
            }

            List<Box.PitStop> soste = SosteMacchina(carNum);
            // Driving time of each driver up to the stint being written.
            Dictionary<string, int> tempoPilota = new Dictionary<string, int>();
            for (int c = 0; c < dataGridView1.Columns.Count; c++)
            {
                PulisciColonnaBlocco(primaRiga, numRowsStintR, c);
                if (c < stints.Count)
                {
                    List<Lap> stint = stints[c];
                    Lap ultimo = stint[stint.Count - 1];
                    bool chiuso = (ultimo.Flag & Commons.INLAP) == Commons.INLAP;
                    int durata = 0;
                    int bagnati = 0;
                    foreach (Lap lap in stint)
                    {
                        durata += lap.LapTime;
                        if ((lap.Flag & Commons.WETLAP) == Commons.WETLAP)
                            bagnati++;
                    }
                    string pilota = stint[0].DriverName ?? "";
                    int tempo = 0;
                    tempoPilota.TryGetValue(pilota, out tempo);
                    tempo += durata;
                    tempoPilota[pilota] = tempo;

                    // A stint counts as wet when most of its laps are wet.
                    string condizione = (bagnati * 2 > stint.Count) ? "Wet" : "Dry";
                    int media = giri.Medie(stint, carNum, "LapTime", condizione, includeSafety);
                    int veloce = new BestLap().FindBestLapInStint(stint);

                    DataGridViewRowCollection righe = dataGridView1.Rows;
                    righe[primaRiga + (int)StintsResumeGridColumns.Driver].Cells[c].Value = pilota;
                    // "laps/stint time": RinfrescaColori compares the number before the slash.
                    righe[primaRiga + (int)StintsResumeGridColumns.Length].Cells[c].Value = stint.Count + "/" + Commons.ToTimeStringComm(durata, "hh:mm:ss");
                    // Times are written as mm:ss.000, the pattern RinfrescaColori reads back; an
                    // empty Fastest cell is skipped there, while "--:--" reads as 0.
                    righe[primaRiga + (int)StintsResumeGridColumns.Average].Cells[c].Value = (media > 0) ? Commons.ToTimeStringComm(media, "mm:ss.000") : "--:--";
                    if (veloce < Commons.MSPERDAY - 1)
                        righe[primaRiga + (int)StintsResumeGridColumns.Fastest].Cells[c].Value = Commons.ToTimeStringComm(veloce, "mm:ss.000");
                    // The stop that closed stint c is the car's stop c in the Box file.
                    if (chiuso && c < soste.Count)
                        righe[primaRiga + (int)StintsResumeGridColumns.PitStop].Cells[c].Value = Commons.ToTimeStringComm(soste[c].duration, "mm:ss.000");
                    righe[primaRiga + (int)StintsResumeGridColumns.EquipageTotalTime].Cells[c].Value = Commons.ToTimeStringComm(tempo, "hh:mm:ss");
                    if (chiuso)
                        righe[primaRiga + (int)StintsResumeGridColumns.inHourColumn].Cells[c].Value = Commons.ToTimeStringComm(ultimo.ToDFL, "hh:mm:ss");
                }
            }
        }

        /// <summary>
        /// Rewrites the car's stints resume block with the current laps (added if missing).
        /// </summary>
        private void AggiornaCarStintsResume(short carNum, string carName)
        {
            AddCarStintsResume(carNum, carName, false);
        }

        private void RemoveCarStintsResume(short carNum, string carName)
        {
            RimuoviBlocco(carName, numRowsStintR);
        }

        /// <summary>
        /// Adds the car's block to the pit stops resume, or rewrites it in place when it is
        /// already in the grid, so refr changes nothing. One column per stop: driver of the in-lap,
        /// lap, time of day in, duration, total duration, fuel and laps since the previous stop.
        /// </summary>
        private void AddCarPitStops(short carNum, string carName, bool refr)
        {
            List<Box.PitStop> soste = SosteMacchina(carNum);
            AggiungiColonne("Pit ", soste.Count);

            int primaRiga = TrovaBlocco(carName, numRowsPitR);
            if (primaRiga < 0)
                primaRiga = AggiungiBlocco(carName, intestazioniSoste);

            List<Lap> giriAuto = giri.ListaGiriMacchina(carNum);
            int giroPrecedente = 0;
            for (int c = 0; c < dataGridView1.Columns.Count; c++)
            {
                PulisciColonnaBlocco(primaRiga, numRowsPitR, c);
                if (c < soste.Count)
                {
                    Box.PitStop sosta = soste[c];
                    Lap giroIn = giriAuto.Find(l => l.LapNumber == sosta.lapNumber);
                    DataGridViewRowCollection righe = dataGridView1.Rows;
                    if (giroIn != null)
                        righe[primaRiga].Cells[c].Value = giroIn.DriverName;
                    righe[primaRiga + 1].Cells[c].Value = sosta.lapNumber.ToString();
                    righe[primaRiga + 2].Cells[c].Value = Commons.ToTimeStringComm(sosta.inHour, "hh:mm:ss");
                    righe[primaRiga + 3].Cells[c].Value = Commons.ToTimeStringComm(sosta.duration, "mm:ss.000");
                    righe[primaRiga + 4].Cells[c].Value = Commons.ToTimeStringComm(sosta.totDuration, "mm:ss.000");
                    righe[primaRiga + 5].Cells[c].Value = sosta.estFuel.ToString("0.00");
                    righe[primaRiga + 6].Cells[c].Value = (sosta.lapNumber - giroPrecedente).ToString();
                    giroPrecedente = sosta.lapNumber;
                }
            }
        }

        private void RemoveCarPitStops(short carNum, string carName)
        {
            RimuoviBlocco(carName, numRowsPitR);
        }

        #endregion

        #region percent analisys

        /// <summary>
        /// Index of the percent analysis row whose "Car" cell is carName, or -1.
        /// </summary>
        private int TrovaRigaPercent(string carName)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (carName.Equals(r.Cells["Car"].Value))
                    return r.Index;
            }
            return -1;
        }

        private void RemoveCarPercent(short carNum, string carName)
        {
            int riga = TrovaRigaPercent(carName);
            if (riga >= 0)
                dataGridView1.Rows.RemoveAt(riga);
        }

        /// <summary>
        /// Recomputes the car's percent analysis row from lt. AddCarPercent appends, so the new
        /// row is moved back to the place of the old one; a car without a row is added.
        /// </summary>
        private void AggiornaCarPercent(List<Lap> lt, short carNum, string carName, bool refr)
        {
            int riga = TrovaRigaPercent(carName);
            if (riga < 0)
            {
                AddCarPercent(lt, carNum, carName, refr);
            }
            else
            {
                dataGridView1.Rows.RemoveAt(riga);
                AddCarPercent(lt, carNum, carName, refr);
                DataGridViewRow nuova = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
                dataGridView1.Rows.RemoveAt(nuova.Index);
                dataGridView1.Rows.Insert(riga, nuova);
            }
        }

        #endregion

        /// <summary>
        /// Renames a car whose name changed in the setup: its entry in the car list, its Versus
        /// item and the rows that carry its name as block header. indice is the car's
        /// place in setupList, which gives its old name in vecchioSetup; numero is the car number.
        /// </summary>
        private void AggiornaNomeTraccia(int indice, string nuovoNome, short numero)
        {
            string vecchio = numero + " " + vecchioSetup.Nome[indice];
            string nuovo = numero + " " + nuovoNome;

            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                if (checkedListBox1.Items[i].ToString().Equals(vecchio))
                {
                    // Replacing the item drops its check, so it is set again with ItemCheck
                    // detached: the car stays selected and nothing is added or removed.
                    bool selezionata = checkedListBox1.GetItemChecked(i);
                    checkedListBox1.ItemCheck -= new ItemCheckEventHandler(this.myCheckedListBox1);
                    checkedListBox1.Items[i] = nuovo;
                    checkedListBox1.SetItemChecked(i, selezionata);
                    if (!opening)
                        checkedListBox1.ItemCheck += new ItemCheckEventHandler(this.myCheckedListBox1);
                }
            }

            if (this.Name.Contains("GapList"))
            {
                foreach (ToolStripItem voce in menuGapVersus.DropDownItems)
                {
                    if (voce.Name.Equals(vecchio))
                    {
                        voce.Name = nuovo;
                        voce.Text = nuovo;
                    }
                }
            }

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (vecchio.Equals(r.HeaderCell.Value))
                    r.HeaderCell.Value = nuovo;
            }
        }
    }
}
