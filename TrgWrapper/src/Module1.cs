using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SimulatedDrive;

/// <summary>
/// The trace core that the trace wrappers call, written in C#. Its records are blocks of
/// unmanaged memory made by New (zeroed, of their struct's size) and freed by delete; their
/// layouts are written down in NativeStructs.cs. It talks to the drives through CommLine: a
/// real-time trace samples the chosen channels on a worker thread at the sampling period, a
/// historical trace reads the drive's history and a trace-back trace one of its banks. The
/// samples of each trace type wait in the core's trace area until the form copies them out.
/// </summary>
public static unsafe class Module1
{
	public const int TRC_HEADER = 32;
	public const int TRC_RECORD = 34;
	public const int ANALOG_CHANNELS = 8;
	public const int DIGITAL_CHANNELS = 16;
	internal const int BANK_READ_INFO = 228;
	internal const int SAMPLING = 240;

	/// <summary>
	/// getStatus: the state of the last real-time trace.
	/// </summary>
	public const ushort STATUS_IDLE = 0;
	public const ushort STATUS_RUNNING = 1;
	public const ushort STATUS_FULL = 2;
	public const ushort STATUS_STOPPED = 3;
	public const ushort STATUS_COMM_ERROR = 4;

	/// <summary>
	/// GetTriggerStatus bits: waiting for the trigger, triggered (recording), buffer full, and
	/// bit 13: the pre-trigger ring dropped its oldest samples.
	/// </summary>
	public const int TRIGGER_WAITING = 0x1;
	public const int TRIGGER_DONE = 0x2;
	public const int TRIGGER_FULL = 0x4;
	public const int TRIGGER_RING_WRAPPED = 0x2000;

	private class TraceArea
	{
		public int Analog;
		public int Digital;
		public int SamplingMs;
		public int TriggerIndex = -1;
		public long StartTicks;
		public readonly List<float[]> Values = new List<float[]>();
		public readonly List<ushort> Bits = new List<ushort>();
	}

	private struct Channel
	{
		public int Station;
		public string Code;
		public int Bit;
	}

	private static readonly object coreLock = new object();
	private static readonly Dictionary<int, TraceArea> areas = new Dictionary<int, TraceArea>();
	private static readonly Dictionary<int, int> links = new Dictionary<int, int>();
	private static readonly Dictionary<int, string[]> printInfo = new Dictionary<int, string[]>();
	private static int nextId;
	private static Thread worker;
	private static volatile bool stopFlag;
	private static volatile ushort status;
	private static int triggerStatus;
	private static short triggerChannel = -1;
	private static short triggerType;
	private static short triggerDecimals;
	private static short preTrigger;
	private static float triggerValue;
	private static readonly short[] digitalTriggerChannel = new short[DIGITAL_CHANNELS];
	private static readonly short[] digitalTriggerType = new short[DIGITAL_CHANNELS];
	private static ushort* bankBuff;
	private static int bankBuffSize;

	/// <summary>
	/// The codes of InvData, the drive data kept with a trace: max frequency, base frequency,
	/// rated voltage, two bytes each.
	/// </summary>
	public static readonly string[] InvDataCodes = { "F03", "F04", "F05" };

	internal static void* New(int size)
	{
		return NativeMethods.New((uint)size);
	}

