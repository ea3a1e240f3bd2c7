/*
 * A one-label status line that follows StatusPresentationModel: each StatusChanged copies the
 * message into the label and colours it by message type.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Domain;


namespace Elnovex.Uhf.UhfManager.Forms.Status
{
    public partial class StatusView : UserControl, IRuntimeLocalizableControl
    {
        private StatusPresentationModel presentationModel;

        public StatusView(StatusPresentationModel presentationModel)
        {
            // The view keeps the model to read StatusMessage and StatusMessageType each time
            // StatusChanged fires.
            this.presentationModel = presentationModel;
            presentationModel.StatusChanged += OnStatusChanged;
            InitializeComponent();
        }

        private void OnStatusChanged(object sender, EventArgs e)
        {
            lblStatus.Text = presentationModel.StatusMessage;

            // Success shows forest green and Failure shows red; any other type is traced and then
            // throws, leaving the new text with the old colour.
            switch (presentationModel.StatusMessageType)
            {
                case StatusMessageTypeEnum.Success:
                    lblStatus.ForeColor = Color.ForestGreen;
                    break;
                case StatusMessageTypeEnum.Failure:
                    lblStatus.ForeColor = Color.Red;
                    break;
                default:
                    SyriLin.Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "StatusView", "OnStatusChanged", "", "throw - InvalidOperationException()" });
                    throw new InvalidOperationException();
            }
        }

        #region IRuntimeLocalizableControl Members

        /// <summary>
        /// Left empty because the label text always comes from the model.
        /// </summary>
        public void LocalizeDynamicStrings()
        {
        }

        #endregion
    }
}
