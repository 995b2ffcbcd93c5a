using System;
using System.Windows.Forms;

namespace VGX_LOADER.FormSource.ConnectionForm
{
    /// <summary>
    /// Settings > Connection: the connection table (filled with the drive communication).
    /// </summary>
    public class ConnectionForm : Form
    {
        public ConnectionForm(bool isTPConnect, bool isBlankTopFormOnly)
        {
            throw new NotImplementedException();
        }
    }
}
