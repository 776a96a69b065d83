using System;
using System.Globalization;

namespace ValmeNia.Plugin
{
    // Utilitaires de couleurs (representees en RRGGBB 0..0xFFFFFF).
    public static class IFlagColor
    {
        // "#RRGGBB", "RRGGBB" ou "AARRGGBB" (alpha ignore) -> entier.
        public static int Parse(string hex)
        {
            // Returns 0 for invalid input, which is the same value as black. Use Normalize to tell
            // invalid input apart.
            if (string.IsNullOrEmpty(hex)) return 0;
            string h = hex.Trim().TrimStart('#');
            // Eight digits are read as AARRGGBB and the alpha pair is dropped: "80FF0000" ->
            // 0xFF0000.
            if (h.Length == 8) h = h.Substring(2);
            int value;
            // At most six hex digits, so the value is 0..0xFFFFFF and cannot overflow.
            return h.Length == 6 && int.TryParse(h,
                NumberStyles.HexNumber, null, out value) ? value : 0;
        }

        // Forme canonique "#RRGGBB" d'une couleur hexa valide, ou le
        // fallback s'il ne l'est pas.
        public static string Normalize(string hex, string fallback)
        {
            // Same validation as Parse, but it returns text so that invalid input can fall back to
            // a chosen default.
            if (string.IsNullOrEmpty(hex)) return fallback;
            string h = hex.Trim().TrimStart('#');
            if (h.Length == 8) h = h.Substring(2);
            int value;
            return h.Length == 6 && int.TryParse(h,
                NumberStyles.HexNumber, null, out value) ? "#" + h.ToUpperInvariant() : fallback;
        }

        // Interpolation lineaire entre deux couleurs (t de 0 a 1).
        public static int Lerp(int a, int b, double t)
        {
            // t is clamped, so every channel stays between the two inputs and within 0..255.
            t = Math.Max(0, Math.Min(1, t));
            int r = (int)Math.Round(R(a) + (R(b) - R(a)) * t);
            int g = (int)Math.Round(G(a) + (G(b) - G(a)) * t);
            int bl = (int)Math.Round(B(a) + (B(b) - B(a)) * t);
            return (r << 16) | (g << 8) | bl;
        }

        // Gradient a 3 arrets : t=0 -> c1, t=0.5 -> c2, t=1 -> c3.
        public static int Gradient(int c1, int c2, int c3, double t)
        {
            t = Math.Max(0, Math.Min(1, t));
            // Each half is stretched to 0..1. For example, t = 0.25 is halfway from c1 to c2, and
            // t = 0.75 is halfway from c2 to c3.
            return t < 0.5 ? Lerp(c1, c2, t * 2) : Lerp(c2, c3, (t - 0.5) * 2);
        }

        // Luminosite d'une couleur : k=1 inchangee, k=0 noire.
        public static int Scale(int c, double k)
        {
            // k is clamped, so the scale can dim a colour but never brighten or overflow it.
            k = Math.Max(0, Math.Min(1, k));
            int r = (int)Math.Round(R(c) * k);
            int g = (int)Math.Round(G(c) * k);
            int bl = (int)Math.Round(B(c) * k);
            return (r << 16) | (g << 8) | bl;
        }

        // Teinte pure (S=V=1) pour une position sur le cercle chromatique.
        public static int Hue(double degrees)
        {
            // Wraps negatives too, so h is in [0, 6). For example, -30 -> 330 -> h = 5.5, which
            // falls in the default branch (red plus some blue).
            double h = ((degrees % 360) + 360) % 360 / 60;
            double x = 1 - Math.Abs(h % 2 - 1);
            double r = 0, g = 0, b = 0;
            switch ((int)h)
            {
                case 0: r = 1; g = x; break;
                case 1: r = x; g = 1; break;
                case 2: g = 1; b = x; break;
                case 3: g = x; b = 1; break;
                case 4: r = x; b = 1; break;
                default: r = 1; b = x; break;
            }
            // Truncates rather than rounds, so x = 0.5 gives 127, not 128.
            return ((int)(r * 255) << 16) | ((int)(g * 255) << 8) | (int)(b * 255);
        }

        public static int R(int c) { return (c >> 16) & 0xFF; }
        public static int G(int c) { return (c >> 8) & 0xFF; }
        public static int B(int c) { return c & 0xFF; }
    }
}
