using System;
using System.Runtime.InteropServices;

/// <summary>
/// The function-code core that the wrappers call, written in C#. Its records are blocks of
/// unmanaged memory made by New (zeroed) and freed by delete.
///
/// Layout (byte offsets; the first commit's wrappers fix all but those marked "core"):
/// SPrdPara_Data, 156442202 bytes: header fields 646..5092 (model, region, frequencies, sizes,
/// copy slots), target-not-exist list (count +7194, records +7198), origin-not-exist list
/// (count +52152198, records +52152202), function codes (count +2743, records +104297202);
/// each table holds 5000 records of SPrdSdSy_Data, 10429 bytes apart.
/// SPrdSdSy_Data, 10429 bytes: +8 code (zero-terminated), the core's own fields +229 English
/// name (128 bytes), +357 Japanese name (128), +485 unit (32), +517 group (16), +533 kW/HP kind
/// (1 the switch code, 2 a value in kW or HP), all UTF-8 and zero-terminated; the other fields
/// as WrapFuncCode reads them.
/// NotFoundFuncCodeList, 600004 bytes: +0 count.
/// CDataFormatFacade, 12 bytes: +0 pointer to the data format table, +8 its entry count.
/// CDefineFileInfo, 12 bytes: +0 pointer to "file name\0ROM version\0", +8 offset of the version.
/// CDefineFileFilter, 12 bytes: +0 model enum.
/// </summary>
public static unsafe partial class NativeMethods
{
	/// <summary>
	/// Allocates a zeroed block of the given size.
	/// </summary>
	public static void* New(uint size)
	{
		byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)size);
		ulong* words = (ulong*)p;
		uint count = size / 8u;
		for (uint i = 0u; i < count; i++)
		{
			words[i] = 0uL;
		}
		for (uint i = count * 8u; i < size; i++)
		{
			p[i] = 0;
		}
		return p;
	}

	public static void delete(void* p, uint size)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}

	public static void copySPrdPara_Data(SPrdPara_Data* src, SPrdPara_Data* dst)
	{
		Buffer.MemoryCopy(src, dst, 156442202L, 156442202L);
	}

	public static string removeHexHead(string value)
	{
		if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
		{
			return value.Substring(2);
		}
		return value;
	}
}
