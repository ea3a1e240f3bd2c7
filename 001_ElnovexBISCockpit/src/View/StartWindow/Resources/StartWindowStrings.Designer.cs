using System.Resources;

namespace Elnovex.BISCockpit.View.StartWindow.Resources
{
    /// <summary>
    /// The strings of the start window (StartWindowStrings.resx), in the current UI culture.
    /// </summary>
    public class StartWindowStrings
    {
        static readonly ResourceManager resourceMan = new ResourceManager("Elnovex.BISCockpit.View.StartWindow.Resources.StartWindowStrings", typeof(StartWindowStrings).Assembly);

        public static string StartScreen_Button_01 { get { return resourceMan.GetString("StartScreen_Button_01"); } }
    }
}
