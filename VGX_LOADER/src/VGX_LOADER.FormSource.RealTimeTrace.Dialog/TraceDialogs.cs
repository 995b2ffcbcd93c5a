/*
 * Two modal dialogs that choose the target of a trace. Dialog_OnlineOffline reads the connection
 * table once, in its constructor, and lists the checked drives that have a valid model code. After
 * the dialog closes, callers read ConnectState, ConnectInf and KisyuName. All three turn the combo
 * box selection into an entry of drives, so combo items and list entries must be added in step and
 * share one index. Dialog_InvSelect lists the model names from XloaderIni.Shared.InverterTypes and
 * returns the chosen name as text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VGX_LOADER.FormSource.RealTimeTrace.Dialog
{
    /// <summary>
    /// Online (a connected drive of the connection table that answers) or offline (a model
    /// chosen next) trace.
    /// </summary>
    public class Dialog_OnlineOffline : Form
    {
        public class ConnectInfo
        {
            public int index_ZeroStart { get; set; }
        }

        private readonly RadioButton radioButton_Online = new RadioButton { Text = VGX_LOADER.Properties.Resources.Str_TraceTarget_Online, Location = new Point(12, 12), AutoSize = true };

        private readonly RadioButton radioButton_Offline = new RadioButton { Text = VGX_LOADER.Properties.Resources.Str_TraceTarget_Offline, Location = new Point(12, 70), AutoSize = true };

        private readonly ComboBox comboBox_Drive = new ComboBox { Location = new Point(30, 38), Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>
        /// Connection table row and model code of each drive the combo box lists.
        /// </summary>
        private readonly List<KeyValuePair<int, byte>> drives = new List<KeyValuePair<int, byte>>();

        public Dialog_OnlineOffline(RealTimeTraceForm.TRACE_MODE mode, int connectType, int usbConTarget)
        {
            API.Loader_Com_StateReady();
            stConnectedSetData_View rows = new stConnectedSetData_View();
            string[] names = API.GetConnectionInverterList();
            // A result of 0 means the table was read; on any other result no drive is listed and
            // only offline can be chosen.
            if (API.Loader_Com_ConectSetGet(ref rows) == 0)
            {
                // row walks every table row, and checkedRow counts only the checked rows, because
                // names is indexed by checked position. For example, with rows 0 and 2 checked,
                // row 2 takes names[1].
                for (int row = 0, checkedRow = 0; row < rows.stData.Length; row++)
                {
                    if (rows.stData[row].bCheck != 0)
                    {
                        if (rows.stData[row].byKisyuCode != SettingInfo.INVALID_INV_TYPE)
                        {
                            drives.Add(new KeyValuePair<int, byte>(row, rows.stData[row].byKisyuCode));
                            comboBox_Drive.Items.Add(names[checkedRow]);
                        }
                        // Also counts checked rows skipped for an invalid model code, so the names
                        // of later rows stay aligned.
                        checkedRow++;
                    }
                }
            }
            // With no drive listed, online is disabled and offline is preselected, so ConnectState
            // gives 1.
            radioButton_Online.Enabled = comboBox_Drive.Enabled = drives.Count > 0;
            radioButton_Online.Checked = drives.Count > 0;
            radioButton_Offline.Checked = drives.Count == 0;
            if (drives.Count > 0)
            {
                // Preselects the first drive so that online starts with a valid index into drives.
                comboBox_Drive.SelectedIndex = 0;
            }
            Controls.AddRange(new Control[] { radioButton_Online, comboBox_Drive, radioButton_Offline });
            Common.MakeDialog(this, RealTimeTraceForm.GetTraceCaption(mode), new Size(306, 142));
            Common.AddOkCancel(this);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// 2 online with a drive that answers, 1 offline.
        /// </summary>
        public int ConnectState
        {
            // A checked online button with no selection (index -1) also gives 1.
            get { return radioButton_Online.Checked && comboBox_Drive.SelectedIndex >= 0 ? 2 : 1; }
        }

        public ConnectInfo ConnectInf
        {
            // Key is the connection table row, not the combo position; offline gives row 0.
            get { return new ConnectInfo { index_ZeroStart = ConnectState == 2 ? drives[comboBox_Drive.SelectedIndex].Key : 0 }; }
        }

        /// <summary>
        /// The model of the chosen drive, by its model code.
        /// </summary>
        public string KisyuName
        {
            get
            {
                string name;
                // Empty when offline or when the model code has no entry in InverterTypes.
                return ConnectState == 2 && XloaderIni.Shared.InverterTypes.TryGetValue(drives[comboBox_Drive.SelectedIndex].Value, out name) ? name : "";
            }
        }
    }

    /// <summary>
    /// Chooses the model of an offline trace among the models the program knows.
    /// </summary>
    public class Dialog_InvSelect : Form
    {
        private readonly ComboBox comboBox_Model = new ComboBox { Location = new Point(12, 30), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };

        public Dialog_InvSelect(int index, RealTimeTraceForm.TRACE_MODE mode)
        {
            comboBox_Model.Items.AddRange(XloaderIni.Shared.InverterTypes.Values.ToArray());
            if (comboBox_Model.Items.Count > 0)
            {
                // The index is clamped into the list, so 5 with three models selects 2 and -1
                // selects 0; an empty list leaves nothing selected.
                comboBox_Model.SelectedIndex = Math.Min(Math.Max(index, 0), comboBox_Model.Items.Count - 1);
            }
            Label label = new Label { Text = VGX_LOADER.Properties.Resources.Str_TraceTarget_Model, Location = new Point(12, 10), AutoSize = true };
            Controls.AddRange(new Control[] { label, comboBox_Model });
            Common.MakeDialog(this, RealTimeTraceForm.GetTraceCaption(mode), new Size(244, 104));
            Common.AddOkCancel(this);
            StartPosition = FormStartPosition.CenterParent;
        }

        public string GetSelectedKisyu
        {
            // Empty when no model is selected.
            get { return comboBox_Model.Text; }
        }
    }
}
