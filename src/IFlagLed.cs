using System;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    // One LED of the iFlag preview: a core brush and a radial glow.
    public class IFlagLed
    {
        private readonly GradientStop glowStop = new GradientStop(Colors.Transparent, 0);

        public RadialGradientBrush Glow { get; private set; }
        /// <summary>
        /// The unlit LED color; Set restores it for near-black input.
        /// </summary>
        public SolidColorBrush Core { get; private set; } = new SolidColorBrush(Color.FromRgb(0x1C, 0x1A, 0x19));

        public IFlagLed()
        {
            Glow = new RadialGradientBrush();
            Glow.GradientStops.Add(glowStop);
            Glow.GradientStops.Add(new GradientStop(Colors.Transparent, 1));
        }

        // rgb: 0x00RRGGBB. Near-black turns the LED off (transparent halo); otherwise core + soft halo.
        public void Set(int rgb)
        {
            byte r = (byte)IFlagColor.R(rgb), g = (byte)IFlagColor.G(rgb), b = (byte)IFlagColor.B(rgb);
            int max = Math.Max(r, Math.Max(g, b));
            // Channels below 6 count as off.
            if (max < 6)
            {
                Core.Color = Color.FromRgb(0x1C, 0x1A, 0x19);
                glowStop.Color = Colors.Transparent;
                return;
            }
            // Each channel is floored at the unlit color, so a lit core is never darker than an
            // off LED.
            Core.Color = Color.FromRgb((byte)Math.Max((int)r, 0x1C), (byte)Math.Max((int)g, 0x1A), (byte)Math.Max((int)b, 0x19));
            // Halo alpha runs from 82 (max 6) to 180 (max 255).
            glowStop.Color = Color.FromArgb((byte)(80 + max * 100 / 255), r, g, b);
        }
    }
}
