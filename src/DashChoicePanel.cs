/*
 * Backs a dashboard chooser bound to a UI. DashPreview wraps one choice tile with a localized
 * subtitle and a preview image. DashChoicePanel exposes the main choice, a LovelyEditions pick and
 * an optional other dashboard. It reads and writes all of these through the DashChoiceSettings
 * object that the settings delegate returns on each access. Every setter that accepts a new value
 * goes through Changed, which normalizes, saves, applies the dashboard to the panel's screens and
 * raises a change for all properties. Both classes subscribe to Loc.LanguageChanged so that
 * localized texts are read again after a language switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    // One tile in a PreviewPicker.
    public class DashPreview : INotifyPropertyChanged
    {
        private readonly string _subtitleKey;

        public int Index { get; }
        public string Name { get; }
        public string Title { get; }
        /// <summary>
        /// Looked up on every read so it follows the current language; a null key, as the edition
        /// tiles use, gives an empty string.
        /// </summary>
        public string Subtitle { get { return _subtitleKey != null ? Loc.Current.T(_subtitleKey) : ""; } }
        /// <summary>
        /// Loaded by Name on each read; nothing is cached in this class.
        /// </summary>
        public ImageSource Image { get { return DashboardPreviews.Load(Name); } }

        public event PropertyChangedEventHandler PropertyChanged;

        public DashPreview(int index, string name, string title, string subtitleKey)
        {
            Index = index;
            Name = name;
            Title = title;
            _subtitleKey = subtitleKey;
            Loc.LanguageChanged += delegate { Refresh(); };
        }

        internal void Refresh()
        {
            // An empty property name tells bindings that every property changed, so Subtitle and
            // Image are read again.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }
    }

    // Which dashboard to load on a Vocore screen.
    public class DashChoicePanel : INotifyPropertyChanged
    {
        private readonly ValmeNiaPlugin _plugin;
        private readonly VocorePanel _panel;
        private readonly Func<DashChoiceSettings> _settings;

        // Read the live object each time so a profile switch is seen.
        private DashChoiceSettings S { get { return _settings(); } }

        public event PropertyChangedEventHandler PropertyChanged;

        // Each option as its own preview.
        public IReadOnlyList<DashPreview> MainChoices { get; }
        public IReadOnlyList<DashPreview> LovelyChoices { get; }

        // All dashboards this Vocore can find, for the "Other" picker.
        public ObservableCollection<string> Dashboards { get { return _panel.Dashboards; } }

        public string DnrDashboard { get { return VocorePanel.DefaultDashboard(_panel.Kind); } }

        // The Lovely editions for this screen kind.
        private string[] LovelyEditions
        {
            // The Dash8 kind gets the Lovely8 list, and every other kind gets Lovely68.
            get { return _panel.Kind == VocoreKind.Dash8 ? BundledDashboards.Lovely8 : BundledDashboards.Lovely68; }
        }

        // Opens the Lovely plugin page to download it.
        public ICommand DownloadLovelyCommand { get; } = new ValmeNiaPlugin.DelegateCommand(() =>
        {
            try { Process.Start(new ProcessStartInfo("https://lsr.gg/plugin")); } catch { }
        });

        public DashChoicePanel(ValmeNiaPlugin plugin, VocorePanel panel, Func<DashChoiceSettings> settings)
        {
            _plugin = plugin;
            _panel = panel;
            _settings = settings;
            // Edition tiles are indexed by their position in LovelyEditions and have no subtitle
            // key.
            LovelyChoices = LovelyEditions.Select((name, i) => new DashPreview(i, name, name, null)).ToArray();
            // Index 0 is the default dashboard tile and index 1 the first edition;
            // EffectiveDashboard, ShowDnrSettings and LovelyMain depend on these two index values.
            MainChoices = new[]
            {
                new DashPreview(0, DnrDashboard, "DNR Endurance",  "DcDnrSub"),
                new DashPreview(1, LovelyEditions[0], "Lovely Dashboard", "DcLovelySub"),
            };

            // Refresh the texts when the language changes.
            Loc.LanguageChanged += delegate { Refresh(); };
        }

        public int MainIndex
        {
            get { return S.Main; }
            set
            {
                // Negative values, such as -1 from a selector with nothing selected, are ignored,
                // and so is the current value, so no save or apply happens.
                if (value < 0 || value == S.Main) return;
                S.Main = value;
                Changed();
            }
        }

        public string LovelyDashboard
        {
            // A stored edition that is not in this kind's list, for example an empty one or one
            // from the other kind's list, falls back to the first edition.
            get { return LovelyEditions.Contains(S.Lovely) ? S.Lovely : LovelyEditions[0]; }
            set
            {
                if (string.IsNullOrEmpty(value) || value == LovelyDashboard) return;
                S.Lovely = value;
                Changed();
            }
        }

        public bool HasSeveralLovely { get { return LovelyEditions.Length > 1; } }

        public bool UseOther
        {
            get { return S.UseOther; }
            set
            {
                if (value == S.UseOther) return;
                S.UseOther = value;
                // Turning this on with no stored other dashboard picks the first found dashboard
                // that differs from the default one, or an empty string if there is none.
                if (value && string.IsNullOrEmpty(S.Other))
                    S.Other = Dashboards.FirstOrDefault(d => d != DnrDashboard) ?? "";
                Changed();
            }
        }

        public string OtherDashboard
        {
            get { return S.Other; }
            set
            {
                if (string.IsNullOrEmpty(value) || value == S.Other) return;
                S.Other = value;
                Changed();
            }
        }

        public ImageSource OtherPreview { get { return DashboardPreviews.Load(S.Other); } }

        private bool LovelyMain { get { return !S.UseOther && S.Main == 1; } }

        public bool ShowDnrSettings { get { return !S.UseOther && S.Main == 0; } }

        public bool ShowLovelyPicker { get { return LovelyMain; } }

        // Warns when the Lovely plugin is missing or too old for the chosen edition.
        public string LovelyPluginWarning
        {
            get
            {
                if (!LovelyMain) return "";
                Version v = LovelyPlugin.Installed();
                if (v == null) return Loc.Current.T("DcLovelyPluginMissing");
                Version required = LovelyPlugin.Required(LovelyDashboard);
                // For example, installed 1.2 with 1.3 required gives the old-plugin message with
                // both versions; a null requirement lets any installed version pass.
                return (required != null && v < required) ? Loc.Current.F("DcLovelyPluginOld", v, required) : "";
            }
        }

        public bool ShowLovelyPluginWarning { get { return LovelyPluginWarning.Length > 0; } }

        public bool MainEnabled { get { return !S.UseOther; } }

        // What will load.
        public string EffectiveDashboard
        {
            get
            {
                // An empty Other falls through to the main choice even while UseOther is on.
                if (S.UseOther && !string.IsNullOrEmpty(S.Other)) return S.Other;
                // Any Main other than 1 resolves to the default dashboard.
                return S.Main == 1 ? LovelyDashboard : DnrDashboard;
            }
        }

        /// <summary>
        /// The fallback text is used only when the effective name is null.
        /// </summary>
        public string EffectiveText { get { return EffectiveDashboard ?? Loc.Current.T("DcNone"); } }

        // Refreshes the previews and the panel.
        internal void RefreshLists()
        {
            // Tiles are refreshed first, then this panel's own properties.
            foreach (DashPreview p in MainChoices.Concat(LovelyChoices)) p.Refresh();
            Refresh();
        }

        // A UI change: normalize, save, then apply.
        private void Changed()
        {
            // Settings are normalized before they are saved and applied to the screens. The
            // property change comes last so that bindings read the final values.
            S.Normalize();
            _plugin.SaveSettings();
            _panel.ApplyDashboardToScreens();
            Refresh();
        }

        public void Refresh()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
