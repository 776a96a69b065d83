/*
 * Holds one settings object per effect and the profile-wide options for the flag display.
 * Normalize repairs a loaded, partial or null profile: afterwards Effects holds exactly one entry
 * for each effect defined in IFlagEffects.All, Order lists each of those ids once, every number is
 * clamped to its range, and every color is in "#RRGGBB" form. Effect then finds an effect's
 * settings by its id.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValmeNia.Plugin
{
    // Parametres d'un effet (un par effet, personnalisables dans l'editeur).
    public class IFlagEffectSettings
    {
        /// <summary>
        /// Key that links this entry to its IFlagEffectDef and to the ids in Order; Normalize
        /// removes entries whose id matches no definition.
        /// </summary>
        public string Id { get; set; }
        public bool Enabled { get; set; } = true;
        public string Color1 { get; set; } = "#FFFFFF";
        public string Color2 { get; set; } = "#000000";
        public int Style { get; set; }
        public int Speed { get; set; } = 400;
        public double Duration { get; set; }
        public bool Opaque { get; set; } = true;

        /// <summary>
        /// A shallow copy is enough here because every member is a string or a value type.
        /// </summary>
        public IFlagEffectSettings Clone()
        {
            return (IFlagEffectSettings)MemberwiseClone();
        }
    }

    // Parametres du profil.
    public class IFlagSettings
    {
        public bool NightMode { get; set; }
        public int Brightness { get; set; } = 60;
        public int NightBrightness { get; set; } = 20;

        // Orientation generale du flag (0 a 3, quarts de tour) et miroir
        // horizontal.
        public int Rotation { get; set; }
        public bool Mirror { get; set; }

        // Vue principale au repos.
        public int MainMode { get; set; }          // 0 couleurs, 1 gradient, 2 arc-en-ciel, 3 arc-en-ciel auto
        public int GearColorMode { get; set; } = 2; // 0 blanc,1 vert,2 jaune,3 rouge,4 couleur fixe,5 suit le RPM
        public string GearColor { get; set; } = "#FFFFFF";
        public string Grad1 { get; set; } = "#00FF40";
        public string Grad2 { get; set; } = "#FFD000";
        public string Grad3 { get; set; } = "#FF0000";
        public int GradientSpeed { get; set; } = 2000;
        public int RpmStart { get; set; } = 60;
        public int RedlineStyle { get; set; }
        public bool RedlineFlash { get; set; } = true;
        public string RedlineColor { get; set; } = "#0060FF";
        public int RedlineSpeed { get; set; } = 100;
        public bool RedlineKeepColors { get; set; }
        public bool UseCarRedline { get; set; } = true;
        public int ShiftPercent { get; set; } = 96;
        public bool Background { get; set; }
        public string BackgroundColor { get; set; } = "#100A04";
        public int IdleMode { get; set; } = 1;
        public string IdleColor1 { get; set; } = "#FF9F1A";
        public string IdleColor2 { get; set; } = "#FFFFFF";
        public string IdleText { get; set; } = "VALMENIA.FR";
        public int IdleSpeed { get; set; } = 100;
        public bool StartupAnimation { get; set; } = true;

        // Effets : l'ordre fait la priorite (premier trouve = actif), et
        // chaque effet a ses reglages.
        public List<IFlagEffectSettings> Effects { get; set; }
            = new List<IFlagEffectSettings>();
        /// <summary>
        /// Effect ids in priority order; Normalize drops unknown ids and duplicates and appends any
        /// missing ones.
        /// </summary>
        public List<string> Order { get; set; } = new List<string>();

        // Complete le profil en respectant ses limites.
        public static IFlagSettings Normalize(IFlagSettings s)
        {
            // Null entries and unknown ids go first, then a default is added for each definition
            // that is still missing, and GroupBy keeps the first entry per id. Example: [Abs, Foo,
            // Abs] becomes [Abs, Abs], the other defaults are appended in All order, and the
            // second Abs is dropped.
            s = s ?? new IFlagSettings();
            s.Effects = s.Effects ?? new List<IFlagEffectSettings>();
            s.Effects.RemoveAll(e =>
                e == null || IFlagEffects.Find(e.Id) == null);
            foreach (IFlagEffectDef def in IFlagEffects.All)
            {
                if (!s.Effects.Any(e => e.Id == def.Id))
                    s.Effects.Add(def.CreateDefault());
            }
            s.Effects = s.Effects
                .GroupBy(e => e.Id).Select(g => g.First()).ToList();
            foreach (IFlagEffectSettings e in s.Effects)
            {
                // Out-of-range values are clamped to the nearest limit, not reset: a Speed of 20
                // becomes 40 and a Duration of 90 becomes 60.
                e.Style = System.Math.Max(0, System.Math.Min(12, e.Style));
                e.Speed = System.Math.Max(40, System.Math.Min(3000, e.Speed));
                e.Duration = System.Math.Max(0, System.Math.Min(60, e.Duration));
                e.Color1 = IFlagColor.Normalize(e.Color1, "#FFFFFF");
                e.Color2 = IFlagColor.Normalize(e.Color2, "#000000");
            }
            // Distinct keeps the first occurrence, so ["Abs", "Foo", "Abs"] becomes ["Abs"], and
            // the other ids follow in All order.
            s.Order = (s.Order ?? new List<string>())
                .Where(id => IFlagEffects.Find(id) != null).Distinct().ToList();
            foreach (IFlagEffectDef def in IFlagEffects.All)
            {
                if (!s.Order.Contains(def.Id)) s.Order.Add(def.Id);
            }
            s.Brightness = System.Math.Max(5, System.Math.Min(100, s.Brightness));
            s.NightBrightness = System.Math.Max(1, System.Math.Min(100, s.NightBrightness));
            // Wraps instead of clamping and also handles negative values: -1 gives ((-1 % 4) + 4)
            // % 4 = 3, and 5 gives 1.
            s.Rotation = ((s.Rotation % 4) + 4) % 4;
            s.MainMode = System.Math.Max(0, System.Math.Min(3, s.MainMode));
            s.GearColorMode = System.Math.Max(0, System.Math.Min(5, s.GearColorMode));
            s.GradientSpeed = System.Math.Max(300, System.Math.Min(10000, s.GradientSpeed));
            s.RpmStart = System.Math.Max(0, System.Math.Min(95, s.RpmStart));
            s.RedlineStyle = System.Math.Max(0, System.Math.Min(1, s.RedlineStyle));
            s.RedlineSpeed = System.Math.Max(40, System.Math.Min(1000, s.RedlineSpeed));
            s.ShiftPercent = System.Math.Max(50, System.Math.Min(100, s.ShiftPercent));
            s.IdleMode = System.Math.Max(0, System.Math.Min(6, s.IdleMode));
            s.IdleSpeed = System.Math.Max(25, System.Math.Min(300, s.IdleSpeed));
            // Text that is empty or only whitespace falls back to the default idle text.
            s.IdleText = string.IsNullOrWhiteSpace(s.IdleText) ? "VALMENIA.FR" : s.IdleText;
            s.GearColor = IFlagColor.Normalize(s.GearColor, "#FFFFFF");
            s.Grad1 = IFlagColor.Normalize(s.Grad1, "#00FF40");
            s.Grad2 = IFlagColor.Normalize(s.Grad2, "#FFD000");
            s.Grad3 = IFlagColor.Normalize(s.Grad3, "#FF0000");
            s.RedlineColor = IFlagColor.Normalize(s.RedlineColor, "#0060FF");
            s.BackgroundColor = IFlagColor.Normalize(s.BackgroundColor, "#100A04");
            s.IdleColor1 = IFlagColor.Normalize(s.IdleColor1, "#FF9F1A");
            s.IdleColor2 = IFlagColor.Normalize(s.IdleColor2, "#FFFFFF");
            return s;
        }

        /// <summary>
        /// Returns null when no entry has this id; after Normalize, each id defined in
        /// IFlagEffects.All is present exactly once.
        /// </summary>
        public IFlagEffectSettings Effect(string id)
        {
            return Effects.FirstOrDefault(e => e.Id == id);
        }
    }
}
