/*
 * Builds a fixed-size, screen-centred start window that shows a stretched start image, with the
 * assembly name and version centred over it.
 */
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Properties;

namespace SyriLin
{
    /// <summary>
    /// The start picture shown on its own thread while the program starts; closing it cancels the
    /// start (Program.OnSplashScreenClosed).
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 280);
            BackColor = Color.White;
            BackgroundImage = Resources.UHF_start;
            // Stretch scales the image to the 480 by 280 client area set above.
            BackgroundImageLayout = ImageLayout.Stretch;
            Text = typeof(SplashScreen).Assembly.GetName().Name;

            // The label reads Text, so it must come after Text is set; filling the form with a
            // transparent background keeps the image visible behind the two lines.
            Controls.Add(new Label
            {
                Text = Text + "\n" + Elnovex.Uhf.UhfManager.Utility.Version.GetVersionString(),
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
                Font = new Font("Arial", 14F)
            });
        }
    }
}
