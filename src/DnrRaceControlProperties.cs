/*
 * Publishes the Race Control settings to SimHub as properties named DNRRC.Dash.<name>. Each
 * property is attached as a delegate that calls the settings function when read, so edits made in
 * the panel show up without attaching again. For every timing column it also publishes a left
 * position and a visibility flag at two container widths. These come from
 * DnrRaceControlColumns.Layout, which packs the enabled columns from the right edge and caches the
 * result per width for as long as the Columns array stays the same instance.
 */
using SimHub.Plugins;
using System;
using System.Collections.Generic;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Values the Race Control dashboard reads through its data binding.
    /// </summary>
    internal static class DnrRaceControlProperties
    {
        public const string Prefix = "DNRRC.";

        public static void Attach(PluginManager pluginManager, Func<DnrRaceControlSettings> settings)
        {
            // Every property is attached with the plugin type as its owner.
            var owner = typeof(ValmeNiaPlugin);
            // RoadTheme and RCTheme both report the same Theme value.
            AttachDash<int>("RoadTheme", () => settings().Theme);
            AttachDash<int>("RCTheme", () => settings().Theme);
            AttachDash<bool>("RCDarkMode", () => settings().DarkMode);
            AttachDash<int>("RCBrandLogoStyle", () => settings().BrandLogoStyle);
            AttachDash<int>("RCCornerRadius", () => settings().CornerRadius);
            AttachDash<bool>("RCShowMap", () => settings().ShowMap);
            AttachDash<int>("RCTimeFormat", () => settings().TimeFormat);
            AttachDash<int>("RCGapDigits", () => settings().GapDigits);
            AttachDash<bool>("RCGapShowSign", () => settings().GapShowSign);
            AttachDash<int>("RCDeltaPreferredReference", () => settings().DeltaReference);
            AttachDash<int>("RCDeltaVPreferredReference", () => settings().DeltaVReference);
            AttachDash<int>("RCDeltaDigits", () => settings().DeltaDigits);
            AttachDash<int>("RCNameFormat", () => settings().NameFormat);
            AttachDash<bool>("RCUseTeamName", () => settings().UseTeamName);
            AttachDash<int>("RCDefaultPage", () => settings().DefaultPage);
            AttachDash<int>("RCPage1LayoutType", () => settings().Page1LayoutType);
            AttachDash<int>("RCPage1Layout", () => settings().Page1Layout);
            AttachDash<int>("RCPage1HeaderLayout", () => settings().Page1HeaderLayout);
            AttachDash<int>("RCPage1A", () => settings().Page1A);
            AttachDash<int>("RCPage1B", () => settings().Page1B);
            AttachDash<int>("RCPage1C", () => settings().Page1C);
            AttachDash<int>("RCPage1D", () => settings().Page1D);
            AttachDash<int>("RCPage2LayoutType", () => settings().Page2LayoutType);
            AttachDash<int>("RCPage2Layout", () => settings().Page2Layout);
            AttachDash<int>("RCPage2A", () => settings().Page2A);
            AttachDash<int>("RCPage2B", () => settings().Page2B);
            AttachDash<int>("RCPage2C", () => settings().Page2C);
            AttachDash<int>("RCPage2D", () => settings().Page2D);
            AttachDash<int>("RCPage3Layout", () => settings().Page3Layout);
            AttachDash<int>("RCPage3A", () => settings().Page3A);
            AttachDash<int>("RCPage3B", () => settings().Page3B);
            AttachDash<int>("RCPage3C", () => settings().Page3C);
            AttachDash<int>("RCPage3D", () => settings().Page3D);
            AttachDash<int>("RCPage4Layout", () => settings().Page4Layout);
            AttachDash<int>("RCPage4A", () => settings().Page4A);
            AttachDash<int>("RCPage4B", () => settings().Page4B);
            AttachDash<int>("RCPage4C", () => settings().Page4C);
            // RCUltrawide always reports false.
            AttachDash<bool>("RCUltrawide", () => false);
            AttachDash<int>("RCOpponentsByClass", () => settings().OpponentsByClass);
            AttachDash<int>("RCRelativeByClass", () => settings().RelativeByClass);
            AttachDash<int>("RCLeaderboardByClass", () => settings().LeaderboardByClass);
            AttachDash<bool>("RCShowOtherClasses", () => settings().ShowOtherClasses);
            AttachDash<bool>("RCLeaderboardTeamDriver", () => settings().LeaderboardTeamDriver);
            AttachDash<int>("RCTyreMainData", () => settings().TyreMainData);
            AttachDash<int>("RCTyreSecondaryData", () => settings().TyreSecondaryData);
            AttachDash<bool>("RCShowBrakeTemperatures", () => settings().ShowBrakeTemperatures);
            AttachDash<bool>("RCShowClutch", () => settings().ShowClutch);
            AttachDash<string>("RCWebViewUrl", () => settings().WebViewUrl);
            AttachDash<int>("RCIdleScreen", () => settings().IdleScreen);
            AttachDash<int>("RCIdleCarType", () => settings().IdleCarType);
            AttachDash<bool>("RCAnimated", () => settings().Animated);
            AttachDash<string>("RCCustomImagePath", () => settings().CustomImagePath);
            AttachDash<int>("RCCustomImageSize", () => settings().CustomImageSize);
            // The idle background, style and colour values come from the nested Idle settings, not
            // from the top-level settings.
            AttachDash<string>("RCCustomBackgroundPath", () => settings().Idle.CustomBackgroundPath);
            AttachDash<string>("RCDriverName", () => settings().DriverName);
            AttachDash<string>("RCDriverNumber", () => settings().DriverNumber);
            AttachDash<bool>("RCShowDriverName", () => settings().ShowDriverName);
            AttachDash<bool>("RCShowDriverNumber", () => settings().ShowDriverNumber);
            AttachDash<int>("RCDriverFlag", () => settings().DriverFlag);
            AttachDash<bool>("RCShowDriverFlag", () => settings().ShowDriverFlag);
            AttachDash<int>("RCStyleType", () => settings().Idle.Style);
            AttachDash<int>("RCGradientType", () => settings().Idle.Gradient);
            AttachDash<int>("RCBgColoursCount", () => settings().Idle.ColourCount);
            AttachDash<string>("RCBgColour1", () => settings().Idle.Colour1);
            AttachDash<string>("RCBgColour2", () => settings().Idle.Colour2);
            AttachDash<string>("RCBgColour3", () => settings().Idle.Colour3);
            // The name and number colours are converted with DnrIdleStyle.Argb before being
            // published as strings.
            AttachDash<string>("RCDriverNameColour", () => DnrIdleStyle.Argb(settings().Idle.NameColour));
            AttachDash<string>("RCDriverNumberColour", () => DnrIdleStyle.Argb(settings().Idle.NumberColour));

            foreach (var c in DnrRaceControlColumns.All)
            {
                // Each lambda below captures the key of its own iteration.
                var key = c.Key;
                // Every read calls Layout. While Columns is the same array, Layout returns the
                // cached dictionary, so the four properties of each column cost only lookups.
                AttachDash<int>("RCColumns." + key + ".Left", () =>
                    DnrRaceControlColumns.Layout(DnrRaceControlColumns.StandardWidth, settings().Columns)[key]);
                AttachDash<bool>("RCColumns." + key + ".Visible", () =>
                    DnrRaceControlColumns.Layout(DnrRaceControlColumns.StandardWidth, settings().Columns)[key] >= 0);
                AttachDash<int>("RCColumnsExtended." + key + ".Left", () =>
                    DnrRaceControlColumns.Layout(DnrRaceControlColumns.ExtendedWidth, settings().Columns)[key]);
                AttachDash<bool>("RCColumnsExtended." + key + ".Visible", () =>
                    DnrRaceControlColumns.Layout(DnrRaceControlColumns.ExtendedWidth, settings().Columns)[key] >= 0);
            }

            // Names combine as Prefix + "Dash." + name, for example DNRRC.Dash.RCTheme or
            // DNRRC.Dash.RCColumns.Gap.Left.
            void AttachDash<T>(string name, Func<T> value) =>
                pluginManager.AttachDelegate(Prefix + "Dash." + name, owner, value);
        }
    }

    /// <summary>
    /// Timing table columns and their left positions, packed from the right edge of a container
    /// of the given width. A column that is disabled or does not fit gets -1.
    /// </summary>
    internal static class DnrRaceControlColumns
    {
        /// <summary>
        /// These two widths are the only container widths passed to Layout in the code shown, so
        /// the cache holds at most two entries.
        /// </summary>
        public const int StandardWidth = 790;
        public const int ExtendedWidth = 1100;

        public class Column
        {
            public string Key { get; }
            public string Label { get; }
            public int Width { get; }
            public bool DefaultOn { get; }

            public Column(string key, string label, int width, bool defaultOn = true)
            {
                Key = key; Label = label; Width = width; DefaultOn = defaultOn;
            }
        }

        /// <summary>
        /// The order matters. Compute walks from the last entry, so Delta3 sits rightmost, and the
        /// entries near the start are the first to be dropped when space runs out.
        /// </summary>
        public static readonly Column[] All =
        {
            new Column("IRatingGain", "iRating Gain", 42, false),
            new Column("Incident",    "Incidents",    30),
            new Column("Tyres",       "Tyres",        18),
            new Column("P2P",         "Push-to-Pass", 40, false),
            new Column("Avg5",        "Avg 5 Laps",   92),
            new Column("Avg10",       "Avg 10 Laps",  92),
            new Column("Last",        "Last Lap",     92),
            new Column("Best",        "Best Lap",     92),
            new Column("Sector1",     "Sector 1",     62, false),
            new Column("Sector2",     "Sector 2",     62, false),
            new Column("Sector3",     "Sector 3",     62, false),
            new Column("Pit",         "Pit",          48),
            new Column("Stint",       "Stint",        48, false),
            new Column("Stop",        "Stop Duration",62, false),
            new Column("Lap",         "Lap",          48),
            new Column("Gap",         "Interval",     48),
            new Column("PlayerGap",   "Gap to Player",48, false),
            new Column("Delta",       "Delta",        48),
            new Column("Delta2",      "Delta, Lap Before",  48, false),
            new Column("Delta3",      "Delta, Two Laps Back",48, false),
        };

        /// <summary>
        /// Each container width has one entry, holding the enabled array it was computed from and
        /// the resulting positions.
        /// </summary>
        private static readonly Dictionary<int, (string[] Order, Dictionary<string, int> Left)> Cache =
            new Dictionary<int, (string[], Dictionary<string, int>)>();

        public static Dictionary<string, int> Layout(int containerWidth, string[] enabled)
        {
            lock (Cache)
            {
                // Order == enabled compares array references, not contents. A new array with the
                // same keys triggers a recompute, so a caller that changes columns must assign a
                // new array rather than edit the old one in place.
                if (Cache.TryGetValue(containerWidth, out var hit) && hit.Order == enabled) return hit.Left;
                // A null list is treated as empty, so every column gets -1. The null is still
                // cached, and the next null call hits the cache.
                var layout = Compute(containerWidth, enabled ?? new string[0]);
                // The result replaces the earlier entry for this width. The returned dictionary is
                // shared with the cache, so callers must not modify it.
                Cache[containerWidth] = (enabled, layout);
                return layout;
            }
        }

        private static Dictionary<string, int> Compute(int containerWidth, ICollection<string> enabled)
        {
            var left = new Dictionary<string, int>();
            // Margin is the gap left to the left of each placed column.
            const int margin = 10;
            // Positions start 5 units inside the right edge. Cap adds up the width plus margin of
            // every column placed so far.
            var limit = containerWidth - 5;
            var cap = 0;
            var pos = containerWidth - 5;
            // Last column first, packed leftwards from the right edge.
            for (var i = All.Length - 1; i >= 0; i--)
            {
                var column = All[i];
                // Worked example at width 790 with Delta, Gap and Lap enabled: limit and pos start
                // at 785. Delta3, Delta2 and PlayerGap get -1. Delta lands at 737, leaving pos at
                // 727 and cap at 58. Gap lands at 679 and Lap at 621. A column that does not fit
                // is skipped, but a narrower one further left can still be placed.
                if (!enabled.Contains(column.Key) || cap + column.Width + margin > limit)
                {
                    left[column.Key] = -1;
                    continue;
                }
                pos -= column.Width;
                left[column.Key] = pos;
                pos -= margin;
                cap += column.Width + margin;
            }
            return left;
        }
    }
}
