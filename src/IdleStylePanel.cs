using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace ValmeNia.Plugin
{
    public class IdleStylePanel : INotifyPropertyChanged
    {
        private readonly Func<DnrIdleStyle> _style;
        private readonly Action _save;
        public event PropertyChangedEventHandler PropertyChanged;

        // swatches shown for any colour slot:
        public static readonly IReadOnlyList<ColourChoice> Palette = new[]
        {
            new ColourChoice("#FF9F1A", "ColAgr"),    new ColourChoice("#FF8C00", "ColOrange"),
            new ColourChoice("#FF0000", "ColRed"),    new ColourChoice("#B00020", "ColDarkRed"),
            new ColourChoice("#FFD400", "ColYellow"), new ColourChoice("#00C853", "ColGreen"),
            new ColourChoice("#76FF03", "ColLime"),   new ColourChoice("#00E5FF", "ColCyan"),
            new ColourChoice("#00AFFF", "ColBlue"),   new ColourChoice("#2962FF", "ColRoyal"),
            new ColourChoice("#7C4DFF", "ColPurple"), new ColourChoice("#FF4081", "ColPink"),
            new ColourChoice("#FF00FF", "ColMagenta"), new ColourChoice("#FFFFFF", "ColWhite"),
            new ColourChoice("#9E9E9E", "ColGrey"),   new ColourChoice("#000000", "ColBlack")
        };
        public IReadOnlyList<ColourChoice> Colours { get { return Palette; } }
        public bool AllowCustomImage { get; }

        public ICommand BrowseBackgroundCommand { get; }
        public ICommand ClearBackgroundCommand { get; }

        // The style lives behind an accessor, so the panel always edits the current DnrIdleStyle instance.
        public IdleStylePanel(Func<DnrIdleStyle> style, Action save, bool allowCustomImage = false)
        {
            _style = style;
            _save = save;
            AllowCustomImage = allowCustomImage;
            BrowseBackgroundCommand = new ValmeNiaPlugin.DelegateCommand(() =>
            {
                var picked = PickImage(Loc.Current.T("IdlePickBackground"));
                // A cancelled dialog returns null and leaves the stored path alone. Picking a file
                // does not switch the style to -1.
                if (picked != null) { S.CustomBackgroundPath = picked; Save(); }
            });
            ClearBackgroundCommand = new ValmeNiaPlugin.DelegateCommand(() =>
                { S.CustomBackgroundPath = ""; Save(); });
        }

        /// <summary>
        /// Every use calls the accessor again, so a replaced style instance is picked up straight
        /// away.
        /// </summary>
        private DnrIdleStyle S { get { return _style(); } }

        public int Style { get { return S.Style; } set { S.Style = value; Save(); } }

        // the combo lists the presets followed by the custom-image entry at index 5; the model stores
        // the custom entry as -1, so map between the two explicitly rather than handing the
        // -1 sentinel to the combo.
        public int StyleIndex
        {
            // Example: a stored -1 shows as combo entry 5, and a stored 3 shows as entry 3.
            get { return S.Style == DnrIdleStyle.CustomImage ? 5 : S.Style; }
            set
            {
                // A negative index is ignored, such as -1 when the combo has no selection, so it
                // never overwrites the stored style.
                if (value < 0) return;
                S.Style = value == 5 ? DnrIdleStyle.CustomImage : value;
                Save();
            }
        }

        public string CustomBackgroundPath { get { return S.CustomBackgroundPath; } }
        public bool HasCustomImage { get { return S.Style == DnrIdleStyle.CustomImage; } }

        public int Gradient { get { return S.Gradient; } set { S.Gradient = value; Save(); } }

        // the combo is 0-based, the model counts 1..3, so both directions shift by one:
        public int ColourCountIndex { get { return S.ColourCount - 1; } set { S.ColourCount = value + 1; Save(); } }

        public string Colour1 { get { return S.Colour1; } set { S.Colour1 = value; Save(); } }
        public string Colour2 { get { return S.Colour2; } set { S.Colour2 = value; Save(); } }
        public string Colour3 { get { return S.Colour3; } set { S.Colour3 = value; Save(); } }
        public string NameColour { get { return S.NameColour; } set { S.NameColour = value; Save(); } }
        public string NumberColour { get { return S.NumberColour; } set { S.NumberColour = value; Save(); } }

        // gradient and colours are meaningless on a solid black background, so the panel hides
        // them when the style is plain:
        public bool HasBackground { get { return S.Style > 0; } }
        /// <summary>
        /// The custom-image style is -1, so it fails Style &gt; 0 too. Gradient and colour slots
        /// stay hidden for an image background as well as for plain black.
        /// </summary>
        public bool HasColour2 { get { return S.Style > 0 && S.ColourCount >= 2; } }
        public bool HasColour3 { get { return S.Style > 0 && S.ColourCount >= 3; } }

        public Brush NameBrush { get { return Solid(S.NameColour); } }
        public Brush NumberBrush { get { return Solid(S.NumberColour); } }

        // The preview is drawn from the stored colours and gradient direction:
        public Brush PreviewBrush
        {
            get
            {
                if (S.Style == 0) return Brushes.Black;
                if (S.Style == DnrIdleStyle.CustomImage)
                {
                    // the preview reads the file from disk, or shows black when there is none
                    var source = LoadImage(S.CustomBackgroundPath);
                    if (source == null) return Brushes.Black;
                    // UniformToFill keeps the aspect ratio and crops whatever overflows the
                    // preview.
                    var imageBrush = new ImageBrush(source) { Stretch = Stretch.UniformToFill };
                    imageBrush.Freeze();
                    return imageBrush;
                }
                Point end;
                // 0 runs top to bottom and 1 runs left to right. Any other value, including
                // out-of-range ones, falls through to the diagonal.
                if (S.Gradient == 0) end = new Point(0, 1);
                else if (S.Gradient == 1) end = new Point(1, 0);
                else end = new Point(1, 1);

                var brush = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = end };
                var c1 = ToColor(S.Colour1);
                // Any count other than 1 or 2 gets the three-stop branch below.
                if (S.ColourCount == 1)
                {
                    // two stops at the same colour give a flat fill
                    brush.GradientStops.Add(new GradientStop(c1, 0));
                    brush.GradientStops.Add(new GradientStop(c1, 1));
                }
                else if (S.ColourCount == 2)
                {
                    brush.GradientStops.Add(new GradientStop(c1, 0));
                    brush.GradientStops.Add(new GradientStop(ToColor(S.Colour2), 1));
                }
                else
                {
                    brush.GradientStops.Add(new GradientStop(c1, 0));
                    brush.GradientStops.Add(new GradientStop(ToColor(S.Colour2), 0.5));
                    brush.GradientStops.Add(new GradientStop(ToColor(S.Colour3), 1));
                }
                // Frozen brushes are immutable, so WPF can share them without tracking changes.
                brush.Freeze();
                return brush;
            }
        }

        private void Save()
        {
            // the style is normalised before it is persisted; the panel then re-reads what got stored:
            S.Normalize();
            _save();
            Refresh();
        }

        /// <summary>
        /// Passing an empty property name tells WPF that every property changed. This re-reads
        /// derived values such as HasColour2 and PreviewBrush that no setter names.
        /// </summary>
        public void Refresh() { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(string.Empty)); }

        private static Color ToColor(string hex)
        {
            // Anything that fails to convert gives black instead of an exception.
            try { return (Color)ColorConverter.ConvertFromString(hex); }
            catch { return Colors.Black; }
        }

        private static Brush Solid(string hex) { var b = new SolidColorBrush(ToColor(hex)); b.Freeze(); return b; }

        internal static string PickImage(string title)
        {
            var dlg = new OpenFileDialog { Title = title, Filter = "Images (*.png;*.jpg;*.jpeg)|*.png;*.jpg;*.jpeg" };
            return dlg.ShowDialog() == true ? dlg.FileName : null;
        }

        // For the preview: the image is decoded at a reduced width to keep it light.
        internal static ImageSource LoadImage(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            try
            {
                var bmp = new BitmapImage();
                bmp.BeginInit();
                // A relative path cannot form a Uri and throws, which the catch below turns into
                // null.
                bmp.UriSource = new Uri(path);
                // OnLoad reads the whole file during EndInit. The file is not held open
                // afterwards, and decode errors surface inside this try.
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                // Only the width is set, so the height scales with the image's aspect ratio.
                bmp.DecodePixelWidth = 640;
                bmp.EndInit();
                bmp.Freeze();
                return bmp;
            }
            catch { return null; }   // a mistyped path or an unsupported file must not throw out of the panel
        }

    }
}
