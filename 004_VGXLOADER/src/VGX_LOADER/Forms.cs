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
}
