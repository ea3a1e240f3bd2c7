using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.IO;
using System.ComponentModel;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BISCockpit.View.CommonResources;


using Elnovex.BISCockpit.View.InterfaceWindow;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel.Interface;


using Elnovex.BIS;
using Elnovex.BIS.Enumerations;

using Microsoft.Win32;
using Elnovex.BISCockpit;


namespace Elnovex.BISCockpit
{
    // ===========================================================================
    /// <summary>
    /// View Class MainWindow
    /// </summary>
    public partial class MainWindow : Window
    {
        #region private fields
        //#################################################################################
        private ResourceDictionary rs6_dictionary = null;
        /// <summary>
        /// Menu items of the Language menu; Language_Click walks this list so that only the clicked
        /// item stays checked. It is empty until InitLists fills it in Window_Loaded.
        /// </summary>
        private List<object> LangList;
        /// <summary>
        /// Items that itemUsers_Click toggles exclusively; InitLists clears it and adds nothing.
        /// </summary>
        private List<object> UsersList;
        /// <summary>
        /// The four System menu items (C, L, M, V); System_Click checks the sender among them and
        /// unchecks the rest.
        /// </summary>
        private List<object> SystemList;

        /// <summary>
        /// Prompt text for the save-settings question in Window_Closing; it stays null until
        /// Language_Click applies a culture and reads it from MessageStrings.
        /// </summary>
        private string AppMessBox_SaveSettings = null;
        #endregion
        //#################################################################################

        public InfoScreen infowindow = null;
        /// <summary>
        /// The interface dialog opened by itemIF_Click; kept so a second open first closes the old
        /// one and Window_Closed can close it.
        /// </summary>
        private InterfaceWindow View_InterfaceWindow = null;


        // ----------------------------------------------------------------------------
        /// <summary>
        /// PopulateLists
        /// </summary>
        private void InitLists()
        {
            // Fills the menu lists that the click handlers use for exclusive check marks; it must
            // run before SetLanguageMenu or System_Click can mark the right item.
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "InitLists", "" });

            // Clearing first keeps the lists free of duplicates if InitLists is called more than
            // once.
            LangList.Clear();
            LangList.Add(itemEng);
            LangList.Add(itemGer);
            
            UsersList.Clear();

            SystemList.Clear();
            SystemList.Add(itemBIS_C);
            SystemList.Add(itemBIS_L);
            SystemList.Add(itemBIS_M);
            SystemList.Add(itemBIS_V);
                       
