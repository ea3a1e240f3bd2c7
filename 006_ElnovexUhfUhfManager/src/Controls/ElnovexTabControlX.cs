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

        /// <summary>
        /// Adds a page with the given text that the view fills.
        /// </summary>
        public void AddTab(string text, Control view)
        {
            var page = new TabPage(text);
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            TabPages.Add(page);
        }
    }
}
