using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// The sheet's controls, state and jobs beside the speed tab, copy-slot and keypad parts
    /// (filled with the function code sheets and their drive jobs).
    /// </summary>
    public partial class FuncCodeForm
    {
        public enum ERRDLG_CSV_RESULT
        {
            ERRDLG_CSV_OK,
            ERRDLG_CSV_ERROR
        }

        public enum Ret_CsvImport
        {
            ERR_NO,
            ERR_NAME
        }

        // Sections and keys of the model's kisyu INI, and of XLoader.INI.
        public const string INI_XLOADER_PATH = "XLoader.ini";
        public const string INI_SECTION_UNITCHANGE = "UnitChange";
        public const string INI_KEY_ELEVATOR = "Elevator";
        private const string KISYUINI_SECTION_SYSTEMINF = "SystemInf";
        private const string KISYUINI_KEY_UNITCHANGE_INVERTER = "UnitChangeInverter";
        private const string KISYUINI_KEY_DISPLAY_SPEEDCHANGE = "DisplaySpeedChange";
        private const string KISYUINI_SECTION_SPEEDEXFUNC = "SpeedExFunc";
        private const string KISYUINI_KEY_MAXSPD = "MaxSpeed";
        private const string KISYUINI_SECTION_SPEEDPRM = "SpeedParam";
        private const string KISYUINI_KEY_ROPING = "Roping";
        private const string KISYUINI_KEY_GEARRATIOM = "GearRatioMotor";
        private const string KISYUINI_KEY_GEARRATIOS = "GearRatioShaft";
        private const string KISYUINI_KEY_SHEAVEDIAMTR = "SheaveDiameter";
        private const string KISYUINI_SECTION_PASSWORD_PROTECT = "PasswordProtect";
        private const string KISYUINI_KEY_FNCK221 = "K221";
        private const string KISYUINI_KEY_FNCK222 = "K222";
        private const string KISYUINI_KEY_CUSTOMIZABLECOMMON = "CustomizableCommon";
        private const string KISYUINI_SEC_OLDDATA_ASSERT = "OldDataAssert";
        private const string KISYUINI_KEY_OLDDATA_COUNT = "Count";
        private const string KISYUINI_KEY_OLDDATA_FUNC = "Func";
        private const string KISYUINI_KEY_OLDDATA_MSG = "Msg";
        private const string KISYUINI_SEC_TPE1U = "TPE1U";
        private const string KISYUINI_KEY_TPE1U = "Support";

        /// <summary>
        /// Size of the keypad query's answer.
        /// </summary>
        private const int MASK_CANCEL_COMMUNICATION_VALUE = 64;

        private System.ComponentModel.IContainer components = null;

        private TabControl FuncCode_tabControl;
        private TabPage ATT_tabPage;
        private TabPage SPD_tabPage;
        private Button SPD_button_Apply;
        private ComboBox SPD_comboBox_Suspension;
        private DataGridView SPD_dataGridView_Result;
        private GroupBox SPD_groupBox_Sheave;
        private RadioButton SPD_radioButton_Elevator;
        private RadioButton SPD_radioButton_Sheave;
        private TextBox SPD_textBox_ElevatorConst;
        private TextBox SPD_textBox_GearMotor;
        private TextBox SPD_textBox_GearShaft;
        private TextBox SPD_textBox_SheaveDiameter;
        private TextBox SPD_textBox_SheaveElevator;
        private RichTextBox FIT_richTextBox_Comment;

        private WrapFuncCodeCollection funcCodeCollection;
        private AutoTuningInfo autoInfo;
        private int DataSelectionflg;
        private int m_nCustomizableOnly;
        private int nInitState;
        private int nKisyu;
        private bool isTPE1USupport;
        private double m_dBeforeElevator;
        private double m_dL327Setting;
        private double m_dL329Setting;
        private double m_dL331Setting;
        private double m_dL332Setting;

        public FuncCodeForm() => throw new NotImplementedException();

        /// <summary>
        /// The sheet works through a USB RTU touch panel.
        /// </summary>
        private bool UsbRtuTP
        {
            get { return CommunicationAPI.IsRtuTp(); }
        }

        /// <summary>
        /// 1 when the program works through a touch panel, as the settings say.
        /// </summary>
        private int TouchPanel_Connect_Check()
        {
            return API.TouchPanel_Connect_Check();
        }

        public string FormName { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int FormNumber { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string FormTitle => throw new NotImplementedException();
        public string FuncCodeName { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string FileName { set => throw new NotImplementedException(); }
        public string FileNamePath { set => throw new NotImplementedException(); }
        public string FIT_Label_SaveFileData { set => throw new NotImplementedException(); }
        public string SaveFilePath { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string OpenDataFileName => throw new NotImplementedException();
        public bool IsSaveFile { set => throw new NotImplementedException(); }
        public bool IsTraceBackMode { set => throw new NotImplementedException(); }
        public int CustomizableOnly { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int NKisyu { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int NInitSetVal { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int NVolt { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int NCapa { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int NAmpNo { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool HasCommErrInfo => throw new NotImplementedException();
        public bool HasImportErrInfo => throw new NotImplementedException();
        public bool HasExchangeErrInfo => throw new NotImplementedException();

        public int InitForm(int formType, bool customizableOnly) => throw new NotImplementedException();
        public int CreateNewWindow(FuncCodeForm source) => throw new NotImplementedException();
        public WrapFuncCodeCollection getFuncCodeCollection() => throw new NotImplementedException();
        public bool FileSaveToName() => throw new NotImplementedException();
        public void OverwriteSaveFuncCode(string path) => throw new NotImplementedException();
        public bool CsvExport() => throw new NotImplementedException();
        public int CsvImport(string path, bool flag) => throw new NotImplementedException();
        public ERRDLG_CSV_RESULT SaveCommErrListToCsv() => throw new NotImplementedException();
        public void OutputCommErrListToCsv() => throw new NotImplementedException();
        public void OutputImportErrListToCsv() => throw new NotImplementedException();
        public void OutputExchangeErrListToCsv() => throw new NotImplementedException();
        public void Print(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();
        public void PrintPreview(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();
        public void Retrieval_Preparation_FuncCodeForm() => throw new NotImplementedException();
        public void ChangeTraceBackMode() => throw new NotImplementedException();
        public void ExistCodeRead() => throw new NotImplementedException();
        public void ExportDefineFile() => throw new NotImplementedException();
        public void FuncSafeUnlock() => throw new NotImplementedException();
        public bool isDecodeSecretCode1() => throw new NotImplementedException();
        public bool isDecodeSecretCode2() => throw new NotImplementedException();
        public bool NewFuncInfoDialog(bool close) => throw new NotImplementedException();
        public void SetFuncCodeValue(string code, string value) => throw new NotImplementedException();
        public string ToDispString_MEGA(double value, ushort dataFormat) => throw new NotImplementedException();
        public void LET_DataGridView_SetFontSize() => throw new NotImplementedException();
        public void LET_DataGridView_Undo() => throw new NotImplementedException();
        public void LET_SetFactoryValue() => throw new NotImplementedException();
        public bool LET_IsTreeCommErrSelected() => throw new NotImplementedException();
        public bool LET_IsTreeFuncCompareSelected() => throw new NotImplementedException();
        private void FIT_CommentSet() => throw new NotImplementedException();
        private void SPD_DefineGridview() => throw new NotImplementedException();
        private void UpdateAllFuncCodeDataGridView(string code) => throw new NotImplementedException();
    }
}
