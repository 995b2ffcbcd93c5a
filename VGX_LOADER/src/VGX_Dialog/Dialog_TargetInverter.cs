using System;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// What Function code > Set's dialogs share: the target drive box and a row of buttons, each
    /// of which closes the dialog with its choice.
    /// </summary>
    public class Dialog_TargetInverter : Form
    {
        private readonly ComboBox comboBox_INV_Target = new ComboBox();

        public Dialog_TargetInverter()
        {
            Label label_Target = new Label { Text = VGX_LOADER.Properties.Resources.Str_TargetInverter_Label, Location = new Point(12, 15), AutoSize = true };
            comboBox_INV_Target.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_INV_Target.Location = new Point(110, 12);
            comboBox_INV_Target.Size = new Size(150, 21);
            Controls.AddRange(new Control[] { label_Target, comboBox_INV_Target });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = VGX_LOADER.Properties.Resources.Str_TargetInverter_Title;
        }

        protected ComboBox TargetBox
        {
            get { return comboBox_INV_Target; }
        }

        /// <summary>
        /// Adds the choice buttons in a row at top; a click hands its index to chosen and closes
        /// the dialog.
        /// </summary>
        protected void AddChoiceButtons(string[] texts, int top, int width, Action<int> chosen)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                int state = i;
                Button button = new Button { Text = texts[i], Location = new Point(12 + i * (width + 4), top), Size = new Size(width, 26) };
                button.Click += (sender, e) => { chosen(state); DialogResult = DialogResult.OK; };
                Controls.Add(button);
            }
            ClientSize = new Size(24 + texts.Length * (width + 4) - 4, top + 40);
        }

        public int ComboBox_INV_Target_index
        {
            get { return comboBox_INV_Target.SelectedIndex; }
        }

        public void SetInvNum(int index)
        {
            if (index >= 0 && index < comboBox_INV_Target.Items.Count)
            {
                comboBox_INV_Target.SelectedIndex = index;
            }
        }

        public void SetTargetInverterList(string[] list)
        {
            comboBox_INV_Target.Items.Clear();
            comboBox_INV_Target.Items.AddRange(list);
            SetInvNum(0);
        }
    }
}
