/*
 * Two user controls for trial runs on the current station. TrialRunMainControl writes a frequency
 * (S01) and a run command (S06) through CommLine, and both controls poll monitor codes every 500
 * ms, but only while they are visible. Each access first calls API.Loader_Com_StateReady and reads
 * CommLine.CurrentStation again, so commands and polls follow a change of station. IsDriveRunning
 * reflects only the last command that succeeded. Before leaving the panel, callers can use
 * StopDriveAfterAsking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VGX_LOADER.FormSource.DriveMonitor;

namespace VGX_LOADER.FormSource.TrialRunForm
{
    /// <summary>
    /// The drive panel of the trial run: runs the current target drive through its frequency
    /// and run commands (S01, S06) and shows its output frequency and run state.
    /// </summary>
    public class TrialRunMainControl : UserControl
    {
        /// <summary>
        /// Frequency in Hz with two decimals, from 0 to 120; it is sent ×100, so 30.00 goes out as
        /// 3000 and 120 as 12000, which fits a ushort.
        /// </summary>
        private readonly NumericUpDown numericUpDown_Frequency = new NumericUpDown { Location = new Point(110, 10), Width = 80, DecimalPlaces = 2, Maximum = 120, Value = 30 };
        private readonly Label label_Output = new Label { Location = new Point(10, 80), AutoSize = true };
        private readonly Label label_State = new Label { Location = new Point(10, 104), AutoSize = true };
        /// <summary>
        /// Switched on and off by VisibleChanged, so a hidden panel sends no reads.
        /// </summary>
        private readonly Timer timer_Monitor = new Timer { Interval = 500 };

        public TrialRunMainControl()
        {
            Button button_FWD = new Button { Name = "button_FWD", Text = "FWD", Location = new Point(10, 42), Size = new Size(60, 26) };
            Button button_REV = new Button { Name = "button_REV", Text = "REV", Location = new Point(76, 42), Size = new Size(60, 26) };
            Button button_STOP = new Button { Name = "button_STOP", Text = "STOP", Location = new Point(142, 42), Size = new Size(60, 26) };
            button_FWD.Click += (sender, e) => Run(1);
            button_REV.Click += (sender, e) => Run(2);
            button_STOP.Click += (sender, e) => Run(0);
            timer_Monitor.Tick += (sender, e) => ShowDrive();
            VisibleChanged += (sender, e) => timer_Monitor.Enabled = Visible;
            Controls.AddRange(new Control[] { new Label { Text = VGX_LOADER.Properties.Resources.Str_TrialRun_Frequency, Location = new Point(10, 14), AutoSize = true }, numericUpDown_Frequency, button_FWD, button_REV, button_STOP, label_Output, label_State });
            Size = new Size(220, 130);
        }

        /// <summary>
        /// True while the panel has the drive running.
        /// </summary>
        public bool IsDriveRunning { get; private set; }

        /// <summary>
        /// Looked up on every command and poll instead of being cached.
        /// </summary>
        private static int Station
        {
            get
            {
                API.Loader_Com_StateReady();
                return CommLine.CurrentStation;
            }
        }

        /// <summary>
        /// Sends the frequency and the run command (1 FWD, 2 REV, 0 stop); false when the drive
        /// does not answer or refuses.
        /// </summary>
        public bool Run(ushort command)
        {
            int station = Station;
            // A stop (0) skips the frequency write. && means S06 is not sent when S01 fails. For
            // example, 45.50 Hz with FWD writes 4550 to S01 and then 1 to S06.
            bool done = (command == 0 || CommLine.WriteCode(station, "S01", (ushort)Math.Round(numericUpDown_Frequency.Value * 100)) == CommLine.Result.Ok)
                && CommLine.WriteCode(station, "S06", command) == CommLine.Result.Ok;
            if (done)
            {
                // A refused command leaves IsDriveRunning unchanged, so it stays true after a stop
                // that failed.
                IsDriveRunning = command != 0;
            }
            else
            {
                Common.dispWarning(Properties.Resources.WarnMsg_DriveCommandRefused);
            }
            // Refreshes the labels at once instead of waiting for the next tick.
            ShowDrive();
            return done;
        }

        private void ShowDrive()
        {
            ushort frequency;
            ushort status;
            int station = Station;
            // || skips M14 when M09 fails; either failure shows the station as offline and clears
            // the state label.
            if (CommLine.ReadCode(station, "M09", out frequency) != CommLine.Result.Ok || CommLine.ReadCode(station, "M14", out status) != CommLine.Result.Ok)
            {
                label_Output.Text = string.Format(VGX_LOADER.Properties.Resources.Str_StationState, station, Properties.Resources.Str_StatusOffline);
                label_State.Text = "";
                return;
            }
            // M09 is in hundredths of a Hz, so 3000 shows as 30.
            label_Output.Text = string.Format(VGX_LOADER.Properties.Resources.Str_TrialRun_Output, frequency / 100.0);
            // An alarm takes precedence over the run state.
            label_State.Text = DriveMonitorForm.IsAlarm(status) ? VGX_LOADER.Properties.Resources.Str_TrialRun_Alarm : DriveMonitorForm.RunState(status);
        }

        /// <summary>
        /// Asks, then stops the drive; false when the user keeps it running.
        /// </summary>
        public bool StopDriveAfterAsking()
        {
            // Anything other than OK keeps the drive running and returns false.
            if (MessageBox.Show(VGX_LOADER.Properties.Resources.Str_TrialRun_StopPanelRun, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return false;
            }
            // Also false when the drive refuses the stop; Run has then already shown the warning.
            return Run(0);
        }
    }

    /// <summary>
    /// The drive's input terminals (FWD, REV: M43) and output terminals (Y1 running, Y2
    /// frequency arrival, 30ABC alarm: M44).
    /// </summary>
    public class TrialRunTerminalControl : UserControl
    {
        /// <summary>
        /// The order of Inputs and then Outputs sets the list rows and their bits: rows 0–1 are
        /// bits 0–1 of M43, and rows 2–4 are bits 0–2 of M44.
        /// </summary>
        private static readonly string[] Inputs = { "FWD", "REV" };
        private static readonly string[] Outputs = { VGX_LOADER.Properties.Resources.Str_TrialRun_Y1, VGX_LOADER.Properties.Resources.Str_TrialRun_Y2, VGX_LOADER.Properties.Resources.Str_TrialRun_30ABC };
        private readonly ListView listView_Terminals = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Timer timer_Monitor = new Timer { Interval = 500 };

        public TrialRunTerminalControl()
        {
            listView_Terminals.Columns.Add(VGX_LOADER.Properties.Resources.Str_TrialRun_Terminal, 150);
            listView_Terminals.Columns.Add(VGX_LOADER.Properties.Resources.Str_Connection_State, 60);
            foreach (string terminal in Inputs)
            {
                listView_Terminals.Items.Add(new ListViewItem(new[] { string.Format(VGX_LOADER.Properties.Resources.Str_TrialRun_In, terminal), "" }));
            }
            foreach (string terminal in Outputs)
            {
                listView_Terminals.Items.Add(new ListViewItem(new[] { string.Format(VGX_LOADER.Properties.Resources.Str_TrialRun_Out, terminal), "" }));
            }
            timer_Monitor.Tick += (sender, e) => ShowTerminals();
            VisibleChanged += (sender, e) => timer_Monitor.Enabled = Visible;
            Controls.Add(listView_Terminals);
            Size = new Size(220, 140);
        }

        private void ShowTerminals()
        {
            API.Loader_Com_StateReady();
            ushort inputs;
            ushort outputs;
            // & instead of && runs both reads, so both out values are assigned before the loop
            // uses them.
            bool answered = CommLine.ReadCode(CommLine.CurrentStation, "M43", out inputs) == CommLine.Result.Ok & CommLine.ReadCode(CommLine.CurrentStation, "M44", out outputs) == CommLine.Result.Ok;
            for (int i = 0; i < listView_Terminals.Items.Count; i++)
            {
                // Input rows take their own bit; output rows subtract the input count. For
                // example, row 3 (Y2) reads bit 1 of outputs.
                int bit = i < Inputs.Length ? (inputs >> i) & 1 : (outputs >> (i - Inputs.Length)) & 1;
                // Shows "-" in every row when either read failed.
                listView_Terminals.Items[i].SubItems[1].Text = answered ? (bit != 0 ? "ON" : "OFF") : "-";
            }
        }
    }
}
