// Stands in for SimHub (the host program): its device list, the VoCore bitmap displays and LED modules
// on it, their settings, and the dialogs and dashboard windows around them. Only the members that
// src/ calls. A dialog answers as a user who cancels unless the host (or a test) set the pick; a
// dashboard window is an empty window, since the stand-in renders no dashboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using SimHub.Plugins.BrightnessControl;
using SimHub.Plugins.DataPlugins.RGBDriver.Settings;
using SimHub.Plugins.ProfilesCommon;
using WoteverCommon;

namespace SimHub.Plugins.Devices
{
    public class DeviceDescriptor
    {
        public string DeviceTypeID { get; set; }
    }

    /// <summary>A device on the host's list: a root with its child instances.</summary>
    public class DeviceInstance
    {
        private readonly List<DeviceInstance> instances = new List<DeviceInstance>();

        public DeviceInstance() { RootInstance = this; }

        public Guid InstanceId { get; set; } = Guid.NewGuid();
        public string MainDisplayName { get; set; }
        public bool IsConnected { get; set; }
        public DeviceDescriptor DeviceDescriptor { get; set; }
        public DeviceInstance RootInstance { get; set; }

        public IEnumerable<DeviceInstance> GetInstances() => instances;

        /// <summary>The host's side: a child instance of this root (a display, a LED module...).</summary>
        public T AddInstance<T>(T child) where T : DeviceInstance
        {
            child.RootInstance = this;
            instances.Add(child);
            return child;
        }
    }

    /// <summary>A device instance with its settings, which the host keeps in a Settings property.</summary>
    public class DeviceInstance<TSettings> : DeviceInstance
    {
        public TSettings Settings { get; set; }
    }

    public class DevicesPlugin
    {
        private readonly List<DeviceInstance> devices = new List<DeviceInstance>();

        public IEnumerable<DeviceInstance> GetDevices() => devices;

        /// <summary>The host's side: a device the user has added.</summary>
        public void AddDevice(DeviceInstance device) => devices.Add(device);

        /// <summary>The device the user will pick in the Add Device dialog; null is a user who cancels.</summary>
        public DeviceInstance UserPick { get; set; }

        /// <summary>The settings are held in memory, so saving writes nothing.</summary>
        public void SaveSettings() { }

        public Task<DeviceInstance> ShowAddDevice(FrameworkElement owner, string deviceTypeId, bool a, bool b)
        {
            DeviceInstance added = UserPick;
            UserPick = null;
            if (added != null) AddDevice(added);
            return Task.FromResult(added);
        }
    }
}

namespace SimHub.Plugins.BrightnessControl
{
    public class IntBrightnessPreset
    {
        public int Brightness { get; set; }
        public int MaxValue { get; set; }
    }
}

namespace SimHub.Plugins.OutputPlugins.GraphicalDash
{
    public enum Status { Stopped, Starting, Started, Running }

    public enum ScreenRotation { None, FlipH, Flip180 }

    public enum TouchMode { Touch, Mouse }

    public class DashboardSelection
    {
        public string Dashboard { get; set; }
    }

    /// <summary>The live display behind a bitmap display's settings, as the host reads it off the wire.</summary>
    public class BitmapDisplayBase
    {
        public string ConnectedId { get; set; }
        public int DisplayWidth { get; set; }
        public int DisplayHeight { get; set; }
        public string ModelName { get; set; }
    }

    public class BitmapDisplaySettings
    {
        public IntBrightnessPreset BrightnessPreset { get; set; }
        public Status Status { get; set; }
        public BitmapDisplayBase BitmapDisplayInstance { get; set; }
        public bool AttachToSpecificId { get; set; }
        public string RequestedId { get; set; }
        public ScreenRotation ScreenRotation { get; set; }
        public bool EnableTouch { get; set; }
        public bool TouchModeAuto { get; set; } = true;
        public TouchMode TouchMode { get; set; }
        public DashboardSelection CurrentDashboard { get; set; }
    }

    public class VOCORESettings : BitmapDisplaySettings { }

    public class GraphicalDashPlugin
    {
        public bool AlwaysStartDashOnTop { get; set; }

        public static GraphicalDashPlugin GetSettings() => PluginManager.GetInstance()?.GetPlugin<GraphicalDashPlugin>();
    }
}

namespace SimHub.Plugins.OutputPlugins.GraphicalDash.LedModules
{
    public class LedModuleSettings
    {
        public ProfileDriver<LedsSettings> LedsDriver { get; set; }
        public double LEDsBrightness { get; set; } = 100;
    }
}

namespace SimHub.Plugins.OutputPlugins.EditorControls
{
    public class DashboardRunParameters
    {
        public MonitorExtendedInfos.Monitor TargetScreen { get; set; }
        public bool TopMost { get; set; }
        public bool ShowTopMostButton { get; set; }
    }

    public class EditorModel
    {
        public string File { get; private set; }

        public static EditorModel LoadFromFile(string file, bool a, string mode)
        {
            System.IO.File.ReadAllText(file);
            return new EditorModel { File = file };
        }

        /// <summary>The stand-in renders no dashboard: an empty window on the chosen screen.</summary>
        public static Window CreateDashboardWindow(EditorModel model, DashboardRunParameters parameters)
            => new Window { Title = Path.GetFileNameWithoutExtension(model.File), Topmost = parameters.TopMost };
    }
}

namespace SimHub.Plugins.UI
{
    public class ScreenPickerDialog
    {
        /// <summary>The screen the user will pick; null is a user who cancels.</summary>
        public static MonitorExtendedInfos.Monitor UserPick { get; set; }

        public MonitorExtendedInfos.Monitor SelectedMonitor { get; private set; }

        public Task<DialogResult> ShowDialogAsync(FrameworkElement owner)
        {
            SelectedMonitor = UserPick;
            return Task.FromResult(SelectedMonitor == null ? DialogResult.Cancel : DialogResult.OK);
        }
    }
}

namespace WoteverCommon
{
    public class MonitorExtendedInfos
    {
        public class Monitor
        {
            public string FriendlyName { get; set; }
            public string DisplayName { get; set; }
        }
    }
}