	public static void delete(void* p)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}

	public static void delete(void* p, uint size)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}

	public static void Sleep(uint ms)
	{
		Thread.Sleep((int)ms);
	}

	/// <summary>
	/// Opens a trace link to the target drive Code (its place among the targets): its id, or -1
	/// when the drive does not answer.
	/// </summary>
	public static int TrgNetOpen(int code)
	{
		int station = CommLine.StationOf(code);
		byte state;
		if (station == 0 || CommLine.CheckStation(station, out state) != CommLine.Result.Ok)
		{
			return -1;
		}
		lock (coreLock)
		{
			links[++nextId] = station;
			return nextId;
		}
	}

	public static int TrgNetClose(int id)
	{
		lock (coreLock)
		{
			return links.Remove(id) ? 1 : 0;
		}
	}

	/// <summary>
	/// Clears the trigger settings and the trigger status.
	/// </summary>
	public static void TrgInit()
	{
		lock (coreLock)
		{
			triggerChannel = -1;
			triggerType = 0;
			preTrigger = 0;
			Array.Clear(digitalTriggerType, 0, DIGITAL_CHANNELS);
			triggerStatus = 0;
		}
	}

	public static void EndThread()
	{
		stopFlag = true;
		Thread running = worker;
		if (running != null)
		{
			running.Join();
		}
		worker = null;
	}

	public static int ExistThread()
	{
		return worker != null ? 1 : 0;
	}

	public static int IsRunningThread()
	{
		Thread running = worker;
		return running != null && running.IsAlive ? 1 : 0;
	}

	private static bool Read(int station, string code, out ushort raw)
	{
		return CommLine.ReadCode(station, code, out raw) == CommLine.Result.Ok;
	}

	public static int TrgGetNmaxValtoINV(int nAmpNo, ushort* wNmax)
	{
		ushort raw;
		if (!Read(CommLine.StationOf(nAmpNo), "F03", out raw))
		{
			return 0;
		}
		*wNmax = raw;
		return 1;
	}

	public static int TrgGetINVModel(int nAmpNo, sbyte* pszInverterType)
	{
		string model;
		if (CommLine.ReadModelName(CommLine.StationOf(nAmpNo), out model) != CommLine.Result.Ok)
		{
			return 0;
		}
		byte[] text = Encoding.ASCII.GetBytes(model);
		Marshal.Copy(text, 0, (IntPtr)pszInverterType, text.Length);
		pszInverterType[text.Length] = 0;
		return 1;
	}

	public static int TrgGetROMNo(int nAmpNo)
	{
		int rom;
		return CommLine.ReadRom(CommLine.StationOf(nAmpNo), out rom) == CommLine.Result.Ok ? rom : -1;
	}

	private static int Get(stTRACECOMMANDPRM* p, int offset)
	{
		return *(int*)((byte*)p + offset);
	}

	private static int Station(stTRACECOMMANDPRM* p)
	{
		return Get(p, 4);
	}

	/// <summary>
	/// The channels of the command's slots (0 to 7 analog, 8 to 23 digital) that name a code.
	/// </summary>
	private static List<Channel> Channels(stTRACECOMMANDPRM* p, int first, int count)
	{
		List<Channel> channels = new List<Channel>();
		for (int i = first; i < first + count; i++)
		{
			byte group = *((byte*)p + 602 + i);
			if (group != 0)
			{
				channels.Add(new Channel { Station = Get(p, 4 + i * 4), Code = ((char)group).ToString() + (*((byte*)p + 626 + i)).ToString("00"), Bit = *((byte*)p + 650 + i) });
			}
		}
		return channels;
	}

	/// <summary>
	/// Carries out a trace command (CommandType): Start begins a real-time trace, Stop and
	/// ForcedTermination end it, Read takes the drive's history or a trace-back bank into the
	/// trace area, FileExistCheck and AddInfoRead fill the bank read info, FileDelete clears a
	/// bank. 1 on success, 0 when refused or the drive does not answer.
	/// </summary>
	public static int MultiInvTraceCommand(stTRACECOMMANDPRM* p)
	{
		int traceType = Get(p, 236);
		switch (Get(p, 0))
		{
			case 3:
				return traceType == 1 && StartRealTime(p) ? 1 : 0;
			case 0:
			case 4:
				EndThread();
				return 1;
			case 5:
				return traceType == 2 ? ReadBank(p) : ReadHistory(p);
			case 7:
			case 8:
				return ReadBankInfo(p);
			case 9:
				return CommLine.DeleteBank(Station(p), *(short*)((byte*)p + 680)) == CommLine.Result.Ok ? 1 : 0;
			default:
				return 0;
		}
	}

	private static bool StartRealTime(stTRACECOMMANDPRM* p)
	{
		EndThread();
		List<Channel> analog = Channels(p, 0, ANALOG_CHANNELS);
		List<Channel> digital = Channels(p, ANALOG_CHANNELS, DIGITAL_CHANNELS);
		int capacity = Get(p, 200);
		int sampling = Math.Max(1, Get(p, SAMPLING));
		if (analog.Count + digital.Count == 0 || capacity <= 0)
		{
			return false;
		}
		TraceArea area = new TraceArea { Analog = analog.Count, Digital = digital.Count, SamplingMs = sampling, StartTicks = DateTime.Now.Ticks };
		bool armed;
		lock (coreLock)
		{
			areas[1] = area;
			armed = (triggerChannel >= 0 && triggerType != 0) || Array.Exists(digitalTriggerType, type => type != 0);
			triggerStatus = armed ? TRIGGER_WAITING : TRIGGER_DONE;
		}
		*(int*)((byte*)p + 256) = 0;
		stopFlag = false;
		status = STATUS_RUNNING;
		worker = new Thread(() => Collect(area, analog, digital, capacity, armed)) { IsBackground = true };
		worker.Start();
		return true;
	}

	/// <summary>
	/// The worker: one sample of every channel each sampling period until stop, buffer full or
	/// a drive that stops answering. While the trigger is armed it keeps the pre-trigger share of
	/// the buffer before the newest sample, the oldest samples dropping out.
	/// </summary>
	private static void Collect(TraceArea area, List<Channel> analog, List<Channel> digital, int capacity, bool armed)
	{
		WrapElapsedTime clock = new WrapElapsedTime();
		int pre = Math.Min(capacity - 1, capacity * preTrigger / 100);
		float[] previous = null;
		ushort previousBits = 0;
		for (long n = 0; ; n++)
		{
			float[] values = new float[ANALOG_CHANNELS];
			ushort bits = 0;
			ushort raw;
			for (int ch = 0; ch < analog.Count; ch++)
			{
				if (!Read(analog[ch].Station, analog[ch].Code, out raw))
				{
					status = STATUS_COMM_ERROR;
					return;
				}
				values[ch] = raw;
			}
			for (int ch = 0; ch < digital.Count; ch++)
			{
				if (!Read(digital[ch].Station, digital[ch].Code, out raw))
				{
					status = STATUS_COMM_ERROR;
					return;
				}
				bits |= (ushort)(((raw >> digital[ch].Bit) & 1) << ch);
			}
			lock (coreLock)
			{
				area.Values.Add(values);
				area.Bits.Add(bits);
				if (armed)
				{
					if (area.Values.Count > pre + 1)
					{
						area.Values.RemoveAt(0);
						area.Bits.RemoveAt(0);
						area.StartTicks += TimeSpan.TicksPerMillisecond * area.SamplingMs;
						triggerStatus |= TRIGGER_RING_WRAPPED;
					}
					if (previous != null && Fires(previous, values, previousBits, bits))
					{
						armed = false;
						area.TriggerIndex = area.Values.Count - 1;
						triggerStatus = (triggerStatus & ~TRIGGER_WAITING) | TRIGGER_DONE;
					}
				}
				else if (area.TriggerIndex < 0)
				{
					area.TriggerIndex = 0;
				}
				if (area.Values.Count >= capacity)
				{
					triggerStatus |= TRIGGER_FULL;
					status = STATUS_FULL;
					return;
				}
			}
			previous = values;
			previousBits = bits;
			double wait = (n + 1) * area.SamplingMs - clock.Milliseconds;
			if (stopFlag)
			{
				status = STATUS_STOPPED;
				return;
			}
			if (wait > 0)
			{
				Thread.Sleep((int)wait);
			}
		}
	}

	/// <summary>
	/// The analog trigger (type 1 rising through the level, 2 falling) or a digital one (type 1
	/// turning on, 2 turning off).
	/// </summary>
	private static bool Fires(float[] before, float[] now, ushort bitsBefore, ushort bitsNow)
	{
		if (triggerChannel >= 0 && triggerChannel < ANALOG_CHANNELS)
		{
			float level = triggerValue * (float)Math.Pow(10, triggerDecimals);
			float a = before[triggerChannel];
			float b = now[triggerChannel];
			if ((triggerType == 1 && a < level && b >= level) || (triggerType == 2 && a > level && b <= level))
			{
				return true;
			}
		}
		for (int k = 0; k < DIGITAL_CHANNELS; k++)
		{
			int ch = digitalTriggerChannel[k];
			if (digitalTriggerType[k] == 0 || ch < 0 || ch >= DIGITAL_CHANNELS)
			{
				continue;
			}
			bool was = ((bitsBefore >> ch) & 1) != 0;
			bool on = ((bitsNow >> ch) & 1) != 0;
			if ((digitalTriggerType[k] == 1 && !was && on) || (digitalTriggerType[k] == 2 && was && !on))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fills a trace area from the drive's records: each channel of the command takes the column
	/// of its code among the recorded codes; false when the drive did not record one of them.
	/// </summary>
	private static bool Fill(int traceType, stTRACECOMMANDPRM* p, ushort[][] records, DateTime end)
	{
		List<Channel> analog = Channels(p, 0, ANALOG_CHANNELS);
		List<Channel> digital = Channels(p, ANALOG_CHANNELS, DIGITAL_CHANNELS);
		int period = (int)(SimulatedInverter.HistoryPeriod * 1000);
		TraceArea area = new TraceArea { Analog = analog.Count, Digital = digital.Count, SamplingMs = period, TriggerIndex = 0 };
		area.StartTicks = end.Ticks - TimeSpan.TicksPerMillisecond * period * Math.Max(0, records.Length - 1);
		int[] columns = analog.ConvertAll(ch => Array.IndexOf(SimulatedInverter.RecordedCodes, ch.Code)).ToArray();
		int[] digitalColumns = digital.ConvertAll(ch => Array.IndexOf(SimulatedInverter.RecordedCodes, ch.Code)).ToArray();
		if (Array.IndexOf(columns, -1) >= 0 || Array.IndexOf(digitalColumns, -1) >= 0)
		{
			return false;
		}
		foreach (ushort[] record in records)
		{
			float[] values = new float[ANALOG_CHANNELS];
			ushort bits = 0;
			for (int ch = 0; ch < columns.Length; ch++)
			{
				values[ch] = record[columns[ch]];
			}
			for (int ch = 0; ch < digitalColumns.Length; ch++)
			{
				bits |= (ushort)(((record[digitalColumns[ch]] >> digital[ch].Bit) & 1) << ch);
			}
			area.Values.Add(values);
			area.Bits.Add(bits);
		}
		*(ushort*)((byte*)p + 260) = (ushort)period;
		*(int*)((byte*)p + 208) = records.Length;
		lock (coreLock)
		{
			areas[traceType] = area;
		}
		return true;
	}

	private static int ReadHistory(stTRACECOMMANDPRM* p)
	{
		ushort[][] records;
		DateTime now;
		if (CommLine.ReadHistory(Station(p), out records) != CommLine.Result.Ok || CommLine.ReadClock(Station(p), out now) != CommLine.Result.Ok)
		{
			return 0;
		}
		return Fill(0, p, records, now) ? 1 : 0;
	}

	private static int ReadBank(stTRACECOMMANDPRM* p)
	{
		SimulatedInverter.Bank[] banks;
		int bank = *(short*)((byte*)p + 680);
		if (CommLine.ReadBanks(Station(p), out banks) != CommLine.Result.Ok || bank < 0 || bank >= banks.Length)
		{
			return 0;
		}
		return Fill(2, p, banks[bank].Records, banks[bank].Time) ? 1 : 0;
	}

	/// <summary>
	/// The banks the drive holds: in the command's bank read info MaxItem the number of banks,
	/// FileExistInfoData 1 for a bank with data, AddInfoData the alarm that saved it; the bank
	/// status buffer, when there is one, takes the alarm codes.
	/// </summary>
	private static int ReadBankInfo(stTRACECOMMANDPRM* p)
	{
		SimulatedInverter.Bank[] banks;
		if (CommLine.ReadBanks(Station(p), out banks) != CommLine.Result.Ok)
		{
			return 0;
		}
		byte* info = *(byte**)((byte*)p + BANK_READ_INFO);
		*(int*)(info + 4) = SimulatedInverter.BankCount;
		for (int i = 0; i < SimulatedInverter.BankCount; i++)
		{
			info[3582 + i] = (byte)(i < banks.Length ? 1 : 0);
			info[3327 + i] = (byte)(i < banks.Length ? banks[i].Alarm : 0);
			if (i < bankBuffSize)
			{
				bankBuff[i] = i < banks.Length ? banks[i].Alarm : (ushort)0;
			}
		}
		return 1;
	}

	public static void ResetTriggerStatusBit(int bit)
	{
		lock (coreLock)
		{
			triggerStatus &= ~(1 << bit);
		}
	}

	/// <summary>
	/// InvData: the raw values of InvDataCodes of the current drive, two bytes each; the number of
	/// bytes, 0 when the drive does not answer.
	/// </summary>
	public static int TrgGetInvData(byte* invData)
	{
		for (int i = 0; i < InvDataCodes.Length; i++)
		{
			ushort raw;
			if (!Read(CommLine.CurrentStation, InvDataCodes[i], out raw))
			{
				return 0;
			}
			((ushort*)invData)[i] = raw;
		}
		return InvDataCodes.Length * 2;
	}

	public static int TrgWriteInvData(byte* invData)
	{
		for (int i = 0; i < InvDataCodes.Length; i++)
		{
			if (CommLine.WriteCode(CommLine.CurrentStation, InvDataCodes[i], ((ushort*)invData)[i]) != CommLine.Result.Ok)
			{
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Asks the worker of a real-time trace (type 1) to stop after its current sample.
	/// </summary>
	public static void setTraceStopFlg(short traceType)
	{
		if (traceType == 1)
		{
			stopFlag = true;
		}
	}

	public static int GetTriggerStatus()
	{
		lock (coreLock)
		{
			return triggerStatus;
		}
	}

	public static ushort getStatus()
	{
		return status;
	}

	/// <summary>
	/// Whether the real-time trace has begun to record (its trigger met, or none set); bInitial
	/// waits up to a second for the first sample, bCancel ends the trace instead.
	/// </summary>
	public static bool IsTraceStart(stTRACECOMMANDPRM* p, bool bInitial, bool bCancel)
	{
		if (bCancel)
		{
			EndThread();
			return false;
		}
		TraceArea area;
		for (int waited = 0; ; waited += 10)
		{
			lock (coreLock)
			{
				if (areas.TryGetValue(1, out area) && (area.Values.Count > 0 || !bInitial || waited >= 1000 || IsRunningThread() == 0))
				{
					return area.TriggerIndex >= 0;
				}
			}
			if (!bInitial || waited >= 1000)
			{
				return false;
			}
			Thread.Sleep(10);
		}
	}

	/// <summary>
	/// The size of the drive's history: HistNumOfMaxData records, STR ms apart, of at most
	/// HistricalTraceMaxSizePerCh.
	/// </summary>
	public static bool GetHistricalSample(stTRACECOMMANDPRM* p)
	{
		ushort[][] records;
		if (CommLine.ReadHistory(Station(p), out records) != CommLine.Result.Ok)
		{
			return false;
		}
		*(int*)((byte*)p + 208) = records.Length;
		*(int*)((byte*)p + 674) = SimulatedInverter.HistoryLength;
		*(ushort*)((byte*)p + 260) = (ushort)(SimulatedInverter.HistoryPeriod * 1000);
		return true;
	}

	/// <summary>
	/// Reads the drive's history again into the historical trace area.
	/// </summary>
	public static bool ReHistricalCommand(stTRACECOMMANDPRM* p)
	{
		return ReadHistory(p) == 1;
	}

	/// <summary>
	/// Reads the items of the command's bank read info (code FuncKind_Items(i) letter and
	/// FuncNo_Items(i), i below MaxItem) into RecData and the drive's K82 into K82Setting.
	/// </summary>
	public static bool ReadTraceInfo(stTRACECOMMANDPRM* p)
	{
		byte* info = *(byte**)((byte*)p + BANK_READ_INFO);
		for (int i = 0; i < *(int*)(info + 4); i++)
		{
			ushort raw;
			if (!Read(Station(p), ((char)info[8 + i]).ToString() + info[263 + i].ToString("00"), out raw))
			{
				return false;
			}
			*(double*)(info + 1028 + i * 8) = raw;
		}
		ushort k82;
		*(int*)(info + 3068) = Read(Station(p), "K82", out k82) ? k82 : 0;
		return true;
	}

	/// <summary>
	/// The trigger of the next real-time trace: analog channel nATrgCh with type nATrgType (0
	/// none, 1 rising, 2 falling) through fTrgValue, a value with nDataType decimals in the raw
	/// data; nPreTrg percent of the buffer before it; and 16 digital triggers (channel, type 0
	/// none, 1 on, 2 off). The argument slots a2, a4 and a8 carry nothing here.
	/// </summary>
	public static void WriteSourceInf(short nATrgCh, short a2, short nDataType, short a4, float fTrgValue, short nATrgType, short nPreTrg, short a8, short* pnDTrgCh, short* pnDTrgType)
	{
		lock (coreLock)
		{
			triggerChannel = nATrgCh;
			triggerDecimals = nDataType;
			triggerValue = fTrgValue;
			triggerType = nATrgType;
			preTrigger = (short)Math.Max(0, Math.Min(100, (int)nPreTrg));
			for (int k = 0; k < DIGITAL_CHANNELS; k++)
			{
				digitalTriggerChannel[k] = pnDTrgCh[k];
				digitalTriggerType[k] = pnDTrgType[k];
			}
		}
	}

	public static int DeleteIDTraceArea_RTM(int nIDno, int nMonitorType)
	{
		lock (coreLock)
		{
			return areas.Remove(nIDno) ? 1 : 0;
		}
	}

	/// <summary>
	/// The bank status buffer: one ushort a bank, the alarm that saved it (0 none).
	/// </summary>
	public static int GetBnkStsArea(uint ulMaxTraceBufferSize)
	{
		DeleteBnkStsArea();
		bankBuff = (ushort*)New((int)ulMaxTraceBufferSize * 2);
		bankBuffSize = (int)ulMaxTraceBufferSize;
		return 1;
	}

	/// <summary>
	/// Copies the trace area of a trace type (0 historical, 1 real-time, 2 trace-back) into a
	/// trace buffer of ulMaxTraceBufferSize bytes: the samples copied, -1 when there is none.
	/// </summary>
	public static int GetTraceDataArea_RTM(int nIDno, tagTRC_DATA* pszIdMem, uint ulMaxTraceBufferSize)
	{
		byte* mem = (byte*)pszIdMem;
		lock (coreLock)
		{
			TraceArea area;
			if (!areas.TryGetValue(nIDno, out area))
			{
				return -1;
			}
			int count = Math.Min(area.Values.Count, ((int)ulMaxTraceBufferSize - TRC_HEADER) / TRC_RECORD);
			*(int*)mem = count;
			*(int*)(mem + 4) = area.Analog;
			*(int*)(mem + 8) = area.Digital;
			*(int*)(mem + 12) = ((int)ulMaxTraceBufferSize - TRC_HEADER) / TRC_RECORD;
			*(int*)(mem + 16) = area.SamplingMs;
			*(int*)(mem + 20) = area.TriggerIndex < count ? area.TriggerIndex : -1;
			*(long*)(mem + 24) = area.StartTicks;
			for (int i = 0; i < count; i++)
			{
				byte* record = mem + TRC_HEADER + i * TRC_RECORD;
				Marshal.Copy(area.Values[i], 0, (IntPtr)record, ANALOG_CHANNELS);
				*(ushort*)(record + 32) = area.Bits[i];
			}
			return count;
		}
	}

	public static ushort* getBankBuff()
	{
		return bankBuff;
	}

	/// <summary>
	/// Separates digital channel nCh of a trace buffer into its levels and its glitches (a level
	/// that lasts one sample only); the number of samples.
	/// </summary>
	public static int TrgDigitalMemSeparation_RTM(tagTRC_DATA* a, int nCh, tagDGT_DATA* d, tagGGT_DATA* g)
	{
		byte* trc = (byte*)a;
		byte* levels = (byte*)d + 4;
		byte* glitches = (byte*)g + 4;
		int count = *(int*)trc;
		for (int i = 0; i < count; i++)
		{
			levels[i] = (byte)((*(ushort*)(trc + TRC_HEADER + i * TRC_RECORD + 32) >> nCh) & 1);
		}
		for (int i = 0; i < count; i++)
		{
			glitches[i] = (byte)(i > 0 && i < count - 1 && levels[i] != levels[i - 1] && levels[i] != levels[i + 1] ? 1 : 0);
		}
		*(int*)d = count;
		*(int*)g = count;
		return count;
	}

	public static void DeleteBnkStsArea()
	{
		if (bankBuff != null)
		{
			delete(bankBuff);
			bankBuff = null;
			bankBuffSize = 0;
		}
	}

	/// <summary>
	/// The texts a printed trace shows of a trace type, in the order: model, time stamp, file
	/// name, time axis, sampling time, trigger and filter conditions, then one line a channel
	/// with a trigger.
	/// </summary>
	public static string[] PrintInfo(short nTraceType)
	{
		lock (coreLock)
		{
			string[] info;
			return printInfo.TryGetValue(nTraceType, out info) ? (string[])info.Clone() : new string[7];
		}
	}

	private static void SetPrintInfo(short nTraceType, int item, string text)
	{
		lock (coreLock)
		{
			string[] info;
			if (!printInfo.TryGetValue(nTraceType, out info))
			{
				info = new string[7];
			}
			if (item >= info.Length)
			{
				Array.Resize(ref info, item + 1);
			}
			info[item] = text;
			printInfo[nTraceType] = info;
		}
	}

	private static string Text(sbyte* text)
	{
		return text == null ? "" : new string(text);
	}

	public static void setWaveInfForPrintMcnType(short nTraceType, sbyte* pszAmpType)
	{
		SetPrintInfo(nTraceType, 0, Text(pszAmpType));
	}

	public static void setWaveInfForPrintTimeStamp(short nTraceType, sbyte* pszTimeStamp)
	{
		SetPrintInfo(nTraceType, 1, Text(pszTimeStamp));
	}

	public static void setWaveInfForPrintFileName(short nTraceType, sbyte* pszFileName)
	{
		SetPrintInfo(nTraceType, 2, Text(pszFileName));
	}

	public static void setWaveInfForPrintGraph(short nTraceType, sbyte* pszXTime, sbyte* pszSamplingTime, short* pnTriggerCondition, short* pnFilterCondition)
	{
		SetPrintInfo(nTraceType, 3, Text(pszXTime));
		SetPrintInfo(nTraceType, 4, Text(pszSamplingTime));
		SetPrintInfo(nTraceType, 5, (*pnTriggerCondition).ToString());
		SetPrintInfo(nTraceType, 6, (*pnFilterCondition).ToString());
	}

	/// <summary>
	/// One channel's trigger line: analog or digital, its trigger, conditions, low-pass filter,
	/// and/or, pre-trigger percent, level and unit.
	/// </summary>
	public static void setWaveInfForPrintTrgInf_RTM(short nTraceType, short nCh, short bADType, int bTrg, short nTriggerCondition, short nFilterCondition, short nlpf, int bAndOr, short nPer, sbyte* nRealVal, sbyte* pszUnit)
	{
		string line = bTrg == 0 ? "" : string.Format("{0} ch{1}: trigger {2}, filter {3}, LPF {4}, {5}, pre-trigger {6} %, level {7} {8}",
			bADType == 0 ? "Analog" : "Digital", nCh + 1, nTriggerCondition, nFilterCondition, nlpf, bAndOr == 0 ? "or" : "and", nPer, Text(nRealVal), Text(pszUnit));
		SetPrintInfo(nTraceType, 7 + (bADType == 0 ? 0 : ANALOG_CHANNELS) + nCh, line);
	}
}
