using System;
using System.Threading;
using SimulatedDrive;

/// <summary>
/// The communication layer: the line to the drives. Every drive access of the program goes
/// through it to the drive stand-in. A station that does not answer ends in a time-out.
/// </summary>
public static class CommLine
{
	public enum Result
	{
		Ok = 0,
		TimeOut = -1,
		CommError = -2,
		NoSuchCode = -3
	}

	/// <summary>
	/// How long the line waits for an answer.
	/// </summary>
	public const int TimeoutMilliseconds = 200;

	/// <summary>
	/// Bits of the status byte that the connection check answers.
	/// </summary>
	public const byte StatusAlarm = 0x01;
	public const byte StatusDriving = 0x02;
	public const byte StatusProcessing = 0x04;

	private static readonly object lineLock = new object();

	private static readonly SemaphoreSlim session = new SemaphoreSlim(1, 1);

	private static int[] targets = new int[0];

	private static int currentIndex;

	private static object sessionOwner;

	private static int sessionStation;

	/// <summary>
	/// The stations of the checked rows of the connection table, in row order; the target drives
	/// are numbered by their place in it.
	/// </summary>
	public static void SetTargets(int[] stations)
	{
		targets = stations;
		if (currentIndex >= stations.Length)
		{
			currentIndex = 0;
		}
	}

	public static int CurrentIndex
	{
		get { return currentIndex; }
		set { currentIndex = value; }
	}

	/// <summary>
	/// The station that the current operation talks to: the session's station, else the
	/// current target drive (0 when there is none).
	/// </summary>
	public static int CurrentStation
	{
		get
		{
			if (sessionOwner != null && sessionStation != 0)
			{
				return sessionStation;
			}
			int[] now = targets;
			return currentIndex < now.Length ? now[currentIndex] : 0;
		}
	}

	/// <summary>
	/// Holds the line for one operation; with a station, the operation talks to that station
	/// until it ends. An operation begun while another holds the line waits for it.
	/// </summary>
	public static void Begin(object owner, int station)
	{
		session.Wait();
		sessionOwner = owner;
		sessionStation = station;
	}

	public static void End(object owner)
	{
		if (sessionOwner != null && sessionOwner == owner)
		{
			sessionOwner = null;
			sessionStation = 0;
			session.Release();
		}
	}

	/// <summary>
	/// Sends one request to a station: the stand-in drive answers it, or the line times out.
	/// </summary>
	private static Result Transact(int station, Func<SimulatedInverter, bool> request)
	{
		SimulatedInverter drive = SimulatedInverter.Find(station);
		if (drive == null)
		{
			Thread.Sleep(TimeoutMilliseconds);
			return Result.TimeOut;
		}
		lock (lineLock)
		{
			if (drive.CommError)
			{
				return Result.CommError;
			}
			return request(drive) ? Result.Ok : Result.NoSuchCode;
		}
	}

	/// <summary>
	/// A request that reads one value of the station's drive; otherwise when it does not answer.
	/// </summary>
	private static Result Query<T>(int station, Func<SimulatedInverter, T> read, T otherwise, out T value)
	{
		T found = otherwise;
		Result result = Transact(station, drive =>
		{
			found = read(drive);
			return true;
		});
		value = found;
		return result;
	}

	public static Result ReadCode(int station, string code, out ushort raw)
	{
		ushort value = 0;
		Result result = Transact(station, drive => drive.TryRead(code, out value));
		raw = value;
		return result;
	}

	public static Result WriteCode(int station, string code, ushort raw)
	{
		return Transact(station, drive => drive.TryWrite(code, raw));
	}

	/// <summary>
	/// The copy slots of the station's keypad: states for function codes and customizable logic
	/// (0 empty, 1 data, 2 protected) and the model each holds data of.
	/// </summary>
	public static Result ReadCopySlots(int station, out byte[] states, out byte[] cusStates, out string[] models)
	{
		byte[] normal = new byte[0];
		byte[] logic = new byte[0];
		string[] names = new string[0];
		Result result = Transact(station, drive =>
		{
			drive.CopySlots(out normal, out logic, out names);
			return true;
		});
		states = normal;
		cusStates = logic;
		models = names;
		return result;
	}

