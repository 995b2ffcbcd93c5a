using System;
using VGX_LOADER.FormSource.ConnectionForm;
using VGX_LOADER.FormSource.MainForm.SettingFile;

namespace VGX_LOADER
{
    /// <summary>
    /// The communication settings of one line type.
    /// </summary>
    public class CommunicationViewData
    {
        public int nConnectType { get; set; }

        public int nUSBConTarget { get; set; }

        public bool IsTPConnect()
        {
            return MainSetting.Default.TouchPanelFlg;
        }
    }

    /// <summary>
    /// The windows' view of the communication settings.
    /// </summary>
    public class CommunicationAPI
    {
        /// <summary>
        /// The USB connection type and its RTU keypad and RTU touch panel targets (CommSetting).
        /// </summary>
        private const int CONNECT_TYPE_USB = 1;

        private const int USB_TARGET_RTU_KEYPAD = 3;

        private const int USB_TARGET_RTU_TP = 4;

        public int getType()
        {
            return MainDoc.Shared.ConnectType;
        }

        public CommunicationViewData getSetting(int nType)
        {
            SPrdSupData_View view = new SPrdSupData_View();
            API.Loader_Com_SettingGet(nType, ref view);
            return new CommunicationViewData { nConnectType = view.nConnectType, nUSBConTarget = view.nUSBConTarget };
        }

        /// <summary>
        /// True when the line is USB to an RTU touch panel.
        /// </summary>
        public static bool IsRtuTp()
        {
            return CommSetting.Default.ConnectType == CONNECT_TYPE_USB && CommSetting.Default.USBConTarget == USB_TARGET_RTU_TP;
        }

        /// <summary>
        /// True when the line is USB to an RTU keypad, through which one drive answers.
        /// </summary>
        public static bool IsViaRtuKeypad()
        {
            return CommSetting.Default.ConnectType == CONNECT_TYPE_USB && CommSetting.Default.USBConTarget == USB_TARGET_RTU_KEYPAD;
        }
    }

    /// <summary>
    /// The main document: the communication settings that the windows share, read at start.
    /// </summary>
    public class MainDoc : IDisposable
    {
        /// <summary>
        /// The shared document that MakeStatic makes.
        /// </summary>
        public static MainDoc Shared { get; private set; }

        public int ConnectType { get; private set; }

        public int USBConTarget { get; private set; }

        public static void MakeStatic()
        {
            MainDoc doc = new MainDoc();
            doc.getSettingInfo();
            Shared = doc;
        }

        public void getSettingInfo()
        {
            ConnectType = CommSetting.Default.ConnectType;
            USBConTarget = CommSetting.Default.USBConTarget;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The connection document: the connection table as the settings hold it.
    /// </summary>
    public class ConnectDoc : IDisposable
    {
        public ConnectViewDataTable Table { get; private set; }

        /// <summary>
        /// Reads the connection table; Table is null when the stored table is not readable.
        /// </summary>
        public void getConnectInfo()
        {
            try
            {
                Table = ConnectViewDataTable.Parse(CommSetting.Default.ConnectTable);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                Table = null;
            }
        }

        public void Dispose()
        {
            Table = null;
        }
    }
}
