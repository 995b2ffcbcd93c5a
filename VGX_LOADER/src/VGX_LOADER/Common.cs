using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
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

        /// <summary>
        /// Makes a form a fixed dialog of a client size with a title, kept out of the taskbar.
        /// </summary>
        public static void MakeDialog(Form form, string title, System.Drawing.Size clientSize)
        {
            form.ClientSize = clientSize;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.Text = title;
        }

        /// <summary>
        /// Adds OK (button_OK) and Cancel at a dialog's bottom right as its accept and cancel
        /// buttons, last in the tab order; returns OK.
        /// </summary>
        public static Button AddOkCancel(Form form)
        {
            System.Drawing.Size size = form.ClientSize;
            Button ok = new Button { Name = "button_OK", Text = VGX_LOADER.Properties.Resources.Str_OK, Location = new System.Drawing.Point(size.Width - 178, size.Height - 38), Size = new System.Drawing.Size(80, 26), DialogResult = DialogResult.OK, TabIndex = 100 };
            Button cancel = new Button { Text = VGX_LOADER.Properties.Resources.Cancel_Text, Location = new System.Drawing.Point(size.Width - 92, size.Height - 38), Size = new System.Drawing.Size(80, 26), DialogResult = DialogResult.Cancel, TabIndex = 101 };
            form.Controls.AddRange(new Control[] { ok, cancel });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return ok;
        }

        /// <summary>
        /// A print document with the program's printer and page settings (either may be null).
        /// </summary>
        public static PrintDocument NewPrintDocument(string name, PageSettings ps, PrinterSettings prs)
        {
            PrintDocument document = new PrintDocument { DocumentName = name };
            if (prs != null)
            {
                document.PrinterSettings = prs;
            }
            if (ps != null)
            {
                document.DefaultPageSettings = ps;
            }
            return document;
        }

        /// <summary>
        /// Prints a document, or shows it in a print preview over owner; disposes it after.
        /// </summary>
        public static void PrintOrPreview(PrintDocument document, Form owner, bool preview)
        {
            using (document)
            {
                if (!preview)
                {
                    document.Print();
                    return;
                }
                using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document, Width = 800, Height = 600 })
                {
                    dialog.ShowDialog(owner);
                }
            }
        }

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
