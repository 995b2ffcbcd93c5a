/*
 * Runs one trace view for three modes: a real-time trace that is started and stopped and then
 * polled by a timer, and a historical or trace-back trace that is taken in one read command. Every
 * step works from the settings in rtm.m_stRtmWaveInf. Command turns the channels that have a
 * signal into a trace command, samples collect in doc.Data, and initRealTimeTraceGraph followed by
 * OnUpdateGraphTub and OnUpdateMonitorTub redraw the graph and the monitor list from those
 * samples. A real-time trace must go StartTrace, then timer passes through OnUpdate, then
 * FinishTrace; the tracing flag decides what the start button does and blocks opening a file.
 * Files go through RealTimeTraceFileParser, and printing gives the adaptor its texts before the
 * page handler draws a header and a picture of the graph.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GRPVGLDRLib;
using VGX_LOADER.FormSource.MainForm.SettingFile;

namespace VGX_LOADER
{
    /// <summary>
    /// The trace form's state and jobs beside its settings button, channel names, start-button
    /// rule, model stamping and pre-start checks: running a real-time trace, reading the drive's
    /// history or a trace-back bank, drawing them, the measuring cursor, files and printing.
    /// </summary>
    public partial class RealTimeTraceForm
    {
        /// <summary>
        /// Settings object whose m_stRtmWaveInf holds the channels, sampling period, buffer size
        /// and trigger that every method here reads; in real-time mode it is built from the custom
        /// trace file when one exists.
        /// </summary>
        private RtmWaveInfo rtm;
        private RtmWaveInfo rtm2;
        /// <summary>
        /// Holds the adaptor that talks to the drive, the fetched samples in Data, and the digital
        /// levels and glitches that SeparateDigital splits out.
        /// </summary>
        private RtmDoc doc;
        private SettingInfo setting;
        private XloaderIni m_XloaderIni;
        private TRACE_MODE traceMode;
        private bool bOnlineMode;
        /// <summary>
        /// When set, OnUpdate only takes the names and units again and draws nothing.
        /// </summary>
        private bool init_flg;
        /// <summary>
        /// Set by StartTrace and initRealTimeTraceGraph; OnUpdate redraws only while it is true.
        /// </summary>
        private bool isDrawView;
        /// <summary>
        /// Set once a file has been read; ReadBankList then does nothing, and ResetGraphScroll
        /// sizes the axis by the samples held.
        /// </summary>
        private bool isFileOpen;
        private int m_nConnectInvIndex;
        /// <summary>
        /// Drive data block taken when a real-time trace starts or read from a file; it is written
        /// out again with a saved file. It is null when the adaptor returned nothing.
        /// </summary>
        private byte[] InvData;
        private byte[] saveInvData;
        private WaveChInf[] analog;
        private string[] analogName = new string[8];
        private string[] digitalName = new string[16];
        private string[] uname = new string[8];
        private DateTime StartTime;
        private DateTime TriggerTime;
        private string filePath;
        /// <summary>
        /// True from a successful StartTrace until FinishTrace.
        /// </summary>
        private bool tracing;
        /// <summary>
        /// Kept so its handlers can be released with Dispose when the form closes.
        /// </summary>
        private readonly _DGrpVGLdrEvents_EventProvider graphEvents;

        public RealTimeTraceForm(TRACE_MODE mode, bool online, MainForm parent, string filePath, int connectType, int usbConTarget)
        {
            InitializeComponent();
            traceMode = mode;
            bOnlineMode = online;
            MdiParent = parent;
            this.filePath = filePath;
            m_XloaderIni = XloaderIni.Shared;
            setting = new SettingInfo();
            string model = MainSetting.Default.CurrentInv;
            // The custom trace file path is given only in real-time mode and only when
            // IsExistCustomTraceFile reports that the file exists.
            rtm = new RtmWaveInfo(mode, model, mode == TRACE_MODE.RTM && IsExistCustomTraceFile() ? CstmzRtmWaveInfo.GetFilePath() : "");
            doc = new RtmDoc(mode, model);
            // The eight analog channel infos are captured here once; Station reads the first of
            // them for every command.
            analog = Enumerable.Range(0, 8).Select(rtm.getAnalogWaveInf).ToArray();
            Text = GetTraceCaption(mode) + " - " + model;
            // Real-time mode shows Start/Stop; the other modes show Read, and only trace back
            // shows the bank list. Read works only when online.
            button_Start_Stop.Visible = mode == TRACE_MODE.RTM;
            button_Read.Visible = mode != TRACE_MODE.RTM;
            comboBox_Bank.Visible = mode == TRACE_MODE.TBM;
            button_Read.Enabled = online;
            // The bank list is read on the first Shown event, so the drive is queried only after
            // the form is on screen.
            Shown += (sender, e) => ReadBankList();
            // Mouse-down on the graph control is taken through this event provider, which
            // FormClosing disposes.
            graphEvents = new _DGrpVGLdrEvents_EventProvider(axGrpVGLdr1);
            graphEvents.add_MouseDown(axGrpVGLdr1_MouseDownEvent);
            // This first OnUpdate loads the names and units only; nothing is running and
            // isDrawView is still false, so nothing is drawn until initRealTimeTraceGraph.
            OnUpdate(this, null);
            initRealTimeTraceGraph();
        }

        public TRACE_MODE TraceMode
        {
            get { return traceMode; }
        }

        /// <summary>
        /// The connection table row of the traced drive; its model and station are stamped on
        /// the channels.
        /// </summary>
        public int ConnectInvIndex
        {
            set
            {
                m_nConnectInvIndex = value;
                // Setting the row stamps the channels again through UpdateSignalInfoOfComm.
                UpdateSignalInfoOfComm();
            }
        }

        public bool GetTraceRunning()
        {
            return tracing;
        }

        private int Station
        {
            // Communication ID sent for every channel of a command, taken from the first analog
            // channel's nInvNo.
            get { return analog[0].nInvNo; }
        }

        /// <summary>
        /// A command to the trace core with the channels with a signal: analog in slots 0 to 7,
        /// digital from slot 8, each read from the traced drive.
        /// </summary>
        private WrapTraceCommand Command(int type, int trace)
        {
            RtmWaveInf settings = rtm.m_stRtmWaveInf;
            WrapTraceCommand command = new WrapTraceCommand();
            command.CommandType = type;
            command.TraceType = trace;
            command.MaxTraceBufferSize = (uint)settings.BufferSize;
            command.SamplingTime = settings.SamplingTime;
            // Assigned(false) gives the analog channels and Assigned(true) the digital ones.
            WaveChName[] channels = settings.Assigned(false);
            WaveChName[] bits = settings.Assigned(true);
            command.NumberOfAnalog = channels.Length;
            command.NumberOfDigital = bits.Length;
            // Analog entries fill slots from 0 and digital entries from 8. Example: with 3 analog
            // and 2 digital, i = 0..2 go to slots 0..2 with ChType 0, and i = 3 and 4 go to slots
            // 8 and 9 with ChType 1.
            for (int i = 0; i < channels.Length + bits.Length; i++)
            {
                WaveChName ch = i < channels.Length ? channels[i] : bits[i - channels.Length];
                int slot = i < channels.Length ? i : 8 + i - channels.Length;
                command.set_CommunicationID(slot, Station);
                command.set_ChType(slot, (short)(i < channels.Length ? 0 : 1));
                // The first character of Code is sent as the function code address byte, and the
                // rest is parsed as the decimal function code number; byte.Parse throws if that
                // rest is not a number from 0 to 255.
                command.set_FuncCodeAddress(slot, (byte)ch.Code[0]);
                command.set_FuncCodeNumber(slot, byte.Parse(ch.Code.Substring(1)));
                command.set_FuncCodeBitPosition(slot, (byte)ch.Bit);
            }
            return command;
        }

        /// <summary>
        /// The place of a channel among the channels with a signal, -1 for one without.
        /// </summary>
        private static int Column(WaveChName[] channels, int ch)
        {
            // Counts the channels with a signal that come before ch. Example: codes "A", "", "B"
            // give 1 for ch 2 and -1 for ch 1; ch -1 gives -1.
            return ch < 0 || channels[ch].Code == "" ? -1 : channels.Take(ch).Count(c => c.Code != "");
        }

        private void button_Start_Stop_Click(object sender, EventArgs e)
        {
            // While running, the click sets the stop flag and sends Stop. FinishTrace runs from
            // OnUpdate once the adaptor's worker thread is no longer running.
            if (tracing)
            {
                doc.Adaptor.SetTraceStopFlg(WrapTraceCommand.Trace.RealTime);
                using (WrapTraceCommand command = Command(WrapTraceCommand.Type.Stop, WrapTraceCommand.Trace.RealTime))
                {
                    doc.Adaptor.SendCommand(command);
                }
                // Lets the state be checked at once, so FinishTrace can run now if the worker has
                // already ended.
                OnUpdate(this, null);
                return;
            }
            if (!CheckPreStart())
            {
                return;
            }
            StartTrace();
        }

        private unsafe void StartTrace()
        {
            RtmWaveInf settings = rtm.m_stRtmWaveInf;
            // The analog trigger as a column among the channels with a signal; -1 when there is no
            // trigger channel or that channel has no signal.
            int channel = Column(settings.astAnalogCh, settings.TriggerChannel);
            // The core takes 16 digital trigger slots. All stay -1 except slot 0, which holds the
            // single digital trigger.
            short[] digitalChannels = Enumerable.Repeat((short)-1, 16).ToArray();
            short[] digitalTypes = new short[16];
            digitalChannels[0] = (short)Column(settings.astDigitalCh, settings.DigitalTriggerChannel);
            // The type is sent as 0 when there is no digital trigger column.
            digitalTypes[0] = (short)(digitalChannels[0] < 0 ? 0 : settings.DigitalTriggerType);
            // Pins both arrays so the pointers stay valid for the whole WriteSourceInf call.
            fixed (short* pChannels = digitalChannels, pTypes = digitalTypes)
            {
                // With no analog trigger, decimals and type go as 0, and astAnalogCh is never
                // indexed with a TriggerChannel of -1.
                doc.Adaptor.WriteSourceInf((short)channel, (short)(channel < 0 ? 0 : settings.astAnalogCh[settings.TriggerChannel].Decimals), (float)settings.TriggerValue, (short)(channel < 0 ? 0 : settings.TriggerType), (short)settings.PreTrigger, pChannels, pTypes);
            }
            int target;
            // The loader API's connection number chooses the link the adaptor opens.
            API.Loader_Func_ConnectionNo_Get(out target);
            doc.Adaptor.Open(target);
            // Two bytes per entry of Module1.InvDataCodes; InvData keeps the buffer only when the
            // adaptor reports a positive result, otherwise it is null.
            byte[] data = new byte[Module1.InvDataCodes.Length * 2];
            fixed (byte* pData = data)
            {
                InvData = doc.Adaptor.GetadaptorInvData(pData) > 0 ? data : null;
            }
            bool started;
            bool recording = false;
            using (WrapTraceCommand command = Command(WrapTraceCommand.Type.Start, WrapTraceCommand.Trace.RealTime))
            {
                // The && means Start is sent only on an open adaptor; started stays false if
                // either step fails.
                started = doc.Adaptor.IsOpen && doc.Adaptor.SendCommand(command);
                if (started)
                {
                    // Decides whether the status reads Tracing or Waiting.
                    recording = doc.Adaptor.IsTraceStart(command, true, false);
                }
            }
            if (!started)
            {
                // Closed on failure, so the next start opens it again.
                doc.Adaptor.Close();
                Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);
                return;
            }
            StartTime = DateTime.Now;
            // The default DateTime marks "no trigger seen yet"; OnUpdate fills it in once.
            TriggerTime = new DateTime();
            tracing = true;
            isDrawView = true;
            button_Start_Stop.Text = VGX_LOADER.Properties.Resources.Str_Stop;
            button_Settings.Enabled = false;
            label_Status.Text = recording ? VGX_LOADER.Properties.Resources.Str_Trace_Tracing : VGX_LOADER.Properties.Resources.Str_Trace_Waiting;
            // Reset with tracing already true, so ResetGraphScroll sizes the axis to the full
            // buffer. The timer then drives OnUpdate.
            initRealTimeTraceGraph();
            timer_Update.Start();
        }

        /// <summary>
        /// The end of a real-time trace: the worker stopped, the buffer filled or the drive went
        /// silent.
        /// </summary>
        private void FinishTrace()
        {
            // Status is read before the adaptor closes; it picks the buffer-full, no-answer or
            // stopped text.
            ushort status = doc.Adaptor.GetRealTimeTraceStatus();
            tracing = false;
            timer_Update.Stop();
            TrgAdaptor.EndTraceThread();
            doc.Adaptor.Close();
            button_Start_Stop.Text = VGX_LOADER.Properties.Resources.Str_Start;
            button_Settings.Enabled = true;
            label_Status.Text = status == Module1.STATUS_FULL ? VGX_LOADER.Properties.Resources.Str_Trace_BufferFull : status == Module1.STATUS_COMM_ERROR ? VGX_LOADER.Properties.Resources.Str_Trace_NoAnswer : VGX_LOADER.Properties.Resources.Str_Trace_Stopped;
            // Axis narrowed to the samples held, never below 2 (0 samples gives 2).
            axGrpVGLdr1.Capacity = Math.Max(2, doc.Data.Count);
            if (status == Module1.STATUS_COMM_ERROR)
            {
                Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);
            }
        }

        /// <summary>
        /// Historical trace: reads the drive's history; trace back: reads the chosen bank.
        /// </summary>
        private void button_Read_Click(object sender, EventArgs e)
        {
            if (!CheckPreStart())
            {
                return;
            }
            bool read;
            int count;
            // HIM reads the history; any other mode here reads a trace-back bank.
            using (WrapTraceCommand command = Command(WrapTraceCommand.Type.Read, traceMode == TRACE_MODE.HIM ? WrapTraceCommand.Trace.Histrical : WrapTraceCommand.Trace.TraceBack))
            {
                // The bank index is set in every mode but checked only for trace back.
                command.TraceBackBank = (short)comboBox_Bank.SelectedIndex;
                // In trace back with no bank chosen (-1), nothing is sent and read is false; the
                // warning then names the missing bank instead of a drive error.
                read = (traceMode == TRACE_MODE.HIM || comboBox_Bank.SelectedIndex >= 0) && doc.Adaptor.SendCommand(command);
                // The command reports how many samples it holds, and that count is fetched into
                // doc.Data.
                count = command.HistNumOfMaxData;
            }
            if (!read)
            {
                Common.dispWarning(traceMode == TRACE_MODE.TBM && comboBox_Bank.SelectedIndex < 0 ? Properties.Resources.WarnMsg_NoTraceBackBank : Properties.Resources.RealTimeTrace_InvError);
                return;
            }
            doc.Data.Fetch(doc.Adaptor, count);
            StartTime = doc.Data.StartTime;
            // A read trace has no separate trigger time; StartTime stands in.
            TriggerTime = StartTime;
            label_Status.Text = string.Format(VGX_LOADER.Properties.Resources.Str_Trace_SamplesRead, doc.Data.Count);
            // Resetting before drawing sizes the axis from the new count, since no real-time trace
            // is running.
            initRealTimeTraceGraph();
            OnUpdateGraphTub();
            OnUpdateMonitorTub();
        }

        /// <summary>
        /// Trace back: lists the banks the drive holds with the alarm that saved each.
        /// </summary>
        private void ReadBankList()
        {
            // Runs only for trace back, online, and with no file shown.
            if (traceMode != TRACE_MODE.TBM || !bOnlineMode || isFileOpen)
            {
                return;
            }
            comboBox_Bank.Items.Clear();
            using (WrapTraceCommand command = Command(WrapTraceCommand.Type.FileExistCheck, WrapTraceCommand.Trace.TraceBack))
            {
                // FileExistCheck comes first; if it fails, the list stays empty after the warning.
                if (!doc.Adaptor.SendCommand(command))
                {
                    Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);
                    return;
                }
                // The same command is reused for AddInfoRead, and the bank info is read back from
                // it; this second send's result is not checked.
                command.CommandType = WrapTraceCommand.Type.AddInfoRead;
                doc.Adaptor.SendCommand(command);
                WrapTraceBackBankReadInfo banks = command.TraceBackBankReadInfo;
                // Stops at MaxItem or at the first zero entry. Example: entries 5, 3, 0, 7 list
                // two banks.
                for (int i = 0; i < banks.MaxItem && banks[i] != 0; i++)
                {
                    comboBox_Bank.Items.Add(string.Format(VGX_LOADER.Properties.Resources.Str_Trace_Bank, i + 1, banks.get_AddInfoData(i)));
                }
            }
            if (comboBox_Bank.Items.Count > 0)
            {
                // Selecting the first bank means Read has a bank by default.
                comboBox_Bank.SelectedIndex = 0;
            }
            label_Status.Text = string.Format(VGX_LOADER.Properties.Resources.Str_Trace_Banks, comboBox_Bank.Items.Count);
        }

        /// <summary>
        /// The timer's look at a running trace, and the refresh of names and view; with init_flg
        /// only the names and units are taken again.
        /// </summary>
        private void OnUpdate(object sender, EventArgs e)
        {
            getAnalogName();
            getDigitalName();
            // Units are refreshed from the current settings on every pass.
            uname = rtm.m_stRtmWaveInf.astAnalogCh.Select(ch => ch.Unit).ToArray();
            if (init_flg)
            {
                return;
            }
            if (tracing)
            {
                // Takes up to BufferSize samples from the adaptor.
                doc.Data.Fetch(doc.Adaptor, rtm.m_stRtmWaveInf.BufferSize);
                // Set only on the first pass that sees a trigger: StartTime plus index times
                // sampling ms. Example: index 250 at 2 ms gives 500 ms after StartTime.
                if (doc.Data.TriggerIndex >= 0 && TriggerTime == new DateTime())
                {
                    TriggerTime = doc.Data.StartTime.AddMilliseconds(doc.Data.TriggerIndex * doc.Data.SamplingTime);
                }
                // The worker ending closes the trace; the samples fetched on this pass are still
                // drawn below.
                if (!doc.Adaptor.IsRunningThread())
                {
                    FinishTrace();
                }
            }
            if (isDrawView)
            {
                OnUpdateGraphTub();
                OnUpdateMonitorTub();
            }
        }

        /// <summary>
        /// A fresh graph for the settings: its time axis the buffer of a real-time trace, else
        /// the samples held; and a monitor row for each channel with a signal.
        /// </summary>
        private void initRealTimeTraceGraph()
        {
            // Clears the graph and then resets the axis and cursor, so old curves do not survive
            // new settings.
            axGrpVGLdr1.FuncGrpErase(0);
            ResetGraphScroll();
            listView_Monitor.Items.Clear();
            // Analog rows come first and digital rows after them, which is the order Sample relies
            // on when it maps a row to a channel or a bit.
            foreach (WaveChName ch in rtm.m_stRtmWaveInf.Assigned(false).Concat(rtm.m_stRtmWaveInf.Assigned(true)))
            {
                listView_Monitor.Items.Add(new ListViewItem(new[] { ch.szWaveName, "", "", ch.Unit }));
            }
            isDrawView = true;
            UpdateStartStopButton();
        }

        private void OnUpdateGraphTub()
        {
            WaveChName[] channels = rtm.m_stRtmWaveInf.Assigned(false);
            WaveChName[] bits = rtm.m_stRtmWaveInf.Assigned(true);
            int count = doc.Data.Count;
            for (int ch = 0; ch < channels.Length; ch++)
            {
                // Each raw sample is turned into its value by the channel's ToValue and plotted on
                // a range from 0 to FullScale.
                double[] values = Enumerable.Range(0, count).Select(i => channels[ch].ToValue(doc.Data.GetAnalog(i, ch))).ToArray();
                axGrpVGLdr1.SetAnalog(ch, channels[ch].szWaveName + " [" + channels[ch].Unit + "]", values, 0.0, channels[ch].FullScale);
            }
            // Must run before doc.Digital and doc.Glitches are read for the current samples.
            doc.SeparateDigital(bits.Length);
            for (int ch = 0; ch < bits.Length; ch++)
            {
                WrapTraceDigitalDataArea levels = doc.Digital[ch];
                WrapTraceDigitalGritchArea glitches = doc.Glitches[ch];
                axGrpVGLdr1.SetDigital(ch, bits[ch].szWaveName, Enumerable.Range(0, count).Select(i => levels[i]).ToArray(), Enumerable.Range(0, count).Select(i => glitches[i]).ToArray());
            }
            // Passes the trigger index to the graph before FuncGrpDraw.
            axGrpVGLdr1.TriggerIndex = doc.Data.TriggerIndex;
            axGrpVGLdr1.FuncGrpDraw(0);
        }

        /// <summary>
        /// The monitor tab: each channel's value at the cursor and its latest value.
        /// </summary>
        private void OnUpdateMonitorTub()
        {
            WaveChName[] channels = rtm.m_stRtmWaveInf.Assigned(false);
            int count = doc.Data.Count;
            // A cursor of -1, or one past the samples held (for example after a shorter read),
            // counts as no cursor.
            int cursor = axGrpVGLdr1.CursorIndex < count ? axGrpVGLdr1.CursorIndex : -1;
            for (int row = 0; row < listView_Monitor.Items.Count; row++)
            {
                ListViewItem item = listView_Monitor.Items[row];
                item.SubItems[1].Text = cursor < 0 ? "" : Sample(channels, row, cursor);
                // The latest value is the last sample held; it stays blank with no samples.
                item.SubItems[2].Text = count == 0 ? "" : Sample(channels, row, count - 1);
            }
            // Cursor time in seconds is index times sampling ms divided by 1000. Example: 300 × 2
            // ms gives 0.6.
            label_Cursor.Text = cursor < 0 ? VGX_LOADER.Properties.Resources.Str_Trace_NoCursor : string.Format(VGX_LOADER.Properties.Resources.Str_Trace_Cursor, cursor * doc.Data.SamplingTime / 1000.0);
        }

        private string Sample(WaveChName[] channels, int row, int sample)
        {
            if (row < channels.Length)
            {
                // The value is shown with the channel's own number of decimals.
                return channels[row].ToValue(doc.Data.GetAnalog(sample, row)).ToString("F" + channels[row].Decimals);
            }
            // Digital rows show bit (row minus analog count) of the packed digital word. Example:
            // with 3 analog rows, row 5 is bit 2.
            return ((doc.Data.GetDigital(sample) >> (row - channels.Length)) & 1).ToString();
        }

        private void ClearMonitorData()
        {
            foreach (ListViewItem item in listView_Monitor.Items)
            {
                item.SubItems[1].Text = "";
                item.SubItems[2].Text = "";
            }
            label_Cursor.Text = VGX_LOADER.Properties.Resources.Str_Trace_NoCursor;
        }

        /// <summary>
        /// The whole time axis in view again.
        /// </summary>
        private void ResetGraphScroll()
        {
            // && binds tighter than ||. Full buffer while tracing, or for a real-time form with no
            // file and no samples; otherwise the samples held, at least 2.
            axGrpVGLdr1.Capacity = traceMode == TRACE_MODE.RTM && !isFileOpen && doc.Data.Count == 0 || tracing ? rtm.m_stRtmWaveInf.BufferSize : Math.Max(2, doc.Data.Count);
        }

        private void ResetCursolScroll()
        {
            // -1 is the no-cursor value that OnUpdateMonitorTub tests for.
            axGrpVGLdr1.CursorIndex = -1;
        }

        private void axGrpVGLdr1_Resize(object sender, EventArgs e)
        {
            axGrpVGLdr1.FuncGrpDraw(0);
        }

        /// <summary>
        /// A left click on the graph moves the measuring cursor there.
        /// </summary>
        private void axGrpVGLdr1_MouseDownEvent(short button, short shift, int x, int y)
        {
            // Only button 1 places the cursor.
            if (button != 1)
            {
                return;
            }
            // SampleAt converts the click's x position to a sample index.
            axGrpVGLdr1.CursorIndex = axGrpVGLdr1.SampleAt(x);
            axGrpVGLdr1.FuncGrpDraw(0);
            OnUpdateMonitorTub();
        }

        private void RealTimeTraceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (tracing)
            {
                // Sets the stop flag, then FinishTrace stops the timer, ends the worker thread and
                // closes the adaptor before the form goes away.
                doc.Adaptor.SetTraceStopFlg(WrapTraceCommand.Trace.RealTime);
                FinishTrace();
            }
            graphEvents.Dispose();
        }

        // Files

        private string FileFilter
        {
            get
            {
                // One extension per mode: rt2 for real-time, ht2 for historical, and tb2 for any
                // other mode.
                string ext = traceMode == TRACE_MODE.RTM ? "rt2" : traceMode == TRACE_MODE.HIM ? "ht2" : "tb2";
                return GetTraceCaption(traceMode) + " (*." + ext + ")|*." + ext;
            }
        }

        /// <summary>
        /// Saves the trace; flag: save to the form's file when it has one, without asking.
        /// </summary>
        public void TraceSaveAs(bool flag)
        {
            // The info text is checked before any dialog, so a bad text stops the save at once.
            if (!Common.IsAllowMultiByteText(richTextBox_fileinfo.Text, false))
            {
                Common.dispError(Properties.Resources.WarnMsg_EncodingMiss);
                return;
            }
            string path = filePath;
            // Asks for a path when not overwriting or when the form has no file yet.
            if (!flag || string.IsNullOrEmpty(path))
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = FileFilter })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    path = dialog.FileName;
                }
            }
            try
            {
                // Writes the settings, samples, the first digital and glitch areas, the info text
                // and InvData. Only IO and access errors are caught; any other exception passes to
                // the caller.
                new RealTimeTraceFileParser(rtm, doc.Data, doc.Digital[0], doc.Glitches[0]).Write(path, traceMode, richTextBox_fileinfo.Text, InvData);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Common.dispWarning(Properties.Resources.WarnMsg_FailureOpenSaveFile);
                return;
            }
            // The path is remembered for a later overwrite and shown in the caption.
            filePath = path;
            Text = GetTraceCaption(traceMode) + " - " + Path.GetFileName(path);
        }

        public void TraceSaveOverWrite()
        {
            TraceSaveAs(true);
        }

        /// <summary>
        /// Reads a trace file into the form; false while a trace runs or when the file cannot be
        /// read.
        /// </summary>
        public bool TraceOpenFile(string filePath)
        {
            // A running trace blocks opening, so the live samples are not replaced.
            if (tracing)
            {
                return false;
            }
            // The parser works on the same rtm and doc.Data objects the form draws from.
            RealTimeTraceFileParser parser = new RealTimeTraceFileParser(rtm, doc.Data, doc.Digital[0], doc.Glitches[0]);
            string[] result = parser.Read(filePath, traceMode);
            // result[0] is "ok" on success, and result[1] is the file's info text.
            if (result[0] != "ok")
            {
                return false;
            }
            this.filePath = filePath;
            isFileOpen = true;
            richTextBox_fileinfo.Text = result[1];
            InvData = parser.InvData;
            saveInvData = parser.InvData;
            StartTime = doc.Data.StartTime;
            // Computed the same way as in OnUpdate; left at the default when the file has no
            // trigger.
            TriggerTime = doc.Data.TriggerIndex < 0 ? new DateTime() : StartTime.AddMilliseconds(doc.Data.TriggerIndex * doc.Data.SamplingTime);
            // The graph is laid out for the file's samples, then drawn once by OnUpdate.
            initRealTimeTraceGraph();
            OnUpdate(this, null);
            return true;
        }

        /// <summary>
        /// Shows the opened file offline: no start or read.
        /// </summary>
        public void FileOpenFormChange()
        {
            // Turning offline here also stops ReadBankList from reading the drive.
            bOnlineMode = false;
            Text = GetTraceCaption(traceMode) + " - " + Path.GetFileName(filePath);
            button_Read.Enabled = false;
            comboBox_Bank.Enabled = false;
            UpdateStartStopButton();
        }

        // Printing: the settings through the trace core's print texts, then the graph.

        private static unsafe void WithText(string text, Action<IntPtr> use)
        {
            // Makes an ANSI copy of the text in unmanaged memory, with null treated as an empty
            // string. It is freed in finally even if use throws, so the pointer is valid only
            // inside use.
            IntPtr p = Marshal.StringToHGlobalAnsi(text ?? "");
            try
            {
                use(p);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        private unsafe void SetPrintTexts()
        {
            short type = (short)doc.Data.TraceType;
            RtmWaveInf settings = rtm.m_stRtmWaveInf;
            WithText(settings.INVModel, p => doc.Adaptor.SetWaveInfForPrintMcnType(type, (sbyte*)p));
            // The time stamp is sent empty when no trace has started or been loaded.
            WithText(StartTime == new DateTime() ? "" : StartTime.ToString("yyyy/MM/dd HH:mm:ss"), p => doc.Adaptor.SetWaveInfForPrintTimeStamp(type, (sbyte*)p));
            WithText(string.IsNullOrEmpty(filePath) ? "" : Path.GetFileName(filePath), p => doc.Adaptor.SetWaveInfForPrintFileName(type, (sbyte*)p));
            // The second condition is always sent as 0.
            short[] conditions = { (short)settings.TriggerType, 0 };
            // The calls are nested so both strings are still allocated during
            // SetWaveInfForPrintGraph. The time axis is samples times sampling ms: 1000 × 2 ms
            // gives "2.000 s".
            WithText((doc.Data.Count * doc.Data.SamplingTime / 1000.0).ToString("0.000") + " s", x => WithText(doc.Data.SamplingTime + " ms", s =>
            {
                fixed (short* condition = conditions)
                {
                    doc.Adaptor.SetWaveInfForPrintGraph(type, (sbyte*)x, (sbyte*)s, condition, condition + 1);
                }
            }));
            for (int ch = 0; ch < 8; ch++)
            {
                WaveChName channel = settings.astAnalogCh[ch];
                // A channel is marked as armed only if it is the analog trigger channel and a
                // trigger type is set.
                int armed = ch == settings.TriggerChannel && settings.TriggerType != 0 ? 1 : 0;
                WithText(settings.TriggerValue.ToString(), v => WithText(channel.Unit, u => doc.Adaptor.SetWaveInfForPrintTrgInf_RTM(type, (short)ch, 0, armed, (short)settings.TriggerType, 0, 0, 0, (short)settings.PreTrigger, (sbyte*)v, (sbyte*)u)));
            }
        }

        private PrintDocument MakePrintDocument(PageSettings ps, PrinterSettings prs)
        {
            PrintDocument document = Common.NewPrintDocument(Text, ps, prs);
            // The texts are handed to the adaptor before printing, so PrintGraphPage can read them
            // back through Module1.PrintInfo.
            SetPrintTexts();
            document.PrintPage += PrintGraphPage;
            return document;
        }

        private void PrintGraphPage(object sender, PrintPageEventArgs e)
        {
            string[] info = Module1.PrintInfo((short)doc.Data.TraceType);
            string[] labels = { VGX_LOADER.Properties.Resources.Str_Init_Model, VGX_LOADER.Properties.Resources.Str_Trace_PrintTime, VGX_LOADER.Properties.Resources.Str_Trace_PrintFile, VGX_LOADER.Properties.Resources.Str_Trace_PrintTimeAxis, VGX_LOADER.Properties.Resources.Str_Trace_PrintSampling, VGX_LOADER.Properties.Resources.Str_Trace_PrintTrigger, VGX_LOADER.Properties.Resources.Str_Trace_PrintFilter };
            using (Font font = new Font(FontFamily.GenericSansSerif, 9F))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold))
            using (Bitmap graph = new Bitmap(Math.Max(1, axGrpVGLdr1.Width), Math.Max(1, axGrpVGLdr1.Height)))
            {
                float line = font.GetHeight(e.Graphics) + 2;
                float x = e.MarginBounds.Left;
                float y = e.MarginBounds.Top;
                e.Graphics.DrawString(Text, bold, Brushes.Black, x, y);
                y += line * 2;
                // Empty entries are skipped; labels pair with entries by index, and entries past
                // the label list print without a label.
                for (int i = 0; i < info.Length; i++)
                {
                    if (!string.IsNullOrEmpty(info[i]))
                    {
                        e.Graphics.DrawString((i < labels.Length ? labels[i] + ": " : "") + info[i], font, Brushes.Black, x, y);
                        y += line;
                    }
                }
                y += line;
                // Captures the graph at its on-screen size; the Math.Max calls above keep the
                // bitmap at least 1×1.
                axGrpVGLdr1.DrawToBitmap(graph, new Rectangle(0, 0, graph.Width, graph.Height));
                // One scale fits both the width and the height left below the text; it can shrink
                // or enlarge the picture.
                float scale = Math.Min(e.MarginBounds.Width / (float)graph.Width, (e.MarginBounds.Bottom - y) / graph.Height);
                e.Graphics.DrawImage(graph, x, y, graph.Width * scale, graph.Height * scale);
            }
        }

        public void Print(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs), this, false);
        }

        public void PrintPreview(PageSettings ps, PrinterSettings prs)
        {
            Common.PrintOrPreview(MakePrintDocument(ps, prs), this, true);
        }
    }
}
