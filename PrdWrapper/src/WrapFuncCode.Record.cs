using System.Threading;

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

	/// <summary>
	/// The name in the language of the user interface.
	/// </summary>
	public string getName()
	{
		return NativeMethods.GetName(this._data, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja");
	}

	public string getUnit()
	{
		return NativeMethods.GetUnit(this._data);
	}

	public string getGroup()
	{
		return NativeMethods.GetGroup(this._data);
	}

	/// <summary>
	/// Stores a value. With nInitState 1 it is the value read from the drive or a file: it becomes
	/// the read value and the code is unchanged; otherwise the code is marked changed while the
	/// value differs from the read value.
	/// </summary>
	public void setValue(double value, int nInitState)
	{
		*(double*)((byte*)this._data + 5276) = value;
		if (nInitState == 1)
		{
			*(double*)((byte*)this._data + 5292) = value;
			*(int*)((byte*)this._data + 4) = 0;
		}
		else
		{
			*(int*)((byte*)this._data + 4) = value != *(double*)((byte*)this._data + 5292) ? 1 : 0;
		}
	}

	/// <summary>
	/// Stores raw 16-bit drive data, turned into a value by the code's data format.
	/// </summary>
	public void setValueUInt16(ushort value, int nInitState)
	{
		this.setValue(NativeMethods.FormatRawToValue(this._dataFormatFacade, this.getDataFormat(), value), nInitState);
	}
}
