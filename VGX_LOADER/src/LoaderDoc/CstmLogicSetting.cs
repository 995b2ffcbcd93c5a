using System.Configuration;

namespace LoaderDoc
{
    /// <summary>
    /// The customizable logic editor's user settings, saved when the main window closes.
    /// </summary>
    public sealed class CstmLogicSetting : VGX_LOADER.LoaderSettingsBase
    {
        private static readonly CstmLogicSetting defaultInstance = (CstmLogicSetting)Synchronized(new CstmLogicSetting());

        public static CstmLogicSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The folder of the logic files last opened or saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LogicFolder
        {
            get { return (string)this["LogicFolder"]; }
            set { this["LogicFolder"] = value; }
        }

        /// <summary>
        /// The folder of the user function files last opened or saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string UserFunctionFolder
        {
            get { return (string)this["UserFunctionFolder"]; }
            set { this["UserFunctionFolder"] = value; }
        }
    }
}
