using System.Windows.Forms;

namespace VGX_LOADER.FormSource.DriveMonitor
{
    /// <summary>
    /// Monitor > Drive monitor: the connected drive's monitor values (filled with the drive
    /// monitor).
    /// </summary>
    public class DriveMonitorForm : Form
    {
    }
}
