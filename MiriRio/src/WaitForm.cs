using System.Windows.Forms;

namespace MiriRio
{
    /// <summary>A small "please wait" window shown while a long job runs.</summary>
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }
    }
}
