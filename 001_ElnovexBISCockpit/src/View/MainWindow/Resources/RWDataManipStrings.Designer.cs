#pragma warning disable 1591

namespace Elnovex.BISCockpit.View.MainWindow.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RWDataManipStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RWDataManipStrings() {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.RWDataManipStrings", typeof(RWDataManipStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ByteLength_Title {
            get {
                return ResourceManager.GetString("ByteLength_Title", resourceCulture);
            }
        }

        public static string DecHex_Title {
            get {
                return ResourceManager.GetString("DecHex_Title", resourceCulture);
            }
        }

        public static string Decrement_Content {
            get {
                return ResourceManager.GetString("Decrement_Content", resourceCulture);
            }
        }

        public static string Fixedval_Content {
            get {
                return ResourceManager.GetString("Fixedval_Content", resourceCulture);
            }
        }

        public static string Increment_Content {
            get {
                return ResourceManager.GetString("Increment_Content", resourceCulture);
            }
        }

        public static string LoadSaveTitle {
            get {
                return ResourceManager.GetString("LoadSaveTitle", resourceCulture);
            }
        }

        public static string Open_Content {
            get {
                return ResourceManager.GetString("Open_Content", resourceCulture);
            }
        }

        public static string OptDec_Title {
            get {
                return ResourceManager.GetString("OptDec_Title", resourceCulture);
            }
        }

        public static string OptHex_Title {
            get {
                return ResourceManager.GetString("OptHex_Title", resourceCulture);
            }
        }

        public static string Read_Content {
            get {
                return ResourceManager.GetString("Read_Content", resourceCulture);
            }
        }

        public static string RWDataManip_Title {
            get {
                return ResourceManager.GetString("RWDataManip_Title", resourceCulture);
            }
        }

        public static string RWTabTitle_Title {
            get {
                return ResourceManager.GetString("RWTabTitle_Title", resourceCulture);
            }
        }

        public static string Save_Content {
            get {
                return ResourceManager.GetString("Save_Content", resourceCulture);
            }
        }

        public static string Serial_Content {
            get {
                return ResourceManager.GetString("Serial_Content", resourceCulture);
            }
        }

        public static string StartAddress_Title {
            get {
                return ResourceManager.GetString("StartAddress_Title", resourceCulture);
            }
        }

        public static string Startvalue_Title {
            get {
                return ResourceManager.GetString("Startvalue_Title", resourceCulture);
            }
        }

        public static string Write_Content {
            get {
                return ResourceManager.GetString("Write_Content", resourceCulture);
            }
        }
    }
}
