/*
 * Edits the connection table in a code-built grid that the constructor loads from ConnectionApi's
 * data lines. Column 0 numbers the rows 1..n, is renumbered after each delete, and the row count
 * is capped at MaxRows. Search writes only a state text per row and saves nothing. OK turns the
 * rows into a string, stores it in CommSetting.Default.ConnectTable, saves the settings, then
 * calls API.Loader_Com_InitializeConnectInfo. The dialog closes with OK only after every row
 * passes validation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VGX_LOADER.Properties;

namespace VGX_LOADER.FormSource.ConnectionForm
{
    /// <summary>
    /// Settings > Connection: the connection table of station numbers with their check marks and
    /// states. Search asks each station; OK checks the station numbers and saves the table.
    /// With a touch panel one station at a time is checked; while windows other than blank ones
    /// are open the table is only shown.
    /// </summary>
    public class ConnectionForm : Form
    {
        /// <summary>
        /// Station numbers of the line, and the most rows the table holds.
        /// </summary>
        public const int MinStation = 1;
        public const int MaxStation = 247;
        public const int MaxRows = 32;

        /// <summary>
        /// Column 0 holds the row number and has no constant.
        /// </summary>
        private const int COLUMN_STATION = 1;
        private const int COLUMN_CHECK = 2;
        private const int COLUMN_STATE = 3;

        private readonly DataGridView dataGridView_Connection = new DataGridView();
        private readonly bool isTPConnect;

        public ConnectionForm(bool isTPConnect, bool isBlankTopFormOnly)
        {
            this.isTPConnect = isTPConnect;
            dataGridView_Connection.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.Str_Connection_No, ReadOnly = true, Width = 50 });
            dataGridView_Connection.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.Str_Connection_Station, Width = 80 });
            dataGridView_Connection.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Resources.Str_Connection_Connect, Width = 70 });
            dataGridView_Connection.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.Str_Connection_State, ReadOnly = true, Width = 150 });
            dataGridView_Connection.AllowUserToAddRows = false;
            dataGridView_Connection.RowHeadersVisible = false;
            dataGridView_Connection.Location = new Point(12, 12);
            dataGridView_Connection.Size = new Size(370, 260);
            // Outside the blank-only case, the grid is read-only and Add, Delete and OK are
            // disabled, while Search and Cancel stay usable.
            dataGridView_Connection.ReadOnly = !isBlankTopFormOnly;
            dataGridView_Connection.CellValueChanged += dataGridView_Connection_CellValueChanged;
            // Committing as soon as a cell turns dirty makes a check-box click raise
            // CellValueChanged at once rather than when the cell loses focus; the single-check
            // rule depends on this.
            dataGridView_Connection.CurrentCellDirtyStateChanged += (sender, e) => dataGridView_Connection.CommitEdit(DataGridViewDataErrorContexts.Commit);
            Button button_Add = new Button { Text = Resources.Str_Connection_Add, Location = new Point(12, 280), Size = new Size(70, 26), Enabled = isBlankTopFormOnly };
            Button button_Delete = new Button { Text = Resources.Str_Connection_Delete, Location = new Point(88, 280), Size = new Size(70, 26), Enabled = isBlankTopFormOnly };
            Button button_Search = new Button { Text = Resources.Str_Connection_Search, Location = new Point(164, 280), Size = new Size(70, 26) };
            Button button_OK = new Button { Text = Resources.Str_OK, Location = new Point(216, 318), Size = new Size(80, 26), Enabled = isBlankTopFormOnly };
            Button button_Cancel = new Button { Text = Resources.Cancel_Text, Location = new Point(302, 318), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            // New rows start with an empty station, unchecked and with no state; past MaxRows,
            // AddRow ignores the click without a message.
            button_Add.Click += (sender, e) => AddRow("", false, "");
            button_Delete.Click += button_Delete_Click;
            button_Search.Click += button_Search_Click;
            button_OK.Click += button_OK_Click;
            Controls.AddRange(new Control[] { dataGridView_Connection, button_Add, button_Delete, button_Search, button_OK, button_Cancel });
            CancelButton = button_Cancel;
            Common.MakeDialog(this, Resources.Str_Connection_Title, new Size(394, 356));

            foreach (ConnectViewDataLine line in new ConnectionApi().getData().dataLines)
            {
                AddRow(line.nID.ToString(CultureInfo.InvariantCulture), line.bCheck, line.getDispState());
            }
        }

        private void AddRow(string station, bool check, string state)
        {
            if (dataGridView_Connection.Rows.Count < MaxRows)
            {
                // The row number is the count before adding plus one, so with 3 rows the new row
                // is numbered 4.
                dataGridView_Connection.Rows.Add(dataGridView_Connection.Rows.Count + 1, station, check, state);
            }
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (dataGridView_Connection.CurrentRow == null)
            {
                return;
            }
            dataGridView_Connection.Rows.Remove(dataGridView_Connection.CurrentRow);
            for (int i = 0; i < dataGridView_Connection.Rows.Count; i++)
            {
                // Renumbers every row so the numbers stay 1..n without gaps after a removal.
                dataGridView_Connection.Rows[i].Cells[0].Value = i + 1;
            }
        }

        /// <summary>
        /// With a touch panel, checking a station unchecks the others.
        /// </summary>
        private void dataGridView_Connection_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only with a touch panel and only when a check was set to true; unchecking
            // does nothing, so zero checked rows are allowed. Clearing the other rows raises this
            // event again for each of them, and each such call returns here because its value is
            // false.
            if (!isTPConnect || e.ColumnIndex != COLUMN_CHECK || e.RowIndex < 0 || !(bool)dataGridView_Connection.Rows[e.RowIndex].Cells[COLUMN_CHECK].Value)
            {
                return;
            }
            foreach (DataGridViewRow row in dataGridView_Connection.Rows)
            {
                if (row.Index != e.RowIndex)
                {
                    row.Cells[COLUMN_CHECK].Value = false;
                }
            }
        }

        /// <summary>
        /// The station number of a row, or -1 when it is empty, not a number or out of range.
        /// </summary>
        private static int ParseStation(object value)
        {
            int station;
            // The outer spaces are trimmed first. NumberStyles.None then accepts digits only, so "
            // 12 " gives 12, while "+5", "1,000", "0" and "248" give -1.
            if (value == null || !int.TryParse(value.ToString().Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out station) || station < MinStation || station > MaxStation)
            {
                return -1;
            }
            return station;
        }

        /// <summary>
        /// The rows as the connection table setting holds them, or null after telling the user of
        /// a row whose station number is refused.
        /// </summary>
        private string TableText()
        {
            List<string> rows = new List<string>();
            foreach (DataGridViewRow row in dataGridView_Connection.Rows)
            {
                int station = ParseStation(row.Cells[COLUMN_STATION].Value);
                if (station < 0)
                {
                    // The row number shown matches the No. column, the bad cell receives focus,
                    // and the first refused row stops the whole save.
                    Common.dispWarning(string.Format(Resources.WarnMsg_StationNumberRange, row.Index + 1, MinStation, MaxStation));
                    dataGridView_Connection.CurrentCell = row.Cells[COLUMN_STATION];
                    return null;
                }
                // Each row becomes "station,flag" and the rows are joined with ";". For example,
                // station 1 checked and station 5 unchecked give "1,1;5,0", and an empty grid
                // gives "". true.Equals counts a null or non-bool cell as unchecked.
                rows.Add(station.ToString(CultureInfo.InvariantCulture) + "," + (true.Equals(row.Cells[COLUMN_CHECK].Value) ? "1" : "0"));
            }
            return string.Join(";", rows);
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            using (new CommonParts.WaitCursor())
            {
                foreach (DataGridViewRow row in dataGridView_Connection.Rows)
                {
                    int station = ParseStation(row.Cells[COLUMN_STATION].Value);
                    byte status;
                    // A row with a refused station number is not sent; it is treated as a timeout
                    // and so shows as offline.
                    CommLine.Result result = station < 0 ? CommLine.Result.TimeOut : CommLine.CheckStation(station, out status);
                    // A throwaway ConnectViewDataLine supplies the state text, so searched rows
                    // read the same as loaded ones: Ok maps to ONLINE, TimeOut to OFFLINE and any
                    // other result to ERROR.
                    row.Cells[COLUMN_STATE].Value = new ConnectViewDataLine { nState = result == CommLine.Result.Ok ? State.ONLINE : result == CommLine.Result.TimeOut ? State.OFFLINE : State.ERROR }.getDispState();
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string table = TableText();
            if (table == null)
            {
                return;
            }
            // The table is stored and saved before Loader_Com_InitializeConnectInfo runs; setting
            // DialogResult then closes the modal dialog.
            CommSetting.Default.ConnectTable = table;
            CommSetting.Default.Save();
            API.Loader_Com_InitializeConnectInfo();
            DialogResult = DialogResult.OK;
        }
    }
}
