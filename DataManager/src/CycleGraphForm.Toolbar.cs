using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;


using C1.C1Excel;
using C1.Win.C1FlexGrid;

using CommonLib;

using NationalInstruments.UI;

namespace DataManager
{
    /// <summary>
    /// 사이클 그래프를 표시하기 위한 폼
    /// </summary>
    public partial class CycleGraphForm : Form
    {
        #region Public Member Functions

        /// <summary>
        /// 각 커브의 속성값과 x축 Y축의 속성값을 그래프에 적용한다
        /// </summary>
        public void ApplyProperties()
        {
            // PIdx counts only legend rows that carry a ScatterPlot, so PlotSets is indexed by
            // plot order and not by row number. File and header rows are skipped, and PlotSets
            // needs at least as many entries as there are plot rows.
            int PIdx = 0;
            for (int r = 0; r < c1FlexGridLegend.Rows.Count; r++)
            {
                object o = c1FlexGridLegend.Rows[r].UserData; //오브젝트 형식
                if (o is ScatterPlot)
                {
                    ScatterPlot plot = (ScatterPlot)o;

                    plot.LineColor = _graphProp.PlotSets[PIdx].LineColor;
                    plot.PointColor = _graphProp.PlotSets[PIdx].LineColor;
                    plot.LineStyle = (_graphLine) ? ConvertNiLineStyle(_graphProp.PlotSets[PIdx].LineStyle) : LineStyle.None;
                    plot.LineWidth = (float)_graphProp.PlotSets[PIdx].LineWidth;
                    plot.PointStyle = (_graphPoint) ? ConvertNiPointStyle(_graphProp.PlotSets[PIdx].PointStyle) : PointStyle.None;

                    if (c1FlexGridLegend.Rows[r][0] is SubForms.GraphUtil.PlotNodeValue)
                    {
                        ((SubForms.GraphUtil.PlotNodeValue)c1FlexGridLegend.Rows[r][0]).ForeColor =
                            _graphProp.PlotSets[PIdx].LineColor;

                        c1FlexGridLegend.Rows[r].Style.ForeColor = _graphProp.PlotSets[PIdx].LineColor;
                    }

                    PIdx++;
                }
            }

            SetAxisColor(scGraph.XAxes[0], _graphProp.XAxisColor, _graphProp.MajorGridColor, _graphProp.MinorGridColor);

            for (int i = 0; i < scGraph.YAxes.Count; i++)
            {
                // YAxesColor is indexed by Y axis position, so it needs at least as many entries
                // as scGraph.YAxes.
                SetAxisColor(scGraph.YAxes[i], _graphProp.YAxesColor[i], _graphProp.MajorGridColor, _graphProp.MinorGridColor);
                // SetAxisColor makes the graph draw its own Y caption again, doubling the one
                // scGraph_Paint draws; InitGraph keeps it transparent for that reason.
                scGraph.YAxes[i].CaptionForeColor = Color.Transparent;
            }
        }

        /// <summary>
        /// 축을 지정 색상으로 변경한다
        /// </summary>
        /// <param name="axis">변경할 축</param>
        /// <param name="axisColor">변경할 선 색</param>
        /// <param name="majorGridColor">변경할 메이저 그리드 색</param>
        /// <param name="minorGridColor">변경할 마이너 그리드 </param>
        private void SetAxisColor(Axis axis, Color axisColor, Color majorGridColor, Color minorGridColor)
        {
            axis.MajorDivisions.LabelForeColor = axis.MajorDivisions.TickColor = axis.CaptionForeColor = axisColor;
            axis.MajorDivisions.GridColor = majorGridColor;
            axis.MinorDivisions.GridColor = minorGridColor;
        }

