using System;

public unsafe partial class WrapFuncCode
{
	public enum EditFlg
	{
		SelectFlg = 1,
		SelectHistoryFlg
	}

	public string getCode()
	{
		return new string((sbyte*)((byte*)this._data + 8));
	}

	public string getName()
	{
		return new string((sbyte*)((byte*)this._data + 229));
	}

	public void setValue(double value, int nInitState)
	{
		*(double*)((byte*)this._data + 5276) = value;
	}

	public void setValueUInt16(ushort value, int nInitState)
	{
		// Raw drive data is turned into a value through the data format: filled with the sheets.
		throw new NotImplementedException();
	}
}
