/*
 * Sends warnings to a logger found by reflection at run time, and falls back to trace output when
 * that logger is missing or any step fails.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Writes to the SimHub log when available, else trace output — never shows a dialog,
    /// and never throws.
    /// </summary>
    internal static class PluginLog
    {
        /// <summary>
        /// Resolved once; a null result, including one after a swallowed exception, is cached as
        /// well, so the lookup is never retried.
        /// </summary>
        private static readonly Lazy<object> Logger = new Lazy<object>(() =>
        {
            try
            {
                var t = Type.GetType("SimHub.Logging, SimHub.Logging");
                return t?.GetProperty("Current", BindingFlags.Static | BindingFlags.Public)?.GetValue(null);
            }
            catch { }

            return null;
        });

        public static void Warn(string message, Exception ex = null)
        {
            string text = "ValmeNia plugin: " + message + (ex != null ? " - " + ex : "");
            try
            {
                object logger = Logger.Value;
                // Needs a public Warn(object) overload on the logger's runtime type; otherwise
                // control drops through to Trace.
                MethodInfo info = logger?.GetType().GetMethod("Warn", new[] { typeof(object) });
                if (info != null)
                {
                    info.Invoke(logger, new object[] { text });
                    return;
                }
            }
            catch { }

            Trace.WriteLine(text);
        }
    }
}
