/*
 * Owns a native parameter block and exposes its records as WrapFuncCode wrappers. setFuncCodes
 * builds one wrapper per record, each pointing into the block rather than copying it. Native calls
 * such as compareToInverter and RestoreData refill the block before the wrappers are rebuilt.
 * Header fields are read and written at fixed offsets. FreeNative releases the block, the
 * data-format facade and the not-found list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public unsafe partial class WrapFuncCodeCollection : IDisposable
{
	private void Destroy()
	{
		this.FreeNative();
	}

	/// <summary>
	/// Each pointer is checked and then nulled, so repeated Dispose calls, or Dispose followed by
	/// the finalizer, free each block only once.
	/// </summary>
	private void FreeNative()
	{
		SPrdPara_Data* ptr = this._data;
		if (ptr != null)
		{
			NativeMethods.delete(ptr, 156442202u);
			this._data = null;
		}
		CDataFormatFacade* facade = this._dataFormat;
		if (facade != null)
		{
			NativeMethods.DestructDataFormatFacade(facade);
			NativeMethods.delete(facade, 12u);
			this._dataFormat = null;
		}
		NotFoundFuncCodeList* notFound = this._errdata;
		if (notFound != null)
		{
			NativeMethods.delete(notFound, 600004u);
			this._errdata = null;
		}
	}

	public int writeToInverter(string pathDefineFile, int nKisyuIndex, int nAmpIndex, int nWriteMode, int nUserDefine, int ny97Flag)
	{
		// Returns 1 without any native call until the collection is initialized.
		if (!this._isInit)
		{
			return 1;
		}
		// The native call takes the amp index before the model index, the reverse of this method's
		// parameter order.
		return NativeMethods.writeFuncCodesToInverter(nAmpIndex, nKisyuIndex, nWriteMode, this._data, nUserDefine, ny97Flag);
	}

	public int compareToInverter(int nKisyuIndex, int nAmpIndex, int nstateSecretDecode, int nCustomizableOnly, byte byK221Upper, byte byK221Lower)
	{
		int result = NativeMethods.compareFuncCodeToInverter(nKisyuIndex, nAmpIndex, nstateSecretDecode, this._data, nCustomizableOnly, byK221Upper, byK221Lower);
		// The wrappers are rebuilt whatever the comparison returns, but only when initialized, as
		// setFuncCodes checks.
		this.setFuncCodes();
		return result;
	}

	public int FuncSafePasswordInit()
	{
		return NativeMethods.initSafetyPassword();
	}

	public int FuncSafeEEPROMWrite()
	{
		return NativeMethods.saveEEPROM();
	}

	public int FuncSafeInit(int nInitIndex, int nKisyuIndex, int nAmpIndex, int process, string strInit)
	{
		// The code setting is the text before the first space. strInit must therefore contain a
		// space, or Substring throws ArgumentOutOfRangeException; e.g. "n215=1 ..." selects the
		// safety function-code init.
		string codeSetting = strInit.Substring(0, strInit.IndexOf(' '));
		int result;
		if (codeSetting == "n215=1")
		{
			result = NativeMethods.initSafetyFuncCode(nKisyuIndex, this._data);
		}
		else if (codeSetting == "SF03=1")
		{
			// "SF03=1" returns -1 with no native call.
			result = -1;
		}
		else
		{
			result = this.initInverter(nInitIndex, nKisyuIndex, nAmpIndex, process);
		}
		return result;
	}

	public int SetCurrentRatingSwitch(int value)
	{
		return NativeMethods.setCurrentRatingSwitch(this._data, value);
	}

	public void SetModelFromInverter(int indexAmp)
	{
		if (NativeMethods.setModelFromInverter(indexAmp, this._data) != 0)
		{
			throw new ArgumentException();
		}
	}

	public WrapFuncCode getFuncCode(string code)
	{
		IEnumerator enumerator = this._funcCodes.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				// Uses ordinal, case-sensitive equality and returns the first match, so of
				// duplicate codes only the earliest is found; no match throws ArgumentException.
				if (((WrapFuncCode)enumerator.Current).getCode() == code)
				{
					return (WrapFuncCode)enumerator.Current;
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		throw new ArgumentException();
	}

	public WrapFuncCode getFuncCode(int no)
	{
		// An index outside the list throws ArgumentOutOfRangeException from the ArrayList.
		return (WrapFuncCode)this._funcCodes[no];
	}

	public double getVGModel(string code)
	{
		IEnumerator enumerator = this._funcCodes.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				WrapFuncCode wrapFuncCode = (WrapFuncCode)enumerator.Current;
				if (wrapFuncCode.getCode() == code)
				{
					return wrapFuncCode.getValue();
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		// A missing code gives 0.0, which a caller cannot tell apart from a stored value of 0.
		return 0.0;
	}

	public ArrayList getFuncCodes()
	{
		// The returned list is the live one, so when setFuncCodes clears and refills it, callers
		// already holding it see the change.
		return this._funcCodes;
	}

	public void clearCommunicationData()
	{
		*(int*)((byte*)this._data + NativeMethods.COMM_ALL) = 1;
		*(int*)((byte*)this._data + NativeMethods.COMM_END) = 0;
	}

	public int RestoreData(WrapFuncCodeCollection inCopy)
	{
		// Restoring from itself is a no-op, and every path returns 0.
		if ((object)inCopy == (object)this)
		{
			return 0;
		}
		// The init flag is copied even when the source has no block, so this collection can become
		// initialized while keeping its own old data.
		this._isInit = inCopy._isInit;
		SPrdPara_Data* source = inCopy._data;
		if (source != null)
		{
			// The source is the first argument and this block the second; the wrappers are then
			// rebuilt to match the copied record count.
			NativeMethods.copySPrdPara_Data(source, this._data);
			if (this._isInit)
			{
				this.setFuncCodes();
			}
		}
		return 0;
	}

	public int ReadCopyDataInfo(int nAmpIndex)
	{
		return NativeMethods.getCopyDataInfo(nAmpIndex, this._data);
	}

	public int ReadCopyHeaderInfo(int nAmpIndex)
	{
		return NativeMethods.readCopyHeaderInfo(nAmpIndex, this._data);
	}

	private void setFuncCodes()
	{
		// An uninitialized collection leaves its current list untouched.
		if (this._isInit)
		{
			this._funcCodes.Clear();
			int sizeAllFuncCode = this.getSizeAllFuncCode();
			if (0 < sizeAllFuncCode)
			{
				long offset = 0L;
				int remaining = sizeAllFuncCode;
				do
				{
					// Record i sits at RECORDS + i * RECORD_SIZE from the block start, e.g. a
					// count of 3 gives offsets RECORDS, RECORDS + RECORD_SIZE and RECORDS + 2 *
					// RECORD_SIZE. A count of zero or less leaves the list empty.
					WrapFuncCode wrapFuncCode = new WrapFuncCode((SPrdSdSy_Data*)((byte*)this._data + offset + NativeMethods.RECORDS), this);
					wrapFuncCode.setDataFormatFacade(this._dataFormat);
					this._funcCodes.Add(wrapFuncCode);
					offset += NativeMethods.RECORD_SIZE;
					remaining--;
				}
				while (remaining != 0);
			}
		}
	}

	public int getModelCode()
	{
		return *(int*)((byte*)this._data + 650);
	}

	public int getRegion()
	{
		return *(int*)((byte*)this._data + 654);
	}

	public double getMaxFrequency()
	{
		return *(double*)((byte*)this._data + 658);
	}

	public double getCapacityValue()
	{
		return *(double*)((byte*)this._data + 666);
	}

	public ushort getKisyuCode()
	{
		return *(ushort*)((byte*)this._data + 678);
	}

	public ushort getVoltage()
	{
		return *(ushort*)((byte*)this._data + 680);
	}

	public ushort getCapacity()
	{
		return *(ushort*)((byte*)this._data + 682);
	}

	public byte getCopyMode()
	{
		return *((byte*)this._data + NativeMethods.COPY_MODE);
	}

	public int getSizeAllFuncCode()
	{
		return *(int*)((byte*)this._data + 2743);
	}

	public int getSizeUsualFuncCode()
	{
		return *(int*)((byte*)this._data + 2747);
	}

	public int getSizeSecretFuncCode()
	{
		return *(int*)((byte*)this._data + 2751);
	}

	public int getSizeSpecialFuncCode()
	{
		return *(int*)((byte*)this._data + 2755);
	}

	public int getUserCancelFlg()
	{
		return *(int*)((byte*)this._data + 2759);
	}

	public int getSizeAllCommData()
	{
		SPrdPara_Data* data = this._data;
		int result;
		if (data != null)
		{
			// Unlike most getters here, this one and getSizeEndCommData return 0 once the block
			// has been freed.
			result = *(int*)((byte*)data + NativeMethods.COMM_ALL);
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public int getSizeEndCommData()
	{
		SPrdPara_Data* data = this._data;
		int result;
		if (data != null)
		{
			result = *(int*)((byte*)data + NativeMethods.COMM_END);
		}
		else
		{
			result = 0;
		}
		return result;
	}

	public uint getCountryCode()
	{
		// The stored int is reinterpreted, so -1 reads as 4294967295; setCountryCode does the
		// reverse.
		return (uint)(*(int*)((byte*)this._data + 2771));
	}

	public int getTreeSelectedIndex()
	{
		return *(int*)((byte*)this._data + 3085);
	}

	public int getNumFuncCodeInitial()
	{
		return *(int*)((byte*)this._data + 5089);
	}

	public void setModelCode(int model)
	{
		*(int*)((byte*)this._data + 650) = model;
	}

	public void setVoltage(ushort voltage)
	{
		*(ushort*)((byte*)this._data + 680) = voltage;
	}

	public void setCapacity(ushort capacity)
	{
		*(ushort*)((byte*)this._data + 682) = capacity;
	}

	public void setUserCancelFlg(int flg)
	{
		*(int*)((byte*)this._data + 2759) = flg;
	}

	public void setCountryCode(uint code)
	{
		*(int*)((byte*)this._data + 2771) = (int)code;
	}

	public void setTreeSelectedIndex(int index)
	{
		*(int*)((byte*)this._data + 3085) = index;
	}

	public void setRegion(int region)
	{
		*(int*)((byte*)this._data + 654) = region;
	}

	public int getFunctionKind()
	{
		return *(int*)((byte*)this._data + 646);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool isInit()
	{
		return this._isInit;
	}

	public SPrdPara_Data* getStruct()
	{
		return this._data;
	}

	public WrapFuncCode[] getTargetNoExistFuncCode()
	{
		int count = *(int*)((byte*)this._data + NativeMethods.TARGET_NO_EXIST);
		List<WrapFuncCode> list = new List<WrapFuncCode>();
		if (0 < count)
		{
			long offset = 0L;
			int remaining = count;
			do
			{
				// These wrappers start at offset 7198 with the same record stride, get no
				// data-format facade and are built anew on each call.
				WrapFuncCode wrapFuncCode = new WrapFuncCode((SPrdSdSy_Data*)((byte*)this._data + offset + 7198L), this);
				list.Add(wrapFuncCode);
				offset += NativeMethods.RECORD_SIZE;
				remaining--;
			}
			while (remaining != 0);
		}
		return list.ToArray();
	}

	public WrapFuncCode[] getOriginNoExistFuncCode()
	{
		int count = *(int*)((byte*)this._data + NativeMethods.ORIGIN_NO_EXIST);
		List<WrapFuncCode> list = new List<WrapFuncCode>();
		if (0 < count)
		{
			long offset = 0L;
			int remaining = count;
			do
			{
				// Same walk as getTargetNoExistFuncCode, but starting at offset 52152202 with the
				// count at ORIGIN_NO_EXIST.
				WrapFuncCode wrapFuncCode = new WrapFuncCode((SPrdSdSy_Data*)((byte*)this._data + offset + 52152202L), this);
				list.Add(wrapFuncCode);
				offset += NativeMethods.RECORD_SIZE;
				remaining--;
			}
			while (remaining != 0);
		}
		return list.ToArray();
	}

	public void clearError()
	{
		NativeMethods.clearErrorCode(this._data);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool isFileSwitchTargetStatus()
	{
		return NativeMethods.isFileSwitchTarget(this._data);
	}

	public int getNotFoundFuncCodeAllSum()
	{
		return *(int*)this._errdata;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsUpDecimalPlace()
	{
		SPrdPara_Data* ptr = this._data;
		double threshold;
		if (*(int*)((byte*)ptr + 674) == 0)
		{
			threshold = 600.0;
		}
		else
		{
			threshold = 7200.0;
		}
		// The max frequency must exceed 600 when the int at offset 674 is 0, or 7200 otherwise.
		// For example, 650 gives true in the first case and false in the second, and exactly 600
		// gives false.
		return *(double*)((byte*)ptr + 658) > threshold;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool SetCopyDataIndex(byte index)
	{
		bool result = false;
		// Only indexes below COPY_SLOTS_MAX are stored; any other index leaves the block unchanged
		// and returns false.
		if (NativeMethods.COPY_SLOTS_MAX > index)
		{
			*((byte*)this._data + NativeMethods.COPY_INDEX) = index;
			result = true;
		}
		return result;
	}

	public byte GetCopyAreaNum()
	{
		return *((byte*)this._data + NativeMethods.COPY_AREA_NUM);
	}

	public string GetModelStr(byte no)
	{
		string result = "";
		if (1 <= no && no <= 3)
		{
			// Numbers 1 to 3 read text at offsets 7021, 7046 and 7071, up to the first zero byte;
			// any other number gives an empty string.
			result = new string((sbyte*)((byte*)this._data + no * 25 + 6996));
		}
		return result;
	}

	public byte GetEnableFuncCode(byte no, [MarshalAs(UnmanagedType.U1)] bool cusFlg)
	{
		byte result = 0;
		if (1 <= no && no <= 3)
		{
			// Numbers 1 to 3 read bytes 7015 to 7017, or 7018 to 7020 when cusFlg is set; any
			// other number gives 0.
			if (!cusFlg)
			{
				result = *((byte*)this._data + no + 7014);
			}
			else
			{
				result = *((byte*)this._data + no + 7017);
			}
		}
		return result;
	}

	public int GetCopyKisyuCodeValue()
	{
		return *(int*)((byte*)this._data + NativeMethods.COPY_KISYU);
	}

	~WrapFuncCodeCollection()
	{
		this.Dispose();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.Destroy();
			return;
		}
		this.FreeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	private bool _isInit;

	/// <summary>
	/// Holds wrappers that point into _data, so they must not be used after FreeNative.
	/// </summary>
	private ArrayList _funcCodes;

	private unsafe SPrdPara_Data* _data;

	/// <summary>
	/// Shared by every wrapper setFuncCodes builds, and destructed and freed only by this
	/// collection.
	/// </summary>
	private unsafe CDataFormatFacade* _dataFormat;

	/// <summary>
	/// A separately allocated list whose first int getNotFoundFuncCodeAllSum returns.
	/// </summary>
	private unsafe NotFoundFuncCodeList* _errdata;
}
