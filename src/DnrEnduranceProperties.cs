using System;
using System.Collections.Generic;
using GameReaderCommon;
using SimHub.Plugins;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Publishes the add-on's dashboard properties. Shared values go under "DNR." once. Each
    /// dashboard variant calls Attach with its own prefix, so both variants read the same settings
    /// under different names.
    /// </summary>
    internal static class DnrEnduranceProperties
    {
        /// <summary>
        /// Prefixes end in a dot because keys are appended directly, giving for example
        /// "DNR8.Dash.RoadTheme".
        /// </summary>
        public const string Dash8Prefix = "DNR8.";
        public const string Dash68Prefix = "DNR68.";

        /// <summary>
        /// Fixed defaults published under "DNR." whichever dashboard variant reads them. These
        /// values never change after attach.
        /// </summary>
        private static readonly Dictionary<string, object> SharedFixed = new Dictionary<string, object>
        {
            ["EngineStart"] = true,
            ["Flags"] = true,
            ["Spotter"] = true,
            ["SpotterDistance"] = 5,
            ["SpotterFreqClose"] = 150,
            ["SpotterFreqFar"] = 300,
            ["GenericRpmsColour"] = 2,
            ["GenericRpmsStyle"] = 1,
            ["TelemetryBrightness"] = 100
        };

        /// <summary>
        /// These keys already include the "Dash." segment, so prefix plus key follows the same
        /// naming as the settings-backed properties.
        /// </summary>
        private static readonly Dictionary<string, object> DashFixed = new Dictionary<string, object>
        {
            ["Dash.CoPilotTheme"] = 1,
            ["Dash.InvisibleDashWaterMark"] = true,
            ["Dash.RCLeaderboardTeamDriver"] = false,
            ["Dash.RoadDataSource"] = 1,
            ["Dash.RoadInvisibleDash"] = false,
            ["Dash.RoadShowBavarianEditMode"] = true,
            ["Dash.RoadShowControlPanel"] = false,
            ["Dash.RoadShowTouchControls"] = false
        };

        /// <summary>
        /// Attaches the shared fixed values and the lap history. It does not depend on a dashboard
        /// prefix.
        /// </summary>
        public static void AttachShared(PluginManager pluginManager, DnrLiveData live)
        {
            var owner = typeof(ValmeNiaPlugin);
            foreach (var kv in SharedFixed)
            {
                // Each delegate captures its own entry's value, so every property reports only the
                // default it was attached with.
                var value = kv.Value;
                pluginManager.AttachDelegate("DNR." + kv.Key, owner, () => value);
            }

            // Reads live.Last7Laps on every evaluation, so the property follows the current
            // history rather than a snapshot taken at attach time.
            pluginManager.AttachDelegate("DNR.Data.Last7LapsData", owner, () => live.Last7Laps);
        }

        /// <summary>
        /// The settings delegate is invoked on every read. If the settings object is replaced, the
        /// properties report the new one without reattaching.
        /// </summary>
        public static void Attach(PluginManager pluginManager, string prefix, Func<DnrEnduranceSettings> settings)
        {
            var owner = typeof(ValmeNiaPlugin);
            foreach (var kv in DashFixed)
            {
                // Captured per entry, so each property keeps its own fixed value.
                var value = kv.Value;
                pluginManager.AttachDelegate(prefix + kv.Key, owner, () => value);
            }

            // Builds names as prefix + "Dash." + name. For example, "DNR68." and "RoadTheme" give
            // "DNR68.Dash.RoadTheme".
            void A<T>(string name, Func<T> value) => pluginManager.AttachDelegate(prefix + "Dash." + name, owner, value);

            A("RoadTheme", () => settings().Theme);
            A("RoadDarkMode", () => settings().TrueDarkMode);
            A("RoadBrandLogoStyle", () => settings().BrandLogoStyle);
            A("RoadCornerRadius", () => settings().CornerRadius);
            A("RoadTimeFormat", () => settings().TimeFormat);
            A("RoadGaugeStyle", () => settings().GaugeStyle);
            A("RoadGaugeData", () => settings().GaugeData);
            A("RoadCustomRpms", () => settings().CustomRpms);
            A("RoadRpmsColour1", () => settings().RpmsColour1);
            A("RoadRpmsColour2", () => settings().RpmsColour2);
            A("RoadShowRedline", () => settings().ShowRedline);
            A("RoadERSSoCFullBlink", () => settings().ERSSoCFullBlink);
            A("RoadSwapSpeed", () => settings().SwapSpeed);
            A("RoadShowSideGears", () => settings().ShowSideGears);
            A("RoadShowGearRedline", () => settings().ShowGearRedline);
            A("RoadSpotter", () => settings().Spotter);
            A("RoadDeltaPosition", () => settings().DeltaPosition);
            A("RoadZoneCType", () => settings().ZoneC);
            A("RoadOpponentsZoneCByClass", () => settings().OpponentsZoneCByClass);
            A("RoadFlagType", () => settings().FlagAlerts);
            A("RoadBlueFlagStyle", () => settings().BlueFlagStyle);
            A("RoadPowerWarningType", () => settings().PowerWarningType);
            A("RoadPopUpType", () => settings().PopUpType);
            A("RoadAlertDuration", () => settings().AlertDuration);
            A("RoadShowHeadlightsAlert", () => settings().ShowHeadlightsAlert);
            A("RoadShowWheelLabels", () => settings().ShowWheelLabels);
            A("RoadShowLapRecapPractice", () => settings().ShowLapRecapPractice);
            A("RoadShowLapRecapQualify", () => settings().ShowLapRecapQualify);
            A("RoadShowLapRecapRace", () => settings().ShowLapRecapRace);
            A("RoadLapRecapPopUpDuration", () => settings().LapRecapDuration);
            A("RoadLeftAdz", () => settings().LeftZone);
            A("RoadRightAdz", () => settings().RightZone);
            A("RoadLeftActiveAdz", () => settings().LeftActive);
            A("RoadRightActiveAdz", () => settings().RightActive);
            A("RoadMapDynamic", () => settings().DynamicMap);
            A("RoadMapZoom", () => settings().MapZoom);
            A("RoadOpponentsAdzByClass", () => settings().OpponentsAdzByClass);
            A("RoadRelativeByClass", () => settings().RelativeByClass);
            A("RoadLeaderboardByClass", () => settings().LeaderboardByClass);
            A("RoadTyreMainData", () => settings().TyreMainData);
            A("RoadTyreSecondaryData", () => settings().TyreSecondaryData);
            A("RoadShowBrakeTemperatures", () => settings().ShowBrakeTemperatures);
            A("RoadShowBrakeIndicator", () => settings().ShowBrakeIndicator);
            A("RoadBrakeIndicator", () => settings().BrakeIndicator);
            A("RoadShowClutch", () => settings().ShowClutch);
            A("RoadLapHistoryFuelTarget", () => settings().FuelTarget);
            A("RoadLapHistoryFuelTargetValue", () => settings().FuelTargetValue);
            A("RoadLeftQAdz", () => settings().LeftQuickZone);
            A("RoadRightQAdz", () => settings().RightQuickZone);
            // Evaluated from the whole settings object on every read, not stored as a setting.
            A("QuickGlance", () => FastGlance.IsActive(settings()));
            A("RoadDeltaPreferredReference", () => settings().DeltaReference);
            A("RoadDeltaVPreferredReference", () => settings().DeltaVReference);
            A("RoadDeltaDigits", () => settings().DeltaDigits);
            A("RoadGapDigits", () => settings().GapDigits);
            A("RoadGapShowSign", () => settings().GapShowSign);
            A("RoadNameFormat", () => settings().NameFormat);
            A("RoadUseTeamName", () => settings().UseTeamName);
            A("RoadShowIRatingGain", () => settings().ShowIRatingGain);
            A("RoadIdleScreen", () => settings().IdleScreen);
            A("RoadIdleCarType", () => settings().IdleCarType);
            A("Animated", () => settings().Animated);
            A("CustomImagePath", () => settings().CustomImagePath);
            A("CustomImageSize", () => settings().CustomImageSize);
            // The idle-screen values come from the nested Idle object rather than the top-level
            // settings.
            A("CustomBackgroundPath", () => settings().Idle.CustomBackgroundPath);
            A("DriverName", () => settings().DriverName);
            A("DriverNumber", () => settings().DriverNumber);
            A("ShowDriverName", () => settings().ShowDriverName);
            A("ShowDriverNumber", () => settings().ShowDriverNumber);
            A("DriverFlag", () => settings().DriverFlag);
            A("ShowDriverFlag", () => settings().ShowDriverFlag);
            A("StyleType", () => settings().Idle.Style);
            A("GradientType", () => settings().Idle.Gradient);
            A("BgColoursCount", () => settings().Idle.ColourCount);
            A("BgColour1", () => settings().Idle.Colour1);
            A("BgColour2", () => settings().Idle.Colour2);
            A("BgColour3", () => settings().Idle.Colour3);
            // Argb expects a "#RRGGBB" value starting with '#', as Normalize leaves the colours.
            A("DriverNameColour", () => DnrIdleStyle.Argb(settings().Idle.NameColour));
            A("DriverNumberColour", () => DnrIdleStyle.Argb(settings().Idle.NumberColour));
        }
    }
}
