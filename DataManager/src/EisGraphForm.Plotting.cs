/*
 * Draws each loaded file in the legend tree as National Instruments scatter plots and keeps the
 * graph axes in step with the X and Y axis combo boxes. DrawPlot clears a file row's old plots,
 * then calls DrawPlotItem once per Y series. DrawPlotItem makes either one plot, or one plot per
 * cycle or step through DrawPlotSubItem, and hands each plot to AddNode and AddPlot. _LegendIndex
 * is shared by every plot made here: it picks the next style from _graphProp.PlotSets and wraps to
 * 0, so styles run on across series and files. File rows hold a FileNodeInfor in Row.UserData,
 * which AdjustRangeNyquist reads to fit the Nyquist axes, and tsbtnUnloadData_Click removes the
 * ScatterPlot found in the UserData of a file's child rows. ApplyComboToAxes copies the combo
 * choices onto the axes and into _GraphSetEx, while the toolbar handlers toggle grids, open the
 * advanced settings dialog and reload files.
 */
using PlotNodeValue = SubForms.GraphUtil.PlotNodeValue;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using System.Windows.Forms;

using C1.Win.C1Input;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Ribbon;
using C1.Win.C1SplitContainer;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using WbcsFile.Data;
using WbcsFile.FileIO.V3;
using WbcsFile.Func.ProgFilePath;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;

using DataManager.SubForm;
using DataManager.CommClass;


