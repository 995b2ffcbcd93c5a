using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The application's door to the drive for single function codes and keypad queries; every
/// call goes through the communication layer (CommLine).
/// </summary>
public static unsafe class PrdAdaptor
{
	/// <summary>
	/// Modbus function code of the keypad query (report slave ID).
	/// </summary>
	private const byte REPORT_SLAVE_ID = 0x11;

	/// <summary>
	/// Reads a function code's raw value from the current drive; throws when the drive does not
	/// answer or has no such code.
	/// </summary>
	public static ushort ReadFuncCode(string code)
	{
		ushort raw;
		CommLine.Result result = CommLine.ReadCode(CommLine.CurrentStation, code, out raw);
		if (result != CommLine.Result.Ok)
		{
			throw new IOException(code + ": " + result);
		}
		return raw;
	}

	/// <summary>
	/// The station number of the current drive.
	/// </summary>
	public static short ReadKyoku()
	{
		return (short)CommLine.CurrentStation;
	}

	/// <summary>
	/// Sends the keypad query to a station. The answer is station, function, byte count,
	/// keypad type and ROM version (two bytes, high first).
	/// </summary>
	public static short ExtRtuCommand11(int kyoku, byte* data, int length)
	{
		byte type;
		int rom;
		CommLine.Result result = CommLine.ReportKeypad(kyoku, out type, out rom);
		if (result == CommLine.Result.TimeOut)
		{
			return (short)GRP_RTN_KIND.GRP_RC_TIMEOUT;
		}
		if (result != CommLine.Result.Ok || length < 6)
		{
			return (short)GRP_RTN_KIND.GRP_RC_ERROR;
		}
		data[0] = (byte)kyoku;
		data[1] = REPORT_SLAVE_ID;
		data[2] = 3;
		data[3] = type;
		data[4] = (byte)(rom >> 8);
		data[5] = (byte)rom;
		return (short)GRP_RTN_KIND.GRP_RC_NORMAL;
	}

	/// <summary>
	/// Holds the line for an operation of the owner on one station.
	/// </summary>
	public static void StartCommunicationWithPortLock(Form owner, short kyoku)
	{
		CommLine.Begin(owner, kyoku);
	}

	/// <summary>
	/// Holds the line for an operation of the owner on the current drive.
	/// </summary>
	public static void StartCommunicationWithoutPortLock(Form owner)
	{
		CommLine.Begin(owner, 0);
	}

	public static void EndCommunication(Form owner)
	{
		CommLine.End(owner);
	}
}

/// <summary>
/// Result codes of the drive commands.
/// </summary>
public enum GRP_RTN_KIND
{
	GRP_RC_ERROR = -2,
	GRP_RC_TIMEOUT = -1,
	GRP_RC_NORMAL = 0
}
