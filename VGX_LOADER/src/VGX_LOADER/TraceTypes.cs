using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using VGX_LOADER.Class;

namespace VGX_LOADER
{
    public enum TraceMode
    {
        Realtime,
        Historical,
        TraceBack
    }

    /// <summary>
    /// A traced signal: its name, the code it is read from (with the bit of a digital signal),
    /// and for an analog one its unit, the decimals of the raw value and the graph's full scale.
    /// </summary>
    public class WaveChName
    {
        public string szWaveName { get; set; } = RtmWaveInf.Unassigned;

        public string Code { get; set; } = "";

        public int Bit { get; set; }

        public string Unit { get; set; } = "";

        public int Decimals { get; set; }

        public double FullScale { get; set; } = 100.0;

        /// <summary>
        /// The value of a raw sample in the signal's unit.
        /// </summary>
        public double ToValue(double raw)
        {
            return raw / Math.Pow(10, Decimals);
        }

        /// <summary>
        /// code|bit|name|unit|decimals|full scale, the form of the settings and trace files.
        /// </summary>
        public override string ToString()
        {
            return string.Join("|", Code, Bit.ToString(CultureInfo.InvariantCulture), szWaveName, Unit, Decimals.ToString(CultureInfo.InvariantCulture), FullScale.ToString(CultureInfo.InvariantCulture));
        }

        public static WaveChName Parse(string text)
        {
            string[] items = text.Split('|');
            return new WaveChName
            {
                Code = items[0],
                Bit = int.Parse(items[1], CultureInfo.InvariantCulture),
                szWaveName = items[2],
                Unit = items[3],
                Decimals = int.Parse(items[4], CultureInfo.InvariantCulture),
                FullScale = double.Parse(items[5], CultureInfo.InvariantCulture)
            };
        }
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
    /// A trace's settings: model, 8 analog and 16 digital channels, sampling period (ms), buffer
    /// size (samples) and trigger (analog channel and type 0 none, 1 rising, 2 falling through a
    /// value; digital channel and type 1 on, 2 off; pre-trigger percent of the buffer).
    /// </summary>
    public class RtmWaveInf
    {
        /// <summary>
        /// The name of a channel with no signal.
        /// </summary>
        public const string Unassigned = "0xFF, 0xFF";

        public string INVModel { get; set; } = "";

        public WaveChName[] astAnalogCh { get; private set; } = NewChannels(8);

        public WaveChName[] astDigitalCh { get; private set; } = NewChannels(16);

        public int nNumOfAnalogCh => astAnalogCh.Count(ch => ch.Code != "");

        public int nNumOfDigitalCh => astDigitalCh.Count(ch => ch.Code != "");

        public int SamplingTime { get; set; } = 50;

        public int BufferSize { get; set; } = 400;

        public int TriggerChannel { get; set; } = -1;

        public int TriggerType { get; set; }

        public double TriggerValue { get; set; }

        public int PreTrigger { get; set; }

        public int DigitalTriggerChannel { get; set; } = -1;

        public int DigitalTriggerType { get; set; }

        private static WaveChName[] NewChannels(int count)
        {
            return Enumerable.Range(0, count).Select(i => new WaveChName()).ToArray();
        }

        /// <summary>
        /// The channels with a signal, in channel order: the columns of the trace data.
        /// </summary>
        public WaveChName[] Assigned(bool digital)
        {
            return (digital ? astDigitalCh : astAnalogCh).Where(ch => ch.Code != "").ToArray();
        }

        public RtmWaveInf Clone()
        {
            RtmWaveInf copy = (RtmWaveInf)MemberwiseClone();
            copy.astAnalogCh = astAnalogCh.Select(ch => WaveChName.Parse(ch.ToString())).ToArray();
            copy.astDigitalCh = astDigitalCh.Select(ch => WaveChName.Parse(ch.ToString())).ToArray();
            return copy;
        }

        /// <summary>
        /// Settings lines: Model, Sampling, Buffer, Trigger and the channels (AnalogN, DigitalN).
        /// </summary>
        public List<string> ToLines()
        {
            List<string> lines = new List<string>
            {
                "Model=" + INVModel,
                "Sampling=" + SamplingTime,
                "Buffer=" + BufferSize,
                string.Format(CultureInfo.InvariantCulture, "Trigger={0},{1},{2},{3},{4},{5}", TriggerChannel, TriggerType, TriggerValue, PreTrigger, DigitalTriggerChannel, DigitalTriggerType)
            };
            lines.AddRange(astAnalogCh.Select((ch, i) => "Analog" + (i + 1) + "=" + ch));
            lines.AddRange(astDigitalCh.Select((ch, i) => "Digital" + (i + 1) + "=" + ch));
            return lines;
        }

