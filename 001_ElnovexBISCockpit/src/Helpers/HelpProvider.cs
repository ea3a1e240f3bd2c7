using System;
using System.IO;
using System.Windows.Forms;

namespace Elnovex.BISCockpit.Helpers
{
    /// <summary>
    /// Opens a page ("html/....htm") of the compiled help file next to the program.
    /// </summary>
    public static class HelpProvider
    {
        public const string HelpFile = "BISCockpit.chm";

        public static void ShowHelpTopic(string topic)
        {
            Help.ShowHelp(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HelpFile), HelpNavigator.Topic, topic);
        }
    }
}
