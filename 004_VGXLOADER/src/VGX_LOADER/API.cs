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
                if (doc.Table == null)
                {
                    connectTable = new ConnectViewDataTable { dataLines = new ConnectViewDataLine[0] };
                    return -1;
                }
                connectTable = doc.Table;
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

        // The drive's side of the layer: filled with the drive communication.

        public static unsafe int Loader_Func_Amp_Connect_Check(int nID, byte* status)
        {
            throw new NotImplementedException();
        }

        public static string[] GetConnectionInverterList()
        {
            throw new NotImplementedException();
        }

        public static void Loader_Func_ConnectionNo_Get(out int connectNo)
        {
            throw new NotImplementedException();
        }

        public static void ChangeTargetInverter(int index)
        {
            throw new NotImplementedException();
        }

        public static void Loader_Com_StateReady()
        {
            throw new NotImplementedException();
        }

        public static int Loader_Com_ConectSetGet(ref stConnectedSetData_View info)
        {
            throw new NotImplementedException();
        }

        // Model lookups: filled with the function code sheets.

        public static string[] GetModelList()
        {
            throw new NotImplementedException();
        }

        public static int ToKisyuApply(int nKisyu)
        {
            throw new NotImplementedException();
        }

        public static int ToModelIndex(int enumIndex)
        {
            throw new NotImplementedException();
        }

        public static int ToRegionIndex(ushort regionCode, int nKisyu)
        {
            throw new NotImplementedException();
        }

        public static int ToVoltageIndex(ushort voltageCode, int nRegion, int nKisyu)
        {
            throw new NotImplementedException();
        }

        public static int ToCapacityIndex(ushort capaCode, int nRegion, int nKisyu, int nVolt)
        {
            throw new NotImplementedException();
        }

        public static int ToCapacityIndexByValue(double capacity, int nRegion, int nKisyu, int nVolt)
        {
            throw new NotImplementedException();
        }

        public static string GetDefineFilePath(int index)
        {
            throw new NotImplementedException();
        }

        public static bool TryGetDefineFileName(int nKisyu, string funcCodeSetVersion, out string path)
        {
            throw new NotImplementedException();
        }
    }
}
