using System;
using System.Windows.Forms;
using VGX_LOADER;

namespace VGX_RTM_Dialog
{
    /// <summary>
    /// The trace settings: channels, scale, sampling, trigger (filled with the traces).
    /// </summary>
    public class Dialog_Settings : Form
    {
        public Dialog_Settings(RtmWaveInf waveInf, RealTimeTraceForm.TRACE_MODE mode, string currentInv, string regionSpec, RealTimeTraceForm owner, byte[] saveInvData, bool onlineMode, RtmDoc doc) => throw new NotImplementedException();

        public RtmWaveInf getRtmWaveInfo() => throw new NotImplementedException();
    }
}
