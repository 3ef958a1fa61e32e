/*
 * Builds plot series from three kinds of test records (per-sample readings, per-cycle summaries
 * and impedance samples) and turns the same series into text rows for a table. The constructor
 * fixes one X axis and the Y axes by name. Each Add call passes a record through a filter and then
 * a SetGraphData overload, which normally appends one X point and one point to each Y list, so
 * entry i in every list describes the same record. Afterwards DataFinalize marks which dQ/dV
 * points count, and RemakeGraphDataList reshapes a series for plotting. The column and line
 * methods render padded or typed table rows, and SetFormat can later change how time cells are
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WbcsData;
using WbcsFile.Data;

using System.Text;
using System.Windows.Forms;
using WbcsFile.Sequence;
using WbcsFile.Data.SMData;
using NationalInstruments;

namespace DataManager.CommClass
{
    /// <summary>
    /// Owns a single GraphDataXY for its whole lifetime and has no clear or reset, so one instance
    /// accumulates one load of records. Callers add records first and then read series or rows by
    /// index. The same index is used across the X list and every Y list.
    /// </summary>
    public class MakeGraphData
    {
        /// <summary>
        /// Chooses the post-processing. DataFinalize does nothing for UnitReport, and
        /// RemakeGraphDataList reshapes series only for UnitGraph.
        /// </summary>
        private DataFile.eDataFormat _DataFormat;
        /// <summary>
        /// Passed to GetTimeSpanString whenever a time value is rendered. GetTypeStringLineData
        /// also maps 0 to a TimeSpan cell type, 2 to a DateTime cell type, and any other value to
        /// plain text.
        /// </summary>
        private int _TimeFormat;
        /// <summary>
        /// One X series plus one Y series per selected axis. SetGraphData keeps them in step, so
        /// entry i of DataX.DataList pairs with entry i of each DataYList[k].DataList.
        /// </summary>
        private GraphDataXY _GraphDataXY;
        private DataFilter _DataFilter;
        /// <summary>
        /// Divisor for current, load, charge, power and energy values. When it is 0 those fields
        /// become 0 instead of being divided. Example: Current 2.5 with denominator 1000 gives
        /// 0.0025.
        /// </summary>
        private double _Denominator;
        /// <summary>
        /// Reference for the Ch Q/NQ and Dch Q/NQ percentages of cycle records; when it is 0 those
        /// percentages are 0.
        /// </summary>
        private double _CellCapacity;
        /// <summary>
        /// True when the X axis is one of the time names accepted by CheckTimeData; set once in the
        /// constructor.
        /// </summary>
        bool bxtime;
        /// <summary>
        /// Raised by SetFormat when the time format changes and cleared only in the constructor.
        /// Once raised, every later GetLineData call rewrites the X text of the row it reads.
        /// </summary>
        bool bChgTimeFormat;

        /// <summary>
        /// Last step number seen by the general-data SetGraphData. It starts at -1 so the first
        /// record counts as a change.
        /// </summary>
        int _prevStep = -1;

        private int _DataCount;
        public int DataCount { get { return _DataCount; } }
        public int TimeFormat { get { return _TimeFormat; } }
        public GraphDataXY GraphDataXY { get { return _GraphDataXY; } }

        /// <summary>
        /// Optional report that supplies the capacity for the cycle Depth of discharge column; that
        /// column is 0 when this is null.
        /// </summary>
        private TestReport _testReport;

        private List<double> _vData = new List<double>();

        /// <summary>
        /// Stores the format, scaling values, filter and report, and creates the X series and the Y
        /// series that all later Add calls fill.
        /// </summary>
        public MakeGraphData(DataFile.eDataFormat format, string xAxis, string[] yAxes, DataFilter filter, double CellCapacity, int timeFormat = 1, double denominator = 1.0, TestReport report = null)
        {
            _DataFormat = format;
            _TimeFormat = timeFormat;
            _GraphDataXY = new GraphDataXY();
            _GraphDataXY.DataX = new GraphDataX(xAxis);
            _GraphDataXY.DataX.AxisName = xAxis;

            for (int i = 0; i < yAxes.Length; i++)
            {
                if (yAxes[i] != "None")
                {
                    _GraphDataXY.DataYList.Add(new GraphDataY(yAxes[i]));
                }
            }
            _DataFilter = filter;
            _Denominator = denominator;
            _CellCapacity = CellCapacity;
            _testReport = report;
            // CheckTimeData reads DataX.AxisName, so it must run after DataX is created above.
            bxtime = CheckTimeData();
            bChgTimeFormat = false;
        }

        /// <summary>
        /// Replaces the data format. A different time format only raises bChgTimeFormat; the stored
        /// X strings are rewritten later by GetLineData, not here.
        /// </summary>
        public void SetFormat(DataFile.eDataFormat format, int timeFormat = 1)
        {
            _DataFormat = format;
            if (_TimeFormat != timeFormat)
            {
                bChgTimeFormat = true;
            }
            _TimeFormat = timeFormat;
        }

        /// <summary>
        /// Each Add overload forwards to the matching SetGraphData overload with this instance's
        /// GraphDataXY. The bool result, which says whether the filter kept the record, is
        /// discarded.
        /// </summary>
        public void Add(UnitReportGeneralData urgd, Dictionary<int, object> irstep = null)
        {
            SetGraphData(urgd, _GraphDataXY, irstep);
        }

        public void Add(UnitReportCycleData urcd)
        {
            SetGraphData(urcd, _GraphDataXY);
        }

        public void Add(UnitSMEisData used, DataFile.eFormat format = DataFile.eFormat.CSV)
        {
            SetGraphData(used, _GraphDataXY, format);
        }

        /// <summary>
        /// Call this after all records are added. For each Y series that CheckAxis puts in class 3,
        /// meaning a dQ/dV Y axis, SetValidStepData leaves only the last point of each step run
        /// visible to the table methods.
        /// </summary>
        public void DataFinalize()
        {
            // UnitReport data leaves every Y point valid.
            if (_DataFormat == DataFile.eDataFormat.UnitReport)
                return;

            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                if (CheckAxis(i) == 3)
                {
                    SetValidStepData(_GraphDataXY.DataX, _GraphDataXY.DataYList[i]);
                }
            }
        }
        /// <summary>
        /// Marks a Y point valid when the next X point has a different TotalStep, or when it is the
        /// last point; all other points become invalid and show as empty cells. Example: TotalStep
        /// 5, 5, 6 gives false, true, true. The Y list is indexed with X indices, so it must be at
        /// least as long as the X list. An empty X list returns at once.
        /// </summary>
        private void SetValidStepData(GraphDataX gdx, GraphDataY gdy)
        {
            if (gdx.DataList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < gdx.DataList.Count; i++)
            {
                // The last point closes its run, so it is kept in every case.
                if (i == gdx.DataList.Count - 1)
                {
                    gdy.DataList[i].Valid = true;
                }
                else if (gdx.DataList[i].TotalStep != gdx.DataList[i + 1].TotalStep)
                {
                    gdy.DataList[i].Valid = true;
                }
                else
                {
                    gdy.DataList[i].Valid = false;
                }
            }
        }

        /// <summary>
        /// Fetches series idx as paired points and, for UnitGraph data only, reshapes it according
        /// to the CheckAxis class. Class 1 inserts a break at each cycle change, class 2 at each
        /// step change, and class 3 keeps only the last point of each TotalStep run. Class 0 leaves
        /// the points as they are. Other formats return the fetched list unchanged.
        /// </summary>
        public GraphDataList RemakeGraphDataList(int idx)
        {
            GraphDataList gdf = _GraphDataXY.GetGraphDataList(idx);
            if (_DataFormat == DataFile.eDataFormat.UnitGraph)
            {
                int iaxis = CheckAxis(idx);
                if (iaxis == 1)
                {
                    gdf = GenGraphDataByCycle(gdf);
                }
                else if (iaxis == 2)
                {
                    gdf = GenGraphDataByStep(gdf);
                }
                else if (iaxis == 3)
                {
                    gdf = GenGraphDataByLastStep(gdf);
                }
                // Runs on the reshaped list, so inserted break points are checked as well.
                CheckLogData(gdf, idx);
            }

            return gdf;
        }

        /// <summary>
        /// Builds the header cells: the index label from resources, the X axis name, then one cell
        /// per Y series. Each is trimmed or padded to pad bytes by SubStringWidthPad.
        /// </summary>
        public string[] GetColumns(int pad)
        {
            List<string> list = new List<string>();
            list.Add(SubStringWidthPad(Properties.Resources.Index, pad));
            list.Add(SubStringWidthPad(_GraphDataXY.DataX.AxisName, pad));
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                list.Add(SubStringWidthPad(_GraphDataXY.DataYList[i].AxisName, pad));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Builds a separator row with the same cell count as GetColumns. Padding an empty string
        /// with '-' yields pad dashes, so pad 8 gives eight dashes per cell.
        /// </summary>
        public string[] GetColLine(int pad)
        {
            List<string> list = new List<string>();
            list.Add(SubStringWidthPad(string.Empty, pad, '-'));
            list.Add(SubStringWidthPad(string.Empty, pad, '-'));
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                list.Add(SubStringWidthPad(string.Empty, pad, '-'));
            }

            return list.ToArray();
        }
        /// <summary>
        /// Classifies an X/Y axis pair for RemakeGraphDataList and DataFinalize. The X switch sets
        /// 1 or 2 first. A capacity-type Y axis then raises 0 to 1 but leaves 2 alone, and a dQ/dV
        /// Y axis forces 3. Examples: X Test time with Y Ch Q gives 1, X Step time with Y Ch Q
        /// stays 2, and any X with Y dQ/dV gives 3.
        /// </summary>
        private int CheckAxis(int idx)
        {
            int iaxis = 0;

            switch (_GraphDataXY.DataX.AxisName)
            {
                case "Ch Q":
                case "Dch Q":
                case "Ch Wh":
                case "Dch Wh":
                case "|Q|":
                case "Cycle time":
                case "LogI":
                case "|I|":
                    iaxis = 1;
                    break;
                case "Step time":
                    iaxis = 2;
                    break;
            }
            switch (_GraphDataXY.DataYList[idx].AxisName)
            {
                case "Ch Q":
                case "Dch Q":
                case "Ch Wh":
                case "Dch Wh":
                case "|Q|":
                    if (iaxis == 0)
                        iaxis = 1;
                    break;
                case "dQ/dV":
                    iaxis = 3;
                    break;
            }
            // These two pairings override the switches. X Eref with Y |Q| would get 1 from the Y
            // switch, and X |Q| with Y Eref would get 1 from the X switch. Both become 2, so their
            // curves split at every step.
            if (_GraphDataXY.DataX.AxisName == "Eref" && _GraphDataXY.DataYList[idx].AxisName == "|Q|")
            {
                iaxis = 2;
            }
            if (_GraphDataXY.DataX.AxisName == "|Q|" && _GraphDataXY.DataYList[idx].AxisName == "Eref")
            {
                iaxis = 2;
            }

            return iaxis;
        }

        /// <summary>
        /// Replaces zero values on a LogI axis with NaN. X zeros are replaced first. A Y zero then
        /// becomes NaN only when its X is a real number; a point whose X is already NaN, such as an
        /// inserted break, keeps Y at 0. In both cases the display text and object become NaN.
        /// </summary>
        private void CheckLogData(GraphDataList gdf, int idx)
        {
            if (_GraphDataXY.DataX.AxisName == "LogI")
            {
                for (int i = 0; i < gdf.Count; i++)
                {
                    if (gdf[i].XData == 0)
                    {
                        gdf[i].XData = double.NaN;
                        gdf[i].XDataStr = CommonLib.CoTypeString.DoubleToString(double.NaN, 4);
                        gdf[i].XDataObj = double.NaN;
                    }
                }
            }
            if (_GraphDataXY.DataYList[idx].AxisName == "LogI")
            {
                for (int i = 0; i < gdf.Count; i++)
                {
                    if (gdf[i].YData == 0)
                    {
                        if (double.IsNaN(gdf[i].XData))
                        {
                            gdf[i].YData = 0;
                        }
                        else
                        {
                            gdf[i].YData = double.NaN;
                        }
                        gdf[i].YDataStr = CommonLib.CoTypeString.DoubleToString(double.NaN, 4);
                        gdf[i].YDataObj = double.NaN;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the list and, whenever Cycle differs from the previous point, inserts a point
        /// with X NaN and the new point's Y just before it. Consecutive cycles are thus separated
        /// by a NaN point. Example: cycles 0, 0, 1 give p0, p1, break, p2. Only XData and YData are
        /// set on the break; its other fields keep their defaults.
        /// </summary>
        private GraphDataList GenGraphDataByCycle(GraphDataList gdList)
        {
            uint itmp = 0;
            if (gdList.Count > 0)
            {
                itmp = gdList[0].Cycle;
            }
            GraphDataList gdlChk = new GraphDataList();
            foreach (GraphDataFormat gdf in gdList)
            {
                if (itmp != gdf.Cycle)
                {
                    itmp = gdf.Cycle;
                    GraphDataFormat gdfTemp = new GraphDataFormat();
                    gdfTemp.XData = double.NaN;
                    gdfTemp.YData = gdf.YData;
                    gdlChk.Add(gdfTemp);
                }
                // Every original point is kept, in order, after any break inserted for it.
                gdlChk.Add(gdf);
            }

            return gdlChk;
        }

        /// <summary>
        /// Works like GenGraphDataByCycle but splits on Step. The break point carries the Step,
        /// Cycle and TotalStep of the run that just ended, plus the Y value of the point that
        /// follows. Example: steps 1, 1, 2 give p0, p1, break (Step 1), p2.
        /// </summary>
        private GraphDataList GenGraphDataByStep(GraphDataList gdList)
        {
            uint stepNo = 0, cycleNo = 0, totalStep = 0;
            if (gdList.Count > 0)
            {
                stepNo = gdList[0].Step;
                cycleNo = gdList[0].Cycle;
                totalStep = gdList[0].TotalStep;
            }
            GraphDataList gdlChk = new GraphDataList();
            foreach (GraphDataFormat gdf in gdList)
            {
                if (stepNo != gdf.Step)
                {
                    GraphDataFormat gdfTemp = new GraphDataFormat();
                    gdfTemp.Step = stepNo;
                    gdfTemp.Cycle = cycleNo;
                    gdfTemp.TotalStep = totalStep;
                    gdfTemp.XData = double.NaN;
                    gdfTemp.YData = gdf.YData;
                    gdlChk.Add(gdfTemp);

                    stepNo = gdf.Step;
                    cycleNo = gdf.Cycle;
                    totalStep = gdf.TotalStep;
                }
                gdlChk.Add(gdf);
            }

            return gdlChk;
        }

        /// <summary>
        /// Reduces the series to one point per run of equal TotalStep, the last of each run, using
        /// the groups from GetDataByStep. An empty input gives an empty list.
        /// </summary>
        private GraphDataList GenGraphDataByLastStep(GraphDataList gdList)
        {
            List<GraphDataList> gdList2 = GetDataByStep(gdList);
            GraphDataList gdl = new GraphDataList();
            for (int i = 0; i < gdList2.Count; i++)
            {
                gdl.Add(gdList2[i].Last());
            }
            return gdl;
        }

        /// <summary>
        /// Groups consecutive points by TotalStep. A TotalStep that comes back after another value
        /// opens a new group. Example: TotalStep 1, 1, 2, 1 gives [1, 1], [2], [1]. Each group
        /// holds at least one point, so Last in the caller has an element.
        /// </summary>
        private List<GraphDataList> GetDataByStep(GraphDataList list)
        {
            int step = -1;
            List<GraphDataList> gdList = new List<GraphDataList>();

            GraphDataList gdf = null;

            foreach (GraphDataFormat gd in list)
            {
                // The cast to int lets the unsigned TotalStep be compared with the -1 start value,
                // so the first point opens a group.
                if (step != (int)gd.TotalStep)
                {
                    gdf = new GraphDataList();
                    gdf.Add(gd);
                    gdList.Add(gdf);
                    step = (int)gd.TotalStep;
                }
                else
                {
                    gdf.Add(gd);
                }
            }

            return gdList;
        }

        #region SetGraphData
        /// <summary>
        /// Turns one per-sample record into one X point and one point per Y series, after
        /// CheckDataFilter; a rejected record adds nothing and returns false. Each point holds a
        /// value in three forms. Data is a double for plotting, DataStr is display text, and
        /// DataObj is the raw value, which on time axes stays a TimeSpan so the line methods can
        /// reformat it. An axis name missing from a switch leaves its point at defaults but still
        /// appends it.
        /// </summary>
        public bool SetGraphData(UnitReportGeneralData urgd, GraphDataXY gdxy, Dictionary<int, object> irstep)
        {
            if (!CheckDataFilter(urgd))
                return false;

            // Step, TotalStep and Cycle are copied onto the X point because the reshaping and
            // step-validity methods split and select by them.
            GraphDataFormatX gdxf = new GraphDataFormatX();
            gdxf.Step = (uint)urgd.StepNo;
            gdxf.TotalStep = (uint)urgd.TotalStep;
            gdxf.Cycle = (uint)urgd.CycleNo;

            if (_prevStep != urgd.StepNo)
            {
                _prevStep = urgd.StepNo;
            }

            switch (gdxy.DataX.AxisName)
            {
                // For time axes, Data gets the TimeSpan converted to a double by DataConverter,
                // DataStr gets text in the current time format, and DataObj keeps the TimeSpan
                // itself.
                case "Test time":
                    gdxf.Data = (double)DataConverter.Convert(urgd.TestTime, typeof(double));
                    gdxf.DataStr = WbcsFile.Data.DataFile.GetTimeSpanString(urgd.TestTime, _TimeFormat);
                    gdxf.DataObj = urgd.TestTime;
                    break;
                case "Eref":
                    gdxf.Data = urgd.Voltage;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Voltage, 4);
                    gdxf.DataObj = urgd.Voltage;
                    break;
                // Scaled quantities divide by _Denominator and fall back to 0 when it is 0. The
                // check is repeated for each of the three fields.
                case "I":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.Current / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.Current / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.Current / _Denominator;
                    break;
                case "Aux":
                    gdxf.Data = urgd.Auxiliary;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxiliary, 4);
                    gdxf.DataObj = urgd.Auxiliary;
                    break;
                // Aux1 to Aux3 read positions 0 to 2 of Auxs, so the record must carry at least
                // that many auxiliary values when these axes are selected.
                case "Aux1":
                    gdxf.Data = urgd.Auxs[0];
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[0], 4);
                    gdxf.DataObj = urgd.Auxs[0];
                    break;
                case "Aux2":
                    gdxf.Data = urgd.Auxs[1];
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[1], 4);
                    gdxf.DataObj = urgd.Auxs[1];
                    break;
                case "Aux3":
                    gdxf.Data = urgd.Auxs[2];
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[2], 4);
                    gdxf.DataObj = urgd.Auxs[2];
                    break;
                // For Temperature on the X axis, DataObj holds the two-decimal string rather than
                // the number, while Data keeps the double.
                case "Temperature":
                    gdxf.Data = urgd.Temperature;
                    gdxf.DataStr = string.Format("{0:F2}", urgd.Temperature);
                    gdxf.DataObj = string.Format("{0:F2}", urgd.Temperature);
                    break;
                case "Load":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.Load / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.Load / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.Load / _Denominator;
                    break;
                case "Ch Q":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.ChgQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.ChgQ / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.ChgQ / _Denominator; break;
                case "Dch Q":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.DchgQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DchgQ / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.DchgQ / _Denominator; break;
                case "Ch P":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.ChgPwr / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.ChgPwr / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.ChgPwr / _Denominator; break;
                case "Dch P":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.DchgPwr / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DchgPwr / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.DchgPwr / _Denominator; break;
                case "Ch Wh":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.ChgWh / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.ChgWh / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.ChgWh / _Denominator; break;
                case "Dch Wh":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.DchgWh / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DchgWh / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.DchgWh / _Denominator; break;
                case "Accumulate Wh":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.AccWh / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AccWh / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.AccWh / _Denominator; break;
                case "Accumulate Q":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.AccQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AccQ / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.AccQ / _Denominator; break;
                case "Accumulate |Q|":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.AccAbsQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AccAbsQ / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.AccAbsQ / _Denominator; break;
                case "|Q|":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urgd.AbsQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AbsQ / _Denominator, 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : urgd.AbsQ / _Denominator;
                    break;
                case "Cycle time":
                    gdxf.Data = (double)DataConverter.Convert(urgd.CycleTime, typeof(double));
                    gdxf.DataStr = WbcsFile.Data.DataFile.GetTimeSpanString(urgd.CycleTime, _TimeFormat);
                    gdxf.DataObj = urgd.CycleTime;
                    break;
                case "Step time":
                    gdxf.Data = (double)DataConverter.Convert(urgd.StepTime, typeof(double));
                    gdxf.DataStr = WbcsFile.Data.DataFile.GetTimeSpanString(urgd.StepTime, _TimeFormat);
                    gdxf.DataObj = urgd.StepTime;
                    break;
                // LogI and |I| store the same absolute scaled current; only CheckLogData treats
                // them differently. Example: Current -0.5 with denominator 1 gives 0.5.
                case "LogI":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : Math.Abs((urgd.Current / _Denominator));
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : Math.Abs((urgd.Current / _Denominator)), 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : Math.Abs((urgd.Current / _Denominator));
                    break;
                case "|I|":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : Math.Abs((urgd.Current / _Denominator));
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : Math.Abs((urgd.Current / _Denominator)), 4);
                    gdxf.DataObj = _Denominator == 0 ? 0 : Math.Abs((urgd.Current / _Denominator));
                    break;
            }

            // The X point is appended before the Y loop so the dQ/dV branch below can remove this
            // same entry.
            gdxy.DataX.DataList.Add(gdxf);

            for (int i = 0; i < gdxy.DataYList.Count; i++)
            {
                // Every Y point starts valid; only DataFinalize later clears Valid.
                GraphDataFormatY gdy = new GraphDataFormatY();
                gdy.Valid = true;
                switch (gdxy.DataYList[i].AxisName)
                {
                    case "Eref":
                        gdy.Data = urgd.Voltage;
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Voltage, 4);
                        gdy.DataObj = urgd.Voltage;
                        break;
                    case "Temperature":
                        gdy.Data = urgd.Temperature;
                        gdy.DataStr = string.Format("{0:F2}", urgd.Temperature);
                        gdy.DataObj = urgd.Temperature;
                        break;
                    case "I":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.Current / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.Current / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.Current / _Denominator; break;
                    case "LogI":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : Math.Abs((urgd.Current / _Denominator)), 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : Math.Abs((urgd.Current / _Denominator));
                        gdy.Data = (_Denominator == 0) ? 0.0 : Math.Abs((urgd.Current / _Denominator)); break;
                    // An IR of NaN shows as an empty string, while Data and DataObj keep NaN.
                    case "IR":
                        gdy.DataStr = double.IsNaN(urgd.IR) ? string.Empty : CommonLib.CoTypeString.DoubleToString(urgd.IR, 4);
                        gdy.DataObj = urgd.IR;
                        gdy.Data = urgd.IR;
                        break;
                    case "Eoc":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Ocp, 4);
                        gdy.DataObj = urgd.Ocp;
                        gdy.Data = urgd.Ocp;
                        break;
                    case "Aux":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxiliary, 4);
                        gdy.DataObj = urgd.Auxiliary;
                        gdy.Data = urgd.Auxiliary;
                        break;
                    case "Aux1":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[0], 4);
                        gdy.DataObj = urgd.Auxs[0];
                        gdy.Data = urgd.Auxs[0];
                        break;
                    case "Aux2":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[1], 4);
                        gdy.DataObj = urgd.Auxs[1];
                        gdy.Data = urgd.Auxs[1];
                        break;
                    case "Aux3":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[2], 4);
                        gdy.DataObj = urgd.Auxs[2];
                        gdy.Data = urgd.Auxs[2];
                        break;
                    // These combine Voltage with Auxs[0]. Example: Voltage 3.70 and Auxs[0] 3.65
                    // give 0.05 for V1-V2, -0.05 for V2-V1 and 7.35 for V1+V2.
                    case "V1-V2":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Voltage - urgd.Auxs[0], 4);
                        gdy.DataObj = urgd.Voltage - urgd.Auxs[0];
                        gdy.Data = (urgd.Voltage - urgd.Auxs[0]);
                        break;
                    case "V2-V1":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Auxs[0] - urgd.Voltage, 4);
                        gdy.DataObj = urgd.Auxs[0] - urgd.Voltage;
                        gdy.Data = (urgd.Auxs[0] - urgd.Voltage);
                        break;
                    case "V1+V2":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(urgd.Voltage + urgd.Auxs[0], 4);
                        gdy.DataObj = urgd.Voltage + urgd.Auxs[0];
                        gdy.Data = (urgd.Voltage + urgd.Auxs[0]);
                        break;
                    case "Load":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : (urgd.Load / _Denominator), 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : (urgd.Load / _Denominator);
                        gdy.Data = (_Denominator == 0) ? 0.0 : (urgd.Load / _Denominator);
                        break;
                    case "Ch Q":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : (urgd.ChgQ / _Denominator), 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : (urgd.ChgQ / _Denominator);
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.ChgQ / _Denominator; break;
                    case "Dch Q":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DchgQ / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.DchgQ / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.DchgQ / _Denominator; break;
                    case "Ch P":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.ChgPwr / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.ChgPwr / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.ChgPwr / _Denominator; break;
                    case "Dch P":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DchgPwr / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.DchgPwr / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.DchgPwr / _Denominator; break;
                    case "Ch Wh":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.ChgWh / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.ChgWh / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.ChgWh / _Denominator; break;
                    case "Dch Wh":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DchgWh / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.DchgWh / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.DchgWh / _Denominator; break;
                    case "Accumulate Wh":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AccWh / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.AccWh / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.AccWh / _Denominator; break;
                    case "Accumulate Q":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AccQ / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.AccQ / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.AccQ / _Denominator; break;
                    case "Accumulate |Q|":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AccAbsQ / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.AccAbsQ / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.AccAbsQ / _Denominator; break;
                    case "|Q|":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.AbsQ / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.AbsQ / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.AbsQ / _Denominator; break;
                    // dQ/dV takes DVDQ divided by _Denominator, with 0 when the denominator is 0.
                    case "dQ/dV":
                        gdy.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urgd.DVDQ / _Denominator, 4);
                        gdy.DataObj = _Denominator == 0 ? 0 : urgd.DVDQ / _Denominator;
                        gdy.Data = (_Denominator == 0) ? 0.0 : urgd.DVDQ / _Denominator;
                        break;
                }
                // A dQ/dV point is stored only when the record has EnDVDQ set. Otherwise the X
                // point appended above is removed instead, and the loop goes on to add points for
                // the remaining Y series.
                if (gdxy.DataYList[i].AxisName == "dQ/dV")
                {
                    if (urgd.EnDVDQ)
                    {
                        gdxy.DataYList[i].DataList.Add(gdy);
                    }
                    else
                    {
                        gdxy.DataX.DataList.Remove(gdxf);
                    }
                }
                else
                {
                    gdxy.DataYList[i].DataList.Add(gdy);
                }
            }

            return true;
        }

        /// <summary>
        /// Per-cycle variant. Only the cycle-number filter applies, and only Cycle is set on the X
        /// point. Values shown with two decimals, such as efficiencies, Q/Q1 ratios and Q/NQ
        /// percentages, keep their formatted string as DataObj. Every Y series receives a point
        /// even when its name is not matched.
        /// </summary>
        public bool SetGraphData(UnitReportCycleData urcd, GraphDataXY gdxy)
        {
            if (!CheckDataFilter(urcd))
                return false;

            GraphDataFormatX gdxf = new GraphDataFormatX();
            gdxf.Cycle = (uint)urcd.CycleNo;

            switch (gdxy.DataX.AxisName)
            {
                // Cycle numbers are shown one-based: CycleNo 0 becomes 1 in Data, DataObj and
                // DataStr.
                case "Cycle No.":
                    gdxf.Data = (double)(urcd.CycleNo + 1);
                    gdxf.DataObj = urcd.CycleNo + 1;
                    gdxf.DataStr = (urcd.CycleNo + 1).ToString();
                    break;
                case "Ch Q":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.ChgQ / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.ChgQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.ChgQ / _Denominator, 4);
                    break;
                case "Dch Q":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.DChgQ / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.DChgQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.DChgQ / _Denominator, 4);
                    break;
                case "Ch P":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.ChgPwr / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.ChgPwr / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.ChgPwr / _Denominator, 4);
                    break;
                case "Dch P":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.DchgPwr / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.DchgPwr / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.DchgPwr / _Denominator, 4);
                    break;
                case "Accumulate Q":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.AccQ / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.AccQ / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.AccQ / _Denominator, 4);
                    break;
                case "Coulomb Eff.":
                    gdxf.Data = urcd.CoulEff;
                    gdxf.DataObj = string.Format("{0:F2}", urcd.CoulEff);
                    gdxf.DataStr = string.Format("{0:F2}", urcd.CoulEff);
                    break;
                case "Ch Wh":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.ChgEgy / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.ChgEgy / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.ChgEgy / _Denominator, 4);
                    break;
                case "Dch Wh":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.DChgEgy / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.DChgEgy / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.DChgEgy / _Denominator, 4);
                    break;
                case "Accumulate Wh":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.AccEgy / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.AccEgy / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.AccEgy / _Denominator, 4);
                    break;
                case "Energy Eff.":
                    gdxf.Data = urcd.EgyEff;
                    gdxf.DataObj = string.Format("{0:F2}", urcd.EgyEff);
                    gdxf.DataStr = string.Format("{0:F2}", urcd.EgyEff);
                    break;
                case "Min V":
                    gdxf.Data = urcd.MinV;
                    gdxf.DataObj = urcd.MinV;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.MinV, 4);
                    break;
                case "Max V":
                    gdxf.Data = urcd.MaxV;
                    gdxf.DataObj = urcd.MaxV;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.MaxV, 4);
                    break;
                case "Ch Vavg":
                    gdxf.Data = urcd.ChgVAvg;
                    gdxf.DataObj = urcd.ChgVAvg;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.ChgVAvg, 4);
                    break;
                case "Dch Vavg":
                    gdxf.Data = urcd.DChgVAvg;
                    gdxf.DataObj = urcd.DChgVAvg;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.DChgVAvg, 4);
                    break;
                case "Vavg":
                    gdxf.Data = urcd.VAvg;
                    gdxf.DataObj = urcd.VAvg;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.VAvg, 4);
                    break;
                case "Ch Q/Q1":
                    gdxf.Data = urcd.ChgQ_Q0;
                    gdxf.DataObj = string.Format("{0:F2}", urcd.ChgQ_Q0);
                    gdxf.DataStr = string.Format("{0:F2}", urcd.ChgQ_Q0);
                    break;
                case "Dch Q/Q1":
                    gdxf.Data = urcd.DchgQ_Q0;
                    gdxf.DataObj = string.Format("{0:F2}", urcd.DchgQ_Q0);
                    gdxf.DataStr = string.Format("{0:F2}", urcd.DchgQ_Q0);
                    break;
                // Gives a percentage of _CellCapacity. ChgQ 1.8 with capacity 2.0 gives 1.8 / 2.0
                // * 100 = 90, shown as "90.00". A capacity of 0 gives 0.
                case "Ch Q/NQ":
                    gdxf.Data = (_CellCapacity == 0) ? 0.0 : urcd.ChgQ / _CellCapacity * 100.0;
                    gdxf.DataObj = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.ChgQ / _CellCapacity * 100.0);
                    gdxf.DataStr = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.ChgQ / _CellCapacity * 100.0);
                    break;
                case "Dch Q/NQ":
                    gdxf.Data = (_CellCapacity == 0) ? 0.0 : urcd.DChgQ / _CellCapacity * 100.0;
                    gdxf.DataObj = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.DChgQ / _CellCapacity * 100.0);
                    gdxf.DataStr = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.DChgQ / _CellCapacity * 100.0);
                    break;
                case "Accumulate Q-Q1":
                    gdxf.Data = (_Denominator == 0) ? 0.0 : urcd.AccQ_Q0 / _Denominator;
                    gdxf.DataObj = _Denominator == 0 ? 0 : urcd.AccQ_Q0 / _Denominator;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.AccQ_Q0 / _Denominator, 4);
                    break;
                // Uses the report's CellCapacity rather than _CellCapacity, and gives 0 when there
                // is no report or its capacity is 0. Data is computed first and then reused for
                // DataObj and DataStr.
                case "Depth of discharge":
                    gdxf.Data = (_testReport == null || _testReport.CellCapacity == 0) ? 0.0 : urcd.DChgQ / _testReport.CellCapacity * 100.0;
                    gdxf.DataObj = gdxf.Data;
                    gdxf.DataStr = string.Format("{0:F2}", gdxf.Data);
                    break;
            }

            // One X point, then one point per Y series in the same order, so all lists grow by one
            // together.
            gdxy.DataX.DataList.Add(gdxf);
            for (int i = 0; i < gdxy.DataYList.Count; i++)
            {
                GraphDataFormatY gdx = new GraphDataFormatY();
                gdx.Valid = true;
                switch (gdxy.DataYList[i].AxisName)
                {
                    case "Ch Q":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.ChgQ / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.ChgQ / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.ChgQ / _Denominator, 4);
                        break;
                    case "Dch Q":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.DChgQ / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.DChgQ / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.DChgQ / _Denominator, 4);
                        break;
                    case "Ch P":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.ChgPwr / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.ChgPwr / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.ChgPwr / _Denominator, 4);
                        break;
                    case "Dch P":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.DchgPwr / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.DchgPwr / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.DchgPwr / _Denominator, 4);
                        break;
                    case "Accumulate Q":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.AccQ / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.AccQ / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.AccQ / _Denominator, 4);
                        break;
                    case "Coulomb Eff.":
                        gdx.Data = urcd.CoulEff;
                        gdx.DataObj = string.Format("{0:F2}", urcd.CoulEff);
                        gdx.DataStr = string.Format("{0:F2}", urcd.CoulEff);
                        break;
                    case "Ch Wh":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.ChgEgy / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.ChgEgy / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.ChgEgy / _Denominator, 4);
                        break;
                    case "Dch Wh":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.DChgEgy / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.DChgEgy / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.DChgEgy / _Denominator, 4);
                        break;
                    case "Accumulate Wh":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.AccEgy / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.AccEgy / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.AccEgy / _Denominator, 4);
                        break;
                    case "Energy Eff.":
                        gdx.Data = urcd.EgyEff;
                        gdx.DataObj = string.Format("{0:F2}", urcd.EgyEff);
                        gdx.DataStr = string.Format("{0:F2}", urcd.EgyEff);
                        break;
                    case "Min V":
                        gdx.Data = urcd.MinV;
                        gdx.DataObj = urcd.MinV;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.MinV, 4);
                        break;
                    case "Max V":
                        gdx.Data = urcd.MaxV;
                        gdx.DataObj = urcd.MaxV;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.MaxV, 4);
                        break;
                    case "Ch Vavg":
                        gdx.Data = urcd.ChgVAvg;
                        gdx.DataObj = urcd.ChgVAvg;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.ChgVAvg, 4);
                        break;
                    case "Dch Vavg":
                        gdx.Data = urcd.DChgVAvg;
                        gdx.DataObj = urcd.DChgVAvg;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.DChgVAvg, 4);
                        break;
                    case "Vavg":
                        gdx.Data = urcd.VAvg;
                        gdx.DataObj = urcd.VAvg;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(urcd.VAvg, 4);
                        break;
                    case "Ch Q/Q1":
                        gdx.Data = urcd.ChgQ_Q0;
                        gdx.DataObj = string.Format("{0:F2}", urcd.ChgQ_Q0);
                        gdx.DataStr = string.Format("{0:F2}", urcd.ChgQ_Q0);
                        break;
                    case "Dch Q/Q1":
                        gdx.Data = urcd.DchgQ_Q0;
                        gdx.DataObj = string.Format("{0:F2}", urcd.DchgQ_Q0);
                        gdx.DataStr = string.Format("{0:F2}", urcd.DchgQ_Q0);
                        break;
                    case "Ch Q/NQ":
                        gdx.Data = (_CellCapacity == 0) ? 0.0 : urcd.ChgQ / _CellCapacity * 100.0;
                        gdx.DataObj = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.ChgQ / _CellCapacity * 100.0);
                        gdx.DataStr = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.ChgQ / _CellCapacity * 100.0);
                        break;
                    case "Dch Q/NQ":
                        gdx.Data = (_CellCapacity == 0) ? 0.0 : urcd.DChgQ / _CellCapacity * 100.0;
                        gdx.DataObj = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.DChgQ / _CellCapacity * 100.0);
                        gdx.DataStr = string.Format("{0:F2}", (_CellCapacity == 0) ? 0.0 : urcd.DChgQ / _CellCapacity * 100.0);
                        break;
                    case "Accumulate Q-Q1":
                        gdx.Data = (_Denominator == 0) ? 0.0 : urcd.AccQ_Q0 / _Denominator;
                        gdx.DataObj = _Denominator == 0 ? 0 : urcd.AccQ_Q0 / _Denominator;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(_Denominator == 0 ? 0 : urcd.AccQ_Q0 / _Denominator, 4);
                        break;
                    case "Cycle No.":
                        gdx.Data = urcd.CycleNo + 1;
                        gdx.DataObj = urcd.CycleNo + 1;
                        gdx.DataStr = (urcd.CycleNo + 1).ToString();
                        break;
                    // Stores the same one-based count as Cycle No.; no logarithm is taken here.
                    case "Log(CycleN)":
                        gdx.Data = urcd.CycleNo + 1;
                        gdx.DataObj = urcd.CycleNo + 1;
                        gdx.DataStr = (urcd.CycleNo + 1).ToString();
                        break;
                }
                gdxy.DataYList[i].DataList.Add(gdx);
            }

            return true;
        }

        /// <summary>
        /// Impedance-record variant. Its filter drops points with Idc equal to 0 when rest is
        /// hidden. Log-named axes such as Log(Frequency), Log|Z| and Log|Y| store plain values, not
        /// logarithms. Magnitudes are stored as absolute values.
        /// </summary>
        public bool SetGraphData(UnitSMEisData used, GraphDataXY gdxy, DataFile.eFormat format = DataFile.eFormat.CSV)
        {
            if (!CheckDataFilter(used))
                return false;

            // dTemp holds the derived value in the negated and absolute cases, so all three fields
            // of a point get the same number.
            double dTemp = 0;
            GraphDataFormatX gdxf = new GraphDataFormatX();
            gdxf.Cycle = (uint)used.CycleNo;
            // The step number also marks the step runs that the graphs split curves by.
            gdxf.Step = gdxf.TotalStep = (uint)used.StepNo;
            switch (gdxy.DataX.AxisName)
            {
                case "Log(Frequency)":
                    gdxf.Data = used.Frequency;
                    gdxf.DataObj = used.Frequency;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Frequency, 4);
                    break;
                case "Zreal":
                    gdxf.Data = used.Zre;
                    gdxf.DataObj = used.Zre;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Zre, 4);
                    break;
                case "Yreal":
                    gdxf.Data = used.Yre;
                    gdxf.DataObj = used.Yre;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Yre, 4);
                    break;
                case "Z-Phase":
                    gdxf.Data = used.ZPhase;
                    gdxf.DataObj = used.ZPhase;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.ZPhase, 4);
                    break;
                case "Y-Phase":
                    gdxf.Data = used.YPhase;
                    gdxf.DataObj = used.YPhase;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.YPhase, 4);
                    break;
                case "Rs(R-C)":
                    gdxf.Data = used.Rs_RC;
                    gdxf.DataObj = used.Rs_RC;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Rs_RC, 4);
                    break;
                case "Cs(R-C)":
                    gdxf.Data = used.Cs_RC;
                    gdxf.DataObj = used.Cs_RC;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Cs_RC, 4);
                    break;
                case "Rp(R|C)":
                    gdxf.Data = used.Rp_RC;
                    gdxf.DataObj = used.Rp_RC;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Rp_RC, 4);
                    break;
                case "Cp(R|C)":
                    gdxf.Data = used.Cp_RC;
                    gdxf.DataObj = used.Cp_RC;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Cp_RC, 4);
                    break;
                case "Rs(R-L)":
                    gdxf.Data = used.Rs_RC;
                    gdxf.DataObj = used.Rs_RC;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Rs_RC, 4);
                    break;
                case "Ls(R-L)":
                    gdxf.Data = used.Ls_RL;
                    gdxf.DataObj = used.Ls_RL;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Ls_RL, 4);
                    break;
                case "|Q(R-L)|":
                    gdxf.Data = used.AbsQ_RL;
                    gdxf.DataObj = used.AbsQ_RL;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.AbsQ_RL, 4);
                    break;
                // Time reads TestTime and, like the other time axes, keeps the TimeSpan in
                // DataObj.
                case "Time":
                    gdxf.Data = (double)DataConverter.Convert(used.TestTime, typeof(double));
                    gdxf.DataStr = WbcsFile.Data.DataFile.GetTimeSpanString(used.TestTime, _TimeFormat);
                    gdxf.DataObj = used.TestTime;
                    break;
                case "Vdc":
                    gdxf.Data = used.Vdc;
                    gdxf.DataObj = used.Vdc;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Vdc, 4);
                    break;
                case "Idc":
                    gdxf.Data = used.Idc;
                    gdxf.DataObj = used.Idc;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Idc, 4);
                    break;
                case "Temperature":
                    gdxf.Data = used.Temperature;
                    gdxf.DataObj = used.Temperature;
                    gdxf.DataStr = string.Format("{0:F2}", used.Temperature);
                    break;
                case "Aux1":
                    gdxf.Data = used.Aux[0];
                    gdxf.DataObj = used.Aux[0];
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Aux[0], 4);
                    break;
                case "Aux2":
                    gdxf.Data = used.Aux[1];
                    gdxf.DataObj = used.Aux[1];
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Aux[1], 4);
                    break;
                case "Aux3":
                    gdxf.Data = used.Aux[2];
                    gdxf.DataObj = used.Aux[2];
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Aux[2], 4);
                    break;
                case "Frequency":
                    gdxf.Data = used.Frequency;
                    gdxf.DataObj = used.Frequency;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Frequency, 4);
                    break;
                case "Eoc":
                    gdxf.Data = used.Eoc;
                    gdxf.DataObj = used.Eoc;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.Eoc, 4);
                    break;
                case "|Q|":
                    gdxf.Data = used.AbsQ;
                    gdxf.DataObj = used.AbsQ;
                    gdxf.DataStr = CommonLib.CoTypeString.DoubleToString(used.AbsQ, 4);
                    break;
            }

            gdxy.DataX.DataList.Add(gdxf);
            for (int i = 0; i < gdxy.DataYList.Count; i++)
            {
                GraphDataFormatY gdx = new GraphDataFormatY();
                gdx.Valid = true;
                switch (gdxy.DataYList[i].AxisName)
                {
                    case "Zreal":
                        gdx.Data = used.Zre;
                        gdx.DataObj = used.Zre;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Zre, 4);
                        break;
                    // The imaginary part is negated: Zim -0.02 gives 0.02. -Yim below works the
                    // same way.
                    case "-Zim":
                        dTemp = used.Zim * -1;
                        gdx.Data = dTemp;
                        gdx.DataObj = dTemp;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(dTemp, 4);
                        break;
                    // |Z| and Log|Z| both store the absolute value of Zmag.
                    case "|Z|":
                        dTemp = Math.Abs(used.Zmag);
                        gdx.Data = dTemp;
                        gdx.DataObj = dTemp;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(dTemp, 4);
                        break;
                    case "Z-Phase":
                        gdx.Data = used.ZPhase;
                        gdx.DataObj = used.ZPhase;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.ZPhase, 4);
                        break;
                    case "Yreal":
                        gdx.Data = used.Yre;
                        gdx.DataObj = used.Yre;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Yre, 4);
                        break;
                    case "-Yim":
                        dTemp = used.Yim * -1;
                        gdx.Data = dTemp;
                        gdx.DataObj = dTemp;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(dTemp, 4);
                        break;
                    case "|Y|":
                        dTemp = Math.Abs(used.Ymag);
                        gdx.Data = dTemp;
                        gdx.DataObj = dTemp;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(dTemp, 4);
                        break;
                    case "Y-Phase":
                        gdx.Data = used.YPhase;
                        gdx.DataObj = used.YPhase;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.YPhase, 4);
                        break;
                    case "Log|Z|":
                        dTemp = Math.Abs(used.Zmag);
                        gdx.Data = dTemp;
                        gdx.DataObj = dTemp;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(dTemp, 4);
                        break;
                    case "Log|Y|":
                        dTemp = Math.Abs(used.Ymag);
                        gdx.Data = dTemp;
                        gdx.DataObj = dTemp;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(dTemp, 4);
                        break;
                    case "Rs(R-C)":
                        gdx.Data = used.Rs_RC;
                        gdx.DataObj = used.Rs_RC;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Rs_RC, 4);
                        break;
                    case "Cs(R-C)":
                        gdx.Data = used.Cs_RC;
                        gdx.DataObj = used.Cs_RC;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Cs_RC, 4);
                        break;
                    case "Rp(R|C)":
                        gdx.Data = used.Rp_RC;
                        gdx.DataObj = used.Rp_RC;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Rp_RC, 4);
                        break;
                    case "Cp(R|C)":
                        gdx.Data = used.Cp_RC;
                        gdx.DataObj = used.Cp_RC;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Cp_RC, 4);
                        break;
                    case "Rs(R-L)":
                        gdx.Data = used.Rs_RC;
                        gdx.DataObj = used.Rs_RC;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Rs_RC, 4);
                        break;
                    case "Ls(R-L)":
                        gdx.Data = used.Ls_RL;
                        gdx.DataObj = used.Ls_RL;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Ls_RL, 4);
                        break;
                    case "|Q(R-L)|":
                        gdx.Data = used.AbsQ_RL;
                        gdx.DataObj = used.AbsQ_RL;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.AbsQ_RL, 4);
                        break;
                    case "Vdc":
                        gdx.Data = used.Vdc;
                        gdx.DataObj = used.Vdc;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Vdc, 4);
                        break;
                    case "Idc":
                        gdx.Data = used.Idc;
                        gdx.DataObj = used.Idc;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Idc, 4);
                        break;
                    case "Aux1":
                        gdx.Data = used.Aux[0];
                        gdx.DataObj = used.Aux[0];
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Aux[0], 4);
                        break;
                    case "Temperature":
                        gdx.Data = used.Temperature;
                        gdx.DataObj = used.Temperature;
                        gdx.DataStr = string.Format("{0:F2}", used.Temperature);
                        break;
                    case "Aux2":
                        gdx.Data = used.Aux[1];
                        gdx.DataObj = used.Aux[1];
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Aux[1], 4);
                        break;
                    case "Aux3":
                        gdx.Data = used.Aux[2];
                        gdx.DataObj = used.Aux[2];
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Aux[2], 4);
                        break;
                    case "Eoc":
                        gdx.Data = used.Eoc;
                        gdx.DataObj = used.Eoc;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Eoc, 4);
                        break;
                    case "|Q|":
                        gdx.Data = used.AbsQ;
                        gdx.DataObj = used.AbsQ;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.AbsQ, 4);
                        break;
                    case "Iac":
                        gdx.Data = used.Iac;
                        gdx.DataObj = used.Iac;
                        gdx.DataStr = CommonLib.CoTypeString.DoubleToString(used.Iac, 4);
                        break;
                }
                // A point is appended for every Y series, matched or not, so list lengths stay
                // equal.
                gdxy.DataYList[i].DataList.Add(gdx);
            }

            return true;
        }
        #endregion
        #region Check Filter
        /// <summary>
        /// 필터 처리
        /// </summary>
        private bool CheckDataFilter(UnitReportGeneralData urgd)
        {
            // With no filter every record passes. Otherwise the checks run in order, and the first
            // one that fails rejects the record: rest rows when ViewRest is off, then the time
            // window, the cycle list and the step list. The window is inclusive, so a time equal
            // to StartTime or EndTime passes.
            if (_DataFilter == null)
                return true;

            if (!_DataFilter.ViewRest && urgd.Rest)
                return false;

            // Only the three lowercase-time names are recognised here; any other TimeType leaves
            // time unfiltered.
            if (_DataFilter.TimeEnable)
            {
                switch (_DataFilter.TimeType)
                {
                    case "Test time":
                        if (_DataFilter.StartTime > urgd.TestTime || _DataFilter.EndTime < urgd.TestTime)
                            return false;
                        break;
                    case "Cycle time":
                        if (_DataFilter.StartTime > urgd.CycleTime || _DataFilter.EndTime < urgd.CycleTime)
                            return false;
                        break;
                    case "Step time":
                        if (_DataFilter.StartTime > urgd.StepTime || _DataFilter.EndTime < urgd.StepTime)
                            return false;
                        break;
                }
            }
            // The cycle and step lists are fetched on every call and searched with Contains, after
            // casting the record's numbers to uint.
            if (_DataFilter.CycNoEnable && !_DataFilter.GetCycNoList().Contains((uint)urgd.CycleNo))
                return false;

            if (_DataFilter.StepNoEnable && !_DataFilter.GetStepNoList().Contains((uint)urgd.StepNo))
                return false;

            return true;
        }
        /// <summary>
        /// 필터 처리
        /// </summary>
        private bool CheckDataFilter(UnitReportCycleData urcd)
        {
            // Cycle summaries face only the cycle-number check; the rest and time settings are
            // ignored.
            if (_DataFilter == null)
                return true;

            if (_DataFilter.CycNoEnable && !_DataFilter.GetCycNoList().Contains((uint)urcd.CycleNo))
                return false;

            return true;
        }
        /// <summary>
        /// 필터 처리
        /// </summary>
        private bool CheckDataFilter(UnitSMEisData used)
        {
            if (_DataFilter == null)
                return true;

            // Rest is judged by a DC current of exactly 0. TimeType is matched against capitalised
            // English names and Korean labels, and each pair checks the same time field.
            if (!_DataFilter.ViewRest && used.Idc == 0)
                return false;

            if (_DataFilter.TimeEnable)
            {
                switch (_DataFilter.TimeType)
                {
                    case "Test Time":
                        if (_DataFilter.StartTime > used.TestTime || _DataFilter.EndTime < used.TestTime)
                            return false;
                        break;
                    case "시험 시간":
                        if (_DataFilter.StartTime > used.TestTime || _DataFilter.EndTime < used.TestTime)
                            return false;
                        break;
                    case "Cycle Time":
                        if (_DataFilter.StartTime > used.CycleTime || _DataFilter.EndTime < used.CycleTime)
                            return false;
                        break;
                    case "사이클 시간":
                        if (_DataFilter.StartTime > used.CycleTime || _DataFilter.EndTime < used.CycleTime)
                            return false;
                        break;
                    case "Step Time":
                        if (_DataFilter.StartTime > used.StepTime || _DataFilter.EndTime < used.StepTime)
                            return false;
                        break;
                    case "단계 시간":
                        if (_DataFilter.StartTime > used.StepTime || _DataFilter.EndTime < used.StepTime)
                            return false;
                        break;
                }
            }
            if (_DataFilter.CycNoEnable && !_DataFilter.GetCycNoList().Contains((uint)used.CycleNo))
                return false;

            if (_DataFilter.StepNoEnable && !_DataFilter.GetStepNoList().Contains((uint)used.StepNo))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Builds one table row as plain strings: the row number, the X text, then each Y text, or
        /// an empty string where Valid is false. On a time X axis after a format change, the stored
        /// X text is first rewritten from the TimeSpan in DataObj, so the new text stays in the
        /// data. idx must be valid for the X list and for every Y list.
        /// </summary>
        public string[] GetLineData(int idx)
        {
            List<string> list = new List<string>();
            if (bxtime && bChgTimeFormat)
            {
                _GraphDataXY.DataX.DataList[idx].DataStr = DataFile.GetTimeSpanString((TimeSpan)_GraphDataXY.DataX.DataList[idx].DataObj, _TimeFormat);
            }
            // Row numbers are one-based: idx 0 shows as 1.
            list.Add(string.Format("{0}", idx + 1));
            list.Add(_GraphDataXY.DataX.DataList[idx].DataStr);

            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                // DataFinalize may have cleared Valid; such a cell is left blank.
                if (_GraphDataXY.DataYList[i].DataList[idx].Valid)
                    list.Add(_GraphDataXY.DataYList[i].DataList[idx].DataStr);
                else
                    list.Add(string.Empty);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Typed variant of GetLineData. On a time X axis the cell type follows _TimeFormat, and
        /// the text is formatted fresh from DataObj on every call without changing the stored
        /// string. The row number, other X axes and all Y cells are typed as plain strings.
        /// Example: _TimeFormat 2 on Test time gives a DateTime-typed cell.
        /// </summary>
        public List<DataTypeString> GetTypeStringLineData(int idx)
        {
            List<DataTypeString> list = new List<DataTypeString>();
            list.Add(new DataTypeString(DataFile.eDataStringType.String, string.Format("{0}", idx + 1)));
            DataFile.eDataStringType dstype = DataFile.eDataStringType.String;
            // Any _TimeFormat other than 0 or 2 leaves the time cell typed as a string.
            if (_TimeFormat == 0)
            {
                dstype = DataFile.eDataStringType.TimeSpan;
            }
            else if (_TimeFormat == 2)
            {
                dstype = DataFile.eDataStringType.DateTime;
            }
            // Both the English and the Korean time names are accepted, the same set CheckTimeData
            // uses.
            switch (_GraphDataXY.DataX.AxisName)
            {
                case "Test time":
                case "시험 시간":
                case "Cycle time":
                case "사이클 시간":
                case "File time":
                case "파일 시간":
                case "Step time":
                case "단계 시간":
                    list.Add(new DataTypeString(dstype, DataFile.GetTimeSpanString((TimeSpan)_GraphDataXY.DataX.DataList[idx].DataObj, _TimeFormat)));
                    break;
                default:
                    list.Add(new DataTypeString(DataFile.eDataStringType.String, _GraphDataXY.DataX.DataList[idx].DataStr));
                    break;
            }

            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                if (_GraphDataXY.DataYList[i].DataList[idx].Valid)
                    list.Add(new DataTypeString(DataFile.eDataStringType.String, _GraphDataXY.DataYList[i].DataList[idx].DataStr));
                else
                    list.Add(new DataTypeString(DataFile.eDataStringType.String, string.Empty));
            }
            return list;
        }


        /// <summary>
        /// Reports, by name, whether the X axis is a time axis, accepting English or Korean labels.
        /// The constructor stores the result in bxtime.
        /// </summary>
        public bool CheckTimeData()
        {
            bool brst = false;
            switch (_GraphDataXY.DataX.AxisName)
            {
                case "Test time":
                case "시험 시간":
                case "Cycle time":
                case "사이클 시간":
                case "File time":
                case "파일 시간":
                case "Step time":
                case "단계 시간":
                    brst = true;
                    break;
            }
            return brst;
        }

        /// <summary>
        /// Padded variant of GetLineData for fixed-width text. The row number, the X cell and each
        /// valid Y cell go through SubStringWidthPad, but an invalid Y cell is added as an empty
        /// string without padding.
        /// </summary>
        public string[] GetLineData(int idx, int pad)
        {
            List<string> list = new List<string>();
            if (bxtime && bChgTimeFormat)
            {
                _GraphDataXY.DataX.DataList[idx].DataStr = DataFile.GetTimeSpanString((TimeSpan)_GraphDataXY.DataX.DataList[idx].DataObj, _TimeFormat);
            }
            list.Add(SubStringWidthPad(string.Format("{0}", idx + 1), pad));
            list.Add(SubStringWidthPad(_GraphDataXY.DataX.DataList[idx].DataStr, pad));
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                if (_GraphDataXY.DataYList[i].DataList[idx].Valid)
                    list.Add(SubStringWidthPad(_GraphDataXY.DataYList[i].DataList[idx].DataStr, pad));
                else
                    list.Add(string.Empty);
            }

            return list.ToArray();
        }
        /// <summary>
        /// Fits str to len bytes as counted by Encoding.Default. When it is too long, the loop
        /// walks back from the end, subtracting 2 for a character above 127 and 1 otherwise, until
        /// the count fits, then cuts there and re-measures. It then pads with spaces up to len.
        /// Example: "Voltage" with len 5 becomes "Volta", and "I" with len 5 becomes "I" plus four
        /// spaces.
        /// </summary>
        private string SubStringWidthPad(string str, int len)
        {
            int width = Encoding.Default.GetByteCount(str);
            if (width > len)
            {
                int tmp = 0;
                tmp = str.Length - 1;
                while (width > len)
                {
                    if (str[tmp] > 127)
                    {
                        width = width - 2;

                    }
                    else
                    {
                        width = width - 1;
                    }
                    tmp--;
                }
                // Removing a two-byte character can leave the width one below len; the re-measure
                // and the padding below make up the difference. Example: two characters counted as
                // two bytes each, with len 3, keep one character and add one space.
                str = str.Substring(0, tmp + 1);
                width = Encoding.Default.GetByteCount(str);
            }

            // PadRight takes a total character count, so the string grows by len minus width. A
            // wide character counts one in Length but two in width.
            str = str.PadRight(str.Length + len - width);

            return str;
        }

        /// <summary>
        /// Fits text the same way as the private overload but pads with paddingChar. GetColLine
        /// passes an empty string, which skips trimming and returns len copies of the padding
        /// character.
        /// </summary>
        public static string SubStringWidthPad(string str, int len, char paddingChar)
        {
            int width = Encoding.Default.GetByteCount(str);
            if (width > len)
            {
                int tmp = 0;
                tmp = str.Length - 1;
                while (width > len)
                {
                    if (str[tmp] > 127)
                    {
                        width = width - 2;

                    }
                    else
                    {
                        width = width - 1;
                    }
                    tmp--;
                }
                str = str.Substring(0, tmp + 1);
                width = Encoding.Default.GetByteCount(str);
            }

            str = str.PadRight(str.Length + len - width, paddingChar);

            return str;
        }
    }
}
