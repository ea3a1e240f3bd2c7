namespace Elnovex.BISCockpit.View.MainWindow.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCParamDeviceStrings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCParamDeviceStrings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.UCParamDeviceStrings", typeof(UCParamDeviceStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string ButtonGetParam_Content
        {
            get
            {
                return ResourceManager.GetString("ButtonGetParam_Content", resourceCulture);
            }
        }

        public static string ButtonSetParam_Content
        {
            get
            {
                return ResourceManager.GetString("ButtonSetParam_Content", resourceCulture);
            }
        }

        public static string GroupDeviceParameter_Header
        {
            get
            {
                return ResourceManager.GetString("GroupDeviceParameter_Header", resourceCulture);
            }
        }

        public static string GroupEnergySaving_Header
        {
            get
            {
                return ResourceManager.GetString("GroupEnergySaving_Header", resourceCulture);
            }
        }

        public static string GroupHeadsEnabled_Header
        {
            get
            {
                return ResourceManager.GetString("GroupHeadsEnabled_Header", resourceCulture);
            }
        }

        public static string GroupHMI_Header
        {
            get
            {
                return ResourceManager.GetString("GroupHMI_Header", resourceCulture);
            }
        }

        public static string GroupSocketPortMode_Header
        {
            get
            {
                return ResourceManager.GetString("GroupSocketPortMode_Header", resourceCulture);
            }
        }

        public static string Head1_Content
        {
            get
            {
                return ResourceManager.GetString("Head1_Content", resourceCulture);
            }
        }

        public static string Head2_Content
        {
            get
            {
                return ResourceManager.GetString("Head2_Content", resourceCulture);
            }
        }

        public static string Head3_Content
        {
            get
            {
                return ResourceManager.GetString("Head3_Content", resourceCulture);
            }
        }

        public static string Head4_Content
        {
            get
            {
                return ResourceManager.GetString("Head4_Content", resourceCulture);
            }
        }

        public static string HMI_Locked_Content
        {
            get
            {
                return ResourceManager.GetString("HMI_Locked_Content", resourceCulture);
            }
        }

        public static string IsEnergySaving_Content
        {
            get
            {
                return ResourceManager.GetString("IsEnergySaving_Content", resourceCulture);
            }
        }

        public static string IsMultimode_Content
        {
            get
            {
                return ResourceManager.GetString("IsMultimode_Content", resourceCulture);
            }
        }

        public static string IsSinglemode_Content
        {
            get
            {
                return ResourceManager.GetString("IsSinglemode_Content", resourceCulture);
            }
        }
    }
}
