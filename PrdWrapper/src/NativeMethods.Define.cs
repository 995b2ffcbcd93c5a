using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The core's define files, data formats and kW/HP table.
///
/// A define file (*.def, UTF-8) lists a model's function codes for one ROM version:
///   [Define] Model=..., RomVer=...
///   [Codes] then one line a code:
///   Code|Group|Name|Japanese name|Format|Min|Max|Step|Default|JP|JE|CN|EN|UX|Mitavik|Cancel|Flags|Unit
/// Format: 0-3 unsigned and 4-7 signed with (format % 4) decimals, 17 hexadecimal. Flags: H hex,
/// R read-only, D not changeable while driving, S secret, C customizable logic, N not shown,
/// E a selection, K the kW/HP switch, W a value in kW or HP.
/// Define files lie in DefineFolder/&lt;model enum&gt;/.
/// </summary>
public static unsafe partial class NativeMethods
{
	internal const int RECORD_SIZE = 10429;
	private const int RECORD_COUNT = 5000;
	internal const int RECORDS = 104297202;
	private const int NAME_EN = 229;
	private const int NAME_JA = 357;
	private const int NAME_SIZE = 128;
	private const int UNIT = 485;
	private const int UNIT_SIZE = 32;
	private const int GROUP = 517;
	private const int GROUP_SIZE = 16;
	private const int KWHP_KIND = 533;

	/// <summary>
	/// The kW/HP unit the values of a parameter set are in (0 kW, 1 HP): SPrdPara_Data +5093.
	/// </summary>
	private const int KWHP_UNIT = 5093;

	private const double KW_PER_HP = 0.7457;

	/// <summary>
	/// Results of LoadDefineFile: loaded, not a define file, missing.
	/// </summary>
	public const int DEFINE_OK = 0;
	public const int DEFINE_ILLEGAL = 1;
	public const int DEFINE_MISSING = 3;

	/// <summary>
	/// The folder of the define files of the region in use; the application sets it at start.
	/// </summary>
	public static string DefineFolder { get; set; }

	/// <summary>
	/// The data formats: the step of one raw count and whether raw data is signed.
	/// </summary>
	private static readonly ushort[] FormatCodes = { 0, 1, 2, 3, 4, 5, 6, 7, 17 };

	private static double FormatStep(ushort format)
	{
		return format < 8 ? Math.Pow(10.0, -(format % 4)) : 1.0;
	}

	private static bool FormatSigned(ushort format)
	{
		return format >= 4 && format < 8;
	}

	/// <summary>
	/// The step of one raw count of a data format; 1 for a format the table does not know.
	/// </summary>
	public static double GetCommFormatStep(ushort dataFormat)
	{
		return Array.IndexOf(FormatCodes, dataFormat) >= 0 ? FormatStep(dataFormat) : 1.0;
	}

	/// <summary>
	/// Builds the facade's table: format code (2 bytes), signed (1 byte), step (8 bytes) per entry.
	/// </summary>
	public static void ConstructDataFormatFacade(CDataFormatFacade* p)
	{
		byte* table = (byte*)Marshal.AllocHGlobal(FormatCodes.Length * 11);
		for (int i = 0; i < FormatCodes.Length; i++)
		{
			*(ushort*)(table + i * 11) = FormatCodes[i];
			table[i * 11 + 2] = (byte)(FormatSigned(FormatCodes[i]) ? 1 : 0);
			*(double*)(table + i * 11 + 3) = FormatStep(FormatCodes[i]);
		}
		*(byte**)p = table;
		*(int*)((byte*)p + 8) = FormatCodes.Length;
	}

	public static void DestructDataFormatFacade(CDataFormatFacade* p)
	{
		Marshal.FreeHGlobal((IntPtr)(*(byte**)p));
		*(byte**)p = null;
		*(int*)((byte*)p + 8) = 0;
	}

	/// <summary>
	/// The value of raw 16-bit drive data in a data format, through the facade's table; a format
	/// the table lacks reads as unsigned counts.
	/// </summary>
	public static double FormatRawToValue(CDataFormatFacade* facade, ushort dataFormat, ushort raw)
	{
		byte* table = facade == null ? null : *(byte**)facade;
		int count = facade == null ? 0 : *(int*)((byte*)facade + 8);
		for (int i = 0; i < count; i++)
		{
			if (*(ushort*)(table + i * 11) == dataFormat)
			{
				double counts = table[i * 11 + 2] != 0 ? (short)raw : raw;
				return Math.Round(counts * *(double*)(table + i * 11 + 3), 6);
			}
		}
		return raw;
	}

