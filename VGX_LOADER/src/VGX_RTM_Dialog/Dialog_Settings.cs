/*
 * Edits a clone of the given trace settings, so the caller's object stays unchanged until it takes
 * getRtmWaveInfo. All controls are built in code, and each channel box lists "---" at index 0
 * ahead of the model's signals from RtmWaveInfo.Signals. Values are written back only in
 * FormClosing when the dialog closes with Yes, and in real-time mode they are also saved as the
 * custom trace settings. The trace group, with sampling, buffer and triggers, can be edited only
 * in real-time mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VGX_LOADER;

namespace VGX_RTM_Dialog
{
    /// <summary>
    /// The trace settings: the signal and full scale of each analog channel, the signal of each
    /// digital channel, and for a real-time trace the sampling period, the buffer and the
    /// trigger. Yes applies them (and keeps a real-time trace's as the custom trace settings).
    /// </summary>
    public class Dialog_Settings : Form
    {
        private readonly RtmWaveInf settings;
        private readonly RealTimeTraceForm.TRACE_MODE mode;
        /// <summary>
        /// Box index minus 1 is the index in this list; index 0 is "---".
        /// </summary>
        private readonly List<WaveChName> analogSignals;
        private readonly List<WaveChName> digitalSignals;
        private readonly ComboBox[] analogBoxes = new ComboBox[8];
        private readonly NumericUpDown[] scaleBoxes = new NumericUpDown[8];
        private readonly ComboBox[] digitalBoxes = new ComboBox[16];
        /// <summary>
        /// These ranges are why the constructor clamps the stored sampling and buffer values before
        /// showing them.
        /// </summary>
        private readonly NumericUpDown numericUpDown_Sampling = new NumericUpDown { Minimum = 1, Maximum = 1000 };
        private readonly NumericUpDown numericUpDown_Buffer = new NumericUpDown { Minimum = 10, Maximum = 10000 };
        private readonly ComboBox comboBox_TriggerChannel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBox_TriggerType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numericUpDown_TriggerValue = new NumericUpDown { Minimum = -10000, Maximum = 10000, DecimalPlaces = 2 };
        private readonly NumericUpDown numericUpDown_PreTrigger = new NumericUpDown { Minimum = 0, Maximum = 100 };
        private readonly ComboBox comboBox_DigitalTriggerChannel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBox_DigitalTriggerType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public Dialog_Settings(RtmWaveInf waveInf, RealTimeTraceForm.TRACE_MODE mode, string currentInv, string regionSpec, RealTimeTraceForm owner, byte[] saveInvData, bool onlineMode, RtmDoc doc)
        {
            settings = waveInf.Clone();
            this.mode = mode;
            analogSignals = RtmWaveInfo.Signals(currentInv, false);
            digitalSignals = RtmWaveInfo.Signals(currentInv, true);
            GroupBox analogGroup = new GroupBox { Text = VGX_LOADER.Properties.Resources.Str_TraceSettings_AnalogGroup, Location = new Point(12, 8), Size = new Size(330, 250) };
            GroupBox digitalGroup = new GroupBox { Text = VGX_LOADER.Properties.Resources.Str_TraceSettings_DigitalGroup, Location = new Point(352, 8), Size = new Size(330, 250) };
            for (int ch = 0; ch < 8; ch++)
            {
                analogGroup.Controls.Add(new Label { Text = (ch + 1).ToString(), Location = new Point(8, 24 + ch * 27), AutoSize = true });
                analogBoxes[ch] = Signals(analogSignals, settings.astAnalogCh[ch], new Point(30, 20 + ch * 27), 180);
                // Full scale is raised to at least 1 to fit the control's minimum.
                scaleBoxes[ch] = new NumericUpDown { Minimum = 1, Maximum = 100000, Location = new Point(220, 20 + ch * 27), Width = 90, Value = (decimal)Math.Max(1.0, settings.astAnalogCh[ch].FullScale) };
                // A copy of ch for each pass, so every handler acts on its own channel.
                int index = ch;
                analogBoxes[ch].SelectedIndexChanged += (sender, e) => TakeFullScale(index);
                analogGroup.Controls.Add(analogBoxes[ch]);
                analogGroup.Controls.Add(scaleBoxes[ch]);
            }
            for (int ch = 0; ch < 16; ch++)
            {
                // Two columns of eight. Example: channel 9 has ch / 8 = 1 and ch % 8 = 1, so its
                // label sits at x 168, y 51.
                digitalGroup.Controls.Add(new Label { Text = (ch + 1).ToString(), Location = new Point(8 + ch / 8 * 160, 24 + ch % 8 * 27), AutoSize = true });
                digitalBoxes[ch] = Signals(digitalSignals, settings.astDigitalCh[ch], new Point(30 + ch / 8 * 160, 20 + ch % 8 * 27), 120);
                digitalGroup.Controls.Add(digitalBoxes[ch]);
            }
            GroupBox traceGroup = new GroupBox { Text = VGX_LOADER.Properties.Resources.Str_TraceSettings_TraceGroup, Location = new Point(12, 264), Size = new Size(670, 110) };
            comboBox_TriggerChannel.Items.Add(VGX_LOADER.Properties.Resources.Str_TraceSettings_None);
            comboBox_TriggerChannel.Items.AddRange(Enumerable.Range(1, 8).Select(ch => (object)string.Format(VGX_LOADER.Properties.Resources.Str_TraceSettings_AnalogChannel, ch)).ToArray());
            comboBox_TriggerType.Items.AddRange(new object[] { VGX_LOADER.Properties.Resources.Str_TraceSettings_Rising, VGX_LOADER.Properties.Resources.Str_TraceSettings_Falling });
            comboBox_DigitalTriggerChannel.Items.Add(VGX_LOADER.Properties.Resources.Str_TraceSettings_None);
            comboBox_DigitalTriggerChannel.Items.AddRange(Enumerable.Range(1, 16).Select(ch => (object)string.Format(VGX_LOADER.Properties.Resources.Str_TraceSettings_DigitalChannel, ch)).ToArray());
            comboBox_DigitalTriggerType.Items.AddRange(new object[] { VGX_LOADER.Properties.Resources.Str_TraceSettings_On, VGX_LOADER.Properties.Resources.Str_TraceSettings_Off });
            // Clamped into the control's range, since NumericUpDown.Value throws outside Minimum
            // and Maximum.
            numericUpDown_Sampling.Value = Math.Max(1, Math.Min(1000, settings.SamplingTime));
            numericUpDown_Buffer.Value = Math.Max(10, Math.Min(10000, settings.BufferSize));
            // Type 0 shows "None" at index 0; otherwise the channel is shifted by one past "None".
            comboBox_TriggerChannel.SelectedIndex = settings.TriggerType == 0 ? 0 : settings.TriggerChannel + 1;
            // Type 1 selects Rising (index 0) and type 2 selects Falling (index 1); type 0 also
            // lands on index 0.
            comboBox_TriggerType.SelectedIndex = Math.Max(0, settings.TriggerType - 1);
            numericUpDown_TriggerValue.Value = (decimal)settings.TriggerValue;
            numericUpDown_PreTrigger.Value = settings.PreTrigger;
            // The digital trigger uses the same mapping: "None" when the type is 0, channel + 1
            // otherwise, and type 1 or 2 to On or Off.
            comboBox_DigitalTriggerChannel.SelectedIndex = settings.DigitalTriggerType == 0 ? 0 : settings.DigitalTriggerChannel + 1;
            comboBox_DigitalTriggerType.SelectedIndex = Math.Max(0, settings.DigitalTriggerType - 1);
            AddRow(traceGroup, 0, VGX_LOADER.Properties.Resources.Str_TraceSettings_Sampling, numericUpDown_Sampling, VGX_LOADER.Properties.Resources.Str_TraceSettings_Buffer, numericUpDown_Buffer, VGX_LOADER.Properties.Resources.Str_TraceSettings_PreTrigger, numericUpDown_PreTrigger);
            AddRow(traceGroup, 1, VGX_LOADER.Properties.Resources.Str_TraceSettings_AnalogTrigger, comboBox_TriggerChannel, VGX_LOADER.Properties.Resources.Str_TraceSettings_Edge, comboBox_TriggerType, VGX_LOADER.Properties.Resources.Str_TraceSettings_Level, numericUpDown_TriggerValue);
            AddRow(traceGroup, 2, VGX_LOADER.Properties.Resources.Str_TraceSettings_DigitalTrigger, comboBox_DigitalTriggerChannel, VGX_LOADER.Properties.Resources.Str_TraceSettings_Edge, comboBox_DigitalTriggerType, null, null);
            traceGroup.Enabled = mode == RealTimeTraceForm.TRACE_MODE.RTM;
            Controls.AddRange(new Control[] { analogGroup, digitalGroup, traceGroup });
            Common.MakeDialog(this, string.Format(VGX_LOADER.Properties.Resources.Str_TraceSettings_Title, RealTimeTraceForm.GetTraceCaption(mode), currentInv), new Size(694, 420));
            Button button_OK = Common.AddOkCancel(this);
            button_OK.Text = VGX_LOADER.Properties.Resources.Str_TraceSettings_Apply;
            // The OK button returns Yes, the only result FormClosing acts on.
            button_OK.DialogResult = DialogResult.Yes;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += Dialog_Settings_FormClosing;
        }

        private static ComboBox Signals(List<WaveChName> signals, WaveChName current, Point location, int width)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = location, Width = width };
            box.Items.Add("---");
            box.Items.AddRange(signals.Select(signal => (object)signal.szWaveName).ToArray());
            // The stored signal is matched by Code and Bit; no match gives FindIndex -1, so the
            // box shows "---" at 0.
            box.SelectedIndex = 1 + signals.FindIndex(signal => signal.Code == current.Code && signal.Bit == current.Bit);
            return box;
        }

        private static void AddRow(GroupBox group, int row, string text1, Control control1, string text2, Control control2, string text3, Control control3)
        {
            string[] texts = { text1, text2, text3 };
            Control[] controls = { control1, control2, control3 };
            // Stops at the first null control, so the digital trigger row shows only two pairs.
            for (int i = 0; i < 3 && controls[i] != null; i++)
            {
                group.Controls.Add(new Label { Text = texts[i], Location = new Point(8 + i * 220, 24 + row * 28), AutoSize = true });
                controls[i].Location = new Point(110 + i * 220, 20 + row * 28);
                controls[i].Width = 100;
                group.Controls.Add(controls[i]);
            }
        }

        private void TakeFullScale(int ch)
        {
            // Choosing "---" leaves the scale as it was; a signal puts its default full scale in
            // the box.
            if (analogBoxes[ch].SelectedIndex > 0)
            {
                scaleBoxes[ch].Value = (decimal)analogSignals[analogBoxes[ch].SelectedIndex - 1].FullScale;
            }
        }

        private static WaveChName Chosen(List<WaveChName> signals, ComboBox box)
        {
            // The chosen signal is rebuilt by parsing its ToString; "---" gives a new WaveChName.
            return box.SelectedIndex > 0 ? WaveChName.Parse(signals[box.SelectedIndex - 1].ToString()) : new WaveChName();
        }

        private void Dialog_Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other close leaves the clone unchanged.
            if (DialogResult != DialogResult.Yes)
            {
                return;
            }
            for (int ch = 0; ch < 8; ch++)
            {
                settings.astAnalogCh[ch] = Chosen(analogSignals, analogBoxes[ch]);
                if (settings.astAnalogCh[ch].Code != "")
                {
                    // Full scale is taken only for channels with a signal.
                    settings.astAnalogCh[ch].FullScale = (double)scaleBoxes[ch].Value;
                }
            }
            for (int ch = 0; ch < 16; ch++)
            {
                settings.astDigitalCh[ch] = Chosen(digitalSignals, digitalBoxes[ch]);
            }
            settings.SamplingTime = (int)numericUpDown_Sampling.Value;
            settings.BufferSize = (int)numericUpDown_Buffer.Value;
            // "None" gives channel -1 and type 0. Example: analog channel 3 with Falling gives
            // TriggerChannel 2 and TriggerType 2.
            settings.TriggerChannel = comboBox_TriggerChannel.SelectedIndex - 1;
            settings.TriggerType = comboBox_TriggerChannel.SelectedIndex == 0 ? 0 : comboBox_TriggerType.SelectedIndex + 1;
            settings.TriggerValue = (double)numericUpDown_TriggerValue.Value;
            settings.PreTrigger = (int)numericUpDown_PreTrigger.Value;
            settings.DigitalTriggerChannel = comboBox_DigitalTriggerChannel.SelectedIndex - 1;
            settings.DigitalTriggerType = comboBox_DigitalTriggerChannel.SelectedIndex == 0 ? 0 : comboBox_DigitalTriggerType.SelectedIndex + 1;
            if (mode == RealTimeTraceForm.TRACE_MODE.RTM)
            {
                // Only real-time settings are kept as the custom trace file.
                CstmzRtmWaveInfo.Save(settings);
            }
        }

        /// <summary>
        /// The clone, changed only when the dialog closed with Yes.
        /// </summary>
        public RtmWaveInf getRtmWaveInfo()
        {
            return settings;
        }
    }
}
