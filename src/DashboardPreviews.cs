using System;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ValmeNia.Plugin
{
    /// <summary>The preview pictures SimHub keeps beside each installed dashboard.</summary>
    internal static class DashboardPreviews
    {
        /// <summary>
        /// The dashboard's first preview (&lt;name&gt;.djson.00.png, else &lt;name&gt;.djson.png), read
        /// afresh on every call so a reinstalled dashboard shows its new picture. Null for an empty
        /// name, a dashboard with no preview, or a picture that fails to load.
        /// </summary>
        public static ImageSource Load(string dashboard)
        {
            if (string.IsNullOrEmpty(dashboard)) return null;
            try
            {
                string folder = Path.Combine(BundledDashboards.DashTemplatesFolder, dashboard);
                if (!Directory.Exists(folder)) return null;
                // Ordinal order puts ".djson.00.png" before ".djson.01.png" and ".djson.png".
                string file = Directory.EnumerateFiles(folder, dashboard + ".djson*.png")
                    .OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
                if (file == null) return null;
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(file);
                bi.DecodePixelWidth = 480;
                // OnLoad reads the whole file now, so the file is not kept open and a reinstall
                // can overwrite it.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
                bi.Freeze();
                return bi;
            }
            catch { return null; }
        }
    }
}
