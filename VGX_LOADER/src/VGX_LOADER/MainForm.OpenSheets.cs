/*
 * Routes documents into MDI child forms and keeps the main window's toolbar and menus in step with
 * what is active. FileOpen picks a handler from the file extension (function code sheets,
 * schedules, traces, logic files, add-ins) and records the path as the latest file when one
 * succeeds. FuncCodeForm_Making_Inv asks the user whether to build a function code sheet from a
 * definition file, from a saved file or by reading a connected inverter. The last of these is
 * delegated to CreateFuncCodeFormByInverterRead. All these paths share the make_func_cnt naming
 * counter and the MAX_FUNCFORM_COUNT cap on open function code forms, and check that cap before
 * building anything.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using VGX_LOADER.Properties;
using VGX_LOADER.FormSource;
using System.Diagnostics.CodeAnalysis;

namespace VGX_LOADER
{
    public partial class MainForm : Form
    {
        #region メニュー変更

        #region FuncCode/CustomizableLogicForm

        /// <summary>
        /// Menu state for an active customizable logic form: saving and printing are on,
        /// function-code editing items are hidden and the window arrangement commands are enabled.
        /// Its parameters match an event handler, so it can be attached to a form's Activated
        /// event.
        /// </summary>
        private void ChangeMenu_CustomizedLogicFormActive(object sender, EventArgs e)
        {
            Save_ToolStripButton.Enabled = true;
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;

            // The trace commands are not tied to the active form; their enabled state comes from
            // the persisted MainSetting flags, so both this method and ChangeMenu_NoActiveForm
            // give the same result for them.
            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            Close_ToolStripMenuItem.Visible = true;
            // Close stays visible but disabled, so the menu keeps its layout even though the item
            // cannot be used here.
            Close_ToolStripMenuItem.Enabled = false;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;

            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;

            PrintSymbol_ToolStripMenuItem.Visible = true;
            PrintSymbol_ToolStripMenuItem.Enabled = true;
            PrintSymbolPreview_ToolStripMenuItem.Visible = true;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = true;

            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = false;

            // These items belong to function code sheets, so they are hidden rather than just
            // disabled while a logic form has focus.
            Edit_ToolStripMenuItem.Visible = false;
            Returns_ToolStripMenuItem.Visible = false;
            InitialValue_ToolStripMenuItem.Visible = false;
            Retrieval_ToolStripMenuItem.Visible = false;
            FuncSafe_ToolStripMenuItem.Visible = false;
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;     

            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;

            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;
            NewWindowToolStripMenuItem.Visible = false;
            // The cascade, tile and arrange commands are enabled because at least one child window
            // (this logic form) exists.
            CasCadeToolStripMenuItem.Enabled = true;

            TileHorizontal_ToolStripMenuItem.Enabled = true;

            ArrangeIcons_ToolStripMenuItem.Enabled = true;

            TileVertical_ToolStripMenuItem.Enabled = true;

            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;


            ListEdit_ToolStripMenuItem.Visible = false;

            // Called last, after every item has been set above, so whatever it changes is not
            // overwritten by the assignments in this method.
            updateCustomizableLogicUIMask();
        }

        #endregion

        /// <summary>
        /// Menu state when no child form is active: every document command is off, save items are
        /// hidden, and print items stay visible but disabled. Unlike the logic-form variant, it
        /// does not touch the Returns, InitialValue and Retrieval items, so they keep whatever
        /// state an earlier call left.
        /// </summary>
        private void ChangeMenu_NoActiveForm()
        {
            Save_ToolStripButton.Enabled = false;
            Print_ToolStripButton.Enabled = false;
            PrintPreview_ToolStripButton.Enabled = false;
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;

            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // With no document open there is nothing to close or save, so these items are removed
            // from the menu entirely instead of being greyed out.
            Close_ToolStripMenuItem.Visible = false;
            Close_ToolStripMenuItem.Enabled = false;
            Save_ToolStripMenuItem.Visible = false;
            Save_ToolStripMenuItem.Enabled = false;
            SaveAs_ToolStripMenuItem.Visible = false;
            SaveAs_ToolStripMenuItem.Enabled = false;

            // Print and page setup stay in the menu but are disabled, while the symbol print items
            // are hidden.
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = false;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = false;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = false;

            PrintSymbol_ToolStripMenuItem.Visible = false;
            PrintSymbol_ToolStripMenuItem.Enabled = false;
            PrintSymbolPreview_ToolStripMenuItem.Visible = false;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = false;

            Edit_ToolStripMenuItem.Visible = false;
            FuncSafe_ToolStripMenuItem.Visible = false;

            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;

            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;

            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;
            NewWindowToolStripMenuItem.Visible = false;
            // The window arrangement commands are disabled here, whereas the logic-form variant
            // enables them.
            CasCadeToolStripMenuItem.Enabled = false;
            TileHorizontal_ToolStripMenuItem.Enabled = false;
            ArrangeIcons_ToolStripMenuItem.Enabled = false;
            TileVertical_ToolStripMenuItem.Enabled = false;

            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            updateCustomizableLogicUIMask();
        }

        #endregion メニュー変更

        #region インバータの動作モードの取得(VGXの時だけn80を取得する)

        private int GetVGXModeValue()
        {
            // -1 is returned when no function code form is active.
            int retVal = -1;
            
            if (IsActive_FuncCodeForm() == false)
            {
                return retVal;
            }

            WrapFuncCodeCollection FCValue;


            FCValue = ((FuncCodeForm)this.ActiveMdiChild).getFuncCodeCollection();
            return retVal;
        }

        #endregion

        #region インバータの動作モードの設定(VGXの時だけn80を設定する)

        /// <summary>
        /// Writes value as a decimal string to the function code "n80" of the active function code
        /// form; for example 2 is sent as "2". It returns false only when no function code form is
        /// active, and otherwise returns true once the call is made.
        /// </summary>
        private bool SetVGXModeValue(int value)
        {
            if (IsActive_FuncCodeForm() == false)
            {
                return false;
            }

            ((FuncCodeForm)this.ActiveMdiChild).SetFuncCodeValue("n80", value.ToString());
            return true;
        }

        #endregion

        #region ファイル処理（ファイル・アイコンのドロップ、拡張子やヘッダーで判断して該当するFormを開く）

        /// <summary>
        /// ファイルを開く
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <returns>処理結果</returns>
        private bool FileOpen(string filepath)
        {
            bool is_open = false;
            string[] path;
            // A missing file fails before any extension handling, so no handler or size check ever
            // sees a path that does not exist.
            if (!File.Exists(filepath))
            {
                return false;   // a recent file that was deleted: the caller warns and drops it
            }
            // The type is the text after the last dot, lower-cased. "C:\data\set.v2.FNL" splits
            // into "C:\data\set", "v2" and "FNL", giving "fnl". A name without a dot yields the
            // whole path, which falls to the default case.
            path = filepath.Split('.');
            switch (path[path.Length - 1].ToLower())
            {
                case "fn1":
                case "fnl":
                case "fbl":
                	{
						// Checked before the form-count limit, so a sheet that CheckReopenFuncform
						// accepts returns true even when the maximum number of function code forms
						// is already open; that early return also skips LatestFileSet.
						if (this.CheckReopenFuncform(filepath))
						{
							return true;
						}
                        if(IsFuncFormCanOpen() == false)
                        {
                            // m_bShowFileOpenErrorMessage is cleared at each point where FileOpen
                            // has already shown its own warning before failing.
                            Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                            m_bShowFileOpenErrorMessage = false;
                            return false;
                        }
						
						bool isFBL_File = false;

						// Only "fbl" sets the flag; "fn1" and "fnl" are both opened as non-FBL
						// files.
						if (path[path.Length - 1].ToLower() == "fbl")
						{
							isFBL_File = true;
						}
						else 
						{
							isFBL_File = false;
						}

                        if (path[path.Length - 1].ToLower() == "fnl")
                        {
                            // The size limit is read from the loader ini file on each open; 0 is
                            // the fallback passed to GetIniInt, and with a limit of 0 any
                            // non-empty file fails the check.
                            int fnl_filesize_limit = 0;
                            VGX_LOADER.CIniReadCustom ini_reader = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                            fnl_filesize_limit = ini_reader.GetIniInt(INI_SECTION_FuncFS, INI_Value_FNL, fnl_filesize_limit);
                            System.IO.FileInfo fs = new System.IO.FileInfo(filepath);
                            // Example: with a limit of 1048576 and a 2000000-byte file the limit
                            // is smaller, so the file is refused with is_open false. No warning is
                            // shown here and the message flag is left as it was. "fn1" files skip
                            // both size checks.
                            if (fnl_filesize_limit < fs.Length)
                            {
                                is_open = false;
                                break;
                            }
                        }
                        else if (path[path.Length - 1].ToLower() == "fbl")
                        {
                            int fbl_filesize_limit = 0;
                            VGX_LOADER.CIniReadCustom ini_reader = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                            fbl_filesize_limit = ini_reader.GetIniInt(INI_SECTION_FuncFS, INI_Value_FBL, fbl_filesize_limit);
                            System.IO.FileInfo fs = new System.IO.FileInfo(filepath);
                            if (fbl_filesize_limit < fs.Length)
                            {
                                is_open = false;
                                break;
                            }
                        }
						is_open = FuncCodeForm_Making_Inv_OpenFile(filepath, isFBL_File);
						break;
					}
                // A .csv is accepted only if ScheduleForm_IsCorrect passes; whether or not it is a
                // logic user function code list, any other .csv gets the same warning and a false
                // result.
                case "csv":    //スケジュールファイル（charm用はすでに没になっているので新方式のみ）
					{
						if (this.ScheduleForm_IsCorrect(filepath))
						{
							is_open = this.ScheduleForm_Making(filepath);
						}
						else if (CustomizableLogicUserFunctionCodeList.IsCsvFile(filepath))
						{
							Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_NotScheduleFile);
							m_bShowFileOpenErrorMessage = false;
							is_open = false;
						}
						else
						{
							Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_NotScheduleFile);
							m_bShowFileOpenErrorMessage = false;
							is_open = false;
						}
						break;
					}
                case "rt1"://リアルタイムトレースの表示[On第3版ﾌｧｲﾙ]
                case "ht1"://ヒストリカルトレースの表示[On第3版ﾌｧｲﾙ]
                case "rt2"://リアルタイムトレースの表示[On第3.1版ﾌｧｲﾙ]
                case "ht2"://ヒストリカルトレースの表示[On第3.1版ﾌｧｲﾙ]
                case "tb1"://トレースバックモードの表示　　[On第3.1版ﾌｧｲﾙ]
                case "tb2"://トレースバックモードの表示　　[On第3.1版ﾌｧｲﾙ]
				case "rtm"://リアルタイムトレースの表示[Off第3版ﾌｧｲﾙ]
				case "him"://ヒストリカルトレースの表示[Off第3版ﾌｧｲﾙ]
					{
						// The extension only selects this group; the file content decides the
						// mode. Realtime is tested first, then Historical, then TraceBack, and the
						// first match wins, so an "ht1" file can still open in realtime mode.
						if (RealTimeTraceFileParser.EqualTraceFile(filepath, TraceMode.Realtime))
						{
							is_open = this.RealTimeTraceForm_Making(filepath, RealTimeTraceForm.TRACE_MODE.RTM);
						}
						else if (RealTimeTraceFileParser.EqualTraceFile(filepath, TraceMode.Historical))
						{
							is_open = this.RealTimeTraceForm_Making(filepath, RealTimeTraceForm.TRACE_MODE.HIM);
						}
						else if (RealTimeTraceFileParser.EqualTraceFile(filepath, TraceMode.TraceBack))
						{
							is_open = this.RealTimeTraceForm_Making(filepath, RealTimeTraceForm.TRACE_MODE.TBM);
						}
						else
						{
							is_open = false;
						}
						break;
					}
				case "cmx":     //解析ロジック :拡張ファイル
				case "cml":     //解析ロジック :標準ファイル
					{
						// Both logic file types go through the same builder; the true argument is
						// passed for both.
						is_open = this.CustomizableLogicForm_Making(filepath, true);
						break;
					}
                case "fnc"://39形式
                    {
						if (this.CheckReopenFuncform(filepath))
						{
							return true;
						}
                        if (IsFuncFormCanOpen() == false)
                        {
                            Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FunccodeOpenDialog);
                            m_bShowFileOpenErrorMessage = false;
                            return false;
                        }
                        // Open_Loader3File_FNC and Open_Loader3File_FNB report success with 0; any
                        // other value counts as a failed open.
                        if(Open_Loader3File_FNC(filepath) != 0)
                        {
                            is_open = false;
                            break;
                        }
                        is_open = true;
                        break;
                    }
                case "fnb"://39形式
                    {
						if (this.CheckReopenFuncform(filepath))
						{
							return true;
						}
                        if (IsFuncFormCanOpen() == false)
                        {
                            Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FunccodeOpenDialog);
                            m_bShowFileOpenErrorMessage = false;
                            return false;
                        }
                        if(Open_Loader3File_FNB(filepath) != 0)
                        {
                            is_open = false;
                            break;
                        }
                        is_open = true;
                        break;
                    }
                // An add-in file is always reported as opened once UpdateAddinFile returns, so it
                // is also recorded as the latest file.
                case "cip":
                    UpdateAddinFile(filepath);
                    is_open = true;
                    break;
                default:
                    is_open = false;
                    break;
            }
            // Only a successful open updates the latest-file record; the early return paths above
            // bypass this step.
            if (is_open)
            {
                //最終ファイルパスの更新
                this.LatestFileSet(filepath);
            }
            return is_open;
        }

        #endregion ファイル処理

        #region インバータが接続している場合にトレース表示

        /// <summary>
        /// Reports whether any open trace child is currently running a trace.
        /// FuncCodeForm_Making_Inv uses it to refuse starting a new read.
        /// </summary>
        private bool IsChildTracing()
        {
            foreach (System.Windows.Forms.Form childForm in this.MdiChildren)
            {
                // The comparison is on the exact full type name, so only forms whose runtime type
                // is exactly RealTimeTraceForm are examined.
                if (childForm.GetType().FullName == "VGX_LOADER.RealTimeTraceForm")
                {
                    if (((RealTimeTraceForm)childForm).GetTraceRunning())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region デバック時機能コードフォームの数を限定する場合処理

        /// <summary>
        /// コードフォームの数を取得する
        /// </summary>
        /// <returns></returns>
        private int GetFuncFormCount()
        {
            // Counts open MDI children whose exact runtime type is FuncCodeForm; other child types
            // do not count toward the limit.
            Form[] cForms = this.MdiChildren;
            int funcFormCount = 0;

            foreach (Form childForm in cForms)
            {
                if (childForm.GetType().FullName == "VGX_LOADER.FuncCodeForm")
                {
                    funcFormCount++;
                }
            }

            return funcFormCount;
        }

        /// <summary>
        /// フォームが開けるかどうか
        /// </summary>
        /// <returns></returns>
        private bool IsFuncFormCanOpen()
        {
            // The cap includes equality: with MAX_FUNCFORM_COUNT at 4 and four function code forms
            // open, the result is false.
            if (GetFuncFormCount() >= MAX_FUNCFORM_COUNT)
            {
                return false;
            }
            return true;
        }

        #endregion デバック時機能コードフォームの数を限定する場合処理

        /// <summary>
        /// 以下の場合に使用する機能コード一覧を作成する.
        ///  1) 機能コードリスト一覧から新規使用する機能コードリストを作成する場合
        ///  2) 機能コード一覧から機能コード情報を取得する場合
        ///  3) インバータから読み出す場合(※read from inv もここに含まれる)
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Ignore")]
        public bool FuncCodeForm_Making_Inv(object optionParameter)
        {
            // Two guards run before any dialog: a running trace or a full set of function code
            // forms makes the method warn and return false without creating anything.
            if (this.IsChildTracing())
            {
                //トレース表示時は接続ダイアログは表示せず処理を戻します
                Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_TraceRunningStart);
                return false;
            }
            if (IsFuncFormCanOpen() == false)
            {
                Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FunccodeOpenDialog);
                return false;
            }
      
            var byteRequest = new byte[500]; // set send flame
            byteRequest[0] = 61;
            
            string[] file_path;
            int index = -1;
            Boolean customizableOnlyFlag;

            VGX_Dialog.Dialog_FileOrAmp FileOpen_Dialog = null;

            // The connection type and its settings are fetched fresh on each call, so the
            // Touch-or-Amp choice below reflects the current connection setup.
            nType = DLL_API.getType();
            this.dataComm = this.DLL_API.getSetting(nType);

            // The selection dialog opens in Touch mode when UsbRtuTP is set or the communication
            // settings report a touch panel connection, and in Amp mode otherwise; UsbRtuTP is
            // passed to the dialog either way.
            if (this.UsbRtuTP || dataComm.IsTPConnect())
            {
                FileOpen_Dialog = new VGX_Dialog.Dialog_FileOrAmp(
                    VGX_Dialog.Dialog_FileOrAmp.AmpOrTouch.Touch,
                    this,
                    this.UsbRtuTP);
            }
            else
            {
                FileOpen_Dialog = new VGX_Dialog.Dialog_FileOrAmp(
                    VGX_Dialog.Dialog_FileOrAmp.AmpOrTouch.Amp,
                    this,
                    this.UsbRtuTP);
            }

            FileOpen_Dialog.StartPosition = FormStartPosition.CenterParent;

            // The inverter list must be loaded before the dialog is used; if loading throws, the
            // user is warned and the method returns false without showing the dialog.
            try
            {
                var inverterList = API.GetConnectionInverterList();
                FileOpen_Dialog.SetTargetInverterList(inverterList);
            }
            catch (Exception)
            {
                Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_TargetInverterNotFound);
                FileOpen_Dialog.Dispose();
                return false;
            }

            int buttonState = (int)VGX_Dialog.Dialog_FileOrAmp.Button.INIT_DATA;
            // When called with a CustomizableLogicExportInfo, the selection dialog is never shown:
            // the logic-only box and the target index are preset and INIT_DATA is forced, so the
            // flow goes straight to the initialization dialog.
            CustomizableLogicExportInfo customizableLogicExportInfo = optionParameter as CustomizableLogicExportInfo;
            if (customizableLogicExportInfo != null)
            {
                FileOpen_Dialog.CheckBox_CustomizableLogic = true;
                index = customizableLogicExportInfo.InvTargetIndex;
                FileOpen_Dialog.SetInvNum(index);
                buttonState = (int)VGX_Dialog.Dialog_FileOrAmp.Button.INIT_DATA;
            }
            else
            {
                // In the interactive path the target starts at index 0, and the user's choice of
                // button decides which branch runs.
                index = 0;
                FileOpen_Dialog.SetInvNum(index);
                FileOpen_Dialog.ShowDialog();
                buttonState = FileOpen_Dialog.ButtonState;
            }
            int index_no = FileOpen_Dialog.ComboBox_INV_Target_index;
            customizableOnlyFlag = FileOpen_Dialog.CheckBox_CustomizableLogic;


            // Only cancelling a dialog, an empty definition path, a rejected file or a failed size
            // or FNC/FNB load returns false; other failures inside this switch warn, break and
            // still reach the final return true, so true does not mean a form was opened.
            switch (buttonState)
            {
                case ((int)VGX_Dialog.Dialog_FileOrAmp.Button.INIT_DATA):
                    {
						// The initialization path needs the temporary directory; if it is missing,
						// a warning is shown and nothing is built.
						if (!System.IO.Directory.Exists(Common.getTmpDirPath()))
						{
							Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FailedToDecrypt);
							break;
						}
						else 
						{
							VGX_Dialog.Dialog_Initialization init_dlg = new VGX_Dialog.Dialog_Initialization();

							init_dlg.StartPosition = FormStartPosition.CenterParent;
							init_dlg.AddComboBox_Type((int)VGX_Dialog.Dialog_Initialization.FileType.INIT);

							// InitDialog receives the logic-only flag; a false result means no
							// definition data was available, and the dialog is disposed.
							if (init_dlg.InitDialog(customizableOnlyFlag) == false)
							{
								Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FileNotFound);
								init_dlg.Dispose();
								break;
							}

							if (customizableLogicExportInfo != null)
							{
								init_dlg.Text = CustomizableLogicResources.ExportLogicValue_Text;
								init_dlg.Message = CustomizableLogicResources.ExportLogicValue_Message;
								// The export fields are filled in from the Shown event, that is,
								// after the dialog has appeared. Each conversion has its own try,
								// so one failure leaves the others still attempted.
								init_dlg.Shown += (x, y) =>
								{
									try
									{
										init_dlg.InvTypeString = customizableLogicExportInfo.InverterInfo.Kisyu.GetKisyuName();
									}
									catch
									{

									}
									finally
									{
										// Being in finally, the inverter type field is locked even
										// when the model name lookup throws.
										init_dlg.InvTypeEnabled = false;
									}
									try
									{   
										// The indexes form a chain: region uses the type index,
										// voltage uses region and type, and capacity uses all
										// three. If an earlier step fails, later steps use
										// whatever index the dialog already held.
										init_dlg.SelectTikiIndex = API.ToRegionIndex(
											customizableLogicExportInfo.InverterInfo.Kisyu.RegionCode,
											init_dlg.InvTypeIndex);
									}
									catch
									{
										//under connectionの場合はここは失敗する。
									}
									try
									{
										init_dlg.VoltageIndex = API.ToVoltageIndex(customizableLogicExportInfo.InverterInfo.Kisyu.VoltageCode,
											init_dlg.SelectTikiIndex,
											init_dlg.InvTypeIndex);
									}
									catch
									{
										//under connectionの場合はここは失敗する。
									}
									try
									{
										init_dlg.CapacityIndex = API.ToCapacityIndexByValue(customizableLogicExportInfo.InverterInfo.Capacity,
																												init_dlg.SelectTikiIndex,
																												init_dlg.InvTypeIndex,
																												init_dlg.VoltageIndex);
									}
									catch
									{
										//under connectionの場合はここは失敗する。
									}
									init_dlg.ReadDateVisible = false;

									string filePathFromDefineFolder = string.Empty;
									// The definition file is chosen from the inverter type and the
									// function code set version; if none is found, FilePath keeps
									// the dialog's own value.
									if (API.TryGetDefineFileName(
											init_dlg.InvTypeIndex,
											customizableLogicExportInfo.InverterInfo.FuncCodeSetVersion,
											out filePathFromDefineFolder))
									{
										init_dlg.FilePath = filePathFromDefineFolder;
									}
								};
							}

							// Cancelling the initialization dialog disposes both dialogs and
							// returns false.
							if (init_dlg.ShowDialog() != DialogResult.OK)
							{
								init_dlg.Dispose();
								FileOpen_Dialog.Dispose();
								return false;
							}

							// An empty definition path is treated like a cancel: both dialogs are
							// disposed and false is returned.
							if (init_dlg.FilePath == "")
							{
								init_dlg.Dispose();
								FileOpen_Dialog.Dispose();
								return false;
							}

							// The dialog is hidden and every child form repainted before the new
							// sheet is built, so the area under the closed dialog is redrawn
							// before InitForm runs.
							init_dlg.Visible = false;
							init_dlg.Refresh();
							Form[] f_cForms;
							f_cForms = this.MdiChildren;
							foreach (Form childForm in f_cForms)
							{
								childForm.Refresh();
							}
							FuncCodeForm fc = new FuncCodeForm();
							fc.Activated += ChangeMenu_FuncCodeFormActive;
							fc.NKisyu = init_dlg.InvTypeIndex;
							fc.NInitSetVal = init_dlg.SelectTikiIndex;
							fc.NVolt = init_dlg.VoltageIndex;
							fc.NCapa = init_dlg.CapacityIndex;
							fc.NAmpNo = FileOpen_Dialog.ComboBox_INV_Target_index;
							fc.SaveFilePath = "";
							// Generated names come from make_func_cnt, which is incremented after
							// each use; with the counter at 3 this sheet is "Function3" and the
							// next is "Function4".
							fc.FormName = "Function" + this.make_func_cnt;

							this.make_func_cnt++;

							// The display name is the last path segment: "C:\defs\set.ini" becomes
							// "set.ini".
							file_path = init_dlg.FilePath.Split('\\');
							fc.FileName = file_path[file_path.Length - 1];
							fc.FIT_Label_SaveFileData = "";
							fc.FileNamePath = init_dlg.FilePath;

							fc.NAmpNo = FileOpen_Dialog.ComboBox_INV_Target_index;

							// Only SUCCESS keeps the form; every other result disposes it, with a
							// warning except on the two cancel results.
							switch (fc.InitForm(KisyuType.FormType.DLL_FILE_INIT, customizableOnlyFlag))
							{
								case KisyuType.CompareSettingResult.SUCCESS:
									{
										// Exported logic values are written into the sheet before
										// it is shown, so the user sees the exported values rather
										// than the defaults.
										if (customizableLogicExportInfo != null)
										{
											fc.SetFuncCodeValues(customizableLogicExportInfo.FunctionCodeValues);
										}

										// A freshly initialized sheet is marked with IsSaveFile
										// true, whereas sheets read from a file below are marked
										// false.
										fc.IsSaveFile = true;
										fc.MdiParent = this;
										fc.Show();

										break;
									}
								case KisyuType.CompareSettingResult.INIFILE_NOT_INI:
									{
										Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_IllegalFile);
										fc.Dispose();
										break;
									}
								case KisyuType.CompareSettingResult.INIFILE_NO_EXIST:
									{
										Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FileNotFound);
										fc.Dispose();
										break;
									}
								case KisyuType.CompareSettingResult.FC_SAME_NAME_EXIST:
									{
										Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FailedCreateList);
										fc.Dispose();
										break;
									}
								case KisyuType.CompareSettingResult.DLG_OPEN_FILE_CANCEL:
								case KisyuType.CompareSettingResult.USER_CANCEL:
									{
										fc.Dispose();
										break;
									}
                                case KisyuType.CompareSettingResult.INFORMATION_NOT_SUPPORT:
                                    {
                                        Common.dispWarning(String.Format(VGX_LOADER.Properties.Resources.WarnMsg_NotCusSheetInv, Common.GetKisyuNameSimple(fc.NKisyu)));
                                        fc.Dispose();
                                        break;
                                    }
                                default:
									{
										Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_IllegalFile);
										fc.Dispose();
										break;
									}
							}
							init_dlg.Dispose();
						}
                        break;
                    }
                case ((int)VGX_Dialog.Dialog_FileOrAmp.Button.OPENBUTTON):  
                    {
                        // Opening a saved file: the start folder is the last folder used, or the
                        // user's documents folder when no folder has been stored yet.
                        OpenFileDialog fileOpenDialog = new OpenFileDialog();
                            
                            string file_path_t = "";
                            string[] file_path_t2;
                            string path_get_save = "";

                            if (MainSetting.Default.OpenDirectory != null)
                            {
                                fileOpenDialog.InitialDirectory = MainSetting.Default.OpenDirectory;
                            }
                            else
                            {
                                fileOpenDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                            }
                            // The logic-only box limits the file filter to FBL-type files;
                            // otherwise the FNL-type filter is used.
                            if (customizableOnlyFlag)
                            {
                                fileOpenDialog.Filter = Resources.OpenDlg_Filter_FBL_Files_Name +
                                    Resources.OpenDlg_Filter_FBL_Files_Filter;
                            }
                            else
                            {
                                fileOpenDialog.Filter = Resources.OpenDlg_Filter_FNL_Files_Name +
                                    Resources.OpenDlg_Filter_FNL_Files_Filter;
                            }
                            // FileOk fires before the dialog accepts a choice, so the shared
                            // handler can cancel it and keep the dialog open.
                            fileOpenDialog.FileOk += Common.IsSaveFilePathFileOkHandler;
                            if (fileOpenDialog.ShowDialog() == DialogResult.OK)
                            {
                                file_path_t = fileOpenDialog.FileName;
                            }
                            else
                            {
                                FileOpen_Dialog.Dispose();
                                fileOpenDialog.Dispose();
                                return false;
                            }
                            // Rebuilds the folder from every segment except the file name, with a
                            // trailing backslash: "C:\work\sub\a.fnl" stores "C:\work\sub\".
                            for (int i = 0; i < (fileOpenDialog.FileName.ToString().Split('\\')).Length - 1; i++)
                            {
                                path_get_save = path_get_save + (fileOpenDialog.FileName.ToString().Split('\\'))[i] + "\\";
                            }
                            MainSetting.Default.OpenDirectory = path_get_save;
                            fileOpenDialog.Dispose();

							var filePath = file_path_t;
							// A sheet accepted by CheckReopenFuncform ends the call with true and
							// no new form; unlike FileOpen, this path does not check the
							// form-count cap at this point because the guard at the top already
							// did.
							if (this.CheckReopenFuncform(filePath))
							{
								FileOpen_Dialog.Dispose();
								return true;
							}
							
							file_path_t2 = filePath.Split('\\');
                            filePath = file_path_t2[file_path_t2.Length - 1];
                            // This path uses Path.GetExtension upper-cased, whereas FileOpen
                            // splits on dots and lower-cases.
                            string file_ext = System.IO.Path.GetExtension(file_path_t).ToUpper();


                            if (file_ext == ".FNL")
                            {
                                // The flag is set before each check so the warning is shown only
                                // if the flag is still set when the check fails. Size limits are
                                // the same ini values FileOpen uses.
                                Common.m_bShowFileOpenErrorMessageS = true;
                                VGX_LOADER.CIniReadCustom ini_reader = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                                int filesize_limit = 0;
                                filesize_limit = ini_reader.GetIniInt(INI_SECTION_FuncFS, INI_Value_FNL, filesize_limit);
                                System.IO.FileInfo fs = new System.IO.FileInfo(file_path_t);
                                if (filesize_limit < fs.Length)
                                {
                                    if (Common.m_bShowFileOpenErrorMessageS)
                                    {
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FileOpen);
                                    }
                                    FileOpen_Dialog.Dispose();
                                    return false;
                                }
                            }
                            else if (file_ext == ".FBL")
                            {
                                Common.m_bShowFileOpenErrorMessageS = true;
                                VGX_LOADER.CIniReadCustom ini_reader = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                                int filesize_limit = 0;
                                filesize_limit = ini_reader.GetIniInt(INI_SECTION_FuncFS, INI_Value_FBL, filesize_limit);
                                System.IO.FileInfo fs = new System.IO.FileInfo(file_path_t);
                                if (filesize_limit < fs.Length)
                                {
                                    if (Common.m_bShowFileOpenErrorMessageS)
                                    {
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FileOpen);
                                    }
                                    FileOpen_Dialog.Dispose();
                                    return false;
                                }
                            }


                            // Both of these formats are handled entirely by the Open_Loader3File
                            // functions and return early, so they never reach the FuncCodeForm
                            // built below.
                            if (file_ext == ".FNC")//39形式
                            {
                                Common.m_bShowFileOpenErrorMessageS = true;
                                if (Open_Loader3File_FNC(file_path_t) != 0)
                                {
                                    if (Common.m_bShowFileOpenErrorMessageS)
                                    {
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FileOpen);
                                    }
                                    FileOpen_Dialog.Dispose();
                                    return false;
                                }
                                FileOpen_Dialog.Dispose();
                                return true;
                            }
                            else if (file_ext == ".FNB")//39形式
                            {
                                Common.m_bShowFileOpenErrorMessageS = true;
                                if (Open_Loader3File_FNB(file_path_t) != 0)
                                {
                                    if (Common.m_bShowFileOpenErrorMessageS)
                                    {
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FileOpen);
                                    }
                                    FileOpen_Dialog.Dispose();
                                    return false;
                                }
                                FileOpen_Dialog.Dispose();
                                return true;

                            }

                            // Any other selected file is read into a new FuncCodeForm named after
                            // the file name, with the full path as its save path.
                            FuncCodeForm fc2 = new FuncCodeForm();
                            fc2.Activated += ChangeMenu_FuncCodeFormActive;
                            fc2.FormName = filePath;
                            fc2.SaveFilePath = file_path_t;
                            fc2.NAmpNo = FileOpen_Dialog.ComboBox_INV_Target_index;
                            switch (fc2.InitForm(KisyuType.FormType.DLL_FILE_READ, customizableOnlyFlag))
                            {
                                case KisyuType.CompareSettingResult.SUCCESS:
                                    {
                                        // Only a successful read records the file as the latest
                                        // one.
                                        this.LatestFileSet(file_path_t);
                                        fc2.SaveFilePath = file_path_t;
                                        file_path_t2 = file_path_t.Split('\\');
                                        fc2.IsSaveFile = false;
                                        fc2.FuncCodeName = file_path_t2[file_path_t2.Length - 1];
                                        fc2.MdiParent = this;
                                        fc2.Show();
                                        break;
                                    }
                                case KisyuType.CompareSettingResult.INIFILE_NOT_INI:
                                    {
                                        fc2.Dispose();
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                                        break;
                                    }
                                case KisyuType.CompareSettingResult.SYS_FILE_MISS_DEL:
                                    {
                                        fc2.Dispose();
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_FailureOpenSaveFile);
                                        break;
                                    }
                                case KisyuType.CompareSettingResult.DLG_OPEN_FILE_CANCEL:
                                    {
                                        fc2.Dispose();
                                        break;
                                    }
                                case KisyuType.CompareSettingResult.INFORMATION_NOT_SUPPORT:
                                    {
                                        Common.dispWarning(String.Format(VGX_LOADER.Properties.Resources.WarnMsg_NotCusSheetInv, Common.GetKisyuNameSimple(fc2.NKisyu)));
                                        fc2.Dispose();
                                        break;
                                    }
                                default:
                                    {
                                        fc2.Dispose();
                                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                                        break;
                                    }
                            }
                            break;
                    }
                case ((int)VGX_Dialog.Dialog_FileOrAmp.Button.CONNECT):
                    {
                        // Reading from the inverter: communication is started with the dialog, the
                        // read runs between StopConnectionCheck and StartConnectionCheck, and
                        // EndCommunication follows after the read returns.
                        PrdAdaptor.StartCommunicationWithoutPortLock(FileOpen_Dialog);
                        int target_inv_index    = FileOpen_Dialog.ComboBox_INV_Target_index;
                        
                        StopConnectionCheck();
                        CreateFuncCodeFormByInverterRead(target_inv_index, false, customizableOnlyFlag);
                        StartConnectionCheck();

                        PrdAdaptor.EndCommunication(FileOpen_Dialog);

                        break;
                    }
            }

            // All branches that reach here dispose the selection dialog once and report true.
            FileOpen_Dialog.Dispose();
			return true;
        }

        public void CreateFuncCodeFormByInverterRead(int index, bool isTraceBack, bool bCustomizableOnly)
        {
            // Builds a function code sheet by reading inverter index; isTraceBack picks the
            // Activated handler and switches the sheet to trace-back mode, and bCustomizableOnly
            // is passed to InitForm. ReadyState is called on a new ConnectionApi before the form
            // is created.
            FormSource.ConnectionForm.ConnectionApi connectionApi = new FormSource.ConnectionForm.ConnectionApi();
            connectionApi.ReadyState();
            FuncCodeForm read_fc = new FuncCodeForm();
            if (isTraceBack)
            {
                read_fc.Activated += this.ChangeMenu_FuncCodeFormActive_TraceBackMode;
            }
            else
            {
                read_fc.Activated += ChangeMenu_FuncCodeFormActive;
            }
            // Uses and advances the same make_func_cnt counter as the definition-file path, so the
            // two paths never give the same generated name within a session.
            read_fc.FormName = "Function" + this.make_func_cnt;
            this.make_func_cnt++;

            read_fc.SaveFilePath = "";
            read_fc.NAmpNo = index;
            read_fc.IsTraceBackMode = isTraceBack;

            // InitForm in INV_INIT mode performs the read; only SUCCESS keeps the form, and every
            // other result disposes it.
            switch (read_fc.InitForm(KisyuType.FormType.INV_INIT, bCustomizableOnly))
            {
                case KisyuType.CompareSettingResult.SUCCESS:
                    {
                        if (isTraceBack)
                        {
                            // Trace-back mode is switched on after a successful read and before
                            // Show, so the sheet first appears already in that mode.
                            read_fc.ChangeTraceBackMode();
                        }
                        read_fc.IsSaveFile = true;
                        read_fc.FuncCodeName = read_fc.FormName;
                        read_fc.MdiParent = this;
                        read_fc.Show();
                        break;
                    }
                case KisyuType.CompareSettingResult.INFORMATION_NOT_EXT:
                    {
                        read_fc.Dispose();
                        Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_UncorrespondenceExtention);
                        break;
                    }
                case KisyuType.CompareSettingResult.TOUCH_PANEL_NOT_CONNECT:
                    {
                        read_fc.Dispose();
                        // The warning depends on TouchPanel_Connect_Check: a result of 1 selects
                        // the touch-panel model message, and any other value selects the inverter
                        // model message.
                        if (API.TouchPanel_Connect_Check() == 1)
                        {
                            Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_NotGetTPModel);
                        }
                        else
                        {
                            Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_NotGetINVModel);
                        }
                        break;
                    }
                // This result is reported as a user cancel with an information box, not a warning.
                case KisyuType.CompareSettingResult.RICH_TEXT_BOX_TEXT_DIFFER:
                    {
                        read_fc.Dispose();
                        Common.dispInfoOK(VGX_LOADER.Properties.Resources.InfoMsg_UserCancel);
                        break;
                    }
                case KisyuType.CompareSettingResult.INIFILE_NOT_INI:
                    {
                        read_fc.Dispose();
                        break;
                    }
                case KisyuType.CompareSettingResult.DLG_OPEN_FILE_CANCEL:
                    {
                        read_fc.Dispose();
                        break;
                    }
                case KisyuType.CompareSettingResult.INFORMATION_NOT_SUPPORT:
                    {
                        Common.dispWarning(String.Format(VGX_LOADER.Properties.Resources.WarnMsg_NotCusSheetInv, Common.GetKisyuNameSimple(read_fc.NKisyu)));
                        read_fc.Dispose();
                        break;
                    }
				// Results not listed above dispose the form without any message.
				default:
					{
						read_fc.Dispose();
						break;
					}
            }
        }
    }
}
