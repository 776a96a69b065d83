using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Draws the iFlag's 8×8 frames: 64 colours (0xRRGGBB), row by row from the top left. One
    /// instance per output, since it remembers when the game started and when each effect came on.
    /// </summary>
    public class IFlagRenderer
    {
        /// <summary>
        /// Length of the startup animation; the preview's Startup loop (2.6 s) leaves room for it.
        /// </summary>
        private const int StartupMs = 2000;

        /// <summary>
        /// When each effect came on (its trigger or the forced id), by effect id. An effect that
        /// goes off is removed, so it counts its Duration again the next time it comes on.
        /// </summary>
        private readonly Dictionary<string, long> onSince = new Dictionary<string, long>();
        private bool running;
        private long startupAt = long.MinValue / 2;

        /// <summary>
        /// Says that the startup animation started at ms (a time far in the past skips it) and that
        /// the game already runs, so the next running frame does not start it again.
        /// </summary>
        public void PlayStartup(long ms)
        {
            startupAt = ms;
            running = true;
        }

        /// <summary>
        /// The frame at ms. oriented applies Rotation and Mirror, dimmed applies Brightness (or
        /// NightBrightness in NightMode): the device needs both, the preview neither.
        /// </summary>
        public int[] Render(IFlagSettings s, IFlagState state, long ms, bool oriented, bool dimmed)
        {
            int[] f;
            if (!state.GameRunning)
            {
                running = false;
                onSince.Clear();
                f = Idle(s, ms);
            }
            else
            {
                // The first running frame after a stopped one starts the startup animation.
                if (!running) PlayStartup(ms);
                f = MainView(s, state, ms);
                long t = ms - startupAt;
                if (s.StartupAnimation && t < StartupMs) f = Startup(s, t, f);
                DrawEffect(s, state, ms, f);
            }
            if (oriented) f = Orient(f, s.Rotation, s.Mirror);
            if (dimmed)
            {
                double k = (s.NightMode ? s.NightBrightness : s.Brightness) / 100.0;
                for (int i = 0; i < 64; i++) f[i] = IFlagColor.Scale(f[i], k);
            }
            return f;
        }

        /// <summary>
        /// "#RRGGBB" colours joined by commas, e.g. "#FF0000,#000000,...": the profile script splits
        /// them into the matrix's 64 LEDs.
        /// </summary>
        public static string ToProfileString(int[] frame)
        {
            return string.Join(",", frame.Select(c => "#" + c.ToString("X6")));
        }

        // ---- Hors jeu ----
        private static int[] Idle(IFlagSettings s, long ms)
        {
            int c1 = IFlagColor.Parse(s.IdleColor1), c2 = IFlagColor.Parse(s.IdleColor2);
            // IdleSpeed is the length of one animation step in ms: lower is faster.
            double step = ms / (double)s.IdleSpeed;
            int[] f = new int[64];
            if (s.IdleMode == 1) { Scroll(f, s.IdleText, (long)step, c1, c2); return f; }
            if (s.IdleMode == 4)
            {
                // The head goes round the border one LED per step, with a tail of 6 that fades
                // from colour 1 to colour 2 and into the dark.
                int head = (int)((long)step % 28);
                for (int i = 6; i >= 0; i--)
                    f[Border[(head - i + 28) % 28]] = IFlagColor.Scale(IFlagColor.Lerp(c1, c2, i / 6.0), 1 - i / 7.0);
                return f;
            }
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    int c = 0;
                    switch (s.IdleMode)
                    {
                        case 2: // respiration : 40 pas par souffle, jamais tout a fait eteint
                            c = IFlagColor.Scale(c1, 0.1 + 0.9 * (0.5 - 0.5 * Math.Cos(2 * Math.PI * step / 40)));
                            break;
                        case 3: // vague arc-en-ciel en diagonale
                            c = IFlagColor.Hue((x + y) * 24 - step * 10);
                            break;
                        case 5: // degrade qui ondule
                            c = IFlagColor.Lerp(c1, c2, 0.5 + 0.5 * Math.Sin(x * 0.7 + y * 0.35 - step * 0.25));
                            break;
                        case 6: // damier de 2x2 ondulant, plus sombre dans les creux
                            double wave = x * 0.9 - step * 0.4;
                            int row = y + 8 - (int)Math.Round(Math.Sin(wave));
                            c = IFlagColor.Scale((x / 2 + row / 2) % 2 == 0 ? c1 : c2, 0.65 + 0.35 * Math.Cos(wave));
                            break;
                    }
                    f[y * 8 + x] = c;
                }
            }
            return f;
        }

        /// <summary>
        /// The text enters from the right one column per step and leaves on the left before it
        /// starts again; colour 1 at the top fades to colour 2 at the bottom.
        /// </summary>
        private static void Scroll(int[] f, string text, long step, int c1, int c2)
        {
            List<int> cols = Columns(text);
            int offset = (int)(step % (cols.Count + 8));
            for (int x = 0; x < 8; x++)
            {
                int i = offset + x - 8;
                if (i >= 0 && i < cols.Count) DrawColumn(f, x, cols[i], y => IFlagColor.Lerp(c1, c2, y / 6.0));
            }
        }

        // Les 28 LEDs du bord, dans le sens des aiguilles d'une montre depuis le coin haut gauche.
        private static readonly int[] Border = Enumerable.Range(0, 8).Select(x => x)
            .Concat(Enumerable.Range(1, 7).Select(y => y * 8 + 7))
            .Concat(Enumerable.Range(1, 7).Select(i => 56 + 7 - i))
            .Concat(Enumerable.Range(1, 6).Select(i => (7 - i) * 8)).ToArray();

        // ---- En course ----
        private static int[] MainView(IFlagSettings s, IFlagState state, long ms)
        {
            int bg = s.Background ? IFlagColor.Parse(s.BackgroundColor) : 0;
            int[] f = Enumerable.Repeat(bg, 64).ToArray();
            // RPM from RpmStart (0) to the limiter (1).
            double rpm = Math.Max(0, Math.Min(1, (state.RpmPercent - s.RpmStart) / (100.0 - s.RpmStart)));
            bool redline = s.RedlineFlash && (s.UseCarRedline ? state.Redline : state.RpmPercent >= s.ShiftPercent);
            bool lit = !redline || (ms / s.RedlineSpeed) % 2 == 0;
            int red = IFlagColor.Parse(s.RedlineColor);
            bool recolour = redline && !s.RedlineKeepColors;
            if (redline && s.RedlineStyle == 1)
            {
                // The whole matrix flashes: the flash colour (or the usual picture), then dark.
                if (!lit) return new int[64];
                if (recolour) return Enumerable.Repeat(red, 64).ToArray();
            }
            // Style 0: the gear and the bar flash over the background.
            else if (!lit) return f;

            int g1 = IFlagColor.Parse(s.Grad1), g2 = IFlagColor.Parse(s.Grad2), g3 = IFlagColor.Parse(s.Grad3);
            if (s.MainMode <= 1)
            {
                List<int> cols = Columns(state.Gear ?? "");
                int width = Math.Max(0, cols.Count - 1), x0 = (8 - width) / 2;
                for (int i = 0; i < width; i++)
                {
                    int x = x0 + i;
                    // Across the glyph: 0 on its first column, 1 on its last.
                    double across = width > 1 ? i / (width - 1.0) : 0;
                    if (x >= 0 && x < 8) DrawColumn(f, x, cols[i], y => recolour ? red : GearColour(s, x, y, across, rpm, ms, g1, g2, g3));
                }
            }
            // Mode 1: a bar on the bottom row; mode 2: whole columns. Both grow from the left with
            // the RPM, in the gradient colours.
            int n = (int)Math.Round(rpm * 8);
            for (int x = 0; x < n && (s.MainMode == 1 || s.MainMode == 2); x++)
            {
                int c = recolour ? red : IFlagColor.Gradient(g1, g2, g3, x / 7.0);
                for (int y = s.MainMode == 1 ? 7 : 0; y < 8; y++) f[y * 8 + x] = c;
            }
            return f;
        }

        // Couleur d'une LED du rapport selon GearColorMode.
        private static int GearColour(IFlagSettings s, int x, int y, double across, double rpm, long ms, int g1, int g2, int g3)
        {
            switch (s.GearColorMode)
            {
                case 0: return IFlagColor.Parse(s.GearColor);
                case 1: return IFlagColor.Gradient(g1, g2, g3, rpm);
                case 2: return IFlagColor.Gradient(g1, g2, g3, y / 6.0);
                case 3: return IFlagColor.Gradient(g1, g2, g3, across);
                case 4:
                    // Goes to Grad3 and back once per GradientSpeed, shifted along the columns.
                    double p = (x / 8.0 + ms / (double)s.GradientSpeed) % 1;
                    return IFlagColor.Gradient(g1, g2, g3, 1 - Math.Abs(2 * p - 1));
                default: return IFlagColor.Hue(x * 30 + 360.0 * ms / s.GradientSpeed);
            }
        }

        /// <summary>
        /// Rings in the gradient colours open from the centre for 60 % of the time, then the picture
        /// fades into the main view.
        /// </summary>
        private static int[] Startup(IFlagSettings s, long t, int[] main)
        {
            double p = t / (double)StartupMs;
            int g1 = IFlagColor.Parse(s.Grad1), g2 = IFlagColor.Parse(s.Grad2), g3 = IFlagColor.Parse(s.Grad3);
            int[] f = new int[64];
            for (int i = 0; i < 64; i++)
            {
                double dx = i % 8 - 3.5, dy = i / 8 - 3.5;
                double d = Math.Sqrt(dx * dx + dy * dy) / 4.95;
                int c = d <= p / 0.6 ? IFlagColor.Gradient(g1, g2, g3, d) : 0;
                f[i] = p <= 0.6 ? c : IFlagColor.Lerp(c, main[i], (p - 0.6) / 0.4);
            }
            return f;
        }

        // ---- Effets ----
        /// <summary>
        /// Keeps when each effect came on and draws the first enabled one in Order that is on and
        /// within its Duration. A transparent effect (Opaque off) leaves its black LEDs to the main
        /// view.
        /// </summary>
        private void DrawEffect(IFlagSettings s, IFlagState state, long ms, int[] f)
        {
            bool drawn = false;
            foreach (string id in s.Order)
            {
                IFlagEffectDef def = IFlagEffects.Find(id);
                if (!def.Trigger(state) && id != state.Forced) { onSince.Remove(id); continue; }
                long since;
                if (!onSince.TryGetValue(id, out since)) onSince[id] = since = ms;
                IFlagEffectSettings e = s.Effect(id);
                if (drawn || !e.Enabled || (e.Duration > 0 && ms - since >= e.Duration * 1000)) continue;
                int[] fx = Style(e, def.Icon, ms - since);
                for (int i = 0; i < 64; i++)
                {
                    if (e.Opaque || fx[i] != 0) f[i] = fx[i];
                }
                drawn = true;
            }
        }

        /// <summary>
        /// The effect's own picture, t ms after it came on: Style 0-12 as the IFStyle labels name
        /// them, lit LEDs in Color1 and the others in Color2. Speed is the length of one step.
        /// </summary>
        private static int[] Style(IFlagEffectSettings e, string[] icon, long t)
        {
            int c1 = IFlagColor.Parse(e.Color1), c2 = IFlagColor.Parse(e.Color2);
            long step = t / e.Speed;
            bool off = step % 2 == 1;
            int[] f = new int[64];
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    bool border = x == 0 || y == 0 || x == 7 || y == 7;
                    bool lit;
                    switch (e.Style)
                    {
                        case 0: lit = true; break;                                  // plein
                        case 1: lit = !off; break;                                  // clignotant
                        case 2: lit = true; break;                                  // pulsation, plus bas
                        case 3: lit = border; break;                                // cadre
                        case 4: lit = border && !off; break;                        // cadre clignotant
                        case 5: lit = (x + y + 4 - step % 4) % 4 < 2; break;        // rayures en diagonale
                        case 6: lit = ((x + 8 - step % 8) / 2 + y / 2) % 2 == 0; break; // damier
                        case 7: lit = (x - 3.5) * (x - 3.5) + (y - 3.5) * (y - 3.5) <= 7; break; // disque
                        case 8: lit = icon[y][x] == '1'; break;                     // pictogramme
                        case 9: lit = icon[y][x] == '1' && !off; break;             // pictogramme clignotant
                        case 10: lit = x <= step % 8; break;                        // balayage
                        case 11: lit = (x < 4) != off; break;                       // moities alternees
                        default: lit = step % 6 == 0 || step % 6 == 2; break;       // stroboscope : 2 eclairs puis pause
                    }
                    f[y * 8 + x] = lit ? c1 : c2;
                }
            }
            if (e.Style == 2)
            {
                // Colour 1 fades to colour 2 and back in two steps.
                int c = IFlagColor.Lerp(c2, c1, 0.5 + 0.5 * Math.Cos(Math.PI * t / e.Speed));
                for (int i = 0; i < 64; i++) f[i] = c;
            }
            return f;
        }

        /// <summary>
        /// Rotation in quarter turns clockwise, then the left-right mirror.
        /// </summary>
        private static int[] Orient(int[] f, int rotation, bool mirror)
        {
            int[] o = new int[64];
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    // Walks back from the output LED to the source LED it shows.
                    int sx = mirror ? 7 - x : x, sy = y;
                    for (int r = 0; r < rotation; r++) { int t = sx; sx = sy; sy = 7 - t; }
                    o[y * 8 + x] = f[sy * 8 + sx];
                }
            }
            return o;
        }

        // ---- Police 5x7 ----
        private static void DrawColumn(int[] f, int x, int bits, Func<int, int> colour)
        {
            for (int y = 0; y < 7; y++)
            {
                if ((bits >> y & 1) != 0) f[y * 8 + x] = colour(y);
            }
        }

        /// <summary>
        /// The text's columns (bit 0 = top row), each character followed by a blank column. Case
        /// and accents are dropped ("é" draws "E"); a character the font lacks draws "?".
        /// </summary>
        private static List<int> Columns(string text)
        {
            List<int> cols = new List<int>();
            foreach (char ch in text.ToUpperInvariant().Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(ch) == UnicodeCategory.NonSpacingMark) continue;
                int i = FontChars.IndexOf(ch);
                cols.AddRange(Font[i < 0 ? FontChars.IndexOf('?') : i]);
                cols.Add(0);
            }
            return cols;
        }

        private const string FontChars = " ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789.,-!?:'/+_&#()";

        // Une glyphe par caractere de FontChars : ses colonnes en hexa, sans les colonnes vides.
        private static readonly int[][] Font = ("0000 7E0909097E 7F49494936 3E41414122 7F4141413E 7F49494941 "
            + "7F09090901 3E4149497A 7F0808087F 417F41 3040413F01 7F08142241 7F40404040 7F020C027F 7F0408107F "
            + "3E4141413E 7F09090906 3E4151215E 7F09192946 4649494931 01017F0101 3F4040403F 1F2040201F 3F4038403F "
            + "6314081463 0304780403 6151494543 3E5149453E 427F40 4261514946 2141454B31 1814127F10 2745454539 "
            + "3C4A494930 0171090503 3649494936 064949291E 40 4020 080808 5F 0201510906 24 03 6010080403 "
            + "08083E0808 4040404040 3649552250 147F147F14 1C2241 41221C")
            .Split(' ')
            .Select(g => Enumerable.Range(0, g.Length / 2).Select(i => Convert.ToInt32(g.Substring(i * 2, 2), 16)).ToArray())
            .ToArray();
    }
}
