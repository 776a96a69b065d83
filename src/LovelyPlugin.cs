using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimHub.Plugins;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// The Lovely plugin, which the Lovely dashboards need in SimHub. It is looked for, never
    /// referenced, so this plugin runs without it.
    /// </summary>
    internal static class LovelyPlugin
    {
        /// <summary>The oldest Lovely plugin each edition works with; an edition not listed has no minimum.</summary>
        private static readonly Dictionary<string, Version> MinimumVersions = new Dictionary<string, Version>
        {
            ["Lovely Dashboard Wide"] = new Version(2, 0),
        };

        /// <summary>
        /// The version of the Lovely plugin SimHub has loaded: an assembly whose name holds
        /// "Lovely" and that defines a SimHub plugin. Null when there is none.
        /// </summary>
        public static Version Installed()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName name = assembly.GetName();
                if (name.Name.IndexOf("Lovely", StringComparison.OrdinalIgnoreCase) >= 0 && DefinesPlugin(assembly))
                    return name.Version;
            }
            return null;
        }

        /// <summary>The minimum Lovely plugin version the edition needs, or null when it needs none.</summary>
        public static Version Required(string edition)
        {
            return edition != null && MinimumVersions.TryGetValue(edition, out Version v) ? v : null;
        }

        private static bool DefinesPlugin(Assembly assembly)
        {
            Type[] types;
            // Types whose dependencies cannot load are left out; the rest still count.
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; }
            return types.Any(t => t != null && !t.IsAbstract && typeof(IPlugin).IsAssignableFrom(t));
        }
    }
}
