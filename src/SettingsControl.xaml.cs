/*
 * Code-behind for the settings page, which binds to the plugin, applies the saved theme and routes
 * button clicks to plugin services. While the control is loaded, a two-second timer polls three
 * external screen sets. The IFlag preview runs only while its tab is selected, and unloading stops
 * both the timer and the preview.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Text.RegularExpressions;

namespace ValmeNia.Plugin
{
    public partial class SettingsControl : UserControl
    {
        public ValmeNiaPlugin Plugin { get; }
        /// <summary>
        /// Created stopped; Loaded starts it and Unloaded stops it, so polling happens only while
        /// the page is shown.
        /// </summary>
        private readonly DispatcherTimer screensTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };

        public SettingsControl(ValmeNiaPlugin plugin)
        {
            this.InitializeComponent();
            this.Plugin = plugin;
            // XAML bindings resolve against the plugin itself.
            DataContext = plugin;
            // With no settings yet, the palette for LightTheme false is applied.
            ThemePalette.Apply(Resources, plugin.Settings?.LightTheme ?? false);
            // Les écrans externes sont rafraîchis tant que la page est affichée.
            screensTimer.Tick += (a, b) =>
            {
                Plugin.Racelogic.UpdateScreens();
                Plugin.Dash8.UpdateScreens();
                Plugin.Dash68.UpdateScreens();
            };
            // Loaded can fire again after the page is re-shown, so refresh, timer start and
            // preview sync all repeat each time.
            Loaded += (a, b) => { Plugin.RefreshVocoreTabs(); Plugin.IFlag.RefreshStatus(); screensTimer.Start(); UpdateIFlagPreview(); };
            Unloaded += (a, b) => { screensTimer.Stop(); Plugin.IFlag.Stop(); };
            MainTabs.SelectionChanged += (s, e) =>
            {
                // SelectionChanged bubbles up from nested selectors, so only changes raised by
                // MainTabs itself re-evaluate the preview.
                if (e.OriginalSource == MainTabs) UpdateIFlagPreview();
            };
        }

        private void UpdateIFlagPreview()
        {
            if (MainTabs.SelectedItem == IFlagTab)
                Plugin.IFlag.Start();
            else
                Plugin.IFlag.Stop();
        }

        private void OpenTab_Click(object sender, RoutedEventArgs e)
        {
            // The button Tag holds a tab index as text; a missing or non-numeric Tag is ignored.
            if (int.TryParse((sender as FrameworkElement)?.Tag as string, out int i))
                MainTabs.SelectedIndex = i;
        }

        private void OpenUrl_Click(object sender, RoutedEventArgs e)
        {
            var url = (sender as FrameworkElement)?.Tag as string;
            // Only a Tag starting with https is opened; anything else is ignored.
            if (url != null && url.StartsWith("https://", StringComparison.Ordinal))
                Process.Start(new ProcessStartInfo(url));
        }

        private void CheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            Plugin.Update.Activate();
        }

        private void ToggleTheme_Click(object sender, RoutedEventArgs e)
        {
            // The toggle is saved before the palette is applied again.
            Plugin.Settings.LightTheme = !Plugin.Settings.LightTheme;
            Plugin.SaveSettings();
            ThemePalette.Apply(Resources, Plugin.Settings.LightTheme);
        }

        // Le mapping se fait dans SimHub : on l'explique par un message.
        private void OpenMapping_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Loc.Current.T("MappingMsg"), Loc.Current.T("MappingTitle"));
        }

        /// <summary>
        /// The clicked element's DataContext is expected to be a VocorePanel; any other context
        /// does nothing.
        /// </summary>
        private void AddVocore_Click(object sender, RoutedEventArgs e)
        {
            ((sender as FrameworkElement)?.DataContext as VocorePanel)?.AddScreen(this);
        }

        private void ShowRaceControlOnMonitor_Click(object sender, RoutedEventArgs e)
        {
            Plugin.RaceControl.ShowOnMonitor(this);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking it handled stops the hosting control from navigating to the link itself.
            e.Handled = true;
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // Typed text containing any non-digit is rejected, so "5" passes while "-" or "." is
            // blocked, ruling out negative and decimal entry by typing.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
