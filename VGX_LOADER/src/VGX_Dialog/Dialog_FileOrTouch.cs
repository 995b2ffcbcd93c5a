namespace VGX_Dialog
{
    /// <summary>
    /// Function code > Set through a touch panel: new sheet (0), open a file (1) or read the
    /// touch panel (2); closing the dialog otherwise leaves 0xFF.
    /// </summary>
    public class Dialog_FileOrTouch : Dialog_TargetInverter
    {
        private byte buttonState = 0xFF;

        public Dialog_FileOrTouch()
        {
            AddChoiceButtons(new[] { "New", "Open file", "Read touch panel" }, 48, 108, state => buttonState = (byte)state);
        }

        public byte ButtonState
        {
            get { return buttonState; }
        }
    }
}
