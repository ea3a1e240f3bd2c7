/*
 * Hosts the device, head and IO-Link parameter views, which are shared App instances, in three
 * tabs and lets callers show or hide each group. Showing a group makes its tab visible, moves the
 * tab to the front of the tab control, selects it and focuses it. Hiding only sets visibility, so
 * the tab keeps its place in the item list. Head parameter boxes can be enabled all together or
 * limited to one head in multiport mode. F1 runs the view model's HelpCommand with a help page
 * chosen by the tab that raised the key event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Diagnostics;
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// Interaction logic for UCParamView.xaml
    /// </summary>
    public partial class UCParamView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Controls shown or hidden together with each tab. The Enable and Disable methods walk
        /// whatever these lists hold.
        /// </summary>
        private List<System.Windows.Controls.Control> Device_UIList = new List<System.Windows.Controls.Control>(0);
        private List<System.Windows.Controls.Control> Head_UIList = new List<System.Windows.Controls.Control>(0);
        private List<System.Windows.Controls.Control> IoLink_UIList = new List<System.Windows.Controls.Control>(0);

        // Tab shortcut - Last lost focused tab item.
        private System.Windows.Controls.TabItem LastLostFocusedTab = null; 

        public UCParamView()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCParamView", "UCParamView", "");
            InitializeComponent();
            // Each child view is a single shared App instance, so it can have only this one WPF
            // parent at a time.
            Grid_Device.Children.Add(App.UCView_ParamDevice);
            Grid_Head.Children.Add(App.UCView_ParamHead);
            Grid_IoLink.Children.Add(App.UCView_ParamIoLink);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCParamView", "UCParamView", "");
        }

        #region Enable/Disable Parameter Boxes/Tabs
        /// <summary>
        /// Enables the group box on four head boxes, so App.UCView_ParamHeadBox must hold at least
        /// four entries.
        /// </summary>
        public void Enable_Head_ParamBox()
        {
            for (int i = 0; i < 4; i++)
                App.UCView_ParamHeadBox[i].groupHeadX.IsEnabled = true;
        }
        public void Enable_Head_ParamBox(Heads head, bool isMultiport)
        {
            if (!isMultiport)
            { Enable_Head_ParamBox(); return; }

            // Maps the enum value to a box index: 49 gives index 0 and 52 gives index 3. Any other
            // value matches no box, so all four boxes end up disabled.
            int headIndex = ((int)head) - 49;
            for (int i = 0; i < 4; i++)
            {
                // Every box is written, so the matching head is enabled and all the others are
                // explicitly disabled, not left as they were.
                App.UCView_ParamHeadBox[i].groupHeadX.IsEnabled = (i == headIndex)?true : false;
            }
        }




        /// <summary>
        /// The scan keeps the last matching index. If obj is not among the items, only its
        /// visibility and focus change.
        /// </summary>
        public void EnableTabItem(System.Windows.Controls.TabItem obj)
        {
            obj.Visibility = System.Windows.Visibility.Visible;

            //select tab item
            int index = -1, i = 0;
            for (i = 0; i < tabControlUCParam.Items.Count; i++)
            {
                if (tabControlUCParam.Items[i] == obj)
                {
                    index = i;
                }
            }

            if (index > -1)
            {
                // Removing the tab and reinserting it at 0 moves it to the front. It is selected
                // only once it is back in the collection.
                tabControlUCParam.Items.RemoveAt(index);
                tabControlUCParam.Items.Insert(0, obj);
                obj.IsSelected = true;
            }
            // Focus is requested even when the tab was not found in the items.
            obj.Focus();
        }


        /// <summary>
        /// Show all controls for Device.
        /// </summary>
        public void Enable_Device_controls()
        {
            foreach (System.Windows.Controls.Control ctrl in Device_UIList)
            {
                ctrl.Visibility = System.Windows.Visibility.Visible;
            }
            EnableTabItem(tabItemDevice);
        }

        /// <summary>
        /// Hide all controls for Device.
        /// </summary>
        public void Disable_Device_controls()
        {
            // The tab stays in the items at its current position. The matching Enable call moves
            // it back to the front.
            tabItemDevice.Visibility = System.Windows.Visibility.Hidden;
            foreach (System.Windows.Controls.Control ctrl in Device_UIList)
                ctrl.Visibility = System.Windows.Visibility.Hidden;
        }

        public void Enable_Head_controls()
        {
            foreach (System.Windows.Controls.Control ctrl in Head_UIList)
                ctrl.Visibility = System.Windows.Visibility.Visible;


            EnableTabItem(tabItemRFID);
        }

        public void Disable_Head_controls()
        {
            tabItemRFID.Visibility = System.Windows.Visibility.Hidden;
            foreach (System.Windows.Controls.Control ctrl in Head_UIList)
            {
                ctrl.Visibility = System.Windows.Visibility.Hidden;
            }
        }

      
 
        public void Enable_IoLink_controls()
        {
            foreach (System.Windows.Controls.Control ctrl in IoLink_UIList)
            {
                ctrl.Visibility = System.Windows.Visibility.Visible;
            }
            EnableTabItem(tabItemIoLink);
        }

        public void Disable_IoLink_controls()
        {
            tabItemIoLink.Visibility = System.Windows.Visibility.Hidden;
            foreach (System.Windows.Controls.Control ctrl in IoLink_UIList)
            {
                ctrl.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        #endregion



        /// <summary>
        /// focus on the device tab item
        /// </summary>
        public void Focus_TabItemDevice()
        {
            tabItemDevice.Focus();
        }  

        /// <summary>
        /// Acts only on F1, and only when DataContext is a UCParamViewModel. Other keys and other
        /// contexts do nothing.
        /// </summary>
        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.F1)
                {
                    UCParamViewModel usercontrolViewModel = this.DataContext as UCParamViewModel;
                    if (usercontrolViewModel != null)
                    {
                        string htmlPath = "html/53a96604-2362-4e43-bca8-84100f9876ea.htm";

                        // When the event comes from a tab item, the tab's Name picks the help
                        // page. An unlisted name keeps the default page.
                        if (sender != null && sender is System.Windows.Controls.TabItem)
                        {
                            string tabItemName = ((System.Windows.Controls.TabItem)sender).Name;

                            switch (tabItemName)                                                                    
                            {
                                case "tabItemDevice":
                                    htmlPath = "html/49c792b8-ae14-40b8-a7ca-543883880c50.htm";
                                    break;
                                case "tabItemRFID":
                                    htmlPath = "html/b8e4cc15-823c-4746-bde2-a1b9102711f1.htm";
                                    break;
                                case "tabItemIoLink":
                                    htmlPath = "html/c50bf7c4-152b-4b66-941f-52dbf6fa50c2.htm";
                                    break;
                            }

                            usercontrolViewModel.HelpCommand.Execute(htmlPath);
                            // Only this tab path sets DoSkipHelpEvent on the main window view
                            // model, and it does so after the help command has run.
                            App.ViewModel_MainWindow.DoSkipHelpEvent = true;
                        }
                        else
                            usercontrolViewModel.HelpCommand.Execute(htmlPath);
                    }
                }                 
            }
            catch (Exception ex)
            {
                // Any exception is logged as a warning and swallowed, so a help failure never
                // leaves the key handler.
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCParamView", "UserControl_KeyUp", "", "Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Each tab records itself as the last one to lose focus.
        /// </summary>
        private void tabItemDevice_LostFocus(object sender, RoutedEventArgs e)
        {
            LastLostFocusedTab = tabItemDevice;
        }

        private void tabItemRFID_LostFocus(object sender, RoutedEventArgs e)
        {
            LastLostFocusedTab = tabItemRFID;
        }

        private void tabItemIoLink_LostFocus(object sender, RoutedEventArgs e)
        {
            LastLostFocusedTab = tabItemIoLink;
        }

        #region Language Handling
        public void OnLanguageChanged(object sender, EventArgs e)
        {
        }
        #endregion       
    }

}
