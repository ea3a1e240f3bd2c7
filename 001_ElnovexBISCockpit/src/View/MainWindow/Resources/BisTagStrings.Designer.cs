namespace Elnovex.BISCockpit.View.MainWindow.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BisTagStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BisTagStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.BisTagStrings", typeof(BisTagStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BisTagDataViewModel_Data_Title {
            get {
                return ResourceManager.GetString("BisTagDataViewModel_Data_Title", resourceCulture);
            }
        }
        
        public static string BisTagEditViewModel_ByteLength_Title {
            get {
                return ResourceManager.GetString("BisTagEditViewModel_ByteLength_Title", resourceCulture);
            }
        }
        
        public static string BisTagEditViewModel_DataTTip_Content {
            get {
                return ResourceManager.GetString("BisTagEditViewModel_DataTTip_Content", resourceCulture);
            }
        }
        
        public static string BisTagEditViewModel_DeleteMenu_Content {
            get {
                return ResourceManager.GetString("BisTagEditViewModel_DeleteMenu_Content", resourceCulture);
            }
        }
        
        public static string BisTagEditViewModel_EditMenu_Content {
            get {
                return ResourceManager.GetString("BisTagEditViewModel_EditMenu_Content", resourceCulture);
            }
        }
        
        public static string BisTagEditViewModel_EditTTip_Content {
            get {
                return ResourceManager.GetString("BisTagEditViewModel_EditTTip_Content", resourceCulture);
            }
        }
        
        public static string BisTagEditViewModel_NewMenu_Content {
            get {
                return ResourceManager.GetString("BisTagEditViewModel_NewMenu_Content", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ElementAcceptTitle {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ElementAcceptTitle", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ElementIsAvailableTitle {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ElementIsAvailableTitle", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ElementLengthTitle {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ElementLengthTitle", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ElementNameTitle {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ElementNameTitle", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ElementTypeTitle {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ElementTypeTitle", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_Error_MissingElementType {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_Error_MissingElementType", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ETypeOption_ASCII {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ETypeOption_ASCII", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ETypeOption_BCD {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ETypeOption_BCD", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ETypeOption_HEX {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ETypeOption_HEX", resourceCulture);
            }
        }
        
        public static string BisTagElementViewModel_ETypeOption_NotSpecified {
            get {
                return ResourceManager.GetString("BisTagElementViewModel_ETypeOption_NotSpecified", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_Address_Title {
            get {
                return ResourceManager.GetString("BisTagViewModel_Address_Title", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_AvailableTextBlock {
            get {
                return ResourceManager.GetString("BisTagViewModel_AvailableTextBlock", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_DataBisTagMapTitle {
            get {
                return ResourceManager.GetString("BisTagViewModel_DataBisTagMapTitle", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_EditBisTagMapTitle {
            get {
                return ResourceManager.GetString("BisTagViewModel_EditBisTagMapTitle", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_EditElem {
            get {
                return ResourceManager.GetString("BisTagViewModel_EditElem", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_ElemID_Title {
            get {
                return ResourceManager.GetString("BisTagViewModel_ElemID_Title", resourceCulture);
            }
        }

        public static string LoadSettings_Content {
            get {
                return ResourceManager.GetString("LoadSettings_Content", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_Exception_CannotAccept {
            get {
                return ResourceManager.GetString("BisTagViewModel_Exception_CannotAccept", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_Format_Title {
            get {
                return ResourceManager.GetString("BisTagViewModel_Format_Title", resourceCulture);
            }
        }

        public static string SaveSettings_Content {
            get {
                return ResourceManager.GetString("SaveSettings_Content", resourceCulture);
            }
        }

        public static string BisTagViewModel_SpareTextBlock {
            get {
                return ResourceManager.GetString("BisTagViewModel_SpareTextBlock", resourceCulture);
            }
        }
        
        public static string BisTagViewModel_TotalTextBlock {
            get {
                return ResourceManager.GetString("BisTagViewModel_TotalTextBlock", resourceCulture);
            }
        }
    }
}
