using System.Drawing;
using System.Globalization;
using System.Resources;

namespace VGX_LOADER.Properties
{
    /// <summary>
    /// The program's strings, icons and toolbar bitmap (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("VGX_LOADER.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Cancel_Text
        {
            get { return ResourceManager.GetString("Cancel_Text", Culture); }
        }

        internal static string Custom_WriteToInverter_ToolTip_INV
        {
            get { return ResourceManager.GetString("Custom_WriteToInverter_ToolTip_INV", Culture); }
        }

        internal static string Custom_WriteToInverter_ToolTip_TP
        {
            get { return ResourceManager.GetString("Custom_WriteToInverter_ToolTip_TP", Culture); }
        }

        internal static string Data_Select
        {
            get { return ResourceManager.GetString("Data_Select", Culture); }
        }

        internal static string InfoMsg_ApplySpeedValue
        {
            get { return ResourceManager.GetString("InfoMsg_ApplySpeedValue", Culture); }
        }

        internal static string InfoMsg_ApplySpeedValueSucceed
        {
            get { return ResourceManager.GetString("InfoMsg_ApplySpeedValueSucceed", Culture); }
        }

        internal static string InfoMsg_CompareResult
        {
            get { return ResourceManager.GetString("InfoMsg_CompareResult", Culture); }
        }

        internal static string InfoMsg_Data
        {
            get { return ResourceManager.GetString("InfoMsg_Data", Culture); }
        }

        internal static string InfoMsg_Data_Protected
        {
            get { return ResourceManager.GetString("InfoMsg_Data_Protected", Culture); }
        }

        internal static string InfoMsg_ExistCodeAll
        {
            get { return ResourceManager.GetString("InfoMsg_ExistCodeAll", Culture); }
        }

        internal static string InfoMsg_ExportCommError
        {
            get { return ResourceManager.GetString("InfoMsg_ExportCommError", Culture); }
        }

        internal static string InfoMsg_FuncSafeDone
        {
            get { return ResourceManager.GetString("InfoMsg_FuncSafeDone", Culture); }
        }

        internal static string InfoMsg_FuncSafeUnlock
        {
            get { return ResourceManager.GetString("InfoMsg_FuncSafeUnlock", Culture); }
        }

        internal static string InfoMsg_PassProtectLimit
        {
            get { return ResourceManager.GetString("InfoMsg_PassProtectLimit", Culture); }
        }

        internal static string InfoMsg_StartTuning
        {
            get { return ResourceManager.GetString("InfoMsg_StartTuning", Culture); }
        }

        internal static string InfoMsg_TPDataNull
        {
            get { return ResourceManager.GetString("InfoMsg_TPDataNull", Culture); }
        }

        internal static string InfoMsg_TuningDone
        {
            get { return ResourceManager.GetString("InfoMsg_TuningDone", Culture); }
        }

        internal static string InfoMsg_UserCancel
        {
            get { return ResourceManager.GetString("InfoMsg_UserCancel", Culture); }
        }

        internal static string InfoMsg_WriteData_Updata
        {
            get { return ResourceManager.GetString("InfoMsg_WriteData_Updata", Culture); }
        }

        internal static string InfoMsg_WriteDone
        {
            get { return ResourceManager.GetString("InfoMsg_WriteDone", Culture); }
        }

        internal static string InfoMsg_WriteToDrive
        {
            get { return ResourceManager.GetString("InfoMsg_WriteToDrive", Culture); }
        }

