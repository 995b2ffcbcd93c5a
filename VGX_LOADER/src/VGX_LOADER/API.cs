using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VGX_LOADER.FormSource.ConnectionForm;
using VGX_LOADER.FormSource.MainForm.SettingFile;

namespace VGX_LOADER
{
    /// <summary>
    /// Connection settings of one line type, as the communication layer hands them out.
    /// </summary>
    public struct SPrdSupData_View
    {
        public int nConnectType;

        public int nUSBConTarget;
    }

    /// <summary>
    /// One row of the connection table as the trace checks read it.
    /// </summary>
    public struct stConnectedSetData_Item
    {
        public int bCheck;

        public byte byKisyuCode;
    }

    public struct stConnectedSetData_View
    {
        public stConnectedSetData_Item[] stData;
    }

    /// <summary>
    /// The program's communication layer and model lookups, as the windows call them.
    /// </summary>
    public class API
    {
        private const string INI_XLOADER_PATH = "XLoader.ini";

        private const string INI_SECTION_REGION = "Region";

        private static ConnectViewDataTable connectTable = new ConnectViewDataTable { dataLines = new ConnectViewDataLine[0] };

        /// <summary>
        /// Set while the stored connection table could not be read.
        /// </summary>
        private static bool connectTableBroken;

        /// <summary>
        /// The connection table that the layer works on.
        /// </summary>
        internal static ConnectViewDataTable ConnectTable
        {
            get { return connectTable; }
        }

        /// <summary>
        /// Loads the connection table from the settings: 0 when loaded, -1 when the stored table
        /// cannot be read (the table is then empty).
        /// </summary>
        public static int Loader_Com_InitializeConnectInfo()
        {
            using (ConnectDoc doc = new ConnectDoc())
            {
                doc.getConnectInfo();
                connectTableBroken = doc.Table == null;
                if (connectTableBroken)
                {
                    connectTable = new ConnectViewDataTable { dataLines = new ConnectViewDataLine[0] };
                    Loader_Com_StateReady();
                    return -1;
                }
                connectTable = doc.Table;
                Loader_Com_StateReady();
                return 0;
            }
        }

        public static unsafe void Loader_Com_ConectCheckGet(bool* isValid)
        {
            *isValid = CommSetting.Default.ConnectCheck;
        }

        public static void Loader_Com_ConectCheckGet(out bool isValid)
        {
            isValid = CommSetting.Default.ConnectCheck;
        }

        public static void Loader_Com_ConectCheckSet(bool check)
        {
            CommSetting.Default.ConnectCheck = check;
            CommSetting.Default.Save();
        }

        public static unsafe void Loader_Com_ConectCheckIntervalGet(int* interval)
        {
            *interval = CommSetting.Default.ConnectCheckInterval;
        }

        public static unsafe void Loader_Com_TypeGet(int* nType)
        {
            *nType = CommSetting.Default.ConnectType;
        }

        public static void Loader_Com_SettingGet(int nType, ref SPrdSupData_View info)
        {
            info.nConnectType = nType;
            info.nUSBConTarget = CommSetting.Default.USBConTarget;
        }

        /// <summary>
        /// 1 when the program works through a touch panel (its setting), else 0.
        /// </summary>
        public static int TouchPanel_Connect_Check()
        {
            return MainSetting.Default.TouchPanelFlg ? 1 : 0;
        }

        public static bool Is_TouchPanel_Connect_Check()
        {
            return TouchPanel_Connect_Check() == 1;
        }

        /// <summary>
        /// The regions of XLoader.INI's [Region] section (Region1, Region2, ...).
        /// </summary>
        public static string[] GetInstallRegionList()
        {
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            List<string> regions = new List<string>();
            for (int i = 1; ini.GetIniString(INI_SECTION_REGION, "Region" + i) != ""; i++)
            {
                regions.Add(ini.GetIniString(INI_SECTION_REGION, "Region" + i));
            }
            return regions.ToArray();
        }

        /// <summary>
        /// The connection check of one station: 0 with its status byte (0x1 alarm, 0x2 driving,
        /// 0x4 processing) when it answers, else the layer's error; the rows of the station in the
        /// connection table take the state it shows.
        /// </summary>
        public static unsafe int Loader_Func_Amp_Connect_Check(int nID, byte* status)
        {
            byte value;
            CommLine.Result result = CommLine.CheckStation(nID, out value);
            State state = result == CommLine.Result.Ok ? State.ONLINE : result == CommLine.Result.TimeOut ? State.OFFLINE : State.ERROR;
            foreach (ConnectViewDataLine line in connectTable.dataLines)
            {
                if (line.nID == nID)
                {
                    line.nState = state;
                }
            }
            *status = value;
            return (int)result;
        }

        private static ConnectViewDataLine[] CheckedLines()
        {
            return Array.FindAll(connectTable.dataLines, line => line.bCheck);
        }

