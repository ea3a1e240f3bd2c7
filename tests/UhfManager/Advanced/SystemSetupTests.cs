/*
 * The system setup of a U-61xx, whose data adds the SYS_ parameter lines. The password window is
 * created and clicked by reflection and switches the reader's writing mode.
 * UCSysParamsPresentationModel then reads the values, sends edited ones, and a second model reads
 * them back. Another test binds the view in a shown form and types into a box, and the last
 * removes one parameter so the read fails with its name.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Forms.SystemSetup;
using Xunit;

namespace Elnovex.Tests.UhfManager.Advanced
{
    // The system setup window of a BIS U-61xx: the password window first, then the SYS_ parameters.
    public class SystemSetupTests : AdvancedTestBase
    {
        /// <summary>
        /// Parameter lines appended to U61xxParams. The line for ID 32780 is the one the last test
        /// drops, and the model reports it as Key.
        /// </summary>
        private static readonly string[] SysParams = { "param 32769 \"SN-0001\"", "param 32780 000102030405060708090A0B0C0D0E0F", "param 32781 01010101010101010101010101010101", "param 32770 02",
            "param 32771 50", "param 0x8009 08", "param 0x800A 0C", "param 0x800B 0A00" };

        private static DialogResult EnterPassword(string password)
        {
            // PasswordSetupWnd is internal, so it is created by name. The OK handler is invoked
            // directly with null arguments, so the window is never shown and only its DialogResult
            // is read.
            var window = (Form)System.Activator.CreateInstance(Program.Assembly.GetType("SyriLin.PasswordSetupWnd"));
            ((TextBox)window.GetType().GetField("tbPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Text = password;
            window.GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { null, null });
            return window.DialogResult;
        }

        [Fact]
        public void WritingNeedsThePasswordThenTheParametersAreSentAndReadBack()
        {
            Connect(U61xxParams.Concat(SysParams).Concat(new[] { U61xx }).ToArray());
            // Only the second password is accepted. The first leaves DialogResult at Abort and
            // writing mode off.
            Assert.Equal(DialogResult.Abort, EnterPassword("secret"));
            Assert.False(Controller.SYS_Get_Writing_Mode());
            Assert.Equal(DialogResult.OK, EnterPassword("mystery"));
            Assert.True(Controller.SYS_Get_Writing_Mode());

            var model = Resolve<UCSysParamsPresentationModel>();
            // The receive must finish before the edits, so the model starts from the reader's
            // values.
            Assert.Null(Receive(model).Error);
            Assert.Equal("SN-0001", model.TextBox1SerNum);
            model.TextBox1SerNum = "SN-0002";
            // Key and Standards are 16 octets each, written as space-separated hex pairs as the
            // model shows them.
            model.TextBox2Key = "F0 E0 D0 C0 B0 A0 90 80 70 60 50 40 30 20 10 00";
            model.TextBox3Standards = "03 03 03 03 03 03 03 03 03 03 03 03 03 03 03 03";
            model.ComboBox4RadStandard_index = 1;
            model.TextBox5aMaxPower = "30";
            model.TextBox11AntMarg = "2.5";
            model.TextBox12AntDist = "1.5";
            model.TextBox13FollowUp = "25";
            Assert.Null(Send(model).Error);

            var again = Resolve<UCSysParamsPresentationModel>();
            // Records PropertyChanged names, because bound text boxes only refresh on these
            // notices. A receive must raise them for Key and Standards.
            var changed = new System.Collections.Generic.List<string>();   // what the bound text boxes follow
            again.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            Assert.Null(Receive(again).Error);
            Assert.Contains("TextBox2Key", changed);
            Assert.Contains("TextBox3Standards", changed);
            // Values the model may normalise, such as max power, are compared with the first
            // model's own strings rather than with what was typed.
            Assert.Equal(new[] { "SN-0002", model.TextBox2Key, model.TextBox3Standards, model.TextBox5aMaxPower, model.TextBox11AntMarg, model.TextBox12AntDist, "25" },
                new[] { again.TextBox1SerNum, again.TextBox2Key, again.TextBox3Standards, again.TextBox5aMaxPower, again.TextBox11AntMarg, again.TextBox12AntDist, again.TextBox13FollowUp });
            Assert.Equal(1, again.ComboBox4RadStandard_index);
        }

        // the model normalises the box's text ("2" becomes "2.00"), which must not be written back into the box being typed in
        [Fact]
        public void TheMaxPowerBoxKeepsWhatIsTyped()
        {
            var view = Resolve<UCSysParams>();
            using (var window = new Form())
            {
                window.Controls.Add(view);
                window.Show();   // OnLoad binds the boxes
                // The box is private, so it is reached by name after OnLoad has bound it.
                var box = (TextBox)typeof(UCSysParams).GetField("textBox5aMaxPower", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                box.Text = "2";
                // After "22" the model holds 22 formatted with F2 in the current culture, while
                // the box must still read "22".
                box.Text = "22";
                Assert.Equal("22", box.Text);
                Assert.Equal((22.0).ToString("F2"), view.PresentationModel.TextBox5aMaxPower);
            }
        }

        [Fact]
        public void AParameterTheReaderLacksEndsTheReadWithItsName()
        {
            // Drops the line of parameter 32780, so the receive ends with an error that names Key.
            Connect(U61xxParams.Concat(SysParams.Where(l => !l.StartsWith("param 32780"))).Concat(new[] { U61xx }).ToArray());
            var error = Receive(Resolve<UCSysParamsPresentationModel>());
            Assert.NotNull(error.Error);
            Assert.Equal("Key", error.ParameterName);
        }
    }
}
