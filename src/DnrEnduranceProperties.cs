/*
 * Publishes SimHub properties for the dash. AttachShared registers fixed values under "DNR." plus
 * the live last-seven-laps data, and Attach registers fixed dash values and settings-backed values
 * under a prefix the caller supplies. Every property is a delegate, so its value is produced when
 * it is read rather than stored. Settings are reached through a function, so each read sees
 * whatever settings object that function returns at that moment, and edits show up without
 * registering again. Calling Attach with different prefixes gives each dash variant its own
 * property set, while AttachShared's values stay common to all.
 */
using System;
using System.Collections.Generic;
using GameReaderCommon;
using SimHub.Plugins;

namespace ValmeNia.Plugin
{
    internal static class DnrEnduranceProperties
    {
        /// <summary>
        /// These serve as Attach's prefix; the trailing dot separates the prefix from the "Dash."
        /// part of every name built there.
        /// </summary>
        public const string Dash8Prefix = "DNR8.";
        public const string Dash68Prefix = "DNR68.";

        /// <summary>
        /// Constant values published as "DNR." + key, so "DNR.SpotterDistance" always reads 5;
        /// values are stored as object so ints and bools fit in one table.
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
        /// The keys already contain "Dash.", so with prefix "DNR68." the first entry is published
        /// as "DNR68.Dash.CoPilotTheme".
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
        /// The last-laps delegate captures live and reads Last7Laps from that same instance on
        /// every evaluation.
        /// </summary>
        public static void AttachShared(PluginManager pluginManager, DnrLiveData live)
        {
            // The plugin type is passed as owner of every property registered here.
            var owner = typeof(ValmeNiaPlugin);
            foreach (var kv in SharedFixed)
            {
                // Each delegate captures its own local, so each property returns its own entry's
                // value.
                var value = kv.Value;
                pluginManager.AttachDelegate("DNR." + kv.Key, owner, () => value);
            }

            // Unlike the fixed values, this is read from live each time the property is evaluated,
            // so new lap data appears without registering again.
            pluginManager.AttachDelegate("DNR.Data.Last7LapsData", owner, () => live.Last7Laps);
        }

