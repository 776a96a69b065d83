/*
 * Checks VocoreDevices against SimHub's devices plugin: finding VOCORESettings displays in device
 * trees, telling the panel kind from size and model, pinning a panel for a kind, converting screen
 * and LED brightness, installing the embedded LED profile and storing the dashboard name. LED
 * brightness and the profile go through the LED module that shares the display's parent. xUnit
 * builds a new class instance per test, so each test starts with a new PluginManager and an empty
 * DevicesPlugin.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SimHub.Plugins;
using SimHub.Plugins.BrightnessControl;
using SimHub.Plugins.DataPlugins.RGBDriver.Settings;
using SimHub.Plugins.Devices;
using SimHub.Plugins.OutputPlugins.GraphicalDash;
using SimHub.Plugins.OutputPlugins.GraphicalDash.LedModules;
using SimHub.Plugins.ProfilesCommon;
using Xunit;

namespace ValmeNia.Plugin.Tests
{
    public class VocoreDevicesTests
    {
        private readonly DevicesPlugin devices = new DevicesPlugin();

        public VocoreDevicesTests() { new PluginManager().AddPlugin(devices); }

        /// <summary>
        /// A running panel at full brightness, 255 of 255, with the given live size, model and
        /// connected id; a null id makes a panel with nothing connected.
        /// </summary>
        private static DeviceInstance<VOCORESettings> Display(int width, int height, string model, string connectedId = "USB#1") =>
            new DeviceInstance<VOCORESettings>
            {
                Settings = new VOCORESettings
                {
                    Status = Status.Running,
                    BrightnessPreset = new IntBrightnessPreset { Brightness = 255, MaxValue = 255 },
                    BitmapDisplayInstance = new BitmapDisplayBase { ConnectedId = connectedId, DisplayWidth = width, DisplayHeight = height, ModelName = model },
                }
            };

        private static DeviceInstance<LedModuleSettings> LedModule() =>
            new DeviceInstance<LedModuleSettings> { Settings = new LedModuleSettings { LedsDriver = new ProfileDriver<LedsSettings> { Settings = new LedsSettings() } } };

        [Fact]
        public void List_finds_the_vocore_display_in_a_device_tree_and_skips_other_devices()
        {
            var root = new DeviceInstance { MainDisplayName = "DASH 8" };
            root.AddInstance(LedModule());
            var display = root.AddInstance(Display(1280, 480, "D800"));
            devices.AddDevice(root);
            // A bare bitmap display and a plain device are added only to be skipped.
            devices.AddDevice(new DeviceInstance<BitmapDisplaySettings> { Settings = new BitmapDisplaySettings() });
            devices.AddDevice(new DeviceInstance { MainDisplayName = "Wheel" });

            var found = Assert.Single(VocoreDevices.List());
            // The entry takes its id and name from the tree's root, while Device and Settings are
            // the nested display itself.
            Assert.Equal((root.InstanceId, "DASH 8"), (found.Id, found.Name));
            Assert.Same(display, found.Device);
            Assert.Same(display.Settings, found.Settings);
        }

        [Theory]
        [InlineData(1280, 480, "any", VocoreKind.Dash8)]
        [InlineData(480, 1024, "D680", VocoreKind.Dash8)]
        [InlineData(800, 480, "VoCore D680", VocoreKind.Dash68)]
        [InlineData(800, 480, "Screen 6.8", VocoreKind.Dash68)]
        [InlineData(800, 480, "M070", VocoreKind.Racelogic4)]
        public void DetectKind_tells_a_live_panel_by_size_then_model(int width, int height, string model, VocoreKind kind)
        {
            // Size decides first: 1280 × 480 and 480 × 1024 give Dash8 whatever the model, even
            // D680. At 800 × 480 the model decides, names with D680 or 6.8 giving Dash68 and M070
            // giving Racelogic4.
            Assert.Equal(kind, VocoreDevices.DetectKind(Display(width, height, model).Settings));
        }

        [Fact]
        public void DetectKind_is_null_before_the_panel_is_live()
        {
            // Without a connected id, with a zero size or with no display instance at all, the
            // kind is unknown.
            Assert.Null(VocoreDevices.DetectKind(Display(800, 480, "D680", connectedId: null).Settings));
            Assert.Null(VocoreDevices.DetectKind(Display(0, 0, "D680").Settings));
            Assert.Null(VocoreDevices.DetectKind(new VOCORESettings()));
        }

        [Theory]
        [InlineData(VocoreKind.Racelogic4, ScreenRotation.Flip180, VocoreKind.Dash8)]
        [InlineData(VocoreKind.Dash8, ScreenRotation.FlipH, VocoreKind.Racelogic4)]
        [InlineData(VocoreKind.Dash68, ScreenRotation.FlipH, VocoreKind.Racelogic4)]
        public void ApplySetup_pins_the_panel_so_IsSetUp_holds_for_that_kind(VocoreKind kind, ScreenRotation rotation, VocoreKind other)
        {
            var s = Display(800, 480, "M").Settings;
            // A fresh panel isn't set up for any kind until ApplySetup rotates it for that kind
            // and pins its connected id.
            Assert.False(VocoreDevices.IsSetUp(s, kind));

            VocoreDevices.ApplySetup(s, kind);

            Assert.True(VocoreDevices.IsSetUp(s, kind));
            // The other kind in each row needs a different rotation, and IsSetUp is false for it.
            Assert.False(VocoreDevices.IsSetUp(s, other));
            Assert.Equal((rotation, "USB#1", "USB#1"), (s.ScreenRotation, VocoreDevices.PinnedId(s), VocoreDevices.ConnectedId(s)));
        }

        [Fact]
        public void ApplySetup_without_a_connected_id_leaves_the_panel_unpinned()
        {
            var s = Display(800, 480, "M", connectedId: null).Settings;
            // With nothing connected there is no id to pin, so the panel stays not set up and
            // PinnedId reads null.
            VocoreDevices.ApplySetup(s, VocoreKind.Dash8);
            Assert.False(VocoreDevices.IsSetUp(s, VocoreKind.Dash8));
            Assert.Null(VocoreDevices.PinnedId(s));
        }

        [Theory]
        [InlineData(50, 128, 50)]
        [InlineData(0, 3, 1)]
        [InlineData(150, 255, 100)]
        public void Screen_brightness_round_trips_within_1_to_100(int percent, int raw, int readBack)
        {
            var s = Display(800, 480, "M").Settings;
            // The percent is clamped to 1..100 and scaled to the preset's 255: 50 gives 127.5,
            // stored as 128, which reads back as 128 / 255 ≈ 50.2 → 50; 0 is raised to 1, giving
            // 2.55 → 3 and back 1; 150 is capped at 100, giving 255.
            VocoreDevices.SetScreenBrightness(s, percent);
            Assert.Equal(raw, s.BrightnessPreset.Brightness);
            Assert.Equal(readBack, VocoreDevices.GetScreenBrightness(s));
        }

        [Fact]
        public void Screen_brightness_without_a_preset_reads_100()
        {
            var s = new VOCORESettings();
            // With no BrightnessPreset, setting 40 leaves the read at 100.
            VocoreDevices.SetScreenBrightness(s, 40);
            Assert.Equal(100, VocoreDevices.GetScreenBrightness(s));
        }

        [Theory]
        [InlineData(40, 40)]
        [InlineData(-5, 0)]
        [InlineData(120, 100)]
        public void Led_brightness_round_trips_within_0_to_100(int percent, int readBack)
        {
            var root = new DeviceInstance();
            var display = root.AddInstance(Display(800, 480, "D680"));
            root.AddInstance(LedModule());
            // The value goes to the sibling LED module, clamped to 0..100, so −5 reads 0 and 120
            // reads 100.
            VocoreDevices.SetLedsBrightness(display, percent);
            Assert.Equal(readBack, VocoreDevices.GetLedsBrightness(display));
        }

        [Fact]
        public void A_device_without_led_module_has_no_led_brightness_and_no_profile()
        {
            var root = new DeviceInstance();
            var display = root.AddInstance(Display(800, 480, "D680"));
            // Without a sibling LED module both calls have nothing to act on.
            Assert.Null(VocoreDevices.GetLedsBrightness(display));
            Assert.False(VocoreDevices.ApplyLedsProfile(display));
        }

        [Fact]
        public void ApplyLedsProfile_embeds_the_resource_profile_replacing_older_copies_and_makes_it_current()
        {
            Profile ours;
            using (var read = new StreamReader(typeof(VocoreDevices).Assembly.GetManifestResourceStream(VocoreDevices.LedsProfileResource)))
                ours = JsonConvert.DeserializeObject<Profile>(read.ReadToEnd());
            var root = new DeviceInstance();
            var display = root.AddInstance(Display(800, 480, "D680"));
            var module = root.AddInstance(LedModule());
            LedsSettings leds = module.Settings.LedsDriver.Settings;
            var other = new Profile { ProfileId = Guid.NewGuid() };
            // One unrelated profile and two older copies with the resource's id, added with each
            // flag value; the unrelated one is made current.
            leds.AddProfile(other, false);
            leds.AddProfile(new Profile { ProfileId = ours.ProfileId }, false);
            leds.AddProfile(new Profile { ProfileId = ours.ProfileId }, true);
            leds.CurrentProfile = other;

            // Afterwards exactly one profile carries the resource's id and it is current, the
            // unrelated one remains and BuiltInProfiles is empty.
            Assert.True(VocoreDevices.ApplyLedsProfile(display));

            Assert.NotEqual(Guid.Empty, ours.ProfileId);
            Assert.Equal(ours.ProfileId, leds.CurrentProfile.ProfileId);
            Assert.Same(leds.CurrentProfile, leds.Profiles.Single(p => p.ProfileId == ours.ProfileId));
            Assert.Contains(other, leds.Profiles);
            Assert.Empty(leds.BuiltInProfiles);
        }

        [Fact]
        public void SetDashboard_is_read_back_by_GetDashboard()
        {
            var s = new VOCORESettings();
            Assert.Null(VocoreDevices.GetDashboard(s));
            VocoreDevices.SetDashboard(s, "DNR Chrono Dashboard ValmeNia");
            Assert.Equal("DNR Chrono Dashboard ValmeNia", VocoreDevices.GetDashboard(s));
        }
    }
}
