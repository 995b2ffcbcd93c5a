/*
 * Checks function code sheets built from define files alone, as File > New builds them, and what
 * survives saving, reopening, CSV export and import. NewSheet builds a sheet for a region and
 * define file, and InitForm(0) returns its result; a saved sheet is reopened by setting
 * SaveFilePath and calling InitForm(1). checkValue returns 0 for text the code accepts and 1 for
 * text it refuses, and setValue throws on text it cannot parse. Settings and files a test changes
 * are restored or deleted after use, so later tests start from the same state; the last test
 * launches the program itself and watches for its window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using VGX_LOADER;
using VGX_LOADER.Class;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// Function code sheets of the shipped model DRVX (define files of ROM 1000 and 1100), made and
/// kept as File > New, Save, Open and CSV do.
/// </summary>
public class FuncCodeSheetTests
{
    private const int Japan = 0;
    private const int Europe = 3;

    static FuncCodeSheetTests()
    {
        MODELS_Decrypt.mDecrypt();
    }

    internal static string DefineFile(string romVer)
    {
        // Define files live in folder "1" and are named by ROM version, e.g. DRVX_1100.def.
        return Path.Combine(NativeMethods.DefineFolder, "1", "DRVX_" + romVer + ".def");
    }

    /// <summary>
    /// A new sheet as File > New makes it from the dialog's choices.
    /// </summary>
    internal static FuncCodeForm NewSheet(int region, string defineFile, out int result)
    {
        FuncCodeForm form = new FuncCodeForm { NKisyu = 0, NInitSetVal = region, NVolt = 0, NCapa = 0, NAmpNo = 0, SaveFilePath = "", FormName = "Function1" };
        form.FileName = defineFile;
        form.FileNamePath = defineFile;
        form.FIT_Label_SaveFileData = "";
        // 0 means the sheet was built; 3 means the define file was not found, as the 0999 case
        // shows.
        result = form.InitForm(0, false);
        return form;
    }

    private static WrapFuncCode Code(FuncCodeForm form, string code)
    {
        return form.getFuncCodeCollection().getFuncCode(code);
    }

    internal static string TempFile(string extension)
    {
        // A new GUID in every name keeps files of tests running side by side apart.
        return Path.Combine(Path.GetTempPath(), "vgx-sheet-" + Guid.NewGuid().ToString("N") + extension);
    }

    [Fact]
    public void NewSheetTakesTheFactoryValuesOfTheLanguagesCountryAndAMissingDefineFileIsNotFound()
    {
        // The language setting is shared, so it is saved here and restored in the finally block.
        string language = MainSetting.Default.Language;
        int result;
        try
        {
            MainSetting.Default.Language = "ja";
            using (FuncCodeForm japan = NewSheet(Japan, DefineFile("1100"), out result))
            {
                Assert.Equal(0, result);
                Assert.Equal(60.0, Code(japan, "F03").getValue());
            }
            MainSetting.Default.Language = "us";
            using (FuncCodeForm overseas = NewSheet(Europe, DefineFile("1000"), out result))
            {
                Assert.Equal(50.0, Code(overseas, "F03").getValue());
                Assert.Equal("Maximum frequency", Code(overseas, "F03").getName());
                // The ROM 1000 define file has no E61, so getting it throws.
                Assert.Throws<ArgumentException>(() => Code(overseas, "E61"));
            }
        }
        finally
        {
            MainSetting.Default.Language = language;
        }
        // No define file of ROM 0999 exists, so InitForm returns 3.
        using (NewSheet(Japan, DefineFile("0999"), out result))
        {
            Assert.Equal(3, result);
        }
    }

    [Fact]
    public void ValueRangeIsInclusiveAndAValueOutsideIsRefused()
    {
        int result;
        using (FuncCodeForm form = NewSheet(Japan, DefineFile("1100"), out result))
        {
            WrapFuncCode f07 = Code(form, "F07");
            // Both ends of the range 0 to 6000 pass; 6000.1 and -0.1 are just outside and fail, as
            // does text that is not a number.
            Assert.Equal(0, f07.checkValue("0"));
            Assert.Equal(0, f07.checkValue("6000"));
            Assert.Equal(1, f07.checkValue("6000.1"));
            Assert.Equal(1, f07.checkValue("-0.1"));
            Assert.Equal(1, f07.checkValue("fast"));
            f07.setValue("25.5", -1);
            Assert.Equal(25.5, f07.getValue());
            // setValue marks the code as changed.
            Assert.Equal(1, f07.getChangeFlg());
        }
    }

    [Fact]
    public void HexIsTakenOnlyWithTheHexFormatAndNeverWithADecimalPoint()
    {
        int result;
        using (FuncCodeForm form = NewSheet(Japan, DefineFile("1100"), out result))
        {
            WrapFuncCode k221 = Code(form, "K221");
            Assert.Equal(0, k221.checkValue("0x1F"));
            k221.setValue("0x1F", -1);
            Assert.Equal(31.0, k221.getValue());
            // Assert.Throws matches the exact type, so setValue throws a plain Exception here and
            // not a subtype.
            Assert.Throws<Exception>(() => k221.setValue("0x1.5", -1));
            // Without the head the value is decimal, as setValue takes it.
            Assert.Equal(0, k221.checkValue("65535"));
            // Hex digits without the 0x head are not taken as a number.
            Assert.Equal(1, k221.checkValue("FFFF"));

            WrapFuncCode f07 = Code(form, "F07");
            // F07 has no hex format, so 0x10 is refused by checkValue and setValue throws
            // FormatException.
            Assert.Equal(1, f07.checkValue("0x10"));
            Assert.Throws<FormatException>(() => f07.setValue("0x10", -1));
        }
    }

    [Fact]
    public void KeywordIsTakenOnlyUnderItsCancelCode()
    {
        int result;
        using (FuncCodeForm form = NewSheet(Japan, DefineFile("1100"), out result))
        {
            WrapFuncCode h04 = Code(form, "H04");
            Assert.Equal(0, h04.checkValue("OFF"));
            h04.setValue("OFF", -1);
            // The keyword is stored as the number 32767.
            Assert.Equal(32767.0, h04.getValue());

            WrapFuncCode f05 = Code(form, "F05");
            Assert.Equal(0, f05.checkValue("999"));
            // 999 is taken though it lies outside the values around it, e.g. 998 is refused.
            Assert.Equal(1, f05.checkValue("998"));

            WrapFuncCode f07 = Code(form, "F07");
            Assert.Equal(1, f07.checkValue("OFF"));
            // F07 has no keyword, so OFF is refused like any other text.
            Assert.Throws<FormatException>(() => f07.setValue("OFF", -1));
        }
    }

    /// <summary>
    /// The group tree has a node for each group of the define file, u and U apart.
    /// </summary>
    [Fact]
    public void GroupTreeKeepsGroupsThatDifferOnlyInCaseApart()
    {
        int result;
        using (FuncCodeForm form = NewSheet(Japan, DefineFile("1100"), out result))
        {
            // Searches nested controls; groups are read from the Tag of each child of the first
            // root node.
            System.Windows.Forms.TreeView tree = (System.Windows.Forms.TreeView)form.Controls.Find("LET_treeView", true)[0];
            string[] groups = tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => (string)node.Tag).ToArray();
            // Contains compares strings by value, case included, so finding both proves two
            // separate nodes.
            Assert.Contains("u", groups);
            Assert.Contains("U", groups);
        }
    }

    [Fact]
    public void SavedSheetOpensWithTheSameModelAndValues()
    {
        string path = TempFile(".fnl");
        int result;
        using (FuncCodeForm form = NewSheet(Europe, DefineFile("1000"), out result))
        {
            Code(form, "F07").setValue("42.5", -1);
            form.OverwriteSaveFuncCode(path);
            using (FuncCodeForm opened = new FuncCodeForm { SaveFilePath = path })
            {
                // InitForm(1) opens the file named by SaveFilePath.
                Assert.Equal(0, opened.InitForm(1, false));
                Assert.Equal(Europe, opened.NInitSetVal);
                Assert.Equal(42.5, Code(opened, "F07").getValue());
                Assert.Equal(50.0, Code(opened, "F03").getValue());
                Assert.Throws<ArgumentException>(() => Code(opened, "E61"));
            }
        }
        File.WriteAllText(path, "not a sheet");
        using (FuncCodeForm broken = new FuncCodeForm { SaveFilePath = path })
        {
            // A file that is not a sheet makes InitForm return 1.
            Assert.Equal(1, broken.InitForm(1, false));
        }
        File.Delete(path);
    }

    [Fact]
    public void SheetOnTheNdRatingHasItsCurrentsRaised()
    {
        string path = TempFile(".fnl");
        int result;
        using (FuncCodeForm form = NewSheet(Japan, DefineFile("1100"), out result))
        {
            // Before F80 is set, P03 tops out at 2000.
            Assert.Equal(2000.0, Code(form, "P03").getMaxValue());
            Code(form, "F80").setValue("1", -1);
            form.OverwriteSaveFuncCode(path);
        }
        using (FuncCodeForm opened = new FuncCodeForm { SaveFilePath = path })
        {
            Assert.Equal(0, opened.InitForm(1, false));
            // The raised range and default show only on the sheet reopened from the file saved
            // with F80 set to 1.
            Assert.Equal(2500.0, Code(opened, "P03").getMaxValue());
            Assert.Equal(10.625, Code(opened, "P03").getDefaltValue());
            Assert.Equal(1000.0, Code(opened, "P02").getMaxValue());
        }
        File.Delete(path);
    }

    [Fact]
    public void CsvExportReimportsAndAnOutOfRangeValueGoesToTheImportErrors()
    {
        string path = TempFile(".csv");
        int result;
        using (FuncCodeForm source = NewSheet(Japan, DefineFile("1100"), out result))
        using (FuncCodeForm target = NewSheet(Japan, DefineFile("1100"), out result))
        {
            Code(source, "F07").setValue("31.5", -1);
            Assert.True(source.CsvExport(path));
            // Both sheets come from the same define file, so every exported row matches a code of
            // the target.
            Assert.Equal((int)FuncCodeForm.Ret_CsvImport.ERR_NO, target.CsvImport(path, true));
            Assert.Equal(31.5, Code(target, "F07").getValue());
            Assert.False(target.HasImportErrInfo);

            // Replace changes nothing unless the exported row reads exactly "F08,Deceleration time
            // 1,10.0", so this step depends on the export's name and number format.
            File.WriteAllText(path, File.ReadAllText(path).Replace("F08,Deceleration time 1,10.0", "F08,Deceleration time 1,99999"));
            // An out-of-range row still gives ERR_NO; it is listed in the import errors and F08
            // keeps 10.0.
            Assert.Equal((int)FuncCodeForm.Ret_CsvImport.ERR_NO, target.CsvImport(path, true));
            Assert.True(target.HasImportErrInfo);
            Assert.Equal(10.0, Code(target, "F08").getValue());
        }
        File.Delete(path);
    }

    /// <summary>
    /// An older data file named on the command line opens as a sheet (its window takes the
    /// file's name only when its values were imported).
    /// </summary>
    [Fact]
    public void OlderDataFileOnTheCommandLineOpensAsASheet()
    {
        string name = "oldsheet" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string path = Path.Combine(Path.GetTempPath(), name + ".fnc");
        // Data rows of the older format, some with extra fields after the value, e.g.
        // F08=7.5,1,8,0.
        File.WriteAllText(path, "[Header]\nKisyu=00B1\nBaseFile=DRVX_1100.def\n[Data]\nF07=12.3\nF08=7.5,1,8,0\nu96=260\nu98=2\n");
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VGX_LOADER.exe");
        // The program is run under mono, with the file path as its only argument.
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + path + "\"") { UseShellExecute = false };
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        // A fresh config folder keeps the program's settings apart from the user's own.
        info.EnvironmentVariables["XDG_CONFIG_HOME"] = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), name)).FullName;
        using (Process program = Process.Start(info))
        {
            bool found = false;
            // Polls every 500 ms, up to 120 times, for a window whose name contains the file's
            // unique name.
            for (int wait = 0; wait < 120 && !found; wait++)
            {
                Thread.Sleep(500);
                using (Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name " + name) { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    found = search.StandardOutput.ReadToEnd().Trim().Length > 0;
                    search.WaitForExit();
                }
            }
            // The program is killed whether or not the window was found, before the assert can
            // fail.
            program.Kill();
            program.WaitForExit();
            // Killed, the program leaves its copy of the model data behind.
            Directory.Delete(Path.Combine(Path.GetTempPath(), "VGX_LOADER_" + program.Id), true);
            Assert.True(found, "sheet window of the older file");
        }
        File.Delete(path);
    }
}
