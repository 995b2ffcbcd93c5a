/*
 * Builds the About box entirely in code: a message label that fills the window, an add-in list and
 * an OK button, both docked at the bottom. The add-in list is filled once in the constructor from
 * MODELS_Data.GetList, one line per add-in giving its file name and state. The caller sets mTitle
 * and mHelpMessage before showing it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// Help > About: shows the version text that the main window builds and the add-ins of the
    /// list it has just read again.
    /// </summary>
    public class Dialog_VersionHelp : Form
    {
        private readonly Label label_Message = new Label();

        public Dialog_VersionHelp()
        {
            Button button_OK = new Button();
            button_OK.Text = VGX_LOADER.Properties.Resources.Str_OK;
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Dock = DockStyle.Bottom;
            label_Message.Dock = DockStyle.Fill;
            label_Message.Padding = new Padding(12);
            ListBox listBox_Addin = new ListBox { Name = "listBox_Addin", Dock = DockStyle.Bottom, Height = 70 };
            foreach (VGX_LOADER.Class.ModelsInfo addin in VGX_LOADER.Class.MODELS_Data.GetList())
            {
                // Path.GetFileName drops the folder, so two add-ins in different folders with the
                // same name look the same here.
                listBox_Addin.Items.Add(string.Format(VGX_LOADER.Properties.Resources.Str_AddinState, System.IO.Path.GetFileName(addin.Path), addin.State));
            }
            // Docking lays out the last-added control first: the OK button takes the bottom edge,
            // the list sits above it, and the label fills what remains.
            Controls.Add(label_Message);
            Controls.Add(listBox_Addin);
            Controls.Add(button_OK);
            AcceptButton = button_OK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 290);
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
