/*
 * Exercises function code sheets against drives reached through a connect table: reading a sheet
 * from a drive, writing it back, comparing it, auto-tuning and choosing copy slots. Every sheet
 * call runs inside Answered, whose timer answers the modal dialogs the sheet code opens and notes
 * them, so a test can check which dialogs appeared without anyone clicking. Each DriveSheetTests
 * instance sets the connect table and rebuilds the connection info in its constructor, so targets
 * map to the same stations in every test. Tests that write to a drive first read the raw values
 * they change and write them back in finally blocks, so later tests find the drives as before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VGX_LOADER;
using VGX_LOADER.Class;
using Xunit;

/// <summary>
/// Sheets with the stand-in drives of SimulatedDrives.ini: target 0 is station 1 (running),
/// target 1 station 2 (stopped), target 2 station 9 (no drive).
/// </summary>
public class DriveSheetTests
{
    /// <summary>
    /// Runs once for the class, before the first test builds any sheet.
    /// </summary>
    static DriveSheetTests()
    {
        MODELS_Decrypt.mDecrypt();
    }

    /// <summary>
    /// xUnit makes a new instance for every test, so this table is set again before each one,
    /// undoing any change a test makes to it.
    /// </summary>
    public DriveSheetTests()
    {
        CommSetting.Default.ConnectTable = "1,1;2,1;9,1";
        // Rebuilt after the table is set, so the entries are taken in order as targets 0, 1 and 2.
        API.Loader_Com_InitializeConnectInfo();
    }

    /// <summary>
    /// Runs a job while every dialog it shows is answered OK; the titles of the dialogs, and the
    /// rows of a read error list, are noted.
    /// </summary>
    internal static T Answered<T>(Func<T> job, List<string> seen)
    {
        // The timer ticks every 100 ms and a form can still be open on the next tick while its
        // click is pending; this set makes each form answered and noted only once.
        HashSet<Form> answered = new HashSet<Form>();
        // A Windows Forms timer ticks through the UI thread's message loop; the job runs on this
        // thread, so ticks only come while a modal dialog the job shows is pumping messages.
        using (Timer timer = new Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                // Snapshot of the open forms, because answering one can close it or open another,
                // which would change the collection during the loop.
                foreach (Form form in new List<Form>(Application.OpenForms.OfType<Form>()))
                {
                    // The communicating dialog is passed over and never noted. Add comes last in
                    // the condition, so a form that is not yet modal or visible is not marked and
                    // is tried again on a later tick.
                    if (form.Modal && form.Visible && !(form is VGX_FuncCode_Dialog.InfoDialog_Communicating) && answered.Add(form))
                    {
                        ErrorDialog_WriteReadErr errors = form as ErrorDialog_WriteReadErr;
                        // An error list dialog is noted by its row count, e.g. "errors:3"; any
                        // other dialog by its type name.
                        seen.Add(errors != null ? "errors:" + errors.Count : form.GetType().Name);
                        // Searches all nested controls, not only the form's direct children.
                        Control[] ok = form.Controls.Find("button_OK", true);
                        if (ok.Length > 0)
                        {
                            // Clicked after this tick, as the click may show a dialog of its own.
                            form.BeginInvoke((MethodInvoker)((Button)ok[0]).PerformClick);
                        }
                        else
                        {
                            // Setting DialogResult on a modal form closes it, and ShowDialog
                            // returns OK.
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                }
            };
            timer.Start();
            // The timer is started before the job and disposed when the job returns or throws.
            return job();
        }
    }

    private static FuncCodeForm ReadSheet(int target, List<string> seen, out int result)
    {
        // NAmpNo is the index into the connect table, not the station number.
        FuncCodeForm form = new FuncCodeForm { NAmpNo = target, SaveFilePath = "", FormName = "Function1" };
        // INV_INIT makes InitForm read the sheet from the drive; its return value is passed out as
        // result.
        result = Answered(() => form.InitForm(KisyuType.FormType.INV_INIT, false), seen);
        return form;
    }

    /// <summary>
    /// Takes a station number, not a target index, and fails the test at once if the raw read does
    /// not return Ok.
    /// </summary>
    private static ushort DriveValue(int station, string code)
    {
        ushort raw;
        Assert.Equal(CommLine.Result.Ok, CommLine.ReadCode(station, code, out raw));
        return raw;
    }

    [Fact]
    public void SheetReadFromTheDriveHoldsItsValuesAndListsWhatOneSideLacks()
    {
        List<string> seen = new List<string>();
        int result;
        using (FuncCodeForm sheet = ReadSheet(0, seen, out result))
        {
            // 0 is the result of a read that succeeded.
            Assert.Equal(0, result);
            // The sheet holds the raw drive value divided by 10, e.g. raw 155 reads as 15.5.
            Assert.Equal(DriveValue(1, "F07") / 10.0, sheet.getFuncCodeCollection().getFuncCode("F07").getValue());
            Assert.Equal(60.0, sheet.getFuncCodeCollection().getFuncCode("F03").getValue());
            // C05 the drive lacks, F99 the define file lacks, H101 the model's old initial value.
            Assert.Equal(new[] { "errors:3" }, seen.ToArray());
        }
    }

    [Fact]
    public void DriveThatDoesNotAnswerGivesTheModelNotReadResult()
    {
        int result;
        // Target 2 is station 9, which has no drive; its dialogs are not checked.
        using (ReadSheet(2, new List<string>(), out result))
        {
            Assert.Equal(KisyuType.CompareSettingResult.TOUCH_PANEL_NOT_CONNECT, result);
        }
    }

    [Fact]
    public void WrittenValuesReadBackAndARunningDriveRefusesCodesLockedWhileDriving()
    {
        // Raw values saved before any write, so the finally block can restore the stopped drive.
        ushort f07 = DriveValue(2, "F07");
        ushort f03 = DriveValue(1, "F03");
        int result;
        try
        {
            using (FuncCodeForm stopped = ReadSheet(1, new List<string>(), out result))
            {
                // Values are set as text; the second argument is -1 in every call here.
                stopped.getFuncCodeCollection().getFuncCode("F07").setValue("33.3", -1);
                stopped.getFuncCodeCollection().getFuncCode("F03").setValue("55", -1);
                Answered(() => stopped.WriteToDrive(), new List<string>());
            }
            // A fresh sheet reads station 2 again, so the asserts see what the drive holds and not
            // what the first sheet kept.
            using (FuncCodeForm readBack = ReadSheet(1, new List<string>(), out result))
            {
                Assert.Equal(33.3, readBack.getFuncCodeCollection().getFuncCode("F07").getValue());
                Assert.Equal(55.0, readBack.getFuncCodeCollection().getFuncCode("F03").getValue());
            }
            using (FuncCodeForm running = ReadSheet(0, new List<string>(), out result))
            {
                WrapFuncCode code = running.getFuncCodeCollection().getFuncCode("F03");
                code.setValue("58", -1);
                // WriteToDrive returns 1 when the drive refuses a code; the refused code keeps its
                // error code and the sheet records a communication error.
                Assert.Equal(1, Answered(() => running.WriteToDrive(), new List<string>()));
                Assert.Equal(NativeMethods.ERR_LOCKED_WHILE_DRIVING, running.getFuncCodeCollection().getFuncCode("F03").getErrorCode());
                Assert.True(running.HasCommErrInfo);
                // The running drive still holds the raw F03 read before the test.
                Assert.Equal(f03, DriveValue(1, "F03"));
            }
        }
        finally
        {
            // Runs whether or not the asserts pass: station 2 gets its saved F07 back and raw 6000
            // for F03.
            CommLine.WriteCode(2, "F07", f07);
            CommLine.WriteCode(2, "F03", 6000);
        }
    }

    /// <summary>
    /// Station 1 tunes to the end; station 3 trips with alarm 7 halfway through its tuning.
    /// </summary>
    [Fact]
    public void AutoTuningEndsNormallyOrWithTheAlarmTheDriveTripsWith()
    {
        // Station 3 is added as the fourth entry, so it becomes target 3 while targets 0 to 2 keep
        // their stations.
        CommSetting.Default.ConnectTable = "1,1;2,1;9,1;3,1";
        API.Loader_Com_InitializeConnectInfo();
        int result;
        using (FuncCodeForm normal = ReadSheet(0, new List<string>(), out result))
        {
            Assert.Equal(VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.FINISH, Answered(() => normal.StartAutoTuning(1), new List<string>()));
            // The tuning code reads 0 again after tuning ends.
            Assert.Equal(0, DriveValue(1, "P04"));

            // A progress code the drive does not answer ends the tuning with a communication error.
            string ini = System.IO.Path.GetTempFileName();
            // Settings file naming Z99 as the code that reports progress during tuning.
            System.IO.File.WriteAllText(ini, "[AutoTuning]\r\nEnable=1\r\nCode=P04\r\nPresentCode=Z99\r\n");
            // autoInfo is private, so reflection swaps it in; the next StartAutoTuning uses these
            // settings in place of those the sheet loaded.
            typeof(FuncCodeForm).GetField("autoInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(normal, new AutoTuningInfo(ini));
            Assert.Equal(VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.EXP, Answered(() => normal.StartAutoTuning(1), new List<string>()));
            // Even after ending with an error, the tuning code on the drive is back at 0.
            Assert.Equal(0, DriveValue(1, "P04"));
            System.IO.File.Delete(ini);
        }
        using (FuncCodeForm tripping = ReadSheet(3, new List<string>(), out result))
        {
            Assert.Equal(VGX_FuncCode_Dialog.InfoDialog_Communicating.ATT_EXIT_STATUS.ALARM, Answered(() => tripping.StartAutoTuning(2), new List<string>()));
            // M16 on station 3 holds the alarm it tripped with.
            Assert.Equal(7, DriveValue(3, "M16"));
        }
    }

    [Fact]
    public void ComparingASheetOfAnotherRomVersionWarnsThatItsDefineFileDiffers()
    {
        string define = System.IO.Path.Combine(NativeMethods.DefineFolder, "1", "DRVX_1000.def");
        // Built from the define file alone for target 1 (station 2), without reading the drive.
        using (FuncCodeForm older = new FuncCodeForm { NKisyu = 0, NInitSetVal = 0, NVolt = 0, NCapa = 0, NAmpNo = 1, FileName = define, FileNamePath = define })
        {
            Assert.Equal(0, older.InitForm(0, false));
            Assert.False(older.getFuncCodeCollection().isFileSwitchTargetStatus());
            List<string> seen = new List<string>();
            // Wrapped to return 0, because Answered takes only a Func that returns a value.
            Answered(() => { older.Retrieval_Preparation_FuncCodeForm(); return 0; }, seen);
            // The compare sets the switch flag on the sheet built from the other define file.
            Assert.True(older.getFuncCodeCollection().isFileSwitchTargetStatus());
            // Two dialogs were shown and answered during that compare.
            Assert.Equal(2, seen.Count);
        }
        int result;
        using (FuncCodeForm same = ReadSheet(1, new List<string>(), out result))
        {
            Assert.False(same.getFuncCodeCollection().isFileSwitchTargetStatus());
        }
    }

    /// <summary>
    /// A password protection level (K221 0x0305) asks and keeps the U codes out of that write;
    /// the next write, with no level, writes them.
    /// </summary>
    [Fact]
    public void PasswordProtectionKeepsItsCodesOutOfThatWriteOnly()
    {
        ushort u31 = DriveValue(2, "U31");
        ushort k221 = DriveValue(2, "K221");
        int result;
        try
        {
            using (FuncCodeForm sheet = ReadSheet(1, new List<string>(), out result))
            {
                List<string> seen = new List<string>();
                // U31 set 7 above what the drive holds, so any write of it would show on the
                // drive.
                sheet.getFuncCodeCollection().getFuncCode("U31").setValue((u31 + 7).ToString(), -1);
                sheet.getFuncCodeCollection().getFuncCode("K221").setValue("0x0305", -1);
                Answered(() => sheet.WriteToDrive(), seen);
                // With a protection level set, U31 on the drive is unchanged after the write, and
                // two dialogs appeared.
                Assert.Equal(u31, DriveValue(2, "U31"));
                Assert.Equal(2, seen.Count);
                sheet.getFuncCodeCollection().getFuncCode("K221").setValue("0x0000", -1);
                // The same list is passed again, so the counts add up: 3 means this write showed
                // one more dialog.
                Answered(() => sheet.WriteToDrive(), seen);
                Assert.Equal(u31 + 7, DriveValue(2, "U31"));
                Assert.Equal(3, seen.Count);
            }
        }
        finally
        {
            // The drive's U31 and K221 are restored whatever the test's outcome.
            CommLine.WriteCode(2, "U31", u31);
            CommLine.WriteCode(2, "K221", k221);
        }
    }

    [Fact]
    public void CompareListsExactlyTheCodesChangedOnTheDrive()
    {
        ushort f08 = DriveValue(2, "F08");
        int result;
        try
        {
            using (FuncCodeForm sheet = ReadSheet(1, new List<string>(), out result))
            {
                // Written straight to the drive after the sheet read it, so only F08 differs
                // between sheet and drive.
                CommLine.WriteCode(2, "F08", (ushort)(f08 + 25));
                Answered(() => { sheet.Retrieval_Preparation_FuncCodeForm(); return 0; }, new List<string>());
                List<string> differ = new List<string>();
                foreach (WrapFuncCode code in sheet.getFuncCodeCollection().getFuncCodes())
                {
                    // A nonzero comparison flag marks a code whose sheet and drive values differ.
                    if (code.getComparisonFlg() != 0)
                    {
                        differ.Add(code.getCode() + "=" + code.getComparisonValue());
                    }
                }
                // The comparison value is the raw value divided by 10, e.g. raw 100 raised to 125
                // shows as F08=12.5.
                Assert.Equal(new[] { "F08=" + (f08 + 25) / 10.0 }, differ.ToArray());
                // After a compare, the tree has its compare entry selected.
                Assert.True(sheet.LET_IsTreeFuncCompareSelected());
            }
        }
        finally
        {
            CommLine.WriteCode(2, "F08", f08);
        }
    }
}

/// <summary>
/// Checks which copy slot a new sheet takes when it writes through a target drive's touch panel,
/// and which dialogs that choice shows.
/// </summary>
public class CopySlotTests
{
    static CopySlotTests()
    {
        // Runs once for the class, before any sheet is built.
        MODELS_Decrypt.mDecrypt();
    }

    /// <summary>
    /// A new sheet that writes through the touch panel of a target drive: its copy slot choice.
    /// </summary>
    private static unsafe int ChooseSlot(int target, List<string> seen, out int slot)
    {
        // Two entries: target 0 is station 1 and target 1 is station 2.
        CommSetting.Default.ConnectTable = "1,1;2,1";
        API.Loader_Com_InitializeConnectInfo();
        string define = System.IO.Path.Combine(NativeMethods.DefineFolder, "1", "DRVX_1100.def");
        using (FuncCodeForm sheet = new FuncCodeForm { NKisyu = 0, NInitSetVal = 0, NVolt = 0, NCapa = 0, NAmpNo = target, FileName = define, FileNamePath = define })
        {
            Assert.Equal(0, sheet.InitForm(0, false));
            // MakeCopyDialog runs inside Answered, so a slot dialog, if shown, is answered OK and
            // noted.
            int result = DriveSheetTests.Answered(() => sheet.MakeCopyDialog(0), seen);
            // Reads one byte at a fixed offset of the structure getStruct returns, which is why
            // the method is unsafe.
            slot = ((byte*)sheet.getFuncCodeCollection().getStruct())[7147];
            return result;
        }
    }

    [Fact]
    public void OneUsableSlotIsTakenAtOnceAndSeveralAreOfferedWithAnOverwriteQuestion()
    {
        List<string> seen = new List<string>();
        int slot;
        // Target 1 takes slot 0 without showing any dialog.
        Assert.Equal(0, ChooseSlot(1, seen, out slot));
        Assert.Equal(0, slot);
        Assert.Empty(seen);

        // The list is still empty here, so the dialogs counted next come from target 0 alone: the
        // slot dialog first, then one more.
        Assert.Equal(0, ChooseSlot(0, seen, out slot));
        Assert.Equal(0, slot);
        Assert.Equal("Dialog_DataSlotSelection", seen[0]);
        Assert.Equal(2, seen.Count);
    }
}

/// <summary>
/// Reading a sheet through a touch panel, with and without a slot to read from.
/// </summary>
public class TouchPanelReadTests
{
    static TouchPanelReadTests()
    {
        MODELS_Decrypt.mDecrypt();
    }

    [Fact]
    public void ReadingThroughATouchPanelTakesTheChosenSlotAndNoSlotIsACancel()
    {
        CommSetting.Default.ConnectTable = "1,1;2,1";
        API.Loader_Com_InitializeConnectInfo();
        // A shared setting, so it is set back to false in the finally block for the tests that
        // follow.
        VGX_LOADER.FormSource.MainForm.SettingFile.MainSetting.Default.TouchPanelFlg = true;
        try
        {
            List<string> seen = new List<string>();
            using (FuncCodeForm sheet = new FuncCodeForm { NAmpNo = 0, SaveFilePath = "" })
            {
                // InitForm with type 2 reads through the touch panel; the slot dialog is shown
                // first and answered OK.
                Assert.Equal(0, DriveSheetTests.Answered(() => sheet.InitForm(2, false), seen));
                Assert.Equal(15.5, sheet.getFuncCodeCollection().getFuncCode("F07").getValue());
                Assert.Equal("Dialog_DataSlotSelection", seen[0]);
            }
            using (FuncCodeForm empty = new FuncCodeForm { NAmpNo = 1, SaveFilePath = "" })
            {
                // Target 1 (station 2) has no slot, and InitForm returns this result instead of
                // reading a sheet.
                Assert.Equal(KisyuType.CompareSettingResult.RICH_TEXT_BOX_TEXT_DIFFER, DriveSheetTests.Answered(() => empty.InitForm(2, false), new List<string>()));
            }
        }
        finally
        {
            VGX_LOADER.FormSource.MainForm.SettingFile.MainSetting.Default.TouchPanelFlg = false;
        }
    }
}
