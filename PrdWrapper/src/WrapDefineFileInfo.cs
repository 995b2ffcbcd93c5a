/*
 * Holds a file name and ROM version in a native object that the internal constructor allocates and
 * constructs. The properties read both values back from native memory on every call. FreeNative
 * destructs and frees the object once and nulls the pointer, so Dispose and the finalizer can both
 * run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public unsafe class WrapDefineFileInfo : IDisposable
{
    private CDefineFileInfo* m_pInstance;
    public string FileName
    {
        get
        {
            CDefineFileInfo* ptr = this.m_pInstance;
            string result;
            if (ptr != null)
            {
                result = new string(NativeMethods.GetFileName(ptr));
            }
            else
            {
                // After disposal the pointer is null, so both properties return empty strings
                // instead of reading freed memory.
                result = string.Empty;
            }
            return result;
        }
    }

    public string RomVer
    {
        get
        {
            CDefineFileInfo* ptr = this.m_pInstance;
            string result;
            if (ptr != null)
            {
                result = new string(NativeMethods.GetRomVer(ptr));
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }
    }

    private WrapDefineFileInfo()
    {
    }

    internal WrapDefineFileInfo(string fileName, string romVer)
    {
        this.m_pInstance = (CDefineFileInfo*)NativeMethods.New(12u);
        NativeMethods.ConstructDefineFileInfo(this.m_pInstance, fileName, romVer);
    }

    ~WrapDefineFileInfo()
    {
        this.Dispose();
    }

    private void Destroy()
    {
        this.FreeNative();
    }

    private void FreeNative()
    {
        CDefineFileInfo* ptr = this.m_pInstance;
        if (ptr != null)
        {
            NativeMethods.DestructDefineFileInfo(ptr);
            NativeMethods.delete(ptr, 12u);
            this.m_pInstance = null;
        }
    }

    [SpecialName]
    internal unsafe static CDefineFileInfo* op_Explicit(WrapDefineFileInfo wrap)
    {
        // Yields null once the object is disposed; a null wrap throws NullReferenceException on
        // the field read.
        return wrap.m_pInstance;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.Destroy();
            return;
        }
        // Both branches end in FreeNative, since Destroy only forwards to it.
        this.FreeNative();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
