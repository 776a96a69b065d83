// Stands in for SimHub (the host program): the profile lists that its LED and RGB matrix drivers keep,
// and the drivers that hold and save them. Only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using SimHub.Plugins.ProfilesCommon;

namespace SimHub.Plugins.ProfilesCommon
{
    public class ProfileBase
    {
        public Guid ProfileId { get; set; }
    }

    /// <summary>A driver's own profiles and built-in ones, and the one in use.</summary>
    public class ProfileSettings<T> where T : ProfileBase
    {
        public List<T> Profiles { get; } = new List<T>();
        public List<T> BuiltInProfiles { get; } = new List<T>();
        public T CurrentProfile { get; set; }

        public void AddProfile(T profile, bool builtIn = false) => (builtIn ? BuiltInProfiles : Profiles).Add(profile);

        public void RemoveProfile(Guid profileId, bool builtIn = false)
        {
            (builtIn ? BuiltInProfiles : Profiles).RemoveAll(p => p.ProfileId == profileId);
            if (CurrentProfile?.ProfileId == profileId) CurrentProfile = null;
        }
    }

    /// <summary>A driver holding its settings; the stand-in keeps them in memory, so saving writes nothing.</summary>
    public class ProfileDriver<T>
    {
        public T Settings { get; set; }
        public void SaveSettings() { }
    }
}

namespace SimHub.Plugins.DataPlugins.RGBDriver.Settings
{
    /// <summary>An LED profile, read from a .ledsprofile file.</summary>
    public class Profile : ProfileBase { }

    public class LedsSettings : ProfileSettings<Profile> { }
}

namespace SimHub.Plugins.DataPlugins.RGBMatrixDriver.Settings
{
    /// <summary>An RGB matrix profile, read from its JSON.</summary>
    public class RGBMatrixProfile : ProfileBase { }

    public class MatrixSettings : ProfileSettings<RGBMatrixProfile>
    {
        /// <summary>Adding a profile turns per-game profiles on, as the host does.</summary>
        public void AddProfile(RGBMatrixProfile profile) { AddProfile(profile, false); EnablePerGameProfile = true; }
        public bool EnablePerGameProfile { get; set; }
    }
}

namespace SimHub.Plugins.OutputPlugins.Dash
{
    using SimHub.Plugins.DataPlugins.RGBMatrixDriver.Settings;

    /// <summary>The host's Arduino plug-in, which drives the RGB matrix.</summary>
    public class SerialDashPlugin
    {
        public SerialDashSettings Settings { get; set; } = new SerialDashSettings();
    }

    public class SerialDashSettings
    {
        public ProfileDriver<MatrixSettings> RGBMatrixDriver { get; set; } = new ProfileDriver<MatrixSettings> { Settings = new MatrixSettings() };
        public bool MatrixClearOutOfGame { get; set; } = true;
    }
}
