/*
 * Implements the main window's toolbar and menu handlers, its startup sequence and a background
 * connection check that reports inverter status in the status bar. Most toolbar handlers either
 * forward to a matching menu handler or act on the active MDI child, after checking its type or
 * fetching it with a helper. GetConnectCheck_SubThread runs in a loop on its own thread and writes
 * currentConnect and the additionalInfo dictionary. timerOnline_Tick and timerAlarm_Tick read
 * those on the UI thread to update the status labels. StopConnectionCheck and StartConnectionCheck
 * share m_cComLock with that loop, so the loop can be paused between inverter queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using VGX_LOADER.FormSource.MainForm.SettingFile;
using VGX_LOADER.FormSource.ConnectionForm;
using VGX_Dialog;
using WeifenLuo.WinFormsUI.Docking;

namespace VGX_LOADER
{
	public partial class MainForm : Form
	{
		#region 新規作成処理

		/// <summary>
		/// Checks run in a fixed order before anything is created: no trace may be running, no
		/// other function code window may still be opening, and the connected inverter list must be
		/// readable. Any failure shows a warning and returns.
		/// </summary>
		private void New_ToolStripButton_Click(object sender, EventArgs e)
		{
			if (IsChildTracing())
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
				return;
			}
			// 各ファンクションコードWindowのopen処理はシリアルで行う必要があるため前の処理のopen完了を待って
			// からopen出来るようにOpenボタンと他の操作の一時ロックする
			if (!IsFuncFormCanOpen())
			{
				Common.dispWarning(Properties.Resources.WarnMsg_FunccodeOpenDialog);
				return;
			}
			try
			{
				// Only an exception counts as failure here; the returned list is not used. A throw
				// means no target inverter is reachable, so no dialog is shown.
				API.GetConnectionInverterList();
			}
			catch
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TargetInverterNotFound);
				return;
			}

			Dialog_Initialization dlg = new Dialog_Initialization();
			dlg.StartPosition = FormStartPosition.CenterParent;
			dlg.AddComboBox_Type(0);	// コンボボックス（機種）生成

			// The customizable-logic choice is asked first because InitDialog needs it to fill the
			// initialization dialog. Cancelling here disposes both dialogs, since neither has been
			// shown yet.
			Dialog_Customizable dlgCustomizable = new Dialog_Customizable();
			dlgCustomizable.StartPosition = FormStartPosition.CenterParent;
			if (dlgCustomizable.ShowDialog() != DialogResult.OK)
			{
				dlgCustomizable.Dispose();
				dlg.Dispose();
				return;
			}
			bool isCustomizable = dlgCustomizable.CheckBox_CustomizableLogic;
			dlgCustomizable.Dispose();

			// A false result means the data the dialog needs could not be loaded, which is
			// reported as a missing file. The dialog is disposed because nothing was shown.
			if (!dlg.InitDialog(isCustomizable))	// 初期化が失敗した場合
			{
				Common.dispWarning(Properties.Resources.WarnMsg_FileNotFound);
				dlg.Dispose();
				return;
			}

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// ダイアログ状態がが無しで、Okボタン押し下げの場合は下記処理(パスを元にインバータ取得して処理)
				if (dlg.FilePath != "")
				{

					// The new window takes the model, initial settings, voltage and capacity
					// indexes from the dialog. SaveFilePath stays empty so the first save asks for
					// a location instead of overwriting the template in FilePath.
					FuncCodeForm funcform = new FuncCodeForm();
					funcform.Activated += ChangeMenu_FuncCodeFormActive;
					funcform.NKisyu = dlg.InvTypeIndex;
					funcform.NInitSetVal = dlg.SelectTikiIndex;
					funcform.NVolt = dlg.VoltageIndex;
					funcform.NCapa = dlg.CapacityIndex;
					funcform.NAmpNo = 0;
					funcform.SaveFilePath = "";		//保存先パス探査用

					// make_func_cnt only counts up, so each window name is unique for the session.
					// It starts at 1.
					funcform.FormName = "Function" + make_func_cnt;
					make_func_cnt++;

					//ファイルのパス(名等)に使う変数
					string[] FileNamePath;
					// Only the last path segment becomes the window's file name: for
					// C:\data\sample.txt the split gives [C:, data, sample.txt] and FileName is
					// sample.txt.
					FileNamePath = dlg.FilePath.Split('\\');

					//ウィンドウに使う名前にファイル名を入れる
					funcform.FileName = FileNamePath[FileNamePath.Length - 1];
					funcform.FIT_Label_SaveFileData = "";

					// 新規作成の場合では、インバータが接続されていない場合が存在するため通信設定画面を自動で開かない
					funcform.FileNamePath = dlg.FilePath;
					funcform.NAmpNo = 0;
					// InitForm returns a status code. 0 shows the window as an MDI child marked
					// for saving. 3 reports a missing file. 50 reports that the selected model has
					// no customizable sheet. 1, 2 and any unlisted code report an illegal file.
					// Every case except 0 disposes the form.
					int result = funcform.InitForm(0, isCustomizable);
					switch (result)
					{
						case 0:
							funcform.IsSaveFile = true;
							funcform.MdiParent = this;
							funcform.Show();
							break;

						case 1:
							Common.dispWarning(Properties.Resources.WarnMsg_IllegalFile);
							funcform.Dispose();
							break;
						case 3:
							Common.dispWarning(Properties.Resources.WarnMsg_FileNotFound);
							funcform.Dispose();
							break;
						case 50:
							Common.dispWarning(String.Format(Properties.Resources.WarnMsg_NotCusSheetInv, Common.GetKisyuNameSimple(funcform.NKisyu)));
							funcform.Dispose();
							break;
						// For -1 the form is disposed without showing a warning here.
						case -1:
							funcform.Dispose();
							break;
						case 2:
						default:
							Common.dispWarning(Properties.Resources.WarnMsg_IllegalFile);
							funcform.Dispose();
							break;
					}
				}
			}
			dlg.Dispose();
		}
		#endregion
		#region 開く
		/// <summary>
		/// The dialog starts in the last directory saved in settings. If none is saved, it starts
		/// in the user's Personal folder.
		/// </summary>
		private void Open_ToolStripButton_Click(object sender, EventArgs e)
		{
			// Both flags are set before opening. FileOpen clears one of them to suppress the
			// generic error below when it has already reported the problem itself.
			m_bShowFileOpenErrorMessage = true;
			Common.m_bShowFileOpenErrorMessageS = true;
			// 「新規作成」と「開く」処理はシリアルで行う必要があるため前の処理のopen完了を待ってから
			// open出来るようにOpenボタンと他の操作の一時ロックする
			if (IsChildTracing())
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
				return;
			}
			string filePath = "";
			if (IsChildTracing())
			{
				Common.dispWarning(Properties.Resources.WarnMsg_TraceRunningStart);
				return;
			}

			OpenFileDialog dlg = new OpenFileDialog();
			if (MainSetting.Default.OpenDirectory != null)
			{
				dlg.InitialDirectory = MainSetting.Default.OpenDirectory;
			}
			else
			{
				//ファイルオープン
				dlg.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			if (!string.IsNullOrEmpty(filePath))
			{
				dlg.InitialDirectory = filePath;
			}

			bool bResult = false;

			string[] bunkai;
			int i;

			//ファイルの種類を設定
			string FilterStr =
				 Properties.Resources.OpenDlg_Filter_All_Loader_Files
				;
			dlg.Filter = FilterStr;

			// FileOk is a cancelable event. The handler runs while the dialog is still open and
			// can set Cancel to keep the dialog open instead of returning OK.
			dlg.FileOk += new System.ComponentModel.CancelEventHandler(Common.IsSaveFilePathFileOkHandler);


			//OKボタンがクリックされたとき
			if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
			{
				dlg.Dispose();
				return;
			}
			else
			{
				bResult = FileOpen(dlg.FileName);
			}
			// The generic warning appears only when both flags are still true after FileOpen.
			// Either way the dialog is disposed and the directory is not remembered.
			if (!bResult)
			{
				if (Common.m_bShowFileOpenErrorMessageS && m_bShowFileOpenErrorMessage)
				{
					// エラーの場合
					Common.dispWarning(Properties.Resources.WarnMsg_FileOpen);
				}
				dlg.Dispose();
				return;
			}

			//エクスプローラのパス開き位置としてローカル変数に記憶
			i = 0;
			filePath = "";
			{
				bunkai = dlg.FileName.ToString().Split('\\');
				// The loop rebuilds the directory from every segment but the last, each followed
				// by a backslash: C:\a\b\f.txt splits into [C:, a, b, f.txt] and gives C:\a\b\.
				for (i = 0; i < bunkai.Length - 1; i++)
				{
					filePath += bunkai[i] + "\\";
				}
			}
			bunkai = dlg.FileName.ToString().Split('\\');
			for (; i < bunkai.Length - 1; i++)
			{
				filePath += bunkai[i] + "\\";
			}

			// The directory is stored only after a successful open, so a failed open leaves the
			// previous start directory in place.
			MainSetting.Default.OpenDirectory = filePath;
			dlg.Dispose();
		}
		#endregion
		#region EasyMenu
		private void EasyMenu_ToolStripButton_Click(object sender, EventArgs e)
		{
			EasyMenuForm_Making();
		}

		#endregion

		private void Exit_ToolStripButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Version_ToolStripButton_Click(object sender, EventArgs e)
		{
			About_ToolStripMenuItem_Click(sender, e);
		}

		#region 通信設定
		private void ComSet_ToolStripButton_Click(object sender, EventArgs e)
		{
			openCommunicationDialog();
		}
		#endregion
		#region スケジュール処理
		private void Schedule_ToolStripButton_Click(object sender, EventArgs e)
		{
			ScheduleForm_Making();
		}
		#region 書込・読出処理

		#region ファンクションコードウィンドウの生成

		private void FuncCode_ToolStripButton_Click(object sender, EventArgs e)
		{
			if (MainSetting.Default.TouchPanelFlg == false)
				FuncCodeForm_Making_Inv(true);//書き込み、読み出し画面作成要求
			else
				FuncCodeForm_Making_TouchPanel(true);//書き込み、読み出し画面作成要求
		}
		#endregion
		#endregion
		#region 通信接続チェック処理
		/// <summary>
		/// bBefore is the check state before this click and bAfter is the button's new state. The
		/// API is always updated, but the warning appears only on a change from checking to not
		/// checking.
		/// </summary>
		private void ConnectedCheck_ToolStripButton_Click(object sender, EventArgs e)
		{
			bool bBefore = this.getCheck();
			bool bAfter = this.ConnectedCheck_ToolStripButton.Checked;
			API.Loader_Com_ConectCheckSet(bAfter);
			if (bBefore && !bAfter)
			{
				Common.dispWarning(Properties.Resources.WarnMsg_SelectNotConnectCheck);
			}
		}
		#endregion
		#region 印刷処理
		/// <summary>
		/// Print goes to the first matching active child type: function code, then real-time trace,
		/// then customizable logic. All three share _pageSettings and _printerSettings, so page
		/// setup made for one carries over to print preview and to the others.
		/// </summary>
		private void Print_ToolStripButton_Click(object sender, EventArgs e)
		{
			//ファンクションコードの印刷処理
			if (this.IsActive_FuncCodeForm())
			{
				((FuncCodeForm)this.ActiveMdiChild).Print(_pageSettings, _printerSettings);
				return;
			}
			if (this.IsActive_RealTimeTrace())
			{
				((RealTimeTraceForm)this.ActiveMdiChild).Print(_pageSettings, _printerSettings);
				return;
			}
			if (this.IsActive_CustomizableLogicForm())
			{
				((CustomizableLogicForm)this.ActiveMdiChild).Print(_pageSettings, _printerSettings);
				return;
			}
		}
		private void Save_ToolStripButton_Click(object sender, EventArgs e)
		{
			this.Save_ToolStripMenuItem_Click(sender, e);
		}
		private void PrintPreview_ToolStripButton_Click(object sender, EventArgs e)
		{
			//ファンクションコードの印刷プレビュー処理
			if (this.IsActive_FuncCodeForm())
			{
				((FuncCodeForm)this.ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
				return;
			}
			if (this.IsActive_RealTimeTrace())
			{
				((RealTimeTraceForm)this.ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
				return;
			}
			if (this.IsActive_CustomizableLogicForm())
			{
				((CustomizableLogicForm)this.ActiveMdiChild).PrintPreview(_pageSettings, _printerSettings);
				return;
			}
		}
		#endregion
		#region クリップボードに切り取り、コピー、貼り付け

		private void Cutout_ToolStripButton_Click(object sender, EventArgs e)
		{
		}

		private void Copy_ToolStripButton_Click(object sender, EventArgs e)
		{
		}

		private void Putting_ToolStripButton_Click(object sender, EventArgs e)
		{
		}
		#endregion
		#region ファンクションコードのショートカット

		/// <summary>
		/// While the button is checked, the info dialog is opened. On success the menu item is
		/// checked to match; on failure the button is unchecked again. When the button is
		/// unchecked, the call passes true instead.
		/// </summary>
		private void FuncCodeInfo_ToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.FuncCodeInfo_ToolStripButton.Checked == true)
			{
				if (((FuncCodeForm)(this.ActiveMdiChild)).NewFuncInfoDialog(false) == true)
				{
					this.FuncCodeInfo_ToolStripMenuItem.Checked = true;
				}
				else
				{
					this.FuncCodeInfo_ToolStripButton.Checked = false;
				}
			}
			else
			{
				((FuncCodeForm)(this.ActiveMdiChild)).NewFuncInfoDialog(true);
			}
		}

		#region 接続されているインバータの取得

		private void ConnectedRetrieval_ToolStripButton_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The active child is cast only after IsActive_FuncCodeForm confirms its type, and it is
		/// still checked for null before retrieval starts.
		/// </summary>
		private void FuncCodeRetrieval_ToolStripButton_Click(object sender, EventArgs e)
		{
			//起動していないチェック
			if (this.IsActive_FuncCodeForm())
			{
				FuncCodeForm funcCodeForm = (FuncCodeForm)(this.ActiveMdiChild);

				if (funcCodeForm != null)
				{
					funcCodeForm.Retrieval_Preparation_FuncCodeForm();
				}
			}
		}
		#endregion
		#region リアルタイムトレースのショートカット
		private void RealTime_ToolStripButton_Click(object sender, EventArgs e)
		{
			this.RealTime_ToolStripMenuItem_Click(sender, e);
		}
		private void Historical_ToolStripButton_Click(object sender, EventArgs e)
		{
			this.Historical_ToolStripMenuItem_Click(sender, e);
		}
		private void TraceBack_ToolStripButton_Click(object sender, EventArgs e)
		{
			this.TraceBack_ToolStripMenuItem_Click(sender, e);
		}
		private void MultiMonitor_ToolStripButton_Click(object sender, EventArgs e)
		{

		}
		#endregion
		#region ドライブモニタ表示処理
		private void OprMonitor_ToolStripButton_Click(object sender, EventArgs e)
		{
			DriveMonitorForm_Making();
		}
		#endregion
		#region 試運転モード表示処理
		private void TestOpr_ToolStripButton_Click(object sender, EventArgs e)
		{
			TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl);
		}
		#endregion
		#region オプション

		//ファンクションコードセーフティ解除
		private void FuncSafe_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.IsActive_FuncCodeForm())
			{
				((FuncCodeForm)(this.ActiveMdiChild)).FuncSafeUnlock();
			}
		}

		private void Option_ToolStripButton_Click(object sender, EventArgs e)
		{

		}
		#endregion
		#endregion
		#endregion
		#region 接続設定

		private void ConnectSet_ToolStripButton_Click(object sender, EventArgs e)
		{
			openConnectionDialog();
		}
		#endregion
		#region カスタマイズドロジック
		private void CustomizedLogic_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm_Making();
		}

		#endregion

		#region 通信接続チェック処理
		/// <summary>
		/// currentConnect is the connection the polling thread checked last. The label shows that
		/// slave's number with either the processing text or the state text from getDispState. With
		/// no connection, the label is cleared to an empty string.
		/// </summary>
		private void timerOnline_Tick(object sender, EventArgs e)
		{
			// The timer is stopped while the label is rebuilt and started again at the end, so the
			// next tick is counted from the end of this update.
			timerOnline.Stop();
			string stateText = "";
			// The polling thread may change currentConnect at any time, so it is read once.
			ConnectViewDataLine connect = currentConnect;
			if (connect != null)
			{
				bool processing;
				// The processing flag counts only when the dictionary already has an entry for
				// this ID. IDs that have never answered read as not processing.
				lock (this.additionalInfo)
				{
					processing = this.additionalInfo.ContainsKey(connect.nID) && this.additionalInfo[connect.nID].isProcessing;
				}
				// 接続単位ごとに表示するようにしたら仕様変更になるので、タイマートリガーで動いているスレーブ番号ごとにし
				// たままにしています
				if (connect.nState == State.ONLINE && processing)
				{
					
					stateText = String.Format(Properties.Resources.Str_StatusHeader, connect.nNo) + Properties.Resources.Str_StatusConnectedAndProcessing;
				}
				else
				{
					// 接続状態の異常の場合に接続単位ではなくてスレーブ単位にするようにします
					// そのために、runToolStripStatusLabel で表示していたのを label_OnlineStatus_Text とは別のメソッドで
					// スレーブ単位の表示可能にしました
					stateText = String.Format(Properties.Resources.Str_StatusHeader, connect.nNo) + connect.getDispState();
				}
			}
			label_OnlineStatus.Text = stateText;
			timerOnline.Start();
		}


		// サブスレッドで動く処理
		private unsafe void GetConnectCheck_SubThread()
		{
			// The loop runs until the thread is interrupted. Thread.Interrupt raises
			// ThreadInterruptedException, which is caught below and ends the thread quietly. The
			// method is unsafe because the native check call writes its status byte through a
			// pointer to the local val.
			try
			{
				while (true)
				{
					// 接続単位については実装予定がないのでないものとして考えています
					// あるのであれば、スレッドの切り替えで通信異常になるのでちゃんと回避できるようにする必要があります
					ConnectViewDataLine[] targetConnections = Array.FindAll(connectData.getData().dataLines,
						line => line != null && line.bCheck);
					// With no checked lines, nothing is polled: currentConnect becomes null, which
					// blanks both status labels, and the index restarts at 0.
					if (targetConnections.Length == 0)
					{
						// 接続対象が見つからない場合
						currentConnect = null;
						m_nInvIndex = 0;
					}
					else
					{
						// Lines are polled round robin, one per pass. With three targets and
						// m_nInvIndex at 0, the passes take [0], [1], [2], then index 3 is out of
						// range, so [0] is taken and the index becomes 1 again. When communication
						// goes through the RTU keypad, only the first target is ever checked.
						bool bViaKeypad = CommunicationAPI.IsViaRtuKeypad();
						// スイッチ時点で、Connectの情報をスイッチする
 						if ((0 > m_nInvIndex || m_nInvIndex >= targetConnections.Length) || bViaKeypad)
						{
							// 0は index が不正のときと、タイミングにより無視できないズレが発生した時用
							currentConnect = targetConnections[0];
							m_nInvIndex = 1;
						}
						else
						{
							// 対象が見つかった場合
							currentConnect = targetConnections[m_nInvIndex];
							m_nInvIndex++;
						}
						// With connection checking switched off, no query is sent and the current
						// line is forced to OFFLINE, so the status label stops showing a stale
						// online state.
						if (!getCheck())
						{
							// 接続チェックしない場合は、ラベルも強制リセットする
							currentConnect.nState = State.OFFLINE;
						}
						else
						{
							// ret starts at -1 so that a skipped query, while StopConnectionCheck
							// is in effect, is handled like a failed one: no status flags change.
							byte val = 0;
							int ret = -1;
							lock (m_cComLock)
							{
								// The flag is read inside m_cComLock, the same lock
								// StopConnectionCheck takes, so a query already in progress
								// finishes before a stop request returns.
								if (!isLockedConnectionCheck)
								{
									ret = API.Loader_Func_Amp_Connect_Check(currentConnect.nID, &val);
								}
							}
							// Only a reply with return code 0 updates the alarm and processing
							// flags. Any other code leaves the last known flags unchanged.
							if (ret == 0)
							{
								// The dictionary entry is created on the first successful reply
								// for an ID, so the UI timers treat a missing key as "no data
								// yet". The dictionary is written here and read from the UI thread,
								// both under its own lock.
								lock (this.additionalInfo)
								{
									if (!this.additionalInfo.ContainsKey(currentConnect.nID))
									{
										this.additionalInfo.Add(currentConnect.nID, new ConnectionStatus());
										this.additionalInfo[currentConnect.nID].isAlarm = false;
										this.additionalInfo[currentConnect.nID].isProcessing = false;
									}
								}
								// Bit 0x1 of the status byte is the alarm. The warning is shown
								// only on the change from no alarm to alarm, so a lasting alarm is
								// reported once rather than on every pass.
								if ((val & 0x1) == 0x1)
								{
									if (!this.additionalInfo[currentConnect.nID].isAlarm)
									{
										Common.dispWarning(String.Format(Properties.Resources.WarnMsg_AlarmFound, currentConnect.nID));
									}
									this.additionalInfo[currentConnect.nID].isAlarm = true;
								}
								else
								{
									this.additionalInfo[currentConnect.nID].isAlarm = false;
								}

								// Bit 0x4 marks the inverter as processing. timerOnline_Tick reads
								// it to choose the status text.
								if ((val & 0x4) == 0x4)
								{
									this.additionalInfo[currentConnect.nID].isProcessing = true;
								}
								else
								{
									this.additionalInfo[currentConnect.nID].isProcessing = false;
								}
							}
						}
					}
					// getCheckInterval gives the pause between passes in milliseconds. An
					// interrupt during this sleep ends the loop.
					System.Threading.Thread.Sleep(getCheckInterval());
				}
			}
			catch (System.Threading.ThreadInterruptedException)
			{
				//何もしない
			}
		}

		/// <summary>
		/// A non-empty label is always cleared and the tick returns. So while an alarm persists,
		/// the text is set on one tick and cleared on the next, making it flash. It stays blank
		/// when there is no connection or no status entry.
		/// </summary>
		private void timerAlarm_Tick(object sender, EventArgs e)
		{
			ConnectViewDataLine connect = currentConnect;
			ConnectionStatus status = null;
			if (connect != null)
			{
				lock (this.additionalInfo)
				{
					this.additionalInfo.TryGetValue(connect.nID, out status);
				}
			}
			if (label_AlarmStatus.Text != "" || status == null)
			{
				// 表示が残ってる場合は、消す（非同期での干渉により稀に起こる可能性がある）
				// 接続チェックができない場合は、下で実行されるので処理を戻しておく
				label_AlarmStatus.Text = "";
				return;
			}
			if (status.isAlarm)
			{
				label_AlarmStatus.Text = String.Format(Properties.Resources.Str_StatusAlarmExist, connect.nNo);
			}
		}
		#endregion

		/// <summary>
		/// 接続の状態 を他のスレッドから利用するログ
		/// </summary>
		private Dictionary<int, ConnectionStatus> additionalInfo = new Dictionary<int, ConnectionStatus>();

		/// <summary>
		/// Taking m_cComLock waits for any connection query in progress to finish. After return, no
		/// new query starts until StartConnectionCheck clears the flag.
		/// </summary>
		public void StopConnectionCheck()
		{
			lock (m_cComLock)
			{
				isLockedConnectionCheck = true;
			}
		}

		public void StartConnectionCheck()
		{
			lock (m_cComLock)
			{
				isLockedConnectionCheck = false;
			}
		}

		#region カスタマイズドロジック
		#region ツールバー
		/// <summary>
		/// The menu item's check state is read as the current visibility, so a click hides a
		/// visible toolbox and shows a hidden one. The UI mask is then refreshed to match.
		/// </summary>
		private void CustomizableLogic_ToolBox_ToolStripButton_Click(object sender, EventArgs e)
		{
			if (this.CustomizableLogic_ToolBox_ToolStripMenuItem.Checked)
			{
				m_toolBox.Hide();
			}
			else
			{
				m_toolBox.Show();
			}
			this.updateCustomizableLogicUIMask();
		}

		/// <summary>
		/// The project window is set to the opposite of the button's Checked value at the time of
		/// the click. Nothing happens when no customizable logic form is active.
		/// </summary>
		private void CustomizableLogic_Tree_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.ProjectWindowVisible = !this.CustomizableLogic_Tree_ToolStripButton.Checked;
			}
		}

		private void CustomizableLogic_Output_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.OutputWindowVisible = !this.CustomizableLogic_Output_ToolStripButton.Checked;
			}
		}

		private void CustomizableLogic_FunctionCode_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.AssignFunctionCode();
			}
		}

		private void CustomizableLogic_StepNo_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.AssignStepNo();
			}
		}

		private void CustomizableLogic_CompareToInverter_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.Compare();
			}
		}

		private void CustomizableLogic_Compare_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.Compare();
			}
		}

		private void CustomizableLogic_CompareToFile_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.Compare();
			}
		}

		private void CustomizableLogic_WriteToInverter_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.WriteToInverter();
			}
		}

		private void CustomizableLogic_Monitor_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.StartStopMonitor();
			}
		}

		/// <summary>
		/// 強制起動/強制停止副制御IDを取得
		/// </summary>
		public short CustomizableLogicStartStopKyoku
		{
			get
			{
				return m_sCustomizableLogicStartStopKyoku;
			}
			set
			{
				m_sCustomizableLogicStartStopKyoku = value;
			}
		}

		/// <summary>
		/// The dialog opens with the current value, which starts at 1. A new value is stored only
		/// when the dialog returns OK.
		/// </summary>
		private void CustomizableLogic_U00StartStop_ToolStripButton_Click(object sender, EventArgs e)
		{
			using (CustomizableLogicStartStopDialog dialog = new CustomizableLogicStartStopDialog(m_sCustomizableLogicStartStopKyoku))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					m_sCustomizableLogicStartStopKyoku = dialog.GetSelectedKyoku();
				}
			}
		}

		private void CustomizableLogic_OnlineOperation_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.OnlineOperation();
			}
		}

		private void CustomizableLogic_TraceMonitor_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.SaveTraceMonitorFile();
			}
		}

		private void CustomizableLogic_Search_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.ShowSearchDialog();
			}
		}

		private void CustomizableLogic_UserFunction_ToolStripButton_Click(object sender, EventArgs e)
		{
			CustomizableLogicForm cusform = GetActivateCustomizableLogicForm();
			if (cusform != null)
			{
				cusform.ShowUserFunctionDialog();
			}
		}

		/// <summary>
		/// The tooltip is chosen each time the button's enabled state changes: one text when the
		/// touch panel check returns 1, the inverter text for any other result.
		/// </summary>
		private void CustomizableLogic_WriteToInverter_ToolStripButton_EnabledChanged(object sender, EventArgs e)
		{
			if (API.TouchPanel_Connect_Check() == 1)
			{
				CustomizableLogic_WriteToInverter_ToolStripButton.ToolTipText = Properties.Resources.Custom_WriteToInverter_ToolTip_TP;
			}
			else
			{
				CustomizableLogic_WriteToInverter_ToolStripButton.ToolTipText = Properties.Resources.Custom_WriteToInverter_ToolTip_INV;
			}
		}

		#endregion
		#endregion

		private PageSettings _pageSettings = new PageSettings();
		private PrinterSettings _printerSettings = new PrinterSettings();
		/// <summary>
		/// Margins are in hundredths of an inch, so each side is half an inch; the constructor
		/// applies them to _pageSettings.
		/// </summary>
		private Margins _minMargins = new Margins(50, 50, 50, 50);
		/// <summary>
		/// Serializes the polling thread's native connection query with StopConnectionCheck and
		/// StartConnectionCheck.
		/// </summary>
		private object m_cComLock = new object();
		private WrapFuncCodeCollection funcCodeCollection = new WrapFuncCodeCollection();
		private CustomizableLogicToolBox m_toolBox = new CustomizableLogicToolBox();
		private short m_sCustomizableLogicStartStopKyoku = 1;

		// デバッグ用の経過時間計測
		private void AddTime()
		{
			// Both lists are created on first use. Each call appends the current
			// Environment.TickCount in milliseconds and an empty label, keeping the two lists the
			// same length.
			if (m_DebugTime == null)
			{
				m_DebugTime = new List<int>();
				
			}
			if (m_DebugMsg == null)
			{
				m_DebugMsg = new List<string>();
			}
			Int32 time = System.Environment.TickCount;
			String szMsg = "";
			m_DebugTime.Add(time);
			m_DebugMsg.Add(szMsg);
		}
		private void AddTime(String inAddMsg)
		{
			if (m_DebugTime == null)
			{
				m_DebugTime = new List<int>();
			}
			if (m_DebugMsg == null)
			{
				m_DebugMsg = new List<string>();
			}
			Int32 time = System.Environment.TickCount;
			m_DebugTime.Add(time);
			m_DebugMsg.Add(inAddMsg);
		}

		// デバッグ用の経過時間計測
		private void ShowTick()
		{
			// Timing output appears only when the marker file named here exists next to the
			// executable. Otherwise the method returns without reading the lists.
			if (!System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "ShowTime.txt.txt")))
			{
				return;
			}
			Int32 i, startime;
			String szMsg = "";
			// Entry 0 is the baseline, so the lists must already hold at least one entry. With
			// times 1000 and 1250, entry 1 prints as [01]250 followed by its message.
			startime = m_DebugTime[0];
			for (i = 1; i < m_DebugTime.Count; i++)
			{
				szMsg += String.Format("[{0:D2}]{1:D}::{2}", i, m_DebugTime[i] - startime, m_DebugMsg[i]);
				szMsg += "\r\n";
			}
			System.Windows.Forms.MessageBox.Show(szMsg);
		}

		#region 初期化
		public MainForm()
		{
			AddTime("MainForm()");
			opForm = Dialog_Opening.GetInstance();
			opForm.Show();
			opForm.CloseTimerStart();
			flgMain = false;
			InitializeComponent();
			ToolStrip.ImageScalingSize = new Size(16, 16);
			backgroundWorker1.RunWorkerAsync();
			this.Enabled = false;
			// バックグラウンド処理の完了を待つ
			while (!flgMain)
			{
				// Application.DoEvents keeps processing window messages while the constructor
				// waits, so the opening dialog stays responsive before the main message loop
				// starts.
				System.Threading.Thread.Sleep(10);
				Application.DoEvents();
			}
			// On this error the opening dialog is closed, a warning is shown and exit runs, and
			// the constructor returns before any later setup.
			if (flgMainDecryptErr)
			{
				// 暗号解除に失敗した場合は終了する
				opForm.TopMost = false;
				opForm.CloseTimerForceStop();
				Common.dispWarning(Properties.Resources.WarnMsg_FailedToDecrypt);
				opForm.Close();
				opForm.Dispose();
				ExitToolsStripMenuItem_Click(null, null);
				return;
			}
			AddTime();
			this.Icon = Properties.Resources.idr_main;
			string cultureName = "";
			int countryIndex = 0;
			// The saved language choice becomes the active language. The INI file's language
			// section is then looked up with that code as the key.
			MainSetting.Default.Language = MainSetting.Default.SelectLanguage;
			CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
			string iniCulture = ini.GetIniString(INI_SECTION_LANGUAGE, MainSetting.Default.Language);
			AddTime();
			// A non-empty INI value is used as the culture name: countryIndex is 0 for "ja" and 1
			// otherwise. With no value, "ja" maps to ja-JP and "us" to en, and any other code is
			// reset to "en", all with index 1 except Japanese.
			if (iniCulture != "")
			{
				if (MainSetting.Default.Language == "ja")
				{
					countryIndex = 0;
				}
				else
				{
					countryIndex = 1;
				}
				cultureName = iniCulture;
			}
			else
			{
				switch (MainSetting.Default.Language)
				{
					case "ja":
						cultureName = "ja-JP";
						countryIndex = 0;
						break;
					case "us":
						cultureName = "en";
						countryIndex = 1;
						break;
					default:
						cultureName = "en";
						MainSetting.Default.Language = "en";
						countryIndex = 1;
						break;
				}
			}
			// Custom CSV support is enabled only when the INI key holds exactly 1; a missing key
			// reads as 0.
			if (ini.GetIniInt(INI_SECTION_CUSTOM_CSV, INI_KEY_CUSTOM_CSV, 0) == 1)
			{
				m_bEnableCustomCSV = true;
			}
			// Resource lookups on this thread from this point on use the chosen UI culture.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName, true);
			TrialRunGlobal.MainControlRef = trialRunMainControl;
			TrialRunGlobal.TerminalControlRef = trialRunTerminalControl;
			TrialRunGlobal.MainControlMenu = TrialRun_Drive_ToolStripMenuItem;
			TrialRunGlobal.TerminalControlMenu = TrialRun_Terminal_ToolStripMenuItem;
			TrialRunGlobal.MainControlButton = TestOpr_ToolStripButton;
			AddTime();
			TrialRunGlobal.DockPanelRef = dockPanel;
			// The function code collection gets the same culture name and country index, so its
			// INI data follows the selected language.
			funcCodeCollection.IniFileSwitchTargetCountry(cultureName, countryIndex);
			switch (MainSetting.Default.Language)
			{
				case "ja":
					Japanese_ToolStripMenuItem.Checked = true;
					break;
				case "us":
					English_ToolStripMenuItem.Checked = true;
					break;
			}
			RegionMenuItem_Get();
			AddTime();
			make_func_cnt = 1;
			Toolbar_bmp = Properties.Resources.Toolbar;
			// Silver pixels in the toolbar bitmap become transparent.
			Toolbar_bmp.MakeTransparent(Color.Silver);
			ChangeMenu_NoActiveForm();
			AddTime();
			MainMenuEventInit();
			ToolBarEventInit();
			this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
			this.Load += new EventHandler(MainForm_Load);
			LatestFileInit();
			DLL_API = new CommunicationAPI();
			AddTime();
			MainDoc.MakeStatic();
			GetConnectInfo();
			Schedule_ToolStripButton.Enabled = false;
			_pageSettings.Margins = _minMargins;
			AddTime();
			// A nonzero return is shown as an error, but startup continues and the connection
			// check timers are still set up.
			if (API.Loader_Com_InitializeConnectInfo() != 0)
			{
				Common.dispError(Properties.Resources.WarnMsg_FileOpen);
			}
			ConnectCheckTimerInit();
			AddTime();
			UpdateKeypadConnectionFlag();
		}

		// 仕向け地メニューの生成
		private void RegionMenuItem_Get()
		{
			// One menu item is added per installed region, with ImageIndex counting from 1. Each
			// item shares the same click handler.
			string[] regionList = API.GetInstallRegionList();
			if (regionList.Length != 0)
			{
				int index = 0;
				foreach (string region in regionList)
				{
					ToolStripMenuItem menuItem = new ToolStripMenuItem(region);
					index++;
					menuItem.ImageIndex = index;
					menuItem.Click += new EventHandler(regionSpec_ToolStripMenuItem_Click);
					RegionSpec_ToolStripMenuItem.DropDownItems.Add(menuItem);
				}
				// Only the item whose text equals the saved region text is checked. If none
				// matches, every item stays unchecked.
				foreach (ToolStripMenuItem menuItem in RegionSpec_ToolStripMenuItem.DropDownItems)
				{
					if (menuItem.Text == MainSetting.Default.RegionSpecText)
					{
						menuItem.Checked = true;
					}
					else
					{
						menuItem.Checked = false;
					}
				}
			}
			else
			{
				Common.dispWarning(Properties.Resources.WarnMsg_RegionSpecGetFailure);
			}
		}

		/// <summary>
		/// Languages other than "ja" load the customizable logic resources in English. The dock
		/// layout is restored only when its XML file exists, and GetDockContentFromPersistString
		/// rebuilds each saved pane.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			AddTime("MainForm_Load()");
			this.TopMost = false;
			bool isOutOfScreen = false;
			this.Size = WindowSize.Default.MainForm_size;
			switch (MainSetting.Default.Language)
			{
				case "ja":
					CustomizableLogicIni.Language = CustomizableLogicDef.Languages.ja_jp;
					break;
				default:
					CustomizableLogicIni.Language = CustomizableLogicDef.Languages.en;
					break;
			}
			CustomizableLogicIni.Read();
			AddTime("Cus Ini read end()");
			DeserializeDockContent deserializeDockContent = new DeserializeDockContent(GetDockContentFromPersistString);
			if (File.Exists(CustomizableLogicToolBox.LayoutFilePath))
			{
				dockPanel.LoadFromXml(CustomizableLogicToolBox.LayoutFilePath, deserializeDockContent);
			}
			// The toolbox is first shown inside dockPanel and then hidden again when no
			// customizable logic form is open, so it exists in the layout but is only visible when
			// needed.
			m_toolBox.Show(dockPanel);
			AddTime("Cus Tool show)");
			CustomizableLogicGlobal.LoadFixedImage();
			CustomizableLogicGlobal.LoadMasterFb();
			if (CustomizableLogicGlobal.LoadSetting())
			{
				m_toolBox.Initialize();
			}
			m_toolBox.VisibleChanged += new EventHandler(CustomizableLogicToolBox_VisibleChanged);
			if (!IsOpen_CustomizableLogicForm())
			{
				m_toolBox.Hide();
			}
			updateCustomizableLogicUIMask();
			// The ControlRemoved hook is attached only when an MDI client control is found.
			MdiClient mdiClient = FindMDIClient();
			if (mdiClient != null)
			{
				mdiClient.ControlRemoved += new ControlEventHandler(MainForm_MDIClient_ControlRemoved);
			}
			AddTime("  Window size調整");
			// A saved maximized state skips the screen check: the saved position is applied and
			// the window is maximized.
			if (WindowSize.Default.WindowState)
			{
				this.Location = WindowSize.Default.MainForm_StatePos;
				this.WindowState = FormWindowState.Maximized;
				return;
			}
			// 保存位置がいずれかの画面内にあるか確認する
			isOutOfScreen = true;
			Point location = default(Point);
			// Only the saved top-left point is tested against each screen's working area. The
			// first screen that contains it keeps that position.
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.Contains(WindowSize.Default.MainForm_StatePos))
				{
					isOutOfScreen = false;
					location = WindowSize.Default.MainForm_StatePos;
					break;
				}
			}
			// If no screen contains the point, the form is centred in the primary working area.
			// For example, 1920x1040 with a 1200x800 form gives Left 360 and Top 120.
			if (isOutOfScreen)
			{
				// 画面外の場合はプライマリ画面の中央に表示する
				int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
				int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
				this.Left = (screenWidth - this.Width) / 2;
				this.Top = (screenHeight - this.Height) / 2;
			}
			else
			{
				this.Location = location;
			}
			AddTime("  Load end");
		}
		#endregion
	}
}
