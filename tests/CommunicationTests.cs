/*
 * Tests the communication layer against simulated drives. A connect table string in CommSetting
 * names the stations, API.Loader_Com_InitializeConnectInfo loads it into lines, and a check
 * reports a station's status and sets the state of its line. The settings test saves, changes and
 * reloads CommSetting. The dialog test fills ConnectionForm's grid, clicks OK and counts the
 * message boxes through DriveSheetTests.Answered. CommSetting.Default is shared by all tests, so
 * each test that checks stations sets its own table first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VGX_LOADER;
using VGX_LOADER.FormSource.ConnectionForm;
using Xunit;

/// <summary>
/// The communication layer against the drive stand-in of SimulatedDrives.ini: station 1 runs
/// forward at 30 Hz, station 2 has alarm 5, no other station answers.
/// </summary>
public class CommunicationTests
{
    /// <summary>
    /// The check writes the status byte through a pointer; copying it into an out parameter means
    /// the asserting tests need no unsafe block.
    /// </summary>
    private static unsafe int Check(int station, out byte status)
    {
        byte value;
        int result = API.Loader_Func_Amp_Connect_Check(station, &value);
        status = value;
        return result;
    }

    [Fact]
    public void CheckedStationsAnswerWithTheirStateAndAnUnlistedOneTimesOut()
    {
        // Entries are station,flag pairs split by semicolons; station 9 is listed but nothing
        // answers it, which gives the timeout case.
        CommSetting.Default.ConnectTable = "1,1;2,1;9,1";
        Assert.Equal(0, API.Loader_Com_InitializeConnectInfo());
        // The lines are taken once, before any check, so the nState assertions below rely on each
        // check updating these same line objects.
        ConnectViewDataLine[] lines = new ConnectionApi().getData().dataLines;
        byte status;

        Assert.Equal(0, Check(1, out status));
        Assert.Equal(CommLine.StatusDriving, status);
        Assert.Equal(State.ONLINE, lines[0].nState);

        Assert.Equal(0, Check(2, out status));
        Assert.Equal(CommLine.StatusAlarm, status);

        Assert.NotEqual(0, Check(9, out status));
        Assert.Equal(State.OFFLINE, lines[2].nState);

        // All three table entries count as inverters, the silent station 9 included.
        Assert.Equal(3, API.GetConnectionInverterList().Length);
    }

    [Fact]
    public void SettingsSurviveAReload()
    {
        CommSetting.Default.ConnectCheckInterval = 700;
        CommSetting.Default.ConnectTable = "4,0;5,1";
        // Save, then a changed value, then Reload: the assertion holds only if Reload drops the
        // unsaved 100 and brings back the saved 700.
        CommSetting.Default.Save();
        CommSetting.Default.ConnectCheckInterval = 100;
        CommSetting.Default.Reload();

        Assert.Equal(700, CommSetting.Default.ConnectCheckInterval);
        Assert.Equal("4,0;5,1", CommSetting.Default.ConnectTable);
    }

    /// <summary>
    /// Settings > Connection: OK refuses a station number out of 1..247 with a warning and keeps
    /// the table; with the number mended it saves the table.
    /// </summary>
    [Fact]
    public void ConnectionDialogRefusesAStationOutOfRangeAndSavesAValidTable()
    {
        CommSetting.Default.ConnectTable = "1,1";
        API.Loader_Com_InitializeConnectInfo();
        List<string> seen = new List<string>();
        using (ConnectionForm form = new ConnectionForm(false, true))
        {
            DataGridView grid = form.Controls.OfType<DataGridView>().Single();
            Button ok = form.Controls.OfType<Button>().Single(button => button.Text == "OK");
            form.Show();
            // The second cell holds the station number as text; 248 is one past the top of 1..247.
            grid.Rows.Add(2, "248", true, "");
            // Answered runs the click and records each message box in seen, so one entry means one
            // warning, and the table must keep its old value.
            DriveSheetTests.Answered(() => { ok.PerformClick(); return 0; }, seen);
            Assert.Single(seen);
            Assert.Equal("1,1", CommSetting.Default.ConnectTable);
            // Setting the same row's cell to 247, the top of the range, lets OK append that row as
            // 247,1.
            grid.Rows[1].Cells[1].Value = "247";
            ok.PerformClick();
            Assert.Equal("1,1;247,1", CommSetting.Default.ConnectTable);
        }
    }
}
