using System.Windows.Forms;
using VGX_LOADER;
using VGX_LOADER.Class;
using VGX_LOADER.FormSource.DriveMonitor;
using Xunit;

/// <summary>
/// The drive monitor with station 1 (running) and station 9 (no drive) as the target.
/// </summary>
public class DriveMonitorTests
{
    static DriveMonitorTests()
    {
        MODELS_Decrypt.mDecrypt();
    }

    [Fact]
    public void MonitorShowsTheDrivesValuesAndOfflineForASilentDrive()
    {
        CommSetting.Default.ConnectTable = "1,1;9,1";
        API.Loader_Com_InitializeConnectInfo();
        API.ChangeTargetInverter(0);
        ushort before;
        CommLine.ReadCode(1, "M12", out before);
        using (DriveMonitorForm monitor = new DriveMonitorForm())
        {
            ushort after;
            CommLine.ReadCode(1, "M12", out after);
            ListView list = (ListView)monitor.Controls.Find("listView_Monitor", true)[0];
            Label state = (Label)monitor.Controls.Find("label_State", true)[0];
            Assert.Equal("M12", list.Items[3].Text);
            // The drive ramps up toward 30 Hz (200.0 V): the value read lies between the two readings.
            Assert.InRange(double.Parse(list.Items[3].SubItems[2].Text, System.Globalization.CultureInfo.InvariantCulture), before / 10.0, after / 10.0);
            Assert.Equal("Station 1: Running FWD", state.Text);

            API.ChangeTargetInverter(1);
            monitor.UpdateValues();
            Assert.Equal("-", list.Items[3].SubItems[2].Text);
            Assert.Contains("Station 9", state.Text);
        }
    }
}
