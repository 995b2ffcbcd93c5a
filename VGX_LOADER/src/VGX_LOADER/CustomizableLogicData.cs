using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace VGX_LOADER
{
    /// <summary>
    /// Receives the messages of the logic's drive jobs (the form's output window).
    /// </summary>
    public interface ICustomizableLogicLogger
    {
        void WriteLog(string message);
    }

    /// <summary>
    /// A logger that drops every message, for work without a project form.
    /// </summary>
    public class CustomizableLogicNullLogger : ICustomizableLogicLogger
    {
        public void WriteLog(string message)
        {
        }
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
    /// One function code that a logic step writes to the drive: U FuncNo (U01, U02, ..., U81).
    /// </summary>
    public class CustomizableLogicInverterFunctionCode
    {
        public int FuncNo { get; set; }

        public ushort Value { get; set; }

        public string Code
        {
            get { return "U" + FuncNo.ToString("D2"); }
        }
    }

    public class CustomizableLogicInverterFunctionCodeList : List<CustomizableLogicInverterFunctionCode>
    {
        public void Add(int funcNo, ushort value)
        {
            Add(new CustomizableLogicInverterFunctionCode { FuncNo = funcNo, Value = value });
        }
    }

    /// <summary>
    /// A drive model of the customizable logic: its name in XLoader.ini, region and voltage.
    /// </summary>
    public class CustomizableLogicKisyu
    {
        public CustomizableLogicKisyu(string name, ushort regionCode, ushort voltageCode)
        {
            Name = name;
            RegionCode = regionCode;
            VoltageCode = voltageCode;
        }

        public string Name { get; private set; }

        public ushort RegionCode { get; private set; }

        public ushort VoltageCode { get; private set; }

        /// <summary>
        /// The model's index in XLoader.ini's model list; -1 when it is not installed.
        /// </summary>
        public int KisyuIndex
        {
            get { return XloaderIni.Shared.KisyuList.FindIndex(kisyu => kisyu.Name == Name); }
        }

        public string GetKisyuName()
        {
            return Name;
        }

        /// <summary>
        /// The model with its region and voltage class, as the windows show it.
        /// </summary>
        public string GetDisplayKisyuName()
        {
            XloaderIni.RegionInfo region = XloaderIni.Shared.RegionList.Find(item => item.RegionCode == RegionCode);
            string voltage = VoltageCode.ToString();
            if (KisyuIndex >= 0)
            {
                XloaderIni.RatingInfo rating = XloaderIni.Shared.Voltages(KisyuIndex).Find(item => item.Code == VoltageCode);
                voltage = rating != null ? rating.Name : voltage;
            }
            return string.Format("{0} ({1}, {2})", Name, region != null ? region.RegionName : RegionCode.ToString(), voltage);
        }

        public override bool Equals(object obj)
        {
            CustomizableLogicKisyu other = obj as CustomizableLogicKisyu;
            return other != null && other.Name == Name && other.RegionCode == RegionCode && other.VoltageCode == VoltageCode;
        }

        public override int GetHashCode()
        {
            return (Name ?? "").GetHashCode() ^ (RegionCode << 16) ^ VoltageCode;
        }
    }

    /// <summary>
    /// The model and function-code set version a logic project is made for.
    /// </summary>
    public class CustomizableLogicInverterInfo
    {
        public CustomizableLogicKisyu Kisyu { get; set; }

        public string FuncCodeSetVersion { get; set; }

        public double Capacity { get; set; }

        public void CopyFrom(CustomizableLogicInverterInfo src)
        {
            Kisyu = src.Kisyu;
            FuncCodeSetVersion = src.FuncCodeSetVersion;
            Capacity = src.Capacity;
        }

        /// <summary>
        /// The model's define file of the version, in the region in use; "" when there is none.
        /// </summary>
        public string DefineFilePath
        {
            get
            {
                string path;
                return Kisyu != null && Kisyu.KisyuIndex >= 0 && API.TryGetDefineFileName(Kisyu.KisyuIndex, FuncCodeSetVersion, out path) ? path : "";
            }
        }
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

        public List<string> Codes { get; } = new List<string>();
    }

    /// <summary>
    /// The model's logic ini, CustomizableLogic/MODEL.ini of the model data: steps, versions,
    /// input signals, logic outputs and the terminals they drive, and the user function codes.
    /// </summary>
    public class CustomizableLogicKisyuIni
    {
        /// <summary>An input joined to step n's output takes 2000 + n.</summary>
        public const int STEP_OUTPUT_BASE = 2000;

        public int StepCount { get; private set; }

        public List<string> Versions { get; } = new List<string>();

        /// <summary>
        /// Every input signal: input value and name.
        /// </summary>
        public List<KeyValuePair<string, string>> InputList { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// The inputs that a terminal assigned to the logic gives, with that terminal's code.
        /// </summary>
        public Dictionary<string, InputCodeInfo> InputCodeMap { get; } = new Dictionary<string, InputCodeInfo>();

        /// <summary>
        /// The code of each logic output (CLO 1, CLO 2, ...).
        /// </summary>
        public List<string> OutputCodes { get; } = new List<string>();

        /// <summary>
        /// The terminals a logic output drives: name and code.
        /// </summary>
        public List<KeyValuePair<string, object>> DigitalList { get; } = new List<KeyValuePair<string, object>>();

        public List<KeyValuePair<string, object>> AnalogList { get; } = new List<KeyValuePair<string, object>>();

        public string LogicVersionHFuncCode { get; private set; }

        public string LogicVersionLFuncCode { get; private set; }

        /// <summary>
        /// The monitor code of step n's output: this prefix and n in two digits.
        /// </summary>
        public string StepMonitorPrefix { get; private set; }

        /// <summary>
        /// The monitor of an input value: "code.bit" of a drive status word.
        /// </summary>
        public Dictionary<string, string> InputMonitorMap { get; } = new Dictionary<string, string>();

        public UserFunctionSettingInfo UserFunctionSetting { get; } = new UserFunctionSettingInfo();

        /// <summary>
        /// The logic ini of a model; null when the model has no customizable logic.
        /// </summary>
        public static CustomizableLogicKisyuIni Load(string kisyuName)
        {
            string path = CustomizableLogicGlobal.DataPath(kisyuName + ".ini");
            if (!File.Exists(path))
            {
                return null;
            }
            CIniReadCustom ini = new CIniReadCustom(path);
            CustomizableLogicKisyuIni result = new CustomizableLogicKisyuIni
            {
                StepCount = ini.GetIniInt("Logic", "Steps", 0),
                LogicVersionHFuncCode = ini.GetIniString("Logic", "LogicVersionH"),
                LogicVersionLFuncCode = ini.GetIniString("Logic", "LogicVersionL"),
                StepMonitorPrefix = ini.GetIniString("Logic", "StepMonitor")
            };
            result.Versions.AddRange(Split(ini.GetIniString("Logic", "Versions")));
            for (int k = 1; k <= ini.GetIniInt("Logic", "Outputs", 0); k++)
            {
                result.OutputCodes.Add(ini.GetIniString("Logic", "Output" + k));
            }
            foreach (KeyValuePair<string, string> entry in ini.GetSection("Input"))
            {
                string[] cells = entry.Value.Split('|');
                result.InputList.Add(new KeyValuePair<string, string>(entry.Key, cells[0]));
                if (cells.Length > 1 && cells[1] != "")
                {
                    result.InputCodeMap[entry.Key] = new InputCodeInfo { FuncCode = cells[1] };
                }
                if (cells.Length > 2 && cells[2] != "")
                {
                    result.InputMonitorMap[entry.Key] = cells[2];
                }
            }
            result.DigitalList.AddRange(ini.GetSection("DigitalOut").Select(entry => new KeyValuePair<string, object>(entry.Key, entry.Value)));
            result.AnalogList.AddRange(ini.GetSection("AnalogOut").Select(entry => new KeyValuePair<string, object>(entry.Key, entry.Value)));
            result.UserFunctionSetting.MaxValueLength = ini.GetIniInt("UserFunction", "MaxValueLength", 8);
            result.UserFunctionSetting.Codes.AddRange(Split(ini.GetIniString("UserFunction", "Codes")));
            return result;
        }

        private static IEnumerable<string> Split(string list)
        {
            return list.Split(',').Select(item => item.Trim()).Where(item => item != "");
        }

        /// <summary>
        /// The name of an input value, or the value itself when the ini lacks it.
        /// </summary>
        public string InputName(string no)
        {
            KeyValuePair<string, string> found = InputList.Find(entry => entry.Key == no);
            return found.Value ?? no;
        }
    }

    /// <summary>
    /// A user function code with its value and range.
    /// </summary>
    public class CustomizableLogicUserFunctionCode
    {
        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The value as the grid shows and edits it.
        /// </summary>
        public string Value { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public ushort DataFormat { get; set; }

        /// <summary>
        /// The value as it stood when the list was last read or saved.
        /// </summary>
        internal string SavedValue { get; set; }
    }

    /// <summary>
    /// The user function codes of a model, read from and written to the drive or a CSV file.
    /// The CSV: "UserFunction,model,region code,voltage code,capacity,version", then "Code,Name,Value"
    /// and a line per code.
    /// </summary>
    public class CustomizableLogicUserFunctionCodeList : List<CustomizableLogicUserFunctionCode>
    {
        private const string CSV_MARK = "UserFunction";

        private string logicVersionHFuncCode = "";

        private string logicVersionLFuncCode = "";

        /// <summary>
        /// The codes of the model's user functions, with names, ranges and formats from the
        /// project's define file data.
        /// </summary>
        public CustomizableLogicUserFunctionCodeList(IEnumerable<string> codes, WrapFuncCodeCollection collection)
        {
            foreach (string code in codes)
            {
                WrapFuncCode funcCode = collection != null ? collection.getFuncCode(code) : null;
                if (funcCode == null)
                {
                    continue;
                }
                ushort format = funcCode.getDataFormat();
                string value = ToText(funcCode.getDefaltValue(), format);
                Add(new CustomizableLogicUserFunctionCode
                {
                    Code = code,
                    Name = funcCode.getName(),
                    Value = value,
                    SavedValue = value,
                    MinValue = funcCode.getMinValue(),
                    MaxValue = funcCode.getMaxValue(),
                    DataFormat = format
                });
            }
        }

        public CustomizableLogicInverterInfo CsvInverterInfo { get; } = new CustomizableLogicInverterInfo();

        public bool IsModify
        {
            get { return this.Any(code => code.Value != code.SavedValue); }
        }

        public string LogicVersionHFuncCode { set { logicVersionHFuncCode = value ?? ""; } }

        public string LogicVersionLFuncCode { set { logicVersionLFuncCode = value ?? ""; } }

        public string LogicVersionHValue { get; private set; } = "";

        public string LogicVersionLValue { get; private set; } = "";

        private static string ToText(double value, ushort format)
        {
            double step = NativeMethods.GetCommFormatStep(format);
            int decimals = step < 1.0 ? (int)Math.Round(-Math.Log10(step)) : 0;
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A value's raw 16-bit drive data in its format (signed formats in two's complement).
        /// </summary>
        public static ushort ToRaw(double value, ushort format)
        {
            return unchecked((ushort)(int)Math.Round(value / NativeMethods.GetCommFormatStep(format)));
        }

        private static string[] ReadHeader(string path)
        {
            using (StreamReader reader = new StreamReader(path, Common.GetCsvFileEncoding()))
            {
                string line = reader.ReadLine();
                string[] cells = line != null ? line.Split(',') : new string[0];
                return cells.Length == 6 && cells[0] == CSV_MARK ? cells : null;
            }
        }

        public static bool IsCsvFile(string path)
        {
            try
            {
                return ReadHeader(path) != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The model and version a user function CSV was saved for; null when it is none.
        /// </summary>
        public static CustomizableLogicInverterInfo ReadCsvInverterInfo(string path)
        {
            try
            {
                string[] cells = ReadHeader(path);
                if (cells == null)
                {
                    return null;
                }
                return new CustomizableLogicInverterInfo
                {
                    Kisyu = new CustomizableLogicKisyu(cells[1], ushort.Parse(cells[2]), ushort.Parse(cells[3])),
                    Capacity = double.Parse(cells[4], CultureInfo.InvariantCulture),
                    FuncCodeSetVersion = cells[5]
                };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the values of the list's codes from a user function CSV; false when the file is
        /// none or a value is not a number.
        /// </summary>
        public bool ReadFromFile(string path)
        {
            try
            {
                if (ReadHeader(path) == null)
                {
                    return false;
                }
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(path, Common.GetCsvFileEncoding()).Skip(2))
                {
                    string[] cells = line.Split(',');
                    double number;
                    if (cells.Length < 3 || !double.TryParse(cells[cells.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        return false;
                    }
                    values[cells[0]] = cells[cells.Length - 1];
                }
                foreach (CustomizableLogicUserFunctionCode code in this)
                {
                    string value;
                    if (values.TryGetValue(code.Code, out value))
                    {
                        code.Value = value;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool WriteToCsv(string path)
        {
            try
            {
                StringBuilder text = new StringBuilder();
                CustomizableLogicKisyu kisyu = CsvInverterInfo.Kisyu;
                text.AppendLine(string.Join(",", CSV_MARK, kisyu.Name, kisyu.RegionCode, kisyu.VoltageCode,
                    CsvInverterInfo.Capacity.ToString(CultureInfo.InvariantCulture), CsvInverterInfo.FuncCodeSetVersion));
                text.AppendLine("Code,Name,Value");
                foreach (CustomizableLogicUserFunctionCode code in this)
                {
                    text.AppendLine(string.Join(",", code.Code, code.Name.Replace(",", " "), code.Value));
                }
                File.WriteAllText(path, text.ToString(), Common.GetCsvFileEncoding());
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string Target(bool fromTP)
        {
            return fromTP ? CustomizableLogicResources.Str_TouchPanel : CustomizableLogicResources.Str_Drive;
        }

        /// <summary>
        /// Reads every code's value from the station's drive; false, after a message, when one fails.
        /// </summary>
        public bool ReadFromInverter(ICustomizableLogicLogger logger, short kyoku, bool fromTP)
        {
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                ushort raw;
                CommLine.Result result = CommLine.ReadCode(kyoku, code.Code, out raw);
                if (result != CommLine.Result.Ok)
                {
                    logger.WriteLog(string.Format(CustomizableLogicResources.Log_ReadUserFailed, code.Code, Target(fromTP), kyoku, result));
                    return false;
                }
                code.Value = ToText(NativeMethods.RawToValue(code.DataFormat, raw), code.DataFormat);
            }
            logger.WriteLog(string.Format(CustomizableLogicResources.Log_ReadUser, Count, Target(fromTP), kyoku));
            return true;
        }

        public void ReadLogicVersionFromInverter(ICustomizableLogicLogger logger, short kyoku, bool fromTP)
        {
            ushort high;
            ushort low;
            if (CommLine.ReadCode(kyoku, logicVersionHFuncCode, out high) == CommLine.Result.Ok
                && CommLine.ReadCode(kyoku, logicVersionLFuncCode, out low) == CommLine.Result.Ok)
            {
                LogicVersionHValue = high.ToString();
                LogicVersionLValue = low.ToString();
                logger.WriteLog(string.Format(CustomizableLogicResources.Log_LogicVersion, Target(fromTP), kyoku, high, low));
            }
            else
            {
                logger.WriteLog(string.Format(CustomizableLogicResources.Log_LogicVersionFailed, Target(fromTP), kyoku));
            }
        }

        public void ResetModify()
        {
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                code.SavedValue = code.Value;
            }
        }

        /// <summary>
        /// Writes every code's value to the station's drive; false, after a message, when one fails.
        /// </summary>
        public bool WriteToInverter(ICustomizableLogicLogger logger, short kyoku)
        {
            foreach (CustomizableLogicUserFunctionCode code in this)
            {
                double value = double.Parse(code.Value, CultureInfo.InvariantCulture);
                CommLine.Result result = CommLine.WriteCode(kyoku, code.Code, ToRaw(value, code.DataFormat));
                if (result != CommLine.Result.Ok)
                {
                    logger.WriteLog(string.Format(CustomizableLogicResources.Log_WriteFailed, code.Code, kyoku, result));
                    return false;
                }
            }
            ResetModify();
            logger.WriteLog(string.Format(CustomizableLogicResources.Log_WroteUser, Count, kyoku));
            return true;
        }
    }

    /// <summary>
    /// What Export logic hands to a new function code sheet: the project's model, the target drive
    /// and the logic's function code values.
    /// </summary>
    public class CustomizableLogicExportInfo
    {
        public CustomizableLogicInverterInfo InverterInfo { get; set; }

        public int InvTargetIndex { get; set; }

        public IEnumerable<KeyValuePair<string, ushort>> FunctionCodeValues { get; set; }
    }
}
