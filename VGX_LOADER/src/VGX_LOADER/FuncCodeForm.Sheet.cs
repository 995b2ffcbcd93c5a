using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using VGX_LOADER.Properties;

namespace VGX_LOADER
{
    /// <summary>
    /// The sheet's state and its function code list: the group tree, the code grid and its
    /// editing, the file information tab and the speed tab's data.
    /// </summary>
    public partial class FuncCodeForm
    {
        public enum ERRDLG_CSV_RESULT
        {
            ERRDLG_CSV_OK,
            ERRDLG_CSV_ERROR,
            ERRDLG_CSV_CANCEL
        }

        /// <summary>
        /// CsvImport's results: imported, made for another model (told already), not readable.
        /// </summary>
        public enum Ret_CsvImport
        {
            ERR_NO,
            ERR_NAME,
            ERR_FILE
        }

        // Sections and keys of the model's kisyu INI, and of XLoader.INI.
        public const string INI_XLOADER_PATH = "XLoader.ini";
        public const string INI_SECTION_UNITCHANGE = "UnitChange";
        public const string INI_KEY_ELEVATOR = "Elevator";
        private const string INI_SECTION_SECRET = "Secret";
        private const string INI_KEY_SECRET_MODE = "Mode";
        private const string KISYUINI_SECTION_MODEL = "Model";
        private const string KISYUINI_KEY_CUSTOMIZABLE_SHEET = "CustomizableSheet";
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
        private const string KISYUINI_SECTION_PASSWORD_PROTECT = WrapPRDDef._IDS_PRD_SECTION_PASSWORD_PROTECT;
        private const string KISYUINI_KEY_FNCK221 = "K221";
        private const string KISYUINI_KEY_FNCK222 = "K222";
        private const string KISYUINI_KEY_CUSTOMIZABLECOMMON = "CustomizableCommon";
        private const string KISYUINI_SEC_OLDDATA_ASSERT = "OldDataAssert";
        private const string KISYUINI_KEY_OLDDATA_COUNT = "Count";
        private const string KISYUINI_KEY_OLDDATA_FUNC = "Func{0}";
        private const string KISYUINI_KEY_OLDDATA_MSG = "Msg{0}";
        private const string KISYUINI_SEC_TPE1U = "TPE1U";
        private const string KISYUINI_KEY_TPE1U = "Support";

        /// <summary>
        /// Size of the keypad query's answer.
        /// </summary>
        private const int MASK_CANCEL_COMMUNICATION_VALUE = 64;

        /// <summary>
        /// The value that stands for a cancel keyword (OFF, 999, Auto, ...).
        /// </summary>
        private const double CANCEL_VALUE = 32767.0;

        /// <summary>
        /// The unit of the codes whose values follow the elevator constant.
        /// </summary>
        private const string SPEED_UNIT = "m/min";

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

        private string formName = "";
        private string funcCodeName = "";
        private int formNumber;
        private string saveFilePath = "";
        private string openDataFileName = "";
        private string defineFileName = "";
        private string defineFilePath = "";
        private string comment = "";
        private bool isSaveFile;
        private bool isTraceBackMode;
        private int nInitSetVal;
        private int nVolt;
        private int nCapa;
        private int nAmpNo;

        /// <summary>
        /// The edits that Undo takes back, last first: the code and its earlier value.
        /// </summary>
        private readonly Stack<KeyValuePair<WrapFuncCode, double>> undoList = new Stack<KeyValuePair<WrapFuncCode, double>>();

        /// <summary>
        /// The error lists (code, name, message) of the drive's communication, of CSV imports and
        /// of older files converted into the sheet.
        /// </summary>
        private readonly List<string[]> commErrList = new List<string[]>();
        private readonly List<string[]> importErrList = new List<string[]>();
        private readonly List<string[]> exchangeErrList = new List<string[]>();

        public FuncCodeForm()
        {
            InitializeComponent();
            this.Icon = Resources.idr_sdp;
        }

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

        /// <summary>
        /// The sheet's group of windows: new windows of a sheet share it and take numbers.
        /// </summary>
        public string FormName
        {
            get { return formName; }
            set { formName = value; UpdateTitle(); }
        }

        public int FormNumber
        {
            get { return formNumber; }
            set { formNumber = value; UpdateTitle(); }
        }

        /// <summary>
        /// The window's title: the sheet's name and, once it has other windows, its number.
        /// </summary>
        public string FormTitle
        {
            get
            {
                string name = funcCodeName != "" ? funcCodeName : formName;
                return formNumber > 0 ? name + ":" + formNumber : name;
            }
        }

