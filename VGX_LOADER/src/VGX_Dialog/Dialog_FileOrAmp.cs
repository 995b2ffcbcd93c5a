using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// Function code > Set: a new sheet from initial data, open a file, or read the drive (or the
    /// touch panel); closing the dialog otherwise leaves -1.
    /// </summary>
    public class Dialog_FileOrAmp : Dialog_TargetInverter
    {
        public enum AmpOrTouch
        {
            Amp,
            Touch
        }

        public enum Button
        {
            INIT_DATA,
            OPENBUTTON,
            CONNECT
        }

        private readonly CheckBox checkBox_CustomizableLogic = new CheckBox();
        private int buttonState = -1;

        /// <param name="mode">Whether the read button reads the drive or the touch panel.</param>
        /// <param name="owner">The window the dialog centres on.</param>
        /// <param name="usbRtuTP">A touch panel on USB: one device, so no target to choose.</param>
        public Dialog_FileOrAmp(AmpOrTouch mode, Form owner, bool usbRtuTP)
        {
            Owner = owner;
            TargetBox.Enabled = !usbRtuTP;
            checkBox_CustomizableLogic.Text = VGX_LOADER.Properties.Resources.Str_CustomizableOnly;
            checkBox_CustomizableLogic.Location = new Point(12, 45);
            checkBox_CustomizableLogic.AutoSize = true;
            Controls.Add(checkBox_CustomizableLogic);
            AddChoiceButtons(new[] { VGX_LOADER.Properties.Resources.Str_Init_Title, VGX_LOADER.Properties.Resources.Str_FileOrAmp_OpenFile, mode == AmpOrTouch.Touch ? VGX_LOADER.Properties.Resources.Str_FileOrAmp_ReadTouchPanel : VGX_LOADER.Properties.Resources.Str_FileOrAmp_ReadDrive }, 78, 108, state => buttonState = state);
        }

        public int ButtonState
        {
            get { return buttonState; }
        }

        public bool CheckBox_CustomizableLogic
        {
            get { return checkBox_CustomizableLogic.Checked; }
            set { checkBox_CustomizableLogic.Checked = value; }
        }
    }
}
