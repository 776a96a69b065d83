/*
 * Holds fixed option tables for the plugin's settings, each built once at static initialization
 * from (value, label key, image file) tuples turned into ImageChoice objects in the order written.
 * Two tables are only lists of image file names, with no value or label. An entry's value is
 * independent of its array position, because several tables skip numbers or list them out of
 * order, so lookups should go by value rather than index. The same image file often appears in
 * more than one table.
 */
using System.Linq;

namespace ValmeNia.Plugin
{
    internal static class DnrChoices
    {
        /// <summary>
        /// Select keeps the argument order and ToArray builds the array at once, so each field gets
        /// its own array in source-line order; the helper reads no fields, so the order in which
        /// the fields are initialized does not matter.
        /// </summary>
        private static ImageChoice[] Choices(params (int value, string labelKey, string image)[] items)
            => items.Select(t => new ImageChoice(t.value, t.labelKey, t.image)).ToArray();

        public static readonly ImageChoice[] BrandLogos = Choices(
            (1, "LogoColoured", "brandlogos_coloured.png"),
            (2, "LogoMono",     "brandlogos_monochrome.png"));

        /// <summary>
        /// Values 0 to 3 are in order, so value and index coincide here; the Chrono and Rc idle
        /// tables reuse these values and label keys with other files or another order.
        /// </summary>
        public static readonly ImageChoice[] IdleScreens = Choices(
            (0, "IdleDnr",    "dnr_idle_wallpaper.png"),
            (1, "IdleDriver", "idle-driver-dnr.png"),
            (2, "IdleLogo",   "idle-image.png"),
            (3, "IdleCar",    "endurance_car_preview.png"));

        /// <summary>
        /// Shares label keys and files with EnduranceCars but numbers them 1 to 4, so one car has
        /// different values in the two tables: CarGT3 is 1 here and 2 there.
        /// </summary>
        public static readonly ImageChoice[] Cars4 = Choices(
            (1, "CarGT3",   "endurance_car_2.png"),
            (2, "CarStock", "oval_car_1.png"),
            (3, "CarRally", "rally_car_4.png"),
            (4, "CarProto", "endurance_car_6.png"));

        public static readonly ImageChoice[] EnduranceThemes = Choices(
            (1, "DnrDark",   "endurance_dashboard_dark.png"),
            (2, "DnrLight",  "endurance_dashboard_light.png"),
            (3, "ThemeMorad", "endurance_dashboard_moradness.png"));

        /// <summary>
        /// Values 2, 3, 5 and 6 match the digit in each file name and leave gaps; index 0 holds
        /// value 2.
        /// </summary>
        public static readonly ImageChoice[] EnduranceCars = Choices(
            (2, "CarGT3",      "endurance_car_2.png"),
            (3, "CarGT",       "endurance_car_3.png"),
            (5, "CarHypercar", "endurance_car_5.png"),
            (6, "CarProto",    "endurance_car_6.png"));

        /// <summary>
        /// The off entry has value 0 but comes last, so value 0 sits at index 3, and sorting by
        /// value would move it to the front.
        /// </summary>
        public static readonly ImageChoice[] GaugeData = Choices(
            (1, "GaugeRevs",   "road_gauges_rpms.png"),
            (2, "GaugeFuel",   "road_gauges_energy.png"),
            (3, "GaugeSpotter","road_gauges_spotter.png"),
            (0, "GaugeOff",    "road_gauges_off.png"));

        public static readonly ImageChoice[] GaugeStyles = Choices(
            (1, "GaugeFilled", "road_gear_filled.png"),
            (2, "GaugeDashed", "road_gear_dashed.png"));

        public static readonly ImageChoice[] ZoneC = Choices(
            (0, "ZoneCLaps", "road_zonec_1.png"),
            (1, "ZoneCFuel", "road_zonec_2.png"),
            (2, "ZoneCOpp",  "road_zonec_3.png"));

        public static readonly ImageChoice[] DeltaPositions = Choices(
            (0, "PosBottom", "endurance_dashboard_delta_bottom.png"),
            (1, "PosTop",    "endurance_dashboard_delta_top.png"));

        /// <summary>
        /// Entry 0 uses the plain dark dashboard image that EnduranceThemes also uses, and
        /// PowerWarnings and PopUps repeat this with the same four label keys, so only values 1 to
        /// 3 have images specific to each table.
        /// </summary>
        public static readonly ImageChoice[] FlagAlerts = Choices(
            (0, "FlagsOff",      "endurance_dashboard_dark.png"),
            (1, "FlagsSmall",    "endurance_dashboard_flags_compact.png"),
            (2, "FlagsExtended", "endurance_dashboard_flags_extended.png"),
            (3, "FlagsFull",     "endurance_dashboard_flags_full.png"));

