/*
 * Shows the function codes that failed to write or read in a read-only three-column grid (code,
 * name, message) above an OK button. Rows are added one at a time through WriteReadErr_setgrid,
 * and Count reports how many have been added.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// Lists the function codes that could not be written or read: code, name and why.
    /// </summary>
    public class ErrorDialog_WriteReadErr : Form
    {
        private readonly DataGridView grid = new DataGridView();

        public ErrorDialog_WriteReadErr()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            // Without the placeholder new row, Rows.Count counts only the rows that were added, so
            // Count is 0 for an empty list.
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Code", "Code");
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Message", "Message");
            // The OK button's DialogResult closes the form when it is shown with ShowDialog, and
            // AcceptButton lets Enter do the same.
            Button button_OK = new Button { Text = VGX_LOADER.Properties.Resources.Str_OK, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // Docking is laid out from the last-added control back, so the button takes the bottom
            // strip first and the grid fills what is left.
            Controls.Add(grid);
            Controls.Add(button_OK);
            AcceptButton = button_OK;
            ClientSize = new Size(520, 300);
            ShowInTaskbar = false;
            Text = Properties.Resources.Str_ReadErrTitle;
        }

        /// <summary>
        /// The number of listed codes.
        /// </summary>
        public int Count
        {
            get { return grid.Rows.Count; }
        }

        /// <summary>
        /// The arguments go into the Code, Name and Message columns in that order. Each call adds a
        /// new row, even for a code that is already listed.
        /// </summary>
        public void WriteReadErr_setgrid(string code, string name, string msg)
        {
            grid.Rows.Add(code, name, msg);
        }
    }
}
