/*
 * Holds the bindable state of the interface window: localized captions, the autoconnect flag, the
 * selected port type, BIS system and category, and a TCP multi-port flag. It also toggles the
 * connection through shared objects on App. The constructor fills the captions once and then
 * subscribes to the main window's language-change event, so OnLanguageChanged refreshes them.
 * OnDispose writes the autoconnect flag into Settings.Default and removes that subscription.
 * Connect_Disconnect uses Current_InterfaceType and the communicator's IsConnected flag to choose
 * which of the RS232 or TCP view models to call, and setting Current_BISCategory also notifies
 * RequestMenuItemChanged subscribers.
 */
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.View;
using Elnovex.BISCockpit.ViewModel.Interface;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Elnovex.BISCockpit.ViewModel
{
  public class InterfaceWindowViewModel : WorkspaceViewModel
  {
    #region Fields

    private string _interfaceWindow_Title;

    /// <summary>
    /// The bindable properties here share one pattern: assigning the value a property already holds
    /// returns early, so PropertyChanged fires only on a real change.
    /// </summary>
    public string InterfaceWindow_Title
    {
      get { return _interfaceWindow_Title; }
      set
      {
        if (value == _interfaceWindow_Title)
          return;

        _interfaceWindow_Title = value;

        base.OnPropertyChanged("InterfaceWindow_Title");
      }
    }

    private string _closeButton_Content;

    public string CloseButton_Content
    {
      get { return _closeButton_Content; }
      set
      {
        if (value == _closeButton_Content)
          return;

        _closeButton_Content = value;

        base.OnPropertyChanged("CloseButton_Content");
      }
    }

    private string _checkBoxAutoConnect_Content;

    public string CheckBoxAutoConnect_Content
    {
      get { return _checkBoxAutoConnect_Content; }
      set
      {
        if (value == _checkBoxAutoConnect_Content)
          return;

        _checkBoxAutoConnect_Content = value;

        base.OnPropertyChanged("CheckBoxAutoConnect_Content");
      }
    }

    private bool _isAutoconnectAtStart;

    /// <summary>
    /// Copied into Settings.Default only in OnDispose; nothing in this class reads it back from the
    /// settings.
    /// </summary>
    public bool IsAutoconnectAtStart
    {
      get { return _isAutoconnectAtStart; }
      set
      {
        if (value == _isAutoconnectAtStart)
          return;

        _isAutoconnectAtStart = value;

        base.OnPropertyChanged("IsAutoconnectAtStart");
      }
    }

    private BIS.Enumerations.PortType _current_InterfaceType;

    /// <summary>
    /// Connect_Disconnect branches on this value, and any port type other than RS232 or TCP_IP
    /// makes it do nothing.
    /// </summary>
    public BIS.Enumerations.PortType Current_InterfaceType
    {
      get { return _current_InterfaceType; }
      set
      {
        if (value == _current_InterfaceType)
          return;

        _current_InterfaceType = value;

        base.OnPropertyChanged("Current_InterfaceType");
      }
    }

    private BIS.Enumerations.BISSystem _current_BISSystem;

    public BIS.Enumerations.BISSystem Current_BISSystem
    {
      get { return _current_BISSystem; }
      set
      {
        if (value == _current_BISSystem)
          return;

        _current_BISSystem = value;

        base.OnPropertyChanged("Current_BISSystem");
      }
    }

    private string _current_BISCategory;

    public string Current_BISCategory
    {
      get { return _current_BISCategory; }
      // RequestMenuItemChanged subscribers get the new category before PropertyChanged is raised,
      // and neither is raised when the same category is assigned again.
      set
      {
        if (value == _current_BISCategory)
          return;

        _current_BISCategory = value;

        if (RequestMenuItemChanged != null)
          RequestMenuItemChanged(this, new EArgMenuItemChanged(value));

        base.OnPropertyChanged("Current_BISCategory");
      }
    }


    private bool _current_IsTcpMultiPort = false;

    public bool Current_IsTcpMultiPort
    {
      get { return _current_IsTcpMultiPort; }
      // Unlike the other setters, this one raises no PropertyChanged, so bindings do not see later
      // changes to the flag.
      set
      {
        if (value == _current_IsTcpMultiPort)
          return;

        _current_IsTcpMultiPort = value;
      }
    }


    /// <summary>
    /// Does nothing when App.CommunicatorObj is null; otherwise it disconnects when the
    /// communicator reports a connection and connects when it does not.
    /// </summary>
    public void Connect_Disconnect()
    {
      if (App.CommunicatorObj == null) { }
      else
      {
        if (Current_InterfaceType == BIS.Enumerations.PortType.RS232)
        {
          if (App.CommunicatorObj.IsConnected)
          {
            // SynchronizationContext.Current belongs to the calling thread, so the context handed
            // over depends on which thread calls this method.
            App.RS232_ViewModel.CurrentDisConnect(SynchronizationContext.Current);
          }
          else
          {
            App.RS232_ViewModel.CurrentConnect(SynchronizationContext.Current);
          }
        }
        else if (Current_InterfaceType == BIS.Enumerations.PortType.TCP_IP)
        {
          if (App.CommunicatorObj.IsConnected)
          {
            App.TCP_ViewModel.CurrentDisConnect(SynchronizationContext.Current);

            // After a TCP disconnect, the head parameter box is re-enabled only when the system
            // selected on App.Interface_ViewModel is BIS_M.
            if (App.Interface_ViewModel.Current_BISSystem == BIS.Enumerations.BISSystem.BIS_M)
            {
              App.UCView_Param.Enable_Head_ParamBox();
            }
          }
          else
          {
            App.TCP_ViewModel.CurrentConnect(SynchronizationContext.Current);
          }
        }
      }
    }

    #endregion Fields


    #region Constructor

    public InterfaceWindowViewModel(Window _viewObj)
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCRS232ViewModel", "UCRS232ViewModel", "" });

      ViewObj = _viewObj;


      // Fills the captions directly before the subscription, so they hold text even if no language
      // change is ever raised; the handler ignores both null arguments.
      OnLanguageChanged(null, null);

      // subscribe for language changes
      App.View_MainWindow.RequestLanguageChange += new EventHandler(OnLanguageChanged);

    }

    #endregion Constructor


    /// <summary>
    /// Removing a newly built delegate works because delegates compare equal when target and method
    /// match, so this detaches the handler added in the constructor.
    /// </summary>
    protected override void OnDispose()
    {
      //  save flags to Settings.Default
      Elnovex.BISCockpit.Properties.Settings.Default.IsAutoconnectAtStart = IsAutoconnectAtStart;

      // unsubscribe from language changes
      App.View_MainWindow.RequestLanguageChange -= new EventHandler(OnLanguageChanged);
    }

    #region HelpCommand


    private RelayCommand _helpCommand;

    public ICommand HelpCommand
    {
      get
      {
        if (_helpCommand == null)
        {
          _helpCommand = new RelayCommand(param => this.HelpCommandExecuted(param),
                                          param => true);
        }

        return _helpCommand;
      }
    }

    public bool DoSkipHelpEvent { get; set; }

    /// <summary>
    /// Shows help only for a non-blank string parameter while DoSkipHelpEvent is false; the flag is
    /// cleared on every call, so one skip request suppresses exactly one execution.
    /// </summary>
    private void HelpCommandExecuted(object parameter)
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "InterfaceWindowViewModel", "HelpCommandExecuted", "" });

      string _h = parameter as string;
      if (string.IsNullOrWhiteSpace(_h) == false && DoSkipHelpEvent == false)
      {
        HelpProvider.ShowHelpTopic(_h);
      }
      DoSkipHelpEvent = false;

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "InterfaceWindowViewModel", "HelpCommandExecuted", "" });
    }
    #endregion HelpCommand


    #region "Language procedures"

    /// <summary>
    /// Occurs when [request menu item changed].
    /// </summary>
    public event EventHandler<EArgMenuItemChanged> RequestMenuItemChanged;

    /// <summary>
    /// An exception while reading the resources is traced as a warning and swallowed, so captions
    /// assigned before the failure keep their new text and the later ones keep their old text.
    /// </summary>
    public void OnLanguageChanged(object sender, EventArgs e)
    {
      try
      {
        this.InterfaceWindow_Title = View.InterfaceWindow.Resources.InterfaceStrings.InterfaceWindow_Title;
        this.CloseButton_Content = View.InterfaceWindow.Resources.InterfaceStrings.CloseButton_Content;
        this.CheckBoxAutoConnect_Content = View.InterfaceWindow.Resources.InterfaceStrings.CheckBoxAutoConnect_Content;
      }
      catch (Exception ex)
      {
        TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "InterfaceWindowViewModel", "OnLanguageChanged", "", ex.Message });
      }
    }
    #endregion

  }
}
