using System;
using System.Drawing;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// The splash shown while the program starts: its timer closes it, and its button closes it
    /// at once once start-up has finished.
    /// </summary>
    public class Dialog_Opening : Form
    {
        private const int CLOSE_TIMER_INTERVAL = 3000;

        private static Dialog_Opening instance;

        private readonly Timer closeTimer = new Timer();

        private readonly Button button_Close = new Button();

        private Dialog_Opening()
        {
            Label label_Title = new Label();
            label_Title.Text = Application.ProductName + Environment.NewLine + string.Format(VGX_LOADER.Properties.Resources.Str_VersionFormat, Application.ProductVersion);
            label_Title.TextAlign = ContentAlignment.MiddleCenter;
            label_Title.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            label_Title.Dock = DockStyle.Fill;
            button_Close.Text = VGX_LOADER.Properties.Resources.Str_OK;
            button_Close.Enabled = false;
            button_Close.Dock = DockStyle.Bottom;
            button_Close.Click += (sender, e) => Close();
            closeTimer.Interval = CLOSE_TIMER_INTERVAL;
            closeTimer.Tick += closeTimer_Tick;
            Controls.Add(label_Title);
            Controls.Add(button_Close);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 180);
            TopMost = true;
        }

        /// <summary>
        /// The splash; a new one once the last has been closed.
        /// </summary>
        public static Dialog_Opening GetInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new Dialog_Opening();
            }
            return instance;
        }

        public static void SetTopMost(bool topMost)
        {
            if (instance != null && !instance.IsDisposed)
            {
                instance.TopMost = topMost;
            }
        }

        public void CloseTimerStart()
        {
            closeTimer.Start();
        }

        public void CloseTimerForceStop()
        {
            closeTimer.Stop();
        }

        /// <summary>
        /// Start-up has finished: the splash may be closed by hand.
        /// </summary>
        public void EnableButton()
        {
            button_Close.Enabled = true;
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            closeTimer.Stop();
            // A warning shown by another thread (the connection check) disables every window
            // while it is open, and a disabled window does not close: the splash is then disposed.
            if (Enabled)
            {
                Close();
            }
            else
            {
                Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
