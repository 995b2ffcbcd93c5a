/*
 * Wraps a native trigger and trace module behind instance methods that pass their arguments
 * straight to Module1. Where the native call returns an int status, nonzero becomes true. Trace
 * commands go in as the raw record pointer a WrapTraceCommand hands out, so that wrapper must stay
 * undisposed while a call runs. Open state lives in isOpen, code and id, and Close contacts the
 * native side only when isOpen is set.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public partial class TrgAdaptor
{
	/// <summary>
	/// The public constructor sets id and code to -1; id is the value handed to TrgNetClose.
	/// </summary>
	private int id;

	private int code;

	private bool isOpen;

	private WrapTraceData data;

	private WrapTraceDigitalDataArea digitalDataArea;

	private WrapTraceDigitalGritchArea digitalGritchArea;

	public bool bInitial;

	private int applicationType;

	/// <summary>
	/// Static, so it touches no adaptor fields; it runs three native calls in a fixed order: a
	/// Sleep(100) pause, then TrgInit, then EndThread.
	/// </summary>
	public static void EndTraceThread()
	{
		Module1.Sleep(100u);
		Module1.TrgInit();
		Module1.EndThread();
	}

	/// <summary>
	/// The three area wrappers are stored by reference, not copied. isOpen starts false, so Close
	/// does nothing until the adaptor is marked open.
	/// </summary>
	public TrgAdaptor(WrapTraceData data, WrapTraceDigitalDataArea digitalDataArea, WrapTraceDigitalGritchArea digitalGritchArea)
	{
		id = -1;
		code = -1;
		isOpen = false;
		this.data = data;
		this.digitalDataArea = digitalDataArea;
		this.digitalGritchArea = digitalGritchArea;
	}

	/// <summary>
	/// Leaves every field at its default (zero, false, null), unlike the public constructor's -1
	/// for id and code.
	/// </summary>
	private TrgAdaptor()
	{
	}

	/// <summary>
	/// Stores code first, so the Code property already reports it while the parameterless Open
	/// runs.
	/// </summary>
	public void Open(int code)
	{
		this.code = code;
		Open();
	}

	private void FreeNative()
	{
	}

	public void Close()
	{
		// Only an open adaptor reaches TrgNetClose. A zero result leaves isOpen true and returns
		// early; any other result marks it closed. After a zero result, Close can therefore be
		// called again and will retry.
		if (isOpen)
		{
			// Id is passed here, and the Id property reads applicationType, not this field.
			if (Module1.TrgNetClose(id) == 0)
			{
				isOpen = true;
				return;
			}
			isOpen = false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsRunningThread()
	{
		// Nonzero from the native check becomes true; the U1 attribute marshals the result as a
		// single byte.
		return Module1.IsRunningThread() != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool GetadaptorNmaxValtoINV(int nAmpNo, ushort* wNmax)
	{
		// The pointer goes to TrgGetNmaxValtoINV unchanged, so the caller owns that memory and
		// must keep it valid for the length of the call.
		return Module1.TrgGetNmaxValtoINV(nAmpNo, wNmax) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool GetadaptorINVModel(int nAmpNo, sbyte* pszInverterType)
	{
		return Module1.TrgGetINVModel(nAmpNo, pszInverterType) != 0;
	}

	public int GetadaptorROMNo(int nAmpNo)
	{
		return Module1.TrgGetROMNo(nAmpNo);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool SendCommand(WrapTraceCommand traceCommand)
	{
		// GetReference returns null once the command has been disposed, so a disposed command
		// would pass a null record here.
		return Module1.MultiInvTraceCommand(traceCommand.GetReference()) != 0;
	}

	public void ResetOffRingBuffSts()
	{
		// Bit number 13 is fixed in this wrapper, and callers cannot choose a different bit.
		Module1.ResetTriggerStatusBit(13);
	}

	public unsafe int GetadaptorInvData(byte* InvData)
	{
		return Module1.TrgGetInvData(InvData);
	}

	public unsafe int WriteadaptorInvData(byte* InvData)
	{
		return Module1.TrgWriteInvData(InvData);
	}

	/// <summary>
	/// The int is narrowed to short without a check, so 65537 arrives as 1 and 40000 arrives as
	/// -25536.
	/// </summary>
	public void SetTraceStopFlg(int traceType)
	{
		Module1.setTraceStopFlg((short)traceType);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool ExistTraceThread()
	{
		return Module1.ExistThread() != 0;
	}

	public int GetTriggerStatus()
	{
		return Module1.GetTriggerStatus();
	}

	public ushort GetRealTimeTraceStatus()
	{
		return Module1.getStatus();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsTraceStart(WrapTraceCommand traceCommand, [MarshalAs(UnmanagedType.U1)] bool bInitial, [MarshalAs(UnmanagedType.U1)] bool bCancel)
	{
		// The bInitial parameter shadows the public bInitial field, and only the argument reaches
		// IsTraceStart.
		return Module1.IsTraceStart(traceCommand.GetReference(), bInitial, bCancel);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool GetHistricalSample(WrapTraceCommand traceCommand)
	{
		return Module1.GetHistricalSample(traceCommand.GetReference());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool ReHistricalCommand(WrapTraceCommand traceCommand)
	{
		return Module1.ReHistricalCommand(traceCommand.GetReference());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool ReadTraceInfo(WrapTraceCommand traceCommand)
	{
		return Module1.ReadTraceInfo(traceCommand.GetReference());
	}

	public unsafe void WriteSourceInf(short nATrgCh, short nDataType, float fTrgValue, short nATrgType, short nPreTrg, short* pnDTrgCh, short* pnDTrgType)
	{
		// The wrapper fixes three of the arguments: 0 after nATrgCh, 0 after nDataType, and 9
		// before the two digital pointers. The caller's values fill the remaining slots in order.
		Module1.WriteSourceInf(nATrgCh, 0, nDataType, 0, fTrgValue, nATrgType, nPreTrg, 9, pnDTrgCh, pnDTrgType);
	}

	/// <summary>
	/// Backed by applicationType, not by the id field used in Close.
	/// </summary>
	public int Id
	{
		get
		{
			return applicationType;
		}
		set
		{
			applicationType = value;
		}
	}

	public int Code
	{
		get
		{
			return code;
		}
	}

	public bool IsOpen
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return isOpen;
		}
	}

	public unsafe void SetWaveInfForPrintMcnType(short nTraceType, sbyte* pszAmpType)
	{
		Module1.setWaveInfForPrintMcnType(nTraceType, pszAmpType);
	}

	public int deleteIDTraceArea_RTM(int nIDno, int nMonitorType)
	{
		return Module1.DeleteIDTraceArea_RTM(nIDno, nMonitorType);
	}

	public int getBnkStsArea(uint ulMaxTraceBufferSize)
	{
		return Module1.GetBnkStsArea(ulMaxTraceBufferSize);
	}

	public unsafe int getTraceDataArea_RTM(int nIDno, tagTRC_DATA* pszIdMem, uint ulMaxTraceBufferSize)
	{
		return Module1.GetTraceDataArea_RTM(nIDno, pszIdMem, ulMaxTraceBufferSize);
	}

	public unsafe ushort* GetBankBuff()
	{
		return Module1.getBankBuff();
	}

	/// <summary>
	/// All four arguments pass straight through; the caller owns the record area and both digital
	/// areas for channel nCh.
	/// </summary>
	public unsafe int trgDigitalMemSeparation_RTM(tagTRC_DATA* pstTRCDATA_AREA, int nCh, tagDGT_DATA* pstTRCDATA_D_AREA, tagGGT_DATA* pstTRCDATA_G_AREA)
	{
		return Module1.TrgDigitalMemSeparation_RTM(pstTRCDATA_AREA, nCh, pstTRCDATA_D_AREA, pstTRCDATA_G_AREA);
	}

	public unsafe void SetWaveInfForPrintTimeStamp(short nTraceType, sbyte* pszTimeStamp)
	{
		Module1.setWaveInfForPrintTimeStamp(nTraceType, pszTimeStamp);
	}

	public unsafe void SetWaveInfForPrintFileName(short nTraceType, sbyte* pszFileName)
	{
		Module1.setWaveInfForPrintFileName(nTraceType, pszFileName);
	}

	public unsafe void SetWaveInfForPrintGraph(short nTraceType, sbyte* pszXTime, sbyte* pszSamplingTime, short* pnTriggerCondition, short* pnFilterCondition)
	{
		Module1.setWaveInfForPrintGraph(nTraceType, pszXTime, pszSamplingTime, pnTriggerCondition, pnFilterCondition);
	}

	/// <summary>
	/// Arguments pass through in the same order. bTrg and bAndOr are ints, not bools, so whatever
	/// int the caller gives reaches the native side unchanged.
	/// </summary>
	public unsafe void SetWaveInfForPrintTrgInf_RTM(short nTraceType, short nCh, short bADType, int bTrg, short nTriggerCondition, short nFilterCondition, short nlpf, int bAndOr, short nPer, sbyte* nRealVal, sbyte* pszUnit)
	{
		Module1.setWaveInfForPrintTrgInf_RTM(nTraceType, nCh, bADType, bTrg, nTriggerCondition, nFilterCondition, nlpf, bAndOr, nPer, nRealVal, pszUnit);
	}

	public void deleteBnkStsArea()
	{
		Module1.DeleteBnkStsArea();
	}

	/// <summary>
	/// Only the finaliser path (disposing false) runs FreeNative; an explicit dispose does
	/// nothing here.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (!disposing)
		{
			FreeNative();
		}
	}
}
