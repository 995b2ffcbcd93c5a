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
	}

	/// <summary>
	/// Selects the target country, 0 Japan or 1 overseas: its code is stored, and each code's
	/// default is taken from the country's default column.
	/// </summary>
	public void IniFileSwitchTargetCountry(string cultureName, int countryIndex)
	{
		this.setCountryCode((uint)countryIndex);
		foreach (WrapFuncCode code in this._funcCodes)
		{
			code.setDefaltValue(countryIndex == 0 ? code.getDefaltValue_JP() : code.getDefaltValue_EN());
		}
	}

	private int initInverter(int nInitIndex, int nKisyuIndex, int nAmpIndex, int process)
	{
		// Initialises the drive's function codes: filled with the drive jobs.
		throw new NotImplementedException();
	}
}
