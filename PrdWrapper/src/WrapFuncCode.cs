/*
 * Gives typed read and write access to one function-code record in native memory. Each getter and
 * setter works on a fixed byte offset from _data, so changes land directly in the block the owning
 * collection holds. setValue and checkValue turn user text into a number. They first match the
 * cancel words that the cancel code at offset 5314 allows, then read hex or decimal text.
 * checkValue also tests the record's min and max. Unit and trigger questions go through the parent
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

public unsafe partial class WrapFuncCode
{
	public unsafe WrapFuncCode(SPrdSdSy_Data* data, WrapFuncCodeCollection parent)
	{
		this._data = data;
		this._parent = parent;
	}

	private WrapFuncCode()
	{
	}

	/// <summary>
	/// Text matching an allowed cancel word is stored as CANCEL_VALUE. Hex text becomes an int and
	/// all other text a double, each passed to the numeric setValue overloads. Bad text throws from
	/// int.Parse or double.Parse.
	/// </summary>
	public void setValue(string value, int nInitState)
	{
		if (this.isCancelOff(value) || this.isCancel999(value) || this.isCancelInfinit(value) || this.isCancelTEST(value) || this.isCancelAuto(value) || this.isCancelInherit(value) || this.isCancelCont(value) || this.isCancelOnOff(value))
		{
			this.setValue(NativeMethods.CANCEL_VALUE, nInitState);
			return;
		}
		// Hex is accepted only when the hex flag byte (offset 143) is 1, the byte at offset 138 is
		// 1, or the data format (offset 141) is 17.
		if (*((byte*)this._data + 143) == 1 || *((byte*)this._data + 138) == 1 || *(ushort*)((byte*)this._data + 141) == 17)
		{
			string head = "";
			// Requiring more than two characters keeps a bare "0x" out of the hex path; it then
			// reaches double.Parse and throws.
			if (value.Length > 2)
			{
				head = value.Substring(0, 2);
			}
			if (head == "0x" || head == "0X")
			{
				string hexText = NativeMethods.removeHexHead(value);
				// A decimal point in the hex digits raises its own exception before int.Parse sees
				// the text.
				if (hexText.IndexOf(".") >= 0)
				{
					throw new Exception("小数点付き16進数は使用できません。");
				}
				// For example, if removeHexHead leaves "1F", the value passed on is 31.
				this.setValue(int.Parse(hexText, NumberStyles.HexNumber), nInitState);
				return;
			}
		}
		// NumberStyles.Any with the current culture allows signs, exponents, group separators and
		// currency symbols, so "1,000" gives 1000 where comma is the group separator.
		this.setValue(double.Parse(value, NumberStyles.Any), nInitState);
	}

	/// <summary>
	/// Returns 0 when the text is acceptable and 1 when it is not, and never throws on bad text.
	/// Only "OFF" and "999" count as cancel words here; any other word goes to the number parse.
	/// </summary>
	public unsafe int checkValue(string value)
	{
		if (this.isCancelOff(value))
		{
			return 0;
		}
		if (this.isCancel999(value))
		{
			return 0;
		}
		double number = 0.0;
		// As in setValue, only a value with the 0x head is read as hex.
		if ((*((byte*)this._data + 143) == 1 || *((byte*)this._data + 138) == 1 || *(ushort*)((byte*)this._data + 141) == 17) && value.Length > 2 && (value.StartsWith("0x") || value.StartsWith("0X")))
		{
			string hexText = NativeMethods.removeHexHead(value);
			int hexValue;
			// The hex digits are read as a 32-bit int, so "FFFFFFFF" becomes -1 and is then
			// range-checked as a negative number.
			if (!int.TryParse(hexText, NumberStyles.HexNumber, null, out hexValue))
			{
				return 1;
			}
			number = hexValue;
		}
		else if (!double.TryParse(value, NumberStyles.Any, null, out number))
		{
			return 1;
		}
		byte cancelCode = *((byte*)this._data + 5314);
		// Cancel codes 2, 3 and 5 accept any parsed number without the range test.
		if (cancelCode == 2 || cancelCode == 3 || cancelCode == 5)
		{
			return 0;
		}
		// Both bounds are inclusive: with min 0 and max 400, "400" returns 0 and "400.1" returns
		// 1.
		if (*(double*)((byte*)this._data + 208) <= number && number <= *(double*)((byte*)this._data + 200))
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Each cancel-word test needs the exact, case-sensitive word and one of the listed cancel
	/// codes, e.g. "OFF" counts for codes 4, 5, 11, 12 and 13 but not for code 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelOff(string value)
	{
		if (value == "OFF")
		{
			byte cancelCode = *((byte*)this._data + 5314);
			if (cancelCode == 4 || cancelCode == 5 || cancelCode == 11 || cancelCode == 12 || cancelCode == 13)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelInfinit(string value)
	{
		return value == "Infinit" && *((byte*)this._data + 5314) == 7;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelTEST(string value)
	{
		return value == "Test" && *((byte*)this._data + 5314) == 8;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelAuto(string value)
	{
		if (value == "Auto")
		{
			byte cancelCode = *((byte*)this._data + 5314);
			if (cancelCode == 10 || cancelCode == 16)
			{
				return true;
			}
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelInherit(string value)
	{
		return value == "Inherit" && *((byte*)this._data + 5314) == 15;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelCont(string value)
	{
		return value == "Cont." && *((byte*)this._data + 5314) == 17;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancelOnOff(string value)
	{
		return value == "On/Off" && *((byte*)this._data + 5314) == 18;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool isCancel999(string value)
	{
		// For codes other than 1 and 3, "999" is not a cancel word, so setValue stores it as the
		// number 999.
		if (value == "999")
		{
			byte cancelCode = *((byte*)this._data + 5314);
			if (cancelCode == 1 || cancelCode == 3)
			{
				return true;
			}
		}
		return false;
	}

	public int getChangeFlg()
	{
		return *(int*)((byte*)this._data + 4);
	}

	public ushort getZokusei()
	{
		return *(ushort*)((byte*)this._data + 136);
	}

	public byte getDecimal()
	{
		return *((byte*)this._data + 140);
	}

	public ushort getDataFormat()
	{
		return *(ushort*)((byte*)this._data + 141);
	}

	public byte getHexFlg()
	{
		return *((byte*)this._data + 143);
	}

	public double getDefaltValue()
	{
		return *(double*)((byte*)this._data + 144);
	}

	public double getDefaltValue_JP()
	{
		return *(double*)((byte*)this._data + 152);
	}

	public double getDefaltValue_JE()
	{
		return *(double*)((byte*)this._data + 160);
	}

	public double getDefaltValue_CN()
	{
		return *(double*)((byte*)this._data + 168);
	}

	public double getDefaltValue_EN()
	{
		return *(double*)((byte*)this._data + 176);
	}

	public double getDefaltValue_UX()
	{
		return *(double*)((byte*)this._data + 184);
	}

	public double getDefaltValue_Mitavik()
	{
		return *(double*)((byte*)this._data + 192);
	}

	public double getMaxValue()
	{
		return *(double*)((byte*)this._data + 200);
	}

	public double getMinValue()
	{
		return *(double*)((byte*)this._data + 208);
	}

	public double getStep()
	{
		SPrdSdSy_Data* data = this._data;
		double step = *(double*)((byte*)data + 216);
		// A stored step of 0.0 is replaced by the step GetCommFormatStep gives for the data format
		// at offset 141; any other value is returned as stored.
		if (step == 0.0)
		{
			return NativeMethods.GetCommFormatStep(*(ushort*)((byte*)data + 141));
		}
		return step;
	}

	public byte getDispFlg()
	{
		return *((byte*)this._data + 224);
	}

	public byte getNoChangableWhileDrivingFlg()
	{
		return *((byte*)this._data + 226);
	}

	public byte getReadOnlyFlg()
	{
		return *((byte*)this._data + 227);
	}

	public double getValue()
	{
		return *(double*)((byte*)this._data + 5276);
	}

	public double getCsvValue()
	{
		return *(double*)((byte*)this._data + 5284);
	}

	public double getReadValue()
	{
		return *(double*)((byte*)this._data + 5292);
	}

	public byte getDataCopy()
	{
		return *((byte*)this._data + 5300);
	}

	public int getErrorCode()
	{
		return *(int*)((byte*)this._data + 5301);
	}

	public double getComparisonValue()
	{
		return *(double*)((byte*)this._data + 5305);
	}

	public byte getPrintFlg()
	{
		return *((byte*)this._data + 5313);
	}

	public byte getCancelBitArray()
	{
		return *((byte*)this._data + 5314);
	}

	public int getEditTypeFlg()
	{
		return *(int*)((byte*)this._data + 5315);
	}

	public int getListNum()
	{
		return *(int*)((byte*)this._data + 5319);
	}

	public short getSecret()
	{
		return *(short*)((byte*)this._data + 5323);
	}

	public byte getUserDefineBitArray()
	{
		return *((byte*)this._data + 5325);
	}

	public byte getErrorFlg()
	{
		return *((byte*)this._data + 10326);
	}

	public byte getCommunicationFlg()
	{
		return *((byte*)this._data + 10327);
	}

	public byte getZokuseiReadFlg()
	{
		return *((byte*)this._data + 10333);
	}

	public byte getTuningFlg()
	{
		return *((byte*)this._data + 10334);
	}

	public byte getLockedFlg()
	{
		return *((byte*)this._data + 10335);
	}

	/// <summary>
	/// The count at offset 10341 is read again after each element. A count of zero or less gives an
	/// empty array. The values are consecutive doubles starting at offset 10345.
	/// </summary>
	public unsafe double[] getUnLockValue()
	{
		List<double> list = new List<double>();
		int i = 0;
		SPrdSdSy_Data* data = this._data;
		if (0 < *(int*)((byte*)data + 10341))
		{
			do
			{
				list.Add(*(double*)((byte*)data + i * 8 + 10345));
				i++;
				data = this._data;
			}
			while (i < *(int*)((byte*)data + 10341));
		}
		return list.ToArray();
	}

	public byte getComparisonFlg()
	{
		return *((byte*)this._data + 10425);
	}

	public byte getOperationCode()
	{
		return *((byte*)this._data + 228);
	}

	public void setChangeFlg(int changeFlg)
	{
		*(int*)((byte*)this._data + 4) = changeFlg;
	}

	public void setZokusei(ushort zokusei)
	{
		*(ushort*)((byte*)this._data + 136) = zokusei;
	}

	public void setDecimal(byte @decimal)
	{
		*((byte*)this._data + 140) = @decimal;
	}

	public void setDefaltValue(double value)
	{
		*(double*)((byte*)this._data + 144) = value;
	}

	public unsafe void setDataFormatFacade(CDataFormatFacade* facade)
	{
		this._dataFormatFacade = facade;
	}

	public void setStep(double step)
	{
		*(double*)((byte*)this._data + 216) = step;
	}

	public void setErrorCode(int errCode)
	{
		*(int*)((byte*)this._data + 5301) = errCode;
	}

	public void setPrintFlg(byte flg)
	{
		*((byte*)this._data + 5313) = flg;
	}

	public void setUserDefineBitArray(byte userDefine)
	{
		*((byte*)this._data + 5325) = userDefine;
	}

	public void setEditTypeFlg(int value)
	{
		*(int*)((byte*)this._data + 5315) = value;
	}

	public void setErrorFlg(byte errFlg)
	{
		*((byte*)this._data + 10326) = errFlg;
	}

	public static void ReleaseKwHpTable()
	{
		NativeMethods.releaseKwHpTable();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsKwHpTriggerCode()
	{
		bool result = false;
		WrapFuncCodeCollection parent = this._parent;
		if (parent != null)
		{
			// Passes the parent's model code (the int getModelCode reads) and the text starting at
			// offset 8 of this record; with no parent the answer is false.
			result = NativeMethods.isKwHpTriggerCode(*(int*)((byte*)parent.getStruct() + 650), (sbyte*)((byte*)this._data + 8)) != 0;
		}
		return result;
	}

	public void ChangeUnit()
	{
		// Acts on the parent's whole block, not only this record; a wrapper without a parent
		// throws NullReferenceException here.
		NativeMethods.changeUnit(this._parent.getStruct());
	}

	/// <summary>
	/// Scales the current value, max, min and the seven default values in place, e.g. a max of 400
	/// with multiplier 2 becomes 800. Step, CSV, read and comparison values are left alone.
	/// </summary>
	public void UnitCalculation(double dMultiplier)
	{
		*(double*)((byte*)this._data + 5276) *= dMultiplier;
		*(double*)((byte*)this._data + 200) *= dMultiplier;
		*(double*)((byte*)this._data + 208) *= dMultiplier;
		*(double*)((byte*)this._data + 144) *= dMultiplier;
		*(double*)((byte*)this._data + 152) *= dMultiplier;
		*(double*)((byte*)this._data + 160) *= dMultiplier;
		*(double*)((byte*)this._data + 168) *= dMultiplier;
		*(double*)((byte*)this._data + 176) *= dMultiplier;
		*(double*)((byte*)this._data + 184) *= dMultiplier;
		*(double*)((byte*)this._data + 192) *= dMultiplier;
	}

	public void setCancelFlg(byte byCancelFlg)
	{
		*((byte*)this._data + 5314) = byCancelFlg;
	}

	public byte getPWZokuseiFlg()
	{
		return *((byte*)this._data + 10426);
	}

	public unsafe void setPWZokuseiFlg(byte pwFlg)
	{
		*((byte*)this._data + 10426) = pwFlg;
	}

	public byte getPWCompZokuseiFlag()
	{
		return *((byte*)this._data + 10427);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsUpDecimalPlace()
	{
		if (this._parent == null)
		{
			return false;
		}
		return this._parent.IsUpDecimalPlace();
	}

	/// <summary>
	/// Any nonzero input is stored as 1, so through this setter the byte holds only 0 or 1.
	/// </summary>
	public void setDispFlg(int inFlg)
	{
		if (inFlg == 0)
		{
			*(sbyte*)((byte*)this._data + 224) = 0;
			return;
		}
		*(sbyte*)((byte*)this._data + 224) = 1;
	}

	public void setMaxValue(double inMax)
	{
		*(double*)((byte*)this._data + 200) = inMax;
	}

	public void setMinValue(double inMin)
	{
		*(double*)((byte*)this._data + 208) = inMin;
	}

	public void setSecret(short inSetValue)
	{
		*(short*)((byte*)this._data + 5323) = inSetValue;
	}

	/// <summary>
	/// Points into the owning collection's native block and is not freed here, so it is valid only
	/// while that block stays allocated.
	/// </summary>
	private unsafe SPrdSdSy_Data* _data;

	/// <summary>
	/// Set by the collection in setFuncCodes; the collection, not this wrapper, destructs and frees
	/// it.
	/// </summary>
	private unsafe CDataFormatFacade* _dataFormatFacade;

	private WrapFuncCodeCollection _parent;
}
