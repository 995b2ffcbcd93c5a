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
        return CustomizableLogicGlobal.MasterFbList.First(fb => fb.No == no);
    }

    /// <summary>
    /// Running AND FWD command into an on-delay timer of 1.5 s, out on logic output 1. The timer
    /// is placed first, yet the AND that feeds it becomes step 1.
    /// </summary>
    internal static CustomizableLogicForm SmallLogic(out CustomizableLogicLogicControl and, out CustomizableLogicLogicControl timer)
    {
        CustomizableLogicForm project = NewProject();
        timer = (CustomizableLogicLogicControl)project.PlaceSymbol(Fb(14));
        timer.Parameter1 = 1.5;
        and = (CustomizableLogicLogicControl)project.PlaceSymbol(Fb(2));
        CustomizableLogicInOutControl running = (CustomizableLogicInOutControl)project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.In);
        CustomizableLogicInOutControl forward = (CustomizableLogicInOutControl)project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.In);
        forward.InOutNo = "98";
        CustomizableLogicSymbol output = project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.Out);
        project.Connect(running, and, 0);
        project.Connect(forward, and, 1);
        project.Connect(and, timer, 0);
        project.Connect(timer, output, 0);
        return project;
    }

    private static Dictionary<string, ushort> Codes(CustomizableLogicForm project)
    {
        return project.FunctionCodeValues().ToDictionary(code => code.Key, code => code.Value);
    }

    [Fact]
    public void StepsFollowTheSignalAndGiveTheirFunctionCodes()
    {
        CustomizableLogicLogicControl and;
        CustomizableLogicLogicControl timer;
        using (CustomizableLogicForm project = SmallLogic(out and, out timer))
        {
            Assert.False(project.CanAssignFunctionCode);
            project.AssignStepNo();
            project.AssignFunctionCode();

            Assert.Equal(1, and.StepNo);
            Assert.Equal(2, timer.StepNo);
            Dictionary<string, ushort> codes = Codes(project);
            Assert.Equal(new ushort[] { 2, 0, 98, 0, 0, 14, 2001, 0, 15, 0 }, Enumerable.Range(1, 10).Select(n => codes["U" + n.ToString("D2")]).ToArray());
            Assert.True(Enumerable.Range(11, 30).All(n => codes["U" + n.ToString("D2")] == 0));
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
            project.Connect(project.PlaceSymbol(CustomizableLogicInOutControl.SymbolDetailTypes.In), and, 0);
            List<string> seen = new List<string>();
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
            timer.Parameter1Code = "U171";
            project.AssignStepNo();
            Assert.True(project.WriteFile(path));

            bool showError = true;
            Assert.True(reopened.Open(path, ref showError));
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

            Assert.Same(and, project.FindSymbol(CustomizableLogicSearchDialog.Modes.StepNo, "1"));
            Assert.True(and.Selected);
            Assert.Same(timer, project.FindSymbol(CustomizableLogicSearchDialog.Modes.StepNo, "3"));
            Assert.Null(project.FindSymbol(CustomizableLogicSearchDialog.Modes.StepNo, "4"));
            Assert.Same(timer, project.FindSymbol(CustomizableLogicSearchDialog.Modes.FunctionCode, "U07"));
        }
    }
}
