using System;
using System.Windows.Forms;
using VGX_LOADER.FormSource.TrialRunForm;
using WeifenLuo.WinFormsUI.Docking;

namespace VGX_LOADER
{
    public static class TrialRunDef
    {
        public enum Control
        {
            MainControl,
            TerminalControl
        }
    }

    /// <summary>
    /// The trial-run panels and the menu items and button that show them.
    /// </summary>
    public static class TrialRunGlobal
    {
        public static TrialRunMainControl MainControlRef { get; set; }

        public static TrialRunTerminalControl TerminalControlRef { get; set; }

        public static ToolStripMenuItem MainControlMenu { get; set; }

        public static ToolStripMenuItem TerminalControlMenu { get; set; }

        public static ToolStripButton MainControlButton { get; set; }

        public static DockPanel DockPanelRef { get; set; }

        public static void switchControlVisible(TrialRunDef.Control c)
        {
            // Shows or hides a panel in the dock panel: filled with the trial run.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Closes the panels at exit; a drive that the panel runs is stopped after asking, and
        /// false means the user kept it running.
        /// </summary>
        public static bool closeAllControls()
        {
            if (MainControlRef != null && MainControlRef.IsDriveRunning && !MainControlRef.StopDriveAfterAsking())
            {
                return false;
            }
            if (MainControlRef != null)
            {
                MainControlRef.Visible = false;
            }
            if (TerminalControlRef != null)
            {
                TerminalControlRef.Visible = false;
            }
            return true;
        }
    }
}
