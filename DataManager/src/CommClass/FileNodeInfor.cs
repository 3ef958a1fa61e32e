using System;
using CommonLib;
using WbcsFile.Data;

namespace DataManager.CommClass
{
    /// <summary>
    /// What a graph legend keeps for one loaded file (in its row's UserData).
    /// </summary>
    public class FileNodeInfor
    {
        public string FileName { get; private set; }
        public string Version { get; private set; }
        public DataHeaderValues DataHeaderValue { get; private set; }
        public MakeGraphData MakeGraphData { get; set; }

        public FileNodeInfor(string fileName, string version, DataHeaderValues dhv, MakeGraphData makeGraphData)
        {
            FileName = fileName;
            Version = version;
            DataHeaderValue = dhv;
            MakeGraphData = makeGraphData;
        }
    }

    /// <summary>
    /// Asks the schedule editor or the data editor (separate programs) to open a file.
    /// </summary>
    public class DataManagerEventArgs : EventArgs
    {
        public string FileName { get; private set; }
        public string SubFileName { get; private set; }
        public DataHeaderValues DataHeaderValues { get; private set; }
        public eOpenMode OpenMode { get; private set; }

        public DataManagerEventArgs(string fileName, DataHeaderValues dhv, eOpenMode mode)
        {
            FileName = fileName;
            DataHeaderValues = dhv;
            OpenMode = mode;
        }

        public DataManagerEventArgs(string fileName, string subFileName)
        {
            FileName = fileName;
            SubFileName = subFileName;
        }
    }
}
