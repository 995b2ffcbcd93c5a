public unsafe partial class WrapElapsedTime
{
    private void FreeNative()
    {
        CElapsedTime* ptr = this.m_pInstance;
        if (ptr != null)
        {
            NativeMethods.delete((void*)ptr, (uint)sizeof(CElapsedTime));
            this.m_pInstance = null;
        }
    }
}