namespace DataManager
{
    public partial class EisGraphForm : Form
    {
        #region ナイキストグラフ Zrealの最小値範囲を自動調整
        /// <summary>
        /// ナイキストグラフ Zrealの最小値範囲を自動調整
        /// </summary>
        /// <remarks></remarks>
        private void AdjustRangeNyquist()
        {
            // Runs only when the X combo's first name is Zreal and some Y combo's is -Zim. The
            // pooled extremes are padded, the maxima are stretched to the plot area's
            // width-to-height ratio, the minima are tied together, a small margin is added, and
            // the result is set as fixed ranges on X axis 0 and the -Zim Y axis.
            if (IsContainXY0AxisFormat("Zreal", "-Zim"))
            {
                // The first -Zim combo gives the Y axis; its series index skips the "None" combos
                // before it, as DrawPlot does.
                int yAxis = Array.FindIndex(_TscbYAxes, cb => ((AxisFormat)cb.SelectedItem).Name[0] == "-Zim");
                // With Y combos Ecell, None, -Zim, yAxis is 2 and ySeries is 1, because the None
                // combo has no series in DataYList.
                int ySeries = _TscbYAxes.Take(yAxis).Count(cb => ((AxisFormat)cb.SelectedItem).Name[0] != "None");
                List<double> XAxisList = new List<double>();
                List<double> YAxisList = new List<double>();
                // A row without a FileNodeInfor (a file that failed to open) is skipped, and with no
                // points at all the axes are left as they are.
                foreach (Node ND in c1FlexGridLegend.Nodes)
                {
                    var fileNode = ND.Row.UserData as FileNodeInfor;
                    if (fileNode == null) continue;
                    // Points of all files go into one pool, so the range covers every file
                    // together.
                    XAxisList.AddRange(fileNode.MakeGraphData.GraphDataXY.DataX.DataList.Select(x => x.Data).ToList());
                    YAxisList.AddRange(fileNode.MakeGraphData.GraphDataXY.DataYList[ySeries].DataList.Select(x => x.Data).ToList());
                }

                // Min and Max below throw on an empty sequence, so they are reached only with
                // points on both axes.
                if (XAxisList.Count == 0 || YAxisList.Count == 0) return;
                // ナイキスト Zreal
                double MinX = XAxisList.Min();
                double MaxX = XAxisList.Max();

                double MinY = YAxisList.Min();
                double MaxY = YAxisList.Max();

                // Plot area width over height, for example 2 for a 600 by 300 area; a zero height
                // would divide by zero, so 1 is used instead.
                double ArspectRatio = (this.scGraph.PlotAreaBounds.Height == 0) ? 1.0 : this.scGraph.PlotAreaBounds.Width * 1.0 / this.scGraph.PlotAreaBounds.Height;

                #region X軸レンジ調整
                //X
                if (MinX >= 0)
                {
                    // When the data starts well away from zero (MinX above a tenth of MaxX), the
                    // range is pulled down to 0 and MaxX grows by MinX: 5 to 20 becomes 0 to 25.
                    // Otherwise both ends move out by a tenth of |MaxX|: 1 to 20 becomes -1 to 22.
                    if (MaxX * 0.1 < MinX)
                    {
                        MaxX += Math.Abs(MinX);
                        MinX = 0;
                    }
                    else
                    {
                        MinX -= Math.Abs(MaxX) * 0.1;
                        MaxX += Math.Abs(MaxX) * 0.1;
                    }
                }
                else
                {
                    // A negative minimum is padded the same way, by a tenth of |MaxX| on each
                    // side: -3 to 20 becomes -5 to 22.
                    MinX -= Math.Abs(MaxX) * 0.1;
                    MaxX += Math.Abs(MaxX) * 0.1;
                }

                //Y
                if (MinY >= 0)
                {
                    // The Y range follows the same rules as X above, using MinY and MaxY.
                    if (MaxY * 0.1 < MinY)
                    {
                        MaxY += Math.Abs(MinY);
                        MinY = 0;
                    }
                    else
                    {
                        MinY -= Math.Abs(MaxY) * 0.1;
                        MaxY += Math.Abs(MaxY) * 0.1;
                    }
                }
                else
                {
                    MinY -= Math.Abs(MaxY) * 0.1;
                    MaxY += Math.Abs(MaxY) * 0.1;
                }
                #endregion

                #region X軸Y軸の１：１を表す

                // Only the maxima are matched to ArspectRatio. For a positive ratio one of them is
                // raised, never lowered, until MaxX / MaxY equals it. With ratio 2, MaxX 22 and
                // MaxY 10: 22/2 = 11 is not below 10, so MaxY becomes 11. With MaxY 15 instead, 11
                // is below 15, so MaxX becomes 30.
                if (MaxX >= MaxY)
                {
                    if (MaxX / ArspectRatio < MaxY)
                    {
                        MaxX = MaxY * ArspectRatio;
                    }
                    else
                    {
                        MaxY = (MaxX / ArspectRatio);
                    }
                }
                else
                {
                    if (MaxY * ArspectRatio < MaxX)
                    {
                        MaxY = MaxX / ArspectRatio;
                    }
                    else
                    {
                        MaxX = MaxY * ArspectRatio;
                    }
                }


                // Tie the minima together so that MinX is twice MinY. With MinX -4 and MinY -1: -2
                // is below -1, so MinY becomes -2. When MinX is at or below MinY, a MinX of exactly
                // 0 leaves both minima unchanged.
                if (MinX <= MinY)
                {
                    if (MinX != 0)
                    {
                        if (MinX / 2 < MinY)
                        {
                            MinY = MinX / 2;
                        }
                        else
                        {
                            MinX = MinY * 2;
                        }
                    }
                }
                else
                {
                    // Here MinX is above MinY. A MinY of 0 pulls MinX down to 0; otherwise the
                    // lower of the two candidates wins. With MinX -1 and MinY -0.8, -1.6 is lower,
                    // so MinX becomes -1.6. With MinX -1 and MinY -0.3, -0.6 is not below -1, so
                    // MinY becomes -0.5.
                    if (MinY == 0)
                    {
                        MinX = MinY;
                    }
                    else if (MinY * 2 < MinX)
                    {
                        MinX = MinY * 2;
                    }
                    else
                    {
                        MinY = MinX / 2;
                    }
                }

                #endregion

                #region マージン追加
                double d;
                // The margin is half a percent of the span on each side: 0 to 30 gives d 0.15 and
                // a range of -0.15 to 30.15. A zero span falls back to half a percent of |MaxX|.
                // If that is also 0, the ends stay equal and the check below switches the axis to
                // auto scaling.
                d = Math.Abs(MaxX - MinX) / 2 * 0.01;
                if (d == 0)
                {
                    d = Math.Abs(MaxX) / 2 * 0.01;
                }
                MaxX += d;
                MinX -= d;

                d = Math.Abs(MaxY - MinY) / 2 * 0.01;
                if (d == 0)
                {
                    d = Math.Abs(MaxY) / 2 * 0.01;
                }
                MaxY += d;
                MinY -= d;
                #endregion

                #region 軸レンジ設定
                // Equal ends would give an empty range, so the axis is left to auto scale instead
                // of being fixed.
                if (MinX == MaxX)
                {
                    scGraph.XAxes[0].Mode = AxisMode.AutoScaleLoose;
                }
                else
                {
                    scGraph.XAxes[0].Mode = AxisMode.Fixed;
                    scGraph.XAxes[0].Range = new NationalInstruments.UI.Range(MinX, MaxX);
                }

                if (MinY == MaxY)
                {
                    // The range goes on the combo's axis index yAxis, not on ySeries, which only
                    // indexes the data list.
                    scGraph.YAxes[yAxis].Mode = AxisMode.AutoScaleLoose;
                }
                else
                {
                    scGraph.YAxes[yAxis].Mode = AxisMode.Fixed;
                    scGraph.YAxes[yAxis].Range = new NationalInstruments.UI.Range(MinY, MaxY);
                }
                #endregion
            }
        }
        #endregion

