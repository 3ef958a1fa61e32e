using System;
using System.Collections.Generic;
using System.Globalization;
using WbcsFile.Data.SMData;

namespace WbcsFile.Data
{
    /// <summary>
    /// Shared enums of the data files and the text helpers of the exports.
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

        static string N(double v)
        {
            return v.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One general row in the column order of the split text export (22 columns). Numbers are
        /// printed one-based. The delimiter and irStep arguments are not used.
        /// </summary>
        public static string[] GetGeneralUnitTextArray(int index, UnitReportGeneralData data, eDelimiter delimiter, Dictionary<int, object> irStep, int timeFormat)
        {
            double a0 = data.Auxs[0];
            return new string[]
            {
                (index + 1).ToString(), GetTimeSpanString(data.TestTime, timeFormat), (data.CycleNo + 1).ToString(),
                GetTimeSpanString(data.CycleTime, timeFormat), (data.StepNo + 1).ToString(), GetTimeSpanString(data.StepTime, timeFormat),
                N(data.Current), N(data.Voltage), double.IsNaN(data.IR) ? "No Data" : N(data.IR),
                N(a0), N(data.Auxs[1]), N(data.Auxs[2]), N(data.Voltage - a0), N(a0 - data.Voltage), N(data.Voltage + a0),
                N(data.Temperature), N(data.Ocp), N(data.Power), N(data.Load), N(data.AccQ), N(data.AbsQ), data.Range ?? string.Empty
            };
        }

        /// <summary>One cycle row (17 columns).</summary>
        public static string[] GetCycleUnitTextArray(int index, UnitReportCycleData data)
        {
            return new string[]
            {
                (index + 1).ToString(), (data.CycleNo + 1).ToString(), N(data.ChgQ), N(data.DChgQ), N(data.AccQ),
                N(data.ChgEgy), N(data.DChgEgy), N(data.AccEgy), N(data.CoulEff), N(data.EgyEff), N(data.MaxV),
                N(data.ChgLastV), N(data.DChgLastV), N(data.ChgQs), N(data.DChgQs), N(data.ChgQ_Q0), N(data.DchgQ_Q0)
            };
        }

        /// <summary>One EIS row (23 columns).</summary>
        public static string[] GetEisUnitTextArray(int index, UnitSMEisData data, int timeFormat)
        {
            return new string[]
            {
                (index + 1).ToString(), GetTimeSpanString(data.TestTime, timeFormat), (data.FileNo + 1).ToString(),
                GetTimeSpanString(data.FileTime, timeFormat), (data.CycleNo + 1).ToString(), GetTimeSpanString(data.CycleTime, timeFormat),
                (data.StepNo + 1).ToString(), GetTimeSpanString(data.StepTime, timeFormat), N(data.Frequency), N(data.Zre), N(data.Zim),
                N(data.Zmag), N(data.ZPhase), N(data.Vdc), N(data.Idc), N(data.Vac), N(data.Iac), N(data.Eoc), N(data.Temperature),
                N(data.Aux[0]), N(data.Aux[1]), N(data.Aux[2]), data.Setting ?? string.Empty
            };
        }
    }
}
