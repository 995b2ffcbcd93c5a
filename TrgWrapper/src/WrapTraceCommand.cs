/*
 * Builds the native trace command record that TrgAdaptor passes to the trace module, exposing its
 * fields as properties and get_/set_ methods over fixed byte offsets. The constructor allocates
 * the record, an LTRS table and a bank read info block, then stores the bank block's pointer
 * inside the record, so both must stay alive together. Indexed accessors have no range check, and
 * each array's length follows from where the next field begins. Disposing frees the record and
 * nulls it, after which GetReference returns null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public partial class WrapTraceCommand : IDisposable
{
	/// <summary>
	/// Values for the CommandType field; the nested Trace class holds the values for TraceType.
	/// </summary>
	public class Type
	{
		public const int Stop = 0;

		public const int Write = 1;

		public const int On = 2;

		public const int Start = 3;

		public const int ForcedTermination = 4;

		public const int Read = 5;

		public const int TraceBackBankWrite = 6;

		public const int FileExistCheck = 7;

		public const int AddInfoRead = 8;

		public const int FileDelete = 9;
	}

	public class Trace
	{
		public const int Histrical = 0;

		public const int RealTime = 1;

		public const int TraceBack = 2;

		public const int ReHistrical = 3;
	}

	private WrapLTRS ltrs;

	private WrapTraceBackBankReadInfo traceBackBankReadInfo;

	private unsafe sbyte* pathApplicationDirectory;

	public unsafe stTRACECOMMANDPRM* data;

	public unsafe WrapTraceCommand()
	{
		data = (stTRACECOMMANDPRM*)Module1.New(sizeof(stTRACECOMMANDPRM));
		ltrs = new WrapLTRS();
		// The bank block has to exist before the next step can store its pointer in the record.
		traceBackBankReadInfo = new WrapTraceBackBankReadInfo();
		// The core finds the bank read info through the record (+228, NativeStructs.cs).
		*(stTRACE_BACK_BANK_READ_INFO**)((byte*)data + Module1.BANK_READ_INFO) = traceBackBankReadInfo.GetReference();
	}

	private void Destroy()
	{
		FreeNative();
	}

	private unsafe void FreeNative()
	{
		stTRACECOMMANDPRM* ptr = data;
		if (ptr != null)
		{
			// Freed with the record's size, 710 bytes, matching the highest offset used (BitShift
			// at 698 onward).
			Module1.delete(ptr, (uint)sizeof(stTRACECOMMANDPRM));
			// Nulling data here means a repeated Dispose skips the delete.
			data = null;
		}
		// The directory buffer is freed and nulled on its own, independent of whether the record
		// was still allocated.
		sbyte* directory = pathApplicationDirectory;
		if (directory != null)
		{
			Module1.delete(directory, 1u);
			pathApplicationDirectory = null;
		}
	}

	public unsafe stTRACECOMMANDPRM* GetReference()
	{
		return data;
	}

	public unsafe LTRSMEMTBL* GetLTRSReference()
	{
		// Reads the pointer stored at offset 244 in the record rather than returning
		// ltrs.GetReference().
		return *(LTRSMEMTBL**)((byte*)data + 244);
	}

	public unsafe int CommandType
	{
		set
		{
			*(int*)data = value;
		}
	}

	[SpecialName]
	public unsafe int get_CommunicationID(int i)
	{
		// CommunicationID holds 24 ints at bytes 4..99. For example, i = 3 reads bytes 16..19,
		// while i = 24 would read RS485No entry 0 at byte 100.
		return *(int*)((byte*)data + i * 4 + 4);
	}

	[SpecialName]
	public unsafe void set_CommunicationID(int i, int value)
	{
		*(int*)((byte*)data + i * 4 + 4) = value;
	}

	[SpecialName]
	public unsafe int get_RS485No(int i)
	{
		// 24 ints at bytes 100..195, ending just before TargetInverterType at 196.
		return *(int*)((byte*)data + i * 4 + 100);
	}

	[SpecialName]
	public unsafe void set_RS485No(int i, int value)
	{
		*(int*)((byte*)data + i * 4 + 100) = value;
	}

	public unsafe int TargetInverterType
	{
		get
		{
			return *(int*)((byte*)data + 196);
		}
	}

	public unsafe uint MaxTraceBufferSize
	{
		get
		{
			// The stored int is reinterpreted as unsigned, so -1 in the record reads as
			// 4294967295. Values above int.MaxValue survive a round trip through the setter.
			return (uint)(*(int*)((byte*)data + 200));
		}
		set
		{
			*(int*)((byte*)data + 200) = (int)value;
		}
	}

	public unsafe int HistricalTraceInverterIndex
	{
		get
		{
			return *(int*)((byte*)data + 204);
		}
	}

	public unsafe int HistricalTraceMaxSizePerCh
	{
		get
		{
			return *(int*)((byte*)data + 674);
		}
	}

	public unsafe int NumberOfAnalog
	{
		get
		{
			return *(int*)((byte*)data + 212);
		}
		set
		{
			*(int*)((byte*)data + 212) = value;
		}
	}

	public unsafe int NumberOfDigital
	{
		get
		{
			return *(int*)((byte*)data + 216);
		}
		set
		{
			*(int*)((byte*)data + 216) = value;
		}
	}

	public unsafe int NumberOfRS485No
	{
		get
		{
			return *(int*)((byte*)data + 220);
		}
		set
		{
			*(int*)((byte*)data + 220) = value;
		}
	}

	public unsafe int RS485ReferenceIndex
	{
		get
		{
			return *(int*)((byte*)data + 224);
		}
	}

	public unsafe int TraceType
	{
		get
		{
			return *(int*)((byte*)data + 236);
		}
		set
		{
			*(int*)((byte*)data + 236) = value;
		}
	}

	public WrapLTRS LTRS
	{
		get
		{
			return ltrs;
		}
	}

	public WrapTraceBackBankReadInfo TraceBackBankReadInfo
	{
		get
		{
			return traceBackBankReadInfo;
		}
	}

	public unsafe bool IsAutoTrace
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Only an exact 1 reads true, and any other nonzero value reads false; the setter
			// writes only 1 or 0.
			return *(int*)((byte*)data + 252) == 1;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			*(int*)((byte*)data + 252) = value ? 1 : 0;
		}
	}

	public unsafe bool IsBufferFull
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return *(int*)((byte*)data + 256) == 1;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			*(int*)((byte*)data + 256) = value ? 1 : 0;
		}
	}

	public unsafe ushort STR
	{
		get
		{
			return *(ushort*)((byte*)data + 260);
		}
	}

	[SpecialName]
	public unsafe double get_ActualMaxFrequency(int i)
	{
		// Eight doubles at bytes 262..325; entry 2 sits at 262 + 2*8 = 278, and MaxFrequencyFormat
		// follows at 326.
		return *(double*)((byte*)data + i * 8 + 262);
	}

	[SpecialName]
	public unsafe void set_ActualMaxFrequency(int i, double value)
	{
		*(double*)((byte*)data + i * 8 + 262) = value;
	}

	public unsafe ushort MaxFrequencyFormat
	{
		get
		{
			return *(ushort*)((byte*)data + 326);
		}
	}

	public unsafe byte MaxFrequencyCode
	{
		get
		{
			return *((byte*)data + 328);
		}
	}

	public unsafe byte MaxFrequencyNo
	{
		get
		{
			return *((byte*)data + 329);
		}
	}

	[SpecialName]
	public unsafe short get_DataFormats(int i)
	{
		// 112 shorts at bytes 330..553, followed by ChType's 24 shorts at 554..601.
		return *(short*)((byte*)data + i * 2 + 330);
	}

	[SpecialName]
	public unsafe short get_ChType(int i)
	{
		return *(short*)((byte*)data + i * 2 + 554);
	}

	[SpecialName]
	public unsafe void set_ChType(int i, short value)
	{
		*(short*)((byte*)data + i * 2 + 554) = value;
	}

	[SpecialName]
	public unsafe byte get_FuncCodeAddress(int i)
	{
		// FuncCodeAddress, FuncCodeNumber and FuncCodeBitPosition are parallel 24-byte tables at
		// 602, 626 and 650, so the same index i addresses the same position in each.
		return *((byte*)data + i + 602);
	}

	[SpecialName]
	public unsafe void set_FuncCodeAddress(int i, byte value)
	{
		*((byte*)data + i + 602) = value;
	}

	[SpecialName]
	public unsafe byte get_FuncCodeNumber(int i)
	{
		return *((byte*)data + i + 626);
	}

	[SpecialName]
	public unsafe void set_FuncCodeNumber(int i, byte value)
	{
		*((byte*)data + i + 626) = value;
	}

	[SpecialName]
	public unsafe byte get_FuncCodeBitPosition(int i)
	{
		return *((byte*)data + i + 650);
	}

	[SpecialName]
	public unsafe void set_FuncCodeBitPosition(int i, byte value)
	{
		*((byte*)data + i + 650) = value;
	}

	public unsafe short TraceBackBank
	{
		set
		{
			*(short*)((byte*)data + 680) = value;
		}
	}

	[SpecialName]
	public unsafe ushort get_BitMask(int i)
	{
		// Eight ushorts at bytes 682..697, just before the 12 BitShift bytes at 698..709.
		return *(ushort*)((byte*)data + i * 2 + 682);
	}

	[SpecialName]
	public unsafe void set_BitMask(int i, ushort value)
	{
		*(ushort*)((byte*)data + i * 2 + 682) = value;
	}

	[IndexerName("BitShift")]
	public unsafe sbyte this[int i]
	{
		get
		{
			// Values are signed bytes, so a stored 0xFF reads back as -1.
			return *(sbyte*)((byte*)data + i + 698);
		}
		set
		{
			*(sbyte*)((byte*)data + i + 698) = value;
		}
	}

	public unsafe int HistNumOfMaxData
	{
		get
		{
			// Sits at 208, between HistricalTraceInverterIndex at 204 and NumberOfAnalog at 212.
			return *(int*)((byte*)data + 208);
		}
		set
		{
			*(int*)((byte*)data + 208) = value;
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
		// Dispose(true) reaches FreeNative through Destroy, the same end point as the false path,
		// and SuppressFinalize runs once the native memory has been released.
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