        #region コンボボックスに、指定したAxisFormatが存在しているか
        /// <summary>
        /// コンボボックスに、指定したAxisFormatが存在しているか
        /// </summary>
        /// <param name="name1"></param>
        /// <param name="name2"></param>
        /// <returns>true:存在する false:存在しない</returns>
        /// <remarks></remarks>
        private bool IsContainAxisFormat(string name1, string name2)
        {
            // Scans every Y combo and compares the selected item's ToString text, not Name[0].
            // Both names must be found, in the same combo or in different ones, and the X combo is
            // not looked at.
            bool b1, b2;
            b1 = false;
            b2 = false;
            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                AxisFormat FMT = (AxisFormat)_TscbYAxes[i].SelectedItem;
                if (FMT.ToString() == name1) b1 = true;
                if (FMT.ToString() == name2) b2 = true;
            }
            return (b1 & b2);
        }
        #endregion

        #region コンボボックスに、指定したAxisFormatが存在しているか
        /// <summary>
        /// コンボボックスに、指定したAxisFormatが存在しているか
        /// </summary>
        /// <param name="name1"></param>
        /// <param name="name2"></param>
        /// <returns>true:存在する false:存在しない</returns>
        /// <remarks></remarks>
        private bool IsContainXY0AxisFormat(string name1, string name2)
        {
            // Unlike IsContainAxisFormat this compares Name[0], and name1 must be on the X combo
            // and name2 on at least one Y combo. If the X combo does not match, the Y combos are
            // not scanned and the result is false.
            bool b1, b2;
            b1 = false;
            b2 = false;
            if (((AxisFormat)tscbXAxis.SelectedItem).Name[0] == name1)
            {
                b1 = true;
                for (int i = 0; i < _TscbYAxes.Length; i++)
                {
                    if (((AxisFormat)_TscbYAxes[i].SelectedItem).Name[0] == name2)
                    {
                        b2 = true;
                    }
                }
            }
            return (b1 & b2);
        }
        #endregion

