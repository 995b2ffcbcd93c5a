using System;
using System.Windows.Forms;

namespace VGX_LOADER.FormSource.RealTimeTrace.Dialog
{
    /// <summary>
    /// Online (the connected drive) or offline (a chosen model) trace (filled with the traces).
    /// </summary>
    public class Dialog_OnlineOffline : Form
    {
        public class ConnectInfo
        {
            public int index_ZeroStart { get; set; }
        }

        public Dialog_OnlineOffline(RealTimeTraceForm.TRACE_MODE mode, int connectType, int usbConTarget) => throw new NotImplementedException();

        public int ConnectState => throw new NotImplementedException();

        public ConnectInfo ConnectInf => throw new NotImplementedException();

        public string KisyuName => throw new NotImplementedException();
    }

    /// <summary>
    /// Chooses the model of an offline trace (filled with the traces).
    /// </summary>
    public class Dialog_InvSelect : Form
    {
        public Dialog_InvSelect(int index, RealTimeTraceForm.TRACE_MODE mode) => throw new NotImplementedException();

        public string GetSelectedKisyu => throw new NotImplementedException();
    }
}
