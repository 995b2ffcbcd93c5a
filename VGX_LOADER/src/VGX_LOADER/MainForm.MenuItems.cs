/*
 * Menu and toolbar command handlers for the main MDI form, sharing its persisted settings, print
 * settings and active child window. Most handlers check which kind of MDI child is active
 * (function code, real-time trace or customizable logic form) and forward the command to it, doing
 * nothing when no matching child is active. The language and region handlers only write the choice
 * into the saved settings and show a warning. The recent-file handlers keep six ordered slots,
 * LatestFile_1 to LatestFile_6, in the same settings object, with "NoFile" marking an empty slot;
 * every change is followed by LatestFileInit to rebuild the menu. MakeNewFuncForm attaches a new
 * function code form to this window, derives its index values in dependency order, and turns the
 * InitForm result code into a warning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>日本語に切り替え</summary> 
        private void Japanese_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two language items act as a radio pair, so the other item is unchecked before
            // this one is checked.
            English_ToolStripMenuItem.Checked = false;
            Japanese_ToolStripMenuItem.Checked = true;

            //保存している言語情報を日本語に切り替え
            FormSource.MainForm.SettingFile.MainSetting.Default.SelectLanguage = "ja";

            // Only the stored setting changes here; nothing in this handler reapplies the language
            // to the open UI, so the user is only warned.
            Common.dispWarning(Properties.Resources.WarnMsg_ChangeLangOrRegion);
        }

        /// <summary>英語に切り替え</summary> 
        private void English_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirror of the Japanese handler, storing the code "us" instead of "ja".
            Japanese_ToolStripMenuItem.Checked = false;
            English_ToolStripMenuItem.Checked = true;
            //保存している言語情報を英語に切り替え
            FormSource.MainForm.SettingFile.MainSetting.Default.SelectLanguage = "us";

            Common.dispWarning(Properties.Resources.WarnMsg_ChangeLangOrRegion);
        }

        /// <summary>
        /// 地域仕様をチェック状態に設定
        /// </summary>
        private void RegionSpec_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            // The count is read once and used to index the same collection in the loop below.
            int cnt = RegionSpec_ToolStripMenuItem.DropDownItems.Count;
            //すべてのメニューをチェック解除
            foreach (System.Windows.Forms.ToolStripMenuItem mi in RegionSpec_ToolStripMenuItem.DropDownItems)
            {
                // The foreach cast requires every drop-down entry to be a ToolStripMenuItem,
                // because a different item type in this menu would throw here.
                mi.Checked = false;
            }
            //保存されている地域仕様をチェック
            for (int i = 0; i < cnt; i++)
            {
                // The match is an exact, case-sensitive comparison of the saved region text with
                // the item caption; if no caption matches, every item stays unchecked.
                if (FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText == RegionSpec_ToolStripMenuItem.DropDownItems[i].Text)
                {
                    ((System.Windows.Forms.ToolStripMenuItem)RegionSpec_ToolStripMenuItem.DropDownItems[i]).Checked = true;
                    // Stops at the first match, so if two captions were equal only the upper one
                    // would be checked.
                    break;
                }
            }
            return;
        }

        /// <summary>
        /// 言語切り替え
        /// </summary>
        private void Language_ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        { //OSが海外の場合日本を切り替えできない
            // Only the Japanese item's Enabled state is recalculated, each time the drop-down
            // opens; other language items keep their current state.
            foreach (ToolStripMenuItem item in Language_ToolStripMenuItem.DropDownItems)
            {
                if (item.Name == Japanese_ToolStripMenuItem.Name)
                {
                    // Matching is by control Name, so the Japanese item stays enabled only while
                    // Common.IsJpnOSCulture() returns true.
                    item.Enabled = Common.IsJpnOSCulture();
                }
            }
        }

        /// <summary>
        /// 地域仕様メニューのチェック制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void regionSpec_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //すべてのメニューをチェック解除
            foreach (System.Windows.Forms.ToolStripMenuItem mi in RegionSpec_ToolStripMenuItem.DropDownItems)
            {
                // Clearing every item first keeps exactly one region checked, the one that raised
                // the event.
                mi.Checked = false;
            }

            //チェックされた地域仕様メニューにチェックを入れる
            System.Windows.Forms.ToolStripMenuItem tsmi = (System.Windows.Forms.ToolStripMenuItem)sender;
            // The sender is cast to ToolStripMenuItem, so this handler must only be wired to items
            // of that type in the region menu.
            tsmi.Checked = true;

            //地域仕様情報を保存する
            FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText = tsmi.Text;

            //メッセージ：地域仕様が切り替わるので一度アプリを終了します
            Common.dispWarning(Properties.Resources.WarnMsg_ChangeLangOrRegion);

            return;
        }

        #region FuncCode
        /// <summary>接続・探索 – 再表示</summary> 
        private void ConnSearch_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Realtime Monitor
        /// <summary>リアルタイムモニタ – 日時設定</summary>
        private void DateTime_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The date and time dialog is shown modally and disposed as soon as it closes.
            VGX_Dialog.Dialog_InvDateTime kDateTime = new VGX_Dialog.Dialog_InvDateTime();
            kDateTime.ShowDialog();
            kDateTime.Dispose();
        }

        /// <summary>リアルタイムモニタ</summary> 
        private void RealTime_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The empty first argument and the mode RTM are passed to the shared trace-form
            // factory; the history and traceback handlers use the same call with other modes.
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.RTM);
        }
        #endregion

        #region 印刷
        /// <summary>印刷 – 印刷</summary>
        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dispatch order is function code form, then real-time trace, then customizable logic;
            // each form prints with the shared _pageSettings and _printerSettings chosen in Page
            // Setup.
            if (IsActive_FuncCodeForm())
            {//ファンクションコード
                ((FuncCodeForm)this.ActiveMdiChild).Print(_pageSettings, _printerSettings);
            }
            else if (IsActive_RealTimeTrace())
            {//リアルタイムトレース
                ((RealTimeTraceForm)this.ActiveMdiChild).Print(_pageSettings, _printerSettings);
            }
            else if (IsActive_CustomizableLogicForm())
            {
                ((CustomizableLogicForm)this.ActiveMdiChild).Print(_pageSettings, _printerSettings);
            }
        }

        /// <summary>印刷プレビュー</summary> 
        private void PrintPreview_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same dispatch as printing, but each form opens its own preview with the shared page
            // and printer settings.
            if (IsActive_FuncCodeForm())
            {//ファンクションコード
                ((FuncCodeForm)this.ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
            }
            else if (IsActive_RealTimeTrace())
            {//リアルタイムトレース
                ((RealTimeTraceForm)this.ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
            }
            else if (IsActive_CustomizableLogicForm())
            {
                ((CustomizableLogicForm)this.ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
            }
        }

        /// <summary>シンボル印刷</summary> 
        private void PrintSymbol_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Symbol printing exists only for the customizable logic form; with any other active
            // child the click does nothing.
            if (IsActive_CustomizableLogicForm())
            {
                ((CustomizableLogicForm)ActiveMdiChild).PrintSymbol(_pageSettings, _printerSettings);
            }
        }

        /// <summary>シンボル印刷プレビュー</summary> 
        private void PrintSymbolPreview_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Like symbol printing, this applies only to the customizable logic form.
            if (IsActive_CustomizableLogicForm())
            {
                ((CustomizableLogicForm)ActiveMdiChild).PrintSymbolPreview(_pageSettings, _printerSettings);
            }
        }

        /// <summary>ページ設定</summary>
        private void PageSetup_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is handed the current shared settings so it starts from the values the
            // last print used.
            PageSetupDialog kPs = new PageSetupDialog();
            // EnableMetric lets the dialog show margins in millimetres where the system uses
            // metric units.
            kPs.EnableMetric = true;
            kPs.PageSettings = _pageSettings;
            kPs.PrinterSettings = _printerSettings;
            // _minMargins bounds how small the user may set the margins in the dialog.
            kPs.MinMargins = _minMargins;
            kPs.ShowHelp = false;

            // The fields are reassigned only on OK, so after Cancel the previous page and printer
            // settings remain in use.
            if (kPs.ShowDialog() == DialogResult.OK)
            {
                _pageSettings = kPs.PageSettings;
                _printerSettings = kPs.PrinterSettings;
            }
            // The dialog is disposed on both paths.
            kPs.Dispose();
        }
        #endregion

        #region ファイル
        /// <summary>上書き保存【ER020R3 1046:ファイル I/Fシンボル関係のXMLデータがファイルの拡張子で判別するようになったため．】</summary>
        private void Save_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each active child type is tested in a separate if, not an else-if, so each test runs
            // after the function code save has finished.
            if (IsActive_FuncCodeForm())
            {//ファンクションコード
                FuncCodeForm kFunc = (FuncCodeForm)ActiveMdiChild;
                // Validate(false) failing stops the save, leaving the form and its unsaved flag
                // unchanged.
                if (!kFunc.Validate(false))
                {
                    return;
                }
                // An empty path (never saved) or a ".FN1" file, compared ignoring case, goes
                // through Save As; any other extension is overwritten in place.
                if ((kFunc.SaveFilePath == "") || (System.IO.Path.GetExtension(kFunc.SaveFilePath).Equals(".FN1", System.StringComparison.CurrentCultureIgnoreCase)))
                {
                    // Title and flag are updated only when FileSaveToName reports success; after a
                    // cancelled dialog the form stays marked unsaved.
                    if (kFunc.FileSaveToName())
                    {
                        // 保存したので、フラグをなくし、タイトルをかえる
                        string[] slice = kFunc.SaveFilePath.Split('\\');
                        kFunc.IsSaveFile = false;
                        kFunc.FuncCodeName = slice[slice.Length - 1];
                        this.Text = this.Text = "PriraLio - " + kFunc.FuncCodeName;
                    }
                }
                else
                {//上書き保存
                    // Overwriting reuses SaveFilePath and clears the unsaved flag without updating
                    // the title.
                    kFunc.OverwriteSaveFuncCode(kFunc.SaveFilePath);
                    kFunc.IsSaveFile = false;
                }
            }
            if (IsActive_RealTimeTrace())
            {
                ((RealTimeTraceForm)ActiveMdiChild).TraceSaveOverWrite();
            }
            if (IsActive_CustomizableLogicForm())
            {
                // The logic form is fetched via GetActivateCustomizableLogicForm rather than a
                // cast of ActiveMdiChild.
                GetActivateCustomizableLogicForm().Save();
            }
        }
        #endregion

        #region トレースバック
        /// <summary>トレースバック　履歴監視モニタ</summary>
        private void Historical_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same trace-form factory as the real-time monitor, opened in HIM mode.
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.HIM);
        }

        /// <summary>トレースバック　　トレースバックモニタ</summary>
        private void TraceBack_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same factory again, opened in TBM mode.
            RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.TBM);
        }
        #endregion

        #region ドライブパネル
        /// <summary>ドライブパネル</summary> 
        private void MultiMonitor_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region カスタマイズドロジック
        /// <summary>カスタマイズドロジック</summary> 
        private void CustomizedLogic_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All creation work is in CustomizableLogicForm_Making.
            CustomizableLogicForm_Making();
        }
        #endregion

        #region 駆動パネル
        /// <summary>駆動パネル</summary>
        private void DrivingMonitor_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All creation work is in DriveMonitorForm_Making.
            DriveMonitorForm_Making();
        }
        #endregion

        #region 試運転
        /// <summary>試運転 – 運転</summary> 
        private void TrialRun_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>試運転 – 運転 – ドライブパネル表示</summary> 
        private void TrialRun_Drive_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TrialRunGlobal decides the visibility of the trial-run controls; this item asks it
            // to show the main control.
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl);
        }
        /// <summary>試運転 – 運転 – ターミナル表示</summary>
        private void TrialRun_Terminal_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same switch as the drive panel item, selecting the terminal control instead.
            TrialRunGlobal.switchControlVisible(TrialRunDef.Control.TerminalControl);
        }
        #endregion

        #region オプション
        /// <summary>オプション</summary> 
        private void Option_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 編集
        /// <summary>編集 – 「元に戻す」制御</summary>
        private void ToolStripMenuItem_Returns_Click(object sender, EventArgs e)
        {
            // Undo applies only to a function code form; for any other active child the command is
            // ignored.
            if (this.ActiveMdiChild is FuncCodeForm)
            {
                FuncCodeForm frm = (FuncCodeForm)this.ActiveMdiChild;
                if (frm != null)
                {
                    // The undo itself is carried out by the form's grid.
                    frm.LET_DataGridView_Undo();
                }
            }
        }

        /// <summary>編集 – 設定値を工場出荷値に戻す</summary> 
        private void ToolStripMenuItem_InitialValue_Click(object sender, EventArgs e)
        {
            // Reset to factory values is ignored unless a function code form is active.
            if (!IsActive_FuncCodeForm())
                return;

            FuncCodeForm frm = (FuncCodeForm)this.ActiveMdiChild;
            if (frm != null)
            {
                // The form itself decides which values are reset.
                frm.LET_SetFactoryValue();
            }
        }

        /// <summary>編集 – 【変換】 インバータ</summary> 
        private void ToolStripMenuItem_Retrieval_Click(object sender, EventArgs e)
        {
            // Conversion runs only with a function code form active.
            if (!IsActive_FuncCodeForm())
                return;

            FuncCodeForm frm = (FuncCodeForm)this.ActiveMdiChild;
            if (frm != null)
            {
                // The form runs its own conversion preparation step.
                frm.Retrieval_Preparation_FuncCodeForm();
            }
        }
        #endregion

        #region 表示
        /// <summary>表示 – ファンクションコード情報</summary>
        private void FuncCodeInfo_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's Checked state is read after the click, so Checked true means the
            // user just asked to show the information dialog.
            if (!IsActive_FuncCodeForm())
                return;
            if (FuncCodeInfo_ToolStripMenuItem.Checked)
            {
                // NewFuncInfoDialog(false) reports whether the dialog could be opened; on success
                // the toolbar button is checked to stay in step with the menu.
                if (((FuncCodeForm)this.ActiveMdiChild).NewFuncInfoDialog(false))
                {
                    FuncCodeInfo_ToolStripButton.Checked = true;
                }
                else
                {
                    // On failure the menu check is undone so it does not show a dialog that is not
                    // there.
                    FuncCodeInfo_ToolStripMenuItem.Checked = false;
                }
            }
            else
            {
                ((FuncCodeForm)this.ActiveMdiChild).NewFuncInfoDialog(true);
            }
        }

        /// <summary>表示 – ファンクションコード画面の文字サイズ変更</summary>
        private void FuncCodeFont_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Font size change is ignored unless a function code form is active.
            if (!IsActive_FuncCodeForm())
                return;

            FuncCodeForm frm = (FuncCodeForm)this.ActiveMdiChild;
            if (frm != null)
            {
                // The grid's font size is changed by the form.
                frm.LET_DataGridView_SetFontSize();
            }
        }
        #endregion

        /// <summary>検索</summary>         
        private void Search_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>バージョン情報</summary>
        private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // インストールレジストリキー取得
            string model = GetInstallRegistKey();
            // バージョン情報を作成
            string VERSION = "";
            // The version is read from the install key under HKEY_LOCAL_MACHINE whose path
            // GetInstallRegistKey returns.
            Microsoft.Win32.RegistryKey winTopKey;
            winTopKey = Microsoft.Win32.Registry.LocalMachine;
            winTopKey = winTopKey.OpenSubKey(model);
            if (winTopKey != null)
            {
                // The "Version" value is cast to string, so it must be stored as a string value;
                // ".0" is appended, e.g. "3.1" becomes "3.1.0".
                VERSION = (string)winTopKey.GetValue("Version");
                VERSION = VERSION + ".0";
            }

            string sMessage = GetInstallApplicatioName();
            sMessage += VERSION;
            sMessage += "\n\n";
            sMessage += "Copyright (C) ";
            string copyright = "2012-2015";
            //コピーライト情報
            try
            {
                // Any exception from this read, including when the key was not opened and is null,
                // is caught and ignored, leaving the fallback year text.
                copyright = (string)winTopKey.GetValue("Copyright");
            }
            catch
            {
            }
            if (winTopKey != null)
            {
                // The key is closed once both registry values are read; the rest of the message
                // needs no registry access.
                winTopKey.Close();
            }
            sMessage += copyright;
            sMessage += " ";
            sMessage += "TALVINIA CORPORATION.";
            sMessage += "\nAll rights reserved.";

            //ファイルバージョン情報を作成
            string fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            sMessage += "\n";
            sMessage += "File Version ";
            sMessage += fileVersion;
            sMessage += ".0";

            //AddinSettings.xml読込み
            string addinSettingFile = Common.GetUserAppDir(System.IO.Path.Combine("Add-IN", "AddinSetting.xml"));
            // The add-in settings are reloaded into MODELS_Data from the user application folder
            // before the version dialog opens.
            VGX_LOADER.Class.MODELS_Data.FromFile(addinSettingFile);
            // バージョン管理
            using (VGX_Dialog.Dialog_VersionHelp kVerDlg = new VGX_Dialog.Dialog_VersionHelp()
            {
                mTitle = VGX_LOADER.Properties.Resources.Str_Version,
                mHelpMessage = sMessage,
            })
            {
                // The using block disposes the dialog after it is closed.
                kVerDlg.ShowDialog();
            }
        }


        /// <summary>最近使用したファイルを開く [1]</summary>
        private void toolStripMenuItem_LatestFile1_Click(object sender, EventArgs e)
        {
            // The flag is set to true before each open so the warning below appears unless it is
            // false by the time FileOpen returns.
            m_bShowFileOpenErrorMessage = true;

            // Slot 1 is opened with its stored full path, not the caption text.
            if (FileOpen(FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1))
            {
                // Slot 1 is already first, so LatestFileMove(1) keeps the order and only refreshes
                // the menu.
                LatestFileMove(1);	//展開に成功した場合、ファイルを先頭に移動		
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                }

                // A failed open removes the entry and shifts the slots below it up by one.
                LatestFileRemove(1);	//展開に失敗した場合、ファイルを削除
            }
        }
        /// <summary>最近使用したファイルを開く [2]</summary>
        private void toolStripMenuItem_LatestFile2_Click(object sender, EventArgs e)
        {
            // Same sequence as slot 1, for slot 2: reset the warning flag, open, then move or
            // remove.
            m_bShowFileOpenErrorMessage = true;

            if (FileOpen(FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2))
            {
                // On success slot 2 becomes first and the previous first entry moves to slot 2.
                LatestFileMove(2);	//展開に成功した場合、ファイルを先頭に移動		
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                }

                // On failure slots 3 to 6 shift up and slot 6 becomes "NoFile".
                LatestFileRemove(2);	//展開に失敗した場合、ファイルを削除
            }
        }

        /// <summary>最近使用したファイルを開く [3]</summary>
        private void toolStripMenuItem_LatestFile3_Click(object sender, EventArgs e)
        {
            // Same sequence as slot 1, for slot 3.
            m_bShowFileOpenErrorMessage = true;

            if (FileOpen(FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3))
            {
                // On success slot 3 becomes first and slots 1 and 2 shift down by one.
                LatestFileMove(3);	//展開に成功した場合、ファイルを先頭に移動		
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                }

                // On failure slots 4 to 6 shift up.
                LatestFileRemove(3);	//展開に失敗した場合、ファイルを削除
            }
        }

        /// <summary>最近使用したファイルを開く [4]</summary>
        private void toolStripMenuItem_LatestFile4_Click(object sender, EventArgs e)
        {
            // Same sequence as slot 1, for slot 4.
            m_bShowFileOpenErrorMessage = true;

            if (FileOpen(FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4))
            {
                // On success slot 4 becomes first; slots 5 and 6 keep their places.
                LatestFileMove(4);	//展開に成功した場合、ファイルを先頭に移動		
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                }

                // On failure slots 5 and 6 shift up.
                LatestFileRemove(4);	//展開に失敗した場合、ファイルを削除
            }
        }

        /// <summary>最近使用したファイルを開く [5]</summary>
        private void toolStripMenuItem_LatestFile5_Click(object sender, EventArgs e)
        {
            // Same sequence as slot 1, for slot 5.
            m_bShowFileOpenErrorMessage = true;

            if (FileOpen(FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5))
            {
                // On success slot 5 becomes first and slots 1 to 4 shift down.
                LatestFileMove(5);	//展開に成功した場合、ファイルを先頭に移動		
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                }

                // On failure slot 6 moves up into slot 5.
                LatestFileRemove(5);	//展開に失敗した場合、ファイルを削除
            }
        }

        /// <summary>最近使用したファイルを開く [6]</summary>
        private void toolStripMenuItem_LatestFile6_Click(object sender, EventArgs e)
        {
            // Same sequence as slot 1, for slot 6.
            m_bShowFileOpenErrorMessage = true;

            if (FileOpen(FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6))
            {
                // On success slot 6 becomes first and slots 1 to 5 shift down.
                LatestFileMove(6);	//展開に成功した場合、ファイルを先頭に移動		
            }
            else
            {
                if (m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
                }

                // On failure only slot 6 is cleared.
                LatestFileRemove(6);	//展開に失敗した場合、ファイルを削除
            }
        }

        /// <summary>最近使用したファイルをファイルメニューに表示させる</summary>
        private bool LatestFileSet(ToolStripMenuItem tsmi, string stf_str, bool flg, string str_no)
        {
            // The incoming flag is passed through unchanged for an empty slot and becomes false
            // when an entry is shown, so a result chained through all six calls stays true only if
            // every slot is "NoFile".
            bool flag = flg;
            // "NoFile" is the empty-slot marker written by LatestFileRemove; such an item is
            // hidden.
            if (stf_str != "NoFile")
            {
                string[] slice = stf_str.Split('\\');
                tsmi.Visible = true;
                // The caption is the given prefix plus the text after the last backslash, e.g.
                // prefix "1 " and "C:\a\b.rt2" give "1 b.rt2".
                tsmi.Text = str_no + slice[slice.Length - 1];
                flag = false;
            }
            else
            {
                tsmi.Visible = false;
            }
            return flag;
        }

        /// <summary>最近使用したファイルを削除</summary>
        private void LatestFileRemove(int num)
        {
            //指定された番号以降のファイルを上に詰める
            //指定された番号以降の最後尾番号にNoFileを置く
            switch (num)
            {
                // Removal shifts each later slot up one place and puts "NoFile" in slot 6; e.g.
                // removing 3 from A,B,C,D,E,F gives A,B,D,E,F,NoFile.
                case 1:
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 2:
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 3:
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 4:
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                case 5:
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                // Slot 6 has nothing after it, so it is only cleared.
                case 6:
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = "NoFile";
                    break;
                // A number outside 1 to 6 changes nothing, but the menu is still rebuilt.
                default:
                    break;
            }
            // Rebuilding the menu here keeps captions in step with the slots just changed.
            LatestFileInit();
        }

        /// <summary>最近使用したファイルを移動</summary>
        private void LatestFileMove(int num)
        {
            // The chosen entry is held here before the slots above it shift down.
            string fff_str = "";
            switch (num)
            {
                // Moving rotates slots 1 to num: the chosen entry goes to slot 1 and the ones
                // above shift down; e.g. moving 4 in A,B,C,D,E,F gives D,A,B,C,E,F.
                case 2:
                    fff_str = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = fff_str;
                    break;
                case 3:
                    fff_str = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = fff_str;
                    break;
                case 4:
                    fff_str = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = fff_str;
                    break;
                case 5:
                    fff_str = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = fff_str;
                    break;
                case 6:
                    fff_str = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                    FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = fff_str;
                    break;
                // Slot 1, or any number outside 2 to 6, leaves the order unchanged.
                default:
                    fff_str = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                    break;
            }
            // The menu is refreshed on every path, including the unchanged one.
            LatestFileInit();	//最近使用したファイルの一覧を更新
        }

        /// <summary>最近使用したファイルを設定</summary>
        public void LatestFileSet(string filePath)
        {
            // Only the file types accepted by IsRecentFileTarget are recorded.
            if (!IsRecentFileTarget(filePath))
            {
                return;
            }

            // The path is compared exactly, case-sensitively, with all six slots; a path already
            // in any slot leaves the list unchanged and is not moved to the top.
            if (FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 != filePath &&
                                        FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 != filePath &&
                                        FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 != filePath &&
                                        FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 != filePath &&
                                        FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 != filePath &&
                                        FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 != filePath)
            {
                // A new path pushes every slot down one place and drops slot 6; e.g. X added to
                // A,B,C,D,E,F gives X,A,B,C,D,E.
                FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_6 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5;
                FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_5 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4;
                FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_4 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3;
                FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_3 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2;
                FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_2 = FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1;
                FormSource.MainForm.SettingFile.MainSetting.Default.LatestFile_1 = filePath;
                // The menu is rebuilt only when the list changed.
                LatestFileInit();
            }
        }

        /// <summary>最近使用したファイル対象ファイルか確認</summary>
        private bool IsRecentFileTarget(string filePath)
        {
            bool fileFlag;

            //ファイル種別確認
            string filePath_upper = System.IO.Path.GetExtension(filePath).ToUpper();
            // Only ".RT2", ".HT2", ".FNL" and ".FBL" are tracked; ".FN1", which Save treats
            // separately, is not in this list.
            if (filePath_upper == ".RT2" || filePath_upper == ".HT2" || filePath_upper == ".FNL" || filePath_upper == ".FBL")
            {
                fileFlag = true;
            }
            else
            {
                fileFlag = false;
            }

            return fileFlag;
        }

        /// <summary>
        /// Attaches NewForm to this MDI window, sets its name and its model, region, voltage and
        /// capacity indexes from inInfo, then calls InitForm. InitForm's code is returned unchanged
        /// after any warning; a thrown exception is shown in a message box and turned into -1, the
        /// same value InitForm itself may return. For code 50 the form is disposed before
        /// returning.
        /// </summary>
        private int MakeNewFuncForm(FuncCodeForm NewForm, FormSource.FuncCodeForm.MakeFuncCodeInfo inInfo)
        {
            // The Activated handler lets the main menu adapt whenever this form becomes the active
            // child.
            NewForm.Activated += new System.EventHandler(ChangeMenu_FuncCodeFormActive);
            // New forms start flagged as unsaved.
            NewForm.IsSaveFile = true;
            NewForm.MdiParent = this;

            // A blank or whitespace DefaultName falls back to a generated name that depends on
            // make_func_cnt.
            if (!string.IsNullOrWhiteSpace(inInfo.DefaultName))
            {
                NewForm.FormName = inInfo.DefaultName;
            }
            else
            {
                NewForm.FormName = inInfo.GetDefName(make_func_cnt);
            }
            try
            {
                // The order matters: the region index depends on the model, voltage on region and
                // model, and capacity on all three, so each conversion reads the values set just
                // above it.
                NewForm.NKisyu = inInfo.ViewIndexKisyu;
                // The raw indexes are cast to ushort before conversion, so values outside 0 to
                // 65535 would wrap.
                NewForm.NInitSetVal = API.ToRegionIndex((ushort)inInfo.nRegionIndex, NewForm.NKisyu);

                NewForm.NVolt = API.ToVoltageIndex((ushort)inInfo.nVoltageIndex, NewForm.NInitSetVal, NewForm.NKisyu);
                NewForm.NCapa = API.ToCapacityIndex((ushort)inInfo.nCapaIndex, NewForm.NInitSetVal, NewForm.NKisyu, NewForm.NVolt);
                NewForm.NAmpNo = 0;
                // An empty SaveFilePath makes the first Save go through Save As.
                NewForm.SaveFilePath = "";
                NewForm.FileName = inInfo.BaseFileName;
                NewForm.FileNamePath = inInfo.BaseFileFullPath;
                NewForm.FIT_Label_SaveFileData = "";

                // InitForm's first argument is always 0 here; bCustomOnly is passed through from
                // inInfo.
                int iRet = NewForm.InitForm(0, inInfo.bCustomOnly);
                switch (iRet)
                {
                    // Codes -1, 0 and 99 show no message here.
                    case -1:
                    case 00: /* ファンクションコードリスト作成成功 */
                    case 99:
                        break;
                    // Codes 1, 3 and 13 each show their own warning but leave the form alive; the
                    // caller decides what to do with the returned code.
                    case 1: /* FnlFblが不正かどうか */
                        //無効なファイルです
                        Common.dispWarning(Properties.Resources.WarnMsg_IllegalFile);
                        break;
                    case 3: /* FnlFblがないかどうか  */
                        //開くファイルが存在しません
                        Common.dispWarning(Properties.Resources.WarnMsg_FileNotFound);
                        break;
                    case 13: /* ファンクションコードリスト作成失敗 */
                        //ファンクションコードWindow作成失敗
                        Common.dispWarning(Properties.Resources.WarnMsg_FailedCreateList);
                        break;
                    // Code 50 names the model in the warning and disposes the form, so callers
                    // must not show or reuse it after this code.
                    case 50:
                        Common.dispWarning(String.Format(Properties.Resources.WarnMsg_NotCusSheetInv, Common.GetKisyuNameSimple(NewForm.NKisyu)));
                        NewForm.Dispose();
                        break;
                    // Any other code is reported as an invalid file.
                    default:
                        //無効なファイルです
                        Common.dispWarning(Properties.Resources.WarnMsg_IllegalFile);
                        break;
                }
                return (iRet);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the form's state after a partial setup is
                // left as it is.
                MessageBox.Show(ex.Message);
                return (-1);
            }
        }

        /// <summary>
        /// 最終エラー情報の項目有効無効
        /// </summary>
        private void lastErrorToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Each entry is enabled only when the active function code form holds that kind of
            // error information.
            if (IsActive_FuncCodeForm())
            {
                VGX_LOADER.FuncCodeForm frm = (VGX_LOADER.FuncCodeForm)ActiveMdiChild;
                communicationToolStripMenuItem.Enabled = frm.HasCommErrInfo;
                functionCodeImportToolStripMenuItem.Enabled = frm.HasImportErrInfo;
                fileInfomationToolStripMenuItem.Enabled = frm.HasExchangeErrInfo;
            }
            else
            {
                // With no function code form active all three entries are disabled, so their click
                // handlers are not reached from the menu in that state.
                communicationToolStripMenuItem.Enabled = false;
                functionCodeImportToolStripMenuItem.Enabled = false;
                fileInfomationToolStripMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// 通信エラー出力
        /// </summary>
        private void communicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Writes the communication errors of the active function code form to CSV; with no
            // such form the click does nothing.
            if (IsActive_FuncCodeForm())
            {
                VGX_LOADER.FuncCodeForm frm = (VGX_LOADER.FuncCodeForm)ActiveMdiChild;
                frm.OutputCommErrListToCsv();
            }
        }
        /// <summary>
        /// インポートエラー出力
        /// </summary>
        private void functionCodeImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for import errors.
            if (IsActive_FuncCodeForm())
            {
                VGX_LOADER.FuncCodeForm frm = (VGX_LOADER.FuncCodeForm)ActiveMdiChild;
                frm.OutputImportErrListToCsv();
            }
        }
        /// <summary>
        /// ファイル入出力エラーの出力
        /// </summary>
        private void fileInfomationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for file exchange errors.
            if (IsActive_FuncCodeForm())
            {
                VGX_LOADER.FuncCodeForm frm = (VGX_LOADER.FuncCodeForm)ActiveMdiChild;
                frm.OutputExchangeErrListToCsv();
            }
        }

        /// <summary>
        /// AddinSetting.xmlを更新する
        /// </summary>
        /// <param name="inAddinPath">AddinSetting.xmlのパス</param>
        internal void UpdateAddinFile(string inAddinPath)
        {
            // The dialog receives its own List instance built from MODELS_Data.GetList(), together
            // with the path given by the caller.
            using (VGX_LOADER.FormSource.MainForm.Dialog.Dialog_AddinParam frm = new VGX_LOADER.FormSource.MainForm.Dialog.Dialog_AddinParam(new List<Class.ModelsInfo>(VGX_LOADER.Class.MODELS_Data.GetList()), inAddinPath))
            {
                // The dialog is owned by this form, and only OK leads to a reload.
                if (DialogResult.OK == frm.ShowDialog(this))
                {
                    // The reload always reads AddinSetting.xml from the user application folder,
                    // not from inAddinPath.
                    VGX_LOADER.Class.MODELS_Data.FromFile(Common.GetUserAppDir(System.IO.Path.Combine("Add-IN", "AddinSetting.xml")));
                }
            }
        }
    }
}
