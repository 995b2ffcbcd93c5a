/*
 * Saves and loads a function-code sheet as UTF-8 key=value text, exports and imports its codes as
 * CSV, writes the collected error lists to CSV, and prints the shown codes. Saving runs from
 * FileSaveToName or OverwriteSaveFuncCode through SaveTo to WriteSheetFile. Loading runs through
 * ReadSheetFile, which rebuilds funcCodeCollection from the sheet's define file before applying
 * the stored values. All of these share the form's fields: nKisyu, nInitSetVal, nVolt, nCapa,
 * m_nCustomizableOnly, comment, saveFilePath, isSaveFile and the three error lists. Printing keeps
 * its place in printRow between page events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using VGX_LOADER.Properties;

namespace VGX_LOADER
{
    /// <summary>
    /// The sheet's files: its own file (.fnl, .fbl for a customizable-only sheet, .fn1 read the
    /// same way), CSV export and import, the error lists, and printing.
    ///
    /// A sheet file is UTF-8 text: [FunctionCodeSheet] Model, Region, Voltage, Capacity (indices
    /// of XLoader.ini's lists and the model's kisyu INI), DefineFile, CustomizableOnly, Saved,
    /// Comment (with \n for line breaks and \\ for a backslash); then [Values] code=value.
    /// A CSV file: "Model,name", "Comment,text" and "Code,Name,Value,Unit" lines, then a line a code.
    /// </summary>
    public partial class FuncCodeForm
    {
        /// <summary>
        /// ReadSheetFile requires this as the trimmed first line; any other first line rejects the
        /// file.
        /// </summary>
        private const string SHEET_SECTION = "[FunctionCodeSheet]";
        /// <summary>
        /// Lines before this header are sheet keys, and every line after it is a code=value pair.
        /// </summary>
        private const string VALUES_SECTION = "[Values]";

        /// <summary>
        /// Backslashes are doubled before newlines become \n, so the backslash of an inserted \n is
        /// never doubled; for example a, backslash, b, CRLF, c becomes a\\b\nc on one line.
        /// </summary>
        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\r\n", "\n").Replace("\n", "\\n");
        }

        /// <summary>
        /// Reverses Escape in one pass: \n becomes Environment.NewLine and a backslash followed by
        /// any other character keeps that character, so \\ yields one backslash.
        /// </summary>
        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    result.Append(text[i] == 'n' ? Environment.NewLine : text[i].ToString());
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// "R" with the invariant culture gives a round-trippable number with '.' as the decimal
        /// point whatever the user's locale, which matches the invariant double.Parse in
        /// ReadSheetFile.
        /// </summary>
        private static string Number(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private void WriteSheetFile(string path)
        {
            // The same timestamp string is written to the file and shown in the saved label, so
            // both agree.
            string saved = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            List<string> lines = new List<string>
            {
                SHEET_SECTION,
                "Model=" + XloaderIni.Shared.KisyuList[nKisyu].Name,
                "Region=" + nInitSetVal,
                "Voltage=" + nVolt,
                "Capacity=" + nCapa,
                "DefineFile=" + defineFileName,
                "CustomizableOnly=" + m_nCustomizableOnly,
                "Saved=" + saved,
                "Comment=" + Escape(comment),
                VALUES_SECTION
            };
            // Values follow in the collection's order, one code=value line each, formatted by
            // Number.
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                lines.Add(code.getCode() + "=" + Number(code.getValue()));
            }
            // The file is written before any form state changes, so an exception here leaves
            // openDataFileName, the label and the code values as they were.
            File.WriteAllLines(path, lines, Encoding.UTF8);
            openDataFileName = path;
            FIT_Label_SaveFile.Text = saved;
            // After a successful write, each code's current value is set again with 1 as the
            // second argument, and the whole grid is then refreshed.
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                code.setValue(code.getValue(), 1);
            }
            UpdateAllFuncCodeDataGridView("");
        }

        /// <summary>
        /// Reads a sheet file: INIFILE_NOT_INI when it is not one, SYS_FILE_MISS_DEL when its
        /// define file is missing, INFORMATION_NOT_SUPPORT when a customizable-only sheet is asked
        /// of a file that is not one.
        /// </summary>
        private int ReadSheetFile(string path)
        {
            // Key names match case-insensitively, and a repeated key keeps its last value.
            Dictionary<string, string> keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Values are kept as an ordered list rather than a dictionary, so a repeated code is
            // applied more than once and its last line wins.
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
            try
            {
                string[] lines = File.ReadAllLines(path, Encoding.UTF8);
                if (lines.Length == 0 || lines[0].Trim() != SHEET_SECTION)
                {
                    return KisyuType.CompareSettingResult.INIFILE_NOT_INI;
                }
                bool inValues = false;
                foreach (string line in lines)
                {
                    // Lines split at the first '=', so a value may itself contain '='; eq > 0
                    // skips lines with no '=' or an empty key.
                    int eq = line.IndexOf('=');
                    if (line.Trim() == VALUES_SECTION)
                    {
                        inValues = true;
                    }
                    else if (eq > 0 && inValues)
                    {
                        values.Add(new KeyValuePair<string, string>(line.Substring(0, eq), line.Substring(eq + 1)));
                    }
                    else if (eq > 0)
                    {
                        keys[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
                // FindIndex yields -1 when no model in XloaderIni has the stored name; that is
                // checked only after the three numeric keys have parsed.
                nKisyu = XloaderIni.Shared.KisyuList.FindIndex(kisyu => kisyu.Name == keys["Model"]);
                // A missing key raises KeyNotFoundException and a bad number raises
                // FormatException or OverflowException; the catch below maps both to
                // INIFILE_NOT_INI.
                nInitSetVal = int.Parse(keys["Region"], CultureInfo.InvariantCulture);
                nVolt = int.Parse(keys["Voltage"], CultureInfo.InvariantCulture);
                nCapa = int.Parse(keys["Capacity"], CultureInfo.InvariantCulture);
                if (nKisyu < 0)
                {
                    return KisyuType.CompareSettingResult.INIFILE_NOT_INI;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is KeyNotFoundException || ex is FormatException || ex is OverflowException)
            {
                return KisyuType.CompareSettingResult.INIFILE_NOT_INI;
            }
            // This applies only in customizable-only mode; a file without the key passes here.
            if (m_nCustomizableOnly == 1 && keys.ContainsKey("CustomizableOnly") && keys["CustomizableOnly"] != "1")
            {
                return KisyuType.CompareSettingResult.INFORMATION_NOT_SUPPORT;
            }
            // The mode is then taken from the file, so a file without CustomizableOnly=1 sets it
            // to 0.
            m_nCustomizableOnly = keys.ContainsKey("CustomizableOnly") && keys["CustomizableOnly"] == "1" ? 1 : 0;
            defineFileName = keys.ContainsKey("DefineFile") ? keys["DefineFile"] : "";
            // The define path is built as DefineFolder (or empty when null), then
            // ToKisyuApply(nKisyu) as an invariant number, then the stored define file name.
            defineFilePath = Path.Combine(NativeMethods.DefineFolder ?? "", API.ToKisyuApply(nKisyu).ToString(CultureInfo.InvariantCulture), defineFileName);
            // A fresh collection is created before SetModelInfo and SelectCountry run, and only
            // then is the define file loaded into it.
            funcCodeCollection = new WrapFuncCodeCollection();
            SetModelInfo();
            SelectCountry();
            if (funcCodeCollection.LoadDefineFile(defineFilePath) != NativeMethods.DEFINE_OK)
            {
                return KisyuType.CompareSettingResult.SYS_FILE_MISS_DEL;
            }
            // Each stored value is applied with 1 as the second argument; a code the define file
            // does not know goes to exchangeErrList with an empty name instead of stopping the
            // load.
            foreach (KeyValuePair<string, string> value in values)
            {
                try
                {
                    funcCodeCollection.getFuncCode(value.Key).setValue(double.Parse(value.Value, CultureInfo.InvariantCulture), 1);
                }
                catch (ArgumentException)
                {
                    exchangeErrList.Add(new[] { value.Key, "", Resources.Str_ErrNotInModel });
                }
            }
            // The comment and saved time are optional keys and default to empty.
            comment = keys.ContainsKey("Comment") ? Unescape(keys["Comment"]) : "";
            FIT_Label_SaveFile.Text = keys.ContainsKey("Saved") ? keys["Saved"] : "";
            openDataFileName = path;
            return KisyuType.CompareSettingResult.SUCCESS;
        }

        /// <summary>
        /// Save As: asks for a file name (.fnl, or .fbl for a customizable-only sheet) and saves.
        /// </summary>
        public bool FileSaveToName()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The filter follows the current mode: .fbl for customizable-only sheets, .fnl
                // otherwise.
                dialog.Filter = m_nCustomizableOnly == 1
                    ? Resources.OpenDlg_Filter_FBL_Files_Name + Resources.OpenDlg_Filter_FBL_Files_Filter
                    : Resources.OpenDlg_Filter_FNL_Files_Name + Resources.OpenDlg_Filter_FNL_Files_Filter;
                // The suggested name comes from the last save path, or from formName when the
                // sheet has not been saved, always without its extension.
                dialog.FileName = Path.GetFileNameWithoutExtension(saveFilePath != "" ? saveFilePath : formName);
                if (!string.IsNullOrEmpty(MainSetting.Default.OpenDirectory))
                {
                    dialog.InitialDirectory = MainSetting.Default.OpenDirectory;
                }
                dialog.FileOk += Common.IsSaveFilePathFileOkHandler;
                // Cancelling returns false without touching the sheet.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                return SaveTo(dialog.FileName);
            }
        }

        /// <summary>
        /// On an IO or access error a warning is shown and false is returned, with saveFilePath and
        /// isSaveFile left unchanged.
        /// </summary>
        private bool SaveTo(string path)
        {
            try
            {
                WriteSheetFile(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                return false;
            }
            // Only a successful write records the path and sets isSaveFile to false; CsvImport
            // sets it back to true.
            saveFilePath = path;
            isSaveFile = false;
            return true;
        }

        /// <summary>
        /// The result of SaveTo is discarded; any failure is reported only through SaveTo's
        /// warning.
        /// </summary>
        public void OverwriteSaveFuncCode(string path)
        {
            SaveTo(path);
        }

        /// <summary>
        /// Writes the codes the grid shows to a CSV file the user chooses; false when that fails.
        /// </summary>
        public bool CsvExport()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Resources.OpenDlg_Filter_CSV_Files_Name + Resources.OpenDlg_Filter_CSV_Files_Filter;
                dialog.FileName = Path.GetFileNameWithoutExtension(funcCodeName != "" ? funcCodeName : formName) + ".csv";
                if (!string.IsNullOrEmpty(MainSetting.Default.FuncImportExportDir))
                {
                    dialog.InitialDirectory = MainSetting.Default.FuncImportExportDir;
                }
                dialog.FileOk += Common.IsSaveFilePathFileOkHandler;
                // Cancelling counts as success (true), so callers report failure only for a write
                // that was attempted.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return true;
                }
                return CsvExport(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the codes the grid shows to a CSV file.
        /// </summary>
        public bool CsvExport(string path)
        {
            // The drive column is exported only while it is visible, in both the header and every
            // row.
            bool drive = LET_Column_Drive.Visible;
            List<string> lines = new List<string> { "Model," + XloaderIni.Shared.KisyuList[nKisyu].Name, "Code,Name,Value,Unit" + (drive ? "," + CsvCell(LET_Column_Drive.HeaderText) : "") };
            // Rows follow the grid's current order and filtering, and each row's Tag must hold its
            // WrapFuncCode.
            foreach (DataGridViewRow row in LET_dataGridView.Rows)
            {
                WrapFuncCode code = (WrapFuncCode)row.Tag;
                // Name, value text and unit are escaped with CsvCell; the code cell is written as
                // it is.
                lines.Add(string.Join(",", code.getCode(), CsvCell(code.getName()), CsvCell(ValueText(code, code.getValue())), CsvCell(code.getUnit()))
                    + (drive ? "," + CsvCell(Convert.ToString(row.Cells[LET_Column_Drive.Index].Value)) : ""));
            }
            try
            {
                File.WriteAllLines(path, lines, Common.GetCsvFileEncoding());
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Quotes a cell only when it holds a comma or a quote, doubling inner quotes; for example
        /// a"b,c becomes "a""b,c".
        /// </summary>
        private static string CsvCell(string text)
        {
            return text.IndexOfAny(new[] { ',', '"' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        /// <summary>
        /// Splits one CSV line, reversing CsvCell. For example, A1,"x, ""y""",3 gives A1, then x,
        /// "y", then 3. An empty line gives one empty cell, so index 0 always exists.
        /// </summary>
        private static string[] CsvCells(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                // Inside quotes, a doubled quote stands for one literal quote and both characters
                // are consumed.
                if (quoted && line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (line[i] == '"')
                {
                    // Any other quote only opens or closes quoting and is not copied into the
                    // cell.
                    quoted = !quoted;
                }
                else if (line[i] == ',' && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                }
                else
                {
                    cell.Append(line[i]);
                }
            }
            cells.Add(cell.ToString());
            return cells.ToArray();
        }

        /// <summary>
        /// Takes values from a CSV file. A file the user chose (checkFile) is checked first and
        /// must be for the sheet's model; problems go to the import error list, or, for the
        /// program's own conversion files, to the file information error list.
        /// </summary>
        public int CsvImport(string path, bool checkFile)
        {
            // Only a file the user picked is pre-checked; the program's own files skip that check.
            if (checkFile && !IsImportFile_EasyCheck(path))
            {
                return (int)Ret_CsvImport.ERR_FILE;
            }
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path, Common.GetCsvFileEncoding());
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return (int)Ret_CsvImport.ERR_FILE;
            }
            // The chosen error list is cleared, so it holds only this import's problems.
            List<string[]> errors = checkFile ? importErrList : exchangeErrList;
            errors.Clear();
            string model = XloaderIni.Shared.KisyuList[nKisyu].Name;
            foreach (string line in lines)
            {
                string[] cells = CsvCells(line);
                if (cells[0] == "Model")
                {
                    // A model mismatch ends the import at this line; values from earlier lines are
                    // already applied and the grid is not refreshed.
                    if (checkFile && cells.Length > 1 && cells[1] != model)
                    {
                        Common.dispWarning(string.Format(Resources.WarnMsg_ImportModelMismatch, cells[1], model));
                        return (int)Ret_CsvImport.ERR_NAME;
                    }
                    continue;
                }
                if (cells[0] == "Comment")
                {
                    // A Comment line replaces both the stored comment and the text box; a later
                    // Comment line wins.
                    comment = cells.Length > 1 ? cells[1] : "";
                    FIT_richTextBox_Comment.Text = comment;
                    continue;
                }
                // The header row, rows with fewer than three cells (which includes empty lines)
                // and rows with an empty code are skipped.
                if (cells[0] == "Code" || cells.Length < 3 || cells[0].Length == 0)
                {
                    continue;
                }
                WrapFuncCode code;
                try
                {
                    code = funcCodeCollection.getFuncCode(cells[0]);
                }
                catch (ArgumentException)
                {
                    // For an unknown code, the name recorded is the one from the CSV, since the
                    // model has none.
                    errors.Add(new[] { cells[0], cells[1], Resources.Str_ErrNotInModel });
                    continue;
                }
                try
                {
                    // A nonzero result from checkValue is turned into a FormatException, so it
                    // lands in the same out-of-range error as a value that fails to parse.
                    if (code.checkValue(cells[2]) != 0)
                    {
                        throw new FormatException();
                    }
                    code.setValue(cells[2], -1);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex.GetType() == typeof(Exception))
                {
                    errors.Add(new[] { cells[0], code.getName(), Resources.Str_ErrOutOfRange });
                }
            }
            // The sheet is marked changed and redrawn even when every row failed.
            isSaveFile = true;
            UpdateAllFuncCodeDataGridView("");
            return (int)Ret_CsvImport.ERR_NO;
        }

        /// <summary>
        /// Writes an error list (code, name, message) to a CSV file the user chooses.
        /// </summary>
        private ERRDLG_CSV_RESULT SaveErrList(List<string[]> list)
        {
            // A cancelled dialog returns ERRDLG_CSV_CANCEL, and no file is written.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Resources.OpenDlg_Filter_CSV_Files_Name + Resources.OpenDlg_Filter_CSV_Files_Filter;
                dialog.FileOk += Common.IsSaveFilePathFileOkHandler;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return ERRDLG_CSV_RESULT.ERRDLG_CSV_CANCEL;
                }
                List<string> lines = new List<string> { "Code,Name,Message" };
                // Each entry is expected to hold code, name and message, and each of the three is
                // escaped on its own.
                lines.AddRange(list.ConvertAll(item => string.Join(",", CsvCell(item[0]), CsvCell(item[1]), CsvCell(item[2]))));
                try
                {
                    File.WriteAllLines(dialog.FileName, lines, Common.GetCsvFileEncoding());
                    return ERRDLG_CSV_RESULT.ERRDLG_CSV_OK;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    return ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR;
                }
            }
        }

        /// <summary>
        /// The result is returned to the caller, whereas the Output methods below report a failed
        /// write themselves.
        /// </summary>
        public ERRDLG_CSV_RESULT SaveCommErrListToCsv()
        {
            return SaveErrList(commErrList);
        }

        public void OutputCommErrListToCsv()
        {
            ReportErrList(commErrList);
        }

        public void OutputImportErrListToCsv()
        {
            ReportErrList(importErrList);
        }

        public void OutputExchangeErrListToCsv()
        {
            ReportErrList(exchangeErrList);
        }

        /// <summary>
        /// Only a failed write warns; a cancel passes silently.
        /// </summary>
        private void ReportErrList(List<string[]> list)
        {
            if (SaveErrList(list) == ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR)
            {
                Common.dispWarning(Resources.WarnMsg_FailureExport);
            }
        }

        // Printing: the sheet's shown codes with the model and file in the heading.

        private int printRow;

        /// <summary>
        /// Each print job gets a new document, and BeginPrint resets printRow so that printing or
        /// previewing again starts from the first code.
        /// </summary>
        private PrintDocument MakePrintDocument(PageSettings ps, PrinterSettings prs)
        {
            PrintDocument document = Common.NewPrintDocument(FormTitle, ps, prs);
            document.BeginPrint += (sender, e) => printRow = 0;
            document.PrintPage += PrintSheetPage;
            return document;
        }

        /// <summary>
        /// Every page redraws the heading and the column heads, then prints shown codes from
        /// printRow while they fit. For example, with 100 shown codes and 40 rows per page, the
        /// pages hold 40, 40 and 20 rows.
        /// </summary>
        private void PrintSheetPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 9F))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 10F, FontStyle.Bold))
            {
                // Row spacing is the font height plus 2 units, and the heading is followed by one
                // blank row.
                float line = font.GetHeight(e.Graphics) + 2;
                float x = e.MarginBounds.Left;
                float y = e.MarginBounds.Top;
                e.Graphics.DrawString(FormTitle + "   " + FIT_Label_Model.Text, bold, Brushes.Black, x, y);
                y += line * 2;
                // Fixed x offsets from the left margin for the code, name, value and unit columns.
                float[] columns = { 0, 60, 330, 430 };
                string[] heads = { LET_Column_Code.HeaderText, LET_Column_Name.HeaderText, LET_Column_Value.HeaderText, LET_Column_Unit.HeaderText };
                for (int c = 0; c < heads.Length; c++)
                {
                    e.Graphics.DrawString(heads[c], bold, Brushes.Black, x + columns[c], y);
                }
                y += line;
                // The shown codes are collected again on every page through IsShown, so printRow
                // indexes this filtered list.
                List<WrapFuncCode> codes = new List<WrapFuncCode>();
                foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
                {
                    if (IsShown(code))
                    {
                        codes.Add(code);
                    }
                }
                // A row is drawn only if a full row still fits above the bottom margin.
                while (printRow < codes.Count && y + line < e.MarginBounds.Bottom)
                {
                    WrapFuncCode code = codes[printRow];
                    string[] cells = { code.getCode(), code.getName(), ValueText(code, code.getValue()), code.getUnit() };
                    for (int c = 0; c < cells.Length; c++)
                    {
                        e.Graphics.DrawString(cells[c], font, Brushes.Black, x + columns[c], y);
                    }
                    y += line;
                    printRow++;
                }
                // A further page is requested while codes remain, and the next PrintPage call
                // resumes from printRow.
                e.HasMorePages = printRow < codes.Count;
            }
        }

        public void Print(PageSettings ps, PrinterSettings prs)
        {
            // Print and PrintPreview build the same document and differ only in the preview flag.
            Common.PrintOrPreview(MakePrintDocument(ps, prs), this, false);
        }

        public void PrintPreview(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs), this, true);
        }
    }
}
