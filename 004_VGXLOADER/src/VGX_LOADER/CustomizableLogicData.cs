using System;
using System.Collections.Generic;

namespace VGX_LOADER
{
    /// <summary>
    /// Receives the messages of the logic's drive jobs (the form's output window).
    /// </summary>
    public interface ICustomizableLogicLogger
    {
    }

    /// <summary>
    /// A logger that drops every message, for work without a project form.
    /// </summary>
    public class CustomizableLogicNullLogger : ICustomizableLogicLogger
    {
    }

    /// <summary>
    /// A row of the user function dialog's input grid.
    /// </summary>
    public class CustomizableLogicInputInfo
    {
        public string No { get; set; }

        public string AssignNo { get; set; }

        public bool IsExclusive { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// A row of the user function dialog's output grid.
    /// </summary>
    public class CustomizableLogicOutputInfo
    {
        public string No { get; set; }

        public string AssignNo { get; set; }

        public bool IsExclusive { get; set; }

        public string Output { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// A row of the user function dialog's logic grid.
    /// </summary>
    public class CustomizableLogicLogicInfo
    {
        public string StepNo { get; set; }

        public string FuncName { get; set; }

        public string Func { get; set; }

        public string In1 { get; set; }

        public string In2 { get; set; }

        public string Prm1 { get; set; }

        public string Prm2 { get; set; }
    }

    /// <summary>
    /// One function code that a logic step writes to the drive.
    /// </summary>
    public class CustomizableLogicInverterFunctionCode
    {
        public int FuncNo { get; set; }

        public ushort Value { get; set; }
    }

    public class CustomizableLogicInverterFunctionCodeList : List<CustomizableLogicInverterFunctionCode>
    {
    }

    /// <summary>
    /// A drive model of the customizable logic (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicKisyu
    {
        public ushort RegionCode => throw new NotImplementedException();

        public ushort VoltageCode => throw new NotImplementedException();

        public string GetKisyuName() => throw new NotImplementedException();

        public string GetDisplayKisyuName() => throw new NotImplementedException();
    }

    /// <summary>
    /// The model and function-code set version a logic project is made for (filled with the
    /// logic editor).
    /// </summary>
    public class CustomizableLogicInverterInfo
    {
        public CustomizableLogicKisyu Kisyu => throw new NotImplementedException();

        public string FuncCodeSetVersion => throw new NotImplementedException();

        public double Capacity => throw new NotImplementedException();

        public void CopyFrom(CustomizableLogicInverterInfo src) => throw new NotImplementedException();
    }

    /// <summary>
    /// An input signal's function code in the model's logic ini.
    /// </summary>
    public class InputCodeInfo
    {
        public string FuncCode { get; set; }
    }

    /// <summary>
    /// The user function settings of the model's logic ini.
    /// </summary>
    public class UserFunctionSettingInfo
    {
        public int MaxValueLength { get; set; }
    }

    /// <summary>
    /// The model's logic ini (filled with the logic editor).
    /// </summary>
    public class CustomizableLogicKisyuIni
    {
        public Dictionary<string, InputCodeInfo> InputCodeMap => throw new NotImplementedException();

        public List<KeyValuePair<string, object>> DigitalList => throw new NotImplementedException();

        public List<KeyValuePair<string, object>> AnalogList => throw new NotImplementedException();

        public string LogicVersionHFuncCode => throw new NotImplementedException();

        public string LogicVersionLFuncCode => throw new NotImplementedException();

        public UserFunctionSettingInfo UserFunctionSetting => throw new NotImplementedException();
    }

    /// <summary>
    /// A user function code with its value and range (filled with the logic's drive jobs).
    /// </summary>
    public class CustomizableLogicUserFunctionCode
    {
        public string Code => throw new NotImplementedException();

        public string Name => throw new NotImplementedException();

        public string Value => throw new NotImplementedException();

        public double MinValue => throw new NotImplementedException();

        public double MaxValue => throw new NotImplementedException();

        public ushort DataFormat => throw new NotImplementedException();
    }

    /// <summary>
    /// The user function codes of a model, read from and written to the drive or a CSV file
    /// (filled with the logic's drive jobs).
    /// </summary>
    public class CustomizableLogicUserFunctionCodeList : List<CustomizableLogicUserFunctionCode>
    {
        public CustomizableLogicInverterInfo CsvInverterInfo => throw new NotImplementedException();

        public bool IsModify => throw new NotImplementedException();

        public string LogicVersionHFuncCode { set => throw new NotImplementedException(); }

        public string LogicVersionLFuncCode { set => throw new NotImplementedException(); }

        public string LogicVersionHValue => throw new NotImplementedException();

        public string LogicVersionLValue => throw new NotImplementedException();

        public static bool IsCsvFile(string path) => throw new NotImplementedException();

        public static CustomizableLogicInverterInfo ReadCsvInverterInfo(string path) => throw new NotImplementedException();

        public bool ReadFromFile(string path) => throw new NotImplementedException();

        public bool ReadFromInverter(ICustomizableLogicLogger logger, short kyoku, bool fromTP) => throw new NotImplementedException();

        public void ReadLogicVersionFromInverter(ICustomizableLogicLogger logger, short kyoku, bool fromTP) => throw new NotImplementedException();

        public void ResetModify() => throw new NotImplementedException();

        public bool WriteToCsv(string path) => throw new NotImplementedException();

        public bool WriteToInverter(ICustomizableLogicLogger logger, short kyoku) => throw new NotImplementedException();
    }

    /// <summary>
    /// What Export logic hands to a new function code sheet (filled with the logic's drive jobs).
    /// </summary>
    public class CustomizableLogicExportInfo
    {
        public CustomizableLogicInverterInfo InverterInfo => throw new NotImplementedException();

        public int InvTargetIndex => throw new NotImplementedException();

        public IEnumerable<KeyValuePair<string, ushort>> FunctionCodeValues => throw new NotImplementedException();
    }
}
