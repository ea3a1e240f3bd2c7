using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Services
{
    /// <summary>
    /// Provides methods to the <see cref="IPresenter"/>s for displaying new windows.
    /// </summary>
    public interface IWindowService
    {
        /// <summary>
        /// Displays a modal dialog from the specified <see cref="IView"/>.
        /// </summary>
        /// <param name="view">The <see cref="IView"/> to display.</param>
        DialogResult ShowModalDialog(object view);
    }
}
