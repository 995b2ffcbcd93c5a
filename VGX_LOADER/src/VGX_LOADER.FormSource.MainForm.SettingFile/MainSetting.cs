/*
 * Declares typed user-scoped settings on LoaderSettingsBase. Each property reads and writes the
 * base indexer under its own name and takes its default from DefaultSettingValue as text. One
 * synchronized instance is shared through Default, so every caller sees the same values in memory.
 */
using System.Configuration;

namespace VGX_LOADER.FormSource.MainForm.SettingFile
{
    /// <summary>
    /// The main window's user settings: language, region, recent files, folders and the features
    /// that the menus enable.
    /// </summary>
    public sealed class MainSetting : VGX_LOADER.LoaderSettingsBase
    {
        /// <summary>
        /// Synchronized marks the instance for locked access, and the cast relies on it handing
        /// back the same object.
        /// </summary>
        private static readonly MainSetting defaultInstance = (MainSetting)Synchronized(new MainSetting());

        public static MainSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Both language settings default to "us".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("us")]
        public string SelectLanguage
        {
            get { return (string)this["SelectLanguage"]; }
            set { this["SelectLanguage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("us")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RegionSpecText
        {
            get { return (string)this["RegionSpecText"]; }
            set { this["RegionSpecText"] = value; }
        }

        /// <summary>
        /// The six recent-file slots default to the text "NoFile", not an empty string, so an
        /// unused slot reads as "NoFile".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("NoFile")]
        public string LatestFile_1
        {
            get { return (string)this["LatestFile_1"]; }
            set { this["LatestFile_1"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("NoFile")]
        public string LatestFile_2
        {
            get { return (string)this["LatestFile_2"]; }
            set { this["LatestFile_2"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("NoFile")]
        public string LatestFile_3
        {
            get { return (string)this["LatestFile_3"]; }
            set { this["LatestFile_3"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("NoFile")]
        public string LatestFile_4
        {
            get { return (string)this["LatestFile_4"]; }
            set { this["LatestFile_4"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("NoFile")]
        public string LatestFile_5
        {
            get { return (string)this["LatestFile_5"]; }
            set { this["LatestFile_5"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("NoFile")]
        public string LatestFile_6
        {
            get { return (string)this["LatestFile_6"]; }
            set { this["LatestFile_6"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string OpenDirectory
        {
            get { return (string)this["OpenDirectory"]; }
            set { this["OpenDirectory"] = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this setting declares no DefaultSettingValue, so callers cannot
        /// count on an empty string before it is first set.
        /// </summary>
        [UserScopedSetting]
        public string FuncImportExportDir
        {
            get { return (string)this["FuncImportExportDir"]; }
            set { this["FuncImportExportDir"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CurrentInv
        {
            get { return (string)this["CurrentInv"]; }
            set { this["CurrentInv"] = value; }
        }

        /// <summary>
        /// Boolean defaults are written as the text "True" or "False" and converted by the settings
        /// system; the getter's cast only unboxes. The four feature flags start on, and
        /// TouchPanelFlg and WriteWith_y97 start off.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FuncCodeEnable
        {
            get { return (bool)this["FuncCodeEnable"]; }
            set { this["FuncCodeEnable"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RealTraceEnable
        {
            get { return (bool)this["RealTraceEnable"]; }
            set { this["RealTraceEnable"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool HistTraceEnable
        {
            get { return (bool)this["HistTraceEnable"]; }
            set { this["HistTraceEnable"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool TraceBackEnable
        {
            get { return (bool)this["TraceBackEnable"]; }
            set { this["TraceBackEnable"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TouchPanelFlg
        {
            get { return (bool)this["TouchPanelFlg"]; }
            set { this["TouchPanelFlg"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WriteWith_y97
        {
            get { return (bool)this["WriteWith_y97"]; }
            set { this["WriteWith_y97"] = value; }
        }
    }
}