        /// <summary>
        /// 라인 스타일을 변경한다
        /// </summary>
        /// <param name="style">변경할 라인 스타일</param>
        /// <returns></returns>
        private LineStyle ConvertNiLineStyle(CommClass.eLineStyle style)
        {
            // Any value not listed below maps to Dash.
            LineStyle result = LineStyle.Dash;

            switch (style)
            {
                case CommClass.eLineStyle.Dash: result = LineStyle.Dash; break;
                case CommClass.eLineStyle.DashDot: result = LineStyle.DashDot; break;
                case CommClass.eLineStyle.DashDotDot: result = LineStyle.DashDotDot; break;
                case CommClass.eLineStyle.Dot: result = LineStyle.Dot; break;
                case CommClass.eLineStyle.None: result = LineStyle.None; break;
                case CommClass.eLineStyle.Solid: result = LineStyle.Solid; break;

            }

            return result;
        }

        /// <summary>
        /// 포인트 스타일을 변경한다
        /// </summary>
        /// <param name="style">변경할 포인트 스타일</param>
        /// <returns></returns>
        private PointStyle ConvertNiPointStyle(CommClass.ePointStyle style)
        {
            // Any value not listed below maps to EmptyCircle.
            PointStyle result = PointStyle.EmptyCircle;

            switch (style)
            {
                case CommClass.ePointStyle.Cross: result = PointStyle.Cross; break;
                case CommClass.ePointStyle.EmptyCircle: result = PointStyle.EmptyCircle; break;
                case CommClass.ePointStyle.EmptyDiamond: result = PointStyle.EmptyDiamond; break;
                case CommClass.ePointStyle.EmptySquare: result = PointStyle.EmptySquare; break;
                case CommClass.ePointStyle.EmptyTriangleDown: result = PointStyle.EmptyTriangleDown; break;
                case CommClass.ePointStyle.EmptyTriangleLeft: result = PointStyle.EmptyTriangleLeft; break;
                case CommClass.ePointStyle.EmptyTriangleRight: result = PointStyle.EmptyTriangleRight; break;
                case CommClass.ePointStyle.EmptyTriangleUp: result = PointStyle.EmptyTriangleUp; break;
                case CommClass.ePointStyle.None: result = PointStyle.None; break;
                case CommClass.ePointStyle.Plus: result = PointStyle.Plus; break;
                case CommClass.ePointStyle.SolidCircle: result = PointStyle.SolidCircle; break;
                case CommClass.ePointStyle.SolidDiamond: result = PointStyle.SolidDiamond; break;
                case CommClass.ePointStyle.SolidSquare: result = PointStyle.SolidSquare; break;
                case CommClass.ePointStyle.SolidTriangleDown: result = PointStyle.SolidTriangleDown; break;
                case CommClass.ePointStyle.SolidTriangleLeft: result = PointStyle.SolidTriangleLeft; break;
                case CommClass.ePointStyle.SolidTriangleRight: result = PointStyle.SolidTriangleRight; break;
                case CommClass.ePointStyle.SolidTriangleUp: result = PointStyle.SolidTriangleUp; break;
            }

            return result;
        }

        /// <summary>
        /// 선택한 curve를 제외하고 나머지 curve를 지운다
        /// </summary>
        private void tsbtnUnloadData_Click(object sender, EventArgs e)
        {
            if (c1FlexGridLegend.Nodes.Length == 0 || c1FlexGridLegend.Row < 0)
            {
                return;
            }

            Node node = c1FlexGridLegend.Rows[c1FlexGridLegend.Row].Node;

            // Walks up to the top-level file node, so unloading from any curve row removes the
            // whole file.
            while (node.Level > 0) { node = node.Parent; }
            #region 삭제를 위한 코드

            // Plots are taken out of the graph before RemoveNode below, while the rows still hold
            // them. Only plots on the two levels under the file node are removed.
            for (int i = 0; i < node.Nodes.Length; i++)
            {
                Node curNode = node.Nodes[i];


                if (curNode.Row.UserData is ScatterPlot)
                {
                    scGraph.Plots.Remove((ScatterPlot)curNode.Row.UserData);
                }

                for (int j = 0; j < curNode.Nodes.Length; j++)
                {
                    Node curChildNode = curNode.Nodes[j];
                    if (curChildNode.Row.UserData is ScatterPlot)
                    {

                        scGraph.Plots.Remove((ScatterPlot)curChildNode.Row.UserData);
                    }
                }
            }

            #endregion

            // Rebinds the cursor to the first remaining plot so it does not stay on a removed one.
            // When no plots are left, the cursor is not rebound.
            if (_XYCursor && scGraph.Plots.Count > 0)
            {
                double x = (scGraph.XAxes[0].Range.Minimum + scGraph.XAxes[0].Range.Maximum) / 2;
                double y = (scGraph.YAxes[0].Range.Minimum + scGraph.YAxes[0].Range.Maximum) / 2;
                SetCursor(scGraph.Plots[0]);
            }

            node.RemoveNode();
            // RowSel is read after the node is gone, so it refers to whatever row the grid
            // selected after the removal.
            SetFilePath(c1FlexGridLegend.RowSel);
        }