        /// <summary>
        /// ChronoBlueFlags repeats these label keys and values 0 to 2 with chrono file names.
        /// </summary>
        public static readonly ImageChoice[] BlueFlags = Choices(
            (0, "BlueClassic", "endurance_dashboard_flags_full_blueflag0.png"),
            (1, "BlueClass",   "endurance_dashboard_flags_full_blueflag1.png"),
            (2, "BlueClassPos","endurance_dashboard_flags_full_blueflag2.png"));

        public static readonly ImageChoice[] PowerWarnings = Choices(
            (0, "FlagsOff",      "endurance_dashboard_dark.png"),
            (1, "FlagsSmall",    "endurance_dashboard_power_compact.png"),
            (2, "FlagsExtended", "endurance_dashboard_power_extended.png"),
            (3, "FlagsFull",     "endurance_dashboard_power_full.png"));

        public static readonly ImageChoice[] PopUps = Choices(
            (0, "FlagsOff",      "endurance_dashboard_dark.png"),
            (1, "FlagsSmall",    "endurance_dashboard_pop_compact.png"),
            (2, "FlagsExtended", "endurance_dashboard_pop_extended.png"),
            (3, "FlagsFull",     "endurance_dashboard_pop_full.png"));

        /// <summary>
        /// Entries have only a file name, so any reference to one of these images can go only by
        /// its position; inserting or reordering an entry shifts every later position.
        /// </summary>
        public static readonly string[] AdzImages =
        {
            "road_lap_times.png", "road_sector_times.png", "road_fuel.png",
            "road_energy.png", "road_map.png", "road_opponents.png",
            "road_relative.png", "road_leaderboard.png", "road_tyres.png",
            "road_input.png", "road_radar.png", "road_pit_config.png",
            "road_damage.png", "lap_time_fuel.png", "track_rivals.png"
        };

        public static readonly ImageChoice[] ChronoThemes = Choices(
            (1, "DnrDark",  "chronolaptime.png"),
            (2, "DnrLight", "chronolaptimelightmode.png"));

        public static readonly ImageChoice[] ChronoLeds = Choices(
            (0, "FlagsOff", "chronoledsstyle0.png"),
            (1, "DnrLeds",  "chronoledsstyle1.png"));

        public static readonly ImageChoice[] ChronoHeaderLeft = Choices(
            (1, "HdrTemps", "chronotracktemperature.png"),
            (2, "HdrTitle", "chronotrackscreenname.png"));

        public static readonly ImageChoice[] ChronoHeaderRight = Choices(
            (1, "HdrPosition", "chronotracksessionpos.png"),
            (2, "HdrFuel",     "chronotrackfuelenergy.png"),
            (3, "HdrClock",    "chronotrackrealtime.png"));

        public static readonly ImageChoice[] ChronoBlueFlags = Choices(
            (0, "BlueClassic", "chronoblueflag0.png"),
            (1, "BlueClass",   "chronoblueflag1.png"),
            (2, "BlueClassPos","chronoblueflag2.png"));

        /// <summary>
        /// This table and the next three are on/off pairs whose value 0 shows the base
        /// chronolaptime.png screen, the same file as the dark entry in ChronoThemes.
        /// </summary>
        public static readonly ImageChoice[] ChronoFlags = Choices(
            (0, "FlagsOff", "chronolaptime.png"),
            (1, "ChOn",     "chronoyellowflag.png"));

        public static readonly ImageChoice[] ChronoPit = Choices(
            (0, "FlagsOff", "chronolaptime.png"),
            (1, "ChOn",     "chronopit.png"));

        public static readonly ImageChoice[] ChronoPopUps = Choices(
            (0, "FlagsOff", "chronolaptime.png"),
            (1, "ChOn",     "chronovalueincrease.png"));

        public static readonly ImageChoice[] ChronoPower = Choices(
            (0, "FlagsOff", "chronolaptime.png"),
            (1, "ChOn",     "chronoignitionoff.png"));

        /// <summary>
        /// Differs from IdleScreens only in the first two file names.
        /// </summary>
        public static readonly ImageChoice[] ChronoIdleScreens = Choices(
            (0, "IdleDnr",    "dnr_idle_wallpaper_chrono.png"),
            (1, "IdleDriver", "idle-driver-dnr-chrono.png"),
            (2, "IdleLogo",   "idle-image.png"),
            (3, "IdleCar",    "endurance_car_preview.png"));

