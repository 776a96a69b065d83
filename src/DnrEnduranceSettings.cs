using System;
using System.Linq;
using Newtonsoft.Json;

namespace ValmeNia.Plugin
{
    public class DnrEnduranceSettings : IDnrIdleSettings
    {
        public int Theme { get; set; } = 1;
        public bool TrueDarkMode { get; set; } = true;
        public int BrandLogoStyle { get; set; } = 1;
        public int CornerRadius { get; set; } = 8;
        public int TimeFormat { get; set; } = 24;
        public int GaugeStyle { get; set; } = 1;
        public int GaugeData { get; set; } = 1;
        public string RpmsColour1 { get; set; } = "#00AFFF";
        public string RpmsColour2 { get; set; } = "#FF0000";
        public bool CustomRpms { get; set; } = false;
        public bool ShowRedline { get; set; } = true;
        public bool ERSSoCFullBlink { get; set; } = true;
        public bool ShowSideGears { get; set; } = true;
        public bool ShowGearRedline { get; set; } = true;
        public bool SwapSpeed { get; set; } = false;
        public int DeltaPosition { get; set; }

        public bool Spotter { get; set; } = true;
        /// <summary>Zone C threshold: 0–2 (default 2).</summary>
        public int ZoneC { get; set; } = 2;
        /// <summary>Zone C for car classes faster than yours: 1–3 (default 2).</summary>
        public int OpponentsZoneCByClass { get; set; } = 2;
        /// <summary>Flag-alert visibility: 0 = always, 1 = Hide-UI only, 2 = disabled, 3 = Idle-Screen only.</summary>
        public int FlagAlerts { get; set; } = 1;
        /// <summary>Position of the blue-flag bar: 0 = under the title, 1 = at the bottom of the overlay, 2 = on the gauge (default).</summary>
        public int BlueFlagStyle { get; set; } = 2;
        /// <summary>Low-power warning: 0 = disabled, 1 = Left gauge (battery turns red), 2 = Popup (default), 3 = both.</summary>
        public int PowerWarningType { get; set; } = 2;

        public int PopUpType { get; set; } = 1;
        /// <summary>Milliseconds a warning stays on screen after it fires: 500–10000 (default 1500).</summary>
        public int AlertDuration { get; set; } = 1500;

        public bool ShowHeadlightsAlert { get; set; } = true;
        public bool ShowWheelLabels { get; set; } = true;
        public bool ShowLapRecapPractice { get; set; } = true;
        public bool ShowLapRecapQualify { get; set; } = true;
        /// <summary>How long the Lap Recap appears after a timed lap, milliseconds: 1000–15000 (default 4000).</summary>
        public int LapRecapDuration { get; set; } = 4000;
        public bool ShowLapRecapRace { get; set; } = false;
        public int LeftZone { get; set; } = 6;              // persisted by stable id
        public int RightZone { get; set; } = 12;

        /// <summary>Selected subset (true = shown, false = hidden), indexed by the stable id.</summary>
        public bool[] LeftActive { get; set; }
        public bool[] RightActive { get; set; }

        public bool ShowBrakeIndicator { get; set; } = false;
        public bool ShowBrakeTemperatures { get; set; } = true;
        /// <summary>Brake indicator glow threshold (% of full pedal press) — below it nothing shows; 5–100 % (default 80 %).</summary>
        public int BrakeIndicator { get; set; } = 80;
        public bool ShowClutch { get; set; } = true;
        public bool FuelTarget { get; set; } = false;
        public bool UseTeamName { get; set; }
        /// <summary>Target fuel value in L: 0.1–50 (default 3.0).</summary>
        public double FuelTargetValue { get; set; } = 3.0;

        public bool DynamicMap { get; set; } = true;
        public int MapZoom { get; set; } = 50;              // % of normal size (10–100)

        public int OpponentsAdzByClass { get; set; } = 2;  // 1 = none, 2 = faster (default), 3 = same & faster
        public int RelativeByClass { get; set; } = 1;      // 1 = P (overall, default), 2 = SP (same class)
        public int LeaderboardByClass { get; set; } = 2;   // 1 = P (overall), 2 = SP (same class, default)

        public int TyreMainData { get; set; } = 3;       // 0 = none, 1 = Pressure, 2 = Core, 3 = Life (default)
        public int TyreSecondaryData { get; set; } = 2;  // 0 = none, 1 = Pressure, 2 = Core (default), 3 = Life

        public int LeftQuickZone { get; set; } = 7;      // Leaderboard (default)
        public int RightQuickZone { get; set; } = 1;     // Sectors
        public int FastGlanceMode { get; set; } = 1;     // 0 = click once, 1 = click twice (default)
        public int FastGlanceDuration { get; set; } = 5;

