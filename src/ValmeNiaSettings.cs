using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Everything the plugin saves, in one JSON file. Load normalises every part, so the panels and
    /// the published properties only ever read values in range.
    /// </summary>
    public class ValmeNiaSettings
    {
        public bool LightTheme { get; set; }
        /// <summary>The Endurance overlay of the 8" screen.</summary>
        public DnrEnduranceSettings DnrEndurance { get; set; } = new DnrEnduranceSettings();
        /// <summary>The Endurance overlay of the 6.8" screen.</summary>
        public DnrEnduranceSettings DnrEndurance68 { get; set; } = new DnrEnduranceSettings();
        public DashChoiceSettings Dash8Dashboard { get; set; } = new DashChoiceSettings();
        public DashChoiceSettings Dash68Dashboard { get; set; } = new DashChoiceSettings();
        public DnrChronoSettings DnrChrono { get; set; } = new DnrChronoSettings();
        public DnrRaceControlSettings DnrRaceControl { get; set; } = new DnrRaceControlSettings();
        public IFlagSettings IFlag { get; set; } = new IFlagSettings();
        /// <summary>Ids of the Dash 6+ screens the LEDs profile was already loaded onto.</summary>
        public List<string> LedsProfileDevices { get; set; } = new List<string>();
        /// <summary>The last kind each VoCore answered as, by device id.</summary>
        public Dictionary<Guid, VocoreKind> VocoreKinds { get; set; } = new Dictionary<Guid, VocoreKind>();
        /// <summary>The language the user picked; null until one is picked, so the system's applies.</summary>
        public string Language { get; set; }

        /// <summary>
        /// Reads the file; a missing or unreadable one gives the defaults. A part missing from the
        /// file keeps its default, and a null part becomes one.
        /// </summary>
        public static ValmeNiaSettings Load(string path)
        {
            ValmeNiaSettings s = null;
            try
            {
                if (File.Exists(path)) s = JsonConvert.DeserializeObject<ValmeNiaSettings>(File.ReadAllText(path));
            }
            catch (Exception ex) { PluginLog.Warn("settings not read, defaults used", ex); }
            s = s ?? new ValmeNiaSettings();
            (s.DnrEndurance = s.DnrEndurance ?? new DnrEnduranceSettings()).Normalize();
            (s.DnrEndurance68 = s.DnrEndurance68 ?? new DnrEnduranceSettings()).Normalize();
            (s.Dash8Dashboard = s.Dash8Dashboard ?? new DashChoiceSettings()).Normalize();
            (s.Dash68Dashboard = s.Dash68Dashboard ?? new DashChoiceSettings()).Normalize();
            (s.DnrChrono = s.DnrChrono ?? new DnrChronoSettings()).Normalize();
            (s.DnrRaceControl = s.DnrRaceControl ?? new DnrRaceControlSettings()).Normalize();
            s.IFlag = IFlagSettings.Normalize(s.IFlag);
            s.LedsProfileDevices = s.LedsProfileDevices ?? new List<string>();
            s.VocoreKinds = s.VocoreKinds ?? new Dictionary<Guid, VocoreKind>();
            return s;
        }

        /// <summary>A failed write is logged; the settings in memory stay as they are.</summary>
        public void Save(string path)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
            catch (Exception ex) { PluginLog.Warn("settings not saved", ex); }
        }
    }
}
