using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// The dashboards the plugin carries, and where SimHub keeps dashboards. Each bundled dashboard
    /// is embedded as the files of its folder, under "Dashboards/&lt;name&gt;/".
    /// </summary>
    internal static class BundledDashboards
    {
        /// <summary>The prefix of every embedded dashboard file.</summary>
        private const string ResourcePrefix = "Dashboards/";

        /// <summary>Keeps two installs, such as two Reinstall clicks, from writing the same files at once.</summary>
        private static readonly object Gate = new object();

        /// <summary>SimHub's DashTemplates folder, beside SimHub's own files: one folder per dashboard.</summary>
        public static string DashTemplatesFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DashTemplates");

        /// <summary>
        /// The Lovely dashboard editions for the 8" screen, its own first. They come with the Lovely
        /// plugin, not with this one.
        /// </summary>
        public static readonly string[] Lovely8 = { "Lovely Dashboard Wide", "Lovely Dashboard" };

        /// <summary>The Lovely dashboard editions for the 6.8" screen.</summary>
        public static readonly string[] Lovely68 = { "Lovely Dashboard" };

        /// <summary>Whether SimHub has the dashboard of this name: its folder holds &lt;name&gt;.djson.</summary>
        public static bool IsInstalled(string name)
        {
            return File.Exists(Path.Combine(DashTemplatesFolder, name, name + ".djson"));
        }

        /// <summary>
        /// Copies every bundled dashboard that is not installed into DashTemplates/&lt;name&gt;/, or
        /// every one when forced; a forced copy overwrites the bundled files and leaves any other
        /// file of the folder alone. On failure, error holds the reason and the result is false.
        /// </summary>
        public static bool EnsureInstalled(bool force, out string error)
        {
            error = null;
            lock (Gate)
            {
                try
                {
                    Assembly assembly = typeof(BundledDashboards).Assembly;
                    // A build on Windows names the files of a subfolder with '\', one elsewhere
                    // with '/'; both read as '/' here.
                    var files = assembly.GetManifestResourceNames().Where(r => r.StartsWith(ResourcePrefix, StringComparison.Ordinal))
                        .Select(r => new { Resource = r, Path = r.Substring(ResourcePrefix.Length).Replace('\\', '/') });
                    foreach (var dashboard in files.GroupBy(f => f.Path.Substring(0, f.Path.IndexOf('/'))))
                    {
                        if (!force && IsInstalled(dashboard.Key)) continue;
                        foreach (var file in dashboard)
                        {
                            string target = Path.Combine(DashTemplatesFolder, file.Path.Replace('/', Path.DirectorySeparatorChar));
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            using (Stream from = assembly.GetManifestResourceStream(file.Resource))
                            using (Stream to = File.Create(target)) from.CopyTo(to);
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    error = e.Message;
                    return false;
                }
            }
        }
    }
}
