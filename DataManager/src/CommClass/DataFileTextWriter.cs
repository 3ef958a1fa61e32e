/*
 * Writes test records as a text report for general, cycle or EIS data: a title block, labelled
 * test details, a column-name row and one delimited row per record. Create opens the file and
 * fixes the separator. A WriteHeader or WriteColumn call then writes the header, the WriteData
 * overloads append rows, and Close flushes and releases the stream, so every write needs a
 * successful Create first. The stream, the separator text and the current report type are instance
 * state shared by these calls; the bool WriteHeader overloads store the type that CreateInforArray
 * and WriteData(string[]) later read. Column names come from static English or _Kor arrays in Ah
 * or C units, and widths come from dash arrays or from name lengths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using CommonLib;
using WbcsFile.Sequence;
using WbcsFile.Data;
using System.IO;
using WbcsFile.Sequence.Schedule;

namespace DataManager.CommClass
{
    /// <summary>
    /// Holds one output stream at a time. Create, the WriteHeader, WriteColumn, WriteData and
    /// WriteLine methods catch their own exceptions and report failure by a false or nonzero
    /// return; some of them also leave the exception text in LastErrorMessage.
    /// </summary>
    public class DataFileTextWriter
    {
        #region 데이터 멤버

        /// <summary>
        /// Set by Create and used by every write. Until Create succeeds it is null, so an earlier
        /// write fails with a NullReferenceException, which that method catches and reports as
        /// failure.
        /// </summary>
        private StreamWriter _StreamWriter = null;
        /// <summary>
        /// The actual separator text, taken from _DelimiterArray by Create. Several writers compare
        /// it with "," to decide whether to frame the header with dash rows and whether to pad
        /// fields.
        /// </summary>
        private string _Delimeter = null;
        /// <summary>
        /// Report type read by CreateInforArray to pick the title and by WriteData(string[]) to
        /// pick column widths. It is set by the second constructor or overwritten by either bool
        /// WriteHeader overload.
        /// </summary>
        private DataFile.eDataFormat _dataFormat;
        /// <summary>
        /// When true, WriteData(string[]) measures its widths from the coulomb (Ex) name arrays
        /// instead of the Ah arrays. In this class only the constructors assign it.
        /// </summary>
        private bool _UnitC        = false;

        /// <summary>
        /// When true, WriteData(eDataFormat, string[]) writes values unpadded. The second
        /// constructor never assigns it, so it stays false there.
        /// </summary>
        public bool _RemoveBlank = false;

        //파일의 첫 부분 헤더에 표시될 그룹별 열이름들
        public string[] _ColGeneralLine = new string[]
        { 
            "--------------",  "--------------", "--------------", "--------------", "--------------", "--------------", "--------------", 
            "--------------",  "--------------", "--------------", "--------------", "--------------", "--------------", "--------------", 
            "--------------",  "--------------", "--------------", "--------------", "--------------", "--------------", "--------------", 
            "--------------"
        };
        /// <summary>
        /// Dash segments for EIS headers: 23 entries of 15 dashes, one for each name in
        /// _ColEisArray, whose entries are also 15 characters wide.
        /// </summary>
        public string[] _ColEisLine = new string[]
        { 
            "---------------",  "---------------", "---------------", "---------------", "---------------", "---------------", "---------------", 
            "---------------",  "---------------", "---------------", "---------------", "---------------", "---------------", "---------------", 
            "---------------",  "---------------", "---------------", "---------------", "---------------", "---------------", "---------------", 
            "---------------",  "---------------"
        };
        /// <summary>
        /// 19 entries, one per cycle title: 6 characters for the index, 20 for entries 12 and 14
        /// (zero-based), and 14 for the rest.
        /// </summary>
        public string[] _ColCycleLine = new string[]
        { 
            "------", "--------------", "--------------", "--------------", "--------------", "--------------", "--------------",   
            "--------------", "--------------", "--------------", "--------------", "--------------", "--------------------", "--------------",  
            "--------------------", "--------------", "--------------", "--------------", "--------------"
        };

        /// <summary>
        /// Create indexes this array with the integer value of DataFile.eDelimiter: 0 is tab, 1 is
        /// comma and 2 is space. The enum order and this order must stay in step.
        /// </summary>
        public string[] _DelimiterArray = new string[]{"\t","," ," "};
        /// <summary>
        /// These are the active name arrays for the header writers. They default to the English
        /// Ah-unit static arrays and are replaced by GenColLanguage or the write-only properties.
        /// Each one must be no longer than its matching dash array; otherwise the header loop reads
        /// past the dash array and WriteHeader returns false.
        /// </summary>
        private string[] _ColumnGeneral = _ColGeneralArray;
        private string[] _ColumnCycle   = _ColCycleArray;
        private string[] _ColumnEis     = _ColEisArray;

        private List<string> _ColGenList = new List<string>();
        private List<string> _ColCycList = new List<string>();
        private List<string> _ColEisList = new List<string>();

        /// <summary>
        /// Holds exception text from the int-returning Create, WriteHeader(DataHeaderValues) and
        /// both int WriteData overloads. The bool methods and WriteColumn never write it, so after
        /// their failures it may still hold an older message.
        /// </summary>
        public string LastErrorMessage = string.Empty;
        #endregion

        #region 속성
        /// <summary>
        /// Stores the caller's array reference directly. Each entry is written as a header name
        /// exactly as given, including any trailing spaces.
        /// </summary>
        public string[] ColumnGeneral { set { _ColumnGeneral = value; } }
        public string[] ColumnCycle { set { _ColumnCycle = value; } }
        public string[] ColumnEis { set { _ColumnEis = value; } }
        #endregion

        /// <summary>
        /// Sets the unit flag and the padding choice only. The report type keeps the enum's default
        /// value until a bool WriteHeader assigns one, which matters for
        /// WriteHeader(DataHeaderValues) and WriteData(string[]).
        /// </summary>
        public DataFileTextWriter(bool unitC, bool removeblank = false)
        {
            _UnitC = unitC;
            _RemoveBlank = removeblank;
        }

        /// <summary>
        /// Fixes the report type up front, so WriteHeader(DataHeaderValues) gets the right title
        /// without a prior bool WriteHeader call. _RemoveBlank stays false, so
        /// WriteData(eDataFormat, string[]) always pads.
        /// </summary>
        public DataFileTextWriter(bool unitC, DataFile.eDataFormat dataFormat)
        {
            _UnitC = unitC;
            _dataFormat = dataFormat;
        }

        /// <summary>
        /// Opens the output file and first creates its folder if it is missing. FileMode.Create
        /// truncates an existing file, and FileShare.Read lets other readers open it while it is
        /// being written. Returns false with the exception text in errmsg; on success errmsg is
        /// empty.
        /// </summary>
        public bool Create(string filename, DataFile.eDelimiter delimiter, out string errmsg)
        {
            errmsg = string.Empty;
            try
            {
                //파일이 들어갈 폴더가 유효하지 않으면 만들어줌.
                if (!Directory.Exists(Path.GetDirectoryName(filename)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                }

                FileStream fs = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
                // Encoding.Default is also the encoding SubStringWidthPad counts bytes in, so byte
                // widths are measured in the encoding the file is actually written in.
                _StreamWriter = new StreamWriter(fs, Encoding.Default);
                // An enum value outside 0..2 throws here, after the file is already open, and is
                // reported like any other failure.
                _Delimeter = _DelimiterArray[(int)delimiter];
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same steps as the bool overload. Failure returns
        /// Define.ERR_TXTFILEWRITER_CREATE with the text in LastErrorMessage, and success returns
        /// 0.
        /// </summary>
        public int Create(string filename, DataFile.eDelimiter delimiter)
        {
            try
            {
                //파일이 들어갈 폴더가 유효하지 않으면 만들어줌.
                if (!Directory.Exists(Path.GetDirectoryName(filename)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                }

                FileStream fs = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read);
                _StreamWriter = new StreamWriter(fs, Encoding.Default);
                _Delimeter = _DelimiterArray[(int)delimiter];
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return Define.ERR_TXTFILEWRITER_CREATE;
            }

            return 0;
        }

        /// <summary>
        /// Builds the title block and ten "  * label : value" lines as strings without writing
        /// them; WriteHeader(DataHeaderValues) writes them. Unlike the bool WriteHeader overloads,
        /// it never branches on dhv.Format. It always fills last status, pause time and step count,
        /// and it uses dhv.GetTimeString() for the duration. dhv must not be null.
        /// </summary>
        private string[] CreateInforArray(DataHeaderValues dhv)
        {
            List<string> returnStrs = new List<string>();

            string reportstr = string.Empty;

            // The title follows _dataFormat. Any other value leaves reportstr empty, which also
            // makes both dash rules empty.
            if (_dataFormat == DataFile.eDataFormat.GENERAL)
            {
                reportstr = DataManager.Properties.Resources.General_Data_Report;
            }
            else if (_dataFormat == DataFile.eDataFormat.CYCLE)
            {
                reportstr = DataManager.Properties.Resources.Cycle_Data_Report;
            }
            else if (_dataFormat == DataFile.eDataFormat.EIS)
            {
                reportstr = DataManager.Properties.Resources.EIS_Data_Report;
            }

            SeqDataSet sds = dhv.seqDataSet;
            // First() needs at least one SeqData and throws InvalidOperationException on an empty
            // list; the caller turns that into its error code. The first entry supplies the report
            // (tester, product, memo) and the schedule data.
            SeqData sdata = sds.SeqDataList.First();
            TestReport treport = sds.SeqDataList.First().Report;

            //처음 파일을 로딩할 때에는 아래의 값을 데이터 파일 헤더에서
            //읽을 수 없음.

            string DataFileName, TestDateNDuration, LastStatus, PausedTime, DataCount;
            string Tester, ProductID, Memo, SchFileName, StepCount;
            DataFileName = dhv.FileName;
            TestDateNDuration = dhv.GetTimeString();
            LastStatus = dhv.GetLastStatusString(true);
            PausedTime = dhv.GetPauseTimeString();
            DataCount = dhv.DataCount.ToString();

            Tester = treport.Name;
            ProductID = treport.ProductInfo;
            Memo = treport.Memo;
            SchFileName = sds.FileName;
            // Without schedule data the step count is written as "0" rather than left blank.
            StepCount = sdata.SchData == null ? "0" : sdata.SchData.SchStepList.Count.ToString();

            // The dash rule takes its length from CoTypeString.GetStringByteLength of the title,
            // not from the character count that the bool WriteHeader overloads use for their '='
            // rule.
            int repotStrPadding = CoTypeString.GetStringByteLength(reportstr);

            string hyphon = string.Empty;
            hyphon = hyphon.PadRight(repotStrPadding, '-');

            returnStrs.Add(hyphon);
            returnStrs.Add(reportstr);
            returnStrs.Add(hyphon);
            returnStrs.Add("");
            // Each line has the form "  * label : value", where the label is a localized resource
            // string. A null value formats as empty text, so a missing memo still produces the
            // label.
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Test_Data_File, DataFileName));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Test_Duration, TestDateNDuration));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Test_LastStatus, LastStatus));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Test_PausedTime, PausedTime));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Data_Count, DataCount));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Tester, Tester));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Product_No_d, ProductID));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Memo, Memo));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Schedule_File_Name, SchFileName));
            returnStrs.Add(string.Format("  * {0} : {1}", DataManager.Properties.Resources.Step_Count, StepCount));

            return returnStrs.ToArray();
        }

        /// <summary>
        /// Writes the whole header for one report type in this order: '=' rule, title, rule, blank
        /// line, ten label-value lines, blank line, then the column-name row. It also stores edf
        /// for later WriteData(string[]) calls. Any failure, including a null stream or an empty
        /// sequence list, is caught and returns false without touching LastErrorMessage.
        /// </summary>
        public bool WriteHeader(DataFile.eDataFormat edf, DataHeaderValues dhv)
        {
            try
            {
                string reportstr = string.Empty;
                // The format is stored before anything else can fail, so even a header that later
                // returns false changes the widths WriteData(string[]) will use.
                _dataFormat = edf;
                if (edf == DataFile.eDataFormat.GENERAL)
                {
                    reportstr = DataManager.Properties.Resources.General_Data_Report;
                }
                else if (edf == DataFile.eDataFormat.CYCLE)
                {
                    reportstr = DataManager.Properties.Resources.Cycle_Data_Report;
                }
                else if (edf == DataFile.eDataFormat.EIS)
                {
                    reportstr = DataManager.Properties.Resources.EIS_Data_Report;
                }

                string hyphon = string.Empty;
                // The rule has one '=' for each character of the title; a 16-character title gives
                // 16 '=' signs. An unknown edf leaves both the title and the rule empty.
                for (int i = 0; i < reportstr.Length; i++)
                {
                    hyphon += "=";
                }

                string DataFileName, DateNDuration, LastStatus, PausedTime, DataCount, Tester, ProductID, Memo, SchFileName, StepCount;

                DataFileName = string.Empty;
                DateNDuration = string.Empty;
                LastStatus = string.Empty;
                PausedTime = string.Empty;
                // Every field starts empty, so a null dhv still produces all ten labels with blank
                // values. In that case DataCount is blank too.
                DataCount = dhv != null ? dhv.DataCount.ToString() : string.Empty;
                Tester = string.Empty;
                ProductID = string.Empty;
                Memo = string.Empty;
                SchFileName = string.Empty;
                StepCount = string.Empty;

                if (dhv != null)
                {
                    SeqDataSet sds = dhv.seqDataSet;
                    SeqData sdata = sds.SeqDataList.First();

                    // Which values are filled depends on the source format. GPACK takes
                    // dhv.GetTimeString() and product info but leaves status, pause time and step
                    // count blank. SDC also leaves product blank and puts dhv.OrderNo in the
                    // schedule-file field. Every other format writes the start time alone, plus
                    // status, pause time and, when schedule data exists, the step count.
                    if (dhv.Format == DataFile.eFormat.GPACK)
                    {
                        DataFileName = dhv.FileName;
                        DateNDuration = dhv.GetTimeString();
                        Tester = sdata.Report.Name;
                        ProductID = sdata.Report.ProductInfo == null ? "" : sdata.Report.ProductInfo;
                        Memo = sdata.Report.Memo;
                        SchFileName = sds.FileName;
                    }
                    else if (dhv.Format == DataFile.eFormat.SDC)
                    {
                        DataFileName = dhv.FileName;
                        DateNDuration = dhv.GetTimeString();
                        Tester = sdata.Report.Name;
                        Memo = sdata.Report.Memo;
                        SchFileName = dhv.OrderNo;
                    }
                  
                    else
                    {
                        DataFileName = dhv.FileName;
                        // In a custom format string, '/' and ':' are replaced by the current
                        // culture's date and time separators, so the separators shown can vary
                        // with the machine's locale.
                        DateNDuration = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        LastStatus = dhv.GetLastStatusString(true);
                        PausedTime = dhv.GetPauseTimeString();
                        Tester = sdata.Report.Name;
                        ProductID = sdata.Report.ProductInfo == null ? "" : sdata.Report.ProductInfo;
                        Memo = sdata.Report.Memo;
                        SchFileName = sds.FileName;

                        if (sdata.SchData != null)
                        {
                            StepCount = sdata.SchData.SchStepList.Count.ToString();
                        }
                    }

                }

                // All values are gathered before the first write. A failure while reading dhv
                // therefore leaves nothing of this header in the file, while a failure from here
                // on leaves a partial header.
                _StreamWriter.WriteLine(hyphon);
                _StreamWriter.WriteLine(reportstr);
                _StreamWriter.WriteLine(hyphon);
                _StreamWriter.WriteLine("");

                // The format puts the label ({1}) before the value ({0}), giving "label : value"
                // without the leading bullet that CreateInforArray adds.
                _StreamWriter.WriteLine(string.Format("{1} : {0}", DataFileName, DataManager.Properties.Resources.Test_Data_File));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", DateNDuration, DataManager.Properties.Resources.Test_Duration));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", LastStatus, DataManager.Properties.Resources.Test_LastStatus));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", PausedTime, DataManager.Properties.Resources.Test_PausedTime));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", DataCount, DataManager.Properties.Resources.Data_Count));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", Tester, DataManager.Properties.Resources.Tester));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", ProductID, DataManager.Properties.Resources.Product_No_d));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", Memo, DataManager.Properties.Resources.Memo));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", SchFileName, DataManager.Properties.Resources.Schedule_File_Name));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", StepCount, DataManager.Properties.Resources.Step_Count));
                _StreamWriter.WriteLine("");

                string colStr = string.Empty;
                string lineStr = string.Empty;
                // Builds the name row and the dash row together, pairing dash segment i with name
                // i. Every name except the last is followed by the separator, so three
                // tab-separated names give "A\tB\tC", and the dash row is joined the same way.
                if (edf == DataFile.eDataFormat.GENERAL)
                {
                    for (int i = 0; i < _ColumnGeneral.Length; i++)
                    {
                        if (i < _ColumnGeneral.Length - 1)
                        {
                            colStr += string.Format("{0}{1}", _ColumnGeneral[i], _Delimeter);
                            lineStr += string.Format("{0}{1}", _ColGeneralLine[i], _Delimeter);
                        }
                        else
                        {
                            colStr += string.Format("{0}", _ColumnGeneral[i]);
                            lineStr += string.Format("{0}", _ColGeneralLine[i]);
                        }
                    }
                }
                else if (edf == DataFile.eDataFormat.CYCLE)
                {
                    for (int i = 0; i < _ColumnCycle.Length; i++)
                    {
                        if (i < _ColumnCycle.Length - 1)
                        {
                            colStr += string.Format("{0}{1}", _ColumnCycle[i], _Delimeter);
                            lineStr += string.Format("{0}{1}", _ColCycleLine[i], _Delimeter);
                        }
                        else
                        {
                            colStr += string.Format("{0}", _ColumnCycle[i]);
                            lineStr += string.Format("{0}", _ColCycleLine[i]);
                        }
                    }
                }
                else if (edf == DataFile.eDataFormat.EIS)
                {
                    for (int i = 0; i < _ColumnEis.Length; i++)
                    {
                        if (i < _ColumnEis.Length - 1)
                        {
                            colStr += string.Format("{0}{1}", _ColumnEis[i], _Delimeter);
                            lineStr += string.Format("{0}{1}", _ColEisLine[i], _Delimeter);
                        }
                        else
                        {
                            colStr += string.Format("{0}", _ColumnEis[i]);
                            lineStr += string.Format("{0}", _ColEisLine[i]);
                        }
                    }
                }

                // Dash rows frame the name row above and below only for tab or space output. A
                // comma file gets the single name row, so its header stays one CSV line.
                if (_Delimeter != ",")
                {
                    _StreamWriter.WriteLine(lineStr);
                }
                _StreamWriter.WriteLine(colStr);
                if (_Delimeter != ",")
                {
                    _StreamWriter.WriteLine(lineStr);
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        //파일 가져오기 기능이 구현되면서 추가되는 헤더 작성 메소드
        public bool WriteHeader(DataFile.eDataFormat edf, DataHeaderValues dhv, DataHeader dataheader, DataFileTail tail, long dataCount)
        {
            // This overload takes the row count from dataCount and adds an end time from tail or
            // dataheader to the duration text. It omits the last-status and pause-time lines,
            // writing eight label lines instead of ten. Otherwise it writes the same layout and
            // stores edf the same way, and it returns false on any failure.
            try
            {
                string reportstr = string.Empty;
                // Stored first so that later WriteData(string[]) calls use the widths that match
                // this header.
                _dataFormat = edf;
                if (edf == DataFile.eDataFormat.GENERAL)
                {
                    reportstr = DataManager.Properties.Resources.General_Data_Report;
                }
                else if (edf == DataFile.eDataFormat.CYCLE)
                {
                    reportstr = DataManager.Properties.Resources.Cycle_Data_Report;
                }
                else if (edf == DataFile.eDataFormat.EIS)
                {
                    reportstr = DataManager.Properties.Resources.EIS_Data_Report;
                }

                string hyphon = string.Empty;
                for (int i = 0; i < reportstr.Length; i++)
                {
                    hyphon += "=";
                }


                string DataFileName, DateNDuration, DataCount, Tester, ProductID, Memo, SchFileName, StepCount;

                DataFileName = string.Empty;
                DateNDuration = string.Empty;
                // The count comes from the dataCount argument rather than dhv.DataCount, and it is
                // written even when dhv is null.
                DataCount = dataCount.ToString();
                Tester = string.Empty;
                ProductID = string.Empty;
                Memo = string.Empty;
                SchFileName = string.Empty;
                StepCount = string.Empty;

                if (dhv != null)
                {
                    SeqDataSet sds = dhv.seqDataSet;
                    SeqData sdata = sds.SeqDataList.First();

                    // All three branches here use the formatted start time, unlike the GPACK and
                    // SDC branches of the other overload, so the end time appended below reads as
                    // "start ~ end".
                    if (dhv.Format == DataFile.eFormat.GPACK)
                    {
                        DataFileName = dhv.FileName;
                        DateNDuration = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        Tester = sdata.Report.Name;
                        ProductID = sdata.Report.ProductInfo == null ? "" : sdata.Report.ProductInfo;
                        Memo = sdata.Report.Memo;
                        SchFileName = sds.FileName;
                    }
                    else if (dhv.Format == DataFile.eFormat.SDC)
                    {
                        DataFileName = dhv.FileName;
                        DateNDuration = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        Tester = sdata.Report.Name;
                        Memo = sdata.Report.Memo;
                        SchFileName = dhv.OrderNo;
                    }
                    else
                    {
                        DataFileName = dhv.FileName;
                        DateNDuration = dhv.StartTime.ToString("yyyy/MM/dd HH:mm:ss");
                        Tester = sdata.Report.Name;
                        ProductID = sdata.Report.ProductInfo == null ? "" : sdata.Report.ProductInfo;
                        Memo = sdata.Report.Memo;
                        SchFileName = sds.FileName;

                        // The step count is filled only for formats other than GPACK and SDC, and
                        // only when the first SeqData has schedule data.
                        if (sdata.SchData != null)
                        {
                            StepCount = sdata.SchData.SchStepList.Count.ToString();
                        }
                    }

                }

                // The tail's end time takes priority. Otherwise a positive dataheader.EndTime is
                // used, and zero or a negative value adds nothing, leaving just the start. With
                // dhv null the duration line begins with " ~ ".
                if (tail != null)
                {
                    DateNDuration += string.Format(" ~ {0}", tail.EndTime.ToString("yyyy/MM/dd HH:mm:ss"));
                }
                else if (dataheader != null)
                {
                    if (dataheader.EndTime > 0)
                    {
                        // new DateTime(long) reads the value as 100-nanosecond ticks counted from
                        // DateTime.MinValue. A value beyond DateTime.MaxValue.Ticks throws, and
                        // the whole header then returns false.
                        DateTime enddt = new DateTime(dataheader.EndTime);

                        DateNDuration += string.Format(" ~ {0}", enddt.ToString("yyyy/MM/dd HH:mm:ss"));
                    }
                }
                _StreamWriter.WriteLine(hyphon);
                _StreamWriter.WriteLine(reportstr);
                _StreamWriter.WriteLine(hyphon);
                _StreamWriter.WriteLine("");

                _StreamWriter.WriteLine(string.Format("{1} : {0}", DataFileName, DataManager.Properties.Resources.Test_Data_File));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", DateNDuration, DataManager.Properties.Resources.Test_Duration));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", DataCount, DataManager.Properties.Resources.Data_Count));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", Tester, DataManager.Properties.Resources.Tester));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", ProductID, DataManager.Properties.Resources.Product_No_d));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", Memo, DataManager.Properties.Resources.Memo));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", SchFileName, DataManager.Properties.Resources.Schedule_File_Name));
                _StreamWriter.WriteLine(string.Format("{1} : {0}", StepCount, DataManager.Properties.Resources.Step_Count));
                _StreamWriter.WriteLine("");

                // Column rows are built exactly as in the two-argument overload, so the same
                // length rule between name arrays and dash arrays applies.
                string colStr = string.Empty;
                string lineStr = string.Empty;
                if (edf == DataFile.eDataFormat.GENERAL)
                {
                    for (int i = 0; i < _ColumnGeneral.Length; i++)
                    {
                        if (i < _ColumnGeneral.Length - 1)
                        {
                            colStr += string.Format("{0}{1}", _ColumnGeneral[i], _Delimeter);
                            lineStr += string.Format("{0}{1}", _ColGeneralLine[i], _Delimeter);
                        }
                        else
                        {
                            colStr += string.Format("{0}", _ColumnGeneral[i]);
                            lineStr += string.Format("{0}", _ColGeneralLine[i]);
                        }
                    }
                }
                else if (edf == DataFile.eDataFormat.CYCLE)
                {
                    for (int i = 0; i < _ColumnCycle.Length; i++)
                    {
                        if (i < _ColumnCycle.Length - 1)
                        {
                            colStr += string.Format("{0}{1}", _ColumnCycle[i], _Delimeter);
                            lineStr += string.Format("{0}{1}", _ColCycleLine[i], _Delimeter);
                        }
                        else
                        {
                            colStr += string.Format("{0}", _ColumnCycle[i]);
                            lineStr += string.Format("{0}", _ColCycleLine[i]);
                        }
                    }
                }
                else if (edf == DataFile.eDataFormat.EIS)
                {
                    for (int i = 0; i < _ColumnEis.Length; i++)
                    {
                        if (i < _ColumnEis.Length - 1)
                        {
                            colStr += string.Format("{0}{1}", _ColumnEis[i], _Delimeter);
                            lineStr += string.Format("{0}{1}", _ColEisLine[i], _Delimeter);
                        }
                        else
                        {
                            colStr += string.Format("{0}", _ColumnEis[i]);
                            lineStr += string.Format("{0}", _ColEisLine[i]);
                        }
                    }
                }

                // The framing rule is the same as before: dash rows appear only when the separator
                // is not a comma.
                if (_Delimeter != ",")
                {
                    _StreamWriter.WriteLine(lineStr);
                }
                _StreamWriter.WriteLine(colStr);
                if (_Delimeter != ",")
                {
                    _StreamWriter.WriteLine(lineStr);
                }
            }
            catch(Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes only the CreateInforArray lines plus one blank line, with no column row, so it is
        /// normally followed by WriteColumn. The title follows _dataFormat, so either construct
        /// with a data format or call a bool WriteHeader first. Failure returns
        /// Define.ERR_TXTFILEWRITER_WRHEADER with the text in LastErrorMessage.
        /// </summary>
        public int WriteHeader(DataHeaderValues dhv)
        {
            string[] infoArr;

            try
            {
                // All lines are built before any is written, so an error in dhv leaves the file
                // untouched.
                infoArr = CreateInforArray(dhv);

                foreach (string infoStr in infoArr)
                {
                    _StreamWriter.WriteLine(infoStr);
                }

                _StreamWriter.WriteLine(string.Empty);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return Define.ERR_TXTFILEWRITER_WRHEADER;
            }

            return 0;
        }

        /// <summary>
        /// Writes the column-name row from the names DataConvSet reports as enabled, framed by dash
        /// rows unless the separator is a comma. Widths are fixed by record type: 14 for general
        /// and EIS, 16 for cycle. Failure returns Define.ERR_TXTFILEWRITER_WRCOLUMN without
        /// touching LastErrorMessage.
        /// </summary>
        public int WriteColumn(DataFile.eDataFormat edf, DataConvSet dcs)
        {
            try
            {
                //데이터칼럼값은 _Delimeter를 사용하여 String하나로 만들어서.. 한줄씩 쓴다.
                string colStr = string.Empty;
                string lineStr = string.Empty;
                string str = string.Empty;
                if (edf == DataFile.eDataFormat.GENERAL)
                {
                    string[] strarr = dcs.GetEnabledGenDataColArr();
                    int colWidth = 14;
                    string hyphon = string.Empty;
                    hyphon = hyphon.PadRight(colWidth, '-');
                    for (int i = 0; i < strarr.Length; i++ )
                    {
                        if (i < strarr.Length - 1)
                        {
                            // matchCnt is the gap between the GetStringByteLength count and the
                            // character count, which PadRight does not see. Subtracting it makes
                            // the padded name fill colWidth by that count. For a 4-character name
                            // counted as 6, matchCnt is 2 and the name is padded to 12 characters,
                            // which is 14 by the byte count.
                            int matchCnt = Math.Abs(CoTypeString.GetStringByteLength(strarr[i]) - strarr[i].Length);
                            // Comma output keeps names unpadded so the CSV fields carry no
                            // trailing spaces. A name already longer than the target is left as it
                            // is. If matchCnt exceeds colWidth, PadRight gets a negative width and
                            // throws, and the method returns its error code.
                            str = _Delimeter == "," ? strarr[i] : strarr[i].PadRight(colWidth - matchCnt);
                            colStr += string.Format("{0}{1}", str, _Delimeter);
                            // Each dash segment is exactly colWidth long regardless of the name,
                            // so wide names stick out past their segment.
                            lineStr += string.Format("{0}{1}", hyphon, _Delimeter);
                        }
                        else
                        {
                            int matchCnt = Math.Abs(CoTypeString.GetStringByteLength(strarr[i]) - strarr[i].Length);
                            str = _Delimeter == "," ? strarr[i] : strarr[i].PadRight(colWidth - matchCnt);
                            colStr += string.Format("{0}", str);
                            lineStr += string.Format("{0}", hyphon);
                        }
                    }
                }
                else if (edf == DataFile.eDataFormat.CYCLE)
                {
                    string[] strarr = dcs.GetEnabledCycDataColArr();
                    // Cycle columns are 16 wide, two more than general and EIS. This matches the
                    // 16-wide padding WriteData(int, ...) applies to cycle rows.
                    int colWidth = 16;
                    string hyphon = string.Empty;
                    hyphon = hyphon.PadRight(colWidth, '-');
                    for (int i = 0; i < strarr.Length; i++)
                    {
                        if (i < strarr.Length - 1)
                        {
                            int matchCnt = Math.Abs(CoTypeString.GetStringByteLength(strarr[i]) - strarr[i].Length);
                            str = _Delimeter == "," ? strarr[i] : strarr[i].PadRight(colWidth - matchCnt);
                            colStr += string.Format("{0}{1}", str, _Delimeter);
                            lineStr += string.Format("{0}{1}", hyphon, _Delimeter);
                        }
                        else
                        {
                            int matchCnt = Math.Abs(CoTypeString.GetStringByteLength(strarr[i]) - strarr[i].Length);
                            str = _Delimeter == "," ? strarr[i] : strarr[i].PadRight(colWidth - matchCnt);
                            colStr += string.Format("{0}", str);
                            lineStr += string.Format("{0}", hyphon);
                        }
                    }
                }
                else if (edf == DataFile.eDataFormat.EIS)
                {
                    string[] strarr = dcs.GetEnabledEisDataColArr();
                    int colWidth = 14;
                    string hyphon = string.Empty;
                    hyphon = hyphon.PadRight(colWidth, '-');
                    for (int i = 0; i < strarr.Length; i++)
                    {
                        if (i < strarr.Length - 1)
                        {
                            int matchCnt = Math.Abs(CoTypeString.GetStringByteLength(strarr[i]) - strarr[i].Length);
                            str = _Delimeter == "," ? strarr[i] : strarr[i].PadRight(colWidth - matchCnt);
                            colStr += string.Format("{0}{1}", str, _Delimeter);
                            lineStr += string.Format("{0}{1}", hyphon, _Delimeter);
                        }
                        else
                        {
                            int matchCnt = Math.Abs(CoTypeString.GetStringByteLength(strarr[i]) - strarr[i].Length);
                            str = _Delimeter == "," ? strarr[i] : strarr[i].PadRight(colWidth - matchCnt);
                            colStr += string.Format("{0}", str);
                            lineStr += string.Format("{0}", hyphon);
                        }
                    }
                }

                // As in WriteHeader, dash rows frame the name row only for tab or space
                // separators.
                if (_Delimeter != ",")
                {
                    _StreamWriter.WriteLine(lineStr);
                }

                _StreamWriter.WriteLine(colStr);
                if (_Delimeter != ",")
                {
                    _StreamWriter.WriteLine(lineStr);
                }
            }
            catch (Exception ex)
            {
                return Define.ERR_TXTFILEWRITER_WRCOLUMN;
            }

            return 0;
        }

        /// <summary>
        /// Joins one row of already formatted values and writes it as a line. Unless _RemoveBlank
        /// is set, value i is padded with spaces to the length of dash segment i for the given
        /// type: 14 for general, 15 for EIS, and 6, 14 or 20 for cycle. Longer values are never
        /// cut. More values than that dash array holds (22, 19 or 23) throw and return
        /// Define.ERR_TXTFILEWRITER_WRDATA.
        /// </summary>
        public int WriteData(DataFile.eDataFormat format, string[] dataArray)
        {
            try
            {
                string absStr = string.Empty;
                string abvStr = string.Empty;

                for (int i = 0; i < dataArray.Length; i++)
                {
                    if (format == DataFile.eDataFormat.GENERAL)
                    {
                        // Padding is applied even for comma output; only _RemoveBlank suppresses
                        // it. For example, "3.5" becomes "3.5" followed by 11 spaces. An unknown
                        // format appends nothing, and an empty line is written.
                        abvStr = _RemoveBlank ? dataArray[i] : dataArray[i].PadRight(_ColGeneralLine[i].Length);
                        if (i < dataArray.Length - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                    else if (format == DataFile.eDataFormat.CYCLE)
                    {
                        abvStr = _RemoveBlank ? dataArray[i] : dataArray[i].PadRight(_ColCycleLine[i].Length);

                        if (i < dataArray.Length - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                    else if (format == DataFile.eDataFormat.EIS)
                    {
                        abvStr = _RemoveBlank ? dataArray[i] : dataArray[i].PadRight(_ColEisLine[i].Length);

                        if (i < dataArray.Length - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                }

                _StreamWriter.WriteLine(absStr);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return Define.ERR_TXTFILEWRITER_WRDATA;
            }

            return 0;
        }

        #region 데이터를 단위를 변경해서 텍스트로 출력


        #region 단위변경
        /// <summary>
        /// Converts val with CoMath.UnitConv into the column's SI unit, multiplies by 3600 when
        /// unitC is set, then formats with InvariantCulture so the decimal mark is always '.'. A
        /// format with no case here, such as STRING, returns an empty string. Example: with unitC,
        /// a converted 0.5 becomes 1800; F3 gives "1800.000" and E5 gives "1.80000E+003".
        /// </summary>
        private string DoubleToString(double val, CoMath.eSiUnit unit, 
                                      DataColItem.eDataFormat format, bool unitC = false)
        {
            string ret = string.Empty;
            double retval = CoMath.UnitConv(val, unit);
            if (unitC)
            {
                // The factor 3600 rescales a per-hour quantity to a per-second one. This is how
                // the charge columns match the (C) labels of the Ex name arrays.
                retval = retval * 3600;
            }
            switch (format)
            {
                case DataColItem.eDataFormat.NUMBER: ret = string.Format(CultureInfo.InvariantCulture, "{0}", retval); break;
                case DataColItem.eDataFormat.EXPONENTIAL: ret = string.Format(CultureInfo.InvariantCulture, "{0:E5}", retval); break;
                case DataColItem.eDataFormat.F2TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F2}", retval); break;
                case DataColItem.eDataFormat.F3TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F3}", retval); break;
                case DataColItem.eDataFormat.F4TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F4}", retval); break;
                case DataColItem.eDataFormat.F5TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F5}", retval); break;
                default: break;
            }

            return ret;
        }

        /// <summary>
        /// Formats a time span for EIS columns. STRING gives days:hh:mm:ss.fff, so 1 day 2 h 3 min
        /// 4.005 s becomes "1:02:03:04.005". The numeric formats print TotalSeconds (93784.005 for
        /// the same span), with E3 here rather than the E5 used by DoubleToString. Any other format
        /// returns an empty string.
        /// </summary>
        private string TimeToString(TimeSpan ts, DataColItem.eDataFormat format)
        {
            string ret = string.Empty;
            switch (format)
            {
                case DataColItem.eDataFormat.STRING: ret = string.Format(CultureInfo.InvariantCulture, "{0}:{1:D2}:{2:D2}:{3:D2}.{4:D3}",
                                                       ts.Days, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds); break;
                case DataColItem.eDataFormat.NUMBER: ret = string.Format(CultureInfo.InvariantCulture, "{0}", ts.TotalSeconds); break;
                case DataColItem.eDataFormat.EXPONENTIAL: ret = string.Format(CultureInfo.InvariantCulture, "{0:E3}", ts.TotalSeconds); break;
                case DataColItem.eDataFormat.F2TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F2}", ts.TotalSeconds); break;
                case DataColItem.eDataFormat.F3TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F3}", ts.TotalSeconds); break;
                case DataColItem.eDataFormat.F4TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F4}", ts.TotalSeconds); break;
                case DataColItem.eDataFormat.F5TYPE: ret = string.Format(CultureInfo.InvariantCulture, "{0:F5}", ts.TotalSeconds); break;
                default: break;
            }
            return ret;
        }

        /// <summary>
        /// Formats one record from the enabled columns of dataConvSet and writes it as a line. The
        /// record's runtime type picks the column list: DcDataColList for UnitReportGeneralData,
        /// CycleDataColList for UnitReportCycleData and EisDataColList for UnitSMEisData. Fields
        /// appear in the list's order. Failure returns Define.ERR_TXTFILEWRITER_WRDATA with the
        /// text in LastErrorMessage.
        /// </summary>
        public int WriteData(int dataidx, object unitData, DataConvSet dataConvSet, 
                             DataFile.eDelimiter delimiter, Dictionary<int,object> irstep)
        {
            try
            {
                string absStr = string.Empty;
                string abvStr = string.Empty;
                if (unitData is UnitReportGeneralData)
                {
                    UnitReportGeneralData urgd = (UnitReportGeneralData)unitData;
                    List<string> strls = new List<string>();
                    foreach (DataColItem dci in dataConvSet.DcDataColList)
                    {
                        if (!dci.Enable)
                        {
                            continue;
                        }
                        switch (dci.ColumnID)
                        {
                            case DataColItem.eColumnId.INDEX:
                                // dataidx is zero-based, and the file shows it one greater, so
                                // record 0 appears as 1. Cycle and step numbers below are shifted
                                // by one in the same way.
                                strls.Add((dataidx + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.TESTTIME:
                                // General time columns follow the set-wide dataConvSet.TimeFormat
                                // through DataFile.GetTimeSpanString, whereas EIS times use each
                                // column's own DataFormat through TimeToString.
                                strls.Add(DataFile.GetTimeSpanString(urgd.TestTime, dataConvSet.TimeFormat));
                                break;
                            case DataColItem.eColumnId.CYCNO:
                                strls.Add((urgd.CycleNo + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.CYCTIME:
                                strls.Add(DataFile.GetTimeSpanString(urgd.CycleTime, dataConvSet.TimeFormat));
                                break;
                            case DataColItem.eColumnId.STEPNO:
                                strls.Add((urgd.StepNo + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.STEPTIME:
                                strls.Add(DataFile.GetTimeSpanString(urgd.StepTime, dataConvSet.TimeFormat));
                                break;
                            case DataColItem.eColumnId.AMPS:
                                strls.Add(DoubleToString(urgd.Current, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.VOLT:
                                strls.Add(DoubleToString(urgd.Voltage, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.IR:
                                // A NaN resistance is written as the literal text No Data instead
                                // of a number.
                                strls.Add((!Double.IsNaN(urgd.IR)) ? DoubleToString(urgd.IR, dci.SIUnit, dci.DataFormat) : "No Data");
                                break;
                            case DataColItem.eColumnId.AUX1:
                                strls.Add(DoubleToString(urgd.Auxs[0], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.AUX2:
                                strls.Add(DoubleToString(urgd.Auxs[1], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.AUX3:
                                strls.Add(DoubleToString(urgd.Auxs[2], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.VA1:
                                // The three derived voltages use only Voltage and Auxs[0]: V −
                                // Aux1, Aux1 − V and V + Aux1. With V = 4 and Aux1 = 1 they give
                                // 3, -3 and 5 before unit conversion.
                                strls.Add(DoubleToString(urgd.Voltage - urgd.Auxs[0], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.VA2:
                                strls.Add(DoubleToString(urgd.Auxs[0] - urgd.Voltage, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.VA3:
                            	strls.Add(DoubleToString(urgd.Voltage + urgd.Auxs[0], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.TEMP:
                                strls.Add(DoubleToString(urgd.Temperature, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.EOC:
                                strls.Add(DoubleToString(urgd.Ocp, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.POWER:
                                strls.Add(DoubleToString(urgd.Power, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.LOAD:
                                strls.Add(DoubleToString(urgd.Load, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.CHGQ:
                                // Charge columns pass dataConvSet.UnitC, not the _UnitC field, so
                                // the 3600 factor follows the conversion set given to this call.
                                strls.Add(DoubleToString(urgd.ChgQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.DCHGQ:
                                strls.Add(DoubleToString(urgd.DchgQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.ACCQ:
                                strls.Add(DoubleToString(urgd.AccQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.ABSQ:
                                strls.Add(DoubleToString(urgd.AbsQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.STEPQ:
                                strls.Add(DoubleToString(urgd.StepAbsQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.IRNG:
                                // Range is already text and is written as stored, with no unit
                                // conversion or number format.
                                strls.Add(urgd.Range);
                                break;
                                //string 2 enum , setting 할때는 데이터포맷 나눠줘야 된다. 
                            case DataColItem.eColumnId.CTRLMODE:
                                // The STRING format writes the enum member's name; any other
                                // format writes its integer value.
                                if (dci.DataFormat == DataColItem.eDataFormat.STRING)
                                {
                                    strls.Add(urgd.CtrlStatus.ToString());
                                }
                                else
                                {
                                    strls.Add(((int)urgd.CtrlStatus).ToString());
                                }
                                break;
                            case DataColItem.eColumnId.CTRLVALUE:
                                // The value is converted by CoMath.UnitConv and written with
                                // ToString(), so the DataFormat switch in DoubleToString does not
                                // apply to this column.
                                strls.Add(CoMath.UnitConv(urgd.CtrlValue, dci.SIUnit).ToString());
                                break;

                            // An enabled column id with no case here adds nothing, so that column
                            // has no field in the row.
                            default:
                                break;
                        }
                    }

                    // General fields are padded to 14 characters unless the delimiter argument is
                    // COMMA. This test reads the argument while the join uses _Delimeter from
                    // Create, so both must name the same separator.
                    int colWidth = 14;
                    for (int i = 0; i < strls.Count; i++)
                    {
                        abvStr = delimiter == DataFile.eDelimiter.COMMA ? strls[i] : strls[i].PadRight(colWidth); 
                        if (i < strls.Count - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                }
                else if (unitData is UnitReportCycleData)
                {
                    // Cycle fields are padded to 16, matching the cycle width in WriteColumn.
                    int colWidth = 16;
                    UnitReportCycleData urcd = (UnitReportCycleData)unitData;
                    List<string> strls = new List<string>();
                    foreach (DataColItem dci in dataConvSet.CycleDataColList)
                    {
                        if (!dci.Enable)
                        {
                            continue;
                        }
                        switch (dci.ColumnID)
                        {
                            // continue inside the switch moves on to the next column in the
                            // foreach, so enabled ABSQ and IRNG columns never appear in cycle
                            // rows.
                            case DataColItem.eColumnId.ABSQ:
                                continue;
                            case DataColItem.eColumnId.IRNG:
                                continue;
                            case DataColItem.eColumnId.INDEX:
                                strls.Add((dataidx + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.CYCNO:
                                strls.Add((urcd.CycleNo + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.CHGQ:
                                strls.Add(DoubleToString(urcd.ChgQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.DCHGQ:
                                strls.Add(DoubleToString(urcd.DChgQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.ACCQ:
                                strls.Add(DoubleToString(urcd.AccQ, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.CHGE:
                                // Energy, efficiency, voltage and ratio columns pass false and are
                                // never multiplied by 3600; only the charge columns follow UnitC.
                                strls.Add(DoubleToString(urcd.ChgEgy, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.DCHGE:
                                strls.Add(DoubleToString(urcd.DChgEgy, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.ACCE:
                                strls.Add(DoubleToString(urcd.AccEgy, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.CEFF:
                                strls.Add(DoubleToString(urcd.CoulEff, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.EEFF:
                                strls.Add(DoubleToString(urcd.EgyEff, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.MAXV:
                                strls.Add(DoubleToString(urcd.MaxV, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.CHGLASTV:
                                strls.Add(DoubleToString(urcd.ChgLastV, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.DCHGLASTV:
                                strls.Add(DoubleToString(urcd.DChgLastV, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.CHGQ_S:
                                strls.Add(DoubleToString(urcd.ChgQs, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.DCHGQ_S:
                                strls.Add(DoubleToString(urcd.DChgQs, dci.SIUnit, dci.DataFormat, dataConvSet.UnitC));
                                break;
                            case DataColItem.eColumnId.CHQ_Q0:
                                strls.Add(DoubleToString(urcd.ChgQ_Q0, dci.SIUnit, dci.DataFormat, false));
                                break;
                            case DataColItem.eColumnId.DCHQ_Q0:
                                strls.Add(DoubleToString(urcd.DchgQ_Q0, dci.SIUnit, dci.DataFormat, false));
                                break;
                            default:
                                break;
                        }
                    }

                    for (int i = 0; i < strls.Count; i++)
                    {
                        abvStr = delimiter == DataFile.eDelimiter.COMMA ? strls[i] : strls[i].PadRight(colWidth);
                        if (i < strls.Count - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }


                }
                else if (unitData is WbcsFile.Data.SMData.UnitSMEisData)
                {
                    WbcsFile.Data.SMData.UnitSMEisData urgd = (WbcsFile.Data.SMData.UnitSMEisData)unitData;
                    List<string> strls = new List<string>();
                    foreach (DataColItem dci in dataConvSet.EisDataColList)
                    {
                        if (!dci.Enable)
                        {
                            continue;
                        }
                        switch (dci.ColumnID)
                        {
                            // These general-data columns have no EIS value and are skipped even
                            // when enabled.
                            case DataColItem.eColumnId.AMPS:
                            case DataColItem.eColumnId.VOLT:
                            case DataColItem.eColumnId.IR:
                            case DataColItem.eColumnId.VA1:
                            case DataColItem.eColumnId.VA2:
                            case DataColItem.eColumnId.VA3:
                                continue;
                            case DataColItem.eColumnId.INDEX:
                                strls.Add((dataidx + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.TESTTIME:
                                // EIS times go through TimeToString with the column's own format,
                                // not through dataConvSet.TimeFormat.
                                strls.Add(TimeToString(urgd.TestTime, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.FILENO:
                                strls.Add((urgd.FileNo + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.FILETIME:
                                strls.Add(TimeToString(urgd.FileTime, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.CYCNO:
                                strls.Add((urgd.CycleNo + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.CYCTIME:
                                strls.Add(TimeToString(urgd.CycleTime, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.STEPNO:
                                strls.Add((urgd.StepNo + 1).ToString(CultureInfo.InvariantCulture));
                                break;
                            case DataColItem.eColumnId.STEPTIME:
                                strls.Add(TimeToString(urgd.StepTime, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.FREQ:
                                strls.Add(DoubleToString(urgd.Frequency, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.ZRE:
                                strls.Add(DoubleToString(urgd.Zre, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.ZIM:
                                strls.Add(DoubleToString(urgd.Zim, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.ZMAG:
                                strls.Add(DoubleToString(urgd.Zmag, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.ZPH:
                                strls.Add(DoubleToString(urgd.ZPhase, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.VDC:
                                strls.Add(DoubleToString(urgd.Vdc, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.IDC:
                                strls.Add(DoubleToString(urgd.Idc, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.VAC:
                                strls.Add(DoubleToString(urgd.Vac, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.IAC:
                                strls.Add(DoubleToString(urgd.Iac, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.EOC:
                                strls.Add(DoubleToString(urgd.Eoc, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.TEMP:
                                strls.Add(DoubleToString(urgd.Temperature, dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.AUX1:
                                strls.Add(DoubleToString(urgd.Aux[0], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.AUX2:
                                strls.Add(DoubleToString(urgd.Aux[1], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.AUX3:
                                strls.Add(DoubleToString(urgd.Aux[2], dci.SIUnit, dci.DataFormat));
                                break;
                            case DataColItem.eColumnId.SETTING:
                                // The setting is written as stored text, without conversion.
                                strls.Add(urgd.Setting);
                                break;
                            default:
                                break;
                        }
                    }

                    // EIS fields are padded to 14 under the same COMMA test as general rows.
                    int colWidth = 14;
                    for (int i = 0; i < strls.Count; i++)
                    {
                        abvStr = delimiter == DataFile.eDelimiter.COMMA ? strls[i] : strls[i].PadRight(colWidth); 
                        if (i < strls.Count - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                }

                // An unrecognised record type reaches here with absStr still empty and writes a
                // blank line.
                _StreamWriter.WriteLine(absStr);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return Define.ERR_TXTFILEWRITER_WRDATA;
            }

            return 0;

        }
        #endregion

        #region 헤더 언어변경
        /// <summary>
        /// Selects the English (langidx 0) or _Kor (langidx 1) name arrays for general and cycle
        /// headers. unitofQ 0 selects the Ah arrays and any other value the coulomb Ex arrays. EIS
        /// names are left unchanged, and any other langidx changes nothing.
        /// </summary>
        public void GenColLanguage(int unitofQ, int langidx)
        {
            switch (langidx)
            {
                case 0:
                    _ColumnGeneral = unitofQ == 0 ? DataFileTextWriter._ColGeneralArray : DataFileTextWriter._ColGeneralArrayEx;
                    _ColumnCycle   = unitofQ == 0 ? DataFileTextWriter._ColCycleArray : DataFileTextWriter._ColCycleArrayEx;
                    break;
                case 1:
                    _ColumnGeneral = unitofQ == 0 ? DataFileTextWriter._ColGeneralArray_Kor : DataFileTextWriter._ColGeneralArrayEx_Kor;
                    _ColumnCycle = unitofQ == 0 ? DataFileTextWriter._ColCycleArray_Kor : DataFileTextWriter._ColCycleArrayEx_Kor;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Makes the same choice from a flag: unitC true selects the Ex arrays, as unitofQ other
        /// than 0 does in the overload above. This overload also resets the EIS names, which have
        /// only one unit set.
        /// </summary>
        public void GenColLanguage(bool unitC, int langidx)
        {
            switch (langidx)
            {
                case 0:
                    _ColumnGeneral = unitC ? DataFileTextWriter._ColGeneralArrayEx : DataFileTextWriter._ColGeneralArray;
                    _ColumnCycle = unitC ? DataFileTextWriter._ColCycleArrayEx : DataFileTextWriter._ColCycleArray;
                    _ColumnEis = DataFileTextWriter._ColEisArray;
                    break;
                case 1:
                    _ColumnGeneral = unitC ? DataFileTextWriter._ColGeneralArrayEx_Kor : DataFileTextWriter._ColGeneralArray_Kor;
                    _ColumnCycle = unitC ? DataFileTextWriter._ColCycleArrayEx_Kor : DataFileTextWriter._ColCycleArray_Kor;
                    _ColumnEis = DataFileTextWriter._ColEisArray_Kor;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #endregion

        #region 기존단위 컬럼갯수만큼 변환해서 쓰기
        /// <summary>
        /// Writes a row of preformatted values for _dataFormat. Each value is cut or padded to the
        /// length of the matching name in the English static arrays (the Ex set when _UnitC is
        /// true), never the active or _Kor names. Padding applies for every separator. Returns
        /// false on failure, such as more values than names, without setting LastErrorMessage.
        /// </summary>
        public bool WriteData(string[] dataArray)
        {
            try
            {
                string absStr = string.Empty;
                string abvStr = string.Empty;
                // dataArray.Length drives the loop, so a shorter array simply leaves out its
                // trailing columns with no placeholder.
                for (int i = 0; i < dataArray.Length; i++)
                {

                    if (_dataFormat == DataFile.eDataFormat.GENERAL)
                    {
                        string[] arr = _UnitC ? _ColGeneralArrayEx : _ColGeneralArray;
                        // SubStringWidthPad works in Encoding.Default bytes, so "12.5" at width 14
                        // becomes "12.5" followed by 10 spaces, and an overlong value is cut from
                        // the end.
                        abvStr = SubStringWidthPad(dataArray[i], arr[i].Length);
                        if (i < dataArray.Length - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                    else if (_dataFormat == DataFile.eDataFormat.CYCLE)
                    {
                        string[] arr = _UnitC ? _ColCycleArrayEx : _ColCycleArray;
                        // Cycle widths come from each name's own length, 6 for Index and longer
                        // for others. Because some Ah and Ex entries differ in length, the cycle
                        // widths shift with the unit flag.
                        abvStr = SubStringWidthPad(dataArray[i], arr[i].Length);
                        if (i < dataArray.Length - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                    else if (_dataFormat == DataFile.eDataFormat.EIS)
                    {
                        string[] arr = _ColEisArray;
                        abvStr = SubStringWidthPad(dataArray[i], arr[i].Length);
                        if (i < dataArray.Length - 1)
                        {
                            absStr += string.Format("{0}{1}", abvStr, _Delimeter);
                        }
                        else
                        {
                            absStr += string.Format("{0}", abvStr);
                        }
                    }
                }

                _StreamWriter.WriteLine(absStr);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        #endregion


        /// <summary>
        /// Writes count empty lines. Zero or a negative count writes nothing and still returns
        /// true.
        /// </summary>
        public bool WriteLine(int count)
        {
            try
            {
                for (int i = 0; i < count; i++)
                {
                    _StreamWriter.WriteLine("");
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Flushes buffered text, then closes the stream and its file. The field keeps the closed
        /// writer, so later writes fail and report failure. Call it once per Create, because Flush
        /// on an already closed writer throws ObjectDisposedException, which this method does not
        /// catch.
        /// </summary>
        public void Close()
        {
            if (_StreamWriter != null)
            {
                _StreamWriter.Flush();
                _StreamWriter.Close();
            }
        }
 


        /// <summary>
        /// Fits str into len bytes of Encoding.Default. If the string is too long, it drops
        /// characters from the end, counting 2 bytes for any char above 127 and 1 otherwise, then
        /// pads with spaces for the byte shortfall. Example: "ABCDEFGHIJ" with len 6 counts 10,
        /// drops J, I, H and G, and returns "ABCDEF"; "Index" with len 14 gets 9 spaces.
        /// </summary>
        private string SubStringWidthPad(string str, int len)
        {
            int rem = Encoding.Default.GetByteCount(str);
            if (rem > len)
            {
                int processIndex = 0;
                processIndex = str.Length - 1;

                // The 2-byte step is only an estimate of the encoding's width. The recount after
                // Substring gives the true byte total that the padding is based on.
                while (rem > len)
                {
                    if (str[processIndex] > 127)
                    {
                        rem -= 2;
                    }
                    else
                    {
                        rem--;
                    }
                    processIndex--;
                }

                str = str.Substring(0, processIndex + 1);
                rem = Encoding.Default.GetByteCount(str);
            }

            // Adds len − rem spaces, the shortfall in bytes rather than characters, so a string
            // containing multi-byte characters gets fewer spaces than its character count alone
            // would suggest.
            str = str.PadRight(str.Length + len - rem);

            return str;
        }

        /// <summary>
        /// Fits the string exactly as the overload above does, except that the fill uses
        /// paddingChar instead of spaces. The count of fill characters is still the byte shortfall.
        /// </summary>
        private string SubStringWidthPad(string str, int len, char paddingChar)
        {
            int rem = Encoding.Default.GetByteCount(str);
            if (rem > len)
            {
                int processIndex = 0;
                processIndex = str.Length - 1;

                while (rem > len)
                {
                    if (str[processIndex] > 127)
                    {
                        rem -= 2;
                    }
                    else
                    {
                        rem--;
                    }
                    processIndex--;
                }

                str = str.Substring(0, processIndex + 1);
                rem = Encoding.Default.GetByteCount(str);
            }

            str = str.PadRight(str.Length + len - rem, paddingChar);

            return str;
        }


        #region 데이터 Global Array
        /// <summary>
        /// English general names with Ah charge units, each 14 characters long. These lengths also
        /// serve as column widths in WriteData(string[]), so changing a name's length changes that
        /// column's width.
        /// </summary>
        public static string[] _ColGeneralArray  = new string[]
        {   "Index         ",  "Test_Time(s)  ", "Cycle_No.     ", "Cycle_Time(s) ", "Step_No.      ", "Step_Time(s)  ",
            "Current(A)    ",  "Voltage(V)    ", "IR(ohm)       ", "AuxV1(V)      ", "AuxV2(V)      ", "AuxV3(V)      ",
            "V1-V2(V)      ",  "V2-V1(V)      ", "V1+V2(V)      ", "Temp.('C)     ", "OCP(V)        ", "Power(W)      ",
            "Load(Ohm)     ",  "Acc.Q(Ah)     ", "|Q|(Ah)       ", "Range         "
        };
        /// <summary>
        /// Header text only: WriteData(string[]) never measures widths from any _Kor array.
        /// </summary>
        public static string[] _ColGeneralArray_Kor = new string[]
        {   "인덱스         ",  "시험_시간(s)   ", "사이클_번호    ", "사이클_시간(s) ", "단계_번호      ", "단계_시간(s)   ",
            "전류(A)        ",  "전압(V)        ", "IR(ohm)       ", "보조전압1(V)   ", "보조전압2(V)   ", "보조전압3(V)   ",
            "V1-V2(V)      ",  "V2-V1(V)      ", "V1+V2(V)      ", "온도('C)       ", "OCP(V)         ", "파워(W)        ",
            "부하(Ohm)      ",  "누적_용량(Ah)  ", "절대값_용량(Ah)", "전류_범위      "
        };

        /// <summary>
        /// The same 22 columns with charge in coulombs. They are chosen when the unit flag or a
        /// nonzero unitofQ asks for C.
        /// </summary>
        public static string[] _ColGeneralArrayEx = new string[]
        {   "Index         ",  "Test_Time(s)  ", "Cycle_No.     ", "Cycle_Time(s) ", "Step_No.      ", "Step_Time(s)  ",   
            "Current(A)    ",  "Voltage(V)    ", "IR(ohm)       ", "AuxV1(V)      ", "AuxV2(V)      ", "AuxV3(V)      ",   
            "V1-V2(V)      ",  "V2-V1(V)      ", "V1+V2(V)      ", "Temp.('C)     ", "OCP(V)        ", "Power(W)      ",   
            "Load(Ohm)     ",  "Acc.Q(C)      ", "|Q|(C)        ", "Range         "        
        };
        public static string[] _ColGeneralArrayEx_Kor = new string[]
        {   "인덱스         ",  "시험_시간(s)   ", "사이클_번호    ", "사이클_시간(s) ", "단계_번호      ", "단계_시간(s)   ",   
            "전류(A)        ",  "전압(V)        ", "IR(ohm)       ", "보조전압1(V)   ", "보조전압2(V)   ", "보조전압3(V)   ",   
            "V1-V2(V)      ",  "V2-V1(V)      ", "V1+V2(V)      ", "온도('C)       ", "OCP(V)         ", "파워(W)        ",   
            "부하(Ohm)      ",  "누적_용량(C)   ", "절대값_용량(C) ", "전류_범위      "        
        };

        /// <summary>
        /// EIS names, 15 characters each and 23 in total, matching _ColEisLine entry for entry.
        /// There is no coulomb variant, so both unit choices use this array.
        /// </summary>
        public static string[] _ColEisArray = new string[]
        { 
            "Index          ", "Test_Time(s)   ", "File_No.       ", "File_Time(s)   ", "Cycle_No.      ", "Cycle_Time(s)  ",   
            "Step_No.       ", "Step_Time(s)   ", "Frequency(Hz)  ", "Zre(ohm)       ", "Zim(ohm)       ", "Zmag(ohm)      ",   
            "Zph(deg)       ", "Vdc(V)         ", "Idc(A)         ", "Vac(V)         ", "Iac(A)         ", "Eoc(V)         ",   
            "Temp.(degC)    ", "Aux.1(V)       ", "Aux.2(V)       ", "Aux.3(V)       ", "Setting        "                 
        };
        public static string[] _ColEisArray_Kor = new string[]
        {
            "인덱스         ", "테스트 시간(s) ", "파일 번호      ", "파일 시간(s)   ", "사이클 번호    ", "사이클 시간(s) ",   
            "스텝 번호      ", "스텝 시간(s)   ", "주파수(Hz)     ", "Zre(ohm)       ", "Zim(ohm)       ", "Zmag(ohm)      ",   
            "Zph(deg)       ", "DC전압(V)      ", "DC전류(A)      ", "AC전압(V)      ", "AC전류(A)      ", "Eoc(V)         ",   
            "온도(degC)     ", "보조 전압1(V)  ", "보조 전압2(V)  ", "보조 전압3(V)  ", "설정           "                  
        };


        /// <summary>
        /// Cycle names with uneven widths, 6 for Index and longer for several others.
        /// WriteData(string[]) cuts or pads cycle values to exactly these lengths.
        /// </summary>
        public static string[] _ColCycleArray    = new string[]
        {   "Index ",  "Cycle_No.     ",  "Chg.Q(Ah)     ",  "Dischg.Q(Ah)  ",
            "Acc.Q(Ah)     ",  "Chg.E(Wh)     ",  "Dischg.E(Wh)  ",
            "Acc.E(Wh)    ",  "C_Eff.(%)     ",  "E_Eff.(%)     ",
            "Max.V(V)      ",  "Chg.LastV(V)  ",  "Dischg.LastV(V)       ",
            "Chg.Q_s(Ah/g) ",  "Dischg.Q_s(Ah/g)      ",
            "Ch Q/Q1(%)      ",  "Dch Q/Q1(%)      ",  "Ch Q/NQ(%)      ",  "Dch Q/NQ(%)      "
        };
        public static string[] _ColCycleArray_Kor    = new string[]
        {   "인덱스 ",  "사이클_번호     ",  "충전_용량(Ah)   ",  "방전_용량(Ah)   ",
            "누적_용량(Ah)   ",  "충전_에너지(Wh) ",  "방전_에너지(Wh) ",
            "누적_에너지(Wh) ",  "쿨롱_효율(%)    ",  "에너지_효율(%)  ",
            "최대_전압(V)    ",  "충전_최종전압(V)",  "방전_최종전압(V)",
            "단위_충전_용량(Ah/g)   ",  "단위_방전_용량(Ah/g)   ",
            "충전 용량/첫사이클용량(%)   ",  "방전 용량/첫사이클용량(%)    ",  "충전 용량/공칭용량(%)    ",  "방전 용량/공칭용량(%)   "
        };

        /// <summary>
        /// Coulomb variant of the cycle names, used when the unit flag is set. Some entries differ
        /// in length from the Ah set, so row widths differ between the two units.
        /// </summary>
        public static string[] _ColCycleArrayEx  = new string[]
        {   "Index ",  "Cycle_No.     ",  "Chg.Q(C)      ",  "Dischg.Q(C)   ", 
            "Acc.Q(C)      ",  "Chg.E(Wh)     ",  "Dischg.E(Wh)  ", 
            "Acc.E(Wh)     ",  "C_Eff.(%)     ",  "E_Eff.(%)     ", 
            "Max.V(V)      ",  "Chg.LastV(V)  ",  "Dischg.LastV(V)        ", 
            "Chg.Q_s(C/g)  ",  "Dischg.Q_s(C/g)      ",
            "Ch Q/Q1(%)      ",  "Dch Q/Q1(%)      ",  "Ch Q/NQ(%)      ",  "Dch Q/NQ(%)      "
        };
        public static string[] _ColCycleArrayEx_Kor  = new string[]
        {   "인덱스 ",  "사이클_번호     ",  "충전_용량(C)    ",  "방전_용량(C)    ", 
            "누적_용량(C)    ",  "충전_에너지(Wh) ", "방전_에너지(Wh) ", 
            "누적_에너지(Wh) ",  "쿨롱_효율(%)    ",  "에너지_효율(%)  ", 
            "최대_전압(V)    ",  "충전_최종전압(V)",  "방전_최종전압(V)", 
            "단위_충전_용량(C/g)   ",  "단위_방전_용량(C/g)   ",
            "충전 용량/첫사이클용량(%)   ",  "방전 용량/첫사이클용량(%)    ",  "충전 용량/공칭용량(%)    ",  "방전 용량/공칭용량(%)   "
        };
        #endregion

        private static List<double> _vData = new List<double>();
    }

}
