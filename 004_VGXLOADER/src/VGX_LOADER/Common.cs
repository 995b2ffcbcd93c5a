using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// Helpers shared by the program's windows: message boxes, folders, encodings.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Whether FileOpen's callers show the generic open-error warning.
        /// </summary>
        public static bool m_bShowFileOpenErrorMessageS = true;

        public static void SetOpenErrMessageFlag(bool flag)
        {
            m_bShowFileOpenErrorMessageS = flag;
        }

        public static void dispError(string msg)
        {
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void dispWarning(string msg)
        {
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void dispInfoOK(string msg)
        {
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult dispInfoOKCancel(string msg)
        {
            return MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }

        public static DialogResult dispInfoYesNoCancel(string msg)
        {
            return MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The program's files (CSV, comments) are written in Shift_JIS.
        /// </summary>
        public static Encoding GetCsvFileEncoding()
        {
            return Encoding.GetEncoding(932);
        }

        /// <summary>
        /// True when the text can be written to the program's files: every character survives
        /// the file encoding, or multibyte text is allowed outright.
        /// </summary>
        public static bool IsAllowMultiByteText(string text, bool allowAny)
        {
            if (allowAny)
            {
                return true;
            }
            Encoding strict = Encoding.GetEncoding(932, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
            try
            {
                strict.GetBytes(text);
                return true;
            }
            catch (EncoderFallbackException)
            {
                return false;
            }
        }

        /// <summary>
        /// FileOk handler of the file dialogs: a path that the program's files cannot hold is
        /// refused and the dialog stays open.
        /// </summary>
        public static void IsSaveFilePathFileOkHandler(object sender, CancelEventArgs e)
        {
            FileDialog dialog = sender as FileDialog;
            if (dialog != null && !IsAllowMultiByteText(dialog.FileName, false))
            {
                e.Cancel = true;
                dispWarning(Properties.Resources.WarnMsg_EncodingMiss);
            }
        }

        public static bool IsJpnOSCulture()
        {
            return CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "ja";
        }

        /// <summary>
        /// This run's working folder, which holds the model data copied at start and is removed
        /// at exit.
        /// </summary>
        public static string getTmpDirPath()
        {
            return Path.Combine(Path.GetTempPath(), Application.ProductName + "_" + Process.GetCurrentProcess().Id);
        }

        /// <summary>
        /// A path inside the user's application data folder of the program.
        /// </summary>
        public static string GetUserAppDir(string relPath)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName, relPath);
        }

        /// <summary>
        /// True when the model data was not fully copied at start; the working folder is then
        /// left in place.
        /// </summary>
        public static bool IsSysDecryptCancel()
        {
            return !Class.MODELS_Decrypt.Completed;
        }

        /// <summary>
        /// The kisyu INI of a model code (API.ToKisyuApply).
        /// </summary>
        public static string GetKisyuIniPath(int kisyuApply)
        {
            XloaderIni models = XloaderIni.Shared;
            return models.KisyuIniPath(Math.Max(0, models.KisyuList.FindIndex(kisyu => kisyu.Code == kisyuApply)));
        }

        public static string GetKisyuNameSimple(int nKisyu)
        {
            return XloaderIni.Shared.KisyuList[nKisyu].Name;
        }

        /// <summary>
        /// The regions whose define files include a file of that name.
        /// </summary>
        public static string[] GetIncludeRegionDir(string baseFile)
        {
            List<string> regions = new List<string>();
            foreach (XloaderIni.RegionInfo region in XloaderIni.Shared.RegionList)
            {
                string folder = Path.Combine(getTmpDirPath(), "Define", region.RegionName);
                if (Directory.Exists(folder) && Directory.GetFiles(folder, baseFile, SearchOption.AllDirectories).Length > 0)
                {
                    regions.Add(region.RegionName);
                }
            }
            return regions.ToArray();
        }

        /// <summary>
        /// Data formats 4 to 7 are signed (NativeMethods' format table).
        /// </summary>
        public static bool IsSignedType(ushort commFormat)
        {
            return commFormat >= 4 && commFormat < 8;
        }

        /// <summary>
        /// A 16-bit value in hexadecimal, as the sheet shows hex codes: 0x002A.
        /// </summary>
        public static string GetHexString(int value)
        {
            return "0x" + (value & 0xFFFF).ToString("X4");
        }

        /// <summary>
        /// A signed value in hexadecimal with its sign: -0x002A.
        /// </summary>
        public static string GetHexStringSign(int value)
        {
            return value < 0 ? "-" + GetHexString(-value) : GetHexString(value);
        }
    }
}
