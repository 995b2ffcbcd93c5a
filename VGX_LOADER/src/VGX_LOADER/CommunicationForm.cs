/*
 * Edits the communication settings kept in CommSetting.Default and MainSetting.Default. The
 * constructor lays out the controls, applies the lock from isBlankTopFormOnly and then loads the
 * stored values. The OK handler writes every control back, saves both setting objects, and only
 * then has MainDoc.Shared re-read the settings. When the lock is on, connection type, USB target
 * and touch panel still show their stored values and are written back unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VGX_LOADER.FormSource.MainForm.SettingFile;

namespace VGX_LOADER
{
    /// <summary>
    /// Settings > Communication: line type, USB target, touch panel use, connection check and its
    /// interval. OK saves them, Cancel leaves them. While windows other than blank ones are open,
    /// only the connection check can be changed.
    /// </summary>
    public class CommunicationForm : Form
    {
        private readonly ComboBox comboBox_ConnectType = new ComboBox();
        private readonly ComboBox comboBox_USBTarget = new ComboBox();
        private readonly CheckBox checkBox_TouchPanel = new CheckBox();
        private readonly CheckBox checkBox_ConnectCheck = new CheckBox();
        private readonly NumericUpDown numericUpDown_Interval = new NumericUpDown();

        public CommunicationForm(bool isBlankTopFormOnly)
        {
            Label label_ConnectType = new Label { Text = VGX_LOADER.Properties.Resources.Str_Communication_ConnectType, Location = new Point(12, 15), AutoSize = true };
            Label label_USBTarget = new Label { Text = VGX_LOADER.Properties.Resources.Str_Communication_USBTarget, Location = new Point(12, 45), AutoSize = true };
            Label label_Interval = new Label { Text = VGX_LOADER.Properties.Resources.Str_Communication_Interval, Location = new Point(12, 135), AutoSize = true };
            comboBox_ConnectType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_ConnectType.Items.AddRange(new object[] { "RS-485", "USB" });
            comboBox_ConnectType.Location = new Point(150, 12);
            comboBox_ConnectType.Size = new Size(180, 21);
            // The USB target is enabled only while the type box itself is enabled and index 1
            // ("USB") is chosen. Because the type box's Enabled state is part of the test, a
            // locked form stays locked even when the selection changes.
            comboBox_ConnectType.SelectedIndexChanged += (sender, e) => comboBox_USBTarget.Enabled = comboBox_ConnectType.Enabled && comboBox_ConnectType.SelectedIndex == 1;
            comboBox_USBTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_USBTarget.Items.AddRange(new object[] { "Drive", "Keypad", "Touch panel", "RTU keypad", "RTU touch panel" });
            comboBox_USBTarget.Location = new Point(150, 42);
            comboBox_USBTarget.Size = new Size(180, 21);
            checkBox_TouchPanel.Text = VGX_LOADER.Properties.Resources.Str_Communication_TouchPanel;
            checkBox_TouchPanel.Location = new Point(12, 72);
            checkBox_TouchPanel.AutoSize = true;
            checkBox_ConnectCheck.Text = VGX_LOADER.Properties.Resources.Str_Communication_ConnectCheck;
            checkBox_ConnectCheck.Location = new Point(12, 102);
            checkBox_ConnectCheck.AutoSize = true;
            numericUpDown_Interval.Minimum = 100;
            numericUpDown_Interval.Maximum = 10000;
            numericUpDown_Interval.Increment = 100;
            numericUpDown_Interval.Location = new Point(150, 132);
            numericUpDown_Interval.Size = new Size(100, 21);
            Controls.AddRange(new Control[] { label_ConnectType, comboBox_ConnectType, label_USBTarget, comboBox_USBTarget, checkBox_TouchPanel, checkBox_ConnectCheck, label_Interval, numericUpDown_Interval });
            Common.MakeDialog(this, VGX_LOADER.Properties.Resources.Str_EasyMenu_Communication, new Size(342, 210));
            Common.AddOkCancel(this).Click += button_OK_Click;

            // The lock has to be applied before SelectedIndex is set below, because that
            // assignment fires the handler above, and the handler reads
            // comboBox_ConnectType.Enabled.
            comboBox_ConnectType.Enabled = isBlankTopFormOnly;
            checkBox_TouchPanel.Enabled = isBlankTopFormOnly;
            // The stored indices must fit the item lists: 0–1 for the type and 0–4 for the target.
            // ComboBox.SelectedIndex throws on any other value.
            comboBox_ConnectType.SelectedIndex = CommSetting.Default.ConnectType;
            comboBox_USBTarget.SelectedIndex = CommSetting.Default.USBConTarget;
            // This repeats the handler's rule so the target box ends in the right state whatever
            // stored type was loaded.
            comboBox_USBTarget.Enabled = isBlankTopFormOnly && CommSetting.Default.ConnectType == 1;
            checkBox_TouchPanel.Checked = MainSetting.Default.TouchPanelFlg;
            checkBox_ConnectCheck.Checked = CommSetting.Default.ConnectCheck;
            // The stored interval is clamped into 100–10000 because NumericUpDown.Value throws
            // outside its range. For example, 50 loads as 100 and 20000 loads as 10000. A value
            // such as 250 is kept even though it is not a multiple of the increment.
            numericUpDown_Interval.Value = Math.Max(numericUpDown_Interval.Minimum, Math.Min(numericUpDown_Interval.Maximum, CommSetting.Default.ConnectCheckInterval));
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Disabled controls still hold the values loaded in the constructor, so a locked form
            // saves those values unchanged.
            CommSetting.Default.ConnectType = comboBox_ConnectType.SelectedIndex;
            CommSetting.Default.USBConTarget = comboBox_USBTarget.SelectedIndex;
            CommSetting.Default.ConnectCheck = checkBox_ConnectCheck.Checked;
            CommSetting.Default.ConnectCheckInterval = (int)numericUpDown_Interval.Value;
            CommSetting.Default.Save();
            MainSetting.Default.TouchPanelFlg = checkBox_TouchPanel.Checked;
            MainSetting.Default.Save();
            // This runs after both Save calls, so the re-read sees the values just stored.
            MainDoc.Shared.getSettingInfo();
        }
    }
}
