/*
 * Runs the MDI main window's closing sequence and keeps its toolbar buttons and menu items in step
 * with whichever child window is active. On closing, it first respects a cancel set by other
 * handlers unless a forced close is pending and no function forms remain. It then asks
 * TrialRunGlobal to close its controls, records the window geometry, saves settings according to
 * the close reason, and writes the docking layout. Each ChangeMenu_* handler sets the Enabled,
 * Visible and Checked flags of the shared menu and toolbar items for one kind of child form, then
 * calls updateCustomizableLogicUIMask. EasyMenuForm_Making opens or reactivates the easy-menu
 * child and hooks its Activated event to one of these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoaderDoc;
using System.Security.Principal;
using System.Security.AccessControl;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using WeifenLuo.WinFormsUI.Docking;
using VGX_LOADER.Properties;

namespace VGX_LOADER
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// フォーム終了時処理
        /// </summary>
        /// <param name="sender">イベントの引数</param>
        /// <param name="e">イベント発生インスタンス</param>
        private void MainForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            //他のフォームからキャンセルされている場合は終了時の処理はしない
            if (e.Cancel)
            {
                // Reached only when an earlier handler has already cancelled the close. The close
                // goes ahead only if m_TryForceClose is set and GetFuncFormCount returns zero.
                // Otherwise the method returns at once with the cancel still in place, so no size,
                // setting or layout is saved.
                int count = GetFuncFormCount();

                if (m_TryForceClose == true && count == 0)
                {
                    // Clearing the cancel turns the forced attempt into a normal close, which then
                    // runs through every step below.
                    e.Cancel = false;
                }
                else
                {
                    return;
                }
            }
            // The force flag is reset on every path that gets this far, so it covers only the one
            // closing attempt that set it.
            m_TryForceClose = false;

            // If TrialRunGlobal cannot close its controls, the close is cancelled before any
            // geometry or setting is recorded.
            if (TrialRunGlobal.closeAllControls() == false)
            {
                e.Cancel = true;
                return;
            }

            // Size and DesktopLocation are stored only in the Normal state. A minimized or
            // maximized window keeps the last stored normal bounds, so the minimized or maximized
            // geometry never replaces them.
            switch (this.WindowState)
            {
                case FormWindowState.Normal:
                    WindowSize.Default.MainForm_size = this.Size;
                    WindowSize.Default.MainForm_StatePos = this.DesktopLocation;
                    // WindowState is stored as a bool that is true only for Maximized. For
                    // example, closing while minimized stores false, the same value as Normal.
                    WindowSize.Default.WindowState = false;
                    break;

                case FormWindowState.Minimized:
                    WindowSize.Default.WindowState = false;
                    break;

                case FormWindowState.Maximized:
                    WindowSize.Default.WindowState = true;
                    break;
                default:
                    break;
            }

            // The close reason decides which settings objects are saved. The default branch saves
            // MainSetting but not WindowSize, so in that case the geometry recorded above is not
            // written out. The docking layout and CstmLogicSetting after this switch are saved on
            // every path that reaches it, even when the UserClosing branch sets the cancel back to
            // true.
            switch (e.CloseReason)
            {
                //アセンブリが明示的に Exit メソッドを呼び出した場合。
                case CloseReason.ApplicationExitCall:
                    // Close started by an explicit Exit call: both settings objects are saved, and
                    // monitors are not stopped.
                    MainSetting.Default.Save();
                    WindowSize.Default.Save();
                    break;

                // Task Manager and Windows shutdown are the only branches that call
                // StopAllMonitor, and they call it after both settings objects are saved.
                case CloseReason.TaskManagerClosing:
                    MainSetting.Default.Save();
                    WindowSize.Default.Save();

                    //もしカスタマイズ論理関係が起動すると、起動したフォームをすべて強制クローズして、モニターを停止する。
                    CustomizableLogicForm.StopAllMonitor();

                    break;
                // A close started by the user is refused while a monitoring form, a step-number
                // dialog or a user-function dialog is open. These are checked in that order, so
                // only the first match shows its warning.
                case CloseReason.UserClosing:
                    //モニター中の画面を開いているか？
                    if (CustomizableLogicForm.IsMonitoringFormExists())
                    {
                        // Each refusal shows its warning and sets the cancel, so the main window
                        // stays open.
                        Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic2);
                        e.Cancel = true;
                    }
                    //号機設定ダイアログを開いているか？
                    else if (CustomizableLogicForm.IsStepNoSettingDialogOpeningFormExists())
                    {
                        Common.dispWarning(CustomizableLogicResources.StepNoSettingDialog_Opening2);
                        e.Cancel = true;
                    }
                    //ユーザファンクションダイアログが開いている
                    else if (CustomizableLogicForm.IsUserFunctionDialogOpeningFormExists())
                    {
                        Common.dispWarning(CustomizableLogicResources.UserFunctionDialog_Opening2);
                        e.Cancel = true;
                    }
                    else
                    {
                        ///カスタマイズ論理フォームがすべて閉じられるか確認する。
                        e.Cancel = (!CustomizableLogicForm.CanCloseAllForms());
                    }
                    // These saves run whether or not the checks above cancelled the close, so a
                    // refused close still writes the current settings.
                    MainSetting.Default.Save();
                    WindowSize.Default.Save();

                    break;

                // Shutdown follows the same order as the Task Manager branch: save first, then
                // stop all monitors.
                case CloseReason.WindowsShutDown:
                    MainSetting.Default.Save();
                    WindowSize.Default.Save();

                    //もしカスタマイズ論理関係が起動すると、起動したフォームをすべて強制クローズして、モニターを停止する。
                    CustomizableLogicForm.StopAllMonitor();
                    break;

                // CloseReason.None also saves both settings objects but stops no monitors.
                case CloseReason.None:
                    MainSetting.Default.Save();
                    WindowSize.Default.Save();
                    break;

                // This branch covers any other reason, such as MdiFormClosing or FormOwnerClosing.
                // Only MainSetting is saved here.
                default:
                    MainSetting.Default.Save();
                    break;
            }

            //ドッキングレイアウトをXmlに保存
            dockPanel.SaveAsXml(CustomizableLogicToolBox.LayoutFilePath);
            
            // 設定をファイルに保存します
            CstmLogicSetting.Default.Save();
        }

        /// <summary>
        /// メニュー上オンマウス時に、ステータスバーに情報を表示させる
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント</param>
        public void DispInformationToStatusLabelAtMouseEnterMenu(object sender, EventArgs e)
        {
            // Hooked to a menu item's mouse-enter event. It shows that item's
            // AccessibleDescription in label_info, and the leave handler below resets the label.
            // Any exception while setting the label is swallowed.
            try
            {
                string _Message = string.Empty;

                ToolStripItem _selectedMenuItem = sender as ToolStripItem;
                // If the sender is not a ToolStripItem, the message stays empty and falls through
                // to the single-space case below, the same as an item with no description.
                if (_selectedMenuItem != null)
                {
                    _Message = _selectedMenuItem.AccessibleDescription;
                }

                //空文字列を表示しようとするとエラーになるため、スペースを入れておく
                if (string.IsNullOrEmpty(_Message))
                {
                    _Message = " ";
                }
                label_info.Text = _Message;
            }
            catch
            {
                // 動作に問題がないので、何もしない。
            }
        }

        /// <summary>
        /// メニュー上オンマウス時に、ステータスバーの情報を消す
        /// </summary>
        /// <param name="sender">送信元のオブジェクト</param>
        /// <param name="e">イベント</param>
        public void ClearInformationToStatusLabelAtMouseLeaveMenu(object sender, EventArgs e)
        {
            // Resets label_info to the same single space that the enter handler uses for an empty
            // text, so the label is never set to an empty string.
            try
            {
                //空文字列を表示しようとするとエラーになるため、スペースを入れておく
                label_info.Text = " ";
            }
            catch
            {
                // 動作に問題がないので、何もしない。
            }
        }

        /// <summary>
        /// かんたんメニュー画面が開いているか
        /// </summary>
        /// <param name="outEasyForm">開いているかんたんメニュー（開いていない場合はnullが入っている）</param>
        /// <returns>かんたんメニュー画面が開いているか</returns>
        private bool IsExist_EasyMenuForm(out EasyMenuForm outEasyForm)
        {
            //リストからかんたんメニューフォーム検索
            int idx = Array.FindIndex(this.MdiChildren, f => f is EasyMenuForm);

            // FindIndex returns -1 when no child is an EasyMenuForm. If more than one exists, only
            // the first in MdiChildren order is returned.
            if (idx >= 0)
            {
                outEasyForm = (EasyMenuForm)this.MdiChildren[idx];
            }
            else
            {
                outEasyForm = null;
            }

            // The return value is true exactly when outEasyForm was set to a form, so callers can
            // rely on either one.
            if (idx >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// かんたんメニュー画面を生成する
        /// </summary>
        private bool EasyMenuForm_Making()
        {
            // Returns true only when a new form is created. It returns false both when an existing
            // easy menu is brought forward and when tracing prevents opening one.
            EasyMenuForm easyForm;

            //かんたんメニューが既に開いているか？
            if (IsExist_EasyMenuForm(out easyForm))
            {
                //開いていれば前面に表示
                if (easyForm.WindowState == FormWindowState.Minimized)
                {
                    // A minimized easy menu is restored to the state of the active child, as
                    // worked out by GetMdiChildWindowState. For example, it returns Maximized when
                    // the active child is maximized and Normal otherwise.
                    easyForm.WindowState = GetMdiChildWindowState();
                }
                easyForm.Activate();
                return false;
            }
            else
            {
                //トレース中ならかんたんメニューは開かない。
                if (IsChildTracing())
                {
                    //トレース中のため処理を抜けます。
                    Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                    // While a child is tracing, the warning is shown and no form is created.
                    return false;
                }
                //開いていなければ生成
                easyForm = new EasyMenuForm();
                // MdiParent is set before Show, so the form opens inside this window and
                // IsExist_EasyMenuForm can find it in MdiChildren the next time it is called.
                easyForm.MdiParent = this;
                // Each time this form is activated, the easy-menu menu state is applied again.
                easyForm.Activated += new EventHandler(ChangeMenu_EasyMenuFormActive);

                easyForm.Show();
                return true;
            }
        }

        /// <summary>
        /// アクティブなMDI子フォームの状態を返します。
        /// </summary>
        /// <returns>アクティブなMDI子フォームの状態</returns>
        private FormWindowState GetMdiChildWindowState()
        {
            // Defaults to Normal. The active child's state is used only when a child exists and is
            // not minimized. For example, no child gives Normal, a minimized child gives Normal,
            // and a maximized child gives Maximized.
            FormWindowState _ret = FormWindowState.Normal;

            if (ActiveMdiChild != null)
            {
                if (ActiveMdiChild.WindowState != FormWindowState.Minimized)
                {
                    _ret = ActiveMdiChild.WindowState;
                }
            }

            return _ret;
        }

        /// <summary>
        /// Activated検知し処理
        /// </summary>
        private void ParentForm_MdiChildActivate(object sender, EventArgs e)
        {
            //もし子ウインドウがアクティブもしくは存在する場合
            //→アクティブな子ウインドウのタイトルを最上部に表示。
            if (ActiveMdiChild != null)
            {
                // The title is rebuilt from the active child's Text on each MDI activation change.
                Text = "PriraLio - " + ActiveMdiChild.Text;
            }
            //もし子ウインドウがない場合→本体名を表示
            else
            {
                Text = "PriraLio";
                // With no active child, the menus are switched to the no-form state by
                // ChangeMenu_NoActiveForm.
                ChangeMenu_NoActiveForm();
            }
        }

        /// <summary>
        /// ファンクションコードフォームが起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_FuncCodeFormActive(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = true;
            // Function-code form state: save, print, info and retrieval are enabled, both trace
            // start buttons follow the RealTraceEnable and HistTraceEnable settings, and traceback
            // stays disabled. Cut, copy and paste start disabled.
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = true;
            FuncCodeRetrieval_ToolStripButton.Enabled = true;
            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            // Visible is set as well as Enabled, because the trace-button Visible flags are also
            // written by the other ChangeMenu handlers.
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;
            PrintSymbol_ToolStripMenuItem.Visible = false;
            PrintSymbol_ToolStripMenuItem.Enabled = false;
            PrintSymbolPreview_ToolStripMenuItem.Visible = false;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = false;
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            Edit_ToolStripMenuItem.Visible = true;
            // Returns, InitialValue and Retrieval are made visible only in this handler. The other
            // handlers here leave them unchanged.
            NewWindowToolStripMenuItem.Visible = true;
            Returns_ToolStripMenuItem.Visible = true;
            InitialValue_ToolStripMenuItem.Visible = true;
            Retrieval_ToolStripMenuItem.Visible = true;
            FuncCodeInfo_ToolStripMenuItem.Visible = true;
            FuncCodeFont_ToolStripMenuItem.Visible = true;

            // The window arrangement commands (cascade, tile, arrange icons) are enabled in every
            // ChangeMenu handler in this file.
            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            // List editing is shown only for a normal function-code form. Every other handler here
            // hides it.
            ListEdit_ToolStripMenuItem.Visible = true;

            //追加機能初期化処理
            if (((FuncCodeForm)sender).GetCustomType() == 0 || this.m_bEnableCustomCSV)
            {
                // The sender is cast to FuncCodeForm, so this handler can only be attached to that
                // form's activation; any other sender throws InvalidCastException. CSV import and
                // export are enabled when GetCustomType returns 0 or m_bEnableCustomCSV is set,
                // and disabled otherwise.
                this.CsvImport_ToolStripMenuItem.Enabled = true;
                this.CsvExport_ToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.CsvImport_ToolStripMenuItem.Enabled = false;
                this.CsvExport_ToolStripMenuItem.Enabled = false;
            }

            // A mode value of 0 checks the VGX item and 1 checks the VG5 item. Any other value
            // changes neither check mark, so the previous marks stay. FuncCodeModeChange is hidden
            // in every case.
            switch (GetVGXModeValue())
            {
                case 0:
                    FuncCodeModeChange_ToolStripMenuItem.Visible = false;

                    VGXMode_ToolStripMenuItem.Checked = true;
                    VG5Mode_ToolStripMenuItem.Checked = false;
                    break;
                case 1:
                    FuncCodeModeChange_ToolStripMenuItem.Visible = false;

                    VG5Mode_ToolStripMenuItem.Checked = true;
                    VGXMode_ToolStripMenuItem.Checked = false;
                    break;
                default:
                    FuncCodeModeChange_ToolStripMenuItem.Visible = false;
                    break;
            }

            //カスタマイズ論理のボタンの表示切り替え
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// トレースバックモードのファンクションコードフォームが起動したときに
        /// 呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_FuncCodeFormActive_TraceBackMode(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = true;
            // Same as the function-code handler except that all trace starts are disabled, and the
            // Edit, New Window and List Edit menus are hidden. Returns, InitialValue, Retrieval
            // and the CSV items are not set here, so they keep whatever state the previous handler
            // left.
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = true;
            FuncCodeRetrieval_ToolStripButton.Enabled = true;
            RealTime_ToolStripButton.Enabled = false;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = false;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;
            PrintSymbol_ToolStripMenuItem.Visible = false;
            PrintSymbol_ToolStripMenuItem.Enabled = false;
            PrintSymbolPreview_ToolStripMenuItem.Visible = false;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = false;
            Edit_ToolStripMenuItem.Visible = false;
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            FuncCodeInfo_ToolStripMenuItem.Visible = true;
            FuncCodeFont_ToolStripMenuItem.Visible = true;
            NewWindowToolStripMenuItem.Visible = false;

            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripMenuItem.Enabled = false;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = false;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            // Here the mode menu is hidden before the switch. Any value other than 1 checks VGX,
            // so one of the two check marks is always set.
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;
            switch (GetVGXModeValue())
            {
                case 1: //VG5の場合
                    VG5Mode_ToolStripMenuItem.Checked = true;
                    VGXMode_ToolStripMenuItem.Checked = false;
                    break;

                default://VGXの場合
                    VGXMode_ToolStripMenuItem.Checked = true;
                    VG5Mode_ToolStripMenuItem.Checked = false;
                    break;
            }
            //カスタマイズ論理のボタンの表示切り替え
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// リアルタイムトレースフォームが起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_RealTimeTraceFormActive(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = true;
            // Real-time trace form: save and print stay available, but the function-code info and
            // retrieval buttons are disabled. All three trace entries stay visible and disabled,
            // so another trace cannot be started from this window.
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;
            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripButton.Enabled = false;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = false;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;
            PrintSymbol_ToolStripMenuItem.Visible = false;
            PrintSymbol_ToolStripMenuItem.Enabled = false;
            PrintSymbolPreview_ToolStripMenuItem.Visible = false;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = false;
            Edit_ToolStripMenuItem.Visible = false;
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            // The function-code menus are hidden rather than only disabled, because they have no
            // target in a trace window.
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;
            NewWindowToolStripMenuItem.Visible = false;

            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripMenuItem.Enabled = false;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = false;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            //カスタマイズ論理のボタンの表示切り替え
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// 履歴トレースフォームが起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_HistoricalTraceFormActive(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = true;
            // Historical trace form: this handler sets exactly the same items and values as the
            // real-time handler, so a change meant for both trace kinds must be made in each.
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;
            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripButton.Enabled = false;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = false;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;
            PrintSymbol_ToolStripMenuItem.Visible = false;
            PrintSymbol_ToolStripMenuItem.Enabled = false;
            PrintSymbolPreview_ToolStripMenuItem.Visible = false;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = false;
            Edit_ToolStripMenuItem.Visible = false;
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            // The mode-change item is hidden on every trace form, as well as in the traceback-mode
            // function-code state.
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;
            NewWindowToolStripMenuItem.Visible = false;

            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripMenuItem.Enabled = false;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = false;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            //カスタマイズ論理のボタンの表示切り替え
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// トレースバックフォームが起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_TraceBackFormActive(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = true;
            // Traceback form: the same settings as the trace handlers, plus hiding
            // ToolStripMenuItem2.
            Print_ToolStripButton.Enabled = true;
            PrintPreview_ToolStripButton.Enabled = true;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;
            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripButton.Enabled = false;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = false;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            //メニュー項目「トレースバックOFF」を隠す
            ToolStripMenuItem2.Enabled = false;
            // This is the only handler here that touches ToolStripMenuItem2. The other ChangeMenu
            // handlers leave it as it is, so it stays hidden after focus moves to another form.
            ToolStripMenuItem2.Visible = false;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            Close_ToolStripMenuItem.Enabled = true;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = true;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = true;
            Print_ToolStripMenuItem.Visible = true;
            Print_ToolStripMenuItem.Enabled = true;
            PrintPreview_ToolStripMenuItem.Visible = true;
            PrintPreview_ToolStripMenuItem.Enabled = true;
            PageSetup_ToolStripMenuItem.Visible = true;
            PageSetup_ToolStripMenuItem.Enabled = true;
            PrintSymbol_ToolStripMenuItem.Visible = false;
            PrintSymbol_ToolStripMenuItem.Enabled = false;
            PrintSymbolPreview_ToolStripMenuItem.Visible = false;
            PrintSymbolPreview_ToolStripMenuItem.Enabled = false;
            Edit_ToolStripMenuItem.Visible = false;
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;
            NewWindowToolStripMenuItem.Visible = false;

            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // リアルタイム、履歴トレースボタン
            RealTime_ToolStripMenuItem.Enabled = false;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = false;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            //カスタマイズ論理のボタンの表示切り替え
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// かんたんメニューが起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_EasyMenuFormActive(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = false;
            // Easy-menu state: there is no document to save or print, so the file items stay
            // visible but are disabled. The trace start items follow the settings so that tracing
            // can be started from here.
            Print_ToolStripButton.Enabled = false;
            PrintPreview_ToolStripButton.Enabled = false;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;
            // リアルタイム、履歴トレースボタン
            // 設定により使用状態を切り替えます
            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            // Close is also disabled while the easy menu is active, so the menu cannot close it.
            Close_ToolStripMenuItem.Enabled = false;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = false;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = false;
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
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;

            // リアルタイム、履歴トレースボタン
            // 設定により使用状態を切り替えます
            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;
            NewWindowToolStripMenuItem.Visible = false;

            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            // Called last, as in every handler here, after the common items are set.
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// スケジュール画面が起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_ScheduleFormActive(object sender, EventArgs e)
        {
            // かんたんメニュー画面と同じ内容ですので
            ChangeMenu_EasyMenuFormActive(sender, e);
        }

        /// <summary>
        /// 運転モニター画面が起動したときに呼び出されます。
        /// メニュー/ボタの有効/無効を切り替えます。
        /// </summary>
        private void ChangeMenu_DriveMonitorFormActive(object sender, EventArgs e)
        {
            // ボタンの有効/無効
            Save_ToolStripButton.Enabled = false;
            // Drive-monitor form: sets the same items to the same values as the easy-menu handler,
            // but as its own copy rather than a delegation like the schedule handler. A change to
            // one is not picked up by the other.
            Print_ToolStripButton.Enabled = false;
            PrintPreview_ToolStripButton.Enabled = false;
            FuncCodeInfo_ToolStripButton.Enabled = false;
            FuncCodeRetrieval_ToolStripButton.Enabled = false;
            // リアルタイム、履歴トレースボタン
            // 設定により使用状態を切り替えます
            RealTime_ToolStripButton.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripButton.Visible = true;
            Historical_ToolStripButton.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripButton.Visible = true;
            TraceBack_ToolStripButton.Enabled = false;
            TraceBack_ToolStripButton.Visible = true;

            // メニュー項目の有効/無効
            Close_ToolStripMenuItem.Visible = true;
            // As with the easy menu, Close, save and print are visible but disabled.
            Close_ToolStripMenuItem.Enabled = false;
            Save_ToolStripMenuItem.Visible = true;
            Save_ToolStripMenuItem.Enabled = false;
            SaveAs_ToolStripMenuItem.Visible = true;
            SaveAs_ToolStripMenuItem.Enabled = false;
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
            FuncSafe_ToolStripMenuItem.Visible = false;  //b0664-FuncSafe機能無効
            FuncCodeInfo_ToolStripMenuItem.Visible = false;
            FuncCodeFont_ToolStripMenuItem.Visible = false;
            FuncCodeModeChange_ToolStripMenuItem.Visible = false;

            // リアルタイム、履歴トレースボタン
            // 設定により使用状態を切り替えます
            RealTime_ToolStripMenuItem.Enabled = MainSetting.Default.RealTraceEnable;
            RealTime_ToolStripMenuItem.Visible = true;
            Historical_ToolStripMenuItem.Enabled = MainSetting.Default.HistTraceEnable;
            Historical_ToolStripMenuItem.Visible = true;
            TraceBack_ToolStripMenuItem.Enabled = false;
            TraceBack_ToolStripMenuItem.Visible = true;
            NewWindowToolStripMenuItem.Visible = false;

            // Window arrangement commands stay enabled here as well.
            CasCadeToolStripMenuItem.Enabled = true;
            TileHorizontal_ToolStripMenuItem.Enabled = true;
            ArrangeIcons_ToolStripMenuItem.Enabled = true;
            TileVertical_ToolStripMenuItem.Enabled = true;

            // 制御端子ボタン
            Cutout_ToolStripButton.Enabled = false;
            Copy_ToolStripButton.Enabled = false;
            Putting_ToolStripButton.Enabled = false;

            ListEdit_ToolStripMenuItem.Visible = false;

            // The customizable-logic UI mask is updated after all the common flags are set.
            updateCustomizableLogicUIMask();
        }
    }
}
