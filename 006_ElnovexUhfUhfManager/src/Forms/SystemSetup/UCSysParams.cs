/*
 * Shows system and operating parameters in a WinForms user control backed by a presentation model.
 * The model-taking constructor links control and model both ways. When the control loads, each
 * text box and the two combo boxes are bound to model properties. The rows are then shown, hidden
 * and moved according to Program.Curr_ProtocolType, which is read only once, at load. Because all
 * of this happens in OnLoad, PresentationModel must already be set before the control is first
 * shown.
 */
using System;
using Elnovex.Uhf.Driver;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.SystemSetup
{
    public partial class UCSysParams : UserControl
    {
        /// <summary>
        /// Set only by the constructors, since the setter is private. It is null when the
        /// parameterless constructor is used, and OnLoad dereferences it with no check.
        /// </summary>
        public UCSysParamsPresentationModel PresentationModel { get; private set; }

        /// <summary>
        /// Builds the child controls without a model, so nothing here supplies the bindings that
        /// OnLoad expects.
        /// </summary>
        public UCSysParams()
        {
            PresentationModel = null;
            InitializeComponent();
        }
        public UCSysParams(UCSysParamsPresentationModel presentationModel)
        {
            PresentationModel = presentationModel;
            InitializeComponent();
            // Runs after InitializeComponent, so the model's View_obj points at a control whose
            // child controls already exist.
            PresentationModel.View_obj = this;
        }


        protected override void OnLoad(EventArgs e)
        {
            // Calls the base first so Load handlers run before the bindings are made. Every
            // binding below passes DataSourceUpdateMode.OnPropertyChanged to the
            // Utility.DataBinding helper.
            base.OnLoad(e);
            // Each call pairs a control with a lambda naming its Text (or SelectedIndex) and a
            // lambda naming the model property it is linked to.
            Utility.DataBinding.AddBinding(textBox1SerNum, () => textBox1SerNum.Text, PresentationModel, () => PresentationModel.TextBox1SerNum, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox2Key, () => textBox2Key.Text, PresentationModel, () => PresentationModel.TextBox2Key, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox3Standards, () => textBox3Standards.Text, PresentationModel, () => PresentationModel.TextBox3Standards, DataSourceUpdateMode.OnPropertyChanged);

            // The list is assigned before the SelectedIndex binding so the combo box already holds
            // items when the bound index is applied.
            comboBox4RadStandard.DataSource = PresentationModel.ComboBox4RadStandard_strlist;
            DataBinding.AddBinding(comboBox4RadStandard, () => comboBox4RadStandard.SelectedIndex, PresentationModel, () => PresentationModel.ComboBox4RadStandard_index, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox5aMaxPower, () => textBox5aMaxPower.Text, PresentationModel, () => PresentationModel.TextBox5aMaxPower, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox6_TXAdj, () => textBox6_TXAdj.Text, PresentationModel, () => PresentationModel.TextBox6_TXAdj, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox7aAntGain, () => textBox7aAntGain.Text, PresentationModel, () => PresentationModel.TextBox7aAntGain, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox7bAntGain, () => textBox7bAntGain.Text, PresentationModel, () => PresentationModel.TextBox7bAntGain, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox7cAntGain, () => textBox7cAntGain.Text, PresentationModel, () => PresentationModel.TextBox7cAntGain, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox8CableLoss, () => textBox8CableLoss.Text, PresentationModel, () => PresentationModel.TextBox8CableLoss, DataSourceUpdateMode.OnPropertyChanged);
            // Same order as the first combo box: items first, then the index binding.
            comboBox9AntPol.DataSource = PresentationModel.ComboBox9AntPol_strlist;
            DataBinding.AddBinding(comboBox9AntPol, () => comboBox9AntPol.SelectedIndex, PresentationModel, () => PresentationModel.ComboBox9AntPol_index, DataSourceUpdateMode.OnPropertyChanged);

            Utility.DataBinding.AddBinding(textBox10AntAngle, () => textBox10AntAngle.Text, PresentationModel, () => PresentationModel.TextBox10AntAngle, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox11AntMarg, () => textBox11AntMarg.Text, PresentationModel, () => PresentationModel.TextBox11AntMarg, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox12AntDist, () => textBox12AntDist.Text, PresentationModel, () => PresentationModel.TextBox12AntDist, DataSourceUpdateMode.OnPropertyChanged);
            Utility.DataBinding.AddBinding(textBox13FollowUp, () => textBox13FollowUp.Text, PresentationModel, () => PresentationModel.TextBox13FollowUp, DataSourceUpdateMode.OnPropertyChanged);
            // The threshold text box binds to the model property
            // TextBoxListenBeforeTalk_Threshold, whose name differs from the control's.
            Utility.DataBinding.AddBinding(textBox14ListenBT_Thershold, () => textBox14ListenBT_Thershold.Text, PresentationModel, () => PresentationModel.TextBoxListenBeforeTalk_Threshold, DataSourceUpdateMode.OnPropertyChanged);

            // Only BIS_V_007 and BIS_U_61xx_007 are laid out here. Any other mode reaches default and
            // keeps the designer layout unless the UHF_IOL check below applies.
            switch (Program.Curr_ProtocolType)
            {
                // Shows the serial number, the TX adjustment row and every antenna row, but hides
                // the listen-before-talk row.
                case ENum_ProtocolType.BIS_V_007:
                    //System Parameters
                    textBox1SerNum.Show();
                    label1SerNum.Show();

                    //Operating Parameters
                    label6_TXAdj.Show();
                    textBox6_TXAdj.Show();

                    label7aAntGain.Show();
                    textBox7aAntGain.Show();
                    label7aDb.Show();
                    textBox7bAntGain.Show();
                    label7bDb.Show();
                    textBox7cAntGain.Show();
                    label7cDb.Show();
                    label8CableLoss.Show();
                    textBox8CableLoss.Show();
                    label8Db.Show();
                    label9AntPol.Show();
                    comboBox9AntPol.Show();
                    label10AntAngle.Show();
                    textBox10AntAngle.Show();
                    label10Db.Show();

                    // The listen-before-talk row is hidden here, in BIS_U_61xx_007 and in UHF_IOL.
                    // Only modes that reach default without being UHF_IOL keep its designer
                    // visibility.
                    label14ListenBT_Thershold.Hide();
                    label14dBm.Hide();
                    textBox14ListenBT_Thershold.Hide();

                    //moving up
                    label11AntMarg.Location = new System.Drawing.Point(14, 403);
                    textBox11AntMarg.Location = new System.Drawing.Point(135, 400);
                    label11Db.Location = new System.Drawing.Point(185, 403);
                    label12AntDist.Location = new System.Drawing.Point(14, 433);
                    textBox12AntDist.Location = new System.Drawing.Point(135, 430);
                    label12Db.Location = new System.Drawing.Point(185, 433);
                    label13FollowUp.Location = new System.Drawing.Point(14, 463);
                    textBox13FollowUp.Location = new System.Drawing.Point(135, 460);
                    label13ms.Location = new System.Drawing.Point(185, 463);

                    // With the last text box at y 460, a height of 495 leaves 35 px below it.
                    this.Size = new System.Drawing.Size(450, 495);
                    break;

                // BIS_U_61xx_007 hides all antenna and TX adjustment rows, keeping only the system
                // fields and the last three rows.
                case ENum_ProtocolType.BIS_U_61xx_007:
                    //System Parameters
                    textBox1SerNum.Show();
                    label1SerNum.Show();

                    //Operating Parameters
                    label6_TXAdj.Hide();
                    textBox6_TXAdj.Hide();

                    label7aAntGain.Hide();
                    textBox7aAntGain.Hide();
                    label7aDb.Hide();
                    textBox7bAntGain.Hide();
                    label7bDb.Hide();
                    textBox7cAntGain.Hide();
                    label7cDb.Hide();
                    label8CableLoss.Hide();
                    textBox8CableLoss.Hide();
                    label8Db.Hide();
                    label9AntPol.Hide();
                    comboBox9AntPol.Hide();
                    label10AntAngle.Hide();
                    textBox10AntAngle.Hide();
                    label10Db.Hide();
                    label14ListenBT_Thershold.Hide();
                    label14dBm.Hide();
                    textBox14ListenBT_Thershold.Hide();

                    //moving up
                    label11AntMarg.Location = new System.Drawing.Point(14, 223);
                    textBox11AntMarg.Location = new System.Drawing.Point(135, 220);
                    label11Db.Location = new System.Drawing.Point(185, 223);
                    label12AntDist.Location = new System.Drawing.Point(14, 253);
                    textBox12AntDist.Location = new System.Drawing.Point(135, 250);
                    label12Db.Location = new System.Drawing.Point(185, 253);
                    label13FollowUp.Location = new System.Drawing.Point(14, 283);
                    textBox13FollowUp.Location = new System.Drawing.Point(135, 280);
                    label13ms.Location = new System.Drawing.Point(185, 283);

                    // The panel shrinks by 120 px compared with BIS_V_007.
                    this.Size = new System.Drawing.Size(450, 375);
                    break;

                // Reaching here changes no visibility or position, but the bindings made above
                // stay in place.
                default:
                    break;
            }
            // This check runs after the switch, so for UHF_IOL its visibility and positions are the
            // final ones. It is the only mode that hides the serial number.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                //System Parameters
                textBox1SerNum.Hide();
                // The serial number row is hidden, but its text box binding from OnLoad stays
                // active.
                label1SerNum.Hide();
                label14ListenBT_Thershold.Hide();
                label14dBm.Hide();
                textBox14ListenBT_Thershold.Hide();

                //Operating Parameters
                label6_TXAdj.Show();
                textBox6_TXAdj.Show();

                label7aAntGain.Show();
                textBox7aAntGain.Show();
                label7aDb.Show();
                textBox7bAntGain.Show();
                label7bDb.Show();
                textBox7cAntGain.Show();
                label7cDb.Show();
                label8CableLoss.Show();
                textBox8CableLoss.Show();
                label8Db.Show();
                label9AntPol.Show();
                comboBox9AntPol.Show();
                label10AntAngle.Show();
                textBox10AntAngle.Show();
                label10Db.Show();
                //moving up
                label11AntMarg.Location = new System.Drawing.Point(14, 403);
                textBox11AntMarg.Location = new System.Drawing.Point(135, 400);
                label11Db.Location = new System.Drawing.Point(185, 403);
                label12AntDist.Location = new System.Drawing.Point(14, 433);
                textBox12AntDist.Location = new System.Drawing.Point(135, 430);
                label12Db.Location = new System.Drawing.Point(185, 433);
                label13FollowUp.Location = new System.Drawing.Point(14, 463);
                textBox13FollowUp.Location = new System.Drawing.Point(135, 460);
                label13ms.Location = new System.Drawing.Point(185, 463);

                // Same height as BIS_V_007, since the same rows are visible apart from the serial
                // number, which sits above them.
                this.Size = new System.Drawing.Size(450, 495);
            }
        }
    }


}
