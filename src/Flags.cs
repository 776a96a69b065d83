/*
 * Builds small frozen vector flag images. Each public method passes a drawing callback to Build,
 * which supplies a DrawingGroup clipped to the flag's width and height in abstract units. The
 * callback stacks filled rectangles and stroked lines through Rect and Line, and later children
 * paint over earlier ones.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Miniature country flags — each a DrawingImage built from plain vector rects and lines.
    /// France (3:2), Italy (3:2), Germany (5:3), Spain (3:2), United Kingdom (60:30).
    /// </summary>
    internal static class Flags
    {
        private static ImageSource Build(double w, double h, Action<DrawingGroup> draw)
        {
            // The clip keeps everything inside the w-by-h area, so strokes that run past the
            // edges, such as the thick diagonals drawn corner to corner on the UK flag, are cut at
            // the border.
            var g = new DrawingGroup { ClipGeometry = new RectangleGeometry(new Rect(0, 0, w, h)) };
            draw(g);
            var img = new DrawingImage(g);
            // Freezing makes the finished image immutable, so it can be shared and used from any
            // thread.
            img.Freeze();
            return img;
        }

        private static void Rect(DrawingGroup g, string color, double x, double y, double w, double h)
        {
            // Fill only with no outline; the color string is parsed by BrushConverter on every
            // call.
            g.Children.Add(new GeometryDrawing(
                (Brush)new BrushConverter().ConvertFromString(color), null,
                new RectangleGeometry(new Rect(x, y, w, h))));
        }

        private static void Line(DrawingGroup g, string color, double thickness, double x1, double y1, double x2, double y2)
        {
            // Stroke only with a null fill, so the pen thickness alone sets how wide the line
            // appears.
            g.Children.Add(new GeometryDrawing(null,
                new Pen((Brush)new BrushConverter().ConvertFromString(color), thickness),
                new LineGeometry(new Point(x1, y1), new Point(x2, y2))));
        }

        public static ImageSource France() => Build(3, 2, g =>
        {
            Rect(g, "#002395", 0, 0, 1, 2);
            Rect(g, "#FFFFFF", 1, 0, 1, 2);
            Rect(g, "#ED2939", 2, 0, 1, 2);
        });

        public static ImageSource Italy() => Build(3, 2, g =>
        {
            Rect(g, "#009246", 0, 0, 1, 2);
            Rect(g, "#FFFFFF", 1, 0, 1, 2);
            Rect(g, "#CE2B37", 2, 0, 1, 2);
        });

        public static ImageSource Germany() => Build(5, 3, g =>
        {
            Rect(g, "#000000", 0, 0, 5, 1);
            Rect(g, "#DD0000", 0, 1, 5, 1);
            Rect(g, "#FFCE00", 0, 2, 5, 1);
        });

        public static ImageSource Spain() => Build(3, 2, g =>
        {
            Rect(g, "#AA151B", 0, 0, 3, 2);
            // The yellow band covers y 0.5 to 1.5 and leaves red strips of 0.5 above and below it.
            Rect(g, "#F1BF00", 0, 0.5, 3, 1);
        });

        public static ImageSource UnitedKingdom() => Build(60, 30, g =>
        {
            Rect(g, "#012169", 0, 0, 60, 30);
            // White diagonals (saltire), then red on top (illustrative Union Jack).
            Line(g, "#FFFFFF", 6, 0, 0, 60, 30);
            Line(g, "#FFFFFF", 6, 60, 0, 0, 30);
            Line(g, "#C8102E", 2, 0, 0, 60, 30);
            Line(g, "#C8102E", 2, 60, 0, 0, 30);
            // A white cross 10 units wide, then a 6-unit red cross centered on it, leaves 2-unit
            // white borders (x 25 to 35 against 27 to 33, and y 10 to 20 against 12 to 18).
            Rect(g, "#FFFFFF", 25, 0, 10, 30);
            Rect(g, "#FFFFFF", 0, 10, 60, 10);
            Rect(g, "#C8102E", 27, 0, 6, 30);
            Rect(g, "#C8102E", 0, 12, 60, 6);
        });
    }
}
