/*
 * Runs a timer-driven race replay and lets the user reorder the tab control's pages by dragging
 * their headers. Each replay tick advances an elapsed counter by the speed multiplier, stores the
 * stop time in Commons, refreshes the remaining-time label and all updatable items, and holds
 * Commons.Semaphore true for the whole tick. Tab dragging relies on the shared pressedTab field:
 * MouseDown records the tab under the pointer, MouseMove starts the drag once the pointer leaves
 * that tab, and DragOver rebuilds the tab order. Speed-trap panels are added to the selected page
 * under unique numbered names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MiriRio {
    public partial class Principale : Form {

        #region Replay

        private void timerReplay_Tick(object sender, EventArgs e) {
            // The flag is lowered only after UpdateAll returns, so an exception before then leaves
            // it true.
            Commons.Semaphore = true;
            
            // Time since beginning of race
            timerElapsedTick += this.replayJump;
            // The counter is scaled by 1000 before being stored; a counter of 90 gives a StopTime
            // of 90000, which is compared with DurataGara below.
            Commons.StopTime = timerElapsedTick * 1000;

            // Update UI Time remaining
            if (Commons.DurataGara - Commons.StopTime > 0) {
                UpdateTimeLabelMethod("Time Remaining (" + replayJump.ToString() + "x): " + Commons.ToTimeStringComm(Commons.DurataGara - Commons.StopTime, "hh:mm:ss"));
            } else {
                UpdateTimeLabelMethod("Time Remaining: 00:00:00");
            }

            // Update all updatable UI-Items
            UpdateAll();

            Commons.Semaphore = false;
        }

        private void fForwardToolStripMenuItem_Click(object sender, EventArgs e) {
            // Successive clicks give 1, 2, 4, 8, 16, 32 and then 1 again; the wrap only happens if
            // the value reaches exactly 32.
            replayJump = replayJump == 32 ? 1 : replayJump * 2;
            fForwardToolStripMenuItem.Text = "F.Forward (x" + replayJump + ")";
        }

        private void stopReplayToolStripMenuItem_Click(object sender, EventArgs e) {
            startReplayToolStripMenuItem.Image = MiriRio.Properties.Resources.Play_icon;
            startReplayToolStripMenuItem.Text = "Start Replay";
            // Resetting the counter makes the next start begin from zero, while replayJump is
            // kept, so the chosen speed survives a stop.
            timerElapsedTick = 0;
            replayStarted = false;
            replayPaused = false;
            timerReplay.Stop();
        }

        private void startReplayTool(object sender, EventArgs e) { }

        private void MainToolbar_ItemClicked(object sender, ToolStripItemClickedEventArgs e) { }

        private void toolStripButton4_Click(object sender, EventArgs e) {
            string[] coords = new string[4];
            coords[0] = Convert.ToString(600);
            coords[1] = Convert.ToString(400);
            // Half of 400 and half of 600 are subtracted so that a 600 by 400 panel is centred; a
            // control 800 high and 1000 wide gives 200 and 200.
            coords[2] = Convert.ToString(tabControl1.Height/2 - 200);
            coords[3] = Convert.ToString(tabControl1.Width/2 - 300);
            ApriSpeedTraps(coords);
        }

        private void ApriSpeedTraps(string[] coords) {
            string descr = "Speed Traps";
            string name = "SpeedTraps0";
            TabPage currPage = tabControl1.SelectedTab;
            List<Control> sptCtrls = new List<Control>();

            // Check number of existing fields and update the name
            foreach (Control ctrl in currPage.Controls) {
                // Contains matches the text anywhere in a control's name, not only at its start.
                if (ctrl.Name.Contains("SpeedTraps"))
                    sptCtrls.Add(ctrl);
            }
            if (sptCtrls.Count() > 0) {
                // The highest number is used; the text after "SpeedTraps" (10 characters) must parse
                // as an integer or Convert.ToInt32 throws.
                int counter = sptCtrls.Max(c => Convert.ToInt32(c.Name.Remove(0, 10))) + 1;
                // With SpeedTraps0 and SpeedTraps3 present, the maximum is 3 and the new name is
                // SpeedTraps4, so gaps are never refilled.
                name = "SpeedTraps" + counter;
            }

            SpeedForm sptForm = new SpeedForm(descr, name, coords, setup, currPage, openingLayout, this, giri);
            currPage.Controls.Add(sptForm);
            sptForm.Visible = true;
            sptForm.BringToFront();
            sptForm.Name = name;
        }


        #endregion Replay




        #region Arrange Tabs

        /// <summary>
        /// Set on MouseDown and cleared on MouseUp or when a drag begins, so each press starts at
        /// most one drag.
        /// </summary>
        private TabPage pressedTab;

        private void tabControl1_MouseDown(object sender, MouseEventArgs e) {
            base.OnMouseDown(e);
            // Mouse event coordinates are already relative to the sender, so no conversion is
            // needed here. The drag starts only when the pointer leaves the pressed tab, so a
            // double-click on a tab still reaches DoubleClick.
            Point pt = new Point(e.X, e.Y);
            pressedTab = GetTabPageByTab(pt);
        }

        private void tabControl1_MouseUp(object sender, MouseEventArgs e) { pressedTab = null; }

        private void tabControl1_MouseMove(object sender, MouseEventArgs e) {
            TabPage page = pressedTab;
            if (page != null && e.Button == MouseButtons.Left && GetTabPageByTab(e.Location) != page) {
                pressedTab = null;
                DoDragDrop(page, DragDropEffects.All);
            }
        }

        private void tabControl1_DragOver(object sender, DragEventArgs e) {
            base.OnDragOver(e);
            Point pt = new Point(e.X, e.Y);
            // Drag event coordinates are screen coordinates and must be converted to the tab
            // control's own before hit-testing its tab rectangles.
            pt = tabControl1.PointToClient(pt);
            TabPage page = GetTabPageByTab(pt);
            if (page != null) {
                if (e.Data.GetDataPresent(typeof(TabPage))) {
                    e.Effect = DragDropEffects.Move;
                    TabPage current = (TabPage)e.Data.GetData(typeof(TabPage));
                    int currentIndex = FindIndex(current);
                    int pageIndex = FindIndex(page);
                    // The list is rebuilt without the dragged page, and that page is then inserted
                    // at the hovered page's index.
                    if (currentIndex != pageIndex) {
                        //need to move tabpage
                        ArrayList arr = new ArrayList();
                        for (int i = 0; i < tabControl1.TabPages.Count; i++) {
                            if (i != currentIndex)
                                arr.Add(tabControl1.TabPages[i]);
                        }
                        // Pages A B C D with A dragged over C give B C D, and inserting at 2 gives
                        // B C A D; D dragged over B gives A D B C.
                        arr.Insert(pageIndex, current);
                        tabControl1.TabPages.Clear();
                        tabControl1.TabPages.AddRange((TabPage[])arr.ToArray(typeof(TabPage)));
                        // The dragged page is selected again after the pages are cleared and
                        // re-added.
                        tabControl1.SelectedTab = current;
                    }
                }
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        #endregion Arrange Tabs


        #region methods

        /// <summary>
        /// Returns the first page whose header rectangle contains the point, or null when the point
        /// is not on any header.
        /// </summary>
        private TabPage GetTabPageByTab(Point pt) {
            TabPage page = null;
            for (int i = 0; i < tabControl1.TabPages.Count; i++) {
                if (tabControl1.GetTabRect(i).Contains(pt)) {
                    page = tabControl1.TabPages[i];
                    break;
                }
            }
            return page;
        }

        private int FindIndex(TabPage page) {
            for (int i = 0; i < tabControl1.TabPages.Count; i++) {
                if (tabControl1.TabPages[i] == page)
                    return i;
            }
            // Returns -1 when the page is not in the control.
            return -1;
        }

        #endregion methods
    }
}
