/*
 * Releases the native CElapsedTime this wrapper holds, whether through Dispose or the finalizer;
 * every path ends in FreeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public unsafe partial class WrapElapsedTime : IDisposable
{
    private CElapsedTime* m_pInstance;
    ~WrapElapsedTime()
    {
        this.Dispose();
    }

    private void Destroy()
    {
        this.FreeNative();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.FreeNative();
            return;
        }
        this.FreeNative();
    }

    public void Dispose()
    {
        // Suppressing finalization after the explicit release keeps the finalizer from running the
        // release a second time.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
