using System.Resources;

namespace Elnovex.BISCockpit.View.MainWindow.Resources
{
    /// <summary>
    /// The strings of the Parameters tab (UCParamStrings.resx), in the current UI culture.
    /// </summary>
    public class UCParamStrings
    {
        static readonly ResourceManager resourceMan = new ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.UCParamStrings", typeof(UCParamStrings).Assembly);

        public static string ButtonGetParam_Content { get { return resourceMan.GetString("ButtonGetParam_Content"); } }
        public static string ButtonSetParam_Content { get { return resourceMan.GetString("ButtonSetParam_Content"); } }
        public static string Device_Title { get { return resourceMan.GetString("Device_Title"); } }
        public static string Head_Title { get { return resourceMan.GetString("Head_Title"); } }
        public static string IoLink_Title { get { return resourceMan.GetString("IoLink_Title"); } }
        public static string Start_Title { get { return resourceMan.GetString("Start_Title"); } }
    }
}