        /// <summary>
        /// The target drives, the checked rows of the connection table; throws when the stored
        /// table could not be read.
        /// </summary>
        public static string[] GetConnectionInverterList()
        {
            if (connectTableBroken)
            {
                throw new InvalidOperationException(Properties.Resources.WarnMsg_SystemFileFailure);
            }
            return Array.ConvertAll(CheckedLines(), line => string.Format(Properties.Resources.Str_StatusHeader, line.nNo) + "(ID " + line.nID + ")");
        }

        /// <summary>
        /// The place of the current target drive among the target drives.
        /// </summary>
        public static void Loader_Func_ConnectionNo_Get(out int connectNo)
        {
            connectNo = CommLine.CurrentIndex;
        }

        public static void ChangeTargetInverter(int index)
        {
            CommLine.CurrentIndex = index;
        }

        /// <summary>
        /// Hands the checked stations of the connection table to the line.
        /// </summary>
        public static void Loader_Com_StateReady()
        {
            CommLine.SetTargets(Array.ConvertAll(CheckedLines(), line => line.nID));
        }

        /// <summary>
        /// Each row of the connection table with its check mark and the model code of its drive
        /// (SettingInfo.INVALID_INV_TYPE when it does not answer).
        /// </summary>
        public static int Loader_Com_ConectSetGet(ref stConnectedSetData_View info)
        {
            if (connectTableBroken)
            {
                return -1;
            }
            ConnectViewDataLine[] lines = connectTable.dataLines;
            info.stData = new stConnectedSetData_Item[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                byte model;
                byte generation;
                info.stData[i].bCheck = lines[i].bCheck ? 1 : 0;
                info.stData[i].byKisyuCode = CommLine.Identify(lines[i].nID, out model, out generation) == CommLine.Result.Ok ? model : SettingInfo.INVALID_INV_TYPE;
            }
            return 0;
        }

        // Model lookups, from XLoader.ini and the models' kisyu INIs.

        public static string[] GetModelList()
        {
            return XloaderIni.Shared.KisyuList.ConvertAll(kisyu => kisyu.Name).ToArray();
        }

        /// <summary>
        /// The model code of a model index, which Common.GetKisyuIniPath takes.
        /// </summary>
        public static int ToKisyuApply(int nKisyu)
        {
            return XloaderIni.Shared.KisyuList[nKisyu].Code;
        }

        /// <summary>
        /// The model index of a model code; -1 when no model has it.
        /// </summary>
        public static int ToModelIndex(int enumIndex)
        {
            return XloaderIni.Shared.KisyuList.FindIndex(kisyu => kisyu.Code == enumIndex);
        }

        private static int Found(int index, string what)
        {
            if (index < 0)
            {
                throw new ArgumentException(what);
            }
            return index;
        }

        /// <summary>
        /// The region index of a region code among the model's regions; throws when the model is
        /// not sold there.
        /// </summary>
        public static int ToRegionIndex(ushort regionCode, int nKisyu)
        {
            XloaderIni models = XloaderIni.Shared;
            int index = models.RegionList.FindIndex(region => region.RegionCode == regionCode);
            List<bool> enabled = models.KisyuList[nKisyu].RegionEnableList;
            return Found(index >= 0 && index < enabled.Count && enabled[index] ? index : -1, "region " + regionCode);
        }

        public static int ToVoltageIndex(ushort voltageCode, int nRegion, int nKisyu)
        {
            return Found(XloaderIni.Shared.Voltages(nKisyu).FindIndex(voltage => voltage.Code == voltageCode), "voltage " + voltageCode);
        }

        public static int ToCapacityIndex(ushort capaCode, int nRegion, int nKisyu, int nVolt)
        {
            return Found(XloaderIni.Shared.Capacities(nKisyu, nVolt).FindIndex(capacity => capacity.Code == capaCode), "capacity " + capaCode);
        }

        public static int ToCapacityIndexByValue(double capacity, int nRegion, int nKisyu, int nVolt)
        {
            return Found(XloaderIni.Shared.Capacities(nKisyu, nVolt).FindIndex(rating => rating.Kw == capacity), "capacity " + capacity);
        }

        /// <summary>
        /// The define file a new sheet of the model offers first, in the region in use; "" when
        /// the model has none there.
        /// </summary>
        public static string GetDefineFilePath(int index)
        {
            XloaderIni models = XloaderIni.Shared;
            string file = new CIniReadCustom(models.KisyuIniPath(index)).GetIniString("Model", "DefineFile");
            string path = Path.Combine(models.DefineFolder, models.KisyuList[index].Code.ToString(), file);
            return file != "" && File.Exists(path) ? path : "";
        }

        /// <summary>
        /// The define file of a model for a function-code set (ROM) version, in the region in use.
        /// </summary>
        public static bool TryGetDefineFileName(int nKisyu, string funcCodeSetVersion, out string path)
        {
            path = "";
            using (WrapDefineFileFilter filter = new WrapDefineFileFilter(ToKisyuApply(nKisyu)))
            {
                foreach (WrapDefineFileInfo file in filter.SearchDefineFiles())
                {
                    if (file.RomVer == funcCodeSetVersion)
                    {
                        path = Path.Combine(filter.SearchDirectory, file.FileName);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
