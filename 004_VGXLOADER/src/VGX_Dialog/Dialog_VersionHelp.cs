using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// Help > About: shows the version text that the main window builds.
    /// </summary>
    public class Dialog_VersionHelp : Form
    {
        private readonly Label label_Message = new Label();

        public Dialog_VersionHelp()
        {
            Button button_OK = new Button();
            button_OK.Text = "OK";
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Dock = DockStyle.Bottom;
            label_Message.Dock = DockStyle.Fill;
            label_Message.Padding = new Padding(12);
            Controls.Add(label_Message);
            Controls.Add(button_OK);
            AcceptButton = button_OK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 220);
        }

        public string mTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string mHelpMessage
        {
            get { return label_Message.Text; }
            set { label_Message.Text = value; }
        }
    }
}
