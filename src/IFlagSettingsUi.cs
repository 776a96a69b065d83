/*
 * View-model types for the iFlag settings tab. IFlagSwatch, IFlagOption and IFlagScenario are
 * read-only pairs that the UI binds to. IFlagEffectVm wraps one effect definition and reads its
 * settings from the panel by id. Each bound setter adjusts the value, stores it, then calls
 * Changed, which saves the settings, raises the change notifications and previews the effect. The
 * move, preview and reset commands hand the work back to the panel.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using WinForms = System.Windows.Forms;
namespace ValmeNia.Plugin
{
    // Color swatch: the hex string and its frozen brush.
    public class IFlagSwatch
    {
        public string Hex { get; private set; }
        public SolidColorBrush Brush { get; private set; }

        public IFlagSwatch(string hex)
        {
            Hex = hex;
            // ConvertFromString throws on a string it cannot parse. Freezing makes the brush
            // unmodifiable, so one instance can be shared by every binding.
            Brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
            Brush.Freeze();
        }
    }

    // One entry of a combobox: a value and its label.
    public class IFlagOption
    {
        public int Value { get; private set; }
        public string Label { get; private set; }

        public IFlagOption(int value, string label) { Value = value; Label = label; }
    }

    public class IFlagScenario
    {
        public string Key { get; private set; }
        public string Label { get; private set; }

        public IFlagScenario(string key, string label) { Key = key; Label = label; }
    }

    // View model of one effect. Every change saves the settings and previews that effect.
    public class IFlagEffectVm : IFlagNotifier
    {
        private readonly IFlagPanel panel;
        private bool expanded;

        public IFlagEffectDef Def { get; private set; }
        /// <summary>
        /// Fetched on every access rather than cached, so a reset that swaps the settings object is
        /// picked up without rebuilding this view model.
        /// </summary>
        public IFlagEffectSettings S { get { return panel.S.Effect(Def.Id); } }

        public string Id { get { return Def.Id; } }
        public string Name { get { return Loc.Current.T("IFE_" + Def.Id); } }
        public string Description { get { return Loc.Current.T("IFD_" + Def.Id); } }
        public string CategoryLabel { get { return Loc.Current.T(Def.Category == IFlagCategory.Flag ? "IFCatFlag" : "IFCatAlert"); } }
        public bool IsFlag { get { return Def.Category == IFlagCategory.Flag; } }

        // 1 = the highest priority on the HUD (the list is in that order).
        public int Priority { get { return panel.S.Order.IndexOf(Def.Id) + 1; } }
        public bool CanMoveUp { get { return Priority > 1; } }
        /// <summary>
        /// The last entry has Priority equal to Order.Count, so it cannot move down.
        /// </summary>
        public bool CanMoveDown { get { return Priority < panel.S.Order.Count; } }

        public bool Enabled { get { return S.Enabled; } set { S.Enabled = value; Changed("Enabled"); } }
        public string Color1
        {
            get { return S.Color1; }
            // Brush1 is raised as well, because the swatch brush is built from the stored color.
            set { S.Color1 = IFlagColor.Normalize(value, S.Color1); Changed("Color1", "Brush1"); }
        }
        public string Color2
        {
            get { return S.Color2; }
            set { S.Color2 = IFlagColor.Normalize(value, S.Color2); Changed("Color2", "Brush2"); }
        }
        // Swatch brushes mirror the chosen colors.
        public Brush Brush1 { get { return new SolidColorBrush((Color)ColorConverter.ConvertFromString(S.Color1)); } }
        public Brush Brush2 { get { return new SolidColorBrush((Color)ColorConverter.ConvertFromString(S.Color2)); } }
        public int Style { get { return S.Style; } set { S.Style = value; Changed("Style"); } }
        public int Speed { get { return S.Speed; } set { S.Speed = value; Changed("Speed", "SpeedText"); } }
        public string SpeedText { get { return S.Speed + " ms"; } }
        // Per-effect persistence in seconds, rounded to half a second; 0 = always.
        public double Duration
        {
            get { return S.Duration; }
            // Value 1.3 gives 2.6, which rounds to 3, so 1.5 s is stored. Math.Round rounds halves
            // to even, so 1.25 gives 2.5, which rounds to 2, so 1.0 s is stored.
            set { S.Duration = Math.Round(value * 2) / 2; Changed("Duration", "DurationText"); }
        }
        /// <summary>
        /// The "0.#" format drops a zero tenth, so 2.0 shows as "2 s" and 1.5 as "1.5 s".
        /// </summary>
        public string DurationText { get { return S.Duration <= 0 ? Loc.Current.T("IFDurationAlways") : S.Duration.ToString("0.#") + " s"; } }
        public bool Opaque { get { return S.Opaque; } set { S.Opaque = value; Changed("Opaque"); } }

        /// <summary>
        /// Only UI state: it is neither saved nor previewed, unlike the setters that go through
        /// Changed.
        /// </summary>
        public bool IsExpanded { get { return expanded; } set { expanded = value; OnPropertyChanged("IsExpanded"); } }

        public ICommand MoveUpCommand { get; private set; }
        public ICommand MoveDownCommand { get; private set; }
        public ICommand PreviewCommand { get; private set; }
        public ICommand ResetCommand { get; private set; }

        public IFlagEffectVm(IFlagPanel panel, IFlagEffectDef def)
        {
            this.panel = panel;
            Def = def;
            MoveUpCommand = new ValmeNiaPlugin.DelegateCommand(delegate { panel.Move(this, -1); });
            MoveDownCommand = new ValmeNiaPlugin.DelegateCommand(delegate { panel.Move(this, 1); });
            PreviewCommand = new ValmeNiaPlugin.DelegateCommand(delegate { panel.PreviewEffect(Def.Id, false); });
            ResetCommand = new ValmeNiaPlugin.DelegateCommand(delegate
            {
                // The reset keeps the user's enabled state and restores every other setting from
                // the definition's defaults.
                IFlagEffectSettings fresh = Def.CreateDefault();
                fresh.Enabled = S.Enabled;
                // The fresh settings replace the old entry at the same position in Effects.
                // Refresh then re-raises every bound property, since all of them may have changed.
                int index = panel.S.Effects.IndexOf(S);
                panel.S.Effects[index] = fresh;
                panel.Save();
                Refresh();
            });
        }

        /// <summary>
        /// Saves before notifying, so bindings and the preview read the values already stored.
        /// </summary>
        private void Changed(params string[] names) { panel.Save(); OnPropertyChanged(names); panel.PreviewEffect(Def.Id, true); }

        public void Refresh()
        {
            OnPropertyChanged("Name", "Description", "CategoryLabel", "Priority", "CanMoveUp", "CanMoveDown",
                "Enabled", "Color1", "Color2", "Brush1", "Brush2", "Style", "Speed", "SpeedText", "Duration", "DurationText",
                "Opaque");
        }
    }
}
