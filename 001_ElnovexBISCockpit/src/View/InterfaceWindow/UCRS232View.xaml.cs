/*
 * Drives the RS232 part of the interface window: it starts and stops a baud search, connects or
 * disconnects through the shared interface view model, and refreshes the port list on load and on
 * request. Baud search progress arrives as RequestBaudSearchChanged events from
 * App.RS232_ViewModel. It is shown by swapping the fill of rectangle1 between a yellow gradient,
 * an animated green gradient and solid green. The constructor subscribes to that event and builds
 * the brushes and storyboard, and Dispose must be called to unsubscribe because the view model is
 * shared. Unloading the control stops any running search.
 */
using System;
using System.Windows.Controls;
using Elnovex.BISCockpit.ViewModel;
using System.Diagnostics;
using Elnovex.BISCockpit.Helpers;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows;
using Elnovex.BISCockpit.ViewModel.Interface;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Model.CommunicatorWrappers;

namespace Elnovex.BISCockpit.View.InterfaceWindow
{
    /// <summary>
    ///     Interaction logic for UCRS232View.xaml
    /// </summary>
    public partial class UCRS232View : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Both brushes run left to right (StartPoint 0,0 to EndPoint 1,0); each is created once
        /// and reused whenever the search state changes.
        /// </summary>
        LinearGradientBrush threeGreenColorLGB;
        LinearGradientBrush threeYellowColorLGB;

        /// <summary>
        /// Animates the three green gradient stops; it is built in Init_GraphicComponents and
        /// started or stopped from OnSearchStateChanged.
        /// </summary>
        Storyboard gradientStopAnimationStoryboard;

