/*
 * Code-behind for a parameter header box that only loads its XAML and adds no behaviour.
 */
using System.Windows.Controls;

namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    ///     Interaktionslogik für UCParamHeadBox.xaml
    /// </summary>
    public partial class UCParamHeadBox : UserControl
    {
        #region C'tor

        public UCParamHeadBox()
        {
            InitializeComponent();
        }

        #endregion
    }
}
