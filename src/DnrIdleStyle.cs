/*
 * Holds the idle-screen look: a style number, an optional custom background, a gradient, up to
 * three background colours and two text colours. Normalize clamps the numbers and rewrites each
 * colour to uppercase "#RRGGBB", falling back to that colour's default when the value is unusable.
 */
using System;
using System.Linq;

namespace ValmeNia.Plugin
{
    public class DnrIdleStyle
    {
        public int Style { get; set; } = 1;
        public string CustomBackgroundPath { get; set; } = "";

        public int Gradient { get; set; } = 2;
        public int ColourCount { get; set; } = 3;
        public string Colour1 { get; set; } = "#FF8C00";
        public string Colour2 { get; set; } = "#FF0000";
        public string Colour3 { get; set; } = "#00AFFF";

        public string NameColour { get; set; } = "#FFFFFF";
        public string NumberColour { get; set; } = "#FFFFFF";

        /// <summary>
        /// Style value that selects the custom background image; Normalize allows nothing lower.
        /// </summary>
        public const int CustomImage = -1;

        internal void Normalize()
        {
            Style = Math.Max(CustomImage, Math.Min(4, Style));
            CustomBackgroundPath = CustomBackgroundPath ?? "";
            Gradient = Math.Max(0, Math.Min(2, Gradient));
            ColourCount = Math.Max(1, Math.Min(3, ColourCount));
            Colour1 = Hex(Colour1, "#FF8C00");
            Colour2 = Hex(Colour2, "#FF0000");
            Colour3 = Hex(Colour3, "#00AFFF");
            NameColour = Hex(NameColour, "#FFFFFF");
            NumberColour = Hex(NumberColour, "#FFFFFF");
        }

        internal static string Argb(string hex) => "#FF" + hex.Substring(1);

        private static string Hex(string value, string fallback)
        {
            if (string.IsNullOrEmpty(value)) return fallback;
            var hex = value.Trim().TrimStart('#');
            // Eight digits are read as AARRGGBB and the alpha is dropped, so "80ff0000" becomes
            // "#FF0000".
            if (hex.Length == 8) hex = hex.Substring(2);
            if (hex.Length != 6 || !hex.All(Uri.IsHexDigit)) return fallback;
            return "#" + hex.ToUpperInvariant();
        }
    }
}
