/*
 * Holds the user's display, layout, column, tyre, pedal and idle-screen options as settable
 * properties with default values. Normalize brings values loaded from storage or other sources
 * back into the ranges the interface offers, and it also normalizes the nested idle style. It
 * needs to run after loading and before the values are used.
 */
using System.Linq;

namespace ValmeNia.Plugin
{
    public class DnrRaceControlSettings : IDnrIdleSettings
    {
        // Display
        public int Theme { get; set; } = 1;
        public bool DarkMode { get; set; } = true;
        public int BrandLogoStyle { get; set; } = 1;
        public int CornerRadius { get; set; } = 8;      // interface corner radius, 0..30
        public bool ShowMap { get; set; } = true;
        public int TimeFormat { get; set; } = 24;       // 24 or 12
        public int GapDigits { get; set; } = 2;         // 1 or 2 decimals for gaps
        public bool GapShowSign { get; set; } = true;   // leading sign on time gaps
        public int DeltaReference { get; set; } = 1;
        public int DeltaVReference { get; set; } = 1;
        public int DeltaDigits { get; set; } = 2;       // 2 or 3: lap-time delta decimals

        // Layout
        public bool UseTeamName { get; set; }
        public int NameFormat { get; set; } = 1;
        public int DefaultPage { get; set; } = 1;       // 1..4
        public int Page1LayoutType { get; set; } = 1;
        public int Page1Layout { get; set; } = 1;
        public int Page1HeaderLayout { get; set; } = 1;
        public int Page1A { get; set; } = 2;
        public int Page1B { get; set; }
        public int Page1C { get; set; } = 1;
        public int Page1D { get; set; }
        public int Page2LayoutType { get; set; } = 1;
        public int Page2Layout { get; set; } = 1;
        public int Page2A { get; set; } = 2;
        public int Page2B { get; set; }
        public int Page2C { get; set; } = 1;
        public int Page2D { get; set; }
        public int Page3Layout { get; set; } = 1;
        public int Page3A { get; set; } = 2;
        public int Page3B { get; set; }
        public int Page3C { get; set; } = 1;
        public int Page3D { get; set; }
        public int Page4Layout { get; set; } = 1;
        public int Page4A { get; set; } = 4;
        public int Page4B { get; set; }
        public int Page4C { get; set; } = 1;

        // Display
        public bool LeaderboardTeamDriver { get; set; }
        public int OpponentsByClass { get; set; } = 2;
        public int RelativeByClass { get; set; } = 1;
        public int LeaderboardByClass { get; set; } = 2;
        public bool ShowOtherClasses { get; set; } = true;

        // Columns
        public string[] Columns { get; set; }            // null = defaults

        // Tyres
        public int TyreMainData { get; set; } = 3;
        public int TyreSecondaryData { get; set; } = 2;
        public bool ShowBrakeTemperatures { get; set; } = true;

        // Pedals
        public bool ShowClutch { get; set; } = false;

        // Screen idle
        public int IdleScreen { get; set; } = 0;
        public bool Animated { get; set; } = false;
        public string WebViewUrl { get; set; } = "";
        public int IdleCarType { get; set; } = 1;
        public string CustomImagePath { get; set; } = "";
        public int CustomImageSize { get; set; } = 50;
        public string DriverName { get; set; } = "VALMENIA";
        public string DriverNumber { get; set; } = "44";
        public bool ShowDriverName { get; set; } = true;
        public bool ShowDriverNumber { get; set; } = true;
        public int DriverFlag { get; set; } = DriverCountries.France;
        public bool ShowDriverFlag { get; set; } = true;

        public DnrIdleStyle Idle { get; set; } = new DnrIdleStyle();

