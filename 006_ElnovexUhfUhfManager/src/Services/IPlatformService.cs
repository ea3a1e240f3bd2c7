/*
 * Wraps file open and save dialogs; each returns a bool and passes the chosen file name out.
 */
using System.IO.Ports;

namespace Elnovex.Uhf.UhfManager.Services
{
    public interface IPlatformService
    {

        bool ShowOpenFileDialog(string title, string filter, out string fileName);
        bool ShowSaveFileDialog(string title, string filter, string defaultFileName, out string fileName);

    }
}
