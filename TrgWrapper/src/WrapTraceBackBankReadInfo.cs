/*
 * Allocates one native stTRACE_BACK_BANK_READ_INFO and reads or writes its fields at fixed byte
 * offsets, with no bounds check on any index. WrapTraceCommand stores this pointer inside its own
 * record, so this wrapper must stay undisposed while that command is in use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class WrapTraceBackBankReadInfo : IDisposable
{
	private unsafe stTRACE_BACK_BANK_READ_INFO* data;

	public unsafe WrapTraceBackBankReadInfo()
	{
		data = (stTRACE_BACK_BANK_READ_INFO*)Module1.New(sizeof(stTRACE_BACK_BANK_READ_INFO));
	}

	private void Destroy()
	{
		FreeNative();
	}

	private unsafe void FreeNative()
	{
		stTRACE_BACK_BANK_READ_INFO* ptr = data;
		if (ptr != null)
		{
			Module1.delete(ptr);
		}
		data = null;
	}

	public unsafe stTRACE_BACK_BANK_READ_INFO* GetReference()
	{
		return data;
	}

	public unsafe short BankNo
	{
		set
		{
			*(short*)data = value;
		}
	}

	public unsafe byte FuncKind_BankNo
	{
		set
		{
			*((byte*)data + 2) = value;
		}
	}

	public unsafe byte FuncNo_BankNo
	{
		set
		{
			*((byte*)data + 3) = value;
		}
	}

	public unsafe int MaxItem
	{
		get
		{
			// MaxItem is an int at bytes 4..7, after BankNo at 0..1 and the two one-byte fields at
			// 2 and 3.
			return *(int*)((byte*)data + 4);
		}
		set
		{
			*(int*)((byte*)data + 4) = value;
		}
	}

	[SpecialName]
	public unsafe byte get_FuncKind_Items(int i)
	{
		// Each item table holds 255 entries: FuncKind at 8..262 and FuncNo at 263..517. An index
		// of 255 here would read the first FuncNo byte.
		return *((byte*)data + i + 8);
	}

	[SpecialName]
	public unsafe void set_FuncKind_Items(int i, byte value)
	{
		*((byte*)data + i + 8) = value;
	}

	[SpecialName]
	public unsafe byte get_FuncNo_Items(int i)
	{
		return *((byte*)data + i + 263);
	}

	[SpecialName]
	public unsafe void set_FuncNo_Items(int i, byte value)
	{
		*((byte*)data + i + 263) = value;
	}

	/// <summary>
	/// The byte is widened to a 2-byte short, so DataFormatNo entry 3 sits at 518 + 3*2 = 524.
	/// </summary>
	[SpecialName]
	public unsafe void set_DataFormatNo_Items(int i, byte value)
	{
		*(short*)((byte*)data + i * 2 + 518) = (short)value;
	}

	[SpecialName]
	public unsafe byte get_Bank_Items(int i)
	{
		return *((byte*)data + i + 3072);
	}

	[SpecialName]
	public unsafe void set_Bank_Items(int i, byte value)
	{
		*((byte*)data + i + 3072) = value;
	}

	[SpecialName]
	public unsafe double get_RecData(int i)
	{
		// Doubles start at 1028 in 8-byte steps; entry 254 ends at byte 3067, just before
		// K82Setting at 3068.
		return *(double*)((byte*)data + i * 8 + 1028);
	}

	public unsafe int K82Setting
	{
		get
		{
			return *(int*)((byte*)data + 3068);
		}
	}

	[SpecialName]
	public unsafe byte get_AddInfoData(int i)
	{
		return *((byte*)data + i + 3327);
	}

	[IndexerName("FileExistInfoData")]
	public unsafe byte this[int i]
	{
		get
		{
			// Bank_Items, AddInfoData and this table are 255-byte runs starting at 3072, 3327 and
			// 3582.
			return *((byte*)data + i + 3582);
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
			return;
		}
		FreeNative();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
