/*
 * Checks that ScheduleForm.readCSV loads a Step,Time,Frequency,Run file into its grid and refuses
 * both a function-code export and a frequency out of range.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VGX_LOADER;
using Xunit;

public class ScheduleTests
{
    [Fact]
    public void ScheduleCsvIsReadAndAnotherCsvIsRefused()
    {
        // A fresh GUID in the name keeps concurrent runs from sharing the file.
        string path = Path.Combine(Path.GetTempPath(), "vgx-schedule-" + Guid.NewGuid().ToString("N") + ".csv");
        try
        {
            using (ScheduleForm schedule = new ScheduleForm())
            {
                // The search covers nested controls, and indexing throws if no grid is found.
                DataGridView rows = (DataGridView)schedule.Controls.Find("dataGridView_Schedule", true)[0];
                File.WriteAllLines(path, new[] { "Step,Time,Frequency,Run", "1,0,30,FWD", "2,12.5,45.5,REV", "3,20,0,STOP" });
                Assert.True(schedule.readCSV(path));
                Assert.Equal(3, rows.Rows.Count);
                Assert.Equal("REV", rows.Rows[1].Cells[3].Value);
                // Comparing with a double requires the cell to hold the parsed number, not its
                // text.
                Assert.Equal(45.5, rows.Rows[1].Cells[2].Value);

                // A function-code CSV, and a schedule with a frequency out of range.
                File.WriteAllLines(path, new[] { "Model,DRVX", "Code,Name,Value,Unit", "F07,Acceleration time 1,15.5,s" });
                Assert.False(schedule.readCSV(path));
                File.WriteAllLines(path, new[] { "Step,Time,Frequency,Run", "1,0,130,FWD" });
                Assert.False(schedule.readCSV(path));
                // After the refused file, the grid must have no rows.
                Assert.Equal(0, rows.Rows.Count);
            }
        }
        finally
        {
            // This runs even when an assertion fails.
            File.Delete(path);
        }
    }
}
