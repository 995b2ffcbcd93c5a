// The native core's records, opaque: the wrappers reach their fields by byte offset
// (the offsets and sizes are listed in NativeMethods.cs).

public struct SPrdPara_Data
{
}

public struct SPrdSdSy_Data
{
}

public struct NotFoundFuncCodeList
{
}

public struct CDataFormatFacade
{
}

public struct CDefineFileFilter
{
}

public struct CDefineFileInfo
{
}

/// <summary>
/// A stopwatch of the core: the tick count (Stopwatch) at its start.
/// </summary>
public struct CElapsedTime
{
	public long StartTicks;
}
