namespace Elnovex.Uhf.UhfManager.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using SyriLin;

    /// <summary>
    /// Provides integration of platform functionality.
    /// </summary>
    public class PlatformService : IPlatformService
    {
        /// <summary>
        /// Displays the open file dialog and returns the selected file.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="filter">Coded string with filter format.</param>
        /// <param name="fileName">Selected file.</param>
        /// <returns>
        /// Result after dislaying the open file dialog.
        /// </returns>
        public bool ShowOpenFileDialog(string title, string filter, out string fileName)
        {
            // Assigned first because an out parameter must be set on every path.
            fileName = null;
            var openFileDialog = new OpenFileDialog();
            openFileDialog.DereferenceLinks = true;
            openFileDialog.Title = title;
            openFileDialog.Filter = filter;

            DialogResult result = openFileDialog.ShowDialog();
            // Read even when the user cancels, so the caller must check the return value before
            // using fileName.
            fileName = openFileDialog.FileName;

            return result == DialogResult.OK;
        }

        /// <summary>
        /// Displays the save file dialog and returns the selected location.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="filter">Coded string with filter format.</param>
        /// <param name="defaultFileName">Default path of the file</param>
        /// <param name="fileName">Selected location.</param>
        /// <returns>
        /// Result after dislaying the save file dialog.
        /// </returns>
        public bool ShowSaveFileDialog(string title, string filter, string defaultFileName, out string fileName)
        {
            fileName = null;
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.DereferenceLinks = true;
            saveFileDialog.Title = title;
            saveFileDialog.Filter = filter;
            // Preselects a suggested name; if combining fails, the dialog keeps its own default.
            this.TrySetDefaultFilePath(saveFileDialog, defaultFileName);

            DialogResult result = saveFileDialog.ShowDialog();
            fileName = saveFileDialog.FileName;

            return result == DialogResult.OK;
        }

        /// <summary>
        /// Trieds to combine default file name with path specified in FileDialog and set it as default path.
        /// </summary>
        /// <param name="dialog">File dialog that should apply default path.</param>
        /// <param name="fileName">Default file name</param>
        private void TrySetDefaultFilePath(SaveFileDialog dialog, string fileName)
        {
            // InitialDirectory may be empty, in which case the combined path is just the file
            // name.
            string initialPath = dialog.InitialDirectory;
            bool isSucceed = true;

            try
            {
                // Throws ArgumentException when either part contains invalid path characters or is
                // null.
                initialPath = Path.Combine(initialPath, fileName);
            }
            catch (ArgumentException ex)
            {
                var mes = "catch exception: ";
                    mes += ex.ToString();
                Program.TraceMessDateTime(TraceEventType.Warning, new[] { "PlatformService", "TrySetDefaultFilePath", "", mes });
                isSucceed = false;
            }

            // FileName is left unchanged on failure so an invalid default never reaches the
            // dialog.
            if (isSucceed)
            {
                dialog.FileName = initialPath;
            }
        }
    }
}
