using System;
using System.Collections.Generic;

/// <summary>
/// The core's drive side: the model of a drive, reading, comparing and writing a parameter set's
/// function codes, all through CommLine.
///
/// Fields of a record (SPrdSdSy_Data) it fills: +5276 value, +5292 read value, +4 change flag,
/// +5301 error code (ERR_*), +5305 the drive's value, +10425 1 when that differs from the value,
/// +10326 error flag, +10327 1 when the drive answered for the code, +10427 1 when the password
/// protection kept the code out. Of the header: +650 model code, +654 region code, +680 voltage
/// code, +682 capacity code (from the drive's u96/u98), +5097 (core) the drive's ROM version,
/// +2763/+2767 codes to transfer and transferred so far, the not-exist lists; of the keypad's
/// copy slots +7013 their number, +7014+n and +7017+n the state of slot n (1 to 3) for function
/// codes and for customizable logic, +6996+25n its model (25 bytes), +7147 the chosen slot
/// (0-based), +7148 the model code of the chosen slot's data, +684 1 when reads come from
/// that slot.
/// </summary>
public static unsafe partial class NativeMethods
{
	public const int ERR_NONE = 0;
	public const int ERR_NOT_IN_DRIVE = 1;
	public const int ERR_LOCKED_WHILE_DRIVING = 2;
	public const int ERR_TIMEOUT = -1;
	public const int ERR_COMM = -2;

	/// <summary>
	/// The drive's ROM version: SPrdPara_Data +5097.
	/// </summary>
	public const int DRIVE_ROM = 5097;

	/// <summary>
	/// The ROM version of the loaded define file (+5105) and the current rating, 0 HD or 1 ND
	/// (+5109): core fields.
	/// </summary>
	internal const int DEFINE_ROM = 5105;
	private const int CURRENT_RATING = 5109;

	/// <summary>
	/// Currents of the ND rating against the HD rating.
	/// </summary>
	private const double ND_CURRENT_RATIO = 1.25;

	internal const int TARGET_NO_EXIST = 7194;
	internal const int ORIGIN_NO_EXIST = 52152198;
	internal const int COMM_ALL = 2763;
	internal const int COMM_END = 2767;
	internal const double CANCEL_VALUE = 32767.0;

	private static byte* Record(SPrdPara_Data* data, int index)
	{
		return (byte*)data + RECORDS + (long)index * RECORD_SIZE;
	}

	private static int CodeCount(SPrdPara_Data* data)
	{
		return *(int*)((byte*)data + 2743);
	}

	/// <summary>
	/// The value of raw 16-bit drive data in a data format.
	/// </summary>
	public static double RawToValue(ushort format, ushort raw)
	{
		double counts = FormatSigned(format) ? (short)raw : raw;
		return Math.Round(counts * GetCommFormatStep(format), 6);
	}

	private static ushort ValueToRaw(ushort format, double value)
	{
		if (value == CANCEL_VALUE)
		{
			return 0x7FFF;
		}
		return (ushort)(int)Math.Round(value / GetCommFormatStep(format));
	}

	private static int ErrorOf(CommLine.Result result)
	{
		switch (result)
		{
			case CommLine.Result.Ok:
				return ERR_NONE;
			case CommLine.Result.NoSuchCode:
				return ERR_NOT_IN_DRIVE;
			case CommLine.Result.TimeOut:
				return ERR_TIMEOUT;
			default:
				return ERR_COMM;
		}
	}

	private static void SetError(byte* r, int error)
	{
		*(int*)(r + 5301) = error;
		r[10326] = (byte)(error != ERR_NONE ? 1 : 0);
	}

	/// <summary>
	/// The model of the target drive: its model code, ROM version and, from its u96 (region code
	/// high byte, voltage code low byte) and u98 (capacity code), its rating. 0, or -1 when the
	/// drive does not answer.
	/// </summary>
	public static int setModelFromInverter(int indexAmp, SPrdPara_Data* data)
	{
		int station = CommLine.StationOf(indexAmp);
		byte model;
		byte generation;
		int rom;
		ushort u96;
		ushort u98;
		if (CommLine.Identify(station, out model, out generation) != CommLine.Result.Ok
			|| CommLine.ReadRom(station, out rom) != CommLine.Result.Ok
			|| CommLine.ReadCode(station, "u96", out u96) != CommLine.Result.Ok
			|| CommLine.ReadCode(station, "u98", out u98) != CommLine.Result.Ok)
		{
			return -1;
		}
		*(int*)((byte*)data + 650) = model;
		*(int*)((byte*)data + DRIVE_ROM) = rom;
		*(int*)((byte*)data + 654) = u96 >> 8;
		*(ushort*)((byte*)data + 680) = (ushort)(u96 & 0xFF);
		*(ushort*)((byte*)data + 682) = u98;
		return 0;
	}

