using System.Configuration;

namespace VGX_LOADER
{
    /// <summary>
    /// The communication layer's user settings: line type (0 RS-485, 1 USB), USB target (0 drive,
    /// 1 keypad, 2 touch panel, 3 RTU keypad, 4 RTU touch panel), connection check and the
    /// connection table ("station,check;station,check;..." in row order).
    /// </summary>
    public sealed class CommSetting : VGX_LOADER.LoaderSettingsBase
    {
        private static readonly CommSetting defaultInstance = (CommSetting)Synchronized(new CommSetting());

        public static CommSetting Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ConnectType
        {
            get { return (int)this["ConnectType"]; }
            set { this["ConnectType"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int USBConTarget
        {
            get { return (int)this["USBConTarget"]; }
            set { this["USBConTarget"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ConnectCheck
        {
            get { return (bool)this["ConnectCheck"]; }
            set { this["ConnectCheck"] = value; }
        }

        /// <summary>
        /// Milliseconds between two connection checks.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("500")]
        public int ConnectCheckInterval
        {
            get { return (int)this["ConnectCheckInterval"]; }
            set { this["ConnectCheckInterval"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1,1")]
        public string ConnectTable
        {
            get { return (string)this["ConnectTable"]; }
            set { this["ConnectTable"] = value; }
        }
    }
}
