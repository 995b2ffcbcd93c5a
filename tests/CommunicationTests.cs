using System.Threading;
using VGX_LOADER;
using VGX_LOADER.FormSource.ConnectionForm;
using Xunit;

/// <summary>
/// The communication layer against the drive stand-in of SimulatedDrives.ini: station 1 runs
/// forward at 30 Hz, station 2 has alarm 5, no other station answers.
/// </summary>
public class CommunicationTests
{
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
        CommSetting.Default.ConnectTable = "1,1;2,1;9,1";
        Assert.Equal(0, API.Loader_Com_InitializeConnectInfo());
        ConnectViewDataLine[] lines = new ConnectionApi().getData().dataLines;
        byte status;

        Assert.Equal(0, Check(1, out status));
        Assert.Equal(CommLine.StatusDriving, status);
        Assert.Equal(State.ONLINE, lines[0].nState);

        Assert.Equal(0, Check(2, out status));
        Assert.Equal(CommLine.StatusAlarm, status);

        Assert.NotEqual(0, Check(9, out status));
        Assert.Equal(State.OFFLINE, lines[2].nState);

        Assert.Equal(3, API.GetConnectionInverterList().Length);
        API.ChangeTargetInverter(1);
        Assert.Equal(2, PrdAdaptor.ReadKyoku());
        Assert.Equal(5, PrdAdaptor.ReadFuncCode("M16"));
        API.ChangeTargetInverter(0);
        Assert.Equal(6000, PrdAdaptor.ReadFuncCode("F03"));
        Thread.Sleep(300);
        Assert.InRange(PrdAdaptor.ReadFuncCode("M09"), 1, 3000);
        API.ChangeTargetInverter(2);
        Assert.Throws<System.IO.IOException>(() => PrdAdaptor.ReadFuncCode("M09"));
    }

    [Fact]
    public void SettingsSurviveAReload()
    {
        CommSetting.Default.ConnectCheckInterval = 700;
        CommSetting.Default.ConnectTable = "4,0;5,1";
        CommSetting.Default.Save();
        CommSetting.Default.ConnectCheckInterval = 100;
        CommSetting.Default.Reload();

        Assert.Equal(700, CommSetting.Default.ConnectCheckInterval);
        Assert.Equal("4,0;5,1", CommSetting.Default.ConnectTable);
    }

    [Fact]
    public void ConnectionTableRefusesEmptyAndOutOfRangeStationNumbers()
    {
        Assert.Equal(-1, ConnectionForm.ParseStation(""));
        Assert.Equal(-1, ConnectionForm.ParseStation(null));
        Assert.Equal(-1, ConnectionForm.ParseStation("0"));
        Assert.Equal(-1, ConnectionForm.ParseStation("248"));
        Assert.Equal(-1, ConnectionForm.ParseStation("1a"));
        Assert.Equal(1, ConnectionForm.ParseStation("1"));
        Assert.Equal(247, ConnectionForm.ParseStation(" 247 "));
    }
}
