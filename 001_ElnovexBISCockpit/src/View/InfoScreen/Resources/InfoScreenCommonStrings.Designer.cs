using System.Resources;

namespace Elnovex.BISCockpit.View.InfoScreen.Resources
{
    /// <summary>
    /// The strings of the info window that do not depend on the language (InfoScreenCommonStrings.resx), in the current UI culture.
    /// </summary>
    public class InfoScreenCommonStrings
    {
        static readonly ResourceManager resourceMan = new ResourceManager("Elnovex.BISCockpit.View.InfoScreen.Resources.InfoScreenCommonStrings", typeof(InfoScreenCommonStrings).Assembly);

        public static string InfoScreenCommon_EMailAddress { get { return resourceMan.GetString("InfoScreenCommon_EMailAddress"); } }
        public static string InfoScreenCommon_Homepage { get { return resourceMan.GetString("InfoScreenCommon_Homepage"); } }
        public static string InfoScreenCommon_PostAddress01 { get { return resourceMan.GetString("InfoScreenCommon_PostAddress01"); } }
        public static string InfoScreenCommon_PostAddress02 { get { return resourceMan.GetString("InfoScreenCommon_PostAddress02"); } }
        public static string InfoScreenCommon_PostAddress03 { get { return resourceMan.GetString("InfoScreenCommon_PostAddress03"); } }
        public static string InfoScreenCommon_Terms { get { return resourceMan.GetString("InfoScreenCommon_Terms"); } }
    }
}
