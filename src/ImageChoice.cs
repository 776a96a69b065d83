using System.ComponentModel;
using System.Windows.Media;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Choice with a value, an image and a translated label. The label
    /// is read through Loc.Current at property-access time; a language
    /// switch raises PropertyChanged for it.
    /// </summary>
    public class ImageChoice : INotifyPropertyChanged
    {
        private readonly string _labelKey;

        public int Value { get; }

        /// <summary>
        /// Not cached, so each read follows the current language.
        /// </summary>
        public string Label { get { return Loc.Current.T(_labelKey); } }

        public ImageSource Image { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public ImageChoice(int value, string labelKey, string image)
        {
            Value = value;
            _labelKey = labelKey;
            Image = DnrImages.Load(image);
            // Raising "Label" makes bound lists call the getter again, which then returns the text
            // for the new language.
            Loc.LanguageChanged += () =>
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Label"));
        }
    }
}