        /// <summary>Delta / predictions reference for R1-box + Lap Recap: 0 = Theoretical, 1 = Personal best (default), 2 = Optimal (best seen in the field).</summary>
        public int DeltaReference { get; set; } = 1;
        /// <summary>Delta-V direction reference: 0 = Theoretical time, 1 = In the pit (default).</summary>
        public int DeltaVReference { get; set; } = 1;
        /// <summary>Decimals on the delta / theory / optimal display (lap + sectors): 2 (default) or 3.</summary>
        public int DeltaDigits { get; set; } = 2;
        /// <summary>Decimals on the P/SP gap column of the leaderboard: 1 or 2 (default).</summary>
        public int GapDigits { get; set; } = 2;
        /// <summary>Show the +/− sign on gaps (leaderboard, opponents, relative): on (default) or off.</summary>
        public bool GapShowSign { get; set; } = true;

        /// <summary>How to show driver names (leaderboard / opponents / relative):
        /// 1 = full (first, middle, last), 2 = first + last, 3 = first + last initial.</summary>
        public int NameFormat { get; set; } = 1;
        public bool ShowIRatingGain { get; set; } = true;

        public int IdleScreen { get; set; } = 0;             // 0 = Off, 1 = Logo (brand), 2 = Driver (name/number/flag), 3 = Car image (placeholder/custom)
        public int IdleCarType { get; set; } = 2;            // 1 = Auto (follow the current car class), 2/3/4/5/6 = that class (GT3 / Hypercar / LMP2 / LMP3 / GTE)

        /// <summary>Backgrounds/colours/fonts of the Idle screen — see <see cref="DnrIdleStyle"/>.
        /// The Idle-screen car image comes from <see cref="CustomImagePath"/> below.</summary>
        public DnrIdleStyle Idle { get; set; } = new DnrIdleStyle();
        public bool Animated { get; set; } = false;

        /// <summary>Optional custom image for the Idle screen's car. Leave empty to show the placeholder.</summary>
        public string CustomImagePath { get; set; } = "";
        /// <summary>Size of the Idle screen's car graphic, as % of its space: 10–100 (default 50).</summary>
        public int CustomImageSize { get; set; } = 50;
        public string DriverName { get; set; } = "VALMENIA";
        public string DriverNumber { get; set; } = "44";
        public bool ShowDriverName { get; set; } = true;
        public bool ShowDriverNumber { get; set; } = true;
        /// <summary>Selected country code for the Idle-screen driver flag (numeric, default 87); see <see cref="DriverCountries"/>.</summary>
        public int DriverFlag { get; set; } = DriverCountries.France;
        public bool ShowDriverFlag { get; set; } = true;

        /// <summary>ADZ button names, in the stable id order (id i = the i-th name below).</summary>
        public static readonly string[] AdzNames =
        {
            "Lap Times", "Sectors", "Fuel", "Virtual Energy (LMU)", "Map",
            "Opponents", "Relative", "Leaderboard", "Tyres", "Inputs",
            "Radar", "Pit View (iRacing)", "Damage", "Lap History", "Track Rivals",
        };
        /// <summary>Number of ADZ buttons (stable ids 0–14).</summary>
        public const int AdzCount = 15;
        /// <summary>Stable id of the Track Rivals ADZ (index into AdzNames) — hidden by default.</summary>
        private const int TrackRivals = 14;

