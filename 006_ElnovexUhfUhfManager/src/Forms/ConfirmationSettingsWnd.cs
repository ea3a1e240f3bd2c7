/*
 * Modal dialog that shows the two confirmation flags as check boxes. OK copies the boxes into the
 * presentation model and calls Save, and Cancel closes without touching the model.
 */
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;

namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// The warning messages window: one check box per confirmation; OK stores them.
    /// </summary>
    public class ConfirmationSettingsWnd : Form
    {
        public ConfirmationSettingsWnd(ConfirmationSettingsPresentationModel presentationModel)
        {
            Text = Resources.Warning;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 130);

            // The boxes are filled once from the model and are not bound, so the model changes
            // only in the OK handler.
            var cbSaving = new CheckBox
            {
                Text = Resources.ConfirmSavingActiveParamsetAtSetParameterById,
                Checked = presentationModel.ConfirmSavingActiveParamsetAtSetParameterById,
                Location = new Point(12, 12), Size = new Size(396, 24)
            };
            var cbDeviceMode = new CheckBox
            {
                Text = Resources.ConfirmSettingDeviceModeAtSetParameterById,
                Checked = presentationModel.ConfirmSettingDeviceModeAtSetParameterById,
                Location = new Point(12, 42), Size = new Size(396, 24)
            };
            var btnOk = new ElnovexButton { ButtonText = Resources.Ok, DialogResult = DialogResult.OK, Size = new Size(90, 23), Location = new Point(220, 95) };
            // Cancel closes with Cancel, and the model and the settings keep their earlier values.
            var btnCancel = new ElnovexButton { ButtonText = Resources.Cancel, DialogResult = DialogResult.Cancel, Size = new Size(90, 23), Location = new Point(316, 95) };
            // The Click handler runs before the dialog closes through the OK DialogResult, so Save
            // has finished by the time ShowDialog returns OK.
            btnOk.Click += (s, e) =>
            {
                presentationModel.ConfirmSavingActiveParamsetAtSetParameterById = cbSaving.Checked;
                presentationModel.ConfirmSettingDeviceModeAtSetParameterById = cbDeviceMode.Checked;
                presentationModel.Save();
            };

            Controls.Add(cbSaving);
            Controls.Add(cbDeviceMode);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            // Enter clicks OK, so the boxes are copied and saved, while Escape takes the Cancel
            // path.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
