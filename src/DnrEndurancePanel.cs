/*
 * Presents one endurance dashboard's settings to bound UI controls, reading and writing them
 * through a settings object that the supplied delegate returns on each access. Every setter stores
 * the value and then calls Save. Many index properties translate between a zero-based combo
 * position and the stored encoding, using offsets, a lookup table, the 12/24 mapping or seconds
 * versus milliseconds. Two arrays of nested ZoneToggle objects, one toggle per ADZ screen on each
 * side, write into the settings' per-side active arrays. A language change rebuilds the quick-zone
 * names and calls Refresh, which notifies the panel and every toggle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Endurance dashboard panel — covers both dashboard sizes.
    /// </summary>
    public class DnrEndurancePanel : DnrDashPanel
    {
        private readonly Func<DnrEnduranceSettings> _settings;
        public VocoreKind Kind { get; }

        /// <summary>
        /// Invokes the delegate on every read and caches nothing, so a settings object swapped in
        /// behind the delegate is used from the next access on.
        /// </summary>
        private DnrEnduranceSettings S => _settings();

        /// <summary>
        /// The idle options come from the same endurance settings object, so they are saved
        /// together with everything else here.
        /// </summary>
        protected override IDnrIdleSettings IdleSettings => S;

        /// <summary>
        /// True only for Dash68. Any other kind gets the wide dashboard name in the constructor.
        /// </summary>
        public bool IsRegularSize => Kind == VocoreKind.Dash68;

        public string Title
        {
            // The key is resolved on each get, so the title follows the current language without
            // being rebuilt.
            get { return Loc.Current.T(Kind == VocoreKind.Dash68 ? "EnTitle68" : "EnTitle"); }
        }

        /// <summary>15 ADZ screens on each side, one toggle apiece.</summary>
        public IReadOnlyList<ZoneToggle> LeftScreens { get; }
        public IReadOnlyList<ZoneToggle> RightScreens { get; }

        /// <summary>
        /// Index i in this list is the same screen as the toggle with Index i, because
        /// ZoneToggle.Name reads AdzNames[Index].
        /// </summary>
        public IReadOnlyList<string> ZoneNames => DnrEnduranceSettings.AdzNames;

        /// <summary>Quick-display options: leave the zone off, or show one.</summary>
        private string[] quickZoneNames;
        /// <summary>
        /// Entry 0 is the localized off label and entry n is AdzNames[n - 1], which matches the
        /// offset in LeftQuickZoneIndex and RightQuickZoneIndex.
        /// </summary>
        public IReadOnlyList<string> QuickZoneNames { get { return quickZoneNames; } }

        /// <summary>
        /// The choice lists come from shared static tables in DnrChoices, so every panel instance
        /// exposes the same items.
        /// </summary>
        public override IReadOnlyList<ImageChoice> IdleScreenChoices => DnrChoices.IdleScreens;
        public override IReadOnlyList<ImageChoice> IdleCarChoices => DnrChoices.EnduranceCars;
        public IReadOnlyList<ImageChoice> ThemeChoices => DnrChoices.EnduranceThemes;
        public IReadOnlyList<ImageChoice> GaugeDataChoices => DnrChoices.GaugeData;
        public IReadOnlyList<ImageChoice> GaugeStyleChoices => DnrChoices.GaugeStyles;
        public IReadOnlyList<ImageChoice> ZoneCChoices => DnrChoices.ZoneC;
        public IReadOnlyList<ImageChoice> DeltaPositionChoices => DnrChoices.DeltaPositions;
        public IReadOnlyList<ImageChoice> FlagAlertChoices => DnrChoices.FlagAlerts;
        public IReadOnlyList<ImageChoice> BlueFlagChoices => DnrChoices.BlueFlags;
        public IReadOnlyList<ImageChoice> PowerWarningChoices => DnrChoices.PowerWarnings;
        public IReadOnlyList<ImageChoice> PopUpChoices => DnrChoices.PopUps;

        public DnrEndurancePanel(ValmeNiaPlugin plugin, VocoreKind kind,
                                 Func<DnrEnduranceSettings> settings)
            : base(plugin, kind == VocoreKind.Dash68
                           ? "DNR Endurance Dashboard ValmeNia"
                           : "DNR Endurance Dashboard Wide ValmeNia")
        {
            // Only the delegate is kept, not its result, so S resolves the current settings object
            // each time.
            _settings = settings;
            Kind = kind;
            // The toggles hold a back-reference to this panel, so they read and save through the
            // same settings delegate. The true argument selects the left-side array.
            LeftScreens = Enumerable.Range(0, DnrEnduranceSettings.AdzCount)
                .Select(i => new ZoneToggle(this, true, i)).ToArray();
            RightScreens = Enumerable.Range(0, DnrEnduranceSettings.AdzCount)
                .Select(i => new ZoneToggle(this, false, i)).ToArray();
            // Called before the language subscription, so QuickZoneNames is populated before any
            // binding reads it.
            BuildNames();
            // The names are rebuilt before Refresh, so re-bound combos see the new language's off
            // label.
            Loc.LanguageChanged += () => { BuildNames(); Refresh(); };
        }

        private void BuildNames()
        {
            // Builds a new array instead of changing the old one in place, so the getter hands out
            // a fresh instance after each rebuild.
            quickZoneNames = new[] { Loc.Current.T("FgOff") }
                .Concat(DnrEnduranceSettings.AdzNames).ToArray();
        }

        // ---------- Display ----------

        public int Theme
        {
            get { return S.Theme; }
            set { S.Theme = value; Save(); }
        }

        public bool TrueDarkMode
        {
            get { return S.TrueDarkMode; }
            set { S.TrueDarkMode = value; Save(); }
        }

        public int BrandLogoStyle
        {
            get { return S.BrandLogoStyle; }
            set { S.BrandLogoStyle = value; Save(); }
        }

        public int CornerRadius
        {
            get { return S.CornerRadius; }
            set { S.CornerRadius = value; Save(); }
        }

        // 0 = 24h, 1 = 12h.
        public int TimeFormatIndex
        {
            // A stored 12 gives index 1, and any other stored value gives 0. The setter turns 1
            // into 12 and any other index into 24.
            get { return S.TimeFormat == 12 ? 1 : 0; }
            set { S.TimeFormat = value == 1 ? 12 : 24; Save(); }
        }

        public int GaugeStyle
        {
            get { return S.GaugeStyle; }
            set { S.GaugeStyle = value; Save(); }
        }

        public int GaugeData
        {
            get { return S.GaugeData; }
            set { S.GaugeData = value; Save(); }
        }

        public bool CustomRpms
        {
            get { return S.CustomRpms; }
            set { S.CustomRpms = value; Save(); }
        }

        public string RpmsColour1
        {
            get { return S.RpmsColour1; }
            // A null value is dropped, which keeps the previous colour and skips Save.
            set { if (value != null) { S.RpmsColour1 = value; Save(); } }
        }

        public string RpmsColour2
        {
            get { return S.RpmsColour2; }
            set { if (value != null) { S.RpmsColour2 = value; Save(); } }
        }

        public Brush RpmsPreview
        {
            get
            {
                // The brush runs horizontally (angle 0) from the first colour to the second. It is
                // built anew on every get, and an unparsable colour shows as black through
                // ToColor.
                var brush = new LinearGradientBrush(ToColor(S.RpmsColour1),
                                                    ToColor(S.RpmsColour2), 0);
                // Freezing makes the brush immutable, so WPF can share it and read it from other
                // threads.
                brush.Freeze();
                return brush;
            }
        }

        public bool ShowRedline
        {
            get { return S.ShowRedline; }
            set { S.ShowRedline = value; Save(); }
        }

        public bool ERSSoCFullBlink
        {
            get { return S.ERSSoCFullBlink; }
            set { S.ERSSoCFullBlink = value; Save(); }
        }

        public bool SwapSpeed
        {
            get { return S.SwapSpeed; }
            set { S.SwapSpeed = value; Save(); }
        }

        public bool ShowSideGears
        {
            get { return S.ShowSideGears; }
            set { S.ShowSideGears = value; Save(); }
        }

        public bool ShowGearRedline
        {
            get { return S.ShowGearRedline; }
            set { S.ShowGearRedline = value; Save(); }
        }

        public bool Spotter
        {
            get { return S.Spotter; }
            set { S.Spotter = value; Save(); }
        }

        public int DeltaPosition
        {
            get { return S.DeltaPosition; }
            set { S.DeltaPosition = value; Save(); }
        }

        public int ZoneC
        {
            get { return S.ZoneC; }
            set { S.ZoneC = value; Save(); }
        }

        /// <summary>Opponent scope values, in the order shown in the UI.</summary>
        private static readonly int[] OpponentScopes = { 1, 3, 2 };

        /// <summary>
        /// Combo index i stands for OpponentScopes[i]. For example, a stored 3 maps to index 1, and
        /// selecting index 2 stores 2. A stored value that is not in the table gives -1, which
        /// shows no selection.
        /// </summary>
        public int OpponentsZoneCIndex
        {
            get { return Array.IndexOf(OpponentScopes, S.OpponentsZoneCByClass); }
            // Negative indexes, such as the -1 a combo reports when nothing is selected, are
            // dropped without saving.
            set { if (value >= 0) { S.OpponentsZoneCByClass = OpponentScopes[value]; Save(); } }
        }

        public int OpponentsAdzIndex
        {
            get { return Array.IndexOf(OpponentScopes, S.OpponentsAdzByClass); }
            set { if (value >= 0) { S.OpponentsAdzByClass = OpponentScopes[value]; Save(); } }
        }

        public int FlagAlerts
        {
            get { return S.FlagAlerts; }
            set { S.FlagAlerts = value; Save(); }
        }

        public int BlueFlagStyle
        {
            get { return S.BlueFlagStyle; }
            set { S.BlueFlagStyle = value; Save(); }
        }

        public int PowerWarningType
        {
            get { return S.PowerWarningType; }
            set { S.PowerWarningType = value; Save(); }
        }

        public int PopUpType
        {
            get { return S.PopUpType; }
            set { S.PopUpType = value; Save(); }
        }

        public double AlertDuration
        {
            // Stored as milliseconds and shown as seconds. For example, 2.5 is saved as 2500, and
            // 2500 reads back as 2.5.
            get { return S.AlertDuration / 1000.0; }
            set { S.AlertDuration = (int)Math.Round(value * 1000.0); Save(); }
        }

        public double LapRecapDuration
        {
            get { return S.LapRecapDuration / 1000.0; }
            set { S.LapRecapDuration = (int)Math.Round(value * 1000.0); Save(); }
        }

        public bool ShowHeadlightsAlert
        {
            get { return S.ShowHeadlightsAlert; }
            set { S.ShowHeadlightsAlert = value; Save(); }
        }

        public bool ShowWheelLabels
        {
            get { return S.ShowWheelLabels; }
            set { S.ShowWheelLabels = value; Save(); }
        }

        public bool ShowLapRecapPractice
        {
            get { return S.ShowLapRecapPractice; }
            set { S.ShowLapRecapPractice = value; Save(); }
        }

        public bool ShowLapRecapQualify
        {
            get { return S.ShowLapRecapQualify; }
            set { S.ShowLapRecapQualify = value; Save(); }
        }

        public bool ShowLapRecapRace
        {
            get { return S.ShowLapRecapRace; }
            set { S.ShowLapRecapRace = value; Save(); }
        }

        public int LeftZone
        {
            get { return S.LeftZone; }
            // As with the other guarded setters, a negative value leaves the stored zone unchanged
            // and nothing is saved.
            set { if (value >= 0) { S.LeftZone = value; Save(); } }
        }

        public int RightZone
        {
            get { return S.RightZone; }
            set { if (value >= 0) { S.RightZone = value; Save(); } }
        }

        public bool DynamicMap
        {
            get { return S.DynamicMap; }
            set { S.DynamicMap = value; Save(); }
        }

        public int MapZoom
        {
            get { return S.MapZoom; }
            set { S.MapZoom = value; Save(); }
        }

        public int RelativeIndex
        {
            // The stored value is one-based. A stored 1 shows as index 0, and selecting index 2
            // stores 3.
            get { return S.RelativeByClass - 1; }
            set { if (value >= 0) { S.RelativeByClass = value + 1; Save(); } }
        }

        public int LeaderboardIndex
        {
            get { return S.LeaderboardByClass - 1; }
            set { if (value >= 0) { S.LeaderboardByClass = value + 1; Save(); } }
        }

        public int TyreMainData
        {
            get { return S.TyreMainData; }
            set { if (value >= 0) { S.TyreMainData = value; Save(); } }
        }

        public int TyreSecondaryData
        {
            get { return S.TyreSecondaryData; }
            set { if (value >= 0) { S.TyreSecondaryData = value; Save(); } }
        }

        // ---------- Inputs ----------

        public bool ShowBrakeTemperatures
        {
            get { return S.ShowBrakeTemperatures; }
            set { S.ShowBrakeTemperatures = value; Save(); }
        }

        public bool ShowBrakeIndicator
        {
            get { return S.ShowBrakeIndicator; }
            set { S.ShowBrakeIndicator = value; Save(); }
        }

        public int BrakeIndicator
        {
            get { return S.BrakeIndicator; }
            set { S.BrakeIndicator = value; Save(); }
        }

        public bool ShowClutch
        {
            get { return S.ShowClutch; }
            set { S.ShowClutch = value; Save(); }
        }

        public bool FuelTarget
        {
            get { return S.FuelTarget; }
            set { S.FuelTarget = value; Save(); }
        }

        public double FuelTargetValue
        {
            get { return S.FuelTargetValue; }
            set { S.FuelTargetValue = value; Save(); }
        }

        // Quick-display zones: -1 means off, so combos are offset by one.
        public int LeftQuickZoneIndex
        {
            // A stored -1 gives index 0, which is the off label in QuickZoneNames. A stored 0
            // gives index 1, which is AdzNames[0]. Selecting index 0 stores -1 again.
            get { return S.LeftQuickZone + 1; }
            set { if (value >= 0) { S.LeftQuickZone = value - 1; Save(); } }
        }

        public int RightQuickZoneIndex
        {
            get { return S.RightQuickZone + 1; }
            set { if (value >= 0) { S.RightQuickZone = value - 1; Save(); } }
        }

        public int FastGlanceMode
        {
            get { return S.FastGlanceMode; }
            // FastGlance.IsActive follows the held flag when the mode is 0 and uses the press
            // timer for any other mode.
            set { if (value >= 0) { S.FastGlanceMode = value; Save(); } }
        }

        public int FastGlanceDuration
        {
            get { return S.FastGlanceDuration; }
            // FastGlance.IsActive compares this number of seconds with the time elapsed since the
            // last Press.
            set { S.FastGlanceDuration = value; Save(); }
        }

        /// <summary>
        /// Whether fast glance runs on a timer rather than while the button is held.
        /// </summary>
        public bool IsFastGlanceTimed
        {
            // True only for mode 1. It has no setter, so it changes only through FastGlanceMode.
            get { return S.FastGlanceMode == 1; }
        }

        public int DeltaReference
        {
            get { return S.DeltaReference; }
            set { if (value >= 0) { S.DeltaReference = value; Save(); } }
        }

        public int DeltaVReference
        {
            get { return S.DeltaVReference; }
            set { if (value >= 0) { S.DeltaVReference = value; Save(); } }
        }

        public int DeltaDigitsIndex
        {
            // A stored 3 gives index 1, and anything else gives 0. The setter stores 3 for index 1
            // and 2 for any other index.
            get { return S.DeltaDigits == 3 ? 1 : 0; }
            set { S.DeltaDigits = value == 1 ? 3 : 2; Save(); }
        }

        public int GapDigitsIndex
        {
            // One-based storage: a stored 1 shows as index 0, and index 1 stores 2.
            get { return S.GapDigits - 1; }
            set { if (value >= 0) { S.GapDigits = value + 1; Save(); } }
        }

        public bool GapShowSign
        {
            get { return S.GapShowSign; }
            set { S.GapShowSign = value; Save(); }
        }

        public int NameFormatIndex
        {
            // Same one-based offset as GapDigitsIndex.
            get { return S.NameFormat - 1; }
            set { if (value >= 0) { S.NameFormat = value + 1; Save(); } }
        }

        public bool UseTeamName
        {
            get { return S.UseTeamName; }
            set { S.UseTeamName = value; Save(); }
        }

        public bool ShowIRatingGain
        {
            get { return S.ShowIRatingGain; }
            set { S.ShowIRatingGain = value; Save(); }
        }

        private static Color ToColor(string hex)
        {
            // ConvertFromString accepts colour names and hex strings such as "#FF0000". Any
            // exception, including one from null or malformed text, falls back to black so the
            // preview getter does not throw.
            try { return (Color)ColorConverter.ConvertFromString(hex); }
            catch { return Colors.Black; }
        }

        /// <summary>
        /// One ADZ screen's toggle.
        /// </summary>
        public class ZoneToggle : INotifyPropertyChanged
        {
            /// <summary>
            /// Settings are read through the panel's S rather than stored here, so a toggle always
            /// works on the settings object that is current at that moment.
            /// </summary>
            private readonly DnrEndurancePanel _panel;
            /// <summary>
            /// Picks the array: true means LeftActive and false means RightActive.
            /// </summary>
            private readonly bool _left;

            public int Index { get; }

            public event PropertyChangedEventHandler PropertyChanged;

            public string Name
            {
                // Looked up by Index in the shared name table, so it does not change with
                // language.
                get { return DnrEnduranceSettings.AdzNames[Index]; }
            }

            /// <summary>Thumbnail shown on the toggle button.</summary>
            public ImageSource Image
            {
                // Loaded on every read from the image key at the same index in
                // DnrChoices.AdzImages.
                get { return DnrImages.Load(DnrChoices.AdzImages[Index]); }
            }

            public bool IsActive
            {
                // Indexes the chosen side's array directly, so that array must hold at least
                // AdzCount entries.
                get { return (_left ? _panel.S.LeftActive : _panel.S.RightActive)[Index]; }
                set
                {
                    (_left ? _panel.S.LeftActive : _panel.S.RightActive)[Index] = value;
                    // The array element is changed in place and then saved. No change notification
                    // is raised here, so other views pick it up on the next Refresh.
                    _panel.Save();
                }
            }

            public ZoneToggle(DnrEndurancePanel panel, bool left, int index)
            {
                _panel = panel;
                _left = left;
                Index = index;
            }

            /// <summary>
            /// Tells the bound checkboxes to re-read IsActive.
            /// </summary>
            internal void Refresh()
            {
                // The null-conditional call does nothing when no control is bound.
                PropertyChanged?.Invoke(this,
                    new PropertyChangedEventArgs(nameof(IsActive)));
            }
        }

        /// <summary>
        /// Refreshes the panel and every zone toggle on both sides.
        /// </summary>
        public override void Refresh()
        {
            // The base panel refreshes first, then each toggle notifies its own bindings.
            base.Refresh();
            // Left toggles are notified first, then right, one IsActive notification each.
            foreach (var toggle in LeftScreens.Concat(RightScreens))
                toggle.Refresh();
        }
    }
}
