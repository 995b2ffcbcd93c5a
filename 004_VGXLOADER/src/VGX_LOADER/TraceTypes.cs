using System;
using System.Collections.Generic;

namespace VGX_LOADER
{
    // The trace's data and files: filled with the traces.

    public enum TraceMode
    {
        Realtime,
        Historical,
        TraceBack
    }

    /// <summary>
    /// The name of a traced channel.
    /// </summary>
    public class WaveChName
    {
        public string szWaveName { get; set; }
    }

    /// <summary>
    /// Where a traced channel comes from: station, connection row, model and generation.
    /// </summary>
    public class WaveChInf
    {
        public short nInvNo { get; set; }

        public short nConnectNo { get; set; }

        public byte byKisyuCode { get; set; }

        public byte byGenerationCode { get; set; }
    }

    /// <summary>
    /// A trace's settings: model and channels.
    /// </summary>
    public class RtmWaveInf
    {
        public string INVModel => throw new NotImplementedException();

        public int nNumOfAnalogCh => throw new NotImplementedException();

        public int nNumOfDigitalCh => throw new NotImplementedException();

        public WaveChName[] astAnalogCh => throw new NotImplementedException();

        public WaveChName[] astDigitalCh => throw new NotImplementedException();
    }

    /// <summary>
    /// A trace's settings and channel sources.
    /// </summary>
    public class RtmWaveInfo
    {
        public RtmWaveInfo(RealTimeTraceForm.TRACE_MODE mode, string currentInv, string s) => throw new NotImplementedException();

        public RtmWaveInf m_stRtmWaveInf { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        public WaveChInf getAnalogWaveInf(int ch) => throw new NotImplementedException();

        public WaveChInf getDigitalWaveInf(int ch) => throw new NotImplementedException();
    }

    /// <summary>
    /// The custom wave settings file of the traces.
    /// </summary>
    public class CstmzRtmWaveInfo
    {
        public static string GetFilePath() => throw new NotImplementedException();
    }

    /// <summary>
    /// The graph data of a trace form.
    /// </summary>
    public class RtmDocAccess
    {
        public void ClearGraphData() => throw new NotImplementedException();
    }

    /// <summary>
    /// The document of a trace form.
    /// </summary>
    public class RtmDoc
    {
        public RtmDoc(RealTimeTraceForm.TRACE_MODE mode, string currentInv) => throw new NotImplementedException();

        public RtmDocAccess Access => throw new NotImplementedException();
    }

    /// <summary>
    /// Reads and tells apart the trace files (.rt2, .ht2, .tb2 and the older extensions).
    /// </summary>
    public class RealTimeTraceFileParser
    {
        public RealTimeTraceFileParser(RtmWaveInfo info, WrapTraceData data, WrapTraceDigitalDataArea d, WrapTraceDigitalGritchArea g) => throw new NotImplementedException();

        public static bool EqualTraceFile(string filePath, TraceMode mode) => throw new NotImplementedException();

        public string[] Read(string filePath, RealTimeTraceForm.TRACE_MODE mode) => throw new NotImplementedException();
    }

    /// <summary>
    /// A trace form's connection settings.
    /// </summary>
    public class SettingInfo
    {
        /// <summary>
        /// The model code of a connection row with no model.
        /// </summary>
        public const byte INVALID_INV_TYPE = 0xFF;
    }
}