        public UCRS232View()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "UCRS232View", "");
            InitializeComponent();
            // The handler touches rectangle1, so InitializeComponent must run before this line.
            App.RS232_ViewModel.RequestBaudSearchChanged += OnSearchStateChanged;
            this.DataContext = App.RS232_ViewModel;
            Init_GraphicComponents();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "UCRS232View", "");
        }
        public void Dispose()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "Dispose", "");
            App.RS232_ViewModel.RequestBaudSearchChanged -= OnSearchStateChanged;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "Dispose", "");
        }
        void Init_GraphicComponents()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "Init_GraphicComponents", "");
            // The yellow brush is the idle fill set below; the green brush is shown only while a
            // search is running.
            threeGreenColorLGB = new LinearGradientBrush() { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
            threeYellowColorLGB = new LinearGradientBrush() { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };


            GradientStop YlwStop3 = new GradientStop(Colors.DarkGreen, 0);
            GradientStop YlwStop2 = new GradientStop(Colors.Green, 0.5);
            GradientStop YlwStop1 = new GradientStop(Colors.LightGreen, 0.1);

            GradientStop YloStop3 = new GradientStop(Colors.Yellow, 0);
            GradientStop YloStop2 = new GradientStop(Colors.Gold, 0.5);
            GradientStop YloStop1 = new GradientStop(Colors.Goldenrod, 0.1);



            // Only the green stops get names in this control's name scope, and the storyboard's
            // target names resolve against them when Begin(this) is called, so the yellow brush
            // stays static.
            RegisterName("GradientStop1", YlwStop3);
            RegisterName("GradientStop2", YlwStop2);
            RegisterName("GradientStop3", YlwStop1);

            threeGreenColorLGB.GradientStops.Add(YlwStop3);
            threeGreenColorLGB.GradientStops.Add(YlwStop2);
            threeGreenColorLGB.GradientStops.Add(YlwStop1);

            threeYellowColorLGB.GradientStops.Add(YloStop3);
            threeYellowColorLGB.GradientStops.Add(YloStop2);
            threeYellowColorLGB.GradientStops.Add(YloStop1);

            rectangle1.Fill = threeYellowColorLGB;


            // Slides the first green stop's offset from 0 to 1 in 0.5 s and back, so one pass
            // takes 1 s.
            DoubleAnimation offsetAnimation = new DoubleAnimation();
            offsetAnimation.From = 0;
            offsetAnimation.To = 1;
            offsetAnimation.Duration = TimeSpan.FromSeconds(0.5);
            offsetAnimation.AutoReverse = true;
            Storyboard.SetTargetName(offsetAnimation, "GradientStop1");
            Storyboard.SetTargetProperty(offsetAnimation, new PropertyPath(GradientStop.OffsetProperty));

            ColorAnimation colorAnimation = new ColorAnimation();
            colorAnimation.From = Colors.DarkGreen;
            colorAnimation.To = Colors.LightGreen;
            colorAnimation.Duration = TimeSpan.FromSeconds(0.5);
            colorAnimation.AutoReverse = true;
            Storyboard.SetTargetName(colorAnimation, "GradientStop2");
            Storyboard.SetTargetProperty(colorAnimation, new PropertyPath(GradientStop.ColorProperty));
            colorAnimation.BeginTime = new TimeSpan?(TimeSpan.FromSeconds(0));

            ColorAnimation opacityAnimation = new ColorAnimation();
            // With no From, By adds to the stop's current color: the ScRGB alpha of -1 takes
            // LightGreen's alpha from 1 to 0, fading the third stop to transparent and leaving its
            // red, green and blue channels unchanged.
            opacityAnimation.By = System.Windows.Media.Color.FromScRgb(-1.0f, 0.0f, 0.0f, 0.0f);
            opacityAnimation.Duration = TimeSpan.FromSeconds(0.5);
            opacityAnimation.AutoReverse = true;
            Storyboard.SetTargetName(opacityAnimation, "GradientStop3");
            Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath(GradientStop.ColorProperty));
            // Starts a quarter second after the other two, so the fade lags; with AutoReverse this
            // child ends at 0.25 + 1.0 = 1.25 s, which sets the length of each storyboard
            // repetition.
            opacityAnimation.BeginTime = new TimeSpan?(TimeSpan.FromSeconds(0.25));




            gradientStopAnimationStoryboard = new Storyboard();
            gradientStopAnimationStoryboard.Children.Add(offsetAnimation);
            gradientStopAnimationStoryboard.Children.Add(colorAnimation);
            gradientStopAnimationStoryboard.Children.Add(opacityAnimation);

            // Repeats with no end of its own; only OnSearchStateChanged calls Stop.
            gradientStopAnimationStoryboard.RepeatBehavior = RepeatBehavior.Forever;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "Init_GraphicComponents", "");
        }
        private void buttonRS232Search_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "buttonRS232Search_Click", "");
            // Captured on the click's thread and passed to CurrentDisConnect as its only argument.
            System.Threading.SynchronizationContext currentContext = System.Threading.SynchronizationContext.Current;
            // The button toggles, and the static UCRS232ViewModel.Shared.IsSearching decides which
            // way rather than the App.RS232_ViewModel instance. Before a new search starts, a
            // disconnect is requested if the communicator reports a connection.
            if (!UCRS232ViewModel.Shared.IsSearching)
            {
                if (App.CommunicatorObj.IsConnected ) 
                { 
                    App.RS232_ViewModel.CurrentDisConnect(currentContext);
                }
                App.RS232_ViewModel.BaudSearchStart();
            }else
            {
                App.RS232_ViewModel.BaudSearchStop();
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "buttonRS232Search_Click", "");
        }
        private void ButtonConnect_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "ButtonConnect_Click", "");
            // With no communicator the click does nothing, not even the Stop trace.
            if (App.CommunicatorObj == null)
            { 
            }
            else
            {
                // Version state and the TCP multi-port flag are cleared before every connect or
                // disconnect, whichever way the toggle goes.
                App.IsVerInfo_OK = false; //Clear Version Stat

                //SYNC//  - GUI - Communicator sync.
                App.Interface_ViewModel.Current_IsTcpMultiPort = false; //Reset for all
                if (App.CommunicatorObj == null) 
                { 
                    return; 
                }
                // Disconnecting keeps the current interface type; only a new connection sets it to
                // RS232 before Connect_Disconnect is called.
                if (App.CommunicatorObj.IsConnected)
                {
                    App.Interface_ViewModel.Connect_Disconnect();
                }
                else
                {
                    App.Interface_ViewModel.Current_InterfaceType = PortType.RS232;
                    App.Interface_ViewModel.Connect_Disconnect();
                }
                TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "ButtonConnect_Click", "");
            }
        }

        private void OnSearchStateChanged(object sender, EArgBaudSearchChanged e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "OnSearchStateChanged", "");
            // Any other search state leaves the fill and the animation as they are.
            switch (e.SearchState)
            {
                case EBaudSearchList.searching:
                    // The green brush is swapped in before Begin so that the animated stops are
                    // the ones on screen.
                    rectangle1.Fill = threeGreenColorLGB;
                    gradientStopAnimationStoryboard.Begin(this);
                    break;
                case EBaudSearchList.found:
                    gradientStopAnimationStoryboard.Stop(this);
                    // A found baud rate shows plain solid green, using a fresh brush each time
                    // rather than the animated one.
                    rectangle1.Fill = new SolidColorBrush(Colors.Green);
                    break;
                case EBaudSearchList.not_found:
                    gradientStopAnimationStoryboard.Stop(this);
                    // When no rate is found, the fill returns to the idle yellow gradient.
                    rectangle1.Fill = threeYellowColorLGB;
                    break;
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "OnSearchStateChanged", "");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "UserControl_Loaded", "");
            // Runs on every load, so the port list is current each time the control is shown.
            App.RS232_ViewModel.RefreshPorts();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "UserControl_Loaded", "");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "UserControl_Unloaded", "");
            // Stops a running search when the control leaves the visual tree, for example when its
            // window closes.
            App.RS232_ViewModel.BaudSearchStop();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "UserControl_Unloaded", "");
        }

        private void ButtonRefreshList_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, typeof(UCRS232View).Name, "ButtonRefreshList_Click", "");
            // Runs the same refresh as on load, on demand.
            App.RS232_ViewModel.RefreshPorts();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, typeof(UCRS232View).Name, "ButtonRefreshList_Click", "");
        }
    }
}
