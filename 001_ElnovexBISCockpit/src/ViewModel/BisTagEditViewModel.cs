/*
 * Keeps AllBisTagElement in step with the repository through three events: an added element gets a
 * new wrapper, a deleted one loses its wrapper, and a refresh rebuilds the whole list. Edits stay
 * in the wrappers until AcceptCommand calls Accept on each wrapper and then asks the repository to
 * refresh.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.Model;
using Elnovex.BISCockpit.View.MainWindow.Resources;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// View model of the tag map editor of the App tab: lists the entries of the repository, adds
    /// a new entry after the last one, deletes the selected one and accepts the edits into the
    /// repository, which then refreshes the data view.
    /// </summary>
    public class BisTagEditViewModel : WorkspaceViewModel
    {
        readonly BisTagElementRepository Repository;

        public ObservableCollection<BisTagElementViewModel> AllBisTagElement { get; private set; }
        public BisTagElementViewModel SelectedElement { get; set; }
        public ICommand NewCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand AcceptCommand { get; private set; }

        public BisTagEditViewModel(BisTagElementRepository repository, Window _viewObj)
        {
            // ViewObj comes from WorkspaceViewModel.
            ViewObj = _viewObj;
            Repository = repository;
            AllBisTagElement = new ObservableCollection<BisTagElementViewModel>();
            Repository.BisTagElementAdded += (s, e) => AllBisTagElement.Add(new BisTagElementViewModel(e.NewBisTagElement, Repository));
            // Finds the wrapper by reference to its element; First throws
            // InvalidOperationException if no wrapper matches.
            Repository.BisTagElementDeleted += (s, e) => AllBisTagElement.Remove(AllBisTagElement.First(vm => vm.Element == e.NewBisTagElement));
            Repository.BisTagElementRefreshed += (s, e) => Rebuild();
            // The new entry has length 1 and starts where the farthest entry ends. With entries at
            // 0 of length 4 and at 10 of length 2, it starts at max(4, 12) = 12, and with no
            // entries it starts at 0. Entries that are not available count too.
            NewCommand = new RelayCommand(p => Repository.AddBisTagElement(BisTagElement.CreateBisTagElement(1, BisTagStrings.BisTagViewModel_EditElem, true,
                Repository.GetBisTagElements().Select(x => x.BistagElementAddress + x.BistagElementLength).DefaultIfEmpty(0).Max(),
                BisTagStrings.BisTagElementViewModel_ETypeOption_HEX)));
            // Enabled only while an element is selected.
            DeleteCommand = new RelayCommand(p => Repository.DeleteBisTagElement(SelectedElement.Element), p => SelectedElement != null);
            AcceptCommand = new RelayCommand(p => Accept());
            Rebuild();
        }

        /// <summary>
        /// Replaces every wrapper, so a SelectedElement held from before no longer belongs to the
        /// list.
        /// </summary>
        void Rebuild()
        {
            AllBisTagElement.Clear();
            foreach (BisTagElement element in Repository.GetBisTagElements())
                AllBisTagElement.Add(new BisTagElementViewModel(element, Repository));
        }

        void Accept()
        {
            try
            {
                // If one wrapper's Accept throws, the earlier ones stay accepted, the refresh is
                // skipped and the status line shows the error.
                foreach (BisTagElementViewModel vm in AllBisTagElement) vm.Accept();
                Repository.RefreshBisTagList();
            }
            catch (Exception ex)
            {
                App.ViewModel_MainWindow.StatusMessage = BisTagStrings.BisTagViewModel_Exception_CannotAccept + " " + ex.Message;
            }
        }
    }
}
