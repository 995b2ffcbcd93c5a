/*
 * Builds customizable logic projects for model DRVX in a CustomizableLogicForm by placing symbols
 * and connecting them. It then checks step numbering, the function codes the steps become, saving
 * and reopening, search, and writing to and comparing with simulated station 3. It also covers
 * live monitoring, user function CSV files, the user function dialog and export to a function code
 * sheet. SmallLogic is the shared circuit most tests start from, and the static constructor
 * decrypts the model data and loads the master function blocks before any of them runs. Drive
 * tests first aim at station 3 with TargetStation3 and count message boxes through
 * DriveSheetTests.Answered.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VGX_LOADER;
using VGX_LOADER.Class;
using Xunit;

/// <summary>
/// The customizable logic editor on model DRVX (8 steps, logic outputs U81 and U82).
/// </summary>
public class CustomizableLogicTests
{
    static CustomizableLogicTests()
    {
        MODELS_Decrypt.mDecrypt();
        CustomizableLogicGlobal.LoadMasterFb();
    }

    internal static CustomizableLogicForm NewProject()
    {
        CustomizableLogicInverterInfo info = new CustomizableLogicInverterInfo
        {
            Kisyu = new CustomizableLogicKisyu("DRVX", 1, 4),
            Capacity = 3.7,
            FuncCodeSetVersion = "1100"
        };
        return new CustomizableLogicForm(true, info);
    }

    private static CustomizableLogicMasterFb Fb(int no)
    {
        // First throws when no master block has that number, so a missing block fails the test
        // while the circuit is being built.
        return CustomizableLogicGlobal.MasterFbList.First(fb => fb.No == no);
    }

    /// <summary>
    /// Running AND FWD command into an on-delay timer of 1.5 s, out on logic output 1. The timer
    /// is placed first, yet the AND that feeds it becomes step 1.
    /// </summary>
    internal static CustomizableLogicForm SmallLogic(out CustomizableLogicLogicControl and, out CustomizableLogicLogicControl timer)
    {
        CustomizableLogicForm project = NewProject();
        // Block 14 is the timer and block 2 the AND, as U06 = 14 and U01 = 2 in the code
        // assertions show.
        timer = (CustomizableLogicLogicControl)project.PlaceSymbol(Fb(14));
        // The export test reads this 1.5 back from U09, while the function code values give it as
        // 15.
        timer.Parameter1 = 1.5;
        and = (CustomizableLogicLogicControl)project.PlaceSymbol(Fb(2));
        CustomizableLogicInOutControl running = (CustomizableLogicInOutControl)project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.In);
        CustomizableLogicInOutControl forward = (CustomizableLogicInOutControl)project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.In);
        // Input number 98 is the FWD command and comes out as 98 in U03; the running input keeps
        // its default number.
        forward.InOutNo = "98";
        CustomizableLogicSymbol output = project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.Out);
        // The last argument is the input index on the target: the AND takes running on 0 and FWD
        // on 1.
        project.Connect(running, and, 0);
        project.Connect(forward, and, 1);
        project.Connect(and, timer, 0);
        project.Connect(timer, output, 0);
        return project;
    }

    private static Dictionary<string, ushort> Codes(CustomizableLogicForm project)
    {
        // Keys are code names such as U01 or U81; ToDictionary throws on a repeated name, and a
        // dictionary lets whole projects be compared with Assert.Equal.
        return project.FunctionCodeValues().ToDictionary(code => code.Key, code => code.Value);
    }

    [Fact]
    public void StepsFollowTheSignalAndGiveTheirFunctionCodes()
    {
        CustomizableLogicLogicControl and;
        CustomizableLogicLogicControl timer;
        using (CustomizableLogicForm project = SmallLogic(out and, out timer))
        {
            // Before steps are numbered no function code can be assigned, so AssignStepNo must run
            // before AssignFunctionCode.
            Assert.False(project.CanAssignFunctionCode);
            project.AssignStepNo();
            project.AssignFunctionCode();

            Assert.Equal(1, and.StepNo);
            Assert.Equal(2, timer.StepNo);
            Dictionary<string, ushort> codes = Codes(project);
            // Each step takes five codes, U01..U05 for step 1 and U06..U10 for step 2. Step 1
            // gives AND block 2, then 0 and 98 for its inputs. Step 2 gives timer block 14, then
            // 2001 as its input, meaning step 1's output. U09 holds the timer's 1.5 s as 15.
            Assert.Equal(new ushort[] { 2, 0, 98, 0, 0, 14, 2001, 0, 15, 0 }, Enumerable.Range(1, 10).Select(n => codes["U" + n.ToString("D2")]).ToArray());
            // U11 to U40 stay 0: 8 steps of five codes each make 40 codes, and only the first two
            // steps are used.
            Assert.True(Enumerable.Range(11, 30).All(n => codes["U" + n.ToString("D2")] == 0));
            // Logic output 1 (U81) holds 2002, the output of step 2; output 2 (U82) is connected
            // to nothing.
            Assert.Equal(2002, codes["U81"]);
            Assert.Equal(0, codes["U82"]);
        }
    }

    [Fact]
    public void AnInputLeftOpenRefusesNumbering()
    {
        using (CustomizableLogicForm project = NewProject())
        {
            CustomizableLogicLogicControl and = (CustomizableLogicLogicControl)project.PlaceSymbol(Fb(2));
            // Only the AND's input 0 is connected; input 1 stays open.
            project.Connect(project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.In), and, 0);
            List<string> seen = new List<string>();
            // One warning, and no step gets a number (-1), so function codes stay unassignable.
            DriveSheetTests.Answered(() => { project.AssignStepNo(); return 0; }, seen);

            Assert.Single(seen);
            Assert.Equal(-1, and.StepNo);
            Assert.False(project.CanAssignFunctionCode);
        }
    }

    [Fact]
    public void ASavedProjectOpensWithTheSameSteps()
    {
        string path = Path.Combine(Path.GetTempPath(), "logic_test.cml");
        CustomizableLogicLogicControl and;
        CustomizableLogicLogicControl timer;
        using (CustomizableLogicForm project = SmallLogic(out and, out timer))
        using (CustomizableLogicForm reopened = new CustomizableLogicForm(false, null))
        {
            // Taking the timer's parameter from code U171 adds a hidden step that carries it, step
            // 3 after the AND and the timer.
            timer.Parameter1Code = "U171";
            project.AssignStepNo();
            // Steps are numbered before writing, and the reopened project must then allow function
            // code assignment at once.
            Assert.True(project.WriteFile(path));

            bool showError = true;
            Assert.True(reopened.Open(path, ref showError));
            // Symbols are compared by caption in their list order, so the reopened project must
            // keep the order of placing.
            Assert.Equal(project.Symbols.Select(symbol => symbol.Caption), reopened.Symbols.Select(symbol => symbol.Caption));
            Assert.Equal(Codes(project), Codes(reopened));
            Assert.True(reopened.CanAssignFunctionCode);
            // The timer's parameter from U171 is hidden step 3: its host's step and the code's group and number.
            Assert.Equal(new ushort[] { 100, 2002, 100, 'U', 171 }, Enumerable.Range(11, 5).Select(n => Codes(reopened)["U" + n]).ToArray());
        }
        File.Delete(path);
    }

    [Fact]
    public void SearchFindsAStepByItsNumberAndAHiddenStepsHost()
    {
        CustomizableLogicLogicControl and;
        CustomizableLogicLogicControl timer;
        using (CustomizableLogicForm project = SmallLogic(out and, out timer))
        {
            timer.Parameter1Code = "U171";
            project.AssignStepNo();

            // FindSymbol also selects what it finds.
            Assert.Same(and, project.FindSymbol(CustomizableLogicSearchDialog.Modes.StepNo, "1"));
            Assert.True(and.Selected);
            // Step 3 is the hidden step, so the search gives the timer that hosts it; with three
            // steps, 4 finds nothing.
            Assert.Same(timer, project.FindSymbol(CustomizableLogicSearchDialog.Modes.StepNo, "3"));
            Assert.Null(project.FindSymbol(CustomizableLogicSearchDialog.Modes.StepNo, "4"));
            // U07 lies in U06..U10, the codes of step 2, so the search gives the timer.
            Assert.Same(timer, project.FindSymbol(CustomizableLogicSearchDialog.Modes.FunctionCode, "U07"));
        }
    }

    private static ushort DriveValue(string code)
    {
        ushort raw;
        // Reads station 3 of the simulated drives and fails the test unless the read gives Ok.
        Assert.Equal(CommLine.Result.Ok, CommLine.ReadCode(3, code, out raw));
        return raw;
    }

    /// <summary>
    /// Station 3 (stopped) is the target drive of the logic's drive jobs.
    /// </summary>
    private static void TargetStation3()
    {
        // A one-entry table makes station 3 the first line, so index 0 in ChangeTargetInverter
        // picks it.
        CommSetting.Default.ConnectTable = "3,1";
        API.Loader_Com_InitializeConnectInfo();
        API.ChangeTargetInverter(0);
    }

    [Fact]
    public void WrittenLogicComparesEqualUntilTheDriveChangesAStep()
    {
        TargetStation3();
        CustomizableLogicLogicControl and;
        CustomizableLogicLogicControl timer;
        List<string> seen = new List<string>();
        using (CustomizableLogicForm project = SmallLogic(out and, out timer))
        {
            // SmallLogic's steps are not numbered in this test, yet U06 holds 14 after the write,
            // so WriteToInverter numbers the steps and assigns codes itself.
            DriveSheetTests.Answered(() => { project.WriteToInverter(); return 0; }, seen);
            Assert.Equal(14, DriveValue("U06"));
            Assert.Equal(2002, DriveValue("U81"));
            Assert.Equal(1, DriveValue("U192"));

            DriveSheetTests.Answered(() => { project.Compare(); return 0; }, seen);
            // A compare right after the write marks neither step as differing.
            Assert.False(and.Differs || timer.Differs);

            // 2002 in U07 changes step 2's input on the drive from 2001, so only the timer is
            // marked.
            CommLine.WriteCode(3, "U07", 2002);
            DriveSheetTests.Answered(() => { project.Compare(); return 0; }, seen);
            Assert.False(and.Differs);
            Assert.True(timer.Differs);
        }
    }

    [Fact]
    public void MonitorShowsTheDrivesStepOutputsAndSignals()
    {
        TargetStation3();
        CustomizableLogicLogicControl and;
        CustomizableLogicLogicControl timer;
        using (CustomizableLogicForm project = SmallLogic(out and, out timer))
        {
            project.AssignStepNo();
            // W01 on the drive is 0 here and set to 1 below, and the AND's shown value follows it
            // from "0" to "1".
            CommLine.WriteCode(3, "W01", 0);
            // StartStopMonitor toggles: this call starts monitoring and the one at the end stops
            // it.
            project.StartStopMonitor();
            Assert.Equal("0", and.MonitorValue);
            // The FWD command input shows bit 0 of the drive's M43.
            Assert.Equal((DriveValue("M43") & 1).ToString(), project.Symbols[3].MonitorValue);

            CommLine.WriteCode(3, "W01", 1);
            // Monitor values change while the message loop runs, so the test pumps events for up
            // to 1.5 s until the AND shows 1.
            System.DateTime until = System.DateTime.Now.AddSeconds(1.5);
            while (System.DateTime.Now < until && and.MonitorValue != "1")
            {
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.Equal("1", and.MonitorValue);
            // The logic output shows the value of the timer (step 2) that feeds it.
            Assert.Equal("0", project.Symbols[4].MonitorValue);
            Assert.True(project.CanSaveOffileMonitorFile);

            project.StartStopMonitor();
            Assert.False(project.IsMonitoring);
            // Stopping clears every shown value to null.
            Assert.Null(and.MonitorValue);
        }
    }

    [Fact]
    public void UserFunctionCsvKeepsItsValuesAndIsNoSchedule()
    {
        string path = Path.Combine(Path.GetTempPath(), "userfunction_test.csv");
        using (CustomizableLogicForm project = NewProject())
        {
            WrapFuncCodeCollection collection = CustomizableLogicGlobal.OpenFuncCodeCollection(project.InverterInfo.DefineFilePath, project);
            CustomizableLogicUserFunctionCodeList saved = new CustomizableLogicUserFunctionCodeList(project.KisyuIni.UserFunctionSetting.Codes, collection);
            // One value is negative, to check that both come back from the CSV as the same text.
            saved[0].Value = "12.5";
            saved[1].Value = "-3.0";
            // The CSV carries the project's inverter info, which ReadCsvInverterInfo reads back
            // without loading the values.
            saved.CsvInverterInfo.CopyFrom(project.InverterInfo);
            Assert.True(saved.IsModify);
            Assert.True(saved.WriteToCsv(path));

            Assert.True(CustomizableLogicUserFunctionCodeList.IsCsvFile(path));
            Assert.Equal(project.InverterInfo.Kisyu, CustomizableLogicUserFunctionCodeList.ReadCsvInverterInfo(path).Kisyu);
            CustomizableLogicUserFunctionCodeList loaded = new CustomizableLogicUserFunctionCodeList(project.KisyuIni.UserFunctionSetting.Codes, collection);
            Assert.True(loaded.ReadFromFile(path));
            Assert.Equal(new[] { "12.5", "-3.0" }, loaded.Select(code => code.Value).ToArray());

            // A file with other columns, such as Step, Time, Frequency and Run, is not a user
            // function CSV, and reading it fails.
            File.WriteAllText(path, "Step,Time,Frequency,Run\r\n1,10,30.00,1\r\n");
            Assert.False(CustomizableLogicUserFunctionCodeList.IsCsvFile(path));
            Assert.False(loaded.ReadFromFile(path));
        }
        File.Delete(path);
    }

    [Fact]
    public void UserFunctionDialogRefusesAValueOutOfRangeAndWritesOneInRange()
    {
        TargetStation3();
        List<string> seen = new List<string>();
        using (CustomizableLogicForm project = NewProject())
        {
            DriveSheetTests.Answered(() =>
            {
                project.ShowUserFunctionDialog();
                CustomizableLogicUserFunctionDialog dialog = CustomizableLogicUserFunctionDialog.FindOpenForm(project);
                System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridView", true)[0];
                System.Windows.Forms.Button write = (System.Windows.Forms.Button)dialog.Controls.Find("button_InverterWrite", true)[0];
                CustomizableLogicUserFunctionCode code = (CustomizableLogicUserFunctionCode)grid.Rows[0].DataBoundItem;
                // The value before the write shows whether the refused write left the drive as it
                // was.
                ushort before = DriveValue("U171");

                // 2000.0 is out of range: the write is refused, U171 keeps its old value and the
                // value cell turns red.
                code.Value = "2000.0";
                write.PerformClick();
                Assert.Equal(before, DriveValue("U171"));
                Assert.Equal(System.Drawing.Color.Red, grid.Rows[0].Cells[2].Style.ForeColor);

                // 12.5 reaches the drive as 125.
                code.Value = "12.5";
                write.PerformClick();
                Assert.Equal(125, DriveValue("U171"));
                dialog.Close();
                return 0;
            }, seen);
            // The range warning, then the write's confirmation and its success message.
            Assert.Equal(3, seen.Count);
        }
    }

    [Fact]
    public void ExportOpensASheetWithTheLogicsValues()
    {
        // XDG_CONFIG_HOME points at a new temporary folder while the main form runs, and its old
        // value is put back afterwards.
        string userFolder = System.Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        string home = Path.Combine(Path.GetTempPath(), "vgx-tests-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        CommSetting.Default.ConnectTable = "3,1";
        DriveSheetTests.Answered(() =>
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                CustomizableLogicLogicControl and;
                CustomizableLogicLogicControl timer;
                CustomizableLogicForm project = SmallLogic(out and, out timer);
                project.MdiParent = main;
                project.Show();
                // Export opens a function code sheet as a child of the main form; Single fails
                // unless exactly one appears.
                project.ExportLogic();
                WrapFuncCodeCollection sheet = main.MdiChildren.OfType<FuncCodeForm>().Single().getFuncCodeCollection();
                // The sheet shows scaled values: the timer's time reads 1.5 in U09, where the
                // function code values give 15.
                Assert.Equal(new[] { 2.0, 98, 14, 2001, 1.5, 2002 }, new[] { "U01", "U03", "U06", "U07", "U09", "U81" }.Select(code => sheet.getFuncCode(code).getValue()).ToArray());
                project.Dispose();
                main.Close();
                // The opening dialog is a single instance that outlives the main form, so it is
                // disposed here as well.
                VGX_Dialog.Dialog_Opening.GetInstance().Dispose();
            }
            return 0;
        }, new List<string>());
        System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userFolder);
        // Closing the program removed its model data copy, which the other tests read.
        MODELS_Decrypt.mDecrypt();
    }
}
