using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using GameReaderCommon;
using Newtonsoft.Json;
using SimHub.Plugins;
using SimHub.Plugins.DataPlugins.RGBMatrixDriver.Settings;
using SimHub.Plugins.OutputPlugins.Dash;
using SimHub.Plugins.ProfilesCommon;

namespace ValmeNia.Plugin
{
    // iFlag output: the plugin reads the game state, draws a pixel frame (IFlagRenderer) and exposes it as
    // the ValmeNiaPlugin.IFlag.Frame property. The profile installed in the matrix driver only forwards that
    // property (a tiny scripted container), so every effect is defined in the plugin's iFlag tab —
    // no separate JSON file.
    public class IFlagOutput
    {
        public const string FrameProperty = "IFlag.Frame";
        public const string ProfileName = "ValmeNia iFlag";

        private readonly ValmeNiaPlugin plugin;
        private readonly IFlagRenderer renderer = new IFlagRenderer();
        private readonly Stopwatch clock = Stopwatch.StartNew();

        public IFlagState LastState { get; private set; } = new IFlagState();

        /// <summary>
        /// Blank 64-entry frame, so the property has a value before the first Update renders one.
        /// </summary>
        private string frame = IFlagRenderer.ToProfileString(new int[64]);

        public IFlagOutput(ValmeNiaPlugin plugin)
        {
            this.plugin = plugin;
        }

        // Exposes the frame property (consumed by the JSON profile) and the iFlag-specific actions.
        public void Attach(PluginManager pm)
        {
            // The delegate reads the field on every poll, so reassigning frame in Update is what
            // publishes a new frame.
            pm.AttachDelegate(FrameProperty, typeof(ValmeNiaPlugin), () => frame);

            plugin.AddAction("IFlag.NightModeToggle", (a, b) => plugin.IFlag.NightMode = !plugin.IFlag.NightMode);
            // Steps of 10 capped at 100: from 95 the next press gives 100.
            plugin.AddAction("IFlag.BrightnessUp", (a, b) => plugin.IFlag.Brightness = Math.Min(100, plugin.IFlag.Brightness + 10));
            // Floor of 5, not 0: from 12 one press gives 5, so the display never dims to nothing.
            plugin.AddAction("IFlag.BrightnessDown", (a, b) => plugin.IFlag.Brightness = Math.Max(5, plugin.IFlag.Brightness - 10));
        }

        public void Update(GameData data)
        {
            IFlagState state = Read(data);
            // Stored before the settings check, so LastState stays current even when no settings
            // are loaded.
            LastState = state;

            IFlagSettings settings = plugin.Settings?.IFlag;
            // Without settings the previously published frame is kept unchanged.
            if (settings == null) return;

            // Animation time runs from plugin start, not from session start.
            frame = IFlagRenderer.ToProfileString(renderer.Render(settings, state, clock.ElapsedMilliseconds, true, true));
        }

        // Extracts only what the iFlag uses from the simulator data.
        private static IFlagState Read(GameData data)
        {
            StatusDataBase d = data?.NewData;
            var s = new IFlagState
            {
                GameRunning = data != null && data.GameRunning && d != null
            };
            // When the game is not running, every other field keeps its default (false or 0).
            if (!s.GameRunning) return s;

            s.Gear = d.Gear;
            // Guard against a zero MaxRpm; e.g. 6000 of 8000 rpm gives 75.
            s.RpmPercent = d.MaxRpm > 0 ? 100.0 * d.Rpms / d.MaxRpm : 0;
            s.Redline = d.CarSettings_RPMRedLineReached > 0;

            s.FlagGreen = d.Flag_Green == 1;
            s.FlagYellow = d.Flag_Yellow == 1;
            s.FlagBlue = d.Flag_Blue == 1;
            s.FlagWhite = d.Flag_White == 1;
            s.FlagBlack = d.Flag_Black == 1;
            s.FlagCheckered = d.Flag_Checkered == 1;
            s.FlagOrange = d.Flag_Orange == 1;

            s.PitLimiter = d.PitLimiterOn == 1;
            s.PitLane = d.IsInPitLane == 1;
            s.SpotterLeft = d.SpotterCarLeft == 1;
            s.SpotterRight = d.SpotterCarRight == 1;
            s.Abs = d.ABSActive == 1;
            s.Tc = d.TCActive == 1;
            s.LowFuel = d.CarSettings_FuelAlertActive == 1;
            s.DrsAvailable = d.DRSAvailable == 1;
            s.DrsActive = d.DRSEnabled == 1;
            s.TurnLeft = d.TurnIndicatorLeft == 1;
            s.TurnRight = d.TurnIndicatorRight == 1;
            // Only ignition on with the engine not started counts; ignition off never sets
            // EngineOff.
            s.EngineOff = d.EngineIgnitionOn == 1 && d.EngineStarted == 0;
            return s;
        }

