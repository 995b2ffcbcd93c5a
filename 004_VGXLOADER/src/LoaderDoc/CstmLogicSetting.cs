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
    }
}
