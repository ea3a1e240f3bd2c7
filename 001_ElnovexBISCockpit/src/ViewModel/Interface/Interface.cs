using System;
using System.Threading;
using System.Windows;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel.Interface
{
    // Menü
    public class EArgMenuItemChanged : RoutedEventArgs
    {
        /// <summary>
        /// Only the constructor sets the name, so the event carries a fixed value.
        /// </summary>
        public string MenuName { get; private set; }

        public EArgMenuItemChanged(string _menuName)
        {
            this.MenuName = _menuName;
        }
    }

    // BaudSearch Status
    public class EArgBaudSearchChanged : RoutedEventArgs
    {
        public EBaudSearchList SearchState { get; private set; }

        public EArgBaudSearchChanged(EBaudSearchList _searchState)
        {
            this.SearchState = _searchState;
        }
    }

    // Fehler bei der RS232 Connection
    class ExRS232Connect : Exception
    {
        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        public StructConnect structConnection { get; private set; }

        public ExRS232Connect()
        { }

        public ExRS232Connect(StructConnect strconnect)
        {
            this.structConnection = strconnect;
        }
    }



    /// <summary>
    /// All backing fields are static, so every SharedFields instance reads and writes the same
    /// values; a new instance does not start from fresh defaults.
    /// </summary>
    public class SharedFields
    {
        /// <summary>
        /// Each property has its own lock object, so reading one value never waits on another;
        /// reading two values together is not one atomic step.
        /// </summary>
        static object lockContext = new object();
        private static SynchronizationContext _docontext = null;
        /// <summary>
        /// Kontext für die LogView
        /// </summary>
        public SynchronizationContext Context
        {
            get
            {
                lock (SharedFields.lockContext)
                {
                    return SharedFields._docontext;
                }
            }
            set
            {
                lock (SharedFields.lockContext)
                {
                    SharedFields._docontext = value;
                }
            }
        }

        static object lockDoSkipCycles = new object();
        private static bool _doSkipCycles = false;
        /// <summary>
        /// Kennung zur Übergabe bei der Wiederholung von zyklischen Anforderungen
        /// Bei Versand neuer Signale ist _Skipcycle vom Signal TRUE zu setzen und hier zu übergeben.
        /// Bei der Wiederholung dieser Signale aus dem Buffer ist FALSE zu übergeben.
        /// </summary>
        public bool DoSkipCycles
        {
            get
            {
                lock (lockDoSkipCycles)
                {
                    return SharedFields._doSkipCycles;
                }
            }
            set
            {
                lock (lockDoSkipCycles)
                {
                    SharedFields._doSkipCycles = value;
                }
            }
        }

        public event EventHandler RequestIsSearchingChange;
        static object lockIsSearching = new object();
        private static bool _isSearching = false;
        /// <summary>
        /// Informiert View, ob aktuell eine Hardware (oder mehrere) gesucht wird.
        /// </summary>
        public bool IsSearching
        {
            get
            {
                lock (SharedFields.lockIsSearching)
                {
                    return SharedFields._isSearching;
                }
            }
            set
            {
                // The event fires on every assignment, even when the value has not changed.
                lock (lockIsSearching)
                {
                    SharedFields._isSearching = value;
                    // The handler is raised inside the lock, so a subscriber that sets IsSearching
                    // again from another thread waits until this handler returns. With no
                    // subscriber the event is null and nothing is raised.
                    EventHandler handler = RequestIsSearchingChange;
                    if (handler != null) handler(this, null);
                }
            }
        }

        static object lockCurrentSystem = new object();
        /// <summary>
        /// default(BISSystem) is what callers see until a system has been set.
        /// </summary>
        private static BISSystem _currentSystem = default(BISSystem);
        /// <summary>
        /// Aktuttellen BIS System, für das geprüft wird.
        /// </summary>
        public BISSystem CurrentSystem
        {
            get
            {
                lock (lockCurrentSystem)
                {
                    return SharedFields._currentSystem;
                }
            }
            set
            {
                lock (lockCurrentSystem)
                {
                    SharedFields._currentSystem = value;
                }
            }
        }

        static object lockCurrentCategory = new object();
        /// <summary>
        /// Empty until a category is chosen; callers test for "" rather than null.
        /// </summary>
        private static string _currentCategory = "";
        public string CurrentCategory
        {
            get
            {
                lock (lockCurrentCategory)
                {
                    return SharedFields._currentCategory;
                }
            }
            set
            {
                lock (lockCurrentCategory)
                {
                    SharedFields._currentCategory = value;
                }
            }
        }
    }
}