	private static void ReadDriveRom(int station, SPrdPara_Data* data)
	{
		int rom;
		if (CommLine.ReadRom(station, out rom) == CommLine.Result.Ok)
		{
			*(int*)((byte*)data + DRIVE_ROM) = rom;
		}
	}

	/// <summary>
	/// True when the drive last talked to has another ROM version than the define file of the
	/// parameter set: the set's define file should be switched for it.
	/// </summary>
	public static bool isFileSwitchTarget(SPrdPara_Data* data)
	{
		int drive = *(int*)((byte*)data + DRIVE_ROM);
		int define = *(int*)((byte*)data + DEFINE_ROM);
		return drive != 0 && define != 0 && drive != define;
	}

	/// <summary>
	/// Switches the current rating (0 HD, 1 ND): the limits and factory values of the codes in
	/// amperes follow it. 0, or -1 for another value.
	/// </summary>
	public static int setCurrentRatingSwitch(SPrdPara_Data* data, int value)
	{
		if (value != 0 && value != 1)
		{
			return -1;
		}
		int now = *(int*)((byte*)data + CURRENT_RATING);
		if (now == value)
		{
			return 0;
		}
		double factor = value == 1 ? ND_CURRENT_RATIO : 1.0 / ND_CURRENT_RATIO;
		int count = CodeCount(data);
		for (int i = 0; i < count; i++)
		{
			byte* r = Record(data, i);
			if (GetString(r + UNIT) == "A")
			{
				*(double*)(r + 200) = Math.Round(*(double*)(r + 200) * factor, 6);
				for (int d = 0; d < 7; d++)
				{
					*(double*)(r + 144 + d * 8) = Math.Round(*(double*)(r + 144 + d * 8) * factor, 6);
				}
			}
		}
		*(int*)((byte*)data + CURRENT_RATING) = value;
		return 0;
	}

	public static int GetDriveRom(SPrdPara_Data* data)
	{
		return *(int*)((byte*)data + DRIVE_ROM);
	}

	/// <summary>
	/// Reads the drive's value of every code (secret codes only with nstateSecretDecode, only
	/// customizable logic codes with nCustomizableOnly) and marks the codes that differ. Codes
	/// the drive lacks go to the target-not-exist list, codes only the drive holds to the
	/// origin-not-exist list. With a password protection level (byK221Upper/Lower) the codes
	/// marked unwritable are left out. 0 when every code was read, 1 when some ended in a
	/// communication error, -1 when the drive does not answer.
	/// </summary>
	public static int compareFuncCodeToInverter(int nKisyuIndex, int nAmpIndex, int nstateSecretDecode, SPrdPara_Data* data, int nCustomizableOnly, byte byK221Upper, byte byK221Lower)
	{
		int station = CommLine.StationOf(nAmpIndex);
		ReadDriveRom(station, data);
		int count = CodeCount(data);
		int targetMissing = 0;
		int result = 0;
		HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		*(int*)((byte*)data + COMM_ALL) = count;
		*(int*)((byte*)data + COMM_END) = 0;
		for (int i = 0; i < count; i++)
		{
			byte* r = Record(data, i);
			string code = GetString(r + 8);
			known.Add(code);
			r[10425] = 0;
			r[10327] = 0;
			r[10427] = (byte)((byK221Upper != 0 || byK221Lower != 0) && r[10426] == 1 ? 1 : 0);
			SetError(r, ERR_NONE);
			if ((nstateSecretDecode == 0 && *(short*)(r + 5323) != 0) || (nCustomizableOnly != 0 && r[5325] == 0) || r[10427] == 1)
			{
				continue;
			}
			ushort raw;
			CommLine.Result read = ((byte*)data)[COPY_MODE] != 0 ? CommLine.ReadSlotCode(station, ((byte*)data)[COPY_INDEX], code, out raw) : CommLine.ReadCode(station, code, out raw);
			*(int*)((byte*)data + COMM_END) = i + 1;
			if (read == CommLine.Result.TimeOut && i == 0)
			{
				SetError(r, ERR_TIMEOUT);
				return -1;
			}
			SetError(r, ErrorOf(read));
			if (read == CommLine.Result.NoSuchCode)
			{
				Buffer.MemoryCopy(r, (byte*)data + TARGET_NO_EXIST + 4 + (long)targetMissing * RECORD_SIZE, RECORD_SIZE, RECORD_SIZE);
				targetMissing++;
				continue;
			}
			if (read != CommLine.Result.Ok)
			{
				result = 1;
				continue;
			}
			double value = RawToValue(*(ushort*)(r + 141), raw);
			*(double*)(r + 5305) = value;
			r[10327] = 1;
			r[10425] = (byte)(value != *(double*)(r + 5276) ? 1 : 0);
		}
		*(int*)((byte*)data + TARGET_NO_EXIST) = targetMissing;
		int originMissing = 0;
		string[] driveCodes;
		if (((byte*)data)[COPY_MODE] == 0 && CommLine.ListCodes(station, out driveCodes) == CommLine.Result.Ok)
		{
			foreach (string code in driveCodes)
			{
				ushort raw;
				if (known.Contains(code) || originMissing >= RECORD_COUNT || CommLine.ReadCode(station, code, out raw) != CommLine.Result.Ok)
				{
					continue;
				}
				byte* r = (byte*)data + ORIGIN_NO_EXIST + 4 + (long)originMissing * RECORD_SIZE;
				Clear(r, RECORD_SIZE);
				PutString(r + 8, 128, code);
				*(double*)(r + 5305) = raw;
				originMissing++;
			}
		}
		*(int*)((byte*)data + ORIGIN_NO_EXIST) = originMissing;
		return result;
	}

