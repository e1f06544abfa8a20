/*
 * Keeps four user-scoped values that the framework loads on first access and stores only when Save
 * is called, behind one shared instance returned by Default. Each property reads and writes the
 * base store under a key that must equal its own name, and each getter's cast assumes the stored
 * value has that type.
 */
using System.Configuration;

namespace MiriRio.Properties
{
    /// <summary>
    /// The user's settings, kept between runs by the settings provider of the framework.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access through Default is serialized across
        /// threads.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoSave
        {
            get { return (bool)this["AutoSave"]; }
            set { this["AutoSave"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool graphChained
        {
            get { return (bool)this["graphChained"]; }
            set { this["graphChained"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool PitAlert
        {
            get { return (bool)this["PitAlert"]; }
            set { this["PitAlert"] = value; }
        }

        // Where the pit alert window opens, as "x;y".
        [UserScopedSetting]
        [DefaultSettingValue("100;100")]
        public string PitAlertLocation
        {
            get { return (string)this["PitAlertLocation"]; }
            set { this["PitAlertLocation"] = value; }
        }
    }
}
