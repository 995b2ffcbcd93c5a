using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The model's auto-tuning settings, from its kisyu INI's [AutoTuning] section: whether it tunes
/// (Enable), the code that starts a tuning (Code) and its methods (ModeN=value|name), the code
/// that reports its progress (PresentCode, k80 when empty) and the text of each progress step
/// (PresentN).
/// </summary>
public class AutoTuningInfo
{
    private const string SECTION = "AutoTuning";

    public class PresentDataInfo
    {
        public string FunctionCode { get; set; }
    }

    private readonly VGX_LOADER.CIniReadCustom ini;

    /// <param name="kisyuIniPath">The model's ini file; its [AutoTuning] section holds the settings.</param>
    public AutoTuningInfo(string kisyuIniPath)
    {
        ini = new VGX_LOADER.CIniReadCustom(kisyuIniPath);
    }

    public PresentDataInfo PresentData
    {
        get { return new PresentDataInfo { FunctionCode = ini.GetIniString(SECTION, "PresentCode") }; }
    }

    /// <summary>1 when the model tunes itself ([AutoTuning] Enable), else 0.</summary>
    public int IsAutoTune() => ini.GetIniInt(SECTION, "Enable", 0) == 0 ? 0 : 1;

    /// <summary>
    /// The code whose value starts a tuning.
    /// </summary>
    public string TuningCode
    {
        get { return ini.GetIniString(SECTION, "Code"); }
    }

    /// <summary>
    /// The tuning methods: the value that starts each, and its name.
    /// </summary>
    public List<KeyValuePair<ushort, string>> Modes()
    {
        List<KeyValuePair<ushort, string>> modes = new List<KeyValuePair<ushort, string>>();
        for (int i = 1; ini.GetIniString(SECTION, "Mode" + i) != ""; i++)
        {
            string[] cells = ini.GetIniString(SECTION, "Mode" + i).Split('|');
            modes.Add(new KeyValuePair<ushort, string>(ushort.Parse(cells[0], CultureInfo.InvariantCulture), cells.Length > 1 ? cells[1] : cells[0]));
        }
        return modes;
    }

    /// <summary>
    /// The text of a progress step; a step without one shows its number.
    /// </summary>
    public string ConvertPresentToString(ushort present)
    {
        string text = ini.GetIniString(SECTION, "Present" + present);
        return text != "" ? text : present.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Raw drive data as a number of its data format (signed formats 4 to 7, decimals format % 4).
    /// </summary>
    public string ToDataFormatString(ushort data, ushort format)
    {
        return NativeMethods.RawToValue(format, data).ToString("F" + (format < 8 ? format % 4 : 0), CultureInfo.CurrentCulture);
    }
}
