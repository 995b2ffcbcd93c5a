using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using VGX_FuncCode_Dialog;
using VGX_LOADER.Properties;

namespace VGX_LOADER
{
    /// <summary>
    /// The sheet's drive jobs: a sheet read from the drive, writing the sheet to the drive and
    /// comparing it with the drive. The target drive is NAmpNo, a place among the checked
    /// stations of the connection table.
    /// </summary>
    public partial class FuncCodeForm
    {
        /// <summary>
        /// The sheet was compared with the drive: the tree has the comparison node.
        /// </summary>
        private bool compared;

        /// <summary>
        /// A sheet read from the drive: the drive's model, ROM version and rating choose the model
        /// and define file, then every code is read, through a touch panel from the copy slot
        /// MakeCopyDialog chooses (4 when none is chosen). Codes one side lacks, codes that failed and
        /// the model's old initial values are listed.
        /// </summary>
        private unsafe int ReadFromInverter()
        {
            funcCodeCollection = new WrapFuncCodeCollection();
            try
            {
                funcCodeCollection.SetModelFromInverter(nAmpNo);
            }
            catch (ArgumentException)
            {
                return KisyuType.CompareSettingResult.TOUCH_PANEL_NOT_CONNECT;
            }
            nKisyu = API.ToModelIndex(funcCodeCollection.getModelCode());
            string path;
            if (nKisyu < 0 || !API.TryGetDefineFileName(nKisyu, NativeMethods.GetDriveRom(funcCodeCollection.getStruct()).ToString(CultureInfo.InvariantCulture), out path))
            {
                return KisyuType.CompareSettingResult.INFORMATION_NOT_EXT;
            }
            if (m_nCustomizableOnly == 1 && new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu))).GetIniInt(KISYUINI_SECTION_MODEL, KISYUINI_KEY_CUSTOMIZABLE_SHEET, 0) == 0)
            {
                return KisyuType.CompareSettingResult.INFORMATION_NOT_SUPPORT;
            }
            try
            {
                nInitSetVal = API.ToRegionIndex((ushort)funcCodeCollection.getRegion(), nKisyu);
                nVolt = API.ToVoltageIndex(funcCodeCollection.getVoltage(), nInitSetVal, nKisyu);
                nCapa = API.ToCapacityIndex(funcCodeCollection.getCapacity(), nInitSetVal, nKisyu, nVolt);
            }
            catch (ArgumentException)
            {
                nInitSetVal = nVolt = nCapa = 0;
            }
            defineFilePath = path;
            defineFileName = Path.GetFileName(path);
            SelectCountry();
            if (funcCodeCollection.LoadDefineFile(path) != NativeMethods.DEFINE_OK)
            {
                return KisyuType.CompareSettingResult.INFORMATION_NOT_EXT;
            }
            SetModelInfo();
            if ((TouchPanel_Connect_Check() == 1 || UsbRtuTP) && (MakeCopyDialog(1) != 0 || funcCodeCollection.ReadCopyHeaderInfo(nAmpNo) != 0))
            {
                return KisyuType.CompareSettingResult.RICH_TEXT_BOX_TEXT_DIFFER;
            }
            if (funcCodeCollection.compareToInverter(nKisyu, nAmpNo, isDecodeSecretCode1() ? 1 : 0, m_nCustomizableOnly, 0, 0) < 0)
            {
                return KisyuType.CompareSettingResult.TOUCH_PANEL_NOT_CONNECT;
            }
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                if (code.getCommunicationFlg() != 0)
                {
                    code.setValue(code.getComparisonValue(), 1);
                }
            }
            using (ErrorDialog_WriteReadErr errors = new ErrorDialog_WriteReadErr())
            {
                foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
                {
                    if (code.getErrorCode() != NativeMethods.ERR_NONE)
                    {
                        errors.WriteReadErr_setgrid(code.getCode(), code.getName(), ErrorText(code.getErrorCode()));
                    }
                }
                foreach (WrapFuncCode code in funcCodeCollection.getOriginNoExistFuncCode())
                {
                    errors.WriteReadErr_setgrid(code.getCode(), "", Resources.Str_ErrNotInDefineFile);
                }
                GetFunctionAssert(errors);
                funcCodeCollection.clearError();
                if (errors.Count > 0)
                {
                    errors.StartPosition = FormStartPosition.CenterParent;
                    errors.ShowDialog();
                }
            }
            return KisyuType.CompareSettingResult.SUCCESS;
        }

        private void WarnIfRomDiffers()
        {
            if (funcCodeCollection.isFileSwitchTargetStatus())
            {
                Common.dispWarning(Resources.WarnMsg_RomDiffers);
            }
        }

        /// <summary>
        /// Why a code failed on the drive.
        /// </summary>
        private static string ErrorText(int error)
        {
            switch (error)
            {
                case NativeMethods.ERR_NONE:
                    return "";
                case NativeMethods.ERR_NOT_IN_DRIVE:
                    return Resources.Str_ErrNotInDrive;
                case NativeMethods.ERR_LOCKED_WHILE_DRIVING:
                    return Resources.Str_ErrLockedWhileDriving;
                case NativeMethods.ERR_TIMEOUT:
                    return Resources.Str_ErrNoAnswer;
                default:
                    return Resources.Str_ErrComm;
            }
        }

        /// <summary>
        /// The codes that failed in the last job with the drive make the communication error list.
        /// </summary>
        private void CollectCommErrors()
        {
            commErrList.Clear();
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                if (code.getErrorCode() != NativeMethods.ERR_NONE)
                {
                    commErrList.Add(new[] { code.getCode(), code.getName(), ErrorText(code.getErrorCode()) });
                }
            }
        }

        private void LET_button_Write_Click(object sender, EventArgs e)
        {
            if (Common.dispInfoOKCancel(string.Format(Resources.InfoMsg_WriteToDrive, nAmpNo + 1)) == DialogResult.OK)
            {
                WriteToDrive();
            }
        }

        /// <summary>
        /// Writes the sheet's values to the drive (with y97 when File > Write options says so),
        /// or through a touch panel into the copy slot MakeCopyDialog chooses. A password
        /// protection level on the sheet asks first and keeps its codes out. Codes the
        /// drive refused are listed under communication errors. Returns the core's result.
        /// </summary>
        public int WriteToDrive()
        {
            int upper;
            int lower;
            if (!getPWMemProtect(out upper, out lower))
            {
                return KisyuType.CompareSettingResult.USER_CANCEL;
            }
            int mode = 0;
            if (TouchPanel_Connect_Check() == 1 || UsbRtuTP)
            {
                if (MakeCopyDialog(0) != 0)
                {
                    return KisyuType.CompareSettingResult.USER_CANCEL;
                }
                mode = NativeMethods.WRITE_TO_COPY_SLOT;
            }
            int result = funcCodeCollection.writeToInverter(defineFilePath, nKisyu, nAmpNo, mode, m_nCustomizableOnly, MainSetting.Default.WriteWith_y97 ? 1 : 0);
            if (result < 0)
            {
                Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                return result;
            }
            CollectCommErrors();
            BuildTree();
            UpdateAllFuncCodeDataGridView("");
            WarnIfRomDiffers();
            if (commErrList.Count > 0)
            {
                Common.dispWarning(string.Format(Resources.WarnMsg_WriteRefused, commErrList.Count));
            }
            else
            {
                Common.dispInfoOK(Resources.InfoMsg_WriteDone);
            }
            return result;
        }

        /// <summary>
        /// Edit > Compare with drive: the codes whose drive value differs from the sheet go to the
        /// comparison node, which is selected; codes that failed go to the communication error
        /// node.
        /// </summary>
        public void Retrieval_Preparation_FuncCodeForm()
        {
            int upper;
            int lower;
            if (!getPWMemProtect(out upper, out lower))
            {
                return;
            }
            funcCodeCollection.clearError();
            if (funcCodeCollection.compareToInverter(nKisyu, nAmpNo, isDecodeSecretCode1() ? 1 : 0, m_nCustomizableOnly, (byte)upper, (byte)lower) < 0)
            {
                Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                return;
            }
            compared = true;
            WarnIfRomDiffers();
            CollectCommErrors();
            BuildTree();
            LET_treeView.SelectedNode = LET_treeView.Nodes[CompareNodeName];
            int differ = 0;
            foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
            {
                differ += code.getComparisonFlg() != 0 ? 1 : 0;
            }
            Common.dispInfoOK(string.Format(Resources.InfoMsg_CompareResult, differ));
        }

        private void ATT_button_Start_Click(object sender, EventArgs e)
        {
            if (ATT_comboBox_Mode.SelectedIndex >= 0
                && Common.dispInfoOKCancel(string.Format(Resources.InfoMsg_StartTuning, ATT_comboBox_Mode.Text, nAmpNo + 1)) == DialogResult.OK)
            {
                StartAutoTuning(autoInfo.Modes()[ATT_comboBox_Mode.SelectedIndex].Key);
            }
        }

        /// <summary>
        /// Starts an auto-tuning of the target drive with a method's value and follows it in
        /// InfoDialog_Communicating until it ends; a tuning the user stops is stopped on the drive.
        /// Returns how it ended.
        /// </summary>
        public InfoDialog_Communicating.ATT_EXIT_STATUS StartAutoTuning(ushort select)
        {
            int station = CommLine.StationOf(nAmpNo);
            if (CommLine.WriteCode(station, autoInfo.TuningCode, select) != CommLine.Result.Ok)
            {
                Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                return InfoDialog_Communicating.ATT_EXIT_STATUS.TIMEOUT;
            }
            InfoDialog_Communicating.ATT_EXIT_STATUS status;
            string alarm;
            CommLine.Begin(this, station);
            try
            {
                using (InfoDialog_Communicating dialog = new InfoDialog_Communicating((short)station, select, autoInfo, new Class.AlarmCodeXml(Path.Combine(Common.getTmpDirPath(), Class.AlarmCodeXml.FileName))))
                {
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    dialog.ShowDialog();
                    status = dialog.GetExitCase();
                    alarm = dialog.GetAlmCode();
                }
            }
            finally
            {
                CommLine.End(this);
            }
            switch (status)
            {
                case InfoDialog_Communicating.ATT_EXIT_STATUS.FINISH:
                    Common.dispInfoOK(Resources.InfoMsg_TuningDone);
                    break;
                case InfoDialog_Communicating.ATT_EXIT_STATUS.ALARM:
                    Common.dispWarning(string.Format(Resources.WarnMsg_TuningAlarm, alarm));
                    break;
                default:
                    CommLine.WriteCode(station, autoInfo.TuningCode, 0);
                    Common.dispWarning(string.Format(Resources.WarnMsg_TuningStopped, status));
                    break;
            }
            return status;
        }

        /// <summary>
        /// A sheet read for a trace back shows the drive's settings of the trace: it is not edited
        /// or written.
        /// </summary>
        public void ChangeTraceBackMode()
        {
            isTraceBackMode = true;
            LET_dataGridView.ReadOnly = true;
            LET_button_Write.Enabled = false;
        }

        /// <summary>
        /// Edit > Existing codes: reads which of the sheet's codes the drive holds, secret ones
        /// too, and lists the codes only one side holds.
        /// </summary>
        public void ExistCodeRead()
        {
            funcCodeCollection.clearError();
            if (funcCodeCollection.compareToInverter(nKisyu, nAmpNo, 1, m_nCustomizableOnly, 0, 0) < 0)
            {
                Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
                return;
            }
            using (ErrorDialog_WriteReadErr list = new ErrorDialog_WriteReadErr { Text = Resources.Str_ExistCodeTitle })
            {
                foreach (WrapFuncCode code in funcCodeCollection.getTargetNoExistFuncCode())
                {
                    list.WriteReadErr_setgrid(code.getCode(), code.getName(), Resources.Str_ErrNotInDrive);
                }
                foreach (WrapFuncCode code in funcCodeCollection.getOriginNoExistFuncCode())
                {
                    list.WriteReadErr_setgrid(code.getCode(), "", Resources.Str_ErrNotInDefineFile);
                }
                funcCodeCollection.clearError();
                if (list.Count == 0)
                {
                    Common.dispInfoOK(Resources.InfoMsg_ExistCodeAll);
                    return;
                }
                list.StartPosition = FormStartPosition.CenterParent;
                list.ShowDialog();
            }
        }

        /// <summary>
        /// Edit > Export definitions: writes each code's definition (group, names, data format,
        /// range, step, factory value, cancel code and flags) to a CSV file the user chooses.
        /// </summary>
        public void ExportDefineFile()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = Resources.OpenDlg_Filter_CSV_Files_Name + Resources.OpenDlg_Filter_CSV_Files_Filter;
                dialog.FileName = Path.GetFileNameWithoutExtension(defineFileName);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string> { "Code,Group,Name,Unit,Format,Min,Max,Step,Default,Cancel,Read-only,Not while driving,Secret,Customizable" };
                foreach (WrapFuncCode code in funcCodeCollection.getFuncCodes())
                {
                    lines.Add(string.Join(",", code.getCode(), code.getGroup(), CsvCell(code.getName()), CsvCell(code.getUnit()),
                        code.getDataFormat().ToString(CultureInfo.InvariantCulture), code.getMinValue().ToString(CultureInfo.InvariantCulture),
                        code.getMaxValue().ToString(CultureInfo.InvariantCulture), code.getStep().ToString(CultureInfo.InvariantCulture),
                        code.getDefaltValue().ToString(CultureInfo.InvariantCulture), code.getCancelBitArray().ToString(CultureInfo.InvariantCulture),
                        code.getReadOnlyFlg().ToString(CultureInfo.InvariantCulture), code.getNoChangableWhileDrivingFlg().ToString(CultureInfo.InvariantCulture),
                        code.getSecret().ToString(CultureInfo.InvariantCulture), code.getUserDefineBitArray().ToString(CultureInfo.InvariantCulture)));
                }
                try
                {
                    File.WriteAllLines(dialog.FileName, lines, Common.GetCsvFileEncoding());
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    Common.dispWarning(Resources.WarnMsg_FailureExport);
                }
            }
        }
        /// <summary>
        /// Functional safety unlock: the target drive's safety function codes (n215) and safety
        /// password go back to their initial values and are stored.
        /// </summary>
        public void FuncSafeUnlock()
        {
            if (Common.dispInfoOKCancel(string.Format(Resources.InfoMsg_FuncSafeUnlock, nAmpNo + 1)) != DialogResult.OK)
            {
                return;
            }
            int result;
            CommLine.Begin(this, CommLine.StationOf(nAmpNo));
            try
            {
                result = funcCodeCollection.FuncSafeInit(0, nKisyu, nAmpNo, 0, "n215=1 (safety function codes)");
                if (result == 0)
                {
                    result = funcCodeCollection.FuncSafePasswordInit();
                }
                if (result == 0)
                {
                    result = funcCodeCollection.FuncSafeEEPROMWrite();
                }
            }
            finally
            {
                CommLine.End(this);
            }
            if (result == 0)
            {
                Common.dispInfoOK(Resources.InfoMsg_FuncSafeDone);
            }
            else
            {
                Common.dispWarning(Resources.WarnMsg_NotGetINVModel);
            }
        }
}
}
