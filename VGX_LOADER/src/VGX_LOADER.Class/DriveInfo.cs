using System;

namespace VGX_LOADER.Class
{
    /// <summary>
    /// The alarm code list of the model data (ModelData/AlarmCode.xml).
    /// </summary>
    public class AlarmCodeXml
    {
        public const string FileName = "AlarmCode.xml";

        public class ErrorCode
        {
            public string Display { get; set; }
        }

        private readonly System.Collections.Generic.Dictionary<ushort, string> displays = new System.Collections.Generic.Dictionary<ushort, string>();

        /// <summary>
        /// Reads the alarm codes of the model data: &lt;Alarm No="5" Display="..."/&gt; elements.
        /// </summary>
        public AlarmCodeXml(string path)
        {
            foreach (System.Xml.Linq.XElement alarm in System.Xml.Linq.XDocument.Load(path).Root.Elements("Alarm"))
            {
                displays[(ushort)(int)alarm.Attribute("No")] = (string)alarm.Attribute("Display");
            }
        }

        /// <summary>
        /// The alarm's display text; an unlisted alarm shows its number.
        /// </summary>
        public ErrorCode GetErrorCode(ushort errorNo)
        {
            string display;
            return new ErrorCode { Display = displays.TryGetValue(errorNo, out display) ? display : errorNo.ToString(System.Globalization.CultureInfo.InvariantCulture) };
        }
    }

    /// <summary>
    /// What a keypad answers to the keypad query: its type and ROM version.
    /// </summary>
    public class KeypadInfo
    {
        public int Type { get; private set; }

        public int Rom { get; private set; }

        /// <summary>
        /// Takes the answer from its byte count on: count, type, ROM version (high byte first).
        /// </summary>
        public void SetCommData(byte[] data, int offset)
        {
            Type = data[offset + 1];
            Rom = (data[offset + 2] << 8) | data[offset + 3];
        }
    }

    /// <summary>
    /// Model and generation of a connected drive.
    /// </summary>
    public class CONNECTINF
    {
        public byte byKisyuCode { get; set; }

        public byte byGenerationCode { get; set; }
    }

    /// <summary>
    /// Looks up a connected drive's model by station.
    /// </summary>
    public class ConnectInfo
    {
        /// <summary>
        /// The drive's model and generation; SettingInfo.INVALID_INV_TYPE when it does not answer.
        /// </summary>
        public CONNECTINF getConnectInfo(int nID)
        {
            byte model;
            byte generation;
            if (CommLine.Identify(nID, out model, out generation) != CommLine.Result.Ok)
            {
                model = SettingInfo.INVALID_INV_TYPE;
                generation = SettingInfo.INVALID_INV_TYPE;
            }
            return new CONNECTINF { byKisyuCode = model, byGenerationCode = generation };
        }
    }
}
