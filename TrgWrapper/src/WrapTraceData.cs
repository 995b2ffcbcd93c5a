using System;

/// <summary>
/// The trace buffer of one trace form (tagTRC_DATA, layout in NativeStructs.cs); the mode is the
/// form's TRACE_MODE (RTM, HIM or TBM). Fetch copies the core's samples of the trace type into
/// it; a trace file is read into it with Allocate and the setters.
/// </summary>
public unsafe class WrapTraceData : IDisposable
{
	private int traceMode;

	private tagTRC_DATA* data;

	private uint size;

	public WrapTraceData(Enum mode)
	{
		traceMode = Convert.ToInt32(mode);
		Allocate(0);
	}

	/// <summary>
	/// The core's trace type of the mode: RTM real-time (1), HIM historical (0), TBM trace-back (2).
	/// </summary>
	public int TraceType
	{
		get { return traceMode == 0 ? WrapTraceCommand.Trace.RealTime : traceMode == 1 ? WrapTraceCommand.Trace.Histrical : WrapTraceCommand.Trace.TraceBack; }
	}

	/// <summary>
	/// An empty buffer for capacity samples.
	/// </summary>
	public void Allocate(int capacity)
	{
		Free();
		size = (uint)(Module1.TRC_HEADER + capacity * Module1.TRC_RECORD);
		data = (tagTRC_DATA*)Module1.New((int)size);
		*(int*)((byte*)data + 12) = capacity;
		*(int*)((byte*)data + 20) = -1;
	}

	/// <summary>
	/// Copies the core's samples of this trace type into the buffer, made large enough for
	/// capacity samples; the number of samples, -1 when the core has none.
	/// </summary>
	public int Fetch(TrgAdaptor adaptor, int capacity)
	{
		if (Capacity != capacity)
		{
			Allocate(capacity);
		}
		return adaptor.getTraceDataArea_RTM(TraceType, data, size);
	}

	public tagTRC_DATA* GetReference()
	{
		return data;
	}

	private int* Header
	{
		get { return (int*)data; }
	}

	public int Count
	{
		get { return Header[0]; }
		set { Header[0] = Math.Min(value, Capacity); }
	}

	public int NumberOfAnalog
	{
		get { return Header[1]; }
		set { Header[1] = value; }
	}

	public int NumberOfDigital
	{
		get { return Header[2]; }
		set { Header[2] = value; }
	}

	public int Capacity
	{
		get { return Header[3]; }
	}

	public int SamplingTime
	{
		get { return Header[4]; }
		set { Header[4] = value; }
	}

	public int TriggerIndex
	{
		get { return Header[5]; }
		set { Header[5] = value; }
	}

	public DateTime StartTime
	{
		get { return new DateTime(*(long*)((byte*)data + 24)); }
		set { *(long*)((byte*)data + 24) = value.Ticks; }
	}

	private byte* Record(int sample)
	{
		return (byte*)data + Module1.TRC_HEADER + sample * Module1.TRC_RECORD;
	}

	/// <summary>
	/// The raw value of analog channel ch in a sample.
	/// </summary>
	public float GetAnalog(int sample, int ch)
	{
		return ((float*)Record(sample))[ch];
	}

	public void SetAnalog(int sample, int ch, float value)
	{
		((float*)Record(sample))[ch] = value;
	}

	/// <summary>
	/// The bits of the digital channels in a sample, channel n in bit n.
	/// </summary>
	public ushort GetDigital(int sample)
	{
		return *(ushort*)(Record(sample) + 32);
	}

	public void SetDigital(int sample, ushort bits)
	{
		*(ushort*)(Record(sample) + 32) = bits;
	}

	private void Free()
	{
		if (data != null)
		{
			Module1.delete(data, size);
			data = null;
		}
	}

	public void Dispose()
	{
		Free();
		GC.SuppressFinalize(this);
	}

	~WrapTraceData()
	{
		Free();
	}
}

/// <summary>
/// One digital channel separated out of a trace buffer (tagDGT_DATA): its level in each sample.
/// </summary>
public unsafe class WrapTraceDigitalDataArea : IDisposable
{
	protected byte* data;

	private int capacity = -1;

	/// <summary>
	/// A block for the samples of a trace buffer.
	/// </summary>
	protected void Allocate(int samples)
	{
		if (samples != capacity)
		{
			Free();
			data = (byte*)Module1.New(4 + Math.Max(samples, 1));
			capacity = samples;
		}
	}

	/// <summary>
	/// Separates digital channel ch of the buffer into this area and the glitch area; the number
	/// of samples.
	/// </summary>
	public int Separate(TrgAdaptor adaptor, WrapTraceData trace, int ch, WrapTraceDigitalGritchArea glitches)
	{
		Allocate(trace.Capacity);
		glitches.Allocate(trace.Capacity);
		return adaptor.trgDigitalMemSeparation_RTM(trace.GetReference(), ch, (tagDGT_DATA*)data, (tagGGT_DATA*)glitches.data);
	}

	public int Count
	{
		get { return data == null ? 0 : *(int*)data; }
	}

	public byte this[int sample]
	{
		get { return data[4 + sample]; }
	}

	private void Free()
	{
		if (data != null)
		{
			Module1.delete(data);
			data = null;
		}
	}

	public void Dispose()
	{
		Free();
		GC.SuppressFinalize(this);
	}

	~WrapTraceDigitalDataArea()
	{
		Free();
	}
}

/// <summary>
/// The glitches of one digital channel (tagGGT_DATA): 1 where a level lasted one sample only.
/// </summary>
public unsafe class WrapTraceDigitalGritchArea : WrapTraceDigitalDataArea
{
	internal new void Allocate(int samples)
	{
		base.Allocate(samples);
	}
}
