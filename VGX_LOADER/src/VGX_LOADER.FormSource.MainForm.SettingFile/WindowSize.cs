/*
 * Keeps, between runs, the size, position and maximized state of the main window and the size of
 * the function code info form. Each property reads and writes the settings store under a string
 * key equal to its own name, and falls back to its default value string when nothing was saved.
 * Every caller shares the one instance that Default returns.
 */
using System.Configuration;
using System.Drawing;

namespace VGX_LOADER.FormSource.MainForm.SettingFile
{
    /// <summary>
    /// Window sizes and positions kept between runs.
    /// </summary>
    public sealed class WindowSize : VGX_LOADER.LoaderSettingsBase
    {
        /// <summary>
        /// Created and wrapped by Synchronized once, when the type is first used; Default hands out
        /// only this instance.
        /// </summary>
        private static readonly WindowSize defaultInstance = (WindowSize)Synchronized(new WindowSize());

        public static WindowSize Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The default string is converted to a Size, so "1024, 768" gives width 1024 and height
        /// 768.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1024, 768")]
        public Size MainForm_size
        {
            get { return (Size)this["MainForm_size"]; }
            set { this["MainForm_size"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MainForm_StatePos
        {
            get { return (Point)this["MainForm_StatePos"]; }
            set { this["MainForm_StatePos"] = value; }
        }

        /// <summary>
        /// True when the main window was maximized.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WindowState
        {
            get { return (bool)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("480, 360")]
        public Size FuncCodeInfoForm_size
        {
            get { return (Size)this["FuncCodeInfoForm_size"]; }
            set { this["FuncCodeInfoForm_size"] = value; }
        }
    }
}
