// Stands in for SimHub (the host program): the plug-in manager that loads a plug-in, publishes its
// properties and fires its actions, and the interfaces and attributes a plug-in is listed by.
// Only the members that src/ calls or implements, plus the host's side of them.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using GameReaderCommon;

namespace SimHub.Plugins
{
    public class PluginManager
    {
        private static PluginManager instance;
        private readonly Dictionary<string, Func<object>> properties = new Dictionary<string, Func<object>>();
        private readonly Dictionary<string, object> gameProperties = new Dictionary<string, object>();
        private readonly List<object> plugins = new List<object>();
        private readonly Dictionary<string, Action<PluginManager, string>[]> actions = new Dictionary<string, Action<PluginManager, string>[]>();

        /// <summary>The host makes one manager; the last one made is the one GetInstance answers.</summary>
        public PluginManager() { instance = this; }

        public static PluginManager GetInstance() => instance;

        /// <summary>Publishes a property as "plug-in type name.name"; each read calls the delegate again.</summary>
        public void AttachDelegate<T>(string name, Type pluginType, Func<T> valueProvider)
        {
            properties[pluginType.Name + "." + name] = () => valueProvider();
        }

        /// <summary>A plug-in's attached property, read live, else a game property the host set; null when neither exists.</summary>
        public object GetPropertyValue(string propertyName)
        {
            if (properties.TryGetValue(propertyName, out Func<object> value)) return value();
            return gameProperties.TryGetValue(propertyName, out object game) ? game : null;
        }

        /// <summary>The host's side: the game's own properties (raw telemetry and the like).</summary>
        public void SetPropertyValue(string propertyName, object value) => gameProperties[propertyName] = value;

        /// <summary>The host's side: a plug-in it has loaded.</summary>
        public void AddPlugin(object plugin) => plugins.Add(plugin);

        public T GetPlugin<T>() where T : class
        {
            foreach (object p in plugins)
                if (p is T found) return found;
            return null;
        }

        /// <summary>Shows a plug-in's page in the host's window; the stand-in has no window.</summary>
        public void ShowPluginUI<T>() { }

        /// <summary>Keeps an action under "plug-in type name.name", fired when its button is pressed and, if given, released.</summary>
        public void AddAction(string actionName, Type pluginType, Action<PluginManager, string> pressed, Action<PluginManager, string> released = null)
        {
            actions[pluginType.Name + "." + actionName] = new[] { pressed, released };
        }

        /// <summary>The host's side: the mapped button is pressed.</summary>
        public void TriggerAction(string actionName) => Fire(actionName, 0);

        /// <summary>The host's side: the mapped button is released.</summary>
        public void ReleaseAction(string actionName) => Fire(actionName, 1);

        private void Fire(string actionName, int which)
        {
            if (actions.TryGetValue(actionName, out Action<PluginManager, string>[] a)) a[which]?.Invoke(this, actionName);
        }
    }

    public interface IPlugin
    {
        PluginManager PluginManager { get; set; }
        void Init(PluginManager pluginManager);
        void End(PluginManager pluginManager);
    }

    public interface IDataPlugin : IPlugin
    {
        void DataUpdate(PluginManager pluginManager, ref GameData data);
    }

    public interface IWPFSettings : IPlugin
    {
        Control GetWPFSettingsControl(PluginManager pluginManager);
    }

    public interface IWPFSettingsV2 : IWPFSettings
    {
        ImageSource PictureIcon { get; }
        string LeftMenuTitle { get; }
    }

    public static class PluginExtensions
    {
        /// <summary>Registers a plug-in's action on its manager, under the plug-in's type name.</summary>
        public static void AddAction(this IPlugin plugin, string actionName, Action<PluginManager, string> pressed, Action<PluginManager, string> released = null)
            => plugin.PluginManager.AddAction(actionName, plugin.GetType(), pressed, released);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginNameAttribute : Attribute
    {
        public string Name { get; }
        public PluginNameAttribute(string name) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginDescriptionAttribute : Attribute
    {
        public string Description { get; }
        public PluginDescriptionAttribute(string description) { Description = description; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAuthorAttribute : Attribute
    {
        public string Author { get; }
        public PluginAuthorAttribute(string author) { Author = author; }
    }
}
