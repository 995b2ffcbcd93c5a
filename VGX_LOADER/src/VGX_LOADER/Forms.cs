/*
 * Holds two forms. EasyMenuForm stacks one button per task, and each button calls an action on its
 * MDI parent MainForm when clicked; a checkbox saves the "not at start" flag. ScheduleForm loads a
 * schedule CSV into a grid on an all-or-nothing basis: any bad row leaves the grid empty and
 * returns false.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using VGX_LOADER.FormSource.EasyMenuForm;
using VGX_LOADER.FormSource.MainForm.SettingFile;

namespace VGX_LOADER
{
    /// <summary>
    /// The easy menu: a button for each of the program's main jobs, each calling the main
    /// window's method for it, and the choice not to open the menu at start (EasyMenu_Flg).
    /// </summary>
    public class EasyMenuForm : Form
    {
        public EasyMenuForm()
        {
            Text = VGX_LOADER.Properties.Resources.Str_EasyMenu_Title;
            ClientSize = new Size(236, 300);
            // TouchPanelFlg is read at click time, so a changed setting applies on the next click
            // without reopening the menu.
            AddButton("button_FuncCode", VGX_LOADER.Properties.Resources.Str_EasyMenu_FuncCode, main =>
            {
                if (MainSetting.Default.TouchPanelFlg)
                {
                    main.FuncCodeForm_Making_TouchPanel(true);
                }
                else
                {
                    main.FuncCodeForm_Making_Inv(true);
                }
            });
            AddButton("button_RealTimeTrace", VGX_LOADER.Properties.Resources.Str_RealTimeTrace, main => main.RealTimeTraceForm_Making("", RealTimeTraceForm.TRACE_MODE.RTM));
            AddButton("button_DriveMonitor", VGX_LOADER.Properties.Resources.Str_EasyMenu_DriveMonitor, main => main.DriveMonitorForm_Making());
            AddButton("button_TrialRun", VGX_LOADER.Properties.Resources.Str_EasyMenu_TrialRun, main => TrialRunGlobal.switchControlVisible(TrialRunDef.Control.MainControl));
            AddButton("button_CustomizableLogic", VGX_LOADER.Properties.Resources.Str_EasyMenu_CustomizableLogic, main => main.CustomizableLogicForm_Making());
            AddButton("button_Communication", VGX_LOADER.Properties.Resources.Str_EasyMenu_Communication, main => main.openCommunicationDialog());
            // The checkbox sits at y = 12 + 7·34 = 250, one slot below the sixth button at y =
            // 182. It starts from the saved EasyMenu_Flg.
            CheckBox checkBox_NotAtStart = new CheckBox { Name = "checkBox_NotAtStart", Text = "Do not open at start", Location = new Point(12, 12 + 7 * 34), AutoSize = true, Checked = EasyMenuFormSettings.Default.EasyMenu_Flg };
            checkBox_NotAtStart.CheckedChanged += (sender, e) =>
            {
                EasyMenuFormSettings.Default.EasyMenu_Flg = checkBox_NotAtStart.Checked;
                // The setting is saved on every toggle, so it persists even if the menu is never
                // closed normally.
                EasyMenuFormSettings.Default.Save();
            };
            Controls.Add(checkBox_NotAtStart);
        }

        private void AddButton(string name, string text, Action<MainForm> job)
        {
            // The vertical position comes from the number of controls already added. The first
            // button gets y = 12 and the sixth gets 12 + 5·34 = 182, so the AddButton call order
            // fixes the layout.
            Button button = new Button { Name = name, Text = text, Location = new Point(12, 12 + Controls.Count * 34), Size = new Size(212, 28) };
            // MdiParent is resolved and cast to MainForm on each click, so the menu must be shown
            // as an MDI child of MainForm.
            button.Click += (sender, e) => job((MainForm)MdiParent);
            Controls.Add(button);
        }
    }

    /// <summary>
    /// A schedule: the steps of a drive run read from a CSV file whose first line is
    /// "Step,Time,Frequency,Run" and whose rows are a step number, its start in seconds, the
    /// frequency in Hz (0 to 120) and FWD, REV or STOP.
    /// </summary>
    public class ScheduleForm : Form
    {
        /// <summary>
        /// The header string both names the grid columns and must match the file's first line
        /// exactly (after trimming, case-sensitive).
        /// </summary>
        private const string Header = "Step,Time,Frequency,Run";

        private readonly DataGridView dataGridView_Schedule = new DataGridView { Name = "dataGridView_Schedule", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        public ScheduleForm()
        {
            foreach (string column in Header.Split(','))
            {
                dataGridView_Schedule.Columns.Add(column, column);
            }
            Controls.Add(dataGridView_Schedule);
            ClientSize = new Size(360, 260);
            Text = VGX_LOADER.Properties.Resources.Str_Schedule_Title;
        }

        /// <summary>
        /// Checks a schedule CSV and takes its rows; false (and no rows) for a file that is not
        /// a schedule.
        /// </summary>
        public bool readCSV(string fileName)
        {
            // The grid is cleared before the read, so every false return leaves no rows.
            dataGridView_Schedule.Rows.Clear();
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName);
            }
            catch (IOException)
            {
                return false;
            }
            if (lines.Length == 0 || lines[0].Trim() != Header)
            {
                return false;
            }
            for (int i = 1; i < lines.Length; i++)
            {
                string[] row = lines[i].Split(',');
                int step;
                double time;
                double frequency;
                // Blank lines are skipped instead of rejected.
                if (lines[i].Trim() == "")
                {
                    continue;
                }
                // A row needs exactly four fields: an integer step, a time ≥ 0, a frequency from 0
                // to 120 inclusive, and FWD, REV or STOP (case-sensitive). Numbers are parsed with
                // the invariant culture. For example, "2,1.5,60,FWD" is accepted, but
                // "2,1.5,130,FWD" rejects the whole file.
                if (row.Length != 4 || !int.TryParse(row[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out step)
                    || !double.TryParse(row[1], NumberStyles.Float, CultureInfo.InvariantCulture, out time) || time < 0
                    || !double.TryParse(row[2], NumberStyles.Float, CultureInfo.InvariantCulture, out frequency) || frequency < 0 || frequency > 120
                    || Array.IndexOf(new[] { "FWD", "REV", "STOP" }, row[3].Trim()) < 0)
                {
                    // Rows already added are dropped, so a partly valid file shows nothing.
                    dataGridView_Schedule.Rows.Clear();
                    return false;
                }
                // The parsed numbers are stored, not the original text. Step order and duplicate
                // steps are not checked.
                dataGridView_Schedule.Rows.Add(step, time, frequency, row[3].Trim());
            }
            // The title changes to show the file name only after every row has passed.
            Text = string.Format(VGX_LOADER.Properties.Resources.Str_Schedule_FileTitle, Path.GetFileName(fileName));
            return true;
        }
    }
}
