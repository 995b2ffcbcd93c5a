using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VGX_LOADER;
using VGX_LOADER.FormSource.TrialRunForm;
using Xunit;

/// <summary>
/// The drive panel runs the target drive, station 1 of the stand-ins (running forward at 30 Hz,
/// as it is left again for the other tests).
/// </summary>
public class TrialRunTests
{
    private static ushort Status()
    {
        ushort status;
        Assert.Equal(CommLine.Result.Ok, CommLine.ReadCode(1, "M14", out status));
        return status;
    }

    [Fact]
    public void DrivePanelRunsReversesAndStopsTheDriveAndExitAsksFirst()
    {
        CommSetting.Default.ConnectTable = "1,1";
        API.Loader_Com_InitializeConnectInfo();
        API.ChangeTargetInverter(0);
        TrialRunMainControl panel = new TrialRunMainControl();
        TrialRunGlobal.MainControlRef = panel;
        try
        {
            Assert.True(panel.Run(2));
            Assert.Equal(SimulatedDrive.SimulatedInverter.StatusReverse, Status());
            Assert.True(panel.Run(1));
            Assert.Equal(SimulatedDrive.SimulatedInverter.StatusForward, Status());

            // At exit the running drive is stopped once the question is answered OK.
            List<string> seen = new List<string>();
            Assert.True(DriveSheetTests.Answered(TrialRunGlobal.closeAllControls, seen));
            Assert.Equal(new[] { "MessageBoxForm" }, seen.ToArray());
            Assert.False(panel.IsDriveRunning);
            for (int i = 0; i < 40 && Status() != 0; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(0, Status());
        }
        finally
        {
            TrialRunGlobal.MainControlRef = null;
            CommLine.WriteCode(1, "S06", 1);
        }
    }
}
