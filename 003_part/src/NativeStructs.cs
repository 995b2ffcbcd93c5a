using System.Runtime.InteropServices;

// The trace core's records, opaque: the wrappers reach their fields by byte offset, and the
// size of each block is its struct's size.

/// <summary>
/// Trace command: the last field the wrapper touches is BitShift, bytes 698 to 709.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 710)]
public struct stTRACECOMMANDPRM
{
}

/// <summary>
/// Trace-back bank read info: seven item arrays of 255, the last (FileExistInfoData) at 3582.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 3837)]
public struct stTRACE_BACK_BANK_READ_INFO
{
}

public struct LTRSMEMTBL
{
}

public struct tagTRC_DATA
{
}

public struct tagDGT_DATA
{
}

public struct tagGGT_DATA
{
}
