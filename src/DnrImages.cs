/*
 * Loads preview images from the plugin's embedded Dnr assets by file name and stores each result
 * in a shared cache, so later requests for the same name return the same object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ValmeNia.Plugin
{
    internal static class DnrImages
    {
        private static readonly Dictionary<string, ImageSource> Cache = new Dictionary<string, ImageSource>();

        public static ImageSource Load(string file)
        {
            if (string.IsNullOrEmpty(file)) return null;
            // The lock covers lookup, load and store, so two callers cannot load one file twice.
            lock (Cache)
            {
                if (Cache.TryGetValue(file, out var cached)) return cached;
                ImageSource img = null;
                try
                {
                    var bi = new BitmapImage();
                    bi.BeginInit();
                    bi.UriSource = new Uri("pack://application:,,,/ValmeNia.SimHub.Plugin;component/ValmeNia.Plugin/Assets/Dnr/" + file);
                    bi.DecodePixelWidth = 480;
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.EndInit();
                    bi.Freeze();
                    img = bi;
                }
                catch { }
                // A failed load is stored as null and is not retried.
                Cache[file] = img;
                return img;
            }
        }
    }
}
