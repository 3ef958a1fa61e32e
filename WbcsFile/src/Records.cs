/*
 * Defines the records that the file readers and writers pass around: header values with their
 * display strings, per-family headers, raw DC samples, per-sample and per-cycle report rows, and
 * small carrier types. GetTimeString, GetLastStatusString and GetPauseTimeString format time with
 * one fixed invariant pattern and with DataFile.GetTimeSpanString. UnitReportGeneralData can be
 * built from a UnitRawData, which copies the measured values and leaves the accumulated and
 * derived columns at their defaults.
 */
using System;
using System.Globalization;
using WbcsFile.Sequence;

namespace WbcsFile.Data
{
    /// <summary>
    /// Header values every family carries: identification, start/end, record count, last status
    /// and the test sequence. Deep-cloned by callers, hence [Serializable].
    /// </summary>
    [Serializable]
    public class DataHeaderValues
    {
        public string Model { get; set; } = string.Empty;
        public string SIFVersion { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string OrderNo { get; set; } = string.Empty;
        public string DeviceType { get; set; } = string.Empty;
        public string AppVer { get; set; } = string.Empty;
        public string FirmVer { get; set; } = string.Empty;
        public bool UnitCoulomb { get; set; }
        /// <summary>Sampling base tick, 1 tick = 100 us.</summary>
        public int BaseTick { get; set; }
        public string FileName { get; set; } = string.Empty;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DataFile.eFormat Format { get; set; }
        /// <summary>
        /// Holds the schedule and the test reports and is not given a default, so it stays null
        /// until it is set.
        /// </summary>
        public SeqDataSet seqDataSet { get; set; }
        /// <summary>Record count, set when the writer closes the file.</summary>
        public long DataCount { get; set; }
        public DataFile.eDevRunStatus LastStatus { get; set; }
        /// <summary>
        /// Formatted only through GetPauseTimeString.
        /// </summary>
        public TimeSpan PauseTime { get; set; }

        /// <summary>
        /// A fixed 24-hour pattern used with the invariant culture, so the strings do not change
        /// with the machine's locale.
        /// </summary>
        const string TimeFmt = "yyyy-MM-dd HH:mm:ss";

        /// <summary>"start ~ end (duration)"; only the start when no end is known.</summary>
        public string GetTimeString()
        {
            string s = StartTime.ToString(TimeFmt, CultureInfo.InvariantCulture);
            // An end at or before the start counts as unknown, and that includes a default
            // EndTime. Otherwise the duration is the end minus the start, for example 2.5 hours
            // for 10:00 to 12:30, and DataFile.GetTimeSpanString formats it.
            if (EndTime <= StartTime)
                return s;
            return string.Format("{0} ~ {1} ({2})", s, EndTime.ToString(TimeFmt, CultureInfo.InvariantCulture),
                DataFile.GetTimeSpanString(EndTime - StartTime, 0));
        }

        public string GetLastStatusString(bool withTime)
        {
            // DateTime.MinValue is the default of an EndTime that was never set, so in that case
            // only the status name is returned.
            if (!withTime || EndTime == DateTime.MinValue)
                return LastStatus.ToString();
            return string.Format("{0} ({1})", LastStatus, EndTime.ToString(TimeFmt, CultureInfo.InvariantCulture));
        }

        public string GetPauseTimeString()
        {
            return DataFile.GetTimeSpanString(PauseTime, 0);
        }
    }

    /// <summary>
    /// Family header: the channel, the EIS setting text and the header values. The reader hands
    /// out the family's own subclass; a writer takes it back unchanged.
    /// </summary>
    [Serializable]
    public class DataHeaderBase
    {
        /// <summary>
        /// Defaults to -1, the same default that UnitRawData.Channel uses.
        /// </summary>
        public int Channel { get; set; } = -1;
        public string Setting { get; set; } = string.Empty;
        /// <summary>
        /// Has no default. EisCsv.ReadHeader sets it with the file name and the CSV format.
        /// </summary>
        public DataHeaderValues Values { get; set; }
    }

    /// <summary>
    /// These subclasses add no members, so only their type tells which file family a header belongs
    /// to.
    /// </summary>
    [Serializable] public class RfdHeader : DataHeaderBase { }
    [Serializable] public class WdfHeader : DataHeaderBase { }
    [Serializable] public class ZSharpHeader : DataHeaderBase { }

    /// <summary>
    /// EndTime here is a count of DateTime ticks, not a DateTime as in DataHeaderValues and
    /// DataFileTail.
    /// </summary>
    public class DataHeader
    {
        /// <summary>End time in DateTime ticks, 0 when unknown.</summary>
        public long EndTime { get; set; }
    }

    public class DataFileTail
    {
        public DateTime EndTime { get; set; }
    }

    /// <summary>A record found by the recovery scan; RawData is a UnitRawData.</summary>
    public class UnitRawDataBase
    {
        public object RawData { get; set; }
    }