        /// <summary>
        /// 그리드선을 켜고 끈다
        /// </summary>
        private void tsbtnGridOnOff_CheckedChanged(object sender, EventArgs e)
        {
            scGraph.XAxes[0].MajorDivisions.GridVisible = tsbtnGeneralGridOnOff.Checked;
            scGraph.YAxes[0].MajorDivisions.GridVisible = tsbtnGeneralGridOnOff.Checked;

            // Tag must already hold an AxisFormat, set by ApplyXAxis or ApplyYAxis, before this
            // handler runs.
            CommClass.AxisFormat formatX = (CommClass.AxisFormat)scGraph.XAxes[0].Tag;
            CommClass.AxisFormat formatY = (CommClass.AxisFormat)scGraph.YAxes[0].Tag;

            // The minor grid shows only when the axis format allows it and the general grid toggle
            // is on. Only the X axis and the first Y axis are affected.
            scGraph.XAxes[0].MinorDivisions.GridVisible = (formatX.MinorGridVisible && tsbtnGeneralGridOnOff.Checked); 
            scGraph.YAxes[0].MinorDivisions.GridVisible = (formatY.MinorGridVisible && tsbtnGeneralGridOnOff.Checked); 
        }

        /// <summary>
        /// curve 상태창(c1splitterpanel2)이 변경되면 이벤트 발생
        /// </summary>
        private void c1SplitterPanel2_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the legend toggle button in step with the panel when the panel is hidden by
            // other means.
            tsbtnGeneralLegendOnOff.Checked = c1SplitterPanel2.Visible;
        }

        /// <summary>
        /// Cell용량 정보를 찾아 적용한다.
        /// tsbtnSelectNormalCurrent : 커브의 현재 설정 그대로 사용 
        /// tsbtnSelectSpecificCurrent : Cell 용량 적용 해서 사용
        /// tsbtnSelectCurrentDensity : Cell 면밀적 적용 해서 사용
        /// </summary>
        private void tsbtnSelectCurrent_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = (ToolStripButton)sender;

