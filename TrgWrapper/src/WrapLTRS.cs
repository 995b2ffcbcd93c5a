/*
 * Owns one natively allocated LTRSMEMTBL, sized from the struct, and hands its pointer out through
 * GetReference. Both Dispose paths end in FreeNative, which frees the table and nulls the pointer,
 * so a second Dispose does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class WrapLTRS : IDisposable
{
	private unsafe LTRSMEMTBL* data;

	public unsafe WrapLTRS()
	{
		data = (LTRSMEMTBL*)Module1.New(sizeof(LTRSMEMTBL));
	}

	private void Destroy()
	{
		FreeNative();
	}

	private unsafe void FreeNative()
	{
		LTRSMEMTBL* ptr = data;
		if (ptr != null)
		{
			Module1.delete(ptr);
		}
		data = null;
	}

	public unsafe LTRSMEMTBL* GetReference()
	{
		return data;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
			return;
		}
		FreeNative();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
