namespace Elnovex.BISCockpit.View.MainWindow.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UCParamIoLinkStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UCParamIoLinkStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.UCParamIoLinkStrings", typeof(UCParamIoLinkStrings).Assembly);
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
        
        public static string GroupBoxCycleTime_Header {
            get {
                return ResourceManager.GetString("GroupBoxCycleTime_Header", resourceCulture);
            }
        }
        
        public static string GroupBoxIOPort2Func_Header {
            get {
                return ResourceManager.GetString("GroupBoxIOPort2Func_Header", resourceCulture);
            }
        }
        
        public static string GroupBoxIOPort4Func_Header {
            get {
                return ResourceManager.GetString("GroupBoxIOPort4Func_Header", resourceCulture);
            }
        }
        
        public static string GroupBoxParameterServer_Header {
            get {
                return ResourceManager.GetString("GroupBoxParameterServer_Header", resourceCulture);
            }
        }
        
        public static string GroupBoxProcessData_Header {
            get {
                return ResourceManager.GetString("GroupBoxProcessData_Header", resourceCulture);
            }
        }
        
        public static string GroupBoxSafeState_Header {
            get {
                return ResourceManager.GetString("GroupBoxSafeState_Header", resourceCulture);
            }
        }
        
        public static string GroupBoxValidation_Header {
            get {
                return ResourceManager.GetString("GroupBoxValidation_Header", resourceCulture);
            }
        }
        
        public static string IOPort2Func_NcInput_Content {
            get {
                return ResourceManager.GetString("IOPort2Func_NcInput_Content", resourceCulture);
            }
        }
        
        public static string IOPort2Func_NoInput_Content {
            get {
                return ResourceManager.GetString("IOPort2Func_NoInput_Content", resourceCulture);
            }
        }
        
        public static string IOPort2Func_Output_Content {
            get {
                return ResourceManager.GetString("IOPort2Func_Output_Content", resourceCulture);
            }
        }
        
        public static string IOPort4Func_IOL_Content {
            get {
                return ResourceManager.GetString("IOPort4Func_IOL_Content", resourceCulture);
            }
        }
        
        public static string IOPort4Func_IOL_NC_Content {
            get {
                return ResourceManager.GetString("IOPort4Func_IOL_NC_Content", resourceCulture);
            }
        }
        
        public static string IOPort4Func_IOL_NO_Content {
            get {
                return ResourceManager.GetString("IOPort4Func_IOL_NO_Content", resourceCulture);
            }
        }
        
        public static string IOPort4Func_IOL_OUT_Content {
            get {
                return ResourceManager.GetString("IOPort4Func_IOL_OUT_Content", resourceCulture);
            }
        }
        
        public static string IOPort4Func_IOL_SIO_NC_Content {
            get {
                return ResourceManager.GetString("IOPort4Func_IOL_SIO_NC_Content", resourceCulture);
            }
        }
        
        public static string IOPort4Func_IOL_SIO_NO_Content {
            get {
                return ResourceManager.GetString("IOPort4Func_IOL_SIO_NO_Content", resourceCulture);
            }
        }
        
        public static string IsBase0_Content {
            get {
                return ResourceManager.GetString("IsBase0_Content", resourceCulture);
            }
        }
        
        public static string IsBase1_Content {
            get {
                return ResourceManager.GetString("IsBase1_Content", resourceCulture);
            }
        }
        
        public static string IsBase2_Content {
            get {
                return ResourceManager.GetString("IsBase2_Content", resourceCulture);
            }
        }
        
        public static string LabelBase_Content {
            get {
                return ResourceManager.GetString("LabelBase_Content", resourceCulture);
            }
        }
        
        public static string LabelCycleTimeCalced_Content {
            get {
                return ResourceManager.GetString("LabelCycleTimeCalced_Content", resourceCulture);
            }
        }
        
        public static string LabelDeviceID_Content {
            get {
                return ResourceManager.GetString("LabelDeviceID_Content", resourceCulture);
            }
        }
        
        public static string LabelIOPort2Func_Content {
            get {
                return ResourceManager.GetString("LabelIOPort2Func_Content", resourceCulture);
            }
        }
        
        public static string LabelIOPort4Func_Content {
            get {
                return ResourceManager.GetString("LabelIOPort4Func_Content", resourceCulture);
            }
        }
        
        public static string LabelMulitplier_Content {
            get {
                return ResourceManager.GetString("LabelMulitplier_Content", resourceCulture);
            }
        }
        
        public static string LabelProcessDataInputLength_Content {
            get {
                return ResourceManager.GetString("LabelProcessDataInputLength_Content", resourceCulture);
            }
        }
        
        public static string LabelProcessDataOutputLength_Content {
            get {
                return ResourceManager.GetString("LabelProcessDataOutputLength_Content", resourceCulture);
            }
        }
        
        public static string LabelSerialNumber_Content {
            get {
                return ResourceManager.GetString("LabelSerialNumber_Content", resourceCulture);
            }
        }
        
        public static string LabelVendorID_Content {
            get {
                return ResourceManager.GetString("LabelVendorID_Content", resourceCulture);
            }
        }
        
        public static string ParameterServerClear_Content {
            get {
                return ResourceManager.GetString("ParameterServerClear_Content", resourceCulture);
            }
        }
        
        public static string ParameterServerDisabled_Content {
            get {
                return ResourceManager.GetString("ParameterServerDisabled_Content", resourceCulture);
            }
        }
        
        public static string ParameterServerDownload_Content {
            get {
                return ResourceManager.GetString("ParameterServerDownload_Content", resourceCulture);
            }
        }
        
        public static string ParameterServerEnabled_Content {
            get {
                return ResourceManager.GetString("ParameterServerEnabled_Content", resourceCulture);
            }
        }
        
        public static string ParameterServerUpload_Content {
            get {
                return ResourceManager.GetString("ParameterServerUpload_Content", resourceCulture);
            }
        }
        
        public static string ValidationCompatible_Content {
            get {
                return ResourceManager.GetString("ValidationCompatible_Content", resourceCulture);
            }
        }
        
        public static string ValidationIdentical_Content {
            get {
                return ResourceManager.GetString("ValidationIdentical_Content", resourceCulture);
            }
        }
        
        public static string ValidationOff_Content {
            get {
                return ResourceManager.GetString("ValidationOff_Content", resourceCulture);
            }
        }
    }
}
