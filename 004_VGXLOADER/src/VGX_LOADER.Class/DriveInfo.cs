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
    /// What a keypad answers to the keypad query: its type and ROM version (filled with the
    /// drive communication).
    /// </summary>
    public class KeypadInfo
    {
        public int Type { get; private set; }

        public int Rom { get; private set; }

        public void SetCommData(byte[] data, int offset)
        {
            throw new NotImplementedException();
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
    /// Looks up a connected drive's model by station (filled with the drive communication).
    /// </summary>
    public class ConnectInfo
    {
        public CONNECTINF getConnectInfo(int nID)
        {
            throw new NotImplementedException();
        }
    }
}
