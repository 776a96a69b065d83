/*
 * Loads theme colors into a ResourceDictionary. Apply picks the light or dark token set, stores
 * each color as a frozen SolidColorBrush under its key, then rebuilds each named gradient from its
 * stop colors. Gradients copy their direction from a LinearGradientBrush already stored under the
 * same key, so those templates must be in the dictionary before Apply runs. Each call writes the
 * same keys, replacing what the previous theme left.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Color tokens for both themes ("dark"/"light"), written into a resource dictionary
    /// as frozen brushes and gradients.
    /// </summary>
    internal static class ThemePalette
    {
        private static readonly Dictionary<string, string> Dark = new Dictionary<string, string>
        {
            ["BgBrush"] = "#FF1B1714",
            ["CardBrush"] = "#FF26201C",
            ["CardBorderBrush"] = "#FF3A302A",
            ["InnerBrush"] = "#FF201B18",
            ["FieldBrush"] = "#FF302824",
            ["FieldBorderBrush"] = "#FF4A3E36",
            ["HoverBorderBrush"] = "#FF6A5A4E",
            ["PopupBrush"] = "#FF2C2521",
            ["TextStrongBrush"] = "#FFFFFFFF",
            ["TextBrush"] = "#FFF4ECE4",
            ["SubTextBrush"] = "#FFC4B5A8",
            ["DimTextBrush"] = "#FF8F8076",
            ["TabTextBrush"] = "#FFA1928A",
            ["TabBarBrush"] = "#FF151210",
            ["TabHoverBrush"] = "#FF2A231F",
            ["TabSelectedBrush"] = "#FF2E2622",
            ["KnobBrush"] = "#FFD9CCC1",
            ["HoverOverlayBrush"] = "#0DFFFFFF",
            ["Overlay2Brush"] = "#14FFFFFF",
            ["HeroBorderBrush"] = "#FF3A2E66",
            ["AccentBrush"] = "#FFA88BFF",
            ["AccentTextBrush"] = "#FFCBB9FF",
            ["AccentTintBrush"] = "#26A88BFF",
            ["AccentTintStrongBrush"] = "#33A88BFF",
            ["AccentLineBrush"] = "#99A88BFF",
            ["AccentButtonBorderBrush"] = "#FFA48CF5",
            ["AccentOnBrush"] = "#FFFFFFFF",
        };

        /// <summary>
        /// Holds the same keys as Dark, so switching theme replaces every brush rather than leaving
        /// stale entries from the other set.
        /// </summary>
        private static readonly Dictionary<string, string> Light = new Dictionary<string, string>
        {
            ["BgBrush"] = "#FFF6F0E9",
            ["CardBrush"] = "#FFFFFFFF",
            ["CardBorderBrush"] = "#FFE8DDD2",
            ["InnerBrush"] = "#FFFAF5F0",
            ["FieldBrush"] = "#FFF5EEE7",
            ["FieldBorderBrush"] = "#FFD9CBBE",
            ["HoverBorderBrush"] = "#FFB8A493",
            ["PopupBrush"] = "#FFFFFFFF",
            ["TextStrongBrush"] = "#FF1E1712",
            ["TextBrush"] = "#FF2B221C",
            ["SubTextBrush"] = "#FF6E6056",
            ["DimTextBrush"] = "#FF9A8C82",
            ["TabTextBrush"] = "#FF7D6F65",
            ["TabBarBrush"] = "#FFEEE4D9",
            ["TabHoverBrush"] = "#FFF6EEE6",
            ["TabSelectedBrush"] = "#FFFFFFFF",
            ["KnobBrush"] = "#FFFFFFFF",
            ["HoverOverlayBrush"] = "#0D000000",
            ["Overlay2Brush"] = "#0F000000",
            ["HeroBorderBrush"] = "#FFEBD2B0",
            ["AccentBrush"] = "#FFFF9F1A",
            ["AccentTextBrush"] = "#FFC46400",
            ["AccentTintBrush"] = "#26FF9F1A",
            ["AccentTintStrongBrush"] = "#33FF9F1A",
            ["AccentLineBrush"] = "#99FF9F1A",
            ["AccentButtonBorderBrush"] = "#FFFFC066",
            ["AccentOnBrush"] = "#FF1A1208", // dark text on the orange accent button
        };

        // Gradient stops per theme (arranged from start point to end point)
        private static readonly Dictionary<string, string[]> DarkGradients = new Dictionary<string, string[]>
        {
            ["NeutralGradient"] = new[] { "#FF453A33", "#FF3A302A" },
            ["AccentGradient"] = new[] { "#FF4A3AB0", "#FF7B45D0" },
            ["HeroGradient"] = new[] { "#FF16205A", "#FF2E2358", "#FF6A2558" },
            ["BannerGradient"] = new[] { "#FF1A2560", "#FF3A2458", "#FF5E2050" },
        };

        /// <summary>
        /// Two-stop entries map to offsets 0 and 1, and three-stop entries map to 0, 0.45 and 1;
        /// see Apply.
        /// </summary>
        private static readonly Dictionary<string, string[]> LightGradients = new Dictionary<string, string[]>
        {
            ["NeutralGradient"] = new[] { "#FFFFFFFF", "#FFF2EAE2" },
            ["AccentGradient"] = new[] { "#FFFFB547", "#FFFF7A00" },
            ["HeroGradient"] = new[] { "#FFFFE3BF", "#FFFDF3E8", "#FFF9F2EB" },
            ["BannerGradient"] = new[] { "#FFFFD9A6", "#FFFFEFDC", "#FFFBF5EF" },
        };

        public static void Apply(ResourceDictionary resources, bool light)
        {
            // AccentColor holds a raw Color, unlike the other keys, which hold brushes.
            resources["AccentColor"] = Parse(light ? "#FFFF9F1A" : "#FF7B45D0");

            foreach (KeyValuePair<string, string> kv in light ? Light : Dark)
            {
                var brush = new SolidColorBrush(Parse(kv.Value));
                // Frozen so the brush cannot change and can be shared across threads.
                brush.Freeze();
                resources[kv.Key] = brush;
            }

            foreach (KeyValuePair<string, string[]> kv in light ? LightGradients : DarkGradients)
            {
                // A missing key yields null, and a brush that is not linear fails the pattern; in
                // both cases this gradient is skipped and the existing resource stays.
                if (!(resources[kv.Key] is LinearGradientBrush template))
                {
                    continue;
                }

                // Only the template's start and end points are copied; its stops are replaced by
                // the theme's colors.
                var gradient = new LinearGradientBrush { StartPoint = template.StartPoint, EndPoint = template.EndPoint };
                // Stops are spaced by count: three colors land at 0, 0.45 and 1.0, so the dark
                // HeroGradient places its middle color just before the midpoint, and any other
                // count uses 0 and 1.
                double[] offsets = kv.Value.Length == 3 ? new[] { 0.0, 0.45, 1.0 } : new[] { 0.0, 1.0 };
                for (int i = 0; i < kv.Value.Length; i++)
                {
                    gradient.GradientStops.Add(new GradientStop(Parse(kv.Value[i]), offsets[i]));
                }

                gradient.Freeze();
                // Replaces the template entry, so a later Apply reads this gradient's points as
                // its template.
                resources[kv.Key] = gradient;
            }
        }

        private static Color Parse(string hex)
        {
            // Accepts the #AARRGGBB strings above; ColorConverter throws on a malformed one.
            return (Color)ColorConverter.ConvertFromString(hex);
        }
    }
}
