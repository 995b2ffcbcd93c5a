using System.Configuration;

namespace VGX_LOADER.FormSource.EasyMenuForm
{
    /// <summary>
    /// The easy menu's settings: EasyMenu_Flg set means it no longer opens at start.
    /// </summary>
    public sealed class EasyMenuFormSettings : VGX_LOADER.LoaderSettingsBase
    {
        private static readonly EasyMenuFormSettings defaultInstance = (EasyMenuFormSettings)Synchronized(new EasyMenuFormSettings());

        public static EasyMenuFormSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EasyMenu_Flg
        {
            get { return (bool)this["EasyMenu_Flg"]; }
            set { this["EasyMenu_Flg"] = value; }
        }
    }
}
