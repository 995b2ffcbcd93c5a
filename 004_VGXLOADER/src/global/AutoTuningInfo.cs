using System;

/// <summary>
/// The model's auto-tuning settings: whether it tunes, the code that reports its progress, and
/// how tuning data reads (filled with the drive's function-code jobs).
/// </summary>
public class AutoTuningInfo
{
    public class PresentDataInfo
    {
        public string FunctionCode { get; set; }
    }

    private readonly string kisyuIniPath;

    /// <param name="kisyuIniPath">The model's ini file; its [AutoTuning] section holds the settings.</param>
    public AutoTuningInfo(string kisyuIniPath)
    {
        this.kisyuIniPath = kisyuIniPath;
    }

    public PresentDataInfo PresentData => throw new NotImplementedException();

    /// <summary>1 when the model tunes itself ([AutoTuning] Enable), else 0.</summary>
    public int IsAutoTune() => new VGX_LOADER.CIniReadCustom(kisyuIniPath).GetIniInt("AutoTuning", "Enable", 0) == 0 ? 0 : 1;

    public string ConvertPresentToString(ushort present) => throw new NotImplementedException();

    public string ToDataFormatString(ushort data, ushort format) => throw new NotImplementedException();
}
