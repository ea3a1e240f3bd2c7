/*
 * Hosts the device-parameter editing controls and binds them to a DevparamPresentationModel that
 * the caller hands in and the view then owns. The constructor stores the model and fills the
 * daylight-saving choices. OnLoad binds each control's value both ways, and each control's Enabled
 * state one way, to the model's IsEnabled_Admin flag. Dispose releases the designer components
 * first and then the model.
 */
using System;
using System.Windows.Forms;
using SyriLin;
using Elnovex.Uhf.UhfManager.Utility;
using System.Diagnostics;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public partial class DevParamView : UserControl
    {
        /// <summary>
        /// The model must be assigned before OnLoad runs, because every binding reads
        /// PresentationModel. The combo is filled with the boxed integers 0 to 3 so that
        /// SelectedItem can match the int held in DaylightSaving_i, and index 0 makes 0 the first
        /// selection.
        /// </summary>
        public DevParamView(DevparamPresentationModel presentationmodel)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevParamView", "DevParamView", "");
            PresentationModel = presentationmodel;

            InitializeComponent();
            for (int i = 0; i <= 3; i++)
            {
                cbDaylightSaving.Items.Add(i);
            }
            cbDaylightSaving.SelectedIndex = 0;
            Program.TraceMessDateTime(TraceEventType.Stop, "DevParamView", "DevParamView", "");
        }

        public DevparamPresentationModel PresentationModel
        {
            get;
            private set;
        }

        protected override void OnLoad(EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevParamView", "OnLoad", "");
            base.OnLoad(e);
            // OnPropertyChanged pushes each edit into the model as soon as the control property
            // changes, not when focus leaves. The model's setters may rewrite the value
            // (DeviceName_str strips invalid characters) and then raise PropertyChanged with the
            // rewritten value.
            tbDevName.AddBinding(() => tbDevName.Text     , PresentationModel, () => PresentationModel.DeviceName_str, DataSourceUpdateMode.OnPropertyChanged);
            tbDevLoc.AddBinding(() => tbDevLoc.Text       , PresentationModel, () => PresentationModel.DeviceLoc_str , DataSourceUpdateMode.OnPropertyChanged);
            dateTimePicker1.AddBinding(() => dateTimePicker1.Value , PresentationModel, () => PresentationModel.DateTime_dt  , DataSourceUpdateMode.OnPropertyChanged);
            tbTimeZoneName.AddBinding(() => tbTimeZoneName.Text , PresentationModel, () => PresentationModel.TimeZone_str, DataSourceUpdateMode.OnPropertyChanged);

            // numOffsetUTC accepts whole numbers from -23 to 23, as set in the designer. The
            // combo's items are the integers 0 to 3 added in the constructor.
            numOffsetUTC.AddBinding(() => numOffsetUTC.Value, PresentationModel, () => PresentationModel.OffsetUTC_i , DataSourceUpdateMode.OnPropertyChanged);
            cbDaylightSaving.AddBinding(() => cbDaylightSaving.SelectedItem, PresentationModel, () => PresentationModel.DaylightSaving_i , DataSourceUpdateMode.OnPropertyChanged);

            // Never makes these bindings read IsEnabled_Admin only, so the controls can't write it
            // back. The model sets the flag in its constructor from the protocol type and login
            // level.
            tbDevName.AddBinding(() => tbDevName.Enabled          , PresentationModel, () => PresentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);
            tbDevLoc.AddBinding(() => tbDevLoc.Enabled            , PresentationModel, () => PresentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);
            dateTimePicker1.AddBinding(() => dateTimePicker1.Enabled , PresentationModel, () => PresentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);
            tbTimeZoneName.AddBinding(() => tbTimeZoneName.Enabled   , PresentationModel, () => PresentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);
            numOffsetUTC.AddBinding(() => numOffsetUTC.Enabled       , PresentationModel, () => PresentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);
            cbDaylightSaving.AddBinding(() => cbDaylightSaving.Enabled, PresentationModel, () => PresentationModel.IsEnabled_Admin, DataSourceUpdateMode.Never);
            
            Program.TraceMessDateTime(TraceEventType.Stop, "DevParamView", "OnLoad", "");
        }

        /// <summary>
        /// The view owns its presentation model and disposes it, which removes the model's event
        /// subscriptions. It runs on every Dispose; the model is disposed only once, when disposing is true.
        /// </summary>
        private void Dispose2(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "DevParamView", "Dispose2", "");
            if (disposing && PresentationModel != null)
            {
                PresentationModel.Dispose();
                PresentationModel = null;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "DevParamView", "Dispose2", "");
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Dispose2 runs after the designer components are released and before the base class.
            // With disposing true it disposes the model, which unsubscribes it from the load, save
            // and default-settings events.
            Dispose2(disposing);
            base.Dispose(disposing);
        }
        #endregion
    }
}