        /// <summary>
        /// Takes the settings of ToLines' keys; other keys are left to the caller.
        /// </summary>
        public void FromLines(IDictionary<string, string> values)
        {
            INVModel = values["Model"];
            SamplingTime = int.Parse(values["Sampling"], CultureInfo.InvariantCulture);
            BufferSize = int.Parse(values["Buffer"], CultureInfo.InvariantCulture);
            double[] trigger = values["Trigger"].Split(',').Select(item => double.Parse(item, CultureInfo.InvariantCulture)).ToArray();
            TriggerChannel = (int)trigger[0];
            TriggerType = (int)trigger[1];
            TriggerValue = trigger[2];
            PreTrigger = (int)trigger[3];
            DigitalTriggerChannel = (int)trigger[4];
            DigitalTriggerType = (int)trigger[5];
            for (int i = 0; i < astAnalogCh.Length; i++)
            {
                astAnalogCh[i] = WaveChName.Parse(values["Analog" + (i + 1)]);
            }
            for (int i = 0; i < astDigitalCh.Length; i++)
            {
                astDigitalCh[i] = WaveChName.Parse(values["Digital" + (i + 1)]);
            }
        }
    }

    /// <summary>
    /// A trace's settings and channel sources.
    /// </summary>
    public class RtmWaveInfo
    {
        private readonly WaveChInf[] analogSources = Enumerable.Range(0, 8).Select(i => new WaveChInf()).ToArray();

        private readonly WaveChInf[] digitalSources = Enumerable.Range(0, 16).Select(i => new WaveChInf()).ToArray();

        /// <summary>
        /// The settings of a trace of the model: those of the custom trace settings file s when it
        /// exists and is the model's, else the model's signals in order.
        /// </summary>
        public RtmWaveInfo(RealTimeTraceForm.TRACE_MODE mode, string currentInv, string s)
        {
            m_stRtmWaveInf = new RtmWaveInf { INVModel = currentInv };
            if (File.Exists(s))
            {
                RtmWaveInf custom = new RtmWaveInf();
                custom.FromLines(RealTimeTraceFileParser.Values(File.ReadAllLines(s)));
                if (custom.INVModel == currentInv)
                {
                    m_stRtmWaveInf = custom;
                }
            }
            if (m_stRtmWaveInf.nNumOfAnalogCh + m_stRtmWaveInf.nNumOfDigitalCh == 0)
            {
                Signals(currentInv, false).Take(8).ToArray().CopyTo(m_stRtmWaveInf.astAnalogCh, 0);
                Signals(currentInv, true).Take(16).ToArray().CopyTo(m_stRtmWaveInf.astDigitalCh, 0);
            }
            int model = XloaderIni.Shared.KisyuList.FindIndex(kisyu => kisyu.Name == currentInv);
            foreach (WaveChInf source in analogSources.Concat(digitalSources))
            {
                source.byKisyuCode = model < 0 ? SettingInfo.INVALID_INV_TYPE : (byte)XloaderIni.Shared.KisyuList[model].Code;
            }
        }

        public RtmWaveInf m_stRtmWaveInf { get; set; }

        public WaveChInf getAnalogWaveInf(int ch)
        {
            return analogSources[ch];
        }

        public WaveChInf getDigitalWaveInf(int ch)
        {
            return digitalSources[ch];
        }

        /// <summary>
        /// The signals a trace of the model can take, from its kisyu INI: [TraceAnalog]
        /// code=name|unit|decimals|full scale, [TraceDigital] code.bit=name.
        /// </summary>
        public static List<WaveChName> Signals(string model, bool digital)
        {
            int index = XloaderIni.Shared.KisyuList.FindIndex(kisyu => kisyu.Name == model);
            List<WaveChName> signals = new List<WaveChName>();
            if (index < 0)
            {
                return signals;
            }
            CIniReadCustom ini = new CIniReadCustom(XloaderIni.Shared.KisyuIniPath(index));
            foreach (KeyValuePair<string, string> item in ini.GetSection(digital ? "TraceDigital" : "TraceAnalog"))
            {
                string[] key = item.Key.Split('.');
                string[] value = item.Value.Split('|');
                signals.Add(digital
                    ? new WaveChName { Code = key[0], Bit = int.Parse(key[1], CultureInfo.InvariantCulture), szWaveName = item.Value }
                    : new WaveChName { Code = key[0], szWaveName = value[0], Unit = value[1], Decimals = int.Parse(value[2], CultureInfo.InvariantCulture), FullScale = double.Parse(value[3], CultureInfo.InvariantCulture) });
            }
            return signals;
        }
    }

