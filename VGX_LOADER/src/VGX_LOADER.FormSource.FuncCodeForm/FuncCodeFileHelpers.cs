using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace VGX_LOADER.FormSource.FuncCodeForm
{
    // The older function code file formats and what converts them into a sheet. An older data
    // file is an INI-like text file:
    //   [Header]
    //   Kisyu=00B1              the base model (XLoader.ini's KisyuNBase)
    //   BaseFile=DRVX_1100.def  the define file the data was made with
    //   [Data]
    //   F03=50.00,1,120,0       code=value[,show flag,max,min]
    // A .fnc file carries every function code, a .fnb file the customizable logic codes.

    /// <summary>
    /// An older data file (.fnc): model, base file and its function code values.
    /// </summary>
    public class OldDataFile
    {
        public enum LDR3_DATAINDEX
        {
            LRD3_DATA_SHOW,
            LRD3_DATA_MAX,
            LRD3_DATA_MIN
        }

        /// <summary>
        /// Files of this size or larger are not taken for import.
        /// </summary>
        public const long OldFrnLdr_DataSizeMax = 1024 * 1024;

        /// <summary>
        /// The base model whose define files a marked ("M") base file also belongs to.
        /// </summary>
        private const string ECO_PLUS_KISYU = "00B4";

        private readonly Dictionary<string, string[]> data = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The file's data in the order of the registered code list.
        /// </summary>
        protected readonly List<string[]> registered = new List<string[]>();

        public string m_BaseFile { get; private set; } = "";

        public string m_BaseKisyu { get; private set; } = "";

        /// <summary>
        /// A base file of the marked variant: its name ends in "M" before the extension.
        /// </summary>
        public static bool IsMaruMBaseFile(string baseFile)
        {
            return Path.GetFileNameWithoutExtension(baseFile ?? "").EndsWith("M", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the file: 0, or -1 when it is missing, too large or not such a file.
        /// </summary>
        public int Open(string path)
        {
            try
            {
                if (new FileInfo(path).Length >= OldFrnLdr_DataSizeMax)
                {
                    return -1;
                }
                CIniReadCustom ini = new CIniReadCustom(path);
                m_BaseKisyu = ini.GetIniString("Header", "Kisyu");
                m_BaseFile = ini.GetIniString("Header", "BaseFile");
                foreach (KeyValuePair<string, string> item in ini.GetSection("Data"))
                {
                    data[item.Key] = item.Value.Split(',');
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return -1;
            }
            return m_BaseKisyu != "" && m_BaseFile != "" ? 0 : -1;
        }

        /// <summary>
        /// The data belongs to the base model's marked variant.
        /// </summary>
        public void ExchangeToEcoPlus()
        {
            m_BaseKisyu = ECO_PLUS_KISYU;
        }

        /// <summary>
        /// Lines the file's data up with the codes of the sheet; a code the file lacks gets no
        /// data.
        /// </summary>
        public int RegistFuncCodeList(string[] funcs)
        {
            if (funcs == null)
            {
                return -1;
            }
            registered.Clear();
            foreach (string code in funcs)
            {
                registered.Add(Lookup(code));
            }
            return 0;
        }

        protected string[] Lookup(string code)
        {
            string[] cells;
            return data.TryGetValue(code, out cells) ? cells : new string[0];
        }

        public int GetDataCount()
        {
            return registered.Count;
        }

        public string GetSettingData(string code)
        {
            return Cell(Lookup(code), 0);
        }

        public string GetSettingData(int index)
        {
            return Cell(registered[index], 0);
        }

        public string GetSettingData(int index, LDR3_DATAINDEX kind)
        {
            return Cell(registered[index], (int)kind + 1);
        }

        private static string Cell(string[] cells, int index)
        {
            return index < cells.Length ? cells[index].Trim() : "";
        }
    }

    /// <summary>
    /// An older customizable logic data file (.fnb): the steps the drive uses and further logic
    /// codes.
    /// </summary>
    public class OldCusFile
    {
        private readonly OldDataFile file = new OldDataFile();
        private readonly List<string> values = new List<string>();

        public string m_BaseFile => file.m_BaseFile;

        public string m_BaseKisyu => file.m_BaseKisyu;

        public bool Open(string path)
        {
            return file.Open(path) == 0;
        }

        /// <summary>
        /// Lines the file up with the logic codes: steps after the used ones (useStep) up to the
        /// registered ones (registStep) are cleared to 0.
        /// </summary>
        public int RegistFuncCodeList(string[] funcs, int registStep, int useStep)
        {
            if (funcs == null || useStep > registStep)
            {
                return -1;
            }
            values.Clear();
            foreach (string code in funcs)
            {
                int step = NewFuncList.StepOf(code);
                values.Add(step > useStep && step <= registStep ? "0" : file.GetSettingData(code));
            }
            return 0;
        }

        public string GetSettingData(string code)
        {
            return file.GetSettingData(code);
        }

        public string GetSettingData(int index)
        {
            return values[index];
        }
    }

    /// <summary>
    /// What a new sheet is made from: model, region, voltage, capacity and base file.
    /// </summary>
    public class MakeFuncCodeInfo
    {
        public string BaseFileFullPath { get; set; }

        public string BaseFileName { get; set; }

        public string DefaultName { get; set; }

        public bool bCustomOnly { get; set; }

        /// <summary>
        /// The model that GetViewIndex_Kisyu found.
        /// </summary>
        public int ViewIndexKisyu { get; private set; } = -1;

        // The region, voltage and capacity codes that Set_KisyuValue takes from the data.
        public int nRegionIndex { get; private set; }

        public int nVoltageIndex { get; private set; }

        public int nCapaIndex { get; private set; }

        public string GetDefName(int count)
        {
            return "Function" + count;
        }

        /// <summary>
        /// The model of series and spec (the base model "00" + series + spec in hex), or -1.
        /// </summary>
        public int GetKisyuIndex(ushort series, ushort spec, string s, bool b)
        {
            string baseKisyu = string.Format("00{0:X1}{1:X1}", series, spec);
            return XloaderIni.Shared.KisyuList.FindIndex(kisyu => string.Equals(kisyu.Base, baseKisyu, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The model of this base model that the region in use offers, or -1.
        /// </summary>
        public int GetViewIndex_Kisyu(string baseKisyu)
        {
            XloaderIni models = XloaderIni.Shared;
            int region = models.CurrentRegionIndex;
            ViewIndexKisyu = models.KisyuList.FindIndex(kisyu => string.Equals(kisyu.Base, baseKisyu, StringComparison.OrdinalIgnoreCase)
                && region < kisyu.RegionEnableList.Count && kisyu.RegionEnableList[region]);
            return ViewIndexKisyu;
        }

        /// <summary>
        /// The model values of the data: u96 holds the region code (high byte) and voltage code
        /// (low byte), u98 the capacity code.
        /// </summary>
        public void Set_KisyuValue(ushort u96, ushort u98)
        {
            nRegionIndex = u96 >> 8;
            nVoltageIndex = u96 & 0xFF;
            nCapaIndex = u98;
        }
    }

    /// <summary>
    /// The customizable logic complement of an older base file, from the model data's
    /// CusComplement.ini: one section per older base file.
    /// </summary>
    public class CusComplementData
    {
        /// <summary>
        /// The define file that takes the older base file's logic.
        /// </summary>
        public string ExchangeName { get; set; }

        /// <summary>
        /// The logic codes besides the steps.
        /// </summary>
        public string[] Funcs { get; set; }

        /// <summary>
        /// The steps the define file holds.
        /// </summary>
        public int RegistStep { get; set; }

        /// <summary>
        /// The steps the older base file used.
        /// </summary>
        public int UseStep { get; set; }
    }

    public class CusComplement
    {
        private const string INI_FILE = "CusComplement.ini";

        private readonly List<KeyValuePair<string, CusComplementData>> entries = new List<KeyValuePair<string, CusComplementData>>();

        public CusComplement()
        {
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Common.getTmpDirPath(), INI_FILE));
            foreach (string name in ini.SectionNames)
            {
                entries.Add(new KeyValuePair<string, CusComplementData>(name, new CusComplementData
                {
                    ExchangeName = ini.GetIniString(name, "ExchangeName"),
                    Funcs = ini.GetIniString(name, "Funcs").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                    RegistStep = ini.GetIniInt(name, "RegistStep", 0),
                    UseStep = ini.GetIniInt(name, "UseStep", 0)
                }));
            }
        }

        /// <summary>
        /// The complement of an older base file, or null.
        /// </summary>
        public CusComplementData Find(string baseFile)
        {
            return entries.Find(entry => string.Equals(entry.Key, baseFile, StringComparison.OrdinalIgnoreCase)).Value;
        }

        /// <summary>
        /// The complement whose define file is this base file, or null.
        /// </summary>
        public CusComplementData FindTarget(string baseFile)
        {
            return entries.Find(entry => entry.Value != null && string.Equals(entry.Value.ExchangeName, baseFile, StringComparison.OrdinalIgnoreCase)).Value;
        }
    }

    /// <summary>
    /// The function code list of a newer model, for converting older files. Customizable logic
    /// step codes are U01 to U05 for step 1, U06 to U10 for step 2, and so on.
    /// </summary>
    public class NewFuncList
    {
        public enum FuncCodeType
        {
            FUNC_TYPE_NORMAL,
            FUNC_TYPE_CUSLOG
        }

        private const int CODES_PER_STEP = 5;

        private readonly List<string> codes = new List<string>();

        /// <summary>
        /// The logic step of a code, or 0 for a code that is not a step code.
        /// </summary>
        public static int StepOf(string code)
        {
            int number;
            if (code.Length == 3 && code[0] == 'U' && int.TryParse(code.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out number) && number > 0)
            {
                return (number - 1) / CODES_PER_STEP + 1;
            }
            return 0;
        }

        /// <summary>
        /// Reads the codes of a define file: 0, or the define file's error.
        /// </summary>
        public int Open(string path)
        {
            codes.Clear();
            using (WrapFuncCodeCollection collection = new WrapFuncCodeCollection())
            {
                int result = collection.LoadDefineFile(path);
                if (result == 0)
                {
                    foreach (WrapFuncCode code in collection.getFuncCodes())
                    {
                        codes.Add(code.getCode());
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// All codes (the step codes up to registStep when it is given), or the logic codes: the
        /// step codes up to registStep and then those of funcs that the define file holds; null
        /// when none.
        /// </summary>
        public string[] GetFuncCodeList(FuncCodeType type, int registStep, string[] funcs)
        {
            List<string> list = codes.FindAll(code => StepOf(code) == 0 ? type == FuncCodeType.FUNC_TYPE_NORMAL : registStep <= 0 || StepOf(code) <= registStep);
            if (type == FuncCodeType.FUNC_TYPE_CUSLOG)
            {
                list.RemoveAll(code => StepOf(code) == 0);
                list.AddRange(Array.FindAll(funcs ?? new string[0], code => codes.Contains(code) && StepOf(code) == 0));
            }
            return list.Count > 0 ? list.ToArray() : null;
        }
    }

    /// <summary>
    /// Writes the CSV import file that an older file is converted into: the sheet's CSV format
    /// (code, name, value) with the comment line.
    /// </summary>
    public class ImportFileMaker
    {
        private readonly List<string> lines = new List<string> { "Code,Name,Value" };
        private string comment = "";

        public void AddComment(string comment)
        {
            this.comment = comment;
        }

        /// <summary>
        /// A value the older file does not carry (empty) is left out, so the code keeps its
        /// factory value.
        /// </summary>
        public void AddData(string code, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                lines.Add(code + ",," + value);
            }
        }

        public void ToFile(string path)
        {
            List<string> all = new List<string> { "Comment,\"" + comment.Replace("\"", "\"\"") + "\"" };
            all.AddRange(lines);
            File.WriteAllLines(path, all, Common.GetCsvFileEncoding());
        }
    }
}
