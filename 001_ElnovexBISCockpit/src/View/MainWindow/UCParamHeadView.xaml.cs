/*
 * Builds the head parameter page by wrapping each of the shared App.UCView_ParamHeadBox entries 0
 * to 3 in its own StackPanel inside Grid_Heads. The get and set buttons forward to
 * App.UCViewModel_ParamHead between traces.
 */
using System.Windows;
using System.Windows.Controls;
using Elnovex.BISCockpit.Helpers;

namespace Elnovex.BISCockpit.View.MainWindow
{
  /// <summary>
  /// Interaktionslogik für UCParamHeadView.xaml
  /// </summary>
  public partial class UCParamHeadView : UserControl
  {
    public UCParamHeadView()
    {
      InitializeComponent();
      // The loop reads indexes 0 to 3, so App.UCView_ParamHeadBox must hold at least four boxes.
      for (int i = 0; i < 4;i++ )
      {
        StackPanel B = new StackPanel();
        B.Name = "stackPanelHead" + i.ToString();
        // The left margin lays the boxes side by side with a 4-unit gap. With a box width of 200,
        // head 2 starts at 6 + 400 + 8 = 414.
        B.Margin = new Thickness(6 + (App.UCView_ParamHeadBox[i].groupHeadX.Width * i) + (4*i), 3, 0, 0);
        B.Children.Add(App.UCView_ParamHeadBox[i]);
        this.Grid_Heads.Children.Add(B);
      }
    }

    private void buttonHead_GetParam_Click(object sender, RoutedEventArgs e)
    {
      Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamHeadView", "buttonHead_GetParam_Click", "");

      App.UCViewModel_ParamHead.GetHeadParameter();

      Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamHeadView", "buttonHead_GetParam_Click", "");
    }

    private void buttonHead_SetParam_Click(object sender, RoutedEventArgs e)
    {
      Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamHeadView", "buttonHead_SetParam_Click", "");
      App.UCViewModel_ParamHead.SetHeadParameter();
      Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamHeadView", "buttonHead_SetParam_Click", "");
    }
  }

}