        /// <summary>
        /// Registers one dash variant's properties under prefix. settings is invoked on every read
        /// of every property below, so a null result would throw when a property is read, and a
        /// slow function slows each read.
        /// </summary>
        public static void Attach(PluginManager pluginManager, string prefix, Func<DnrEnduranceSettings> settings)
        {
            var owner = typeof(ValmeNiaPlugin);
            foreach (var kv in DashFixed)
            {
                var value = kv.Value;
                pluginManager.AttachDelegate(prefix + kv.Key, owner, () => value);
            }

            // Builds the full name as prefix + "Dash." + name, so "RoadTheme" with prefix "DNR8."
            // becomes "DNR8.Dash.RoadTheme"; T is inferred from the lambda, so each property keeps
            // its setting's type.
            void AttachDash<T>(string name, Func<T> value) => pluginManager.AttachDelegate(prefix + "Dash." + name, owner, value);

            // Many published names differ from the setting they read, as RoadFlagType reads
            // FlagAlerts and RoadZoneCType reads ZoneC, so renaming either side means checking
            // this table.
            AttachDash("RoadTheme", () => settings().Theme);
            AttachDash("RoadDarkMode", () => settings().TrueDarkMode);
            AttachDash("RoadBrandLogoStyle", () => settings().BrandLogoStyle);
            AttachDash("RoadCornerRadius", () => settings().CornerRadius);
            AttachDash("RoadTimeFormat", () => settings().TimeFormat);
            AttachDash("RoadGaugeStyle", () => settings().GaugeStyle);
            AttachDash("RoadGaugeData", () => settings().GaugeData);
            AttachDash("RoadCustomRpms", () => settings().CustomRpms);
            AttachDash("RoadRpmsColour1", () => settings().RpmsColour1);
            AttachDash("RoadRpmsColour2", () => settings().RpmsColour2);
            AttachDash("RoadShowRedline", () => settings().ShowRedline);
            AttachDash("RoadERSSoCFullBlink", () => settings().ERSSoCFullBlink);
            AttachDash("RoadSwapSpeed", () => settings().SwapSpeed);
            AttachDash("RoadShowSideGears", () => settings().ShowSideGears);
            AttachDash("RoadShowGearRedline", () => settings().ShowGearRedline);
            AttachDash("RoadSpotter", () => settings().Spotter);
            AttachDash("RoadDeltaPosition", () => settings().DeltaPosition);
            AttachDash("RoadZoneCType", () => settings().ZoneC);
            AttachDash("RoadOpponentsZoneCByClass", () => settings().OpponentsZoneCByClass);
            AttachDash("RoadFlagType", () => settings().FlagAlerts);
            AttachDash("RoadBlueFlagStyle", () => settings().BlueFlagStyle);
            AttachDash("RoadPowerWarningType", () => settings().PowerWarningType);
            AttachDash("RoadPopUpType", () => settings().PopUpType);
            AttachDash("RoadAlertDuration", () => settings().AlertDuration);
            AttachDash("RoadShowHeadlightsAlert", () => settings().ShowHeadlightsAlert);
            AttachDash("RoadShowWheelLabels", () => settings().ShowWheelLabels);
            AttachDash("RoadShowLapRecapPractice", () => settings().ShowLapRecapPractice);
            AttachDash("RoadShowLapRecapQualify", () => settings().ShowLapRecapQualify);
            AttachDash("RoadShowLapRecapRace", () => settings().ShowLapRecapRace);
            AttachDash("RoadLapRecapPopUpDuration", () => settings().LapRecapDuration);
            AttachDash("RoadLeftAdz", () => settings().LeftZone);
            AttachDash("RoadRightAdz", () => settings().RightZone);
            AttachDash("RoadLeftActiveAdz", () => settings().LeftActive);
            AttachDash("RoadRightActiveAdz", () => settings().RightActive);
            AttachDash("RoadMapDynamic", () => settings().DynamicMap);
            AttachDash("RoadMapZoom", () => settings().MapZoom);
            AttachDash("RoadOpponentsAdzByClass", () => settings().OpponentsAdzByClass);
            AttachDash("RoadRelativeByClass", () => settings().RelativeByClass);
            AttachDash("RoadLeaderboardByClass", () => settings().LeaderboardByClass);
            AttachDash("RoadTyreMainData", () => settings().TyreMainData);
            AttachDash("RoadTyreSecondaryData", () => settings().TyreSecondaryData);
            AttachDash("RoadShowBrakeTemperatures", () => settings().ShowBrakeTemperatures);
            AttachDash("RoadShowBrakeIndicator", () => settings().ShowBrakeIndicator);
            AttachDash("RoadBrakeIndicator", () => settings().BrakeIndicator);
            AttachDash("RoadShowClutch", () => settings().ShowClutch);
            AttachDash("RoadLapHistoryFuelTarget", () => settings().FuelTarget);
            AttachDash("RoadLapHistoryFuelTargetValue", () => settings().FuelTargetValue);
            AttachDash("RoadLeftQAdz", () => settings().LeftQuickZone);
            AttachDash("RoadRightQAdz", () => settings().RightQuickZone);
            // Not a stored setting: FastGlance.IsActive computes this value from the whole
            // settings object on each read.
            AttachDash("QuickGlance", () => FastGlance.IsActive(settings()));
            AttachDash("RoadDeltaPreferredReference", () => settings().DeltaReference);
            AttachDash("RoadDeltaVPreferredReference", () => settings().DeltaVReference);
            AttachDash("RoadDeltaDigits", () => settings().DeltaDigits);
            AttachDash("RoadGapDigits", () => settings().GapDigits);
            AttachDash("RoadGapShowSign", () => settings().GapShowSign);
            AttachDash("RoadNameFormat", () => settings().NameFormat);
            AttachDash("RoadUseTeamName", () => settings().UseTeamName);
            AttachDash("RoadShowIRatingGain", () => settings().ShowIRatingGain);
            AttachDash("RoadIdleScreen", () => settings().IdleScreen);
            AttachDash("RoadIdleCarType", () => settings().IdleCarType);
            // These names lack the "Road" part, so they are published as prefix + "Dash.Animated"
            // and the like.
            AttachDash("Animated", () => settings().Animated);
            AttachDash("CustomImagePath", () => settings().CustomImagePath);
            AttachDash("CustomImageSize", () => settings().CustomImageSize);
            // These values come from the nested Idle object, so settings().Idle must be non-null
            // whenever they are read.
            AttachDash("CustomBackgroundPath", () => settings().Idle.CustomBackgroundPath);
            AttachDash("DriverName", () => settings().DriverName);
            AttachDash("DriverNumber", () => settings().DriverNumber);
            AttachDash("ShowDriverName", () => settings().ShowDriverName);
            AttachDash("ShowDriverNumber", () => settings().ShowDriverNumber);
            AttachDash("DriverFlag", () => settings().DriverFlag);
            AttachDash("ShowDriverFlag", () => settings().ShowDriverFlag);
            AttachDash("StyleType", () => settings().Idle.Style);
            AttachDash("GradientType", () => settings().Idle.Gradient);
            AttachDash("BgColoursCount", () => settings().Idle.ColourCount);
            AttachDash("BgColour1", () => settings().Idle.Colour1);
            AttachDash("BgColour2", () => settings().Idle.Colour2);
            AttachDash("BgColour3", () => settings().Idle.Colour3);
            // Colours are kept as "#RRGGBB"; Argb puts a full alpha in front, so "#FFFFFF" is
            // published as "#FFFFFFFF".
            AttachDash("DriverNameColour", () => DnrIdleStyle.Argb(settings().Idle.NameColour));
            AttachDash("DriverNumberColour", () => DnrIdleStyle.Argb(settings().Idle.NumberColour));
        }
    }
}
