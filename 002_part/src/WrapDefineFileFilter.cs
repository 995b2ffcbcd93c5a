using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Owns one native CDefineFileFilter; SearchDirectory is a managed field and survives disposal.
/// </summary>
public unsafe class WrapDefineFileFilter : IDisposable
{
    private unsafe CDefineFileFilter* m_pInstance;
    private string m_strSearchDirectory;
    public string SearchDirectory
    {
        get
        {
            return this.m_strSearchDirectory;
        }
    }

    private WrapDefineFileFilter()
    {
    }

    public WrapDefineFileFilter(int nKisyuEnum)
    {
        // Finds the model's define-file folder: filled with the define files.
        throw new NotImplementedException();
    }

    public WrapDefineFileInfo[] SearchDefineFiles()
    {
        throw new NotImplementedException();
    }

    ~WrapDefineFileFilter()
    {
        this.Dispose();
    }

    private void Destroy()
    {
        this.FreeNative();
    }

    private void FreeNative()
    {
        CDefineFileFilter* ptr;
        // Both Dispose branches end here, and nulling the pointer makes repeated calls harmless.
        CDefineFileFilter* ptr2 = this.m_pInstance;
        if (ptr2 != null)
        {
            ptr = ptr2;
            // Destructor first, then delete, matching how the native object was constructed.
            NativeMethods.DestructDefineFileFilter(ptr);
            NativeMethods.delete((void*)ptr, 12u);
            this.m_pInstance = null;
        }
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
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
