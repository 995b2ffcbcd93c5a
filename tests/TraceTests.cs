using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using VGX_LOADER;
using VGX_LOADER.Class;
using Xunit;

/// <summary>
/// Traces through the trace core with the stand-in drives (station 1 runs at 30 Hz).
/// </summary>
public class TraceTests
{
    static TraceTests()
    {
        MODELS_Decrypt.mDecrypt();
    }

    /// <summary>
    /// A real-time trace command of the form's kind: analog channels then digital (code, bit).
    /// </summary>
    private static WrapTraceCommand Command(int station, int buffer, string[] analog, string digitalCode, int bit)
    {
        WrapTraceCommand command = new WrapTraceCommand
        {
            CommandType = WrapTraceCommand.Type.Start,
            TraceType = WrapTraceCommand.Trace.RealTime,
            MaxTraceBufferSize = (uint)buffer,
            SamplingTime = 20,
            NumberOfAnalog = analog.Length,
            NumberOfDigital = 1
        };
        for (int i = 0; i < analog.Length + 1; i++)
        {
            string code = i < analog.Length ? analog[i] : digitalCode;
            int slot = i < analog.Length ? i : 8;
            command.set_CommunicationID(slot, station);
            command.set_FuncCodeAddress(slot, (byte)code[0]);
            command.set_FuncCodeNumber(slot, byte.Parse(code.Substring(1)));
            command.set_FuncCodeBitPosition(slot, (byte)bit);
        }
        return command;
    }

    private static unsafe void Trigger(TrgAdaptor adaptor, short channel, short decimals, float level, short type, short pre)
    {
        short[] channels = Enumerable.Repeat((short)-1, 16).ToArray();
        short[] types = new short[16];
        fixed (short* c = channels, t = types)
        {
            adaptor.WriteSourceInf(channel, decimals, level, type, pre, c, t);
        }
    }

    private static WrapTraceData RunToEnd(TrgAdaptor adaptor, WrapTraceCommand command, WrapTraceData data, Action whileRunning)
    {
        Assert.True(adaptor.SendCommand(command));
        whileRunning();
        for (int i = 0; i < 500 && adaptor.IsRunningThread(); i++)
        {
            Thread.Sleep(10);
        }
        Assert.False(adaptor.IsRunningThread());
        data.Fetch(adaptor, (int)command.MaxTraceBufferSize);
        TrgAdaptor.EndTraceThread();
        return data;
    }

    [Fact]
    public void RealTimeTraceSamplesTheDriveUntilTheBufferIsFull()
    {
        WrapTraceData data = new WrapTraceData(RealTimeTraceForm.TRACE_MODE.RTM);
        TrgAdaptor adaptor = new TrgAdaptor(data, new WrapTraceDigitalDataArea(), new WrapTraceDigitalGritchArea());
        Trigger(adaptor, -1, 0, 0, 0, 0);
        ushort before;
        CommLine.ReadCode(1, "M09", out before);
        using (WrapTraceCommand command = Command(1, 12, new[] { "M09", "M11" }, "M14", 0))
        {
            RunToEnd(adaptor, command, data, () => { });
        }
        ushort after;
        CommLine.ReadCode(1, "M09", out after);
        Assert.Equal(Module1.STATUS_FULL, adaptor.GetRealTimeTraceStatus());
        Assert.Equal(12, data.Count);
        float[] frequency = Enumerable.Range(0, data.Count).Select(i => data.GetAnalog(i, 0)).ToArray();
        // The drive ramps toward 30 Hz (3000) and stays there: the samples never fall and lie
        // between the readings before and after the trace; its FWD bit is on.
        Assert.All(frequency, value => Assert.InRange(value, before, after));
        Assert.Equal(frequency.OrderBy(value => value), frequency);
        Assert.All(Enumerable.Range(0, data.Count), i => Assert.Equal(1, data.GetDigital(i) & 1));
        Assert.True(data.GetAnalog(data.Count - 1, 1) > 0);
    }

