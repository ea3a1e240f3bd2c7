using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Elnovex.Uhf.UhfManager.Forms.AdvancedOptions;
using Elnovex.Uhf.UhfManager.Services;
using Xunit;

namespace Elnovex.Tests.UhfManager.Advanced
{
    // The firmware tab's model, as the advanced options window resolves it, driving the program's update service.
    public class FirmwareUpdateTests : AdvancedTestBase
    {
        // Updates from the file and returns how the service completed, once the model shows the outcome.
        private AsyncCompletedEventArgs Update(FirmwareUpdatePresentationModel model, string path)
        {
            AsyncCompletedEventArgs completed = null;
            var shown = new ManualResetEvent(false);
            // the model listens from its making on, before this handler, so it shows the outcome first
            Resolve<IFirmwareUpdateService>().UpdateCompleted += (s, e) => { completed = e; shown.Set(); };
            model.FilePath = path;
            model.Update();
            Assert.True(shown.WaitOne(30000));
            return completed;
        }

        [Fact]
        public void AFileReachesTheReaderWholeInItsChunks()
        {
            Connect(LegacyParams.Concat(new[] { Legacy }).ToArray());
            // two full chunks of 2000 octets and a short one
            byte[] image = Enumerable.Range(0, 4500).Select(i => (byte)(i % 251)).ToArray();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, image);
            var model = Resolve<FirmwareUpdatePresentationModel>();
            var completed = Update(model, path);
            File.Delete(path);

            Assert.Null(completed.Error);
            Assert.False(completed.Cancelled);
            Assert.Equal(image, Reader.Firmware);
            Assert.Equal(Text("FwUpdateSucceeded"), model.Message);
        }

        [Fact]
        public void AMissingFileEndsWithTheProgramsMessage()
        {
            string path = Path.Combine(Path.GetTempPath(), "no-such-firmware.bin");
            var model = Resolve<FirmwareUpdatePresentationModel>();
            var completed = Update(model, path);

            Assert.IsType<FileNotFoundException>(completed.Error);
            Assert.Equal(string.Format(Text("FileNotFound"), path), model.Message);
        }
    }
}
