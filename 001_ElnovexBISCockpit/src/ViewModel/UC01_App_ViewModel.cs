/*
 * Supplies the localized titles of the data-settings and data-exchange tabs. It fills them once at
 * construction and again on every main-window language change request, and OnDispose removes that
 * subscription.
 */
using System;
using Elnovex.BISCockpit.ViewModel;
using System.Windows;
using System.Diagnostics;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.View.MainWindow.Resources;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// The main window's language event holds a reference to this instance until OnDispose removes
    /// the handler.
    /// </summary>
    public class UC01_App_ViewModel : WorkspaceViewModel
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_viewObj"></param>
        public UC01_App_ViewModel(Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC01_App_ViewModel", "UC01_App_ViewModel", "");

            this.ViewObj = _viewObj;

            // Called before subscribing, so the titles are set even if no language change ever
            // occurs.
            OnLanguageChanged(null, null);

            // subscribe to the event of language change
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC01_App_ViewModel", "UC01_App_ViewModel", "");
        }


        #endregion // Constructors

        #region Base Class Overrides

        /// <summary>
        /// Removing the handler stops later language changes from reaching a disposed view model.
        /// </summary>
        protected override void OnDispose()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC01_App_ViewModel", "OnDispose", "");

            // unsubscribe the event of language change
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC01_App_ViewModel", "OnDispose", "");
        }

        #endregion // Base Class Overrides

        #region General Properties

        /// <summary>
        /// The "-" and "+" placeholders show only until the constructor's OnLanguageChanged
        /// succeeds, and remain if a resource lookup throws there.
        /// </summary>
        private string _dataSettings_Title = "-";
        public string DataSettings_Title
        {
            get { return _dataSettings_Title; }
            set
            {
                // Equal values raise no change notice.
                if (value == _dataSettings_Title)
                    return;
                _dataSettings_Title = value;
                OnPropertyChanged("DataSettings_Title");
            }
        }

        private string _dataExchange_Title = "+";
        public string DataExchange_Title
        {
            get { return _dataExchange_Title; }
            set
            {
                if (value == _dataExchange_Title)
                    return;
                _dataExchange_Title = value;
                OnPropertyChanged("DataExchange_Title");
            }
        }

        #endregion // General Properties

        #region OnLanguageChanged

        /// <summary>
        /// reload the actual user strings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                // If the first lookup throws, the second title is not updated and only a warning
                // is traced.
                DataSettings_Title = BisTagStrings.BisTagViewModel_EditBisTagMapTitle;
                DataExchange_Title = BisTagStrings.BisTagViewModel_DataBisTagMapTitle;

            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UC01_App_ViewModel", "OnLanguageChanged", "", ex.Message);
            }
        }

        #endregion  // OnLanguageChanged
    }
}
