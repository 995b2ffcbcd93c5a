using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// The trace core that the trace wrappers call, written in C#. Its records are blocks of
/// unmanaged memory made by New (zeroed, of their struct's size) and freed by delete.
/// </summary>
public static unsafe class Module1
{
	internal static void* New(int size)
	{
		IntPtr p = Marshal.AllocHGlobal(size);
		Marshal.Copy(new byte[size], 0, p, size);
		return (void*)p;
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

	// The trace engine and its drive side: filled with the traces.

	public static int TrgNetOpen(int code)
	{
		throw new NotImplementedException();
	}

	public static int TrgNetClose(int id)
	{
		throw new NotImplementedException();
	}

	public static void TrgInit()
	{
		throw new NotImplementedException();
	}

	public static void EndThread()
	{
		throw new NotImplementedException();
	}

	public static int ExistThread()
	{
		throw new NotImplementedException();
	}

	public static int IsRunningThread()
	{
		throw new NotImplementedException();
	}

	public static int TrgGetNmaxValtoINV(int nAmpNo, ushort* wNmax)
	{
		throw new NotImplementedException();
	}

	public static int TrgGetINVModel(int nAmpNo, sbyte* pszInverterType)
	{
		throw new NotImplementedException();
	}

	public static int TrgGetROMNo(int nAmpNo)
	{
		throw new NotImplementedException();
	}

	public static int MultiInvTraceCommand(stTRACECOMMANDPRM* p)
	{
		throw new NotImplementedException();
	}

	public static void ResetTriggerStatusBit(int bit)
	{
		throw new NotImplementedException();
	}

	public static int TrgGetInvData(byte* invData)
	{
		throw new NotImplementedException();
	}

	public static int TrgWriteInvData(byte* invData)
	{
		throw new NotImplementedException();
	}

	public static void setTraceStopFlg(short traceType)
	{
		throw new NotImplementedException();
	}

	public static int GetTriggerStatus()
	{
		throw new NotImplementedException();
	}

	public static ushort getStatus()
	{
		throw new NotImplementedException();
	}

	public static bool IsTraceStart(stTRACECOMMANDPRM* p, bool bInitial, bool bCancel)
	{
		throw new NotImplementedException();
	}

	public static bool GetHistricalSample(stTRACECOMMANDPRM* p)
	{
		throw new NotImplementedException();
	}

	public static bool ReHistricalCommand(stTRACECOMMANDPRM* p)
	{
		throw new NotImplementedException();
	}

	public static bool ReadTraceInfo(stTRACECOMMANDPRM* p)
	{
		throw new NotImplementedException();
	}

	public static void WriteSourceInf(short nATrgCh, short a2, short nDataType, short a4, float fTrgValue, short nATrgType, short nPreTrg, short a8, short* pnDTrgCh, short* pnDTrgType)
	{
		throw new NotImplementedException();
	}

	public static int DeleteIDTraceArea_RTM(int nIDno, int nMonitorType)
	{
		throw new NotImplementedException();
	}

	public static int GetBnkStsArea(uint ulMaxTraceBufferSize)
	{
		throw new NotImplementedException();
	}

	public static int GetTraceDataArea_RTM(int nIDno, tagTRC_DATA* pszIdMem, uint ulMaxTraceBufferSize)
	{
		throw new NotImplementedException();
	}

	public static ushort* getBankBuff()
	{
		throw new NotImplementedException();
	}

	public static int TrgDigitalMemSeparation_RTM(tagTRC_DATA* a, int nCh, tagDGT_DATA* d, tagGGT_DATA* g)
	{
		throw new NotImplementedException();
	}

	public static void DeleteBnkStsArea()
	{
		throw new NotImplementedException();
	}

	public static void setWaveInfForPrintMcnType(short nTraceType, sbyte* pszAmpType)
	{
		throw new NotImplementedException();
	}

	public static void setWaveInfForPrintTimeStamp(short nTraceType, sbyte* pszTimeStamp)
	{
		throw new NotImplementedException();
	}

	public static void setWaveInfForPrintFileName(short nTraceType, sbyte* pszFileName)
	{
		throw new NotImplementedException();
	}

	public static void setWaveInfForPrintGraph(short nTraceType, sbyte* pszXTime, sbyte* pszSamplingTime, short* pnTriggerCondition, short* pnFilterCondition)
	{
		throw new NotImplementedException();
	}

	public static void setWaveInfForPrintTrgInf_RTM(short nTraceType, short nCh, short bADType, int bTrg, short nTriggerCondition, short nFilterCondition, short nlpf, int bAndOr, short nPer, sbyte* nRealVal, sbyte* pszUnit)
	{
		throw new NotImplementedException();
	}
}
