/*
 * View model for a settings page that edits the stored LED-wall settings and shows a live 64-LED
 * preview of them. A 33 ms timer calls Tick, which builds a simulated, idle or live game state for
 * the selected scenario, renders it with a private renderer and copies the frame into Leds. The
 * design properties read and write plugin.Settings.IFlag through S. Each setter saves and raises
 * change notifications for itself and for any visibility flags that depend on it. Effects mirrors
 * the id list S.Order, and Move reorders both. Import and ResetAll replace the whole settings
 * object and then rebuild everything through ReloadAll.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace ValmeNia.Plugin
{
    /// <summary>Settings > iFlag page: the LED wall, its effects linked to game data, plus design.</summary>
    public class IFlagPanel : IFlagNotifier
    {
        /// <summary>
        /// Owner of the settings, of the output's last game state and of the plugin manager used
        /// for profile status and install.
        /// </summary>
        private readonly ValmeNiaPlugin plugin;
        /// <summary>
        /// Renderer used only by this panel's preview; StartScenario and Tick feed it states and
        /// startup times.
        /// </summary>
        private readonly IFlagRenderer previewRenderer = new IFlagRenderer();
        /// <summary>
        /// 33 ms gives roughly 30 preview frames per second.
        /// </summary>
        private readonly DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Render) { Interval = TimeSpan.FromMilliseconds(33) };
        private readonly Stopwatch clock = Stopwatch.StartNew();
        /// <summary>
        /// Clock time in milliseconds when the current scenario began; Tick subtracts it to get the
        /// scenario's elapsed time.
        /// </summary>
        private long scenarioStart;
        /// <summary>
        /// True while PreviewEffect may switch the preview to the effect being edited; a manual
        /// choice through the Scenario setter clears it.
        /// </summary>
        private bool followEdits = true;
        private string scenario = "Race";
        private string message = "";
        /// <summary>
        /// Value from ProfileStatus: 0 is shown red, 3 green and counts as installed, anything else
        /// amber; it also picks the "IFStatus" text key.
        /// </summary>
        private int status;

        public IFlagPanel(ValmeNiaPlugin plugin)
        {
            this.plugin = plugin;
            timer.Tick += delegate { Tick(); };
            InstallCommand = new ValmeNiaPlugin.DelegateCommand(Install);
            ResetAllCommand = new ValmeNiaPlugin.DelegateCommand(ResetAll);
            ExportCommand = new ValmeNiaPlugin.DelegateCommand(Export);
            ImportCommand = new ValmeNiaPlugin.DelegateCommand(Import);
            // StartScenario is called again after the assignment because the setter returns early
            // when Startup is already selected, so the button always restarts the animation.
            StartupCommand = new ValmeNiaPlugin.DelegateCommand(() => { Scenario = "Startup"; StartScenario(); });
            EnableAllCommand = new ValmeNiaPlugin.DelegateCommand(() => SetAll(true));
            DisableAllCommand = new ValmeNiaPlugin.DelegateCommand(() => SetAll(false));
            // On a language change, scenario names are rebuilt, each effect refreshes its labels,
            // and the properties whose text is localized are raised.
            Loc.LanguageChanged += delegate
            {
                BuildScenarios();
                foreach (IFlagEffectVm vm in Effects) vm.Refresh();
                OnPropertyChanged("StyleOptions", "MainModeOptions", "GearColorOptions", "RedlineStyleOptions", "IdleOptions", "StatusText", "ScenarioHint");
            };
        }

        /// <summary>
        /// Read through the plugin on every access, so after Import or ResetAll replace
        /// plugin.Settings.IFlag every accessor sees the new object.
        /// </summary>
        public IFlagSettings S { get { return plugin.Settings.IFlag; } }

        public void Init()
        {
            RebuildEffects();
            BuildScenarios();
            // An empty property name tells WPF bindings that every property changed.
            OnPropertyChanged(string.Empty);
        }

        public void Start()
        {
            RefreshStatus();
            StartScenario();
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        public void Save()
        {
            plugin.SaveSettings();
        }

        // ---- Options ----
        public IReadOnlyList<IFlagOption> StyleOptions { get { return Options("IFStyle", 13); } }
        public IReadOnlyList<IFlagOption> MainModeOptions { get { return Options("IFMain", 4); } }
        public IReadOnlyList<IFlagOption> GearColorOptions { get { return Options("IFGearCol", 6); } }
        public IReadOnlyList<IFlagOption> RedlineStyleOptions { get { return Options("IFRedStyle", 2); } }
        public IReadOnlyList<IFlagOption> IdleOptions { get { return Options("IFIdle", 7); } }
        public IReadOnlyList<IFlagOption> RotationOptions
        {
            // Rotation values 0 to 3 are labelled 0°, 90°, 180° and 270°.
            get { return new[] { 0, 1, 2, 3 }.Select(i => new IFlagOption(i, (i * 90) + "°")).ToArray(); }
        }
        /// <summary>
        /// Builds options 0 to count-1 with text from the keys prefix+i; for example
        /// Options("IFMain", 4) gives values 0..3 labelled by IFMain0..IFMain3.
        /// </summary>
        private static IReadOnlyList<IFlagOption> Options(string prefix, int count)
        {
            return Enumerable.Range(0, count).Select(i => new IFlagOption(i, Loc.Current.T(prefix + i))).ToArray();
        }

        public IReadOnlyList<IFlagScenario> Scenarios { get; private set; }

        private void BuildScenarios()
        {
            List<IFlagScenario> list = new List<IFlagScenario>
            {
                new IFlagScenario("Race", Loc.Current.T("IFScRace")),
                new IFlagScenario("Redline", Loc.Current.T("IFScRedline")),
                new IFlagScenario("Idle", Loc.Current.T("IFScIdle")),
                new IFlagScenario("Startup", Loc.Current.T("IFScStartup")),
                new IFlagScenario("Live", Loc.Current.T("IFScLive"))
            };
            // After the five fixed scenarios comes one per effect definition, keyed by its id;
            // Tick's default branch turns such an id into a forced effect.
            list.AddRange(IFlagEffects.All.Select(d => new IFlagScenario(d.Id, Loc.Current.T("IFE_" + d.Id))));
            Scenarios = list;
            // Scenario is raised too so a selector bound to it re-finds the current item in the
            // new list.
            OnPropertyChanged("Scenarios", "Scenario");
        }

        public string Scenario
        {
            get { return scenario; }
            set
            {
                // Null and unchanged values are ignored, so picking the current scenario again
                // does not restart it.
                if (value == null || value == scenario) return;
                scenario = value;
                followEdits = false;
                StartScenario();
                OnPropertyChanged("Scenario", "ScenarioHint");
            }
        }

        /// <summary>Switches the preview to an effect; with onlyIfFollowing, only while the preview follows edits.</summary>
        public void PreviewEffect(string id, bool onlyIfFollowing = false)
        {
            // With onlyIfFollowing, the call does nothing once the user has chosen another
            // scenario by hand; an id that is already shown still restores following.
            if (onlyIfFollowing && !followEdits && scenario != id) return;
            if (scenario != id) { scenario = id; StartScenario(); OnPropertyChanged("Scenario", "ScenarioHint"); }
            followEdits = true;
        }

        public string ScenarioHint
        {
            get
            {
                // For Live the hint reflects whether the last game state is running; Tick
                // re-raises it about once a second.
                if (scenario == "Live") return Loc.Current.T(plugin.IFlagOut.LastState.GameRunning ? "IFLiveOn" : "IFLiveOff");
                return Loc.Current.T("IFSimHint");
            }
        }

        public string Message
        {
            get { return message; }
            // Null is stored as an empty string.
            set { message = value ?? ""; OnPropertyChanged("Message"); }
        }

        public string StatusText { get { return Loc.Current.T("IFStatus" + status); } }

        public Brush StatusBrush
        {
            get
            {
                // A new brush is built on every read.
                if (status == 3) return new SolidColorBrush(Color.FromRgb(0x43, 0xd1, 0x7f));
                return status == 0 ? new SolidColorBrush(Color.FromRgb(0xff, 0x5a, 0x4a)) : new SolidColorBrush(Color.FromRgb(0xff, 0xc5, 0x3d));
            }
        }

        public bool IsInstalled { get { return status == 3; } }

        public ICommand InstallCommand { get; private set; }
        public ICommand ResetAllCommand { get; private set; }
        public ICommand ExportCommand { get; private set; }
        public ICommand ImportCommand { get; private set; }
        public ICommand StartupCommand { get; private set; }
        public ICommand EnableAllCommand { get; private set; }
        public ICommand DisableAllCommand { get; private set; }

        /// <summary>
        /// Tick writes frame[i] into Leds[i] for i from 0 to 63, so each rendered frame must hold
        /// at least 64 values.
        /// </summary>
        public IReadOnlyList<IFlagLed> Leds { get; } = Enumerable.Range(0, 64).Select(_ => new IFlagLed()).ToArray();

        public ObservableCollection<IFlagEffectVm> Effects { get; } = new ObservableCollection<IFlagEffectVm>();

        private void RebuildEffects()
        {
            // Ids in S.Order with no known definition are skipped, so Effects can be shorter than
            // S.Order.
            Effects.Clear();
            foreach (string id in S.Order)
            {
                IFlagEffectDef def = IFlagEffects.Find(id);
                if (def != null) Effects.Add(new IFlagEffectVm(this, def));
            }
        }

        /// <summary>
        /// The same indices i and j are used for S.Order and Effects. For example, with Order
        /// [a,b,c], Move(b, +1) gives i=1, j=2 and the result [a,c,b]. An unknown id or a target
        /// outside the list leaves everything unchanged. Every effect is refreshed afterwards, not
        /// only the two that moved.
        /// </summary>
        public void Move(IFlagEffectVm vm, int dir)
        {
            int i = S.Order.IndexOf(vm.Id), j = i + dir;
            if (i < 0 || j < 0 || j >= S.Order.Count) return;
            S.Order.RemoveAt(i);
            S.Order.Insert(j, vm.Id);
            Effects.Move(i, j);
            Save();
            foreach (IFlagEffectVm e in Effects) e.Refresh();
        }

        /// <summary>
        /// Fixed palette of 32 hex colors offered as swatches.
        /// </summary>
        public IReadOnlyList<IFlagSwatch> Palette { get; } = new[]
        {
            "#FFFFFF", "#FFE7C2", "#FFC800", "#FFD000", "#FF9F1A", "#FF7A00", "#FF6A00", "#FF3000",
            "#FF0000", "#C8102E", "#FF0060", "#FF00C0", "#C000FF", "#7A00FF", "#3C00FF", "#0020FF",
            "#0050FF", "#0060FF", "#0096FF", "#00B4FF", "#00E5FF", "#00FFC0", "#00FF60", "#00E040",
            "#00FF40", "#7CFF00", "#C8FF00", "#808080", "#404040", "#202020", "#100A04", "#000000"
        }.Select(h => new IFlagSwatch(h)).ToArray();

        // ---- Preview ----
        private void StartScenario()
        {
            // Restarts the scenario clock. For Startup, the renderer is first fed a default,
            // not-running state at that moment, before Tick starts feeding running states.
            scenarioStart = clock.ElapsedMilliseconds;
            if (scenario == "Startup") previewRenderer.Render(S, new IFlagState(), scenarioStart, false, false);
        }

        private void Tick()
        {
            long now = clock.ElapsedMilliseconds;
            // Milliseconds since the scenario started; every simulation below is a function of
            // this value.
            long t = now - scenarioStart;
            IFlagState state;
            IFlagSettings s = S;
            switch (scenario)
            {
                case "Live":
                    state = plugin.IFlagOut.LastState;
                    // With 33 ms ticks, usually one tick a second falls in the first 40 ms of each
                    // second, so the Live hint refreshes about once per second.
                    if (t % 1000 < 40) OnPropertyChanged("ScenarioHint");
                    break;
                case "Idle": state = new IFlagState(); break;
                case "Startup":
                    // Loop: idle, then the game wakes up.
                    if (t > 2600) { previewRenderer.Render(s, new IFlagState(), now, false, false); scenarioStart = now; t = 0; }
                    // Forced is cleared so the startup loop shows the race state without a forced
                    // effect.
                    state = SimulatedRace(t, false); state.Forced = null;
                    break;
                case "Redline": state = SimulatedRace(t, true); break;
                // Covers Race and every effect id; an effect id is set as Forced so that effect is
                // shown over the simulated race.
                default: state = SimulatedRace(t, false); if (scenario != "Race") state.Forced = scenario; break;
            }

            // For simulated scenarios other than Startup and Live, and whenever the state is
            // running, the renderer gets a startup time far in the past.
            if (scenario != "Startup" && scenario != "Live" && state.GameRunning) previewRenderer.PlayStartup(long.MinValue / 2);
            int[] frame = previewRenderer.Render(s, state, now, false, false);
            for (int i = 0; i < 64; i++) Leds[i].Set(frame[i]);
        }

        private static IFlagState SimulatedRace(long t, bool redlineOnly)
        {
            // Redline mode is a fixed state: gear 4 at 99% with the redline flag set.
            IFlagState state = new IFlagState { GameRunning = true };
            if (redlineOnly)
            {
                state.Gear = "4";
                state.RpmPercent = 99;
                state.Redline = true;
                return state;
            }

            const int loop = 1600;
            // Seven 1.6 s phases make an 11.2 s cycle. Phase 0 is neutral at 20%, and phases 1 to
            // 6 show gears 1 to 6 with rpm ramping from 55% to 100%. For example, t=5000 gives
            // phase 3 and f=200/1600=0.125, so rpm is 60.625%. Redline is set once rpm exceeds
            // 97%, which is the last 6.7% of each gear phase.
            int phase = (int)((t / loop) % 7);
            double f = (t % loop) / (double)loop;
            state.Gear = phase == 0 ? "N" : phase.ToString();
            state.RpmPercent = phase == 0 ? 20 : 55 + 45 * f;
            state.Redline = state.RpmPercent > 97;
            return state;
        }

        // ---- Tools ----
        public void RefreshStatus()
        {
            // Any exception becomes status 0 (red, not installed) and is written to the trace.
            try { status = IFlagOutput.ProfileStatus(plugin.PluginManager); }
            catch (Exception e) { status = 0; Trace.WriteLine("ValmeNia plugin: iFlag status: " + e); }
            OnPropertyChanged("StatusText", "StatusBrush", "IsInstalled");
        }

        private void Install()
        {
            try
            {
                // The returned error is a text key that gets translated; null means success and
                // shows IFInstalled.
                string error = IFlagOutput.InstallProfile(plugin.PluginManager);
                Message = Loc.Current.T(error ?? "IFInstalled");
            }
            catch (Exception e)
            {
                Message = Loc.Current.T("IFInstallError") + " " + e.Message;
            }
            // Status is refreshed after both success and failure.
            RefreshStatus();
        }

        private void ResetAll()
        {
            if (MessageBox.Show(Loc.Current.T("IFResetConfirm"), "ValmeNia iFlag", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;
            // Replaces the settings with normalized defaults; ReloadAll then rebuilds the effects
            // from the new order.
            plugin.Settings.IFlag = IFlagSettings.Normalize(new IFlagSettings());
            Save();
            ReloadAll();
        }

        private void SetAll(bool on)
        {
            // Writes the flag to each effect's settings and refreshes each one, then saves once.
            foreach (IFlagEffectVm vm in Effects) { vm.S.Enabled = on; vm.Refresh(); }
            Save();
        }

        private void Export()
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "ValmeNia iFlag (*.agiflag)|*.agiflag", FileName = "ValmeNia iFlag.agiflag" };
            if (dlg.ShowDialog() != true) return;
            try
            {
                // Writes the current settings as indented JSON; errors are reported through
                // Message.
                File.WriteAllText(dlg.FileName, JsonConvert.SerializeObject(S, Formatting.Indented));
                Message = Loc.Current.T("IFExported");
            }
            catch (Exception e)
            {
                Message = Loc.Current.T("IFExportError") + " " + e.Message;
            }
        }

        private void Import()
        {
            OpenFileDialog dlg = new OpenFileDialog { Filter = "ValmeNia iFlag (*.agiflag)|*.agiflag|JSON (*.json)|*.json" };
            if (dlg.ShowDialog() != true) return;
            try
            {
                // If reading, parsing or normalizing fails, nothing is assigned, so the current
                // settings stay in place and only the error message is shown.
                plugin.Settings.IFlag = IFlagSettings.Normalize(JsonConvert.DeserializeObject<IFlagSettings>(File.ReadAllText(dlg.FileName)));
                Save();
                ReloadAll();
                Message = Loc.Current.T("IFImported");
            }
            catch (Exception e)
            {
                Message = Loc.Current.T("IFImportError") + " " + e.Message;
            }
        }

        private void ReloadAll()
        {
            RebuildEffects();
            // Raises every property so all design controls re-read the new settings object.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// The value is applied before saving so the saved file contains it, and notifications go
        /// out after the save.
        /// </summary>
        private void Set(Action apply, params string[] names)
        {
            apply();
            Save();
            OnPropertyChanged(names);
        }

        // ---- Design ----
        public int Brightness { get { return S.Brightness; } set { Set(() => S.Brightness = value, "Brightness"); } }
        public bool NightMode { get { return S.NightMode; } set { Set(() => S.NightMode = value, "NightMode"); } }
        public int NightBrightness { get { return S.NightBrightness; } set { Set(() => S.NightBrightness = value, "NightBrightness"); } }
        public int Rotation { get { return S.Rotation; } set { Set(() => S.Rotation = value, "Rotation"); } }
        public bool Mirror { get { return S.Mirror; } set { Set(() => S.Mirror = value, "Mirror"); } }
        /// <summary>
        /// Changing the main mode also raises the visibility flags that depend on it.
        /// </summary>
        public int MainMode { get { return S.MainMode; } set { Set(() => S.MainMode = value, "MainMode", "ShowGearSettings", "ShowRpmStart"); } }
        public int GearColorMode { get { return S.GearColorMode; } set { Set(() => S.GearColorMode = value, "GearColorMode", "ShowGearColor", "ShowGradient", "ShowGradientSpeed", "ShowRpmStart"); } }
        /// <summary>
        /// Color input goes through IFlagColor.Normalize, with the current color as its second
        /// argument.
        /// </summary>
        public string GearColor { get { return S.GearColor; } set { Set(() => S.GearColor = IFlagColor.Normalize(value, S.GearColor), "GearColor"); } }
        public string Grad1 { get { return S.Grad1; } set { Set(() => S.Grad1 = IFlagColor.Normalize(value, S.Grad1), "Grad1", "GradientBrush"); } }
        public string Grad2 { get { return S.Grad2; } set { Set(() => S.Grad2 = IFlagColor.Normalize(value, S.Grad2), "Grad2", "GradientBrush"); } }
        public string Grad3 { get { return S.Grad3; } set { Set(() => S.Grad3 = IFlagColor.Normalize(value, S.Grad3), "Grad3", "GradientBrush"); } }
        public int GradientSpeed { get { return S.GradientSpeed; } set { Set(() => S.GradientSpeed = value, "GradientSpeed", "GradientSpeedText"); } }
        /// <summary>
        /// Milliseconds shown as seconds with one decimal, for example 2500 gives "2.5 s"; the
        /// decimal separator follows the current culture.
        /// </summary>
        public string GradientSpeedText { get { return (S.GradientSpeed / 1000.0).ToString("0.0") + " s"; } }
        public int RpmStart { get { return S.RpmStart; } set { Set(() => S.RpmStart = value, "RpmStart"); } }
        public bool RedlineFlash { get { return S.RedlineFlash; } set { Set(() => S.RedlineFlash = value, "RedlineFlash"); } }
        public int RedlineStyle { get { return S.RedlineStyle; } set { Set(() => S.RedlineStyle = value, "RedlineStyle"); } }
        public string RedlineColor { get { return S.RedlineColor; } set { Set(() => S.RedlineColor = IFlagColor.Normalize(value, S.RedlineColor), "RedlineColor"); } }
        public bool RedlineKeepColors { get { return S.RedlineKeepColors; } set { Set(() => S.RedlineKeepColors = value, "RedlineKeepColors", "ShowRedlineColor"); } }
        public int RedlineSpeed { get { return S.RedlineSpeed; } set { Set(() => S.RedlineSpeed = value, "RedlineSpeed"); } }
        public bool UseCarRedline { get { return S.UseCarRedline; } set { Set(() => S.UseCarRedline = value, "UseCarRedline", "ShowShiftPercent"); } }
        public int ShiftPercent { get { return S.ShiftPercent; } set { Set(() => S.ShiftPercent = value, "ShiftPercent"); } }
        public bool Background { get { return S.Background; } set { Set(() => S.Background = value, "Background"); } }
        public string BackgroundColor { get { return S.BackgroundColor; } set { Set(() => S.BackgroundColor = IFlagColor.Normalize(value, S.BackgroundColor), "BackgroundColor"); } }
        public int IdleMode { get { return S.IdleMode; } set { Set(() => S.IdleMode = value, "IdleMode", "ShowIdleText", "ShowIdleColors", "ShowIdleColor2"); } }
        public string IdleColor1 { get { return S.IdleColor1; } set { Set(() => S.IdleColor1 = IFlagColor.Normalize(value, S.IdleColor1), "IdleColor1"); } }
        public string IdleColor2 { get { return S.IdleColor2; } set { Set(() => S.IdleColor2 = IFlagColor.Normalize(value, S.IdleColor2), "IdleColor2"); } }
        /// <summary>
        /// Blank or whitespace-only text falls back to VALMENIA.FR; any other text is trimmed.
        /// </summary>
        public string IdleText { get { return S.IdleText; } set { Set(() => S.IdleText = string.IsNullOrWhiteSpace(value) ? "VALMENIA.FR" : value.Trim(), "IdleText"); } }
        public int IdleSpeed { get { return S.IdleSpeed; } set { Set(() => S.IdleSpeed = value, "IdleSpeed"); } }
        public bool StartupAnimation { get { return S.StartupAnimation; } set { Set(() => S.StartupAnimation = value, "StartupAnimation"); } }

        /// <summary>
        /// Visibility rules derived from modes; for example ShowGradient is true for gear color
        /// modes 1 to 4, and ShowIdleColors for idle modes 1, 2, 4, 5 and 6.
        /// </summary>
        public bool ShowGearSettings { get { return S.MainMode <= 1; } }
        public bool ShowRpmStart { get { return S.MainMode == 1 || S.MainMode == 2 || S.GearColorMode == 1; } }
        public bool ShowGearColor { get { return S.GearColorMode == 0; } }
        public bool ShowGradient { get { return S.GearColorMode != 0 && S.GearColorMode != 5; } }
        public bool ShowGradientSpeed { get { return S.GearColorMode == 4 || S.GearColorMode == 5; } }
        public bool ShowShiftPercent { get { return !S.UseCarRedline; } }
        public bool ShowRedlineColor { get { return !S.RedlineKeepColors; } }
        public bool ShowIdleText { get { return S.IdleMode == 1; } }
        public bool ShowIdleColors { get { return S.IdleMode != 0 && S.IdleMode != 3; } }
        public bool ShowIdleColor2 { get { return S.IdleMode == 1 || S.IdleMode == 4 || S.IdleMode == 5 || S.IdleMode == 6; } }

        public Brush GradientBrush
        {
            get
            {
                // A horizontal gradient with Grad1 at the left, Grad2 at the middle and Grad3 at
                // the right, rebuilt on every read.
                LinearGradientBrush brush = new LinearGradientBrush { StartPoint = new Point(0, 0.5), EndPoint = new Point(1, 0.5) };
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(S.Grad1), 0.0));
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(S.Grad2), 0.5));
                brush.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString(S.Grad3), 1.0));
                return brush;
            }
        }
    }
}
