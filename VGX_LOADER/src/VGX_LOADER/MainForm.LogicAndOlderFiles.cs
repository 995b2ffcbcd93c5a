/*
 * Extends the MDI main window in several ways: it creates customizable logic child forms and keeps
 * their toolbar buttons and menu items in step with the active child, it converts older Loader3
 * data files into new function code editor windows, it opens dropped files, and it sets up add-ins
 * on a background worker. Both Loader3 importers follow one path: open the old file, resolve a
 * definition file next to the one API.GetDefineFilePath returns, build the function code list,
 * read u96 and u98, write the values to a temporary import file, then create a FuncCodeForm,
 * import that file and show the form. The UI-mask, toolbox-visibility and child-removal handlers
 * all funnel into updateCustomizableLogicUIMask, so any new state that affects those buttons
 * belongs there. Integer results use 0 for success and -1 for failure.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using VGX_LOADER.Properties;

namespace VGX_LOADER
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is checked before use; base.Dispose runs whether or
            // not disposing is true, so the Form's own cleanup always happens.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Making_CustomizableLogicForm
        /// <summary>
        /// Builds, but does not show, a new CustomizableLogicForm; the caller owns the form passed
        /// out. The inverter settings come either from the startup ini (bMakingDefault true, no
        /// dialog) or from the inverter selection dialog. A cancelled dialog leaves bContinue
        /// false, so the method returns false with form null.
        /// </summary>
        private bool CustomizableLogicForm_MakingNew(bool bMakingDefault, out CustomizableLogicForm form)
        {
            bool bContinue = false;
            form = null;

            CustomizableLogicInverterInfo inverterInfo =
                new CustomizableLogicInverterInfo();

            if (bMakingDefault)
            {
                // Values are copied into the fresh inverterInfo object rather than passing the
                // startup ini's Inverter object itself to the form.
                inverterInfo.CopyFrom(
                    CustomizableLogicIni.STARTUP.Inverter);

                bContinue = true;
            }
            else
            {
                // The using block disposes the dialog on both the OK and the cancel path; only
                // InverterInfo is read from it, and that read happens before disposal.
                using (CustomizableLogicInverterSelectDialog inverterDialog =
                    new CustomizableLogicInverterSelectDialog())
                {
                    if (inverterDialog.ShowDialog() == DialogResult.OK)
                    {
                        inverterInfo.CopyFrom(
                            inverterDialog.InverterInfo);

                        bContinue = true;
                    }
                    else
                    {
                        // On cancel, false is handed to Common.SetOpenErrMessageFlag, and the
                        // method returns false without creating anything.
                        Common.SetOpenErrMessageFlag(false);
                    }
                }
            }

            if (bContinue)
            {
                // The wait cursor covers only the constructor call; the using block ends the
                // cursor scope even when the constructor throws.
                using (new CommonParts.WaitCursor())
                {
                    form = new CustomizableLogicForm(
                        true, inverterInfo);
                }

                // bContinue is always true at this point, so this cleanup runs only when no form
                // came back. It releases the function code collection and forces a collection, the
                // same cleanup the MDI child-removal handler performs.
                if (!bContinue || form == null)
                {
                    if (form != null)
                    {
                        form.Dispose();
                    }
                    form = null;

                    CustomizableLogicGlobal.CloseFuncCodeCollection(
                        null);
                    GC.Collect();
                }
            }

            return bContinue;
        }

        /// <summary>
        /// Calls the path/flag overload with an empty path and true, a pairing that neither mode of
        /// the startup dialog below produces.
        /// </summary>
        public bool CustomizableLogicForm_Making_Startup()
        {
            return CustomizableLogicForm_Making(
                string.Empty, true);
        }

        /// <summary>
        /// The startup dialog's selected mode picks the overload arguments: CreateNew passes an
        /// empty path with false, and ReadFile passes the chosen file path with true. A cancelled
        /// dialog, or any other mode, leaves the result false.
        /// </summary>
        public bool CustomizableLogicForm_Making()
        {
            bool bContinue = false;

            using (CustomizableLogicStartupDialog startupDialog
                   = new CustomizableLogicStartupDialog())
            {
                if (startupDialog.ShowDialog() == DialogResult.OK)
                {
                    switch (startupDialog.SelectedMode)
                    {
                        case CustomizableLogicStartupDialog.Modes.CreateNew:
                            bContinue = CustomizableLogicForm_Making(
                                string.Empty, false);
                            break;

                        case CustomizableLogicStartupDialog.Modes.ReadFile:
                            bContinue = CustomizableLogicForm_Making(
                                startupDialog.SelectedFilePath, true);
                            break;
                    }
                }
            }

            return bContinue;
        }

        /// <summary>
        /// True when at least one MDI child is a CustomizableLogicForm whose project is not locked;
        /// the active child does not matter. The loop does not stop at the first match, but the
        /// result is the same either way. The toolbox button relies on this when no logic form is
        /// active.
        /// </summary>
        private bool IsOpen_CustomizableLogicForm()
        {
            bool bOpen = false;

            foreach (Form form in this.MdiChildren)
            {
                if (form is CustomizableLogicForm
                    && (form as CustomizableLogicForm).IsProjectLocked == false)
                {
                    bOpen = true;
                }
            }

            return bOpen;
        }

        /// <summary>
        /// Returns null both when no child is active and when the active child is some other form
        /// type, such as a FuncCodeForm.
        /// </summary>
        private CustomizableLogicForm GetActivateCustomizableLogicForm()
        {
            if (ActiveMdiChild != null && ActiveMdiChild is CustomizableLogicForm)
            {
                return (ActiveMdiChild as CustomizableLogicForm);
            }

            return null;
        }

        private bool IsActive_CustomizableLogicForm()
        {
            return (GetActivateCustomizableLogicForm() != null);
        }

        /// <summary>
        /// Recomputes the enabled and checked state of every customizable logic toolbar button.
        /// Each menu item simply copies its button's state, so the two always agree. Most buttons
        /// are disabled when the active child is not a CustomizableLogicForm.
        /// </summary>
        private void updateCustomizableLogicUIMask()
        {
            CustomizableLogicForm form =
                GetActivateCustomizableLogicForm();

            // The three save items change only while a logic form is active; if another child is
            // active they keep whatever state other code set.
            if (form != null)
            {
                Save_ToolStripButton.Enabled =
                    !form.IsProjectLocked;
                Save_ToolStripMenuItem.Enabled =
                    !form.IsProjectLocked;
                SaveAs_ToolStripMenuItem.Enabled =
                    !form.IsProjectLocked;
            }

            // With an active logic form, the toolbox button follows that form's IsToolBoxVisible.
            // With none, it is enabled if any unlocked logic form is open, for example when a
            // FuncCodeForm is in front of an unlocked logic form.
            CustomizableLogic_ToolBox_ToolStripButton.Enabled
                = (form != null)
                    ? form.IsToolBoxVisible
                    : IsOpen_CustomizableLogicForm();

            // The checked state comes from the toolbox itself through IsToolBoxVisible, so an
            // auto-hidden toolbox still shows as checked.
            CustomizableLogic_ToolBox_ToolStripButton.Checked =
                IsToolBoxVisible();

            CustomizableLogic_ToolBox_ToolStripMenuItem.Enabled =
                CustomizableLogic_ToolBox_ToolStripButton.Enabled;
            CustomizableLogic_ToolBox_ToolStripMenuItem.Checked =
                CustomizableLogic_ToolBox_ToolStripButton.Checked;

            CustomizableLogic_Tree_ToolStripButton.Enabled =
                (form != null);
            CustomizableLogic_Tree_ToolStripButton.Checked =
                (form != null)
                    ? form.ProjectWindowVisible
                    : false;

            CustomizableLogic_Tree_ToolStripMenuItem.Enabled =
                CustomizableLogic_Tree_ToolStripButton.Enabled;
            CustomizableLogic_Tree_ToolStripMenuItem.Checked =
                CustomizableLogic_Tree_ToolStripButton.Checked;

            CustomizableLogic_Output_ToolStripButton.Enabled =
                (form != null);
            CustomizableLogic_Output_ToolStripButton.Checked =
                (form != null)
                    ? form.OutputWindowVisible
                    : false;

            CustomizableLogic_Output_ToolStripMenuItem.Enabled =
                CustomizableLogic_Output_ToolStripButton.Enabled;
            CustomizableLogic_Output_ToolStripMenuItem.Checked =
                CustomizableLogic_Output_ToolStripButton.Checked;

            CustomizableLogic_FunctionCode_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanAssignFunctionCode
                    : false;
            CustomizableLogic_StepNo_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanAssignStepNo
                    : false;
            CustomizableLogic_Compare_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanShowCompareResult
                    : false;
            CustomizableLogic_WriteToInverter_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanWriteToInverter
                    : false;
            // One button handles both start and stop: while monitoring it is enabled by
            // CanStopMonitor and shown checked, otherwise it is enabled by CanStartMonitor.
            CustomizableLogic_Monitor_ToolStripButton.Enabled =
                (form != null)
                    ? (form.IsMonitoring)
                        ? form.CanStopMonitor
                        : form.CanStartMonitor
                    : false;
            CustomizableLogic_Monitor_ToolStripButton.Checked =
                (form != null)
                    ? form.IsMonitoring
                    : false;
            // This is the one button whose state comes from a static call; it does not depend on
            // which child, if any, is active.
            CustomizableLogic_U00StartStop_ToolStripButton.Enabled =
                CustomizableLogicForm.IsEnableCuslogStartStop();
            CustomizableLogic_OnlineOperation_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanBulkWriting
                    : false;
            CustomizableLogic_TraceMonitor_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanSaveOffileMonitorFile
                    : false;
            CustomizableLogic_Search_ToolStripButton.Enabled =
                ((form != null) && form.CanShowSearchDialog);
            CustomizableLogic_UserFunction_ToolStripButton.Enabled =
                (form != null)
                    ? form.CanShowUserFunctionDialog
                    : false;

            // The toolbox is switched to the active project before the lock check, so a locked
            // project is switched to and then hidden. With no active logic form, the toolbox stays
            // as it was.
            if (form != null)
            {
                m_toolBox.SwitchProject(form);
            }

            if (form != null && form.IsProjectLocked)
            {
                m_toolBox.Hide();
            }

            // Both dialogs receive the active logic form, or null when there is none.
            CustomizableLogicUserFunctionDialog.ChangeVisible(form);
            CustomizableLogicSearchDialog.ChangeVisible(form);
        }

        /// <summary>
        /// Raised by a logic form's UIMaskChange event; this handler is removed again when the form
        /// leaves the MDI client.
        /// </summary>
        private void CustomizableLogicForm_UIMaskChanged(
            object sender, EventArgs e)
        {
            updateCustomizableLogicUIMask();
        }

        /// <summary>
        /// Keeps the toolbox button and menu checks accurate when the toolbox is shown or hidden by
        /// docking actions rather than by these buttons.
        /// </summary>
        private void CustomizableLogicToolBox_VisibleChanged(
            object sender, EventArgs e)
        {
            updateCustomizableLogicUIMask();
        }

        public CustomizableLogicToolBox GetToolBoxInstance()
        {
            return m_toolBox;
        }
        #endregion

        /// <summary>
        /// Returns the MdiClient control that hosts the MDI children, or null when the form has no
        /// such control among its Controls.
        /// </summary>
        private MdiClient FindMDIClient()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is MdiClient)
                {
                    return (ctrl as MdiClient);
                }
            }

            return null;
        }

        /// <summary>
        /// Runs when a child control leaves the MDI client. The UI mask is recomputed for every
        /// removed child, while the handler detaching and memory release apply only to
        /// CustomizableLogicForm children.
        /// </summary>
        private void MainForm_MDIClient_ControlRemoved(
            object sender, ControlEventArgs e)
        {
            updateCustomizableLogicUIMask();

            CustomizableLogicForm form =
                (e.Control as CustomizableLogicForm);
            if (form != null)
            {
                // Detaches the two MainForm handlers from the departing logic form so that it
                // stops calling back into this window; each removal is wrapped on its own, so a
                // failure in the first does not skip the second.
                try
                {
                    form.Activated -=
                        new EventHandler(
                            ChangeMenu_CustomizedLogicFormActive);
                }
                catch
                {

                }

                try
                {
                    form.UIMaskChange -=
                        new CustomizableLogicForm.UIMaskChangeEventHandler(
                            CustomizableLogicForm_UIMaskChanged);
                }
                catch
                {

                }

                // Releases the shared function code collection and forces a garbage collection
                // after a logic form closes, matching the cleanup in
                // CustomizableLogicForm_MakingNew.
                CustomizableLogicGlobal.CloseFuncCodeCollection(
                    null);
                GC.Collect();
            }
        }

        /// <summary>
        /// ツールボックスが表示されているかどうか
        /// </summary>
        /// <returns>bool 表示状態判定(true:表示、false:非表示)</returns>
        public bool IsToolBoxVisible()
        {
            // Returns false when no toolbox exists. Every auto-hide dock state counts as visible
            // even while the panel is collapsed to its tab; every other dock state uses the
            // control's Visible flag.
            bool bToolBoxVisible = false;

            if (m_toolBox != null)
            {
                switch (m_toolBox.DockState)
                {
                    case WeifenLuo.WinFormsUI.Docking.DockState.DockTopAutoHide:
                    case WeifenLuo.WinFormsUI.Docking.DockState.DockLeftAutoHide:
                    case WeifenLuo.WinFormsUI.Docking.DockState.DockBottomAutoHide:
                    case WeifenLuo.WinFormsUI.Docking.DockState.DockRightAutoHide:
                        bToolBoxVisible = true;
                        break;

                    default:
                        bToolBoxVisible = m_toolBox.Visible;
                        break;
                }
            }

            return bToolBoxVisible;
        }

        /// <summary>
        /// 定義Loader3ファイルを関連付けて開くもの
        /// </summary>
        /// <param name="inFilePath">定義Loader3ファイルへのフルパス</param>
        /// <returns>開くことができた：0、エラー：0以外</returns>
        private int Open_Loader3File_FNC(string inFilePath)
        {
            // Four helpers are used for one import and then dropped: the old file reader, the info
            // passed to MakeNewFuncForm, the lookup for complement data, and the reader for the
            // definition's function code list.
            FormSource.FuncCodeForm.OldDataFile Loader3_File
                = new FormSource.FuncCodeForm.OldDataFile();

            FormSource.FuncCodeForm.MakeFuncCodeInfo info
                = new FormSource.FuncCodeForm.MakeFuncCodeInfo();

            FormSource.FuncCodeForm.CusComplement cuscom
                = new FormSource.FuncCodeForm.CusComplement();

            FormSource.FuncCodeForm.NewFuncList list
                = new FormSource.FuncCodeForm.NewFuncList();

            if (Loader3_File.Open(inFilePath) != 0)
            {
                return -1;
            }

            // A special case that applies only when all three conditions hold. The file is
            // switched with ExchangeToEcoPlus only if the same base file name also exists in the
            // folder of the "00B4" view's definition file; otherwise the file is used unchanged.
            if (Loader3_File.m_BaseKisyu == "00B3" &&
                    FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText == "J:JAPAN" &&
                    FormSource.FuncCodeForm.OldDataFile.IsMaruMBaseFile(
                        Loader3_File.m_BaseFile) == true)
            {

                int functionIndex = info.GetViewIndex_Kisyu("00B4");
                if (functionIndex != -1)
                {
                    string targetFilePath =
                        System.IO.Path.Combine(
                            System.IO.Path.GetDirectoryName(API.GetDefineFilePath(functionIndex)),
                            Loader3_File.m_BaseFile);

                    if (System.IO.File.Exists(targetFilePath))
                    {
                        Loader3_File.ExchangeToEcoPlus();
                    }
                }
            }

            // A view index of -1 means this base Kisyu has no usable definition. Characters 3 and
            // 4 are then parsed as single hex digits, for example "00A5" gives series 10 and spec
            // 5. If GetKisyuIndex still finds a match, a region message is shown. Parse errors and
            // short strings are swallowed, and this branch always returns -1.
            int Index = info.GetViewIndex_Kisyu(Loader3_File.m_BaseKisyu);
            if (Index == -1)
            {
                try
                {
                    ushort series_hex
                        = ushort.Parse(Loader3_File.m_BaseKisyu.Substring(2, 1),
                                       System.Globalization.NumberStyles.AllowHexSpecifier);
                    ushort spec_hex
                        = ushort.Parse(Loader3_File.m_BaseKisyu.Substring(3, 1),
                                       System.Globalization.NumberStyles.AllowHexSpecifier);

                    if (info.GetKisyuIndex(series_hex, spec_hex,
                                           null, true) != -1)
                    {
                        ShowRegionErrMessage(Loader3_File.m_BaseFile);
                    }
                }
                catch
                {

                }
                return -1;
            }

            // cusdata may be null here; it only chooses the register step passed to
            // GetFuncCodeList further down.
            FormSource.FuncCodeForm.CusComplementData cusdata
                = cuscom.FindTarget(Loader3_File.m_BaseFile);

            string[] FuncAry = null;
            // The name may be rewritten for the current language (see ExchangeDefinitionName)
            // before it is looked up on disk.
            string ExchangeBaseFile
                = ExchangeDefinitionName(Loader3_File.m_BaseFile);

            string fnc_full_path;
            try
            {
                // Only the directory of the returned path is used, combined with the exchanged
                // base name. An empty path or a missing file returns -1, and a missing file also
                // shows the region message. Exceptions from the path calls are turned into -1.
                fnc_full_path = API.GetDefineFilePath(Index);
                if (fnc_full_path == "")
                {
                    return -1;
                }
                fnc_full_path = System.IO.Path.Combine(
                        System.IO.Path.GetDirectoryName(fnc_full_path),
                        ExchangeBaseFile);

                if (System.IO.File.Exists(fnc_full_path) == false)
                {
                    ShowRegionErrMessage(ExchangeBaseFile);
                    return -1;
                }
            }
            catch
            {
                return -1;
            }

            if (list.Open(fnc_full_path) != 0)
            {
                return -1;
            }

            info.BaseFileFullPath = fnc_full_path;
            info.BaseFileName = ExchangeBaseFile;
            info.DefaultName = System.IO.Path.GetFileNameWithoutExtension(inFilePath);
            // With no complement data the register step is 0; otherwise cusdata.RegistStep is
            // passed.
            if (cusdata == null)
            {
                FuncAry = list.GetFuncCodeList(
                              FormSource.FuncCodeForm.NewFuncList.FuncCodeType.FUNC_TYPE_NORMAL,
                              0, null);
            }
            else
            {
                FuncAry = list.GetFuncCodeList(
                              FormSource.FuncCodeForm.NewFuncList.FuncCodeType.FUNC_TYPE_NORMAL,
                              cusdata.RegistStep, null);
            }

            // Registers the list with the old file, so that the index-based GetSettingData(i)
            // calls below line up with FuncAry[i].
            if (Loader3_File.RegistFuncCodeList(FuncAry) != 0)
            {
                return -1;
            }

            // u96 and u98 are read by name and parsed as double, then cast to ushort, which drops
            // any fraction: "12.7" becomes 12. A missing or non-numeric value throws and returns
            // -1. This importer sets bCustomOnly to false, whereas the custom-logic importer sets
            // it to true.
            try
            {
                string u96
                    = "u96";
                string u98
                    = "u98";
                u96 = Loader3_File.GetSettingData(u96);
                u98 = Loader3_File.GetSettingData(u98);
                ushort u96_val
                    = (ushort)double.Parse(u96);
                ushort u98_val
                    = (ushort)double.Parse(u98);

                info.Set_KisyuValue(u96_val, u98_val);
                info.bCustomOnly = false;
            }
            catch
            {
                return -1;
            }

            // GetTempFileName creates an empty file and returns its path. The import data is
            // written into that file, and the finally block below deletes it.
            string temp_name
                = System.IO.Path.GetTempFileName();

            FormSource.FuncCodeForm.ImportFileMaker
            DataFile = new FormSource.FuncCodeForm.ImportFileMaker();

            // Pairs each code name with the old file's value by position, so the order of FuncAry
            // decides which value each code receives.
            for (int i = 0; i < FuncAry.Length; i++)
            {
                DataFile.AddData(FuncAry[i],
                                 Loader3_File.GetSettingData(i));
            }
            // The source file path is stored as a comment in the import file.
            DataFile.AddComment(inFilePath);

            DataFile.ToFile(temp_name);

            FuncCodeForm frm = null;
            try
            {
                frm
                    = new FuncCodeForm();
                if (MakeNewFuncForm(frm, info) != 0)
                {
                    frm.Dispose();
                    return -1;
                }

                // Before the CSV import, each code's display flag and its max/min limits are
                // copied from the old file into the new collection. The loop runs to GetDataCount,
                // not FuncAry.Length; an index past the end of FuncAry throws into the catch
                // below, which disposes the form and returns -1.
                WrapFuncCodeCollection collect
                    = frm.getFuncCodeCollection();
                {
                    WrapFuncCode func;
                    int visible;
                    double val, oldmax, oldmin;
                    for (int i = 0; i < Loader3_File.GetDataCount(); i++)
                    {
                        func
                            = collect.getFuncCode(FuncAry[i]);

                        if (func != null)
                        {
                            // NaN marks a limit that the old file did not override; the history
                            // check below skips those limits.
                            oldmax = double.NaN;
                            oldmin = double.NaN;

                            // An unparsable display, max or min field is skipped, so the
                            // definition's own value stays in place.
                            if (int.TryParse(
                                        Loader3_File.GetSettingData(i,
                                                                    FormSource.FuncCodeForm.OldDataFile.LDR3_DATAINDEX.LRD3_DATA_SHOW),
                                        out visible))
                            {
                                func.setDispFlg(visible);
                            }

                            if (double.TryParse(
                                        Loader3_File.GetSettingData(i,
                                                                    FormSource.FuncCodeForm.OldDataFile.LDR3_DATAINDEX.LRD3_DATA_MAX),
                                        out val))
                            {
                                oldmax = func.getMaxValue();
                                func.setMaxValue(val);
                            }

                            if (double.TryParse(
                                        Loader3_File.GetSettingData(i,
                                                                    FormSource.FuncCodeForm.OldDataFile.LDR3_DATAINDEX.LRD3_DATA_MIN),
                                        out val))
                            {
                                oldmin = func.getMinValue();
                                func.setMinValue(val);
                            }

                            // A select-type code is switched to SelectHistoryFlg when the file
                            // widens the range beyond the definition. oldmax and oldmin hold the
                            // definition's limits, and the values read back after each set hold
                            // the file's. Both are rounded with +0.5 and truncation, so 4.6
                            // becomes 5. Example: definition max 5 and file max 7 gives 5 < 7, so
                            // the flag changes; the min test mirrors this with >.
                            bool bJudgeHistory = false;
                            if (func.getEditTypeFlg() == (int)WrapFuncCode.EditFlg.SelectFlg)
                            {
                                int userValue;
                                int baseValue;

                                if (!double.IsNaN(oldmax))
                                {
                                    userValue = (int)(oldmax + 0.5);
                                    baseValue = (int)(func.getMaxValue() + 0.5);
                                    if (userValue < baseValue)
                                    {
                                        bJudgeHistory = true;
                                    }
                                }

                                if (!double.IsNaN(oldmin))
                                {
                                    userValue = (int)(oldmin + 0.5);
                                    baseValue = (int)(func.getMinValue() + 0.5);
                                    if (userValue > baseValue)
                                    {
                                        bJudgeHistory = true;
                                    }
                                }

                                if (bJudgeHistory == true)
                                {
                                    func.setEditTypeFlg((int)WrapFuncCode.EditFlg.SelectHistoryFlg);
                                }
                            }
                        }
                    }
                }

                // The form is shown and counted in make_func_cnt only after a successful import.
                // On a failed import it is disposed, so no partly filled editor stays open.
                if (frm.CsvImport(temp_name, false) == 0)
                {
                    frm.Show();
                    make_func_cnt++;
                }
                else
                {
                    frm.Dispose();
                    return -1;
                }
            }
            catch (OutOfMemoryException)
            {
                frm?.Dispose();
                return -1;
            }
            catch
            {
                frm?.Dispose();
                return -1;
            }
            finally
            {
                // Runs on every exit from the try, including the early returns, so the temporary
                // import file never outlives the call.
                System.IO.File.Delete(temp_name);
            }
            return 0;
        }

        /// <summary>
        /// When region folders are found for the base file, they are appended in brackets joined by
        /// " or ". For example, folders A and B give the region warning followed by a blank line
        /// and "   ( [A] or [B] )". With no folders, the not-found warning is followed by the file
        /// name.
        /// </summary>
        private void ShowRegionErrMessage(string inBaseFile)
        {
            string[] dirs = Common.GetIncludeRegionDir(inBaseFile);
            string message;
            if (dirs.Length > 0)
            {
                message = Resources.WarnMsg_RegionMissMatch;
                message += "\r\n\r\n   ( ";
                bool first = true;
                foreach (string dir in dirs)
                {
                    if (first == false)
                    {
                        message += " or ";
                    }
                    message += ("[" + dir + "]");
                    first = false;
                }
                message += " )";
            }
            else
            {
                message = Resources.WarnMsg_DefineFileNotFound;
                message += "\r\n\r\n";
                message += inBaseFile;
            }
            Common.dispWarning(message);
        }

        /// <summary>
        /// Imports the older custom-logic Loader3 format along the same path as
        /// Open_Loader3File_FNC, with these differences: complement data is required and supplies
        /// both the exchange name and the step counts; the list is built with the custom-logic type
        /// and the complement's Funcs; bCustomOnly is true; and no per-code display or limit values
        /// are copied. Failures here return -1 without a region message.
        /// </summary>
        private int Open_Loader3File_FNB(string inFilePath)
        {
            FormSource.FuncCodeForm.OldCusFile Loader3_File
                = new FormSource.FuncCodeForm.OldCusFile();

            // This reader reports success as a bool, not as the 0/-1 code the other file reader
            // uses.
            if (Loader3_File.Open(inFilePath) == false)
            {
                return -1;
            }

            FormSource.FuncCodeForm.MakeFuncCodeInfo info
                = new FormSource.FuncCodeForm.MakeFuncCodeInfo();
            FormSource.FuncCodeForm.CusComplement cuscom
                = new FormSource.FuncCodeForm.CusComplement();
            FormSource.FuncCodeForm.NewFuncList list
                = new FormSource.FuncCodeForm.NewFuncList();

            int Index = info.GetViewIndex_Kisyu(Loader3_File.m_BaseKisyu);
            FormSource.FuncCodeForm.CusComplementData cusdata
                = cuscom.Find(Loader3_File.m_BaseFile);

            // Without complement data for the base file there is no exchange name or step
            // information, so the import stops.
            if (cusdata == null)
            {
                return -1;
            }

            string fnc_full_path;
            string[] FuncAry = null;
            string ExchangeBaseFile
                = ExchangeDefinitionName(cusdata.ExchangeName);

            try
            {
                fnc_full_path = API.GetDefineFilePath(Index);
                if (fnc_full_path == "")
                {
                    return -1;
                }
                fnc_full_path = System.IO.Path.Combine(
                        System.IO.Path.GetDirectoryName(fnc_full_path),
                        ExchangeBaseFile);

                if (System.IO.File.Exists(fnc_full_path) == false)
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }

            info.BaseFileFullPath = fnc_full_path;
            info.BaseFileName = ExchangeBaseFile;
            info.DefaultName = System.IO.Path.GetFileNameWithoutExtension(inFilePath);

            if (list.Open(fnc_full_path) != 0)
            {
                return -1;
            }

            // Returns null when the list cannot be built; that is checked below before the array
            // is used.
            FuncAry = list.GetFuncCodeList(
                          FormSource.FuncCodeForm.NewFuncList.FuncCodeType.FUNC_TYPE_CUSLOG,
                          cusdata.RegistStep, cusdata.Funcs);

            if (FuncAry == null)
            {
                return -1;
            }

            // The register and use steps from the complement data are passed along, so
            // GetSettingData(i) lines up with FuncAry[i].
            if (Loader3_File.RegistFuncCodeList(
                        FuncAry, cusdata.RegistStep, cusdata.UseStep) != 0)
            {
                return -1;
            }

            try
            {
                string u96
                    = "u96";
                string u98
                    = "u98";
                u96 = Loader3_File.GetSettingData(u96);
                u98 = Loader3_File.GetSettingData(u98);
                ushort u96_val
                    = (ushort)double.Parse(u96);
                ushort u98_val
                    = (ushort)double.Parse(u98);

                info.Set_KisyuValue(u96_val, u98_val);
                info.bCustomOnly = true;
            }
            catch
            {
                return -1;
            }

            string temp_name
                = System.IO.Path.GetTempFileName();

            FormSource.FuncCodeForm.ImportFileMaker
            DataFile = new FormSource.FuncCodeForm.ImportFileMaker();

            for (int i = 0; i < FuncAry.Length; i++)
            {
                DataFile.AddData(FuncAry[i],
                                  Loader3_File.GetSettingData(i));
            }
            DataFile.AddComment(inFilePath);

            DataFile.ToFile(temp_name);

            FuncCodeForm frm = null;
            try
            {
                frm
                    = new FuncCodeForm();
                if (MakeNewFuncForm(frm, info) != 0)
                {
                    frm.Dispose();
                    return -1;
                }
                if (frm.CsvImport(temp_name, false) == 0)
                {
                    frm.Show();
                    make_func_cnt++;
                }
                else
                {
                    frm.Dispose();
                    return -1;
                }
            }
            catch (OutOfMemoryException)
            {
                frm?.Dispose();
                return -1;
            }
            catch
            {
                frm?.Dispose();
                return -1;
            }
            finally
            {
                System.IO.File.Delete(temp_name);
            }
            return 0;
        }

        /// <summary>
        /// Finds the first "_x" (either case) and replaces everything before it with a
        /// language-specific prefix. For example, "base_X7.dat" becomes "fnc_X7.dat" under "ja" and
        /// "fnc_E_X7.dat" under "us". A name with no "_x", or any other language setting, is
        /// returned unchanged. Any directory part before "_x" is also replaced.
        /// </summary>
        private string ExchangeDefinitionName(string inFilePath)
        {
            string exchange_filename;
            int ind_x;

            ind_x = inFilePath.IndexOf("_x", StringComparison.OrdinalIgnoreCase);
            if (ind_x == -1)
            {
                return inFilePath;
            }
            switch (FormSource.MainForm.SettingFile.MainSetting.Default.Language)
            {
                #region 日本語
                case "ja":
                    exchange_filename = "fnc" + inFilePath.Substring(ind_x);
                    break;
                #endregion

                #region 米語
                case "us":
                    exchange_filename = "fnc_E" + inFilePath.Substring(ind_x);
                    break;
                #endregion

                #region デフォルト
                default:
                    exchange_filename = inFilePath;
                    break;
                #endregion
            }

            return exchange_filename;
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts every drag as a link, whatever the data format; anything that is not a file
            // list is ignored on drop.
            e.Effect = DragDropEffects.Link;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            int drop_count = 0;
            string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
            // No drop is processed while a child is tracing; the user gets a warning and nothing
            // is opened.
            if (IsChildTracing())
            {
                Common.dispWarning(
                    Resources.WarnMsg_TraceRunningStart);
                return;
            }

            // GetData returns null when the dropped data is not a file list.
            if (filenames == null)
            {
                return;
            }

            foreach (string filename in filenames)
            {
                // Reset before each file, so a false value left from the previous file cannot hide
                // this file's warning. A failed open is reported only if the flag is still true
                // afterwards.
                m_bShowFileOpenErrorMessage = true;
                if (FileOpen(filename) == false
                        && m_bShowFileOpenErrorMessage)
                {
                    Common.dispWarning(
                        Resources.WarnMsg_FileOpen);
                }

                // The count goes up after every attempt, whether it succeeded or not, so at most
                // three files are opened per drop; the rest are ignored without a message.
                drop_count++;
                if (drop_count >= 3)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 接続設定情報を取得する
        /// </summary>
        /// <returns>ConnectViewDataTable 検索接続情報</returns>
        public FormSource.ConnectionForm.ConnectViewDataTable GetConnectSetting()
        {
            return connectData.getData();
        }

        /// <summary>
        /// 既に開いているFuncCodeFormのデータファイル名チェック
        /// </summary>
        /// <param name="inFilename">データファイル名</param>
        /// <returns>
        /// 定義ファイル：true 既存データファイルで開いている
        ///                   false 既存データファイルで開いていない</returns>
        private bool CheckReopenFuncform(string inFilename)
        {
            bool result = false;
            foreach (Form child in MdiChildren)
            {
                // Matches only the exact type by full name, so subclasses of FuncCodeForm are not
                // checked. The file name comparison is an ordinal, case-sensitive string equality.
                if (child.GetType().FullName == "VGX_LOADER.FuncCodeForm")
                {
                    if (((FuncCodeForm)child).OpenDataFileName == inFilename)
                    {
                        // The first matching child is restored if minimized, then activated, and
                        // the search stops there.
                        if (child.WindowState == FormWindowState.Minimized)
                        {
                            child.WindowState = FormWindowState.Normal;
                        }
                        child.Activate();
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// モデルアドインのパスワード解除を行う
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. flgMain is set on every exit, and flgMainDecryptErr
            // records a decrypt failure, a failed settings load, or any exception.
            try
            {
                // When decryption fails, the method returns at once without loading add-in
                // settings or installing anything.
                if (Class.MODELS_Decrypt.mDecrypt() == false)
                {
                    flgMainDecryptErr = true;
                    flgMain = true;
                    return;
                }

                // A nonzero result from the settings load is recorded as an error, but the loop
                // below still runs over whatever list GetList returns.
                if (Class.MODELS_Data.FromFile(
                            Common.GetUserAppDir(
                                System.IO.Path.Combine("Add-IN", "AddinSetting.xml"))) != 0)
                {
                    flgMainDecryptErr = true;
                }

                string tmp_dir = Common.getTmpDirPath();

                string warning = "";
                for (int i = 0; i < Class.MODELS_Data.GetList().Count; i++)
                {
                    Class.ModelsInfo data
                        = Class.MODELS_Data.GetList()[i];

                    // Only entries with the Enable bit set are installed into the temporary
                    // directory. An install that returns nonzero marks that entry as IsError and
                    // adds its file name to the warning text.
                    if ((data.State & Class.AddINState.Enable) != 0)
                    {
                        Class.MODELS_AddIN addin
                            = new Class.MODELS_AddIN();

                        if (addin.InstallAddIn(data.Path,
                                               tmp_dir) != 0)
                        {
                            warning += string.Format("FileError:{0}\r\n",
                                                     System.IO.Path.GetFileName(data.Path));
                            Class.MODELS_Data.SetState(i, Class.AddINState.IsError);
                        }
                    }
                }
            }
            catch
            {
                flgMainDecryptErr = true;
            }

            flgMain = true;
            return;
        }

        private void backgroundWorker1_ProgressChanged(object sender,
                ProgressChangedEventArgs e)
        {

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender,
                RunWorkerCompletedEventArgs e)
        {
            // Sets flgMain again on the UI thread after the work finishes, in addition to the
            // setting made on the worker thread.
            flgMain = true;
        }

        private void ToolStripMenuItem_y97_CheckedChanged(object sender, EventArgs e)
        {
            // The menu check is written straight to the main settings; the drop-down handler below
            // reads it back.
            FormSource.MainForm.SettingFile.MainSetting.Default.WriteWith_y97 = ToolStripMenuItem_y97Mode.Checked;
        }

        private void ListEdit_ToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Refreshes the check from the settings every time the menu opens. Setting Checked
            // here raises CheckedChanged, which writes the same value back.
            ToolStripMenuItem_y97Mode.Checked = FormSource.MainForm.SettingFile.MainSetting.Default.WriteWith_y97;
        }

        private unsafe void UpdateKeypadConnectionFlag()
        {
            var cominfo = new SPrdSupData_View();
            int nType;

            // Passes the address of a stack local, which needs no pinning because locals do not
            // move. The type obtained this way selects the settings that are read next.
            API.Loader_Com_TypeGet(&nType);
            API.Loader_Com_SettingGet(nType, ref cominfo);

            // UsbRtuTP is true only when both fields hold exactly the values tested here; any
            // other combination clears it.
            if ((cominfo.nConnectType == 1) && (cominfo.nUSBConTarget == 4))
            {
                this.UsbRtuTP = true;
            }
            else
            {
                this.UsbRtuTP = false;
            }
        }
    }
}
