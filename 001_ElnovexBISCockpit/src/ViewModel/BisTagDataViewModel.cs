/*
 * Keeps the BIS tag map as a bindable collection of element view models built from a repository.
 * It also turns raw bytes delivered by the central scheduler into display text on each repository
 * element. The constructor loads the localized strings, subscribes to the repository's add, delete
 * and refresh events, builds the collection, and then subscribes to scheduler read completion and
 * language change. On each completed read, the buffer is stored and decoded into the elements by
 * address, length and format, and the collection is rebuilt on the captured UI context. Selection
 * changes on items become a change notice for the selected-length total. OnDispose detaches the
 * repository, scheduler, language and collection handlers.
 */
using System;

using System.Text;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows;
using System.Threading;

using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.Model;
using Elnovex.BISCockpit.View.MainWindow.Resources;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel;
using System.Xml.Serialization;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// This viewmodel is used for Data Exchange Tag Map and Settings
    /// </summary>
    public class BisTagDataViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// Last raw byte block received from a completed scheduler read; element addresses index
        /// into it. It stays null until the first read that carries data, and DecodeDataBuffer
        /// returns at once while it is null.
        /// </summary>
        byte[] DataBuffer;
        /// <summary>
        /// Source of the tag elements: DecodeDataBuffer writes into its element list, and its
        /// events keep AllBisTagElement in step.
        /// </summary>
        private readonly BisTagElementRepository DataView_BISTags;
        //SynchronizationContext is part of the infrastructure for multi-threaded programming.Use SynchronizationContext to make your code independent of threading models.
        private SynchronizationContext uiSyncContext;

        private string _tabTitleText;
        public string TabTitleText
        {
            get { return _tabTitleText; }
            set
            {
                // Equal values are ignored so bindings get no redundant change notices.
                if (value == _tabTitleText)
                    return;
                _tabTitleText = value;
                OnPropertyChanged("TabTitleText");
            }
        }

        private string _totalTextBlock;
        public string TotalTextBlock
        {
            get { return _totalTextBlock; }
            set
            {
                if (value == _totalTextBlock)
                    return;
                _totalTextBlock = value;
                OnPropertyChanged("TotalTextBlock");
            }
        }

        private string _read_Content;
        public string Read_Content
        {
            get { return _read_Content; }
            set
            {
                if (value == _read_Content)
                    return;
                _read_Content = value;
                OnPropertyChanged("Read_Content");
            }
        }

        private string _write_Content;
        public string Write_Content
        {
            get { return _write_Content; }
            set
            {
                if (value == _write_Content)
                    return;
                _write_Content = value;
                OnPropertyChanged("Write_Content");
            }
        }

        private string _dataTTip_Content;
        public string DataTTip_Content
        {
            get { return _dataTTip_Content; }
            set
            {
                // Unlike the other text properties, this setter has no equality check, so every
                // assignment raises PropertyChanged, even with an unchanged value.
                _dataTTip_Content = value;
                OnPropertyChanged("DataTTip_Content");
            }
        }

        /// <summary>
        /// Create all required BIS Tag Elements as a list for grid view
        /// </summary>
        public void CreateAllBisTagElements()
        {
            // The first call creates the collection; later calls, from the refresh event or a
            // completed read, clear and refill that same instance, so views bound to
            // AllBisTagElement keep their binding.
            if (AllBisTagElement == null)
            {
                // Each repository element is wrapped in a new view model that also receives the
                // repository.
                List<BisTagElementViewModel> bisTagElementList = (from cust in DataView_BISTags.GetBisTagElements()
                                                                  select new BisTagElementViewModel(cust, DataView_BISTags))
                                                     .ToList();

                // Handlers are attached by hand here because OnCollectionChanged is only
                // subscribed after the collection exists, and items passed to the constructor
                // raise no Add notification.
                foreach (BisTagElementViewModel viewModel in bisTagElementList)
                    viewModel.PropertyChanged += OnBisTagElementViewModelPropertyChanged;

                AllBisTagElement = new ObservableCollection<BisTagElementViewModel>(bisTagElementList);
                AllBisTagElement.CollectionChanged += OnCollectionChanged;
            }
            else
            {
                // Clear raises a Reset notification whose OldItems is null, so OnCollectionChanged
                // detaches nothing from the removed view models.
                AllBisTagElement.Clear();

                List<BisTagElementViewModel> bisTagElementList = (from cust in DataView_BISTags.GetBisTagElements()
                                                                  select new BisTagElementViewModel(cust, DataView_BISTags))
                                                     .ToList();

                // Each Add raises CollectionChanged, and OnCollectionChanged attaches the
                // selection handler to the new item.
                foreach (BisTagElementViewModel viewModel in bisTagElementList)
                    AllBisTagElement.Add(viewModel);
            }
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bistagelementRepository_in"></param>
        /// <param name="_viewObj"></param>
        public BisTagDataViewModel(
            BisTagElementRepository bistagelementRepository_in,
            Window _viewObj)
        {
            // Captured so that OnBisTagDataChanged, which may be raised from another thread, can
            // post the collection rebuild back to this thread; the view model must be created on
            // the UI thread for this value to be non-null.
            uiSyncContext = SynchronizationContext.Current;

            // Store reference to view form
            this.ViewObj = _viewObj;

            // The check throws before any event subscription, so a failed construction leaves no
            // handlers on the repository, scheduler or main window.
            if (bistagelementRepository_in == null)
                throw new ArgumentNullException("bistagRepository_in");

            // Define all strings for the language change by first call
            OnLanguageChanged(null, null);

            // Must be stored before CreateAllBisTagElements, which reads it; OnLanguageChanged
            // above only sets strings and does not need it.
            this.DataView_BISTags = bistagelementRepository_in;

            this.DataView_BISTags.BisTagElementAdded += OnBisTagElementAddedToRepository;
            this.DataView_BISTags.BisTagElementDeleted += OnBisTagElementDeletedInRepository;
            this.DataView_BISTags.BisTagElementRefreshed += OnBisTagListRefreshedInRepository;

            // Built before subscribing to RequestReadCompleted, so a completed read always finds
            // AllBisTagElement set.
            this.CreateAllBisTagElements();

            // Read Tag Map from the central scheduler
            App.SchedulerObj.RequestReadCompleted += OnBisTagDataChanged;

            // subscribe to the event of language change
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;
        }

        #endregion // Constructor

        #region BisTagElementList

        /// <summary>
        /// Returns all BIS Tag Elements as observable list with view models
        /// </summary>
        public ObservableCollection<BisTagElementViewModel> AllBisTagElement
        {
            get;
            private set;
        }

        /// <summary>
        /// Sum up the total selected data length
        /// </summary>
        public int TotalSelectedLength
        {
            // Recomputed on every get from the current items. Example: lengths 4, 8 and 2, with
            // the first and last selected, give 4 + 0 + 2 = 6. Bindings learn of changes only
            // through the notice raised in OnBisTagElementViewModelPropertyChanged.
            get 
            {
                return this.AllBisTagElement
                            .Sum(custVM => custVM.IsSelected ? custVM.ElementLength : 0);
            }
        }

        #endregion // BisTagElementList

        #region Base Class Overrides

        /// <summary>
        /// Items are accepted and disposed by index while still in the list. The collection handler
        /// is removed only after Clear; it still receives the Reset notice but does nothing, since
        /// that notice carries no items.
        /// </summary>
        protected override void OnDispose()
        {
            // Disposing of the ViewModel items
            for (int i = 0; i < this.AllBisTagElement.Count; i++)
            {
                var tmp = this.AllBisTagElement[i];

                tmp.Accept();
                tmp.Dispose();
            }

            // Disposing of the list
            this.AllBisTagElement.Clear();
            this.AllBisTagElement.CollectionChanged -= OnCollectionChanged;

            // Repository events
            DataView_BISTags.BisTagElementAdded   -= OnBisTagElementAddedToRepository;
            DataView_BISTags.BisTagElementDeleted -= OnBisTagElementDeletedInRepository;
            DataView_BISTags.BisTagElementRefreshed -= OnBisTagListRefreshedInRepository;

            App.SchedulerObj.RequestReadCompleted -= OnBisTagDataChanged;

            // unsubscribe the event of language change
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;
        }

        #endregion // Base Class Overrides

        #region Help

        RelayCommand _helpCommand;
        public ICommand HelpCommand
        {
            get
            {
                // Created lazily on first get and reused; the can-execute delegate always returns
                // true.
                if (_helpCommand == null)
                {
                    _helpCommand = new RelayCommand(
                       param => this.HelpCommandExecuted(param),
                       param => true
                       );
                }
                return _helpCommand;
            }
        }

        /// <summary>
        /// One-shot suppression flag: when set, the next help command shows nothing and clears the
        /// flag again.
        /// </summary>
        public bool DoSkipHelpEvent { get; set; }

        private void HelpCommandExecuted(Object parameter)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "BisTagDataViewModel", "HelpCommandExecuted", "");

            String HelpTopicNameStr = parameter as String;

            // A blank parameter, or one that is not a string, shows nothing because the cast
            // yields null.
            if ((!String.IsNullOrWhiteSpace(HelpTopicNameStr)) && (!this.DoSkipHelpEvent))
            {
                HelpProvider.ShowHelpTopic(HelpTopicNameStr);
            }
            // Cleared after every execution, whether help was shown or not, so a set flag
            // suppresses exactly one request.
            this.DoSkipHelpEvent = false;

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "BisTagDataViewModel", "HelpCommandExecuted", "");
        }

        #endregion

        #region OnLanguageChanged

        /// <summary>
        /// reload the actual user strings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            // If a resource lookup throws, the remaining assignments are skipped and only a
            // warning is traced; properties already set keep their new text.
            try
            {
                // Language cange of properties  
                TabTitleText = BisTagStrings.BisTagViewModel_DataBisTagMapTitle;
                TotalTextBlock = BisTagStrings.BisTagViewModel_TotalTextBlock;
                DataTTip_Content = BisTagStrings.BisTagEditViewModel_DataTTip_Content;
                Read_Content = RWDataManipStrings.Read_Content;
                Write_Content = RWDataManipStrings.Write_Content;
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "BisTagDataViewModel", "OnLanguageChanged", "", ex.Message);
            }
        }

        #endregion  // OnLanguageChanged

        #region Event Handle

        /// <summary>
        /// Event Handle for the collection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the per-item selection handler in step with additions and removals; a Replace
            // supplies both lists and so moves the handler from the old item to the new one.
            if (e.NewItems != null && e.NewItems.Count != 0)
            {
                foreach (BisTagElementViewModel viewModel in e.NewItems)
                    viewModel.PropertyChanged += OnBisTagElementViewModelPropertyChanged;
            }

            if (e.OldItems != null && e.OldItems.Count != 0)
            {
                foreach (BisTagElementViewModel viewModel in e.OldItems)
                    viewModel.PropertyChanged -= OnBisTagElementViewModelPropertyChanged;
            }
        }

        /// <summary>
        /// Is used for the check boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnBisTagElementViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is verified on every notification, whatever e.PropertyName is; the cast
            // assumes only element view models are subscribed.
            string IsSelected = "IsSelected";

            // Make sure that the property name we're referencing is valid. 
            // This is a debugging technique that alerts developers to spelling mistakes.
            (sender as BisTagElementViewModel).VerifyPropertyName(IsSelected);

            // Only selection changes alter the total; other item properties raise nothing here.
            if (e.PropertyName == IsSelected)
                this.OnPropertyChanged("TotalSelectedLength");
        }

        #endregion

        #region Handle new added Tag element in repository

        /// <summary>
        /// Handle the event BisTagElementAdded in this view
        /// to dynamically change the collection visual state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnBisTagElementAddedToRepository(object sender, BisTagElementAddedEventArgs e)
        {
            // Adding raises CollectionChanged, which attaches the selection handler through
            // OnCollectionChanged.
            BisTagElementViewModel newBisTagElementItem = new BisTagElementViewModel(e.NewBisTagElement, DataView_BISTags);
            AllBisTagElement.Add(newBisTagElementItem);
        }

        #endregion

        #region Handle deleted Tag element in repository

        /// <summary>
        /// Handle the event BisTagElementDeleted in this view
        /// to dynamically change the collection visual state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnBisTagElementDeletedInRepository(object sender, BisTagElementAddedEventArgs e)
        {
            // The deleted element arrives in NewBisTagElement of the shared event-args type; a
            // null element is ignored.
            BisTagElement actualBisTagElement = e.NewBisTagElement;

            if (actualBisTagElement != null)
            {
                // Removes the element from the repository's model list, the same list
                // DecodeDataBuffer walks.
                DataView_BISTags.BISTagElementList.Remove(actualBisTagElement);
            }
        }

        #endregion

        #region Handle Refresh skipped down-scaled Tag list in repository

        void OnBisTagListRefreshedInRepository(object sender, EventArgs e)
        {
            CreateAllBisTagElements();
        }

        #endregion

        /// <summary>
        /// Decode value to real format and value 
        /// </summary>
        private void DecodeDataBuffer()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "BisTagDataViewModel", "DecodeDataBuffer", "");

            if (DataBuffer == null)
                return;

            // Step through the BIS Tag Map
            foreach (BisTagElement element in DataView_BISTags.BISTagElementList)
            {
                // Reset first, so unavailable elements and unmatched formats show empty text with
                // the flag cleared instead of the previous read's result.
                element.BistagElementData = "";
                element.BistagErrFlag = false;

                // Try to find a selected element in a specified range
                if (element.IsAvailable)
                {

                        // The format is matched against the BisTagStrings option texts; the three
                        // branches differ only in the final conversion.
                        if (element.BistagElementFormat == BisTagStrings.BisTagElementViewModel_ETypeOption_HEX)
                        {
                            //try to copy and cast the data
                            try
                            {
                                // Recast Raw-Data to hex string
                                byte[] tmpBuffer = new byte[element.BistagElementLength];
                                int offSet = 0;
                                // Copies BistagElementLength bytes starting at
                                // BistagElementAddress. Example: address 10 and length 4 take
                                // bytes 10 to 13; with a 12-byte buffer the range overruns,
                                // BlockCopy throws an ArgumentException, and the catch below
                                // records it.
                                Buffer.BlockCopy(DataBuffer, element.BistagElementAddress, tmpBuffer, offSet, element.BistagElementLength);
                                element.BistagElementData = Utility.ConvertBytesToHEXString(false, tmpBuffer);


                            }
                            catch (Exception Ex)
                            {
                                // The exception message becomes the displayed value and the flag
                                // marks the element, so one bad element does not stop the rest
                                // from being decoded.
                                element.BistagElementData = Ex.Message;
                                element.BistagErrFlag = true;
                            }
                        }
                        else if (element.BistagElementFormat == BisTagStrings.BisTagElementViewModel_ETypeOption_BCD)
                        {
                            //try to copy and cast the data
                            try
                            {
                                // Recast Raw-Data to bcd string
                                byte[] tmpBuffer = new byte[element.BistagElementLength];
                                int offSet = 0;
                                Buffer.BlockCopy(DataBuffer, element.BistagElementAddress, tmpBuffer, offSet, element.BistagElementLength);
                                element.BistagElementData = Utility.ConvertBytesToBCDString(false, false, tmpBuffer);
                            }
                            catch (Exception Ex)
                            {
                                element.BistagElementData = Ex.Message;
                                element.BistagErrFlag = true;
                            }
                        }
                        else if (element.BistagElementFormat == BisTagStrings.BisTagElementViewModel_ETypeOption_ASCII)
                        {
                            //try to copy and cast the data
                            try
                            {
                                // Recast Raw-Data to ascii string
                                byte[] tmpBuffer = new byte[element.BistagElementLength];
                                int offSet = 0;
                                Buffer.BlockCopy(DataBuffer, element.BistagElementAddress, tmpBuffer, offSet, element.BistagElementLength);
                                // Bytes above 0x7F are not valid ASCII and decode as '?'.
                                element.BistagElementData = System.Text.Encoding.ASCII.GetString(tmpBuffer);
                            }
                            catch (Exception Ex)
                            {
                                element.BistagElementData = Ex.Message;
                                element.BistagErrFlag = true;
                            }
                        }
                }
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "BisTagDataViewModel", "DecodeDataBuffer", "");
        }

        /// <summary>
        /// Prepare the data buffer to view mode if required
        /// </summary>
        public void OnBisTagDataChanged(object sender, BisTagDataChangedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "BisTagDataViewModel", "OnBisTagDataChanged", "");

            // A read without data leaves DataBuffer and every element unchanged.
            if (e.BISTagData == null)
                return;

            // Any exception from decoding or posting is discarded without a trace message; the
            // Stop trace still runs.
            try
            {
                // Copy data read from device into local data buffer
                DataBuffer = e.BISTagData;

                // Decoding writes into the model elements on the calling thread; only the
                // collection rebuild is posted to the captured UI context.
                DecodeDataBuffer();

                // Post is asynchronous, so the rebuild runs later on the UI thread, not inside
                // this handler.
                uiSyncContext.Post(st =>
                {
                    CreateAllBisTagElements();
                }, null);

                // Raised on the calling thread right after posting, usually before the posted
                // rebuild has run.
                this.OnPropertyChanged("AllBisTagElement");
            }
            // Catch exceptions of threads
            catch (System.Exception)
            {
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "BisTagDataViewModel", "OnBisTagDataChanged", "");
        }
    }
}
