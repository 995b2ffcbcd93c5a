using System.Runtime.InteropServices;

// The trace core's records, opaque: the wrappers reach their fields by byte offset, and the
// size of each block is its struct's size.
//
// Fields the core adds in unused places of stTRACECOMMANDPRM: +228 the address of the command's
// trace-back bank read info (stTRACE_BACK_BANK_READ_INFO*, set by WrapTraceCommand), +240 int
// the sampling period in ms, +674 int the drive's history capacity a channel (samples). Channel
// slot i of the command: 0 to 7 analog, 8 to 23 digital; FuncCodeAddress(i) is the letter of
// the traced code's group (0: slot unused), FuncCodeNumber(i) its number, FuncCodeBitPosition(i)
// the bit of a digital channel, CommunicationID(i) the station it is read from.
//
// The trace buffer tagTRC_DATA: +0 int samples held, +4 int analog channels, +8 int digital
// channels, +12 int capacity (samples), +16 int sampling period in ms, +20 int index of the
// trigger sample (-1 none), +24 long start time (DateTime ticks); from +32 one record of 34 bytes
// a sample: 8 floats (the analog channels' raw values), then a ushort of the digital channels'
// bits. tagDGT_DATA and tagGGT_DATA: +0 int samples, from +4 one byte a sample: the level of
// one digital channel, and 1 where that level lasted one sample only (a glitch).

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
