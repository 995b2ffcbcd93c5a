public unsafe partial class WrapElapsedTime
{
    /// <summary>
    /// Starts measuring at once.
    /// </summary>
    public WrapElapsedTime()
    {
        // Allocates exactly sizeof(CElapsedTime) bytes through NativeMethods.New, and FreeNative
        // hands the same size back to NativeMethods.delete.
        this.m_pInstance = (CElapsedTime*)NativeMethods.New((uint)sizeof(CElapsedTime));
        this.m_pInstance->StartTicks = System.Diagnostics.Stopwatch.GetTimestamp();
    }

    /// <summary>
    /// Milliseconds since the start.
    /// </summary>
    public double Milliseconds
    {
        // Converts the tick difference to milliseconds. For example, with a Frequency of
        // 10,000,000 and 25,000 elapsed ticks, the result is 25,000 × 1000.0 / 10,000,000 = 2.5
        // ms.
        get { return (System.Diagnostics.Stopwatch.GetTimestamp() - this.m_pInstance->StartTicks) * 1000.0 / System.Diagnostics.Stopwatch.Frequency; }
    }

    private void FreeNative()
    {
        CElapsedTime* ptr = this.m_pInstance;
        if (ptr != null)
        {
            NativeMethods.delete(ptr, (uint)sizeof(CElapsedTime));
            // Nulling the pointer makes a repeated FreeNative call do nothing.
            this.m_pInstance = null;
        }
    }
}
