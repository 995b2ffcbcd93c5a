/*
 * Finds a model's define files. The constructor builds a native filter for the model number and
 * asks it once for the folder. SearchDefineFiles then reads each .def file in that folder and
 * keeps those that have a RomVer key. Native memory is freed by FreeNative, which both Dispose and
 * the finalizer reach; it nulls the pointer, so later calls do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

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

    /// <summary>
    /// A filter for the define files of one model.
    /// </summary>
    public WrapDefineFileFilter(int nKisyuEnum)
    {
        this.m_pInstance = (CDefineFileFilter*)NativeMethods.New(12u);
        NativeMethods.ConstructDefineFileFilter(this.m_pInstance, nKisyuEnum);
        // The folder is read only here, so SearchDirectory and every later search keep this path
        // for the object's whole life.
        this.m_strSearchDirectory = NativeMethods.DefineFileFolder(this.m_pInstance);
    }

    /// <summary>
    /// The model's define files with their ROM versions, by file name; none when the folder is
    /// missing, and files that are not define files are left out.
    /// </summary>
    public WrapDefineFileInfo[] SearchDefineFiles()
    {
        System.Collections.Generic.List<WrapDefineFileInfo> found = new System.Collections.Generic.List<WrapDefineFileInfo>();
        if (System.IO.Directory.Exists(this.m_strSearchDirectory))
        {
            string[] files = System.IO.Directory.GetFiles(this.m_strSearchDirectory, "*.def");
            // An ordinal, case-insensitive sort makes the result order independent of the file
            // system, e.g. b.def and A.def come back as A.def then b.def.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                NativeMethods.DefineFile define = NativeMethods.ReadDefineFile(file);
                // A file that ReadDefineFile returns as null, or that lacks a RomVer key, is
                // skipped rather than stopping the search.
                if (define != null && define.Keys.ContainsKey("RomVer"))
                {
                    // Each info holds its own native memory, so the caller owns every returned
                    // element and should dispose it.
                    found.Add(new WrapDefineFileInfo(System.IO.Path.GetFileName(file), define.Keys["RomVer"]));
                }
            }
        }
        return found.ToArray();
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
        CDefineFileFilter* ptr = this.m_pInstance;
        if (ptr != null)
        {
            NativeMethods.DestructDefineFileFilter(ptr);
            // The size passed matches the 12 bytes allocated in the constructor, and destruction
            // runs before the memory is freed.
            NativeMethods.delete(ptr, 12u);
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
