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

    public PresentDataInfo PresentData => throw new NotImplementedException();

    public int IsAutoTune() => throw new NotImplementedException();

    public string ConvertPresentToString(ushort present) => throw new NotImplementedException();

    public string ToDataFormatString(ushort data, ushort format) => throw new NotImplementedException();
}
