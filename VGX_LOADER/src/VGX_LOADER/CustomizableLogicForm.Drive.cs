/*
 * Carries the project's traffic with the target drive over CommLine: writing the computed codes,
 * reading them back to compare, polling live values on a one-second timer, and writing one block
 * at once while online operation is on. Every drive command first takes the station through
 * TargetStation. WriteToInverter, Compare and ExportLogic call EnsureFunctionCodes, so stale step
 * numbers or codes are rebuilt before they are used. Writing and comparing hold the port between
 * PrdAdaptor.StartCommunicationWithPortLock and EndCommunication, and the release sits in a
 * finally block. Monitor reads fill monitorRecords one row at a time, and SaveTraceMonitorFile
 * turns those rows into a CSV.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// The project's work with the target drive: write, compare, monitor, online operation, the
    /// user function dialog and Export logic.
    /// </summary>
    public partial class CustomizableLogicForm
    {
        /// <summary>
        /// Its Enabled flag is the monitor state itself: IsMonitoring reports it, so starting or
        /// stopping this timer is what starts or stops monitoring.
        /// </summary>
        private readonly Timer timer_Monitor = new Timer { Interval = 1000 };

        /// <summary>
        /// While true, SymbolChanged passes a block's settings edit to WriteOnline. It is cleared
        /// when the monitor stops.
        /// </summary>
        private bool onlineOperation;

        /// <summary>
        /// The monitored values: time, then each symbol's value, one row a read.
        /// </summary>
        private readonly List<string[]> monitorRecords = new List<string[]>();

        /// <summary>
        /// Called once from the constructor. A second call would add a second Tick handler, and
        /// each tick would then read every value twice.
        /// </summary>
        private void InitializeMonitor()
        {
            timer_Monitor.Tick += (sender, e) => ReadMonitorValues();
        }

        /// <summary>
        /// Called from OnFormClosed, so a closed form no longer polls the drive.
        /// </summary>
        private void StopMonitorTimer()
        {
            timer_Monitor.Stop();
        }

        public bool IsMonitoring
        {
            get { return timer_Monitor.Enabled; }
        }

        public bool IsOnlineOperation
        {
            get { return onlineOperation; }
        }

        /// <summary>
        /// True when any line of the connection table is checked. Every drive command depends on
        /// this.
        /// </summary>
        private static bool HasTarget
        {
            get { return API.ConnectTable.dataLines.Any(line => line.bCheck); }
        }

        /// <summary>
        /// The station of the target drive.
        /// </summary>
        private static short TargetStation
        {
            get
            {
                // Runs API.Loader_Com_StateReady on every read of the property, before
                // CommLine.CurrentStation is taken. The station is narrowed to short because the
                // CommLine calls take a short.
                API.Loader_Com_StateReady();
                return (short)CommLine.CurrentStation;
            }
        }

        public bool CanShowCompareResult
        {
            // Unlike writing, comparing is allowed on a locked project, but it is refused while
            // the monitor runs.
            get { return HasTarget && !IsMonitoring && Blocks.Count > 0; }
        }

        public bool CanWriteToInverter
        {
            get { return HasTarget && !IsMonitoring && !IsProjectLocked && Blocks.Count > 0; }
        }

        public bool CanStartMonitor
        {
            // Needs valid step numbers because MonitorCode builds each block's monitor code from
            // its StepNo. It is allowed while the project is locked.
            get { return HasTarget && stepNoValid && Blocks.Count > 0; }
        }

        public bool CanStopMonitor
        {
            get { return IsMonitoring; }
        }

        public bool CanBulkWriting
        {
            // Needs valid step numbers and an unlocked project. Unlike CanWriteToInverter, it
            // needs no blocks and no stopped monitor.
            get { return HasTarget && stepNoValid && !IsProjectLocked; }
        }

        public bool CanSaveOffileMonitorFile
        {
            get { return monitorRecords.Count > 0; }
        }

        public bool CanShowUserFunctionDialog
        {
            // Needs the define file's function-code data loaded and at least one user function
            // code for the model.
            get { return IsFunctionCodeCollectionReaded && KisyuIni.UserFunctionSetting.Codes.Count > 0; }
        }

        /// <summary>
        /// Writes codes to the station; false, after a message, when the drive does not answer or
        /// refuses one.
        /// </summary>
        private bool WriteCodes(short station, IEnumerable<KeyValuePair<string, ushort>> codes)
        {
            // Stops at the first code that is not Ok, so the codes after it are never sent. A
            // TimeOut is logged as no answer; any other result is logged as refused.
            foreach (KeyValuePair<string, ushort> code in codes)
            {
                CommLine.Result result = CommLine.WriteCode(station, code.Key, code.Value);
                if (result != CommLine.Result.Ok)
                {
                    WriteLog(string.Format(CustomizableLogicResources.Log_WriteFailed, code.Key, station, result == CommLine.Result.TimeOut ? CustomizableLogicResources.Log_NoAnswer : CustomizableLogicResources.Log_Refused));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Numbers and checks the logic, then writes its codes and the logic version (its low part
        /// counts the writes) to the target drive; an open user function dialog then offers its
        /// codes too.
        /// </summary>
        public void WriteToInverter()
        {
            // EnsureFunctionCodes may number the steps and compute the codes here. A refusal
            // there, such as an unjoined input or too many steps, ends the write before any
            // prompt.
            if (!CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK() || !EnsureFunctionCodes())
            {
                return;
            }
            // Taken before the confirmation so that the prompt names the station that will be
            // written.
            short station = TargetStation;
            if (Common.dispInfoOKCancel(string.Format(CustomizableLogicResources.Msg_WriteLogicConfirm, station)) != DialogResult.OK)
            {
                return;
            }
            List<KeyValuePair<string, ushort>> codes = FunctionCodeValues().ToList();
            // The version codes go last. The high part is sent as is and the low part one above
            // the form's value: with high 1 and low 4, the drive receives 1 and 5.
            codes.Add(new KeyValuePair<string, ushort>(KisyuIni.LogicVersionHFuncCode, (ushort)logicVersionHigh));
            codes.Add(new KeyValuePair<string, ushort>(KisyuIni.LogicVersionLFuncCode, (ushort)(logicVersionLow + 1)));
            bool written;
            // The port lock is released in finally even if a write throws.
            PrdAdaptor.StartCommunicationWithPortLock(this, station);
            try
            {
                written = WriteCodes(station, codes);
            }
            finally
            {
                PrdAdaptor.EndCommunication(this);
            }
            if (!written)
            {
                Common.dispError(string.Format(CustomizableLogicResources.Msg_WriteLogicFailed, station));
                return;
            }
            // The low part advances only after every code was accepted, so a failed write leaves
            // the form's version unchanged. Setting modified makes the new version part of the
            // next save.
            logicVersionLow++;
            modified = true;
            WriteLog(string.Format(CustomizableLogicResources.Log_WroteLogic, codes.Count, logicVersionHigh, logicVersionLow, station));
            // With the project's user function dialog open, that dialog rereads the version just
            // written and offers to write its own values. Otherwise a plain success message is
            // shown.
            CustomizableLogicUserFunctionDialog userFunction = CustomizableLogicUserFunctionDialog.FindOpenForm(this);
            if (userFunction != null)
            {
                userFunction.ReadLogicVersuinFromInverter();
                userFunction.WriteValuesToInverterWithConfirm();
            }
            else
            {
                Common.dispInfoOK(string.Format(CustomizableLogicResources.Msg_WroteLogic, station));
            }
        }

        /// <summary>
        /// Reads the logic's codes from the target drive and marks the symbols whose codes differ.
        /// </summary>
        public void Compare()
        {
            if (!CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK() || !EnsureFunctionCodes())
            {
                return;
            }
            short station = TargetStation;
            List<string> differing = new List<string>();
            // Reads back every code of FunctionCodeValues, terminal codes included. On the first
            // failed read, the return inside try still runs EndCommunication and leaves the
            // symbols' earlier Differs marks untouched.
            PrdAdaptor.StartCommunicationWithPortLock(this, station);
            try
            {
                foreach (KeyValuePair<string, ushort> code in FunctionCodeValues())
                {
                    ushort raw;
                    CommLine.Result result = CommLine.ReadCode(station, code.Key, out raw);
                    if (result != CommLine.Result.Ok)
                    {
                        WriteLog(string.Format(CustomizableLogicResources.Log_ReadFailed, code.Key, station));
                        Common.dispError(string.Format(CustomizableLogicResources.Msg_ReadLogicFailed, station));
                        return;
                    }
                    // A difference is only collected and logged here. Symbols are marked after the
                    // port is released.
                    if (raw != code.Value)
                    {
                        differing.Add(code.Key);
                        WriteLog(string.Format(CustomizableLogicResources.Log_CompareDiffer, code.Key, code.Value, raw));
                    }
                }
            }
            finally
            {
                PrdAdaptor.EndCommunication(this);
            }
            foreach (CustomizableLogicSymbol symbol in Symbols)
            {
                // A symbol differs when any code it writes (WrittenCodes, compared ignoring case)
                // is among the differing codes. Assigning false here also clears the marks of
                // symbols that now match.
                symbol.Differs = WrittenCodes(symbol).Intersect(differing, StringComparer.OrdinalIgnoreCase).Any();
            }
            RefreshSheet();
            string message = differing.Count == 0
                ? string.Format(CustomizableLogicResources.Msg_CompareMatch, station)
                : string.Format(CustomizableLogicResources.Msg_CompareDiffer, differing.Count, station);
            WriteLog(message);
            Common.dispInfoOK(message);
        }

        /// <summary>
        /// Starts or stops showing each symbol's live value, read from the target drive once a
        /// second; stopping also ends the online operation.
        /// </summary>
        public void StartStopMonitor()
        {
            if (IsMonitoring)
            {
                // Stopping clears onlineOperation and every MonitorValue, so no stale live value
                // stays on the sheet.
                timer_Monitor.Stop();
                onlineOperation = false;
                Symbols.ForEach(symbol => symbol.MonitorValue = null);
                WriteLog(CustomizableLogicResources.Log_MonitorStopped);
                RefreshSheet();
                return;
            }
            if (!CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
            {
                return;
            }
            // Rows of an earlier run are dropped. The first row is read at once, so values show
            // before the first tick a second later.
            monitorRecords.Clear();
            WriteLog(string.Format(CustomizableLogicResources.Log_Monitoring, TargetStation));
            ReadMonitorValues();
            timer_Monitor.Start();
            RaiseUIMaskChange();
        }

        /// <summary>
        /// The monitor code of a symbol's value: a step's output, an input's status bit, or the
        /// value of what feeds an output; "" for none.
        /// </summary>
        private string MonitorCode(CustomizableLogicSymbol symbol)
        {
            // The result is a code, optionally followed by a dot and a bit number, which
            // ReadMonitorValues splits apart. An output has no code of its own: it reports what
            // feeds its input 0, following sources recursively.
            CustomizableLogicLogicControl block = symbol as CustomizableLogicLogicControl;
            CustomizableLogicInOutControl inout = symbol as CustomizableLogicInOutControl;
            string code;
            if (block != null)
            {
                // The step number is formatted with two digits, so step 7 gives the prefix
                // followed by 07. An unnumbered block gives "".
                return block.StepNo > 0 ? KisyuIni.StepMonitorPrefix + block.StepNo.ToString("D2") : "";
            }
            if (inout.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
            {
                return inout.GetSource(0) != null ? MonitorCode(inout.GetSource(0)) : "";
            }
            return KisyuIni.InputMonitorMap.TryGetValue(inout.InOutNo, out code) ? code : "";
        }

        private void ReadMonitorValues()
        {
            short station = TargetStation;
            // Each row is the time, then one value per symbol in Symbols order. The CSV header is
            // built from Symbols at save time.
            List<string> row = new List<string> { DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture) };
            // After a read that fails the drive is not asked again in this round, so that a silent
            // drive costs one time-out a second.
            bool answering = true;
            foreach (CustomizableLogicSymbol symbol in Symbols)
            {
                string[] code = MonitorCode(symbol).Split('.');
                ushort raw = 0;
                // "-" marks a symbol without a monitor code. "?" marks a read that failed or was
                // skipped after an earlier failure in this round.
                if (code[0] == "")
                {
                    symbol.MonitorValue = "-";
                }
                else if (!answering || CommLine.ReadCode(station, code[0], out raw) != CommLine.Result.Ok)
                {
                    symbol.MonitorValue = "?";
                    answering = false;
                }
                else
                {
                    // With a bit number, the value is that bit of the raw word: raw 6 and bit 1
                    // give (6 >> 1) & 1 = 1. Without one, the word is shown as signed, so raw
                    // 65535 shows -1.
                    symbol.MonitorValue = code.Length > 1 ? ((raw >> int.Parse(code[1])) & 1).ToString() : ((short)raw).ToString();
                }
                row.Add(symbol.MonitorValue);
                symbol.Invalidate();
            }
            // One row is appended per tick for the whole run. The rows are cleared only when a new
            // run starts.
            monitorRecords.Add(row.ToArray());
        }

        /// <summary>
        /// Switches the online operation: while on, a changed parameter is written at once.
        /// </summary>
        public void OnlineOperation()
        {
            // Switching on needs the access check; switching off never does.
            if (!onlineOperation && !CustomizableLogicFunc.IsCustomizableLogicInverterAccessOK())
            {
                return;
            }
            onlineOperation = !onlineOperation;
            WriteLog(onlineOperation ? CustomizableLogicResources.Log_OnlineOn : CustomizableLogicResources.Log_OnlineOff);
            RaiseUIMaskChange();
        }

        private void WriteOnline(CustomizableLogicLogicControl block)
        {
            // Only a numbered block is written, and only the codes its own
            // CollectWriteFunctionCode lists. No confirmation is shown, and a refusal is only
            // logged by WriteCodes.
            if (!onlineOperation || block == null || block.StepNo < 1)
            {
                return;
            }
            CustomizableLogicInverterFunctionCodeList list = new CustomizableLogicInverterFunctionCodeList();
            block.CollectWriteFunctionCode(list);
            short station = TargetStation;
            if (WriteCodes(station, list.Select(code => new KeyValuePair<string, ushort>(code.Code, code.Value))))
            {
                WriteLog(string.Format(CustomizableLogicResources.Log_WroteStep, block.StepNo, station));
            }
        }

        /// <summary>
        /// Saves the monitored values as a CSV: time, then a column a symbol.
        /// </summary>
        public void SaveTraceMonitorFile()
        {
            // The default file name is the window title followed by _Monitor.csv.
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Monitor files (*.csv)|*.csv", FileName = Text + "_Monitor.csv" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Commas in captions become spaces, so a caption cannot split into two
                    // columns. Times and values contain no commas.
                    List<string> lines = new List<string> { "Time," + string.Join(",", Symbols.Select(symbol => symbol.Caption.Replace(",", " "))) };
                    lines.AddRange(monitorRecords.Select(row => string.Join(",", row)));
                    File.WriteAllLines(dialog.FileName, lines, Common.GetCsvFileEncoding());
                    WriteLog(string.Format(CustomizableLogicResources.Log_SavedMonitor, dialog.FileName));
                }
                catch (Exception)
                {
                    CustomizableLogicMsgBox.ShowFileWriteFailed(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Shows the project's user function dialog with the model's user function codes, the
        /// target drive and the logic version it holds.
        /// </summary>
        public void ShowUserFunctionDialog()
        {
            // Checked before ShowOrActive, which may create the dialog. An already open dialog is
            // only brought forward and keeps its data.
            bool open = CustomizableLogicUserFunctionDialog.FindOpenForm(this) != null;
            CustomizableLogicUserFunctionDialog dialog = CustomizableLogicUserFunctionDialog.ShowOrActive(this);
            if (open)
            {
                return;
            }
            short station = TargetStation;
            string[] targets;
            try
            {
                // If listing the connected drives throws InvalidOperationException, the list is
                // empty and the dialog shows "-" as the drive name.
                targets = API.GetConnectionInverterList();
            }
            catch (InvalidOperationException)
            {
                targets = new string[0];
            }
            // CommLine.CurrentIndex picks the drive's entry from that list; an index past its end
            // gives "-".
            int amp = CommLine.CurrentIndex;
            dialog.SetDataSource(station, amp, amp < targets.Length ? targets[amp] : "-", MdiParent,
                new CustomizableLogicUserFunctionCodeList(KisyuIni.UserFunctionSetting.Codes, funcCodeCollection));
            dialog.ReadLogicVersuinFromInverter();
        }

        /// <summary>
        /// Opens a new function code sheet of the project's model with the logic's values.
        /// </summary>
        public void ExportLogic()
        {
            MainForm main = MdiParent as MainForm;
            // Works only inside a MainForm MDI parent and with codes that EnsureFunctionCodes
            // could build. The codes, terminal codes included, go to a new function code sheet for
            // the project's model.
            if (main == null || !EnsureFunctionCodes())
            {
                return;
            }
            // Run before CommLine.CurrentIndex is read, as TargetStation does before it reads the
            // station.
            API.Loader_Com_StateReady();
            main.FuncCodeForm_Making_Inv(new CustomizableLogicExportInfo
            {
                InverterInfo = InverterInfo,
                InvTargetIndex = CommLine.CurrentIndex,
                FunctionCodeValues = FunctionCodeValues().ToList()
            });
        }
    }
}
