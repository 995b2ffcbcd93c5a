using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// File > New, first step: whether the sheet is a customizable-logic-only sheet.
    /// </summary>
    public class Dialog_Customizable : Form
    {
        private readonly CheckBox checkBox_CustomizableLogic = new CheckBox();

        public Dialog_Customizable()
        {
            checkBox_CustomizableLogic.Text = "Customizable logic only";
            checkBox_CustomizableLogic.Location = new Point(12, 15);
            checkBox_CustomizableLogic.AutoSize = true;
            Button button_OK = new Button { Text = "OK", Location = new Point(84, 50), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            Button button_Cancel = new Button { Text = "Cancel", Location = new Point(170, 50), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { checkBox_CustomizableLogic, button_OK, button_Cancel });
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            ClientSize = new Size(262, 88);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "New function code sheet";
        }

        public bool CheckBox_CustomizableLogic
        {
            get { return checkBox_CustomizableLogic.Checked; }
        }
    }
}
