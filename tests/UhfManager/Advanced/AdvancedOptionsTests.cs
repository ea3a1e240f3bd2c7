using System.Linq;
using Elnovex.Uhf.UhfManager.Forms.AdvancedOptions;
using Xunit;

namespace Elnovex.Tests.UhfManager.Advanced
{
    // The advanced options window's views, against a legacy reader (BIS U-6027, reader-module frames).
    public class AdvancedOptionsTests : AdvancedTestBase
    {
        [Fact]
        public void RFSettingsAreSentAndReadBack()
        {
            Connect(LegacyParams.Concat(new[] { Legacy, "module 19 00\"040 kHz/040 kHz/FM0\"00" + "02\"040 kHz/040 kHz/M4\"00", "module 20 00",
                "module 22 00", "module 3 02", "module 25 0000", "module 17 00",
                "module 15:0 04", "module 15:1 04", "module 15:2 04", "module 15:3 04", "module 15:4 04" }).ToArray());
            var model = Resolve<RFSettingsPresentationModel>();
            Assert.Null(Receive(model).Error);
            Assert.Equal(2, model.Profiles.Count);

            model.SelectedProfile = model.Profiles.Last();
            model.SelectedModulationTypeIndex = 1;
            model.SelectedCommunicationStandardIndex = 4;
            model.CarrierFollowUpTime = 150;
            model.EtsiChannelPresentationModels[0].SetAvailableChannels(new[] { 4, 7, 13 });
            model.IsMode1Selected = true;
            Assert.Null(Send(model).Error);

            var again = Resolve<RFSettingsPresentationModel>();
            Assert.Null(Receive(again).Error);
            Assert.Equal(2, again.SelectedProfile.Id);
            Assert.Equal(1, again.SelectedModulationTypeIndex);
            Assert.Equal(4, again.SelectedCommunicationStandardIndex);
            Assert.Equal(150m, again.CarrierFollowUpTime);
            Assert.Equal(new[] { 4, 7, 13 }, again.EtsiChannelPresentationModels[0].GetAvailableChannels());
            Assert.True(again.IsMode1Selected);
        }
    }
}