            // Clicking a button that is already checked never unchecks it, so one current mode
            // always stays selected. The dialog appears only when the mode changes to specific or
            // density and the legend has files.
            if (!btn.Checked) //체크가 되어 있지 않았으면 
            {
                btn.Checked = true;
                if (!btn.Equals(tsbtnSelectNormalCurrent) && c1FlexGridLegend.Nodes.Length != 0) //현재 설정이 아니고 트리가 비어있지 않으면 
                {
                    #region  표시된 커브의 개수에 따라서 선택창 표시
                    CommClass.eCurrentMode mode = CommClass.eCurrentMode.Specific;

                    if (btn.Equals(tsbtnSelectSpecificCurrent))
                        mode = CommClass.eCurrentMode.Specific; //셀용량
                    else if (btn.Equals(tsbtnSelectCurrentDensity))
                        mode = CommClass.eCurrentMode.Density;//전류밀도

                    SubForm.CurrentModeForm frm = new SubForm.CurrentModeForm(mode, _LangIdx);

                    // Every top-level node must hold a FileNodeInfor whose sequence list has at
                    // least one entry, because First() reads its report.
                    foreach (Node dataNode in c1FlexGridLegend.Nodes)
                    {
                        // A file that failed to open has no FileNodeInfor.
                        if (!(dataNode.Row.UserData is CommClass.FileNodeInfor)) continue;
                        CommClass.FileNodeInfor fileInfo = (CommClass.FileNodeInfor)dataNode.Row.UserData;
                        WbcsFile.Sequence.TestReport report = fileInfo.DataHeaderValue.seqDataSet.SeqDataList.First().Report;

                        if (mode == CommClass.eCurrentMode.Specific)
                        {
                            // One value is added per file in legend order. The write-back below
                            // relies on that order and count to match values to files.
                            frm.Values.Add(report.CellWeight);
                        }
                        else if (mode == CommClass.eCurrentMode.Density)
                        {
                            frm.Values.Add(report.ElectrodeArea);
                        }
                    }

                    // On cancel the reports keep their old values, but the mode buttons still
                    // switch and the graph is still updated.
                    if (frm.ShowDialog() == DialogResult.OK) //OK를 눌러서 대화창을 닫았으면 
                    {
                        int i = 0;
                        foreach (Node dataNode in c1FlexGridLegend.Nodes)
                        {
                            if (!(dataNode.Row.UserData is CommClass.FileNodeInfor)) continue;
                            CommClass.FileNodeInfor fileInfo = (CommClass.FileNodeInfor)dataNode.Row.UserData;
                            WbcsFile.Sequence.TestReport report = fileInfo.DataHeaderValue.seqDataSet.SeqDataList.First().Report;

                            if (mode == CommClass.eCurrentMode.Specific)
                            {
                                // Writes into the report object held by the legend node, so
                                // the reload below already sees the new value.
                                report.CellWeight = frm.Values[i];
                            }
                            else if (mode == CommClass.eCurrentMode.Density)
                            {
                                report.ElectrodeArea = frm.Values[i];
                            }
                            i++;
                        }
                    }
                    #endregion
                }
            }

            //각 버튼의 상태에 따라서 (option)나머지 버튼비활성화
            if (btn.Equals(tsbtnSelectNormalCurrent))
            {
                tsbtnSelectSpecificCurrent.Checked = false;
                tsbtnSelectCurrentDensity.Checked = false;
            }
            else if (btn.Equals(tsbtnSelectSpecificCurrent))
            {
                tsbtnSelectNormalCurrent.Checked = false;
                tsbtnSelectCurrentDensity.Checked = false;
            }
            else
            {
                tsbtnSelectNormalCurrent.Checked = false;
                tsbtnSelectSpecificCurrent.Checked = false;
            }

