using System;

namespace VGX_LOADER.Class
{
    /// <summary>
    /// The alarm code list of the model data (filled with the drive's function-code jobs).
    /// </summary>
    public class AlarmCodeXml
    {
        public class ErrorCode
        {
            public string Display { get; set; }
        }

        public ErrorCode GetErrorCode(ushort errorNo)
        {
            throw new NotImplementedException();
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
