/*
 * Partial main window of an MDI application that hosts function-code, real-time trace and
 * customizable-logic child forms and routes menu and toolbar commands to whichever child is
 * active. Startup helpers wire hover handlers onto every menu and toolbar item, fill the
 * recent-file entries, enable the feature menus and start the online/alarm timers plus a
 * background connection-check thread whose UI culture comes from XLoader.ini or the language
 * setting. File, view, window and mode handlers each check which child is active
 * (IsActive_FuncCodeForm and similar) before casting ActiveMdiChild, so a command does nothing
 * when the wrong kind of child has focus. The native API wrappers getCheck and getCheckInterval
 * read their values through pointers in unsafe blocks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Globalization;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Threading;
using VGX_LOADER.FormSource.TrialRunForm;
using WeifenLuo.WinFormsUI.Docking;
using VGX_LOADER.Properties;
using VGX_LOADER.FormSource.MainForm.SettingFile;

namespace VGX_LOADER
{
    /// <summary>
    ///     
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Upper bound of 32 connections; the value is fixed at compile time and nothing in this
        /// part of the class changes it.
        /// </summary>
        private const int LIM_LOADER_CONNECTION_MAX_NUM = 32;

        /// <summary>
        /// Online-state codes run from 0 to 3 and are compared as plain ints, so a state value
        /// outside 0..3 matches none of these constants.
        /// </summary>
        private const int ONL_INV_STATE_UNKNOWN    = 0;
        private const int ONL_INV_STATE_ERROR      = 1;
        private const int ONL_INV_STATE_ONLINE     = 2;
        private const int ONL_INV_STATE_ONLINE_P   = 3;

        /// <summary>
        /// Status bit flags are tested one at a time with bitwise AND, so several can be set
        /// together; for example a status byte of 0x03 carries both the alarm bit (0x01) and the
        /// driving bit (0x02).
        /// </summary>
        private const int LCC_INV_STATUS_ALARM          = 0x01;
        private const int LCC_INV_STATUS_DRIVING        = 0x02;
        private const int LCC_INV_STATUS_PROCESSING     = 0x04;
        private const int LCC_INV_STATUS_DRIVE_OPERATION = 0x08;
        private const int LCC_INV_STATUS_SPEED_SETTING = 0x10;
        /// <summary>
        /// The communication-error flag is a three-bit mask (0x20|0x40|0x80 = 0xE0), so (status
        /// &amp; LCC_INV_STATUS_COMM_ERR) != 0 is true when any of the top three bits is set; for
        /// 0x41 the AND gives 0x40, which is non-zero.
        /// </summary>
        private const int LCC_INV_STATUS_COMM_ERR       = (0x20 | 0x40 | 0x80);

        /// <summary>
        /// Background thread built and started in ConnectCheckTimerInit to run
        /// GetConnectCheck_SubThread; it stays null until that method runs.
        /// </summary>
        Thread threadConnectionCheck = null;
        /// <summary>
        /// Connection API object, also created in ConnectCheckTimerInit just before the toolbar
        /// check state is read and the timers start.
        /// </summary>
        FormSource.ConnectionForm.ConnectionApi connectData = null;
        /// <summary>
        /// Index of the inverter currently in use; it starts at 0.
        /// </summary>
        int m_nInvIndex = 0;
        FormSource.ConnectionForm.ConnectViewDataLine currentConnect;

        /// <summary>
        ///     
        /// </summary>
        /// <returns></returns>
        public bool getCheck()
        {
            // Starts as false, so the method returns false if the native call does not write
            // through the pointer.
            bool is_valid = false;
            unsafe
            {
                // The native call writes its result through a pointer to the local, so this block
                // needs the project to build with unsafe code enabled.
                API.Loader_Com_ConectCheckGet(&is_valid);
            }
            return is_valid;
        }

        /// <summary>
        ///     
        /// </summary>
        /// <returns></returns>
        public int getCheckInterval()
        {
            // Starts at 0, so 0 comes back if the native getter leaves the value untouched;
            // callers treating the result as a period should expect 0 as a possible value.
            int interval = 0;
            unsafe
            {
                // The interval is filled in by the native library through the address of the
                // local; no range check is applied to what it writes.
                API.Loader_Com_ConectCheckIntervalGet(&interval);
            }
            return interval;
        }
        /// <summary>
        /// Flag guarding the connection check; it starts unlocked (false).
        /// </summary>
        bool isLockedConnectionCheck = false;

        /// <summary>
        ///     [へ񓯊烁bZ[W
        /// </summary>
        private const string ILM_RT_CONTINUANCE_PROCESSING
            = "他機能がインバータと通信している可能性があります。\n" +
              "この状態でモニタを開始すると、データの取りこぼしが発生します。\n" +
              "モニタを開始しますか？";

        //@LFrenic-LoaderAv[hЂ
        int make_func_cnt;

        //cO[LR}h[Ӎs
        private void ToolBarEventInit()
        {
            // Hover handlers are attached to every toolbar item, including items nested in
            // drop-downs, through the recursive AddMouseEvent.
            AddMouseEvent(ToolStrip.Items);
        }

        /// <summary>
        ///     [Jn
        /// </summary>
        private Bitmap Toolbar_bmp = null;

        /// <summary>
        ///     ItBZbg
        /// </summary>
        private VGX_Dialog.Dialog_Opening opForm = null;

        /// <summary>
        ///     j[[Hbg
        /// </summary>
        private void MainMenuEventInit()
        {
            // MenuDeactivate fires when the whole menu closes, so the status label is cleared even
            // if the pointer never raised MouseLeave on the last item.
            menuStrip.MenuDeactivate += ClearInformationToStatusLabelAtMouseLeaveMenu;
            // The same recursive hookup as the toolbar, so every submenu level shows its hint text
            // on hover.
            AddMouseEvent(menuStrip.Items);
        }

        /// <summary>
        ///     ڑmF҂boxːԂ̎擾(TimerEvent)
        /// </summary>
        private void ConnectCheckTimerInit()
        {
            // The connection API object is created before anything else so that it exists once the
            // timers start firing.
            connectData = new FormSource.ConnectionForm.ConnectionApi();
            // The toolbar toggle mirrors the native connection-check flag read through getCheck at
            // startup.
            ConnectedCheck_ToolStripButton.Checked = getCheck();
            timerOnline.Interval = 1000;//ʋԊu"1秒"
            // The online timer's 1000 ms interval is set just before Start; the alarm timer keeps
            // the interval set on the component.
            timerOnline.Start();
            timerAlarm.Start();

            // The thread is created here but started only at the end, after its UI culture has
            // been set.
            threadConnectionCheck = new Thread(new ThreadStart(GetConnectCheck_SubThread));
            string name = "";
            // The selected language becomes the active language setting before the INI lookup, so
            // the lookup key is the newly selected code.
            MainSetting.Default.Language = MainSetting.Default.SelectLanguage;
            // XLoader.ini is read from the application's startup folder, not the current working
            // directory.
            CIniReadCustom ConfigFile = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            // Looks up the current language code (for example "ja") as a key in the Language
            // section; a non-empty value is used directly as the culture name.
            string lang = ConfigFile.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);
            // Only an empty INI value falls through to the built-in mapping below.
            if( lang != "" )
            {
                name = lang;
            }
            else
            {
                // Built-in mapping: "ja" gives ja-JP, "us" gives en, and any other code gives en
                // and also rewrites the stored language to "en", so an unknown code such as "de"
                // is normalised.
                switch (MainSetting.Default.Language)
                {
                    case "ja":
                        name = "ja-JP";
                        break;
                    case "us":
                        name = "en";
                        break;
                    default:
                        name = "en";
                        MainSetting.Default.Language = "en";
                        break;
                }
            }
            // The culture must be set before Start so that resources loaded on the worker thread
            // use it; the CultureInfo constructor throws if the INI supplies a name it does not
            // recognise, and the true argument lets user overrides of that culture apply.
            threadConnectionCheck.CurrentUICulture = new CultureInfo(name, true);
            // The thread starts only after the timers are already running.
            threadConnectionCheck.Start();
        }

        /// <summary>
        ///     CGɑ΂ăCxg֘AtB
        /// </summary>
        /// <param name="items">CxgnihǉΏە</param>
        private void AddMouseEvent(ToolStripItemCollection items)
        {
            // Each item gets both MouseEnter and MouseLeave handlers; calling this again on the
            // same collection would attach them a second time, because events stack.
            foreach (ToolStripItem item in items)
            {
                item.MouseEnter += DispInformationToStatusLabelAtMouseEnterMenu;
                item.MouseLeave += ClearInformationToStatusLabelAtMouseLeaveMenu;

                // Drop-down items (menu items and drop-down buttons) have their own item
                // collections, so recursion reaches submenus at any depth.
                if (item is ToolStripDropDownItem)
                {
                    AddMouseEvent(((ToolStripDropDownItem)item).DropDownItems);
                }
            }
        }

        /// <summary>
        /// ŏIJn
        /// </summary>
        private void LatestFileInit()
        {
            // The parent recent-file menu starts out available, and that value is then passed
            // through the chain below.
            LatestFile_ToolStripMenuItem.Available = true;

            // Each LatestFileSet call receives the parent's current Available value and its result
            // replaces it, so the parent's final visibility is whatever the sixth call returns
            // after the chain; the prefixes "&1 " to "&6 " give each entry a keyboard mnemonic.
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile1_toolStripMenuItem, MainSetting.Default.LatestFile_1, LatestFile_ToolStripMenuItem.Available, "&1 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile2_toolStripMenuItem, MainSetting.Default.LatestFile_2, LatestFile_ToolStripMenuItem.Available, "&2 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile3_toolStripMenuItem, MainSetting.Default.LatestFile_3, LatestFile_ToolStripMenuItem.Available, "&3 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile4_toolStripMenuItem, MainSetting.Default.LatestFile_4, LatestFile_ToolStripMenuItem.Available, "&4 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile5_toolStripMenuItem, MainSetting.Default.LatestFile_5, LatestFile_ToolStripMenuItem.Available, "&5 ");
            LatestFile_ToolStripMenuItem.Available = LatestFileSet(LatestFile6_toolStripMenuItem, MainSetting.Default.LatestFile_6, LatestFile_ToolStripMenuItem.Available, "&6 ");
        }

        /// <summary>
        ///     Ă閶̋@\o^sA
        ///     o^ۑꂽŒlɂÂăt@NVȒʂ`悷B
        ///     _@\o^CCbZ[WɂătH[ɃZbg
        ///     g@w肷̓ItB
        /// </summary>
        private void GetConnectInfo()
        {
            // The connection document is used only to load connection info and is disposed
            // straight after.
            ConnectDoc cdoc = new ConnectDoc();
            cdoc.getConnectInfo();
            cdoc.Dispose();

            // The main document stays alive until the end of the method, where it is disposed
            // after the menus have been updated.
            MainDoc mdoc = new MainDoc();
            mdoc.getSettingInfo();

            bool FunkEna,RealEna,HistEna,TBEna;

            // All four feature flags are fixed at true here, so the settings loaded above do not
            // change which menus are enabled.
            FunkEna = true;
            RealEna = true;
            HistEna = true;
            TBEna   = true;


            // Each feature flag is written to the saved settings and to both its toolbar button
            // and its menu item so the two stay in step.
            MainSetting.Default.FuncCodeEnable      = FunkEna;
            FuncCode_ToolStripButton.Enabled        = FunkEna;
            FuncCodeSet_ToolStripMenuItem.Enabled   = FunkEna;


            MainSetting.Default.RealTraceEnable = RealEna;
            RealTime_ToolStripMenuItem.Enabled  = RealEna;
            RealTime_ToolStripButton.Enabled    = RealEna;

            MainSetting.Default.HistTraceEnable = HistEna;
            Historical_ToolStripMenuItem.Enabled= HistEna;
            Historical_ToolStripButton.Enabled  = HistEna;

            MainSetting.Default.TraceBackEnable = TBEna;
            TraceBack_ToolStripMenuItem.Enabled = TBEna;
            // The trace-back button is set disabled regardless of TBEna, while the trace-back menu
            // item follows the flag.
            TraceBack_ToolStripButton.Enabled   = false;

            // Disposed only after the settings and menus have been updated from it.
            mdoc.Dispose();
        }

        /// <summary>
        ///     WXgLɏĂƂĂC[WJɃʂ擾ƂŁA
        ///     CXg[[gLʂԂB(NEő16ӂߌŚlԂ?)
        /// </summary>
        private string GetInstallRegistKey()
        {
            // Returns a fixed subkey path under SOFTWARE; it is relative, so it must be opened
            // from a registry hive such as LocalMachine.
            return "SOFTWARE\\TALVINIA VFD\\VFD PriraLio";
        }

        /// <summary>
        ///     WXgLɏĂƂĂC[WJɃʂ擾ƂŁA
        ///     AvP[V𔻕ʂ邽߂̒lԂB
        /// </summary>
        private string GetInstallApplicatioName()
        {
            // The returned name ends in a newline, so any exact comparison against it has to
            // include that trailing "\n".
            return "VFD PriraLio\n";
        }


        //-------------------------------------------------------
        // CloseҊE
        //-------------------------------------------------------
        public System.Drawing.Printing.PageSettings PageSettings
        {
            // Returns the stored page settings as they are, including null if none was ever
            // assigned.
            get
            {
                return _pageSettings;
            }
            set
            {
                // No validation or copying is done; the caller's object itself is kept.
                _pageSettings = value;
            }
        }

        /// <summary>
        /// Printer settings follow the same plain get/set pattern as PageSettings, over the
        /// _printerSettings field.
        /// </summary>
        public System.Drawing.Printing.PrinterSettings PrinterSettings
        {
            get
            {
                return _printerSettings;
            }
            set
            {
                _printerSettings = value;
            }
        }
        #region [main_menu_file]
        #region [main_menu_file_SaveAs_ToolStripMenuItem]
        /// <summary>
        ///     ftHgR[hȊOJĂƂ
        ///         ĖɌĂubNWԂɂ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveAsToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Each of the three child kinds is checked in its own if block, so the handler acts
            // only on the kind of child that is active.
            if( this.IsActive_FuncCodeForm() )
            {
                FuncCodeForm activeChild = (FuncCodeForm)ActiveMdiChild;
                // Validation failure aborts before any save dialog is shown.
                if (!activeChild.Validate(false))
                {
                    return;
                }
                // The rename below runs only when FileSaveToName reports success, so a cancelled
                // dialog leaves the name and title unchanged.
                if( activeChild.FileSaveToName() )			// Ĺu Ă... vCAO O̕ۑs
                {

                    // The file name is the last segment after splitting on backslashes; for
                    // C:\work\drive.dat it is drive.dat.
                    string[] Path_Name = activeChild.SaveFilePath.Split('\\');
                    // IsSaveFile is set to false after a successful save-as.
                    activeChild.IsSaveFile = false;
                    activeChild.FuncCodeName = Path_Name[Path_Name.Length - 1];
                    // The main window title is rebuilt from a fixed prefix plus the new file name.
                    this.Text = this.Text = "FRENIC Loader - " + activeChild.FuncCodeName;

                }
            }

            if( this.IsActive_RealTimeTrace() )
            {
                ( (RealTimeTraceForm)this.ActiveMdiChild ).TraceSaveAs( false );
            }
            // Customizable-logic forms are fetched through GetActivateCustomizableLogicForm
            // instead of a direct cast of ActiveMdiChild.
            if ( this.IsActive_CustomizableLogicForm() )
            {
                CustomizableLogicForm frm = this.GetActivateCustomizableLogicForm();
                frm.SaveAs();
            }
        }
        #endregion    // [main_menu_file_SaveAs_ToolStripMenuItem]

        #region [main_menu_file_CsvExport_ToolStripMenuItem]
        /// <summary>
        ///     CSVo͏iujtiujtiՃtH[}bg[XLOADERق݊v͂܂iՂ΁A̓_fBXFQ[NXgAbvΉՂ΁B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CsvExport_ToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Only function-code children can export CSV; any other active child makes this
            // handler do nothing.
            if( this.IsActive_FuncCodeForm() )
            {
                string infoMessage;
                FuncCodeForm activeFuncForm = (FuncCodeForm)this.ActiveMdiChild;
                // When the communication-error tree node is selected, only the error list is
                // exported, and the handler returns without the general export below.
                if( activeFuncForm.LET_IsTreeCommErrSelected() )
                {			// CXg[o͎m
                    infoMessage	= Resources.InfoMsg_ExportCommError;
                    if( Common.dispInfoOKCancel( infoMessage ) != DialogResult.OK )
                    {
				        return;
				    }
                    // Only the ERRDLG_CSV_ERROR result shows a warning; any other result is
                    // treated as done.
                    if( activeFuncForm.SaveCommErrListToCsv() == FuncCodeForm.ERRDLG_CSV_RESULT.ERRDLG_CSV_ERROR )
                        Common.dispWarning(Resources.WarnMsg_FailureExport);

                    return;
                }
                else if(activeFuncForm.LET_IsTreeFuncCompareSelected())
                {
                    infoMessage = Resources.InfoMsg_ExportCommError;
                }
                else
                {
                    infoMessage	= Resources.WarnMsg_ExportViewInfo;
                }

                // Cancelling the confirmation aborts before any file is written.
                if( Common.dispInfoOKCancel( infoMessage ) != DialogResult.OK )
                {
				    return;
				}

                // CsvExport returns false on failure, which is reported with a warning.
                if (!activeFuncForm.CsvExport())
                {
                    Common.dispWarning(Resources.WarnMsg_FailureExport);
                }
            }
        }
        #endregion      // [main_menu_file_CsvExport_ToolStripMenuItem]

        #region [main_menu_file_CsvImport_ToolStripMenuItem]
        /// <summary>
        ///     CSVo͏i[XLOADERق݊v͂܂iՂ΁A̓_fBXFQ[NXgAbvΉՂ΁B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CsvImport_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Import needs an active function-code child; otherwise the handler returns before any
            // dialog is shown.
            if ( !this.IsActive_FuncCodeForm() )
            {
                return;
            }

            // t@Copt_CAO OT
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Opens in the last import/export folder when one is stored, and otherwise in the
            // user's Personal (documents) folder.
            openFileDialog.InitialDirectory = MainSetting.Default.FuncImportExportDir != null ? MainSetting.Default.FuncImportExportDir : Environment.GetFolderPath( Environment.SpecialFolder.Personal );
            openFileDialog.Filter = Resources.OpenDlg_Filter_CSV_Files_Name + Resources.OpenDlg_Filter_CSV_Files_Filter;
            // The FileOk handler can cancel the dialog's acceptance of the chosen path before
            // ShowDialog returns.
            openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler( Common.IsSaveFilePathFileOkHandler );
            if( openFileDialog.ShowDialog( this ) == DialogResult.OK )
            {
				// The extension is taken as the text after the last dot; for report.v2.CSV the
				// split gives CSV.
				string[] strSplit		= openFileDialog.FileName.Split( '.' );				// VX[csv`F'.'łt@Cp X[̋r|̃p
				string strExt			= strSplit[strSplit.Length - 1];					// VX[cԂłt@Cg
                string path = Path.GetExtension(openFileDialog.FileName);//t@C̊g qϓɊi[
                // The comparison ignores case, so .CSV and .csv are both accepted; any other
                // extension shows the import-failure warning instead.
                if (strExt.Equals("csv", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The folder is remembered only when the import succeeds.
                    if (FuncCodeForm_CsvImport(openFileDialog.FileName) == true)
                    {
                        int paresCount = 0;
                        string InitialDir = "";
                        strSplit = openFileDialog.FileName.ToString().Split('\\');
                        // Rejoins every path segment except the file name, each followed by a
                        // backslash; C:\data\fc.csv yields C:\data\ with a trailing separator.
                        for(paresCount = 0;paresCount < strSplit.Length - 1;paresCount++){
                            InitialDir += strSplit[paresCount] + "\\";
                        }
                        MainSetting.Default.FuncImportExportDir = InitialDir;
                    }
                }
                else
                {
                    Common.dispWarning(Resources.WarnMsg_FailureImport);
                }
            }
        }
        #endregion     // [main_menu_file_CsvImport_ToolStripMenuItem]

        #region [main_menu_file_Close_ToolStripMenuItem]
        /// <summary>
        ///     CN[YTu[jAՃtH[ؑւȂ?_fBXFQ[NXgAbvΉՂ΁B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_ToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // With no active child there is nothing to close, so the handler returns.
            if( this.ActiveMdiChild == null )
                return;
            this.ActiveMdiChild.Close();
        }
        #endregion      // [main_menu_file_Close_ToolStripMenuItem]

        #region [main_menu_file_Exit_toolsStripMenuItem]
        /// <summary>
        ///     IjAՈO̖Closeҏ??_fBXFQ[NXgiՂȂ?
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitToolsStripMenuItem_Click( object sender, EventArgs e )
        {
            // The flag is set before Close() so it is already true when the form's closing events
            // run.
            m_TryForceClose = true;
            Close();
        }
        #endregion      // [main_menu_file_Exit_toolsStripMenuItem]
        #endregion     // [main_menu_file]

        #region [main_menu_view]
        /// <summary>
        ///     C[j[`F bNAЂĂ̂\\?
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Toolbar visibility follows the menu item's checked state after the click.
            ToolStrip.Visible = this.Main_ToolStripMenuItem.Checked;
        }

        /// <summary>
        ///     Xe[^XՈ??_fBXFQ[NXgiB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatusBarToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The online and alarm indicators are plain Labels, not items of statusStrip, so they
            // are hidden and shown separately to match the status bar.
            statusStrip.Visible				= this.StatusBar_ToolStripMenuItem.Checked;
            label_info.Visible				= this.StatusBar_ToolStripMenuItem.Checked;

            label_OnlineStatus.Visible		= this.StatusBar_ToolStripMenuItem.Checked;
            label_AlarmStatus.Visible		= this.StatusBar_ToolStripMenuItem.Checked;
        }
        #endregion     // [main_menu_view]

        #region [main_menu_window]
        /// <summary>
        ///     
        /// </summary>
        /// <param name="formName">t@NV</param>
        /// <returns></returns>
        private int getNewFormNumber( string formName )
        {
            // Starting at 1 means the result is never below 2; with no other window of this name
            // the new number is 2.
            int newNumber = 1;			//Vml   
            //鐔V̊Jnl1Ƃ

            foreach (Form childForm in MdiChildren)
            {
                // Only function-code children take part in the numbering; other child kinds are
                // skipped.
                if (childForm is FuncCodeForm)
                {
                    FuncCodeForm funcCodeForm = (FuncCodeForm)childForm;    //pp

                    // Windows are matched by FormName, so each file's windows are numbered
                    // independently.
                    if( formName == funcCodeForm.FormName )			//rW[iҏ̃t@Ŕrj
                    {
                        // Keeps the highest number found; with windows numbered 1 and 3 the loop
                        // ends at 3.
                        int nameNumber = funcCodeForm.FormNumber;	//݊Jԍ]
                        //ސVԍ͈
                        if( newNumber < nameNumber )
                        {
                            newNumber = nameNumber;
                        }
                    }
                }
            }
            // Returns one above the highest number found, so windows 1 and 3 give 4; gaps left by
            // closed windows are not reused.
            return newNumber + 1;		//ސFVԍ͉llł錻_LԍŒv
        }

        /// <summary>
        ///     VEBhEJՈO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewWindowToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // A new window is refused while any child is tracing, and also when IsFuncFormCanOpen
            // says no function-code form may be opened.
            if (this.IsChildTracing())
            {
                Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                return;
            }
            if (!this.IsFuncFormCanOpen())
            {
                Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }


            // The wait cursor is shown while the new window is being built.
            Cursor.Current = Cursors.WaitCursor;

            // The cast assumes the active child is a function-code form; no type check is done
            // here before it.
            FuncCodeForm getForm = (FuncCodeForm)ActiveMdiChild;

            // A source window still numbered 0 becomes window 1 and has its title reset, so both
            // windows carry numbers once the copy opens.
            if (getForm.FormNumber == 0)
            {
                //0͈̏O̎鑐
                //VKuNIvȂAŏ鑐
                //1Ԗڂ
                getForm.FormNumber = 1;

                //Z Ȃ̂
                //ZbZbg^Cgl
                getForm.Text = getForm.FormTitle;
            }

			// Activated is subscribed before the form is shown, so the menu switch also runs on
			// its first activation.
			FuncCodeForm childForm = new FuncCodeForm();
            childForm.Activated += ChangeMenu_FuncCodeFormActive;

			//t@C疼̃R[hZbg

			childForm.FormName = getForm.FormName;

			//t@CԂ̃R[hZbg

            childForm.FormNumber = getNewFormNumber(getForm.FormName);

			//NZbg

            childForm.NKisyu = getForm.NKisyu;

			//dZbg

            childForm.NVolt = getForm.NVolt;

			//e

            childForm.NCapa = getForm.NCapa;

			//sLXbg

            childForm.NInitSetVal = getForm.NInitSetVal;


			//oot̕ۑ悶Zbg

			childForm.SaveFilePath = getForm.SaveFilePath;

			//IfԍZbg

			childForm.NAmpNo = getForm.NAmpNo;

            childForm.CustomizableOnly = getForm.CustomizableOnly;

			// A return of -1 means the copy failed; the unshown form is disposed and the handler
			// returns before it becomes an MDI child.
			if( childForm.CreateNewWindow( getForm ) == -1 )
			{
				childForm.Dispose();
                childForm = null;
				return;
			}
			// Setting MdiParent before Show makes the form open inside this window.
			childForm.MdiParent = (System.Windows.Forms.Form)this;
			childForm.Show();

            // The cursor is restored after the new window is shown.
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        ///     Jek??_fBXFQ[NXgִiՂ΁B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CascadeToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Cascade and the tile and arrange handlers below only call LayoutMdi; they do not
            // check whether any children are open.
            this.LayoutMdi( MdiLayout.Cascade );
        }

        /// <summary>
        ///     dJ  ̏㉺ɕ\B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TileVerticalToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Applies the vertical tiling layout to the open children.
            this.LayoutMdi( MdiLayout.TileVertical );
        }

        /// <summary>
        ///     lJvpՂ̍EɕY\B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TileHorizontalToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Applies the horizontal tiling layout to the open children.
            this.LayoutMdi( MdiLayout.TileHorizontal );
        }

        /// <summary>
        ///     A C R ?? C t@CE؁E΍~̓nbV??_fBXFQ[NXgiՂΐ؂肦łB
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ArrangeIconsToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // ArrangeIcons lines up minimised children only; windows that are not minimised are
            // left in place.
            this.LayoutMdi( MdiLayout.ArrangeIcons );
        }
        #endregion     // [main_menu_window]

        #region [main_menu_configurationsetting]
        /// <summary>
        ///     ȉpRj[?
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EasyMenuToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // The click is passed straight to EasyMenuForm_Making with no trace or open-form
            // checks.
            EasyMenuForm_Making();
        }

        /// <summary>
        ///     Z_CAO֑??_fBXFQ[NXgiՂ΁B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommunicationSettingCToolStripMenuItem_Click( object sender, EventArgs e )
        {
            // Opens the communication dialog through openCommunicationDialog.
            openCommunicationDialog();
        }
        #endregion     // [main_menu_configurationsetting]

        #region [main_menu_functioncode]
        /// <summary>
        ///     @\R[h_CAO֑??_fBXFQ[NXgiՂ΁B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FuncCodeSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same guards as opening a new window: no tracing child, and IsFuncFormCanOpen must
            // allow another function-code form.
            if (this.IsChildTracing())
            {
                Common.dispWarning(Resources.WarnMsg_TraceRunningStart);
                return;
            }
            if (!this.IsFuncFormCanOpen())
            {
                Common.dispWarning(Resources.WarnMsg_FunccodeOpenDialog);
                return;
            }

            // The touch-panel setting decides which builder runs; the inverter path passes true
            // boxed as an Object.
            if (MainSetting.Default.TouchPanelFlg == false)
            {
                this.FuncCodeForm_Making_Inv((Object)true);
            }
            else
            {
                this.FuncCodeForm_Making_TouchPanel(true);
            }
        }
        #endregion     // [main_menu_functioncode]
        #region [VGX/VG5oݒstH[]
        /// <summary>
        ///     VGXztH[
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VGXMode_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //dZbg
            if (GetVGXModeValue() == 0)
            {
                //셯ԂȂ???
                return;
            }
            //oZbg
            SetVGXModeValue(0);

            //oɐ?_Am?FɂȂȂ?
            if (GetVGXModeValue() == 1)
            { 
                // The checks follow the mode value read back after the set, not the requested
                // value, so the menu shows the mode that is actually in effect.
                VG5Mode_ToolStripMenuItem.Checked = true;
                VGXMode_ToolStripMenuItem.Checked = false;
            }else{
                // Any read-back value other than 1 is shown as VGX mode.
                VGXMode_ToolStripMenuItem.Checked = true;
                VG5Mode_ToolStripMenuItem.Checked = false;
            }
           
        }

        /// <summary>
        ///     VG5ztH[
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VG5Mode_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //dZbg
            if (GetVGXModeValue() == 1)
            {
                //셯ԂȂ???
                return;
            }
            //oZbg
            SetVGXModeValue(1);
            //oɐ?_Am?FɂȂȂ?
            if (GetVGXModeValue() == 1)
            {
                // Mirror of the VGX handler: 1 is requested, and the checks again follow the
                // read-back value.
                VG5Mode_ToolStripMenuItem.Checked = true;
                VGXMode_ToolStripMenuItem.Checked = false;
            }
            else
            {
                // Any read-back value other than 1 is shown as VGX mode.
                VGXMode_ToolStripMenuItem.Checked = true;
                VG5Mode_ToolStripMenuItem.Checked = false;
            }
        }
        #endregion

        #region [VGX_LOADER.cs]
        /// @Vۑς݃Jo̎擾ėp
        private const string INI_SECTION_CUSTOM_CSV = "SplitFuncCode";
     
        /// <summary>
        /// INI key paired with the SplitFuncCode section name above.
        /// </summary>
        private const string INI_KEY_CUSTOM_CSV = "SheetOutput";

        /// <summary>
        /// Limit of 20 function-code forms, fixed at compile time.
        /// </summary>
        private const int MAX_FUNCFORM_COUNT = 20;

        /// @Xe[^XRg[̕WLXg
        bool m_bEnableCustomCSV = false;

        #endregion

        #region [MainForm.cs]
        /// <summary>
        ///     INIϐ`
        /// </summary>
        private const string INI_XLOADER_PATH = @"XLoader.ini";
        /// <summary>
        /// Section name for the per-language culture lookup done in ConnectCheckTimerInit.
        /// </summary>
        private const string INI_SECTION_LANGUAGE = @"Language";

        /// <summary>
        ///     
        /// </summary>
        private const string INI_SECTION_FuncFS = @"FuncFS";
        /// <summary>
        ///     pf[^ FuncFS
        /// </summary>
        private const string INI_Value_FNL = @"FNL";
        /// <summary>
        ///     pf[^ FuncFS
        /// </summary>
        private const string INI_Value_FBL = @"FBL";

        /// <summary>
        ///     USB/RTU他機能メユーの表示フラグ、trueの場合のみメニューに表示る
        /// </summary>
        private bool UsbRtuTP = false;
        #endregion

        #region [VGX_LOADER.Date.cs]

        /// <summary>
        ///     ファイルオープンエラーのダイアログを表示させるのかどうか
        /// </summary>
        private bool m_bShowFileOpenErrorMessage = true;


        /// <summary>
        ///     ŏIajiݒmjAS}G
        /// </summary>
        private const int MaxLinkFiles = 3;
        #endregion

        #region [\\]
        /// <summary>
        /// Debug timing list, paired with the debug message list below.
        /// </summary>
        private List<int> m_DebugTime;
        private List<string> m_DebugMsg;
        /// <summary>
        /// Set to true by the Exit menu handler just before Close() is called.
        /// </summary>
        private bool m_TryForceClose;

        /// <summary>
        ///     VKJptO
        /// </summary>
        public bool flgMain = false;

        /// <summary>
        /// FBVXV
        /// </summary>
        public bool flgMainDecryptErr = false;

        /// <summary>
        ///     ʐMޔԍ ʐM^CvԋpTuNXŎǗڂɕύX܌Ό•‰
        /// </summary>
        private int nType;

        /// <summary>
        ///     Trace.h֗p̒ʐMfoCXLL?Trace.csSFuniT
        /// </summary>
        private CommunicationViewData dataComm;
        private CommunicationAPI DLL_API;

        /// <summary>
        /// 0x0010 is the standard Win32 WM_CLOSE message code.
        /// </summary>
        public const int WM_CLOSE = 0x0010;//IbZ[W
        #endregion

        /// <summary>
        /// Container for designer components such as the timers and tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem PageSetup_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem File_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem New_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Open_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Save_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveAs_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Print_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintPreview_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Exit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem View_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolBar_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StatusBar_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Window_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CasCadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TileVertical_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ArrangeIcons_ToolStripMenuItem;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.ToolStripMenuItem Menu_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EasyMenu_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetUp_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CommSet_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator9;
        private System.Windows.Forms.ToolStripButton New_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem TileHorizontal_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Help_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Search_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem About_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Trace_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RealTime_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Historical_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MultiMonitor_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DrivingMonitor_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FuncCodeSet_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TrialRun_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem Option_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem ConnSearch_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem Language_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Japanese_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem English_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem Close_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem LatestFile_ToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.ToolStripMenuItem Main_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Edit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Returns_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InitialValue_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Retrieval_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton Open_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Save_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Exit_ToolStripButton;
        private System.Windows.Forms.ToolStripButton EasyMenu_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Copy_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Putting_ToolStripButton;
        /// <summary>
        /// Its checked state is first loaded from getCheck in ConnectCheckTimerInit.
        /// </summary>
        private System.Windows.Forms.ToolStripButton ConnectedCheck_ToolStripButton;
        private System.Windows.Forms.ToolStripButton ConnectedRetrieval_ToolStripButton;
        private System.Windows.Forms.ToolStripButton ConnectSet_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Version_ToolStripButton;
        private System.Windows.Forms.ToolStripButton FuncCodeRetrieval_ToolStripButton;
        private System.Windows.Forms.ToolStripButton FuncCode_ToolStripButton;
        private System.Windows.Forms.ToolStripButton RealTime_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Historical_ToolStripButton;
        private System.Windows.Forms.ToolStripButton MultiMonitor_ToolStripButton;
        private System.Windows.Forms.ToolStripButton OprMonitor_ToolStripButton;
        private System.Windows.Forms.ToolStripButton TestOpr_ToolStripButton;
        private System.Windows.Forms.ToolStripButton ComSet_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripButton Print_ToolStripButton;
        private System.Windows.Forms.ToolStripButton PrintPreview_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Cutout_ToolStripButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel label_info;
        /// <summary>
        /// This Label and label_AlarmStatus sit outside statusStrip's items, which is why
        /// StatusBarToolStripMenuItem_Click hides them one by one.
        /// </summary>
        private System.Windows.Forms.Label label_OnlineStatus;
        private System.Windows.Forms.Label label_AlarmStatus;
        private System.Windows.Forms.ToolStripMenuItem LatestFile1_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LatestFile2_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LatestFile4_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LatestFile3_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LatestFile5_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LatestFile6_toolStripMenuItem;
        public System.Windows.Forms.ToolStripButton FuncCodeInfo_ToolStripButton;
        public System.Windows.Forms.ToolStripMenuItem FuncCodeInfo_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuConnect_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Export_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FuncCodeFont_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton TraceBack_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem TraceBack_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FuncSafe_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DateTime_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FuncCodeModeChange_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VGXMode_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VG5Mode_ToolStripMenuItem;
        /// <summary>
        /// Started in ConnectCheckTimerInit with the interval set on the component.
        /// </summary>
        private System.Windows.Forms.Timer timerAlarm;
        /// <summary>
        /// Started in ConnectCheckTimerInit with a 1000 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer timerOnline;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2;
        private TrialRunMainControl trialRunMainControl;
        private System.Windows.Forms.ToolStripMenuItem TrialRun_Drive_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TrialRun_Terminal_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_ToolStripButton;
        private TrialRunTerminalControl trialRunTerminalControl;
        private System.Windows.Forms.ToolStripButton Schedule_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem Schedule_ToolStripMenuItem;
        /// <summary>
        /// Docking panel from the WeifenLuo DockPanel Suite library.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_ToolBox_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_ToolBox_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Compare_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_FunctionCode_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_WriteToInverter_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Monitor_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Tree_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Output_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_Tree_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CustomizableLogic_Output_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_StepNo_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_U00StartStop_ToolStripButton;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_TraceMonitor_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_Search_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem Exist_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_UserFunction_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem RegionSpec_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ListEdit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CsvImport_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CsvExport_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSymbol_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSymbolPreview_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton CustomizableLogic_OnlineOperation_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem lastErrorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem functionCodeImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileInfomationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_y97Mode;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
