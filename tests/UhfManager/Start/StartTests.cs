using System.Collections.Generic;
using System.Windows.Forms;
using Elnovex.Tests.UhfManager.Advanced;
using Elnovex.Uhf.UhfManager.Forms.Main;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Xunit;

namespace Elnovex.Tests.UhfManager.Start
{
    // The start path of Program.ProgInit: the configured container gives one configuration service, the main
    // window from Factory<MainWindow>, and presentation models whose interception raises PropertyChanged.
    public class StartTests : AdvancedTestBase
    {
        [Fact]
        public void ConfiguredContainerBuildsTheMainWindowWithNotifyingModels()
        {
            Assert.Same(Resolve<IConfigurationService>(), Resolve<IConfigurationService>());
            Assert.Equal("uhfManagerSettings", Config.UhfManagerSettings.SectionInformation.Name);

            // MainWindow is internal: its factory is made and called by name
            var factoryType = typeof(Factory<>).MakeGenericType(typeof(ScanPresentationModel).Assembly.GetType("Elnovex.Uhf.UhfManager.Forms.Main.MainWindow"));
            object factory = Container.Resolve(factoryType);
            using (var mainWindow = (Form)factoryType.GetMethod("Create").Invoke(factory, null))
                Assert.NotEmpty(mainWindow.Controls);

            var model = Resolve<ScanPresentationModel>();
            var changed = new List<string>();
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            model.IsScanning = true;
            Assert.Contains("IsScanning", changed);
        }
    }
}
