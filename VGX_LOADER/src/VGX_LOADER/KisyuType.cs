namespace VGX_LOADER
{
    /// <summary>
    /// How FuncCodeForm.InitForm makes a sheet, and what it returns. Results that share a value
    /// are returned by different ways of making a sheet.
    /// </summary>
    public static class KisyuType
    {
        public static class FormType
        {
            public const int DLL_FILE_INIT = 0;

            public const int DLL_FILE_READ = 1;

            public const int INV_INIT = 2;
        }

        public static class CompareSettingResult
        {
            public const int DLG_OPEN_FILE_CANCEL = -1;

            public const int SUCCESS = 0;

            public const int INIFILE_NOT_INI = 1;

            public const int SYS_FILE_MISS_DEL = 2;

            /// <summary>
            /// Making from a file: the file does not exist.
            /// </summary>
            public const int INIFILE_NO_EXIST = 3;

            /// <summary>
            /// Reading a drive: its model's data is not installed.
            /// </summary>
            public const int INFORMATION_NOT_EXT = 3;

            /// <summary>
            /// Reading a drive: the user cancelled.
            /// </summary>
            public const int RICH_TEXT_BOX_TEXT_DIFFER = 4;

            /// <summary>
            /// Reading a drive: its model could not be read.
            /// </summary>
            public const int TOUCH_PANEL_NOT_CONNECT = 6;

            public const int FC_SAME_NAME_EXIST = 13;

            public const int INFORMATION_NOT_SUPPORT = 50;

            public const int USER_CANCEL = 99;
        }
    }
}
