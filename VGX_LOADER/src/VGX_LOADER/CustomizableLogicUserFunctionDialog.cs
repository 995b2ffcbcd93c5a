/*
 * Shows a project's user function codes in an editable grid, with read-only tabs that list the
 * project's input/output symbols and logic steps. SetDataSource stores the station, amp number,
 * main form and list, then calls UpdateData and UpdateUIMask. UpdateData rebinds every grid and
 * rebuilds the input, output and logic lists from the project form's symbols, partly through
 * reflection into other classes. Values move between the list and CSV files or the inverter
 * through the list's own read and write methods, and each successful load clears the modified
 * flag. CheckModify guards loads and user closes by offering to save unsaved edits to CSV first.
 * Grid edits are checked per cell: CellValidating stores the old text and the limited new text in
 * two fields, and CellValidated writes one of them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace VGX_LOADER
{
    /// <summary>
    /// カスタマイザブルロジック ユーザファンクション編集フォーム クラス
    /// </summary>
    public class CustomizableLogicUserFunctionDialog : CustomizableLogicModelessDialog
    {
        #region 変数

        /// <summary>局セレクト</summary>
        private Int16 m_sKyoku;
        /// <summary>ユーザファンクションコードのリスト</summary>
        private CustomizableLogicUserFunctionCodeList m_userFuncCodeList;
        /// <summary>入力情報リスト</summary>
        private List<CustomizableLogicInputInfo> m_inputInfoList;
        /// <summary>出力情報リスト</summary>
        private List<CustomizableLogicOutputInfo> m_outputInfoList;
        /// <summary>ロジック情報リスト</summary>
        private List<CustomizableLogicLogicInfo> m_logicInfoList;
        /// <summary>選択されているAmp.No.</summary>
        private int m_nAmpNo;

        /// <summary>親フォーム</summary>
        private System.Windows.Forms.Form m_frmMain;
        
        /// <summary>
        /// Holds the limited display text from the last CellValidating whose edited text parsed as
        /// a double. CellValidated writes it into the value cell when the row passes the min/max
        /// check.
        /// </summary>
        private string setValue;
        /// <summary>
        /// Holds the value cell's committed text, captured at the start of CellValidating.
        /// CellValidated puts it back when the row fails the min/max check.
        /// </summary>
        private string getValue;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="frmProject">カスタマイザブルロジック プロジェクトフォーム</param>
        public CustomizableLogicUserFunctionDialog(CustomizableLogicForm frmProject)
            : base(frmProject)
        {
            // Creates the grids, tab pages and columns first, because every line below refers to
            // controls built here.
            InitializeComponent();

            // With automatic generation off, each grid shows only its designer columns, matched to
            // item properties by DataPropertyName. Binding a list would otherwise add a column for
            // each public property of the item type.
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView_Input.AutoGenerateColumns = false;
            this.dataGridView_Output.AutoGenerateColumns = false;
            this.dataGridView_Logic.AutoGenerateColumns = false;

            // The project form's field must keep the name "treeView"; GetField looks it up by that
            // string, and a rename makes it return null, so this line throws before the dialog
            // finishes building.
            CustomizableLogicTreeView treeView = typeof(CustomizableLogicForm).GetField("treeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(frmProject) as CustomizableLogicTreeView;
            // When the project is locked, the logic tab is removed from the tab control.
            // OnFormClosed then disposes it, because a removed page is no longer disposed along
            // with the form.
            if (treeView.IsProjectLocked)
            {
                // プロジェクトがロックされている場合はロジックタブを非表示にする
                this.tabControl1.TabPages.Remove(this.tabPage_Logic);
            }

            // The touch panel check runs once, at construction, and picks which resource set
            // labels the target, the two inverter buttons and the value column header. A return of
            // 1 selects the TP texts, and anything else selects the INV texts.
            if(API.TouchPanel_Connect_Check() == 1)
            {
                this.label_INV_Target.Text = CustomizableLogicResources.UserFunction_TargetTP;
                this.button_InverterRead.Text = CustomizableLogicResources.UserFunction_ReadTP;
                this.button_InverterWrite.Text = CustomizableLogicResources.UserFunction_WriteTP;
                this.Column_Value.HeaderText = CustomizableLogicResources.UserFunction_SettingValueTP;
            }
            else
            {
                this.label_INV_Target.Text = CustomizableLogicResources.UserFunction_TargetINV;
                this.button_InverterRead.Text = CustomizableLogicResources.UserFunction_ReadINV;
                this.button_InverterWrite.Text = CustomizableLogicResources.UserFunction_WriteINV;
                this.Column_Value.HeaderText = CustomizableLogicResources.UserFunction_SettingValueINV;
            }

        }

        #endregion

        #region プロパティ

        /// <summary>
        /// ユーザファンクションコードの行が存在するか判定する
        /// </summary>
        public bool IsRowExists
        {
            get 
            {
                // This is true only when the grid is bound to this very list and holds at least
                // one row. It stays false before SetDataSource and after the form closes, and that
                // keeps the CSV and inverter buttons disabled.
                return this.dataGridView.DataSource == m_userFuncCodeList
                    && this.dataGridView.Rows.Count >= 1;
            }
        }

        /// <summary>
        /// ロジックが存在するか判定する
        /// </summary>
        public bool IsLogicExists
        {
            get
            {
                // This is false before the first UpdateData, while the list is still null, and
                // also when the project has no logic symbols. UpdateUIMask uses it to enable the
                // export button.
                return
                    m_logicInfoList != null &&
                    m_logicInfoList.Count >= 1;
            }
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// 表示値を設定する
        /// </summary>
        /// <param name="sKyoku">局セレクト</param>
        /// <param name="strInvTarget">インバータ接続対象</param>
        /// <param name="userFuncCodeList">ユーザファンクションコードのリスト</param>
        public void SetDataSource(Int16 sKyoku, int nAmp, string strInvTarget, System.Windows.Forms.Form mainForm, CustomizableLogicUserFunctionCodeList userFuncCodeList)
        {
            // The station value is passed to every inverter read and write and to the port lock.
            // The amp number and main form go into the confirmation dialog that the read and write
            // buttons build.
            m_sKyoku = sKyoku;
            // The list is kept by reference. Grid edits, CSV loads and inverter reads all change
            // this same object, and IsRowExists compares the grid's DataSource against it.
            m_userFuncCodeList = userFuncCodeList;
            m_nAmpNo = nAmp;
            m_frmMain = mainForm;
            // The target text is only displayed; the inverter calls address the device through
            // m_sKyoku, not through this string.
            this.textBox_INV_Target.Text = strInvTarget;

            // ロジック情報にカスタマイザブルロジック作成画面のパラメータを反映
            if (m_frmProject != null && m_frmProject.KisyuIni != null && m_userFuncCodeList != null)
            {
                // The version function codes are copied before UpdateData, so the version text
                // boxes are filled from the current project settings.
                m_userFuncCodeList.LogicVersionHFuncCode = m_frmProject.KisyuIni.LogicVersionHFuncCode;
                m_userFuncCodeList.LogicVersionLFuncCode = m_frmProject.KisyuIni.LogicVersionLFuncCode;
            }
            

            // データソースを更新する
            this.UpdateData();

            // UIのマスクを更新する
            this.UpdateUIMask();
        }

        /// <summary>
        /// コンバレインバータからユーザファンクションコードのリストに読み込む
        /// </summary>
        public bool ReadValuesFromInverter()
        {
            // Stays false when the list's read returns false or throws. ReadFromInverter turns
            // that result into the matching error message.
            bool bRet = false;
            try
            {
                // On success the modified flag is reset before rebinding, so the freshly read
                // values are not treated as unsaved edits. Any exception is swallowed and reported
                // as a false result.
                if (m_userFuncCodeList.ReadFromInverter(
                    this.GetActiveLogger(), m_sKyoku, (API.TouchPanel_Connect_Check() == 1)))
                {
                    // 変更フラグをリセットする
                    m_userFuncCodeList.ResetModify();

                    // データソースを更新する
                    this.UpdateData();

                    // The mask is refreshed because a read can change the row count, and the CSV
                    // and inverter buttons depend on it.
                    this.UpdateUIMask();

                    bRet = true;
                }
            }
            catch
            {
            }

            return bRet;
        }

        /// <summary>
        /// ロジックバージョンをインバータから読み込み、表示を更新する
        /// </summary>
        public void ReadLogicVersuinFromInverter()
        {
            try
            {
                // Exceptions here are swallowed, and the version text boxes keep their previous
                // text.
                m_userFuncCodeList.ReadLogicVersionFromInverter(
                    this.GetActiveLogger(), m_sKyoku, (API.TouchPanel_Connect_Check() == 1));
                // UpdateData is the only method here that fills the version text boxes, so the
                // whole rebuild runs just to show the new version values.
                this.UpdateData();

                // UIマスクを更新する
                this.UpdateUIMask();
            }
            catch
            {
            }
        }

        /// <summary>
        /// コンバータにユーザファンクションを書き込む（確認メッセージあり）
        /// </summary>
        public void WriteValuesToInverterWithConfirm()
        {
            // Passing true selects the confirm text for a write that follows a logic write.
            WriteToInverter(true);
        }

        /// <summary>
        /// ユーザファンクション編集フォームが開いているか判定する
        /// </summary>
        /// <param name="frmProject">カスタマイザブルロジック プロジェクトフォーム クラス</param>
        /// <returns>ユーザファンクション編集フォームが開いているか判定する</returns>
        public static CustomizableLogicUserFunctionDialog FindOpenForm(CustomizableLogicForm frmProject)
        {
            // ShowOrActive treats a null result as meaning no dialog is open for this project
            // form.
            return _FindOpenForm<CustomizableLogicUserFunctionDialog>(frmProject);
        }

        /// <summary>
        /// ユーザファンクション編集フォームを表示する
        /// </summary>
        /// <param name="frmProject">カスタマイザブルロジック プロジェクトフォーム クラス</param>
        public static CustomizableLogicUserFunctionDialog ShowOrActive(CustomizableLogicForm frmProject)
        {
            // Only one dialog exists per project form. An open one is restored and activated
            // instead of opening a second one.
            CustomizableLogicUserFunctionDialog frmSearch = FindOpenForm(frmProject);
            if (frmSearch != null)
            {
                // ウィンドウが最小化されている場合は1つ前の状態に戻す
                if (frmSearch.WindowState == FormWindowState.Minimized)
                {
                    // A minimized window is restored first, so that Activate brings a visible
                    // window to the front.
                    frmSearch.WindowState = FormWindowState.Normal;
                }
                frmSearch.Activate();
            }
            else
            {
                // Show raises Load before SetDataSource can be called. At that point nothing is
                // bound and the logic list is null, so UpdateUIMask in OnLoad disables all five
                // buttons it controls.
                frmSearch = new CustomizableLogicUserFunctionDialog(frmProject);
                // The project form becomes the owner of the dialog.
                frmSearch.Show(frmProject);
            }

            // Callers get the existing or the new instance alike and can pass it to SetDataSource
            // the same way in both cases.
            return frmSearch;
        }

        /// <summary>
        /// ユーザファンクション編集フォームの表示状態を切り替える
        /// </summary>
        /// <param name="frmProject">カスタマイザブルロジック プロジェクトフォーム クラス</param>
        public static void ChangeVisible(CustomizableLogicForm frmProject)
        {
            // Toggling is left to the base class helper, called with this dialog type.
            _ChangeVisible<CustomizableLogicUserFunctionDialog>(frmProject);
        }

        /// <summary>
        /// ユーザファンクション編集フォームを閉じる
        /// </summary>
        /// <param name="frmProject">カスタマイザブルロジック プロジェクトフォーム クラス</param>
        public static void Close(CustomizableLogicForm frmProject)
        {
            // Whether the unsaved-edits prompt appears depends on the close reason that reaches
            // OnFormClosing, which prompts only for UserClosing.
            _Close<CustomizableLogicUserFunctionDialog>(frmProject);
        }
        #endregion

        #region プライベート メソッド
        /// <summary>
        /// UIのマスクを更新する
        /// </summary>
        private void UpdateUIMask()
        {
            // Both CSV buttons follow IsRowExists, so the load button is also disabled until a
            // list with at least one row is bound.
            this.button_CsvLoad.Enabled = this.IsRowExists;
            this.button_CsvSave.Enabled = this.IsRowExists;

            // With this connection type, read and write stay disabled even when rows exist.
            if (CommunicationAPI.IsRtuTp())
            {
                // MODBUS Type2 相手の場合だけ、グレーアウトさせる
                this.button_InverterRead.Enabled = false;
                this.button_InverterWrite.Enabled = false;
            }
            else
            {
                // MODBUS Type1 相手の場合はグレーアウトさせない
                this.button_InverterRead.Enabled = this.IsRowExists;
                this.button_InverterWrite.Enabled = this.IsRowExists;
            }

            // Export depends only on the logic rows built by UpdateData, not on user function
            // rows, so it can be enabled while the CSV and inverter buttons are not.
            this.button_Export_Logic.Enabled = this.IsLogicExists;
        }

        /// <summary>
        /// データソースを更新する
        /// </summary>
        private void UpdateData()
        {
            // The grid is cleared before it is rebound. Assigning the same list instance again
            // would not make the grid rebind, and edited or reloaded values would not show.
            this.dataGridView.DataSource = null;
            this.dataGridView.DataSource = m_userFuncCodeList;

            // 入出力タブ&ロジックタブ用
            MethodInfo CreateInOutPropertyDialog = typeof(CustomizableLogicInOutControl).GetMethod("CreateInOutPropertyDialog", BindingFlags.Instance | BindingFlags.NonPublic);
            // These members are found by name string and may be non-public. If one is renamed in
            // its class, GetField or GetMethod returns null, and the loop below throws on its
            // first symbol.
            FieldInfo inoutPropertyControlInput = typeof(CustomizableLogicInputPropertyDialog).GetField("inoutPropertyControl", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            FieldInfo inoutPropertyControlOutput = typeof(CustomizableLogicOutputPropertyDialog).GetField("inoutPropertyControl", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            MethodInfo getInforMation = typeof(CustomizableLogicInOutPropertyControl).GetMethod("SetInOutName", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo namTextBox = typeof(CustomizableLogicInOutPropertyControl).GetField("textBox_Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            // Both lists are recreated on every call, so rows from an earlier refresh never pile
            // up. The two grids are rebound to the new instances further down.
            m_inputInfoList  = new List<CustomizableLogicInputInfo>();
            m_outputInfoList = new List<CustomizableLogicOutputInfo>();
            // Symbols are taken from the project form on each call, so these tabs follow the
            // current project drawing and not the user function list.
            foreach (CustomizableLogicInOutControl symbol in m_frmProject.GetProjectSymbolList<CustomizableLogicInOutControl>(false))
            {
                string strDescription = string.Empty;
                // A property dialog is built for each symbol only to get its display name, and it
                // is disposed right after.
                using (CustomizableLogicInOutPropertyDialog dlg = (CustomizableLogicInOutPropertyDialog)CreateInOutPropertyDialog.Invoke(symbol, null))
                {
                    // The field is read through the concrete dialog type, because each dialog
                    // class has its own FieldInfo, looked up above.
                    CustomizableLogicInOutPropertyControl control = null;
                    if (dlg is CustomizableLogicInputPropertyDialog)
                    {
                        control = (CustomizableLogicInOutPropertyControl)inoutPropertyControlInput.GetValue(dlg);
                    }
                    else if (dlg is CustomizableLogicOutputPropertyDialog)
                    {
                        control = (CustomizableLogicInOutPropertyControl)inoutPropertyControlOutput.GetValue(dlg);
                    }
                    getInforMation.Invoke(control, null);
                    // The description is read from textBox_Name only after SetInOutName has run on
                    // the same control. The field value is cast straight to TextBox.
                    strDescription = ((TextBox)namTextBox.GetValue(control)).Text;
                }

                // 現状SymbolDetailTypesのIn, InStore, Outしかないが、念の為InとOuTのみ取得するようにしました
                if(symbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.In)
                {
                    // 入力ファンクションコードあり の場合、入力ファンクション番号を抽出する
                    // ファンクションコード自体がない入力名称 の場合は '-' を入れる
                    CustomizableLogicInputInfo input = new CustomizableLogicInputInfo()
                    {
                        No = symbol.IsCustomizeLogicSignal && symbol.KisyuIni.InputCodeMap.ContainsKey(symbol.InOutNo)
                            ? symbol.KisyuIni.InputCodeMap[symbol.InOutNo].FuncCode : "-",
                        AssignNo = symbol.InOutNo,
                        IsExclusive = symbol.IsCustomizeLogicSignal,
                        Description = strDescription
                    };

                    // AssignNo is the raw InOutNo, and IsExclusive equals IsCustomizeLogicSignal.
                    // An exclusive input whose number is missing from InputCodeMap still shows No
                    // as "-".
                    m_inputInfoList.Add(input);
                }
                else if (symbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
                {
                    // No is built from the OutputSelection number through a resource format
                    // string, whether or not an output is assigned. IsExclusive and Output start
                    // at false and "-".
                    CustomizableLogicOutputInfo output = new CustomizableLogicOutputInfo()
                    {
                        No = string.Format(CustomizableLogicResources.OutputSelection_Cl_Format, symbol.OutputSelection), 
                        AssignNo = symbol.InOutNo,
                        IsExclusive = false,
                        Output = "-",
                        Description = strDescription
                    };

                    // A digital output takes precedence over an analog one. Exclusive is true only
                    // when one of them is assigned; otherwise Output stays "-".
                    if (symbol.DigitalOutIndex >= 0)
                    {
                        output.IsExclusive = true;
                        // The index is used directly into the model's list, so it must lie within
                        // DigitalList's range. The entry's Key becomes the text shown in the
                        // Output column.
                        output.Output = symbol.KisyuIni.DigitalList[symbol.DigitalOutIndex].Key;
                    }
                    else if (symbol.AnalogOutIndex >= 0)
                    {
                        output.IsExclusive = true;
                        // The analog branch is reached only when DigitalOutIndex is negative, and
                        // it uses AnalogList in the same way.
                        output.Output = symbol.KisyuIni.AnalogList[symbol.AnalogOutIndex].Key;
                    }

                    m_outputInfoList.Add(output);
                }
            }

            // These two grids are not set to null first, because the lists are new instances on
            // every call, so assigning them always rebinds.
            dataGridView_Input.DataSource = m_inputInfoList;
            dataGridView_Output.DataSource = m_outputInfoList;

            // ロジックタブ
            dataGridView_Logic.DataSource = null;
            // The logic grid was unbound just above, so if building this list throws, the grid
            // stays empty instead of showing old rows.
            m_logicInfoList = new List<CustomizableLogicLogicInfo>();
            foreach (CustomizableLogicLogicControl symbol in m_frmProject.GetProjectSymbolList<CustomizableLogicLogicControl>(true))
            {
                // 切り替え接点アイコン場合はここでマスクされる
                symbol.GetConnectSymbol(CustomizableLogicConnectInfo.Types.In, 0);
                symbol.GetConnectSymbol(CustomizableLogicConnectInfo.Types.In, 1);
                
                // ファンクションガイシ あるいは OP[ ] の場合、入力ファンクションコード取得
                CustomizableLogicInverterFunctionCodeList funcCodeList = new CustomizableLogicInverterFunctionCodeList();
                // The list starts empty for each symbol. Its first entry gives the function number
                // and the FuncNo base for the input offsets below. For example, a first Value of
                // 12 shows as "0012" under the D04 format, and with no entries the symbol's
                // Setting.No is shown instead.
                symbol.CollectWriteFunctionCode(funcCodeList);

                // ファンクションＮｏ
                string strFunction = (funcCodeList.Count > 0)
                    ? funcCodeList[0].Value.ToString("D04")
                    : symbol.Setting.No;

                // 入力１・入力２・パラメータ１・パラメータ２
                string strIn1 = "-";
                string strIn2 = "-";
                // Each parameter is shown only when its enable flag is set. Otherwise it shows
                // "-", like an input with no matching offset.
                string strParam1 = symbol.IsU04Enabled ? symbol.Parameter1.ToString() : "-";
                string strParam2 = symbol.IsU05Enabled ? symbol.Parameter2.ToString() : "-";

                // Input values are placed by their FuncNo offset from the first collected code.
                // For example, with FuncNo 100, 101 and 102, the value at 101 goes to In1 and the
                // value at 102 goes to In2. Other offsets are ignored. With an empty list the loop
                // does not run, and both inputs stay "-".
                int nInitFuncNo = (funcCodeList.Count > 0) ? funcCodeList[0].FuncNo : -1;
                for (int nInIndex = 1; nInIndex < funcCodeList.Count; nInIndex++)
                {
                    int nOffset = (funcCodeList[nInIndex].FuncNo - nInitFuncNo);
                    switch (nOffset)
                    {
                        case 1:
                            strIn1 = funcCodeList[nInIndex].Value.ToString();
                            break;

                        case 2:
                            strIn2 = funcCodeList[nInIndex].Value.ToString();
                            break;
                    }
                }

                // Each logic symbol adds its own row first, then up to two hidden-step rows. The
                // grid order comes from the StepNo sort further down, not from this insertion
                // order.
                m_logicInfoList.Add(
                    new CustomizableLogicLogicInfo{StepNo = symbol.StepNo.ToString(), FuncName = symbol.Setting.Name, Func = strFunction, In1 = strIn1, In2 = strIn2, Prm1 = strParam1, Prm2 = strParam2});

                // 実際に表示するHiddenStepのリストに追加していく。
                // ComboboxStepControl.HideStepControlの場合は、このメソッドでスキップされる（Parameter1/2.IsFunCode = false）
                AddHiddenStep2LogicInfoList(symbol, symbol.Parameter1IsFunCode, symbol.Parameter1FunCodeH, symbol.Parameter1FunCodeL, 2000, 0);
                // This mirrors the Parameter1 call above, with base 3000 and hidden index 1. With
                // host StepNo 7 and both flags set, the two hidden rows get In1 "2007" and "3007".
                AddHiddenStep2LogicInfoList(symbol, symbol.Parameter2IsFunCode, symbol.Parameter2FunCodeH, symbol.Parameter2FunCodeL, 3000, 1);
            }

            // Every StepNo is written from an int, so int.Parse succeeds. The grid gets a sorted
            // copy, and m_logicInfoList itself stays in insertion order.
            dataGridView_Logic.DataSource = m_logicInfoList.OrderBy(item => int.Parse(item.StepNo)).ToList();

            // ロジック設定
            if (m_userFuncCodeList != null)
            {
                // The version boxes are written only when a list is bound; otherwise they keep
                // their current text.
                textBox_VersionHigh.Text = m_userFuncCodeList.LogicVersionHValue;
                textBox_VersionLow.Text = m_userFuncCodeList.LogicVersionLValue;
            }
        }

        /// <summary>
        /// This adds one row for a hidden step, and only when isFuncode is true. In1 is the host
        /// StepNo plus input, and it is filled only when the host has a step number and has passed
        /// its check. For example, StepNo 5 with input 2000 gives "2005"; otherwise In1 is "-". In2
        /// is always "100", and Prm1 and Prm2 carry the high and low function codes.
        /// </summary>
        private void AddHiddenStep2LogicInfoList(CustomizableLogicLogicControl hostControl, bool isFuncode, double funcodeH, double funcodeL, short input, int hiddenIndex)
        {
            // isFuncode を判定して、隠しステップをロジック情報リストに追加する（false:追加しない）
            string strInput = "-";

            // All three strings are filled only in the isFuncode branch, and nothing is added to
            // the list when isFuncode is false.
            string strFuncH = "";
            string strFuncL = "";
            string strDummy = "";

            if (isFuncode.Equals(true))
            {
                // HiddenLogicControl is indexed with hiddenIndex, so whenever isFuncode is true
                // the host must have an entry at that index, 0 for Parameter1 and 1 for
                // Parameter2.
                string tempStrfunction = hostControl.HiddenLogicControl[hiddenIndex].Setting.No;    // CL*****とか。
                strDummy = hostControl.HiddenLogicControl[hiddenIndex].Setting.Name;                // ファンクション名。
                
                if (hostControl.StepNo > -1)
                {
                    if (hostControl.CheckCompleted.Equals(true))
                    {
                        // StepNo and input are added as numbers before the sum is turned into
                        // text, so 5 and 2000 give the sum, not the joined digits "52000".
                        strInput = (hostControl.StepNo + input).ToString();
                    }
                }

                // Prm1 and Prm2 get the raw high and low codes as text, without the D04 padding
                // used for the Func column of ordinary steps.
                strFuncH = funcodeH.ToString();
                strFuncL = funcodeL.ToString();

                // The row's StepNo comes from the hidden control itself, not from the host, so the
                // row sorts into the grid by its own step number.
                m_logicInfoList.Add(new CustomizableLogicLogicInfo
                {
                    StepNo = hostControl.HiddenLogicControl[hiddenIndex].StepNo.ToString(),
                    FuncName = strDummy,
                    Func = tempStrfunction,
                    In1 = strInput,
                    In2 = 100.ToString(),
                    Prm1 = strFuncH,
                    Prm2 = strFuncL
                });
            }
        }

        /// <summary>
        /// ユーザファンクションCSVファイルに書き込む
        /// </summary>
        private bool WriteToCsv()
        {
            // The CSV path checks only the byte length of each value and not the min/max range.
            // The range check belongs to the inverter write. The method returns true only when the
            // file was written, and CheckModify relies on that result.
            bool bRet = false;

            // 入力値チェック
            if (!this.CheckInputValues(InputValueCheckModes.WriteToCsv))
            {
                // 入力エラー時は処理を抜ける
                Common.dispWarning(CustomizableLogicResources.UserFunction_WriteToInverter_ValueError);

                return false;
            }

            // The default file name and the filter come from the same helper that ReadFromCsv
            // uses, so saved files can be opened there.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // The default file name is numbered by MdiFormNo + 1, or by 1 when there is no
                // project form.
                dlg.FileName = string.Format(CustomizableLogicResources.UserFunctionFile_DefaultName_Format, (m_frmProject != null) ? (m_frmProject.MdiFormNo + 1) : 1);

                // If the user cancels the file dialog, bRet stays false, so the Yes path in
                // CheckModify also stops the pending action.
                if (CustomizableLogicFunc.OpenUserFunctionFileDialog(dlg) == DialogResult.OK)
                {
                    using (new CommonParts.WaitCursor())
                    {
                        // The project's inverter info is copied into the list before saving, so
                        // the file records the model and function code set version. ReadFromCsv
                        // compares against these.
                        m_userFuncCodeList.CsvInverterInfo.CopyFrom(m_frmProject.InverterInfo);
                        // Only a successful write clears the modified flag. After a failed write
                        // the edits still count as unsaved, and the close prompt appears again.
                        if (m_userFuncCodeList.WriteToCsv(dlg.FileName))
                        {
                            // 変更フラグをリセットする
                            m_userFuncCodeList.ResetModify();

                            // 書き込みに成功したのでTRUEを返す
                            bRet = true;
                        }
                        else
                        {
                            CustomizableLogicMsgBox.ShowFileWriteFailed(dlg.FileName);
                        }
                    }
                }
            }


            return bRet;
        }

        /// <summary>
        /// UC入出力ファイルのCSV書き込み
        /// </summary>
        private void WriteToCsv_Inout()
        {
            string FilePath;
            // This writes the input and output lists from the last UpdateData without rebuilding
            // them, so the file matches what the tab shows.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = CustomizableLogicResources.UserFunctionFile_InOut_DefaultName_Format;

                if (CustomizableLogicFunc.OpenUserFunctionFile_InOut_Dialog(dlg) == DialogResult.OK)
                {
                    using (new CommonParts.WaitCursor())
                    {
                        try
                        {
                            FilePath = dlg.FileName;
                            // An existing file is overwritten.
                            using (StreamWriter streamWriter = new StreamWriter(FilePath, false, Common.GetCsvFileEncoding()))
                            {
                                // 入力タグ出力を行う
                                streamWriter.WriteLine("[CstmInput]");

                                // Each section has a tag line, a Num line with the row count, a
                                // header line and then one line per item. For example, two inputs
                                // give "[CstmInput]", "Num,2", the header and two data lines.
                                string[] inputCount = { "Num", m_inputInfoList.Count.ToString() };
                                streamWriter.WriteLine(string.Join(",", inputCount));

                                string[] inputColumn = { "No", "Allocation number", "Exclusive", "Description" };
                                streamWriter.WriteLine(string.Join(",", inputColumn));

                                // Fields are joined with commas exactly as stored, and IsExclusive
                                // is written as Yes or No rather than as a bool.
                                foreach (CustomizableLogicInputInfo item in m_inputInfoList)
                                {
                                    string[] inputLine = { item.No, item.AssignNo, item.IsExclusive ? "Yes" : "No", item.Description };
                                    streamWriter.WriteLine(string.Join(",", inputLine));
                                }

                                // 出力タグ出力を行う
                                streamWriter.WriteLine("[CstmOutput]");

                                // The output section uses the same layout as the input section,
                                // with an extra Output column between Exclusive and Description.
                                string[] outputCount = { "Num", m_outputInfoList.Count.ToString() };
                                streamWriter.WriteLine(string.Join(",", outputCount));

                                string[] outputColumn = { "No", "Allocation number", "Exclusive", "Output", "Description" };
                                streamWriter.WriteLine(string.Join(",", outputColumn));

                                foreach (CustomizableLogicOutputInfo item in m_outputInfoList)
                                {
                                    string[] outputLine = { item.No, item.AssignNo, item.IsExclusive ? "Yes" : "No", item.Output, item.Description };
                                    streamWriter.WriteLine(string.Join(",", outputLine));
                                }
                            }

                        }
                        catch
                        {
                            // Any exception from opening or writing the file ends up here and is
                            // shown as a write failure for the chosen path.
                            CustomizableLogicMsgBox.ShowFileWriteFailed(dlg.FileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UCロジックファイルのCSV書き込み
        /// </summary>
        private void WriteToCsv_Logic()
        {
            string funcCodeFilePath;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = CustomizableLogicResources.UserFunctionFile_Logic_DefaultName_Format;

                if (CustomizableLogicFunc.OpenUserFunctionFile_Logic_Dialog(dlg) == DialogResult.OK)
                {
                    using (new CommonParts.WaitCursor())
                    {
                        try
                        {

                            // Rows are written in numeric step order, the same order the grid
                            // shows.
                            List<CustomizableLogicLogicInfo> logicInfoList = m_logicInfoList.OrderBy(item => int.Parse(item.StepNo)).ToList();

                            funcCodeFilePath = dlg.FileName;
                            using (StreamWriter streamWriter = new StreamWriter(funcCodeFilePath, false, Common.GetCsvFileEncoding()))
                            {
                                // ステップ情報出力を行う
                                streamWriter.WriteLine("[StepInf]");

                                // Num counts the sorted list, which includes the hidden-step rows,
                                // so it equals the number of rows in the logic grid.
                                string[] stepCount = { "Num", logicInfoList.Count.ToString() };
                                streamWriter.WriteLine(string.Join(",", stepCount));

                                string[] stepColumn = { "Step", "Func Name", "Func", "In1", "In2", "Prm1", "Prm2" };
                                // The seven header names follow the logic grid's column order, and
                                // each data line fills them from the same properties.
                                streamWriter.WriteLine(string.Join(",", stepColumn));

                                foreach (CustomizableLogicLogicInfo item in logicInfoList)
                                {
                                    string[] stepLine = { item.StepNo, item.FuncName, item.Func, item.In1, item.In2, item.Prm1, item.Prm2 };
                                    streamWriter.WriteLine(string.Join(",", stepLine));
                                }
                            }

                        }
                        catch
                        {
                            // As with the input/output export, any exception is reported as a
                            // write failure for the chosen path.
                            CustomizableLogicMsgBox.ShowFileWriteFailed(dlg.FileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ユーザファンクションCSVファイルを読む
        /// </summary>
        private void ReadFromCsv()
        {
            // 入力がある場合は変更確認を行う
            if (this.CheckModify(CustomizableLogicResources.UserFunction_ModifyReadFromCsv_Confirm, string.Empty))
            {
                // CheckModify gets an empty confirm message, so when there are no unsaved edits
                // the file dialog opens without a prompt.
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (CustomizableLogicFunc.OpenUserFunctionFileDialog(dlg) == DialogResult.OK)
                    {
                        using (new CommonParts.WaitCursor())
                        {
                            // A null result means the file header could not be read, and nothing
                            // is loaded. A model or version mismatch does not stop the load; it
                            // only asks for OK or Cancel.
                            CustomizableLogicInverterInfo csvInverterInfo = CustomizableLogicUserFunctionCodeList.ReadCsvInverterInfo(dlg.FileName);
                            if (csvInverterInfo == null)
                            {
                                CustomizableLogicMsgBox.ShowFileReadFailed(dlg.FileName);
                                // Returning inside the using blocks still disposes the wait cursor
                                // and the file dialog.
                                return;
                            }
                            else if (!csvInverterInfo.Kisyu.Equals(m_frmProject.InverterInfo.Kisyu) || 
                                     !csvInverterInfo.FuncCodeSetVersion.Equals(m_frmProject.InverterInfo.FuncCodeSetVersion))
                            {
                                // 機種、機能コードセットバージョンがインバータ情報と違っている場合の処理
                                if (Common.dispInfoOKCancel(string.Format(
                                     CustomizableLogicResources.UserFunction_ReadFromInverter_Kisyu_Missmatch,
                                     m_frmProject.InverterInfo.Kisyu.GetDisplayKisyuName(), m_frmProject.InverterInfo.FuncCodeSetVersion,
                                     csvInverterInfo.Kisyu.GetDisplayKisyuName(), csvInverterInfo.FuncCodeSetVersion)) != DialogResult.OK)
                                {
                                    return;
                                }
                            }

                            // CSVに記述されたパスからユーザファンクションCSV情報を取得する
                            if (m_userFuncCodeList.ReadFromFile(dlg.FileName))
                            {
                                // 変更フラグをリセットする
                                m_userFuncCodeList.ResetModify();

                                // データソースを更新する
                                this.UpdateData();

                                // UIのマスクを更新する
                                this.UpdateUIMask();
                            }
                            else
                            {
                                // On this path there is no refresh and no flag reset, so the grid
                                // keeps showing what it showed before the attempt.
                                CustomizableLogicMsgBox.ShowFileReadFailed(dlg.FileName);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// ＣＯＭＶＥＲＲＡのユーザファンクションを読み込む
        /// </summary>
        private void ReadFromInverter()
        {
            string strModifyMessage = "";
            string strConfirmMessage = "";
            // The target is read once here, so the prompts and the result messages stay consistent
            // even if the connection state changes during the read.
            int nReadFromTP = API.TouchPanel_Connect_Check();
            if(nReadFromTP == 1)
            {
                strModifyMessage = CustomizableLogicResources.UserFunction_ModifyReadFromInverter_Confirm_TP;
                strConfirmMessage = CustomizableLogicResources.UserFunction_ReadFromInverter_Confirm_TP;
            }
            else
            {
                strModifyMessage = CustomizableLogicResources.UserFunction_ModifyReadFromInverter_Confirm;
                strConfirmMessage = CustomizableLogicResources.UserFunction_ReadFromInverter_Confirm;
            }

            // 入力がある場合は変更確認を行う
            if (this.CheckModify(strModifyMessage, strConfirmMessage))
            {
                // ReadValuesFromInverter refreshes the grids and the mask itself on success, so
                // this method only chooses which message to show.
                using (new CommonParts.WaitCursor())
                {
                    // コンバレインバータからユーザファンクションコードのリストに読み込む
                    if (this.ReadValuesFromInverter())
                    {
                        if(nReadFromTP == 1)
                        {
                            Common.dispInfoOK(CustomizableLogicResources.UserFunction_ReadFromInverter_Succeeded_TP);
                        }
                        else
                        {
                            Common.dispInfoOK(CustomizableLogicResources.UserFunction_ReadFromInverter_Succeeded);
                        }
                    }
                    else
                    {
                        if(nReadFromTP == 1)
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_ReadFromInverter_Failed);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// コンバレインバータにユーザファンクションコードを書き込む
        /// </summary>
        /// <param name="bAfterWrittenLogic">カスタマイザブルロジックの書き込み後なら True。そうでなければ False。</param>
        private void WriteToInverter(bool bAfterWrittenLogic)
        {
            // The touch panel state is read once, so the confirm message and the result message
            // refer to the same target.
            int nWriteToTP = API.TouchPanel_Connect_Check();

            // 入力値チェック
            if (!this.CheckInputValues(InputValueCheckModes.WriteToInverter))
            {
                // 入力エラー時は処理を抜ける
                Common.dispWarning(CustomizableLogicResources.UserFunction_WriteToInverter_ValueError);

                // The value check runs before any confirmation, so a bad value stops the write
                // with no prompt, and the failing rows are already shown in red.
                return;
            }

            string strConfirmMessage = "";
            if(nWriteToTP == 1)
            {
                strConfirmMessage = (bAfterWrittenLogic) ? CustomizableLogicResources.UserFunction_WriteToInverter1st_Confirm_TP : CustomizableLogicResources.UserFunction_WriteToInverter_Confirm_TP;
            }
            else
            {
                strConfirmMessage = (bAfterWrittenLogic) ? CustomizableLogicResources.UserFunction_WriteToInverter1st_Confirm : CustomizableLogicResources.UserFunction_WriteToInverter_Confirm;
            }
            // オンライン操作時以外は確認メッセージを表示する
            if (m_frmProject.IsOnlineOperation ||
                (Common.dispInfoOKCancel(strConfirmMessage) == DialogResult.OK))
            {
                // During an online operation the short-circuit above skips the confirmation, and
                // the success message below is skipped too, but a failure still shows its error.
                using (new CommonParts.WaitCursor())
                {
                    // コンバレインバータにユーザファンクションコードを書き込む
                    if (m_userFuncCodeList.WriteToInverter(this.GetActiveLogger(), m_sKyoku))
                    {
                        // データソースを更新する
                        this.UpdateData();

                        // UIのマスクを更新する
                        this.UpdateUIMask();

                        // A successful write does not reset the modified flag here, unlike the
                        // read and CSV paths, so the close prompt can still appear afterwards.
                        if (!m_frmProject.IsOnlineOperation)
                        {
                            // オンライン操作時以外は完了メッセージを表示する
                            if(nWriteToTP == 1)
                            {
                                Common.dispInfoOK(CustomizableLogicResources.UserFunction_WriteToInverter_Succeeded_TP);
                            }
                            else
                            {
                                Common.dispInfoOK(CustomizableLogicResources.UserFunction_WriteToInverter_Succeeded);
                            }
                        }
                    }
                    else
                    {
                        if(nWriteToTP == 1)
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_WriteToInverter_Failed_TP);
                        }
                        else
                        {
                            Common.dispError(CustomizableLogicResources.UserFunction_WriteToInverter_Failed);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 入力がある場合は変更確認を行う
        /// </summary>
        /// <param name="strModifyMessage">変更確認メッセージ</param>
        /// <param name="strConfirmMessage">表示確認メッセージ</param>
        private bool CheckModify(string strModifyMessage, string strConfirmMessage)
        {
            // Returns true when the caller may go on. With no rows, it always proceeds. With
            // unsaved edits, Yes proceeds only if the CSV save succeeds, No proceeds without
            // saving, and Cancel stops. Without edits, an empty confirm message proceeds with no
            // prompt.
            bool bRet = false;

            if (this.IsRowExists)
            {
                if (m_userFuncCodeList.IsModify)
                {
                    // 変更確認を行い、キャンセルの場合はクリックイベントの処理を抜ける
                    DialogResult dlgResult = Common.dispInfoYesNoCancel(strModifyMessage);
                    // Only Yes and No can set bRet to true. Yes returns whatever the CSV save
                    // returns, so a failed or cancelled save also stops the caller.
                    if (dlgResult != DialogResult.Cancel)
                    {
                        if (dlgResult == DialogResult.Yes)
                        {
                            // はいの場合は、現在入力されているユーザファンクションをCSVファイルに書き込む
                            bRet = this.WriteToCsv();
                        }
                        else if (dlgResult == DialogResult.No)
                        {
                            // いいえの場合は、そのまま処理を進める
                            bRet = true;
                        }
                    }
                    else
                    {
                        // キャンセルの場合
                        bRet = false;
                    }
                }
                else
                {
                    // 確認メッセージ
                    if (string.IsNullOrEmpty(strConfirmMessage) || (Common.dispInfoOKCancel(strConfirmMessage) == DialogResult.OK))
                    {
                        // OKの場合はクリックイベントの処理を続ける
                        bRet = true;
                    }
                    else
                    {
                        // キャンセルの場合はクリックイベントの処理を抜ける
                        bRet = false;
                    }
                }
            }
            else
            {
                // 入力がない場合も、クリックイベントの処理を続ける
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ファンクションコードの値チェック
        /// </summary>
        /// <param name="eCheckMode">入力値チェックモード</param>
        /// <returns>エラーなしの場合：true、エラーありの場合：false</returns>
        private bool CheckInputValues(InputValueCheckModes eCheckMode)
        {
            bool bResult = true;  // 関数の戻り値

            // Every row is checked, not just the first failing one, so all bad values turn red at
            // once.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Each row's index is passed on so that ChangeValueTextColor can find the value
                // cell of that same row.
                if (CheckInputValue(row, eCheckMode))
                {
                    // チェックOKの場合は文字色をデフォルトの黒色に変更する
                    ChangeValueTextColor(row.Index, Color.Black);
                }
                else
                {
                    // チェックエラーの場合は文字色を赤色に変更する
                    ChangeValueTextColor(row.Index, Color.Red);

                    // 戻り値はエラーに
                    bResult = false;
                }
            }

            // An empty grid returns true, because the loop never runs.
            return bResult;
        }

        /// <summary>
        /// ファンクションコードの値チェック
        /// </summary>
        /// <param name="eCheckMode">入力値チェックモード</param>
        /// <returns>OKの場合：true、NGの場合：false</returns>
        private bool CheckInputValue(DataGridViewRow row, InputValueCheckModes eCheckMode)
        {
            bool bIsOK = false;  // 関数の戻り値

            // 値チェック
            try
            {
                // A row not bound to a user function code, or any exception while checking it,
                // counts as an error.
                CustomizableLogicUserFunctionCode userFuncCode = row.DataBoundItem as CustomizableLogicUserFunctionCode;
                if (userFuncCode != null)
                {
                    // ファンクションコードの入力値のバイト長を取得する
                    switch (eCheckMode)
                    {
                        // The value's byte length must not exceed the model's MaxValueLength.
                        case InputValueCheckModes.WriteToCsv:
                            // バイト長は仕様を超えてないか判定する
                            bIsOK = (CommonParts.CommonFunc.GetByteLength(userFuncCode.Value) <= m_frmProject.KisyuIni.UserFunctionSetting.MaxValueLength);
                            // A value whose byte length equals MaxValueLength still passes; only a
                            // longer one fails.
                            break;

                        case InputValueCheckModes.WriteToInverter:
                            // 下限値～上限値のチェックを行う
                            bIsOK = this.CheckInputValue(userFuncCode);
                            break;
                    }
                }
            }
            catch
            {
            }

            return bIsOK;
        }

        /// <summary>
        /// ファンクションコードの値チェック
        /// </summary>
        /// <param name="userFuncCode">ユーザファンクションコード</param>
        /// <returns>OKの場合：true、NGの場合：false</returns>
        private bool CheckInputValue(CustomizableLogicUserFunctionCode userFuncCode)
        {
            bool bIsOK = false;  // 関数の戻り値

            // 値チェック
            try
            {
                // 文字列を-9999～9999.99形式に変換する
                int xx;
                double d;

                // Text that TryGetDigit rejects fails the check, because bIsOK keeps its initial
                // false.
                if (CommonParts.CommonFunc.TryGetDigit(userFuncCode.Value, out d, out xx))
                {
                    int wK = 0;
                    // 変換得た値を設定用範囲内に設定
                    VGX_Dialog.Dialog_FuncCodeSet.getHaba(userFuncCode.DataFormat, d, (d >= 0), 0, 0, 0, ref wK, false);
                    // 上限値～下限値の範囲内判定
                    if ((d >= userFuncCode.MinValue) && (d <= userFuncCode.MaxValue))
                    {
                        // Both bounds are inclusive. With MinValue 0 and MaxValue 100, the values
                        // 0 and 100 pass and 100.01 fails.
                        bIsOK = true;
                    }
                }
            }
            catch
            {
            }

            return bIsOK;
        }

        /// <summary>
        /// ファンクションコードの値の文字色を変更する
        /// </summary>
        /// <param name="nRowIndex">変更行コントロールの行インデックス</param>
        /// <param name="color">色</param>
        private void ChangeValueTextColor(int nRowIndex, Color color)
        {
            // Any exception, such as a row index outside the grid, is swallowed, and the color is
            // left as it was.
            try
            {
                // The cell is located by the value column's index, so this still works if the
                // column order changes.
                DataGridViewCell dataGridCell = dataGridView.Rows[nRowIndex].Cells[Column_Value.Index];
                if (dataGridCell != null)
                {
                    DataGridViewCellStyle cellStyle = dataGridCell.Style;
                    if (cellStyle != null)
                    {
                        if (cellStyle.ForeColor != color)
                        {
                            // The style is assigned only when the color differs, so rechecking an
                            // unchanged row does not touch its style.
                            cellStyle.ForeColor = color;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 通信用ロガーを取得する
        /// </summary>
        private ICustomizableLogicLogger GetActiveLogger()
        {
            ICustomizableLogicLogger inverterLogger = null;
            // Without a project form, a null logger stands in so that communication calls still
            // get a logger.
            if (m_frmProject != null)              // デバック等でprojectが読み込まれていない場合をケア
            {
                // The project form itself is used as the logger, so communication logging goes
                // through it.
                inverterLogger = m_frmProject;
            }
            else
            {
                inverterLogger = new CustomizableLogicNullLogger();
            }

            return inverterLogger;
        }

        #endregion
        #region イベント処理

        /// <summary>
        /// 表示イベント
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // UIマスク更新
            this.UpdateUIMask();

            // The mask is set before base.OnLoad raises the Load event, so any Load handler sees
            // the buttons already masked.
            base.OnLoad(e);

        }

        /// <summary>
        /// フォームクローズイベント
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close asks about unsaved edits. Other reasons, such as the owner closing
            // or an application exit, close with no prompt.
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing:

                    // 入力がある場合は変更確認を行う
                    e.Cancel = !this.CheckModify(CustomizableLogicResources.UserFunction_ModifyClose_Confirm, string.Empty);
                    break;
            }

            // The base call runs after e.Cancel is set, so FormClosing handlers see the decision.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// フォームクローズ後イベント
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.dataGridView != null)
            {
                // The grid is unbound before the list reference is dropped, so the grid holds no
                // rows from the released list.
                this.dataGridView.DataSource = null;
                m_userFuncCodeList = null;  // ユーザファンクションリストのランタイム情報メモリを解放する
            }

            if (this.dataGridView_Input != null)
            {
                // The other grids are unbound as well. Their lists stay referenced by the fields
                // until the form is collected.
                this.dataGridView_Input.DataSource = null;
            }

            if (this.dataGridView_Output != null)
            {
                this.dataGridView_Output.DataSource = null;
            }

            if (this.dataGridView_Logic != null)
            {
                this.dataGridView_Logic.DataSource = null;
            }

            // 入出力&ロジックタブを親のタブコントールから除外されている場合は、
            // ユーザファンクションが未設定の場合と同じ状態と考えてタブを解放する。
            if (this.tabPage_Logic.Parent == null)
            {
                tabPage_Logic.Dispose();
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// 閉じるボタンの押下処理
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            // このフォームを閉じる
            this.Close();
        }

        /// <summary>
        /// CSVに保存ボタンの押下処理
        /// </summary>
        private void button_CsvSave_Click(object sender, EventArgs e)
        {
            // The result is not used here. A value error or a failed file write already shows its
            // own message, and a cancelled file dialog shows none.
            this.WriteToCsv();
        }

        /// <summary>
        /// CSVに保存ボタンの押下処理(入出力)
        /// </summary>
        private void button_CsvSave_InOut_Click(object sender, EventArgs e)
        {
            this.WriteToCsv_Inout();
        }

        /// <summary>
        /// CSVに保存ボタンの押下処理(ロジック)
        /// </summary>
        private void button_CsvSave_Logic_Click(object sender, EventArgs e)
        {
            this.WriteToCsv_Logic();
        }

        /// <summary>
        /// CSVから読込ボタンの押下処理
        /// </summary>
        private void button_CsvLoad_Click(object sender, EventArgs e)
        {
            this.ReadFromCsv();
        }

        /// <summary>
        /// インバータから読込ボタンの押下処理
        /// </summary>
        private void button_InverterRead_Click(object sender, EventArgs e)
        {
            // When the access check fails, nothing happens and no port lock is taken.
            if (CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
            {
                try
                {
                    // The port is locked for the whole click. The finally block ends communication
                    // on every path, including the Cancel return.
                    PrdAdaptor.StartCommunicationWithPortLock(this, m_sKyoku);
                    // The dialog is created after the port lock and inside the try block, so
                    // EndCommunication still runs if its constructor throws.
                    VGX_Dialog.Dialog_GModel dlg = new VGX_Dialog.Dialog_GModel(m_nAmpNo, m_frmMain); // H101コマンド確認ダイアログ
                    // The confirmation dialog is shown only when CheckH101 is true. Cancel aborts
                    // before any read.
                    if (dlg.CheckH101())
                    {
                        dlg.StartPosition = FormStartPosition.CenterParent;
                        DialogResult ret = dlg.ShowDialog();
                        if (ret == DialogResult.Cancel)
                        {
                            dlg.Dispose();
                            return;
                        }
                    }
                    // The dialog is disposed on both paths: above on Cancel, and here before the
                    // read.
                    dlg.Dispose();
                    // ReadFromInverter may still ask its own confirmation after the H101 dialog,
                    // and the port stays locked while the user answers.
                    this.ReadFromInverter();
                }
                finally
                {
                    PrdAdaptor.EndCommunication(this);
                }
            }
        }

        /// <summary>
        /// インバータへ書込ボタンの押下処理
        /// </summary>
        private void button_InverterWrite_Click(object sender, EventArgs e)
        {
            if (CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
            {
                try
                {
                    // The lock is taken before any confirmation dialog, so the port stays held
                    // while the user answers both the H101 dialog and the write confirmation.
                    PrdAdaptor.StartCommunicationWithPortLock(this, m_sKyoku);
                    VGX_Dialog.Dialog_GModel dlg = new VGX_Dialog.Dialog_GModel(m_nAmpNo, m_frmMain); // H101コマンド確認ダイアログ
                    // This follows the same order as the read button. The confirmation appears
                    // only when CheckH101 is true, and Cancel returns before writing while the
                    // finally block still releases the port.
                    if (dlg.CheckH101())
                    {
                        dlg.StartPosition = FormStartPosition.CenterParent;
                        DialogResult ret = dlg.ShowDialog();
                        if (ret == DialogResult.Cancel)
                        {
                            dlg.Dispose();
                            return;
                        }
                    }
                    dlg.Dispose();
                    // Passing false selects the confirm text for a plain write.
                    this.WriteToInverter(false);
                }
                finally
                {
                    PrdAdaptor.EndCommunication(this);
                }
            }
        }

        /// <summary>
        /// The export button is enabled only when logic rows exist. Any exception from the export
        /// is swallowed.
        /// </summary>
        private void button_Export_Logic_Click(object sender, EventArgs e)
        {
            try
            {
                // When there is no project form, the click does nothing.
                if (m_frmProject != null)
                {
                    m_frmProject.ExportLogic();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// セルバリデータ
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Stays 0 when the edited text does not parse; in that case setValue keeps its
            // previous content.
            double data = 0;
            // A FuncCodeForm is created on each validation only for its formatting method, and it
            // is disposed at the end of the handler.
            FuncCodeForm dialog = new FuncCodeForm(); // 表示用リミット処理に使用

            // Cells[2] is the value cell because Code, Name and Value are added to the grid in
            // that order. The committed value is kept here so that CellValidated can put it back
            // when the edit is rejected.
            getValue = dataGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
            // setValue is updated only when the edited text parses as a double. The display string
            // also comes back already limited to the row's DataFormat.
            if (double.TryParse(dataGridView.Rows[e.RowIndex].Cells[2].EditedFormattedValue.ToString(), out data))
            {
                // The row index is used directly as the list index. This holds only while the grid
                // is bound straight to m_userFuncCodeList and its columns stay NotSortable, so
                // grid rows keep the list order.
                setValue = dialog.ToDispString_MEGA(data, m_userFuncCodeList[e.RowIndex].DataFormat); // リミット処理した値を返してもらう
            }
            dialog.Dispose();
        }

        /// <summary>
        /// セル抜け後イベント
        /// </summary>
        private void dataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// セル入力後イベント
        /// </summary>
        private void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // ファンクションコードの値チェック
            if (this.CheckInputValue(dataGridView.Rows[e.RowIndex], InputValueCheckModes.WriteToInverter))
            {
                // チェックOKの場合はリミット処理した値を設定する
                dataGridView.Rows[e.RowIndex].Cells[2].Value = setValue; // ここで編集空間列の表示値を強制的に更新する
            }
            else
            {
                // 入力エラー時は警告を表示し、元の値に戻す
                Common.dispWarning(CustomizableLogicResources.UserFunction_WriteToInverter_ValueError);
                dataGridView.Rows[e.RowIndex].Cells[2].Value = getValue;
            }
        }

        #endregion

        /// <summary>
        /// ファンクションコードの入力値チェックモード
        /// </summary>
        private enum InputValueCheckModes
        {
            /// <summary>
            /// CSV writes check the byte length of each value.
            /// </summary>
            WriteToCsv,      // CSVファイルへの書き込み
            /// <summary>
            /// Inverter writes check each value against its min and max range.
            /// </summary>
            WriteToInverter, // コンバータへの書き込み
        }

        /// <summary>
        /// フォームを破棄する
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows フォーム デザイナで生成されたコード
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicUserFunctionDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer_InOut_Grid = new System.Windows.Forms.SplitContainer();
            this.groupBox_Input = new System.Windows.Forms.GroupBox();
            this.dataGridView_Input = new System.Windows.Forms.DataGridView();
            this.Input_Column_AssignNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Input_Column_Exclusive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Input_Column_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Input_Column_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox_Output = new System.Windows.Forms.GroupBox();
            this.dataGridView_Output = new System.Windows.Forms.DataGridView();
            this.Output_Column_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Output_Column_AssignNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Output_Column_Exclusive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Output_Column_Output = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Output_Column_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.label_Version = new System.Windows.Forms.Label();
            this.textBox_VersionLow = new System.Windows.Forms.TextBox();
            this.textBox_VersionHigh = new System.Windows.Forms.TextBox();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.button_Close = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_UserFunction = new System.Windows.Forms.TabPage();
            this.panel_UserFunction_Bottom = new System.Windows.Forms.Panel();
            this.button_CsvSave = new System.Windows.Forms.Button();
            this.label_INV_Target = new System.Windows.Forms.Label();
            this.button_CsvLoad = new System.Windows.Forms.Button();
            this.button_InverterRead = new System.Windows.Forms.Button();
            this.button_InverterWrite = new System.Windows.Forms.Button();
            this.textBox_INV_Target = new System.Windows.Forms.TextBox();
            this.tabPage_InOut = new System.Windows.Forms.TabPage();
            this.panel_InOut_Grid = new System.Windows.Forms.Panel();
            this.panel_InOut_Bottom = new System.Windows.Forms.Panel();
            this.button_CsvSave_InOut = new System.Windows.Forms.Button();
            this.tabPage_Logic = new System.Windows.Forms.TabPage();
            this.groupBox_Logic = new System.Windows.Forms.GroupBox();
            this.dataGridView_Logic = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_MinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_MaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_Logic_Bottom = new System.Windows.Forms.Panel();
            this.button_Export_Logic = new System.Windows.Forms.Button();
            this.button_CsvSave_Logic = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_InOut_Grid)).BeginInit();
            this.splitContainer_InOut_Grid.Panel1.SuspendLayout();
            this.splitContainer_InOut_Grid.Panel2.SuspendLayout();
            this.splitContainer_InOut_Grid.SuspendLayout();
            this.groupBox_Input.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Input)).BeginInit();
            this.groupBox_Output.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Output)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_UserFunction.SuspendLayout();
            this.panel_UserFunction_Bottom.SuspendLayout();
            this.tabPage_InOut.SuspendLayout();
            this.panel_InOut_Grid.SuspendLayout();
            this.panel_InOut_Bottom.SuspendLayout();
            this.tabPage_Logic.SuspendLayout();
            this.groupBox_Logic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Logic)).BeginInit();
            this.panel_Logic_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_InOut_Grid
            // 
            resources.ApplyResources(this.splitContainer_InOut_Grid, "splitContainer_InOut_Grid");
            this.splitContainer_InOut_Grid.Name = "splitContainer_InOut_Grid";
            // 
            // splitContainer_InOut_Grid.Panel1
            // 
            resources.ApplyResources(this.splitContainer_InOut_Grid.Panel1, "splitContainer_InOut_Grid.Panel1");
            this.splitContainer_InOut_Grid.Panel1.Controls.Add(this.groupBox_Input);
            // 
            // splitContainer_InOut_Grid.Panel2
            // 
            resources.ApplyResources(this.splitContainer_InOut_Grid.Panel2, "splitContainer_InOut_Grid.Panel2");
            this.splitContainer_InOut_Grid.Panel2.Controls.Add(this.groupBox_Output);
            // 
            // groupBox_Input
            // 
            resources.ApplyResources(this.groupBox_Input, "groupBox_Input");
            this.groupBox_Input.Controls.Add(this.dataGridView_Input);
            this.groupBox_Input.Name = "groupBox_Input";
            this.groupBox_Input.TabStop = false;
            // 
            // dataGridView_Input
            // 
            resources.ApplyResources(this.dataGridView_Input, "dataGridView_Input");
            this.dataGridView_Input.AllowUserToAddRows = false;
            this.dataGridView_Input.AllowUserToDeleteRows = false;
            this.dataGridView_Input.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Input.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Input.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Input.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Input_Column_AssignNo,
            this.Input_Column_Exclusive,
            this.Input_Column_No,
            this.Input_Column_Description});
            this.dataGridView_Input.MultiSelect = false;
            this.dataGridView_Input.Name = "dataGridView_Input";
            this.dataGridView_Input.RowHeadersVisible = false;
            this.dataGridView_Input.RowTemplate.Height = 21;
            this.dataGridView_Input.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Input_Column_AssignNo
            // 
            this.Input_Column_AssignNo.DataPropertyName = "AssignNo";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Input_Column_AssignNo.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Input_Column_AssignNo, "Input_Column_AssignNo");
            this.Input_Column_AssignNo.Name = "Input_Column_AssignNo";
            this.Input_Column_AssignNo.ReadOnly = true;
            this.Input_Column_AssignNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Input_Column_Exclusive
            // 
            this.Input_Column_Exclusive.DataPropertyName = "IsExclusive";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Input_Column_Exclusive.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Input_Column_Exclusive, "Input_Column_Exclusive");
            this.Input_Column_Exclusive.Name = "Input_Column_Exclusive";
            this.Input_Column_Exclusive.ReadOnly = true;
            this.Input_Column_Exclusive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Input_Column_No
            // 
            this.Input_Column_No.DataPropertyName = "No";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Input_Column_No.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Input_Column_No, "Input_Column_No");
            this.Input_Column_No.Name = "Input_Column_No";
            this.Input_Column_No.ReadOnly = true;
            this.Input_Column_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Input_Column_Description
            // 
            this.Input_Column_Description.DataPropertyName = "Description";
            resources.ApplyResources(this.Input_Column_Description, "Input_Column_Description");
            this.Input_Column_Description.Name = "Input_Column_Description";
            this.Input_Column_Description.ReadOnly = true;
            this.Input_Column_Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox_Output
            // 
            resources.ApplyResources(this.groupBox_Output, "groupBox_Output");
            this.groupBox_Output.Controls.Add(this.dataGridView_Output);
            this.groupBox_Output.Name = "groupBox_Output";
            this.groupBox_Output.TabStop = false;
            // 
            // dataGridView_Output
            // 
            resources.ApplyResources(this.dataGridView_Output, "dataGridView_Output");
            this.dataGridView_Output.AllowUserToAddRows = false;
            this.dataGridView_Output.AllowUserToDeleteRows = false;
            this.dataGridView_Output.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Output.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_Output.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Output.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Output_Column_No,
            this.Output_Column_AssignNo,
            this.Output_Column_Exclusive,
            this.Output_Column_Output,
            this.Output_Column_Description});
            this.dataGridView_Output.MultiSelect = false;
            this.dataGridView_Output.Name = "dataGridView_Output";
            this.dataGridView_Output.RowHeadersVisible = false;
            this.dataGridView_Output.RowTemplate.Height = 21;
            this.dataGridView_Output.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Output_Column_No
            // 
            this.Output_Column_No.DataPropertyName = "No";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Output_Column_No.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.Output_Column_No, "Output_Column_No");
            this.Output_Column_No.Name = "Output_Column_No";
            this.Output_Column_No.ReadOnly = true;
            this.Output_Column_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Output_Column_AssignNo
            // 
            this.Output_Column_AssignNo.DataPropertyName = "AssignNo";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Output_Column_AssignNo.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.Output_Column_AssignNo, "Output_Column_AssignNo");
            this.Output_Column_AssignNo.Name = "Output_Column_AssignNo";
            this.Output_Column_AssignNo.ReadOnly = true;
            this.Output_Column_AssignNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Output_Column_Exclusive
            // 
            this.Output_Column_Exclusive.DataPropertyName = "IsExclusive";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Output_Column_Exclusive.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.Output_Column_Exclusive, "Output_Column_Exclusive");
            this.Output_Column_Exclusive.Name = "Output_Column_Exclusive";
            this.Output_Column_Exclusive.ReadOnly = true;
            this.Output_Column_Exclusive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Output_Column_Output
            // 
            this.Output_Column_Output.DataPropertyName = "Output";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Output_Column_Output.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.Output_Column_Output, "Output_Column_Output");
            this.Output_Column_Output.Name = "Output_Column_Output";
            this.Output_Column_Output.ReadOnly = true;
            // 
            // Output_Column_Description
            // 
            this.Output_Column_Description.DataPropertyName = "Description";
            resources.ApplyResources(this.Output_Column_Description, "Output_Column_Description");
            this.Output_Column_Description.Name = "Output_Column_Description";
            this.Output_Column_Description.ReadOnly = true;
            this.Output_Column_Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Code,
            this.Column_Name,
            this.Column_Value,
            this.Column_MinValue,
            this.Column_MaxValue});
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellLeave);
            this.dataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValidated);
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            this.panel_Top.Controls.Add(this.label_Version);
            this.panel_Top.Controls.Add(this.textBox_VersionLow);
            this.panel_Top.Controls.Add(this.textBox_VersionHigh);
            this.panel_Top.Name = "panel_Top";
            // 
            // Label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.Name = "label_Version";
            // 
            // textBox_VersionLow
            // 
            resources.ApplyResources(this.textBox_VersionLow, "textBox_VersionLow");
            this.textBox_VersionLow.Name = "textBox_VersionLow";
            this.textBox_VersionLow.ReadOnly = true;
            this.textBox_VersionLow.TabStop = false;
            // 
            // textBox_VersionHigh
            // 
            resources.ApplyResources(this.textBox_VersionHigh, "textBox_VersionHigh");
            this.textBox_VersionHigh.Name = "textBox_VersionHigh";
            this.textBox_VersionHigh.ReadOnly = true;
            this.textBox_VersionHigh.TabStop = false;
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            this.panel_Bottom.Controls.Add(this.button_Close);
            this.panel_Bottom.Name = "panel_Bottom";
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage_UserFunction);
            this.tabControl1.Controls.Add(this.tabPage_InOut);
            this.tabControl1.Controls.Add(this.tabPage_Logic);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage_UserFunction
            // 
            this.tabPage_UserFunction.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_UserFunction.Controls.Add(this.dataGridView);
            this.tabPage_UserFunction.Controls.Add(this.panel_UserFunction_Bottom);
            resources.ApplyResources(this.tabPage_UserFunction, "tabPage_UserFunction");
            this.tabPage_UserFunction.Name = "tabPage_UserFunction";
            // 
            // panel_UserFunction_Bottom
            // 
            this.panel_UserFunction_Bottom.Controls.Add(this.button_CsvSave);
            this.panel_UserFunction_Bottom.Controls.Add(this.label_INV_Target);
            this.panel_UserFunction_Bottom.Controls.Add(this.button_CsvLoad);
            this.panel_UserFunction_Bottom.Controls.Add(this.button_InverterRead);
            this.panel_UserFunction_Bottom.Controls.Add(this.button_InverterWrite);
            this.panel_UserFunction_Bottom.Controls.Add(this.textBox_INV_Target);
            resources.ApplyResources(this.panel_UserFunction_Bottom, "panel_UserFunction_Bottom");
            this.panel_UserFunction_Bottom.Name = "panel_UserFunction_Bottom";
            // 
            // button_CsvSave
            // 
            resources.ApplyResources(this.button_CsvSave, "button_CsvSave");
            this.button_CsvSave.Name = "button_CsvSave";
            this.button_CsvSave.UseVisualStyleBackColor = true;
            this.button_CsvSave.Click += new System.EventHandler(this.button_CsvSave_Click);
            // 
            // label_INV_Target
            // 
            resources.ApplyResources(this.label_INV_Target, "label_INV_Target");
            this.label_INV_Target.Name = "label_INV_Target";
            // 
            // button_CsvLoad
            // 
            resources.ApplyResources(this.button_CsvLoad, "button_CsvLoad");
            this.button_CsvLoad.Name = "button_CsvLoad";
            this.button_CsvLoad.UseVisualStyleBackColor = true;
            this.button_CsvLoad.Click += new System.EventHandler(this.button_CsvLoad_Click);
            // 
            // button_InverterRead
            // 
            resources.ApplyResources(this.button_InverterRead, "button_InverterRead");
            this.button_InverterRead.Name = "button_InverterRead";
            this.button_InverterRead.UseVisualStyleBackColor = true;
            this.button_InverterRead.Click += new System.EventHandler(this.button_InverterRead_Click);
            // 
            // button_InverterWrite
            // 
            resources.ApplyResources(this.button_InverterWrite, "button_InverterWrite");
            this.button_InverterWrite.Name = "button_InverterWrite";
            this.button_InverterWrite.UseVisualStyleBackColor = true;
            this.button_InverterWrite.Click += new System.EventHandler(this.button_InverterWrite_Click);
            // 
            // textBox_INV_Target
            // 
            resources.ApplyResources(this.textBox_INV_Target, "textBox_INV_Target");
            this.textBox_INV_Target.Name = "textBox_INV_Target";
            this.textBox_INV_Target.ReadOnly = true;
            this.textBox_INV_Target.TabStop = false;
            // 
            // tabPage_InOut
            // 
            this.tabPage_InOut.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_InOut.Controls.Add(this.panel_InOut_Grid);
            this.tabPage_InOut.Controls.Add(this.panel_InOut_Bottom);
            resources.ApplyResources(this.tabPage_InOut, "tabPage_InOut");
            this.tabPage_InOut.Name = "tabPage_InOut";
            // 
            // panel_InOut_Grid
            // 
            this.panel_InOut_Grid.Controls.Add(this.splitContainer_InOut_Grid);
            resources.ApplyResources(this.panel_InOut_Grid, "panel_InOut_Grid");
            this.panel_InOut_Grid.Name = "panel_InOut_Grid";
            // 
            // panel_InOut_Bottom
            // 
            this.panel_InOut_Bottom.Controls.Add(this.button_CsvSave_InOut);
            resources.ApplyResources(this.panel_InOut_Bottom, "panel_InOut_Bottom");
            this.panel_InOut_Bottom.Name = "panel_InOut_Bottom";
            // 
            // button_CsvSave_InOut
            // 
            resources.ApplyResources(this.button_CsvSave_InOut, "button_CsvSave_InOut");
            this.button_CsvSave_InOut.Name = "button_CsvSave_InOut";
            this.button_CsvSave_InOut.UseVisualStyleBackColor = true;
            this.button_CsvSave_InOut.Click += new System.EventHandler(this.button_CsvSave_InOut_Click);
            // 
            // tabPage_Logic
            // 
            this.tabPage_Logic.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Logic.Controls.Add(this.groupBox_Logic);
            this.tabPage_Logic.Controls.Add(this.panel_Logic_Bottom);
            resources.ApplyResources(this.tabPage_Logic, "tabPage_Logic");
            this.tabPage_Logic.Name = "tabPage_Logic";
            // 
            // groupBox_Logic
            // 
            resources.ApplyResources(this.groupBox_Logic, "groupBox_Logic");
            this.groupBox_Logic.Controls.Add(this.dataGridView_Logic);
            this.groupBox_Logic.Name = "groupBox_Logic";
            this.groupBox_Logic.TabStop = false;
            // 
            // dataGridView_Logic
            // 
            resources.ApplyResources(this.dataGridView_Logic, "dataGridView_Logic");
            this.dataGridView_Logic.AllowUserToAddRows = false;
            this.dataGridView_Logic.AllowUserToDeleteRows = false;
            this.dataGridView_Logic.AllowUserToResizeRows = false;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Logic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridView_Logic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Logic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView_Logic.MultiSelect = false;
            this.dataGridView_Logic.Name = "dataGridView_Logic";
            this.dataGridView_Logic.RowHeadersVisible = false;
            this.dataGridView_Logic.RowTemplate.Height = 21;
            this.dataGridView_Logic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "StepNo";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "FuncName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Func";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "In1";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "In2";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Prm1";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Prm2";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Code
            // 
            this.Column_Code.DataPropertyName = "Code";
            resources.ApplyResources(this.Column_Code, "Column_Code");
            this.Column_Code.Name = "Column_Code";
            this.Column_Code.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Name
            // 
            this.Column_Name.DataPropertyName = "Name";
            resources.ApplyResources(this.Column_Name, "Column_Name");
            this.Column_Name.Name = "Column_Name";
            this.Column_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Value
            // 
            this.Column_Value.DataPropertyName = "Value";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Column_Value.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.Column_Value, "Column_Value");
            this.Column_Value.Name = "Column_Value";
            this.Column_Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_MinValue
            // 
            this.Column_MinValue.DataPropertyName = "MinValue";
            resources.ApplyResources(this.Column_MinValue, "Column_MinValue");
            this.Column_MinValue.Name = "Column_MinValue";
            this.Column_MinValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_MaxValue
            // 
            this.Column_MaxValue.DataPropertyName = "MaxValue";
            resources.ApplyResources(this.Column_MaxValue, "Column_MaxValue");
            this.Column_MaxValue.Name = "Column_MaxValue";
            this.Column_MaxValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel_Logic_Bottom
            // 
            this.panel_Logic_Bottom.Controls.Add(this.button_Export_Logic);
            this.panel_Logic_Bottom.Controls.Add(this.button_CsvSave_Logic);
            resources.ApplyResources(this.panel_Logic_Bottom, "panel_Logic_Bottom");
            this.panel_Logic_Bottom.Name = "panel_Logic_Bottom";
            // 
            // button_Export_Logic
            // 
            resources.ApplyResources(this.button_Export_Logic, "button_Export_Logic");
            this.button_Export_Logic.Name = "button_Export_Logic";
            this.button_Export_Logic.UseVisualStyleBackColor = true;
            this.button_Export_Logic.Click += new System.EventHandler(this.button_Export_Logic_Click);
            // 
            // button_CsvSave_Logic
            // 
            resources.ApplyResources(this.button_CsvSave_Logic, "button_CsvSave_Logic");
            this.button_CsvSave_Logic.Name = "button_CsvSave_Logic";
            this.button_CsvSave_Logic.UseVisualStyleBackColor = true;
            this.button_CsvSave_Logic.Click += new System.EventHandler(this.button_CsvSave_Logic_Click);
            // 
            // CustomizableLogicUserFunctionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel_Top);
            this.Controls.Add(this.panel_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizableLogicUserFunctionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.splitContainer_InOut_Grid.Panel1.ResumeLayout(false);
            this.splitContainer_InOut_Grid.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_InOut_Grid)).EndInit();
            this.splitContainer_InOut_Grid.ResumeLayout(false);
            this.groupBox_Input.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Input)).EndInit();
            this.groupBox_Output.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Output)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_UserFunction.ResumeLayout(false);
            this.panel_UserFunction_Bottom.ResumeLayout(false);
            this.panel_UserFunction_Bottom.PerformLayout();
            this.tabPage_InOut.ResumeLayout(false);
            this.panel_InOut_Grid.ResumeLayout(false);
            this.panel_InOut_Bottom.ResumeLayout(false);
            this.tabPage_Logic.ResumeLayout(false);
            this.groupBox_Logic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Logic)).EndInit();
            this.panel_Logic_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_Version;
        /// <summary>
        /// Read-only. UpdateData fills it from the list's low version value when a list is bound.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_VersionLow;
        /// <summary>
        /// Read-only. UpdateData fills it from the list's high version value when a list is bound.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_VersionHigh;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button button_Close;
        /// <summary>
        /// This is the editable grid bound to m_userFuncCodeList. Its columns are added in the
        /// order Code, Name, Value, and the Cells[2] lookups in the validation handlers depend on
        /// that order.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_UserFunction;
        private System.Windows.Forms.TabPage tabPage_InOut;
        private System.Windows.Forms.TabPage tabPage_Logic;
        private System.Windows.Forms.GroupBox groupBox_Logic;
        private System.Windows.Forms.DataGridView dataGridView_Logic;
        private System.Windows.Forms.Panel panel_UserFunction_Bottom;
        private System.Windows.Forms.Button button_CsvSave;
        private System.Windows.Forms.Label label_INV_Target;
        private System.Windows.Forms.Button button_CsvLoad;
        /// <summary>
        /// Its text is chosen in the constructor, and UpdateUIMask sets whether it is enabled.
        /// </summary>
        private System.Windows.Forms.Button button_InverterRead;
        private System.Windows.Forms.Button button_InverterWrite;
        /// <summary>
        /// Read-only. It shows the strInvTarget text passed to SetDataSource.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_INV_Target;
        private System.Windows.Forms.Panel panel_Logic_Bottom;
        private System.Windows.Forms.Button button_CsvSave_Logic;
        private System.Windows.Forms.Panel panel_InOut_Bottom;
        private System.Windows.Forms.Button button_CsvSave_InOut;
        private System.Windows.Forms.Panel panel_InOut_Grid;
        private System.Windows.Forms.SplitContainer splitContainer_InOut_Grid;
        private System.Windows.Forms.GroupBox groupBox_Input;
        private System.Windows.Forms.DataGridView dataGridView_Input;
        private System.Windows.Forms.GroupBox groupBox_Output;
        private System.Windows.Forms.DataGridView dataGridView_Output;
        /// <summary>
        /// The logic grid's columns bind to StepNo, FuncName, Func and In1 in that order, and
        /// Column1 to Column3 bind to In2, Prm1 and Prm2.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Name;
        /// <summary>
        /// The constructor replaces its header with the TP or INV resource text, and
        /// ChangeValueTextColor finds value cells through its Index.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_MinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_MaxValue;
        /// <summary>
        /// The input grid shows AssignNo, Exclusive, No, Description, while the input CSV export
        /// writes No first.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Input_Column_AssignNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Input_Column_Exclusive;
        private System.Windows.Forms.DataGridViewTextBoxColumn Input_Column_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Input_Column_Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output_Column_No;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output_Column_AssignNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output_Column_Exclusive;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output_Column_Output;
        private System.Windows.Forms.DataGridViewTextBoxColumn Output_Column_Description;
        /// <summary>
        /// Enabled only through IsLogicExists in UpdateUIMask. Its click handler calls the project
        /// form's ExportLogic.
        /// </summary>
        private System.Windows.Forms.Button button_Export_Logic;
    }
}
