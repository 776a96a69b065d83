/*
 * IFlagState is a snapshot of game conditions, and IFlagEffects.All is the fixed table of effects
 * that react to it. Each definition pairs a Trigger predicate over the snapshot with an 8x8 icon
 * and default colors, style, speed, duration and opacity. CreateDefault turns a definition into
 * the editable IFlagEffectSettings, and IFlagSettings.Normalize calls it for every definition
 * missing from a profile. The table's order is also the order in which Normalize appends missing
 * ids to a profile's Order.
 */
using System;
using System.Linq;
using GameReaderCommon;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Plain public fields with no logic; the Trigger predicates in IFlagEffects.All read them.
    /// </summary>
    public class IFlagState
    {
        public bool GameRunning;
        public double RpmPercent;
        public bool Redline;
        /// <summary>
        /// Starts as "N" rather than null.
        /// </summary>
        public string Gear = "N";
        /// <summary>
        /// One boolean per flag type; several can be true at once, and priority among their effects
        /// is settled by the profile's Order.
        /// </summary>
        public bool FlagGreen, FlagYellow, FlagBlue, FlagWhite, FlagBlack,
            FlagCheckered, FlagOrange;
        public bool PitLimiter, PitLane;
        public bool SpotterLeft, SpotterRight;
        public bool Abs, Tc, LowFuel;
        public bool DrsAvailable, DrsActive;
        public bool TurnLeft, TurnRight;
        public bool EngineOff;
        public string Forced;
    }

    // Un effet = une icone, une couleur de fond, un mode d'animation, ses
    // couleurs et ses parametres par defaut.
    public class IFlagEffectDef
    {
        /// <summary>
        /// Compared with exact, case-sensitive string equality by Find, IFlagSettings.Normalize and
        /// the lookups by id.
        /// </summary>
        public string Id;
        /// <summary>
        /// Each shown definition is either Flag or Alert.
        /// </summary>
        public IFlagCategory Category;
        /// <summary>
        /// Pure predicates over the state. PitLane fires only while the limiter is off, and
        /// DrsAvailable only while DRS is not active, so each pair never shows both effects at the
        /// same time.
        /// </summary>
        public Func<IFlagState, bool> Trigger;
        /// <summary>
        /// Eight strings of eight '0'/'1' characters.
        /// </summary>
        public string[] Icon;
        public string Color1, Color2;
        /// <summary>
        /// Every default Style lies in 0..12 and every default Speed in 40..3000, the ranges
        /// Normalize clamps to, so defaults pass through unchanged.
        /// </summary>
        public int Style, Speed;
        public double Duration; // secondes ; 0 = tant que le flag est actif
        public bool Opaque;

        /// <summary>
        /// Copies each default across one to one; EngineOff is the only effect that starts
        /// disabled.
        /// </summary>
        public IFlagEffectSettings CreateDefault()
        {
            return new IFlagEffectSettings
            {
                Id = Id,
                Enabled = Id != "EngineOff",
                Color1 = Color1,
                Color2 = Color2,
                Style = Style,
                Speed = Speed,
                Duration = Duration,
                Opaque = Opaque
            };
        }
    }

    public static class IFlagEffects
    {
        /// <summary>
        /// Linear search over the 19 definitions; an unknown or null id gives null, which Normalize
        /// relies on to drop stale entries.
        /// </summary>
        public static IFlagEffectDef Find(string id)
        {
            return All.FirstOrDefault(d => d.Id == id);
        }

        // ---- Icones 8x8 (chaines "0"/"1") ------------------------------
        static readonly string[] FlagIcon = {
            "11000000", "11111100", "11111110", "11111100",
            "11000000", "11000000", "11000000", "11000000"
        };
        static readonly string[] PIcon = {   // limiteur de stand
            "01111100", "01100110", "01100110", "01111100",
            "01100000", "01100000", "01100000", "00000000"
        };
        static readonly string[] PitIcon = {  // voie des stands
            "11111111", "10000001", "10111001", "10100101",
            "10111001", "10100001", "10100001", "11111111"
        };
        static readonly string[] LeftIcon = {  // clignotant gauche
            "00010000", "00110000", "01110000", "11110000",
            "11110000", "01110000", "00110000", "00010000"
        };
        static readonly string[] RightIcon = { // clignotant droit
            "00001000", "00001100", "00001110", "00001111",
            "00001111", "00001110", "00001100", "00001000"
        };
        static readonly string[] SpotLeftIcon = {  // barre gauche
            "11000000", "11000000", "11000000", "11000000",
            "11000000", "11000000", "11000000", "11000000"
        };
        static readonly string[] SpotRightIcon = { // barre droite
            "00000011", "00000011", "00000011", "00000011",
            "00000011", "00000011", "00000011", "00000011"
        };
        static readonly string[] AbsIcon = {
            "00000000", "00100000", "01010000", "01110110",
            "01010101", "01010110", "00000101", "00000110"
        };
        static readonly string[] TcIcon = {
            "00000000", "11100000", "01000000", "01000111",
            "01001000", "01001000", "00001000", "00000111"
        };
        static readonly string[] FuelIcon = {
            "01110000", "01010100", "01110010", "01110010",
            "01110010", "01110110", "01110000", "11111000"
        };
        static readonly string[] DrsIcon = {  // DRS
            "00000000", "11100000", "10010000", "10010000",
            "10010111", "11100100", "00000100", "00000100"
        };
        static readonly string[] StartIcon = {
            "00011000", "01011010", "10011001", "10011001",
            "10000001", "10000001", "01000010", "00111100"
        };

        /// <summary>
        /// The 19 ids are all distinct, as Normalize's per-id handling expects. This array order
        /// only seeds a new profile's Order, from the spotter bars first down to EngineOff last; a
        /// saved Order takes precedence over it. Every color here is a valid "#RRGGBB", and every
        /// Duration is 0, 4 or 5, inside Normalize's 0..60 range.
        /// </summary>
        public static readonly IFlagEffectDef[] All = {
            new IFlagEffectDef { Id = "SpotterLeft", Category = IFlagCategory.Alert,
                Trigger = s => s.SpotterLeft, Icon = SpotLeftIcon,
                Color1 = "#FF2000", Color2 = "#000000", Style = 8, Speed = 250,
                Opaque = false },
            new IFlagEffectDef { Id = "SpotterRight", Category = IFlagCategory.Alert,
                Trigger = s => s.SpotterRight, Icon = SpotRightIcon,
                Color1 = "#FF2000", Color2 = "#000000", Style = 8, Speed = 250,
                Opaque = false },
            new IFlagEffectDef { Id = "Checkered", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagCheckered, Icon = FlagIcon,
                Color1 = "#FFFFFF", Color2 = "#000000", Style = 6, Speed = 250, Opaque = true },
            new IFlagEffectDef { Id = "Black", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagBlack, Icon = FlagIcon,
                Color1 = "#FFFFFF", Color2 = "#000000", Style = 4, Speed = 400, Opaque = true },
            new IFlagEffectDef { Id = "Orange", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagOrange, Icon = FlagIcon,
                Color1 = "#FF6A00", Color2 = "#000000", Style = 7, Speed = 400, Opaque = true },
            new IFlagEffectDef { Id = "Yellow", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagYellow, Icon = FlagIcon,
                Color1 = "#FFC800", Color2 = "#000000", Style = 1, Speed = 450, Opaque = true },
            new IFlagEffectDef { Id = "Blue", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagBlue, Icon = FlagIcon,
                Color1 = "#0050FF", Color2 = "#FFC800", Style = 5, Speed = 180, Opaque = true },
            new IFlagEffectDef { Id = "White", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagWhite, Icon = FlagIcon,
                Color1 = "#FFFFFF", Color2 = "#000000", Style = 2, Speed = 500, Opaque = true },
            new IFlagEffectDef { Id = "Green", Category = IFlagCategory.Flag,
                Trigger = s => s.FlagGreen, Icon = FlagIcon,
                Color1 = "#00E040", Color2 = "#000000", Style = 0, Speed = 400,
                Duration = 4, Opaque = true },
            new IFlagEffectDef { Id = "PitLimiter", Category = IFlagCategory.Alert,
                Trigger = s => s.PitLimiter, Icon = PIcon,
                Color1 = "#0060FF", Color2 = "#FFFFFF", Style = 11, Speed = 300, Opaque = true },
            new IFlagEffectDef { Id = "PitLane", Category = IFlagCategory.Alert,
                Trigger = s => s.PitLane && !s.PitLimiter, Icon = PitIcon,
                Color1 = "#FF0000", Color2 = "#000000", Style = 12, Speed = 90,
                Opaque = true },
            new IFlagEffectDef { Id = "Abs", Category = IFlagCategory.Alert,
                Trigger = s => s.Abs, Icon = AbsIcon,
                Color1 = "#FFD000", Color2 = "#000000", Style = 4, Speed = 120,
                Opaque = false },
            new IFlagEffectDef { Id = "Tc", Category = IFlagCategory.Alert,
                Trigger = s => s.Tc, Icon = TcIcon,
                Color1 = "#00B4FF", Color2 = "#000000", Style = 4, Speed = 120,
                Opaque = false },
            new IFlagEffectDef { Id = "LowFuel", Category = IFlagCategory.Alert,
                Trigger = s => s.LowFuel, Icon = FuelIcon,
                Color1 = "#FF7A00", Color2 = "#000000", Style = 9, Speed = 350,
                Duration = 5, Opaque = true },
            new IFlagEffectDef { Id = "DrsActive", Category = IFlagCategory.Alert,
                Trigger = s => s.DrsActive, Icon = DrsIcon,
                Color1 = "#00FF60", Color2 = "#000000", Style = 3, Speed = 300,
                Opaque = false },
            new IFlagEffectDef { Id = "DrsAvailable", Category = IFlagCategory.Alert,
                Trigger = s => s.DrsAvailable && !s.DrsActive, Icon = DrsIcon,
                Color1 = "#00FF60", Color2 = "#000000", Style = 4, Speed = 300,
                Opaque = false },
            new IFlagEffectDef { Id = "TurnLeft", Category = IFlagCategory.Alert,
                Trigger = s => s.TurnLeft, Icon = LeftIcon,
                Color1 = "#FF9000", Color2 = "#000000", Style = 9, Speed = 400,
                Opaque = false },
            new IFlagEffectDef { Id = "TurnRight", Category = IFlagCategory.Alert,
                Trigger = s => s.TurnRight, Icon = RightIcon,
                Color1 = "#FF9000", Color2 = "#000000", Style = 9, Speed = 400,
                Opaque = false },
            new IFlagEffectDef { Id = "EngineOff", Category = IFlagCategory.Alert,
                Trigger = s => s.EngineOff, Icon = StartIcon,
                Color1 = "#FF3000", Color2 = "#000000", Style = 9, Speed = 600,
                Duration = 0, Opaque = true } // tant que le moteur est eteint
        };
    }
}