	/// <summary>
	/// Writes the values to the drive: every code (nWriteMode 0), the changed ones (1) or every
	/// code into the keypad's chosen copy slot (WRITE_TO_COPY_SLOT), only
	/// customizable logic codes with nUserDefine. Read-only codes and those the password
	/// protection marked unwritable for this write are never written; while the drive runs, codes not changeable
	/// while driving are refused. With ny97Flag, y97 is set to 1 for the writing and back to 0
	/// after it. 0 when every code was written, 1 when some were refused or failed, -1 when the
	/// drive does not answer.
	/// </summary>
	public static int writeFuncCodesToInverter(int nAmpIndex, int nKisyuIndex, int nWriteMode, SPrdPara_Data* data, int nUserDefine, int ny97Flag)
	{
		int station = CommLine.StationOf(nAmpIndex);
		int count = CodeCount(data);
		// The password protection marks hold for this write only: the next write sets its own.
		bool[] locked = new bool[count];
		for (int i = 0; i < count; i++)
		{
			locked[i] = Record(data, i)[10426] == 1;
			Record(data, i)[10426] = 0;
		}
		byte status;
		if (CommLine.CheckStation(station, out status) != CommLine.Result.Ok)
		{
			return -1;
		}
		bool driving = (status & CommLine.StatusDriving) != 0;
		ReadDriveRom(station, data);
		int result = 0;
		*(int*)((byte*)data + COMM_ALL) = count;
		*(int*)((byte*)data + COMM_END) = 0;
		if (ny97Flag != 0)
		{
			CommLine.WriteCode(station, "y97", 1);
		}
		for (int i = 0; i < count; i++)
		{
			byte* r = Record(data, i);
			*(int*)((byte*)data + COMM_END) = i + 1;
			SetError(r, ERR_NONE);
			if (r[227] != 0 || locked[i] || (nWriteMode == 1 && *(int*)(r + 4) == 0) || (nUserDefine != 0 && r[5325] == 0))
			{
				continue;
			}
			ushort raw = ValueToRaw(*(ushort*)(r + 141), *(double*)(r + 5276));
			if (nWriteMode == WRITE_TO_COPY_SLOT)
			{
				SetError(r, ErrorOf(CommLine.WriteSlotCode(station, ((byte*)data)[COPY_INDEX], GetString(r + 8), raw)));
				result = *(int*)(r + 5301) != ERR_NONE ? 1 : result;
				continue;
			}
			if (driving && r[226] != 0)
			{
				SetError(r, ERR_LOCKED_WHILE_DRIVING);
				result = 1;
				continue;
			}
			CommLine.Result written = CommLine.WriteCode(station, GetString(r + 8), raw);
			SetError(r, ErrorOf(written));
			if (written != CommLine.Result.Ok)
			{
				result = 1;
				continue;
			}
			*(double*)(r + 5292) = *(double*)(r + 5276);
			*(int*)(r + 4) = 0;
		}
		if (ny97Flag != 0)
		{
			CommLine.WriteCode(station, "y97", 0);
		}
		return result;
	}

