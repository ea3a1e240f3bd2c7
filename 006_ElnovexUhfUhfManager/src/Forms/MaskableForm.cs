using System.Drawing;
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// A form that can be covered by a mask showing a title and a text while a long operation runs
    /// (Mask); the controls under the mask take no input until UnMask removes it.
    /// </summary>
    public class MaskableForm : Form
    {
        private Panel maskPanel;
        private Label maskLabel;

        public void Mask(string title, string text)
        {
            if (maskPanel == null)
            {
                maskLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Arial", 12F) };
                maskPanel = new Panel { Dock = DockStyle.Fill, BackColor = Color.WhiteSmoke };
                maskPanel.Controls.Add(maskLabel);
            }
            maskLabel.Text = title + "\n\n" + text;
            Controls.Add(maskPanel);
            maskPanel.BringToFront();
            UseWaitCursor = true;
        }

        public void UnMask()
        {
            if (maskPanel != null)
            {
                Controls.Remove(maskPanel);
            }
            UseWaitCursor = false;
        }
    }
}
