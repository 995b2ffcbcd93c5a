using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// XLoader.ini's region and model lists, with each model's kisyu INI (voltages and
    /// capacities) from the model data.
    /// </summary>
    public class XloaderIni
    {
        private const string INI_XLOADER_PATH = "XLoader.ini";

        public class RegionInfo
        {
            public string RegionName { get; set; }

            public ushort RegionCode { get; set; }
        }

        /// <summary>
        /// A voltage class or a capacity of a model: its name, code and, for a capacity, kW.
        /// </summary>
        public class RatingInfo
        {
            public string Name { get; set; }

            public ushort Code { get; set; }

            public double Kw { get; set; }
        }

        public class KisyuInfo
        {
            public string Name { get; set; }

            /// <summary>
            /// The model code (the model's enum), which names its define file folder.
            /// </summary>
            public int Code { get; set; }

            public string IniFile { get; set; }

            /// <summary>
            /// The model string of older data files.
            /// </summary>
            public string Base { get; set; }

            public List<bool> RegionEnableList { get; } = new List<bool>();
        }

        private static XloaderIni shared;

        public List<RegionInfo> RegionList { get; } = new List<RegionInfo>();

        public List<KisyuInfo> KisyuList { get; } = new List<KisyuInfo>();

        /// <summary>
        /// The model names by model code ([InverterType] Inverter{code}), installed or not.
        /// </summary>
        public SortedDictionary<int, string> InverterTypes { get; } = new SortedDictionary<int, string>();

        public XloaderIni()
        {
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            for (int i = 1; ini.GetIniString("Region", "Region" + i) != ""; i++)
            {
                RegionList.Add(new RegionInfo { RegionName = ini.GetIniString("Region", "Region" + i), RegionCode = (ushort)ini.GetIniInt("Region", "RegionCode" + i, i) });
            }
            AddModels(ini);
            // Models of installed add-ins: [KISYUINF] of each AddIn/*.ini of the run's model data.
            string addins = Path.Combine(Common.getTmpDirPath(), "AddIn");
            foreach (string file in Directory.Exists(addins) ? Directory.GetFiles(addins, "*.ini") : new string[0])
            {
                AddModels(new CIniReadCustom(file));
            }
            foreach (KeyValuePair<string, string> type in ini.GetSection("InverterType"))
            {
                InverterTypes[int.Parse(type.Key.Substring("Inverter".Length))] = type.Value;
            }
        }

        /// <summary>
        /// The models of an INI's [KISYUINF]: name, model code, kisyu INI, base and regions.
        /// </summary>
        private void AddModels(CIniReadCustom ini)
        {
            int count = ini.GetIniInt(WrapPRDDef._SRV_PRD_X_TYPE_KISYUINF_SECTION, WrapPRDDef._SRV_PRD_X_TYPE_NUMOFKISYU_KEY, 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "Kisyu" + i;
                KisyuInfo kisyu = new KisyuInfo
                {
                    Name = ini.GetIniString(WrapPRDDef._SRV_PRD_X_TYPE_KISYUINF_SECTION, key + "Name"),
                    Code = ini.GetIniInt(WrapPRDDef._SRV_PRD_X_TYPE_KISYUINF_SECTION, key + "Code", 0),
                    IniFile = ini.GetIniString(WrapPRDDef._SRV_PRD_X_TYPE_KISYUINF_SECTION, key + "Ini"),
                    Base = ini.GetIniString(WrapPRDDef._SRV_PRD_X_TYPE_KISYUINF_SECTION, key + "Base")
                };
                foreach (string enabled in ini.GetIniString(WrapPRDDef._SRV_PRD_X_TYPE_KISYUINF_SECTION, key + "Regions").Split(','))
                {
                    kisyu.RegionEnableList.Add(enabled.Trim() == "1");
                }
                KisyuList.Add(kisyu);
            }
        }

        /// <summary>
        /// Reads the lists again at their next use, as an installed add-in adds models.
        /// </summary>
        public static void Reload()
        {
            shared = null;
        }

        /// <summary>
        /// The lists as XLoader.ini and the installed add-ins hold them.
        /// </summary>
        public static XloaderIni Shared
        {
            get
            {
                if (shared == null)
                {
                    shared = new XloaderIni();
                }
                return shared;
            }
        }

        /// <summary>
        /// The region in use: the one the Region menu chose, else the first.
        /// </summary>
        public int CurrentRegionIndex
        {
            get
            {
                int index = RegionList.FindIndex(region => region.RegionName == FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText);
                return Math.Max(0, index);
            }
        }

        /// <summary>
        /// The folder of the define files of the region in use, in the model data of the run.
        /// </summary>
        public string DefineFolder
        {
            get { return Path.Combine(Common.getTmpDirPath(), "Define", RegionList.Count > 0 ? RegionList[CurrentRegionIndex].RegionName : ""); }
        }

        public string KisyuIniPath(int nKisyu)
        {
            return Path.Combine(Common.getTmpDirPath(), "Kisyu", KisyuList[nKisyu].IniFile);
        }

        /// <summary>
        /// The voltage classes of a model ([Voltage] VoltageN=name|code).
        /// </summary>
        public List<RatingInfo> Voltages(int nKisyu)
        {
            return Ratings(nKisyu, "Voltage", "Voltage");
        }

        /// <summary>
        /// The capacities of a model's voltage class ([CapacityCODE] CapacityN=name|code|kW).
        /// </summary>
        public List<RatingInfo> Capacities(int nKisyu, int nVolt)
        {
            return Ratings(nKisyu, "Capacity" + Voltages(nKisyu)[nVolt].Code, "Capacity");
        }

        private List<RatingInfo> Ratings(int nKisyu, string section, string key)
        {
            CIniReadCustom ini = new CIniReadCustom(KisyuIniPath(nKisyu));
            List<RatingInfo> list = new List<RatingInfo>();
            int count = ini.GetIniInt(section, "Count", 0);
            for (int i = 1; i <= count; i++)
            {
                string[] cells = ini.GetIniString(section, key + i).Split('|');
                list.Add(new RatingInfo
                {
                    Name = cells[0],
                    Code = ushort.Parse(cells[1], CultureInfo.InvariantCulture),
                    Kw = cells.Length > 2 ? double.Parse(cells[2], CultureInfo.InvariantCulture) : 0.0
                });
            }
            return list;
        }
    }
}
