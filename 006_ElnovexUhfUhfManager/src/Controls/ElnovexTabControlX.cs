using System.Drawing;
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Controls
{
    /// <summary>
    /// The program's tab control: a TabControl whose background colour is set by myBackColor.
    /// </summary>
    public class ElnovexTabControlX : TabControl
    {
        public Color myBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }
}
