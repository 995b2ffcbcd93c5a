/*
 * Opens, reuses and closes the MDI child windows of the main form: function-code sheets,
 * real-time, historical and trace-back windows, the drive monitor, schedule windows, the
 * connection dialogs and customizable-logic windows. Each *_Making method follows the same path.
 * It checks first (a running trace, an existing window of the same kind, an inverter list that can
 * be fetched), then asks the user through a chooser dialog and builds the child. It then
 * initializes the child and switches on the result code, either showing it under this form with an
 * Activated handler that swaps menus, or disposing it and warning. Shared state includes
 * make_func_cnt for naming new sheets, nType and dataComm reloaded from DLL_API,
 * MainSetting.Default.CurrentInv for the trace model, and m_bShowFileOpenErrorMessage, which lets
 * callees suppress the generic open error. The Shown handler opens command-line files, and the
 * FormClosed handler stops the connection-check thread and timers and deletes the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using VGX_RTM_Dialog;
using VGX_Dialog;
using VGX_LOADER.Properties;
using VGX_LOADER.FormSource;
using VGX_LOADER.FormSource.ConnectionForm;
using VGX_LOADER.FormSource.DriveMonitor;
using VGX_LOADER.FormSource.RealTimeTrace.Dialog;


namespace VGX_LOADER
{
    public partial class MainForm : Form
    {
        //!@fn public bool FuncCodeForm_Making_TouchPanel(bool flg)
        //!@brief ファンクションコード操作画面(TP)の起動処理
        //!@param flg [in]   Fileから開く（true）/タッチパネルから開く（false）
        //!@return true=処理成功     false=エラー
        public bool FuncCodeForm_Making_TouchPanel(bool flg)
        {
            //トレース中だったら開かない
            if (IsChildTracing())
            {
                // A running trace in any child blocks opening; the user is warned and the caller
                // gets false before any dialog appears.
                Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                return false;
            }
            // IsFuncFormCanOpen vetoes a new sheet; the caller gets a warning and false, and no
            // form is built.
            if (!IsFuncFormCanOpen())
            {
                Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                return false;
            }

            byte[] szInvModel = new byte[500];              //インバータの機種      格納
            szInvModel[0] = (byte)'=';

            string[] pathComponents;
            int connectNo = -1;
            // Only the file path (flg true) opens anything; with flg false none of the block below
            // runs and the method still returns true.
            if (flg == true)
            {
                // The chooser reports its choice through ButtonState: 0 makes a new sheet, 1 reads
                // a file, 2 obtains the data through the connection; its target combo index
                // becomes each sheet's NAmpNo.
                Dialog_FileOrTouch typeDialog = new Dialog_FileOrTouch();
                typeDialog.StartPosition = FormStartPosition.CenterParent;
                string[] targetInverterList;
                try
                {
                    // If the connected-inverter list cannot be fetched, the chooser is never
                    // shown; it is disposed and false is returned with a file-not-found warning.
                    targetInverterList = API.GetConnectionInverterList();
                    typeDialog.SetTargetInverterList(targetInverterList);
                }
                catch
                {
                    Common.dispWarning(Resources.WarnMsg_FileNotFound);
                    typeDialog.Dispose();
                    return false;
                }

                // The current connection number from the loader API is handed to the chooser so it
                // can preselect that inverter.
                API.Loader_Func_ConnectionNo_Get(out connectNo);
                typeDialog.SetInvNum(connectNo);

                // The DialogResult is not checked; the branch below depends only on ButtonState
                // read after the dialog closes.
                typeDialog.ShowDialog();	//選択ダイアログ

                // Disable warning about CS0219 (Variable is assigned but its value is never used)
                #pragma warning disable 0219
                int target_Index = typeDialog.ComboBox_INV_Target_index;
                #pragma warning restore 0219

                // Any ButtonState other than 0, 1 or 2 opens nothing, and the chooser is then
                // disposed and true returned.
                byte bType = typeDialog.ButtonState;
                switch (bType)
                {
                    //新規作成
                    case 0:
                        // The initialization dialog gathers model, initial-value set, voltage and
                        // capacity indexes, which are copied onto the new sheet before InitForm
                        // runs.
                        Dialog_Initialization dlgInit = new Dialog_Initialization();
                        dlgInit.StartPosition = FormStartPosition.CenterParent;
                        dlgInit.AddComboBox_Type(0);	//初期化種類,容量,電圧（機種に応じて書き換え表示）
                        if (dlgInit.ShowDialog() == DialogResult.OK)
                        {
                            // An OK result with an empty FilePath builds no sheet; only the dialog
                            // is disposed.
                            if (dlgInit.FilePath != "")
                            {
                                FuncCodeForm inFuncForm = new FuncCodeForm();
                                inFuncForm.Activated += ChangeMenu_FuncCodeFormActive;
                                inFuncForm.NKisyu = dlgInit.InvTypeIndex;              //機種
                                inFuncForm.NInitSetVal = dlgInit.SelectTikiIndex;    //初期設定値
                                inFuncForm.NVolt = dlgInit.VoltageIndex;                 //電圧
                                inFuncForm.NCapa = dlgInit.CapacityIndex;                //容量
                                inFuncForm.NAmpNo = typeDialog.ComboBox_INV_Target_index;                //ターゲットインバータ
                                inFuncForm.SaveFilePath = "";
                                // New sheets are named from the running counter, e.g.
                                // make_func_cnt 3 gives "Function3" and leaves the counter at 4,
                                // so later sheets never reuse a name even after earlier ones
                                // close.
                                inFuncForm.FormName = "Function" + make_func_cnt.ToString();
                                make_func_cnt = make_func_cnt + 1;
                                //フォーム名合わせ
                                pathComponents = dlgInit.FilePath.Split('\\');
                                inFuncForm.FileName = pathComponents[pathComponents.Length - 1];
                                inFuncForm.FIT_Label_SaveFileData = "";
                                inFuncForm.FileNamePath = dlgInit.FilePath;
                                inFuncForm.NAmpNo = typeDialog.ComboBox_INV_Target_index;
                                // Mode 0 builds a new sheet. Result 0 shows it as an MDI child; 1
                                // and any unlisted code warn of an illegal file; 3 warns file not
                                // found; -1 disposes silently; 50 names the model whose custom
                                // sheet is unsupported. Every path except 0 disposes the form.
                                switch (inFuncForm.InitForm(0, false))		//ファンクションコード一覧表示
                                {
                                    case 0:
                                        // New sheets get IsSaveFile true, while sheets read from a
                                        // file get false.
                                        inFuncForm.IsSaveFile = true;
                                        inFuncForm.MdiParent = this;
                                        inFuncForm.Show();
                                        break;
                                    case 1:
                                        Common.dispWarning(Resources.WarnMsg_IllegalFile);
                                        inFuncForm.Dispose();
                                        break;
                                    case 3:
                                        Common.dispWarning(Resources.WarnMsg_FileNotFound);
                                        inFuncForm.Dispose();
                                        break;
                                    case -1:
                                        inFuncForm.Dispose();
                                        break;
                                    case 50: // カスタムファンクションコードシート未対応機種
                                        Common.dispWarning(
                                            string.Format(
                                                Resources.WarnMsg_NotCusSheetInv,
                                                Common.GetKisyuNameSimple(inFuncForm.NKisyu)));
                                        inFuncForm.Dispose();
                                        break;
                                    default:
                                        Common.dispWarning(Resources.WarnMsg_IllegalFile);
                                        inFuncForm.Dispose();
                                        break;
                                }
                            }
                        }
                        // The initialization dialog is disposed whether it closed with OK, Cancel
                        // or an empty path.
                        dlgInit.Dispose();
                        break;


                    //読み込み
                    case 1:
                        // The open dialog starts in the folder saved by the last successful pick,
                        // or in the user's Documents folder when none has been stored.
                        OpenFileDialog openFileDialog1 = new OpenFileDialog();
                        string strfileName = "";
                        string current = Directory.GetCurrentDirectory();

                        if (MainSetting.Default.OpenDirectory != null)
                        {
                            openFileDialog1.InitialDirectory = MainSetting.Default.OpenDirectory;
                        }
                        else
                        {
                            openFileDialog1.InitialDirectory =  Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        }
                        openFileDialog1.Filter = VGX_LOADER.Properties.Resources.OpenDlg_Filter_All_Files + "(*.*)|*.*";
                        openFileDialog1.RestoreDirectory = true;
                        openFileDialog1.CheckFileExists = true;
                        openFileDialog1.CheckPathExists = true;
                        // FileOk handlers run before the dialog closes with OK and can cancel the
                        // choice through the event's Cancel flag, so the check in Common can keep
                        // the user in the dialog.
                        openFileDialog1.FileOk += Common.IsSaveFilePathFileOkHandler;
                        
                        if (openFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            strfileName = openFileDialog1.FileName;

                        }
                        else
                        {
                            // Cancelling the file pick disposes both dialogs and returns false,
                            // unlike the other branches, which return true.
                            typeDialog.Dispose();
                            openFileDialog1.Dispose();
                            return false;
                        }
                        {
                            int i;
                            string pathTmp = "";
                            // Rebuilds the folder of the chosen file with a trailing backslash,
                            // e.g. "C:\a\b\f.fun" splits into four parts, and the loop joins the
                            // first three into "C:\a\b\", which is stored as the next start
                            // folder.
                            string[] pathMirror =
                                openFileDialog1.FileName.ToString().Split('\\');
                            for (i = 0; i < pathMirror.Length - 1; i++)
                            {
                                pathTmp = pathTmp + pathMirror[i] + "\\";
                            }
                            MainSetting.Default.OpenDirectory = pathTmp;

                            openFileDialog1.Dispose();
                        }







                        pathComponents = strfileName.Split('\\');
                        string fileNameStr = pathComponents[pathComponents.Length - 1];


                        // The sheet read from a file takes its form name from the bare file name
                        // and keeps the full path in SaveFilePath.
                        FuncCodeForm funcForm = new FuncCodeForm();
                        funcForm.Activated += ChangeMenu_FuncCodeFormActive;
                        funcForm.FormName = fileNameStr;
                        funcForm.SaveFilePath = strfileName;
                        funcForm.NAmpNo = typeDialog.ComboBox_INV_Target_index;
                        // Mode 1 reads an existing file. Result 0 shows it with IsSaveFile false
                        // and the file name as FuncCodeName; 1 and unlisted codes report an
                        // unsupported extension; 3 reports that the file could not be opened; -1
                        // is silent; 50 names the unsupported model.
                        switch (funcForm.InitForm(1, false))    //ファンクションコード一覧表示
                        {
                            case 0:
                                funcForm.SaveFilePath = strfileName;
                                pathComponents = strfileName.Split('\\');
                                funcForm.IsSaveFile = false;
                                funcForm.FuncCodeName = pathComponents[pathComponents.Length - 1];
                                funcForm.MdiParent = this;
                                funcForm.Show();
                                break;
                            case 1:
                                funcForm.Dispose();
                                Common.dispWarning(Resources.WarnMsg_UncorrespondenceExtention);
                                break;
                            case 3:
                                funcForm.Dispose();
                                Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                                break;
                            case -1:
                                funcForm.Dispose();
                                break;
                            case 50: // カスタムファンクションコードシート未対応機種
                                Common.dispWarning(
                                    string.Format(
                                        Resources.WarnMsg_NotCusSheetInv,
                                        Common.GetKisyuNameSimple(funcForm.NKisyu)));
                                funcForm.Dispose();
                                break;
                            default:
                                funcForm.Dispose();
                                Common.dispWarning(Resources.WarnMsg_UncorrespondenceExtention);
                                break;
                        }

                        break;
                    //入手
                    case 2:
                        // Mode 2 builds a sheet from data obtained through the connection, so it
                        // has no path and is named from the counter like a new sheet.
                        FuncCodeForm tpForm = new FuncCodeForm();
                        tpForm.Activated += ChangeMenu_FuncCodeFormActive;
                        tpForm.FormName = "Function" + make_func_cnt.ToString();
                        make_func_cnt = make_func_cnt + 1;
                        tpForm.SaveFilePath = "";
                        tpForm.NAmpNo = typeDialog.ComboBox_INV_Target_index;
                        // Result 0 shows the sheet; 3 reports an unsupported extension; 4 tells
                        // the user they cancelled; 6 reports that the model could not be read; -1
                        // and unlisted codes just dispose the form.
                        switch (tpForm.InitForm(2, false))
                        {
                            case 0:
                                tpForm.IsSaveFile = true;
                                tpForm.FuncCodeName = tpForm.FormName;
                                tpForm.MdiParent = this;
                                tpForm.Show();
                                break;
                            case 3:
                                tpForm.Dispose();
                                Common.dispWarning(Resources.WarnMsg_UncorrespondenceExtention);
                                break;
                            case 4:
                                tpForm.Dispose();
                                Common.dispInfoOK(Resources.InfoMsg_UserCancel);
                                break;
                            case 6:
                                tpForm.Dispose();
                                // A touch-panel check result of 1 reports the touch-panel model as
                                // unreadable; any other value reports the inverter model instead.
                                if ((API.TouchPanel_Connect_Check() == 1))
                                {
                                    Common.dispWarning(Resources.WarnMsg_NotGetTPModel);
                                }
                                else
                                {
                                    Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                                }
                                break;
                            case -1:
                                tpForm.Dispose();
                                break;
                            default:
                                tpForm.Dispose();
                                break;
                        }

                        break;
                }
                // The chooser is disposed here on every path that reaches the end of the switch;
                // the file-cancel path disposes it itself.
                typeDialog.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Reads a trace file only to learn its inverter model and stores it in
        /// MainSetting.Default.CurrentInv, which the trace window and the install check in
        /// RealTimeTraceForm_Making then use.
        /// </summary>
        private void setCurrentInv(string filePath, RealTimeTraceForm.TRACE_MODE mode)
        {
            RtmWaveInfo rtmWaveInfo = new RtmWaveInfo(mode, MainSetting.Default.CurrentInv, "");
            WrapTraceData traceData = new WrapTraceData(mode);
            WrapTraceDigitalDataArea traceDigitalDataArea = new WrapTraceDigitalDataArea();
            WrapTraceDigitalGritchArea traceDigitalGritchArea = new WrapTraceDigitalGritchArea();
            RealTimeTraceFileParser timeTraceFileParser = new RealTimeTraceFileParser(
                rtmWaveInfo, traceData, traceDigitalDataArea, traceDigitalGritchArea);
            // The parser's first returned string is a status. "notinstall" clears CurrentInv and
            // returns normally, which the caller treats as a model that is not installed.
            string[] strReadFile = timeTraceFileParser.Read(filePath, mode);
            if (strReadFile[0] == "notinstall")
            {
                MainSetting.Default.CurrentInv = "";
                return;
            }
            else if (strReadFile[0] == "memoryerror")
            {
                // Memory and broken-file statuses throw, so the caller's catch reports a failed
                // open instead of the not-installed warning.
                throw new FormatException("");
            }
            else if (strReadFile[0] == "filebroken")
            {
                throw new FormatException("");
            }

            string rtmKisyuName = rtmWaveInfo.m_stRtmWaveInf.INVModel;
            // The extension is the text after the last dot, e.g. "log.01.RTM" gives "RTM"; a path
            // with no dot yields the whole path and takes the INI route.
            string[] fileExt = filePath.Split('.');
            string strFileExt = fileExt[fileExt.Length - 1];
            // The comparison is case-sensitive. "RTM" and "HIM" files carry the model name in
            // their header, while any other extension, including lower-case ones, maps the first
            // analog channel's model code through the INI.
            if (strFileExt == "RTM" || strFileExt == "HIM")
            {
                MainSetting.Default.CurrentInv = rtmKisyuName;
            }
            else
            {
                try
                {
                    // The model code is turned into an INI key, e.g. code 12 is looked up as
                    // "Inverter12" in section "InverterType" of the loader INI beside the
                    // executable.
                    int kisyu_code = rtmWaveInfo.getAnalogWaveInf(0).byKisyuCode;
                    CIniReadCustom ini_read =
                        new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                    string cCurrentInv =
                        ini_read.GetIniString("InverterType", string.Format("Inverter{0}", kisyu_code));
                    MainSetting.Default.CurrentInv = cCurrentInv;
                }
                catch
                {
                    // Any failure reading the channel or the INI clears CurrentInv, so the caller
                    // shows the not-installed warning rather than an exception.
                    MainSetting.Default.CurrentInv = "";
                }
            }
        }

        //!@fn public bool RealTimeTraceForm_Making( string filePath, RealTimeTraceForm.TRACE_MODE mode )
        //!@brief リアルタイムトレース画面起動処理
        //!@param filePath [in]  ファイルパス	""の場合は新規作成
        //!@param mode [in]  モード（リアルタイムトレース・ヒストリカルトレース）
        //!@return true=処理成功     false=エラー
        public bool RealTimeTraceForm_Making( string filePath, RealTimeTraceForm.TRACE_MODE mode )
        {
            RealTimeTraceForm RTM = null;
            //マウスカーソルを待機中にしておく
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            Dialog_FileOrAmp myDlg = null;
            // The connection type and settings are reloaded on each call; dataComm later supplies
            // the connect type and USB target to the online dialog and the trace window.
            nType = DLL_API.getType();
            dataComm = DLL_API.getSetting(nType);
            if (dataComm.IsTPConnect())
            {
                // The dialog's touch or amplifier flavour follows whether the current setting is a
                // touch-panel connection.
                myDlg = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Touch, this, UsbRtuTP);
            }
            else
            {
                myDlg = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Amp, this, UsbRtuTP);
            }
            myDlg.StartPosition = FormStartPosition.CenterParent;
            string[] targetInverterList;
            // Only the fetch of the connected-inverter list is tried here. A failure warns and
            // returns false, and the dialog is disposed in finally on both outcomes.
            try
            {
                targetInverterList = API.GetConnectionInverterList();
                myDlg.SetTargetInverterList(targetInverterList);
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_TargetInverterNotFound);
                return false;
            }
            finally
            {
                myDlg.Dispose();
            }
            // The first trace window found decides the outcome. The same mode is activated and
            // reused; a different mode warns and returns false, so this method never opens a
            // second trace window beside one of another mode.
            foreach (Form childForm in this.MdiChildren)
            {
                if (childForm.GetType().FullName == "VGX_LOADER.RealTimeTraceForm")
                {
                    RTM = (RealTimeTraceForm) childForm;
                    if (RTM.TraceMode == mode)
                    {
                        childForm.Activate();
                        break;
                    }
                    else
                    {
                        RTM = null;
                        Common.dispWarning(Resources.WarnMsg_TraceNotOpen);
                        return false;
                    }
                }
            }

            if (RTM != null)
            {
                // When reusing a window with a path, a failed TraceOpenFile reports a running
                // trace and returns false; with an empty path the existing window is only
                // activated.
                if (filePath != "")
                {
                    if (!RTM.TraceOpenFile(filePath))
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        return false;
                    }
                    RTM.FileOpenFormChange();
                    RTM.Show();
                }
            }
            else
            {
                bool connect = false;
                int invIndex = 0;
                // An empty path means a live trace. The user chooses online or offline, and the
                // inverter model comes from the connection or from a model picker.
                if (string.Empty.Equals(filePath))
                {
                    this.Cursor = Cursors.WaitCursor;
                    RtmDoc rtmDoc = new RtmDoc(mode, MainSetting.Default.CurrentInv);
                    // ※共通ダイアログ面を差し替えたX-Loaderの差し替え時に切り替えて使用するインバータシミュレータ機能は非公開機能なので、オープナの実装は不要。

                    // 選択ダイアログ
                    // Disable warning about CS0219 (Variable is assigned but its value is never used)
                    #pragma warning disable 0219
                    int connect_state;
                    int connect_index = 0;
                    string orgKisyuName = "";
                    #pragma warning restore 0219

                    using (Dialog_OnlineOffline onOffDialog =
                        new Dialog_OnlineOffline(mode, dataComm.nConnectType, dataComm.nUSBConTarget))
                    {
                        // Cancelling the online/offline dialog restores the cursor and returns
                        // false before any window exists.
                        if (onOffDialog.ShowDialog() != DialogResult.OK)
                        {
                            this.Cursor = Cursors.Default;
                            return false;
                        }

                        connect_state = onOffDialog.ConnectState;
                        // ConnectState 2 is the connected case. It takes the zero-based index and
                        // model name of the connected inverter; any other state leaves index 0 and
                        // falls through to the model picker.
                        if (connect_state == 2)
                        {
                            connect_index = onOffDialog.ConnectInf.index_ZeroStart;
                            orgKisyuName = onOffDialog.KisyuName;
                            connect = true;
                        }
                        else
                        {
                            connect = false;
                        }
                    }

                    // connect is set true only when the state was 2, so this test reduces to the
                    // connected case.
                    if (connect && (2 == connect_state))
                    {
                        MainSetting.Default.CurrentInv = orgKisyuName;
                        connect = true;
                    }
                    else
                    {
                        connect = false;
                        using (Dialog_InvSelect InvDialog =
                            new Dialog_InvSelect(connect_index, mode))
                        {
                            // Cancelling the model picker restores the cursor and returns false;
                            // otherwise its selected model becomes CurrentInv.
                            if (DialogResult.Cancel == InvDialog.ShowDialog())
                            {
                                this.Cursor = Cursors.Default;
                                return false;
                            }

                            MainSetting.Default.CurrentInv = InvDialog.GetSelectedKisyu;
                        }
                    }

                    this.Cursor = Cursors.Default;
                    bool bIsInstallFile = false;
                    // The chosen model must match an entry in the installed model list exactly;
                    // with no match the window is refused as not installed.
                    string[] vModellist = API.GetModelList();
                    foreach (string a in vModellist)
                    {
                        if (a == MainSetting.Default.CurrentInv)
                        {
                            bIsInstallFile = true;
                            break;
                        }
                    }

                    if (!bIsInstallFile)
                    {
                        Common.dispWarning(Resources.WarnMsg_RTM_NotInstall);
                        return false;
                    }

                    // The window's connected-inverter index is the online dialog's index, or 0
                    // when working offline.
                    invIndex = connect_index;
                }
                else
                {
                    try
                    {
                        // For a file, the model is read from the file itself. Parse errors clear
                        // the caller's open-error flag so the command-line loop in MainForm_Shown
                        // does not add a second warning.
                        setCurrentInv(filePath, mode);
                    }
                    catch
                    {
                        Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                        this.m_bShowFileOpenErrorMessage = false;
                        return false;
                    }

                    // An empty model means the file's model is not installed or could not be
                    // resolved; the flag is cleared for the same reason as above.
                    if (MainSetting.Default.CurrentInv == "")
                    {
                        Common.dispWarning(Resources.WarnMsg_RTM_NotInstall);
                        this.m_bShowFileOpenErrorMessage = false;
                        return false;
                    }
                }

                RTM = new RealTimeTraceForm(
                    mode, connect, this, filePath, dataComm.nConnectType, dataComm.nUSBConTarget);
                RTM.ConnectInvIndex = invIndex;

                // Each mode gets its own menu-switching Activated handler; a mode outside these
                // three gets none.
                switch (mode)
                {
                    case RealTimeTraceForm.TRACE_MODE.RTM:
                        RTM.Activated += ChangeMenu_RealTimeTraceFormActive;
                        break;
                    case RealTimeTraceForm.TRACE_MODE.HIM:
                        RTM.Activated += ChangeMenu_HistoricalTraceFormActive;
                        break;
                    case RealTimeTraceForm.TRACE_MODE.TBM:
                        RTM.Activated += ChangeMenu_TraceBackFormActive;
                        break;
                }

                RTM.Activate();
                if (filePath != "")
                {
                    // When opening the file fails, the new window is still shown but false is
                    // returned after the warning.
                    if (!RTM.TraceOpenFile(filePath))
                    {
                        Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                        RTM.Show();
                        return false;
                    }
                    RTM.FileOpenFormChange();
                }
                RTM.Show();
            }
            return true;
        }

        //!@fn public bool DriveMonitorForm_Making()
        //!@brief ドライブモニタ画面起動処理
        //!@return true=処理成功     false=エラー
        public bool DriveMonitorForm_Making()
        {
            //トレース中だったら開かない
            if (IsChildTracing())
            {
                // Unlike the other openers, a running trace makes this return false without any
                // warning.
                return false;
            }

            DriveMonitorForm dmForm = null;

            //マウスカーソルを待機中にしておく
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // An existing drive monitor is activated and reused, and no new one is built.
            foreach (Form childForm in this.MdiChildren)
            {
                if (childForm.GetType().FullName == "VGX_LOADER.FormSource.DriveMonitor.DriveMonitorForm")
                {
                    dmForm = (DriveMonitorForm) childForm;
                    childForm.Activate();
                    break;
                }
                else
                {
                    dmForm = null;
                }
            }

            if (dmForm == null)
            {
                // Before building a new monitor, every form must allow inverter access, and a
                // touch-panel RTU connection is refused with a warning.
                if (!CustomizableLogicFunc.IsAnyFormsInverterAccessOK())
                {
                    return false;
                }
                if (CommunicationAPI.IsRtuTp())
                {
                    Common.dispWarning(CustomizableLogicResources.TP_ConnNotUse);
                    return false;
                }

                dmForm = new DriveMonitorForm();
                // A monitor that is already disposed right after construction is dropped, yet the
                // method still returns true.
                if (!dmForm.IsDisposed)
                {
                    dmForm.MdiParent = this;
                    dmForm.Activate();
                    dmForm.Activated += ChangeMenu_DriveMonitorFormActive;
                    dmForm.Show();
                }
                else
                {
                    dmForm = null;
                }
            }

            return true;
        }

        //!@fn public bool FuncCodeForm_Making_Inv_OpenFile( string filePath, bool bCustomizableOnly )
        //!@brief ファンクションコード操作画面(Inv)の起動処理
        //!@param ファイルパス
        //!@return true=処理成功     false=エラー
        public bool FuncCodeForm_Making_Inv_OpenFile( string filePath , bool bCustomizableOnly)
        {
            byte[] szInvModel = new byte[500];              //インバータの機種      格納
            szInvModel[0] = (byte)'=';


            bool bRet = false;
            VGX_Dialog.Dialog_FileOrAmp typeDialog = null;
            nType = DLL_API.getType();
            dataComm = DLL_API.getSetting(nType);
            // The dialog is built only to receive the connected-inverter list; it is never shown
            // and is disposed in finally, so a failed fetch still returns false with a warning.
            if (dataComm.IsTPConnect())
            {
                typeDialog = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Touch, this, UsbRtuTP);
            }
            else
            {
                typeDialog = new Dialog_FileOrAmp(Dialog_FileOrAmp.AmpOrTouch.Amp, this, UsbRtuTP);
            }
            typeDialog.StartPosition = FormStartPosition.CenterParent;
            string[] targetInverterList;
            try
            {
                targetInverterList = API.GetConnectionInverterList();
                typeDialog.SetTargetInverterList(targetInverterList);
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_TargetInverterNotFound);
                return false;
            }
            finally
            {
                typeDialog.Dispose();
            }

            string[] pathComponents;
            string fileNameStr = filePath;
            pathComponents = fileNameStr.Split('\\');
            fileNameStr = pathComponents[pathComponents.Length - 1];


            FuncCodeForm funcForm = new FuncCodeForm();
            funcForm.Activated += ChangeMenu_FuncCodeFormActive;
            funcForm.FormName = fileNameStr;
            funcForm.SaveFilePath = filePath;
            // Sheets opened this way always target inverter index 0, whatever is connected.
            funcForm.NAmpNo = 0;

            // Mode 1 reads the file, and bCustomizableOnly is passed through to InitForm. The
            // result codes map to the same warnings as the file branch of
            // FuncCodeForm_Making_TouchPanel, and only result 0 makes the method return true.
            switch (funcForm.InitForm(1, bCustomizableOnly))    //ファンクションコード一覧表示
            {
                case 0:
                    funcForm.SaveFilePath = filePath;
                    pathComponents = filePath.Split('\\');
                    funcForm.IsSaveFile = false;
                    funcForm.FuncCodeName = pathComponents[pathComponents.Length - 1];
                    funcForm.MdiParent = this;
                    funcForm.Show();
                    bRet = true;
                    break;
                case 1:
                    funcForm.Dispose();
                    Common.dispWarning(Resources.WarnMsg_UncorrespondenceExtention);
                    break;
                case 3:
                    funcForm.Dispose();
                    Common.dispWarning(Resources.WarnMsg_FailureOpenSaveFile);
                    break;
                case -1:
                    funcForm.Dispose();
                    break;
                case 50: // カスタムファンクションコードシート未対応機種
                    {
                        API.GetModelList();
                        Common.dispWarning(
                            string.Format(
                                Resources.WarnMsg_NotCusSheetInv,
                                Common.GetKisyuNameSimple(funcForm.NKisyu)));
                        funcForm.Dispose();
                    }
                    break;
                default:
                    funcForm.Dispose();
                    Common.dispWarning(Resources.WarnMsg_UncorrespondenceExtention);
                    break;
            }
            return bRet;
        }

        //!@fn public bool FuncCodeForm_CsvImport( string filePath )
        //!@brief CSVインポート処理
        //!@param filePath [in]  ファイルパス
        //!@return true=処理成功     false=エラー
        public bool FuncCodeForm_CsvImport( string filePath )
        {
            bool bRet = false;

            string[] nameComponents;
            string fileNameStr = filePath;
            nameComponents = fileNameStr.Split('\\');

            FuncCodeForm kkobj = null;
            try
            {
                // The cast throws when the active child is not a FuncCodeForm, and the catch turns
                // that into an import-failure warning.
                kkobj = (FuncCodeForm) this.ActiveMdiChild;
            }
            catch
            {
                Common.dispWarning(Resources.WarnMsg_FailureImport);
                return false;
            }

            // ERR_NO returns true, ERR_NAME returns false with no warning here, and any other code
            // warns of a failed import.
            switch (kkobj.CsvImport(filePath, true))
            {
                case (int) (FuncCodeForm.Ret_CsvImport.ERR_NO):
                    bRet = true;
                    break;
                case (int) (FuncCodeForm.Ret_CsvImport.ERR_NAME):
                    bRet = false;
                    break;
                default:
                    Common.dispWarning(Resources.WarnMsg_FailureImport);
                    bRet = false;
                    break;
            }

            return bRet;
        }

        //!@fn public void ChangeMDIActiveFormEvent()
        //!@brief CSVファイル記載ファンクションコード操作画面のアクティブ化イベント
        public void ChangeMDIActiveFormEvent()
        {
            EventArgs e = new EventArgs();
            // Raises the MDI child-activate event by hand, so menu handlers attached to it rerun
            // for the current child without a real activation change.
            this.OnMdiChildActivate(e);
        }

        #region 通信ダイアログ
        //!@fn private void MenuConnect_toolStripMenuItem_Click(object sender, EventArgs e)
        //!@brief 通信ダイアログ起動処理(メニューから)
        private void MenuConnect_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            openConnectionDialog();
        }
        //!@fn public void openConnectionDialog()
        //!@brief 通信ダイアログ起動処理
        public void openConnectionDialog()
        {
            // The setting is reloaded so the dialog opens in touch-panel or amplifier mode to
            // match the current connection type.
            nType = DLL_API.getType();
            dataComm = DLL_API.getSetting(nType);
            bool bIsBlankTopFormOnly = true;

            // bIsBlankTopFormOnly stays true only if every child is an easy menu, communication or
            // function-code form. For example, an easy menu plus one sheet keeps it true, while
            // adding a drive monitor makes it false.
            foreach (Form childForm in this.MdiChildren)
            {
                if (childForm.GetType().FullName != "VGX_LOADER.EasyMenuForm" &&
                    childForm.GetType().FullName != "VGX_LOADER.CommunicationForm" &&
                    childForm.GetType().FullName != "VGX_LOADER.FuncCodeForm")
                {
                    //通信設定画面がある時以外はBlankフォームが無い事にする
                    bIsBlankTopFormOnly = false;
                }

                if (childForm.GetType().FullName == "VGX_LOADER.RealTimeTraceForm")
                {
                    RealTimeTraceForm RTM = (RealTimeTraceForm) childForm;
                    // A running trace aborts the dialog with a warning, even partway through the
                    // scan.
                    if (RTM.GetTraceRunning())
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                }
            }

            // A visible trial-run panel counts as a non-blank screen as well.
            if (trialRunMainControl.Visible == true || trialRunTerminalControl.Visible == true)
            {
                bIsBlankTopFormOnly = false;
            }

            ConnectionForm connectionForm = new ConnectionForm(
                dataComm.IsTPConnect(),
                bIsBlankTopFormOnly)
                                            {
                                                StartPosition = FormStartPosition.CenterParent
                                            };
            // The background connection check is paused while the modal dialog is open and
            // restarted after it closes, before disposal.
            StopConnectionCheck();
            connectionForm.ShowDialog();
            StartConnectionCheck();
            connectionForm.Dispose();
        }

        //!@fn public void openCommunicationDialog()
        //!@brief タイトル画面通信ダイアログ起動処理
        public void openCommunicationDialog()
        {
            bool bIsBlankTopFormOnly = true;

            foreach (Form childForm in this.MdiChildren)
            {
                // Unlike openConnectionDialog, an open function-code sheet also clears the
                // blank-only flag here.
                if (childForm.GetType().FullName != "VGX_LOADER.EasyMenuForm" &&
                    childForm.GetType().FullName != "VGX_LOADER.CommunicationForm")
                {
                    //通信設定画面がある時以外はBlankフォームが無い事にする
                    bIsBlankTopFormOnly = false;
                }

                if (childForm.GetType().FullName == "VGX_LOADER.RealTimeTraceForm")
                {
                    RealTimeTraceForm RTM = (RealTimeTraceForm) childForm;
                    if (RTM.GetTraceRunning())
                    {
                        Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                        return;
                    }
                }
            }

            if (trialRunMainControl.Visible == true || trialRunTerminalControl.Visible == true)
            {
                bIsBlankTopFormOnly = false;
            }

            CommunicationForm communicationForm = new CommunicationForm(bIsBlankTopFormOnly)
                                                  {
                                                      Owner = this,
                                                      StartPosition = FormStartPosition.CenterParent
                                                  };
            // As in openConnectionDialog, the connection check pauses around the modal dialog.
            StopConnectionCheck();
            communicationForm.ShowDialog();
            StartConnectionCheck();
            communicationForm.Dispose();            //開放

            // ToolStripボタン 接続ON/OFF表示切替
            if (bIsBlankTopFormOnly)
            {
                // The keypad connection flag is updated only when the title screen was the only
                // content.
                this.UpdateKeypadConnectionFlag();
            }
            bool bState = false;
            // The toolbar toggle is then set to the connection state reported by the loader API,
            // whether or not the user changed anything.
            API.Loader_Com_ConectCheckGet(out bState);
            ConnectedCheck_ToolStripButton.Checked = bState;
        }
        #endregion
        #region スケジュール画面
        //!@fn public void ScheduleForm_Making()
        //!@brief スケジュール画面起動処理
        public void ScheduleForm_Making()
        {
            //トレース中だったら開かない
            if (IsChildTracing())
            {
                // A running trace blocks the schedule window silently.
                return;
            }
            ShowTick();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            int nCount = 0;

            foreach (Form childForm in this.MdiChildren)
            {
                if (childForm.GetType().FullName == "VGX_LOADER.BlockDiagramForm")
                {
                    break;
                }
                else if (childForm.GetType().FullName == "VGX_LOADER.ScheduleForm")
                {
                    nCount++;
                }
            }
            // A new schedule window is created on every call; existing ones are not reused.
            ScheduleForm schedule = new ScheduleForm();
            schedule.MdiParent = this;
            schedule.Activated += ChangeMenu_ScheduleFormActive;
            schedule.Activate();
            schedule.Show();
        }

        public bool ScheduleForm_IsCorrect(string fileName)
        {
            // A throwaway ScheduleForm parses the file only to report whether it is usable; using
            // disposes it without ever showing it.
            using (ScheduleForm schedule = new ScheduleForm())
            {
                // 渡されたファイルの中身をチェックして、追加できるかを返す
                return schedule.readCSV(fileName);
            }
        }
        
        //!@fn public bool ScheduleForm_Making(string fileName)
        //!@brief スケジュール画面起動処理
        //!@param fileName[in] CSVのパス
        //!@return true=処理成功     false=エラー
        public bool ScheduleForm_Making(string fileName) 
        {
            // This overload does no trace check, and the window is shown even when readCSV fails;
            // the parse result is what the caller gets back.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            int nCount = 0;

            foreach (Form childForm in this.MdiChildren)
            {
                if (childForm.GetType().FullName == "VGX_LOADER.BlockDiagramForm")
                {
                    break;
                }
                else if (childForm.GetType().FullName == "VGX_LOADER.ScheduleForm")
                {
                    nCount++;
                }
            }
            ScheduleForm schedule = new ScheduleForm();
            schedule.MdiParent = this;
            schedule.Activated += ChangeMenu_ScheduleFormActive;
            System.Boolean a = schedule.readCSV(fileName);
            schedule.Activate();
            schedule.Show();
            return a;
        }
        #endregion
        
        //!@brief 編集のドロップダウンを開いた時
        private void Edit_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // Both items start hidden on every open and appear only for an active function-code
            // sheet whose secret code has been decoded.
            this.Export_ToolStripMenuItem.Visible = false;
            this.Exist_ToolStripMenuItem.Visible = false;
            if ((IsActive_FuncCodeForm()))
            {

                FuncCodeForm FuncForm = (FuncCodeForm) ActiveMdiChild;
                if (FuncForm.isDecodeSecretCode1() || FuncForm.isDecodeSecretCode2())
                {
                    this.Export_ToolStripMenuItem.Visible = true;
                    this.Exist_ToolStripMenuItem.Visible = true;
                    // A touch-panel check result of 1 leaves the code-read item visible but
                    // disabled.
                    if ((API.TouchPanel_Connect_Check() == 1))
                    {
                        Exist_ToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        Exist_ToolStripMenuItem.Enabled = true;
                    }
                }
            }
        }

        //!@brief CSV情報を出力
        private void Export_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((IsActive_FuncCodeForm()))
            {

                FuncCodeForm FuncForm = (FuncCodeForm) ActiveMdiChild;
                // Applies only when the active child is a function-code sheet; otherwise the click
                // does nothing.
                FuncForm.ExportDefineFile();
            }
        }
        //!@brief ファンクションコード操作画面アクティブ状態
        //!@return true=ファンクションコード操作画面      false=さもなくば
        private bool IsActive_FuncCodeForm()
        {
            if (ActiveMdiChild == null)
            {
                return false;
            }
            // The test is exact type equality, so a subclass of FuncCodeForm would not count as
            // active.
            return (ActiveMdiChild.GetType() == typeof (FuncCodeForm));
        }
        //!@brief リアルタイムトレース画面アクティブ状態
        //!@return true=リアルタイムトレース画面      false=さもなくば
        private bool IsActive_RealTimeTrace()
        {
            if (ActiveMdiChild == null)
            {
                return false;
            }
            return (ActiveMdiChild.GetType() == typeof(RealTimeTraceForm));
        }

        //!@brief メインフォームを閉じる前
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared function-code collection is released before threads and timers stop.
            CustomizableLogicGlobal.DisposeFuncCodeCollection();

            // 終了チェック用にスレッド終了
            if (this.threadConnectionCheck != null)
            {
                // Interrupt breaks the connection-check thread out of a blocking sleep, wait or
                // join, and the Join that follows waits with no timeout until it has ended.
                this.threadConnectionCheck.Interrupt();
            }

            if (this.threadConnectionCheck != null)
            {
                this.threadConnectionCheck.Join();
            }
            this.threadConnectionCheck = null;

            // The timers are stopped under m_cComLock, so stopping waits until any other holder of
            // that lock releases it.
            lock (this.m_cComLock)
            {
                this.timerOnline.Stop();
                this.timerAlarm.Stop();
            }

            // 一時フォルダを削除する
            string strFolderPath = Common.getTmpDirPath();
            try
            {
                // The temp folder is deleted with all its contents unless the decrypt cancel flag
                // is set; any failure is ignored and the folder is left behind.
                if (!Common.IsSysDecryptCancel() && Directory.Exists(strFolderPath))
                {
                    // ローダー内部処理で使う一時ファイルは全部削除
                    Directory.Delete(strFolderPath, true);
                }
            }
            catch
            {
                // 何もしない
                // 削除対象がなければ削除しない
                // 削除対象があっても削除失敗 ⇒ そのまま放置
            }
            base.Dispose();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            this.AddTime("Shown()");


            //トップモストダイアログ非表示
            //
            // エラー回避の為。
            // 機能としては無くても良いが、発生条件は不明
            // 開発中でもまれに発生




            VGX_Dialog.Dialog_Opening.SetTopMost( false );
            VGX_Dialog.Dialog_Opening.SetTopMost( false );

            // The easy menu opens only when its settings flag is false.
            if (!VGX_LOADER.FormSource.EasyMenuForm.EasyMenuFormSettings.Default.EasyMenu_Flg)
            {
                EasyMenuForm_Making();
            }

            AddTime();
            // 引数で指定されているファイルを開いておく
            if (CustomizableLogicIni.STARTUP.IsStartUp)
            {
                this.CustomizableLogicForm_Making( );
            }
            else
            {
                string[] aCmdLine = System.Environment.GetCommandLineArgs();
                // Index 0 of the argument array is the program itself, so files start at 1. The
                // break after i reaches 3 limits this to the first three file arguments.
                for (int i = 1; i < aCmdLine.Length; i++)
                {
                    // The flag is reset before each file so a callee can clear it after showing
                    // its own warning, which suppresses the generic one here.
                    this.m_bShowFileOpenErrorMessage = true;
                    if (!this.FileOpen(aCmdLine[i]))
                    {
                        if (this.m_bShowFileOpenErrorMessage)
                        {
                            Common.dispWarning(Resources.WarnMsg_FileOpen);
                        }
                    }
                    // マスクをのせた瞬間にX-Loaderのウィンドウが消えてしまうことを回避する
                    if (i >= 3)
                    {
                        break;
                    }
                }
            }
            AddTime();

            //UI更新
            Application.DoEvents();
            // DoEvents lets pending paint and layout run before the opening screen's buttons are
            // enabled and the main form accepts input.
            opForm.EnableButton();

            this.Enabled = true;
        }

        private void TraceBack_ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // An empty path makes RealTimeTraceForm_Making take the online/offline selection route
            // in trace-back mode.
            this.RealTimeTraceForm_Making( "", RealTimeTraceForm.TRACE_MODE.TBM );
        }

        //!@brief CUR(コードリードファイル)
        private void Exist_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((IsActive_FuncCodeForm()))
            {

                FuncCodeForm FuncForm = (FuncCodeForm) ActiveMdiChild;
                // As with export, this acts only when a function-code sheet is the active child.
                FuncForm.ExistCodeRead();
            }
        }

        public bool CheckOpenForm_Connection()
        {
            // Returns true as soon as one schedule, customizable-logic or drive-monitor window is
            // found, and false when none is open.
            foreach( System.Windows.Forms.Form childrenForm in this.MdiChildren )
            {
                // 通信中にしてはいけない画面がある場合はfalseを返す
                if( childrenForm.GetType().FullName == "VGX_LOADER.ScheduleForm" || 
                    childrenForm.GetType().FullName == "VGX_LOADER.CustomizableLogicForm" ||
                    childrenForm.GetType().FullName == "VGX_LOADER.FormSource.DriveMonitor.DriveMonitorForm" )
                {
                    return true;
                }
            }

            return false;
        }

        private IDockContent GetDockContentFromPersistString(string persistString)
        {
            IDockContent dockContent = null;
            // Maps a saved docking-layout key back to a content object: only "CstmLogicToolBox"
            // resolves, to the shared toolbox, and any other key yields null.
            if(persistString == "CstmLogicToolBox")
            {
                dockContent = this.m_toolBox;
            }
            return dockContent;
        }

        private bool CustomizableLogicForm_Making(string strFilePath, bool bMakingDefault)
        {
            bool bRet = false;
            // The static Common flag, not the instance flag passed to Open, decides whether the
            // generic failure warning appears below, and it is reset to true on each call.
            Common.m_bShowFileOpenErrorMessageS = true;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            CustomizableLogicForm cForm = null;
            if (!string.IsNullOrEmpty(strFilePath))
            {
                try
                {
                    cForm = new CustomizableLogicForm(false, null);
                    // If the constructor or Open throws, the error is shown and bRet stays false;
                    // a form already built is disposed in the failure branch.
                    bRet = cForm.Open(strFilePath, ref this.m_bShowFileOpenErrorMessage);
                }
                catch
                {
                    Common.dispError(CustomizableLogicResources.InternalError_Layout_ReadXmlFailed);
                }
            }
            else
            {
                bRet = CustomizableLogicForm_MakingNew(bMakingDefault, out cForm);
            }
            if (cForm != null)
            {
                // Even a successful open or create counts as a failure when the form's
                // function-code collection was not read.
                if (!cForm.IsFunctionCodeCollectionReaded)
                {
                    bRet = false;
                }
            }
            if (bRet && (cForm != null))
            {
                cForm.MdiParent = this;
                cForm.Activated += ChangeMenu_CustomizedLogicFormActive;
                cForm.UIMaskChange += CustomizableLogicForm_UIMaskChanged;
                cForm.Activate();
                cForm.Show();
                // The toolbox is docked into the main dock panel only when the form asks for it to
                // be visible.
                if (cForm.IsToolBoxVisible)
                {
                    m_toolBox.Show(this.dockPanel);
                }
            }
            else // 失敗していたらFormをDisposeしておく
            {
                if (cForm != null)
                {
                    cForm.Dispose();
                }
                cForm = null;
                // もし万一CollectionにAddしてしまっていたら削除しておく
                CustomizableLogicGlobal.CloseFuncCodeCollection(null);

                if (Common.m_bShowFileOpenErrorMessageS)
                {
                    Common.dispWarning(Resources.WarnMsg_FileOpen);
                }
                // A forced collection follows the failure path to release what the discarded form
                // allocated.
                GC.Collect();
            }
            // The UI mask is refreshed on both success and failure, so menus match the windows
            // that remain open.
            this.updateCustomizableLogicUIMask();
            return bRet;
        }
    }
}
