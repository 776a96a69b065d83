/*
 * Exposes the Chrono settings to the settings tab through properties that read and write the
 * plugin's DnrChrono object directly, with no copy kept in the panel. Several properties translate
 * between a combo-box index and the stored value, either by shifting 1-based values to 0-based or
 * by mapping pairs such as 12/24. Screen toggles are child objects that each own one slot of the
 * settings' active-screens array. Refresh runs the base refresh and then has each toggle
 * re-announce its state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Viewmodel of the Chrono dash's settings tab. Every control writes the
    /// plugin settings as it changes and persists immediately, so there is no
    /// explicit save step.
    /// </summary>
    public class DnrChronoPanel : DnrDashPanel
    {
        /// <summary>
        /// Re-reads _plugin.Settings.DnrChrono on every access, so properties and toggles always
        /// act on whatever settings object the plugin holds at that moment rather than one captured
        /// at construction.
        /// </summary>
        private DnrChronoSettings S => _plugin.Settings.DnrChrono;
        /// <summary>
        /// Hands the same settings object to the base panel, which works with it through
        /// IDnrIdleSettings.
        /// </summary>
        protected override IDnrIdleSettings IdleSettings => S;

        public DnrChronoPanel(ValmeNiaPlugin plugin) : base(plugin, "DNR Chrono Dashboard ValmeNia")
        {
            // Restores only the overlay placement. TopPosition, LeftPosition and Scale are copied
            // from a freshly constructed DnrChronoSettings, so the defaults are whatever that
            // constructor sets, and every other setting is left as it is.
            ResetPositionCommand = new ValmeNiaPlugin.DelegateCommand(() =>
            {
                var defaults = new DnrChronoSettings();

                S.TopPosition = defaults.TopPosition;
                S.LeftPosition = defaults.LeftPosition;
                S.Scale = defaults.Scale;
                Save();
            });

            // the screen toggles are built once: their index is their identity
            Screens = Enumerable.Range(0, DnrChronoSettings.ScreenNames.Length)
                .Select(i => new ScreenToggle(this, i)).ToArray();
        }

        public ICommand ResetPositionCommand { get; }

        public override IReadOnlyList<ImageChoice> IdleScreenChoices => DnrChoices.ChronoIdleScreens;
        public override IReadOnlyList<ImageChoice> IdleCarChoices => DnrChoices.Cars4;

        public IReadOnlyList<ImageChoice> ThemeChoices => DnrChoices.ChronoThemes;
        public IReadOnlyList<ImageChoice> LedsChoices => DnrChoices.ChronoLeds;
        public IReadOnlyList<ImageChoice> HeaderLeftChoices => DnrChoices.ChronoHeaderLeft;
        public IReadOnlyList<ImageChoice> HeaderRightChoices => DnrChoices.ChronoHeaderRight;
        public IReadOnlyList<ImageChoice> BlueFlagChoices => DnrChoices.ChronoBlueFlags;
        public IReadOnlyList<ImageChoice> FlagChoices => DnrChoices.ChronoFlags;
        public IReadOnlyList<ImageChoice> PitChoices => DnrChoices.ChronoPit;
        public IReadOnlyList<ImageChoice> PopUpChoices => DnrChoices.ChronoPopUps;
        public IReadOnlyList<ImageChoice> PowerChoices => DnrChoices.ChronoPower;

        /// <summary>One toggle per Chrono screen, refreshed from settings.</summary>
        public IReadOnlyList<ScreenToggle> Screens { get; }

        // ----- look & feel --------------------------------------------- //

        public int Theme { get => S.Theme; set { S.Theme = value; Save(); } }
        public bool DarkMode { get => S.DarkMode; set { S.DarkMode = value; Save(); } }

        // ----- delta --------------------------------------------------- //

        public int LedsStyle { get => S.DeltaLeds ? 1 : 0; set { S.DeltaLeds = value == 1; Save(); } }
        /// <summary>
        /// Read-only view of the flag that LedsStyle writes. LedsStyle shows true as 1 and false as
        /// 0, and any index other than 1 stores false.
        /// </summary>
        public bool DeltaLeds => S.DeltaLeds;

        public double DeltaLedsThreshold { get => S.DeltaLedsThreshold; set { S.DeltaLedsThreshold = value; Save(); } }

        /// <summary>Negative values (nothing selected in the combo) are ignored.</summary>
        public int DeltaReference { get => S.DeltaReference; set { if (value >= 0) { S.DeltaReference = value; Save(); } } }
        /// <summary>
        /// Uses the same guard as DeltaReference, so a combo with no selection leaves the stored V
        /// reference unchanged.
        /// </summary>
        public int DeltaVReference { get => S.DeltaVReference; set { if (value >= 0) { S.DeltaVReference = value; Save(); } } }

        /// <summary>
        /// The stored value is 1 or 2, shown as index 1 or 0. Index 1 stores 1 and any other index
        /// stores 2; on read, any stored value other than 1, for example 2, shows as index 0.
        /// </summary>
        public int CurrentLapTimeIndex { get => S.CurrentLapTime == 1 ? 1 : 0; set { S.CurrentLapTime = value == 1 ? 1 : 2; Save(); } }

        // ----- header & misc ------------------------------------------- //

        public int HeaderLeft { get => S.HeaderLeft; set { S.HeaderLeft = value; Save(); } }
        public int HeaderRight { get => S.HeaderRight; set { S.HeaderRight = value; Save(); } }
        /// <summary>
        /// Index 1 selects a 12-hour clock and any other index selects 24. On read, only a stored
        /// 12 gives index 1.
        /// </summary>
        public int TimeFormatIndex { get => S.TimeFormat == 12 ? 1 : 0; set { S.TimeFormat = value == 1 ? 12 : 24; Save(); } }

        public int FlagType { get => S.FlagType; set { S.FlagType = value; Save(); } }
        public int PitIndicatorType { get => S.PitIndicatorType; set { S.PitIndicatorType = value; Save(); } }
        public int PopUpType { get => S.PopUpType; set { S.PopUpType = value; Save(); } }
        public int PowerWarningType { get => S.PowerWarningType; set { S.PowerWarningType = value; Save(); } }
        public int BlueFlagStyle { get => S.BlueFlagStyle; set { S.BlueFlagStyle = value; Save(); } }

        // ----- lap recap ----------------------------------------------- //

        public bool ShowLapRecapPractice { get => S.ShowLapRecapPractice; set { S.ShowLapRecapPractice = value; Save(); } }
        public bool ShowLapRecapQualify { get => S.ShowLapRecapQualify; set { S.ShowLapRecapQualify = value; Save(); } }
        public bool ShowLapRecapRace { get => S.ShowLapRecapRace; set { S.ShowLapRecapRace = value; Save(); } }

        // ----- timing tower and tyre glance ---------------------------- //

        private static readonly int[] OpponentScopes = { 1, 3, 2 };

        /// <summary>Index into <see cref="OpponentScopes"/>.</summary>
        public int OpponentsIndex
        {
            // Looks the stored scope up in OpponentScopes, so a stored 3 reads as index 1, and a
            // value missing from the array gives -1.
            get => System.Array.IndexOf(OpponentScopes, S.OpponentsByClass);
            // The stored value follows the array's order rather than the index itself: index 0
            // stores 1, index 1 stores 3 and index 2 stores 2.
            set { if (value >= 0) { S.OpponentsByClass = OpponentScopes[value]; Save(); } }
        }

        public int RelativeIndex
        {
            // The stored value is 1-based and the combo index is 0-based, so a stored 1 reads as
            // index 0 and index 2 writes 3.
            get => S.RelativeByClass - 1;
            set { if (value >= 0) { S.RelativeByClass = value + 1; Save(); } }
        }

        public int LeaderboardIndex
        {
            get => S.LeaderboardByClass - 1;
            set { if (value >= 0) { S.LeaderboardByClass = value + 1; Save(); } }
        }

        public int TyreMainData { get => S.TyreMainData; set { if (value >= 0) { S.TyreMainData = value; Save(); } } }
        public int TyreSecondaryData { get => S.TyreSecondaryData; set { if (value >= 0) { S.TyreSecondaryData = value; Save(); } } }
        public bool ShowBrakeTemperatures { get => S.ShowBrakeTemperatures; set { S.ShowBrakeTemperatures = value; Save(); } }

        public int MapZoom { get => S.MapZoom; set { S.MapZoom = value; Save(); } }
        /// <summary>
        /// NameFormat uses the same 1-based shift, so index 0 writes 1.
        /// </summary>
        public int NameFormatIndex { get => S.NameFormat - 1; set { if (value >= 0) { S.NameFormat = value + 1; Save(); } } }
        public bool UseTeamName { get => S.UseTeamName; set { S.UseTeamName = value; Save(); } }

        // ----- overlay & demo ------------------------------------------ //

        public double TopPosition { get => S.TopPosition; set { S.TopPosition = value; Save(); } }
        public double LeftPosition { get => S.LeftPosition; set { S.LeftPosition = value; Save(); } }
        public double Scale { get => S.Scale; set { S.Scale = value; Save(); } }

        /// <summary>0 = two digits behind the point, 1 = three.</summary>
        public int DeltaDigitsIndex { get => S.DeltaDigits == 2 ? 0 : 1; set { S.DeltaDigits = value == 0 ? 2 : 3; Save(); } }

        /// <summary>
        /// Base state is refreshed first. Each toggle then raises PropertyChanged for IsActive so
        /// that bound checkboxes re-read ActiveScreens. The fallback to an empty array covers a
        /// call made while Screens is still unassigned.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            foreach (var toggle in Screens ?? new ScreenToggle[0])
            {
                toggle.Refresh();
            }
        }

        /// <summary>One Chrono screen toggle, backed by an entry of the settings' active-screens array.</summary>
        public class ScreenToggle : System.ComponentModel.INotifyPropertyChanged
        {
            private readonly DnrChronoPanel _panel;

            public ScreenToggle(DnrChronoPanel panel, int index)
            {
                _panel = panel;
                Index = index;
            }

            /// <summary>
            /// Selects the ScreenNames entry, the ChronoScreenImages entry and the ActiveScreens
            /// slot this toggle uses.
            /// </summary>
            public int Index { get; }
            public string Name => DnrChronoSettings.ScreenNames[Index];
            /// <summary>
            /// Each read calls DnrImages.Load again for the entry at Index.
            /// </summary>
            public System.Windows.Media.ImageSource Image => DnrImages.Load(DnrChoices.ChronoScreenImages[Index]);

            public bool IsActive
            {
                get => _panel.S.ActiveScreens[Index];
                // Writes through the panel's current settings object and saves. It raises no
                // PropertyChanged itself, so other views of the same slot update only through
                // Refresh.
                set { _panel.S.ActiveScreens[Index] = value; _panel.Save(); }
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Signals only IsActive, since Name and Image depend solely on the fixed Index.
            /// </summary>
            internal void Refresh() => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsActive)));
        }
    }
}
