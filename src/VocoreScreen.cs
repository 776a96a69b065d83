using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// One ValmeNia VoCore via SimHub's VoCore library. The UI asks us to configure the screen,
    /// but it is this instance that holds the library's device and settings for it.
    /// </summary>
    public class VocoreScreen : INotifyPropertyChanged
    {
        private readonly VocorePanel _panel;
        private readonly Action _languageChanged;
        internal object Device;               // SimHub DeviceInstance
        internal object Settings;             // SimHub BitmapDisplaySettings
        private bool brightnessRead;
        private int screenBrightness = 100;
        private int? ledsBrightness;          // LEDs module brightness, read on the first update

        public Guid Id { get; }
        public string Name { get; private set; }
        public bool IsConnected { get; private set; }
        public bool IsConfigured { get; private set; }
        public string ScreenId { get; private set; }

        /// <summary>
        /// Disconnected takes precedence over the configured state.
        /// </summary>
        public string Status =>
            !IsConnected ? Loc.Current.T("RlDisconnected")
          : IsConfigured ? Loc.Current.T(_panel.Prefix + "Configured")
                         : Loc.Current.T(_panel.Prefix + "NotConfigured");

        /// <summary>Green when configured, amber when connected but not configured,
        /// grey when disconnected.</summary>
        public string StatusColor =>
            !IsConnected ? "#FF909090"
          : IsConfigured ? "#FF00E676" : "#FFFFA500";

        public ObservableCollection<string> Dashboards => _panel.Dashboards;

        public string Dashboard
        {
            get { try { return VocoreDevices.GetDashboard(Settings); } catch { return null; } }
            set
            {
                // Null or empty comes from the picker clearing or from the getter failing; setting
                // the same value again is skipped.
                if (string.IsNullOrEmpty(value) || value == Dashboard) return;
                try { VocoreDevices.SetDashboard(Settings, value); }
                catch (Exception ex) { _panel.ShowError(ex); }
                // Raised even when the set failed, so the binding reads back the dashboard the
                // library actually holds.
                OnPropertyChanged(nameof(Dashboard));
            }
        }

        public ICommand ApplyCommand { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        internal VocoreScreen(VocorePanel panel, Guid id)
        {
            _panel = panel;
            Id = id;
            ApplyCommand = new ValmeNiaPlugin.DelegateCommand(() => _panel.Apply(this));
            _languageChanged = () =>
            {
                OnPropertyChanged(nameof(Status));
            };
            Loc.LanguageChanged += _languageChanged;
        }

        /// <summary>Called when the screen leaves the list, so the language event lets it go.</summary>
        internal void Detach() { Loc.LanguageChanged -= _languageChanged; }

        internal void Update(string name, object device, object settings)
        {
            Device = device;
            Settings = settings;
            Name = name;
            IsConnected = VocoreDevices.IsLive(settings);
            IsConfigured = VocoreDevices.IsSetUp(settings, _panel.Kind);
            // The live id wins over the pinned one; "—" when the screen has neither.
            ScreenId = VocoreDevices.ConnectedId(settings) ?? VocoreDevices.PinnedId(settings) ?? "—";
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(IsConnected));
            OnPropertyChanged(nameof(IsConfigured));
            OnPropertyChanged(nameof(ScreenId));
            OnPropertyChanged(nameof(Status));
            OnPropertyChanged(nameof(StatusColor));
            OnPropertyChanged(nameof(Dashboard));

            // Brightness is read only on the first update, so later refreshes never overwrite what
            // the user has set. If either read throws, the LEDs count as absent and the screen
            // keeps whatever was read before the throw, 100 by default.
            if (!brightnessRead)
            {
                brightnessRead = true;
                try
                {
                    screenBrightness = VocoreDevices.GetScreenBrightness(settings);
                    ledsBrightness = VocoreDevices.GetLedsBrightness(device);
                }
                catch { ledsBrightness = null; }
                OnPropertyChanged(nameof(ScreenBrightness));
                OnPropertyChanged(nameof(LedsBrightness));
                OnPropertyChanged(nameof(HasLeds));
            }
        }

        public int ScreenBrightness
        {
            get { return screenBrightness; }
            set
            {
                // Clamped to 1–100, so the screen is never set fully dark; 0 becomes 1 and 150
                // becomes 100. The field is kept even when the library rejects the value.
                screenBrightness = Math.Max(1, Math.Min(100, value));
                try { VocoreDevices.SetScreenBrightness(Settings, screenBrightness); }
                catch (Exception ex) { _panel.ShowError(ex); }
                OnPropertyChanged(nameof(ScreenBrightness));
            }
        }

        public bool HasLeds => ledsBrightness.HasValue;

        public int LedsBrightness
        {
            // With no LEDs module read, the slider shows 100; HasLeds hides it in that case.
            get { return ledsBrightness ?? 100; }
            set
            {
                // Clamped to 0–100, so unlike the screen the LEDs can be turned off; the field is
                // set before the library call and keeps the value if that call throws.
                ledsBrightness = Math.Max(0, Math.Min(100, value));
                try { VocoreDevices.SetLedsBrightness(Device, ledsBrightness.Value); }
                catch (Exception ex) { _panel.ShowError(ex); }
                OnPropertyChanged(nameof(LedsBrightness));
            }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>The VoCore tab. <see cref="Kind"/> decides which kind of screen belongs
    /// here — new screens are configured for it, and screens of another kind are left
    /// for the other tab.</summary>
    public class VocorePanel : INotifyPropertyChanged
    {
        private readonly ValmeNiaPlugin _plugin;
        private string message = "";
        private bool available = true;
        private bool busy;

        /// <summary>What screen this tab manages.</summary>
        public VocoreKind Kind { get; }
        /// <summary>
        /// Prefix of localisation keys; every kind other than Racelogic4 and Dash8 uses the Dash 6+
        /// keys.
        /// </summary>
        internal string Prefix => Kind == VocoreKind.Racelogic4 ? "Rl" : Kind == VocoreKind.Dash8 ? "D8" : "D6";

        public string Title => Loc.Current.T(Prefix + "Title");
        public string Intro => Loc.Current.T(Prefix + "Intro");
        public string AddLabel => Loc.Current.T(Prefix + "Add");
        public string ApplyLabel => Loc.Current.T(Prefix + "Apply");
        public string EmptyText => Loc.Current.T(Prefix + "Empty");

        public string Message
        {
            get { return message; }
            set { message = value; OnPropertyChanged(nameof(Message)); }
        }

        public bool Available
        {
            get { return available; }
            private set
            {
                available = value;
                OnPropertyChanged(nameof(Available));
                OnPropertyChanged(nameof(ShowEmptyHint));
            }
        }

        public ObservableCollection<VocoreScreen> Screens { get; } = new ObservableCollection<VocoreScreen>();

        public ObservableCollection<string> Dashboards { get; } = new ObservableCollection<string>();

        /// <summary>
        /// False while unavailable, so a failed listing is not shown as having no screens.
        /// </summary>
        public bool ShowEmptyHint => available && Screens.Count == 0;
        public bool CanAdd => available && !busy;

        public ICommand RefreshCommand { get; }

        /// <summary>The timer-source editor, or null on the Dash tabs.</summary>
        public DnrChronoPanel Dnr { get; }
        public bool ShowDnr => Dnr != null;

        /// <summary>The overlay editor of the Dash tabs; absent on the 4.71 tab.</summary>
        public DnrEndurancePanel Endurance { get; }

        /// <summary>Which ValmeNia dashboard the VoCores of a Dash tab show; null on the 4.71 tab,
        /// where each screen picks its own.</summary>
        public DashChoicePanel Choice { get; }
        public bool ShowDashboardPicker => Choice == null;
        public bool HasChoice => Choice != null;

        /// <summary>The dashboard every VoCore of this kind ends up on: the tab's pick where
        /// one exists, the kind's built-in default where it does not.</summary>
        internal string PreferredDashboard => Choice?.EffectiveDashboard ?? DefaultDashboard(Kind);

        public string Summary => ConnectedCount == 0 ? Loc.Current.T("HomeNoScreen") : Loc.Current.F("HomeScreens", ConnectedCount);

        public int ConnectedCount => Screens.Count(s => s.IsConnected);

        public Brush SummaryColor => ConnectedCount == 0 ? Brushes.Gray
                                                         : new SolidColorBrush(Color.FromRgb(60, 208, 112));

        public event PropertyChangedEventHandler PropertyChanged;

        public VocorePanel(ValmeNiaPlugin plugin, VocoreKind kind)
        {
            _plugin = plugin;
            Kind = kind;
            if (kind == VocoreKind.Racelogic4) Dnr = new DnrChronoPanel(plugin);
            else if (kind == VocoreKind.Dash8)
            {
                Endurance = new DnrEndurancePanel(plugin, kind, () => plugin.Settings.DnrEndurance);
                Choice = new DashChoicePanel(plugin, this, () => plugin.Settings.Dash8Dashboard);
            }
            else
            {
                Endurance = new DnrEndurancePanel(plugin, kind, () => plugin.Settings.DnrEndurance68);
                Choice = new DashChoicePanel(plugin, this, () => plugin.Settings.Dash68Dashboard);
            }
            RefreshCommand = new ValmeNiaPlugin.DelegateCommand(Refresh);
            Loc.LanguageChanged += () =>
            {
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(Intro));
                OnPropertyChanged(nameof(AddLabel));
                OnPropertyChanged(nameof(ApplyLabel));
                OnPropertyChanged(nameof(EmptyText));
                OnPropertyChanged(nameof(Summary));
            };
        }

        public void Refresh()
        {
            RefreshDashboards();
            UpdateScreens();
        }

        private void RefreshDashboards()
        {
            List<string> dashboards;
            try { dashboards = VocoreDevices.InstalledDashboards(); }
            catch { dashboards = new List<string>(); }
            // Keep whatever a screen is showing, so that it can be switched back.
            foreach (VocoreScreen s in Screens)
            {
                string d = s.Dashboard;
                if (!string.IsNullOrEmpty(d) && !dashboards.Contains(d)) dashboards.Add(d);
            }
            string defaultDb = DefaultDashboard(Kind);
            // Remove is true only when the default is installed or shown by a screen, so it moves
            // to the top but is never added.
            if (dashboards.Remove(defaultDb)) dashboards.Insert(0, defaultDb);

            // The bound list is rebuilt only when its content or order changed, not on every
            // refresh.
            if (!dashboards.SequenceEqual(Dashboards))
            {
                Dashboards.Clear();
                foreach (string d in dashboards) Dashboards.Add(d);
            }
            // Runs after Dashboards is filled, so the tab's picker sees the same list.
            Choice?.RefreshLists();
        }

        /// <summary>
        /// Which kind a screen is: a Dash 6+ device first, then what its settings tell.
        /// The last kind a screen answered as is the fallback, so a screen briefly unread
        /// keeps its tab instead of jumping between them.
        /// </summary>
        private VocoreKind? KindOf(Guid id, object settings, object device)
        {
            // A Dash 6+ device wins over what its settings say; the result is remembered for when
            // neither answers.
            if (VocoreDevices.IsDash68Device(device))
            {
                _plugin.RememberVocoreKind(id, VocoreKind.Dash68);
                return VocoreKind.Dash68;
            }
            VocoreKind? kind = VocoreDevices.DetectKind(settings);
            if (kind.HasValue) _plugin.RememberVocoreKind(id, kind.Value);
            return kind ?? _plugin.RememberedVocoreKind(id);
        }

        /// <summary>The device's own name, unless it is one of SimHub's generic VoCore names;
        /// then the plugin's own name, numbered when there are several screens.</summary>
        private static string DisplayName(string simHubName, int index, int count)
        {
            // Any name containing "vocore", in any case, is treated as generic.
            if (!string.IsNullOrWhiteSpace(simHubName) &&
                simHubName.IndexOf("vocore", StringComparison.OrdinalIgnoreCase) < 0)
                return simHubName;
            string ours = Loc.Current.T("ScreenValmeNia");
            return count <= 1 ? ours : ours + " " + (index + 1);
        }

        public void UpdateScreens()
        {
            try
            {
                // A screen whose kind is neither detected nor remembered counts as this tab's
                // kind, so it is listed on whichever tab is refreshing.
                var found = VocoreDevices.List().Where(f => (KindOf(f.Id, f.Settings, f.Device) ?? Kind) == Kind).ToList();

                // Copied to a list first because the collection is changed while iterating;
                // screens no longer reported are dropped before new ones are added.
                foreach (VocoreScreen gone in Screens.Where(s => !found.Any(f => f.Id == s.Id)).ToList())
                { Screens.Remove(gone); gone.Detach(); }

                for (int i = 0; i < found.Count; i++)
                {
                    var f = found[i];
                    VocoreScreen s = Screens.FirstOrDefault(x => x.Id == f.Id);
                    if (s == null) { s = new VocoreScreen(this, f.Id); Screens.Add(s); }
                    try
                    {
                        // Only screens of a known kind get the tab's dashboard, and only when they
                        // show none, so a user's pick is kept.
                        if (KindOf(f.Id, f.Settings, f.Device) != null)
                            UseDefaultDashboard(f.Settings, PreferredDashboard, false);
                        // Once per screen, the first time SimHub reports it: from then on the
                        // user's own layout on the panel is left alone.
                        if (Kind == VocoreKind.Dash68) AutoApplyLeds(f.Id, f.Device);
                        // The index among found screens numbers generic names, e.g. the second of
                        // three becomes the plugin name plus " 2".
                        s.Update(DisplayName(f.Name, i, found.Count), f.Device, f.Settings);
                    }
                    catch (Exception ex)
                    {
                        // One screen must not stop the others from being listed.
                        PluginLog.Warn("screen " + f.Id + " not refreshed", ex);
                    }
                }
                // Reached only when listing succeeded; if it throws, the tab is unavailable, which
                // hides the empty hint and disables Add.
                Available = true;
                OnPropertyChanged(nameof(Summary));
                OnPropertyChanged(nameof(SummaryColor));
            }
            catch (Exception ex)
            {
                Available = false;
                PluginLog.Warn("VoCore tab unavailable", ex);
            }
            // Raised on both paths so the hint and Add button follow Available.
            OnPropertyChanged(nameof(ShowEmptyHint));
            OnPropertyChanged(nameof(CanAdd));
        }

        /// <summary>The dashboard a freshly configured VoCore starts on, per kind.</summary>
        internal static string DefaultDashboard(VocoreKind kind)
        {
            switch (kind)
            {
                case VocoreKind.Racelogic4: return "DNR Chrono Dashboard ValmeNia";
                case VocoreKind.Dash8: return "DNR Endurance Dashboard Wide ValmeNia";
                default: return "DNR Endurance Dashboard ValmeNia";
            }
        }

        /// <summary>Points a screen at <paramref name="dashboard"/> when it has none, or, when
        /// forced, whenever it shows another one. A dashboard that is empty or not installed
        /// is never set.</summary>
        private static void UseDefaultDashboard(object settings, string dashboard, bool force)
        {
            if (string.IsNullOrEmpty(dashboard) || !VocoreDevices.DashboardExists(dashboard)) return;
            string current = VocoreDevices.GetDashboard(settings);
            // Forced, any other dashboard is replaced; otherwise only an empty one is filled.
            if (force ? current != dashboard : string.IsNullOrEmpty(current))
                VocoreDevices.SetDashboard(settings, dashboard);
        }

        /// <summary>"Apply all": every screen of this tab onto this tab's dashboard.</summary>
        internal void ApplyDashboardToScreens()
        {
            try
            {
                foreach (VocoreScreen s in Screens)
                    UseDefaultDashboard(s.Settings, PreferredDashboard, true);
            }
            catch (Exception ex) { ShowError(ex); }
            // Runs after a failure too, so the list shows the screens that did change.
            UpdateScreens();
        }

        /// <summary>
        /// Loads the LEDs profile onto a Dash 6+ panel the first time it is seen. Tracked in
        /// settings by screen id so a screen unplugged and back — possibly after a restart —
        /// is not loaded twice.
        /// </summary>
        private void AutoApplyLeds(Guid id, object device)
        {
            string key = id.ToString();
            // Ids are stored as strings; once present, the profile is never loaded again for that
            // screen.
            if (_plugin.Settings.LedsProfileDevices.Contains(key)) return;
            try
            {
                // Recorded only on success, so a false result is tried again on the next refresh.
                if (VocoreDevices.ApplyLedsProfile(device))
                {
                    _plugin.Settings.LedsProfileDevices.Add(key);
                    // Saved at once so the record survives a restart.
                    _plugin.SaveSettings();
                    Message = Loc.Current.T("D6LedsApplied");
                }
            }
            catch (Exception ex)
            {
                // Log and let the next refresh try again.
                Trace.WriteLine("ValmeNia plugin: LEDs profile not applied: " + ex);
            }
        }

        /// <summary>What a Dash 6+ screen's LEDs module got out of the profile, for the status line.</summary>
        private string LedsMessage(Guid id, object device)
        {
            // Empty for non-Dash 6+ screens, which also keeps the "applied all" message from
            // appearing for them.
            if (Kind != VocoreKind.Dash68 && !VocoreDevices.IsDash68Device(device)) return "";
            try
            {
                // Loads the profile again on every call; null means it loaded, a text means no
                // module or failure. A load is recorded as AutoApplyLeds records it, so the next
                // refresh doesn't load it again over the user's message.
                if (!VocoreDevices.ApplyLedsProfile(device)) return " " + Loc.Current.T("D6LedsNoModule");
                if (!_plugin.Settings.LedsProfileDevices.Contains(id.ToString())) { _plugin.Settings.LedsProfileDevices.Add(id.ToString()); _plugin.SaveSettings(); }
                return null;
            }
            catch (Exception ex)
            {
                PluginLog.Warn("LEDs profile not applied", ex);
                return " " + Loc.Current.T("D6LedsFailed");
            }
        }

        internal void Apply(VocoreScreen screen)
        {
            try
            {
                VocoreDevices.ApplySetup(screen.Settings, Kind);
                // Forced only on tabs with a shared choice; on the 4.71 tab a screen keeps its own
                // pick and only an empty one is filled.
                UseDefaultDashboard(screen.Settings, PreferredDashboard, Choice != null);
                bool noScreen = string.IsNullOrEmpty(VocoreDevices.ConnectedId(screen.Settings));
                string leds = LedsMessage(screen.Id, screen.Device);
                // "Applied all" needs both a connected screen and a loaded LEDs profile (null);
                // otherwise the kind's message plus any LEDs note.
                Message = leds == null && !noScreen ? Loc.Current.T("D6AppliedAll")
                        : Loc.Current.F(noScreen ? Prefix + "AppliedNoScreen" : Prefix + "Applied", screen.Name) + leds;
            }
            catch (Exception ex) { ShowError(ex); }
            UpdateScreens();
        }

        public async void AddScreen(System.Windows.FrameworkElement source)
        {
            // The handler is async void and can be re-entered while awaiting; busy, also reflected
            // in CanAdd, keeps one add at a time.
            if (busy) return;
            busy = true;
            OnPropertyChanged(nameof(CanAdd));
            try
            {
                Message = Loc.Current.T(Prefix + "Adding");
                // The id passed depends only on whether this is the Dash 6+ tab.
                var added = await VocoreDevices.Add(source, Kind == VocoreKind.Dash68
                    ? VocoreDevices.VocoreI2CTypeId
                    : VocoreDevices.GenericVocoreTypeId);
                // No settings means nothing was added.
                if (added.Settings == null)
                {
                    // The user closed the library's setup window.
                    Message = "";
                    return;
                }
                // Give the device a moment to be told apart before deciding its kind.
                VocoreKind kind;
                // Polls at most 40 times 500 ms, about 20 s, and stops as soon as either check
                // answers; if neither does, this tab's kind is used.
                for (int i = 0; i < 40 && !VocoreDevices.IsDash68Device(added.Device)
                                       && !VocoreDevices.DetectKind(added.Settings).HasValue; i++)
                    await Task.Delay(500);
                kind = VocoreDevices.IsDash68Device(added.Device) ? VocoreKind.Dash68
                     : VocoreDevices.DetectKind(added.Settings) ?? Kind;
                // Remembered so KindOf still knows the kind when the screen is briefly unread.
                _plugin.RememberVocoreKind(added.Id, kind);
                VocoreDevices.ApplySetup(added.Settings, kind);
                string leds = kind == VocoreKind.Dash68 ? LedsMessage(added.Id, added.Device) : "";
                // Put it on the dashboard of the tab of its own kind, which may not be this one.
                UseDefaultDashboard(added.Settings, _plugin.PanelFor(kind).PreferredDashboard, true);
                if (string.IsNullOrEmpty(VocoreDevices.ConnectedId(added.Settings)))
                    Message = Loc.Current.T(Prefix + "AddedNoScreen");
                else          // the search may find a screen that belongs on another tab
                    Message = kind != Kind
                        ? Loc.Current.T(kind == VocoreKind.Dash8 ? "VcFoundDash8"
                                      : kind == VocoreKind.Dash68 ? "VcFoundDash68" : "VcFoundRacelogic")
                        : Loc.Current.T(Prefix + "Added");
                // LedsMessage gives null when the profile loaded, hence the "applied" note; "" for
                // other kinds adds nothing.
                Message += leds ?? " " + Loc.Current.T("D6LedsApplied");
                VocoreDevices.ShowOurPage();
            }
            catch (Exception ex) { ShowError(ex); }
            finally { busy = false; _plugin.RefreshVocoreTabs(); }
        }

        internal void ShowError(Exception ex)
        {
            Message = Loc.Current.F("VcActionFailed", ex.Message);
            PluginLog.Warn("VoCore action failed", ex);
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
