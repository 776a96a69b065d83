using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GameReaderCommon;
using SimHub.Plugins;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// The plugin SimHub loads: it reads the settings, publishes the dashboards' properties,
    /// registers the wheel-button actions, feeds the live data every frame and shows the settings
    /// page.
    /// </summary>
    [PluginDescription("ValmeNia screens, DNR dashboards and iFlag")]
    [PluginAuthor("ValmeNia")]
    [PluginName("ValmeNia.fr")]
    public class ValmeNiaPlugin : IPlugin, IDataPlugin, IWPFSettingsV2
    {
        /// <summary>
        /// The assembly's version (the project's Version); PluginUpdate compares the published one
        /// against it.
        /// </summary>
        public const string PluginVersion = "1.0.0";

        /// <summary>Where SimHub keeps its plugins' files; the settings and the saved laps live here.</summary>
        private static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PluginsData", "Common", "ValmeNia");
        private static readonly string SettingsFile = Path.Combine(DataFolder, "Settings.json");

        private DnrLiveData live;

        /// <summary>A command that runs an action and can always run.</summary>
        public class DelegateCommand : ICommand
        {
            private readonly Action action;
            public DelegateCommand(Action action) { this.action = action; }
            public event EventHandler CanExecuteChanged { add { } remove { } }
            public bool CanExecute(object parameter) { return true; }
            public void Execute(object parameter) { action(); }
        }

        public PluginManager PluginManager { get; set; }
        public ValmeNiaSettings Settings { get; private set; }

        public VocorePanel Racelogic { get; private set; }
        public VocorePanel Dash8 { get; private set; }
        public VocorePanel Dash68 { get; private set; }
        public DnrRaceControlPanel RaceControl { get; private set; }
        public IFlagPanel IFlag { get; private set; }
        public IFlagOutput IFlagOut { get; private set; }
        public PluginUpdate Update { get; private set; }

        /// <summary>SimHub shows no picture beside the title: none is bundled.</summary>
        public ImageSource PictureIcon => null;
        public string LeftMenuTitle => "ValmeNia.fr";

        public void Init(PluginManager pluginManager)
        {
            PluginManager = pluginManager;
            Settings = ValmeNiaSettings.Load(SettingsFile);
            Loc.Current.Language = Settings.Language ?? Loc.DefaultLanguage();
            // Subscribed after the first assignment, so only the user's own choice is stored.
            Loc.LanguageChanged += () => { Settings.Language = Loc.Current.Language; SaveSettings(); };

            live = new DnrLiveData(Path.Combine(DataFolder, "DnrLaps"));
            // Each property reads Settings on every evaluation, so it follows a replaced part.
            DnrChronoProperties.Attach(pluginManager, () => Settings.DnrChrono, live);
            DnrEnduranceProperties.AttachShared(pluginManager, live);
            DnrEnduranceProperties.Attach(pluginManager, DnrEnduranceProperties.Dash8Prefix, () => Settings.DnrEndurance);
            DnrEnduranceProperties.Attach(pluginManager, DnrEnduranceProperties.Dash68Prefix, () => Settings.DnrEndurance68);
            DnrRaceControlProperties.Attach(pluginManager, () => Settings.DnrRaceControl);
            IFlagOut = new IFlagOutput(this);
            IFlagOut.Attach(pluginManager);

            // Loc "EnFgHint" and "RcDeltaHint" tell the user these names.
            this.AddAction("FastGlance", (a, b) => FastGlance.Press(), (a, b) => FastGlance.Release());
            this.AddAction("RaceControlDeltaReference", (a, b) => RaceControl.CycleDeltaReference());

            if (!BundledDashboards.EnsureInstalled(false, out string error))
                PluginLog.Warn("bundled dashboards not installed: " + error);
            Update = new PluginUpdate();
            Update.Check();

            Racelogic = new VocorePanel(this, VocoreKind.Racelogic4);
            Dash8 = new VocorePanel(this, VocoreKind.Dash8);
            Dash68 = new VocorePanel(this, VocoreKind.Dash68);
            RaceControl = new DnrRaceControlPanel(this);
            IFlag = new IFlagPanel(this);
            IFlag.Init();
        }

        public void DataUpdate(PluginManager pluginManager, ref GameData data)
        {
            live.Update(pluginManager, data);
            IFlagOut.Update(data);
        }

        public void End(PluginManager pluginManager)
        {
            SaveSettings();
        }

        public Control GetWPFSettingsControl(PluginManager pluginManager)
        {
            return new SettingsControl(this);
        }

        public void SaveSettings()
        {
            Settings.Save(SettingsFile);
        }

        /// <summary>Re-reads the installed dashboards and the screens of the three VoCore tabs.</summary>
        public void RefreshVocoreTabs()
        {
            Racelogic.Refresh();
            Dash8.Refresh();
            Dash68.Refresh();
        }

        /// <summary>The tab that manages screens of that kind.</summary>
        public VocorePanel PanelFor(VocoreKind kind)
        {
            return kind == VocoreKind.Racelogic4 ? Racelogic : kind == VocoreKind.Dash8 ? Dash8 : Dash68;
        }

        /// <summary>Saved only when the kind changes, since every refresh of the tabs reports it again.</summary>
        public void RememberVocoreKind(Guid id, VocoreKind kind)
        {
            if (Settings.VocoreKinds.TryGetValue(id, out VocoreKind known) && known == kind) return;
            Settings.VocoreKinds[id] = kind;
            SaveSettings();
        }

        /// <summary>The last kind the screen answered as, or null for a screen never read.</summary>
        public VocoreKind? RememberedVocoreKind(Guid id)
        {
            return Settings.VocoreKinds.TryGetValue(id, out VocoreKind kind) ? kind : (VocoreKind?)null;
        }
    }
}