        #region コンボボックスに、指定したAxisFormatのindexを返す
        /// <summary>
        /// コンボボックスに、指定したAxisFormatのindexを返す
        /// </summary>
        /// <param name="name1"></param>
        /// <param name="name2"></param>
        /// <returns>List(Of Integer)</returns>
        /// <remarks></remarks>
        private List<int> GetContainAxisFormatIndex(string name1, string name2)
        {
            // Collects the indices of Y combos whose selected text equals either name, in combo
            // order. A combo matching both names is added twice, and no match gives an empty list.
            var ret = new List<int>();
            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                AxisFormat FMT = (AxisFormat)_TscbYAxes[i].SelectedItem;
                if (FMT.ToString() == name1) ret.Add(i);
                if (FMT.ToString() == name2) ret.Add(i);
            }
            return ret;
        }
        #endregion

        #region 分母/分子

        private double GetDinominator(DataHeaderValues dhv)
        {
            double Dinominator;
            // The first sequence's report supplies the value as stored. A file without schedule
            // data divides by 1.
            if (dhv.seqDataSet == null || !dhv.seqDataSet.SeqDataList.Any()) return 1;
            // Only the first sequence's report is read; later sequences do not affect the result.
            TestReport report = dhv.seqDataSet.SeqDataList.First().Report;

            // Normal mode returns 1, Specific returns the cell weight and Density the electrode
            // area; a mode not listed also returns 1.
            switch (_GraphSetEx.CurrentMode)
            {
                case eCurrentMode.Normal:
                    Dinominator = 1;
                    break;
                case eCurrentMode.Specific:
                    Dinominator = report.CellWeight;
                    break;
                case eCurrentMode.Density:
                    Dinominator = report.ElectrodeArea;
                    break;
                default:
                    Dinominator = 1;
                    break;
            }

            return Dinominator;
        }
        #endregion

        #region CellCapacity取得
        private double GetCellCapacity(DataHeaderValues dhv)
        {
            // Read from the first sequence's report, as in GetDinominator. Without schedule data it
            // is 0, which LoadFile replaces by 1.
            if (dhv.seqDataSet == null || !dhv.seqDataSet.SeqDataList.Any()) return 0;
            return dhv.seqDataSet.SeqDataList.First().Report.CellCapacity;
        }
        #endregion

        #region グラフ描画
        /// <summary>
        /// グラフ描画
        /// </summary>
        /// <param name="node"></param>
        /// <remarks></remarks>
        private void DrawPlot(Node node)
        {
            // node削除
            ClearPlotNode(node);

            // ClearPlotNode has already run, so a row without a FileNodeInfor loses its old plots
            // and gets no new ones.
            if (node.Row.UserData as FileNodeInfor == null) return;

            //プロット対象データ
            FileNodeInfor fn = node.Row.UserData as FileNodeInfor;
            string FilePath = fn.FileName;
            var HeadValue = fn.DataHeaderValue;
            MakeGraphData MGD = fn.MakeGraphData;

            // Series i is drawn against the Y axis of the combo it came from. MakeGraphData makes
            // no series for a "None" combo, so the axis index skips those combos.
            for (int i = 0, axis = 0; i < MGD.GraphDataXY.DataYList.Count; i++, axis++)
            {
                while (((AxisFormat)_TscbYAxes[axis].SelectedItem).Name[0] == "None") axis++;
                // With combos Ecell, None, -Zim, series 0 goes to axis 0 and series 1 to axis 2.
                // The axis index also selects the Y values inside DrawPlotItem.
                this.DrawPlotItem(node, MGD.RemakeGraphDataList(i), axis);
            }
            // Marks the file row as finished, showing only the file name, once all its series are
            // drawn.
            SetProgress(c1FlexGridLegend, node.Row, new StatusString(100, Path.GetFileName(FilePath)));
        }
        #endregion

        #region グラフ描画
        /// <summary>
        /// グラフ描画
        /// </summary>
        /// <param name="node"></param>
        /// <remarks></remarks>
        private void DrawPlotItem(Node node, GraphDataList gdList, int yidx)
        {
            // Draws one Y series of one file on Y axis yidx. Any exception is caught and shown;
            // plots and legend rows made before the failure stay in place.
            try
            {
                // Log軸しか対応していない値が存在する場合
                if (scGraph.XAxes[0].ScaleType == ScaleType.Logarithmic)
                {
                    // On a logarithmic axis each point is replaced by its absolute value, so
                    // negative points are drawn at their magnitude. The points in gdList are
                    // changed before either branch below reads them.
                    for (int i = 0; i < gdList.Count; i++)
                    {
                        gdList[i].XData = Math.Abs(gdList[i].XData);
                    }
                }
                // The same applies for the chosen Y axis only; the other Y axes are not
                // considered.
                if (scGraph.YAxes[yidx].ScaleType == ScaleType.Logarithmic)
                {
                    for (int i = 0; i < gdList.Count; i++)
                    {
                        gdList[i].YData = Math.Abs(gdList[i].YData);
                    }
                }
                // プロット対象データ

                if (tscbDivision.SelectedIndex == 0)
                {
                    // Division index 0 draws the whole series as one plot. Its style comes from
                    // the PlotSets entry at _LegendIndex, and the line or the points are hidden
                    // when _graphLine or _graphPoint is false.
                    ScatterPlot plot = new ScatterPlot(this.scGraph.XAxes[0], this.scGraph.YAxes[yidx]);
                    plot.LineColor = this._graphProp.PlotSets[_LegendIndex].LineColor;        // 線色
                    plot.LineStyle = this._graphLine ? ConvertNiLineStyle(this._graphProp.PlotSets[_LegendIndex].LineStyle) : NationalInstruments.UI.LineStyle.None;   // 線形式
                    plot.LineWidth = (float)this._graphProp.PlotSets[_LegendIndex].LineWidth;         // 線幅
                    plot.PointColor = this._graphProp.PlotSets[_LegendIndex].LineColor;       // ポイント色
                    plot.PointStyle = this._graphPoint ? ConvertNiPointStyle(this._graphProp.PlotSets[_LegendIndex].PointStyle) : NationalInstruments.UI.PointStyle.None; // ポイント形式
                    plot.ProcessSpecialValues = true;
                    plot.SmoothUpdates = true;

                    plot.PlotXY(gdList.GetXData(), gdList.GetYData(yidx));

                    plot.Tag = _graphProp.PlotSets[_LegendIndex];     // Tag
                    this.C1FlexGridUpdate(true);

                    string Name = string.Format("{0} vs {1}", _TscbYAxes[yidx].SelectedItem.ToString(), tscbXAxis.SelectedItem.ToString());
                    // The legend row is named as Y vs X from the combo texts and is coloured with
                    // the plot's line colour.
                    this.AddNode(node, new PlotNodeValue(Name, System.Drawing.Color.White, _graphProp.PlotSets[_LegendIndex].LineColor), plot);
                    this.AddPlot(plot);
                    this.C1FlexGridUpdate(false);

                    // Advancing _LegendIndex gives the next plot the next style; with 8 PlotSets,
                    // index 7 wraps to 0.
                    _LegendIndex++;
                    if (_LegendIndex >= this._graphProp.PlotSets.Length)
                    {
                        _LegendIndex = 0;
                    }

                }
                else if (tscbDivision.SelectedIndex == 1)
                {
                    // Index 1 splits the series by cycle. A parent row with black text and no plot
                    // is added, and each cycle becomes a child plot under it through
                    // DrawPlotSubItem.
                    string Name = string.Format("{0} vs {1}", _TscbYAxes[yidx].SelectedItem.ToString(), tscbXAxis.SelectedItem.ToString());
                    Node CurrentNode = this.AddNode(node, new PlotNodeValue(Name, System.Drawing.Color.White, System.Drawing.Color.Black), null);

                    var tmpEnum = ConvGraphData.GetDataByCycle(gdList).GetEnumerator();
                    while (tmpEnum.MoveNext())
                    {
                        // GetDataByCycle is read through Key and Value. The label shows the key
                        // plus one after the Cycle resource text, so key 0 is shown as cycle 1.
                        uint Cycle = (uint)tmpEnum.Key;
                        GraphDataList tmpGd = (GraphDataList)tmpEnum.Value;
                        DrawPlotSubItem(string.Format("{1} {0}", Cycle + 1, Properties.Resources.Cycle), CurrentNode, tmpGd, yidx);
                    }

                    // The parent row starts folded, so the per-cycle rows stay hidden until it is
                    // opened.
                    CurrentNode.Collapsed = true;

                }
                else if (tscbDivision.SelectedIndex == 2)
                {
                    // Index 2 splits the series by step in the same way, each group being one
                    // GraphDataList read through Current.
                    string Name = string.Format("{0} vs {1}", _TscbYAxes[yidx].SelectedItem.ToString(), tscbXAxis.SelectedItem.ToString());
                    Node CurrentNode = this.AddNode(node, new PlotNodeValue(Name, System.Drawing.Color.White, System.Drawing.Color.Black), null);

                    var tmpEnum = ConvGraphData.GetDataByStepII(gdList).GetEnumerator();
                    while (tmpEnum.MoveNext())
                    {
                        GraphDataList tmpGd = (GraphDataList)tmpEnum.Current;
                        // The label uses the Step of the group's first point, plus one, after the
                        // Step resource text.
                        DrawPlotSubItem(string.Format("{1} {0}", tmpGd[0].Step + 1, Properties.Resources.Step), CurrentNode, tmpGd, yidx);
                    }
                    CurrentNode.Collapsed = true;
                }
            }
            catch (Exception ex)
            {
                // The method name goes in front of the exception text; the error is not rethrown,
                // so drawing of later series goes on.
                MessageBox.Show("[DrawPlotItem]" + "_" + ex.Message);
            }
        }
        #endregion

        #region プロット描画
        /// <summary>
        /// プロット描画
        /// </summary>
        /// <param name="name"></param>
        /// <param name="node"></param>
        /// <param name="gdList"></param>
        /// <param name="yidx"></param>
        /// <remarks></remarks>
        private void DrawPlotSubItem(string name, Node node, GraphDataList gdList, int yidx)
        {
            // Builds one child plot for a cycle or step group. It styles the plot like index 0 of
            // DrawPlotItem, but sets no SmoothUpdates and makes no C1FlexGridUpdate calls around
            // the legend change.
            ScatterPlot plot = new ScatterPlot(this.scGraph.XAxes[0], this.scGraph.YAxes[yidx]);
            plot.LineColor = this._graphProp.PlotSets[_LegendIndex].LineColor;        // 線色
            plot.LineStyle = this._graphLine ? ConvertNiLineStyle(this._graphProp.PlotSets[_LegendIndex].LineStyle) : NationalInstruments.UI.LineStyle.None;   // 線形式
            plot.LineWidth = (float)this._graphProp.PlotSets[_LegendIndex].LineWidth;         // 線幅
            plot.PointColor = this._graphProp.PlotSets[_LegendIndex].LineColor;       // ポイント色
            plot.PointStyle = this._graphPoint ? ConvertNiPointStyle(this._graphProp.PlotSets[_LegendIndex].PointStyle) : NationalInstruments.UI.PointStyle.None; // ポイント形式

            plot.ProcessSpecialValues = true;

            plot.PlotXY(gdList.GetXData(), gdList.GetYData(yidx));
            plot.Tag = _graphProp.PlotSets[_LegendIndex];     // Tag
            AddNode(node, new PlotNodeValue(name, System.Drawing.Color.White, _graphProp.PlotSets[_LegendIndex].LineColor), plot);
            AddPlot(plot);

            // Each group takes the next style in turn, so neighbouring cycles or steps differ, and
            // the index carries over to the next series and file.
            _LegendIndex++;
            if (_LegendIndex >= this._graphProp.PlotSets.Length)
            {
                _LegendIndex = 0;
            }
        }
        #endregion

        #region LineStyle 変換
        /// <summary>
        /// LineStyle 変換
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private LineStyle ConvertNiLineStyle(eLineStyle style)
        {
            LineStyle cnv;

            // Maps each stored line style to the NI value of the same name; any value not listed
            // gives Dash.
            switch (style)
            {
                case eLineStyle.Dash:
                    cnv = LineStyle.Dash;
                    break;
                case eLineStyle.DashDot:
                    cnv = LineStyle.DashDot;
                    break;
                case eLineStyle.DashDotDot:
                    cnv = LineStyle.DashDotDot;
                    break;
                case eLineStyle.Dot:
                    cnv = LineStyle.Dot;
                    break;
                case eLineStyle.None:
                    cnv = LineStyle.None;
                    break;
                case eLineStyle.Solid:
                    cnv = LineStyle.Solid;
                    break;
                default:
                    cnv = LineStyle.Dash;
                    break;
            }
            return cnv;
        }
        #endregion

        #region PointStyle 変換
        /// <summary>
        /// PointStyle 変換
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private PointStyle ConvertNiPointStyle(ePointStyle style)
        {
            PointStyle cnv;

            // Maps each stored point style to the NI value of the same name; any value not listed
            // gives EmptyCircle.
            switch (style)
            {
                case ePointStyle.Cross:
                    cnv = PointStyle.Cross;
                    break;
                case ePointStyle.EmptyCircle:
                    cnv = PointStyle.EmptyCircle;
                    break;
                case ePointStyle.EmptyDiamond:
                    cnv = PointStyle.EmptyDiamond;
                    break;
                case ePointStyle.EmptySquare:
                    cnv = PointStyle.EmptySquare;
                    break;
                case ePointStyle.EmptyTriangleDown:
                    cnv = PointStyle.EmptyTriangleDown;
                    break;
                case ePointStyle.EmptyTriangleLeft:
                    cnv = PointStyle.EmptyTriangleLeft;
                    break;
                case ePointStyle.EmptyTriangleRight:
                    cnv = PointStyle.EmptyTriangleRight;
                    break;
                case ePointStyle.EmptyTriangleUp:
                    cnv = PointStyle.EmptyTriangleUp;
                    break;
                case ePointStyle.None:
                    cnv = PointStyle.None;
                    break;
                case ePointStyle.Plus:
                    cnv = PointStyle.Plus;
                    break;
                case ePointStyle.SolidCircle:
                    cnv = PointStyle.SolidCircle;
                    break;
                case ePointStyle.SolidDiamond:
                    cnv = PointStyle.SolidDiamond;
                    break;
                case ePointStyle.SolidSquare:
                    cnv = PointStyle.SolidSquare;
                    break;
                case ePointStyle.SolidTriangleDown:
                    cnv = PointStyle.SolidTriangleDown;
                    break;
                case ePointStyle.SolidTriangleLeft:
                    cnv = PointStyle.SolidTriangleLeft;
                    break;
                case ePointStyle.SolidTriangleRight:
                    cnv = PointStyle.SolidTriangleRight;
                    break;
                case ePointStyle.SolidTriangleUp:
                    cnv = PointStyle.SolidTriangleUp;
                    break;
                default:
                    cnv = PointStyle.EmptyCircle;
                    break;
            }
            return cnv;
        }
        #endregion

        #region ファイル削除
        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void tsbtnUnloadData_Click(Object sender, EventArgs e)
        {
            // With no file rows in the legend there is nothing to remove.
            if (this.c1FlexGridLegend.Nodes.Length == 0) return;

            // The current row may be a file row, a plot row or a cycle or step row, so it is
            // climbed to its level 0 ancestor, the file row.
            Node ParentNode = this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.Row].Node;

            while (ParentNode.Level > 0)
            {
                ParentNode = ParentNode.Parent;
            }

            // Plots sit at two depths: directly under the file row for undivided series, and one
            // level lower under a cycle or step parent row. Both depths are removed from scGraph
            // before the row is deleted, since removing the row alone leaves the graph untouched.
            for (int i = 0; i < ParentNode.Nodes.Length; i++)
            {
                Node nd = ParentNode.Nodes[i];
                if (nd.Row.UserData as ScatterPlot != null)
                {
                    this.scGraph.Plots.Remove((ScatterPlot)nd.Row.UserData);
                }
                for (int j = 0; j < nd.Nodes.Length; j++)
                {
                    Node nd_j = nd.Nodes[j];
                    if (nd_j.Row.UserData as ScatterPlot != null)
                    {
                        this.scGraph.Plots.Remove((ScatterPlot)nd_j.Row.UserData);
                    }
                }
            }

            // With the XY cursor on and plots left, the cursor is attached to the first remaining
            // plot, because its old plot may just have been removed.
            if (_XYCursor && this.scGraph.Plots.Count > 0)
            {
                SetCursor(scGraph.Plots[0], true);
            }


            ParentNode.RemoveNode();

            // Shows the file path for whichever row is selected after the removal.
            SetFilePath(c1FlexGridLegend.RowSel);
        }
        #endregion

        #region GridOnOff
        /// <summary>
        /// GridOnOff
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void tsbtnGridOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // Only X axis 0 and Y axis 0 change; the other Y axes keep their grid setting.
            this.scGraph.XAxes[0].MajorDivisions.GridVisible = this.tsbtnGridOnOff.Checked;
            this.scGraph.YAxes[0].MajorDivisions.GridVisible = this.tsbtnGridOnOff.Checked;

            AxisFormat FmtX = (AxisFormat)scGraph.XAxes[0].Tag;
            AxisFormat FmtY = (AxisFormat)scGraph.YAxes[0].Tag;

            // A minor grid shows only when the button is on and the axis's AxisFormat allows it.
            // The format is read from Tag, which ApplyXAxis and ApplyYAxis set.
            this.scGraph.XAxes[0].MinorDivisions.GridVisible = ((FmtX.MinorGridVisible == false) || (this.tsbtnGridOnOff.Checked == false)) ? false : true;
            this.scGraph.YAxes[0].MinorDivisions.GridVisible = ((FmtY.MinorGridVisible == false) || (this.tsbtnGridOnOff.Checked == false)) ? false : true;
        }
        #endregion

        private void c1SplitterPanel2_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the legend button's checked state in step with the legend panel, however the
            // panel was shown or hidden.
            tsbtnLegendOnOff.Checked = c1SplitterPanel2.Visible;
        }

        #region X軸追加
        /// <summary>
        /// X軸追加
        /// </summary>
        /// <param name="format"></param>
        /// <remarks></remarks>
        private void ApplyXAxis(AxisFormat format)
        {
            // Puts the format on X axis 0 and, at the end, stores it in Tag for the grid button.
            scGraph.XAxes[0].Caption = format.GetCaption();
            scGraph.XAxes[0].CaptionVisible = true;

            ((ScaleLabeledDivisions)scGraph.XAxes[0].MajorDivisions).LabelFormat = new FormatString(format.GraphFormatStringMode, format.GraphFormatString);

            // The minor grid needs both the saved grid setting and the format's own flag.
            scGraph.XAxes[0].MinorDivisions.GridVisible = ((_GraphSetEx.ViewGrid == false) || (format.MinorGridVisible == false)) ? false : true;
            scGraph.XAxes[0].ScaleType = format.ScaleType;
            // Auto scaling replaces any fixed range left by AdjustRangeNyquist.
            scGraph.XAxes[0].Mode = AxisMode.AutoScaleLoose;
            scGraph.XAxes[0].Inverted = format.Inverted;
            scGraph.XAxes[0].Visible = format.Visible;
            scGraph.XAxes[0].Tag = format;
        }
        #endregion

        #region Y軸追加
        /// <summary>
        /// Y軸追加
        /// </summary>
        /// <param name="format"></param>
        /// <param name="index"></param>
        /// <remarks></remarks>
        private void ApplyYAxis(AxisFormat format, int index)
        {
            // Does the same as ApplyXAxis for Y axis index, with two differences. The axis mode is
            // left as it is, so a fixed range stays. The range editor gets an engineering number
            // format built from GraphFormatString.
            scGraph.YAxes[index].Caption = format.GetCaption();
            scGraph.YAxes[index].CaptionVisible = true;

            ((ScaleLabeledDivisions)scGraph.YAxes[index].MajorDivisions).LabelFormat = new FormatString(format.GraphFormatStringMode, format.GraphFormatString);

            scGraph.YAxes[index].MinorDivisions.GridVisible = ((_GraphSetEx.ViewGrid == false) || (format.MinorGridVisible == false)) ? false : true;
            scGraph.YAxes[index].ScaleType = format.ScaleType;
            scGraph.YAxes[index].Inverted = format.Inverted;
            scGraph.YAxes[index].Visible = format.Visible;

            // 出力精度
            scGraph.YAxes[index].EditRangeNumericFormatMode = NumericFormatMode.CreateEngineeringMode(format.GraphFormatString);

            scGraph.YAxes[index].Tag = format;
        }
        #endregion

        #region ComboBoxの選択内容をAxesに適用
        /// <summary>
        /// ComboBoxの選択内容をAxesに適用
        /// </summary>
        /// <remarks></remarks>
        private void ApplyComboToAxes()
        {
            // The X combo goes to X axis 0 and Y combo i to Y axis i, so scGraph needs at least as
            // many Y axes as there are combos. Only Name[0] of each format is kept in _GraphSetEx.
            AxisFormat FmtX = (AxisFormat)tscbXAxis.SelectedItem;
            ApplyXAxis(FmtX);

            _GraphSetEx.XAxisFormat = FmtX.Name[0];

            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                AxisFormat FmtY = (AxisFormat)_TscbYAxes[i].SelectedItem;
                ApplyYAxis(FmtY, i);
                _GraphSetEx.YAxesFormat[i] = FmtY.Name[0];
            }
        }
        #endregion

        #region グラフ詳細設定 メニュークリック
        /// <summary>
        /// グラフ詳細設定 メニュークリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void tsbtnPlotAdvSetting_Click(Object sender, EventArgs e)
        {
            AxisFormat plotxaxisformat = (AxisFormat)tscbXAxis.SelectedItem;
            AxisFormat[] plotyaxisformat = new AxisFormat[4];
            // The dialog always receives four Y formats, read from the first four Y combos.
            for (int i = 0; i < 4; i++)
            {
                plotyaxisformat[i] = (AxisFormat)_TscbYAxes[i].SelectedItem;
            }

            PlotAdvancedSettingForm tmpForm = new PlotAdvancedSettingForm(DataFile.eDataFormat.CapturingData, plotxaxisformat, plotyaxisformat, _LangIdx);
            tmpForm.DataFilter = _DataFilter;
            // Files are reloaded only when the dialog closes with OK, using false as the update
            // button does.
            if (tmpForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ReLoadFiles(false);
            }
        }
        #endregion

        #region 再描画「相手に見せる用」メニュークリック
        /// <summary>
        /// 再描画「相手に見せる用」メニュークリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void tsbtnRedraw_Click(Object sender, EventArgs e)
        {
            // Differs from tsbtnUpdatingGraph_Click only in passing true to ReLoadFiles.
            ReLoadFiles(true);
        }
        #endregion

        #region グラフ更新「見る用」メニュークリック
        /// <summary>
        /// グラフ更新「見る用」メニュークリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void tsbtnUpdatingGraph_Click(Object sender, EventArgs e)
        {
            // Runs the same reload as after the advanced settings dialog, passing false.
            ReLoadFiles(false);
        }
        #endregion


    }
}