        // Fixed profile that draws the frame the plugin publishes. Height 1: drawn in scan (row) mode.
        public static string ProfileJson()
        {
            // The $prop name must stay "ValmeNiaPlugin." + FrameProperty, or the profile draws
            // nothing; an empty frame returns null.
            var script = ""
                + "// ValmeNia iFlag: the frame is drawn by the ValmeNia.fr plugin (iFlag tab)\r\n"
                + "const f = $prop('ValmeNiaPlugin.IFlag.Frame');\r\n"
                + "return f ? f.split(',') : null;";
            var profile = new
            {
                gameCodes = new object[0],
                enabled = true,
                author = (string)null,
                fields = new object[]
                {
                    new
                    {
                        content = new { id = 0, contentType = 1, script = script },
                        matrixSize = 8, width = 8, height = 1, scanMode = 1, colorDepth = 1,
                        templateId = "a6f1a900-1f1a-4c2e-9a1d-6f8a3b0c1f1b",
                        type = "ScriptedContentContainer",
                        name = "ValmeNia iFlag (ValmeNia.fr plugin > iFlag)",
                        visible = true,
                        blendMode = 2
                    },
                },
                brightness = 100.0,
                transform = new { rotation = 0, scale = 100.0, size = new { width = 100.0, height = 100.0 } },
                requiresSimhubRunning = true,
                speedRatio = 2,
                description = "ValmeNia.fr iFlag: every effect is set in the ValmeNia.fr plugin, iFlag tab.",
                profileName = ProfileName,
                profileId = ProfileId.ToString(),
                profileCategory = (string)null,
                background = (object)null
            };
            // These property names must match what RGBMatrixProfile reads when InstallProfile
            // deserializes this JSON.
            return JsonConvert.SerializeObject(profile);
        }
        /// <summary>
        /// Fixed id: InstallProfile and ProfileStatus find the installed copy by it, so changing it
        /// leaves an old copy behind.
        /// </summary>
        public static readonly Guid ProfileId = new Guid("a6f1a900-1f1a-4c2e-9a1d-6f8a3b0c1f1a");

        // Installs (or replaces) the iFlag HUD profile in the RGBMatrixDriver, makes it the current profile
        // and saves the matrix driver settings. Run on the UI thread. Returns null on success or a resource
        // key for a user-facing error.
        // Jitted on its own because it references the optional SimHub.Plugins.DataPlugins.RGBMatrixDriver
        // assembly: an install on a SimHub without it must hit the TypeLoadException catch, not break the
        // whole plugin (which stays loaded).
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InstallProfile(PluginManager pm)
        {
            var rgb = pm?.GetPlugin<SerialDashPlugin>();
            MatrixSettings m = rgb?.Settings?.RGBMatrixDriver?.Settings;
            if (m == null) return "IFNoArduino";

            // A fresh instance on every install, built from the same JSON that ProfileJson
            // exposes.
            RGBMatrixProfile profile = JsonConvert.DeserializeObject<RGBMatrixProfile>(ProfileJson());
            if (m.Profiles.Any(p => p.ProfileId == ProfileId)) m.RemoveProfile(ProfileId);         // reinstall
            if (m.BuiltInProfiles.Any(p => p.ProfileId == ProfileId)) m.RemoveProfile(ProfileId, true); // name collision: remove the built-in one we abandon
            m.AddProfile(profile);    // no name collision with anything (SimHub errors on one)
            // Only ours is used on every game (the same on the Features tab).
            try { m.GetType().GetProperty("UseBuiltInProfiles")?.SetValue(m, false); } catch { }
            try { m.EnablePerGameProfile = false; } catch { } // AddProfile may have turned it on (SimHub behavior)
            // Set after per-game profiles are off.
            m.CurrentProfile = profile;
            rgb.Settings.MatrixClearOutOfGame = false; // the HUD shows while the sim runs, even in menus
            // Saved last, so every change above is persisted in one write.
            rgb.Settings.RGBMatrixDriver.SaveSettings();
            return null;
        }

        // 0 = no matrix driver settings, 1 = not installed, 2 = installed but another profile is active,
        // 3 = active.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ProfileStatus(PluginManager pm)
        {
            MatrixSettings m = pm?.GetPlugin<SerialDashPlugin>()?.Settings?.RGBMatrixDriver?.Settings;
            if (m == null) return 0;
            if (!m.Profiles.Any(p => p.ProfileId == ProfileId)) return 1;
            // A null CurrentProfile counts as another profile active (2).
            return m.CurrentProfile?.ProfileId == ProfileId ? 3 : 2;
        }
    }
}
