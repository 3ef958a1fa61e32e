/*
 * Holds the column layouts and report options that the export and graph tools read, and turns them
 * into title rows. DataConvSet builds three lists of DataColItem, one for each kind of report,
 * each in the order its columns are written. The user changes Enable, SIUnit and DataFormat on the
 * items. The GetEnabled...DataColArr methods filter those lists and pass each item through the
 * private GetTitle, which takes the culture-dependent text from the public GetTitle and inserts
 * the SI prefix. The instance in GblSet is static, so a change made through it is seen by every
 * reader in the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using DataManager.Properties;

namespace DataManager.CommClass
{
    /// <summary>
    /// One column of a converted report: whether it is written, which value it holds, the SI
    /// prefix and the number format.
    /// </summary>
    [Serializable]
    public class DataColItem
    {
        /// <summary>
        /// Identifies a column across all three lists. Each list picks its own subset in its own
        /// order, so the member order here is not the written order. A new member needs its own
        /// case in the public GetTitle, or it gets the Setting title from the default branch.
        /// </summary>
        public enum eColumnId
        {
            INDEX, TESTTIME, CYCNO, CYCTIME, STEPNO, STEPTIME, AMPS, VOLT, IR, AUX1, AUX2, AUX3,
            VA1, VA2, VA3, TEMP, EOC, POWER, LOAD, ACCQ, ABSQ, IRNG, CHGQ, DCHGQ, STEPQ, CTRLMODE,
            CTRLVALUE, CHGE, DCHGE, ACCE, CEFF, EEFF, MAXV, CHGLASTV, DCHGLASTV, CHGQ_S, DCHGQ_S,
            CHQ_Q0, DCHQ_Q0, FILENO, FILETIME, FREQ, ZRE, ZIM, ZMAG, ZPH, VDC, IDC, VAC, IAC, SETTING
        }

        /// <summary>
        /// The constructor only ever chooses STRING or EXPONENTIAL; the other members come only
        /// from setting DataFormat afterwards.
        /// </summary>
        public enum eDataFormat
        {
            STRING, NUMBER, EXPONENTIAL, F2TYPE, F3TYPE, F4TYPE, F5TYPE
        }

        public bool Enable { get; set; }
        public eColumnId ColumnID { get; set; }
        /// <summary>
        /// Starts at Base, which the private GetTitle treats as no prefix.
        /// </summary>
        public CoMath.eSiUnit SIUnit { get; set; }
        public eDataFormat DataFormat { get; set; }

        public DataColItem(eColumnId id, bool enable = true)
        {
            ColumnID = id;
            Enable = enable;
            SIUnit = CoMath.eSiUnit.Base;
            // Times and the control mode are text, so they default to STRING; any other column,
            // STEPNO for example, starts as EXPONENTIAL.
            DataFormat = (id == eColumnId.CTRLMODE || id == eColumnId.TESTTIME || id == eColumnId.CYCTIME
                || id == eColumnId.STEPTIME || id == eColumnId.FILETIME) ? eDataFormat.STRING : eDataFormat.EXPONENTIAL;
        }
    }

    /// <summary>
    /// The conversion settings shared by the export and graph tools (GblSet._dataConvSet).
    /// TimeFormat: 0 is d.hh:mm:ss text, 1 seconds, 2 seconds in scientific notation.
    /// </summary>
    [Serializable]
    public class DataConvSet
    {
        /// <summary>
        /// False gives the charge unit Ah and true gives C. GetTitle reads this on every call, so
        /// titles follow a change without rebuilding the lists.
        /// </summary>
        public bool UnitC { get; set; }
        public int TimeFormat { get; set; }
        public bool SplitSave { get; set; }
        public int SplitSavePoint { get; set; }
        public bool CycleColumnArrange { get; set; }
        public string FilePath { get; set; }
        public string ResultPath { get; set; }
        /// <summary>
        /// The GetEnabled methods read these lists on every call, so reordering or toggling items
        /// changes the next title row directly.
        /// </summary>
        public List<DataColItem> DcDataColList { get; set; }
        public List<DataColItem> CycleDataColList { get; set; }
        public List<DataColItem> EisDataColList { get; set; }

        public DataConvSet()
        {
            TimeFormat = 1;
            SplitSavePoint = 1000000;
            FilePath = string.Empty;
            ResultPath = string.Empty;
            // Of the 27 general columns, the first 22 (INDEX through IRNG) start enabled; CHGQ,
            // DCHGQ, STEPQ, CTRLMODE and CTRLVALUE are offered switched off.
            DcDataColList = MakeList(22, DataColItem.eColumnId.INDEX, DataColItem.eColumnId.TESTTIME, DataColItem.eColumnId.CYCNO,
                DataColItem.eColumnId.CYCTIME, DataColItem.eColumnId.STEPNO, DataColItem.eColumnId.STEPTIME, DataColItem.eColumnId.AMPS,
                DataColItem.eColumnId.VOLT, DataColItem.eColumnId.IR, DataColItem.eColumnId.AUX1, DataColItem.eColumnId.AUX2,
                DataColItem.eColumnId.AUX3, DataColItem.eColumnId.VA1, DataColItem.eColumnId.VA2, DataColItem.eColumnId.VA3,
                DataColItem.eColumnId.TEMP, DataColItem.eColumnId.EOC, DataColItem.eColumnId.POWER, DataColItem.eColumnId.LOAD,
                DataColItem.eColumnId.ACCQ, DataColItem.eColumnId.ABSQ, DataColItem.eColumnId.IRNG, DataColItem.eColumnId.CHGQ,
                DataColItem.eColumnId.DCHGQ, DataColItem.eColumnId.STEPQ, DataColItem.eColumnId.CTRLMODE, DataColItem.eColumnId.CTRLVALUE);
            // The count equals the list length, so all 17 cycle columns start enabled.
            CycleDataColList = MakeList(17, DataColItem.eColumnId.INDEX, DataColItem.eColumnId.CYCNO, DataColItem.eColumnId.CHGQ,
                DataColItem.eColumnId.DCHGQ, DataColItem.eColumnId.ACCQ, DataColItem.eColumnId.CHGE, DataColItem.eColumnId.DCHGE,
                DataColItem.eColumnId.ACCE, DataColItem.eColumnId.CEFF, DataColItem.eColumnId.EEFF, DataColItem.eColumnId.MAXV,
                DataColItem.eColumnId.CHGLASTV, DataColItem.eColumnId.DCHGLASTV, DataColItem.eColumnId.CHGQ_S,
                DataColItem.eColumnId.DCHGQ_S, DataColItem.eColumnId.CHQ_Q0, DataColItem.eColumnId.DCHQ_Q0);
            // All 23 impedance columns start enabled. The list reuses the time, cycle, EOC, TEMP
            // and aux ids of the general list, but in its own order.
            EisDataColList = MakeList(23, DataColItem.eColumnId.INDEX, DataColItem.eColumnId.TESTTIME, DataColItem.eColumnId.FILENO,
                DataColItem.eColumnId.FILETIME, DataColItem.eColumnId.CYCNO, DataColItem.eColumnId.CYCTIME, DataColItem.eColumnId.STEPNO,
                DataColItem.eColumnId.STEPTIME, DataColItem.eColumnId.FREQ, DataColItem.eColumnId.ZRE, DataColItem.eColumnId.ZIM,
                DataColItem.eColumnId.ZMAG, DataColItem.eColumnId.ZPH, DataColItem.eColumnId.VDC, DataColItem.eColumnId.IDC,
                DataColItem.eColumnId.VAC, DataColItem.eColumnId.IAC, DataColItem.eColumnId.EOC, DataColItem.eColumnId.TEMP,
                DataColItem.eColumnId.AUX1, DataColItem.eColumnId.AUX2, DataColItem.eColumnId.AUX3, DataColItem.eColumnId.SETTING);
        }

        /// <summary>
        /// The first enabledCount columns are written by default, the rest are offered switched off.
        /// </summary>
        private static List<DataColItem> MakeList(int enabledCount, params DataColItem.eColumnId[] ids)
        {
            // Select's index overload gives each id its position n. With enabledCount 22,
            // positions 0 to 21 are on; a count at or above the list length enables every column.
            return ids.Select((id, n) => new DataColItem(id, n < enabledCount)).ToList();
        }

        public string[] GetEnabledGenDataColArr()
        {
            // Disabled items are dropped and list order is kept, so the array can be shorter than
            // the list.
            return DcDataColList.Where(x => x.Enable).Select(x => GetTitle(x, false)).ToArray();
        }

        public string[] GetEnabledCycDataColArr()
        {
            return CycleDataColList.Where(x => x.Enable).Select(x => GetTitle(x, false)).ToArray();
        }

        public string[] GetEnabledEisDataColArr()
        {
            // Passes eis as true. The only title this changes is EOC, which reads Eoc_V here and
            // OCP_V in the other two arrays.
            return EisDataColList.Where(x => x.Enable).Select(x => GetTitle(x, true)).ToArray();
        }

        /// <summary>
        /// The title of an export column with its SI prefix in the unit: "Voltage(V)" in Milli gives
        /// "Voltage(mV)". Times are written as times whatever the prefix, so they keep "(s)".
        /// </summary>
        private string GetTitle(DataColItem dci, bool eis)
        {
            string title = GetTitle(dci.ColumnID, eis);
            // LastIndexOf puts the prefix into the final bracketed unit, so "Step |Q|(Ah)" becomes
            // "Step |Q|(mAh)". A title with no '(', such as "Control Mode", falls through to the
            // early return.
            int open = title.LastIndexOf('(');
            if (dci.SIUnit == CoMath.eSiUnit.Base || open < 0 || dci.ColumnID == DataColItem.eColumnId.TESTTIME
                || dci.ColumnID == DataColItem.eColumnId.CYCTIME || dci.ColumnID == DataColItem.eColumnId.STEPTIME)
                return title;
            // The prefix character is picked by the enum's underlying value divided by 3, plus 4,
            // as an index into "pnum kM". A value of -3 gives -1 + 4 = 3, the 'm', and 3 gives 5,
            // the 'k'. Integer division truncates toward zero, so this expects multiples of 3 from
            // -12 to 6.
            return title.Insert(open + 1, "pnum kM".Substring((int)dci.SIUnit / 3 + 4, 1));
        }

        /// <summary>
        /// The column title in the current Resources.Culture, with the charge unit that UnitC picks.
        /// </summary>
        public string GetTitle(DataColItem.eColumnId id, bool eis)
        {
            // Charge titles take "C" or "Ah". The specific-capacity columns add "/g", so CHGQ_S
            // reads Ah/g while UnitC is false.
            string q = UnitC ? "C" : "Ah";
            switch (id)
            {
                case DataColItem.eColumnId.INDEX: return Resources.Index;
                case DataColItem.eColumnId.TESTTIME: return Resources.Test_Time_s;
                case DataColItem.eColumnId.CYCNO: return Resources.Cycle_No_d;
                case DataColItem.eColumnId.CYCTIME: return Resources.Cycle_Time_s;
                case DataColItem.eColumnId.STEPNO: return Resources.Step_No_d;
                case DataColItem.eColumnId.STEPTIME: return Resources.Step_Time_s;
                case DataColItem.eColumnId.AMPS: return Resources.Current_A;
                case DataColItem.eColumnId.VOLT: return Resources.Voltage_V;
                case DataColItem.eColumnId.IR: return Resources.IR_ohm;
                // The three aux titles share one resource format, filled with 1, 2 or 3.
                case DataColItem.eColumnId.AUX1: return string.Format(Resources.AuxX_V, 1);
                case DataColItem.eColumnId.AUX2: return string.Format(Resources.AuxX_V, 2);
                case DataColItem.eColumnId.AUX3: return string.Format(Resources.AuxX_V, 3);
                // These titles, along with Step |Q|, Control Mode, Control Value, Vac and Iac, are
                // fixed English text and do not change with Resources.Culture.
                case DataColItem.eColumnId.VA1: return "V1-V2(V)";
                case DataColItem.eColumnId.VA2: return "V2-V1(V)";
                case DataColItem.eColumnId.VA3: return "V1+V2(V)";
                case DataColItem.eColumnId.TEMP: return Resources.Temp_d_C;
                case DataColItem.eColumnId.EOC: return eis ? Resources.Eoc_V : Resources.OCP_V;
                case DataColItem.eColumnId.POWER: return Resources.Power_W;
                case DataColItem.eColumnId.LOAD: return Resources.Load_ohm;
                case DataColItem.eColumnId.ACCQ: return string.Format(Resources.Acc_d_Qx, q);
                case DataColItem.eColumnId.ABSQ: return string.Format(Resources.AbsQ_x, q);
                case DataColItem.eColumnId.IRNG: return Resources.Current_Range;
                case DataColItem.eColumnId.CHGQ: return string.Format(Resources.Chg_d_Qx, q);
                case DataColItem.eColumnId.DCHGQ: return string.Format(Resources.Dischg_d_Qx, q);
                case DataColItem.eColumnId.STEPQ: return string.Format("Step |Q|({0})", q);
                case DataColItem.eColumnId.CTRLMODE: return "Control Mode";
                case DataColItem.eColumnId.CTRLVALUE: return "Control Value";
                case DataColItem.eColumnId.CHGE: return Resources.Chg_d_E_Wh;
                case DataColItem.eColumnId.DCHGE: return Resources.Dischg_d_E_Wh;
                case DataColItem.eColumnId.ACCE: return Resources.Acc_d_E_Wh;
                case DataColItem.eColumnId.CEFF: return Resources.Coulomb_Eff_d_p;
                case DataColItem.eColumnId.EEFF: return Resources.Energy_Eff_d_p;
                case DataColItem.eColumnId.MAXV: return Resources.Max_d_V_V;
                case DataColItem.eColumnId.CHGLASTV: return Resources.Chg_d_LastV_V;
                case DataColItem.eColumnId.DCHGLASTV: return Resources.Dischg_d_LastV_V;
                case DataColItem.eColumnId.CHGQ_S: return string.Format(Resources.Chg_d_Q_sx, q + "/g");
                case DataColItem.eColumnId.DCHGQ_S: return string.Format(Resources.Dischg_d_Q_sx, q + "/g");
                case DataColItem.eColumnId.CHQ_Q0: return Resources.Ch_Q_Q1;
                case DataColItem.eColumnId.DCHQ_Q0: return Resources.Dch_Q_Q1;
                case DataColItem.eColumnId.FILENO: return Resources.File_No_d;
                case DataColItem.eColumnId.FILETIME: return Resources.File_Time_s;
                case DataColItem.eColumnId.FREQ: return Resources.Frequency_Hz;
                case DataColItem.eColumnId.ZRE: return Resources.Zre_ohm;
                case DataColItem.eColumnId.ZIM: return Resources.Zim_ohm;
                case DataColItem.eColumnId.ZMAG: return Resources.Zmag_ohm;
                case DataColItem.eColumnId.ZPH: return Resources.ZPhase_deg;
                case DataColItem.eColumnId.VDC: return Resources.Vdc_V;
                case DataColItem.eColumnId.IDC: return Resources.Idc_A;
                case DataColItem.eColumnId.VAC: return "Vac(V)";
                case DataColItem.eColumnId.IAC: return "Iac(A)";
                // Reached by SETTING, the only member without its own case, and by any integer
                // outside the enum.
                default: return Resources.Setting;
            }
        }
    }

    /// <summary>
    /// Static, so one DataConvSet is shared by every form in the process; the field is null until
    /// it is assigned.
    /// </summary>
    public static class GblSet
    {
        /// <summary>
        /// The process-wide conversion settings; Program sets it before any tool opens.
        /// </summary>
        public static DataConvSet _dataConvSet;
    }
}
