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

	public void IniFileSwitchTargetCountry(string cultureName, int countryIndex)
	{
		// Selects the default column of the country: filled with the define files.
		throw new NotImplementedException();
	}

	private int initInverter(int nInitIndex, int nKisyuIndex, int nAmpIndex, int process)
	{
		// Initialises the drive's function codes: filled with the drive jobs.
		throw new NotImplementedException();
	}
}
