using System;
using System.Globalization;

namespace WbcsFile.Data
{
    /// <summary>
    /// Shared enums of the data files and the time text of the exports.
    /// </summary>
    public static class DataFile
    {
        /// <summary>
        /// Report/graph/export kind. GENERAL, CYCLE and EIS are 0, 1 and 2 (callers cast ints).
        /// naturalNumber, the cycle graph's export kind, is the cycle kind the writers know;
        /// GRAPH_WBDF_FORMAT, the EIS graph's, is the EIS kind.
        /// </summary>
        public enum eDataFormat
        {
            GENERAL = 0, CYCLE = 1, EIS = 2, DATA = 3, CyclerFile_Ver1_4, CapturingData, CycleFormat, Defalt,
            GRAPH_ONLY, UnitGraph, UnitReport,
            General = GENERAL, Cycle = CYCLE, naturalNumber = CYCLE, GRAPH_WBDF_FORMAT = EIS
        }

        /// <summary>Source family recorded in DataHeaderValues.Format.</summary>
        public enum eFormat { CYCLER, CTS, CSV, EA_DATA, ED_DATA, ED_INSTRUCTION, FCT, GPACK, Inspection, SDC, WBD, cyc, smic }

        /// <summary>Indexes {"\t", ",", " "}.</summary>
        public enum eDelimiter { TAB = 0, COMMA = 1, SPACE = 2, Comma = COMMA }

        public enum eCellStatus { idle = 0, OCV, Charge, Discharge }

        public enum eDevRunStatus { Null = 0, Idle, Run, Pause, Stop, Complete, Safety }

        /// <summary>Control mode of a step; also the type of UnitReportGeneralData.CtrlStatus.</summary>
        public enum eRunningStatus { CC = 0, CV, CCCV, CP, CR, Rest }

        public enum eDataStringType { String, TimeSpan, DateTime, DOUBLE_NODECIMAL, DOUBLE_THREEDECIMAL, TIMESPAN_HHMMSS }

        public enum eExcelFormat { Office, Office2007 }

        /// <summary>
        /// timeFormat 0 gives "d.hh:mm:ss.fff", 2 total seconds as "E3", anything else total
        /// seconds as "F5".
        /// </summary>
        public static string GetTimeSpanString(TimeSpan ts, int timeFormat)
        {
            switch (timeFormat)
            {
                case 0:
                    return string.Format(CultureInfo.InvariantCulture, "{0}.{1:D2}:{2:D2}:{3:D2}.{4:D3}",
                        ts.Days, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                case 2:
                    return ts.TotalSeconds.ToString("E3", CultureInfo.InvariantCulture);
                default:
                    return ts.TotalSeconds.ToString("F5", CultureInfo.InvariantCulture);
            }
        }
    }
}
