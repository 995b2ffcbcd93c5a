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

        /// <summary>
        /// Shows a trial-run panel floating over the dock panel, or hides it again; its
        /// menu item (and for the drive panel the toolbar button) is checked while it shows.
        /// </summary>
        public static void switchControlVisible(TrialRunDef.Control c)
        {
            UserControl panel = c == TrialRunDef.Control.MainControl ? (UserControl)MainControlRef : TerminalControlRef;
            DockContent host = panel.Parent as DockContent;
            if (host == null)
            {
                host = new DockContent { Text = c == TrialRunDef.Control.MainControl ? "Drive panel" : "Terminals", HideOnClose = true };
                panel.Dock = DockStyle.Fill;
                host.Controls.Add(panel);
                host.VisibleChanged += (sender, e) => ShowChecks(c, host.Visible && !host.IsHidden);
            }
            if (host.Visible && !host.IsHidden)
            {
                host.Hide();
                panel.Visible = false;
            }
            else
            {
                panel.Visible = true;
                host.Show(DockPanelRef, DockState.Float);
            }
            ShowChecks(c, panel.Visible);
        }

        private static void ShowChecks(TrialRunDef.Control c, bool shown)
        {
            if (c == TrialRunDef.Control.MainControl)
            {
                MainControlMenu.Checked = shown;
                MainControlButton.Checked = shown;
            }
            else
            {
                TerminalControlMenu.Checked = shown;
            }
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
