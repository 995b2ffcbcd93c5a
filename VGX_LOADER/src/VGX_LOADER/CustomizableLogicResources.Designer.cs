using System.Drawing;
using System.Globalization;
using System.Resources;

namespace VGX_LOADER
{
    /// <summary>
    /// The customizable logic editor's strings (CustomizableLogicResources.resx).
    /// </summary>
    internal class CustomizableLogicResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("VGX_LOADER.CustomizableLogicResources", typeof(CustomizableLogicResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Communicating_CustomizableLogic2
        {
            get { return ResourceManager.GetString("Communicating_CustomizableLogic2", Culture); }
        }

        internal static string ExportLogicValue_Message
        {
            get { return ResourceManager.GetString("ExportLogicValue_Message", Culture); }
        }

        internal static string ExportLogicValue_Text
        {
            get { return ResourceManager.GetString("ExportLogicValue_Text", Culture); }
        }

        internal static string InternalError_Layout_ReadXmlFailed
        {
            get { return ResourceManager.GetString("InternalError_Layout_ReadXmlFailed", Culture); }
        }

        internal static string OutputSelection_Cl_Format
        {
            get { return ResourceManager.GetString("OutputSelection_Cl_Format", Culture); }
        }

        internal static string StepNoSettingDialog_Opening2
        {
            get { return ResourceManager.GetString("StepNoSettingDialog_Opening2", Culture); }
        }

        internal static string TP_ConnNotUse
        {
            get { return ResourceManager.GetString("TP_ConnNotUse", Culture); }
        }

        internal static string UserFunctionDialog_Opening2
        {
            get { return ResourceManager.GetString("UserFunctionDialog_Opening2", Culture); }
        }

        internal static string UserFunctionFile_DefaultName_Format
        {
            get { return ResourceManager.GetString("UserFunctionFile_DefaultName_Format", Culture); }
        }

        internal static string UserFunctionFile_InOut_DefaultName_Format
        {
            get { return ResourceManager.GetString("UserFunctionFile_InOut_DefaultName_Format", Culture); }
        }

        internal static string UserFunctionFile_Logic_DefaultName_Format
        {
            get { return ResourceManager.GetString("UserFunctionFile_Logic_DefaultName_Format", Culture); }
        }

        internal static string UserFunction_ModifyClose_Confirm
        {
            get { return ResourceManager.GetString("UserFunction_ModifyClose_Confirm", Culture); }
        }

        internal static string UserFunction_ModifyReadFromCsv_Confirm
        {
            get { return ResourceManager.GetString("UserFunction_ModifyReadFromCsv_Confirm", Culture); }
        }

        internal static string UserFunction_ModifyReadFromInverter_Confirm
        {
            get { return ResourceManager.GetString("UserFunction_ModifyReadFromInverter_Confirm", Culture); }
        }

        internal static string UserFunction_ModifyReadFromInverter_Confirm_TP
        {
            get { return ResourceManager.GetString("UserFunction_ModifyReadFromInverter_Confirm_TP", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Confirm
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Confirm", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Confirm_TP
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Confirm_TP", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Failed
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Failed", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Failed_TP
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Failed_TP", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Kisyu_Missmatch
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Kisyu_Missmatch", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Succeeded
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Succeeded", Culture); }
        }

        internal static string UserFunction_ReadFromInverter_Succeeded_TP
        {
            get { return ResourceManager.GetString("UserFunction_ReadFromInverter_Succeeded_TP", Culture); }
        }

        internal static string UserFunction_ReadINV
        {
            get { return ResourceManager.GetString("UserFunction_ReadINV", Culture); }
        }

        internal static string UserFunction_ReadTP
        {
            get { return ResourceManager.GetString("UserFunction_ReadTP", Culture); }
        }

        internal static string UserFunction_SettingValueINV
        {
            get { return ResourceManager.GetString("UserFunction_SettingValueINV", Culture); }
        }

        internal static string UserFunction_SettingValueTP
        {
            get { return ResourceManager.GetString("UserFunction_SettingValueTP", Culture); }
        }

        internal static string UserFunction_TargetINV
        {
            get { return ResourceManager.GetString("UserFunction_TargetINV", Culture); }
        }

        internal static string UserFunction_TargetTP
        {
            get { return ResourceManager.GetString("UserFunction_TargetTP", Culture); }
        }

        internal static string UserFunction_WriteINV
        {
            get { return ResourceManager.GetString("UserFunction_WriteINV", Culture); }
        }

        internal static string UserFunction_WriteTP
        {
            get { return ResourceManager.GetString("UserFunction_WriteTP", Culture); }
        }

        internal static string UserFunction_WriteToInverter1st_Confirm
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter1st_Confirm", Culture); }
        }

        internal static string UserFunction_WriteToInverter1st_Confirm_TP
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter1st_Confirm_TP", Culture); }
        }

        internal static string UserFunction_WriteToInverter_Confirm
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_Confirm", Culture); }
        }

        internal static string UserFunction_WriteToInverter_Confirm_TP
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_Confirm_TP", Culture); }
        }

