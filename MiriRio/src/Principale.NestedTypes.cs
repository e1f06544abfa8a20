/*
 * Declares helper types nested in the main form. Two tool strip items each wrap a standard control
 * through ToolStripControlHost so it can sit inside a strip. A set of delegate signatures has
 * parameters describing race data such as car numbers, sectors, lap times, colours, chat messages
 * and client lists.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Media;
using System.Runtime.Remoting;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms.DataVisualization.Charting;


namespace MiriRio
{
    public partial class Principale : System.Windows.Forms.Form
    {

        /// <summary>
        /// These flags let the Windows Forms designer offer this item on ToolStrip and StatusStrip
        /// controls only.
        /// </summary>
        [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
        public class ToolStripScrollingItem : ToolStripControlHost
        {
            public string Value;
            /// <summary>
            /// The base constructor receives a new DateTimePicker, which becomes the hosted
            /// Control. Value is a separate string field set to fixed text.
            /// </summary>
            public ToolStripScrollingItem()
                : base(new DateTimePicker())
            {
                Value = "Testing the scroll text....";
                this.Visible = true;
                this.Enabled = true;
            }
        }

        public class ToolStripTraceBarItem : ToolStripControlHost
        {
            /// <summary>
            /// Wraps a new TrackBar with default settings. Its range and events are reached through
            /// the inherited Control property.
            /// </summary>
            public ToolStripTraceBarItem()
                : base(new TrackBar())
            {

            }
        }

        public delegate void DelegateWriteMsg();
        public delegate void DelegateUpdateAll();
        public delegate void DelegateUpdateTimeLabel(string label);
        public delegate void DelegateUpdateStatusLabel(string label);
        public delegate void DelegateUpdateLedBoardStatusLabel(string label);
        public delegate void DelegateBestLap(string driver, int lap, int laptime);
        public delegate void DelegateRestartUDP();
        public delegate void DelegateChat(string send, string msg);
        /// <summary>
        /// Car, sector and lap numbers are passed as short. secTime, secHour and inPit are passed
        /// as int.
        /// </summary>
        public delegate void DelegateRankingSectors(short carNum, short sec, short lapNow, int secTime, int secHour, int inPit);
        public delegate void DelegateUpdateRaceMode();
        public delegate void DelegatePitAlert();
        public delegate void DelegateUpdateClientList(List<string> listaClient);
        public delegate void DelegateCommonMode(System.Windows.Forms.TabPage tp, string gf, System.Windows.Forms.ToolStripMenuItem s1);
        public delegate void DelegateCommonScales(System.Windows.Forms.TabPage tp, GraphForm gf, short scalaX, short scalaY);
        public delegate void DelegateLedStatus(byte c, string r1, string r2, string r3, string r4);
        public delegate void DelegateUpdateColors(short carNum, string nome, Color col);
        public delegate void DelegateUpdateRunningSettings();
        public delegate void DelegateUpdateRefresh();

    }
}
