/*
 * Part of the trace window form. It applies new trace wave settings from the settings dialog and
 * rebuilds the graph and monitor state from them. It also hands the wave settings, channel names,
 * document, settings and inverter bytes to other code, and decides whether the start/stop button
 * can be used. Before a trace starts, it stamps the selected connected inverter's identity into
 * the trace settings and checks that connection. The rtm and rtm2 wave info objects,
 * m_nConnectInvIndex, bOnlineMode and isFileOpen are shared state read across these methods.
 * CheckPreStart reports through its bool whether tracing may begin and, on success, points the API
 * at the chosen inverter.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using VGX_LOADER.Class;
using VGX_LOADER.FormSource.ConnectionForm;

namespace VGX_LOADER
{
    public partial class RealTimeTraceForm : Form
    {
        #region 変数 メンバ

        /// <summary>
        /// Display modes of this form. DEFAULT is an alias of RTM, so both have the value 0, and
        /// GetTraceCaption treats them the same.
        /// </summary>
        public enum TRACE_MODE
        {
            RTM = 0,        // リアルタイムトレース
            HIM,            // ヒストリカルトレース
            TBM,            // Traceback
            DEFAULT = RTM,  // 規定値
        }

        #endregion       


        #region パブリック


        /// <summary>
        /// Button_Settings-click-event ※設定ボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Settings_Click(object sender, EventArgs e)
        {
            // The dialog receives the current wave info, the display mode, the current inverter
            // and region text from MainSetting, this form, the saved inverter data, the online
            // flag and the document.
            VGX_RTM_Dialog.Dialog_Settings fm = new VGX_RTM_Dialog.Dialog_Settings(rtm.m_stRtmWaveInf, traceMode, VGX_LOADER.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, VGX_LOADER.FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText, this, saveInvData, bOnlineMode, doc);

            // Only a Yes result applies the new settings; any other result leaves rtm as it was
            // and just disposes the dialog below.
            if (fm.ShowDialog(this) == DialogResult.Yes)
            {
                // The whole wave info struct is replaced by the dialog's copy before any redraw,
                // so everything after this point works from the new settings.
                this.rtm.m_stRtmWaveInf = fm.getRtmWaveInfo();

                // 初期化
                this.StartTime = this.TriggerTime = new DateTime();
                // Times, graph scroll, cursor scroll and stored graph data all restart from empty
                // under the new settings.
                ResetGraphScroll();
                ResetCursolScroll();
                doc.Access.ClearGraphData();

                //--------------------------------------------
                // (グラフ初期化・ﾃﾞｰﾀの再取得・描画)
                //--------------------------------------------

                axGrpVGLdr1.FuncGrpErase(0);       // (グラフ初期化)
                // Redraw straight after the erase so the control shows the blank graph.
                axGrpVGLdr1.FuncGrpDraw(0);        // (消去したグラフの再描画）

                ClearMonitorData();                // ＣＰＵモニタ情報をクリアする。

                // isDrawView is lowered before the update pass.
                isDrawView = false;
                init_flg = true;

                // init_flg is true only for the length of this OnUpdate call (null event args) and
                // is cleared before the graph is rebuilt.
                OnUpdate(this, null);

                init_flg = false;

                // Rebuild the graph and refresh both tabs from the new settings, then call the
                // resize handler by hand to redo the layout.
                initRealTimeTraceGraph();

                OnUpdateMonitorTub();
                OnUpdateGraphTub();

                axGrpVGLdr1_Resize(this, null);
            }
            // Reached on both dialog results, so the dialog is always released.
            fm.Dispose();
        }



        /// <summary>
        /// RealTimeTraceFormのgetter
        /// </summary>
        /// <returns></returns>
        public RtmWaveInfo getRtmWaveInfo()
        {
            // Returns the form's own rtm field, which holds the wave settings used by the trace.
            return rtm;

        }

        /// <summary>
        /// アナログchの名称のgetter
        /// </summary>
        /// <returns></returns>
        public string[] getAnalogName()
        {
            // Refills the shared analogName array from the eight analog channels on every call and
            // strips every '#', for example "#Speed#" becomes "Speed". The array itself is
            // returned, so callers holding it see later refreshes.
            for (int i = 0; i < 8; ++i)
            {
                this.analogName[i] = this.rtm.m_stRtmWaveInf.astAnalogCh[i].szWaveName.Replace("#", "");

                // A name equal to this literal after stripping is shown as "---".
                if (this.analogName[i] == "0xFF, 0xFF")
                {
                    this.analogName[i] = "---";
                }
            }
            return this.analogName;
        }

        /// <summary>
        /// デジタルchの名称のgetter
        /// </summary>
        /// <returns></returns>
        public string[] getDigitalName()
        {
            // Same refresh for the sixteen digital channels, again writing into and returning the
            // shared field.
            for (int i = 0; i < 16; ++i)
            {
                this.digitalName[i] = this.rtm.m_stRtmWaveInf.astDigitalCh[i].szWaveName.Replace("#", "");

                if (this.digitalName[i] == "0xFF, 0xFF")
                {
                    this.digitalName[i] = "---";
                }
            }
            return this.digitalName;
        }

        /// <summary>
        /// 単位名称のgetter
        /// </summary>
        /// <returns></returns>
        public string[] getUnitName()
        {
            // Unlike the channel names, the unit names are returned as stored and are not rebuilt
            // from rtm.
            return this.uname;
        }

        /// <summary>
        /// partial class Docのgetter
        /// </summary>
        /// <returns></returns>
        public RtmDoc getDoc()
        {
            return this.doc;
        }

        /// <summary>
        /// SettingInfoのgetter
        /// </summary>
        /// <returns></returns>
        public SettingInfo getSettingInfo()
        {
            return this.setting;
        }

        /// <summary>
        /// インバータデータのgetter
        /// </summary>
        /// <returns></returns>
        public byte[] getInvdata()
        {
            return this.InvData;
        }

        /// <summary>
        /// インバータデータのsetter
        /// </summary>
        /// <param name="InvData"></param>
        public void SetInvData(byte[] InvData)
        {
            // Keeps the caller's array reference as the form's inverter data.
            this.InvData = InvData;
        }

        /// <summary>
        /// カスタムのトレース設定ファイルの有無の確認
        /// </summary>
        /// <returns></returns>
        private bool IsExistCustomTraceFile()
        {
            // True only when a file exists at the path given by CstmzRtmWaveInfo.GetFilePath().
            return File.Exists(CstmzRtmWaveInfo.GetFilePath());
        }

        /// <summary>
        /// DLLエラーのダイアログ表示
        /// </summary>
        /// <param name="inResult"></param>
        /// <param name="inAddMsg"></param>
        private void Show_OpenResultError(string inResult, string inAddMsg = "")
        {
            // Maps a result code to a warning. For "regionmiss", the extra text is added after a
            // blank line only when it is non-empty. "notinstall" and any unrecognised code both
            // give the system-file failure message.
            string outMsg = "";

            if (inResult == "regionmiss")
            {
                outMsg = Properties.Resources.WarnMsg_RegionMissMatch;
                if (!string.IsNullOrEmpty(inAddMsg))
                {
                    outMsg = outMsg + "\r\n" + "\r\n" + inAddMsg;
                }
            }
            else if (inResult == "notinstall")
            {
                outMsg = Properties.Resources.WarnMsg_SystemFileFailure;
            }
            else if (inResult == "illigal")
            {
                outMsg = Properties.Resources.WarnMsg_DataMissMatch;
            }
            else
            {
                outMsg = Properties.Resources.WarnMsg_SystemFileFailure;
            }

            Common.dispWarning(outMsg);
        }

        #endregion パブリック


        #region プライベート


        /// <summary>
        /// スタートボタンのEnable/Disable切替え
        /// </summary>
        private void UpdateStartStopButton()
        {
            // Checks run in order and the first that matches disables the button: a file is open,
            // offline mode, touch panel connected, or no channels. The button is enabled only when
            // none of them match.
            if (isFileOpen == true)
            {
                this.button_Start_Stop.Enabled = false;
                return;
            }

            // 判定フラグがオフラインのときFalse
            if (this.bOnlineMode == false)
            {
                this.button_Start_Stop.Enabled = false;
                return;
            }

            // 接続判定
            if (API.Is_TouchPanel_Connect_Check() == true)
            {
                this.button_Start_Stop.Enabled = false;
                return;
            }

            // With zero analog and zero digital channels there is nothing to trace.
            if ((this.rtm.m_stRtmWaveInf.nNumOfAnalogCh == 0) && (this.rtm.m_stRtmWaveInf.nNumOfDigitalCh == 0))
            {
                this.button_Start_Stop.Enabled = false;
                return;
            }

            this.button_Start_Stop.Enabled = true;
        }

        /// <summary>
        /// ロード完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RealTimeTraceForm_Shown(object sender, EventArgs e)
        {
            // Evaluated once the form is first shown, when the online flag and settings are in
            // place.
            this.UpdateStartStopButton();

        }

        #region モデル名の挿入

        /// <summary>
        /// トレース設定に接続機器情報（インバータ型式と世代）を設定する
        /// </summary>
        /// <param name="inRtm"></param>
        private void SetSignalInfoOfComm(RtmWaveInfo inRtm)
        {
            // Row index into the connection table for the inverter being traced.
            int ConnectNo = GetCurrentConnectNo(); // return m_nConnectInvIndex;

            ConnectViewDataTable ConnectSetting = ((MainForm)MdiParent).GetConnectSetting();

            VGX_LOADER.Class.ConnectInfo BuryConnectInfo = new VGX_LOADER.Class.ConnectInfo();

            // Model and generation codes are looked up from the ID in that row.
            VGX_LOADER.Class.CONNECTINF ConectMode = BuryConnectInfo.getConnectInfo(ConnectSetting.dataLines[ConnectNo].nID);

            // for Analog
            for (int i = 0; i < 8; ++i)
            {
                // Every one of the eight analog channels gets the same inverter ID, connection
                // number, model code and generation code. The (short) casts keep only the low 16
                // bits of the row values.
                inRtm.getAnalogWaveInf(i).nInvNo =
                    (short)ConnectSetting.dataLines[ConnectNo].nID;

                inRtm.getAnalogWaveInf(i).nConnectNo =
                    (short)ConnectSetting.dataLines[ConnectNo].nNo;

                inRtm.getAnalogWaveInf(i).byKisyuCode = ConectMode.byKisyuCode;

                inRtm.getAnalogWaveInf(i).byGenerationCode = ConectMode.byGenerationCode;
            }

            // for Digital
            for (int i = 0; i < 16; ++i)
            {
                // Same stamping for all sixteen digital channels, so analog and digital channels
                // always carry one identity.
                inRtm.getDigitalWaveInf(i).nInvNo =
                    (short)ConnectSetting.dataLines[ConnectNo].nID;

                inRtm.getDigitalWaveInf(i).nConnectNo =
                    (short)ConnectSetting.dataLines[ConnectNo].nNo;

                inRtm.getDigitalWaveInf(i).byKisyuCode = ConectMode.byKisyuCode;

                inRtm.getDigitalWaveInf(i).byGenerationCode = ConectMode.byGenerationCode;
            }
        }

        private int GetCurrentConnectNo()
        {

            return m_nConnectInvIndex;
        }

        private string GetInverterName(int inEnumIndex)
        {
            try
            {
                // Converts the enum index to a position in the model list. Any exception from
                // either call returns "Unknown" instead.
                int ModelIndex = API.ToModelIndex(inEnumIndex);

                string ModelName = API.GetModelList()[ModelIndex];

                return ModelName;
            }
            catch
            {
                return "Unknown";
            }
        }

        private void UpdateSignalInfoOfComm()
        {
            // オンラインモード時のみ処理
            if (this.bOnlineMode == true)
            {
                // トレース設定データが存在する場合、接続機器情報（インバータ型式と世代）を設定する。
                if (this.rtm != null)
                {
                    // Runs only in online mode, and each of rtm and rtm2 is stamped only when it
                    // is non-null.
                    this.SetSignalInfoOfComm(this.rtm);
                }
                // 拡張トレースデータ
                if (this.rtm2 != null)
                {
                    this.SetSignalInfoOfComm(this.rtm2);
                }
            }
        }

        #endregion   モデル名の挿入


        /// <summary>
        /// Values outside the three named modes give an empty caption. DEFAULT equals RTM and so
        /// gets the real-time caption.
        /// </summary>
        public static string GetTraceCaption(TRACE_MODE eTraceMode/*引数：このフォームの表示モード*/)
        {
            string outTittle = string.Empty;

            switch (eTraceMode)
            {
                case TRACE_MODE.RTM:
                    outTittle = Properties.Resources.Str_RealTimeTrace;
                    break;
                case TRACE_MODE.HIM:
                    outTittle = Properties.Resources.Str_HistoricalTrace;
                    break;
                case TRACE_MODE.TBM:
                    outTittle = Properties.Resources.Str_Traceback;
                    break;
                default:
                break;
            }
            return outTittle;

        }

        private bool CheckPreStart()
        {
            // Starts at -1 so that counting the checked rows up to and including the selected one
            // gives its zero-based position among connected inverters.
            int ConectCount = -1;   // 指定機器までの接続済みインバータ数（0始まり）

            VGX_Dialog.Dialog_GModel dialog;

            // The wait cursor covers all the API calls, and the using block restores it on every
            // return inside it.
            using (new CommonParts.WaitCursor())
            {
                // Put the communication state into ready before reading the connected set.
                API.Loader_Com_StateReady();

                ConnectViewDataTable ConnectSetting = ((MainForm)MdiParent).GetConnectSetting();
                stConnectedSetData_View ConnectInformations = new stConnectedSetData_View();

                // Fills ConnectInformations; a Result of 0 means success.
                int Result = API.Loader_Com_ConectSetGet(ref ConnectInformations);

                int m_nConnectInvIndex = GetCurrentConnectNo();

                // 接続情報の取得に失敗
                if (Result != 0)
                {
                    Common.dispWarning(Properties.Resources.WarnMsg_SystemFileFailure);          // 0:正常
                    return false;
                }

                // The selected index must fall inside the returned data before stData is indexed
                // with it.
                if (ConnectInformations.stData.Length <= m_nConnectInvIndex)
                {
                    Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);

                    return false;
                }

                // bCheck 0 means the selected row is not connected.
                if (ConnectInformations.stData[m_nConnectInvIndex].bCheck == 0)
                {
                    Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);

                    return false;
                }

                // 指定接続機器の型式が「型式なし」の場合はfalse
                if (ConnectInformations.stData[m_nConnectInvIndex].byKisyuCode == SettingInfo.INVALID_INV_TYPE)
                {
                    Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);

                    return false;
                }

                // 指定接続機器の型式がトレース設定の型式と異なる場合はfalse
                if (ConnectInformations.stData[m_nConnectInvIndex].byKisyuCode != this.analog[0].byKisyuCode)
                {
                    // The connected model is compared with analog channel 0's model from the trace
                    // settings, since stamping gives all channels one model.
                    Common.dispWarning(Properties.Resources.WarnMsg_TraceUnmatchKisyu);

                    return false;
                }

                // 指定機器以下のインバータ接続数をカウント
                for (int i = 0; i <= m_nConnectInvIndex; i++)
                {
                    // Example: with bCheck values 1,0,1,1 and selected index 3, the count goes -1,
                    // 0, 0, 1, 2, so the target is connected inverter 2.
                    if (ConnectInformations.stData[i].bCheck != 0)
                    {
                        ConectCount += 1;
                    }
                }
            }
            // エラー時は「接続されていない」のエラーメッセージ
            if (ConectCount == -1)
            {
                // -1 means no checked row was counted up to the selected index.
                Common.dispWarning(Properties.Resources.RealTimeTrace_InvError);

                return false;
            }

            // 指定接続機器情報を取得するためのインデックスを設定する。
             API.ChangeTargetInverter(ConectCount);

            // The dialog gets the connected position and is shown only when CheckH101 returns
            // true. Cancel aborts the start, and any other path continues to return true.
            dialog = new VGX_Dialog.Dialog_GModel(ConectCount, MdiParent);

            if (dialog.CheckH101())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    dialog.Dispose();
                    return false;
                }
            }
            // Disposed here on the paths that did not cancel, so each path releases the dialog
            // once.
            dialog.Dispose();

            return true;
        }

        /// <summary>
        /// DLLに設定するグラフ種類からサポートグラフ限定文言取得
        /// </summary>
        /// <param name="inKisyuEnum">型式列挙型</param>
        private string GetSupportRegionStr(UInt16 inKisyuEnum)
        {
            // Appends each enabled region's name followed by " , ". For example, with regions A
            // and B enabled the result is "A , B , ", and with none enabled it is empty.
            string sout = "";

            for (int i = 0; i < m_XloaderIni.KisyuList[inKisyuEnum].RegionEnableList.Count; i++)
            {
                if (m_XloaderIni.KisyuList[inKisyuEnum].RegionEnableList[i])
                {
                    sout += m_XloaderIni.RegionList[i].RegionName;
                    sout += " , ";
                }
            }

            return sout;
        }

        /// <summary>
        /// 入力情報のバリデート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextComment_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the text is rejected by IsAllowMultiByteText with false, validation is cancelled
            // and the encoding error is shown.
            if (!Common.IsAllowMultiByteText(this.richTextBox_fileinfo.Text, false))
            {
                e.Cancel = true;
                Common.dispError(Properties.Resources.WarnMsg_EncodingMiss);
                return;
            }
        }

        private void tabControl_Setting_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void splitContainer1_Panel1_Paint_1(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and the base form is always
            // given the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion  プライベート
    }
}
