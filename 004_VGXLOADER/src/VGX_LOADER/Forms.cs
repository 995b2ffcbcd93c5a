using System;
using System.Windows.Forms;

namespace VGX_LOADER
{
    /// <summary>
    /// The easy menu: buttons for the program's main jobs (filled with the easy menu).
    /// </summary>
    public class EasyMenuForm : Form
    {
        public EasyMenuForm()
        {
            Text = "Easy menu";
        }
    }

    /// <summary>
    /// A schedule read from a CSV file (filled with the schedule).
    /// </summary>
    public class ScheduleForm : Form
    {
        public bool readCSV(string fileName) => throw new NotImplementedException();
    }

    /// <summary>
    /// Lists the function codes that could not be written or read (filled with the drive's
    /// function-code jobs).
    /// </summary>
    public class ErrorDialog_WriteReadErr : Form
    {
        public void WriteReadErr_setgrid(string code, string name, string msg) => throw new NotImplementedException();
    }
}