        /// <summary>Clamps persisted/external values into UI ranges and removes invalid names without losing empty column visibility.</summary>
        public void Normalize()
        {
            // Two-choice options collapse any unknown value to the default, e.g. Theme 5 becomes
            // 1.
            Theme = Theme == 2 ? 2 : 1;
            BrandLogoStyle = BrandLogoStyle == 2 ? 2 : 1;
            CornerRadius = Clamp(CornerRadius, 0, 30);
            TimeFormat = TimeFormat == 12 ? 12 : 24;
            GapDigits = GapDigits == 1 ? 1 : 2;
            DeltaReference = Clamp(DeltaReference, 0, 2);
            DeltaVReference = Clamp(DeltaVReference, 0, 1);
            DeltaDigits = DeltaDigits == 3 ? 3 : 2;
            NameFormat = Clamp(NameFormat, 1, 3);
            DefaultPage = Clamp(DefaultPage, 1, 4);
            Page1LayoutType = Page1LayoutType == 2 ? 2 : 1;
            Page1Layout = Page1Layout == 2 ? 2 : 1;
            Page1HeaderLayout = Clamp(Page1HeaderLayout, 1, 3);
            // A page 1 of layout type 2 cannot use header layout 2, so that combination drops to
            // header layout 1.
            if (Page1LayoutType == 2 && Page1HeaderLayout == 2)
                Page1HeaderLayout = 1;
            Page2LayoutType = Page2LayoutType == 2 ? 2 : 1;
            Page2Layout = Page2Layout == 2 ? 2 : 1;
            Page3Layout = Page3Layout == 2 ? 2 : 1;
            Page4Layout = Page4Layout == 2 ? 2 : 1;
            // A, B and C slots index the panel choices; D slots index the wide-panel choices; page
            // 4 has no D slot.
            Page1A = Panel(Page1A); Page1B = Panel(Page1B); Page1C = Panel(Page1C); Page1D = Wide(Page1D);
            Page2A = Panel(Page2A); Page2B = Panel(Page2B); Page2C = Panel(Page2C); Page2D = Wide(Page2D);
            Page3A = Panel(Page3A); Page3B = Panel(Page3B); Page3C = Panel(Page3C); Page3D = Wide(Page3D);
            Page4A = Panel(Page4A); Page4B = Panel(Page4B); Page4C = Panel(Page4C);
            OpponentsByClass = Clamp(OpponentsByClass, 1, 3);
            RelativeByClass = RelativeByClass == 2 ? 2 : 1;
            // Here any value other than 1 becomes 2, which is the default for this option.
            LeaderboardByClass = LeaderboardByClass == 1 ? 1 : 2;
            // Null becomes the keys marked DefaultOn; unknown keys are removed and duplicates
            // dropped, while an empty array stays empty, so all columns can be hidden.
            Columns = (Columns ?? DnrRaceControlColumns.All.Where(c => c.DefaultOn).Select(c => c.Key)).Where(k => DnrRaceControlColumns.All.Any(c => c.Key == k)).Distinct().ToArray();
            TyreMainData = Clamp(TyreMainData, 0, 3);
            TyreSecondaryData = Clamp(TyreSecondaryData, 0, 3);
            // Null becomes an empty string, and surrounding whitespace is removed.
            WebViewUrl = (WebViewUrl ?? "").Trim();
            IdleScreen = Clamp(IdleScreen, 0, 3);
            IdleCarType = Clamp(IdleCarType, 1, 4);
            CustomImagePath = CustomImagePath ?? "";
            CustomImageSize = Clamp(CustomImageSize, 10, 100);
            DriverName = DriverName ?? "";
            DriverNumber = DriverNumber ?? "";
            DriverFlag = DriverCountries.Normalize(DriverFlag);
            // A null style is replaced before its own Normalize is called, so that call never sees
            // null.
            Idle = Idle ?? new DnrIdleStyle();
            Idle.Normalize();
        }
        /// <summary>
        /// Keeps v within min..max, e.g. Clamp(45, 0, 30) gives 30 and Clamp(-3, 0, 30) gives 0.
        /// </summary>
        private static int Clamp(int v, int min, int max) { return System.Math.Max(min, System.Math.Min(max, v)); }
        /// <summary>
        /// The upper bound follows the choice list, so n panel entries allow indices 0 to n-1.
        /// </summary>
        private static int Panel(int v) { return Clamp(v, 0, DnrChoices.RcPanels.Length - 1); }
        private static int Wide(int v) { return Clamp(v, 0, DnrChoices.RcWidePanels.Length - 1); }
    }
}
