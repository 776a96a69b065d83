/*
 * Registers the Chrono's SimHub properties through PluginManager.AttachDelegate, all named under
 * the DNR. prefix. Attach first runs AttachSettings, which publishes a table of constant values
 * and then one property per Chrono setting. It then registers the Data.* properties that read the
 * live delta, fuel and energy figures. Settings are reached through a delegate and live values
 * through captured members, so those properties are computed when read. The constant table is the
 * exception, its values being captured once at registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimHub.Plugins;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// The Chrono's data-source surface. The Data.* names publish the live
    /// delta and fuel/energy estimates; the Dash.Chrono* names mirror the
    /// Chrono settings, alongside a set of fixed dash values.
    /// </summary>
    internal static class DnrChronoProperties
    {
        /// <summary>
        /// Every published name starts with this prefix, including fixed keys that have no Dash.
        /// part, such as ABSColour published as DNR.ABSColour.
        /// </summary>
        public const string Prefix = "DNR.";

        /// <summary>
        /// Settings arrive as a delegate, so published values follow the plugin if it swaps its
        /// settings instance. Each lambda captures live, so they all keep reading that one
        /// DnrLiveData instance.
        /// </summary>
        public static void Attach(PluginManager pluginManager, Func<DnrChronoSettings> settings, DnrLiveData live)
        {
            // Fixed values and settings mirrors are registered before any Data.* property.
            AttachSettings(pluginManager, settings);

            var owner = typeof(ValmeNiaPlugin);
            // Builds "DNR.Data." + name, so "StintLaps" becomes "DNR.Data.StintLaps". All
            // properties are owned by ValmeNiaPlugin.
            void Data<T>(string name, Func<T> value) => pluginManager.AttachDelegate(Prefix + "Data." + name, owner, value);

            // The five time and speed deltas are attached with object as the type argument. The
            // properties from here on take their type from the live member by inference.
            Data<object>("Delta.T.VsLast", () => live.TVsLast);
            Data<object>("Delta.T.VsMyBestLap", () => live.TVsMyBest);
            Data<object>("Delta.T.VsAllTimeBest", () => live.TVsAllTime);
            Data<object>("Delta.V.VsLast", () => live.VVsLast);
            Data<object>("Delta.V.VsMyBestLap", () => live.VVsMyBest);
            // Reference availability, reference lap times, lap validity and the estimated lap time
            // and its basis complete the Delta group.
            Data("Delta.LastLapReferenceAvailable", () => live.LastAvailable);
            Data("Delta.MyBestLapReferenceAvailable", () => live.MyBestAvailable);
            Data("Delta.LastLapReferenceLapTime", () => live.LastRefLapTime);
            Data("Delta.MyBestReferenceLapTime", () => live.MyBestRefLapTime);
            Data("Delta.CurrentLapInvalid", () => live.CurrentLapInvalid);
            Data("Delta.WasLastLapInvalid", () => live.WasLastLapInvalid);
            Data("Delta.EstimatedLapTime", () => live.EstimatedLapTime);
            Data("Delta.EstimatedLapTimeBasis", () => live.EstimatedLapTimeBasis);

            // Registered outside the Delta group, directly under Data.
            Data("CurrentRaceType", () => live.RaceType);

            // Fuel and energy averages over 2, 5, 10 and 15 laps, followed by remaining laps,
            // amounts needed to finish, their ratio, time and lap estimates and stint figures.
            // Each is read from live whenever it is queried.
            Data("FuelAvg2Laps", () => live.FuelAvg2);
            Data("FuelAvg5Laps", () => live.FuelAvg5);
            Data("FuelAvg10Laps", () => live.FuelAvg10);
            Data("FuelAvg15Laps", () => live.FuelAvg15);
            Data("NRGAvg2Laps", () => live.NrgAvg2);
            Data("NRGAvg5Laps", () => live.NrgAvg5);
            Data("NRGAvg10Laps", () => live.NrgAvg10);
            Data("NRGAvg15Laps", () => live.NrgAvg15);
            Data("EstimatedFuelLapsRemaining", () => live.EstimatedFuelLapsRemaining);
            Data("EstimatedNRGLapsRemaining", () => live.EstimatedNrgLapsRemaining);
            Data("FuelNeededToFinish", () => live.FuelNeededToFinish);
            Data("NRGNeededToFinish", () => live.NrgNeededToFinish);
            Data("NRGFuelRatio", () => live.NrgFuelRatio);
            Data("TimeToFuelStarvation", () => live.TimeToFuelStarvation);
            Data("EstimatedTotalLaps", () => live.EstimatedTotalLaps);
            Data("EstimatedTimeToFinish", () => live.EstimatedTimeToFinish);
            Data("StintLaps", () => live.StintLaps);
            Data("StintDuration", () => live.StintDuration);
        }

        /// <summary>Fixed values published under the DNR. prefix.</summary>
        private static readonly Dictionary<string, object> Fixed = new Dictionary<string, object>
        {
            ["Dash.ChronoAdz"] = 0,
            ["Dash.ChronoDataSource"] = 1,
            ["Dash.ChronoDefaultScreen"] = 0,
            ["Dash.ChronoFaceCover"] = 0,
            ["Dash.ChronoFaceCoverRadius"] = 60,
            ["Dash.ChronoQuickGlance"] = false,
            ["Dash.RoadAlertDuration"] = 1500,
            ["Dash.RoadERSSoCFullBlink"] = true,
            ["Dash.RoadLapRecapPopUpDuration"] = 4000,
            ["Dash.RoadPopUpType"] = 1,
            ["Dash.RoadShowClutch"] = true,
            ["Dash.RoadShowWheelLabels"] = true,
            ["ABSColour"] = "#FFFF00",
            ["BrakeBiasColour"] = "#FFFF0000",
            ["BrakeColour"] = "#FFFF0000",
            ["CheckeredFlagDuration"] = 10,
            ["ClutchColour"] = "#FF8A2BE2",
            ["DRSDetectionPoint"] = true,
            ["EngineMapColour"] = "#FF00FF00",
            ["EngineOffColour"] = "#FFFF4500",
            ["EngineOnColour"] = "#FF00FF00",
            ["EngineStartColour"] = "#FFFF4500",
            ["ERSAttackColour"] = "#FFFF0000",
            ["ERSBalancedColour"] = "#FF00FF00",
            ["ERSBuildColour"] = "#FFFF1493",
            ["ERSLowColour"] = "#FFFFFF00",
            ["ERSNoDeployColour"] = "#FFFFFFFF",
            ["ERSQualifyColour"] = "#FF4B0082",
            ["ERSWetColour"] = "#FF00BFFF",
            ["FlagsVisiblePits"] = 1,
            ["FlagsVisibleYellowSector"] = 1,
            ["FlasherColour"] = "#FF00BFFF",
            ["ForceRedline"] = false,
            ["IgnitionOnColour"] = "#FFFFFF00",
            ["LastGearRedline"] = true,
            ["LiftAndCoastColour"] = "#FFBF00FF",
            ["LowFuelAcknowledge"] = false,
            ["LowFuelColour"] = "#FFFF0000",
            ["LowFuelHotlap"] = true,
            ["LowFuelPractice"] = true,
            ["LowFuelQualify"] = true,
            ["P2PColour"] = "#FF008000",
            ["PenaltyWarningDuration"] = 10,
            ["PitLimiterColour1"] = "#FF0000FF",
            ["PitLimiterColour2"] = "#FFFFFFFF",
            ["RpmsStartThreshold"] = 85,
            ["ShowWheelMultiPositionalLabelsOnDashboard"] = true,
            ["SpecificRpms"] = true,
            ["SpotterColour"] = "#FFFF1493",
            ["TDMColour"] = 2,
            ["TDMColourAlt"] = "#FFFFFF00",
            ["TDMColourMain"] = "#FF00FF00",
            ["TDMDashboard"] = true,
            ["TDMLovelyDashboardBehaviour"] = false,
            ["TDMNative"] = true,
            ["TDMState"] = false,
            ["TractionControlColour"] = "#00BFFF",
            ["TurnIndicatorColour"] = "#FFFFA500",
            ["UniversalFlagsBlack"] = true,
            ["UniversalFlagsBlue"] = true,
            ["UniversalFlagsCheckered"] = true,
            ["UniversalFlagsGreen"] = true,
            ["UniversalFlagsOrange"] = true,
            ["UniversalFlagsPriority"] = 1,
            ["UniversalFlagsRed"] = true,
            ["UniversalFlagsSafetyCar"] = true,
            ["UniversalFlagsWhiteFinalLap"] = true,
            ["UniversalFlagsWhiteSlowCar"] = true,
            ["UniversalFlagsYellow"] = true,
            ["UseDNRRedlineValue"] = 0,
            ["WheelInputEffects"] = true,
            ["WheelMultiPositionalLabels"] = Enumerable.Range(0, 24).Select(i => "POS " + (i % 12 + 1)).ToArray(),
            ["WheelUseControlMapper"] = false,
            ["WhiteFlagFinalLapDuration"] = 10,
        };

        /// <summary>Publishes the fixed values and mirrors the Chrono settings, so a dashboard can match the overlay.</summary>
        private static void AttachSettings(PluginManager pluginManager, Func<DnrChronoSettings> settings)
        {
            var owner = typeof(ValmeNiaPlugin);
            // Names get a Dash.Chrono part, so Theme becomes DNR.Dash.ChronoTheme. The settings
            // delegate is called on every read, so these values track edits made in the panel.
            void Bridge<T>(string name, Func<T> value) => pluginManager.AttachDelegate(Prefix + "Dash.Chrono" + name, owner, value);
            // Captures value once and returns it on every read. The explicit type argument keeps T
            // as the declared type of value, which in the loop below is object.
            void Dash<T>(string name, T value) => pluginManager.AttachDelegate<T>(Prefix + name, owner, () => value);

            foreach (var property in Fixed)
            {
                // Each key is published as DNR. plus the key, so Dash.RoadPopUpType becomes
                // DNR.Dash.RoadPopUpType. WheelMultiPositionalLabels is built once when the static
                // table initialises: 24 entries from i % 12 + 1, so i = 0 gives POS 1, i = 11
                // gives POS 12 and i = 12 gives POS 1 again. Every read returns that same array.
                Dash(property.Key, property.Value);
            }

            Bridge("Theme", () => settings().Theme);
            Bridge("DarkMode", () => settings().DarkMode);
            Bridge("TopPosition", () => settings().TopPosition);
            Bridge("LeftPosition", () => settings().LeftPosition);
            Bridge("Scale", () => settings().Scale);
            Bridge("DriverName", () => settings().DriverName);
            Bridge("DriverNumber", () => settings().DriverNumber);
            Bridge("ShowDriverName", () => settings().ShowDriverName);
            Bridge("ShowDriverNumber", () => settings().ShowDriverNumber);
            Bridge("DriverFlag", () => settings().DriverFlag);
            Bridge("ShowDriverFlag", () => settings().ShowDriverFlag);
            Bridge("DeltaDigits", () => settings().DeltaDigits);
            Bridge("Animated", () => settings().Animated);
            // Turns the DeltaLeds flag into 1 or 0, the same mapping the panel's LedsStyle uses.
            Bridge("LEDsStyle", () => settings().DeltaLeds ? 1 : 0);
            Bridge("LEDsThreshold", () => settings().DeltaLedsThreshold);
            // Reference indices are published as stored; the panel only writes values of zero or
            // more into them.
            Bridge("DeltaPreferredReference", () => settings().DeltaReference);
            Bridge("DeltaVPreferredReference", () => settings().DeltaVReference);
            // Publishes the stored value, which the panel writes as 1 or 2, not the combo index.
            Bridge("CurrentLapTimeCalculation", () => settings().CurrentLapTime);
            Bridge("HeaderLeft", () => settings().HeaderLeft);
            Bridge("HeaderRight", () => settings().HeaderRight);
            // The stored 12 or 24, as the panel writes it.
            Bridge("TimeFormat", () => settings().TimeFormat);
            Bridge("FlagType", () => settings().FlagType);
            Bridge("PitIndicatorType", () => settings().PitIndicatorType);
            Bridge("PopUpType", () => settings().PopUpType);
            Bridge("PowerWarningType", () => settings().PowerWarningType);
            Bridge("BlueFlagStyle", () => settings().BlueFlagStyle);
            Bridge("ShowLapRecapPractice", () => settings().ShowLapRecapPractice);
            Bridge("ShowLapRecapQualify", () => settings().ShowLapRecapQualify);
            Bridge("ShowLapRecapRace", () => settings().ShowLapRecapRace);
            // The raw scope value from OpponentScopes, such as 3 for combo index 1, not the index
            // itself.
            Bridge("OpponentsByClass", () => settings().OpponentsByClass);
            // Published 1-based as stored, one more than the panel's combo index;
            // LeaderboardByClass and NameFormat below behave the same way.
            Bridge("RelativeByClass", () => settings().RelativeByClass);
            Bridge("LeaderboardByClass", () => settings().LeaderboardByClass);
            Bridge("TyreMainData", () => settings().TyreMainData);
            Bridge("TyreSecondaryData", () => settings().TyreSecondaryData);
            Bridge("ShowBrakeTemperatures", () => settings().ShowBrakeTemperatures);
            Bridge("MapZoom", () => settings().MapZoom);
            Bridge("NameFormat", () => settings().NameFormat);
            Bridge("UseTeamName", () => settings().UseTeamName);
            Bridge("IdleScreen", () => settings().IdleScreen);
            Bridge("IdleCarType", () => settings().IdleCarType);
            Bridge("CustomImagePath", () => settings().CustomImagePath);
            Bridge("CustomImageSize", () => settings().CustomImageSize);
            // Read from the settings' Idle sub-object, as are the style, gradient and colour
            // bridges below, under names that differ from their members.
            Bridge("CustomBackgroundPath", () => settings().Idle.CustomBackgroundPath);
            // Publishes the active-screens array that the panel's screen toggles write into; no
            // copy is made here.
            Bridge("ActiveScreens", () => settings().ActiveScreens);
            Bridge("StyleType", () => settings().Idle.Style);
            Bridge("GradientType", () => settings().Idle.Gradient);
            Bridge("BgColoursCount", () => settings().Idle.ColourCount);
            Bridge("BgColour1", () => settings().Idle.Colour1);
            Bridge("BgColour2", () => settings().Idle.Colour2);
            Bridge("BgColour3", () => settings().Idle.Colour3);
            // Name and number colours pass through DnrIdleStyle.Argb before publishing, unlike the
            // background colours above, which go out as stored.
            Bridge("DriverNameColour", () => DnrIdleStyle.Argb(settings().Idle.NameColour));
            Bridge("DriverNumberColour", () => DnrIdleStyle.Argb(settings().Idle.NumberColour));
        }
    }
}
