using System;
using System.Windows.Forms;

namespace VGX_LOADER.FormSource.TrialRunForm
{
    /// <summary>
    /// The drive panel of the trial run: set frequency, FWD, REV, STOP (filled with the trial
    /// run).
    /// </summary>
    public class TrialRunMainControl : UserControl
    {
        /// <summary>
        /// True while the panel has the drive running.
        /// </summary>
        public bool IsDriveRunning { get; private set; }

        /// <summary>
        /// Asks, then stops the drive; false when the user keeps it running.
        /// </summary>
        public bool StopDriveAfterAsking() => throw new NotImplementedException();
    }

    /// <summary>
    /// The drive's input and output terminal states (filled with the trial run).
    /// </summary>
    public class TrialRunTerminalControl : UserControl
    {
    }
}
