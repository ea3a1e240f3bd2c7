/*
 * A Windows Forms user control that lets the user pick a tag by EPC, TID or user-data identifier,
 * choose which field or memory bank to access, and read, write, edit, load or save that content in
 * a hex editor. Almost all state lives in the ReadWritePresentationModel handed to the
 * constructor. OnLoad binds control values and enabled flags to its properties, and the click
 * handlers forward to its methods. The model reports back through Lists_Refreshed, which reloads
 * the identifier lists, and RW_DATA_ValueChanged, which rebinds the hex editor to the model's byte
 * data. RefreshUI shows or hides protocol-specific controls from Program.Curr_ProtocolType, and
 * the view disposes the model when it is itself disposed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.Driver;
using SyriLin;
using Be.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms.Main

{
  /// <summary>
  /// This view reads and writes the data of a tag selected by EPC, TID or user data.<br/>
  /// The view forwards the requests to the presentation model.
  /// </summary> 
  public class ReadWriteView : UserControl, IRuntimeLocalizableControl
  {
    // Data for managing the view itself
    private ReadWritePresentationModel PresentationModel_obj;
    /// <summary>
    /// Set when the password box text becomes longer than the model's AccessPW_Control_Text; the
    /// next change that is not longer clears it and moves the caret to the end of the text.
    /// </summary>
    private bool textBoxPW_ischanged;
    /// <summary>
    /// Constructor. Corrects some of the user interface settings.
    /// </summary>

    #region ReadWriteView

    public ReadWriteView(ReadWritePresentationModel presentationModel)
    {
      // Start and Stop trace pairs like this one bracket the constructor, OnLoad, the open, save,
      // read, write and file-select handlers, Dispose2, SaveDefaults and OnTagLists_Refreshed.
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "ReadWriteView", "" });

      PresentationModel_obj = presentationModel;
      PresentationModel_obj.PropertyChanged += new PropertyChangedEventHandler(presentationModel.OnPropertyChanged);  // to inform about changed by string-editing of Start and Length
      // Lists_Refreshed is subscribed in the constructor, so a refresh raised any time after
      // construction reaches OnTagLists_Refreshed, even before OnLoad.
      PresentationModel_obj.Lists_Refreshed += new System.EventHandler(OnTagLists_Refreshed);

      // The model starts with an empty byte collection and with start address and length taken
      // from the saved settings. The same length seeds Last_UserDataLength, so the first switch to
      // the user-data subject restores the saved length (see OnSubjectFieldChanged).
      PresentationModel_obj.RW_Data_FieldContent = new ByteCollection();
      PresentationModel_obj.RW_Data_StartAddress = Properties.Settings.Default.RW_Data_StartAddress;
      PresentationModel_obj.RW_Data_Length = Properties.Settings.Default.RW_Data_Length;
      PresentationModel_obj.Last_UserDataLength = Properties.Settings.Default.RW_Data_Length;

      // Controls are created only after the model is set up; bindings and the model event that
      // touches the hex box are wired later in OnLoad.
      InitializeComponent();

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "ReadWriteView", "" });
    }
    #endregion 


    #region OnLoad
    /// <summary>
    /// Setting the data bindings of the controls. <br/>
    /// The DataBinding.AddBinding method registers an event handler for the Parse/Format event of the related Binding object.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "OnLoad", "" });

      base.OnLoad(e);

      // Subscribed here rather than in the constructor because its handler replaces the hex box's
      // byte provider.
      PresentationModel_obj.RW_DATA_ValueChanged += new System.EventHandler(OnHexEditorValueChanged);

      cmbEpc.DataSource = PresentationModel_obj.EpcIdentifiers;
      cmbTid.DataSource = PresentationModel_obj.TidIdentifiers;
      cmbUserData.DataSource = PresentationModel_obj.UserDataIdentifiers;

      // The hex box displays the model's RW_Data_FieldContent, and SetConstraints limits its
      // length to the model's minimum and maximum.
      hxbFieldContent.ByteProvider = new DynamicByteProvider(PresentationModel_obj.RW_Data_FieldContent);
      hxbFieldContent.SetConstraints(PresentationModel_obj.RW_Data_Length_Min, PresentationModel_obj.RW_Data_Length_Max);

      // Tag maps each radio button to the TagFieldEnum that OnIdentifierFieldChanged and
      // OnSubjectFieldChanged pass to the model.
      rdIdentifyByEpc.Tag = TagFieldEnum.Epc;
      rdIdentifyByTid.Tag = TagFieldEnum.Tid;
      rdIdentifyByUserData.Tag = TagFieldEnum.UserData;

      rdSubjectFieldEpc.Tag = TagFieldEnum.Epc;
      rdSubjectFieldTid.Tag = TagFieldEnum.Tid;
      rdSubjectFieldUserData.Tag = TagFieldEnum.UserData;

      rbEPCBank.Tag = TagFieldEnum.EPCBank;
      rbTIDBank.Tag = TagFieldEnum.TIDBank;
      rbResBank.Tag = TagFieldEnum.ResBank;

      // Bindings with DataSourceUpdateMode.Never only carry model values to the control; this one
      // enables the whole view only while the model reports a connection.
      DataBinding.AddBinding(this, () => Enabled, PresentationModel_obj, () => PresentationModel_obj.IsConnected, DataSourceUpdateMode.Never);

      DataBinding.AddBinding(chkIsIdentifierEpcStandardConformant, () => chkIsIdentifierEpcStandardConformant.Checked, PresentationModel_obj, () => PresentationModel_obj.IsIdentifierEpcStandardConformant);
      DataBinding.AddBinding(chkIsSubjectEpcStandardConformant, () => chkIsSubjectEpcStandardConformant.Checked, PresentationModel_obj, () => PresentationModel_obj.IsSubjectEpcStandardConformant);

      DataBinding.AddBinding(rdIdentifyByEpc, () => rdIdentifyByEpc.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsEpcIdentifier_Enabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(rdIdentifyByTid, () => rdIdentifyByTid.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsTidIdentifier_Enabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(rdIdentifyByUserData, () => rdIdentifyByUserData.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsUserDataIdentifier_Enabled, DataSourceUpdateMode.Never);

      DataBinding.AddBinding(cmbEpc, () => cmbEpc.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsEpcIdentifier_Enabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(cmbEpc, () => cmbEpc.Text, PresentationModel_obj, () => PresentationModel_obj.EpcIdentifier);
      DataBinding.AddBinding(chkIsIdentifierEpcStandardConformant, () => chkIsIdentifierEpcStandardConformant.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsEpcIdentifier_Enabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(cmbTid, () => cmbTid.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsTidIdentifier_Enabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(cmbTid, () => cmbTid.Text, PresentationModel_obj, () => PresentationModel_obj.TidIdentifier);
      DataBinding.AddBinding(cmbUserData, () => cmbUserData.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsUserDataIdentifier_Enabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(cmbUserData, () => cmbUserData.Text, PresentationModel_obj, () => PresentationModel_obj.UserDataIdentifier);

      // OnPropertyChanged pushes each change of the up-down value to the model immediately, not
      // just when the control loses focus.
      DataBinding.AddBinding(numSubjectUserDataStartAddress, () => numSubjectUserDataStartAddress.Value, PresentationModel_obj, () => PresentationModel_obj.RW_Data_StartAddress, DataSourceUpdateMode.OnPropertyChanged);
      DataBinding.AddBinding(numSubjectUserDataStartAddress, () => numSubjectUserDataStartAddress.Enabled, PresentationModel_obj, () => PresentationModel_obj.Is_RW_Data_StartAddress_Enabled, DataSourceUpdateMode.Never);

      DataBinding.AddBinding(numSubjectDataLength, () => numSubjectDataLength.Value, PresentationModel_obj, () => PresentationModel_obj.RW_Data_Length, DataSourceUpdateMode.OnPropertyChanged);
      DataBinding.AddBinding(numSubjectDataLength, () => numSubjectDataLength.Enabled, PresentationModel_obj, () => PresentationModel_obj.Is_RW_Data_Length_Enabled, DataSourceUpdateMode.Never);
      // The length control's Maximum follows RW_Data_Length_Max, replacing the 2048 set in
      // InitializeComponent.
      DataBinding.AddBinding(numSubjectDataLength, () => numSubjectDataLength.Maximum, PresentationModel_obj, () => PresentationModel_obj.RW_Data_Length_Max, DataSourceUpdateMode.Never);

      DataBinding.AddBinding(txtStartValue, () => txtStartValue.Text, PresentationModel_obj, () => PresentationModel_obj.StartValue);

      DataBinding.AddBinding(btnSerial, () => btnSerial.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsSerialButtonEnabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(btnFixedValue, () => btnFixedValue.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsFixedValueButtonEnabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(btnRead, () => btnRead.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsReadButtonEnabled, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(btnWrite, () => btnWrite.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsWriteButtonEnabled, DataSourceUpdateMode.Never);

      DataBinding.AddBinding(chkAccessPW, () => chkAccessPW.Checked, PresentationModel_obj, () => PresentationModel_obj.IsAccessPWEnabled);
      DataBinding.AddBinding(labelPW, () => labelPW.Visible, PresentationModel_obj, () => PresentationModel_obj.IsAccessPW_Control_Visible, DataSourceUpdateMode.Never);
      DataBinding.AddBinding(textBoxPW, () => textBoxPW.Visible, PresentationModel_obj, () => PresentationModel_obj.IsAccessPW_Control_Visible, DataSourceUpdateMode.Never);
      // textBoxPW_TextChanged compares the box text against this bound model property to decide
      // where the caret goes.
      DataBinding.AddBinding(textBoxPW, () => textBoxPW.Text, PresentationModel_obj, () => PresentationModel_obj.AccessPW_Control_Text);
      DataBinding.AddBinding(txbLogFileName, () => txbLogFileName.Text, PresentationModel_obj, () => PresentationModel_obj.ScanToFilePath_Text);



      // InitializeComponent sets rdSubjectFieldEpc.Checked before attaching OnSubjectFieldChanged,
      // so no event fired for the initial EPC subject; this call hands that selection to the
      // model. The null EventArgs is never read.
      OnSubjectFieldChanged(rdSubjectFieldEpc, null);

      // The model validates before errorProvider1 is bound to it, so its error state is current
      // when UpdateBinding reads it.
      PresentationModel_obj.Validate();

      errorProvider1.DataSource = PresentationModel_obj;
      errorProvider1.UpdateBinding();

      // RefreshUI runs after the bindings so protocol-dependent visibility is applied last.
      RefreshUI();

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "OnLoad", "" });
    }
    #endregion 


    #region RefreshUI
    /// <summary>
    /// Refresh the UI after reading in updated Tag lists or changed ProtocolType
    /// </summary>
    /// 
    public void RefreshUI()
    {
      // New, RefreshUI will be used also after ProtocolType is changed

      // ProtocolType is UHF_Legacy, presentation like V3.5
      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
      {
        // For UHF_Legacy the password label and box are hidden here directly. In the other protocol
        // branches their visibility is left to the IsAccessPW_Control_Visible binding.
        chkAccessPW.Hide();
        labelPW.Hide();
        textBoxPW.Hide();
        chkIsIdentifierEpcStandardConformant.Show();
        chkIsSubjectEpcStandardConformant.Show();
        // Bank buttons are hidden here, leaving only the EPC, TID and user-data subject buttons.
        rbEPCBank.Hide();
        rbTIDBank.Hide();
        rbResBank.Hide();
        // Each branch returns once its protocol is set up; a protocol matched by none of the
        // branches leaves visibility as it was.
        return;
      }
      // ProtocolType is BIS_U_61xx_007, presentation like V3.7
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        // For this protocol the password checkbox is shown and the bank buttons stay hidden;
        // labelPW and textBoxPW are left to their bindings.
        chkAccessPW.Show();
        chkIsIdentifierEpcStandardConformant.Show();
        chkIsSubjectEpcStandardConformant.Show();
        rbEPCBank.Hide();
        rbTIDBank.Hide();
        rbResBank.Hide();
        return;
      }
      // ProtocolType is BIS_V_007, presentation according to Mantis UID-1148, Comment 0012059
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
      {
        // BIS_V_007 and UHF_IOL get the same layout: EPC conformance checkboxes hidden, bank
        // buttons shown.
        chkAccessPW.Show();
        chkIsIdentifierEpcStandardConformant.Hide();
        chkIsSubjectEpcStandardConformant.Hide();
        rbEPCBank.Show();
        rbTIDBank.Show();
        rbResBank.Show();
        return;
      }
      // ProtocolType is UHF_IOL, presentation according to Mantis UID-1148, Comment 0012059
      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
      {
        chkAccessPW.Show();
        chkIsIdentifierEpcStandardConformant.Hide();
        chkIsSubjectEpcStandardConformant.Hide();
        rbEPCBank.Show();
        rbTIDBank.Show();
        rbResBank.Show();
      }
    }
    #endregion 

    /// <summary>
    /// Example: with the model text "1234", typing a fifth character gives length 5 &gt; 4, so the
    /// flag is set and nothing else happens. The next change whose text has length 4 or less finds
    /// the flag set, puts the caret at that length, which is the end of the text, and clears the
    /// flag.
    /// </summary>
    private void textBoxPW_TextChanged(object sender, EventArgs e)
    {
      // Empty text returns early, so clearing the box never moves the caret or changes the flag.
      if (textBoxPW.Text == null || textBoxPW.Text.Length == 0)
      {
        return;
      }
      string org = PresentationModel_obj.AccessPW_Control_Text;
      string next = textBoxPW.Text;
      // The new text length is also the caret position just after its last character.
      int stratpos = next.Length;
      if (next.Length > org.Length)
      {
        textBoxPW_ischanged = true;
        return;
      }
      if (textBoxPW_ischanged)
      {
        textBoxPW.SelectionStart = stratpos;

        textBoxPW_ischanged = false;
      }

    }

    #region OnPropertyChanged
    /// <summary>
    /// Notification if a value has changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {

    }

    #endregion


    # region Events and event handlers of the users actions

    #region OnHexEditorValue changed
    /// <summary>
    /// Called if Length or StartAddress are changed via hexeditor.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnHexEditorValueChanged(object sender, EventArgs e)
    {
      // A fresh provider is built over the collection the model holds now, and the length
      // constraints are reapplied with it.
      hxbFieldContent.ByteProvider = new DynamicByteProvider(PresentationModel_obj.RW_Data_FieldContent);
      hxbFieldContent.SetConstraints(PresentationModel_obj.RW_Data_Length_Min, PresentationModel_obj.RW_Data_Length_Max);

      // StartAddress offsets the hex box's line info so the displayed addresses begin at the
      // model's start address.
      hxbFieldContent.StartAddress = PresentationModel_obj.RW_Data_StartAddress;

      // redraw the whole editor
      this.hxbFieldContent.Invalidate();
    }
    #endregion

    #region OnIdentifierFieldChanged
    /// <summary>
    /// Called if the radio button identifier changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnIdentifierFieldChanged(object sender, EventArgs e)
    {
      // CheckedChanged fires for the button losing selection as well as for the one gaining it;
      // only the checked one reaches the model. The Tag check skips changes made before OnLoad
      // assigned the tags.
      var radioButton = sender as RadioButton;
      if (radioButton.Checked)
      {
        if (radioButton.Tag != null)
        {
          var selectedIdentifier = (TagFieldEnum)radioButton.Tag;
          PresentationModel_obj.SetSelectedIdentifier(selectedIdentifier);
        }
      }
    }
    #endregion

    #region OnSubjectFieldChanged
    /// <summary>
    /// Called if the radio button subject changed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSubjectFieldChanged(object sender, EventArgs e)
    {
      // Subject buttons and bank buttons share grpFieldSelection, so they are mutually exclusive
      // and all route here. The user-data length is remembered when that button loses selection
      // and restored when it regains it, while the reserved bank forces 8. Example: with user data
      // selected at length 32, the uncheck of rdSubjectFieldUserData stores 32 in
      // Last_UserDataLength and checking rbResBank sets the length to 8; checking user data again
      // restores 32.
      var radioButton = sender as RadioButton;
      if (radioButton.Checked)
      {
        if (radioButton.Name == "rdSubjectFieldEpc" || radioButton.Name == "rdSubjectFieldTid")
        {
          // Nothing to do
        }
        else if (radioButton.Name == "rdSubjectFieldUserData")
        {
          PresentationModel_obj.RW_Data_Length = PresentationModel_obj.Last_UserDataLength;
        }
        else if (radioButton.Name == "rbEPCBank" || radioButton.Name == "rbTIDBank")
        {
          // Nothing to do
        }
        else if (radioButton.Name == "rbResBank")
        {
          PresentationModel_obj.RW_Data_Length = 8;
        }

        // Tag is unboxed without a null check, so every button routed here needs its Tag set
        // before its checked state changes; OnLoad assigns all six.
        var selectedSubject = (TagFieldEnum)radioButton.Tag;
        PresentationModel_obj.SetSelectedSubject(selectedSubject);
      }
      else
      {
        if (radioButton.Name == "rdSubjectFieldEpc" || radioButton.Name == "rdSubjectFieldTid")
        {
          // Nothing to do
        }
        else if (radioButton.Name == "rdSubjectFieldUserData")
        {
          // This is the only place in this class, apart from the constructor, that updates
          // Last_UserDataLength, and SaveDefaults persists it.
          PresentationModel_obj.Last_UserDataLength = PresentationModel_obj.RW_Data_Length;
        }
        else if (radioButton.Name == "rbEPCBank" || radioButton.Name == "rbTIDBank")
        {
          // Nothing to do
        }
        else if (radioButton.Name == "rbResBank")
        {
          // Nothing to do
        }
      }
    }
    #endregion

    # region OnOpenClicked
    /// <summary>
    /// Called if the user clicked the open button.<br/>
    /// </summary>
    ///  /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpenClicked(object sender, EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "OnOpenClicked", "" });

      PresentationModel_obj.Open();

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "OnOpenClicked", "" });

    }
    #endregion

    # region OnSaveClicked

    /// <summary>
    /// Called if the user clicked the save button.<br/>
    /// </summary>
    ///  /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSaveClicked(object sender, EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "OnSaveClicked", "" });

      PresentationModel_obj.Save();

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "OnSaveClicked", "" });
    }
    #endregion

    #region OnReadClicked
    /// <summary>
    /// Called if the user clicked the read button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnReadClicked(object sender, EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "OnReadClicked", "" });
      try
      {
        // The editor is emptied before reading. If this read fails, it is bound to the model's
        // data again.
        hxbFieldContent.ByteProvider = new DynamicByteProvider(new ByteCollection());
        // Exceptions from the model's read are caught here and only traced; this handler shows the
        // user no message.
        PresentationModel_obj.Read();
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "ReadWriteView", "OnReadClicked", "", ex.Message });
        // Calling the handler directly binds the editor back to the model's current data,
        // constraints and start address after the failed read.
        OnHexEditorValueChanged(this, EventArgs.Empty);
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "OnReadClicked", "" });
    }
    #endregion

    #region OnWriteClicked
    /// <summary>
    /// Called if the user clicked the write button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnWriteClicked(object sender, EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "OnWriteClicked", "" });
      try
      {
        // A failed write is only traced as a warning; the editor content stays as it was.
        PresentationModel_obj.Write();
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "ReadWriteView", "OnWriteClicked", "", ex.Message });
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "OnWriteClicked", "" });
    } 
    #endregion

    #region LocalizeDynamicStrings ()
    /// <summary>
    /// Localizes the dynamic strings. <br/>
    /// </summary>
    public void LocalizeDynamicStrings()
    {
    }
    #endregion

    #region OnIncrementClick
    /// <summary>
    /// Called if the user clicked the inc button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnIncrementClick(object sender, EventArgs e)
    {
      // Increment, decrement, serial and fixed-value changes are all carried out by the model on
      // its data bytes.
      PresentationModel_obj.IncrementDataBytes();
    }
    #endregion

    #region OnDecrementClick
    /// <summary>
    /// Called if the user clicked the dec button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDecrementClick(object sender, EventArgs e)
    {
      PresentationModel_obj.DecrementDataBytes();
    }
    #endregion

    #region OnSerialClick
    /// <summary>
    /// Called if the user clicked the serial button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSerialClick(object sender, EventArgs e)
    {
      PresentationModel_obj.SetSerialDataBytes();
    }
    #endregion

    #region OnFixedValueClick
    /// <summary>
    /// Called if the user clicked the fixed button.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnFixedValueClick(object sender, EventArgs e)
    {
      PresentationModel_obj.SetDataBytesToFixedValue();
    }
    #endregion

    #region OnbtnFileSelect_Click
    /// <summary>
    /// Execution of the scan to file configuration
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void elnovexBtnFileSelect_Click(object sender, EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "elnovexBtnFileSelect_Click", "" });
      string orgname = "";
      // Defaults used when the stored path cannot be split into folder and file name.
      string tmpPath = "C:\\";
      try
      {
        string orgStr = PresentationModel_obj.ScanToFilePath_Text;
        // Example: "C:\Logs\scan.tsv" has its last backslash at index 7 and length 16, giving the
        // file name Substring(8, 8) = "scan.tsv" and the folder "C:\Logs".
        int pos = orgStr.LastIndexOf("\\");
        int length = orgStr.Length;
        orgname = orgStr.Substring(pos + 1, length - pos - 1);
        tmpPath = orgStr.Substring(0, pos);
      }
      catch (Exception ex)
      {
        // Any failure of the split falls back to a default file name in the drive root, for
        // example a null path, or one without a backslash, where pos is -1 and Substring(0, -1)
        // throws.
        Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "ReadWriteView", "elnovexBtnFileSelect_Click", "", ex.Message });
        orgname = "Elnovex.Uhf.UhfManager_ScanLog.tsv";
        tmpPath = "C:\\";
      }
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = "TSV files (*.tsv)|*.tsv";
      ofd.FileName = orgname;
      ofd.InitialDirectory = tmpPath;
      ofd.Multiselect = false;
      // Cancelling leaves ScanToFilePath_Text unchanged; the chosen path is only stored in the
      // model, no file is opened here.
      if (ofd.ShowDialog() == DialogResult.OK)
      {
        PresentationModel_obj.ScanToFilePath_Text = ofd.FileName;
      }
      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "elnovexBtnFileSelect_Click", "" });
    }

    #endregion 
    #endregion

    #region Dispose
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
      base.Dispose(disposing);
      // The presentation model is released after the base disposal of the control and its child
      // controls.
      Dispose2(disposing);
    }

    /// <summary>
    /// Releases the presentation model.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    private void Dispose2(bool disposing)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "Dispose2", "" });

      // The model is disposed by the view, so it must not be shared with another view that
      // outlives this one.
      PresentationModel_obj.Dispose();

      PresentationModel_obj = null;

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "Dispose2", "" });
    }

    /// <summary>
    /// Stores the start address and length of the ReadWriteView in the settings, valid in current session
    /// </summary>
    ///
    public void SaveDefaults()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "SaveDefaults", "" });

      // The stored length is Last_UserDataLength, which this class updates only when the user-data
      // subject loses selection, not the current RW_Data_Length.
      Properties.Settings.Default.RW_Data_StartAddress = PresentationModel_obj.RW_Data_StartAddress;
      Properties.Settings.Default.RW_Data_Length = PresentationModel_obj.Last_UserDataLength;

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "SaveDefaults", "" });
    }

    #endregion

    #region OnTagLists_Refreshed
    /// <summary>
    /// Fetches the refreshed lists and does some changes.
    /// </summary>
    private void OnTagLists_Refreshed(object sender, EventArgs e)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWriteView", "OnTagLists_Refreshed", "" });

      // Data sources are reassigned so the combo boxes show the lists the model holds after the
      // refresh.
      cmbEpc.DataSource = PresentationModel_obj.EpcIdentifiers;
      cmbTid.DataSource = PresentationModel_obj.TidIdentifiers;
      cmbUserData.DataSource = PresentationModel_obj.UserDataIdentifiers;

      // TID identification is preferred whenever the TID list has entries, otherwise EPC is
      // chosen. Setting Checked raises CheckedChanged only if the button was not already checked,
      // so the model is told only on an actual switch.
      if (PresentationModel_obj.TidIdentifiers != null && PresentationModel_obj.TidIdentifiers.Count > 0)
      {
        // The Tag is set again here so OnIdentifierFieldChanged can read it even if this runs
        // before OnLoad.
        rdIdentifyByTid.Tag = TagFieldEnum.Tid;
        rdIdentifyByTid.Checked = true;
      }
      else
      {
        rdIdentifyByEpc.Tag = TagFieldEnum.Epc;
        rdIdentifyByEpc.Checked = true;
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWriteView", "OnTagLists_Refreshed", "" });
    }
    #endregion 

    #region Members

    #endregion

    #region Windows Form-Designer Generated Code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlSettings;
    private System.Windows.Forms.GroupBox grpTagIdentifier;
    /// <summary>
    /// rdIdentifyByEpc starts checked; OnTagLists_Refreshed switches to TID when TID identifiers
    /// are available.
    /// </summary>
    private System.Windows.Forms.RadioButton rdIdentifyByEpc;
    private System.Windows.Forms.RadioButton rdIdentifyByUserData;
    private System.Windows.Forms.RadioButton rdIdentifyByTid;
    private System.Windows.Forms.GroupBox grpFieldSelection;
    /// <summary>
    /// The start address has a fixed maximum of 999998; unlike the length control, its Maximum has
    /// no binding.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numSubjectUserDataStartAddress;
    private System.Windows.Forms.Label lblSubjectUserDataStartAddress;
    private System.Windows.Forms.RadioButton rdSubjectFieldUserData;
    private System.Windows.Forms.RadioButton rdSubjectFieldTid;
    private System.Windows.Forms.RadioButton rdSubjectFieldEpc;
    /// <summary>
    /// Holds the field length; its value and enabled state come from the model through the bindings
    /// in OnLoad.
    /// </summary>
    private System.Windows.Forms.NumericUpDown numSubjectDataLength;
    private System.Windows.Forms.Label lblSubjectUserDataLength;
    private ElnovexButton btnWrite;
    private ElnovexButton btnRead;
    private System.Windows.Forms.GroupBox grpFieldContent;
    private ElnovexButton btnSave;
    private ElnovexButton btnOpen;
    private System.Windows.Forms.ComboBox cmbEpc;
    private System.Windows.Forms.ComboBox cmbUserData;
    private System.Windows.Forms.ComboBox cmbTid;
    private System.Windows.Forms.TableLayoutPanel tblDataFunctions;
    private System.Windows.Forms.GroupBox grpLoadSaveData;
    private System.Windows.Forms.GroupBox grpManipulateData;
    private System.Windows.Forms.TableLayoutPanel tblManipulateData;
    private ElnovexButton btnIncrement;
    private ElnovexButton btnDecrement;
    private ElnovexButton btnSerial;
    private ElnovexButton btnFixedValue;
    private System.Windows.Forms.TableLayoutPanel tblLoadSave;
    /// <summary>
    /// Shows eight bytes per line with line info and a text column; its byte provider is replaced
    /// on load, on RW_DATA_ValueChanged and around each read.
    /// </summary>
    private LengthConstrainedHexBox hxbFieldContent;
    private TableLayoutPanel tblButtons;
    private TableLayoutPanel tblContent;
    private TableLayoutPanel tblMain;
    private Label lblStartValue;
    private TextBox txtStartValue;
    /// <summary>
    /// Bound to the model as its data source in OnLoad and set never to blink.
    /// </summary>
    private ErrorProvider errorProvider1;
    private HelpProvider helpProvider1;
    private CheckBox chkIsSubjectEpcStandardConformant;
    private CheckBox chkIsIdentifierEpcStandardConformant;
    private TableLayoutPanel tblValue;
    /// <summary>
    /// The password checkbox is bound to IsAccessPWEnabled, and labelPW and textBoxPW visibility to
    /// IsAccessPW_Control_Visible, but RefreshUI hides all three under UHF_Legacy.
    /// </summary>
    private CheckBox chkAccessPW;
    private Label labelPW;
    private TextBox textBoxPW;
    /// <summary>
    /// The bank buttons sit in grpFieldSelection with the subject buttons, so choosing a bank
    /// deselects EPC, TID or user data and the other way round; RefreshUI shows them only for
    /// BIS_V_007 and UHF_IOL.
    /// </summary>
    private RadioButton rbResBank;
    private RadioButton rbTIDBank;
    private RadioButton rbEPCBank;
    private GroupBox grbLogFile;
    /// <summary>
    /// Holds the scan log path bound to ScanToFilePath_Text; the select button beside it writes the
    /// chosen file into the model.
    /// </summary>
    private TextBox txbLogFileName;
    private ElnovexButton elnovexBtnFileSelect;
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadWriteView));
      this.pnlSettings = new System.Windows.Forms.Panel();
      this.grbLogFile = new System.Windows.Forms.GroupBox();
      this.txbLogFileName = new System.Windows.Forms.TextBox();
      this.grpFieldSelection = new System.Windows.Forms.GroupBox();
      this.rbResBank = new System.Windows.Forms.RadioButton();
      this.rbTIDBank = new System.Windows.Forms.RadioButton();
      this.rbEPCBank = new System.Windows.Forms.RadioButton();
      this.chkIsSubjectEpcStandardConformant = new System.Windows.Forms.CheckBox();
      this.lblSubjectUserDataLength = new System.Windows.Forms.Label();
      this.numSubjectDataLength = new System.Windows.Forms.NumericUpDown();
      this.numSubjectUserDataStartAddress = new System.Windows.Forms.NumericUpDown();
      this.lblSubjectUserDataStartAddress = new System.Windows.Forms.Label();
      this.rdSubjectFieldUserData = new System.Windows.Forms.RadioButton();
      this.rdSubjectFieldTid = new System.Windows.Forms.RadioButton();
      this.rdSubjectFieldEpc = new System.Windows.Forms.RadioButton();
      this.grpTagIdentifier = new System.Windows.Forms.GroupBox();
      this.textBoxPW = new System.Windows.Forms.TextBox();
      this.labelPW = new System.Windows.Forms.Label();
      this.chkAccessPW = new System.Windows.Forms.CheckBox();
      this.chkIsIdentifierEpcStandardConformant = new System.Windows.Forms.CheckBox();
      this.cmbUserData = new System.Windows.Forms.ComboBox();
      this.cmbTid = new System.Windows.Forms.ComboBox();
      this.cmbEpc = new System.Windows.Forms.ComboBox();
      this.rdIdentifyByUserData = new System.Windows.Forms.RadioButton();
      this.rdIdentifyByTid = new System.Windows.Forms.RadioButton();
      this.rdIdentifyByEpc = new System.Windows.Forms.RadioButton();
      this.grpFieldContent = new System.Windows.Forms.GroupBox();
      this.tblContent = new System.Windows.Forms.TableLayoutPanel();
      this.tblDataFunctions = new System.Windows.Forms.TableLayoutPanel();
      this.grpLoadSaveData = new System.Windows.Forms.GroupBox();
      this.tblLoadSave = new System.Windows.Forms.TableLayoutPanel();
      this.grpManipulateData = new System.Windows.Forms.GroupBox();
      this.tblManipulateData = new System.Windows.Forms.TableLayoutPanel();
      this.tblValue = new System.Windows.Forms.TableLayoutPanel();
      this.lblStartValue = new System.Windows.Forms.Label();
      this.txtStartValue = new System.Windows.Forms.TextBox();
      this.tblButtons = new System.Windows.Forms.TableLayoutPanel();
      this.tblMain = new System.Windows.Forms.TableLayoutPanel();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.hxbFieldContent = new Elnovex.Uhf.UhfManager.Controls.LengthConstrainedHexBox();
      this.elnovexBtnFileSelect = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnOpen = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnSave = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnSerial = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnIncrement = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnDecrement = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnFixedValue = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnWrite = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.btnRead = new Elnovex.Uhf.UhfManager.Controls.ElnovexButton();
      this.pnlSettings.SuspendLayout();
      this.grbLogFile.SuspendLayout();
      this.grpFieldSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSubjectDataLength)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSubjectUserDataStartAddress)).BeginInit();
      this.grpTagIdentifier.SuspendLayout();
      this.grpFieldContent.SuspendLayout();
      this.tblContent.SuspendLayout();
      this.tblDataFunctions.SuspendLayout();
      this.grpLoadSaveData.SuspendLayout();
      this.tblLoadSave.SuspendLayout();
      this.grpManipulateData.SuspendLayout();
      this.tblManipulateData.SuspendLayout();
      this.tblValue.SuspendLayout();
      this.tblButtons.SuspendLayout();
      this.tblMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlSettings
      // 
      resources.ApplyResources(this.pnlSettings, "pnlSettings");
      this.pnlSettings.Controls.Add(this.grbLogFile);
      this.pnlSettings.Controls.Add(this.grpFieldSelection);
      this.pnlSettings.Controls.Add(this.grpTagIdentifier);
      this.pnlSettings.Name = "pnlSettings";
      this.helpProvider1.SetShowHelp(this.pnlSettings, ((bool)(resources.GetObject("pnlSettings.ShowHelp"))));
      // 
      // grbLogFile
      // 
      this.grbLogFile.Controls.Add(this.elnovexBtnFileSelect);
      this.grbLogFile.Controls.Add(this.txbLogFileName);
      resources.ApplyResources(this.grbLogFile, "grbLogFile");
      this.grbLogFile.Name = "grbLogFile";
      this.helpProvider1.SetShowHelp(this.grbLogFile, ((bool)(resources.GetObject("grbLogFile.ShowHelp"))));
      this.grbLogFile.TabStop = false;
      // 
      // txbLogFileName
      // 
      resources.ApplyResources(this.txbLogFileName, "txbLogFileName");
      this.txbLogFileName.Name = "txbLogFileName";
      this.helpProvider1.SetShowHelp(this.txbLogFileName, ((bool)(resources.GetObject("txbLogFileName.ShowHelp"))));
      // 
      // grpFieldSelection
      // 
      this.grpFieldSelection.Controls.Add(this.rbResBank);
      this.grpFieldSelection.Controls.Add(this.rbTIDBank);
      this.grpFieldSelection.Controls.Add(this.rbEPCBank);
      this.grpFieldSelection.Controls.Add(this.chkIsSubjectEpcStandardConformant);
      this.grpFieldSelection.Controls.Add(this.lblSubjectUserDataLength);
      this.grpFieldSelection.Controls.Add(this.numSubjectDataLength);
      this.grpFieldSelection.Controls.Add(this.numSubjectUserDataStartAddress);
      this.grpFieldSelection.Controls.Add(this.lblSubjectUserDataStartAddress);
      this.grpFieldSelection.Controls.Add(this.rdSubjectFieldUserData);
      this.grpFieldSelection.Controls.Add(this.rdSubjectFieldTid);
      this.grpFieldSelection.Controls.Add(this.rdSubjectFieldEpc);
      resources.ApplyResources(this.grpFieldSelection, "grpFieldSelection");
      this.grpFieldSelection.Name = "grpFieldSelection";
      this.helpProvider1.SetShowHelp(this.grpFieldSelection, ((bool)(resources.GetObject("grpFieldSelection.ShowHelp"))));
      this.grpFieldSelection.TabStop = false;
      // 
      // rbResBank
      // 
      resources.ApplyResources(this.rbResBank, "rbResBank");
      this.rbResBank.Name = "rbResBank";
      this.helpProvider1.SetShowHelp(this.rbResBank, ((bool)(resources.GetObject("rbResBank.ShowHelp"))));
      this.rbResBank.UseVisualStyleBackColor = true;
      this.rbResBank.CheckedChanged += new System.EventHandler(this.OnSubjectFieldChanged);
      // 
      // rbTIDBank
      // 
      resources.ApplyResources(this.rbTIDBank, "rbTIDBank");
      this.rbTIDBank.Name = "rbTIDBank";
      this.helpProvider1.SetShowHelp(this.rbTIDBank, ((bool)(resources.GetObject("rbTIDBank.ShowHelp"))));
      this.rbTIDBank.UseVisualStyleBackColor = true;
      this.rbTIDBank.CheckedChanged += new System.EventHandler(this.OnSubjectFieldChanged);
      // 
      // rbEPCBank
      // 
      resources.ApplyResources(this.rbEPCBank, "rbEPCBank");
      this.rbEPCBank.Name = "rbEPCBank";
      this.helpProvider1.SetShowHelp(this.rbEPCBank, ((bool)(resources.GetObject("rbEPCBank.ShowHelp"))));
      this.rbEPCBank.UseVisualStyleBackColor = true;
      this.rbEPCBank.CheckedChanged += new System.EventHandler(this.OnSubjectFieldChanged);
      // 
      // chkIsSubjectEpcStandardConformant
      // 
      resources.ApplyResources(this.chkIsSubjectEpcStandardConformant, "chkIsSubjectEpcStandardConformant");
      this.chkIsSubjectEpcStandardConformant.Name = "chkIsSubjectEpcStandardConformant";
      this.helpProvider1.SetShowHelp(this.chkIsSubjectEpcStandardConformant, ((bool)(resources.GetObject("chkIsSubjectEpcStandardConformant.ShowHelp"))));
      this.chkIsSubjectEpcStandardConformant.UseVisualStyleBackColor = true;
      // 
      // lblSubjectUserDataLength
      // 
      resources.ApplyResources(this.lblSubjectUserDataLength, "lblSubjectUserDataLength");
      this.lblSubjectUserDataLength.Name = "lblSubjectUserDataLength";
      this.helpProvider1.SetShowHelp(this.lblSubjectUserDataLength, ((bool)(resources.GetObject("lblSubjectUserDataLength.ShowHelp"))));
      // 
      // numSubjectDataLength
      // 
      resources.ApplyResources(this.numSubjectDataLength, "numSubjectDataLength");
      this.numSubjectDataLength.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
      this.numSubjectDataLength.Name = "numSubjectDataLength";
      this.helpProvider1.SetShowHelp(this.numSubjectDataLength, ((bool)(resources.GetObject("numSubjectDataLength.ShowHelp"))));
      // 
      // numSubjectUserDataStartAddress
      // 
      resources.ApplyResources(this.numSubjectUserDataStartAddress, "numSubjectUserDataStartAddress");
      this.numSubjectUserDataStartAddress.Maximum = new decimal(new int[] {
            999998,
            0,
            0,
            0});
      this.numSubjectUserDataStartAddress.Name = "numSubjectUserDataStartAddress";
      this.helpProvider1.SetShowHelp(this.numSubjectUserDataStartAddress, ((bool)(resources.GetObject("numSubjectUserDataStartAddress.ShowHelp"))));
      // 
      // lblSubjectUserDataStartAddress
      // 
      resources.ApplyResources(this.lblSubjectUserDataStartAddress, "lblSubjectUserDataStartAddress");
      this.lblSubjectUserDataStartAddress.Name = "lblSubjectUserDataStartAddress";
      this.helpProvider1.SetShowHelp(this.lblSubjectUserDataStartAddress, ((bool)(resources.GetObject("lblSubjectUserDataStartAddress.ShowHelp"))));
      // 
      // rdSubjectFieldUserData
      // 
      resources.ApplyResources(this.rdSubjectFieldUserData, "rdSubjectFieldUserData");
      this.rdSubjectFieldUserData.Name = "rdSubjectFieldUserData";
      this.helpProvider1.SetShowHelp(this.rdSubjectFieldUserData, ((bool)(resources.GetObject("rdSubjectFieldUserData.ShowHelp"))));
      this.rdSubjectFieldUserData.UseVisualStyleBackColor = true;
      this.rdSubjectFieldUserData.CheckedChanged += new System.EventHandler(this.OnSubjectFieldChanged);
      // 
      // rdSubjectFieldTid
      // 
      resources.ApplyResources(this.rdSubjectFieldTid, "rdSubjectFieldTid");
      this.rdSubjectFieldTid.Name = "rdSubjectFieldTid";
      this.helpProvider1.SetShowHelp(this.rdSubjectFieldTid, ((bool)(resources.GetObject("rdSubjectFieldTid.ShowHelp"))));
      this.rdSubjectFieldTid.UseVisualStyleBackColor = true;
      this.rdSubjectFieldTid.CheckedChanged += new System.EventHandler(this.OnSubjectFieldChanged);
      // 
      // rdSubjectFieldEpc
      // 
      resources.ApplyResources(this.rdSubjectFieldEpc, "rdSubjectFieldEpc");
      this.rdSubjectFieldEpc.Checked = true;
      this.rdSubjectFieldEpc.Name = "rdSubjectFieldEpc";
      this.helpProvider1.SetShowHelp(this.rdSubjectFieldEpc, ((bool)(resources.GetObject("rdSubjectFieldEpc.ShowHelp"))));
      this.rdSubjectFieldEpc.TabStop = true;
      this.rdSubjectFieldEpc.UseVisualStyleBackColor = true;
      this.rdSubjectFieldEpc.CheckedChanged += new System.EventHandler(this.OnSubjectFieldChanged);
      // 
      // grpTagIdentifier
      // 
      this.grpTagIdentifier.Controls.Add(this.textBoxPW);
      this.grpTagIdentifier.Controls.Add(this.labelPW);
      this.grpTagIdentifier.Controls.Add(this.chkAccessPW);
      this.grpTagIdentifier.Controls.Add(this.chkIsIdentifierEpcStandardConformant);
      this.grpTagIdentifier.Controls.Add(this.cmbUserData);
      this.grpTagIdentifier.Controls.Add(this.cmbTid);
      this.grpTagIdentifier.Controls.Add(this.cmbEpc);
      this.grpTagIdentifier.Controls.Add(this.rdIdentifyByUserData);
      this.grpTagIdentifier.Controls.Add(this.rdIdentifyByTid);
      this.grpTagIdentifier.Controls.Add(this.rdIdentifyByEpc);
      resources.ApplyResources(this.grpTagIdentifier, "grpTagIdentifier");
      this.grpTagIdentifier.Name = "grpTagIdentifier";
      this.helpProvider1.SetShowHelp(this.grpTagIdentifier, ((bool)(resources.GetObject("grpTagIdentifier.ShowHelp"))));
      this.grpTagIdentifier.TabStop = false;
      // 
      // textBoxPW
      // 
      resources.ApplyResources(this.textBoxPW, "textBoxPW");
      this.textBoxPW.Name = "textBoxPW";
      this.helpProvider1.SetShowHelp(this.textBoxPW, ((bool)(resources.GetObject("textBoxPW.ShowHelp"))));
      this.textBoxPW.TextChanged += new System.EventHandler(this.textBoxPW_TextChanged);
      // 
      // labelPW
      // 
      resources.ApplyResources(this.labelPW, "labelPW");
      this.labelPW.Name = "labelPW";
      this.helpProvider1.SetShowHelp(this.labelPW, ((bool)(resources.GetObject("labelPW.ShowHelp"))));
      // 
      // chkAccessPW
      // 
      resources.ApplyResources(this.chkAccessPW, "chkAccessPW");
      this.chkAccessPW.Name = "chkAccessPW";
      this.helpProvider1.SetShowHelp(this.chkAccessPW, ((bool)(resources.GetObject("chkAccessPW.ShowHelp"))));
      this.chkAccessPW.UseVisualStyleBackColor = true;
      // 
      // chkIsIdentifierEpcStandardConformant
      // 
      resources.ApplyResources(this.chkIsIdentifierEpcStandardConformant, "chkIsIdentifierEpcStandardConformant");
      this.chkIsIdentifierEpcStandardConformant.Name = "chkIsIdentifierEpcStandardConformant";
      this.helpProvider1.SetShowHelp(this.chkIsIdentifierEpcStandardConformant, ((bool)(resources.GetObject("chkIsIdentifierEpcStandardConformant.ShowHelp"))));
      this.chkIsIdentifierEpcStandardConformant.UseVisualStyleBackColor = true;
      // 
      // cmbUserData
      // 
      resources.ApplyResources(this.cmbUserData, "cmbUserData");
      this.cmbUserData.FormattingEnabled = true;
      this.cmbUserData.Name = "cmbUserData";
      this.helpProvider1.SetShowHelp(this.cmbUserData, ((bool)(resources.GetObject("cmbUserData.ShowHelp"))));
      // 
      // cmbTid
      // 
      this.cmbTid.CausesValidation = false;
      resources.ApplyResources(this.cmbTid, "cmbTid");
      this.cmbTid.FormattingEnabled = true;
      this.cmbTid.Name = "cmbTid";
      this.helpProvider1.SetShowHelp(this.cmbTid, ((bool)(resources.GetObject("cmbTid.ShowHelp"))));
      // 
      // cmbEpc
      // 
      resources.ApplyResources(this.cmbEpc, "cmbEpc");
      this.cmbEpc.FormattingEnabled = true;
      this.cmbEpc.Name = "cmbEpc";
      this.helpProvider1.SetShowHelp(this.cmbEpc, ((bool)(resources.GetObject("cmbEpc.ShowHelp"))));
      // 
      // rdIdentifyByUserData
      // 
      resources.ApplyResources(this.rdIdentifyByUserData, "rdIdentifyByUserData");
      this.rdIdentifyByUserData.Name = "rdIdentifyByUserData";
      this.helpProvider1.SetShowHelp(this.rdIdentifyByUserData, ((bool)(resources.GetObject("rdIdentifyByUserData.ShowHelp"))));
      this.rdIdentifyByUserData.UseVisualStyleBackColor = true;
      this.rdIdentifyByUserData.CheckedChanged += new System.EventHandler(this.OnIdentifierFieldChanged);
      // 
      // rdIdentifyByTid
      // 
      resources.ApplyResources(this.rdIdentifyByTid, "rdIdentifyByTid");
      this.rdIdentifyByTid.Name = "rdIdentifyByTid";
      this.helpProvider1.SetShowHelp(this.rdIdentifyByTid, ((bool)(resources.GetObject("rdIdentifyByTid.ShowHelp"))));
      this.rdIdentifyByTid.UseVisualStyleBackColor = true;
      this.rdIdentifyByTid.CheckedChanged += new System.EventHandler(this.OnIdentifierFieldChanged);
      // 
      // rdIdentifyByEpc
      // 
      resources.ApplyResources(this.rdIdentifyByEpc, "rdIdentifyByEpc");
      this.rdIdentifyByEpc.Checked = true;
      this.rdIdentifyByEpc.Name = "rdIdentifyByEpc";
      this.helpProvider1.SetShowHelp(this.rdIdentifyByEpc, ((bool)(resources.GetObject("rdIdentifyByEpc.ShowHelp"))));
      this.rdIdentifyByEpc.TabStop = true;
      this.rdIdentifyByEpc.UseVisualStyleBackColor = true;
      this.rdIdentifyByEpc.CheckedChanged += new System.EventHandler(this.OnIdentifierFieldChanged);
      // 
      // grpFieldContent
      // 
      this.grpFieldContent.Controls.Add(this.tblContent);
      resources.ApplyResources(this.grpFieldContent, "grpFieldContent");
      this.grpFieldContent.Name = "grpFieldContent";
      this.helpProvider1.SetShowHelp(this.grpFieldContent, ((bool)(resources.GetObject("grpFieldContent.ShowHelp"))));
      this.grpFieldContent.TabStop = false;
      // 
      // tblContent
      // 
      resources.ApplyResources(this.tblContent, "tblContent");
      this.tblContent.Controls.Add(this.hxbFieldContent, 0, 0);
      this.tblContent.Controls.Add(this.tblDataFunctions, 1, 0);
      this.tblContent.Name = "tblContent";
      this.helpProvider1.SetShowHelp(this.tblContent, ((bool)(resources.GetObject("tblContent.ShowHelp"))));
      // 
      // tblDataFunctions
      // 
      resources.ApplyResources(this.tblDataFunctions, "tblDataFunctions");
      this.tblDataFunctions.Controls.Add(this.grpLoadSaveData, 0, 1);
      this.tblDataFunctions.Controls.Add(this.grpManipulateData, 0, 0);
      this.tblDataFunctions.Name = "tblDataFunctions";
      this.helpProvider1.SetShowHelp(this.tblDataFunctions, ((bool)(resources.GetObject("tblDataFunctions.ShowHelp"))));
      // 
      // grpLoadSaveData
      // 
      this.grpLoadSaveData.Controls.Add(this.tblLoadSave);
      resources.ApplyResources(this.grpLoadSaveData, "grpLoadSaveData");
      this.grpLoadSaveData.Name = "grpLoadSaveData";
      this.helpProvider1.SetShowHelp(this.grpLoadSaveData, ((bool)(resources.GetObject("grpLoadSaveData.ShowHelp"))));
      this.grpLoadSaveData.TabStop = false;
      // 
      // tblLoadSave
      // 
      resources.ApplyResources(this.tblLoadSave, "tblLoadSave");
      this.tblLoadSave.Controls.Add(this.btnOpen, 0, 0);
      this.tblLoadSave.Controls.Add(this.btnSave, 1, 0);
      this.tblLoadSave.Name = "tblLoadSave";
      this.helpProvider1.SetShowHelp(this.tblLoadSave, ((bool)(resources.GetObject("tblLoadSave.ShowHelp"))));
      // 
      // grpManipulateData
      // 
      this.grpManipulateData.Controls.Add(this.tblManipulateData);
      resources.ApplyResources(this.grpManipulateData, "grpManipulateData");
      this.grpManipulateData.Name = "grpManipulateData";
      this.helpProvider1.SetShowHelp(this.grpManipulateData, ((bool)(resources.GetObject("grpManipulateData.ShowHelp"))));
      this.grpManipulateData.TabStop = false;
      // 
      // tblManipulateData
      // 
      resources.ApplyResources(this.tblManipulateData, "tblManipulateData");
      this.tblManipulateData.Controls.Add(this.btnSerial, 0, 2);
      this.tblManipulateData.Controls.Add(this.btnIncrement, 0, 0);
      this.tblManipulateData.Controls.Add(this.btnDecrement, 0, 1);
      this.tblManipulateData.Controls.Add(this.btnFixedValue, 0, 3);
      this.tblManipulateData.Controls.Add(this.tblValue, 1, 2);
      this.tblManipulateData.Name = "tblManipulateData";
      this.helpProvider1.SetShowHelp(this.tblManipulateData, ((bool)(resources.GetObject("tblManipulateData.ShowHelp"))));
      // 
      // tblValue
      // 
      resources.ApplyResources(this.tblValue, "tblValue");
      this.tblValue.Controls.Add(this.lblStartValue, 0, 0);
      this.tblValue.Controls.Add(this.txtStartValue, 0, 1);
      this.tblValue.Name = "tblValue";
      this.tblManipulateData.SetRowSpan(this.tblValue, 2);
      this.helpProvider1.SetShowHelp(this.tblValue, ((bool)(resources.GetObject("tblValue.ShowHelp"))));
      // 
      // lblStartValue
      // 
      resources.ApplyResources(this.lblStartValue, "lblStartValue");
      this.lblStartValue.Name = "lblStartValue";
      this.helpProvider1.SetShowHelp(this.lblStartValue, ((bool)(resources.GetObject("lblStartValue.ShowHelp"))));
      // 
      // txtStartValue
      // 
      resources.ApplyResources(this.txtStartValue, "txtStartValue");
      this.txtStartValue.Name = "txtStartValue";
      this.helpProvider1.SetShowHelp(this.txtStartValue, ((bool)(resources.GetObject("txtStartValue.ShowHelp"))));
      // 
      // tblButtons
      // 
      resources.ApplyResources(this.tblButtons, "tblButtons");
      this.tblButtons.Controls.Add(this.btnWrite, 1, 0);
      this.tblButtons.Controls.Add(this.btnRead, 0, 0);
      this.tblButtons.Name = "tblButtons";
      this.helpProvider1.SetShowHelp(this.tblButtons, ((bool)(resources.GetObject("tblButtons.ShowHelp"))));
      // 
      // tblMain
      // 
      resources.ApplyResources(this.tblMain, "tblMain");
      this.tblMain.Controls.Add(this.grpFieldContent, 0, 1);
      this.tblMain.Controls.Add(this.pnlSettings, 0, 0);
      this.tblMain.Controls.Add(this.tblButtons, 0, 2);
      this.tblMain.Name = "tblMain";
      this.helpProvider1.SetShowHelp(this.tblMain, ((bool)(resources.GetObject("tblMain.ShowHelp"))));
      // 
      // errorProvider1
      // 
      this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.errorProvider1.ContainerControl = this;
      resources.ApplyResources(this.helpProvider1, "helpProvider1");
      // 
      // hxbFieldContent
      // 
      this.hxbFieldContent.BackColorDisabled = System.Drawing.SystemColors.Control;
      this.hxbFieldContent.BytesPerLine = 8;
      resources.ApplyResources(this.hxbFieldContent, "hxbFieldContent");
      this.hxbFieldContent.LineInfoForeColor = System.Drawing.Color.Empty;
      this.hxbFieldContent.LineInfoVisible = true;
      this.hxbFieldContent.Name = "hxbFieldContent";
      this.hxbFieldContent.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
      this.helpProvider1.SetShowHelp(this.hxbFieldContent, ((bool)(resources.GetObject("hxbFieldContent.ShowHelp"))));
      this.hxbFieldContent.StartAddress = 0L;
      this.hxbFieldContent.StringViewVisible = true;
      this.hxbFieldContent.UseFixedBytesPerLine = true;
      this.hxbFieldContent.VScrollBarVisible = true;
      // 
      // elnovexBtnFileSelect
      // 
      resources.ApplyResources(this.elnovexBtnFileSelect, "elnovexBtnFileSelect");
      this.elnovexBtnFileSelect.BackColor = System.Drawing.Color.White;
      this.elnovexBtnFileSelect.BaseColor = System.Drawing.Color.White;
      this.elnovexBtnFileSelect.ButtonColor = System.Drawing.Color.DarkGray;
      this.elnovexBtnFileSelect.CornerRadius = 4;
      this.elnovexBtnFileSelect.DialogResult = System.Windows.Forms.DialogResult.None;
      this.elnovexBtnFileSelect.ForeColor = System.Drawing.Color.Black;
      this.elnovexBtnFileSelect.GlowColor = System.Drawing.Color.LightGreen;
      this.elnovexBtnFileSelect.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.elnovex_Icon_file_document_outline;
      this.elnovexBtnFileSelect.IsGlow = true;
      this.elnovexBtnFileSelect.Name = "elnovexBtnFileSelect";
      this.helpProvider1.SetShowHelp(this.elnovexBtnFileSelect, ((bool)(resources.GetObject("elnovexBtnFileSelect.ShowHelp"))));
      this.elnovexBtnFileSelect.Click += new System.EventHandler(this.elnovexBtnFileSelect_Click);
      // 
      // btnOpen
      // 
      resources.ApplyResources(this.btnOpen, "btnOpen");
      this.btnOpen.BackColor = System.Drawing.Color.White;
      this.btnOpen.BaseColor = System.Drawing.Color.White;
      this.btnOpen.ButtonColor = System.Drawing.Color.DarkGray;
      this.btnOpen.CornerRadius = 4;
      this.btnOpen.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnOpen.ForeColor = System.Drawing.Color.Black;
      this.btnOpen.GlowColor = System.Drawing.Color.LightGreen;
      this.btnOpen.IsGlow = true;
      this.btnOpen.Name = "btnOpen";
      this.helpProvider1.SetShowHelp(this.btnOpen, ((bool)(resources.GetObject("btnOpen.ShowHelp"))));
      this.btnOpen.Click += new System.EventHandler(this.OnOpenClicked);
      // 
      // btnSave
      // 
      this.btnSave.BackColor = System.Drawing.Color.White;
      this.btnSave.BaseColor = System.Drawing.Color.White;
      this.btnSave.ButtonColor = System.Drawing.Color.DarkGray;
      resources.ApplyResources(this.btnSave, "btnSave");
      this.btnSave.CornerRadius = 4;
      this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnSave.ForeColor = System.Drawing.Color.Black;
      this.btnSave.GlowColor = System.Drawing.Color.LightGreen;
      this.btnSave.IsGlow = true;
      this.btnSave.Name = "btnSave";
      this.helpProvider1.SetShowHelp(this.btnSave, ((bool)(resources.GetObject("btnSave.ShowHelp"))));
      this.btnSave.Click += new System.EventHandler(this.OnSaveClicked);
      // 
      // btnSerial
      // 
      this.btnSerial.BackColor = System.Drawing.Color.White;
      this.btnSerial.BaseColor = System.Drawing.Color.White;
      this.btnSerial.ButtonColor = System.Drawing.Color.DarkGray;
      resources.ApplyResources(this.btnSerial, "btnSerial");
      this.btnSerial.CornerRadius = 4;
      this.btnSerial.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnSerial.ForeColor = System.Drawing.Color.Black;
      this.btnSerial.GlowColor = System.Drawing.Color.LightGreen;
      this.btnSerial.IsGlow = true;
      this.btnSerial.Name = "btnSerial";
      this.helpProvider1.SetShowHelp(this.btnSerial, ((bool)(resources.GetObject("btnSerial.ShowHelp"))));
      this.btnSerial.Click += new System.EventHandler(this.OnSerialClick);
      // 
      // btnIncrement
      // 
      this.btnIncrement.BackColor = System.Drawing.Color.White;
      this.btnIncrement.BaseColor = System.Drawing.Color.White;
      this.btnIncrement.ButtonColor = System.Drawing.Color.DarkGray;
      resources.ApplyResources(this.btnIncrement, "btnIncrement");
      this.btnIncrement.CornerRadius = 4;
      this.btnIncrement.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnIncrement.ForeColor = System.Drawing.Color.Black;
      this.btnIncrement.GlowColor = System.Drawing.Color.LightGreen;
      this.btnIncrement.IsGlow = true;
      this.btnIncrement.Name = "btnIncrement";
      this.helpProvider1.SetShowHelp(this.btnIncrement, ((bool)(resources.GetObject("btnIncrement.ShowHelp"))));
      this.btnIncrement.Click += new System.EventHandler(this.OnIncrementClick);
      // 
      // btnDecrement
      // 
      this.btnDecrement.BackColor = System.Drawing.Color.White;
      this.btnDecrement.BaseColor = System.Drawing.Color.White;
      this.btnDecrement.ButtonColor = System.Drawing.Color.DarkGray;
      resources.ApplyResources(this.btnDecrement, "btnDecrement");
      this.btnDecrement.CornerRadius = 4;
      this.btnDecrement.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnDecrement.ForeColor = System.Drawing.Color.Black;
      this.btnDecrement.GlowColor = System.Drawing.Color.LightGreen;
      this.btnDecrement.IsGlow = true;
      this.btnDecrement.Name = "btnDecrement";
      this.helpProvider1.SetShowHelp(this.btnDecrement, ((bool)(resources.GetObject("btnDecrement.ShowHelp"))));
      this.btnDecrement.Click += new System.EventHandler(this.OnDecrementClick);
      // 
      // btnFixedValue
      // 
      this.btnFixedValue.BackColor = System.Drawing.Color.White;
      this.btnFixedValue.BaseColor = System.Drawing.Color.White;
      this.btnFixedValue.ButtonColor = System.Drawing.Color.DarkGray;
      resources.ApplyResources(this.btnFixedValue, "btnFixedValue");
      this.btnFixedValue.CornerRadius = 4;
      this.btnFixedValue.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnFixedValue.ForeColor = System.Drawing.Color.Black;
      this.btnFixedValue.GlowColor = System.Drawing.Color.LightGreen;
      this.btnFixedValue.IsGlow = true;
      this.btnFixedValue.Name = "btnFixedValue";
      this.helpProvider1.SetShowHelp(this.btnFixedValue, ((bool)(resources.GetObject("btnFixedValue.ShowHelp"))));
      this.btnFixedValue.Click += new System.EventHandler(this.OnFixedValueClick);
      // 
      // btnWrite
      // 
      resources.ApplyResources(this.btnWrite, "btnWrite");
      this.btnWrite.BackColor = System.Drawing.Color.White;
      this.btnWrite.BaseColor = System.Drawing.Color.White;
      this.btnWrite.ButtonColor = System.Drawing.Color.DarkGray;
      this.btnWrite.CornerRadius = 4;
      this.btnWrite.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnWrite.ForeColor = System.Drawing.Color.Black;
      this.btnWrite.GlowColor = System.Drawing.Color.LightGreen;
      this.btnWrite.IsGlow = true;
      this.btnWrite.Name = "btnWrite";
      this.helpProvider1.SetShowHelp(this.btnWrite, ((bool)(resources.GetObject("btnWrite.ShowHelp"))));
      this.btnWrite.Click += new System.EventHandler(this.OnWriteClicked);
      // 
      // btnRead
      // 
      resources.ApplyResources(this.btnRead, "btnRead");
      this.btnRead.BackColor = System.Drawing.Color.White;
      this.btnRead.BaseColor = System.Drawing.Color.White;
      this.btnRead.ButtonColor = System.Drawing.Color.DarkGray;
      this.btnRead.CornerRadius = 4;
      this.btnRead.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnRead.ForeColor = System.Drawing.Color.Black;
      this.btnRead.GlowColor = System.Drawing.Color.LightGreen;
      this.btnRead.IsGlow = true;
      this.btnRead.Name = "btnRead";
      this.helpProvider1.SetShowHelp(this.btnRead, ((bool)(resources.GetObject("btnRead.ShowHelp"))));
      this.btnRead.Click += new System.EventHandler(this.OnReadClicked);
      // 
      // ReadWriteView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.tblMain);
      resources.ApplyResources(this, "$this");
      this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
      this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
      this.Name = "ReadWriteView";
      this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.pnlSettings.ResumeLayout(false);
      this.grbLogFile.ResumeLayout(false);
      this.grbLogFile.PerformLayout();
      this.grpFieldSelection.ResumeLayout(false);
      this.grpFieldSelection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numSubjectDataLength)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numSubjectUserDataStartAddress)).EndInit();
      this.grpTagIdentifier.ResumeLayout(false);
      this.grpTagIdentifier.PerformLayout();
      this.grpFieldContent.ResumeLayout(false);
      this.tblContent.ResumeLayout(false);
      this.tblDataFunctions.ResumeLayout(false);
      this.grpLoadSaveData.ResumeLayout(false);
      this.grpLoadSaveData.PerformLayout();
      this.tblLoadSave.ResumeLayout(false);
      this.grpManipulateData.ResumeLayout(false);
      this.grpManipulateData.PerformLayout();
      this.tblManipulateData.ResumeLayout(false);
      this.tblManipulateData.PerformLayout();
      this.tblValue.ResumeLayout(false);
      this.tblValue.PerformLayout();
      this.tblButtons.ResumeLayout(false);
      this.tblMain.ResumeLayout(false);
      this.tblMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
