using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_LOADER.FormSource.DriveMonitor
{
    /// <summary>
    /// Monitor > Drive monitor: the current target drive's monitor values (the model's analog
    /// trace signals with their codes, names and units), its run state and alarm, read about once
    /// a second while the window is open; a drive that does not answer shows offline.
    /// </summary>
    public class DriveMonitorForm : Form
    {
        private readonly ListView listView_Monitor = new ListView { Name = "listView_Monitor", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Label label_State = new Label { Name = "label_State", Dock = DockStyle.Top, Height = 22 };
        private readonly Timer timer_Update = new Timer { Interval = 1000 };
        private readonly List<WaveChName> signals = new List<WaveChName>();
        private int station = -1;

        public DriveMonitorForm()
        {
            listView_Monitor.Columns.Add(VGX_LOADER.Properties.Resources.Str_Monitor_Code, 60);
            listView_Monitor.Columns.Add(VGX_LOADER.Properties.Resources.Str_Monitor_Name, 150);
            listView_Monitor.Columns.Add(VGX_LOADER.Properties.Resources.Str_Monitor_Value, 80);
            listView_Monitor.Columns.Add(VGX_LOADER.Properties.Resources.Str_Monitor_Unit, 50);
            Controls.Add(listView_Monitor);
            Controls.Add(label_State);
            ClientSize = new Size(360, 240);
            Text = VGX_LOADER.Properties.Resources.Str_EasyMenu_DriveMonitor;
            timer_Update.Tick += (sender, e) => UpdateValues();
            FormClosed += (sender, e) => timer_Update.Dispose();
            UpdateValues();
            timer_Update.Start();
        }

        /// <summary>
        /// The run state of the drive's operation status word (M14: bit 0 FWD, bit 1 REV).
        /// </summary>
        public static string RunState(ushort status)
        {
            return (status & 0x0002) != 0 ? VGX_LOADER.Properties.Resources.Str_Monitor_RunningREV : (status & 0x0001) != 0 ? VGX_LOADER.Properties.Resources.Str_Monitor_RunningFWD : VGX_LOADER.Properties.Resources.Str_Trace_Stopped;
        }

        /// <summary>
        /// The trouble bit (11) of the operation status word.
        /// </summary>
        public static bool IsAlarm(ushort status)
        {
            return (status & 0x0800) != 0;
        }

        /// <summary>
        /// Reads the drive's values; the list of signals follows the model of the drive.
        /// </summary>
        public void UpdateValues()
        {
            API.Loader_Com_StateReady();
            int now = CommLine.CurrentStation;
            byte model;
            byte generation;
            ushort status;
            ushort alarm;
            if (CommLine.Identify(now, out model, out generation) != CommLine.Result.Ok || CommLine.ReadCode(now, "M14", out status) != CommLine.Result.Ok || CommLine.ReadCode(now, "M16", out alarm) != CommLine.Result.Ok)
            {
                label_State.Text = string.Format(VGX_LOADER.Properties.Resources.Str_StationState, now, Properties.Resources.Str_StatusOffline);
                foreach (ListViewItem item in listView_Monitor.Items)
                {
                    item.SubItems[2].Text = "-";
                }
                return;
            }
            if (now != station)
            {
                string name;
                station = now;
                signals.Clear();
                signals.AddRange(RtmWaveInfo.Signals(XloaderIni.Shared.InverterTypes.TryGetValue(model, out name) ? name : "", false));
                listView_Monitor.Items.Clear();
                foreach (WaveChName signal in signals)
                {
                    listView_Monitor.Items.Add(new ListViewItem(new[] { signal.Code, signal.szWaveName, "", signal.Unit }));
                }
            }
            for (int i = 0; i < signals.Count; i++)
            {
                ushort raw;
                listView_Monitor.Items[i].SubItems[2].Text = CommLine.ReadCode(now, signals[i].Code, out raw) == CommLine.Result.Ok ? signals[i].ToValue(raw).ToString("F" + signals[i].Decimals) : "-";
            }
            label_State.Text = string.Format(VGX_LOADER.Properties.Resources.Str_StationState, now, RunState(status)) + (IsAlarm(status) ? string.Format(VGX_LOADER.Properties.Resources.Str_Monitor_Alarm, alarm) : "");
        }
    }
}
