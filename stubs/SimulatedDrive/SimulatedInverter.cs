// Stand-in for a drive (inverter) on the line: a simulated inverter, in process. Its settings
// file SimulatedDrives.ini, beside the program, says which stations answer and how each starts.
// It keeps its state (function-code values, run state, output frequency ramping toward the set
// frequency, alarm and alarm history, a history of its monitor values, trace-back banks saved at
// its alarms, its clock) and answers from that state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace SimulatedDrive
{
    public class SimulatedInverter
    {
        public const string SettingsFile = "SimulatedDrives.ini";

        /// <summary>
        /// Output frequency change per second while ramping, in Hz.
        /// </summary>
        private const double RampHzPerSecond = 10.0;

        private const double RatedCurrent = 20.0;

        private const double RatedVoltage = 400.0;

        private const double BaseFrequency = 60.0;

        /// <summary>
        /// Bits of the operation status word M14.
        /// </summary>
        public const ushort StatusForward = 0x0001;
        public const ushort StatusReverse = 0x0002;
        public const ushort StatusTrouble = 0x0800;

        /// <summary>
        /// Commands over the line: S01 the frequency command (0.01 Hz), S06 the run command (bit 0
        /// FWD, bit 1 REV, neither: stop; refused while the drive is in an alarm). The terminal
        /// monitors: M43 the input terminals (bit 0 FWD, bit 1 REV), M44 the output terminals
        /// (bit 0 Y1 running, bit 1 Y2 frequency arrival, bit 2 30ABC alarm).
        /// </summary>
        public const string FrequencyCommand = "S01";
        public const string RunCommand = "S06";

        private static Dictionary<int, SimulatedInverter> stations;

        private static readonly object stationsLock = new object();

        private readonly object stateLock = new object();

        private readonly Dictionary<string, ushort> codes = new Dictionary<string, ushort>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Monitors the drive holds without computing them (its logic's step outputs); a write
        /// sets one, as the logic running would.
        /// </summary>
        private readonly Dictionary<string, ushort> heldMonitors = new Dictionary<string, ushort>(StringComparer.OrdinalIgnoreCase);

        private readonly List<ushort> alarmHistory = new List<ushort>();

        private readonly Stopwatch clock = Stopwatch.StartNew();

        private double outputFrequency;

        private double lastUpdate;

        private int direction;

        private double setFrequency;

        private ushort alarm;

        /// <summary>
        /// Auto-tuning: started by writing its code (TuningCode, P04) non-zero, it reports its
        /// step 1, 2, 3 in k80, one a second, and ends after three seconds with k80 and the
        /// tuning code back at 0; with TuningAlarm set it trips with that alarm halfway instead.
        /// </summary>
        private const string TuningCode = "P04";

        private const string TuningProgressCode = "k80";

        private const double TuningSeconds = 3.0;

        private double tuningStart = -1.0;

        /// <summary>
        /// The codes the drive records every HistoryPeriod seconds in its history (the last
        /// HistoryLength records) and, at an alarm, in a trace-back bank (the last BankLength
        /// records; the newest BankCount banks are kept, bank 0 the newest).
        /// </summary>
        public static readonly string[] RecordedCodes = { "M09", "M11", "M07", "M12", "M14" };

        public const double HistoryPeriod = 0.1;

        public const int HistoryLength = 600;

        public const int BankLength = 100;

        public const int BankCount = 3;

        /// <summary>
        /// A trace-back bank: the alarm that saved it, the drive's time then and its records.
        /// </summary>
        public class Bank
        {
            public ushort Alarm;

            public DateTime Time;

            public ushort[][] Records;
        }

        private readonly List<ushort[]> history = new List<ushort[]>();

        private readonly List<Bank> banks = new List<Bank>();

        private double nextRecord;

        private TimeSpan clockOffset;

        private ushort tuningAlarm;

        public string Model { get; private set; }

        public byte ModelCode { get; private set; }

        public byte GenerationCode { get; private set; }

        public int Rom { get; private set; }

        public byte KeypadType { get; private set; }

        public int KeypadRom { get; private set; }

        /// <summary>
        /// The keypad's copy slots: state for function codes and for customizable logic (0 empty,
        /// 1 data, 2 protected), the model whose data a slot holds, and the data.
        /// </summary>
        private byte[] slotStates = new byte[0];

        private byte[] slotCusStates = new byte[0];

        private string[] slotModels = new string[0];

        private Dictionary<string, ushort>[] slotValues = new Dictionary<string, ushort>[0];

        /// <summary>
        /// The station answers every request with a communication error.
        /// </summary>
        public bool CommError { get; private set; }

        /// <summary>
        /// The stand-in drive of a station, or null when the settings list no drive there.
        /// </summary>
        public static SimulatedInverter Find(int station)
        {
            lock (stationsLock)
            {
                if (stations == null)
                {
                    stations = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFile));
                }
                SimulatedInverter drive;
                return stations.TryGetValue(station, out drive) ? drive : null;
            }
        }

        /// <summary>
        /// Reads the settings file: [Drives] Stations=1,2; [StationN] Model, ModelCode,
        /// GenerationCode, Rom, Running (1 forward, -1 reverse, 0 stopped), Frequency (Hz), Alarm,
        /// CommError, KeypadType, KeypadRom; [Codes] code=raw value held by every drive at start;
        /// [Monitors] monitor code=raw value, the monitors the drive holds but does not compute.
        /// </summary>
        private static Dictionary<int, SimulatedInverter> Load(string path)
        {
            Dictionary<string, Dictionary<string, string>> ini = ReadIni(path);
            Dictionary<int, SimulatedInverter> found = new Dictionary<int, SimulatedInverter>();
            Dictionary<string, string> codes = Section(ini, "Codes");
            foreach (string item in Value(Section(ini, "Drives"), "Stations", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int station = int.Parse(item.Trim(), CultureInfo.InvariantCulture);
                Dictionary<string, string> s = Section(ini, "Station" + station);
                SimulatedInverter drive = new SimulatedInverter
                {
                    Model = Value(s, "Model", ""),
                    ModelCode = byte.Parse(Value(s, "ModelCode", "0"), CultureInfo.InvariantCulture),
                    GenerationCode = byte.Parse(Value(s, "GenerationCode", "0"), CultureInfo.InvariantCulture),
                    Rom = int.Parse(Value(s, "Rom", "0"), CultureInfo.InvariantCulture),
                    KeypadType = byte.Parse(Value(s, "KeypadType", "1"), CultureInfo.InvariantCulture),
                    KeypadRom = int.Parse(Value(s, "KeypadRom", "0"), CultureInfo.InvariantCulture),
                    CommError = Value(s, "CommError", "0") == "1",
                    tuningAlarm = ushort.Parse(Value(s, "TuningAlarm", "0"), CultureInfo.InvariantCulture),
                    direction = int.Parse(Value(s, "Running", "0"), CultureInfo.InvariantCulture),
                    setFrequency = double.Parse(Value(s, "Frequency", "0"), CultureInfo.InvariantCulture),
                };
                foreach (KeyValuePair<string, string> code in codes)
                {
                    drive.codes[code.Key] = ushort.Parse(code.Value, CultureInfo.InvariantCulture);
                }
                foreach (KeyValuePair<string, string> code in Section(ini, "Monitors"))
                {
                    drive.heldMonitors[code.Key] = ushort.Parse(code.Value, CultureInfo.InvariantCulture);
                }
                drive.slotStates = Bytes(Value(s, "SlotStates", ""));
                drive.slotCusStates = Bytes(Value(s, "SlotCusStates", ""));
                drive.slotModels = Value(s, "SlotModels", "").Split(',');
                Array.Resize(ref drive.slotModels, drive.slotStates.Length);
                drive.slotValues = new Dictionary<string, ushort>[drive.slotStates.Length];
                for (int slot = 0; slot < drive.slotValues.Length; slot++)
                {
                    // A slot with data starts with a copy of the drive's codes.
                    drive.slotValues[slot] = drive.slotStates[slot] != 0 ? new Dictionary<string, ushort>(drive.codes, StringComparer.OrdinalIgnoreCase) : new Dictionary<string, ushort>(StringComparer.OrdinalIgnoreCase);
                }
                drive.Trip(ushort.Parse(Value(s, "Alarm", "0"), CultureInfo.InvariantCulture));
                found[station] = drive;
            }
            return found;
        }

        private static Dictionary<string, Dictionary<string, string>> ReadIni(string path)
        {
            Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> section = null;
            foreach (string raw in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    ini[line.Substring(1, line.Length - 2)] = section;
                }
                else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                {
                    section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                }
            }
            return ini;
        }

        private static byte[] Bytes(string list)
        {
            return Array.ConvertAll(list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), item => byte.Parse(item.Trim(), CultureInfo.InvariantCulture));
        }

        private static Dictionary<string, string> Section(Dictionary<string, Dictionary<string, string>> ini, string name)
        {
            Dictionary<string, string> section;
            return ini.TryGetValue(name, out section) ? section : new Dictionary<string, string>();
        }

        private static string Value(Dictionary<string, string> section, string key, string otherwise)
        {
            string value;
            return section.TryGetValue(key, out value) ? value : otherwise;
        }

        /// <summary>
        /// A new alarm trips the drive: it stops at once and the alarm enters the history.
        /// </summary>
        private void Trip(ushort code)
        {
            if (code == 0)
            {
                return;
            }
            alarm = code;
            alarmHistory.Insert(0, code);
            // The bank ends with the record of the moment of the alarm.
            Record();
            int length = Math.Min(BankLength, history.Count);
            banks.Insert(0, new Bank { Alarm = code, Time = DateTime.Now + clockOffset, Records = history.GetRange(history.Count - length, length).ToArray() });
            if (banks.Count > BankCount)
            {
                banks.RemoveAt(BankCount);
            }
            direction = 0;
            outputFrequency = 0.0;
        }

        /// <summary>
        /// Moves the state on to now, recording the history at its period on the way.
        /// </summary>
        private void Update()
        {
            double now = clock.Elapsed.TotalSeconds;
            if (now - nextRecord > HistoryLength * HistoryPeriod)
            {
                nextRecord = now - HistoryLength * HistoryPeriod;
                Advance(nextRecord);
            }
            for (; nextRecord <= now; nextRecord += HistoryPeriod)
            {
                Advance(nextRecord);
                Record();
            }
            Advance(now);
        }

        private void Record()
        {
            history.Add(Array.ConvertAll(RecordedCodes, code =>
            {
                ushort raw;
                Monitor(code, out raw);
                return raw;
            }));
            if (history.Count > HistoryLength)
            {
                history.RemoveAt(0);
            }
        }

        /// <summary>
        /// Moves the output frequency toward its target for the time passed since the last look.
        /// </summary>
        private void Advance(double now)
        {
            double step = (now - lastUpdate) * RampHzPerSecond;
            lastUpdate = now;
            double target = direction == 0 ? 0.0 : setFrequency;
            outputFrequency = outputFrequency < target ? Math.Min(target, outputFrequency + step) : Math.Max(target, outputFrequency - step);
            if (tuningStart >= 0.0)
            {
                double tuned = now - tuningStart;
                if (tuningAlarm != 0 && tuned >= TuningSeconds / 2)
                {
                    tuningStart = -1.0;
                    Trip(tuningAlarm);
                }
                else if (tuned >= TuningSeconds)
                {
                    tuningStart = -1.0;
                    codes[TuningProgressCode] = 0;
                    codes[TuningCode] = 0;
                }
                else
                {
                    codes[TuningProgressCode] = (ushort)(1 + (int)tuned);
                }
            }
        }

        public ushort Alarm
        {
            get { lock (stateLock) { return alarm; } }
        }

        public bool IsRunning
        {
            get
            {
                lock (stateLock)
                {
                    Update();
                    return direction != 0 || outputFrequency > 0.0;
                }
            }
        }

        /// <summary>
        /// The operation status word (M14): forward, reverse, trouble.
        /// </summary>
        private ushort StatusWord()
        {
            ushort status = 0;
            if (outputFrequency > 0.0 || direction != 0)
            {
                status |= direction < 0 ? StatusReverse : StatusForward;
            }
            if (alarm != 0)
            {
                status |= StatusTrouble;
            }
            return status;
        }

        /// <summary>
        /// Reads a function code's raw 16-bit value; monitor codes are computed from the state.
        /// False when the drive has no such code.
        /// </summary>
        public bool TryRead(string code, out ushort raw)
        {
            lock (stateLock)
            {
                Update();
                return Monitor(code, out raw) || heldMonitors.TryGetValue(code, out raw) || codes.TryGetValue(code, out raw);
            }
        }

        /// <summary>
        /// A monitor code's raw value computed from the state; false for any other code.
        /// </summary>
        private bool Monitor(string code, out ushort raw)
        {
            double load = setFrequency > 0.0 ? outputFrequency / setFrequency : 0.0;
            switch (code.ToUpperInvariant())
            {
                case "M07":
                    raw = (ushort)Math.Round(load * 50.0);
                    return true;
                case "M09":
                    raw = (ushort)Math.Round(outputFrequency * 100.0);
                    return true;
                case "M11":
                    raw = (ushort)Math.Round((outputFrequency > 0.0 ? 0.3 + 0.7 * load : 0.0) * RatedCurrent * 100.0);
                    return true;
                case "M12":
                    raw = (ushort)Math.Round(Math.Min(1.0, outputFrequency / BaseFrequency) * RatedVoltage * 10.0);
                    return true;
                case "M14":
                    raw = StatusWord();
                    return true;
                case "S01":
                    raw = (ushort)Math.Round(setFrequency * 100.0);
                    return true;
                case "S06":
                case "M43":
                    raw = (ushort)(direction > 0 ? 1 : direction < 0 ? 2 : 0);
                    return true;
                case "M44":
                    raw = (ushort)((outputFrequency > 0.0 ? 1 : 0) | (direction != 0 && outputFrequency == setFrequency ? 2 : 0) | (alarm != 0 ? 4 : 0));
                    return true;
                case "M16":
                case "M17":
                case "M18":
                case "M19":
                    int age = code[2] - '6';
                    raw = age < alarmHistory.Count ? alarmHistory[age] : (ushort)0;
                    return true;
            }
            raw = 0;
            return false;
        }

        /// <summary>
        /// The history's records, oldest first, each the raw values of RecordedCodes.
        /// </summary>
        public ushort[][] History()
        {
            lock (stateLock)
            {
                Update();
                return history.ToArray();
            }
        }

        public Bank[] Banks()
        {
            lock (stateLock)
            {
                return banks.ToArray();
            }
        }

        /// <summary>
        /// Clears a trace-back bank; false for a bank the drive does not hold.
        /// </summary>
        public bool DeleteBank(int bank)
        {
            lock (stateLock)
            {
                if (bank < 0 || bank >= banks.Count)
                {
                    return false;
                }
                banks.RemoveAt(bank);
                return true;
            }
        }

        /// <summary>
        /// The drive's clock, which runs beside the PC's from the time it was last set.
        /// </summary>
        public DateTime Clock
        {
            get { lock (stateLock) { return DateTime.Now + clockOffset; } }
            set { lock (stateLock) { clockOffset = value - DateTime.Now; } }
        }

        /// <summary>
        /// Writes a function code's raw 16-bit value; false when the drive has no such code.
        /// </summary>
        public bool TryWrite(string code, ushort raw)
        {
            lock (stateLock)
            {
                if (string.Equals(code, FrequencyCommand, StringComparison.OrdinalIgnoreCase) || string.Equals(code, RunCommand, StringComparison.OrdinalIgnoreCase))
                {
                    return Command(code.ToUpperInvariant(), raw);
                }
                if (heldMonitors.ContainsKey(code))
                {
                    heldMonitors[code] = raw;
                    return true;
                }
                if (!codes.ContainsKey(code))
                {
                    return false;
                }
                codes[code] = raw;
                if (string.Equals(code, TuningCode, StringComparison.OrdinalIgnoreCase))
                {
                    Update();
                    tuningStart = raw != 0 && alarm == 0 ? clock.Elapsed.TotalSeconds : -1.0;
                    Update();
                }
                return true;
            }
        }

        private bool Command(string code, ushort raw)
        {
            Update();
            if (code == FrequencyCommand)
            {
                setFrequency = raw / 100.0;
                return true;
            }
            int run = (raw & 1) != 0 ? 1 : (raw & 2) != 0 ? -1 : 0;
            if (run != 0 && alarm != 0)
            {
                return false;
            }
            direction = run;
            return true;
        }

        /// <summary>
        /// The keypad's copy slots: their states for function codes and customizable logic and the
        /// model each holds data of.
        /// </summary>
        public void CopySlots(out byte[] states, out byte[] cusStates, out string[] models)
        {
            lock (stateLock)
            {
                states = (byte[])slotStates.Clone();
                cusStates = (byte[])slotCusStates.Clone();
                models = Array.ConvertAll(slotModels, model => model ?? "");
            }
        }

        /// <summary>
        /// Stores a code's raw value in a copy slot, which then holds this drive's data; false for
        /// a slot the keypad lacks or a protected one.
        /// </summary>
        public bool TryWriteSlot(int slot, string code, ushort raw)
        {
            lock (stateLock)
            {
                if (slot < 0 || slot >= slotStates.Length || slotStates[slot] == 2)
                {
                    return false;
                }
                slotValues[slot][code] = raw;
                slotStates[slot] = 1;
                slotModels[slot] = Model;
                return true;
            }
        }

        /// <summary>
        /// Reads a code's raw value from a copy slot; false when the slot lacks it.
        /// </summary>
        public bool TryReadSlot(int slot, string code, out ushort raw)
        {
            lock (stateLock)
            {
                raw = 0;
                return slot >= 0 && slot < slotValues.Length && slotValues[slot].TryGetValue(code, out raw);
            }
        }

        /// <summary>
        /// The function codes the drive holds.
        /// </summary>
        public string[] CodeNames()
        {
            lock (stateLock)
            {
                return new List<string>(codes.Keys).ToArray();
            }
        }
    }
}