        internal static string OpenDlg_Filter_All_Files
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_All_Files", Culture); }
        }

        internal static string OpenDlg_Filter_All_Loader_Files
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_All_Loader_Files", Culture); }
        }

        internal static string OpenDlg_Filter_CSV_Files_Filter
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_CSV_Files_Filter", Culture); }
        }

        internal static string OpenDlg_Filter_CSV_Files_Name
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_CSV_Files_Name", Culture); }
        }

        internal static string OpenDlg_Filter_FBL_Files_Filter
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_FBL_Files_Filter", Culture); }
        }

        internal static string OpenDlg_Filter_FBL_Files_Name
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_FBL_Files_Name", Culture); }
        }

        internal static string OpenDlg_Filter_FNL_Files_Filter
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_FNL_Files_Filter", Culture); }
        }

        internal static string OpenDlg_Filter_FNL_Files_Name
        {
            get { return ResourceManager.GetString("OpenDlg_Filter_FNL_Files_Name", Culture); }
        }

        internal static string RealTimeTrace_InvError
        {
            get { return ResourceManager.GetString("RealTimeTrace_InvError", Culture); }
        }

        internal static string Str_AllCodes
        {
            get { return ResourceManager.GetString("Str_AllCodes", Culture); }
        }

        internal static string Str_CodeGroup
        {
            get { return ResourceManager.GetString("Str_CodeGroup", Culture); }
        }

        internal static string Str_CommErrNode
        {
            get { return ResourceManager.GetString("Str_CommErrNode", Culture); }
        }

        internal static string Str_CompareNode
        {
            get { return ResourceManager.GetString("Str_CompareNode", Culture); }
        }

        internal static string Str_DriveValue
        {
            get { return ResourceManager.GetString("Str_DriveValue", Culture); }
        }

        internal static string Str_ErrComm
        {
            get { return ResourceManager.GetString("Str_ErrComm", Culture); }
        }

        internal static string Str_ErrLockedWhileDriving
        {
            get { return ResourceManager.GetString("Str_ErrLockedWhileDriving", Culture); }
        }

        internal static string Str_ErrNoAnswer
        {
            get { return ResourceManager.GetString("Str_ErrNoAnswer", Culture); }
        }

        internal static string Str_ErrNotInDefineFile
        {
            get { return ResourceManager.GetString("Str_ErrNotInDefineFile", Culture); }
        }

        internal static string Str_ErrNotInDrive
        {
            get { return ResourceManager.GetString("Str_ErrNotInDrive", Culture); }
        }

        internal static string Str_ErrNotInModel
        {
            get { return ResourceManager.GetString("Str_ErrNotInModel", Culture); }
        }

        internal static string Str_ErrOutOfRange
        {
            get { return ResourceManager.GetString("Str_ErrOutOfRange", Culture); }
        }

        internal static string Str_ExistCodeTitle
        {
            get { return ResourceManager.GetString("Str_ExistCodeTitle", Culture); }
        }

        internal static string Str_FuncCodeInfo
        {
            get { return ResourceManager.GetString("Str_FuncCodeInfo", Culture); }
        }

        internal static string Str_HistoricalTrace
        {
            get { return ResourceManager.GetString("Str_HistoricalTrace", Culture); }
        }

        internal static string Str_No
        {
            get { return ResourceManager.GetString("Str_No", Culture); }
        }

        internal static string Str_ReadErrTitle
        {
            get { return ResourceManager.GetString("Str_ReadErrTitle", Culture); }
        }

        internal static string Str_RealTimeTrace
        {
            get { return ResourceManager.GetString("Str_RealTimeTrace", Culture); }
        }

        internal static string Str_StatusAlarmExist
        {
            get { return ResourceManager.GetString("Str_StatusAlarmExist", Culture); }
        }

        internal static string Str_StatusConnectedAndProcessing
        {
            get { return ResourceManager.GetString("Str_StatusConnectedAndProcessing", Culture); }
        }

        internal static string Str_StatusError
        {
            get { return ResourceManager.GetString("Str_StatusError", Culture); }
        }

        internal static string Str_StatusHeader
        {
            get { return ResourceManager.GetString("Str_StatusHeader", Culture); }
        }

        internal static string Str_StatusOffline
        {
            get { return ResourceManager.GetString("Str_StatusOffline", Culture); }
        }

        internal static string Str_StatusOnline
        {
            get { return ResourceManager.GetString("Str_StatusOnline", Culture); }
        }

        internal static string Str_Traceback
        {
            get { return ResourceManager.GetString("Str_Traceback", Culture); }
        }

        internal static string Str_TuningMethod
        {
            get { return ResourceManager.GetString("Str_TuningMethod", Culture); }
        }

        internal static string Str_TuningStart
        {
            get { return ResourceManager.GetString("Str_TuningStart", Culture); }
        }

        internal static string Str_Version
        {
            get { return ResourceManager.GetString("Str_Version", Culture); }
        }

        internal static string Str_WriteToDrive
        {
            get { return ResourceManager.GetString("Str_WriteToDrive", Culture); }
        }

        internal static string Str_Yes
        {
            get { return ResourceManager.GetString("Str_Yes", Culture); }
        }

        internal static string WarnMsg_AlarmFound
        {
            get { return ResourceManager.GetString("WarnMsg_AlarmFound", Culture); }
        }

        internal static string WarnMsg_ApplySpeedValueFailed
        {
            get { return ResourceManager.GetString("WarnMsg_ApplySpeedValueFailed", Culture); }
        }

        internal static string WarnMsg_ChangeLangOrRegion
        {
            get { return ResourceManager.GetString("WarnMsg_ChangeLangOrRegion", Culture); }
        }

        internal static string WarnMsg_DataMissMatch
        {
            get { return ResourceManager.GetString("WarnMsg_DataMissMatch", Culture); }
        }

        internal static string WarnMsg_DefineFileNotFound
        {
            get { return ResourceManager.GetString("WarnMsg_DefineFileNotFound", Culture); }
        }

        internal static string WarnMsg_EncodingMiss
        {
            get { return ResourceManager.GetString("WarnMsg_EncodingMiss", Culture); }
        }

        internal static string WarnMsg_ExportViewInfo
        {
            get { return ResourceManager.GetString("WarnMsg_ExportViewInfo", Culture); }
        }

        internal static string WarnMsg_FailedCreateList
        {
            get { return ResourceManager.GetString("WarnMsg_FailedCreateList", Culture); }
        }

        internal static string WarnMsg_FailedToDecrypt
        {
            get { return ResourceManager.GetString("WarnMsg_FailedToDecrypt", Culture); }
        }

        internal static string WarnMsg_FailureExport
        {
            get { return ResourceManager.GetString("WarnMsg_FailureExport", Culture); }
        }

        internal static string WarnMsg_FailureImport
        {
            get { return ResourceManager.GetString("WarnMsg_FailureImport", Culture); }
        }

        internal static string WarnMsg_FailureOpenSaveFile
        {
            get { return ResourceManager.GetString("WarnMsg_FailureOpenSaveFile", Culture); }
        }

        internal static string WarnMsg_FileNotFound
        {
            get { return ResourceManager.GetString("WarnMsg_FileNotFound", Culture); }
        }

        internal static string WarnMsg_FileOpen
        {
            get { return ResourceManager.GetString("WarnMsg_FileOpen", Culture); }
        }

        internal static string WarnMsg_FunccodeOpenDialog
        {
            get { return ResourceManager.GetString("WarnMsg_FunccodeOpenDialog", Culture); }
        }

        internal static string WarnMsg_IllegalFile
        {
            get { return ResourceManager.GetString("WarnMsg_IllegalFile", Culture); }
        }

        internal static string WarnMsg_ImportModelMismatch
        {
            get { return ResourceManager.GetString("WarnMsg_ImportModelMismatch", Culture); }
        }

        internal static string WarnMsg_InvalidKeypadVersion
        {
            get { return ResourceManager.GetString("WarnMsg_InvalidKeypadVersion", Culture); }
        }

        internal static string WarnMsg_NotCusSheetInv
        {
            get { return ResourceManager.GetString("WarnMsg_NotCusSheetInv", Culture); }
        }

        internal static string WarnMsg_NotGetINVModel
        {
            get { return ResourceManager.GetString("WarnMsg_NotGetINVModel", Culture); }
        }

        internal static string WarnMsg_NotGetKeypadModel
        {
            get { return ResourceManager.GetString("WarnMsg_NotGetKeypadModel", Culture); }
        }

        internal static string WarnMsg_NotGetTPModel
        {
            get { return ResourceManager.GetString("WarnMsg_NotGetTPModel", Culture); }
        }

        internal static string WarnMsg_NotScheduleFile
        {
            get { return ResourceManager.GetString("WarnMsg_NotScheduleFile", Culture); }
        }

        internal static string WarnMsg_RTM_NotInstall
        {
            get { return ResourceManager.GetString("WarnMsg_RTM_NotInstall", Culture); }
        }

        internal static string WarnMsg_RegionMissMatch
        {
            get { return ResourceManager.GetString("WarnMsg_RegionMissMatch", Culture); }
        }

        internal static string WarnMsg_RegionSpecGetFailure
        {
            get { return ResourceManager.GetString("WarnMsg_RegionSpecGetFailure", Culture); }
        }

        internal static string WarnMsg_RomDiffers
        {
            get { return ResourceManager.GetString("WarnMsg_RomDiffers", Culture); }
        }

        internal static string WarnMsg_SelectNotConnectCheck
        {
            get { return ResourceManager.GetString("WarnMsg_SelectNotConnectCheck", Culture); }
        }

        internal static string WarnMsg_StationNumberRange
        {
            get { return ResourceManager.GetString("WarnMsg_StationNumberRange", Culture); }
        }

        internal static string WarnMsg_SystemFileFailure
        {
            get { return ResourceManager.GetString("WarnMsg_SystemFileFailure", Culture); }
        }

        internal static string WarnMsg_TargetInverterNotFound
        {
            get { return ResourceManager.GetString("WarnMsg_TargetInverterNotFound", Culture); }
        }

        internal static string WarnMsg_TraceNotOpen
        {
            get { return ResourceManager.GetString("WarnMsg_TraceNotOpen", Culture); }
        }

        internal static string WarnMsg_TraceRunningStart
        {
            get { return ResourceManager.GetString("WarnMsg_TraceRunningStart", Culture); }
        }

        internal static string WarnMsg_TraceUnmatchKisyu
        {
            get { return ResourceManager.GetString("WarnMsg_TraceUnmatchKisyu", Culture); }
        }

        internal static string WarnMsg_TuningAlarm
        {
            get { return ResourceManager.GetString("WarnMsg_TuningAlarm", Culture); }
        }

        internal static string WarnMsg_TuningStopped
        {
            get { return ResourceManager.GetString("WarnMsg_TuningStopped", Culture); }
        }

        internal static string WarnMsg_UncorrespondenceExtention
        {
            get { return ResourceManager.GetString("WarnMsg_UncorrespondenceExtention", Culture); }
        }

        internal static string WarnMsg_ValueOutOfRange
        {
            get { return ResourceManager.GetString("WarnMsg_ValueOutOfRange", Culture); }
        }

        internal static string WarnMsg_WriteFieldNull
        {
            get { return ResourceManager.GetString("WarnMsg_WriteFieldNull", Culture); }
        }

        internal static string WarnMsg_DriveCommandRefused
        {
            get { return ResourceManager.GetString("WarnMsg_DriveCommandRefused", Culture); }
        }

        internal static string WarnMsg_LogicUsesDrive
        {
            get { return ResourceManager.GetString("WarnMsg_LogicUsesDrive", Culture); }
        }

        internal static string WarnMsg_WriteRefused
        {
            get { return ResourceManager.GetString("WarnMsg_WriteRefused", Culture); }
        }

        internal static string WarnMsg_NoTraceBackBank
        {
            get { return ResourceManager.GetString("WarnMsg_NoTraceBackBank", Culture); }
        }

        internal static string Str_OK
        {
            get { return ResourceManager.GetString("Str_OK", Culture); }
        }

        internal static string Str_Connection_No
        {
            get { return ResourceManager.GetString("Str_Connection_No", Culture); }
        }

        internal static string Str_Connection_Station
        {
            get { return ResourceManager.GetString("Str_Connection_Station", Culture); }
        }

        internal static string Str_Connection_Connect
        {
            get { return ResourceManager.GetString("Str_Connection_Connect", Culture); }
        }

        internal static string Str_Connection_State
        {
            get { return ResourceManager.GetString("Str_Connection_State", Culture); }
        }

        internal static string Str_Connection_Add
        {
            get { return ResourceManager.GetString("Str_Connection_Add", Culture); }
        }

        internal static string Str_Connection_Delete
        {
            get { return ResourceManager.GetString("Str_Connection_Delete", Culture); }
        }

        internal static string Str_Connection_Search
        {
            get { return ResourceManager.GetString("Str_Connection_Search", Culture); }
        }

        internal static string Str_Connection_Title
        {
            get { return ResourceManager.GetString("Str_Connection_Title", Culture); }
        }

        internal static string Str_EasyMenu_Title
        {
            get { return ResourceManager.GetString("Str_EasyMenu_Title", Culture); }
        }

        internal static string Str_EasyMenu_FuncCode
        {
            get { return ResourceManager.GetString("Str_EasyMenu_FuncCode", Culture); }
        }

        internal static string Str_EasyMenu_DriveMonitor
        {
            get { return ResourceManager.GetString("Str_EasyMenu_DriveMonitor", Culture); }
        }

        internal static string Str_EasyMenu_TrialRun
        {
            get { return ResourceManager.GetString("Str_EasyMenu_TrialRun", Culture); }
        }

        internal static string Str_EasyMenu_CustomizableLogic
        {
            get { return ResourceManager.GetString("Str_EasyMenu_CustomizableLogic", Culture); }
        }

        internal static string Str_EasyMenu_Communication
        {
            get { return ResourceManager.GetString("Str_EasyMenu_Communication", Culture); }
        }

        internal static string Str_Schedule_Title
        {
            get { return ResourceManager.GetString("Str_Schedule_Title", Culture); }
        }

        internal static string Str_Schedule_FileTitle
        {
            get { return ResourceManager.GetString("Str_Schedule_FileTitle", Culture); }
        }

        internal static string Str_VersionFormat
        {
            get { return ResourceManager.GetString("Str_VersionFormat", Culture); }
        }

        internal static string Str_AddinState
        {
            get { return ResourceManager.GetString("Str_AddinState", Culture); }
        }

        internal static string Str_TraceSettings_Title
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Title", Culture); }
        }

        internal static string Str_TraceSettings_AnalogChannel
        {
            get { return ResourceManager.GetString("Str_TraceSettings_AnalogChannel", Culture); }
        }

        internal static string Str_TraceSettings_DigitalChannel
        {
            get { return ResourceManager.GetString("Str_TraceSettings_DigitalChannel", Culture); }
        }

        internal static string Str_TraceSettings_AnalogGroup
        {
            get { return ResourceManager.GetString("Str_TraceSettings_AnalogGroup", Culture); }
        }

        internal static string Str_TraceSettings_DigitalGroup
        {
            get { return ResourceManager.GetString("Str_TraceSettings_DigitalGroup", Culture); }
        }

        internal static string Str_TraceSettings_TraceGroup
        {
            get { return ResourceManager.GetString("Str_TraceSettings_TraceGroup", Culture); }
        }

        internal static string Str_TraceSettings_None
        {
            get { return ResourceManager.GetString("Str_TraceSettings_None", Culture); }
        }

        internal static string Str_TraceSettings_Rising
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Rising", Culture); }
        }

        internal static string Str_TraceSettings_Falling
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Falling", Culture); }
        }

        internal static string Str_TraceSettings_On
        {
            get { return ResourceManager.GetString("Str_TraceSettings_On", Culture); }
        }

        internal static string Str_TraceSettings_Off
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Off", Culture); }
        }

        internal static string Str_TraceSettings_Sampling
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Sampling", Culture); }
        }

        internal static string Str_TraceSettings_Buffer
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Buffer", Culture); }
        }

        internal static string Str_TraceSettings_PreTrigger
        {
            get { return ResourceManager.GetString("Str_TraceSettings_PreTrigger", Culture); }
        }

        internal static string Str_TraceSettings_AnalogTrigger
        {
            get { return ResourceManager.GetString("Str_TraceSettings_AnalogTrigger", Culture); }
        }

        internal static string Str_TraceSettings_Edge
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Edge", Culture); }
        }

        internal static string Str_TraceSettings_Level
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Level", Culture); }
        }

        internal static string Str_TraceSettings_DigitalTrigger
        {
            get { return ResourceManager.GetString("Str_TraceSettings_DigitalTrigger", Culture); }
        }

        internal static string Str_TraceSettings_Apply
        {
            get { return ResourceManager.GetString("Str_TraceSettings_Apply", Culture); }
        }

        internal static string Str_StationState
        {
            get { return ResourceManager.GetString("Str_StationState", Culture); }
        }

        internal static string Str_TrialRun_Frequency
        {
            get { return ResourceManager.GetString("Str_TrialRun_Frequency", Culture); }
        }

        internal static string Str_TrialRun_Output
        {
            get { return ResourceManager.GetString("Str_TrialRun_Output", Culture); }
        }

        internal static string Str_TrialRun_Alarm
        {
            get { return ResourceManager.GetString("Str_TrialRun_Alarm", Culture); }
        }

        internal static string Str_TrialRun_StopPanelRun
        {
            get { return ResourceManager.GetString("Str_TrialRun_StopPanelRun", Culture); }
        }

        internal static string Str_TrialRun_Y1
        {
            get { return ResourceManager.GetString("Str_TrialRun_Y1", Culture); }
        }

        internal static string Str_TrialRun_Y2
        {
            get { return ResourceManager.GetString("Str_TrialRun_Y2", Culture); }
        }

        internal static string Str_TrialRun_30ABC
        {
            get { return ResourceManager.GetString("Str_TrialRun_30ABC", Culture); }
        }

        internal static string Str_TrialRun_Terminal
        {
            get { return ResourceManager.GetString("Str_TrialRun_Terminal", Culture); }
        }

        internal static string Str_TrialRun_In
        {
            get { return ResourceManager.GetString("Str_TrialRun_In", Culture); }
        }

        internal static string Str_TrialRun_Out
        {
            get { return ResourceManager.GetString("Str_TrialRun_Out", Culture); }
        }

        internal static string Str_Destination_Title
        {
            get { return ResourceManager.GetString("Str_Destination_Title", Culture); }
        }

        internal static string Str_Destination_Message
        {
            get { return ResourceManager.GetString("Str_Destination_Message", Culture); }
        }

        internal static string Str_DateTime_Read
        {
            get { return ResourceManager.GetString("Str_DateTime_Read", Culture); }
        }

        internal static string Str_DateTime_SetChosen
        {
            get { return ResourceManager.GetString("Str_DateTime_SetChosen", Culture); }
        }

        internal static string Str_Close
        {
            get { return ResourceManager.GetString("Str_Close", Culture); }
        }

        internal static string Str_DateTime_Title
        {
            get { return ResourceManager.GetString("Str_DateTime_Title", Culture); }
        }

        internal static string Str_DateTime_Drive
        {
            get { return ResourceManager.GetString("Str_DateTime_Drive", Culture); }
        }

        internal static string Str_DateTime_NoAnswer
        {
            get { return ResourceManager.GetString("Str_DateTime_NoAnswer", Culture); }
        }

        internal static string Str_DateTime_PC
        {
            get { return ResourceManager.GetString("Str_DateTime_PC", Culture); }
        }

        internal static string Str_Stop
        {
            get { return ResourceManager.GetString("Str_Stop", Culture); }
        }

        internal static string Str_Trace_Tracing
        {
            get { return ResourceManager.GetString("Str_Trace_Tracing", Culture); }
        }

        internal static string Str_Trace_Waiting
        {
            get { return ResourceManager.GetString("Str_Trace_Waiting", Culture); }
        }

        internal static string Str_Start
        {
            get { return ResourceManager.GetString("Str_Start", Culture); }
        }

        internal static string Str_Trace_BufferFull
        {
            get { return ResourceManager.GetString("Str_Trace_BufferFull", Culture); }
        }

        internal static string Str_Trace_NoAnswer
        {
            get { return ResourceManager.GetString("Str_Trace_NoAnswer", Culture); }
        }

        internal static string Str_Trace_Stopped
        {
            get { return ResourceManager.GetString("Str_Trace_Stopped", Culture); }
        }

        internal static string Str_Trace_Bank
        {
            get { return ResourceManager.GetString("Str_Trace_Bank", Culture); }
        }

        internal static string Str_Trace_Cursor
        {
            get { return ResourceManager.GetString("Str_Trace_Cursor", Culture); }
        }

        internal static string Str_Trace_NoCursor
        {
            get { return ResourceManager.GetString("Str_Trace_NoCursor", Culture); }
        }

        internal static string Str_Trace_SamplesRead
        {
            get { return ResourceManager.GetString("Str_Trace_SamplesRead", Culture); }
        }

        internal static string Str_Trace_Banks
        {
            get { return ResourceManager.GetString("Str_Trace_Banks", Culture); }
        }

        internal static string Str_Trace_PrintTime
        {
            get { return ResourceManager.GetString("Str_Trace_PrintTime", Culture); }
        }

        internal static string Str_Trace_PrintFile
        {
            get { return ResourceManager.GetString("Str_Trace_PrintFile", Culture); }
        }

        internal static string Str_Trace_PrintTimeAxis
        {
            get { return ResourceManager.GetString("Str_Trace_PrintTimeAxis", Culture); }
        }

        internal static string Str_Trace_PrintSampling
        {
            get { return ResourceManager.GetString("Str_Trace_PrintSampling", Culture); }
        }

        internal static string Str_Trace_PrintTrigger
        {
            get { return ResourceManager.GetString("Str_Trace_PrintTrigger", Culture); }
        }

        internal static string Str_Trace_PrintFilter
        {
            get { return ResourceManager.GetString("Str_Trace_PrintFilter", Culture); }
        }

        internal static string Str_Communication_ConnectType
        {
            get { return ResourceManager.GetString("Str_Communication_ConnectType", Culture); }
        }

        internal static string Str_Communication_USBTarget
        {
            get { return ResourceManager.GetString("Str_Communication_USBTarget", Culture); }
        }

        internal static string Str_Communication_Interval
        {
            get { return ResourceManager.GetString("Str_Communication_Interval", Culture); }
        }

        internal static string Str_Communication_TouchPanel
        {
            get { return ResourceManager.GetString("Str_Communication_TouchPanel", Culture); }
        }

        internal static string Str_Communication_ConnectCheck
        {
            get { return ResourceManager.GetString("Str_Communication_ConnectCheck", Culture); }
        }

        internal static string Str_Init_Model
        {
            get { return ResourceManager.GetString("Str_Init_Model", Culture); }
        }

        internal static string Str_Init_Region
        {
            get { return ResourceManager.GetString("Str_Init_Region", Culture); }
        }

        internal static string Str_Init_Voltage
        {
            get { return ResourceManager.GetString("Str_Init_Voltage", Culture); }
        }

        internal static string Str_Init_Capacity
        {
            get { return ResourceManager.GetString("Str_Init_Capacity", Culture); }
        }

        internal static string Str_Init_DefineFile
        {
            get { return ResourceManager.GetString("Str_Init_DefineFile", Culture); }
        }

        internal static string Str_Init_Message
        {
            get { return ResourceManager.GetString("Str_Init_Message", Culture); }
        }

        internal static string Str_Init_Select
        {
            get { return ResourceManager.GetString("Str_Init_Select", Culture); }
        }

        internal static string Str_Init_Title
        {
            get { return ResourceManager.GetString("Str_Init_Title", Culture); }
        }

        internal static string Str_Init_TitleLogic
        {
            get { return ResourceManager.GetString("Str_Init_TitleLogic", Culture); }
        }

        internal static string Str_Init_Date
        {
            get { return ResourceManager.GetString("Str_Init_Date", Culture); }
        }

        internal static string Str_TraceTarget_Online
        {
            get { return ResourceManager.GetString("Str_TraceTarget_Online", Culture); }
        }

        internal static string Str_TraceTarget_Offline
        {
            get { return ResourceManager.GetString("Str_TraceTarget_Offline", Culture); }
        }

        internal static string Str_TraceTarget_Model
        {
            get { return ResourceManager.GetString("Str_TraceTarget_Model", Culture); }
        }

        internal static string Str_Monitor_Code
        {
            get { return ResourceManager.GetString("Str_Monitor_Code", Culture); }
        }

        internal static string Str_Monitor_Name
        {
            get { return ResourceManager.GetString("Str_Monitor_Name", Culture); }
        }

        internal static string Str_Monitor_Value
        {
            get { return ResourceManager.GetString("Str_Monitor_Value", Culture); }
        }

        internal static string Str_Monitor_Unit
        {
            get { return ResourceManager.GetString("Str_Monitor_Unit", Culture); }
        }

        internal static string Str_Monitor_RunningREV
        {
            get { return ResourceManager.GetString("Str_Monitor_RunningREV", Culture); }
        }

        internal static string Str_Monitor_RunningFWD
        {
            get { return ResourceManager.GetString("Str_Monitor_RunningFWD", Culture); }
        }

        internal static string Str_Monitor_Alarm
        {
            get { return ResourceManager.GetString("Str_Monitor_Alarm", Culture); }
        }

        internal static string Str_TargetInverter_Label
        {
            get { return ResourceManager.GetString("Str_TargetInverter_Label", Culture); }
        }

        internal static string Str_TargetInverter_Title
        {
            get { return ResourceManager.GetString("Str_TargetInverter_Title", Culture); }
        }

        internal static string Str_Addin_Column
        {
            get { return ResourceManager.GetString("Str_Addin_Column", Culture); }
        }

        internal static string Str_Addin_Error
        {
            get { return ResourceManager.GetString("Str_Addin_Error", Culture); }
        }

        internal static string Str_Addin_Enabled
        {
            get { return ResourceManager.GetString("Str_Addin_Enabled", Culture); }
        }

        internal static string Str_Addin_Note
        {
            get { return ResourceManager.GetString("Str_Addin_Note", Culture); }
        }

        internal static string Str_Addin_Title
        {
            get { return ResourceManager.GetString("Str_Addin_Title", Culture); }
        }

        internal static string Str_CustomizableOnly
        {
            get { return ResourceManager.GetString("Str_CustomizableOnly", Culture); }
        }

        internal static string Str_FileOrAmp_OpenFile
        {
            get { return ResourceManager.GetString("Str_FileOrAmp_OpenFile", Culture); }
        }

        internal static string Str_FileOrAmp_ReadTouchPanel
        {
            get { return ResourceManager.GetString("Str_FileOrAmp_ReadTouchPanel", Culture); }
        }

        internal static string Str_FileOrAmp_ReadDrive
        {
            get { return ResourceManager.GetString("Str_FileOrAmp_ReadDrive", Culture); }
        }

        internal static string Str_Customizable_Title
        {
            get { return ResourceManager.GetString("Str_Customizable_Title", Culture); }
        }

        internal static Bitmap Toolbar
        {
            get { return (Bitmap)ResourceManager.GetObject("Toolbar", Culture); }
        }

        internal static Icon idr_main
        {
            get { return (Icon)ResourceManager.GetObject("idr_main", Culture); }
        }

        internal static Icon idr_sdp
        {
            get { return (Icon)ResourceManager.GetObject("idr_sdp", Culture); }
        }
    }
}
