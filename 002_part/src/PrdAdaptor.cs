using System;
using System.Windows.Forms;

/// <summary>
/// The application's door to the drive for single function codes and keypad queries; it hands
/// each call on to the communication layer (filled with the drive communication).
/// </summary>
public static unsafe class PrdAdaptor
{
	public static ushort ReadFuncCode(string code)
	{
		throw new NotImplementedException();
	}

	public static short ReadKyoku()
	{
		throw new NotImplementedException();
	}

	public static short ExtRtuCommand11(int kyoku, byte* data, int length)
	{
		throw new NotImplementedException();
	}

	public static void StartCommunicationWithPortLock(Form owner, short kyoku)
	{
		throw new NotImplementedException();
	}

	public static void StartCommunicationWithoutPortLock(Form owner)
	{
		throw new NotImplementedException();
	}

	public static void EndCommunication(Form owner)
	{
		throw new NotImplementedException();
	}
}

/// <summary>
/// Result codes of the drive commands.
/// </summary>
public enum GRP_RTN_KIND
{
	GRP_RC_NORMAL = 0
}