        /// <summary>
        /// The name of the sheet's file (or of the sheet before it has one).
        /// </summary>
        public string FuncCodeName
        {
            get { return funcCodeName; }
            set { funcCodeName = value; UpdateTitle(); }
        }

        private void UpdateTitle()
        {
            this.Text = FormTitle;
        }

        /// <summary>
        /// The define file's name and path the sheet is made from.
        /// </summary>
        public string FileName
        {
            set { defineFileName = Path.GetFileName(value); }
        }

        public string FileNamePath
        {
            set { defineFilePath = value; }
        }

        public string FIT_Label_SaveFileData
        {
            set { FIT_Label_SaveFile.Text = value; }
        }

        public string SaveFilePath
        {
            get { return saveFilePath; }
            set { saveFilePath = value; }
        }

        /// <summary>
        /// The data file the sheet was opened from or last saved to.
        /// </summary>
        public string OpenDataFileName
        {
            get { return openDataFileName; }
        }

        /// <summary>
        /// True while the sheet holds changes that are not in a file.
        /// </summary>
        public bool IsSaveFile
        {
            set { isSaveFile = value; }
        }

        public bool IsTraceBackMode
        {
            set { isTraceBackMode = value; }
        }

        public int CustomizableOnly
        {
            get { return m_nCustomizableOnly; }
            set { m_nCustomizableOnly = value; }
        }

        public int NKisyu
        {
            get { return nKisyu; }
            set { nKisyu = value; }
        }

        /// <summary>
        /// The region index of the sheet's initial values.
        /// </summary>
        public int NInitSetVal
        {
            get { return nInitSetVal; }
            set { nInitSetVal = value; }
        }

        public int NVolt
        {
            get { return nVolt; }
            set { nVolt = value; }
        }

        public int NCapa
        {
            get { return nCapa; }
            set { nCapa = value; }
        }

        /// <summary>
        /// The target drive of the sheet, as placed among the target drives.
        /// </summary>
        public int NAmpNo
        {
            get { return nAmpNo; }
            set { nAmpNo = value; }
        }

        public bool HasCommErrInfo
        {
            get { return commErrList.Count > 0; }
        }

        public bool HasImportErrInfo
        {
            get { return importErrList.Count > 0; }
        }

        public bool HasExchangeErrInfo
        {
            get { return exchangeErrList.Count > 0; }
        }

        public WrapFuncCodeCollection getFuncCodeCollection()
        {
            return funcCodeCollection;
        }

