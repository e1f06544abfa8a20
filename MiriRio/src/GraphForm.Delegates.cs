using System.Windows.Forms;

namespace MiriRio
{
     partial class GraphForm
    {
        public delegate void DelegateSaveAll(bool s);
    }
}
