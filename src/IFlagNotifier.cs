using System.ComponentModel;

namespace ValmeNia.Plugin
{
    /// <summary>The change notification shared by the iFlag page and its effect rows.</summary>
    public abstract class IFlagNotifier : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises one event per name, in order. An empty name tells WPF that every property
        /// changed.
        /// </summary>
        protected void OnPropertyChanged(params string[] names)
        {
            foreach (string name in names)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
