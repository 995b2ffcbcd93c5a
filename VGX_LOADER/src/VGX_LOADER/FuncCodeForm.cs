/*
 * Handles the speed-settings tab of the function-code form and several helpers around it. The
 * elevator constant is either typed in directly or derived from maximum speed, roping, gear ratios
 * and sheave diameter. Apply then writes those values into the shared function-code collection and
 * rescales every code listed in the result grid. The file also reads a protect-limit word and
 * marks matching codes write-protected, picks a copy slot for keypad read or write, decides which
 * tabs stay visible, takes values received over RTU, and checks import files and old default
 * values. Most methods read settings from the model INI located through nKisyu and work on
 * funcCodeCollection, which is disposed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Xml.XPath;
using System.Collections;
using VGX_LOADER.Class;

namespace VGX_LOADER
{
    //---------------------------------------------------
    //  ﾌｧﾝｸｼｮﾝｺｰﾄﾞ処理ﾌｫｰﾑ、および周辺処理関数  //2012.3.6
    //---------------------------------------------------
    public partial class FuncCodeForm : Form
    {
        /// <summary>
        /// Returns the elevator constant and throws a bare Exception whenever any input is out of
        /// range, so callers must catch it. In sheave mode it also fills SPD_textBox_SheaveElevator
        /// and stores the gear, sheave and roping inputs in the m_dL3xx fields.
        /// SPD_button_Apply_Click later writes exactly those stored values, so this calculation has
        /// to run before Apply.
        /// </summary>
        private double culcElevatorConst()
        {
            //ﾒｶﾆ-指定のｴﾚﾍﾞｰﾀ定数計算
            double Elevator = 0;

            // The model INI supplies the function-code names whose min/max limits validate each
            // input.
            CIniReadCustom CIni = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            if (SPD_radioButton_Sheave.Checked)
            {
                //計算に必要な値取得
                double dMax = 0;        //L322 最高速度
                double dRope = 0;       //L327 ロープ掛け
                double dGearM = 0;      //L329 ギヤー減速比
                double dGearS = 0;      //L331 ギヤー減速比
                double dSheave = 0;     //L332 シーブ径

                //L322
                WrapFuncCode objFunc = null;
                // The maximum speed is the current value of the function code named in the INI,
                // not a text box, and it must lie inside that code's own limits.
                string strFuncCode = CIni.GetIniString(KISYUINI_SECTION_SPEEDEXFUNC, KISYUINI_KEY_MAXSPD);
                objFunc = funcCodeCollection.getFuncCode(strFuncCode);
                dMax = objFunc.getValue();
                if ((dMax > objFunc.getMaxValue()) || (dMax < objFunc.getMinValue()))
                {
                    throw new Exception(); // error
                }
                // Roping is turned into a ratio, e.g. index 1 (2:1) gives 0.5. For any other
                // index, such as -1 with nothing selected, dRope stays 0. The calculation then
                // gives 0, unless the roping range check below has already thrown.
                switch (SPD_comboBox_Suspension.SelectedIndex)
                {
                    case 0: // 1:1
                        dRope = 1;
                        break;
                    case 1: // 2:1
                        dRope = 0.5;
                        break;
                    case 2: // 3:1
                        dRope = (double)1 / (double)3;
                        break;
                    case 3: // 4:1
                        dRope = (double)1 / (double)4;
                        break;
                }

                //L327
                strFuncCode = CIni.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
                objFunc = funcCodeCollection.getFuncCode(strFuncCode);
                // Only the range of the roping code is used here; the ratio itself is checked
                // against that range and is never written to the code.
                if ((dRope > objFunc.getMaxValue()) || (dRope < objFunc.getMinValue()))
                {
                    throw new Exception(); // error
                }

                //L329
                strFuncCode = CIni.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                objFunc = funcCodeCollection.getFuncCode(strFuncCode);
                // double.Parse throws on empty or non-numeric text, which ends the calculation the
                // same way as a range failure.
                dGearM = double.Parse(SPD_textBox_GearMotor.Text);
                // Zero is rejected even when the code's range allows it, because dGearM is the
                // divisor in the formula below.
                if ((dGearM > objFunc.getMaxValue())
                    || (dGearM < objFunc.getMinValue())
                    || (dGearM == 0))
                {
                    throw new Exception(); // error
                }

                //L331
                strFuncCode = CIni.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                objFunc = funcCodeCollection.getFuncCode(strFuncCode);
                dGearS = double.Parse(SPD_textBox_GearShaft.Text);
                if ((dGearS > objFunc.getMaxValue()) || (dGearS < objFunc.getMinValue()))
                {
                    throw new Exception(); // error
                }

                //L332
                strFuncCode = CIni.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                objFunc = funcCodeCollection.getFuncCode(strFuncCode);
                dSheave = double.Parse(SPD_textBox_SheaveDiameter.Text);
                if ((dSheave > objFunc.getMaxValue()) || (dSheave < objFunc.getMinValue()))
                {
                    throw new Exception(); // error
                }

                //計算
                Elevator = (dMax * Math.PI * dRope * dGearS * dSheave) / (60 * dGearM);

                // The stored roping setting is the combo index (0 to 3), not the ratio, and Apply
                // writes this index into the roping code.
                m_dL327Setting = SPD_comboBox_Suspension.SelectedIndex;
                m_dL329Setting = dGearM;
                m_dL331Setting = dGearS;
                m_dL332Setting = dSheave;

                //範囲チェック
                if (Elevator <= 0)
                {
                    throw new Exception(); // error
                }

                //表示
                SPD_textBox_SheaveElevator.Text = Elevator.ToString();
            }
            else
            {
                //ｴﾚﾍﾞｰﾀ定数範囲ﾁｪｯｸ
                // 機種標準の範囲をみるように変更
                WrapFuncCode objFunc = (WrapFuncCode)SPD_textBox_ElevatorConst.Tag;
                Elevator = double.Parse(SPD_textBox_ElevatorConst.Text);
                if ((Elevator < objFunc.getMinValue())
                    || (Elevator > objFunc.getMaxValue()))
                {
                    throw new Exception();
                }
            }

            return Elevator;
        }

        /// <summary>
        /// Writes the speed settings into funcCodeCollection after the user confirms. Any exception
        /// inside, including a failed parse or an unknown code, is reported as one warning and
        /// skips the grid refresh and the button disable.
        /// </summary>
        private void SPD_button_Apply_Click(object sender, EventArgs e)
        {
            //設定値を適用するボタン
            try
            {
                // Direct mode takes the elevator code name from the loader's own INI, while sheave
                // mode takes the code names from the model INI.
                CIniReadCustom CIni_loader = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
                CIniReadCustom CIni_kisyu = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

                //情報メッセージ
                if (Common.dispInfoOKCancel(VGX_LOADER.Properties.Resources.InfoMsg_ApplySpeedValue) == DialogResult.OK)
                {
                    string strFuncCode;

                    if (SPD_radioButton_Elevator.Checked)
                    {
                        //ｴﾚﾍﾞｰﾀ定数適用
                        strFuncCode = CIni_loader.GetIniString(INI_SECTION_UNITCHANGE, INI_KEY_ELEVATOR);
                        funcCodeCollection.getFuncCode(strFuncCode).setValue(double.Parse(SPD_textBox_ElevatorConst.Text), -1);

                        // m_dBeforeElevator records the constant now in effect, and the next
                        // sheave-mode apply uses it as the scaling base.
                        m_dBeforeElevator = double.Parse(SPD_textBox_ElevatorConst.Text);
                    }
                    else
                    {
                        //ﾒｶﾆ-指定のｴﾚﾍﾞｰﾀ定数は、ｴﾚﾍﾞｰﾀ定数、ローピング
                        // ギヤー、シーブの値を書き換える

                        //シーブ径
                        strFuncCode = CIni_kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_SHEAVEDIAMTR);
                        // These writes use the m_dL3xx values saved by culcElevatorConst, not the
                        // current text boxes, so edits made after the last calculation are not
                        // written.
                        funcCodeCollection.getFuncCode(strFuncCode).setValue(m_dL332Setting, -1);

                        //ギア减速比（モータ側）
                        strFuncCode = CIni_kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOM);
                        funcCodeCollection.getFuncCode(strFuncCode).setValue(m_dL329Setting, -1);

                        //ギア减速比（シーブ側）
                        strFuncCode = CIni_kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_GEARRATIOS);
                        funcCodeCollection.getFuncCode(strFuncCode).setValue(m_dL331Setting, -1);

                        //ロープ掛け数
                        strFuncCode = CIni_kisyu.GetIniString(KISYUINI_SECTION_SPEEDPRM, KISYUINI_KEY_ROPING);
                        funcCodeCollection.getFuncCode(strFuncCode).setValue(m_dL327Setting, -1);

                        // SheaveElevator/BeforeElevator の単位換算 x倍値を各ﾌｧﾝｸｼｮﾝｺｰﾄﾞに適用
                        double mulValue = double.Parse(SPD_textBox_SheaveElevator.Text) / m_dBeforeElevator;

                        // The first cell of each result-grid row must hold a function-code name
                        // known to the collection; a null cell or unknown code throws and lands in
                        // the catch.
                        foreach (DataGridViewRow row in SPD_dataGridView_Result.Rows)
                        {
                            string sParameterNo = row.Cells[0].Value.ToString();
                            funcCodeCollection.getFuncCode(sParameterNo).UnitCalculation(mulValue);
                        }

                        // The new constant becomes the base for the next rescale, so applying the
                        // same value twice gives a ratio of 1.
                        m_dBeforeElevator = double.Parse(SPD_textBox_SheaveElevator.Text);
                    }

                    // The grids are rebuilt after the values change so that they show the written
                    // and rescaled values.
                    SPD_DefineGridview();
                    UpdateAllFuncCodeDataGridView("");
                    //情報メッセージ
                    Common.dispInfoOK(VGX_LOADER.Properties.Resources.InfoMsg_ApplySpeedValueSucceed);
                    // Apply is disabled after success, and the change handlers below also disable
                    // it on every edit, so one calculation cannot be applied twice.
                    SPD_button_Apply.Enabled = false;

                }
            }
            catch
            {
                //警告メッセージ
                Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_ApplySpeedValueFailed);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace reach the speed text boxes. A decimal point or
        /// minus sign is rejected, so these fields accept whole non-negative numbers only.
        /// </summary>
        private void SPD_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 半角数字(0123456789)のみ入力可能
            if (e.KeyChar < '0' || '9' < e.KeyChar)
            {
                if (e.KeyChar != '\b')
                {
                    // 数字、バックスペース以外が入力された場合は、入力をキャンセル
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Only the controls of the chosen mode stay editable, and Apply is disabled because the
        /// previous result belongs to the other mode.
        /// </summary>
        private void SPD_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            //選択されたRadioButtonに対応したTextBoxのみ入力可能に
            if (SPD_radioButton_Sheave.Checked)
            {
                SPD_groupBox_Sheave.Enabled = true;
                SPD_textBox_SheaveElevator.Enabled = true;
                SPD_textBox_ElevatorConst.Enabled = false;
            }
            else
            {
                SPD_groupBox_Sheave.Enabled = false;
                SPD_textBox_SheaveElevator.Enabled = false;
                SPD_textBox_ElevatorConst.Enabled = true;
            }

            SPD_button_Apply.Enabled = false;
        }

        /// <summary>
        /// 監視リミット値取得
        /// </summary>
        /// <param name="nK221Upper">FuncレベルA</param>
        /// <param name="nK221Lower">Funcレベルｂ</param>
        /// <returns></returns>
        private bool getPWMemProtect(out int nK221Upper, out int nK221Lower)
        {
            CIniReadCustom CIni = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            // 監視リミット初期化
            nK221Upper = 0;
            // Both out values are zeroed first so they are defined on every return path.
            nK221Lower = 0;
            bool bFindK221 = false;
            string strFuncCode;

            // Customizable-only mode reads the word from the KISYUINI_KEY_FNCK222 entry, and every
            // other mode reads it from KISYUINI_KEY_FNCK221.
            if (m_nCustomizableOnly == 1)
            {
                strFuncCode = CIni.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK222);
            }
            else
            {
                strFuncCode = CIni.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_FNCK221);
            }

            // The comma-separated list holds code prefixes, matched below against each code with
            // its last two characters removed.
            string[] CustomizableList = CIni.GetIniString(KISYUINI_SECTION_PASSWORD_PROTECT, KISYUINI_KEY_CUSTOMIZABLECOMMON).Split(','); //ini特殊記号,使用指定

            if (!string.IsNullOrEmpty(strFuncCode))
            {
                foreach (WrapFuncCode objFunc in funcCodeCollection.getFuncCodes())
                {
                    if (objFunc.getCode() == strFuncCode)
                    {
                        // Example: a value of 0x0305 gives upper byte 3 and lower byte 5. The cast
                        // to UInt16 keeps only 16 bits of the value.
                        UInt16 nK221Value = (UInt16)objFunc.getValue();

                        nK221Upper = ((nK221Value >> 8) & 0x00FF);
                        nK221Lower = ((nK221Value >> 0) & 0x00FF);

                        bFindK221 = true;
                        break;
                    }
                }
            }
            else
            {
                bFindK221 = false;
            }

            if (bFindK221)
            {
                if (nK221Upper != 0 || nK221Lower != 0)
                {
                    //パスワード保護監視リミット 確認
                    if (Common.dispInfoOKCancel(VGX_LOADER.Properties.Resources.InfoMsg_PassProtectLimit) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    foreach (WrapFuncCode objFunc in funcCodeCollection.getFuncCodes())
                    {
                        // Every code needs at least two characters, or Substring throws. Example:
                        // a code "A123" becomes the prefix "A1", which is looked up in
                        // CustomizableList.
                        string strFuncCodeNoFigure = objFunc.getCode().Substring(0, objFunc.getCode().Length - 2);

                        foreach (string strFuncCode_Kisyu in CustomizableList)
                        {
                            if (strFuncCodeNoFigure == strFuncCode_Kisyu)
                            {
                                // Flag value 1 marks the code as not writable; the inner loop
                                // stops at the first matching prefix.
                                objFunc.setPWZokuseiFlg(1); // 書込不可へ

                                break;
                            }
                        }
                    }
                }
            }

            return true;
        }

        private void SPD_textBoxt_TextChanged(object sender, EventArgs e)
        {
            //データが変更されたらボタンを非活性に
            SPD_button_Apply.Enabled = false;
        }

        private void SPD_comboBox_Suspension_SelectedIndexChanged(object sender, EventArgs e)
        {
            //データが変更されたらボタンを非活性に
            SPD_button_Apply.Enabled = false;
        }

        /// <summary>
        /// GET CUSTOMIZABLE ONLY TYPE
        /// </summary>
        /// <returns></returns>
        public int GetCustomType()
        {
            // A value of 1 means customizable-only mode, which this file uses to hide tabs, select
            // the K222 entry and restrict copy slots.
            return m_nCustomizableOnly;
        }




        #region コピー機能
        /// <summary>
        /// Picks the copy slot for a keypad transfer and returns DataSelectionflg: 1 when cancelled
        /// or failed, otherwise the value left after the slot is set. ReadWriteFlg 0 means write,
        /// and any other value means read. GetEnableFuncCode takes slot numbers from 1, while
        /// SetCopyDataIndex takes indexes from 0.
        /// </summary>
        public int MakeCopyDialog(int ReadWriteFlg)
        {
            DataSelectionflg = 0;

            // A non-zero result from reading the copy data info is treated below as "no target
            // data" in both directions.
            int FuncDataCheckFlg = funcCodeCollection.ReadCopyDataInfo(NAmpNo);
            bool CustomFlg = false;
            if (1 == m_nCustomizableOnly)
            {
                CustomFlg = true;
            }
            int slotMaxArea = 0;
            slotMaxArea = funcCodeCollection.GetCopyAreaNum();

            if (0 == ReadWriteFlg)
            {
                int WriteCnt = 0;
                int NoDataSlotCnt = 0;
                int LastWriteIndex = 0;
                int KeypadFlg = 0;

                if (true == CustomFlg)
                {
                    // In customizable-only mode a failed keypad query aborts. A keypad reported as
                    // type 1 must also pass the GetEnableFuncCode(1, false) check, or the write is
                    // refused.
                    KeypadFlg = KeypadCheck();
                    if (-1 == KeypadFlg)
                    {
                        DataSelectionflg = 1;
                        return DataSelectionflg;
                    }
                    else if (1 == KeypadFlg)
                    {
                        if (1 != funcCodeCollection.GetEnableFuncCode(1, false))
                        {
                            Common.dispInfoOK(string.Format(VGX_LOADER.Properties.Resources.WarnMsg_InvalidKeypadVersion));
                            DataSelectionflg = 1;
                            return DataSelectionflg;
                        }
                    }
                }

                // A slot counts as empty for writing when GetEnableFuncCode returns 2, and
                // LastWriteIndex ends up at the highest non-empty slot. Example: three slots with
                // only slot 2 used gives WriteCnt 1 and LastWriteIndex 1.
                for (int cnt = 1; cnt <= slotMaxArea; cnt++)
                {
                    if (2 == funcCodeCollection.GetEnableFuncCode((byte)cnt, CustomFlg))
                    {
                        NoDataSlotCnt++;
                    }
                    else
                    {
                        LastWriteIndex = cnt - 1;
                    }
                }
                WriteCnt = slotMaxArea - NoDataSlotCnt;

                if (FuncDataCheckFlg != 0 || WriteCnt == 0)
                {
                    //対象ファイルが存在しない場合はエラーで戻る
                    Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_WriteFieldNull);
                    DataSelectionflg = 1;
                    return DataSelectionflg;
                }
                else if (1 == WriteCnt)
                {
                    //一つだけもので上書き確認を行う
                    if (1 == funcCodeCollection.GetEnableFuncCode((byte)(LastWriteIndex + 1), CustomFlg))
                    {
                        DialogResult the_result = Common.dispInfoOKCancel(string.Format(VGX_LOADER.Properties.Resources.InfoMsg_WriteData_Updata));
                        if (DialogResult.OK == the_result)
                        {
                            funcCodeCollection.SetCopyDataIndex((byte)LastWriteIndex);
                        }
                        else if (DialogResult.Cancel == the_result)
                        {
                            DataSelectionflg = 1;
                            return DataSelectionflg;
                        }
                    }
                    else
                    {
                        funcCodeCollection.SetCopyDataIndex((byte)LastWriteIndex);
                        return DataSelectionflg;
                    }
                }
                else if (2 <= WriteCnt)
                {
                    // 2つ以上対象のものがある場合は、
                    // ユーザの入力を受付ける扉画面を表示する

                    VGX_Dialog.Dialog_DataSlotSelection DlgWriteDataList = new VGX_Dialog.Dialog_DataSlotSelection(this, ReadWriteFlg, CustomFlg, funcCodeCollection);
                    // The slot dialog receives this form, and a flag other than OK marks the
                    // selection as cancelled.
                    DialogResult the_result = DlgWriteDataList.ShowDialog();
                    if (the_result != DialogResult.OK)
                    {
                        DataSelectionflg = 1;
                    }
                    // If DataSelectionflg is 2 after the first dialog closes, the dialog is shown
                    // once more.
                    if (2 == DataSelectionflg)
                    {
                        DlgWriteDataList.ShowDialog();
                    }
                }
            }
            else
            {
                int ReadCnt = 0;
                int NoDataSlotCnt = 0;
                int LastReadIndex = 0;

                // For reading, a slot counts as empty when GetEnableFuncCode returns 0, unlike the
                // write branch, which tests for 2.
                for (int cnt = 1; cnt <= slotMaxArea; cnt++)
                {
                    if (0 == funcCodeCollection.GetEnableFuncCode((byte)cnt, CustomFlg))
                    {
                        NoDataSlotCnt++;
                    }
                    else
                    {
                        LastReadIndex = cnt - 1;
                    }
                }
                ReadCnt = slotMaxArea - NoDataSlotCnt;

                if (FuncDataCheckFlg != 0 || ReadCnt == 0)
                {
                    //対象ファイルが存在しない場合はエラーで戻る
                    Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_NotGetKeypadModel);
                    DataSelectionflg = 1;
                    return DataSelectionflg;
                }
                else if (1 == ReadCnt)
                {
                    funcCodeCollection.SetCopyDataIndex((byte)LastReadIndex);
                    return DataSelectionflg;
                }
                else if (2 <= ReadCnt)
                {
                    // 2つ以上対象のものがある場合は、
                    // ユーザの入力を受付ける扉画面を表示する
                    VGX_Dialog.Dialog_DataSlotSelection DlgWriteDataList = new VGX_Dialog.Dialog_DataSlotSelection(this, ReadWriteFlg, CustomFlg, funcCodeCollection);
                    if (DlgWriteDataList.ShowDialog() != DialogResult.OK)
                    {
                        DataSelectionflg = 1;
                    }
                }
            }

            return DataSelectionflg;
        }

        /// <summary>
        /// Public setter for the selection result, so code holding this form, such as the slot
        /// dialog it is passed to, can change what MakeCopyDialog returns.
        /// </summary>
        public void Set_DataSelectionflg(int mDataSelectionflg)
        {
            DataSelectionflg = mDataSelectionflg;
        }
        #endregion

        private void FuncCodeForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The collection is nulled after disposal, which makes SetFuncCodeValues do nothing
            // for a closed form.
            if (null != funcCodeCollection)
            {
                funcCodeCollection.Dispose();
                funcCodeCollection = null;
            }
        }

        /// <summary>
        /// Removes tabs according to mode and model INI and sets isTPE1USupport. Removed pages are
        /// not added back here, so this should run only on a full set of tabs.
        /// </summary>
        private void UpdateTabView()
        {
            //各タブ画面の表示可否の決定

            CIniReadCustom CIni = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));

            if (m_nCustomizableOnly == 1)
            {
                FuncCode_tabControl.TabPages.Remove(this.ATT_tabPage);
                FuncCode_tabControl.TabPages.Remove(this.SPD_tabPage);
            }
            else
            {
                // The speed tab stays only when both INI switches are non-zero; a missing key
                // counts as 0 and hides it.
                if ((CIni.GetIniInt(KISYUINI_SECTION_SYSTEMINF, KISYUINI_KEY_UNITCHANGE_INVERTER, 0) == 0)
                    || (CIni.GetIniInt(KISYUINI_SECTION_SYSTEMINF, KISYUINI_KEY_DISPLAY_SPEEDCHANGE, 0) == 0))
                {
                    FuncCode_tabControl.TabPages.Remove(this.SPD_tabPage);
                }
                //要求仕様-0308
                if (autoInfo.IsAutoTune() == 0)
                {
                    FuncCode_tabControl.TabPages.Remove(this.ATT_tabPage);
                }
                //要求仕様-0308
                else if (1 == TouchPanel_Connect_Check()
                    || UsbRtuTP)
                {
                    FuncCode_tabControl.TabPages.Remove(this.ATT_tabPage);      //ﾀﾁﾊﾟﾈﾙ接続時のAT設定は表示しない    //Ver.2.2.2
                }
            }


            // The flag is true only when the INI value is exactly 1.
            if (CIni.GetIniInt(KISYUINI_SEC_TPE1U, KISYUINI_KEY_TPE1U, 0) == 1)
            {
                isTPE1USupport = true;
            }
            else
            {
                isTPE1USupport = false;
            }
        }

        private void FuncCodeForm_Resize(object sender, EventArgs e)
        {
            //Ver.2.31 タイミングによってＦＣフォームでの設補選択でアイコンが変わってしまう不具合対策
            this.Icon = VGX_LOADER.Properties.Resources.idr_sdp;
        }

        /// <summary>
        /// RTU使用時にFuncCodeを設定します
        /// </summary>
        /// <param name="items">e-mechatrol当社Keyと値のパラメータ</param>
        public void SetFuncCodeValues(IEnumerable<KeyValuePair<string, UInt16>> items)
        {
            // Each value is written on its own and a failure is ignored, so one bad key does not
            // stop the rest. The grids are refreshed once at the end.
            if (funcCodeCollection != null)
            {
                foreach (KeyValuePair<string, UInt16> item in items)
                {
                    try
                    {
                        WrapFuncCode objFunc = funcCodeCollection.getFuncCode(item.Key);
                        if (objFunc != null)
                        {
                            objFunc.setValueUInt16(item.Value, nInitState);
                        }
                    }
                    catch { }
                }

                UpdateAllFuncCodeDataGridView("");
            }
        }

        /// <summary>
        /// 昔の初期値を検知し、メッセージを出す
        /// </summary>
        /// <param name="ioErrList"></param>
        private void GetFunctionAssert(ErrorDialog_WriteReadErr ioErrList)
        {
            // Reports function codes that still hold outdated defaults by copying message entries
            // from the model INI into the error dialog grid. A missing or non-numeric count makes
            // it return without adding anything.
            CIniReadCustom CIni = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyu)));
            int len;
            if (!int.TryParse(CIni.GetIniString(KISYUINI_SEC_OLDDATA_ASSERT, KISYUINI_KEY_OLDDATA_COUNT), out len))
            {
                return;
            }
            for (int i = 0; i < len; i++)
            {
                string para;
                string msg;
                // Entry keys are built from index i starting at 0, so a count of 3 reads entries
                // 0, 1 and 2. A pair with a blank code or blank message is skipped.
                string key = string.Format(KISYUINI_KEY_OLDDATA_FUNC, i);
                para = CIni.GetIniString(KISYUINI_SEC_OLDDATA_ASSERT, key);
                key = string.Format(KISYUINI_KEY_OLDDATA_MSG, i);
                msg = CIni.GetIniString(KISYUINI_SEC_OLDDATA_ASSERT, key);
                if (string.IsNullOrWhiteSpace(para) || string.IsNullOrWhiteSpace(msg))
                {
                    continue;
                }
                WrapFuncCode i_func;
                try
                {
                    // A code the collection does not know is skipped, whether the lookup throws or
                    // returns null.
                    i_func = funcCodeCollection.getFuncCode(para);
                }
                catch
                {
                    i_func = null;
                }
                if (i_func != null)
                {
                    ioErrList.WriteReadErr_setgrid(para, i_func.getName(), msg);
                }
            }
        }

        /// <summary>
        /// コメントテキストボックスのアンフォーカスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FIT_richTextBox_Comment_Validating(object sender, CancelEventArgs e)
        {
            // Invalid text cancels validation, keeping focus in the box and leaving the comment
            // unsaved.
            if (Common.IsAllowMultiByteText(FIT_richTextBox_Comment.Text, false))
            {
                FIT_CommentSet();
            }
            else
            {
                e.Cancel = true;
                Common.dispError(VGX_LOADER.Properties.Resources.WarnMsg_EncodingMiss);
            }
        }

        /// <summary>
        /// 機能コードの16進数文字列を取得
        /// </summary>
        /// <param name="inValue"></param>
        /// <param name="inCommFormat"></param>
        /// <returns></returns>
        private string FIT_GetFuncHexString(double inValue, ushort inCommFormat)
        {
            // The value is formatted and parsed as an int, so it must be a whole number; 1.5
            // throws FormatException. The comm format chooses signed or unsigned hex.
            int value = int.Parse(inValue.ToString());

            if (Common.IsSignedType(inCommFormat))
            {
                return Common.GetHexStringSign(value);
            }
            else
            {
                return Common.GetHexString(value);
            }
        }

        /// <summary>
        /// 取り込もうとしているファイルが正規のファイルか簡易チェック
        /// 取り込み対象のファイル拡張子 .csv
        /// 取り込み対象のファイルサイズ FuncCode_Form::OldDataFile::OldFrnLdr_DataSizeMax
        /// </summary>
        /// <param name="inCheckPath">チェック対象のパス</param>
        private bool IsImportFile_EasyCheck(string inCheckPath)
        {
            if (!System.IO.File.Exists(inCheckPath))
            {
                return false;
            }
            if (string.Compare(Path.GetExtension(inCheckPath), ".csv", true) != 0)
            {
                return false;
            }
            FileInfo fi = new FileInfo(inCheckPath);
            if (fi.Length >= VGX_LOADER.FormSource.FuncCodeForm.OldDataFile.OldFrnLdr_DataSizeMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// キーパッド有無チェック
        /// </summary>
        /// <returns>-1:命令なし 0:対象外キーパッド 1:旧ROMのタッチパネル</returns>
        private unsafe int KeypadCheck()
        {
            // The receive buffer is pinned with fixed so the native command can write into it, and
            // the reply is parsed from offset 2 only after a normal return.
            byte[] recData = new byte[MASK_CANCEL_COMMUNICATION_VALUE];
            VGX_LOADER.Class.KeypadInfo keypadinfo = new VGX_LOADER.Class.KeypadInfo();
            short ret;

            fixed (byte* data = recData)
            {
                // ｷｮｸﾅﾝﾊﾞｰ読出し
                ret = PrdAdaptor.ExtRtuCommand11((int)PrdAdaptor.ReadKyoku(), data, recData.Length);
                //正常に通信できていたら...
                if (ret == (short)GRP_RTN_KIND.GRP_RC_NORMAL)
                {
                    keypadinfo.SetCommData(recData, 2);
                }
            }

            // Maps the result as follows: any failed command gives -1; a reply whose type is not 2
            // gives 0; a type-2 reply with Rom at most 3020 gives 1. A type-2 reply with a higher
            // Rom keeps the normal return code.
            if (ret == (short)GRP_RTN_KIND.GRP_RC_NORMAL)
            {
                if (keypadinfo.Type != 2)
                {
                    ret = 0; //タッチパネルじゃない
                }
                else
                {
                    if (keypadinfo.Rom <= 3020) //ROMバージョンが3020以下ならTPE-1ULS
                    {
                        ret = 1;
                    }
                }
            }
            else
            {
                ret = -1; // 命令なし
            }

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal. funcCodeCollection is
            // released separately in FuncCodeForm_FormClosed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