        /// <summary>
        /// Position-only like AdzImages, with eighteen entries.
        /// </summary>
        public static readonly string[] ChronoScreenImages =
        {
            "chronolaptime.png", "chronodelta.png", "chronosectors.png",
            "chronospeedo.png", "chronofuel.png", "chrononrg.png",
            "chronotyres.png", "chronopitview.png", "chronocarsettings.png",
            "chronoinputs.png", "chronosession.png", "chronoradarspotter.png",
            "chronolapmap.png", "chronoleaderboard.png", "chronorelative.png",
            "chronoopponents.png", "chronogearspeed.png", "chronostint.png"
        };

        public static readonly ImageChoice[] RcThemes = Choices(
            (1, "DnrDark",  "rc_page1_layouta.png"),
            (2, "DnrLight", "rc_page1_layouta_light.png"));

        /// <summary>
        /// Same values as IdleScreens, but 3 comes before 2, so IdleCar is at index 2 and IdleLogo
        /// at index 3.
        /// </summary>
        public static readonly ImageChoice[] RcIdleScreens = Choices(
            (0, "IdleDnr",    "dnr_idle_wallpaper.png"),
            (1, "IdleDriver", "idle-driver-dnr.png"),
            (3, "IdleCar",    "endurance_car_preview.png"),
            (2, "IdleLogo",   "idle-image.png"));

        /// <summary>
        /// Each layout's preview is that layout's map-left file, the same file as value 1 in
        /// RcPage1MapA or RcPage1MapB; these .jpg names must match the assets exactly, because
        /// DnrImages.Load appends the name unchanged to its resource path.
        /// </summary>
        public static readonly ImageChoice[] RcPage1Types = Choices(
            (1, "RcLayoutA", "rc_page1_layouta_mapleft.jpg"),
            (2, "RcLayoutB", "rc_page1_layoutb_mapleft.jpg"));

        public static readonly ImageChoice[] RcPage1MapA = Choices(
            (1, "RcMapLeft",  "rc_page1_layouta_mapleft.jpg"),
            (2, "RcMapRight", "rc_page1_layouta_mapright.jpg"));

        public static readonly ImageChoice[] RcPage1MapB = Choices(
            (1, "RcMapLeft",  "rc_page1_layoutb_mapleft.jpg"),
            (2, "RcMapRight", "rc_page1_layoutb_mapright.jpg"));

        /// <summary>
        /// Value 2 is a tower layout, and RcPage2Map covers only layout A's files.
        /// </summary>
        public static readonly ImageChoice[] RcPage2Types = Choices(
            (1, "RcLayoutA",    "rc_page2_layouta_mapleft.jpg"),
            (2, "RcLayoutTower","rc_page2_layoutb_tower.jpg"));

        public static readonly ImageChoice[] RcPage2Map = Choices(
            (1, "RcMapLeft",  "rc_page2_layouta_mapleft.jpg"),
            (2, "RcMapRight", "rc_page2_layouta_mapright.jpg"));

        public static readonly ImageChoice[] RcPage3Layouts = Choices(
            (1, "RcLayoutA", "rc_page3_layouta.png"),
            (2, "RcLayoutB", "rc_page3_layoutb.png"));

        public static readonly ImageChoice[] RcPage4Layouts = Choices(
            (1, "RcLayoutA", "rc_page4_layouta.jpg"),
            (2, "RcLayoutB", "rc_page4_layoutb.jpg"));

        /// <summary>
        /// Values 0 to 10 run in array order, so value equals index.
        /// </summary>
        public static readonly ImageChoice[] RcPanels = Choices(
            (0, "Fuel",        "rc_fuel.png"),
            (1, "Tyres",       "rc_tyres.png"),
            (2, "Opponents",   "rc_opponents.png"),
            (3, "Pit View (iRacing)", "rc_pit.png"),
            (4, "Relative",    "rc_relative.png"),
            (5, "Leaderboard", "rc_leaderboard.png"),
            (6, "Lap History", "rc_laphistory.png"),
            (7, "WebView",     "rc_webview.png"),
            (8, "Inputs",      "rc_inputs.png"),
            (9, "Radar",       "rc_radar.png"),
            (10,"Sectors",     "rc_sectors.png"));

        /// <summary>
        /// Numbered separately from RcPanels: Inputs is 8 there but 0 here, so a value from one
        /// table does not carry over to the other.
        /// </summary>
        public static readonly ImageChoice[] RcWidePanels = Choices(
            (0, "Inputs",      "rc_inputs_wide.png"),
            (1, "WebView",     "rc_webview_wide.png"),
            (2, "Lap History", "rc_laphistory_wide.png"),
            (3, "Opponents",   "rc_opponents_wide.png"),
            (4, "Tyres",       "rc_tyres_wide.png"),
            (5, "Car",         "rc_car_wide.png"),
            (6, "Relative",    "rc_relative_wide.png"));
    }
}
