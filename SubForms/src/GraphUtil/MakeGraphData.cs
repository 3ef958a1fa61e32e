/*
 * Turns battery-test report rows into X/Y point lists for a graph and into fixed-width text rows
 * for a table. Rows come in two kinds: per-record general data and per-cycle summary data. The
 * constructor fixes the X axis name and the list of Y axis names. Each Add call passes one row
 * through the filter and, if the row is accepted, appends one X point plus one point per Y axis,
 * so index i means the same row in every list. After the last Add, DataFinalize sets Valid flags
 * for dQ/dV axes, and RemakeGraphDataList returns one axis reshaped for plotting. GetColumns,
 * GetColLine and GetLineData render the same lists as text, and every axis is matched by its
 * literal name string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WbcsFile.Data;

using CommonLib;
using NationalInstruments;

namespace SubForms.GraphUtil
{
    /// <summary>
    /// An instance is filled once, with Add calls first, then DataFinalize, then the read methods.
    /// Nothing clears the lists, so adding rows after the reads appends to the earlier data, and
    /// any Valid flags already set stay as they were.
    /// </summary>
    public class MakeGraphData
    {
        /// <summary>
        /// Decides which post-processing runs: DataFinalize does nothing for Cycle data, and
        /// RemakeGraphDataList reshapes only Defalt data.
        /// </summary>
        private DataFile.eDataFormat _DataFormat;
        /// <summary>
        /// Holds the X list and one Y list per axis. Both SetGraphData overloads append to these
        /// lists in lockstep.
        /// </summary>
        private GraphDataXY _GraphDataXY;
        /// <summary>
        /// May be null. In that case both CheckDataFilter overloads accept every row.
        /// </summary>
        private DataFilter _DataFilter;

        private double _Denominator;
        private double _CellCapacity;

        private int _DataCount;
        public int DataCount { get { return _DataCount; } }

        /// <summary>
        /// Returns the same GraphDataXY object that Add fills, not a snapshot, so later Add calls
        /// show up through it.
        /// </summary>
        public GraphDataXY GraphDataXY { get { return _GraphDataXY; } }

        /// <summary>
        /// denominator scales most quantities, in the plotted value, the object and the text alike,
        /// and a value of 0 gives 0 instead of dividing.
        /// CellCapacity is used only by the Q/NQ percentage axes.
        /// </summary>
        public MakeGraphData(DataFile.eDataFormat format, string xAxis, string[] yAxes, DataFilter filter, double CellCapacity = 1d, double denominator = 1d)
        {
            _DataFormat = format;
            _GraphDataXY = new GraphDataXY();
            // The X axis name must be one of the literal strings matched in SetGraphData,
            // CheckAxis and CheckLogData, for example "Test time" or "Cycle No.". Any other name
            // gives X points that keep their default values.
            _GraphDataXY.DataX = new GraphDataX(xAxis);
            _GraphDataXY.DataX.AxisName = xAxis;

            for (int i = 0; i < yAxes.Length; i++)
            {
                // "None" marks an empty Y slot and is dropped, so the Y indexes count only real
                // axes. For example, yAxes {"Eref", "None", "I"} gives Y0 = Eref and Y1 = I.
                // CheckAxis(idx) and RemakeGraphDataList(idx) use these compacted indexes, not
                // positions in yAxes.
                if (yAxes[i] == "None")
                    continue;

                GraphDataY gdy = new GraphDataY(yAxes[i]);
                _GraphDataXY.DataYList.Add(gdy);
            }
            _DataFilter = filter;
            _Denominator = denominator;
            _CellCapacity = CellCapacity;
        }

        /// <summary>
        /// The bool from SetGraphData is ignored. A row the filter rejects simply adds nothing to
        /// any list, so the counts stay equal.
        /// </summary>
        public void Add(UnitReportGeneralData urgd)
        {
            SetGraphData(urgd, _GraphDataXY);
        }
        /// <summary>
        /// Per-cycle rows use the cycle overload, which builds X points with only the cycle number
        /// set and filters only on the cycle list.
        /// </summary>
        public void Add(UnitReportCycleData urcd)
        {
            SetGraphData(urcd, _GraphDataXY);
        }

        /// <summary>
        /// Must run after the last Add. Each Valid flag depends on the following X point, so the
        /// last point of an earlier batch would otherwise stay marked valid.
        /// </summary>
        public void DataFinalize()
        {
            // X points from per-cycle rows have no step numbers set, so the step-based validity
            // pass has nothing to compare for them.
            if (_DataFormat == DataFile.eDataFormat.Cycle)
                return;

            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                // Only a Y axis that CheckAxis rates LASTSTEP, meaning a "dQ/dV" Y axis, is
                // changed here. Every other Y point keeps the Valid = true that SetGraphData gave
                // it.
                if (CheckAxis(i) == (int)E_AXIS_TYPE.LASTSTEP_AXIS)
                    SetValidStepData(_GraphDataXY.DataX, _GraphDataXY.DataYList[i]);
            }
        }

        /// <summary>
        /// Keeps only the last point of each run of equal TotalStep values. For example, TotalStep
        /// 1,1,2,2,2,3 gives Valid false,true,false,false,true,true, so the table shows one dQ/dV
        /// value per step.
        /// </summary>
        private void SetValidStepData(GraphDataX gdx, GraphDataY gdy)
        {
            // The loop indexes gdy.DataList with the X index. This relies on SetGraphData having
            // appended exactly one Y point for each X point.
            if (gdx.DataList.Count == 0)
                return;

            for (int i = 0; i < gdx.DataList.Count; i++)
            {
                // The final point has no successor, so it closes its run and is always valid.
                if (i == gdx.DataList.Count - 1)
                {
                    gdy.DataList[i].Valid = true;
                }
                else
                {
                    // A point is valid when the next point starts a different TotalStep. Equal
                    // neighbours mean the run goes on, so the point is hidden.
                    if (gdx.DataList[i].TotalStep != gdx.DataList[i + 1].TotalStep)
                        gdy.DataList[i].Valid = true;
                    else
                        gdy.DataList[i].Valid = false;
                }
            }
        }
        /// <summary>
        /// Returns the plot list for Y axis idx. For Defalt data the list is reshaped according to
        /// the axis type; for other formats the result of GetGraphDataList is returned as is.
        /// </summary>
        public GraphDataList RemakeGraphDataList(int idx)
        {
            GraphDataList gdf = _GraphDataXY.GetGraphDataList(idx);
            if (_DataFormat == DataFile.eDataFormat.Defalt)
            {
                // The axis type depends on both the X axis name and this Y axis name, so different
                // Y axes on the same graph can be reshaped differently.
                int axisType = CheckAxis(idx);
                if (axisType == (int)E_AXIS_TYPE.CYCLE_AXIS)
                {
                    // Adds a NaN-X separator point wherever the cycle number changes.
                    gdf = GenGraphDataByCycle(gdf);
                }
                else if (axisType == (int)E_AXIS_TYPE.STEP_AXIS)
                {
                    // Adds a NaN-X separator point wherever the step number changes.
                    gdf = GenGraphDataByStep(gdf);
                }
                else if (axisType == (int)E_AXIS_TYPE.LASTSTEP_AXIS)
                {
                    // Keeps one point per TotalStep run. It does its own grouping and does not
                    // read the Valid flags that DataFinalize set.
                    gdf = GenGraphDataByLastStep(gdf);
                }
                // Runs after the reshaping and for every Defalt axis type, including NONE_AXIS. It
                // edits the entries of gdf directly, and it also sees the separator points
                // inserted above.
                CheckLogData(gdf, idx);
            }
            return gdf;
        }

        /// <summary>
        /// Header row: an index column titled with TextResource.TxtRes.DesIndex, then the X axis
        /// name, then each Y axis name, each fitted to pad bytes. There are 2 + Y-count columns,
        /// matching GetColLine and GetLineData.
        /// </summary>
        public string[] GetColumns(int pad)
        {
            List<string> colList = new List<string>();
            colList.Add(this.SubStringWidthPad(TextResource.TxtRes.DesIndex, pad));
            colList.Add(this.SubStringWidthPad(_GraphDataXY.DataX.AxisName, pad));
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                colList.Add(this.SubStringWidthPad(_GraphDataXY.DataYList[i].AxisName, pad));
            }
            return colList.ToArray();
        }

        /// <summary>
        /// Underline row with the same column count as GetColumns, each cell made of pad dashes.
        /// For example, pad 6 gives "------" per column.
        /// </summary>
        public string[] GetColLine(int pad)
        {
            List<string> colList = new List<string>();
            colList.Add(this.SubStringWidthPad("", pad, '-'));
            colList.Add(this.SubStringWidthPad("", pad, '-'));
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                colList.Add(this.SubStringWidthPad("", pad, '-'));
            }
            return colList.ToArray();
        }
        /// <summary>
        /// Rates an X/Y pair as NONE, CYCLE, STEP or LASTSTEP, in three passes where a later pass
        /// can override an earlier one. For example, X "Test time" with Y "Ch Q" gives CYCLE; X
        /// "Step time" with Y "Ch Q" stays STEP; X "Eref" with Y "dQ/dV" gives LASTSTEP.
        /// </summary>
        private int CheckAxis(int idx)
        {
            int retVal = (int)E_AXIS_TYPE.NONE_AXIS;
            // The X axis sets the starting value. Charge, energy, "Cycle time", "LogI" and "|I|"
            // give CYCLE, and "Step time" gives STEP. Every other name, listed or not, falls to
            // default and leaves NONE.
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
                    retVal = (int)E_AXIS_TYPE.CYCLE_AXIS;
                    break;
                case "Step time":
                    retVal = (int)E_AXIS_TYPE.STEP_AXIS;
                    break;
                case "Test time":
                case "Eref":
                case "I":
                case "Aux":
                case "Temperature":
                case "Load":
                case "Dch P":
                case "Ch P":
                case "Accumulate Wh":
                case "Accumulate Q":
                case "Accumulate |Q|":
                default:
                    break;
            }

            // The Y axis then adjusts it. Charge and energy Y names raise NONE to CYCLE but keep a
            // STEP that came from X. "dQ/dV" sets LASTSTEP whatever X was. Every other name leaves
            // the value unchanged.
            switch (_GraphDataXY.DataYList[idx].AxisName)
            {
                case "Ch Q":
                case "Dch Q":
                case "Ch Wh":
                case "Dch Wh":
                case "|Q|":
                    if (retVal == (int)E_AXIS_TYPE.NONE_AXIS)
                        retVal = (int)E_AXIS_TYPE.CYCLE_AXIS;
                    break;
                case "dQ/dV":
                    retVal = (int)E_AXIS_TYPE.LASTSTEP_AXIS;
                    break;
                case "Eref":
                case "Temperature":
                case "I":
                case "LogI":
                case "Eoc":
                case "Aux":
                case "Load":
                case "Ch P":
                case "Dch P":
                case "Accumulate Wh":
                case "Accumulate Q":
                case "Accumulate |Q|":
                default:
                    break;
            }

            // The Eref/|Q| pair, in either order, overrides both passes with STEP, because &&
            // binds before ||. So X "|Q|", which gave CYCLE on its own, is split per step when
            // plotted against Eref.
            if (_GraphDataXY.DataX.AxisName == "Eref" && _GraphDataXY.DataYList[idx].AxisName == "|Q|" ||
                _GraphDataXY.DataX.AxisName == "|Q|" && _GraphDataXY.DataYList[idx].AxisName == "Eref"
                )
                retVal = (int)E_AXIS_TYPE.STEP_AXIS;

            return retVal;
        }
        /// <summary>
        /// For a LogI axis, a value of exactly 0 is replaced with NaN in the number, the text and
        /// the object. Other values and other axes are left as they are.
        /// </summary>
        private void CheckLogData(GraphDataList gdf, int idx)
        {
            // The X pass runs first, and the Y pass below relies on that order.
            if (_GraphDataXY.DataX.AxisName == "LogI")
            {
                for (int j = 0; j < gdf.Count; j++)
                {
                    if (gdf[j].XData == 0d)
                    {
                        gdf[j].XData = double.NaN;
                        gdf[j].XDataStr = CoTypeString.DoubleToString(double.NaN, 4);
                        gdf[j].XDataObj = double.NaN;
                    }
                }
            }

            if (_GraphDataXY.DataYList[idx].AxisName == "LogI")
            {
                for (int j = 0; j < gdf.Count; j++)
                {
                    if (gdf[j].YData == 0d)
                    {
                        // A point whose X is already NaN keeps YData 0 instead of NaN, while its
                        // text and object still become NaN. This covers X values set to NaN by the
                        // pass above and the separator points from GenGraphDataByCycle and
                        // GenGraphDataByStep. For example, LogI X 0 with LogI Y 0 ends with XData
                        // NaN and YData 0.
                        if (double.IsNaN(gdf[j].XData))
                            gdf[j].YData = 0d;
                        else
                            gdf[j].YData = double.NaN;
                        gdf[j].YDataStr = CoTypeString.DoubleToString(double.NaN, 4);
                        gdf[j].YDataObj = double.NaN;
                    }
                }
            }
        }
        /// <summary>
        /// Copies the list and inserts a separator point, with NaN X, in front of each point that
        /// starts a new cycle. For example, cycles 0,0,1,1 for points A,B,C,D give A,B,sep,C,D.
        /// </summary>
        private GraphDataList GenGraphDataByCycle(GraphDataList gdList)
        {
            uint cycle = 0;
            // Starting from the first point's cycle means no separator goes before the first
            // cycle. An empty input returns an empty list.
            if (gdList.Count > 0)
                cycle = gdList[0].Cycle;

            GraphDataList gdf = new GraphDataList();
            foreach (GraphDataFormat gdFormat in gdList)
            {
                if (cycle != gdFormat.Cycle)
                {
                    cycle = gdFormat.Cycle;
                    // The separator takes only the Y value of the point that follows it. Its
                    // Cycle, Step and TotalStep keep their defaults, unlike the separators built
                    // in GenGraphDataByStep.
                    GraphDataFormat gdNaN = new GraphDataFormat();
                    gdNaN.XData = double.NaN;
                    gdNaN.YData = gdFormat.YData;
                    gdf.Add(gdNaN);
                }
                gdf.Add(gdFormat);
            }
            return gdf;
        }
        /// <summary>
        /// Same idea as GenGraphDataByCycle, but it splits where Step changes, not TotalStep.
        /// Consecutive points with the same Step but a different TotalStep stay joined. For
        /// example, Steps 1,1,2 give p1,p2,sep,p3.
        /// </summary>
        private GraphDataList GenGraphDataByStep(GraphDataList gdList)
        {
            uint step = 0;
            uint cycle = 0;
            uint totalStep = 0;

            if (gdList.Count > 0)
            {
                step = gdList[0].Step;
                cycle = gdList[0].Cycle;
                totalStep = gdList[0].TotalStep;
            }
            GraphDataList gdf = new GraphDataList();
            foreach (GraphDataFormat gdFormat in gdList)
            {
                if (step != gdFormat.Step)
                {
                    // The separator carries the Step, Cycle and TotalStep of the run it closes and
                    // the Y value of the point that opens the next run. The trackers are updated
                    // only after the separator is built, so it gets the old ids.
                    GraphDataFormat gdNaN = new GraphDataFormat();
                    gdNaN.Step = step;
                    gdNaN.Cycle = cycle;
                    gdNaN.TotalStep = totalStep;
                    gdNaN.XData = double.NaN;
                    gdNaN.YData = gdFormat.YData;
                    gdf.Add(gdNaN);
                    step = gdFormat.Step;
                    cycle = gdFormat.Cycle;
                    totalStep = gdFormat.TotalStep;
                }
                gdf.Add(gdFormat);
            }
            return gdf;
        }

        /// <summary>
        /// Reduces each TotalStep run to its last point. For example, TotalStep 5,5,6,6,6 gives two
        /// points: the second and the fifth.
        /// </summary>
        private GraphDataList GenGraphDataByLastStep(GraphDataList gdList)
        {
            List<GraphDataList> gdLists = GetDataByStep(gdList);

            GraphDataList gdfNew = new GraphDataList();
            for (int cnt = 0; cnt < gdLists.Count; cnt++)
            {
                // Last() never meets an empty group, because GetDataByStep creates each group
                // together with its first point. An empty input gives no groups and an empty
                // result.
                gdfNew.Add(gdLists[cnt].Last());
            }
            return gdfNew;
        }
        /// <summary>
        /// Groups consecutive points with equal TotalStep. A TotalStep that comes back after a
        /// different one starts a new group, so 3,3,4,3 gives three groups of sizes 2, 1 and 1.
        /// </summary>
        private List<GraphDataList> GetDataByStep(GraphDataList list)
        {
            // Starts at -1 so that a first point with TotalStep 0 still differs and opens a group.
            // underlist is assigned only in that branch, and the else branch appends to it.
            int step = -1;
            List<GraphDataList> groupbyData = new List<GraphDataList>();
            GraphDataList underlist = null;
            foreach (GraphDataFormat gdf in list)
            {
                if (step != (int)gdf.TotalStep)
                {
                    underlist = new GraphDataList();
                    underlist.Add(gdf);
                    groupbyData.Add(underlist);
                    step = (int)gdf.TotalStep;
                }
                else
                {
                    underlist.Add(gdf);
                }
            }
            return groupbyData;
        }

        /// <summary>
        /// Builds one row from a per-record report and returns whether it was kept. An accepted row
        /// appends one X point and one point per Y axis, keeping every list the same length. A
        /// rejected row appends nothing and returns false.
        /// </summary>
        public bool SetGraphData(UnitReportGeneralData urgd, GraphDataXY gdxy)
        {
            if (!CheckDataFilter(urgd))
                return false;

            // X points carry Step, TotalStep and Cycle for the later grouping in
            // GenGraphDataByStep, GetDataByStep and SetValidStepData. Y points carry none of them.
            GraphDataFormatX gdfx = new GraphDataFormatX();
            gdfx.Step = (uint)urgd.StepNo;
            gdfx.TotalStep = (uint)urgd.TotalStep;
            gdfx.Cycle = (uint)urgd.CycleNo;

            // Each case fills Data (the plotted number), DataStr (the table text, mostly 4 places
            // via CoTypeString.DoubleToString) and DataObj. A name without a case, such as "Cycle
            // No." on per-record data, leaves all three at their defaults.
            switch (gdxy.DataX.AxisName)
            {
                case "Test time":
                    // For time axes, Data comes from NationalInstruments.DataConverter applied to
                    // the TimeSpan, the text is the total seconds, and DataObj keeps the TimeSpan
                    // itself.
                    gdfx.Data = (double)NationalInstruments.DataConverter.Convert(urgd.TestTime, typeof(double));
                    gdfx.DataStr = urgd.TestTime.TotalSeconds.ToString();
                    gdfx.DataObj = urgd.TestTime;
                    break;
                case "Eref":
                    // Eref is not scaled by the denominator; voltage, auxiliary and temperature
                    // values are used as read.
                    gdfx.Data = urgd.Voltage;
                    gdfx.DataStr = CoTypeString.DoubleToString(urgd.Voltage, 4);
                    gdfx.DataObj = urgd.Voltage;
                    break;
                case "I":
                    // Current is divided by the denominator in all three fields. For example, 2.5
                    // with denominator 1000 gives 0.0025.
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.Current / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.Current / _Denominator, 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.Current / _Denominator;
                    break;
                case "Aux":
                    gdfx.Data = urgd.Auxiliary;
                    gdfx.DataStr = CoTypeString.DoubleToString(urgd.Auxiliary, 4);
                    gdfx.DataObj = urgd.Auxiliary;
                    break;
                case "Temperature":
                    gdfx.Data = urgd.Temperature;
                    // Temperature is unscaled and written with two decimals, so 25.456 gives
                    // "25.46". On this X side DataObj holds that text; the Y case below stores the
                    // number.
                    gdfx.DataStr = String.Format("{0:F2}", urgd.Temperature);
                    gdfx.DataObj = String.Format("{0:F2}", urgd.Temperature);
                    break;
                case "Load":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.Load / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.Load / _Denominator, 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.Load / _Denominator;
                    break;
                case "Ch Q":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.ChgQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.ChgQ / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.ChgQ / _Denominator;
                    break;
                case "Dch Q":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.DchgQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.DchgQ / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.DchgQ / _Denominator;
                    break;
                case "Ch P":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.ChgPwr / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.ChgPwr / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.ChgPwr / _Denominator;
                    break;
                case "Dch P":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.DchgPwr / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.DchgPwr / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.DchgPwr / _Denominator;
                    break;
                case "Ch Wh":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.ChgWh / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.ChgWh / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.ChgWh / _Denominator;
                    break;
                case "Dch Wh":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.DchgWh / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.DchgWh / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.DchgWh / _Denominator;
                    break;
                case "Accumulate Wh":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.AccWh / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.AccWh / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.AccWh / _Denominator;
                    break;
                case "Accumulate Q":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.AccQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.AccQ / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.AccQ / _Denominator;
                    break;
                case "Accumulate |Q|":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.AccAbsQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.AccAbsQ / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.AccAbsQ / _Denominator;
                    break;
                case "|Q|":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urgd.AbsQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : urgd.AbsQ / _Denominator), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urgd.AbsQ / _Denominator;
                    break;
                case "Cycle time":
                    gdfx.Data = (double)NationalInstruments.DataConverter.Convert(urgd.CycleTime, typeof(double));
                    gdfx.DataStr = urgd.CycleTime.TotalSeconds.ToString();
                    gdfx.DataObj = urgd.CycleTime;
                    break;
                case "Step time":
                    gdfx.Data = (double)NationalInstruments.DataConverter.Convert(urgd.StepTime, typeof(double));
                    gdfx.DataStr = urgd.StepTime.TotalSeconds.ToString();
                    gdfx.DataObj = urgd.StepTime;
                    break;
                case "LogI":
                    // LogI and |I| both take the absolute value of the scaled current, so -2.5 /
                    // 1000 gives 0.0025. A LogI value that ends up 0 is later turned into NaN by
                    // CheckLogData.
                    gdfx.Data = (_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator);
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator)), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator);
                    break;
                case "|I|":
                    gdfx.Data = (_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator);
                    gdfx.DataStr = CoTypeString.DoubleToString(((_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator)), 4);
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator);
                    break;
            }

            // The X point is appended whether or not the switch matched, so the X count always
            // equals the number of accepted rows.
            gdxy.DataX.DataList.Add(gdfx);

            for (int i = 0; i < gdxy.DataYList.Count; i++)
            {
                GraphDataFormatY gdfy = new GraphDataFormatY();
                // Valid starts true for every Y point. Only DataFinalize clears it, and
                // GetLineData prints an empty cell where it is cleared.
                gdfy.Valid = true;
                // A Y name without a case here, such as a time axis, still adds a default point,
                // which keeps this Y list aligned with the X list.
                switch (gdxy.DataYList[i].AxisName)
                {
                    case "Eref":
                        gdfy.Data = urgd.Voltage;
                        gdfy.DataStr = CoTypeString.DoubleToString(urgd.Voltage, 4);
                        gdfy.DataObj = urgd.Voltage;
                        break;
                    case "Temperature":
                        gdfy.Data = urgd.Temperature;
                        gdfy.DataStr = String.Format("{0:F2}", urgd.Temperature);
                        gdfy.DataObj = urgd.Temperature;
                        break;
                    case "I":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.Current / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.Current / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.Current / _Denominator;
                        break;
                    case "LogI":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator), 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator);
                        gdfy.Data = (_Denominator == 0d) ? 0d : Math.Abs(urgd.Current / _Denominator);
                        break;
                    case "Eoc":
                        gdfy.DataStr = CoTypeString.DoubleToString(urgd.Ocp, 4);
                        gdfy.DataObj = urgd.Ocp;
                        gdfy.Data = urgd.Ocp;
                        break;
                    case "Aux":
                        gdfy.DataStr = CoTypeString.DoubleToString(urgd.Auxiliary, 4);
                        gdfy.DataObj = urgd.Auxiliary;
                        gdfy.Data = urgd.Auxiliary;
                        break;
                    case "Load":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.Load / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.Load / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.Load / _Denominator;
                        break;
                    case "Ch Q":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.ChgQ / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.ChgQ / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.ChgQ / _Denominator;
                        break;
                    case "Dch Q":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.DchgQ / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.DchgQ / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.DchgQ / _Denominator;
                        break;
                    case "Ch P":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.ChgPwr / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.ChgPwr / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.ChgPwr / _Denominator;
                        break;
                    case "Dch P":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.DchgPwr / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.DchgPwr / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.DchgPwr / _Denominator;
                        break;
                    case "Ch Wh":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.ChgWh / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.ChgWh / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.ChgWh / _Denominator;
                        break;
                    case "Dch Wh":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.DchgWh / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.DchgWh / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.DchgWh / _Denominator;
                        break;
                    case "Accumulate Wh":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.AccWh / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.AccWh / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.AccWh / _Denominator;
                        break;
                    case "Accumulate Q":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.AccQ / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.AccQ / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.AccQ / _Denominator;
                        break;
                    case "Accumulate |Q|":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.AccAbsQ / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.AccAbsQ / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.AccAbsQ / _Denominator;
                        break;
                    case "|Q|":
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.AbsQ / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.AbsQ / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.AbsQ / _Denominator;
                        break;
                    case "dQ/dV":
                        // dQ/dV reads urgd.DVDQ and divides it by the denominator like the charge
                        // values. This is the axis CheckAxis rates LASTSTEP.
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urgd.DVDQ / _Denominator, 4);
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urgd.DVDQ / _Denominator;
                        gdfy.Data = (_Denominator == 0d) ? 0d : urgd.DVDQ / _Denominator;
                        break;
                }
                // Each Y point is appended inside the loop, so every Y list grows by exactly one
                // per accepted row.
                gdxy.DataYList[i].DataList.Add(gdfy);
            }

            return true;
        }

        /// <summary>
        /// Same row-building contract for a per-cycle summary. An accepted row adds one X point and
        /// one point per Y axis; a rejected row adds nothing and returns false. Only Cycle is set
        /// on the X point.
        /// </summary>
        public bool SetGraphData(UnitReportCycleData urcd, GraphDataXY gdxy)
        {
            if (!CheckDataFilter(urcd))
                return false;

            GraphDataFormatX gdfx = new GraphDataFormatX();
            gdfx.Cycle = (uint)urcd.CycleNo;

            switch (gdxy.DataX.AxisName)
            {
                case "Cycle No.":
                    // The cycle number is shown one-based: a stored CycleNo of 0 is plotted and
                    // printed as 1.
                    gdfx.Data = urcd.CycleNo + 1;
                    gdfx.DataObj = urcd.CycleNo + 1;
                    gdfx.DataStr = (urcd.CycleNo + 1).ToString();
                    break;
                case "Ch Q":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.ChgQ / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.ChgQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.ChgQ / _Denominator, 4);
                    break;
                case "Dch Q":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.DChgQ / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.DChgQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.DChgQ / _Denominator, 4);
                    break;
                case "Ch P":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.ChgPwr / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.ChgPwr / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.ChgPwr / _Denominator, 4);
                    break;
                case "Dch P":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.DchgPwr / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.DchgPwr / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.DchgPwr / _Denominator, 4);
                    break;
                case "Accumulate Q":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.AccQ / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.AccQ / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.AccQ / _Denominator, 4);
                    break;
                case "Coulomb Eff.":
                    // Efficiencies are not scaled by the denominator. DataObj and DataStr both
                    // hold two-decimal text, so 99.876 gives "99.88".
                    gdfx.Data = urcd.CoulEff;
                    gdfx.DataObj = String.Format("{0:F2}", urcd.CoulEff);
                    gdfx.DataStr = String.Format("{0:F2}", urcd.CoulEff);
                    break;
                case "Ch Wh":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.ChgEgy / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.ChgEgy / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.ChgEgy / _Denominator, 4);
                    break;
                case "Dch Wh":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.DChgEgy / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.DChgEgy / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.DChgEgy / _Denominator, 4);
                    break;
                case "Accumulate Wh":
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.AccEgy / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.AccEgy / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.AccEgy / _Denominator, 4);
                    break;
                case "Energy Eff.":
                    gdfx.Data = urcd.EgyEff;
                    gdfx.DataObj = String.Format("{0:F2}", urcd.EgyEff);
                    gdfx.DataStr = String.Format("{0:F2}", urcd.EgyEff);
                    break;
                case "Min V":
                    gdfx.Data = urcd.MinV;
                    gdfx.DataObj = urcd.MinV;
                    gdfx.DataStr = CoTypeString.DoubleToString(urcd.MinV, 4);
                    break;
                case "Max V":
                    gdfx.Data = urcd.MaxV;
                    gdfx.DataObj = urcd.MaxV;
                    gdfx.DataStr = CoTypeString.DoubleToString(urcd.MaxV, 4);
                    break;
                case "Ch Vavg":
                    gdfx.Data = urcd.ChgVAvg;
                    gdfx.DataObj = urcd.ChgVAvg;
                    gdfx.DataStr = CoTypeString.DoubleToString(urcd.ChgVAvg, 4);
                    break;
                case "Dch Vavg":
                    gdfx.Data = urcd.DChgVAvg;
                    gdfx.DataObj = urcd.DChgVAvg;
                    gdfx.DataStr = CoTypeString.DoubleToString(urcd.DChgVAvg, 4);
                    break;
                case "Vavg":
                    gdfx.Data = urcd.VAvg;
                    gdfx.DataObj = urcd.VAvg;
                    gdfx.DataStr = CoTypeString.DoubleToString(urcd.VAvg, 4);
                    break;
                case "Ch Q/Q1":
                    // The Q/Q1 ratios read ChgQ_Q0 and DchgQ_Q0 unscaled and format them with two
                    // decimals, the same way as the efficiencies.
                    gdfx.Data = urcd.ChgQ_Q0;
                    gdfx.DataObj = String.Format("{0:F2}", urcd.ChgQ_Q0);
                    gdfx.DataStr = String.Format("{0:F2}", urcd.ChgQ_Q0);
                    break;
                case "Dch Q/Q1":
                    gdfx.Data = urcd.DchgQ_Q0;
                    gdfx.DataObj = String.Format("{0:F2}", urcd.DchgQ_Q0);
                    gdfx.DataStr = String.Format("{0:F2}", urcd.DchgQ_Q0);
                    break;
                case "Ch Q/NQ":
                    // Q/NQ is a percentage of the cell capacity and ignores the denominator. For
                    // example, ChgQ 1.8 with capacity 2.0 gives 90, shown as "90.00".
                    gdfx.Data = (_CellCapacity == 0d) ? 0d : urcd.ChgQ / _CellCapacity * 100d;
                    gdfx.DataObj = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.ChgQ / _CellCapacity * 100d);
                    gdfx.DataStr = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.ChgQ / _CellCapacity * 100d);
                    break;
                case "Dch Q/NQ":
                    gdfx.Data = (_CellCapacity == 0d) ? 0d : urcd.DChgQ / _CellCapacity * 100d;
                    gdfx.DataObj = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.DChgQ / _CellCapacity * 100d);
                    gdfx.DataStr = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.DChgQ / _CellCapacity * 100d);
                    break;
                case "Accumulate Q-Q1":
                    // "Accumulate Q-Q1" reads AccQ_Q0 and divides it by the denominator like the
                    // other charge sums.
                    gdfx.Data = (_Denominator == 0d) ? 0d : urcd.AccQ_Q0 / _Denominator;
                    gdfx.DataObj = (_Denominator == 0d) ? 0d : urcd.AccQ_Q0 / _Denominator;
                    gdfx.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.AccQ_Q0 / _Denominator, 4);
                    break;
            }

            // Appended unconditionally, as in the per-record overload, so the X and Y counts stay
            // equal.
            gdxy.DataX.DataList.Add(gdfx);

            for (int i = 0; i < gdxy.DataYList.Count; i++)
            {
                GraphDataFormatY gdfy = new GraphDataFormatY();
                // Y points follow the same per-name rules as the X side above. A name without a
                // case still adds a default point.
                gdfy.Valid = true;
                switch (gdxy.DataYList[i].AxisName)
                {
                    case "Ch Q":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.ChgQ / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.ChgQ / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.ChgQ / _Denominator, 4);
                        break;
                    case "Dch Q":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.DChgQ / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.DChgQ / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.DChgQ / _Denominator, 4);
                        break;
                    case "Ch P":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.ChgPwr / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.ChgPwr / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.ChgPwr / _Denominator, 4);
                        break;
                    case "Dch P":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.DchgPwr / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.DchgPwr / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.DchgPwr / _Denominator, 4);
                        break;
                    case "Accumulate Q":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.AccQ / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.AccQ / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.AccQ / _Denominator, 4);
                        break;
                    case "Coulomb Eff.":
                        gdfy.Data = urcd.CoulEff;
                        gdfy.DataObj = String.Format("{0:F2}", urcd.CoulEff);
                        gdfy.DataStr = String.Format("{0:F2}", urcd.CoulEff);
                        break;
                    case "Ch Wh":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.ChgEgy / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.ChgEgy / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.ChgEgy / _Denominator, 4);
                        break;
                    case "Dch Wh":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.DChgEgy / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.DChgEgy / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.DChgEgy / _Denominator, 4);
                        break;
                    case "Accumulate Wh":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.AccEgy / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.AccEgy / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.AccEgy / _Denominator, 4);
                        break;
                    case "Energy Eff.":
                        gdfy.Data = urcd.EgyEff;
                        gdfy.DataObj = String.Format("{0:F2}", urcd.EgyEff);
                        gdfy.DataStr = String.Format("{0:F2}", urcd.EgyEff);
                        break;
                    case "Min V":
                        gdfy.Data = urcd.MinV;
                        gdfy.DataObj = urcd.MinV;
                        gdfy.DataStr = CoTypeString.DoubleToString(urcd.MinV, 4);
                        break;
                    case "Max V":
                        gdfy.Data = urcd.MaxV;
                        gdfy.DataObj = urcd.MaxV;
                        gdfy.DataStr = CoTypeString.DoubleToString(urcd.MaxV, 4);
                        break;
                    case "Ch Vavg":
                        gdfy.Data = urcd.ChgVAvg;
                        gdfy.DataObj = urcd.ChgVAvg;
                        gdfy.DataStr = CoTypeString.DoubleToString(urcd.ChgVAvg, 4);
                        break;
                    case "Dch Vavg":
                        gdfy.Data = urcd.DChgVAvg;
                        gdfy.DataObj = urcd.DChgVAvg;
                        gdfy.DataStr = CoTypeString.DoubleToString(urcd.DChgVAvg, 4);
                        break;
                    case "Vavg":
                        gdfy.Data = urcd.VAvg;
                        gdfy.DataObj = urcd.VAvg;
                        gdfy.DataStr = CoTypeString.DoubleToString(urcd.VAvg, 4);
                        break;
                    case "Ch Q/Q1":
                        gdfy.Data = urcd.ChgQ_Q0;
                        gdfy.DataObj = String.Format("{0:F2}", urcd.ChgQ_Q0);
                        gdfy.DataStr = String.Format("{0:F2}", urcd.ChgQ_Q0);
                        break;
                    case "Dch Q/Q1":
                        gdfy.Data = urcd.DchgQ_Q0;
                        gdfy.DataObj = String.Format("{0:F2}", urcd.DchgQ_Q0);
                        gdfy.DataStr = String.Format("{0:F2}", urcd.DchgQ_Q0);
                        break;
                    case "Ch Q/NQ":
                        gdfy.Data = (_CellCapacity == 0d) ? 0d : urcd.ChgQ / _CellCapacity * 100d;
                        gdfy.DataObj = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.ChgQ / _CellCapacity * 100d);
                        gdfy.DataStr = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.ChgQ / _CellCapacity * 100d);
                        break;
                    case "Dch Q/NQ":
                        gdfy.Data = (_CellCapacity == 0d) ? 0d : urcd.DChgQ / _CellCapacity * 100d;
                        gdfy.DataObj = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.DChgQ / _CellCapacity * 100d);
                        gdfy.DataStr = String.Format("{0:F2}", (_CellCapacity == 0d) ? 0d : urcd.DChgQ / _CellCapacity * 100d);
                        break;
                    case "Accumulate Q-Q1":
                        gdfy.Data = (_Denominator == 0d) ? 0d : urcd.AccQ_Q0 / _Denominator;
                        gdfy.DataObj = (_Denominator == 0d) ? 0d : urcd.AccQ_Q0 / _Denominator;
                        gdfy.DataStr = CoTypeString.DoubleToString((_Denominator == 0d) ? 0d : urcd.AccQ_Q0 / _Denominator, 4);
                        break;
                    case "Cycle No.":
                        // Adding 1d makes Data a double one-based cycle number, while DataObj and
                        // the text use the integer sum.
                        gdfy.Data = urcd.CycleNo + 1d;
                        gdfy.DataObj = urcd.CycleNo + 1;
                        gdfy.DataStr = (urcd.CycleNo + 1).ToString();
                        break;
                }
                gdxy.DataYList[i].DataList.Add(gdfy);
            }

            return true;
        }

        /// <summary>
        /// Checks a per-record row in turn for rest, time window, cycle list and step list, and
        /// rejects it at the first failed check. Only the checks whose enable flag is set take
        /// part.
        /// </summary>
        private bool CheckDataFilter(UnitReportGeneralData urgd)
        {
            if (_DataFilter == null)
                return true;

            // Rest records are kept only when ViewRest is set.
            if (!_DataFilter.ViewRest)
            {
                if (urgd.Rest)
                    return false;
            }


            if (_DataFilter.TimeEnable)
            {
                // The window is inclusive at both ends. With StartTime 10 s and EndTime 60 s, a
                // TestTime of 60 s passes and 61 s is dropped. A TimeType not listed here applies
                // no time limit.
                switch (_DataFilter.TimeType)
                {
                    case "Test time":
                        {
                            if (_DataFilter.StartTime > urgd.TestTime || _DataFilter.EndTime < urgd.TestTime)
                                return false;
                        }
                        break;
                    case "Cycle time":
                        {
                            if (_DataFilter.StartTime > urgd.CycleTime || _DataFilter.EndTime < urgd.CycleTime)
                                return false;
                        }
                        break;
                    case "Step time":
                        {
                            if (_DataFilter.StartTime > urgd.StepTime || _DataFilter.EndTime < urgd.StepTime)
                                return false;
                        }
                        break;
                }
            }

            if (_DataFilter.CycNoEnable)
            {
                // CycleNo and StepNo are cast to uint to compare with the filter lists. The list
                // is fetched again for every row.
                if (!_DataFilter.GetCycNoList().Contains((uint)urgd.CycleNo))
                    return false;
            }

            if (_DataFilter.StepNoEnable)
            {
                if (!_DataFilter.GetStepNoList().Contains((uint)urgd.StepNo))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Per-cycle rows are checked only against the cycle list. The rest, time and step settings
        /// have no effect here.
        /// </summary>
        private bool CheckDataFilter(UnitReportCycleData urcd)
        {
            if (_DataFilter == null)
                return true;

            if (_DataFilter.CycNoEnable)
            {
                if (!_DataFilter.GetCycNoList().Contains((uint)urcd.CycleNo))
                    return false;
            }
            return true;
        }



        /// <summary>
        /// Text row for record idx: the one-based index, the X text, then each Y text, or an empty
        /// cell where Valid was cleared. idx must be below the X count; the Y lists are indexed the
        /// same way, which holds because SetGraphData appends to all of them together.
        /// </summary>
        public string[] GetLineData(int idx)
        {
            List<string> lineList = new List<string>();

            lineList.Add(String.Format("{0}", idx + 1));
            lineList.Add(_GraphDataXY.DataX.DataList[idx].DataStr);
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                if (_GraphDataXY.DataYList[i].DataList[idx].Valid == true)
                    lineList.Add(_GraphDataXY.DataYList[i].DataList[idx].DataStr);
                else
                    lineList.Add(string.Empty);
            }
            return lineList.ToArray();
        }

        /// <summary>
        /// Padded form of the same row. Each cell is fitted to pad bytes so it lines up under
        /// GetColumns and GetColLine.
        /// </summary>
        public string[] GetLineData(int idx, int pad)
        {
            List<string> lineList = new List<string>();

            lineList.Add(this.SubStringWidthPad(String.Format("{0}", idx + 1), pad));
            lineList.Add(this.SubStringWidthPad(_GraphDataXY.DataX.DataList[idx].DataStr, pad));
            for (int i = 0; i < _GraphDataXY.DataYList.Count; i++)
            {
                if (_GraphDataXY.DataYList[i].DataList[idx].Valid == true)
                    lineList.Add(this.SubStringWidthPad(_GraphDataXY.DataYList[i].DataList[idx].DataStr, pad));
                else
                    lineList.Add(this.SubStringWidthPad(string.Empty, pad));
            }
            return lineList.ToArray();
        }
        /// <summary>
        /// Fits str into len bytes as measured by Encoding.Default. Longer text is cut from the
        /// end, then spaces are added until the byte width reaches len. For example, "Eref" with
        /// len 6 gives "Eref  ".
        /// </summary>
        private string SubStringWidthPad(string str, int len)
        {
            int byteCount = System.Text.Encoding.Default.GetByteCount(str);
            if (byteCount > len)
            {
                int cnt = 0;

                cnt = str.Length - 1;
                while (byteCount > len)
                {
                    // The cut estimates two bytes for each char above 0x7F and one byte otherwise.
                    // The text is then measured again with Encoding.Default, so the padding uses
                    // the real width. For example, "Accumulate Q" (12 bytes) with len 8 drops four
                    // chars and returns "Accumula".
                    if (str[cnt] > 0x7F)
                        byteCount -= 2;
                    else
                        byteCount -= 1;
                    cnt--;
                }
                str = str.Substring(0, cnt + 1);
                byteCount = System.Text.Encoding.Default.GetByteCount(str);
            }
            // Adds len - byteCount chars. If the cut text still measures wider than len, the
            // target width is below the length and PadRight returns the text unchanged.
            str = str.PadRight(str.Length + len - byteCount);

            return str;
        }
        /// <summary>
        /// Same fit as the two-argument overload, but it pads with paddingChar. GetColLine passes
        /// an empty string and '-', which gives exactly len dashes.
        /// </summary>
        private string SubStringWidthPad(string str, int len, char paddingChar)
        {
            int byteCount = System.Text.Encoding.Default.GetByteCount(str);
            if (byteCount > len)
            {
                int cnt = 0;

                cnt = str.Length - 1;
                while (byteCount > len)
                {
                    if (str[cnt] > 0x7F)
                        byteCount -= 2;
                    else
                        byteCount -= 1;
                    cnt--;
                }
                str = str.Substring(0, cnt + 1);
                byteCount = System.Text.Encoding.Default.GetByteCount(str);
            }
            str = str.PadRight(str.Length + len - byteCount, paddingChar);

            return str;
        }

    }

}