    /// <summary>
    /// The custom trace settings file: the channels last applied in a real-time trace's settings.
    /// </summary>
    public class CstmzRtmWaveInfo
    {
        public static string GetFilePath()
        {
            return Common.GetUserAppDir("CustomTrace.ini");
        }

        public static void Save(RtmWaveInf settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(GetFilePath()));
            File.WriteAllLines(GetFilePath(), settings.ToLines());
        }
    }

    /// <summary>
    /// The graph data of a trace form.
    /// </summary>
    public class RtmDocAccess
    {
        private readonly RtmDoc doc;

        public RtmDocAccess(RtmDoc doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Empties the trace buffer and the digital areas.
        /// </summary>
        public void ClearGraphData()
        {
            doc.Data.Allocate(0);
        }
    }

    /// <summary>
    /// The document of a trace form: its trace buffer, the separated digital channels, the
    /// adaptor to the trace core, and the drive data kept with the trace.
    /// </summary>
    public class RtmDoc
    {
        public RtmDoc(RealTimeTraceForm.TRACE_MODE mode, string currentInv)
        {
            Mode = mode;
            Model = currentInv;
            Data = new WrapTraceData(mode);
            Digital = Enumerable.Range(0, 16).Select(i => new WrapTraceDigitalDataArea()).ToArray();
            Glitches = Enumerable.Range(0, 16).Select(i => new WrapTraceDigitalGritchArea()).ToArray();
            Adaptor = new TrgAdaptor(Data, Digital[0], Glitches[0]);
            Access = new RtmDocAccess(this);
        }

        public RealTimeTraceForm.TRACE_MODE Mode { get; private set; }

        public string Model { get; private set; }

        public WrapTraceData Data { get; private set; }

        public WrapTraceDigitalDataArea[] Digital { get; private set; }

        public WrapTraceDigitalGritchArea[] Glitches { get; private set; }

        public TrgAdaptor Adaptor { get; private set; }

        public RtmDocAccess Access { get; private set; }

        /// <summary>
        /// Separates the digital channels of the trace buffer.
        /// </summary>
        public void SeparateDigital(int channels)
        {
            for (int ch = 0; ch < channels; ch++)
            {
                Digital[ch].Separate(Adaptor, Data, ch, Glitches[ch]);
            }
        }
    }

    /// <summary>
    /// Writes, reads and tells apart the trace files: a first line "VGXTRACE" and the mode
    /// (RTM, HIM or TBM), the settings (RtmWaveInf.ToLines), ModelCode, Start (ticks), TriggerIndex,
    /// Period (the samples' period in ms), InvData (hex), Comment (\n and \\ escaped), then "Data" and one line a sample: the raw
    /// values of the analog channels with a signal, then the bits of the digital channels.
    /// </summary>
    public class RealTimeTraceFileParser
    {
        private const string Magic = "VGXTRACE";

        private readonly RtmWaveInfo info;

        private readonly WrapTraceData data;

        public RealTimeTraceFileParser(RtmWaveInfo info, WrapTraceData data, WrapTraceDigitalDataArea d, WrapTraceDigitalGritchArea g)
        {
            this.info = info;
            this.data = data;
        }

        /// <summary>
        /// The drive data kept with the trace that Read took.
        /// </summary>
        public byte[] InvData { get; private set; } = new byte[0];

        private static string ModeName(RealTimeTraceForm.TRACE_MODE mode)
        {
            // RTM and DEFAULT share a value, so the name is chosen here rather than by ToString.
            return mode == RealTimeTraceForm.TRACE_MODE.HIM ? "HIM" : mode == RealTimeTraceForm.TRACE_MODE.TBM ? "TBM" : "RTM";
        }