    /// <summary>One DC sample. Indices count from 0; capacities (Ah) and energies (Wh) are cumulative within the cycle, both positive.</summary>
    public class UnitRawData
    {
        public int Index { get; set; }
        public DateTime WriteTime { get; set; }
        public int Channel { get; set; } = -1;
        public TimeSpan TestTime { get; set; }
        public TimeSpan StepTime { get; set; }
        public TimeSpan CycleTime { get; set; }
        public int StepIndex { get; set; }
        public int TotalStep { get; set; }
        public int CycleIndex { get; set; }
        public DataFile.eDevRunStatus RunStatus { get; set; }
        public DataFile.eRunningStatus RunningStatus { get; set; }
        public DataFile.eCellStatus CellStatus { get; set; }
        /// <summary>
        /// The range number -1 pairs with the text "None", and the report row copies only the text.
        /// </summary>
        public int IRange { get; set; } = -1;
        public string IRangeString { get; set; } = "None";
        public double Voltage { get; set; }
        public double Current { get; set; }
        public double ChargeQ { get; set; }
        public double DischargeQ { get; set; }
        public double ChargeE { get; set; }
        public double DischargeE { get; set; }
        public double Auxiliary { get; set; }
        /// <summary>
        /// Each instance gets its own three-element array, so samples do not share aux storage
        /// unless one is assigned.
        /// </summary>
        public double[] Auxs { get; set; } = new double[3];
        public double Temperature { get; set; }
        public double Ocp { get; set; }
    }

    /// <summary>One report row per sample.</summary>
    public class UnitReportGeneralData
    {
        /// <summary>
        /// Leaves every column at its default: numbers 0, Auxs a new zero array, IR NaN, Range
        /// null.
        /// </summary>
        public UnitReportGeneralData()
        {
        }

        /// <summary>
        /// The cycle and step indices keep their values counted from 0. Power, the charge, energy
        /// and dV/dQ columns, CtrlStatus and CtrlValue are not set here and stay at their defaults,
        /// and IR stays NaN.
        /// </summary>
        public UnitReportGeneralData(UnitRawData raw)
        {
            TestTime = raw.TestTime;
            CycleNo = raw.CycleIndex;
            CycleTime = raw.CycleTime;
            StepNo = raw.StepIndex;
            TotalStep = raw.TotalStep;
            StepTime = raw.StepTime;
            Current = raw.Current;
            Voltage = raw.Voltage;
            Auxiliary = raw.Auxiliary;
            // Cloned so that changing the row's aux values leaves the raw sample's array
            // unchanged.
            Auxs = (double[])raw.Auxs.Clone();
            Temperature = raw.Temperature;
            Ocp = raw.Ocp;
            Range = raw.IRangeString;
            // Only the idle cell status counts as rest, and every other status gives false.
            Rest = raw.CellStatus == DataFile.eCellStatus.idle;
        }

        public TimeSpan TestTime { get; set; }
        public int CycleNo { get; set; }
        public TimeSpan CycleTime { get; set; }
        public int StepNo { get; set; }
        public int TotalStep { get; set; }
        public TimeSpan StepTime { get; set; }
        public double Current { get; set; }
        public double Voltage { get; set; }
        public double Auxiliary { get; set; }
        /// <summary>
        /// A fresh array, like UnitRawData.Auxs, so rows built with the parameterless constructor
        /// still have three aux slots.
        /// </summary>
        public double[] Auxs { get; set; } = new double[3];
        public double Temperature { get; set; }
        public double Ocp { get; set; }
        public string Range { get; set; }
        public bool Rest { get; set; }
        public double Power { get; set; }
        public double Load { get; set; }
        public double AccQ { get; set; }
        public double AbsQ { get; set; }
        public double AccAbsQ { get; set; }
        public double AccWh { get; set; }
        public double ChgPwr { get; set; }
        public double DchgPwr { get; set; }
        public double ChgQ { get; set; }
        public double DchgQ { get; set; }
        public double ChgWh { get; set; }
        public double DchgWh { get; set; }
        /// <summary>
        /// Used together with EnDVDQ below.
        /// </summary>
        public double DVDQ { get; set; }
        public bool EnDVDQ { get; set; }
        /// <summary>NaN when not measured.</summary>
        public double IR { get; set; } = double.NaN;
        public double StepAbsQ { get; set; }
        public DataFile.eRunningStatus CtrlStatus { get; set; }
        public double CtrlValue { get; set; }
    }

    /// <summary>One report row per cycle.</summary>
    public class UnitReportCycleData
    {
        public int CycleNo { get; set; }
        public double ChgQ { get; set; }
        public double DChgQ { get; set; }
        public double AccQ { get; set; }
        public double ChgEgy { get; set; }
        public double DChgEgy { get; set; }
        public double AccEgy { get; set; }
        public double CoulEff { get; set; }
        public double EgyEff { get; set; }
        public double ChgQ_Q0 { get; set; }
        public double DchgQ_Q0 { get; set; }
        public double AccQ_Q0 { get; set; }
        public double MaxV { get; set; }
        public double MinV { get; set; }
        public double ChgVAvg { get; set; }
        public double DChgVAvg { get; set; }
        public double VAvg { get; set; }
        public double ChgLastV { get; set; }
        public double DChgLastV { get; set; }
        public double ChgQs { get; set; }
        public double DChgQs { get; set; }
        public double ChgPwr { get; set; }
        public double DchgPwr { get; set; }
    }

    public class RfdDataFile
    {
        /// <summary>One .rfd record; timepoint is the test time in seconds, voltage2/3 are aux voltages.</summary>
        public struct ResultData
        {
            /// <summary>
            /// The numbers here are unsigned, unlike the int indices of UnitRawData.
            /// </summary>
            public uint cycleno;
            public uint stepno;
            public double timepoint;
            public double voltage;
            public double current;
            public double temp;
            public double voltage2;
            public double voltage3;
        }
    }

    /// <summary>A text cell with the type an Excel export gives it.</summary>
    public class DataTypeString
    {
        /// <summary>
        /// Stores the type and the text as given, with no check that the text matches the type.
        /// </summary>
        public DataTypeString(DataFile.eDataStringType type, string data)
        {
            Type = type;
            Data = data;
        }

        public DataFile.eDataStringType Type { get; set; }
        public string Data { get; set; }
    }
}
