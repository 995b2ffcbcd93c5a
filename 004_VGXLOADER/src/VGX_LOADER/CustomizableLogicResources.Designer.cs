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
    }
}
