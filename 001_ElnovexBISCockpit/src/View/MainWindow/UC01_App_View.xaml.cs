using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// The App tab: the tag map editor (panelEdit, a BisTagEditViewModel) and the tag map data
    /// (panelData, a BisTagDataViewModel); the tab headers come from the UC01_App_ViewModel.
    /// </summary>
    public partial class UC01_App_View : UserControl
    {
        public UC01_App_View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the tag from address 0 to the end of the last available entry; the scheduler hands
        /// the data to the data view model.
        /// </summary>
        private void buttonRead_Click(object sender, RoutedEventArgs e)
        {
            BisTagDataViewModel vm = panelData.DataContext as BisTagDataViewModel;
            if (vm == null) return;
            int length = vm.AllBisTagElement.Where(x => x.IsAvailable).Select(x => x.ElementAddress + x.ElementLength).DefaultIfEmpty(0).Max();
            App.SchedulerObj.ReadStart(0, (uint)length, App.ViewModel_MainWindow.CurrentHead, Utility.DetermineCurrent_BlockSize());
        }
    }
}