        /// <summary>
        /// Whether the file is a trace file of the kind.
        /// </summary>
        public static bool EqualTraceFile(string filePath, TraceMode mode)
        {
            try
            {
                using (StreamReader reader = new StreamReader(filePath, Encoding.UTF8))
                {
                    string[] head = (reader.ReadLine() ?? "").Split(' ');
                    RealTimeTraceForm.TRACE_MODE kind = mode == TraceMode.Realtime ? RealTimeTraceForm.TRACE_MODE.RTM : mode == TraceMode.Historical ? RealTimeTraceForm.TRACE_MODE.HIM : RealTimeTraceForm.TRACE_MODE.TBM;
                    return head.Length == 2 && head[0] == Magic && head[1] == ModeName(kind);
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        internal static Dictionary<string, string> Values(IEnumerable<string> lines)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int at = line.IndexOf('=');
                if (at > 0)
                {
                    values[line.Substring(0, at)] = line.Substring(at + 1);
                }
            }
            return values;
        }

        /// <summary>
        /// Reads a trace file of the mode into the settings and the trace buffer: { status,
        /// comment }, the status "ok", "notinstall" (its model is not installed), "memoryerror"
        /// (no memory for its samples) or "filebroken".
        /// </summary>
        public string[] Read(string filePath, RealTimeTraceForm.TRACE_MODE mode)
        {
            try
            {
                string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
                int dataLine = Array.IndexOf(lines, "Data");
                if (lines.Length == 0 || lines[0] != Magic + " " + ModeName(mode) || dataLine < 0)
                {
                    return new[] { "filebroken", "" };
                }
                Dictionary<string, string> values = Values(lines.Take(dataLine));
                RtmWaveInf settings = new RtmWaveInf();
                settings.FromLines(values);
                byte modelCode = byte.Parse(values["ModelCode"], CultureInfo.InvariantCulture);
                string comment = values["Comment"].Replace("\\n", "\n").Replace("\\\\", "\\");
                if (!API.GetModelList().Contains(settings.INVModel))
                {
                    return new[] { "notinstall", comment };
                }
                int analog = settings.nNumOfAnalogCh;
                int digital = settings.nNumOfDigitalCh;
                string[] samples = lines.Skip(dataLine + 1).Where(line => line != "").ToArray();
                data.Allocate(Math.Max(samples.Length, settings.BufferSize));
                for (int i = 0; i < samples.Length; i++)
                {
                    float[] row = samples[i].Split(',').Select(item => float.Parse(item, CultureInfo.InvariantCulture)).ToArray();
                    if (row.Length != analog + 1)
                    {
                        return new[] { "filebroken", comment };
                    }
                    for (int ch = 0; ch < analog; ch++)
                    {
                        data.SetAnalog(i, ch, row[ch]);
                    }
                    data.SetDigital(i, (ushort)row[analog]);
                }
                data.Count = samples.Length;
                data.NumberOfAnalog = analog;
                data.NumberOfDigital = digital;
                data.SamplingTime = int.Parse(values["Period"], CultureInfo.InvariantCulture);
                data.StartTime = new DateTime(long.Parse(values["Start"], CultureInfo.InvariantCulture));
                data.TriggerIndex = int.Parse(values["TriggerIndex"], CultureInfo.InvariantCulture);
                string hex = values["InvData"];
                InvData = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                info.m_stRtmWaveInf = settings;
                for (int ch = 0; ch < 16; ch++)
                {
                    info.getDigitalWaveInf(ch).byKisyuCode = modelCode;
                    if (ch < 8)
                    {
                        info.getAnalogWaveInf(ch).byKisyuCode = modelCode;
                    }
                }
                return new[] { "ok", comment };
            }
            catch (OutOfMemoryException)
            {
                return new[] { "memoryerror", "" };
            }
            catch (Exception e) when (e is FormatException || e is KeyNotFoundException || e is IndexOutOfRangeException || e is OverflowException || e is ArgumentException)
            {
                return new[] { "filebroken", "" };
            }
        }

        /// <summary>
        /// Writes the settings, the comment, the drive data and the samples of the trace buffer.
        /// </summary>
        public void Write(string filePath, RealTimeTraceForm.TRACE_MODE mode, string comment, byte[] invData)
        {
            List<string> lines = new List<string> { Magic + " " + ModeName(mode) };
            lines.AddRange(info.m_stRtmWaveInf.ToLines());
            lines.Add("ModelCode=" + info.getAnalogWaveInf(0).byKisyuCode);
            lines.Add("Start=" + data.StartTime.Ticks);
            lines.Add("TriggerIndex=" + data.TriggerIndex);
            lines.Add("Period=" + data.SamplingTime);
            lines.Add("InvData=" + string.Concat((invData ?? new byte[0]).Select(b => b.ToString("X2"))));
            lines.Add("Comment=" + (comment ?? "").Replace("\\", "\\\\").Replace("\r", "").Replace("\n", "\\n"));
            lines.Add("Data");
            int analog = info.m_stRtmWaveInf.nNumOfAnalogCh;
            for (int i = 0; i < data.Count; i++)
            {
                lines.Add(string.Join(",", Enumerable.Range(0, analog).Select(ch => data.GetAnalog(i, ch).ToString(CultureInfo.InvariantCulture)).Concat(new[] { data.GetDigital(i).ToString(CultureInfo.InvariantCulture) })));
            }
            File.WriteAllLines(filePath, lines, new UTF8Encoding(false));
        }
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