	public static Result ReadSlotCode(int station, int slot, string code, out ushort raw)
	{
		ushort value = 0;
		Result result = Transact(station, drive => drive.TryReadSlot(slot, code, out value));
		raw = value;
		return result;
	}

	public static Result WriteSlotCode(int station, int slot, string code, ushort raw)
	{
		return Transact(station, drive => drive.TryWriteSlot(slot, code, raw));
	}

	/// <summary>
	/// The function codes the station's drive holds.
	/// </summary>
	public static Result ListCodes(int station, out string[] codes)
	{
		return Query(station, drive => drive.CodeNames(), new string[0], out codes);
	}

	/// <summary>
	/// The station of a target drive (its place among the targets), 0 when there is none.
	/// </summary>
	public static int StationOf(int index)
	{
		int[] now = targets;
		return index >= 0 && index < now.Length ? now[index] : 0;
	}

	/// <summary>
	/// The connection check: alarm, driving, and processing while an operation holds the line.
	/// </summary>
	public static Result CheckStation(int station, out byte status)
	{
		byte value = 0;
		Result result = Transact(station, drive =>
		{
			value = (byte)((drive.Alarm != 0 ? StatusAlarm : 0) | (drive.IsRunning ? StatusDriving : 0));
			return true;
		});
		if (sessionOwner != null)
		{
			value |= StatusProcessing;
		}
		status = value;
		return result;
	}

	/// <summary>
	/// The drive's model code and generation code.
	/// </summary>
	public static Result Identify(int station, out byte modelCode, out byte generationCode)
	{
		byte model = 0;
		byte generation = 0;
		Result result = Transact(station, drive =>
		{
			model = drive.ModelCode;
			generation = drive.GenerationCode;
			return true;
		});
		modelCode = model;
		generationCode = generation;
		return result;
	}

	/// <summary>
	/// The drive's model name (its type plate).
	/// </summary>
	public static Result ReadModelName(int station, out string model)
	{
		return Query(station, drive => drive.Model, "", out model);
	}

	/// <summary>
	/// The ROM version of the station's drive.
	/// </summary>
	public static Result ReadRom(int station, out int rom)
	{
		return Query(station, drive => drive.Rom, 0, out rom);
	}

	/// <summary>
	/// What the station's keypad reports of itself: its type and ROM version.
	/// </summary>
	public static Result ReportKeypad(int station, out byte keypadType, out int keypadRom)
	{
		byte type = 0;
		int rom = 0;
		Result result = Transact(station, drive =>
		{
			type = drive.KeypadType;
			rom = drive.KeypadRom;
			return true;
		});
		keypadType = type;
		keypadRom = rom;
		return result;
	}

	/// <summary>
	/// The drive's stored history, oldest first: each record holds the raw values of
	/// SimulatedInverter.RecordedCodes.
	/// </summary>
	public static Result ReadHistory(int station, out ushort[][] records)
	{
		return Query(station, drive => drive.History(), new ushort[0][], out records);
	}

	/// <summary>
	/// The trace-back banks the drive saved at its alarms, the newest first.
	/// </summary>
	public static Result ReadBanks(int station, out SimulatedInverter.Bank[] banks)
	{
		return Query(station, drive => drive.Banks(), new SimulatedInverter.Bank[0], out banks);
	}

	public static Result DeleteBank(int station, int bank)
	{
		return Transact(station, drive => drive.DeleteBank(bank));
	}

	public static Result ReadClock(int station, out DateTime time)
	{
		return Query(station, drive => drive.Clock, DateTime.MinValue, out time);
	}

	public static Result WriteClock(int station, DateTime time)
	{
		return Transact(station, drive =>
		{
			drive.Clock = time;
			return true;
		});
	}
}
