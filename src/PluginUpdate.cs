/*
 * Fetches a version manifest in the background and keeps one state for a header button: Checking,
 * UpToDate, Available or Failed. Check sets Checking and downloads and parses the JSON on a worker
 * thread. It compares the fetched version with the running plugin version, then hands the result
 * back to the UI dispatcher. Each state change or language change raises notifications for every
 * display property, so Glyph, Brush, Label, HasLabel and ToolTip are recomputed from the one state
 * field and the last fetched values. Activate either opens the fetched page or starts a new check.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Newtonsoft.Json.Linq;

namespace ValmeNia.Plugin
{
    // Vérifie si une version plus récente de l'extension est disponible
    // d'après le fichier plugin-version.json publié en ligne.
    public class PluginUpdate : INotifyPropertyChanged
    {
        public const string VersionUrl =
            "https://updates.example/ressources/plugin-version.json";
        public const string DefaultPage =
            "https://updates.example/ressources.html";

        public enum UpdateState { Checking, UpToDate, Available, Failed }

        /// <summary>
        /// Starts as Checking so that a button bound before the first Check call shows the
        /// in-progress look, not a result.
        /// </summary>
        private UpdateState state = UpdateState.Checking;
        private string latest;
        private string notes;
        /// <summary>
        /// Stays on DefaultPage until a manifest supplies a page that starts with https.
        /// </summary>
        private string page = DefaultPage;

        public UpdateState State => state;

        public string Glyph
        {
            get
            {
                switch (state)
                {
                    case UpdateState.UpToDate: return "\uE73E";  // check
                    case UpdateState.Available: return "\uE896"; // download
                    case UpdateState.Checking: return "\uE895";  // sync
                    default: return "\uE7BA";                    // warning
                }
            }
        }

        // Couleurs figées : l'en-tête ne sait pas par quel thème la fenêtre
        // passe — du vert/orange codé en dur tient sur les deux.
        private static readonly Brush GreenBrush = Frozen("#FF2EB872");
        private static readonly Brush OrangeBrush = Frozen("#FFFF9F1A");
        private static readonly Brush GreyBrush = Frozen("#FF8A8580");

        public Brush Brush
        {
            get
            {
                switch (state)
                {
                    case UpdateState.UpToDate: return GreenBrush;
                    case UpdateState.Available: return OrangeBrush;
                    // Checking and Failed share the grey brush, so only the two resolved outcomes
                    // get a colour.
                    default: return GreyBrush;
                }
            }
        }

        public string Label
        {
            get
            {
                // Empty outside Available, and HasLabel lets the view hide the label instead of
                // showing an empty string.
                if (state != UpdateState.Available) return "";
                return Loc.Current.F("UpdAvailableShort", latest);
            }
        }

        public bool HasLabel => state == UpdateState.Available;

        public string ToolTip
        {
            get
            {
                switch (state)
                {
                    case UpdateState.UpToDate:
                        return Loc.Current.F("UpdUpToDate", ValmeNiaPlugin.PluginVersion);
                    case UpdateState.Available:
                        var t = Loc.Current.F("UpdAvailable",
                            latest, ValmeNiaPlugin.PluginVersion);
                        // Release notes are appended after a blank line only when the manifest
                        // gave non-blank notes.
                        if (!string.IsNullOrWhiteSpace(notes))
                            t += "\n\n" + notes;
                        return t;
                    case UpdateState.Checking: return Loc.Current.T("UpdChecking");
                    default: return Loc.Current.T("UpdFailed");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public PluginUpdate()
        {
            // A language switch re-raises all display properties, so the localized Label and
            // ToolTip refresh without a new download.
            Loc.LanguageChanged += Raise;
        }

        public void Check()
        {
            // Set on the caller's thread before the request starts, so the button shows Checking
            // at once, and Activate ignores clicks while this state lasts.
            SetState(UpdateState.Checking);
            Task.Run(() =>
            {
                UpdateState result;
                try
                {
                    using (var wc = new WebClient())
                    {
                        wc.Encoding = System.Text.Encoding.UTF8;
                        // The no-cache header and the tick-count query string keep caches from
                        // serving an old manifest.
                        wc.Headers[HttpRequestHeader.CacheControl] = "no-cache";
                        var json = wc.DownloadString(
                            VersionUrl + "?t=" + DateTime.UtcNow.Ticks);
                        var obj = JObject.Parse(json);
                        // A missing version leaves latest null, which IsNewer rejects, so the
                        // outcome is UpToDate rather than Failed.
                        latest = ((string)obj["version"])?.Trim();
                        notes = (string)obj["notes"];
                        var u = (string)obj["page"];
                        // Only a value starting with https is taken as the page; a missing or
                        // other value falls back to DefaultPage.
                        page = u != null && u.StartsWith("https://",
                                   StringComparison.Ordinal)
                               ? u : DefaultPage;
                        result = IsNewer(latest, ValmeNiaPlugin.PluginVersion)
                                 ? UpdateState.Available : UpdateState.UpToDate;
                    }
                }
                catch (Exception ex)
                {
                    // Any error, whether network or malformed JSON, is logged and becomes Failed
                    // instead of escaping the task.
                    PluginLog.Warn("update check failed", ex);
                    result = UpdateState.Failed;
                }
                // SetState raises PropertyChanged, so it is posted to the UI thread; with no
                // current Application the state stays Checking.
                Application.Current?.Dispatcher.BeginInvoke(
                    new Action(() => SetState(result)));
            });
        }

        // Le bouton est dans l'en-tête, absent du panneau principal : il porte
        // son propre comportement — re-vérifier ou ouvrir la page de téléchargement.
        public void Activate()
        {
            // While Checking a click does nothing, so a second request is not started mid-check;
            // UpToDate and Failed start a new check.
            if (state == UpdateState.Available)
                Process.Start(new ProcessStartInfo(page));
            else if (state != UpdateState.Checking)
                Check();
        }

        private static bool IsNewer(string remote, string local)
        {
            // A version that cannot be parsed on either side counts as not newer.
            if (!Version.TryParse(Normalize(remote), out var r)) return false;
            if (!Version.TryParse(Normalize(local), out var l)) return false;
            return r > l;
        }

        private static string Normalize(string v)
        {
            v = (v ?? "").Trim().TrimStart('v', 'V');
            // Version.TryParse needs at least two parts, so a bare major is padded: " v3 " becomes
            // "3" then "3.0", while "v1.10" stays "1.10" and compares above "1.9" numerically.
            return v.Contains(".") ? v : v + ".0";
        }

        private void SetState(UpdateState value)
        {
            state = value;
            Raise();
        }

        private void Raise()
        {
            // Every name is raised because each of these getters depends on state.
            foreach (var p in new[] { "State", "Glyph", "Brush", "Label", "HasLabel", "ToolTip" })
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(p));
        }

        private static Brush Frozen(string hex)
        {
            var brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
            // A frozen brush cannot change and can be used from any thread, which lets these
            // static instances be shared.
            brush.Freeze();
            return brush;
        }
    }
}
