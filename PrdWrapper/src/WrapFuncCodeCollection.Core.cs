using System;
using System.Collections;

public unsafe partial class WrapFuncCodeCollection
{
	/// <summary>
	/// An empty collection: zeroed parameter set and not-found list, no function codes until a
	/// define file, a saved file or a drive fills it.
	/// </summary>
	public WrapFuncCodeCollection()
	{
		this._funcCodes = new ArrayList();
		this._data = (SPrdPara_Data*)NativeMethods.New(156442202u);
		this._errdata = (NotFoundFuncCodeList*)NativeMethods.New(600004u);
		this._dataFormat = (CDataFormatFacade*)NativeMethods.New(12u);
		NativeMethods.ConstructDataFormatFacade(this._dataFormat);
	}

	/// <summary>
	/// The target country: 0 Japan, 1 overseas.
	/// </summary>
	private int _countryIndex = 1;

	/// <summary>
	/// Selects the target country, 0 Japan or 1 overseas: its code is stored, and each code's
	/// default is taken from the country's default column.
	/// </summary>
	public void IniFileSwitchTargetCountry(string cultureName, int countryIndex)
	{
		this._countryIndex = countryIndex;
		this.setCountryCode((uint)countryIndex);
		foreach (WrapFuncCode code in this._funcCodes)
		{
			code.setDefaltValue(countryIndex == 0 ? code.getDefaltValue_JP() : code.getDefaltValue_EN());
		}
	}

	/// <summary>
	/// Fills the collection from a define file (NativeMethods.LoadDefineFile's results); on
	/// success every code holds the default of the target country as its value.
	/// </summary>
	public int LoadDefineFile(string path)
	{
		int result = NativeMethods.LoadDefineFile(path, this._data);
		if (result == NativeMethods.DEFINE_OK)
		{
			this._isInit = true;
			this.setFuncCodes();
			this.IniFileSwitchTargetCountry("", this._countryIndex);
			foreach (WrapFuncCode code in this._funcCodes)
			{
				code.setValue(code.getDefaltValue(), 1);
			}
		}
		return result;
	}

	/// <summary>
	/// Initialises the drive's function codes (data initialization of the kind nInitIndex).
	/// </summary>
	private int initInverter(int nInitIndex, int nKisyuIndex, int nAmpIndex, int process)
	{
		return NativeMethods.initFuncCodes(nInitIndex, nAmpIndex);
	}
}
