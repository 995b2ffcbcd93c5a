using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using AxGRPVGLDRLib;

namespace VGX_LOADER
{
    /// <summary>
    /// The trace form's controls, state and jobs beside its settings button, channel names,
    /// start-button rule, model stamping and pre-start checks (filled with the traces).
    /// </summary>
    public partial class RealTimeTraceForm
    {
        private System.ComponentModel.IContainer components = null;

        private AxGrpVGLdr axGrpVGLdr1;
        private Button button_Start_Stop;
        private RichTextBox richTextBox_fileinfo;

        private RtmWaveInfo rtm;
        private RtmWaveInfo rtm2;
        private RtmDoc doc;
        private SettingInfo setting;
        private XloaderIni m_XloaderIni;
        private TRACE_MODE traceMode;
        private bool bOnlineMode;
        private bool init_flg;
        private bool isDrawView;
        private bool isFileOpen;
        private int m_nConnectInvIndex;
        private byte[] InvData;
        private byte[] saveInvData;
        private WaveChInf[] analog;
        private string[] analogName;
        private string[] digitalName;
        private string[] uname;
        private DateTime StartTime;
        private DateTime TriggerTime;

        public RealTimeTraceForm(TRACE_MODE mode, bool online, MainForm parent, string filePath, int connectType, int usbConTarget) => throw new NotImplementedException();

        public TRACE_MODE TraceMode => throw new NotImplementedException();

        public int ConnectInvIndex { set => throw new NotImplementedException(); }

        public bool GetTraceRunning() => throw new NotImplementedException();

        public bool TraceOpenFile(string filePath) => throw new NotImplementedException();

        public void FileOpenFormChange() => throw new NotImplementedException();

        public void TraceSaveAs(bool flag) => throw new NotImplementedException();

        public void TraceSaveOverWrite() => throw new NotImplementedException();

        public void Print(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();

        public void PrintPreview(PageSettings ps, PrinterSettings prs) => throw new NotImplementedException();

        private void axGrpVGLdr1_Resize(object sender, EventArgs e) => throw new NotImplementedException();

        private void ClearMonitorData() => throw new NotImplementedException();

        private void initRealTimeTraceGraph() => throw new NotImplementedException();

        private void OnUpdate(object sender, EventArgs e) => throw new NotImplementedException();

        private void OnUpdateGraphTub() => throw new NotImplementedException();

        private void OnUpdateMonitorTub() => throw new NotImplementedException();

        private void ResetCursolScroll() => throw new NotImplementedException();

        private void ResetGraphScroll() => throw new NotImplementedException();
    }
}
