using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Newtonsoft.Json;
using SimHub.Plugins;
using SimHub.Plugins.BrightnessControl;
using SimHub.Plugins.DataPlugins.RGBDriver.Settings;
using SimHub.Plugins.Devices;
using SimHub.Plugins.OutputPlugins.EditorControls;
using SimHub.Plugins.OutputPlugins.GraphicalDash;
using SimHub.Plugins.OutputPlugins.GraphicalDash.LedModules;
using SimHub.Plugins.UI;
using WoteverCommon;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Everything the plugin needs to know about Vocore hardware, behind one seam.
    /// </summary>
    internal static class VocoreDevices
    {
        /// <summary>The Generic Vocore screen.</summary>
        public const string GenericVocoreTypeId = "E5D2A652-A53F-414C-88FE-BB92B59F3666";
        /// <summary>The Vocore Touchscreen Monitor.</summary>
        public const string MonitorTypeId = "4843FD73-CF53-461C-BE02-D04501C5D292";

        /// <summary>A DASH onboard LED controller.</summary>
        public const string VocoreI2CTypeId = "E2872256-B661-4D52-8A40-ABDD337F69D0";

        /// <summary>The desk-6.8 LED profile, embedded as a plugin resource.</summary>
        public const string LedsProfileResource = "AGLeds/Dashboard 6.8 ValmeNia.ledsprofile";

        /// <summary>The settings of every Vocore Touchscreen Monitor SimHub knows about.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<object> MonitorSettings()
        {
            List<object> found = new List<object>();
            // Distinct makes a root with several child instances count once.
            foreach (DeviceInstance root in Plugin().GetDevices().Select(d => d.RootInstance).Distinct())
            {
                // FindDisplay runs only for monitor roots, thanks to the short-circuit, and the
                // out settings are what is collected.
                if (string.Equals(root.DeviceDescriptor?.DeviceTypeID, MonitorTypeId, StringComparison.OrdinalIgnoreCase) && FindDisplay(root, out BitmapDisplaySettings settings) != null)
                    found.Add(settings);
            }
            return found;
        }

        /// <summary>
        /// Embeds the desk LED profile into the chosen DASH's LED pipeline. No settings screen needs to
        /// know any of this - it hands over the device and gets back true/false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ApplyLedsProfile(object device)
        {
            // A device with no RootInstance is treated as its own root.
            DeviceInstance root = ((DeviceInstance)device).RootInstance ?? (DeviceInstance)device;
            // Unlike LedModuleOf, this skips modules whose driver or driver settings are null. The
            // two can therefore settle on different instances of the same tree.
            LedModuleSettings ledModule = new[] { root }.Concat(root.GetInstances()).Select(LedSettingsOf).FirstOrDefault(s => s?.LedsDriver?.Settings != null);
            if (ledModule == null) return false;

            string profileJson;
            // The resource must be embedded under exactly this name. GetManifestResourceStream
            // returns null otherwise, and the StreamReader constructor then throws.
            using (Stream s = typeof(VocoreDevices).Assembly.GetManifestResourceStream(LedsProfileResource))
            using (StreamReader read = new StreamReader(s)) profileJson = read.ReadToEnd();
            Profile profile = JsonConvert.DeserializeObject<Profile>(profileJson);

            LedsSettings leds = ledModule.LedsDriver.Settings;
            // Same id twice in one cell makes CurrentProfile read back whatever the dictionary yields
            // first, so evict any older copy before including ours.
            if (leds.Profiles.Any(p => p.ProfileId == profile.ProfileId)) leds.RemoveProfile(profile.ProfileId, false);
            // A built-in copy under the same id is evicted too. The true flag selects the built-in
            // list.
            if (leds.BuiltInProfiles.Any(p => p.ProfileId == profile.ProfileId)) leds.RemoveProfile(profile.ProfileId, true);

            // The profile is added before it is made current, so CurrentProfile always refers to
            // an entry in Profiles.
            leds.AddProfile(profile, false);
            try { leds.GetType().GetProperty("UseBuiltInProfiles")?.SetValue(leds, false); } catch { /* property only exists in newer SimHub */ }
            leds.CurrentProfile = profile;
            // The driver's own settings are saved first, then the devices plugin's settings, which
            // hold the module.
            ledModule.LedsDriver.SaveSettings();
            Plugin().SaveSettings();
            return true;
        }

        /// <summary>
        /// Screen brightness as a percentage of the preset's maximum; 100 when there is no preset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetScreenBrightness(object settings)
        {
            IntBrightnessPreset p = ((BitmapDisplaySettings)settings).BrightnessPreset;
            // Math.Max(1, MaxValue) keeps a zero or negative maximum from dividing by zero. For
            // example, Brightness 128 of 255 gives 50.2, which rounds to 50.
            return p == null ? 100 : (int)Math.Round(100.0 * p.Brightness / Math.Max(1, p.MaxValue));
        }

        /// <summary>
        /// NoInlining, as on the other methods here, keeps each method's SimHub type references in
        /// its own body, so a missing SimHub type fails only at the call that uses it. This method
        /// does nothing when there is no preset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetScreenBrightness(object settings, int percent)
        {
            IntBrightnessPreset p = ((BitmapDisplaySettings)settings).BrightnessPreset;
            if (p == null) return;
            // The percent is clamped to 1..100 before scaling, so this never writes 0 and the
            // screen is never set fully dark. For example, 50% with MaxValue 255 gives 127.5,
            // which Math.Round takes to the even neighbour, 128. Reading that back gives 50.
            p.Brightness = (int)Math.Round(Math.Max(1, Math.Min(100, percent)) / 100.0 * Math.Max(1, p.MaxValue));
            Plugin().SaveSettings();
        }

        /// <summary>The brightness of the device's LED module, or null if it has none.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int? GetLedsBrightness(object device)
        {
            LedModuleSettings m = LedModuleOf(device);
            // The module's brightness is rounded to the nearest whole percent.
            return m == null ? (int?)null : (int)Math.Round(m.LEDsBrightness);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetLedsBrightness(object device, int percent)
        {
            LedModuleSettings m = LedModuleOf(device);
            if (m == null) return;
            // LED brightness may be 0, unlike screen brightness, which has a floor of 1.
            m.LEDsBrightness = Math.Max(0, Math.Min(100, percent));
            Plugin().SaveSettings();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static LedModuleSettings LedModuleOf(object device)
        {
            DeviceInstance root = ((DeviceInstance)device).RootInstance ?? (DeviceInstance)device;
            return new[] { root }.Concat(root.GetInstances()).Select(LedSettingsOf).FirstOrDefault(s => s != null);
        }

        /// <summary>
        /// A device's LED module settings: its Settings property when that is one, else the first field
        /// of that type found up its class chain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static LedModuleSettings LedSettingsOf(DeviceInstance d)
        {
            // A Settings property of the right type takes priority over any field.
            if (d.GetType().GetProperty("Settings")?.GetValue(d) is LedModuleSettings own) return own;
            for (Type t = d.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly limits each step to one class's own fields, and the BaseType walk
                // reaches base-class private fields that a plain GetFields would not return. The
                // most derived class with a matching field wins.
                System.Reflection.FieldInfo f = t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly).FirstOrDefault(x => typeof(LedModuleSettings).IsAssignableFrom(x.FieldType));
                // The search stops at the first matching field even when its value is null. Later
                // base classes are not tried.
                if (f != null) return f.GetValue(d) as LedModuleSettings;
            }
            return null;
        }

        /// <summary>Whether this device's LEDs belong to a DASH 6.8.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsDash68Device(object device)
        {
            // Only the root's type id counts, so a device whose RootInstance is null gives false.
            string typeId = ((DeviceInstance)device).RootInstance?.DeviceDescriptor?.DeviceTypeID;
            return string.Equals(typeId, VocoreDevices.VocoreI2CTypeId, StringComparison.OrdinalIgnoreCase);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsConnected(object device)
        {
            DeviceInstance d = (DeviceInstance)device;
            // A child counts as connected when either it or its root is connected.
            return d.IsConnected || (d.RootInstance?.IsConnected ?? false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsLive(object settings)
        {
            Status s = ((BitmapDisplaySettings)settings).Status;
            // Starting already counts as live.
            return s == Status.Running || s == Status.Started || s == Status.Starting;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ConnectedId(object settings) => ((BitmapDisplaySettings)settings).BitmapDisplayInstance?.ConnectedId;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string PinnedId(object settings)
        {
            BitmapDisplaySettings s = (BitmapDisplaySettings)settings;
            // RequestedId is reported only while pinning is on, and null otherwise.
            return s.AttachToSpecificId ? s.RequestedId : null;
        }

        /// <summary>
        /// Picks the panel size out of the model SimHub reports once the display is live. A long side of
        /// 1000 pixels or more is a Dash 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static VocoreKind? DetectKind(object settings)
        {
            BitmapDisplayBase d = ((BitmapDisplaySettings)settings).BitmapDisplayInstance;
            // Null means the size cannot be told yet: no instance, no connected id, or no positive
            // width or height.
            if (d == null || string.IsNullOrEmpty(d.ConnectedId)) return null;
            int longSide = Math.Max(d.DisplayWidth, d.DisplayHeight);
            if (longSide <= 0) return null;
            // Size is tested before the model name, so a 1280x480 panel is Dash8 whatever its
            // model says. A live panel that matches neither test gives Racelogic4, not null.
            if (longSide >= 1000) return VocoreKind.Dash8;
            string model = d.ModelName ?? "";
            return model.IndexOf("D680", StringComparison.OrdinalIgnoreCase) >= 0 || model.IndexOf("6.8", StringComparison.Ordinal) >= 0
                ? VocoreKind.Dash68 : VocoreKind.Racelogic4;
        }

        /// <summary>
        /// Both Dash kinds share FlipH and only Racelogic4 gets Flip180. IsSetUp uses this same
        /// mapping, so the two stay consistent.
        /// </summary>
        private static ScreenRotation RotationFor(VocoreKind kind) => kind == VocoreKind.Racelogic4 ? ScreenRotation.Flip180 : ScreenRotation.FlipH;

        /// <summary>
        /// Whether the panel already runs the configuration this kind needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsSetUp(object settings, VocoreKind kind)
        {
            BitmapDisplaySettings s = (BitmapDisplaySettings)settings;
            // ApplySetup pins the id only when a connected id exists. So setting up a panel that
            // has no connected id, and was never pinned, still leaves this false.
            return s.ScreenRotation == RotationFor(kind) && s.EnableTouch && !s.TouchModeAuto && s.TouchMode == TouchMode.Mouse
                && s.AttachToSpecificId && !string.IsNullOrEmpty(s.RequestedId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ApplySetup(object settings, VocoreKind kind)
        {
            BitmapDisplaySettings s = (BitmapDisplaySettings)settings;
            s.ScreenRotation = RotationFor(kind);
            s.EnableTouch = true;
            s.TouchModeAuto = false;
            s.TouchMode = TouchMode.Mouse;
            // Pinning the wire id is what stops two panels getting swapped over between runs once one
            // is unplugged and comes back.
            string connected = s.BitmapDisplayInstance?.ConnectedId;
            // With no connected id, any earlier pin and RequestedId are kept as they were, not
            // cleared.
            if (!string.IsNullOrEmpty(connected))
            {
                s.AttachToSpecificId = true;
                s.RequestedId = connected;
            }
            Plugin().SaveSettings();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDashboard(object settings) => ((BitmapDisplaySettings)settings).CurrentDashboard?.Dashboard;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetDashboard(object settings, string dashboard)
        {
            BitmapDisplaySettings s = (BitmapDisplaySettings)settings;
            // A missing selection is created so the name has somewhere to go.
            if (s.CurrentDashboard == null) s.CurrentDashboard = new DashboardSelection();
            s.CurrentDashboard.Dashboard = dashboard;
            Plugin().SaveSettings();
        }

        public static bool DashboardExists(string dashboard)
        {
            string dir = Path.Combine(BundledDashboards.DashTemplatesFolder, dashboard);
            // At least one .djson must sit directly in the folder, since subfolders are not
            // searched.
            return Directory.Exists(dir) && Directory.EnumerateFiles(dir, "*.djson").Any();
        }

        /// <summary>A dashboard's designed size, taken out of its own metadata.</summary>
        public static (double Width, double Height)? DashboardSize(string dashboard)
        {
            // Any read or parse failure, such as a value like "1.2.3", ends in the catch and gives
            // null.
            try
            {
                string meta = Path.Combine(BundledDashboards.DashTemplatesFolder, dashboard, dashboard + ".djson.metadata");
                if (!File.Exists(meta)) return null;
                string text = File.ReadAllText(meta);
                // The first "Width" and "Height" keys anywhere in the text are used, at any depth.
                // The pattern takes no sign or exponent, so a negative value does not match and
                // gives null.
                System.Text.RegularExpressions.Match w = System.Text.RegularExpressions.Regex.Match(text, "\"Width\"\\s*:\\s*([0-9.]+)");
                System.Text.RegularExpressions.Match h = System.Text.RegularExpressions.Regex.Match(text, "\"Height\"\\s*:\\s*([0-9.]+)");
                if (!w.Success || !h.Success) return null;
                double width = double.Parse(w.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
                double height = double.Parse(h.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
                // A zero width or height is treated as no size.
                return width > 0 && height > 0 ? (width, height) : ((double, double)?)null;
            }
            catch { return null; }
        }

        public static List<string> InstalledDashboards()
        {
            string root = BundledDashboards.DashTemplatesFolder;
            if (!Directory.Exists(root)) return new List<string>();
            // Folders without a top-level .djson are left out. Names are sorted ignoring case.
            return Directory.GetDirectories(root).Where(d => Directory.EnumerateFiles(d, "*.djson").Any())
                .Select(d => Path.GetFileName(d)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Pick a screen and play the dash on it, without waiting for a game. Returns the display name, or null if the dialog was cancelled.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static async Task<string> OpenOnMonitor(FrameworkElement source, string dashboard)
        {
            string file = Path.Combine(BundledDashboards.DashTemplatesFolder, dashboard, dashboard + ".djson");
            // A missing file throws before any dialog is shown.
            if (!File.Exists(file)) throw new FileNotFoundException(file);

            // The reply is read through the returned task rather than after the call, so a monitor the
            // user had not picked yet, or had cancelled, is never handed back.
            ScreenPickerDialog picker = new ScreenPickerDialog();
            DialogResult result = await picker.ShowDialogAsync(source);
            MonitorExtendedInfos.Monitor screen = picker.SelectedMonitor;
            // Both OK and Yes count as a confirmed pick, and a monitor must also have been chosen.
            if (screen == null || (result != DialogResult.OK && result != DialogResult.Yes)) return null;

            EditorModel model = EditorModel.LoadFromFile(file, false, "QuickRun");
            GraphicalDashPlugin dashPlugin = GraphicalDashPlugin.GetSettings();
            Window window = EditorModel.CreateDashboardWindow(model, new DashboardRunParameters
            {
                TargetScreen = screen,
                TopMost = dashPlugin?.AlwaysStartDashOnTop == true,   // respect the host's "always start on top" like every other runner path
                ShowTopMostButton = true,
            });
            window.Show();
            // A blank friendly name falls back to the display name.
            return string.IsNullOrWhiteSpace(screen.FriendlyName) ? screen.DisplayName : screen.FriendlyName;
        }

        /// <summary>Shows the host's plugin page on the SimHub tabs.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowOurPage()
        {
            // With no plugin manager nothing happens.
            PluginManager.GetInstance()?.ShowPluginUI<ValmeNiaPlugin>();
        }

        /// <summary>SimHub's devices plugin, which holds the device list.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static DevicesPlugin Plugin() => PluginManager.GetInstance()?.GetPlugin<DevicesPlugin>()
            ?? throw new InvalidOperationException("DevicesPlugin not found");

        /// <summary>
        /// Every Vocore bitmap display SimHub knows about - configured or not - with its root's id and
        /// name, the device that holds the settings, and the settings themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<(Guid Id, string Name, object Device, object Settings)> List()
        {
            List<(Guid, string, object, object)> found = new List<(Guid, string, object, object)>();
            foreach (DeviceInstance root in Plugin().GetDevices().Select(d => d.RootInstance).Distinct())
            {
                object device = FindDisplay(root, out BitmapDisplaySettings settings);
                // Settings of type VOCORESettings count, as does any type whose name contains
                // VOCORE in any case.
                if (device != null && (settings is VOCORESettings || settings.GetType().Name.IndexOf("VOCORE", StringComparison.OrdinalIgnoreCase) >= 0))
                    found.Add((root.InstanceId, root.MainDisplayName, device, settings));
            }
            return found;
        }

        /// <summary>The first device in the tree, root first, whose Settings is a bitmap display's; null if there is none.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object FindDisplay(DeviceInstance device, out BitmapDisplaySettings settings)
        {
            // The root is checked first, then its instances, and the first bitmap display wins.
            foreach (DeviceInstance d in new[] { device }.Concat(device.GetInstances()))
            {
                settings = d.GetType().GetProperty("Settings")?.GetValue(d) as BitmapDisplaySettings;
                if (settings != null) return d;
            }
            settings = null;
            return null;
        }

        /// <summary>Opens SimHub's own Add Device dialog on the right parent type, and reports which instance the user ended up with.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static async Task<(Guid Id, object Device, object Settings)> Add(FrameworkElement source, string deviceTypeId)
        {
            // SimHub hands back the root instance; the instance worth keeping here is the one that
            // actually holds this device's settings.
            DeviceInstance root = await Plugin().ShowAddDevice(source, deviceTypeId, false, true);
            // A cancelled dialog gives Guid.Empty and two nulls.
            if (root == null) return (Guid.Empty, null, null);
            object device = FindDisplay(root, out BitmapDisplaySettings settings);
            // The id is always the root's. Device and settings come back null when the tree holds
            // no bitmap display.
            return (root.RootInstance.InstanceId, device, settings);
        }
    }
}