            // Runs for every click, including a click on an already checked button. The reload
            // reads the divisor of the new mode, as the capacity button does.
            UpdateCurrentMode(true);
            UpdateAxesListCombo();
            ReLoadFiles(true);
        }

        /// <summary>
        /// x 축에 속성값을 반영한다
        /// </summary>
        /// <param name="format"></param>
        private void ApplyXAxis(CommClass.AxisFormat format)
        {
            //x축의 속성을 설정한다
            scGraph.XAxes[0].Caption = format.GetCaption();
            scGraph.XAxes[0].CaptionVisible = true;
            ((ScaleLabeledDivisions)scGraph.XAxes[0].MajorDivisions).LabelFormat = new FormatString(format.GraphFormatStringMode, format.GraphFormatString);
            scGraph.XAxes[0].MinorDivisions.GridVisible = (_GraphSetEx.ViewGrid && format.MinorGridVisible);
            scGraph.XAxes[0].ScaleType = format.ScaleType;
            // No code sets the X range, so the X axis is autoscaled to the plotted cycles (a zoom or
            // pan fixes it until the next draw). ApplyYAxis leaves the Y axis mode as it is.
            scGraph.XAxes[0].Mode = AxisMode.AutoScaleLoose;
            scGraph.XAxes[0].Inverted = format.Inverted;
            scGraph.XAxes[0].Visible = format.Visible;
            // The format is kept in Tag because the grid toggle reads MinorGridVisible back from
            // it.
            scGraph.XAxes[0].Tag = format;
        }

        /// <summary>
        /// Y축의 속성값을 그래프에 적용
        /// </summary>
        /// <param name="format">적용할 축 속성</param>
        /// <param name="index">적용할 축</param>
        private void ApplyYAxis(CommClass.AxisFormat format, int index)
        {

            //Y축의 속성을 설정한다
            scGraph.YAxes[index].Caption = format.GetCaption();
            scGraph.YAxes[index].CaptionVisible = true;
            ((ScaleLabeledDivisions)scGraph.YAxes[index].MajorDivisions).LabelFormat = new FormatString(format.GraphFormatStringMode, format.GraphFormatString);
            scGraph.YAxes[index].MinorDivisions.GridVisible = (_GraphSetEx.ViewGrid && format.MinorGridVisible);
            scGraph.YAxes[index].ScaleType = format.ScaleType;
            scGraph.YAxes[index].Inverted = format.Inverted;
            scGraph.YAxes[index].Visible = format.Visible;
            ((Scale)scGraph.YAxes[index]).EditRangeNumericFormatMode = NumericFormatMode.CreateEngineeringMode(format.GraphFormatString);

            // The format is kept in Tag for the same reason as on the X axis.
            scGraph.YAxes[index].Tag = format;
        }

        /// <summary>
        /// 축 콤보박스에 있는 속성을 적용한다.
        /// </summary>
        private void ApplyComboToAxes()
        {
            CommClass.AxisFormat formatX = (CommClass.AxisFormat)tscbXAxis.SelectedItem;
            ApplyXAxis(formatX);

            // Only the first element of Name is stored in the graph settings.
            _GraphSetEx.XAxisFormat = formatX.Name[0]; 

            // Y axis i takes its format from combo box i, so _TscbYAxes must not be longer than
            // scGraph.YAxes.
            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                CommClass.AxisFormat formatY = (CommClass.AxisFormat)_TscbYAxes[i].SelectedItem;
                ApplyYAxis(formatY, i);

                _GraphSetEx.YAxesFormat[i] = formatY.Name[0]; 
            }
        }

        /// <summary>
        /// plotterAdvancedSetting를 실행시키면 해당 축에 설정된 성분값을 재설정할 수 있다
        /// </summary>
        private void tsbtnPlotAdvSetting_Click(object sender, EventArgs e)
        {
            CommClass.AxisFormat f = (CommClass.AxisFormat)tscbXAxis.SelectedItem;
            CommClass.AxisFormat[] f2 = new CommClass.AxisFormat[4];

            // Assumes exactly four Y axis combo boxes.
            for(int i=0; i<4; ++i)
            {
                f2[i] = (CommClass.AxisFormat)_TscbYAxes[i].SelectedItem;
            }

            SubForm.PlotAdvancedSettingForm pf = new SubForm.PlotAdvancedSettingForm(WbcsFile.Data.DataFile.eDataFormat.CycleFormat, f, f2, _LangIdx);
            pf.DataFilter = _DataFilter;

            if (pf.ShowDialog() == DialogResult.OK)
            {
                ReLoadFiles(false);
            }
        }

        /// <summary>
        /// redraw 버튼이 클릭되면 파일을 다시 로드한다
        /// </summary>
        private void tsbtnRedraw_Click(object sender, EventArgs e)
        {
            ReLoadFiles(true);
        }

        /// <summary>
        /// 업데이트 버튼이 클릭되면 이벤트 발생
        /// </summary>
        private void tsbtnUpdatingGraph_Click(object sender, EventArgs e)
        {
            ReLoadFiles(false);
        }

        /// <summary>
        /// 커서 버튼이 눌리면 
        /// </summary>
        private void tsbtnCursorOnOff_CheckedChanged(object sender, EventArgs e) //cursor 버튼이 눌렸을때의 이벤트
        {
            xyCursor.Visible = tsbtnCursorOnOff.Checked;

            if (xyCursor.Visible) //만약 커서가 보이는 상태이면 
            {
                // Prefers the curve selected in the legend. It falls back to the first plot, and
                // with no plots the cursor is shown but not bound.
                if (c1FlexGridLegend.RowSel >= 0 && c1FlexGridLegend.RowSel < c1FlexGridLegend.Rows.Count && c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node != null
                    && c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node.Row.UserData is ScatterPlot)
                {
                    XYPlot stcPlot = (XYPlot)c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node.Row.UserData; //현재 커서가 있는 curve의 xyplot 받아옴
                    SetCursor(stcPlot); //현재 커서가 있는 curve의 xyplot에 커서를 등록
                }
                else if (scGraph.Plots.Count > 0) //커서가 없으면 그래프의 첫번째 curve에 커서를 등록한다
                {
                    SetCursor(scGraph.Plots[0]);
                }
            }
        }

        /// <summary>
        /// 커서를 이동시키기 위해 바인딩 한다
        /// </summary>
        /// <param name="xyPlot">변경할 이전의 xyplot</param>
        /// <param name="move">cursor를 이동시킬지 결정하는 변수</param>
        private void SetCursor(XYPlot xyPlot, bool move = true)
        {
            try
            {
                xyCursor.Plot = xyPlot; //현재 커서의 xyplot을 현재의 xyplot으로 변경해준다

                // The cursor takes the curve's line colour so it is clear which curve it follows.
                xyCursor.Color = xyPlot.LineColor; //xyplot은 곧 curve의 형태이므로 curve의 색과 커서의 색을 맞추어 준다
                // Pass move as false to rebind the cursor without changing its position.
                if (move)
                {
                    // Centres the cursor in the plot's own axes. For example, X 0..100 and Y 2..4
                    // give (50, 3).
                    double x = (xyPlot.XAxis.Range.Minimum + xyPlot.XAxis.Range.Maximum) / 2;
                    double y = (xyPlot.YAxis.Range.Minimum + xyPlot.YAxis.Range.Maximum) / 2;
                    xyCursor.MoveCursor(x, y);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// zoom주로 변경
        /// </summary>
        private void tsbtnSetZoomMode_Click(object sender, EventArgs e)
        {
            if (tsbtnGeneralSetZoomMode.Checked)
            {
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            }
            else
            {
                // Unchecking the button turns off zoom and pan altogether instead of switching to
                // the other mode.
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.None;
            }
        }

        /// <summary>
        /// 그래프 이동 모드로 변경
        /// </summary>
        private void tsbtnSetMoveMode_Click(object sender, EventArgs e)
        {
            if(tsbtnGeneralSetMoveMode.Checked)
            {
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
            }
            else
            {
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.None;
            }
        }

        /// <summary>
        /// 그래프 interaction모드 선택시 잔상이 생기지 않도록 이전의 동작중인 툴스트립 버튼은 끈다
        /// </summary>
        private void scGraph_InteractionModeDefaultChanged(object sender, EventArgs e)
        {
            // Keeps the zoom and move buttons mutually exclusive with the graph's actual mode,
            // including when the graph changes mode itself. The click handlers fire only on user
            // clicks, so setting Checked here does not call them again.
            if (scGraph.InteractionModeDefault == GraphDefaultInteractionMode.PanXY)
            {
                tsbtnGeneralSetZoomMode.Checked = false;
                tsbtnGeneralSetMoveMode.Checked = true;
            }
            else if (scGraph.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
            {
                tsbtnGeneralSetMoveMode.Checked = false;
                tsbtnGeneralSetZoomMode.Checked = true;
            }
            else if (scGraph.InteractionModeDefault == GraphDefaultInteractionMode.None)
            {
                tsbtnGeneralSetZoomMode.Checked = false;
                tsbtnGeneralSetMoveMode.Checked = false;
            }
        }

        /// <summary>
        /// 그래프를 현재 창의 크기로 초기화
        /// </summary>
        private void tsbtnInitGraphSize_Click(object sender, EventArgs e)
        {
            // Restores the axis ranges that were in effect before any zoom or pan.
            scGraph.ResetZoomPan();
        }

        #endregion

        #region Private Member Functions

        /// <summary>
        /// 지정된 버튼 사용 가능 유무를 정한다
        /// </summary>
        /// <param name="ts">버튼을 가진 툴스트립</param>
        /// <param name="btn">사용가능유무를 정할 버튼</param>
        /// <param name="enable">true: 사용 false: 사용 불가</param>
        private void EnableToolStripButton(ToolStrip ts, ToolStripButton btn, bool enable)
        {
            // Invoke runs the change on the thread that owns the tool strip and waits for it to
            // finish, so this can be called from a loading thread. The tool strip handle must
            // already exist.
            ts.Invoke(new MethodInvoker(() =>
            {
                btn.Enabled = enable;
            }));
        }

        /// <summary>
        /// 각종 버튼들이 파일 로딩시에 사용할 수 있도록 활성화 한다
        /// </summary>
        /// <param name="enable">true: 사용 false: 사용 불가</param>
        private void EnableDataFileUtilButton(bool enable)
        {
            EnableToolStripButton(toolStrip_Top, tsbtnGeneralUnloadData, enable);

            EnableToolStripButton(toolStrip_Top, tsbtnGeneralViewScheduleInfor, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnGeneralDataEditor, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnGeneralSaveAsTextFile, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnGeneralExportToExcel, enable);
        }

        /// <summary>
        /// 배열에 포함된 문자열의 인덱스를 찾아 전달
        /// </summary>
        /// <param name="items">검색할 배열</param>
        /// <param name="item">검색할 문자열</param>
        /// <returns>인덱스</returns>
        private int GetAxisItemIndex(string[] items, string item) //배열의 문자열별 인덱스값 구하기
        {
            for (int i = 0; i < items.Length; i++)
            {
                // Exact, case-sensitive match that returns the first hit. When nothing matches the
                // result is -1, which clears the combo selection.
                if (items[i] == item) return i;
            }

            return -1;
        }

        /// <summary>
        /// 미리 저장된 축 형식 정보를 로드한 후 차트를 그린다
        /// </summary>
        private void tsbtnIvsVGraph_Click(object sender, EventArgs e)
        {
            // These labels must match entries in the axis string arrays exactly, otherwise the
            // axis is left unselected.
            int xIdx = GetAxisItemIndex(XAxesString, "Cycle No.");
            int yIdx1 = GetAxisItemIndex(Y1AxesString, "Ch Q");
            int yIdx2 = GetAxisItemIndex(YOtherAxesString, "Dch Q");
            // "None" leaves the remaining Y axes empty.
            int yIdx3 = GetAxisItemIndex(YOtherAxesString, "None");
            int yIdx4 = GetAxisItemIndex(YOtherAxesString, "None");

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = yIdx1;
            _TscbYAxes[1].SelectedIndex = yIdx2;
            _TscbYAxes[2].SelectedIndex = yIdx3;
            _TscbYAxes[3].SelectedIndex = yIdx4;

            // The graph is rebuilt only after all five selections are set.
            ReLoadFiles(true);
        }

        /// <summary>
        /// ivsVGraph와 동일한 원리로 작동한다
        /// </summary>
        private void tsbtnVvsLogIGraph_Click(object sender, EventArgs e)
        {
            int xIdx = GetAxisItemIndex(XAxesString, "Cycle No.");
            int yIdx1 = GetAxisItemIndex(Y1AxesString, "Ch Vavg");
            int yIdx2 = GetAxisItemIndex(YOtherAxesString, "Dch Vavg");
            int yIdx3 = GetAxisItemIndex(YOtherAxesString, "None");
            int yIdx4 = GetAxisItemIndex(YOtherAxesString, "None");

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = yIdx1;
            _TscbYAxes[1].SelectedIndex = yIdx2;
            _TscbYAxes[2].SelectedIndex = yIdx3;
            _TscbYAxes[3].SelectedIndex = yIdx4;

            ReLoadFiles(true);
        }

        /// <summary>
        /// ivsVGraph와 동일한 원리로 작동한다
        /// </summary>
        private void tsbtnEfficientcygraph_Click(object sender, EventArgs e)
        {
            int xIdx = GetAxisItemIndex(XAxesString, "Cycle No.");
            int yIdx1 = GetAxisItemIndex(Y1AxesString, "Coulomb Eff.");
            int yIdx2 = GetAxisItemIndex(YOtherAxesString, "Energy Eff.");
            int yIdx3 = GetAxisItemIndex(YOtherAxesString, "None");
            int yIdx4 = GetAxisItemIndex(YOtherAxesString, "None");
            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = yIdx1;
            _TscbYAxes[1].SelectedIndex = yIdx2;
            _TscbYAxes[2].SelectedIndex = yIdx3;
            _TscbYAxes[3].SelectedIndex = yIdx4;

            ReLoadFiles(true);
        }

        /// <summary>
        /// ivsVGraph와 동일한 원리로 작동한다
        /// </summary>
        private void tsbtnErefvsAbsQGraph_Click(object sender, EventArgs e)
        {
            // Cycle records carry no Eref or |Q|; their cycle-list counterparts are the average
            // voltage and the accumulated charge.
            int xIdx = GetAxisItemIndex(XAxesString, "Accumulate Q");
            int yIdx1 = GetAxisItemIndex(Y1AxesString, "Vavg");
            int yIdx2 = GetAxisItemIndex(YOtherAxesString, "None");
            int yIdx3 = GetAxisItemIndex(YOtherAxesString, "None");
            int yIdx4 = GetAxisItemIndex(YOtherAxesString, "None");

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = yIdx1;
            _TscbYAxes[1].SelectedIndex = yIdx2;
            _TscbYAxes[2].SelectedIndex = yIdx3;
            _TscbYAxes[3].SelectedIndex = yIdx4;

            ReLoadFiles(true);
        }

        /// <summary>
        /// schedule editor를 통해 정보를 알수 있는 버튼
        /// </summary>
        private void tsbtnViewScheduleInfor_Click(object sender, EventArgs e)
        {
            if (c1FlexGridLegend.Nodes.Length == 0 || c1FlexGridLegend.Row < 0)
            {
                return;
            }

            Node node = c1FlexGridLegend.Rows[c1FlexGridLegend.Row].Node;

            // Schedule details belong to the file, so the lookup climbs to the file node from any
            // curve row.
            while (node.Level > 0) { node = node.Parent; } //현재 노드가 최상위 노드가 아니면 while문 탈출하지 않음, tree에서 최상위 노드일때 값을 가져옴

            CommClass.FileNodeInfor info = (CommClass.FileNodeInfor)node.Row.UserData; //node의 값을 가져옴

            WbcsFile.Data.DataHeaderValues hValues = info.DataHeaderValue; //node에서 header 가져옴

            // Files without sequence data have no schedule to show.
            if (hValues.seqDataSet == null)
            {
                MessageBox.Show(string.Format(Properties.Resources.Msg_NoSchInfor), _MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); //message box에 문구 출력 
                return;
            }

            // For cyc and smic files, the test report of the first sequence is shown read-only in
            // place. Other formats are handed to the schedule editor through the event.
            if (hValues.Format == WbcsFile.Data.DataFile.eFormat.cyc || hValues.Format == WbcsFile.Data.DataFile.eFormat.smic) //포맷이 cyc이거나 smic이면 
            {
                SubForm.ExDataTestInfoForm form = new SubForm.ExDataTestInfoForm(hValues.seqDataSet.FileName,
                    hValues.seqDataSet.SeqDataList.First().Report, true); //새로운 폼 생성
                form.MsgBoxCaption = _MsgBoxCaption; //메시지 박스 캡션을 설정한다
                form.ShowDialog();  //폼을 출력한다
            }
            else
            {
                // Nothing happens if no handler is subscribed. The editor opens read-only.
                OpenSchEditorClick?.Invoke(sender, new CommClass.DataManagerEventArgs(info.FileName, info.DataHeaderValue, CommonLib.eOpenMode.ReadOnly));
            }
        }
        #endregion
    }
}