	internal const int COPY_MODE = 684;
	internal const int COPY_AREA_NUM = 7013;
	internal const int COPY_INDEX = 7147;
	internal const int COPY_KISYU = 7148;
	internal const int COPY_SLOTS_MAX = 3;

	/// <summary>
	/// Writing mode of writeFuncCodesToInverter: into the keypad's chosen copy slot.
	/// </summary>
	public const int WRITE_TO_COPY_SLOT = 2;

	/// <summary>
	/// Reads the keypad's copy slots: 0, 1 when the keypad has none, -1 when the drive does not
	/// answer.
	/// </summary>
	public static int getCopyDataInfo(int nAmpIndex, SPrdPara_Data* data)
	{
		byte[] states;
		byte[] cusStates;
		string[] models;
		if (CommLine.ReadCopySlots(CommLine.StationOf(nAmpIndex), out states, out cusStates, out models) != CommLine.Result.Ok)
		{
			return -1;
		}
		int count = Math.Min(COPY_SLOTS_MAX, states.Length);
		((byte*)data)[COPY_AREA_NUM] = (byte)count;
		for (int n = 1; n <= count; n++)
		{
			((byte*)data)[7014 + n] = states[n - 1];
			((byte*)data)[7017 + n] = n - 1 < cusStates.Length ? cusStates[n - 1] : (byte)0;
			PutString((byte*)data + 6996 + n * 25, 25, models[n - 1]);
		}
		return count > 0 ? 0 : 1;
	}

	/// <summary>
	/// The model code of the chosen copy slot's data, and from then on the parameter set reads
	/// from that slot (copy mode): 0, 1 when the slot holds none, -1 when the drive does not
	/// answer.
	/// </summary>
	public static int readCopyHeaderInfo(int nAmpIndex, SPrdPara_Data* data)
	{
		int result = getCopyDataInfo(nAmpIndex, data);
		int slot = ((byte*)data)[COPY_INDEX] + 1;
		if (result != 0 || slot > ((byte*)data)[COPY_AREA_NUM] || ((byte*)data)[7014 + slot] == 0)
		{
			return result < 0 ? -1 : 1;
		}
		byte model;
		byte generation;
		if (CommLine.Identify(CommLine.StationOf(nAmpIndex), out model, out generation) != CommLine.Result.Ok)
		{
			return -1;
		}
		*(int*)((byte*)data + COPY_KISYU) = model;
		((byte*)data)[COPY_MODE] = 1;
		return 0;
	}

	private static int WriteToCurrent(string code, ushort raw)
	{
		return CommLine.WriteCode(CommLine.CurrentStation, code, raw) == CommLine.Result.Ok ? 0 : -1;
	}

	/// <summary>
	/// Functional safety: the current drive's safety function codes back to their initial values
	/// (n215 = 1). 0, or -1 when the drive does not take it.
	/// </summary>
	public static int initSafetyFuncCode(int nKisyuIndex, SPrdPara_Data* data)
	{
		return WriteToCurrent("n215", 1);
	}

	/// <summary>
	/// Functional safety: the current drive's safety password reset (SF03 = 1).
	/// </summary>
	public static int initSafetyPassword()
	{
		return WriteToCurrent("SF03", 1);
	}

	/// <summary>
	/// The current drive keeps what it was given in its non-volatile memory (y97 = 0).
	/// </summary>
	public static int saveEEPROM()
	{
		return WriteToCurrent("y97", 0);
	}

	/// <summary>
	/// Data initialization of a target drive: H03 takes the initialization kind.
	/// </summary>
	public static int initFuncCodes(int nInitIndex, int nAmpIndex)
	{
		return CommLine.WriteCode(CommLine.StationOf(nAmpIndex), "H03", (ushort)nInitIndex) == CommLine.Result.Ok ? 0 : -1;
	}

	/// <summary>
	/// Clears the codes' errors and comparison marks and the not-exist lists.
	/// </summary>
	public static void clearErrorCode(SPrdPara_Data* data)
	{
		int count = CodeCount(data);
		for (int i = 0; i < count; i++)
		{
			byte* r = Record(data, i);
			SetError(r, ERR_NONE);
			r[10425] = 0;
			r[10427] = 0;
		}
		*(int*)((byte*)data + TARGET_NO_EXIST) = 0;
		*(int*)((byte*)data + ORIGIN_NO_EXIST) = 0;
	}
}
