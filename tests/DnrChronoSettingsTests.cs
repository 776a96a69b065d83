/*
 * Checks that DnrChronoProperties.Attach publishes ValmeNiaPlugin.DNR.Dash.Chrono properties that
 * call the settings getter on every read, so edits made after Attach show up without attaching
 * again.
 */
using System.IO;
using SimHub.Plugins;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    public class DnrChronoSettingsTests
    {
        [Fact]
        public void Attach_PublishesTheChronoSettingsLive()
        {
            var pluginManager = new PluginManager();
            var settings = new DnrChronoSettings();
            DnrChronoProperties.Attach(pluginManager, () => settings, new DnrLiveData(Path.GetTempPath()));
            object Read(string name) => pluginManager.GetPropertyValue("ValmeNiaPlugin.DNR.Dash.Chrono" + name);
            Assert.Equal(1, Read("Theme"));
            Assert.Equal(1, Read("LEDsStyle"));

            // Per the asserts below, LEDsStyle is 1 with the defaults and 0 once DeltaLeds is
            // false, and StyleType comes from Idle.Style.
            settings.Theme = 2;
            settings.DeltaLeds = false;
            settings.ActiveScreens[3] = false;
            settings.Idle.Style = 2;

            Assert.Equal(2, Read("Theme"));
            Assert.Equal(0, Read("LEDsStyle"));
            Assert.False(((bool[])Read("ActiveScreens"))[3]);
            Assert.Equal(2, Read("StyleType"));
        }
    }
}