    [Fact]
    public void TriggerStartsTheRecordingAfterThePreTriggerShare()
    {
        ushort f07;
        CommLine.ReadCode(2, "F07", out f07);
        WrapTraceData data = new WrapTraceData(RealTimeTraceForm.TRACE_MODE.RTM);
        TrgAdaptor adaptor = new TrgAdaptor(data, new WrapTraceDigitalDataArea(), new WrapTraceDigitalGritchArea());
        try
        {
            CommLine.WriteCode(2, "F07", 100);
            // F07 rising through 50.0 s (one decimal), half the buffer before the trigger.
            Trigger(adaptor, 0, 1, 50.0f, 1, 50);
            using (WrapTraceCommand command = Command(2, 20, new[] { "F07" }, "M14", 11))
            {
                RunToEnd(adaptor, command, data, () =>
                {
                    Thread.Sleep(400);
                    Assert.Equal(Module1.TRIGGER_WAITING, adaptor.GetTriggerStatus() & (Module1.TRIGGER_WAITING | Module1.TRIGGER_DONE));
                    CommLine.WriteCode(2, "F07", 600);
                });
            }
        }
        finally
        {
            CommLine.WriteCode(2, "F07", f07);
        }
        Assert.Equal(20, data.Count);
        Assert.Equal(10, data.TriggerIndex);
        Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(100f, data.GetAnalog(i, 0)));
        Assert.All(Enumerable.Range(10, 10), i => Assert.Equal(600f, data.GetAnalog(i, 0)));
        // Station 2 stands in its alarm: the alarm bit is on in every sample.
        Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(1, data.GetDigital(i) & 1));
        Assert.Equal(Module1.STATUS_FULL, adaptor.GetRealTimeTraceStatus());
    }

    [Fact]
    public void TraceFileSavedAndOpenedAgainHoldsTheSameChannelsAndSamples()
    {
        string path = Path.Combine(Path.GetTempPath(), "vgx-trace-" + Guid.NewGuid().ToString("N") + ".ht2");
        RtmWaveInfo info = new RtmWaveInfo(RealTimeTraceForm.TRACE_MODE.HIM, "DRVX", "");
        WrapTraceData data = new WrapTraceData(RealTimeTraceForm.TRACE_MODE.HIM);
        data.Allocate(3);
        for (int i = 0; i < 3; i++)
        {
            data.SetAnalog(i, 0, 1000 * i);
            data.SetAnalog(i, 3, 7);
            data.SetDigital(i, (ushort)i);
        }
        data.Count = 3;
        data.SamplingTime = 100;
        data.TriggerIndex = 1;
        try
        {
            new RealTimeTraceFileParser(info, data, null, null).Write(path, RealTimeTraceForm.TRACE_MODE.HIM, "first\nsecond \\ line", new byte[] { 1, 2 });
            Assert.True(RealTimeTraceFileParser.EqualTraceFile(path, TraceMode.Historical));
            Assert.False(RealTimeTraceFileParser.EqualTraceFile(path, TraceMode.Realtime));
            Assert.False(RealTimeTraceFileParser.EqualTraceFile(path, TraceMode.TraceBack));

            RtmWaveInfo readInfo = new RtmWaveInfo(RealTimeTraceForm.TRACE_MODE.HIM, "", "");
            WrapTraceData read = new WrapTraceData(RealTimeTraceForm.TRACE_MODE.HIM);
            RealTimeTraceFileParser parser = new RealTimeTraceFileParser(readInfo, read, null, null);
            Assert.Equal(new[] { "ok", "first\nsecond \\ line" }, parser.Read(path, RealTimeTraceForm.TRACE_MODE.HIM));
            Assert.Equal(info.m_stRtmWaveInf.ToLines(), readInfo.m_stRtmWaveInf.ToLines());
            Assert.Equal(new byte[] { 1, 2 }, parser.InvData);
            Assert.Equal(new[] { 3, 100, 1 }, new[] { read.Count, read.SamplingTime, read.TriggerIndex });
            Assert.Equal(new[] { 0f, 1000f, 2000f, 7f, 7f, 7f }, new[] { 0, 1, 2 }.Select(i => read.GetAnalog(i, 0)).Concat(new[] { 0, 1, 2 }.Select(i => read.GetAnalog(i, 3))));
            Assert.Equal(new ushort[] { 0, 1, 2 }, new[] { 0, 1, 2 }.Select(read.GetDigital));
            Assert.Equal(1, readInfo.getAnalogWaveInf(0).byKisyuCode);
            // As another kind, as a model that is not installed, and cut short.
            Assert.Equal("filebroken", parser.Read(path, RealTimeTraceForm.TRACE_MODE.RTM)[0]);
            File.WriteAllText(path, File.ReadAllText(path).Replace("Model=DRVX", "Model=DRVY"));
            Assert.Equal("notinstall", parser.Read(path, RealTimeTraceForm.TRACE_MODE.HIM)[0]);
            File.WriteAllLines(path, File.ReadAllLines(path).Take(8));
            Assert.Equal("filebroken", parser.Read(path, RealTimeTraceForm.TRACE_MODE.HIM)[0]);
            File.WriteAllText(path, "[Sheet]\nKisyu=DRVX\n");
            Assert.False(RealTimeTraceFileParser.EqualTraceFile(path, TraceMode.Historical));
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Clicks a button once no message (station 2's alarm, say) holds the program.
    /// </summary>
    private static void Click(System.Windows.Forms.Form form, string button)
    {
        System.Windows.Forms.Button control = (System.Windows.Forms.Button)form.Controls.Find(button, true)[0];
        for (int i = 0; i < 500 && !control.CanSelect; i++)
        {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(10);
        }
        control.PerformClick();
    }

    /// <summary>
    /// The trace form of the program: Start passes the pre-start checks and traces station 1,
    /// unless the trace's model is not the drive's; the historical trace reads the drive's
    /// history and the trace back its bank of station 2's alarm 5. Every message is answered,
    /// station 2's alarm among them.
    /// </summary>
    [Fact]
    public void TraceFormStartsOnlyForTheDrivesModelAndReadsHistoryAndBanks()
    {
        // A user folder of its own: another test may leave broken add-in settings in its folder.
        string userFolder = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        string home = Path.Combine(Path.GetTempPath(), "vgx-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        CommSetting.Default.ConnectTable = "1,1;2,1";
        VGX_LOADER.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = "DRVX";
        DriveSheetTests.Answered(() =>
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                RealTimeTraceForm trace = new RealTimeTraceForm(RealTimeTraceForm.TRACE_MODE.RTM, true, main, "", 0, 0) { ConnectInvIndex = 0 };
                trace.Show();
                trace.getRtmWaveInfo().getAnalogWaveInf(0).byKisyuCode = 2;
                Click(trace, "button_Start_Stop");
                Assert.False(trace.GetTraceRunning());
                trace.getRtmWaveInfo().getAnalogWaveInf(0).byKisyuCode = 1;
                Click(trace, "button_Start_Stop");
                Assert.True(trace.GetTraceRunning());
                Click(trace, "button_Start_Stop");
                Assert.False(trace.GetTraceRunning());
                Assert.True(trace.getDoc().Data.Count > 0);
                trace.Close();

                RealTimeTraceForm history = new RealTimeTraceForm(RealTimeTraceForm.TRACE_MODE.HIM, true, main, "", 0, 0) { ConnectInvIndex = 0 };
                history.Show();
                ushort before;
                CommLine.ReadCode(1, "M09", out before);
                Click(history, "button_Read");
                ushort after;
                CommLine.ReadCode(1, "M09", out after);
                WrapTraceData data = history.getDoc().Data;
                Assert.True(data.Count > 1);
                Assert.Equal(100, data.SamplingTime);
                // The newest record is at most one period (0.1 s, 1 Hz of the 10 Hz/s ramp) old.
                Assert.InRange(data.GetAnalog(data.Count - 1, 0), before - 100, after);
                history.Close();

                RealTimeTraceForm banks = new RealTimeTraceForm(RealTimeTraceForm.TRACE_MODE.TBM, true, main, "", 0, 0) { ConnectInvIndex = 1 };
                banks.Show();
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.ComboBox list = (System.Windows.Forms.ComboBox)banks.Controls.Find("comboBox_Bank", true)[0];
                Assert.Equal("Bank 1: alarm 5", list.Items[0]);
                Click(banks, "button_Read");
                Assert.Equal(1, banks.getDoc().Data.Count);
                // The bank's sample at the alarm has the drive's alarm bit (the third digital channel).
                Assert.Equal(1, banks.getDoc().Data.GetDigital(0) >> 2 & 1);
                banks.Close();
                // Closing ends the program's connection check, which warns of station 2's alarm.
                main.Close();
                VGX_Dialog.Dialog_Opening.GetInstance().Dispose();
            }
            return 0;
        }, new List<string>());
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userFolder);
        // Closing the program removed its model data copy, which the other tests read.
        MODELS_Decrypt.mDecrypt();
    }
}
