/*
 * Describes a disposable message dialog with an icon, buttons, a title, two instruction texts and
 * optional checkbox and label flags. DontShowAgain is read-only and reports the checkbox state
 * back to the caller.
 */
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms
{
    public interface IMessageView : System.IDisposable
    {
        MessageBoxIcon Symbol { get; set; }
        MessageBoxButtons Buttons { get; set; }
        string Title { get; set; }
        string MainInstruction { get; set; }
        string SecondaryInstruction { get; set; }

        bool ShouldDisplayDontShowCheckbox { get; set; }
        bool ShouldDisplaySelectionPersistanceLabel { get; set; }

        bool DontShowAgain { get; }
    }
}
