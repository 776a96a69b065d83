/*
 * Exposes the Race Control dashboard settings to the settings UI as bindable properties. Nearly
 * every property reads and writes the settings object that S reaches through the plugin, and each
 * setter stores the value and then calls Save. Several properties translate between the stored
 * value and a zero-based list index, and negative indexes are ignored. ShowOnMonitor runs one
 * asynchronous device setup at a time, guarded by monitorBusy, and reports the result through
 * MonitorMessage. One ColumnToggle per timing column edits the shared Columns array, and Refresh
 * re-raises each toggle's IsActive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    public class DnrRaceControlPanel : DnrDashPanel
    {
        /// <summary>
        /// S is evaluated on every access, so if the plugin replaces its settings object, later
        /// reads and writes go to the new one.
        /// </summary>
        private DnrRaceControlSettings S => _plugin.Settings.DnrRaceControl;
        protected override IDnrIdleSettings IdleSettings => S;

        /// <summary>
        /// The fragment is the dashboard name passed through Uri.EscapeDataString, so its spaces
        /// are sent as %20.
        /// </summary>
        public string WebUrl => "http://localhost:8888/Dash#" + Uri.EscapeDataString("DNR Race Control Dashboard ValmeNia");
        public string MonitorMessage => monitorMessage;
        /// <summary>
        /// This is false only while ShowOnMonitor is running, which keeps its button from starting
        /// a second setup.
        /// </summary>
        public bool CanShowOnMonitor => !monitorBusy;

        public ICommand OpenBrowserCommand { get; }
        public IReadOnlyList<ColumnToggle> ColumnToggles { get; }

        private bool monitorBusy;
        private string monitorMessage = "";

        public DnrRaceControlPanel(ValmeNiaPlugin plugin) : base(plugin, "DNR Race Control Dashboard ValmeNia")
        {
            OpenBrowserCommand = new ValmeNiaPlugin.DelegateCommand(() =>
            {
                // Any exception from launching the URL is caught, so the command returns without a
                // message.
                try { Process.Start(new ProcessStartInfo(WebUrl)); } catch { }
            });
            // There is one toggle per entry in DnrRaceControlColumns.All, in the same order. The
            // array is built once here and is not rebuilt when the settings change.
            ColumnToggles = DnrRaceControlColumns.All.Select(c => new ColumnToggle(this, c)).ToArray();
        }

        public override IReadOnlyList<ImageChoice> IdleScreenChoices => DnrChoices.RcIdleScreens;
        public override IReadOnlyList<ImageChoice> IdleCarChoices => DnrChoices.Cars4;

        public IReadOnlyList<ImageChoice> ThemeChoices => DnrChoices.RcThemes;
        public IReadOnlyList<ImageChoice> Page1TypeChoices => DnrChoices.RcPage1Types;
        /// <summary>
        /// Layout type 2 selects the B map set, and every other stored type selects the A set.
        /// </summary>
        public IReadOnlyList<ImageChoice> Page1MapChoices => S.Page1LayoutType == 2 ? DnrChoices.RcPage1MapB : DnrChoices.RcPage1MapA;
        public IReadOnlyList<ImageChoice> Page2TypeChoices => DnrChoices.RcPage2Types;
        public IReadOnlyList<ImageChoice> Page2MapChoices => DnrChoices.RcPage2Map;
        public IReadOnlyList<ImageChoice> Page3LayoutChoices => DnrChoices.RcPage3Layouts;
        public IReadOnlyList<ImageChoice> Page4LayoutChoices => DnrChoices.RcPage4Layouts;
        public IReadOnlyList<ImageChoice> PanelChoices => DnrChoices.RcPanels;
        public IReadOnlyList<ImageChoice> WidePanelChoices => DnrChoices.RcWidePanels;

        /// <summary>
        /// Each getter calls DnrImages.Load on every read.
        /// </summary>
        public ImageSource HeaderImage => DnrImages.Load("rc_page1_header.png");
        public ImageSource Page1Mapping => DnrImages.Load("rc-page1-mapping.png");
        public ImageSource Page2Mapping => DnrImages.Load("rc-page2-mapping.png");
        public ImageSource Page3Mapping => DnrImages.Load("rc-page3-mapping.png");

        #region Settings

        public int Theme { get => S.Theme; set { S.Theme = value; Save(); } }
        public bool DarkMode { get => S.DarkMode; set { S.DarkMode = value; Save(); } }
        public int BrandLogoStyle { get => S.BrandLogoStyle; set { S.BrandLogoStyle = value; Save(); } }
        public int CornerRadius { get => S.CornerRadius; set { S.CornerRadius = value; Save(); } }
        public bool ShowMap { get => S.ShowMap; set { S.ShowMap = value; Save(); } }
        /// <summary>
        /// A stored 12 shows as index 1, and any other stored value shows as index 0. Setting index
        /// 1 stores 12, and any other index stores 24.
        /// </summary>
        public int TimeFormatIndex { get => S.TimeFormat == 12 ? 1 : 0; set { S.TimeFormat = value == 1 ? 12 : 24; Save(); } }
        /// <summary>
        /// GapDigits is stored 1-based, so stored 3 shows as index 2. A negative index, such as an
        /// empty selection, leaves the setting unchanged and skips Save.
        /// </summary>
        public int GapDigitsIndex { get => S.GapDigits - 1; set { if (value >= 0) { S.GapDigits = value + 1; Save(); } } }
        public bool GapShowSign { get => S.GapShowSign; set { S.GapShowSign = value; Save(); } }
        public int DeltaReference { get => S.DeltaReference; set { if (value >= 0) { S.DeltaReference = value; Save(); } } }
        public int DeltaVReference { get => S.DeltaVReference; set { if (value >= 0) { S.DeltaVReference = value; Save(); } } }
        /// <summary>
        /// DeltaDigits 3 maps to index 1, and any other stored value maps to index 0. Writing index
        /// 1 stores 3, and any other index stores 2.
        /// </summary>
        public int DeltaDigitsIndex { get => S.DeltaDigits == 3 ? 1 : 0; set { S.DeltaDigits = value == 1 ? 3 : 2; Save(); } }
        public int NameFormatIndex { get => S.NameFormat - 1; set { if (value >= 0) { S.NameFormat = value + 1; Save(); } } }
        public bool UseTeamName { get => S.UseTeamName; set { S.UseTeamName = value; Save(); } }
        public int DefaultPageIndex { get => S.DefaultPage - 1; set { if (value >= 0) { S.DefaultPage = value + 1; Save(); } } }

        public int Page1LayoutType { get => S.Page1LayoutType; set { S.Page1LayoutType = value; Save(); } }
        public int Page1Layout { get => S.Page1Layout; set { S.Page1Layout = value; Save(); } }
        /// <summary>
        /// Both the centre header and zone D exist only for layout type 1.
        /// </summary>
        public bool Page1HasCentreHeader => S.Page1LayoutType == 1;
        public int Page1HeaderLayoutIndex
        {
            // For layout type 2, header layout 3 is displayed second.
            get => S.Page1LayoutType == 2 && S.Page1HeaderLayout == 3 ? 1 : S.Page1HeaderLayout - 1;
            // A negative index is ignored. Under layout type 2, index 1 stores 3. Otherwise index
            // n stores n + 1, so index 1 with type 1 stores 2.
            set { if (value < 0) return; S.Page1HeaderLayout = S.Page1LayoutType == 2 && value == 1 ? 3 : value + 1; Save(); }
        }
        public bool Page1HasZoneD => S.Page1LayoutType == 1;
        public int Page1A { get => S.Page1A; set { S.Page1A = value; Save(); } }
        public int Page1B { get => S.Page1B; set { S.Page1B = value; Save(); } }
        public int Page1C { get => S.Page1C; set { S.Page1C = value; Save(); } }
        public int Page1D { get => S.Page1D; set { S.Page1D = value; Save(); } }

        public int Page2LayoutType { get => S.Page2LayoutType; set { S.Page2LayoutType = value; Save(); } }
        public int Page2Layout { get => S.Page2Layout; set { S.Page2Layout = value; Save(); } }
        public bool Page2HasZones => S.Page2LayoutType == 1;
        public int Page2A { get => S.Page2A; set { S.Page2A = value; Save(); } }
        public int Page2B { get => S.Page2B; set { S.Page2B = value; Save(); } }
        public int Page2C { get => S.Page2C; set { S.Page2C = value; Save(); } }
        public int Page2D { get => S.Page2D; set { S.Page2D = value; Save(); } }

        public int Page3Layout { get => S.Page3Layout; set { S.Page3Layout = value; Save(); } }
        public int Page3A { get => S.Page3A; set { S.Page3A = value; Save(); } }
        public int Page3B { get => S.Page3B; set { S.Page3B = value; Save(); } }
        public int Page3C { get => S.Page3C; set { S.Page3C = value; Save(); } }
        public int Page3D { get => S.Page3D; set { S.Page3D = value; Save(); } }

        public int Page4Layout { get => S.Page4Layout; set { S.Page4Layout = value; Save(); } }
        public int Page4A { get => S.Page4A; set { S.Page4A = value; Save(); } }
        public int Page4B { get => S.Page4B; set { S.Page4B = value; Save(); } }
        public int Page4C { get => S.Page4C; set { S.Page4C = value; Save(); } }

        /// <summary>
        /// The list position is the index, and the value at that position is what gets stored:
        /// index 0 stores 1, index 1 stores 3, index 2 stores 2.
        /// </summary>
        private static readonly int[] OpponentScopes = { 1, 3, 2 };
        public int OpponentsIndex
        {
            // If the stored value is not in the table, IndexOf gives -1 and the selection shows as
            // empty.
            get => Array.IndexOf(OpponentScopes, S.OpponentsByClass);
            // Only indexes 0 to 2 have an entry in OpponentScopes.
            set { if (value >= 0) { S.OpponentsByClass = OpponentScopes[value]; Save(); } }
        }

        public int RelativeIndex { get => S.RelativeByClass - 1; set { if (value >= 0) { S.RelativeByClass = value + 1; Save(); } } }
        public int LeaderboardIndex { get => S.LeaderboardByClass - 1; set { if (value >= 0) { S.LeaderboardByClass = value + 1; Save(); } } }
        public bool ShowOtherClasses { get => S.ShowOtherClasses; set { S.ShowOtherClasses = value; Save(); } }
        public bool LeaderboardTeamDriver { get => S.LeaderboardTeamDriver; set { S.LeaderboardTeamDriver = value; Save(); } }

        public int TyreMainData { get => S.TyreMainData; set { if (value >= 0) { S.TyreMainData = value; Save(); } } }
        public int TyreSecondaryData { get => S.TyreSecondaryData; set { if (value >= 0) { S.TyreSecondaryData = value; Save(); } } }
        public bool ShowBrakeTemperatures { get => S.ShowBrakeTemperatures; set { S.ShowBrakeTemperatures = value; Save(); } }
        public bool ShowClutch { get => S.ShowClutch; set { S.ShowClutch = value; Save(); } }

        public string WebViewUrl { get => S.WebViewUrl; set { S.WebViewUrl = value; Save(); } }

        /// <summary>
        /// The busy flag is set and announced before the first await, and it is cleared in finally,
        /// so CanShowOnMonitor becomes true again after success or failure.
        /// </summary>
        public async void ShowOnMonitor(FrameworkElement source)
        {
            if (monitorBusy) return;
            monitorBusy = true;
            Changed(nameof(CanShowOnMonitor));
            try
            {
                var device = await VocoreDevices.OpenOnMonitor(source, "DNR Race Control Dashboard ValmeNia");
                // A null device clears the message. Otherwise the localized RcMonitorDone text is
                // formatted with the device.
                SetMonitorMessage(device == null ? "" : Loc.Current.F("RcMonitorDone", device));
            }
            catch (Exception ex)
            {
                PluginLog.Warn("Race Control monitor setup failed", ex);
                // The exception is logged, and its message is shown to the user through the
                // localized VcActionFailed text.
                SetMonitorMessage(Loc.Current.F("VcActionFailed", ex.Message));
            }
            finally { monitorBusy = false; Changed(nameof(CanShowOnMonitor)); }
        }

        private void SetMonitorMessage(string text) { monitorMessage = text; Changed(nameof(MonitorMessage)); }
        #endregion

        /// <summary>
        /// This cycles DeltaReference through 0 → 1 → 2 → 0. It writes S directly rather than going
        /// through the DeltaReference property.
        /// </summary>
        internal void CycleDeltaReference() { S.DeltaReference = (S.DeltaReference + 1) % 3; Save(); }

        public override void Refresh()
        {
            base.Refresh();
            // If Refresh runs before the constructor body has assigned ColumnToggles, the null
            // check turns the loop into a no-op.
            foreach (var t in ColumnToggles ?? new ColumnToggle[0]) t.Refresh();
        }

        /// <summary>
        /// Binding target for one available timing column. Notifies only its own
        /// <see cref="IsActive"/> state when refreshed.
        /// </summary>
        public class ColumnToggle : INotifyPropertyChanged
        {
            private readonly DnrRaceControlPanel _panel;
            private readonly DnrRaceControlColumns.Column _column;
            public string Name => _column.Label;
            public bool IsActive
            {
                // A column is active when its key appears anywhere in the stored Columns array.
                get => _panel.S.Columns.Contains(_column.Key);
                set
                {
                    // Every copy of the key is removed, and it is added back once at the end if
                    // value is true. A fresh array is then assigned. DnrRaceControlColumns.Layout
                    // compares arrays by reference, so the new array is what makes its cache
                    // recompute positions.
                    var keys = _panel.S.Columns.Where(k => k != _column.Key).ToList();
                    if (value) keys.Add(_column.Key);
                    _panel.S.Columns = keys.ToArray();
                    _panel.Save();
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;

            internal ColumnToggle(DnrRaceControlPanel panel, DnrRaceControlColumns.Column column)
            { _panel = panel; _column = column; }

            /// <summary>
            /// Only IsActive is re-announced, because Name comes from the fixed column label.
            /// </summary>
            internal void Refresh() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsActive)));
        }
    }
}
