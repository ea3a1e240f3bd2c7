using System.Drawing;
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Controls
{
    /// <summary>
    /// The program's push button: a Button whose face colours, corner radius, glow and text position
    /// are set by the designer code; the caption is ButtonText.
    /// </summary>
    public class ElnovexButton : Button
    {
        public Color BaseColor { get; set; }

        public Color ButtonColor { get; set; }

        public int CornerRadius { get; set; }

        public Color GlowColor { get; set; }

        public bool IsGlow { get; set; }

        public int TextPosition { get; set; }

        public string ButtonText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
