/*
 * Holds a hex colour, its brush built once, and a name translated again on every read.
 */
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    public class ColourChoice
    {
        public string Hex { get; }
        public string NameKey { get; }

        public string Name => Loc.Current.T(NameKey);
        public Brush Brush { get; }

        public ColourChoice(string hex, string nameKey)
        {
            Hex = hex;
            NameKey = nameKey;
            var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
            // A frozen brush cannot be changed afterwards and may be shared across threads.
            brush.Freeze();
            Brush = brush;
        }
    }
}
