using System;
using System.Collections.Generic;
using VGX_LOADER.Properties;

namespace VGX_LOADER.FormSource.ConnectionForm
{
    public enum State
    {
        OFFLINE,
        ONLINE,
        ERROR
    }

    /// <summary>
    /// What the connection check last learnt of a station beside its state.
    /// </summary>
    public class ConnectionStatus
    {
        public bool isAlarm { get; set; }

        public bool isProcessing { get; set; }
    }

    /// <summary>
    /// One row of the connection table: row number, station number, check mark and state.
    /// </summary>
    public class ConnectViewDataLine
    {
        public int nNo { get; set; }

        public int nID { get; set; }

        public bool bCheck { get; set; }

        public State nState { get; set; }

        public string getDispState()
        {
            switch (nState)
            {
                case State.ONLINE:
                    return Resources.Str_StatusOnline;
                case State.ERROR:
                    return Resources.Str_StatusError;
                default:
                    return Resources.Str_StatusOffline;
            }
        }
    }

    /// <summary>
    /// The connection table.
    /// </summary>
    public class ConnectViewDataTable
    {
        public ConnectViewDataLine[] dataLines { get; set; }

        /// <summary>
        /// Reads the table from its setting text ("station,check;..."); rows are numbered from 1.
        /// </summary>
        public static ConnectViewDataTable Parse(string text)
        {
            List<ConnectViewDataLine> lines = new List<ConnectViewDataLine>();
            foreach (string row in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] cells = row.Split(',');
                lines.Add(new ConnectViewDataLine
                {
                    nNo = lines.Count + 1,
                    nID = int.Parse(cells[0]),
                    bCheck = cells.Length > 1 && cells[1] == "1",
                    nState = State.OFFLINE
                });
            }
            return new ConnectViewDataTable { dataLines = lines.ToArray() };
        }
    }

    /// <summary>
    /// The application's view of the communication layer's connection table.
    /// </summary>
    public class ConnectionApi
    {
        public ConnectViewDataTable getData()
        {
            return API.ConnectTable;
        }

        /// <summary>
        /// Readies the line for a drive access: it takes the current target drives.
        /// </summary>
        public void ReadyState()
        {
            API.Loader_Com_StateReady();
        }
    }
}