        internal static string UserFunction_WriteToInverter_Failed
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_Failed", Culture); }
        }

        internal static string UserFunction_WriteToInverter_Failed_TP
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_Failed_TP", Culture); }
        }

        internal static string UserFunction_WriteToInverter_Succeeded
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_Succeeded", Culture); }
        }

        internal static string UserFunction_WriteToInverter_Succeeded_TP
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_Succeeded_TP", Culture); }
        }

        internal static string UserFunction_WriteToInverter_ValueError
        {
            get { return ResourceManager.GetString("UserFunction_WriteToInverter_ValueError", Culture); }
        }

        internal static string Log_WriteFailed
        {
            get { return ResourceManager.GetString("Log_WriteFailed", Culture); }
        }

        internal static string Log_NoAnswer
        {
            get { return ResourceManager.GetString("Log_NoAnswer", Culture); }
        }

        internal static string Log_Refused
        {
            get { return ResourceManager.GetString("Log_Refused", Culture); }
        }

        internal static string Msg_WriteLogicConfirm
        {
            get { return ResourceManager.GetString("Msg_WriteLogicConfirm", Culture); }
        }

        internal static string Msg_WriteLogicFailed
        {
            get { return ResourceManager.GetString("Msg_WriteLogicFailed", Culture); }
        }

        internal static string Log_WroteLogic
        {
            get { return ResourceManager.GetString("Log_WroteLogic", Culture); }
        }

        internal static string Msg_WroteLogic
        {
            get { return ResourceManager.GetString("Msg_WroteLogic", Culture); }
        }

        internal static string Log_ReadFailed
        {
            get { return ResourceManager.GetString("Log_ReadFailed", Culture); }
        }

        internal static string Msg_ReadLogicFailed
        {
            get { return ResourceManager.GetString("Msg_ReadLogicFailed", Culture); }
        }

        internal static string Log_CompareDiffer
        {
            get { return ResourceManager.GetString("Log_CompareDiffer", Culture); }
        }

        internal static string Msg_CompareMatch
        {
            get { return ResourceManager.GetString("Msg_CompareMatch", Culture); }
        }

        internal static string Msg_CompareDiffer
        {
            get { return ResourceManager.GetString("Msg_CompareDiffer", Culture); }
        }

        internal static string Log_MonitorStopped
        {
            get { return ResourceManager.GetString("Log_MonitorStopped", Culture); }
        }

        internal static string Log_Monitoring
        {
            get { return ResourceManager.GetString("Log_Monitoring", Culture); }
        }

        internal static string Log_OnlineOn
        {
            get { return ResourceManager.GetString("Log_OnlineOn", Culture); }
        }

        internal static string Log_OnlineOff
        {
            get { return ResourceManager.GetString("Log_OnlineOff", Culture); }
        }

        internal static string Log_WroteStep
        {
            get { return ResourceManager.GetString("Log_WroteStep", Culture); }
        }

        internal static string Log_SavedMonitor
        {
            get { return ResourceManager.GetString("Log_SavedMonitor", Culture); }
        }

        internal static string Str_Search
        {
            get { return ResourceManager.GetString("Str_Search", Culture); }
        }

        internal static string Str_SearchStepNo
        {
            get { return ResourceManager.GetString("Str_SearchStepNo", Culture); }
        }

        internal static string Str_SearchName
        {
            get { return ResourceManager.GetString("Str_SearchName", Culture); }
        }

        internal static string Str_SearchFuncCode
        {
            get { return ResourceManager.GetString("Str_SearchFuncCode", Culture); }
        }

        internal static string Str_FindNext
        {
            get { return ResourceManager.GetString("Str_FindNext", Culture); }
        }

        internal static string Str_NotFound
        {
            get { return ResourceManager.GetString("Str_NotFound", Culture); }
        }

        internal static string Str_StartStopTitle
        {
            get { return ResourceManager.GetString("Str_StartStopTitle", Culture); }
        }

        internal static string Str_ID
        {
            get { return ResourceManager.GetString("Str_ID", Culture); }
        }

        internal static string Str_LogicRuns
        {
            get { return ResourceManager.GetString("Str_LogicRuns", Culture); }
        }

        internal static string Str_LogicStopped
        {
            get { return ResourceManager.GetString("Str_LogicStopped", Culture); }
        }

        internal static string Str_DriveNoAnswer
        {
            get { return ResourceManager.GetString("Str_DriveNoAnswer", Culture); }
        }

        internal static string Msg_StartStopFailed
        {
            get { return ResourceManager.GetString("Msg_StartStopFailed", Culture); }
        }

        internal static string Str_CreateNew
        {
            get { return ResourceManager.GetString("Str_CreateNew", Culture); }
        }

        internal static string Str_ReadFile
        {
            get { return ResourceManager.GetString("Str_ReadFile", Culture); }
        }

        internal static string Str_LogicTitle
        {
            get { return ResourceManager.GetString("Str_LogicTitle", Culture); }
        }

        internal static string Str_Browse
        {
            get { return ResourceManager.GetString("Str_Browse", Culture); }
        }

        internal static string Str_LogicFilter
        {
            get { return ResourceManager.GetString("Str_LogicFilter", Culture); }
        }

        internal static string Str_ModelTitle
        {
            get { return ResourceManager.GetString("Str_ModelTitle", Culture); }
        }

        internal static string Str_FuncCodeSet
        {
            get { return ResourceManager.GetString("Str_FuncCodeSet", Culture); }
        }

        internal static string Str_Found
        {
            get { return ResourceManager.GetString("Str_Found", Culture); }
        }

        internal static string Str_LogicWindow
        {
            get { return ResourceManager.GetString("Str_LogicWindow", Culture); }
        }

        internal static string Msg_SaveChanged
        {
            get { return ResourceManager.GetString("Msg_SaveChanged", Culture); }
        }

        internal static string Log_ClickInputPin
        {
            get { return ResourceManager.GetString("Log_ClickInputPin", Culture); }
        }

        internal static string Log_RemovedJoin
        {
            get { return ResourceManager.GetString("Log_RemovedJoin", Culture); }
        }

        internal static string Msg_InputNotJoined
        {
            get { return ResourceManager.GetString("Msg_InputNotJoined", Culture); }
        }

        internal static string Msg_TooManySteps
        {
            get { return ResourceManager.GetString("Msg_TooManySteps", Culture); }
        }

        internal static string Log_Numbered
        {
            get { return ResourceManager.GetString("Log_Numbered", Culture); }
        }

        internal static string Str_LogicSaveFilter
        {
            get { return ResourceManager.GetString("Str_LogicSaveFilter", Culture); }
        }

        internal static string Msg_NoLogicData
        {
            get { return ResourceManager.GetString("Msg_NoLogicData", Culture); }
        }

        internal static string Str_ListStep
        {
            get { return ResourceManager.GetString("Str_ListStep", Culture); }
        }

        internal static string Str_ListFunction
        {
            get { return ResourceManager.GetString("Str_ListFunction", Culture); }
        }

        internal static string Str_ListInput1
        {
            get { return ResourceManager.GetString("Str_ListInput1", Culture); }
        }

        internal static string Str_ListInput2
        {
            get { return ResourceManager.GetString("Str_ListInput2", Culture); }
        }

        internal static string Str_ListParameter1
        {
            get { return ResourceManager.GetString("Str_ListParameter1", Culture); }
        }

        internal static string Str_ListParameter2
        {
            get { return ResourceManager.GetString("Str_ListParameter2", Culture); }
        }

        internal static string Log_FunctionCodes
        {
            get { return ResourceManager.GetString("Log_FunctionCodes", Culture); }
        }

        internal static string Log_Saved
        {
            get { return ResourceManager.GetString("Log_Saved", Culture); }
        }

        internal static string Log_Opened
        {
            get { return ResourceManager.GetString("Log_Opened", Culture); }
        }

        internal static string Str_Locked
        {
            get { return ResourceManager.GetString("Str_Locked", Culture); }
        }

        internal static string Str_TreeInputs
        {
            get { return ResourceManager.GetString("Str_TreeInputs", Culture); }
        }

        internal static string Str_TreeSteps
        {
            get { return ResourceManager.GetString("Str_TreeSteps", Culture); }
        }

        internal static string Str_TreeOutputs
        {
            get { return ResourceManager.GetString("Str_TreeOutputs", Culture); }
        }

        internal static string Str_Properties
        {
            get { return ResourceManager.GetString("Str_Properties", Culture); }
        }

        internal static string Str_Delete
        {
            get { return ResourceManager.GetString("Str_Delete", Culture); }
        }

        internal static string Str_Value
        {
            get { return ResourceManager.GetString("Str_Value", Culture); }
        }

        internal static string Msg_ParameterRange
        {
            get { return ResourceManager.GetString("Msg_ParameterRange", Culture); }
        }

        internal static string Str_Terminal
        {
            get { return ResourceManager.GetString("Str_Terminal", Culture); }
        }

        internal static string Str_Signal
        {
            get { return ResourceManager.GetString("Str_Signal", Culture); }
        }

        internal static string Str_Description
        {
            get { return ResourceManager.GetString("Str_Description", Culture); }
        }

        internal static string Str_LogicOutput
        {
            get { return ResourceManager.GetString("Str_LogicOutput", Culture); }
        }

        internal static string Str_None
        {
            get { return ResourceManager.GetString("Str_None", Culture); }
        }

        internal static string Str_InputSignal
        {
            get { return ResourceManager.GetString("Str_InputSignal", Culture); }
        }

        internal static string Str_Parameter
        {
            get { return ResourceManager.GetString("Str_Parameter", Culture); }
        }

        internal static string Str_TouchPanel
        {
            get { return ResourceManager.GetString("Str_TouchPanel", Culture); }
        }

        internal static string Str_Drive
        {
            get { return ResourceManager.GetString("Str_Drive", Culture); }
        }

        internal static string Log_ReadUserFailed
        {
            get { return ResourceManager.GetString("Log_ReadUserFailed", Culture); }
        }

        internal static string Log_ReadUser
        {
            get { return ResourceManager.GetString("Log_ReadUser", Culture); }
        }

        internal static string Log_LogicVersion
        {
            get { return ResourceManager.GetString("Log_LogicVersion", Culture); }
        }

        internal static string Log_LogicVersionFailed
        {
            get { return ResourceManager.GetString("Log_LogicVersionFailed", Culture); }
        }

        internal static string Log_WroteUser
        {
            get { return ResourceManager.GetString("Log_WroteUser", Culture); }
        }

        internal static string Str_ToolBox
        {
            get { return ResourceManager.GetString("Str_ToolBox", Culture); }
        }

        internal static string Str_ToolBoxOf
        {
            get { return ResourceManager.GetString("Str_ToolBoxOf", Culture); }
        }

        internal static string Str_UserFunctionFilter
        {
            get { return ResourceManager.GetString("Str_UserFunctionFilter", Culture); }
        }

        internal static string Str_InOutFilter
        {
            get { return ResourceManager.GetString("Str_InOutFilter", Culture); }
        }

        internal static string Str_LogicListFilter
        {
            get { return ResourceManager.GetString("Str_LogicListFilter", Culture); }
        }

        internal static string Msg_FileNotRead
        {
            get { return ResourceManager.GetString("Msg_FileNotRead", Culture); }
        }

        internal static string Msg_FileNotWritten
        {
            get { return ResourceManager.GetString("Msg_FileNotWritten", Culture); }
        }
    }
}
