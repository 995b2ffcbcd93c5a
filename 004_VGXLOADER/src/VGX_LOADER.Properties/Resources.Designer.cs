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
