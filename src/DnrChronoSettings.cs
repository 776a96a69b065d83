using System;
using System.Linq;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Settings of the Chrono dashboard as they are saved. Normalize must run after loading so
    /// every value falls in a range the Chrono tab can show and the dashboard can read.
    /// </summary>
    public class DnrChronoSettings : IDnrIdleSettings
    {
        // Look & feel
        public int Theme { get; set; } = 1;                  // 1 = dark, 2 = light
        public bool DarkMode { get; set; } = true;

        // Delta
        /// <summary>Dual delta LEDs on (true) or off.</summary>
        public bool DeltaLeds { get; set; } = true;
        /// <summary>Speed difference, km/h, beyond which the right LED lights: 0.5–50 (default 5).</summary>
        public double DeltaLedsThreshold { get; set; } = 5.0;
        /// <summary>Delta reference: 0 = last lap, 1 = best lap of the session (default), 2 = all-time best.</summary>
        public int DeltaReference { get; set; } = 1;
        /// <summary>Delta-V reference: 0 = last lap, 1 = best lap of the session (default).</summary>
        public int DeltaVReference { get; set; } = 1;
        /// <summary>Lap timer: 1 = running time, 2 = estimated time (default).</summary>
        public int CurrentLapTime { get; set; } = 2;
        /// <summary>Decimals on the delta: 2 (default) or 3.</summary>
        public int DeltaDigits { get; set; } = 2;

        // Header & misc
        public int HeaderLeft { get; set; } = 1;             // 1 = temperatures, 2 = screen title
        public int HeaderRight { get; set; } = 1;            // 1 = position, 2 = fuel / energy, 3 = clock
        public int TimeFormat { get; set; } = 24;            // 24 or 12
        public int FlagType { get; set; } = 1;               // 0 = off, 1 = on
        public int PitIndicatorType { get; set; } = 1;
        public int PopUpType { get; set; } = 1;
        public int PowerWarningType { get; set; } = 1;
        /// <summary>Blue flag: 0 = classic, 1 = with car class, 2 = with class position (default).</summary>
        public int BlueFlagStyle { get; set; } = 2;

        // Lap recap
        public bool ShowLapRecapPractice { get; set; } = true;
        public bool ShowLapRecapQualify { get; set; } = true;
        public bool ShowLapRecapRace { get; set; } = false;

        // Timing tower and tyres
        public int OpponentsByClass { get; set; } = 2;       // 1, 3 or 2, in the order of the tab's choices
        public int RelativeByClass { get; set; } = 1;        // 1 = P (overall, default), 2 = SP (same class)
        public int LeaderboardByClass { get; set; } = 2;     // 1 = P (overall), 2 = SP (same class, default)
        public int TyreMainData { get; set; } = 3;           // 0 = none, 1..3 = the tyre value shown
        public int TyreSecondaryData { get; set; } = 2;
        public bool ShowBrakeTemperatures { get; set; } = true;
        public int MapZoom { get; set; } = 50;               // % of normal size (10–100)
        /// <summary>1 = full name, 2 = first + last, 3 = first + last initial.</summary>
        public int NameFormat { get; set; } = 1;
        public bool UseTeamName { get; set; }

        // Overlay position on the Racelogic screen
        public double TopPosition { get; set; } = 0;         // px
        public double LeftPosition { get; set; } = 0;        // px
        /// <summary>Overlay scale: 0.1–5 (default 1).</summary>
        public double Scale { get; set; } = 1.0;

        /// <summary>Which screens the dashboard cycles through (true = shown), indexed like <see cref="ScreenNames"/>.</summary>
        public bool[] ActiveScreens { get; set; } = NormalizeActive(null);

        // Screen idle
        public int IdleScreen { get; set; } = 0;             // 0 = DNR, 1 = driver, 2 = logo, 3 = car
        public int IdleCarType { get; set; } = 1;            // 1..4, see DnrChoices.Cars4
        public bool Animated { get; set; } = false;
        public string CustomImagePath { get; set; } = "";
        public int CustomImageSize { get; set; } = 50;
        public string DriverName { get; set; } = "VALMENIA";
        public string DriverNumber { get; set; } = "44";
        public bool ShowDriverName { get; set; } = true;
        public bool ShowDriverNumber { get; set; } = true;
        public int DriverFlag { get; set; } = DriverCountries.France;
        public bool ShowDriverFlag { get; set; } = true;

        public DnrIdleStyle Idle { get; set; } = new DnrIdleStyle();

        /// <summary>Chrono screen names, one for each picture of DnrChoices.ChronoScreenImages and in its order.</summary>
        public static readonly string[] ScreenNames =
        {
            "Lap Time", "Delta", "Sectors", "Speedometer", "Fuel", "Energy",
            "Tyres", "Pit View", "Car Settings", "Inputs", "Session", "Radar / Spotter",
            "Track Map", "Leaderboard", "Relative", "Opponents", "Gear & Speed", "Stint",
        };

        /// <summary>
        /// Rewrites every ranged field in place; a value already in range stays as it is.
        /// </summary>
        public void Normalize()
        {
            ActiveScreens = NormalizeActive(ActiveScreens);
            // A two-way choice turns anything except its alternative value into the default.
            Theme = Theme == 2 ? 2 : 1;
            DeltaLedsThreshold = Finite(DeltaLedsThreshold, 5.0, 0.5, 50.0);
            DeltaReference = Clamp(DeltaReference, 0, 2);
            DeltaVReference = Clamp(DeltaVReference, 0, 1);
            CurrentLapTime = CurrentLapTime == 1 ? 1 : 2;
            DeltaDigits = DeltaDigits == 3 ? 3 : 2;
            HeaderLeft = HeaderLeft == 2 ? 2 : 1;
            HeaderRight = Clamp(HeaderRight, 1, 3);
            TimeFormat = TimeFormat == 12 ? 12 : 24;
            FlagType = FlagType == 0 ? 0 : 1;
            PitIndicatorType = PitIndicatorType == 0 ? 0 : 1;
            PopUpType = PopUpType == 0 ? 0 : 1;
            PowerWarningType = PowerWarningType == 0 ? 0 : 1;
            BlueFlagStyle = Clamp(BlueFlagStyle, 0, 2);
            OpponentsByClass = Clamp(OpponentsByClass, 1, 3);
            RelativeByClass = RelativeByClass == 2 ? 2 : 1;
            LeaderboardByClass = LeaderboardByClass == 1 ? 1 : 2;
            TyreMainData = Clamp(TyreMainData, 0, 3);
            TyreSecondaryData = Clamp(TyreSecondaryData, 0, 3);
            MapZoom = Clamp(MapZoom, 10, 100);
            NameFormat = Clamp(NameFormat, 1, 3);
            // Positions may be negative, so only a value that is not a finite number is reset.
            TopPosition = IsFinite(TopPosition) ? TopPosition : 0;
            LeftPosition = IsFinite(LeftPosition) ? LeftPosition : 0;
            Scale = Finite(Scale, 1.0, 0.1, 5.0);
            IdleScreen = Clamp(IdleScreen, 0, 3);
            IdleCarType = Clamp(IdleCarType, 1, 4);
            CustomImagePath = CustomImagePath ?? "";
            CustomImageSize = Clamp(CustomImageSize, 10, 100);
            DriverName = DriverName ?? "";
            DriverNumber = DriverNumber ?? "";
            DriverFlag = DriverCountries.Normalize(DriverFlag);
            // The null is replaced before the call below, so a missing idle block cannot throw.
            Idle = Idle ?? new DnrIdleStyle();
            Idle.Normalize();
        }

        private static int Clamp(int v, int min, int max) { return Math.Max(min, Math.Min(max, v)); }

        private static bool IsFinite(double v) { return !double.IsNaN(v) && !double.IsInfinity(v); }

        /// <summary>
        /// NaN and the infinities give the fallback; any other value is clamped to min..max.
        /// </summary>
        private static double Finite(double v, double fallback, double min, double max)
        {
            return IsFinite(v) ? Math.Max(min, Math.Min(max, v)) : fallback;
        }

        /// <summary>Missing or wrong-length selections fall back to every screen shown; if nothing
        /// would be shown, the first screen is.</summary>
        private static bool[] NormalizeActive(bool[] current)
        {
            // A fresh array is built on every call, so the result never shares storage with the
            // array that was passed in.
            bool[] v = Enumerable.Repeat(true, ScreenNames.Length).ToArray();
            if (current != null && current.Length == ScreenNames.Length) Array.Copy(current, v, v.Length);
            if (!v.Any(s => s)) v[0] = true;
            return v;
        }
    }
}
