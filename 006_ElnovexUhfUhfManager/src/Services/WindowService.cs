namespace Elnovex.Uhf.UhfManager.Services
{
    using System.Windows.Forms;

    /// <summary>
    /// Provides displaying of system windows.
    /// </summary>
    public class WindowService : IWindowService
    {
        /// <summary>
        /// Shows the modal dialog.
        /// </summary>
        /// <param name="view">Dialog view.</param>
        /// <returns>
        /// A result of the dialog.
        /// </returns>
        public DialogResult ShowModalDialog(object view)
        {
            // Anything that is not a Form cannot be shown, and is reported as Cancel rather than
            // throwing.
            var form = view as Form;
            if (form == null)
            {
                return DialogResult.Cancel;
            }

            return form.ShowDialog();
        }
    }
}
