/*
 * Panel through which the user picks a firmware file and starts or cancels the update. Both
 * buttons call the presentation model directly. The file path is bound both ways in OnLoad, and
 * progress and message are bound one way, so the panel shows whatever the model reports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// Panel of the firmware update: the file to send (typed or chosen), Update and Cancel, and the
    /// model's progress and message.
    /// </summary>
    public class FirmwareUpdateView : UserControl
    {
        private readonly TextBox tbFilePath;
        private readonly ProgressBar progressBar;
        private readonly Label lblMessage;

        public FirmwareUpdateView(FirmwareUpdatePresentationModel presentationModel)
        {
            // This is set before the button handlers and OnLoad, which both read it.
            PresentationModel = presentationModel;

            var lblFile = new Label { Text = Resources.FirmwareFile, Location = new Point(12, 15), Size = new Size(100, 20) };
            tbFilePath = new TextBox { Location = new Point(112, 12), Size = new Size(400, 20) };
            var btnBrowse = new ElnovexButton { ButtonText = Resources.Open, Size = new Size(90, 23), Location = new Point(518, 10) };
            var btnUpdate = new ElnovexButton { ButtonText = Resources.Update, Size = new Size(90, 23), Location = new Point(112, 44) };
            var btnCancel = new ElnovexButton { ButtonText = Resources.Cancel, Size = new Size(90, 23), Location = new Point(208, 44) };
            progressBar = new ProgressBar { Location = new Point(112, 80), Size = new Size(496, 18) };
            lblMessage = new Label { Location = new Point(112, 106), Size = new Size(496, 44) };
            btnBrowse.Click += OnBrowseClicked;
            // Update and Cancel call the model without checks, so whether a file is set or an
            // update is running is left to the model and its service.
            btnUpdate.Click += (s, e) => PresentationModel.Update();
            btnCancel.Click += (s, e) => PresentationModel.Cancel();
            Controls.AddRange(new Control[] { lblFile, tbFilePath, btnBrowse, btnUpdate, btnCancel, progressBar, lblMessage });
        }

        public FirmwareUpdatePresentationModel PresentationModel { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The bindings are made in OnLoad, not the constructor. With OnPropertyChanged, each
            // keystroke in the box is written to FilePath.
            tbFilePath.AddBinding(() => tbFilePath.Text, PresentationModel, () => PresentationModel.FilePath, DataSourceUpdateMode.OnPropertyChanged);
            // Never means the bar and the label only display the model's values and never write
            // back. The progress value must stay within the bar's default range of 0 to 100.
            progressBar.AddBinding(() => progressBar.Value, PresentationModel, () => PresentationModel.Progress, DataSourceUpdateMode.Never);
            lblMessage.AddBinding(() => lblMessage.Text, PresentationModel, () => PresentationModel.Message, DataSourceUpdateMode.Never);
        }

        private void OnBrowseClicked(object sender, EventArgs e)
        {
            // The dialog is disposed after use, and Cancel leaves FilePath unchanged.
            using (var ofd = new OpenFileDialog())
            {
                // The model is updated only on OK; the bound box then shows the file.
                if (ofd.ShowDialog() == DialogResult.OK)
                    PresentationModel.FilePath = ofd.FileName;
            }
        }
    }
}
