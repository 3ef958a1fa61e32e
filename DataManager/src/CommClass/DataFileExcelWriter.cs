/*
 * Exports battery test records to an Excel workbook through the C1Excel library: information
 * sheets hold the test details and data sheets hold one row per record. Create must run first,
 * because it builds the book and resets the counters that every other method reads. A header or
 * info call then records the data format, which picks the column titles for each data sheet and
 * the number formats applied by column position. Rows go either to a rolling run of sheets that
 * splits after 60000 rows in Office mode, or to sheets chosen by index after AddNewInfoSheet and
 * AddNewDataSheet. Save writes the whole book.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using C1.C1Excel;
using WbcsFile.Data;
using CommonLib;
using DataManager.Properties;

namespace DataManager.CommClass
{
    /// <summary>
    /// Most public methods catch every exception and report it through a bool or a returned index.
    /// SetGenCol, SetCycCol and CreateNewSheetWriteColumn have no try block, so their exceptions
    /// reach the caller.
    /// </summary>
    public class DataFileExcelWriter
    {
        /// <summary>
        /// Target path for Save; only Create sets it.
        /// </summary>
        string _FileName;
        /// <summary>
        /// Chosen in Create. Besides setting the compatibility mode, it decides whether the rolling
        /// WriteData overloads split to a new sheet after 60000 rows, which happens only for
        /// Office.
        /// </summary>
        DataFile.eExcelFormat _ExcelFormat;
        /// <summary>
        /// Set by WriteHeader and WriteInfor. The rolling writers and AddNewDataSheet read it to
        /// pick the column titles and the per-column number formats, so one of the setters must run
        /// before any data is written. Until then it holds the enum's default value.
        /// </summary>
        DataFile.eDataFormat _DataFormat;

        /// <summary>
        /// Created by Create and dereferenced by every other method. Calling them before Create
        /// raises a null reference, which their catch blocks turn into a false return or a stale
        /// index.
        /// </summary>
        C1XLBook _XLBook;
        /// <summary>
        /// True after Create and again after an Office sheet reaches its row limit. The next
        /// rolling WriteData call then opens the sheet at _SheetIndex, writes the column titles
        /// there and clears this flag.
        /// </summary>
        bool _newSheet;
        /// <summary>
        /// Lets a caller see whether the next rolling write will start a fresh sheet with its own
        /// title row.
        /// </summary>
        public bool NewSheet
        {
            get { return _newSheet; }
        }
        /// <summary>
        /// The sheet the rolling WriteData overloads write to. It is replaced when a new rolling
        /// sheet starts and also by CreateNewSheetWriteColumn.
        /// </summary>
        XLSheet _XLDataSheet;
        // 현재 sheet Index(값 리스팅 할때 사용)
        int _SheetIndex;
        /// <summary>
        /// Next row to write. Every writer, WriteInfor and both AddNew methods share it, so it is
        /// not tracked per sheet. Writing to two sheets in turn by index therefore puts their rows
        /// at alternating positions rather than filling each sheet from the top.
        /// </summary>
        int _DataRowIndex;
        /// <summary>
        /// Count of sheets claimed by AddNewInfoSheet and AddNewDataSheet. Both take the sheet at
        /// this index and then increment it, so interleaved calls get consecutive indexes, for
        /// example info 0, data 1, info 2.
        /// </summary>
        int _Sheet;

        #region general information column list
        /// <summary>
        /// General column titles. SetLanguage fills sixteen, and the General row writers format
        /// cells by these same positions.
        /// </summary>
        List<string> _ColGenList = new List<string>();
        /// <summary>
        /// Cycle column titles. SetLanguage fills nineteen, with the two efficiency columns at
        /// positions 8 and 9, which the Cycle row writers show with three decimals.
        /// </summary>
        List<string> _ColCycList = new List<string>();
        /// <summary>
        /// EIS column titles. SetLanguage fills twenty-one, with frequency at 8 and temperature at
        /// 16, matching the special formats in the EIS branch of WriteData. No setter exists for
        /// this list, so only SetLanguage changes it.
        /// </summary>
        List<string> _ColEisList = new List<string>();

        #endregion

        /// <summary>
        /// Leaves all three title lists empty. Data sheets then get an empty title row unless
        /// SetGenCol or SetCycCol supply titles, and EIS titles stay empty.
        /// </summary>
        public DataFileExcelWriter()
        {
        }

        /// <summary>
        /// Fills the three title lists from the resource strings; unitC selects coulomb labels
        /// instead of ampere-hour ones.
        /// </summary>
        public DataFileExcelWriter(bool unitC, int langidx)
        {
            SetLanguage(unitC, langidx);
        }

        /// <summary>
        /// Rebuilds all three title lists, clearing each first so that a repeat call does not
        /// append duplicates. The unit text is inserted into the resource format strings. For
        /// example, unitC true gives the accumulated-capacity title the C unit and the
        /// specific-capacity titles C/g.
        /// </summary>
        void SetLanguage(bool unitC, int langidx)
        {
            string uc = unitC ? "C" : "Ah";
            string ucg = unitC ? "C/g" : "Ah/g";

            _ColGenList.Clear();
            _ColGenList.Add(Resources.Index);
            _ColGenList.Add(Resources.Test_Time_s);
            _ColGenList.Add(Resources.Cycle_No_d);
            _ColGenList.Add(Resources.Cycle_Time_s);
            _ColGenList.Add(Resources.Step_No_d);
            _ColGenList.Add(Resources.Step_Time_s);
            _ColGenList.Add(Resources.Current_A);
            _ColGenList.Add(Resources.Voltage_V);
            // One auxiliary voltage, as the rows carry it (sixteen columns, temperature at position 9).
            _ColGenList.Add(Resources.Auxiliary_V);
            _ColGenList.Add(Resources.Temp_d_C);
            _ColGenList.Add(Resources.OCP_V);
            _ColGenList.Add(Resources.Power_W);
            _ColGenList.Add(Resources.Load_ohm);
            // Acc_d_Qx and AbsQ_x are format strings with one placeholder, which receives "C" or
            // "Ah".
            _ColGenList.Add(string.Format(Resources.Acc_d_Qx, uc));
            _ColGenList.Add(string.Format(Resources.AbsQ_x, uc));
            _ColGenList.Add(Resources.Current_Range);

            _ColCycList.Clear();
            // The cycle rows start with an Index column, like _ColCycleArray.
            _ColCycList.Add(Resources.Index);
            _ColCycList.Add(Resources.Cycle_No_d);
            _ColCycList.Add(string.Format(Resources.Chg_d_Qx, uc));
            _ColCycList.Add(string.Format(Resources.Dischg_d_Qx, uc));
            _ColCycList.Add(string.Format(Resources.Acc_d_Qx, uc));
            _ColCycList.Add(Resources.Chg_d_E_Wh);
            _ColCycList.Add(Resources.Dischg_d_E_Wh);
            _ColCycList.Add(Resources.Acc_d_E_Wh);
            _ColCycList.Add(Resources.Coulomb_Eff_d_p);
            _ColCycList.Add(Resources.Energy_Eff_d_p);
            _ColCycList.Add(Resources.Max_d_V_V);
            _ColCycList.Add(Resources.Chg_d_LastV_V);
            _ColCycList.Add(Resources.Dischg_d_LastV_V);
            // The specific-capacity titles take the per-gram unit, "C/g" or "Ah/g".
            _ColCycList.Add(string.Format(Resources.Chg_d_Q_sx, ucg));
            _ColCycList.Add(string.Format(Resources.Dischg_d_Q_sx, ucg));
            // These four ratio titles have no counterpart in the static cycle arrays, which end at
            // the specific-capacity columns.
            _ColCycList.Add(Resources.Ch_Q_Q1);
            _ColCycList.Add(Resources.Dch_Q_Q1);
            _ColCycList.Add(Resources.Ch_Q_NQ);
            _ColCycList.Add(Resources.Dch_Q_NQ);


            _ColEisList.Clear();
            _ColEisList.Add(Resources.Index);
            _ColEisList.Add(Resources.Test_Time_s);
            _ColEisList.Add(Resources.File_No_d);
            _ColEisList.Add(Resources.File_Time_s);
            _ColEisList.Add(Resources.Cycle_No_d);
            _ColEisList.Add(Resources.Cycle_Time_s);
            _ColEisList.Add(Resources.Step_No_d);
            _ColEisList.Add(Resources.Step_Time_s);
            _ColEisList.Add(Resources.Frequency_Hz);
            _ColEisList.Add(Resources.Zre_ohm);
            _ColEisList.Add(Resources.Zim_ohm);
            _ColEisList.Add(Resources.Zmag_ohm);
            _ColEisList.Add(Resources.ZPhase_deg);
            _ColEisList.Add(Resources.Vdc_V);
            _ColEisList.Add(Resources.Idc_A);
            _ColEisList.Add(Resources.Eoc_V);
            _ColEisList.Add(Resources.Temp_d_C);
            // The three auxiliary titles come from one format string numbered 1 to 3. They sit at
            // positions 17 to 19, after temperature.
            _ColEisList.Add(string.Format(Resources.AuxX_V, 1));
            _ColEisList.Add(string.Format(Resources.AuxX_V, 2));
            _ColEisList.Add(string.Format(Resources.AuxX_V, 3));
            _ColEisList.Add(Resources.Setting);
        }

        /// <summary>
        /// Replaces the General titles with the caller's array, in order. The array length alone
        /// sets how many title cells a new sheet gets; it is not checked against the row width. A
        /// null array throws out of the method, since there is no try block.
        /// </summary>
        public void SetGenCol(string[] col)
        {
            _ColGenList.Clear();
            for (int i = 0; i < col.Length; i++)
            {
                _ColGenList.Add(col[i]);
            }
        }
        /// <summary>
        /// Replaces the Cycle titles the same way. A null array throws to the caller.
        /// </summary>
        public void SetCycCol(string[] col)
        {
            _ColCycList.Clear();
            for (int i = 0; i < col.Length; i++)
            {
                _ColCycList.Add(col[i]);
            }
        }

        /// <summary>
        /// Fixed English General titles: sixteen entries in the same order as _ColGenList, with
        /// ampere-hour capacity labels.
        /// </summary>
        public static string[] _ColGeneralArray = 
            {"Index",
             "Test Time(s)",
             "Cycle No.",
             "Cycle Time(s)",
             "Step No.",
             "Step Time(s)",
             "Current(A)",
             "Voltage(V)",
             "Auxiliary(V)",
             "Temp.('C)",
             "OCP(V)",
             "Power(W)",
             "Load(Ohm)",
             "Acc. Q(Ah)",
             "|Q|(Ah)",
             "Range"};

        /// <summary>
        /// Coulomb-labelled counterpart of _ColGeneralArray; only the two capacity titles differ.
        /// </summary>
        public static string[] _ColGeneralArrayEx = 
            {"Index",
             "Test Time(s)",
             "Cycle No.",
             "Cycle Time(s)",
             "Step No.",
             "Step Time(s)",
             "Current(A)",
             "Voltage(V)",
             "Auxiliary(V)",
             "Temp.('C)",
             "OCP(V)",
             "Power(W)",
             "Load(Ohm)",
             "Acc. Q(C)",
             "|Q|(C)",
             "Range"};

        /// <summary>
        /// Korean General titles, each padded with spaces to a common width. This layout has
        /// nineteen entries: IR and three numbered auxiliary voltages stand where the English array
        /// has one auxiliary column. Temperature therefore sits at position 12 rather than 9.
        /// </summary>
        public static string[] _ColGeneralArray_Kor = 
            {"인덱스         ",
             "시험_시간(s)   ",
             "사이클_번호    ",
             "사이클_시간(s) ",
             "단계_번호      ",
             "단계_시간(s)   ",
             "전류(A)        ",
             "전압(V)        ",
             "IR(ohm)       ",
             "보조전압1(V)   ",
             "보조전압2(V)   ",
             "보조전압3(V)   ",                       
             "온도('C)       ",
             "OCP(V)         ",
             "파워(W)        ",
             "부하(Ohm)      ",
             "누적_용량(Ah)  ",
             "절대값_용량(Ah)",
             "전류_범위      "};

        /// <summary>
        /// Coulomb-labelled version of the Korean titles; only the two capacity entries change.
        /// </summary>
        public static string[] _ColGeneralArrayEx_Kor = 
            {"인덱스         ",
             "시험_시간(s)   ",
             "사이클_번호    ",
             "사이클_시간(s) ",
             "단계_번호      ",
             "단계_시간(s)   ",
             "전류(A)        ",
             "전압(V)        ",
             "IR(ohm)       ",
             "보조전압1(V)   ",
             "보조전압2(V)   ",
             "보조전압3(V)   ",                       
             "온도('C)       ",
             "OCP(V)         ",
             "파워(W)        ",
             "부하(Ohm)      ",
             "누적_용량(C)   ",
             "절대값_용량(C) ",
             "전류_범위      "};

        /// <summary>
        /// These cycle arrays start with an Index column, as _ColCycList does.
        /// </summary>
        public static string[] _ColCycleArray = 
            {"Index",
             "Cycle No.",
             "Chg.Q(Ah)",
             "Dischg.Q(Ah)",
             "Acc.Q(Ah)",
             "Chg.E(Wh)",
             "Dischg E(Wh)",
             "Acc. E(Wh)",
             "C Eff.(%)",
             "E Eff.(%)",
             "Max.V(V)",
             "Chg.LastV(V)",
             "Dischg.LastV(V)",
             "Chg.Q_s(Ah/g)",
             "Dischg. Q_s(Ah/g)"};

        /// <summary>
        /// Coulomb version of _ColCycleArray. It has fifteen entries and lacks the four ratio
        /// columns of _ColCycList.
        /// </summary>
        public static string[] _ColCycleArrayEx = 
            {"Index",
             "Cycle No.",
             "Chg.Q(C)",
             "Dischg.Q(C)",
             "Acc.Q(C)",
             "Chg.E(Wh)",
             "Dischg E(Wh)",
             "Acc. E(Wh)",
             "C Eff.(%)",
             "E Eff.(%)",
             "Max.V(V)",
             "Chg.LastV(V)",
             "Dischg.LastV(V)",
             "Chg.Q_s(C/g)",
             "Dischg. Q_s(C/g)"};

        /// <summary>
        /// Starts a new in-memory book and resets the writer's counters. The Excel format picks the
        /// compatibility mode: Office maps to the Excel 2003 limits, Office2007 to Excel 2007, and
        /// anything else to no limits. It returns false only if one of these steps throws, and no
        /// file is touched until Save.
        /// </summary>
        public bool Create(string filename, DataFile.eExcelFormat eef)
        {
            try
            {
                _FileName = filename;
                _ExcelFormat = eef;
                _XLBook = new C1XLBook();
                switch (eef)
                {
                    case DataFile.eExcelFormat.Office:
                        _XLBook.CompatibilityMode = C1.C1Excel.CompatibilityMode.Excel2003;
                        break;
                    case DataFile.eExcelFormat.Office2007:
                        _XLBook.CompatibilityMode = C1.C1Excel.CompatibilityMode.Excel2007;
                        break;
                    default:
                        _XLBook.CompatibilityMode = C1.C1Excel.CompatibilityMode.NoLimits;
                        break;
                }
                // Rolling data sheets start at index 1, leaving index 0 for the information sheet
                // that WriteHeader fills. The indexed AddNew methods count from 0 through _Sheet
                // instead.
                _newSheet = true;
                _SheetIndex = 1;
                _Sheet = 0;
                _DataRowIndex = 0; ;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills sheet 0, or a new sheet if the book has none, with a report title and ten lines of
        /// test details, each in column A. All values are gathered before any cell is written. An
        /// exception while reading dhv therefore returns false with the sheet renamed but no rows
        /// written. With dhv null, every value is empty and only the title line carries text.
        /// </summary>
        public bool WriteHeader(DataFile.eDataFormat edf, DataHeaderValues dhv)
        {
            try
            {
                XLSheet sheet;
                int row = 0;
                if (_XLBook.Sheets.Count > 0)
                {
                    sheet = _XLBook.Sheets[0];
                }
                else
                {
                    sheet = _XLBook.Sheets.Add();
                }
                sheet.Name = Resources.Information;

                string header = string.Empty;
                _DataFormat = edf;
                // Only General and Cycle have a report title here; any other format, EIS included,
                // leaves the first line empty.
                if (edf == DataFile.eDataFormat.General)
                {
                    header = Resources.General_Data_Report;
                }
                else if (edf == DataFile.eDataFormat.Cycle)
                {
                    header = Resources.Cycle_Data_Report;
                }

                string filename = string.Empty;
                string datetime = string.Empty;
                string laststatus = string.Empty;
                string pausedtime = string.Empty;
                // The data count comes from dhv in this overload, so it is empty when dhv is null.
                string dataCount = dhv != null ? dhv.DataCount.ToString() : string.Empty;
                string tester = string.Empty;
                string productID = string.Empty;
                string memo = string.Empty;
                string schname = string.Empty;
                string schstepCnt = string.Empty;


                if (dhv != null)
                {
                    // Inspection files fill only file name, duration, tester, memo and schedule
                    // name. Last status, pause time, product and step count stay empty.
                    if (dhv.Format == DataFile.eFormat.Inspection)
                    {
                        filename = dhv.FileName;
                        datetime = dhv.GetTimeString();
                        // First() throws on an empty sequence list; the catch block then makes the
                        // method return false.
                        tester = dhv.seqDataSet.SeqDataList.First().Report.Name;
                        memo = dhv.seqDataSet.SeqDataList.First().Report.Memo;
                        schname = dhv.seqDataSet.FileName;
                    }
                    else
                    {
                        filename = dhv.FileName;
                        datetime = dhv.GetTimeString();
                        laststatus = dhv.GetLastStatusString(true);
                        pausedtime = dhv.GetPauseTimeString();
                        tester = dhv.seqDataSet.SeqDataList.First().Report.Name;
                        productID = dhv.seqDataSet.SeqDataList.First().Report.ProductInfo;
                        memo = dhv.seqDataSet.SeqDataList.First().Report.Memo;
                        schname = dhv.seqDataSet.FileName;
                        // A file without a schedule (every SM file) has no SchData.
                        schstepCnt = dhv.seqDataSet.SeqDataList.First().SchData == null ? "" : dhv.seqDataSet.SeqDataList.First().SchData.SchStepList.Count.ToString();
                    }
                }

                // row counts up from 0, so the title and the ten detail lines fill rows 0 to 10 of
                // column A.
                sheet[row++, 0].Value = header;
                // Placeholder {1} is the label and {0} the value, so each line reads "  * label :
                // value" even though the value is passed first.
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", filename, Resources.Test_Data_File);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", datetime, Resources.Test_Duration);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", laststatus, Resources.Test_LastStatus);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", pausedtime, Resources.Test_PausedTime);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", dataCount, Resources.Data_Count);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", tester, Resources.Tester);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", productID, Resources.Product_No_d);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", memo, Resources.Memo);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", schname, Resources.Schedule_File_Name);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", schstepCnt, Resources.Step_Count);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same layout as the other WriteHeader, but with nine lines. Last status and pause time
        /// are dropped, the data count comes from the dataCount argument, and the start time is
        /// formatted directly. EIS has its own title here. When dataheader has a positive end time,
        /// " ~ end" is appended to the duration line.
        /// </summary>
        public bool WriteHeader(DataFile.eDataFormat edf, DataHeaderValues dhv, DataHeader dataheader, long dataCount)
        {
            try
            {
                XLSheet sheet;
                int row = 0;
                if (_XLBook.Sheets.Count > 0)
                {
                    sheet = _XLBook.Sheets[0];
                }
                else
                {
                    sheet = _XLBook.Sheets.Add();
                }
                sheet.Name = Resources.Information;

                string header = string.Empty;
                _DataFormat = edf;
                switch (edf)
                {
                    case DataFile.eDataFormat.General:
                        header = Resources.General_Data_Report;
                        break;
                    case DataFile.eDataFormat.Cycle:
                        header = Resources.Cycle_Data_Report;
                        break;
                    case DataFile.eDataFormat.EIS:
                        header = Resources.EIS_Data_Report;
                        break;
                }
                

                string filename = string.Empty;
                string datetime = string.Empty;
                string dataCount_ = dataCount.ToString();
                string tester = string.Empty;
                string productID = string.Empty;
                string memo = string.Empty;
                string schname = string.Empty;
                string schstepCnt = string.Empty;


                if (dhv != null)
                {
                    if (dhv.Format == DataFile.eFormat.Inspection)
                    {
                        filename = dhv.FileName;
                        // In a .NET custom format, "/" and ":" are the culture's date and time
                        // separators, so output can vary with the current culture; HH gives a
                        // 24-hour clock.
                        datetime = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        tester = dhv.seqDataSet.SeqDataList.First().Report.Name;
                        memo = dhv.seqDataSet.SeqDataList.First().Report.Memo;
                        schname = dhv.seqDataSet.FileName;
                    }
                    else if (dhv.Format == DataFile.eFormat.FCT)
                    {
                        filename = dhv.FileName;
                        datetime = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    else
                    {
                        filename = dhv.FileName;
                        datetime = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        tester = dhv.seqDataSet.SeqDataList.First().Report.Name;
                        productID = dhv.seqDataSet.SeqDataList.First().Report.ProductInfo;
                        memo = dhv.seqDataSet.SeqDataList.First().Report.Memo;
                        schname = dhv.seqDataSet.FileName;
                        schstepCnt = dhv.seqDataSet.SeqDataList.First().SchData == null ? "" : dhv.seqDataSet.SeqDataList.First().SchData.SchStepList.Count.ToString();
                    }
                }

                // EndTime is read as DateTime ticks, in 100-nanosecond units. Zero or a negative
                // value means no end is recorded, and the duration line then shows only the start.
                if (dataheader != null && dataheader.EndTime > 0)
                {
                    DateTime dt = new DateTime(dataheader.EndTime);
                    datetime += string.Format(" ~ {0}", dt.ToString("yyyy/MM/dd HH:mm:ss"));
                }

                sheet[row++, 0].Value = header;
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", filename, Resources.Test_Data_File);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", datetime, Resources.Test_Duration);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", dataCount_, Resources.Data_Count);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", tester, Resources.Tester);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", productID, Resources.Product_No_d);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", memo, Resources.Memo);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", schname, Resources.Schedule_File_Name);
                sheet[row++, 0].Value = string.Format("  * {1} : {0}", schstepCnt, Resources.Step_Count);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Information Sheet를 추가한다.  기본적으로 Unit Count 만큼 Information 을 추가함.
        /// </summary>
        /// <param name="name">Sheet 이름</param>
        /// <returns></returns>
        public int AddNewInfoSheet(string name)
        {
            // Claims the sheet at _Sheet, reusing it if the book already has that many sheets and
            // otherwise adding one. It names the sheet and restarts the row counter for
            // WriteInfor. The return value is the index just claimed. If anything throws, _Sheet
            // is not advanced and the previous index comes back, which is -1 on the first call.
            XLSheet sheet = null;
            try
            {
                if (_XLBook.Sheets.Count > _Sheet)
                {
                    sheet = _XLBook.Sheets[_Sheet];
                }
                else
                {
                    sheet = _XLBook.Sheets.Add();
                }
                sheet.Name = name;
                _DataRowIndex = 0;
                _Sheet++;
                
            }
            catch (Exception ex)
            {

            }
            return _Sheet - 1;
        }

        /// <summary>
        /// 지정한 Sheet 인덱스에  Information 을 Write 한다.
        /// </summary>
        /// <param name="sheet">Sheet index</param>
        /// <param name="edf">Data Format</param>
        /// <param name="dhv">Header data</param>
        /// <param name="dataheader">Data Header</param>
        /// <param name="tail">Data Tail</param>
        /// <param name="dataCount">Data Count</param>
        /// <returns></returns>
        public bool WriteInfor(int sheet, DataFile.eDataFormat edf, DataHeaderValues dhv, DataHeader dataheader, DataFileTail tail, long dataCount)
        {
            try
            {
                // The index normally comes from AddNewInfoSheet. Rows start at the shared
                // _DataRowIndex, which AddNewInfoSheet reset to 0, so calling this twice without a
                // new sheet puts a second block of nine lines below the first.
                XLSheet xlsheet = _XLBook.Sheets[sheet];
                string header = string.Empty;
                _DataFormat = edf;
                // As in the first WriteHeader, only General and Cycle get a title line; EIS leaves
                // it empty here.
                if (edf == DataFile.eDataFormat.General)
                {
                    header = Resources.General_Data_Report;
                }
                else if (edf == DataFile.eDataFormat.Cycle)
                {
                    header = Resources.Cycle_Data_Report;
                }

                string filename = string.Empty;
                string datetime = string.Empty;
                string dataCount_ = dataCount.ToString();

                string tester = string.Empty;
                string productID = string.Empty;
                string memo = string.Empty;
                string schname = string.Empty;
                string schstepCnt = string.Empty;

                if (dhv != null)
                {
                    if (dhv.Format == DataFile.eFormat.Inspection)
                    {
                        filename = dhv.FileName;
                        datetime = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        tester = dhv.seqDataSet.SeqDataList.First().Report.Name;
                        memo = dhv.seqDataSet.SeqDataList.First().Report.Memo;
                        schname = dhv.seqDataSet.FileName;
                    }
                    else
                    {
                        filename = dhv.FileName;
                        datetime = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        tester = dhv.seqDataSet.SeqDataList.First().Report.Name;
                        productID = dhv.seqDataSet.SeqDataList.First().Report.ProductInfo;
                        memo = dhv.seqDataSet.SeqDataList.First().Report.Memo;
                        schname = dhv.seqDataSet.FileName;
                        // A file without a schedule (every SM file) has no SchData.
                        schstepCnt = dhv.seqDataSet.SeqDataList.First().SchData == null ? "" : dhv.seqDataSet.SeqDataList.First().SchData.SchStepList.Count.ToString();
                    }
                }

                // A tail's end time takes precedence; the data header's tick count is used only
                // when no tail is given.
                if (tail != null)
                {
                    datetime += string.Format(" ~ {0}", tail.EndTime.ToString("yyyy/MM/dd HH:mm:ss"));
                }
                else if (dataheader != null && dataheader.EndTime > 0)
                {
                    DateTime dt = new DateTime(dataheader.EndTime);
                    datetime += string.Format(" ~ {0}", dt.ToString("yyyy/MM/dd HH:mm:ss"));
                }

                // Writes the nine lines and leaves _DataRowIndex just past them, for example at 9
                // after a fresh AddNewInfoSheet.
                xlsheet[_DataRowIndex++, 0].Value = header;
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", filename, Resources.Test_Data_File);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", datetime, Resources.Test_Duration);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", dataCount_, Resources.Data_Count);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", tester, Resources.Tester);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", productID, Resources.Product_No_d);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", memo, Resources.Memo);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", schname, Resources.Schedule_File_Name);
                xlsheet[_DataRowIndex++, 0].Value = string.Format("  * {1} : {0}", schstepCnt, Resources.Step_Count);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
  
        /// <summary>
        /// Appends a sheet and makes it the rolling writer's target. It is named with the Data
        /// resource text, an underscore and the book's sheet count after adding, so the third sheet
        /// ends in "_3". No titles are written, and neither _newSheet nor _DataRowIndex changes.
        /// The next rolling WriteData therefore continues at the current row on this sheet.
        /// </summary>
        public void CreateNewSheetWriteColumn(DataConvSet dataConvSet)
        {
            _XLDataSheet = _XLBook.Sheets.Add();
            _XLDataSheet.DefaultColumnWidth = 1500;
            _XLDataSheet.Name = string.Format("{0}_{1}", Resources.Data, _XLBook.Sheets.Count);
        }

        /// <summary>
        /// Writes one record from an array whose positions match the current title list. On the
        /// first call after Create or after a split, it opens the sheet at _SheetIndex and writes
        /// the title row at row 0. Doubles get number formats chosen by position, TimeSpans are
        /// converted by timeformat, and other values are written unstyled. If a step throws, the
        /// row counter is not advanced, so the next record lands on the same row.
        /// </summary>
        public bool WriteData(object[] dataArray, int timeformat)
        {
            try
            {
                // new sheet가 true인 경우는 Sheet를 새로 생성하고 Coumn Header를 Wrtie한다. 
                if (_newSheet) 
                {
                    _DataRowIndex = 0;
                    // Reuses an existing sheet at that index and otherwise appends one; on the
                    // first call for a new book the index is 1.
                    if (_XLBook.Sheets.Count > _SheetIndex)
                    {
                        _XLDataSheet = _XLBook.Sheets[_SheetIndex];
                    }
                    else
                    {
                        _XLDataSheet = _XLBook.Sheets.Add();
                    }
                    _XLDataSheet.DefaultColumnWidth = 1500;
                    // The Data resource text comes first, then the index, so the sheet for index 2
                    // ends in "_2".
                    _XLDataSheet.Name = string.Format("{1}_{0}", _SheetIndex, Resources.Data);
                    // The title row follows _DataFormat. A format other than the three named ones
                    // writes no titles but still reserves row 0.
                    if (_DataFormat == DataFile.eDataFormat.General)
                    {
                        for (int i = 0; i < _ColGenList.Count; i++)
                        {
                            _XLDataSheet[_DataRowIndex, i].Value = _ColGenList[i];
                        }
                    }
                    else if (_DataFormat == DataFile.eDataFormat.Cycle)
                    {
                        for (int i = 0; i < _ColCycList.Count; i++)
                        {
                            _XLDataSheet[_DataRowIndex, i].Value = _ColCycList[i];
                        }
                    }
                    else if (_DataFormat == DataFile.eDataFormat.EIS)
                    {
                        for (int i = 0; i < _ColEisList.Count; i++)
                        {
                            _XLDataSheet[_DataRowIndex, i].Value = _ColEisList[i];
                        }
                    }                    
                    _DataRowIndex++;
                    // Cleared so that later calls write plain rows until the next split sets it
                    // again.
                    _newSheet = false;
                }

                string msg = string.Empty;
                if (_DataFormat == DataFile.eDataFormat.General)
                {
                    int cnt = dataArray.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        // Doubles default to four-digit scientific notation, so 3.7 shows as
                        // 3.7000E+0. Position 9, temperature in the General layout, shows two
                        // decimals instead. Integers, strings and other types get no style.
                        if (dataArray[i] is double)
                        {
                            if (i != 9)
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.0000E+0";
                            }
                            // Temperature
                            else
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.00";
                            }
                        }
                        // TimeSpan values are replaced inside the caller's array, so afterwards
                        // the array holds the string or the seconds value. A timeformat outside 0
                        // to 2 writes the TimeSpan itself under a fresh default style.
                        if (dataArray[i] is TimeSpan)
                        {
                            TimeSpan ts = (TimeSpan)dataArray[i];
                            _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                            switch (timeformat)
                            {
                                case 0: // HMS
                                    // "@" is the Excel text format, so the time string is stored
                                    // and shown as text.
                                    _XLDataSheet[_DataRowIndex, i].Style.Format = "@";
                                    dataArray[i] = CoTypeString.TimeToStringII(ts);
                                    break;
                                case 1: // SEC
                                    // "0.####" shows up to four decimals of total seconds; 90.5
                                    // seconds shows as 90.5.
                                    _XLDataSheet[_DataRowIndex, i].Style.Format = "0.####";
                                    dataArray[i] = ts.TotalSeconds;
                                    break;
                                case 2: // LOG10
                                    // Writes the same total seconds as case 1, only displayed in
                                    // scientific notation; no logarithm is taken.
                                    _XLDataSheet[_DataRowIndex, i].Style.Format = "0.000E+0";
                                    dataArray[i] = ts.TotalSeconds;
                                    break;
                            }
                        }
                        _XLDataSheet[_DataRowIndex, i].Value = dataArray[i];
                    }
                }
                else if (_DataFormat == DataFile.eDataFormat.Cycle)
                {
                    int cnt = dataArray.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        if (dataArray[i] is double)
                        {
                            // Positions 8 and 9 are the coulombic and energy efficiency columns in
                            // the Cycle layout, shown with three decimals; other doubles use
                            // scientific notation.
                            if (i != 8 && i != 9) //Effi
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.0000E+0";
                            }
                            else
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.000";
                            }
                        }
                        _XLDataSheet[_DataRowIndex, i].Value = dataArray[i];
                    }
                }
                else if (_DataFormat == DataFile.eDataFormat.EIS)
                {
                    int cnt = dataArray.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        if (dataArray[i] is double)
                        {
                            // Frequency at position 8 gets three decimals. Every other EIS double
                            // except temperature uses scientific notation.
                            if (i == 8)
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.000";
                            }
                            else if (i == 16) // 측정 온도
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.00";
                            }
                            else
                            {
                                _XLDataSheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                _XLDataSheet[_DataRowIndex, i].Style.Format = "0.0000E+0";
                            }
                        }
                        _XLDataSheet[_DataRowIndex, i].Value = dataArray[i];
                    }
                }
                
                // Only Office books split. The title sits at row 0, so data fills rows 1 to 60000.
                // Writing row 60000 moves the counter to 60001, which sets _newSheet and moves
                // _SheetIndex on, for example from 1 to 2, and the next call starts that sheet.
                // Each sheet thus stays under the 65,536-row limit of the Excel 2003 format.
                _DataRowIndex++;
                if (_ExcelFormat == DataFile.eExcelFormat.Office && _DataRowIndex > 60000)
                {
                    _newSheet = true;
                    _SheetIndex++;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one General record from a UnitReportGeneralData object into the rolling sheet,
        /// with the same sheet start and split logic as the array overload. Sixteen cells are
        /// written in _ColGenList order. Index, cycle number and step number are shown plus one, so
        /// index 0 becomes 1. For Cycle or EIS formats, no cells are written but the row counter
        /// still advances.
        /// </summary>
        public bool WriteData(int index, UnitReportGeneralData urgd, int timeformat)
        {
            try
            {
                // new sheet가 true인 경우는 Sheet를 새로 생성하고 Coumn Header를 Wrtie한다. 
                if (_newSheet)
                {
                    _DataRowIndex = 0;
                    if (_XLBook.Sheets.Count > _SheetIndex)
                    {
                        _XLDataSheet = _XLBook.Sheets[_SheetIndex];
                    }
                    else
                    {
                        _XLDataSheet = _XLBook.Sheets.Add();
                    }
                    _XLDataSheet.DefaultColumnWidth = 1500;
                    _XLDataSheet.Name = string.Format("{1}_{0}", _SheetIndex, Resources.Data);
                    // Titles here cover General and Cycle only; an EIS sheet started by this
                    // overload gets an empty title row.
                    if (_DataFormat == DataFile.eDataFormat.General)
                    {
                        for (int i = 0; i < _ColGenList.Count; i++)
                        {
                            _XLDataSheet[_DataRowIndex, i].Value = _ColGenList[i];
                        }
                    }
                    else if (_DataFormat == DataFile.eDataFormat.Cycle)
                    {
                        for (int i = 0; i < _ColCycList.Count; i++)
                        {
                            _XLDataSheet[_DataRowIndex, i].Value = _ColCycList[i];
                        }
                    }
                    _DataRowIndex++;
                    _newSheet = false;
                }

                string msg = string.Empty;
                if (_DataFormat == DataFile.eDataFormat.General)
                {
                    int cntcol = 0;
                    _XLDataSheet[_DataRowIndex, cntcol++].Value = index + 1;
                    // Each time column goes through SetTimeValue, so timeformat chooses text,
                    // seconds, or seconds in scientific notation.
                    SetTimeValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.TestTime, timeformat);
                    _XLDataSheet[_DataRowIndex, cntcol++].Value = urgd.CycleNo + 1;
                    SetTimeValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.CycleTime, timeformat);
                    _XLDataSheet[_DataRowIndex, cntcol++].Value = urgd.StepNo + 1;
                    SetTimeValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.StepTime, timeformat);

                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Current, true);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Voltage, true);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Auxiliary, true);
                    // Temperature passes false and so shows three decimals here, where the array
                    // overload uses two.
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Temperature, false);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Ocp, true);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Power, true);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.Load, true);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.AccQ, true);
                    SetDoubleValue(_XLDataSheet[_DataRowIndex, cntcol++], urgd.AbsQ, true);
                    // Range is written without a style; by this point the fifteen preceding
                    // columns have moved cntcol to 15.
                    _XLDataSheet[_DataRowIndex, cntcol].Value = urgd.Range;
                }
                _DataRowIndex++;
                if (_ExcelFormat == DataFile.eExcelFormat.Office && _DataRowIndex > 60000)
                {
                    _newSheet = true;
                    _SheetIndex++;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Styles and fills one time cell. Case 0 writes the text from CoTypeString.TimeToStringII
        /// under the text format, and cases 1 and 2 write total seconds with decimal or scientific
        /// display. Any other timeformat leaves the cell unset and unstyled.
        /// </summary>
        void SetTimeValue(XLCell cell, TimeSpan ts, int timeformat)
        {
            switch (timeformat)
            {
                case 0: // HMS
                    cell.Style = new XLStyle(_XLBook);
                    cell.Style.Format = "@";
                    cell.Value = CoTypeString.TimeToStringII(ts);
                    break;
                case 1: // SEC
                    cell.Style = new XLStyle(_XLBook);
                    cell.Style.Format = "0.####";
                    cell.Value = ts.TotalSeconds;
                    break;
                case 2: // LOG10
                    cell.Style = new XLStyle(_XLBook);
                    cell.Style.Format = "0.000E+0";
                    cell.Value = ts.TotalSeconds;
                    break;
            }
        }

        /// <summary>
        /// Gives the cell a new style on each call, so its format is set independently of
        /// neighbouring cells. exp chooses four-digit scientific notation; otherwise three fixed
        /// decimals are used, so 25.4 shows as 25.400.
        /// </summary>
        void SetDoubleValue(XLCell cell, double value, bool exp)
        {
            cell.Style = new XLStyle(_XLBook);
            if (exp)
            {
                cell.Style.Format = "0.0000E+0";
            }
            else
            {
                cell.Style.Format = "0.000";
            }
            cell.Value = value;
        }

        /// <summary>
        /// Eff. DataSheet를 추가한다.
        /// </summary>
        /// <param name="name">Sheet 이름</param>
        /// <returns></returns>
        public int AddNewDataSheet(string name)
        {
            // Works like AddNewInfoSheet but for a data sheet: it claims the sheet at _Sheet,
            // names it and writes the title row for General or Cycle. That leaves _DataRowIndex at
            // 1 for the indexed WriteData. EIS and other formats get no titles, but row 0 is still
            // skipped. If anything throws, _Sheet is not advanced and the previous index is
            // returned.
            XLSheet sheet = null;
            try
            {
                if (_XLBook.Sheets.Count > _Sheet)
                {
                    sheet = _XLBook.Sheets[_Sheet];
                }
                else
                {
                    sheet = _XLBook.Sheets.Add();
                }
                sheet.Name = name;
                // Same default width as the rolling data sheets.
                sheet.DefaultColumnWidth = 1500;
                _DataRowIndex = 0; ;

                if (_DataFormat == DataFile.eDataFormat.General)
                {
                    for (int i = 0; i < _ColGenList.Count; i++)
                    {
                        sheet[_DataRowIndex, i].Value = _ColGenList[i];
                    }
                }
                else if (_DataFormat == DataFile.eDataFormat.Cycle)
                {
                    for (int i = 0; i < _ColCycList.Count; i++)
                    {
                        sheet[_DataRowIndex, i].Value = _ColCycList[i];
                    }
                }
                _DataRowIndex++;
                _Sheet++;

            }
            catch (Exception ex)
            {

            }
            return _Sheet - 1;
        }

        /// <summary>
        /// 지정한 Sheet Index에 Eff. Data를 Write한다.
        /// </summary>
        /// <param name="sheet">Sheet 인덱스</param>
        /// <param name="dataArray">Data</param>
        /// <param name="timeformat">Time format</param>
        /// <returns></returns>
        public bool WriteData(int sheet, object[] dataArray, int timeformat)
        {
            try
            {
                // Writes one record into the sheet at the given index, usually one returned by
                // AddNewDataSheet, at the shared _DataRowIndex. It writes no titles and has no
                // row-limit split. An index beyond the book's sheets throws inside the try, and
                // the method returns false.
                XLSheet xlsheet = _XLBook.Sheets[sheet];
                string msg = string.Empty;
                if (_DataFormat == DataFile.eDataFormat.General)
                {
                    int cnt = dataArray.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        // In this General branch every double uses scientific notation;
                        // temperature gets no two-decimal exception as it does in the rolling
                        // overload.
                        if (dataArray[i] is double)
                        {
                            xlsheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                            xlsheet[_DataRowIndex, i].Style.Format = "0.0000E+0";
                        }
                        if (dataArray[i] is TimeSpan)
                        {
                            // As in the rolling overload, TimeSpans are converted in place in the
                            // caller's array, and a timeformat outside 0 to 2 leaves the TimeSpan
                            // as written.
                            TimeSpan ts = (TimeSpan)dataArray[i];
                            xlsheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                            switch (timeformat)
                            {
                                case 0: // HMS
                                    xlsheet[_DataRowIndex, i].Style.Format = "@";
                                    dataArray[i] = CoTypeString.TimeToStringII(ts);
                                    break;
                                case 1: // SEC
                                    xlsheet[_DataRowIndex, i].Style.Format = "0.####";
                                    dataArray[i] = ts.TotalSeconds;
                                    break;
                                case 2: // LOG10
                                    xlsheet[_DataRowIndex, i].Style.Format = "0.000E+0";
                                    dataArray[i] = ts.TotalSeconds;
                                    break;
                            }
                        }

                        xlsheet[_DataRowIndex, i].Value = dataArray[i];
                    }
                }
                else if (_DataFormat == DataFile.eDataFormat.Cycle)
                {
                    int cnt = dataArray.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        if (dataArray[i] is double)
                        {
                            // Positions 8 and 9 are the efficiency columns, shown with three
                            // decimals as in the rolling Cycle branch.
                            if (i != 8 && i != 9) //Effi
                            {
                                xlsheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                xlsheet[_DataRowIndex, i].Style.Format = "0.0000E+0";
                            }
                            else
                            {
                                xlsheet[_DataRowIndex, i].Style = new XLStyle(_XLBook);
                                xlsheet[_DataRowIndex, i].Style.Format = "0.000";
                            }
                        }

                        xlsheet[_DataRowIndex, i].Value = dataArray[i];
                    }
                }
                // Advances for every format. For EIS or any other format, no cells were written
                // for this row.
                _DataRowIndex++;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the whole book to the path given to Create. On success errmsg is empty. Any
        /// exception is caught, its message goes into errmsg, and false is returned.
        /// </summary>
        public bool Save(out string errmsg)
        {
            errmsg = string.Empty;
            try
            {
                _XLBook.Save(_FileName);
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }
            return true;
        }
    }
}