            // The selected head is restored from settings together with the lists, so the view
            // model starts on the last used head.
            App.ViewModel_MainWindow.CurrentHead = Properties.Settings.Default.Current_Head;
            
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "InitLists", "" });
        }
        // ----------------------------------------------------------------------------

        //#################################################################################

        #region public part
        //#################################################################################
        public MainWindow()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "MainWindow", "" });

            // Must come first: the named elements (tab items, menu items) used below exist only
            // after the XAML is loaded.
            InitializeComponent();

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, new string[] { "MainWindow", "MainWindow", "", "InitializeComponent done!" });


            // Created empty here and filled later in InitLists; until then the language and system
            // loops in the click handlers have nothing to check.
            LangList = new List<object>(0);
            UsersList = new List<object>(0);
            SystemList = new List<object>(0);
            
            // Each tab receives a new Grid holding a user control owned by App; a WPF element can
            // have only one visual parent, so these shared App instances are attached here and
            // nowhere else.
            Grid grid1 = new Grid();
            grid1.Children.Add(App.UCView_Init);                        // InitView wird per UserControl angebunden
            tabItemInit.Content = grid1;

            Grid grid2 = new Grid();
            grid2.Children.Add(App.UCView_RWDataManip);                 // Read_WriteView wird per UserControl angebunden
            tabItemReadWrite.Content = grid2;

            Grid grid3 = new Grid();
            grid3.Children.Add(App.AppUC_View_obj);                 // AppView wird per UserControl angebunden
            tabItemApp.Content = grid3;

            Grid grid4 = new Grid();
            grid4.Children.Add(App.UCView_Param);                   // Parameterview wird per UserControl angebunden
            tabItemParam.Content = grid4;

            Grid grid5 = new Grid();
            grid5.Children.Add(App.UCView_Cmds);                   // CommandView wird per UserControl angebunden
            tabItemCommands.Content = grid5;

            // The tab item style dictionary is merged into the window resources after the tabs are
            // populated; the relative URI is resolved against the application package.
            rs6_dictionary = new ResourceDictionary();
            rs6_dictionary.Source = new Uri("View/Styles/ShapelyTabItem.xaml", UriKind.RelativeOrAbsolute);
            Resources.MergedDictionaries.Add(rs6_dictionary);

            
            // Applies the saved culture and data file names early; LangList is still empty here,
            // so only the culture and file names change and no check mark is set yet.
            SetLanguageMenu();

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "MainWindow", "" });
        }
        // .......................................................................................        
        private void stackPanel1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
                // Lets the user move the window by dragging the panel; DragMove requires the left
                // button to be pressed, which this event guarantees.
                this.DragMove();
        }
        // .......................................................................................        
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "Window_SizeChanged", "" });

            // Sizes the data grid from the window size with fixed margins: for an 800 x 1200
            // window, row 1 becomes 575 high and column 0 becomes 990 wide.
            int aheigth = (int)(ActualHeight);
            int awidth = (int)(ActualWidth);

            // grid2 here is the named grid from the XAML, not the local Grid created in the
            // constructor.
            grid2.RowDefinitions[1].Height = new GridLength(aheigth - 225);
            grid2.ColumnDefinitions[0].Width = new GridLength(awidth - (210));

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "Window_SizeChanged", "ActualHeight " + ActualHeight.ToString() + ", ActualWidth " + ActualWidth.ToString() });
        }
        // .......................................................................................
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "Window_Loaded", "" });

            // InitLists must run before SetLanguageMenu so that the saved language item can now be
            // checked in LangList.
            InitLists();
            SetLanguageMenu();

            // Load last Options and Set the MenuPoint 
            // Options are stored in Static App  Properties.Settings.Default in load_settings via App.load_Settings in susequent Dispatcher 
            // which actives the Settings.Default
            StructConnect last_connect_options = new StructConnect("");

            // Rebuilds the last connection options from the stored settings; only the system and
            // category are used directly below, the whole structure is passed on at the end.
            last_connect_options.LastPort = Properties.Settings.Default.Current_Port;
            last_connect_options.LastNIC = Properties.Settings.Default.Current_NIC;
            last_connect_options.LastIP = Properties.Settings.Default.Current_IP;

            last_connect_options.BISSystem = Properties.Settings.Default.Current_BISSystem;
            last_connect_options.BISDeviceCategory = Properties.Settings.Default.Current_BISCategory;

            // Each BIS V head's system index is restored from its own setting.
            App.ViewModel_MainWindow.CurrentSysV0_Index = Properties.Settings.Default.Current_HeadV0_SysIndex;
            // Each BIS V head keeps its own system index, so four separate settings are copied
            // into the view model.
            App.ViewModel_MainWindow.CurrentSysV1_Index = Properties.Settings.Default.Current_HeadV1_SysIndex;
            App.ViewModel_MainWindow.CurrentSysV2_Index = Properties.Settings.Default.Current_HeadV2_SysIndex;
            App.ViewModel_MainWindow.CurrentSysV3_Index = Properties.Settings.Default.Current_HeadV3_SysIndex;

            // The interface view model gets system and category before any autoconnect, so
            // Connect_Disconnect uses the restored selection.
            App.Interface_ViewModel.Current_BISSystem = last_connect_options.BISSystem;
            App.Interface_ViewModel.Current_BISCategory = last_connect_options.BISDeviceCategory;

            // The key handler is attached to the application's main window, so MainWindow_KeyUp
            // sees the window as sender for keys not handled elsewhere.
            Application.Current.MainWindow.KeyUp += new KeyEventHandler(MainWindow_KeyUp);

            // If Autoconnect is enabled - "Click" Connect
            if (App.Interface_ViewModel.IsAutoconnectAtStart)
            {
                // Autoconnect follows the same steps as F5: clear the loaded version flag, force
                // single-port TCP and toggle the connection.
                App.IsVerInfo_OK = false;                   // Clear existing version of loaded file
                
                App.Interface_ViewModel.Current_IsTcpMultiPort = false;                
                
                App.Interface_ViewModel.Connect_Disconnect();           // Establish Connection

                // Re-applies the saved language after connecting, since connecting may have
                // changed culture-dependent state.
                SetLanguageMenu();
            }

            // Hands the restored options to OnStatusMessageChanged as if a status change had
            // arrived, which runs System_Click for the matching System menu item.
            OnStatusMessageChanged(this, new EArgStatusChanged(last_connect_options));

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "Window_Loaded", "" });
        }
        // .......................................................................................
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "Window_Closing", "" });
            // Brute force abort possibly existing threads
            //
            MainWindowViewModel windowViewModel_Obj = DataContext as MainWindowViewModel;
            // Polling is stopped before settings are saved and the communicator is disconnected,
            // so the background tag-ID thread can leave its loop.
            windowViewModel_Obj.DoPollTagID = false;            // PollTagId() Background thread will be exited

            // The prompt appears only when App reports changed settings; otherwise closing goes
            // straight to the disconnect.
            if (App.CheckChangedSettings())
            {
                MessageBoxButton button = MessageBoxButton.YesNo;
                MessageBoxImage image = MessageBoxImage.Question;
                // Display message box
                MessageBoxResult result = MessageBox.Show(AppMessBox_SaveSettings, App.MessBoxCaption, button, image);

                // Process message box results
                switch (result)
                {
                    case MessageBoxResult.Yes:
                        {
                            try      // Save actual settings data, last used interface and options
                            {
                                // The checked language is written to CurrentLocalization first, so
                                // SaveSettings persists it and SetLanguageMenu can restore it next
                                // start.
                                GetLanguageMenu();
                                App.SaveSettings();

                                // The per-user data folder is created on first save, before the
                                // repository is serialized into it.
                                if (!Directory.Exists(App.BISCockpit_AppDataPath))
                                {
                                    Directory.CreateDirectory(App.BISCockpit_AppDataPath);
                                    TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, new string[] { "MainWindow", "Window_Closing", "", "Created directory: " + App.BISCockpit_AppDataPath });
                                }                                

                                // The file name follows the active language from Language_Click,
                                // e.g. LastDataset_DE.xml for German and LastDataset.xml for
                                // English.
                                App.ViewModel_MainWindow.SerializeBistagElementRepository(App.BISCockpit_AppDataPath + "\\" + App.CurrentDataFile);
                            }
                            catch (Exception ex)
                            {
                                // A failed save is only traced as a warning; the window still
                                // closes and the connection is still dropped.
                                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "Window_Closing", "", ex.Message });
                            }
                        }
                        break;

                    case MessageBoxResult.Cancel:
                        break;

                    case MessageBoxResult.No:
                        break;
                }
            }

            // Runs for every answer of the prompt and also when no prompt was shown.
            App.CommunicatorObj.Disconnect();

            // Removing a new delegate instance works because delegates with the same target and
            // method compare equal.
            Application.Current.MainWindow.KeyUp -= new KeyEventHandler(MainWindow_KeyUp);

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "Window_Closing", "" });
        }
       
        // .......................................................................................
        private void Window_Closed(object sender, EventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "Window_Closed", "" });

            // Child windows are closed and released with the main window so no dialog stays open
            // after it is gone.
            if (View_InterfaceWindow != null)
            {
                View_InterfaceWindow.Close();
                View_InterfaceWindow = null;
            }
            
            if (infowindow != null)
            {
                infowindow.Close();
                infowindow = null;
            }

            GC.Collect();

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "Window_Closed", "" });
        }
        // .......................................................................................
        private void Info_Click(object sender, EventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "Info_Click", "" });

            // Only one info screen exists at a time; an open one is closed and collected before a
            // new one is shown.
            if (infowindow != null)
            {
                infowindow.Close();
                infowindow = null;

                GC.Collect();	// Force GC so no disposed Image-Access
            }
            
            infowindow = new InfoScreen();
            infowindow.Show();
            
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "Info_Click", "" });
        }
        // .......................................................................................
        private void Language_Click(object sender, EventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "Language_Click", "" });

            try
            {
                // Radio-style behavior: only the clicked item is checked. When called from
                // SetLanguageMenu before InitLists the list is empty and nothing changes here.
                foreach (Object o in LangList)
                {
                    if (o == sender)
                        ((MenuItem)o).IsChecked = true;
                    else
                        ((MenuItem)o).IsChecked = false;
                }

                CultureInfo ci = null;

                // Each language item name selects a culture plus a default data file and a
                // per-user data file; an unknown name leaves ci null and nothing below runs.
                if (((MenuItem)sender).Name == "itemEng")
                {
                    // English uses the invariant culture, whose Name is empty, so no LangEventArgs
                    // is created for it below.
                    ci = new CultureInfo("");

                    App.DefaultDataFile = @"Data/BisTags.xml";
                    App.CurrentDataFile = @"LastDataset.xml";
                }
                if (((MenuItem)sender).Name == "itemGer")
                {
                    ci = new CultureInfo("de-DE");

                    App.DefaultDataFile = @"Data/BisTags_DE.xml";
                    App.CurrentDataFile = @"LastDataset_DE.xml";
                }
                if (((MenuItem)sender).Name == "itemFre")
                {
                    ci = new CultureInfo("fr-FR");

                    App.DefaultDataFile = @"Data/BisTags_FR.xml";
                    App.CurrentDataFile = @"LastDataset_FR.xml";
                }
                if (((MenuItem)sender).Name == "itemIta")
                {
                    ci = new CultureInfo("it-IT");

                    App.DefaultDataFile = @"Data/BisTags_IT.xml";
                    App.CurrentDataFile = @"LastDataset_IT.xml";
                }
                if (((MenuItem)sender).Name == "itemSpa")
                {
                    ci = new CultureInfo("es-ES");

                    App.DefaultDataFile = @"Data/BisTags_ES.xml";
                    App.CurrentDataFile = @"LastDataset_ES.xml";
                }
                if (((MenuItem)sender).Name == "itemHun")
                {
                    ci = new CultureInfo("hu-HU");

                    App.DefaultDataFile = @"Data/BisTags_HU.xml";
                    App.CurrentDataFile = @"LastDataset_HU.xml";
                }

                if (((MenuItem)sender).Name == "itemPor")
                {
                    ci = new CultureInfo("pt-BR");

                    App.DefaultDataFile = @"Data/BisTags_BR.xml";
                    App.CurrentDataFile = @"LastDataset_BR.xml";
                }

                if (ci != null)
                {
                    // Both formatting and UI resources of the current thread switch to the chosen
                    // culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

                    //Request user info change
                    Elnovex.BIS.LangEventArgs eArg = null;
                    // For English eArg stays null, so subscribers of RequestLanguageChange receive
                    // null arguments and must handle that.
                    if (ci.Name.Length > 0)
                    {
                        string lang_name = ci.Name;
                        eArg = new Elnovex.BIS.LangEventArgs(lang_name);
                    }
                    if (RequestLanguageChange != null)
                        RequestLanguageChange(this, eArg);

                    if (e != null)      // e is not empty when reading the ini without File/Settings
                    {
                        // Only a real menu click passes non-null event args; calls from
                        // SetLanguageMenu pass null and skip reloading the tag repository from the
                        // per-user file and the default data file.
                        App.ViewModel_MainWindow.DeSerializeBistagElementRepository(App.BISCockpit_AppDataPath + "\\" + App.CurrentDataFile, App.DefaultDataFile);
                    }

                    // Read after the culture switch, so the closing prompt uses the text for the
                    // new culture.
                    AppMessBox_SaveSettings = MessageStrings.AppMessBox_SaveSettings;
                }
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "Language_Click", "", "Exception: " + ex.Message });
            }

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "Language_Click", "" });
        }
        // .......................................................................................
        // Will be set from connect command via Interface_Viewmodel
        public void OnStatusMessageChanged(object sender, EArgStatusChanged e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "OnStatusMessageChanged", "" });

            // The category is compared with the System menu item names, the same value
            // System_Click stores as Current_BISCategory.
            string currentsystem = e.Current_BISCategory;

            ItemCollection itemColl = itemSystem.Items;
            
            foreach (MenuItem menuitem in itemColl)
            {
                if (menuitem.Name == currentsystem)
                {
                    // Reuses the click logic with null args; if no item name matches, no system is
                    // selected.
                    System_Click(menuitem, null);
                }
            }
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "OnStatusMessageChanged", "" });
        }
        // .......................................................................................
        private void SetLanguageMenu()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "SetLanguageMenu", "" });

            // Only en-US and de-DE are restored; any other stored value leaves the current culture
            // unchanged.
            if (Properties.Settings.Default.CurrentLocalization == "en-US")
                Language_Click(itemEng, null);
            else
                if (Properties.Settings.Default.CurrentLocalization == "de-DE")
                Language_Click(itemGer, null);

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "SetLanguageMenu", "" });
        }
        // .......................................................................................
        private void GetLanguageMenu()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "GetLanguageMenu", "" });

            // Inverse of SetLanguageMenu: the checked item decides the stored culture; if neither
            // is checked the setting stays as it was.
            if (itemEng.IsChecked)
                Properties.Settings.Default.CurrentLocalization = "en-US";
            else 
                if (itemGer.IsChecked)
                    Properties.Settings.Default.CurrentLocalization = "de-DE";

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "GetLanguageMenu", "" });
        }
        // .......................................................................................
        // forward language selection event from menu to read_writeview.. no usercontrololindings in xaml
        // user_info handles reload language specific assay
        public event EventHandler RequestLanguageChange;
        // .......................................................................................
        private void System_Click(object sender, EventArgs e)
        {
            // Selects a BIS system: checks its menu item, sets visibility of head controls, tabs
            // and config menus, then stores system and category in the interface view model.
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "System_Click", "" });

            //Abort cyclic read of actual tag-id,will be activated by App.CommunicatorObj.Connect of Interface_ViewModel
            if (!App.IsVerInfo_OK)
            {
                // Tag-ID polling is stopped unless a verified version is loaded; the connect in
                // Interface_ViewModel restarts it.
                App.ViewModel_MainWindow.DoPollTagID = false;
            }

            // These defaults stay in effect when sender is not in SystemList: every item is
            // unchecked and category "" with system 0 are stored.
            string Sys = "";
            string Cat = "";
            BISSystem zBISsys = 0;

            try
            {
                foreach (Object o in SystemList)
                {
                    if (o == sender)
                    {
                        ((MenuItem)o).IsChecked = true;

                        // The header text chooses the BISSystem value and the name becomes the
                        // category; a header outside the four cases keeps system 0.
                        Sys = ((MenuItem)sender).Header.ToString();
                        Cat = ((MenuItem)sender).Name.ToString();

                        bool IsMulti = false;
                        bool IsSingle = false;
                        Visibility bVis = Visibility.Hidden;

                        // Only BIS C sets IsSingle and only BIS V sets IsMulti; BIS L and BIS M
                        // take the else branches of both checks.
                        switch (Sys)
                        {
                            case "BIS C":
                                zBISsys = BISSystem.BIS_C;
                                IsSingle = true;
                            break;

                            case "BIS L":
                                zBISsys = BISSystem.BIS_L;
                            break;

                            case "BIS M":
                                zBISsys = BISSystem.BIS_M;
                            break;

                            case "BIS V":
                                zBISsys = BISSystem.BIS_V;
                                IsMulti = true;
                            break;
                        }

                        if (IsSingle)
                        {
                            // The all-head block size list is shown for BIS C only; the poll
                            // control is visible in both branches.
                            App.ViewModel_MainWindow.Block_Size_List_AllHead_Visibility = Visibility.Visible;
                            App.ViewModel_MainWindow.DoPollTagID_Visibility = Visibility.Visible;
                        }
                        else
                        {
                            App.ViewModel_MainWindow.Block_Size_List_AllHead_Visibility = Visibility.Hidden;
                            App.ViewModel_MainWindow.DoPollTagID_Visibility = Visibility.Visible;
                        }
   
                        if (IsMulti)
                        {
                            // Heads at index 2 and 3 are used only by BIS V, so
                            // UCViewModel_Head_List needs at least four entries.
                            App.UCViewModel_Head_List[2].IsHeadCheked_Visible = Visibility.Visible;
                            App.UCViewModel_Head_List[3].IsHeadCheked_Visible = Visibility.Visible;
                            
                            tabItemParam.Visibility = Visibility.Visible;
                            tabItemCommands.Visibility = Visibility.Visible;
                            
                            itemConfig.Visibility = itemConfigBash.Visibility = Visibility.Visible;
                            
                            bVis = Visibility.Visible;
                        }
                        else
                        {
                            // If the Param tab is active when it is about to collapse, focus moves
                            // to the Read/Write tab first.
                            if (tabItemParam.Visibility != Visibility.Hidden)
                            {
                                if (tabItemParam.IsSelected == true)
                                {
                                    App.View_MainWindow.SetFocusTabReadWrite();
                                }
                            }

                            App.UCViewModel_Head_List[2].IsHeadCheked_Visible = Visibility.Hidden;
                            App.UCViewModel_Head_List[3].IsHeadCheked_Visible = Visibility.Hidden;

                            bVis = Visibility.Hidden;

                            tabItemParam.Visibility = Visibility.Collapsed;
                            tabItemCommands.Visibility = Visibility.Collapsed;
                            
                            itemConfig.Visibility = itemConfigBash.Visibility = Visibility.Collapsed;
                        }

                        // Every head gets the same V-control visibility: visible for BIS V, hidden
                        // otherwise.
                        foreach (UCHeadViewModel UC_Head in App.UCViewModel_Head_List)
                        {
                            UC_Head.V_Controls = bVis;
                            UC_Head.V_Controls_Blocksize_Vis = Visibility.Hidden;     // Controls are managed by App
                        }
                        // A width of NaN means automatic sizing; width 0 removes the collapsed
                        // config items from the menu bar layout.
                        if (itemConfig.Visibility == Visibility.Visible)
                            itemConfig.Width = itemConfigBash.Width = Double.NaN;
                        else
                            itemConfig.Width = itemConfigBash.Width = 0;

                        // Forces the menu to rearrange at once after the width and visibility
                        // changes.
                        MainMenu.UpdateLayout();
                    }
                    else
                    {
                        ((MenuItem)o).IsChecked = false;
                    }
                }

                // disconnect barrier
                if (App.Interface_ViewModel.Current_BISCategory != Cat && App.CommunicatorObj.IsConnected)
                {
                    // Changing to another category while connected calls Connect_Disconnect, so
                    // the link is not kept for a system it was not made for.
                    App.Interface_ViewModel.Connect_Disconnect();       // Interface_ViewModel.xaml.cs
                }

                // Stored last, after the disconnect check, so the check compares against the
                // previous category.
                App.Interface_ViewModel.Current_BISSystem = zBISsys;
                App.Interface_ViewModel.Current_BISCategory = Cat;
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "System_Click", "", "Exception: " + ex.Message });
            }

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "System_Click", "" });
        }
        #endregion
        //#################################################################################

 
        #region private part
        //#################################################################################
        // .......................................................................................
        private void MainWindow_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Keys are read from the window-wide KeyUp subscription; F2, F5 and F8 act only
                // when the main window itself is the sender.
                System.Windows.Input.Key Hkey = e.Key;

                if (Hkey == Key.F1)     // Do help
                {
                    MainWindowViewModel windowViewModel_Obj = DataContext as MainWindowViewModel;
				    if (windowViewModel_Obj != null)
				        {
                            // Default help page, used when the sender is not a TabItem, for
                            // example when Help_Click passes null.
                            string helpFile = "html/ea6f56e9-5942-4494-abcd-a14f4ff88340.htm";  // Config/Params

                            // With a TabItem as sender the page is chosen by tab name, and
                            // DoSkipHelpEvent is set after the help command runs.
                            if (sender != null && sender is System.Windows.Controls.TabItem)
                            {
                                string tabActive = ((System.Windows.Controls.TabItem)sender).Name;

                                switch (tabActive)
                                {
                                    case "tabItemReadWrite":
                                        helpFile = "html/8b1cea67-dba2-4686-b691-e6caf97d2856.htm";
                                        break;
                                    case "tabItemInit":
                                        helpFile = "html/bdf32e87-00fe-493f-a892-15a04d43e16d.htm";  //Init
				                        break;
                                    case "tabItemApp":
                                        helpFile = "html/8b3e8b40-f4fd-448c-b1e2-a8ebd666bb3e.htm";  // App
				                        break;
                                }
                                windowViewModel_Obj.HelpCommand.Execute(helpFile);
                                App.ViewModel_MainWindow.DoSkipHelpEvent = true;
                            }
                            else
                            {
                                windowViewModel_Obj.HelpCommand.Execute(helpFile);
                            }
				        }
                }

                else if (Hkey == Key.F8)        // Do connect/disconnect
                {
                    // Except MenuItem (will not work here)
                    if (sender != Application.Current.MainWindow)
                    {
                        // Keys arriving from a menu item are ignored for connect/disconnect.
                        return;
                    }
                    else
                    {
                        // Polling is stopped before the connection changes so the background
                        // thread does not wait on the device.
                        App.ViewModel_MainWindow.DoPollTagID = false;       // Abort parallelthread /o problem when waiting in USB

                        // <something is wrong> status info not cleared when OFF_LINE
                        if (App.ViewModel_MainWindow.StatusMessage != "" && App.CommunicatorObj != null)
                        {
                            // A pending status while offline is cleared and the key press ends
                            // there, so this F8 press does not connect.
                            if (!App.CommunicatorObj.IsConnected)
                            {
                                App.ViewModel_MainWindow.StatusMessage = "";
                                App.ViewModel_MainWindow.ConnectState = "";
                                App.ViewModel_MainWindow.ConnectInfo = "";
                                return;
                            }
                        }

                        // Same sequence as autoconnect and F5: clear the version flag, force
                        // single-port TCP, toggle the connection.
                        App.IsVerInfo_OK = false;                   // Clear existing version of loaded file

                        App.Interface_ViewModel.Current_IsTcpMultiPort = false;

                        App.Interface_ViewModel.Connect_Disconnect();           // Interface_ViewModel.xaml.cs
                    }
                }
                else if (Hkey == Key.I && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)          // CTRL I shows about screen
                {
                    // Reached through App.View_MainWindow, the same public infowindow field
                    // Info_Click manages; only one info screen is kept.
                    if (App.View_MainWindow.infowindow != null)
                    {
                        App.View_MainWindow.infowindow.Close();
                        App.View_MainWindow.infowindow = null;

                        GC.Collect();	// Force GC so no disposed Image-Access
                    }

                    App.View_MainWindow.infowindow = new InfoScreen();
                    App.View_MainWindow.infowindow.Show();
                }
                else if (Hkey == Key.F2)        // Opens InterfaceWindow
                {
                    if (sender != Application.Current.MainWindow)
                    {
                        return;
                    }
                    // Calls the menu handler with placeholder arguments; itemIF_Click does not
                    // read them.
                    itemIF_Click(new Object(), new RoutedEventArgs());
                }
                else if (Hkey == Key.F5)     // Forces connect
                {
                    if (sender != Application.Current.MainWindow)
                    {
                        return;
                    }

                    // F5 skips the status clearing of F8 and always toggles the connection.
                    App.IsVerInfo_OK = false;                   // Clear existing version of loaded file
                    App.Interface_ViewModel.Current_IsTcpMultiPort = false;

                    App.Interface_ViewModel.Connect_Disconnect();        // connect/disconnect
                }
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "MainWindow_KeyUp", "", "Exception: " + ex.Message });
            }
        }
        // .......................................................................................
        private void itemUsers_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "itemUsers_Click", "" });

            try
            {
                // Radio-style check marks among UsersList entries; a sender not in the list leaves
                // every entry unchecked.
                foreach (Object o in UsersList)
                {
                    if (o == sender)
                        ((MenuItem)o).IsChecked = true;
                    else
                        ((MenuItem)o).IsChecked = false;
                }
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "itemUsers_Click", "", "Exception: " + ex.Message });
            }

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "itemUsers_Click", "" });
        }
        // .......................................................................................
        private void itemIF_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "itemIF_Click", "" });

            // Closes and collects an earlier interface dialog so only one exists.
            if (View_InterfaceWindow != null)
            {
                View_InterfaceWindow.Close();
                View_InterfaceWindow = null;

                GC.Collect();	// Force GC so no disposed Image-Access
            }

            View_InterfaceWindow = new InterfaceWindow(this);
            ResourceDictionary myResourceDictionary = new ResourceDictionary();

            this.IsEnabled = false;         //Hauptfenster disablen
            View_InterfaceWindow.Owner = this;

            // ShowDialog is queued on the dispatcher and runs after this handler returns, so the
            // enable on the next line executes before the dialog opens.
            Application.Current.Dispatcher.BeginInvoke((Action)(() => View_InterfaceWindow.ShowDialog()));
            
            this.IsEnabled = true;          //Hauptfenster enablen

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "itemIF_Click", "" });
        }
        // .......................................................................................
        // forward managed readmode (changed by the Readmode button) to dependent viewmodels
        public event EventHandler<ReadModeChangedEventArgs> RequestReadModeChanged;
        // .......................................................................................
        public void RButtonMode_ReadRW_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "RButtonMode_ReadRW_Click", "" });

            // IsChecked is a nullable bool; an indeterminate state counts as not read mode.
            if (RButtonMode_Read.IsChecked == true)
            {
                App.IsReadMode = true;
            }
            else
            {
                App.IsReadMode = false;
            }

            if (App.IsReadMode == true)
            {
                // In read mode the Init tab is disabled; if it is active, focus moves to the
                // Read/Write tab first.
                if (tabItemInit.IsSelected == true)
                {
                    App.View_MainWindow.SetFocusTabReadWrite();
                }
                
                tabItemInit.IsEnabled = false;
            }
            else
            {
                tabItemInit.IsEnabled = true;
            }

            if (RequestReadModeChanged != null)
            {
                // Subscribers receive the new read mode and whether the connected system is a BIS
                // L 400_035; the RoutedEventArgs is passed as sender.
                RequestReadModeChanged(e, new ReadModeChangedEventArgs(App.IsReadMode,App.CommunicatorObj.IsSystem_BIS_L_400_035));  // Is Sys 400_035 installed? 
            }

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "RButtonMode_ReadRW_Click", "" });
        }

        private void tabItemReadWrite_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        // .......................................................................................
        private void Help_Click(object sender, RoutedEventArgs e)
        {
            // Builds a synthetic F1 key event and passes a null sender, so the default help page
            // is opened.
            KeyEventArgs keycode = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.F1);
            MainWindow_KeyUp(null, keycode);
        }
        // .......................................................................................
        public void SetFocusTabReadWrite()
        {
            // Used by System_Click and the read-mode handler to move away from a tab that is about
            // to be collapsed or disabled.
            tabItemReadWrite.Focus();
        }

        // .......................................................................................
        private void ConfigOpen_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "ConfigOpen_Click", "" });
            try
            {
                // Loading runs directly, so its exceptions are caught and traced here.
                App.UCViewModel_Param.ParameterDataLoadFromFile();
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "ConfigOpen_Click", "", "Exception: " + ex.Message });
            }
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "ConfigOpen_Click", "" });
        }
        // .......................................................................................
        private void ConfigSave_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "MainWindow", "ConfigSave_Click", "" });
            try
            {
                // The save is queued on the dispatcher; this try covers only the queuing, and
                // exceptions from the save itself occur later, outside it.
                Application.Current.Dispatcher.BeginInvoke((Action)(() => App.UCViewModel_Param.ParameterDataSaveToFile()));
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "MainWindow", "ConfigSave_Click", "", "Exception: " + ex.Message });
            }

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "MainWindow", "ConfigSave_Click", "" });
        }

        #endregion
        //#################################################################################
    }
}
