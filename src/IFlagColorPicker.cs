/*
 * A WPF color field: a toggle button shows a small preview square and the color's hex code, and
 * clicking it opens a popup holding clickable swatches built from Palette plus a text box for
 * typing a code. Every change to Hex goes through OnHexChanged to UpdateSwatch, which redraws the
 * preview from a normalized copy of the value. The popup's IsOpen is bound two-way to the button's
 * IsChecked, so the button stays pressed while the popup is open. Each time the popup opens, the
 * text box is filled from Hex; choosing a swatch or applying the box writes Hex and closes the
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace ValmeNia.Plugin
{
    // Selecteur de couleur : colonne pastille "apercu + code" affichee en
    // permanence (modes / gradient / couleurs d'effets / fond d'ecran), qui
    // ouvre une palette de swatchs et un champ de code hexa.
    public class IFlagColorPicker : UserControl
    {
        /// <summary>
        /// BindsTwoWayByDefault lets a binding that names no mode push a picked color back to its
        /// source; the "#FFFFFF" default never triggers OnHexChanged, which is why the constructor
        /// calls UpdateSwatch itself.
        /// </summary>
        public static readonly DependencyProperty HexProperty =
            DependencyProperty.Register("Hex", typeof(string), typeof(IFlagColorPicker),
                new FrameworkPropertyMetadata("#FFFFFF",
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnHexChanged));

        /// <summary>
        /// The swatches are rebuilt only when a new collection is assigned; adding items to the
        /// same collection does not run OnPaletteChanged.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register("Palette", typeof(IEnumerable<IFlagSwatch>), typeof(IFlagColorPicker),
                new PropertyMetadata(null, OnPaletteChanged));

        public string Hex
        {
            get { return (string)GetValue(HexProperty); }
            set { SetValue(HexProperty, value); }
        }

        public IEnumerable<IFlagSwatch> Palette
        {
            get { return (IEnumerable<IFlagSwatch>)GetValue(PaletteProperty); }
            set { SetValue(PaletteProperty, value); }
        }

        /// <summary>
        /// Preview square whose Background is replaced by UpdateSwatch on every Hex change.
        /// </summary>
        readonly Border swatch = new Border
        {
            Width = 22, Height = 22, CornerRadius = new CornerRadius(5),
            BorderThickness = new Thickness(1),
            BorderBrush = new SolidColorBrush(Color.FromArgb(0x66, 0xFF, 0xFF, 0xFF)),
            Margin = new Thickness(0, 0, 8, 0)
        };
        readonly TextBlock code = new TextBlock
        {
            VerticalAlignment = VerticalAlignment.Center,
            FontFamily = new FontFamily("Consolas"), FontSize = 12
        };
        /// <summary>
        /// StaysOpen = false closes the popup on a click outside it, which also unchecks the field
        /// through the binding; AllowsTransparency lets the panel's rounded corners and shadow show
        /// over what lies beneath.
        /// </summary>
        readonly Popup popup = new Popup
        {
            StaysOpen = false, AllowsTransparency = true,
            Placement = PlacementMode.Bottom, PopupAnimation = PopupAnimation.Fade
        };
        /// <summary>
        /// Each swatch is 22 px plus 2 px of margin on each side, 26 px in all, so 208 px fits
        /// eight per row.
        /// </summary>
        readonly WrapPanel swatches = new WrapPanel { Width = 208 };
        readonly TextBox hexBox = new TextBox
        {
            Width = 90, Margin = new Thickness(0, 0, 8, 0),
            FontFamily = new FontFamily("Consolas")
        };

        public IFlagColorPicker()
        {
            // Keyboard focus goes to the inner toggle button and the text box, not to the
            // UserControl itself.
            Focusable = false;

            ToggleButton field = new ToggleButton
            {
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Left,
                Padding = new Thickness(6, 4, 10, 4)
            };
            // Resource references are looked up from the surrounding resources at run time, so
            // swapping the theme brushes recolors the field.
            field.SetResourceReference(Control.BackgroundProperty, "FieldBrush");
            field.SetResourceReference(Control.BorderBrushProperty, "FieldBorderBrush");
            field.SetResourceReference(Control.ForegroundProperty, "TextBrush");
            code.SetResourceReference(TextBlock.ForegroundProperty, "TextBrush");
            // The custom template draws only a border and the content, so the brushes above show
            // through; it has no triggers, so hover and checked states look the same as the rest
            // state.
            field.Template = ButtonTemplate();
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(swatch);
            row.Children.Add(code);
            field.Content = row;
            // Two-way, so a click on the field opens or closes the popup, and any close sets
            // IsChecked back to false.
            field.SetBinding(ToggleButton.IsCheckedProperty,
                new Binding("IsOpen") { Source = popup, Mode = BindingMode.TwoWay });

            popup.PlacementTarget = field;
            // Filling the box on open discards whatever text was left in it the last time the
            // popup closed.
            popup.Opened += delegate { hexBox.Text = Hex; };

            // The right and bottom margins leave room inside the popup for the drop shadow.
            Border panel = new Border
            {
                CornerRadius = new CornerRadius(10), BorderThickness = new Thickness(1),
                Padding = new Thickness(10), Margin = new Thickness(0, 4, 12, 12)
            };
            panel.SetResourceReference(Border.BackgroundProperty, "PopupBrush");
            panel.SetResourceReference(Border.BorderBrushProperty, "FieldBorderBrush");
            panel.Effect = new DropShadowEffect
            {
                BlurRadius = 16, ShadowDepth = 3, Opacity = 0.5, Color = Color.FromRgb(0, 0, 0)
            };
            StackPanel content = new StackPanel();
            content.Children.Add(swatches);
            DockPanel hexRow = new DockPanel { Margin = new Thickness(0, 8, 0, 0) };
            TextBlock hexLabel = new TextBlock
            {
                Text = "HEX", VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 8, 0), FontSize = 11, FontWeight = FontWeights.SemiBold
            };
            hexLabel.SetResourceReference(TextBlock.ForegroundProperty, "SubTextBrush");
            hexRow.Children.Add(hexLabel);
            hexRow.Children.Add(hexBox);
            Button ok = new Button { Content = "OK", Padding = new Thickness(12, 3, 12, 3) };
            // The OK button and the Return key both go through ApplyHexBox.
            ok.Click += delegate { ApplyHexBox(); };
            hexBox.KeyDown += delegate(object s, KeyEventArgs e)
            {
                if (e.Key == Key.Return) ApplyHexBox();
            };
            hexRow.Children.Add(ok);
            content.Children.Add(hexRow);
            panel.Child = content;
            popup.Child = panel;

            Grid root = new Grid { HorizontalAlignment = HorizontalAlignment.Left };
            root.Children.Add(field);
            root.Children.Add(popup);
            Content = root;
            UpdateSwatch();
        }

        /// <summary>
        /// Normalize with a null fallback marks bad input: "ff8000" becomes "#FF8000", "80FF8000"
        /// drops its alpha to "#FF8000", and "12345" gives null, so Hex is left unchanged and the
        /// popup stays open.
        /// </summary>
        private void ApplyHexBox()
        {
            string hex = IFlagColor.Normalize(hexBox.Text, null);
            if (hex != null)
            {
                Hex = hex;
                popup.IsOpen = false;
            }
        }

        private static ControlTemplate ButtonTemplate()
        {
            FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.CornerRadiusProperty, new CornerRadius(6));
            border.SetValue(Border.BorderThicknessProperty, new Thickness(1));
            border.SetValue(Border.BackgroundProperty,
                new TemplateBindingExtension(Control.BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty,
                new TemplateBindingExtension(Control.BorderBrushProperty));
            border.SetValue(Border.PaddingProperty,
                new TemplateBindingExtension(Control.PaddingProperty));
            FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            border.AppendChild(presenter);
            return new ControlTemplate(typeof(ToggleButton)) { VisualTree = border };
        }

        private static void OnHexChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            IFlagColorPicker p = (IFlagColorPicker)d;
            p.UpdateSwatch();
        }

        /// <summary>
        /// Clears the old swatches first, so a null palette leaves the popup with only the hex row.
        /// </summary>
        private static void OnPaletteChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            IFlagColorPicker p = (IFlagColorPicker)d;
            p.swatches.Children.Clear();
            IEnumerable<IFlagSwatch> sws = e.NewValue as IEnumerable<IFlagSwatch>;
            if (sws != null)
                foreach (IFlagSwatch sw in sws)
                {
                    IFlagSwatch item = sw;
                    Border b = new Border
                    {
                        Width = 22, Height = 22, Margin = new Thickness(2),
                        CornerRadius = new CornerRadius(5),
                        Background = item.Brush, ToolTip = item.Hex,
                        BorderThickness = new Thickness(1),
                        BorderBrush = new SolidColorBrush(Color.FromArgb(0x55, 0xFF, 0xFF, 0xFF)),
                        Cursor = Cursors.Hand
                    };
                    b.MouseLeftButtonUp += delegate
                    {
                        // The swatch's Hex is stored as given; only the preview shows the
                        // normalized form.
                        p.Hex = item.Hex;
                        p.popup.IsOpen = false;
                    };
                    p.swatches.Children.Add(b);
                }
        }

        /// <summary>
        /// The "#FFFFFF" fallback means ConvertFromString always gets a valid "#RRGGBB": an invalid
        /// Hex shows as white, but the property itself keeps the invalid text.
        /// </summary>
        private void UpdateSwatch()
        {
            string hex = IFlagColor.Normalize(Hex, "#FFFFFF");
            swatch.Background = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString(hex));
            code.Text = hex;
        }
    }
}