	private static void PutString(byte* target, int size, string text)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
		int length = Math.Min(bytes.Length, size - 1);
		Marshal.Copy(bytes, 0, (IntPtr)target, length);
		target[length] = 0;
	}

	internal static string GetString(byte* source)
	{
		int length = 0;
		while (source[length] != 0)
		{
			length++;
		}
		return new string((sbyte*)source, 0, length, Encoding.UTF8);
	}

	/// <summary>
	/// Reads a define file: its [Define] keys and its code lines; null when it is not one.
	/// </summary>
	internal static DefineFile ReadDefineFile(string path)
	{
		DefineFile file = new DefineFile();
		string section = "";
		foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line[0] == ';')
			{
				continue;
			}
			if (line[0] == '[')
			{
				section = line;
			}
			else if (section == "[Define]" && line.IndexOf('=') > 0)
			{
				file.Keys[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
			}
			else if (section == "[Codes]")
			{
				string[] cells = line.Split('|');
				if (cells.Length < 18)
				{
					return null;
				}
				file.Codes.Add(cells);
			}
		}
		return file.Keys.ContainsKey("Model") && file.Codes.Count > 0 ? file : null;
	}

	internal class DefineFile
	{
		public readonly Dictionary<string, string> Keys = new Dictionary<string, string>();

		public readonly List<string[]> Codes = new List<string[]>();
	}

	private static double Number(string text)
	{
		return text.Length == 0 ? 0.0 : double.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Fills the parameter set's function-code records from a define file; the values take the
	/// default of the first default column. The kW/HP codes of the model (+650) are recorded.
	/// </summary>
	public static int LoadDefineFile(string path, SPrdPara_Data* data)
	{
		if (!File.Exists(path))
		{
			return DEFINE_MISSING;
		}
		DefineFile file;
		try
		{
			file = ReadDefineFile(path);
		}
		catch (IOException)
		{
			return DEFINE_MISSING;
		}
		if (file == null || file.Codes.Count > RECORD_COUNT)
		{
			return DEFINE_ILLEGAL;
		}
		byte* records = (byte*)data + RECORDS;
		int secret = 0;
		int special = 0;
		string trigger = null;
		List<string> unitCodes = new List<string>();
		try
		{
			for (int i = 0; i < file.Codes.Count; i++)
			{
				string[] c = file.Codes[i];
				byte* r = records + (long)i * RECORD_SIZE;
				Clear(r, RECORD_SIZE);
				ushort format = ushort.Parse(c[4], CultureInfo.InvariantCulture);
				string flags = c[16];
				PutString(r + 8, 128, c[0]);
				PutString(r + GROUP, GROUP_SIZE, c[1]);
				PutString(r + NAME_EN, NAME_SIZE, c[2]);
				PutString(r + NAME_JA, NAME_SIZE, c[3].Length > 0 ? c[3] : c[2]);
				PutString(r + UNIT, UNIT_SIZE, c[17]);
				*(ushort*)(r + 141) = format;
				r[140] = (byte)(format < 8 ? format % 4 : 0);
				r[143] = (byte)(format == 17 || flags.Contains("H") ? 1 : 0);
				*(double*)(r + 208) = Number(c[5]);
				*(double*)(r + 200) = Number(c[6]);
				*(double*)(r + 216) = Number(c[7]);
				for (int d = 0; d < 7; d++)
				{
					*(double*)(r + 144 + d * 8) = Number(c[8 + d]);
				}
				*(double*)(r + 5276) = *(double*)(r + 144);
				r[5314] = byte.Parse(c[15].Length == 0 ? "0" : c[15], CultureInfo.InvariantCulture);
				r[224] = (byte)(flags.Contains("N") ? 0 : 1);
				r[226] = (byte)(flags.Contains("D") ? 1 : 0);
				r[227] = (byte)(flags.Contains("R") ? 1 : 0);
				*(short*)(r + 5323) = (short)(flags.Contains("S") ? 1 : 0);
				r[5325] = (byte)(flags.Contains("C") ? 1 : 0);
				*(int*)(r + 5315) = flags.Contains("E") ? 1 : 0;
				r[KWHP_KIND] = (byte)(flags.Contains("K") ? 1 : flags.Contains("W") ? 2 : 0);
				secret += flags.Contains("S") ? 1 : 0;
				special += flags.Contains("C") ? 1 : 0;
				if (flags.Contains("K"))
				{
					trigger = c[0];
				}
				if (flags.Contains("W"))
				{
					unitCodes.Add(c[0]);
				}
			}
		}
		catch (FormatException)
		{
			return DEFINE_ILLEGAL;
		}
		*(int*)((byte*)data + 2743) = file.Codes.Count;
		*(int*)((byte*)data + 2747) = file.Codes.Count - secret - special;
		*(int*)((byte*)data + 2751) = secret;
		*(int*)((byte*)data + 2755) = special;
		*(int*)((byte*)data + KWHP_UNIT) = 0;
		int romVer;
		*(int*)((byte*)data + DEFINE_ROM) = int.TryParse(file.Keys.ContainsKey("RomVer") ? file.Keys["RomVer"] : "", NumberStyles.Integer, CultureInfo.InvariantCulture, out romVer) ? romVer : 0;
		*(int*)((byte*)data + CURRENT_RATING) = 0;
		if (trigger != null)
		{
			kwHpTable[*(int*)((byte*)data + 650)] = trigger;
		}
		return DEFINE_OK;
	}

	private static void Clear(byte* start, int length)
	{
		for (int i = 0; i < length; i++)
		{
			start[i] = 0;
		}
	}

	// Define file lists of a model.

	public static void ConstructDefineFileFilter(CDefineFileFilter* p, int nKisyuEnum)
	{
		*(int*)p = nKisyuEnum;
	}

	public static void DestructDefineFileFilter(CDefineFileFilter* p)
	{
		*(int*)p = 0;
	}

	/// <summary>
	/// The folder of the define files of the filter's model.
	/// </summary>
	public static string DefineFileFolder(CDefineFileFilter* p)
	{
		return Path.Combine(DefineFolder ?? "", (*(int*)p).ToString(CultureInfo.InvariantCulture));
	}

	public static void ConstructDefineFileInfo(CDefineFileInfo* p, string fileName, string romVer)
	{
		byte[] name = Encoding.UTF8.GetBytes(fileName);
		byte[] rom = Encoding.UTF8.GetBytes(romVer);
		byte* text = (byte*)Marshal.AllocHGlobal(name.Length + rom.Length + 2);
		Marshal.Copy(name, 0, (IntPtr)text, name.Length);
		text[name.Length] = 0;
		Marshal.Copy(rom, 0, (IntPtr)(text + name.Length + 1), rom.Length);
		text[name.Length + 1 + rom.Length] = 0;
		*(byte**)p = text;
		*(int*)((byte*)p + 8) = name.Length + 1;
	}

	public static sbyte* GetFileName(CDefineFileInfo* p)
	{
		return *(sbyte**)p;
	}

	public static sbyte* GetRomVer(CDefineFileInfo* p)
	{
		return *(sbyte**)p + *(int*)((byte*)p + 8);
	}

	public static void DestructDefineFileInfo(CDefineFileInfo* p)
	{
		Marshal.FreeHGlobal((IntPtr)(*(byte**)p));
		*(byte**)p = null;
	}

	// The kW/HP table: the switch code of each model code.

	private static readonly Dictionary<int, string> kwHpTable = new Dictionary<int, string>();

	public static int isKwHpTriggerCode(int modelCode, sbyte* code)
	{
		string trigger;
		return kwHpTable.TryGetValue(modelCode, out trigger) && trigger == new string(code) ? 1 : 0;
	}

	public static void releaseKwHpTable()
	{
		kwHpTable.Clear();
	}

	/// <summary>
	/// Converts the values in kW or HP to the unit the switch code now selects (0 kW, 1 HP): value,
	/// range and defaults scale together.
	/// </summary>
	public static void changeUnit(SPrdPara_Data* data)
	{
		byte* records = (byte*)data + RECORDS;
		int count = *(int*)((byte*)data + 2743);
		int wanted = -1;
		for (int i = 0; i < count && wanted < 0; i++)
		{
			byte* r = records + (long)i * RECORD_SIZE;
			if (r[KWHP_KIND] == 1)
			{
				wanted = *(double*)(r + 5276) != 0.0 ? 1 : 0;
			}
		}
		int current = *(int*)((byte*)data + KWHP_UNIT);
		if (wanted < 0 || wanted == current)
		{
			return;
		}
		double factor = wanted == 1 ? 1.0 / KW_PER_HP : KW_PER_HP;
		for (int i = 0; i < count; i++)
		{
			byte* r = records + (long)i * RECORD_SIZE;
			if (r[KWHP_KIND] == 2)
			{
				foreach (int offset in new[] { 5276, 200, 208, 144, 152, 160, 168, 176, 184, 192 })
				{
					*(double*)(r + offset) = Math.Round(*(double*)(r + offset) * factor, r[140]);
				}
			}
		}
		*(int*)((byte*)data + KWHP_UNIT) = wanted;
	}

	// Names, units and groups of the core's records.

	public static string GetName(SPrdSdSy_Data* record, bool japanese)
	{
		return GetString((byte*)record + (japanese ? NAME_JA : NAME_EN));
	}

	public static string GetUnit(SPrdSdSy_Data* record)
	{
		return GetString((byte*)record + UNIT);
	}

	public static string GetGroup(SPrdSdSy_Data* record)
	{
		return GetString((byte*)record + GROUP);
	}
}