        /// <summary>
        /// Rewrites every ranged field in place so the rest of the overlay can use the values
        /// without checking them; a value already in range stays as it is.
        /// </summary>
        public void Normalize()
        {
            LeftActive = NormalizeActive(LeftActive);
            RightActive = NormalizeActive(RightActive);
            Theme = Clamp(Theme, 1, 3);
            // Any value other than 2, including 0 or negatives, becomes 1.
            BrandLogoStyle = BrandLogoStyle == 2 ? 2 : 1;
            CornerRadius = Clamp(CornerRadius, 0, 30);
            // Only 12 is kept; any other value, such as 0 or 13, becomes 24.
            TimeFormat = TimeFormat == 12 ? 12 : 24;
            GaugeStyle = GaugeStyle == 2 ? 2 : 1;
            GaugeData = Clamp(GaugeData, 0, 3);
            RpmsColour1 = Hex(RpmsColour1, "#00AFFF");
            RpmsColour2 = Hex(RpmsColour2, "#FF0000");
            DeltaPosition = DeltaPosition == 1 ? 1 : 0;
            ZoneC = Clamp(ZoneC, 0, 2);
            OpponentsZoneCByClass = Clamp(OpponentsZoneCByClass, 1, 3);
            FlagAlerts = Clamp(FlagAlerts, 0, 3);
            BlueFlagStyle = Clamp(BlueFlagStyle, 0, 2);
            PowerWarningType = Clamp(PowerWarningType, 0, 3);
            PopUpType = Clamp(PopUpType, 0, 3);
            // A saved 200 becomes 500, and 60000 becomes 10000.
            AlertDuration = Clamp(AlertDuration, 500, 10000);
            LapRecapDuration = Clamp(LapRecapDuration, 1000, 15000);
            // AdzCount - 1 is 14, so a zone id past Track Rivals snaps to Track Rivals.
            LeftZone = Clamp(LeftZone, 0, AdzCount - 1);
            RightZone = Clamp(RightZone, 0, AdzCount - 1);
            MapZoom = Clamp(MapZoom, 10, 100);
            OpponentsAdzByClass = Clamp(OpponentsAdzByClass, 1, 3);
            RelativeByClass = RelativeByClass == 2 ? 2 : 1;
            // This reverses the pattern of the line above: everything except 1 becomes 2, which
            // matches the default.
            LeaderboardByClass = LeaderboardByClass == 1 ? 1 : 2;
            TyreMainData = Clamp(TyreMainData, 0, 3);
            TyreSecondaryData = Clamp(TyreSecondaryData, 0, 3);
            BrakeIndicator = Clamp(BrakeIndicator, 5, 100);
            // NaN needs its own check because Math.Max and Math.Min pass NaN through; infinities
            // clamp to 0.1 or 50.
            FuelTargetValue = double.IsNaN(FuelTargetValue) ? 3.0 : Math.Max(0.1, Math.Min(50.0, FuelTargetValue));
            // Quick zones allow -1 below the first stable id, unlike LeftZone and RightZone, which
            // start at 0.
            LeftQuickZone = Clamp(LeftQuickZone, -1, AdzCount - 1);
            RightQuickZone = Clamp(RightQuickZone, -1, AdzCount - 1);
            // Any nonzero value counts as click twice, so 5 becomes 1.
            FastGlanceMode = FastGlanceMode != 0 ? 1 : 0;
            FastGlanceDuration = Clamp(FastGlanceDuration, 1, 30);
            DeltaReference = Clamp(DeltaReference, 0, 2);
            DeltaVReference = Clamp(DeltaVReference, 0, 1);
            DeltaDigits = DeltaDigits == 3 ? 3 : 2;
            GapDigits = GapDigits == 1 ? 1 : 2;
            NameFormat = Clamp(NameFormat, 1, 3);
            IdleScreen = Clamp(IdleScreen, 0, 3);
            IdleCarType = Clamp(IdleCarType, 1, 6);
            // Null only becomes empty; the text is not trimmed, and an empty value is kept as it
            // is.
            CustomImagePath = CustomImagePath ?? "";
            CustomImageSize = Clamp(CustomImageSize, 10, 100);
            // A null name becomes empty, not the class default, and the same holds for the number
            // below.
            DriverName = DriverName ?? "";
            DriverNumber = DriverNumber ?? "";
            DriverFlag = DriverCountries.Normalize(DriverFlag);
            // This must come before the call below, since a null Idle from the saved data would
            // throw there.
            Idle = Idle ?? new DnrIdleStyle();
            Idle.Normalize();
        }
        /// <summary>
        /// This expects min &lt;= max; out-of-range values snap to the nearer bound, e.g. Clamp(45,
        /// 0, 30) = 30.
        /// </summary>
        private static int Clamp(int v, int min, int max) { return Math.Max(min, Math.Min(max, v)); }
        private static string Hex(string value, string fallback)
        {
            // Null becomes empty and then fails the length check, so null always yields the
            // fallback; a missing '#' is accepted.
            string v = (value ?? "").Trim().TrimStart('#');
            // Only the first two digits are dropped, so "#80FF0000" becomes "#FF0000"; any other
            // length, such as the short "#F00", falls back.
            if (v.Length == 8) v = v.Substring(2);                    // accept AARRGGBB → RRGGBB
            if (v.Length != 6 || !v.All(System.Uri.IsHexDigit)) return fallback;
            return "#" + v.ToUpperInvariant();
        }

        /// <summary>Missing or wrong-length selections fall back to every button shown except Track Rivals;
        /// if nothing would be shown, the first button is.</summary>
        private static bool[] NormalizeActive(bool[] current)
        {
            // A fresh array is built on every call, so the result never shares storage with the
            // array that was passed in.
            bool[] v = Enumerable.Range(0, AdzCount).Select(i => i != TrackRivals).ToArray();   // Track Rivals hidden by default
            // A saved array of any other length is thrown away whole rather than padded or cut, so
            // a 14-entry array ends up with the defaults.
            if (current != null && current.Length == AdzCount) Array.Copy(current, v, AdzCount);
            // An all-false selection turns on stable id 0 (Lap Times) only, leaving the other
            // buttons hidden.
            if (!v.Any(s => s)) v[0] = true;
            return v;
        }
    }
}
