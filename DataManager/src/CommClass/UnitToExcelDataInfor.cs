/*
 * Turns one test data file's header and its records into text for a spreadsheet report. The result
 * is a block of summary lines and a two-dimensional string grid. GenerateData takes the column
 * list for the chosen data kind (general, cycle or EIS) from DataConvSet and casts every record in
 * DataList to the matching record type. It then fills RowcolData one row per record, with one cell
 * per enabled column. GetInforArray reads the header and the first sequence entry to build the
 * title and summary lines. General data can be laid out with each cycle in its own block of
 * side-by-side columns, using GetByCycle for the grouping. Define gathers the shared result codes,
 * the grid row height, an extension string array and a row limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WbcsFile.Data;
using WbcsFile.Data.SMData;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;
using CommonLib;

namespace DataManager.CommClass
{
    // Define the data segment.. (header, data, time
    public class UnitToExcelDataInfor
    {
        /// <summary>
        /// Header for the data file; GetInforArray reads its file name, time strings, data count
        /// and the sequence set it carries.
        /// </summary>
        public DataHeaderValues DataHeader { get; set; }
        /// <summary>
        /// Records are held as plain objects; GenerateData casts each one to the type that matches
        /// the data kind it is given, so a list of a different record type fails with
        /// InvalidCastException at the Select.
        /// </summary>
        public List<object> DataList { get; set; }

        /// <summary>
        /// Overwritten by every GenerateData call with the enabled columns in list order; its Count
        /// is the width of one row block in RowcolData.
        /// </summary>
        public List<DataColItem> EnColItemList { get; set; }
        /// <summary>
        /// Set only by the GENERAL branch of GenerateData, as the number of distinct CycleNo
        /// values; other data kinds leave the previous value in place.
        /// </summary>
        public int CycleCount { get; set; }
        /// <summary>
        /// Output grid indexed [row, column] and rebuilt by each GenerateData call; with
        /// cycle-column layout, cycles that have fewer records than the grid has rows leave their
        /// lower cells null.
        /// </summary>
        public String[,] RowcolData { get; set; }

        /// <summary>
        /// Only stores the two references; nothing is computed until GenerateData or GetInforArray
        /// is called.
        /// </summary>
        public UnitToExcelDataInfor(DataHeaderValues dhv, List<object> dataList)
        {
            this.DataHeader = dhv;
            this.DataList = dataList;
        }

        /// <summary>
        /// Returns eleven strings in a fixed order: the report title, then ten lines shaped "  *
        /// label : value" whose labels come from the resource table. Requires
        /// seqDataSet.SeqDataList to hold at least one entry, because First throws
        /// InvalidOperationException on an empty list.
        /// </summary>
        public String[] GetInforArray(DataFileToExcel.eDataType datatype)
        {
            List<String> infor = new List<string>();

            // Any data kind other than the three named ones keeps the title as String.Empty, but
            // the ten detail lines are still produced.
            String typestring = String.Empty;
            if (datatype == DataFileToExcel.eDataType.GENERAL) typestring = Properties.Resources.General_Data_Report;
            else if (datatype == DataFileToExcel.eDataType.CYCLE) typestring = Properties.Resources.Cycle_Data_Report;
            else if (datatype == DataFileToExcel.eDataType.EIS) typestring = Properties.Resources.EIS_Data_Report;

            SeqDataSet sds = this.DataHeader.seqDataSet; // seqSet dataset
            // Only the first sequence entry is consulted, for both the schedule step count and the
            // report fields below.
            SeqData sd = sds.SeqDataList.First();
            // Report is read from the same first entry as sd, so tester, product and memo describe
            // that entry alone.
            TestReport tr = sds.SeqDataList.First().Report;

            String testfilestring = this.DataHeader.FileName;
            String durationstring = this.DataHeader.GetTimeString();
            String laststatusstring = this.DataHeader.GetLastStatusString(true);
            String pausedstring = this.DataHeader.GetPauseTimeString();
            String datacountstring = this.DataHeader.DataCount.ToString();
            String testerstring = tr.Name;
            String productnostring = tr.ProductInfo;
            String memostring = tr.Memo;
            String schfilestring = sds.FileName;
            // Without schedule data the step count shows "0", so the lookup on SchStepList is
            // never reached.
            String stepcount = sd.SchData == null ? "0" : sd.SchData.SchStepList.Count.ToString();

            // The order of these Add calls sets the order of lines in the returned array.
            infor.Add(typestring);
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Test_Data_File, testfilestring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Test_Duration, durationstring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Test_LastStatus, laststatusstring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Test_PausedTime, pausedstring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Data_Count, datacountstring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Tester, testerstring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Product_No_d, productnostring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Memo, memostring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Schedule_File_Name, schfilestring));
            infor.Add(string.Format("  * {0} : {1}", Properties.Resources.Step_Count, stepcount));

            return infor.ToArray();
        }

        /// <summary>
        /// Each section walks the full column list in stored order and skips disabled items, so col
        /// moves right once per enabled column and a row matches EnColItemList position by
        /// position. Only a matched case writes a cell and advances col, so every column ID that
        /// can be enabled for a data kind needs a case in that kind's switch. Repeated calls
        /// replace EnColItemList and RowcolData.
        /// </summary>
        public void GenerateData(DataConvSet dataConvSet, DataFileToExcel.eDataType datatype)
        {
            // row and cyccolcount are declared once for the whole switch; only the GENERAL branch
            // uses cyccolcount.
            int row = 0;
            int cyccolcount = 0;
            List<UnitReportGeneralData> urgdList;
            Dictionary<int, List<UnitReportGeneralData>> cycgroup;
            switch (datatype)
            {
                case DataFileToExcel.eDataType.GENERAL:    //general data
                    #region
                    // Enabled general-data columns; their count is the width of one cycle block.
                    this.EnColItemList = dataConvSet.DcDataColList.Where(x => x.Enable == true).ToList();
                    urgdList = DataList.Select(x => (UnitReportGeneralData)x).ToList();
                    // Groups the records by cycle number; the rows below are written group by
                    // group, not in raw DataList order.
                    cycgroup = GetByCycle(urgdList);
                    this.CycleCount = cycgroup.Count;

                    // The grid shape depends on the layout. Cycle-column layout puts one block of
                    // columns per cycle side by side; otherwise all records are stacked in a
                    // single block.
                    if (dataConvSet.CycleColumnArrange == true)
                    {
                        // Row count comes from GetMaxListCount over the cycle groups. Width is one
                        // block per cycle, for example 3 cycles with 4 enabled columns give 12
                        // columns.
                        int maxcount = cycgroup.GetMaxListCount<UnitReportGeneralData>();
                        this.RowcolData = new String[maxcount, EnColItemList.Count * cycgroup.Count];
                    }
                    else
                    {
                        // Single block: one row per record and one column per enabled item,
                        // whatever the cycle layout.
                        this.RowcolData = new String[urgdList.Count, EnColItemList.Count];
                    }

                    row = 0;
                    cyccolcount = 0;
                    foreach (List<UnitReportGeneralData> list in cycgroup.Values)
                    {
                        foreach (UnitReportGeneralData urgd in list)
                        {
                            // Start column of the current cycle block. For example, the second
                            // cycle (cyccolcount 1) with 4 enabled columns starts at column 4.
                            // Without cycle-column layout cyccolcount stays 0, so every row starts
                            // at column 0.
                            int col = cyccolcount * EnColItemList.Count;
                            // Iterates the unfiltered list and skips disabled items instead of
                            // using EnColItemList; because both keep the same order, the cell
                            // positions line up with EnColItemList.
                            foreach (DataColItem dci in dataConvSet.DcDataColList)
                            {
                                if (!dci.Enable) continue;
                                DataColItem.eColumnId id = dci.ColumnID;
                                switch (id)
                                {
                                    case DataColItem.eColumnId.INDEX:
                                        // INDEX is the one-based grid row. In cycle-column layout
                                        // row restarts at 0 for each cycle, so the numbering
                                        // restarts at 1 in every block.
                                        this.RowcolData[row, col++] = (row + 1).ToString();
                                        break;
                                    case DataColItem.eColumnId.TESTTIME:
                                        this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urgd.TestTime, dataConvSet.TimeFormat);
                                        break;
                                    case DataColItem.eColumnId.CYCNO:
                                        // Cycle numbers are stored zero-based and shown one-based,
                                        // for example CycleNo 0 is written as "1"; step, file and
                                        // cycle numbers elsewhere follow the same rule.
                                        this.RowcolData[row, col++] = (urgd.CycleNo + 1).ToString();
                                        break;

                                    case DataColItem.eColumnId.CYCTIME:
                                        this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urgd.CycleTime, dataConvSet.TimeFormat);
                                        break;
                                    case DataColItem.eColumnId.STEPNO:
                                        this.RowcolData[row, col++] = (urgd.StepNo + 1).ToString();
                                        break;
                                    case DataColItem.eColumnId.STEPTIME:
                                        this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urgd.StepTime, dataConvSet.TimeFormat);
                                        break;
                                    case DataColItem.eColumnId.AMPS:
                                        // Numeric values pass through CoMath.UnitConv with the
                                        // column's SIUnit before being turned into text.
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Current, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.VOLT:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Voltage, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.IR:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.IR, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.AUX1:
                                        // AUX1 to AUX3 read Auxs[0] to Auxs[2], so Auxs must hold
                                        // at least as many entries as the highest enabled AUX
                                        // column, or an IndexOutOfRangeException is thrown.
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Auxs[0], dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.AUX2:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Auxs[1], dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.AUX3:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Auxs[2], dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.VA1:
                                        // VA1 is Voltage minus Auxs[0], VA2 is Auxs[0] minus
                                        // Voltage and VA3 is their sum. For example, with Voltage
                                        // 4.0 and Auxs[0] 1.5 they give 2.5, -1.5 and 5.5 before
                                        // unit conversion.
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Voltage - urgd.Auxs[0], dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.VA2:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Auxs[0] - urgd.Voltage, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.VA3:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Voltage + urgd.Auxs[0], dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.TEMP:
                                        // General-data temperature is written as-is, with no
                                        // UnitConv, unlike the EIS temperature column.
                                        this.RowcolData[row, col++] = urgd.Temperature.ToString();
                                        break;
                                    case DataColItem.eColumnId.EOC:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Ocp, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.POWER:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Power, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.LOAD:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.Load, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.CHGQ:
                                        // When UnitC is set, charge values are multiplied by 3600
                                        // before unit conversion; for example ChgQ 0.5 becomes
                                        // 1800. The same rule applies to DCHGQ, ACCQ, ABSQ and
                                        // STEPQ.
                                        double chgq_ = dataConvSet.UnitC ? urgd.ChgQ * 3600.0 : urgd.ChgQ;
                                        this.RowcolData[row, col++] = CoMath.UnitConv(chgq_, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.DCHGQ:
                                        double dchgq_ = dataConvSet.UnitC ? urgd.DchgQ * 3600.0 : urgd.DchgQ;
                                        this.RowcolData[row, col++] = CoMath.UnitConv(dchgq_, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.ACCQ:
                                        double accq_ = dataConvSet.UnitC ? urgd.AccQ * 3600.0 : urgd.AccQ;
                                        this.RowcolData[row, col++] = CoMath.UnitConv(accq_, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.ABSQ:
                                        double absq_ = dataConvSet.UnitC ? urgd.AbsQ * 3600.0 : urgd.AbsQ;
                                        this.RowcolData[row, col++] = CoMath.UnitConv(absq_, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.IRNG:
                                        // Range is already a string and is copied into the cell
                                        // unchanged.
                                        this.RowcolData[row, col++] = urgd.Range;
                                        break;
                                    case DataColItem.eColumnId.STEPQ:
                                        // The STEPQ column takes its value from StepAbsQ.
                                        double stepq_ = dataConvSet.UnitC ? urgd.StepAbsQ * 3600.0 : urgd.StepAbsQ;
                                        this.RowcolData[row, col++] = CoMath.UnitConv(stepq_, dci.SIUnit).ToString();
                                        break;
                                    case DataColItem.eColumnId.CTRLMODE:
                                        // STRING format writes the enum name. Any other format
                                        // writes its numeric value.
                                        if (dci.DataFormat == DataColItem.eDataFormat.STRING) this.RowcolData[row, col++] = urgd.CtrlStatus.ToString();
                                        else this.RowcolData[row, col++] = ((int)urgd.CtrlStatus).ToString();
                                        break;
                                    case DataColItem.eColumnId.CTRLVALUE:
                                        this.RowcolData[row, col++] = CoMath.UnitConv(urgd.CtrlValue, dci.SIUnit).ToString();
                                        break;
                                }
                            }
                            // One grid row per record. In single-block layout row keeps rising
                            // across cycles up to urgdList.Count.
                            row++;
                        }

                        // After each cycle in cycle-column layout, row returns to the top and the
                        // next cycle moves one block to the right, so the cycles sit side by side.
                        if (dataConvSet.CycleColumnArrange == true)
                        {
                            row = 0;
                            cyccolcount++;
                        }
                    }

                    break;
                #endregion
                case DataFileToExcel.eDataType.CYCLE:    //cycle data
                    #region
                    // Cycle data uses its own column list; this section has no per-cycle blocks
                    // and always writes one record per row.
                    this.EnColItemList = dataConvSet.CycleDataColList.Where(x => x.Enable == true).ToList();
                    List<UnitReportCycleData> urcdList = DataList.Select(x => (UnitReportCycleData)x).ToList();
                    // One row per cycle record, so the grid height equals the number of records
                    // passed in.
                    this.RowcolData = new String[urcdList.Count, EnColItemList.Count];
                    row = 0;
                    foreach (UnitReportCycleData urcd in urcdList)
                    {
                        // Every row starts at column 0.
                        int col = 0;
                        foreach (DataColItem dci in dataConvSet.CycleDataColList)
                        {
                            if (!dci.Enable) continue;
                            DataColItem.eColumnId id = dci.ColumnID;
                            switch (id)
                            {
                                case DataColItem.eColumnId.INDEX:
                                    // Index is the one-based position of the record in DataList.
                                    this.RowcolData[row, col++] = (row + 1).ToString();
                                    break;
                                case DataColItem.eColumnId.CYCNO:
                                    this.RowcolData[row, col++] = (urcd.CycleNo + 1).ToString();
                                    break;
                                case DataColItem.eColumnId.CHGQ:
                                    // UnitC scaling by 3600 applies only to ChgQ, DChgQ, AccQ,
                                    // ChgQs and DChgQs here. The energy, efficiency, voltage and
                                    // Q_Q0 columns go through UnitConv alone.
                                    double chgq = dataConvSet.UnitC ? urcd.ChgQ * 3600.0 : urcd.ChgQ;
                                    this.RowcolData[row, col++] = CoMath.UnitConv(chgq, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.DCHGQ:
                                    double dchgq = dataConvSet.UnitC ? urcd.DChgQ * 3600.0 : urcd.DChgQ;
                                    this.RowcolData[row, col++] = CoMath.UnitConv(dchgq, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.ACCQ:
                                    double accq = dataConvSet.UnitC ? urcd.AccQ * 3600.0 : urcd.AccQ;
                                    this.RowcolData[row, col++] = CoMath.UnitConv(accq, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.CHGE:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.ChgEgy, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.DCHGE:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.DChgEgy, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.ACCE:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.AccEgy, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.CEFF:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.CoulEff, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.EEFF:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.EgyEff, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.MAXV:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.MaxV, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.CHGLASTV:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.ChgLastV, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.DCHGLASTV:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.DChgLastV, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.CHGQ_S:
                                    double chgq_s = dataConvSet.UnitC ? urcd.ChgQs * 3600.0 : urcd.ChgQs;
                                    this.RowcolData[row, col++] = CoMath.UnitConv(chgq_s, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.DCHGQ_S:
                                    double dchgq_s = dataConvSet.UnitC ? urcd.DChgQs * 3600.0 : urcd.DChgQs;
                                    this.RowcolData[row, col++] = CoMath.UnitConv(dchgq_s, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.CHQ_Q0:
                                    // ChgQ_Q0 and DchgQ_Q0 are not scaled by UnitC, even when it
                                    // is set.
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.ChgQ_Q0, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.DCHQ_Q0:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcd.DchgQ_Q0, dci.SIUnit).ToString();
                                    break;
                            }
                        }
                        row++;
                    }
                    #endregion

                    break;                                   //eis data
                case DataFileToExcel.eDataType.EIS:
                    #region
                    // EIS data uses its own column list and, like cycle data, writes one record
                    // per row.
                    this.EnColItemList = dataConvSet.EisDataColList.Where(x => x.Enable == true).ToList();
                    List<UnitSMEisData> urcsList = DataList.Select(x => (UnitSMEisData)x).ToList();
                    // Grid height equals the number of EIS records and its width equals the number
                    // of enabled EIS columns.
                    this.RowcolData = new String[urcsList.Count, EnColItemList.Count];
                    row = 0;
                    foreach (UnitSMEisData urcss in urcsList)
                    {
                        int col = 0;
                        foreach (DataColItem dci in dataConvSet.EisDataColList)
                        {
                            if (!dci.Enable) continue;
                            DataColItem.eColumnId id = dci.ColumnID;
                            switch (id)
                            {
                                case DataColItem.eColumnId.INDEX:
                                    this.RowcolData[row, col++] = (row + 1).ToString();
                                    break;
                                case DataColItem.eColumnId.TESTTIME:
                                    this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urcss.TestTime, dataConvSet.TimeFormat);
                                    break;
                                case DataColItem.eColumnId.FILENO:
                                    // File number is shown one-based, for example FileNo 2 becomes
                                    // "3".
                                    this.RowcolData[row, col++] = (urcss.FileNo + 1).ToString();
                                    break;
                                case DataColItem.eColumnId.FILETIME:
                                    this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urcss.FileTime, dataConvSet.TimeFormat);
                                    break;
                                case DataColItem.eColumnId.CYCNO:
                                    this.RowcolData[row, col++] = (urcss.CycleNo + 1).ToString();
                                    break;
                                case DataColItem.eColumnId.CYCTIME:
                                    this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urcss.CycleTime, dataConvSet.TimeFormat);
                                    break;
                                case DataColItem.eColumnId.STEPNO:
                                    this.RowcolData[row, col++] = (urcss.StepNo + 1).ToString();
                                    break;
                                case DataColItem.eColumnId.STEPTIME:
                                    this.RowcolData[row, col++] = DataFile.GetTimeSpanString(urcss.StepTime, dataConvSet.TimeFormat);
                                    break;

                                case DataColItem.eColumnId.FREQ:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Frequency, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.ZRE:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Zre, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.ZIM:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Zim, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.ZMAG:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Zmag, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.ZPH:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.ZPhase, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.VDC:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Vdc, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.IDC:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Idc, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.VAC:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Vac, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.IAC:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Iac, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.EOC:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Eoc, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.TEMP:
                                    // EIS temperature goes through UnitConv with the column's
                                    // SIUnit, unlike the general-data TEMP column.
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Temperature, dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.AUX1:
                                    // Reads Aux[0] to Aux[2]; Aux must hold at least as many
                                    // entries as the highest enabled AUX column.
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Aux[0], dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.AUX2:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Aux[1], dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.AUX3:
                                    this.RowcolData[row, col++] = CoMath.UnitConv(urcss.Aux[2], dci.SIUnit).ToString();
                                    break;
                                case DataColItem.eColumnId.SETTING:
                                    // Setting is already text and is copied unchanged.
                                    this.RowcolData[row, col++] = urcss.Setting;
                                    break;
                            }
                        }
                        row++;
                    }
                    #endregion
                    break;
            }


        }

        /// <summary>
        /// Buckets records by CycleNo and keeps their input order within each bucket. Records with
        /// the same cycle number join one bucket even when they are not next to each other in the
        /// input. An empty input gives an empty dictionary, which makes CycleCount 0.
        /// </summary>
        private Dictionary<int, List<UnitReportGeneralData>> GetByCycle(List<UnitReportGeneralData> urgdList)
        {
            Dictionary<int, List<UnitReportGeneralData>> returnvalue = new Dictionary<int, List<UnitReportGeneralData>>();
            foreach (UnitReportGeneralData urgd in urgdList)
            {
                // A bucket is created the first time a cycle number appears, so the Add below
                // never finds the key missing.
                if (!returnvalue.ContainsKey(urgd.CycleNo))
                {
                    returnvalue.Add(urgd.CycleNo, new List<UnitReportGeneralData>());
                }
                returnvalue[urgd.CycleNo].Add(urgd);
            }
            return returnvalue;
        }

    }

    /// <summary>
    /// Shared values: the result and notice codes, the grid row height, an extension string array
    /// and a row limit.
    /// </summary>
    public class Define
    {
        public Define()
        {
        }

        /// <summary>
        /// Result codes: 0 means success, -1 an exception, the 1000 range path and folder errors,
        /// the 2000 range text writer errors and the 2050 range data file reader errors.
        /// </summary>
        public const int NO_ERROR = 0;
        /// <summary>
        /// Static and not const, so it can be changed at run time and every later reader sees the
        /// new value.
        /// </summary>
        public static int GridRowHeight = 25;       //행 높이 설정
        public const int ERR_EXCEPTION = -1;
        public const int ERR_PATHCOMBINE = 1000;
        public const int ERR_CREATEFOLDER = 1001;
        public const int ERR_TXTFILEWRITER_CREATE = 2000;
        public const int ERR_TXTFILEWRITER_WRHEADER = 2001;
        public const int ERR_TXTFILEWRITER_WRCOLUMN = 2002;
        public const int ERR_TXTFILEWRITER_WRDATA = 2003;
        public const int ERR_DATAFILEREADER_ENDOFSTREAM = 2050;
        public const int ERR_DATAFILEREADER_READ = 2051;

        /// <summary>
        /// Notice code for a background worker stopped by the user, kept apart from the error
        /// codes.
        /// </summary>
        public const int NOTICE_BGWORKER_USERSTOP = 10000; 

        /// <summary>
        /// Static array whose field and entries are not read-only, so code that changes it affects
        /// every later reader.
        /// </summary>
        public static string[] Delimiter = new string[] { ".txt",".csv",".txt" };
        /// <summary>
        /// Declared const, so its value is compiled into any calling assembly; those callers must
        /// be rebuilt to pick up a change.
        /// </summary>
        public const int ExcelRowLimit = 1000000;
    }
}
