using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Properties;

namespace Elnovex.Uhf.UhfManager.Forms.DataTransfer
{
    /// <summary>
    /// Dialog that moves the given parameter sets to or from the reader each time it is shown and
    /// shows the model's title, texts and progress. It closes with OK when all sets are done; after
    /// an error it stays open with Retry and Abort (the callers show it again on Retry).
    /// </summary>
    public abstract class DataTransferView : Form
    {
        private readonly Label lblMainInstruction;
        private readonly Label lblSupplementalInstruction;
        private readonly ProgressBar progressBar;
        private readonly ElnovexButton btnRetry;
        private readonly ElnovexButton btnAbort;

        protected DataTransferView(DataTransferPresentationModel presentationModel)
        {
            PresentationModel = presentationModel;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(400, 150);

            lblMainInstruction = new Label { Location = new Point(12, 12), Size = new Size(376, 22), Font = new Font("Arial", 10F, FontStyle.Bold) };
            lblSupplementalInstruction = new Label { Location = new Point(12, 38), Size = new Size(376, 44) };
            progressBar = new ProgressBar { Location = new Point(12, 86), Size = new Size(376, 18) };
            btnRetry = new ElnovexButton { ButtonText = Resources.Retry, DialogResult = DialogResult.Retry, Size = new Size(90, 23), Location = new Point(202, 115), Visible = false };
            btnAbort = new ElnovexButton { ButtonText = Resources.Abort, DialogResult = DialogResult.Abort, Size = new Size(90, 23), Location = new Point(298, 115), Visible = false };
            Controls.AddRange(new Control[] { lblMainInstruction, lblSupplementalInstruction, progressBar, btnRetry, btnAbort });

            presentationModel.PropertyChanged += OnPresentationModelPropertyChanged;
            presentationModel.ShouldClose += (s, e) => { DialogResult = DialogResult.OK; };
        }

        protected DataTransferPresentationModel PresentationModel { get; private set; }

        public void SetParameterSets(params ParameterSet[] parameterSets)
        {
            PresentationModel.ParameterSets = parameterSets;
        }

        /// <summary>
        /// Starts the transfer on the UI thread; the model reports back through its properties.
        /// </summary>
        protected abstract void StartTransfer();

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;

            btnRetry.Visible = btnAbort.Visible = false;
            if (PresentationModel.ParameterSets == null || PresentationModel.ParameterSets.Length == 0)
            {
                // nothing to transfer
                BeginInvoke(new Action(() => DialogResult = DialogResult.OK));
                return;
            }
            StartTransfer();
        }

        private void OnPresentationModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Text = PresentationModel.Title;
            lblMainInstruction.Text = PresentationModel.MainInstruction;
            lblSupplementalInstruction.Text = PresentationModel.SupplementalInstruction;
            lblSupplementalInstruction.ForeColor = PresentationModel.ForeColor_cl;
            progressBar.Value = Math.Max(0, Math.Min(100, PresentationModel.Progress));
            // the model turns red when a set failed; the chain then stops
            btnRetry.Visible = btnAbort.Visible = PresentationModel.ForeColor_cl == Color.Red;
        }
    }
}
