/*
 * TextBox whose native window is created from the Windows IP address control class, because
 * CreateParams swaps in that class name instead of the edit class.
 */
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Controls
{
    public class IPv4AddressEditor : TextBox
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassName = "SysIPAddress32";
                return createParams;
            }
        }
    }
}
