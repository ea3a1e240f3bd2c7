namespace Elnovex.BISCockpit.View.MainWindow.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCParamHeadStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCParamHeadStrings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.UCParamHeadStrings", typeof(UCParamHeadStrings).Assembly);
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

        public static string ChkBoxCrc16_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxCrc16_Content", resourceCulture);
            }
        }

        public static string ChkBoxCustomCmd_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxCustomCmd_Content", resourceCulture);
            }
        }

        public static string ChkBoxDynamic_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxDynamic_Content", resourceCulture);
            }
        }

        public static string ChkBoxLedOnOff_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxLedOnOff_Content", resourceCulture);
            }
        }

        public static string ChkBoxReduceTxPower_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxReduceTxPower_Content", resourceCulture);
            }
        }

        public static string ChkBoxSlowDetection_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxSlowDetection_Content", resourceCulture);
            }
        }

        public static string ChkBoxTagPresent_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxTagPresent_Content", resourceCulture);
            }
        }

        public static string ChkBoxTypSrn_Content
        {
            get
            {
                return ResourceManager.GetString("ChkBoxTypSrn_Content", resourceCulture);
            }
        }

        public static string GroupAutoRead_Header
        {
            get
            {
                return ResourceManager.GetString("GroupAutoRead_Header", resourceCulture);
            }
        }

        public static string GroupEngergySaving_Header
        {
            get
            {
                return ResourceManager.GetString("GroupEngergySaving_Header", resourceCulture);
            }
        }

        public static string GroupHeadX_Header
        {
            get
            {
                return ResourceManager.GetString("GroupHeadX_Header", resourceCulture);
            }
        }

        public static string GroupTag_Header
        {
            get
            {
                return ResourceManager.GetString("GroupTag_Header", resourceCulture);
            }
        }

        public static string LabelByteLength_Content
        {
            get
            {
                return ResourceManager.GetString("LabelByteLength_Content", resourceCulture);
            }
        }

        public static string LabelCompCounter_Content
        {
            get
            {
                return ResourceManager.GetString("LabelCompCounter_Content", resourceCulture);
            }
        }

        public static string LabelStartAddress_Content
        {
            get
            {
                return ResourceManager.GetString("LabelStartAddress_Content", resourceCulture);
            }
        }

        public static string LabelTagtype_Content
        {
            get
            {
                return ResourceManager.GetString("LabelTagtype_Content", resourceCulture);
            }
        }

        public static string TagType_AllTTypes_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_AllTTypes_Content", resourceCulture);
            }
        }

        public static string TagType_BISC32_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_BISC32_Content", resourceCulture);
            }
        }

        public static string TagType_BISC64_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_BISC64_Content", resourceCulture);
            }
        }

        public static string TagType_EM4x02_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_EM4x02_Content", resourceCulture);
            }
        }

        public static string TagType_HITAG1_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_HITAG1_Content", resourceCulture);
            }
        }

        public static string TagType_HITAGS_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_HITAGS_Content", resourceCulture);
            }
        }

        public static string TagType_ISO15653_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_ISO15653_Content", resourceCulture);
            }
        }

        public static string TagType_Mifare_Content
        {
            get
            {
                return ResourceManager.GetString("TagType_Mifare_Content", resourceCulture);
            }
        }
    }
}
