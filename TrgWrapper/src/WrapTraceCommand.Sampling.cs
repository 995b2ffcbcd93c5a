public partial class WrapTraceCommand
{
	/// <summary>
	/// The sampling period of a real-time trace in ms (core field +240, NativeStructs.cs).
	/// </summary>
	public unsafe int SamplingTime
	{
		get
		{
			return *(int*)((byte*)data + Module1.SAMPLING);
		}
		set
		{
			*(int*)((byte*)data + Module1.SAMPLING) = value;
		}
	}
}
