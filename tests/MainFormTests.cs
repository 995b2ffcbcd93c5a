/*
 * Drives the main window through its private menu items and FileOpen method, reached by
 * reflection. SavedSheet writes a sheet file with a chosen F07, so each file opened can be
 * recognized by that value. WithMainForm gives each test a fresh config folder and an empty recent
 * file list, runs the job on a shown main window under Answered, then closes everything and puts
 * the settings back. Its last step runs mDecrypt again so that later tests still find the model
 * data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VGX_LOADER;
using VGX_LOADER.Class;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using Xunit;

/// <summary>
/// The main window's File and Window menus, with sheet files opened as File > Open does.
/// </summary>
public class MainFormTests
{
    private static ToolStripMenuItem Item(MainForm main, string name)
    {
        // The menu items are private fields of MainForm, read by name.
        return (ToolStripMenuItem)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
    }

    private static bool Open(MainForm main, string path)
    {
        // Calls the private FileOpen as File > Open does and returns whether the file was opened.
        return (bool)typeof(MainForm).GetMethod("FileOpen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { path });
    }

    private static string SavedSheet(string f07)
    {
        // The caller deletes this file when done.
        string path = FuncCodeSheetTests.TempFile(".fnl");
        int result;
        using (FuncCodeForm sheet = FuncCodeSheetTests.NewSheet(0, FuncCodeSheetTests.DefineFile("1100"), out result))
        {
            sheet.getFuncCodeCollection().getFuncCode("F07").setValue(f07, -1);
            sheet.OverwriteSaveFuncCode(path);
        }
        return path;
    }

    /// <summary>
    /// Runs a job on a shown main window with an empty recent file list and a user folder of
    /// its own; every dialog is answered OK and noted.
    /// </summary>
    private static void WithMainForm(Action<MainForm> job, List<string> seen)
    {
        string userFolder = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        // The current value is saved first and restored at the end of the method.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vgx-tests-" + Guid.NewGuid().ToString("N"))).FullName);
        string[] slots = { "LatestFile_1", "LatestFile_2", "LatestFile_3", "LatestFile_4", "LatestFile_5", "LatestFile_6" };
        foreach (string slot in slots)
        {
            // Every recent file slot is emptied before the job and again after it, so the list
            // starts empty and the saved settings keep no temp paths.
            MainSetting.Default[slot] = "NoFile";
        }
        // A single entry in the connect table.
        CommSetting.Default.ConnectTable = "1,1";
        // The whole life of the main window runs inside Answered, so dialogs shown while opening
        // and closing it are answered too.
        DriveSheetTests.Answered(() =>
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                job(main);
                foreach (Form child in main.MdiChildren)
                {
                    child.Dispose();
                }
                main.Close();
                VGX_Dialog.Dialog_Opening.GetInstance().Dispose();
            }
            return 0;
        }, seen);
        foreach (string slot in slots)
        {
            MainSetting.Default[slot] = "NoFile";
        }
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userFolder);
        // Closing the program removed its model data copy, which the other tests read.
        MODELS_Decrypt.mDecrypt();
    }

    [Fact]
    public void RecentFilesListOpenedFilesNewestFirstReopenThemAndDropADeletedOne()
    {
        string first = SavedSheet("11");
        string second = SavedSheet("22");
        List<string> seen = new List<string>();
        WithMainForm(main =>
        {
            // With an empty list, only the placeholder item is shown.
            Assert.True(Item(main, "LatestFile_ToolStripMenuItem").Available);
            Assert.True(Open(main, first));
            Assert.True(Open(main, second));
            Assert.False(Item(main, "LatestFile_ToolStripMenuItem").Available);
            // Newest first: the file opened last is item 1, and "&1 " makes the number its access
            // key.
            Assert.Equal("&1 " + second, Item(main, "LatestFile1_toolStripMenuItem").Text);
            Assert.Equal("&2 " + first, Item(main, "LatestFile2_toolStripMenuItem").Text);
            Assert.False(Item(main, "LatestFile3_toolStripMenuItem").Available);
            Assert.Contains(Item(main, "LatestFile1_toolStripMenuItem"), Item(main, "File_ToolStripMenuItem").DropDownItems.Cast<ToolStripItem>());

            // All sheets are closed, so the click below opens a new one and Single finds it.
            foreach (Form child in main.MdiChildren)
            {
                child.Dispose();
            }
            Item(main, "LatestFile2_toolStripMenuItem").PerformClick();
            Assert.Equal(11.0, main.MdiChildren.OfType<FuncCodeForm>().Single().getFuncCodeCollection().getFuncCode("F07").getValue());
            // Reopening the older file moves it to the top of the list.
            Assert.Equal("&1 " + first, Item(main, "LatestFile1_toolStripMenuItem").Text);

            File.Delete(second);
            int shown = seen.Count;
            // second is now item 2; clicking it after deleting the file shows one dialog and
            // removes it from the list and the setting.
            Item(main, "LatestFile2_toolStripMenuItem").PerformClick();
            Assert.Equal(shown + 1, seen.Count);
            Assert.False(Item(main, "LatestFile2_toolStripMenuItem").Available);
            Assert.Equal("NoFile", MainSetting.Default.LatestFile_2);
        }, seen);
        File.Delete(first);
    }

    [Fact]
    public void NewWindowOfAnActiveSheetOpensItsValuesUnderTheNextNumber()
    {
        string path = SavedSheet("33");
        WithMainForm(main =>
        {
            Assert.True(Open(main, path));
            FuncCodeForm sheet = main.MdiChildren.OfType<FuncCodeForm>().Single();
            sheet.Activate();
            // Lets the activation be handled so the Window menu reflects the active sheet before
            // Available is read.
            Application.DoEvents();
            Assert.True(Item(main, "NewWindowToolStripMenuItem").Available);
            Item(main, "NewWindowToolStripMenuItem").PerformClick();
            FuncCodeForm copy = main.MdiChildren.OfType<FuncCodeForm>().Single(form => form != sheet);
            Assert.Equal(33.0, copy.getFuncCodeCollection().getFuncCode("F07").getValue());
            // The original's title now ends in :1 and the copy's in :2.
            Assert.EndsWith(":1", sheet.Text);
            Assert.EndsWith(":2", copy.Text);
        }, new List<string>());
        File.Delete(path);
    }
}
