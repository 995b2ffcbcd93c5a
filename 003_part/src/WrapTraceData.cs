using System;

/// <summary>
/// The trace buffer of one trace form; the mode is the form's TRACE_MODE (RTM, HIM or TBM).
/// </summary>
public class WrapTraceData
{
	private int traceMode;

	public WrapTraceData(Enum mode)
	{
		traceMode = Convert.ToInt32(mode);
	}
}

/// <summary>
/// The digital channels separated out of a trace buffer.
/// </summary>
public class WrapTraceDigitalDataArea
{
}

/// <summary>
/// The glitches of the digital channels separated out of a trace buffer.
/// </summary>
public class WrapTraceDigitalGritchArea
{
}
