namespace Elnovex.BISCockpit.View.MainWindow.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCInitStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCInitStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.UCInitStrings", typeof(UCInitStrings).Assembly);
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
        
        public static string UCInitViewModel_Button_gen_Decr_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_Button_gen_Decr_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_Button_gen_Incr_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_Button_gen_Incr_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_ButtonReadOnly_Init_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_ButtonReadOnly_Init_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_ButtonReadOnly_Read_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_ButtonReadOnly_Read_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_ButtonReadOnly_Write_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_ButtonReadOnly_Write_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_Byte_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_Byte_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_CheckBox_gen_dec_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_CheckBox_gen_dec_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_CheckboxReadOnly_usecrc_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_CheckboxReadOnly_usecrc_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_CR60_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_CR60_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_CRC_Check_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_CRC_Check_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_GroupBox_gen_2_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_GroupBox_gen_2_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_GroupBoxC60R_1_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_GroupBoxC60R_1_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_GroupBoxReadOnly_2_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_GroupBoxReadOnly_2_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_radioButton_bcd {
            get {
                return ResourceManager.GetString("UCInitViewModel_radioButton_bcd", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_radioButton_hex {
            get {
                return ResourceManager.GetString("UCInitViewModel_radioButton_hex", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_ReadOnly_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_ReadOnly_Title", resourceCulture);
            }
        }
        
        public static string UCInitViewModel_Start_Title {
            get {
                return ResourceManager.GetString("UCInitViewModel_Start_Title", resourceCulture);
            }
        }
    }
}
