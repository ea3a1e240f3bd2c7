#pragma warning disable 1591

namespace Elnovex.BISCockpit.View.MainWindow.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MainStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainStrings() {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.MainStrings", typeof(MainStrings).Assembly);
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

        public static string MainWindowViewModel_AttentionMessage {
            get {
                return ResourceManager.GetString("MainWindowViewModel_AttentionMessage", resourceCulture);
            }
        }

        public static string MainWindowViewModel_CapacityTitle {
            get {
                return ResourceManager.GetString("MainWindowViewModel_CapacityTitle", resourceCulture);
            }
        }

        public static string MainWindowViewModel_Command_EditBISTagMap {
            get {
                return ResourceManager.GetString("MainWindowViewModel_Command_EditBISTagMap", resourceCulture);
            }
        }

        public static string MainWindowViewModel_Command_ViewBISTagMap {
            get {
                return ResourceManager.GetString("MainWindowViewModel_Command_ViewBISTagMap", resourceCulture);
            }
        }

        public static string MainWindowViewModel_CTPresentTitle {
            get {
                return ResourceManager.GetString("MainWindowViewModel_CTPresentTitle", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemConfig {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemConfig", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemConfigDefault {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemConfigDefault", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemConfigOpen {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemConfigOpen", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemConfigSave {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemConfigSave", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemDevType {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemDevType", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemEng {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemEng", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemExit {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemExit", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemFre {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemFre", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemGer {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemGer", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHead1 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHead1", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHead2 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHead2", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHead3 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHead3", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHead4 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHead4", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHelp {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHelp", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHelpMenu {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHelpMenu", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemHun {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemHun", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemIF {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemIF", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemInfo {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemInfo", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemIta {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemIta", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemLang {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemLang", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemNormal {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemNormal", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemPor {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemPor", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemProg {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemProg", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemRS232 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemRS232", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemRWHead {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemRWHead", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemService {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemService", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemSpa {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemSpa", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemSystem {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemSystem", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemTCPIP {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemTCPIP", resourceCulture);
            }
        }

        public static string MainWindowViewModel_ItemUsers {
            get {
                return ResourceManager.GetString("MainWindowViewModel_ItemUsers", resourceCulture);
            }
        }

        public static string MainWindowViewModel_MainWindowTitle {
            get {
                return ResourceManager.GetString("MainWindowViewModel_MainWindowTitle", resourceCulture);
            }
        }

        public static string MainWindowViewModel_SysInfoTitle {
            get {
                return ResourceManager.GetString("MainWindowViewModel_SysInfoTitle", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TabItemAPP {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TabItemAPP", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TabItemInit {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TabItemInit", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TabItemParam {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TabItemParam", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TabItemRW {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TabItemRW", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TagPresenceTitle {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TagPresenceTitle", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TagTypeTitle {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TagTypeTitle", resourceCulture);
            }
        }

        public static string MainWindowViewModel_Title_ItemBlockSize {
            get {
                return ResourceManager.GetString("MainWindowViewModel_Title_ItemBlockSize", resourceCulture);
            }
        }

        public static string MainWindowViewModel_Title_ItemBlockSize1 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_Title_ItemBlockSize1", resourceCulture);
            }
        }

        public static string MainWindowViewModel_Title_ItemBlockSize2 {
            get {
                return ResourceManager.GetString("MainWindowViewModel_Title_ItemBlockSize2", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TitleBisTagElems {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TitleBisTagElems", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TitleControl {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TitleControl", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TitleGBoxMode {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TitleGBoxMode", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TitleRButtonMode_Read {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TitleRButtonMode_Read", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TitleRButtonMode_RW {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TitleRButtonMode_RW", resourceCulture);
            }
        }

        public static string MainWindowViewModel_TitleStatus {
            get {
                return ResourceManager.GetString("MainWindowViewModel_TitleStatus", resourceCulture);
            }
        }
    }
}
