/*
 * A custom message box that implements IMessageView. The caller sets the icon, buttons, texts and
 * visibility flags, then shows the form. On load these values are copied into the designer
 * controls, a scaled system icon is chosen, and buttons are built into buttonLayoutPanel. Each
 * button carries its DialogResult in Tag, and a click sets DialogResult and closes the form.
 * DontShowAgain reads the checkbox, so it can be queried after the form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Properties;

namespace Elnovex.Uhf.UhfManager.Forms
{
    public partial class MessageWnd : Form, IMessageView
    {
        #region Constructors

        public MessageWnd()
        {
            InitializeComponent();
        }

        #endregion

        #region IMessageView Members

        /// <summary>
        /// Information has the same enum value as Asterisk and so takes the Asterisk case in
        /// SetIcon, while None falls to the default and also shows the Information icon.
        /// </summary>
        public MessageBoxIcon Symbol
        {
            get;
            set;
        }

        /// <summary>
        /// SetButtons handles six layouts; any other value makes OnLoad throw
        /// InvalidOperationException after writing a trace message.
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public string MainInstruction
        {
            get;
            set;
        }

        public string SecondaryInstruction
        {
            get;
            set;
        }

        public bool ShouldDisplayDontShowCheckbox
        {
            get;
            set;
        }

        public bool ShouldDisplaySelectionPersistanceLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Not stored separately: it reads the checkbox's live state whenever it is queried.
        /// </summary>
        public bool DontShowAgain
        {
            get { return chkDontShowAgain.Checked; }
        }

        #endregion

        #region Form Overrides

        /// <summary>
        /// The properties are copied only here, so they must be set before the form loads; changing
        /// them later does not update the controls.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so MessageWnd_Load runs before the icon and buttons are set
            // up; the focus calls at the end repeat its work afterwards.
            base.OnLoad(e);

            SetIcon();
            SetButtons();

            Text = Title;
            lblMainInstruction.Text = MainInstruction;
            lblSecondaryInstruction.Text = SecondaryInstruction;
            chkDontShowAgain.Visible = ShouldDisplayDontShowCheckbox;
            lblPersistSelection.Visible = ShouldDisplaySelectionPersistanceLabel;

            this.BringToFront();
            this.Focus();
        }

        #endregion

        #region Private Helper Methods

        private void SetIcon()
        {
            Icon icon = null;
            switch (Symbol)
            {
                case MessageBoxIcon.Asterisk:
                    icon = SystemIcons.Asterisk;
                    break;
                case MessageBoxIcon.Hand:
                    icon = SystemIcons.Error;
                    break;
                case MessageBoxIcon.Exclamation:
                    icon = SystemIcons.Exclamation;
                    break;
                case MessageBoxIcon.Question:
                    icon = SystemIcons.Question;
                    break;
                default:
                    icon = SystemIcons.Information;
                    break;
            }

            // Asks for a 60×60 image from the system icon, which Icon picks from the sizes it
            // contains, then converts it to a bitmap for the PictureBox.
            Icon iconCopy = new Icon(icon, 60, 60);

            imgInfo.Image = iconCopy.ToBitmap();
        }

        /// <summary>
        /// ColumnCount is set before adding buttons, so every column index passed to AddButton,
        /// from 0 up to count − 1, exists.
        /// </summary>
        private void SetButtons()
        {
            switch (Buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    buttonLayoutPanel.ColumnCount = 3;

                    AddButton(0, Resources.Abort, DialogResult.Abort);
                    AddButton(1, Resources.Retry, DialogResult.Retry);
                    AddButton(2, Resources.Ignore, DialogResult.Ignore);
                    break;
                case MessageBoxButtons.OK:
                    buttonLayoutPanel.ColumnCount = 1;

                    AddButton(0, Resources.Ok, DialogResult.OK);
                    break;
                case MessageBoxButtons.OKCancel:
                    buttonLayoutPanel.ColumnCount = 2;

                    AddButton(0, Resources.Ok, DialogResult.OK);
                    AddButton(1, Resources.Cancel, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.RetryCancel:
                    buttonLayoutPanel.ColumnCount = 2;

                    AddButton(0, Resources.Retry, DialogResult.Retry);
                    AddButton(1, Resources.Cancel, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    buttonLayoutPanel.ColumnCount = 2;

                    AddButton(0, Resources.Yes, DialogResult.Yes);
                    AddButton(1, Resources.No, DialogResult.No);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    buttonLayoutPanel.ColumnCount = 3;

                    AddButton(0, Resources.Yes, DialogResult.Yes);
                    AddButton(1, Resources.No, DialogResult.No);
                    AddButton(2, Resources.Cancel, DialogResult.Cancel);
                    break;
                default:
                    // Writes a warning trace before the throw so the failure is recorded.
                    SyriLin.Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "MessageWnd", "SetButtons", "", "throw - InvalidEnumArgumentException()" });
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The buttons are built in code, not by the designer, because their number and text depend
        /// on Buttons; Tag stores the result that OnButtonClick reads back.
        /// </summary>
        private void AddButton(int column, string buttonText, DialogResult dialogResult)
        {
            Controls.ElnovexButton button = new Controls.ElnovexButton();

            button.BackColor = Color.White;
            button.BaseColor = Color.White;
            button.ButtonColor = Color.DarkGray;
            button.CornerRadius = 4;
            button.Font = new Font(new FontFamily("Arial"), 9F);
            button.ForeColor = Color.Black;
            button.GlowColor = Color.LightGreen;
            button.IsGlow = true;
            button.Size = new Size(82, 21);
            button.TextPosition = 0;

            button.ButtonText = buttonText;
            button.Tag = dialogResult;

            button.Click += OnButtonClick;

            buttonLayoutPanel.Controls.Add(button);
            // Places the button in the given column of row 0, which fixes the left-to-right order
            // shown.
            buttonLayoutPanel.SetCellPosition(button, new TableLayoutPanelCellPosition(column, 0));
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            Controls.ElnovexButton button = sender as Controls.ElnovexButton;
            // The cast assumes the sender is a button made by AddButton, whose Tag holds a
            // DialogResult.
            DialogResult = (DialogResult)button.Tag;
            Close();
        }

        /// <summary>
        /// Wired to Load by the designer; it runs inside base.OnLoad.
        /// </summary>
        private void MessageWnd_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            this.Focus();
        }

        #endregion
    }
}