        /// <summary>
        /// The secret level that XLoader.ini's [Secret] Mode grants: 1 or more shows the secret
        /// codes and the service items.
        /// </summary>
        private static readonly Lazy<int> secretMode = new Lazy<int>(() => new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH)).GetIniInt(INI_SECTION_SECRET, INI_KEY_SECRET_MODE, 0));

        private static int SecretMode
        {
            get { return secretMode.Value; }
        }

        public bool isDecodeSecretCode1()
        {
            return SecretMode >= 1;
        }

        public bool isDecodeSecretCode2()
        {
            return SecretMode >= 2;
        }

        /// <summary>
        /// Makes the sheet: 0 a new sheet from its define file, 1 a sheet read from its file, 2 a
        /// sheet read from the drive. Returns a KisyuType.CompareSettingResult.
        /// </summary>
        public int InitForm(int formType, bool customizableOnly)
        {
            m_nCustomizableOnly = customizableOnly ? 1 : 0;
            if (customizableOnly && new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu))).GetIniInt(KISYUINI_SECTION_MODEL, KISYUINI_KEY_CUSTOMIZABLE_SHEET, 0) == 0 && formType == KisyuType.FormType.DLL_FILE_INIT)
            {
                return KisyuType.CompareSettingResult.INFORMATION_NOT_SUPPORT;
            }
            int result;
            switch (formType)
            {
                case KisyuType.FormType.DLL_FILE_INIT:
                    result = MakeFromDefineFile();
                    break;
                case KisyuType.FormType.DLL_FILE_READ:
                    result = ReadSheetFile(saveFilePath);
                    break;
                default:
                    result = ReadFromInverter();
                    break;
            }
            if (result == KisyuType.CompareSettingResult.SUCCESS)
            {
                ShowSheet();
            }
            return result;
        }

        /// <summary>
        /// A new sheet: the define file's codes at the defaults of the target country.
        /// </summary>
        private int MakeFromDefineFile()
        {
            funcCodeCollection = new WrapFuncCodeCollection();
            SetModelInfo();
            SelectCountry();
            int result = funcCodeCollection.LoadDefineFile(defineFilePath);
            if (result == NativeMethods.DEFINE_MISSING)
            {
                return KisyuType.CompareSettingResult.INIFILE_NO_EXIST;
            }
            if (result != NativeMethods.DEFINE_OK)
            {
                return KisyuType.CompareSettingResult.INIFILE_NOT_INI;
            }
            return KisyuType.CompareSettingResult.SUCCESS;
        }

        /// <summary>
        /// Writes the model, region, voltage and capacity into the parameter set.
        /// </summary>
        private void SetModelInfo()
        {
            XloaderIni models = XloaderIni.Shared;
            funcCodeCollection.setModelCode(models.KisyuList[nKisyu].Code);
            funcCodeCollection.setRegion(nInitSetVal);
            funcCodeCollection.setVoltage(models.Voltages(nKisyu)[nVolt].Code);
            funcCodeCollection.setCapacity(models.Capacities(nKisyu, nVolt)[nCapa].Code);
        }

        /// <summary>
        /// The defaults of the country of the user interface's language (Japan for Japanese), set
        /// before a define file loads so that its codes start at them.
        /// </summary>
        private void SelectCountry()
        {
            funcCodeCollection.IniFileSwitchTargetCountry(MainSetting.Default.Language, MainSetting.Default.Language == "ja" ? 0 : 1);
        }

        /// <summary>
        /// Shows the loaded sheet: tabs, group tree, codes, file information and speed tab.
        /// </summary>
        private void ShowSheet()
        {
            autoInfo = new AutoTuningInfo(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            string ratingCode = CurrentRatingCode;
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                if (code.getCode() == ratingCode)
                {
                    funcCodeCollection.SetCurrentRatingSwitch((int)code.getValue());
                }
            }
            UpdateTabView();
            ATT_comboBox_Mode.Items.Clear();
            foreach (KeyValuePair<ushort, string> mode in autoInfo.Modes())
            {
                ATT_comboBox_Mode.Items.Add(mode.Value);
            }
            ATT_comboBox_Mode.SelectedIndex = ATT_comboBox_Mode.Items.Count > 0 ? 0 : -1;
            BuildTree();
            XloaderIni models = XloaderIni.Shared;
            FIT_Label_Model.Text = string.Format("{0}  {1}  {2}  {3}  ({4})", models.KisyuList[nKisyu].Name,
                models.RegionList[Math.Min(nInitSetVal, models.RegionList.Count - 1)].RegionName,
                models.Voltages(nKisyu)[nVolt].Name, models.Capacities(nKisyu, nVolt)[nCapa].Name, defineFileName);
            FIT_richTextBox_Comment.Text = comment;
            if (FuncCode_tabControl.TabPages.Contains(SPD_tabPage))
            {
                InitSpeedTab();
            }
            UpdateTitle();
        }

        private bool IsShown(WrapFuncCode code)
        {
            return code.getDispFlg() != 0
                && (code.getSecret() == 0 || isDecodeSecretCode1())
                && (m_nCustomizableOnly == 0 || code.getUserDefineBitArray() != 0);
        }

        /// <summary>
        /// The tree: all codes, then one node a group; groups differ by case (u and U apart), as node
        /// keys do not.
        /// </summary>
        private void BuildTree()
        {
            LET_treeView.Nodes.Clear();
            TreeNode all = LET_treeView.Nodes.Add(Resources.Str_AllCodes);
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                if (IsShown(code) && !all.Nodes.Cast<TreeNode>().Any(node => (string)node.Tag == code.getGroup()))
                {
                    all.Nodes.Add(code.getGroup(), string.Format(Resources.Str_CodeGroup, code.getGroup())).Tag = code.getGroup();
                }
            }
            all.Expand();
            if (compared)
            {
                LET_treeView.Nodes.Add(CompareNodeName, Resources.Str_CompareNode);
            }
            if (commErrList.Count > 0)
            {
                LET_treeView.Nodes.Add(CommErrNodeName, Resources.Str_CommErrNode);
            }
            LET_treeView.SelectedNode = all;
            FillGrid();
        }

        private void LET_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FillGrid();
        }

        /// <summary>
        /// The grid shows the codes of the group chosen in the tree; under the comparison node the
        /// codes that differ from the drive with the drive's value, under the communication error
        /// node the codes that failed with the reason.
        /// </summary>
        private void FillGrid()
        {
            string group = LET_treeView.SelectedNode == null ? null : LET_treeView.SelectedNode.Tag as string;
            string node = LET_treeView.SelectedNode == null ? "" : LET_treeView.SelectedNode.Name;
            LET_dataGridView.Rows.Clear();
            LET_Column_Drive.Visible = node == CompareNodeName || node == CommErrNodeName;
            LET_Column_Drive.HeaderText = node == CommErrNodeName ? Resources.Str_CommErrNode : Resources.Str_DriveValue;
            if (funcCodeCollection == null)
            {
                return;
            }
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                bool take = node == CompareNodeName ? code.getComparisonFlg() != 0
                    : node == CommErrNodeName ? code.getErrorCode() != NativeMethods.ERR_NONE
                    : IsShown(code) && (group == null || code.getGroup() == group);
                if (take)
                {
                    int index = LET_dataGridView.Rows.Add();
                    LET_dataGridView.Rows[index].Tag = code;
                    ShowRow(LET_dataGridView.Rows[index]);
                }
            }
        }

        private void ShowRow(DataGridViewRow row)
        {
            WrapFuncCode code = (WrapFuncCode)row.Tag;
            row.Cells[0].Value = code.getCode();
            row.Cells[1].Value = code.getName();
            row.Cells[2].Value = ValueText(code, code.getValue());
            row.Cells[2].ReadOnly = code.getReadOnlyFlg() != 0;
            row.Cells[2].Style.ForeColor = code.getChangeFlg() != 0 ? Color.Blue : Color.Empty;
            row.Cells[3].Value = code.getUnit();
            row.Cells[4].Value = ValueText(code, code.getDefaltValue());
            row.Cells[5].Value = ValueText(code, code.getMinValue()) + " - " + ValueText(code, code.getMaxValue());
            row.Cells[LET_Column_Drive.Index].Value = LET_IsTreeFuncCompareSelected() ? ValueText(code, code.getComparisonValue()) : ErrorText(code.getErrorCode());
        }

        /// <summary>
        /// A value as the sheet shows it: the cancel keyword of its code, hexadecimal, or a number
        /// with the code's decimals.
        /// </summary>
        private static string ValueText(WrapFuncCode code, double value)
        {
            if (value == CANCEL_VALUE)
            {
                switch (code.getCancelBitArray())
                {
                    case 1:
                    case 3:
                        return "999";
                    case 4:
                    case 5:
                    case 11:
                    case 12:
                    case 13:
                        return "OFF";
                    case 7:
                        return "Infinit";
                    case 8:
                        return "Test";
                    case 10:
                    case 16:
                        return "Auto";
                    case 15:
                        return "Inherit";
                    case 17:
                        return "Cont.";
                    case 18:
                        return "On/Off";
                }
            }
            if (code.getHexFlg() != 0)
            {
                return Common.GetHexString((int)value);
            }
            return value.ToString("F" + code.getDecimal(), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// An edited value is taken only when checkValue accepts it; otherwise it is refused with
        /// the code's range.
        /// </summary>
        private void LET_dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 2 || !LET_dataGridView.IsCurrentCellInEditMode)
            {
                return;
            }
            DataGridViewRow row = LET_dataGridView.Rows[e.RowIndex];
            WrapFuncCode code = (WrapFuncCode)row.Tag;
            string text = Convert.ToString(e.FormattedValue).Trim();
            if (text == Convert.ToString(row.Cells[2].Value))
            {
                return;
            }
            double before = code.getValue();
            try
            {
                if (code.checkValue(text) != 0)
                {
                    throw new FormatException();
                }
                code.setValue(text, -1);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex.GetType() == typeof(Exception))
            {
                e.Cancel = true;
                Common.dispWarning(string.Format(Resources.WarnMsg_ValueOutOfRange, code.getCode(), ValueText(code, code.getMinValue()), ValueText(code, code.getMaxValue())));
                return;
            }
            undoList.Push(new KeyValuePair<WrapFuncCode, double>(code, before));
            Changed(code);
            LET_dataGridView.BeginInvoke((MethodInvoker)(() => UpdateAllFuncCodeDataGridView(code.IsKwHpTriggerCode() ? "" : code.getCode())));
        }

        /// <summary>
        /// After a change: the kW/HP switch converts the values in kW or HP, and the sheet holds
        /// unsaved changes.
        /// </summary>
        private void Changed(WrapFuncCode code)
        {
            if (code.IsKwHpTriggerCode())
            {
                code.ChangeUnit();
            }
            if (code.getCode() == CurrentRatingCode)
            {
                funcCodeCollection.SetCurrentRatingSwitch((int)code.getValue());
                if (LET_dataGridView.IsHandleCreated)
                {
                    LET_dataGridView.BeginInvoke((MethodInvoker)(() => UpdateAllFuncCodeDataGridView("")));
                }
            }
            isSaveFile = true;
        }

        /// <summary>
        /// The code that switches the model's current rating ([SystemInf] CurrentRatingCode).
        /// </summary>
        private string CurrentRatingCode
        {
            get { return new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu))).GetIniString(KISYUINI_SECTION_SYSTEMINF, "CurrentRatingCode"); }
        }

        private void LET_dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (Dialog_DriveInfoOpen)
            {
                NewFuncInfoDialog(false);
            }
        }

        /// <summary>
        /// Refreshes the shown values: all rows, or the row of one code.
        /// </summary>
        private void UpdateAllFuncCodeDataGridView(string code)
        {
            foreach (DataGridViewRow row in LET_dataGridView.Rows)
            {
                if (code == "" || ((WrapFuncCode)row.Tag).getCode() == code)
                {
                    ShowRow(row);
                }
            }
        }

        public void LET_DataGridView_Undo()
        {
            if (undoList.Count == 0)
            {
                return;
            }
            KeyValuePair<WrapFuncCode, double> edit = undoList.Pop();
            edit.Key.setValue(edit.Value, -1);
            Changed(edit.Key);
            UpdateAllFuncCodeDataGridView("");
        }

        /// <summary>
        /// The selected codes take their factory (default) values.
        /// </summary>
        public void LET_SetFactoryValue()
        {
            foreach (DataGridViewRow row in LET_dataGridView.SelectedRows)
            {
                WrapFuncCode code = (WrapFuncCode)row.Tag;
                if (code.getReadOnlyFlg() == 0 && code.getValue() != code.getDefaltValue())
                {
                    undoList.Push(new KeyValuePair<WrapFuncCode, double>(code, code.getValue()));
                    code.setValue(code.getDefaltValue(), -1);
                    Changed(code);
                }
            }
            UpdateAllFuncCodeDataGridView("");
        }

        public void LET_DataGridView_SetFontSize()
        {
            using (FontDialog dialog = new FontDialog { Font = LET_dataGridView.Font, ShowEffects = false })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Mono's grid draws with its cell styles' fonts, not with the grid's own.
                    LET_dataGridView.Font = dialog.Font;
                    LET_dataGridView.DefaultCellStyle.Font = dialog.Font;
                    LET_dataGridView.ColumnHeadersDefaultCellStyle.Font = dialog.Font;
                    LET_dataGridView.RowTemplate.Height = dialog.Font.Height + 6;
                    LET_dataGridView.ColumnHeadersHeight = dialog.Font.Height + 8;
                    FillGrid();
                }
            }
        }

        /// <summary>
        /// True when the communication error node (made by a comparison with the drive) is selected.
        /// </summary>
        public bool LET_IsTreeCommErrSelected()
        {
            return LET_treeView.SelectedNode != null && LET_treeView.SelectedNode.Name == CommErrNodeName;
        }

        public bool LET_IsTreeFuncCompareSelected()
        {
            return LET_treeView.SelectedNode != null && LET_treeView.SelectedNode.Name == CompareNodeName;
        }

        private const string CommErrNodeName = "CommErr";

        private const string CompareNodeName = "Compare";

        private bool Dialog_DriveInfoOpen
        {
            get { return VGX_Dialog.Dialog_DriveInfo.Instance.Visible; }
        }

        /// <summary>
        /// Shows the selected code's information in the function code info window, or closes it;
        /// false when no code is selected.
        /// </summary>
        public bool NewFuncInfoDialog(bool close)
        {
            VGX_Dialog.Dialog_DriveInfo dialog = VGX_Dialog.Dialog_DriveInfo.Instance;
            if (close)
            {
                dialog.Close();
                return true;
            }
            if (LET_dataGridView.CurrentRow == null)
            {
                return false;
            }
            WrapFuncCode code = (WrapFuncCode)LET_dataGridView.CurrentRow.Tag;
            dialog.SetTitle = code.getCode() + " " + code.getName();
            dialog.SetText = string.Format(Resources.Str_FuncCodeInfo, code.getCode(), code.getName(),
                ValueText(code, code.getMinValue()), ValueText(code, code.getMaxValue()), code.getUnit(),
                ValueText(code, code.getDefaltValue()), code.getStep(), code.getReadOnlyFlg() != 0 ? Resources.Str_Yes : Resources.Str_No,
                code.getNoChangableWhileDrivingFlg() != 0 ? Resources.Str_Yes : Resources.Str_No);
            if (!dialog.Visible)
            {
                dialog.Show(this.MdiParent);
            }
            return true;
        }

        /// <summary>
        /// Makes this window another window of the source sheet, with a copy of its data.
        /// </summary>
        public int CreateNewWindow(FuncCodeForm source)
        {
            try
            {
                funcCodeCollection = new WrapFuncCodeCollection();
                funcCodeCollection.RestoreData(source.funcCodeCollection);
                defineFileName = source.defineFileName;
                defineFilePath = source.defineFilePath;
                comment = source.comment;
                funcCodeName = source.funcCodeName;
                openDataFileName = source.openDataFileName;
                FIT_Label_SaveFile.Text = source.FIT_Label_SaveFile.Text;
                ShowSheet();
                return 0;
            }
            catch (Exception ex) when (ex is OutOfMemoryException || ex is IOException || ex is ArgumentException)
            {
                return -1;
            }
        }

        private void FIT_CommentSet()
        {
            if (comment != FIT_richTextBox_Comment.Text)
            {
                comment = FIT_richTextBox_Comment.Text;
                isSaveFile = true;
            }
        }

        /// <summary>
        /// Sets one code from its text, as an edit would.
        /// </summary>
        public void SetFuncCodeValue(string code, string value)
        {
            WrapFuncCode func = funcCodeCollection.getFuncCode(code);
            func.setValue(value, -1);
            Changed(func);
            UpdateAllFuncCodeDataGridView(code);
        }

        /// <summary>
        /// A value as text with the decimals of a data format, after rounding to its step.
        /// </summary>
        public string ToDispString_MEGA(double value, ushort dataFormat)
        {
            double step = NativeMethods.GetCommFormatStep(dataFormat);
            int decimals = step < 1.0 ? (int)Math.Round(-Math.Log10(step)) : 0;
            return (Math.Round(value / step) * step).ToString("F" + decimals, CultureInfo.CurrentCulture);
        }

        // The speed tab's data.

        /// <summary>
        /// The elevator constant's code and the machine's codes fill the speed tab.
        /// </summary>
        private void InitSpeedTab()
        {
            CIniReadCustom loader = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            CIniReadCustom kisyu = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            WrapFuncCode elevator = funcCodeCollection.getFuncCode(loader.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR));
            SPD_textBox_ElevatorConst.Tag = elevator;
            SPD_textBox_ElevatorConst.Text = elevator.getValue().ToString(CultureInfo.CurrentCulture);
            SPD_textBox_SheaveElevator.Text = SPD_textBox_ElevatorConst.Text;
            m_dBeforeElevator = elevator.getValue();
            SPD_comboBox_Suspension.SelectedIndex = (int)funcCodeCollection.getFuncCode(kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING)).getValue();
            SPD_textBox_GearMotor.Text = funcCodeCollection.getFuncCode(kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM)).getValue().ToString(CultureInfo.CurrentCulture);
            SPD_textBox_GearShaft.Text = funcCodeCollection.getFuncCode(kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS)).getValue().ToString(CultureInfo.CurrentCulture);
            SPD_textBox_SheaveDiameter.Text = funcCodeCollection.getFuncCode(kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR)).getValue().ToString(CultureInfo.CurrentCulture);
            SPD_DefineGridview();
            SPD_button_Apply.Enabled = false;
        }

        /// <summary>
        /// Lists the codes whose values follow the elevator constant (those in m/min).
        /// </summary>
        private void SPD_DefineGridview()
        {
            SPD_dataGridView_Result.Rows.Clear();
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                if (code.getUnit() == SPEED_UNIT && code != SPD_textBox_ElevatorConst.Tag)
                {
                    SPD_dataGridView_Result.Rows.Add(code.getCode(), code.getName(), ValueText(code, code.getValue()));
                }
            }
        }

        /// <summary>
        /// Calculates (or checks) the elevator constant; Apply becomes possible once it is right.
        /// </summary>
        private void SPD_button_Calc_Click(object sender, EventArgs e)
        {
            try
            {
                culcElevatorConst();
                SPD_button_Apply.Enabled = true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException || ex.GetType() == typeof(Exception))
            {
                Common.dispWarning(Resources.WarnMsg_ApplySpeedValueFailed);
            }
        }

    }
}
