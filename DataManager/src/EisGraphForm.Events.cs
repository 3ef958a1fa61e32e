/*
 * Event handlers for the graph form: Excel export, clipboard copy, printing, legend drawing and
 * checking, cursor movement, zoom and pan, file drag-and-drop, and one-click axis presets. Excel
 * export runs on a BackgroundWorker. The click handler packs the dialog choices into an object
 * array, DoWork picks the conversion routine from its first element, and the progress and
 * completed handlers update the ribbon label and bar and then re-enable the tool strips. Legend
 * rows carry either a FileNodeInfor or a ScatterPlot in UserData. The check, selection and tooltip
 * handlers branch on that type and on the node level. Axis presets set the combo box selections
 * and then call ReLoadFiles(true) to redraw.
 */
using PlotNodeValue = SubForms.GraphUtil.PlotNodeValue;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using CommonLib;
using DataManager.CommClass;
using DataManager.SubForm;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using WbcsFile;
using Axis = NationalInstruments.UI.Axis;
using Point = System.Drawing.Point;

namespace DataManager
{
    public partial class EisGraphForm : Form
    {
        private void tsbtnExportToExcel_Click(object sender, EventArgs e)
        {
            // The dialog is built from the legend's nodes, so it lists the same files and plots
            // that are currently shown. Nothing happens unless the user confirms and checks at
            // least one node.
            var frm = new GraphDataConvExcelForm(c1FlexGridLegend.Nodes, _LangIdx);
            if (frm.ShowDialog() == DialogResult.OK && frm.CheckedNodeList.Count > 0)
            {
                // The extension feeds both the filter and DefaultExt. With a resource caption
                // "Excel Files", the filter becomes "Excel Files (*.xlsx)|*.xlsx".
                string type = "xlsx";
                var sfd = new SaveFileDialog
                {
                    FileName = CoFile.GetMergedFileName(GetNodeFileList(frm.CheckedNodeList), ""),
                    Filter = string.Format("{1} (*.{0})|*.{0}", type, Properties.Resources.Excel_Files),
                    DefaultExt = type
                };
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Both tool strips stay disabled until RunWorkerCompleted re-enables them, so
                    // a second export or reload cannot start while this one runs.
                    toolStrip_Top.Enabled = false;
                    toolStrip_Bottom.Enabled = false;

                    ribbonLabel2.Visible = true;
                    ribbonProgressBar1.Visible = true;
                    var bg = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                    bg.DoWork += bgWorkerConvExcel_DoWork;
                    bg.ProgressChanged += bgWorkerConvExcel_ProgressChanged;
                    bg.RunWorkerCompleted += bgWorkerConvExcel_RunWorkerCompleted;
                    // The argument order matters: DoWork reads element 0 as the graph-only flag,
                    // and the conversion routines rely on the rest being node list, target file
                    // name and column captions (with the index column included).
                    bg.RunWorkerAsync(new object[] { frm.GraphOnly, frm.CheckedNodeList, sfd.FileName, GetColumns(true) });
                }
            }
        }

        /// <summary>
        /// Dispatches on the graph-only flag chosen in the export dialog. True exports what the
        /// graph plots; false exports the underlying file data. Both routines receive the same
        /// sender and event args, so they can report progress and set e.Result.
        /// </summary>
        private void bgWorkerConvExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            if ((bool)((object[])e.Argument)[0])
            {
                ConvToExcelForGraphData(sender, e);
            }
            else
            {
                ConvToExcelForFileData(sender, e);
            }
        }
        /// <summary>
        /// UserState must be an object array of [node name, node count, node index].
        /// ProgressPercentage is treated as tenths of a percent: 537 shows "53.7% (i/n)" and sets
        /// the bar to 53, so the bar's range is 0–100 while the reported value runs to 1000.
        /// </summary>
        private void bgWorkerConvExcel_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var arr = (object[])e.UserState;
            var nodeName = (string)(arr[0]);
            var nodeCount = (int)(arr[1]);
            var nodeIndex = (int)(arr[2]);

            ribbonLabel1.Text = nodeName;
            ribbonLabel2.Text = $@"{e.ProgressPercentage / 10.0:F1}% ({nodeIndex}/{nodeCount})";
            ribbonProgressBar1.Value = e.ProgressPercentage / 10;
        }
        private void bgWorkerConvExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is expected as an object array whose element 1 is the final status text and
            // element 2 is the written file name. Element 0 is not read here.
            var arr = (object[])e.Result;
            ribbonLabel1.Text = (string)(arr[1]);
            ribbonLabel2.Visible = false;
            ribbonProgressBar1.Visible = false;

            toolStrip_Top.Enabled = true;
            toolStrip_Bottom.Enabled = true;

            var fileName = (string)arr[2];
            // If the file was not written, for example after cancellation or a failed conversion,
            // the controls are restored without any prompt.
            if (!File.Exists(fileName))
            {
                return;
            }
            if (MessageBox.Show(Properties.Resources.Msg_ExcelConvOk, _MsgBoxCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Starting a document path opens it with whatever application the system
                // associates with .xlsx.
                System.Diagnostics.Process.Start(fileName);
            }
        }

        /// <summary>
        /// Builds the column captions in display order: an optional Index caption, then the X axis,
        /// then each Y axis combo whose selected format's first name is not "None". With X set and
        /// two of four Y combos set to "None", the result has 3 entries, or 4 with idx. Padding
        /// with pad=0 leaves captions unchanged.
        /// </summary>
        private string[] GetColumns(bool idx = false, int pad=0)
        {
            var list = new List<String>();
            if(idx)
                list.Add(Properties.Resources.Index.PadRight(pad));
            list.Add(((AxisFormat)tscbXAxis.SelectedItem).GetCaption().PadRight(pad));
            for (var i = 0; i < _TscbYAxes.Length; i++)
            {
                if (((AxisFormat)_TscbYAxes[i].SelectedItem).Name[0] != "None")
                    list.Add(((AxisFormat)_TscbYAxes[i].SelectedItem).GetCaption().PadRight(pad));
            }

            return list.ToArray();
        }

        private void tsbtnCopyGraphToClipboard_Click(object sender, EventArgs e)
        {
            // Captures the whole split container, so the image holds everything it shows (graph
            // and legend panel) at its current on-screen pixel size.
            var tw = c1SplitContainer1.Size.Width;
            var th = c1SplitContainer1.Size.Height;

            var bmp = new Bitmap(tw, th);
            c1SplitContainer1.DrawToBitmap(bmp, new Rectangle(0, 0, tw, th));
            Clipboard.SetImage(bmp);
        }

        private void tsbtnPrintGraph_Click(object sender, EventArgs e)
        {
            var dialog = new PrintDialog();
            // Landscape is forced on the document's defaults before the dialog opens, so the user
            // still sees and can change it there.
            printDocGraph.DefaultPageSettings.Landscape = true;
            dialog.Document = printDocGraph;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                printDocGraph.Print();
            }
        }
        /// <summary>
        /// The graph is rendered into an off-screen bitmap sized to the page's margin bounds, then
        /// placed at the margin origin. The chart is therefore scaled to the printable area rather
        /// than copied from the screen. A single page is printed because HasMorePages is never set.
        /// </summary>
        private void printDocGraph_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            var myFont = new Font("Segoe UI", 20, FontStyle.Regular, GraphicsUnit.Point);
            var fw = e.MarginBounds.Width;
            var fh = e.MarginBounds.Height;
            using (var b = new Bitmap(fw, fh, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
            using (var g = Graphics.FromImage(b))
            {
                var rc = new Rectangle(0, 0, fw, fh);

                // 그래프 그리기.
                scGraph.Draw(new ComponentDrawArgs(g, rc));

                e.Graphics.DrawImage(b, e.MarginBounds.X, e.MarginBounds.Y); // draw the img.
            }
        }

        private void tsbtnLineOnOff_Click(object sender, EventArgs e)
        {
            // Only records the setting in _GraphSetEx. The plots' line styles are switched by
            // tsbtnGeneralLineOnOff_CheckedChanged.
            _GraphSetEx.ViewLine = tsbtnLineOnOff.Checked;
        }

        #region >>>>>>>>>> EisGraphForm(그래프폼) <<<<<<<<<<
        #region >>특코드<<
        private void tsbtnDataEditor_Click(object sender, EventArgs e)
        {
            // Returns when the legend is empty or no row is selected. Otherwise it opens the data
            // editor for the file that owns the selected row.
            if (c1FlexGridLegend.Nodes.Length == 0 || c1FlexGridLegend.Row < 0)
                return;

            var rootNode = c1FlexGridLegend.Rows[c1FlexGridLegend.Row].Node;

            // 선택 된 노드의 최상위 부모 Node로 이동
            while (rootNode.Level > 0)
                rootNode = rootNode.Parent;

            // The top-level row's UserData must be a FileNodeInfor; child rows hold plots or other
            // data and do not carry the file name.
            var fileName = ((FileNodeInfor)rootNode.Row.UserData).FileName;
            OpenDataEditorClick?.Invoke(sender, new DataManagerEventArgs(string.Empty, fileName));
        }
        #endregion

        #region >>>>>>>>>> scGraph static 영역 <<<<<<<<<<
        #region >>특코드<<
        /// <summary>
        /// Arrow keys step every visible cursor by one data point, Right forward and Left back.
        /// Hidden cursors are left where they are.
        /// </summary>
        private void scGraph_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
            {
                var ie = scGraph.Cursors.GetEnumerator();
                while (ie.MoveNext())
                {
                    var xyCursor = ((XYCursor)ie.Current);
                    if (xyCursor.Visible)
                    {
                        if (e.KeyCode == Keys.Right)
                            xyCursor.MoveNext();
                        if (e.KeyCode == Keys.Left)
                            xyCursor.MovePrevious();
                    }
                }
            }
        }
        /// <summary>
        /// Same cursor stepping as scGraph_KeyDown, hooked to the tree list's PreviewKeyDown so
        /// arrow keys move the graph cursors while the list has focus.
        /// </summary>
        private void tvList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
            {
                var ie = scGraph.Cursors.GetEnumerator();
                while (ie.MoveNext())
                {
                    var xyCursor = ((XYCursor)ie.Current);
                    if (xyCursor.Visible)
                    {
                        if (e.KeyCode == Keys.Right)
                            xyCursor.MoveNext();
                        if (e.KeyCode == Keys.Left)
                            xyCursor.MovePrevious();
                    }
                }
            }
        }
        /// <summary>
        /// 수동 Zoom이 적용되면 모든 축의 범위를 고정시킨다.
        /// </summary>
        private void scGraph_Zoom(object sender, ActionEventArgs e)
        {
            // Fixed mode keeps the zoomed range from being overwritten by autoscaling when data or
            // plots change later.
            for (var i = 0; i < scGraph.XAxes.Count; i++)
                scGraph.XAxes[i].Mode = AxisMode.Fixed;

            for (var i = 0; i < scGraph.YAxes.Count; i++)
                scGraph.YAxes[i].Mode = AxisMode.Fixed;
        }
        #endregion

        #region >>범례 특코드<<
        private void c1FlexGridLegend_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only column 0 is custom-drawn. Rows hold either a PlotNodeValue (plot entry with its
            // own colours) or a StatusString (file entry with text and a numeric value); other
            // columns use default drawing.
            if (e.Col == 0)
            {
                if (c1FlexGridLegend.Rows[e.Row][e.Col] is PlotNodeValue value)
                {
                    if (c1FlexGridLegend.RowSel == e.Row)
                    {
                        // The selected row gets a light-sky-blue background but keeps the plot's
                        // own text colour, so the legend colour stays recognisable.
                        e.Style.BackColor = Color.LightSkyBlue;
                        e.Style.ForeColor = value.ForeColor;
                    }
                    else
                    {
                        e.Style.BackColor = value.BackColor;
                        e.Style.ForeColor = value.ForeColor;
                    }
                    e.DrawCell(DrawCellFlags.Background);

                    // 셀 사각형 x,y 1씩 줄이기
                    var rc = e.Bounds;
                    // DrawRectangle paints one pixel beyond width and height, so shrinking by 1
                    // keeps the border inside the cell's bounds.
                    rc.Width = rc.Width - 1;
                    rc.Height = rc.Height - 1;
                    e.Graphics.DrawRectangle(_pen, rc);

                    e.Text = " " + value.Text;
                    e.DrawCell(DrawCellFlags.Content);
                    // Handled stops the grid from drawing the cell again over the custom output.
                    e.Handled = true;
                }
                else
                {
                    var nodeText = (StatusString)c1FlexGridLegend.Rows[e.Row][e.Col];

                    // 년월일이 들어 있는 텍스트는 100보다 큰 Value를 가진다. 그래서 Progressbar를 표시하는 것은 100 보다 작은 값을 가질 때만 처리하자
                    if (nodeText == null)
                        return;

                    // Values below 100 are treated as a loading percentage and drawn as a bar.
                    // Larger values belong to date-bearing text and get normal selection styling
                    // instead.
                    if (nodeText.Value < 100)
                    {
                        e.Style = c1FlexGridLegend.Styles.Normal;
                        e.DrawCell(DrawCellFlags.Background);

                        // 셀 사각형 x,y 1씩 줄이기
                        var rc = e.Bounds;
                        rc.Width = rc.Width - 1;
                        rc.Height = rc.Height - 1;
                        e.Graphics.DrawRectangle(_pen, rc);

                        // 프로그래스바 잔상 없애기
                        rc = e.Bounds;
                        rc.Inflate(-2, -2);
                        // The bar width is proportional to the percentage using integer math. An
                        // inner width of 96 at value 40 gives 96*40/100 = 38 pixels.
                        rc.Width = rc.Width * nodeText.Value / 100;
                        e.Graphics.DrawImage(_bmp, rc);
                    }
                    else
                    {
                        if (c1FlexGridLegend.RowSel == e.Row)
                            e.Style = c1FlexGridLegend.Styles.Highlight;
                        else
                            e.Style = c1FlexGridLegend.Styles.Normal;

                        e.DrawCell(DrawCellFlags.Background);
                    }

                    e.Text = " " + nodeText.Text;
                    e.DrawCell(DrawCellFlags.Content);
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region >>Button Event Handler<<
        /// <summary>
        /// Starts the external ZMan program if its path is configured and exists, passing the
        /// selected file as a quoted argument. The quotes keep paths with spaces as one argument.
        /// </summary>
        private void tsbtnRunZMan_Click(object sender, EventArgs e)
        {
            try
            {
                if (_extAppPath != null && File.Exists(_extAppPath.ZMan))
                {
                    var args = string.Empty;

                    if (c1FlexGridLegend.RowSel >= 0)
                    {
                        // Level 0 is a file row and holds its own FileNodeInfor. Level 1 is a
                        // child, so the file comes from its parent row. Any deeper level, or a
                        // file that no longer exists, leaves args empty and ZMan starts without a
                        // file.
                        switch (c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node.Level)
                        {
                            case 0:
                            {
                                var rootNode = c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel];
                                var fileNodeInfor = ((FileNodeInfor)rootNode.UserData);
                                var fileName = fileNodeInfor.FileName;
                                if (File.Exists(fileName))
                                    args = $@"""{fileName}""";
                                break;
                            }
                            case 1:
                            {
                                var rootNode = c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node.Parent.Row;
                                var fileNodeInfor = ((FileNodeInfor)rootNode.UserData);
                                var fileName = fileNodeInfor.FileName;
                                if (File.Exists(fileName))
                                    args = $@"""{fileName}""";
                                break;
                            }
                        }

                        System.Diagnostics.Process.Start(_extAppPath.ZMan, args);
                    }
                    else
                    {
                        // With no legend selection, ZMan starts without arguments.
                        System.Diagnostics.Process.Start(_extAppPath.ZMan);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region >>그래프 폼 이벤트 (폼, 버튼, Flexgrid) <<

        private void Form_GeneralGraph_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        private void tsbtnGeneralPointOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // Plot Tags must hold a PlotSet carrying the configured styles. Turning points off
            // sets PointStyle.None, and turning them back on restores the configured style from
            // the Tag.
            _graphPoint = tsbtnPointOnOff.Checked;
            for (int i = 0; i < scGraph.Plots.Count; i++)
            {
                var plotSet = (PlotSet)scGraph.Plots[i].Tag;
                if (_graphPoint)
                    scGraph.Plots[i].PointStyle = ConvertNiPointStyle(plotSet.PointStyle);
                else
                    scGraph.Plots[i].PointStyle = PointStyle.None;
            }
        }

        private void tsbtnGeneralLineOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the point toggle: lines are hidden with LineStyle.None and restored
            // from each plot's PlotSet.
            _graphLine = tsbtnLineOnOff.Checked;
            for (int i = 0; i < scGraph.Plots.Count; i++)
            {
                var plotSet = (PlotSet)scGraph.Plots[i].Tag;
                if (_graphLine)
                    scGraph.Plots[i].LineStyle = ConvertNiLineStyle(plotSet.LineStyle);
                else
                    scGraph.Plots[i].LineStyle = LineStyle.None;
            }
        }
        #endregion

        #region >>그래프 폼 범례 (플롯 Show/Hide, Cursor 처리)<<
        private void c1FlexGridLegend_SelChange(object sender, EventArgs e)
        {
            // Only rows whose UserData is a ScatterPlot move the cursor onto that plot. Selecting
            // a file row leaves the cursor where it is.
            if (c1FlexGridLegend.Row < 0)
                return;

            var node = c1FlexGridLegend.Rows[c1FlexGridLegend.Row].Node;
            if (node != null && node.Row.UserData is NationalInstruments.UI.ScatterPlot plot)
                SetCursor(plot, true);
        }
        private void c1FlexGridLegend_CellChecked(object sender, RowColEventArgs e)
        {
            // Checking a plot row shows or hides that plot. Checking any other row copies its
            // check state to its children and grandchildren (two levels down), and each plot row
            // reached gets matching visibility. Deeper descendants are not touched.
            var node = c1FlexGridLegend.Rows[e.Row].Node;
            if (node.Row.UserData != null && node.Row.UserData is NationalInstruments.UI.ScatterPlot)
            {
                ((XYPlot)node.Row.UserData).Visible = node.Checked == CheckEnum.Checked;
            }
            else
            {
                // 50 Level 처리
                for (var i = 0; i < node.Nodes.Length; i++)
                {
                    var node50 = node.Nodes[i];
                    // Children take the parent's state before their own UserData is tested, so a
                    // cleared file row hides every plot beneath it.
                    node50.Checked = node.Checked;

                    if (node50.Row.UserData != null && node50.Row.UserData is NationalInstruments.UI.ScatterPlot)
                    {
                        ((XYPlot)node50.Row.UserData).Visible = node50.Checked == CheckEnum.Checked;
                    }
                    else
                    {
                        // 500 Level 처리
                        for (var j = 0; j < node50.Nodes.Length; j++)
                        {
                            var node500 = node50.Nodes[j];
                            node500.Checked = node50.Checked;

                            if (node500.Row.UserData != null && node500.Row.UserData is NationalInstruments.UI.ScatterPlot)
                                ((XYPlot)node500.Row.UserData).Visible = node500.Checked == CheckEnum.Checked;
                        }
                    }
                }
            }
        }
        #endregion

        #region >>그래프 폼 커서 이벤트 처리<<
        private void scGraph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
        }
        /// <summary>
        /// After the X range changes, the cursor jumps to the centre of its plot's current axis
        /// ranges so it stays visible. With X 0..10 and Y -2..4, it goes to (5, 1).
        /// </summary>
        private void scGraph_XAxisRangeChanged(object sender, XAxisEventArgs e)
        {
            try
            {
                // 그래프에 적용된 플롯이 없으면 return
                if (xyCursor.Plot == null)
                    return;

                var plot = xyCursor.Plot;
                // The centre is computed from the plot's own axes, which may differ from the axis
                // that raised the event when several axes exist.
                var xPos = ((plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2);
                var yPos = ((plot.YAxis.Range.Minimum + plot.YAxis.Range.Maximum) / 2);
                xyCursor.MoveCursor(xPos, yPos);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Same recentering as the X handler, triggered by Y range changes.
        /// </summary>
        private void scGraph_YAxisRangeChanged(object sender, YAxisEventArgs e)
        {
            try
            {
                // 그래프에 적용된 플롯이 없으면 return
                if (xyCursor.Plot == null)
                    return;

                var plot = xyCursor.Plot;
                var xPos = ((plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2);
                var yPos = ((plot.YAxis.Range.Minimum + plot.YAxis.Range.Maximum) / 2);
                xyCursor.MoveCursor(xPos, yPos);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region >>새로운 코드 처리<<

        private void tsbtnGeneralCursorOnOff_Click(object sender, EventArgs e)
        {
            _GraphSetEx.ViewCursor = tsbtnCursorOnOff.Checked;

            // Turning the cursor on resets the default interaction to None. The right-click cycle
            // in scGraph_PlotAreaMouseUp then starts from that mode.
            if (tsbtnCursorOnOff.Checked)
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.None;
        }
        private void tsbtnGeneralViewHideRestData_CheckedChanged(object sender, EventArgs e)
        {
            // The button means "hide", so its checked state is inverted into ViewRest. Reloading
            // the files is required because the filter is applied while data is loaded.
            _DataFilter.ViewRest = !tsbtnViewHideRestData.Checked;
            ReLoadFiles(true);
        }
        private void tsbtnGeneralGridOnOff_Click(object sender, EventArgs e)
        {
            _GraphSetEx.ViewGrid = tsbtnGridOnOff.Checked;
        }

        private void tsbtnGeneralViewHideRestData_Click(object sender, EventArgs e)
        {

        }
        private void tsbtnGeneralLegendOnOff_CheckedChanged(object sender, EventArgs e)
        {
            c1SplitterPanel2.Visible = tsbtnLegendOnOff.Checked;
        }
        #endregion

        #region >>Graph Panel<<
        private void tsbtnGeneralPointOnOff_Click(object sender, EventArgs e)
        {
            _GraphSetEx.ViewPoint = tsbtnPointOnOff.Checked;
        }
        private void scGraph_PlotAreaMouseDown(object sender, MouseEventArgs e)
        {
            // A middle click undoes all zoom and pan in one step.
            if (e.Button == MouseButtons.Middle)
                scGraph.ResetZoomPan();
        }
        private void scGraph_PlotAreaMouseUp(object sender, MouseEventArgs e)
        {
            // Each right-button release advances the default interaction mode through None, ZoomXY
            // and DragCursor, then back to None. Any other mode is left unchanged.
            if (e.Button == MouseButtons.Right)
            {
                if (scGraph.InteractionModeDefault == GraphDefaultInteractionMode.None)
                    scGraph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
                else if (scGraph.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
                    scGraph.InteractionModeDefault = GraphDefaultInteractionMode.DragCursor;
                else if (scGraph.InteractionModeDefault == GraphDefaultInteractionMode.DragCursor)
                    scGraph.InteractionModeDefault = GraphDefaultInteractionMode.None;
            }           
        }

        /// <summary>
        /// Right-drag panning works from the difference between the previous and current pointer
        /// positions in graph coordinates.
        /// </summary>
        private void scGraph_PlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var tt = scGraph.PointToVirtual(new Point(e.X, e.Y));
                // A pan is applied only while _MouseClicked is set and a previous point exists. On
                // the first move the point is just recorded, so the view does not jump by the
                // distance from a stale position.
                if (_MouseClicked && _MouseFirstMove == false)
                {
                    scGraph.PanXY((PreviousX - tt.X), (PreviousY - tt.Y));
                }
                PreviousX = tt.X;
                PreviousY = tt.Y;
                _MouseFirstMove = false;
            }
        }
        private void Form_GeneralGraph_DragOver(object sender, DragEventArgs e)
        {
            // Non-file drags are left at their default effect. File drags are accepted only when
            // every path ends in ".wrd".
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                if (e.Data.GetData(DataFormats.FileDrop, true) is string[] list)
                {
                    var allWrd = true;
                    foreach (var fileName in list)
                    {
                        // The comparison is case-sensitive, so ".WRD" is rejected. An empty list
                        // leaves allWrd true and allows the drop.
                        if (Path.GetExtension(fileName) != ".wrd")
                            allWrd = false;
                    }
                    if (allWrd)
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
            }
        }
        private void Form_GeneralGraph_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop, true) is string[] list)
            {
                // Every dropped path is passed to LoadFiles. The extension filter exists only in
                // DragOver, which decides whether the drop is offered at all.
                LoadFiles(list);
            }
        }

        #endregion

        #region >>Graph Panel-Zoom Touch pad<<
        private void scGraph_PlotAreaMouseWheel(object sender, MouseEventArgs e)
        {
            // Any positive delta zooms by 1.15 and anything else, including a delta of 0, by 0.85.
            // One wheel notch and a large touch-pad delta give the same step.
            var p = e.Delta > 0 ? 1.15f : 0.85f;
            scGraph.ZoomAroundPoint(p);
        }
        #endregion

        #region >>Graph Panel-Pan mouse position<<

        private void scGraph_Pan(object sender, ActionEventArgs e)
        {
            // Like manual zoom, panning pins every axis to Fixed so later autoscaling does not
            // undo the new view.
            for (var i = 0; i < scGraph.XAxes.Count; i++)
                scGraph.XAxes[i].Mode = AxisMode.Fixed;

            for (var i = 0; i < scGraph.YAxes.Count; i++)
                scGraph.YAxes[i].Mode = AxisMode.Fixed;
        }
        #endregion

        #region >>폼 이벤트 처리<<

        private void FormGeneralGraph_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While _BgHashtable holds any worker (its keys are BackgroundWorker instances),
            // closing is refused. Busy workers are asked to cancel and timerCheckBgWorker is
            // started. The form stays open until a later close finds the table empty.
            if (_BgHashtable.Count > 0)
            {
                e.Cancel = true;
                var ie = _BgHashtable.GetEnumerator();
                while (ie.MoveNext())
                {
                    var bg = ((BackgroundWorker) ie.Key);
                    if (bg.IsBusy)
                        bg.CancelAsync();
                }
                timerCheckBgWorker.Start();
            }
        }
        #endregion
        #region >>그래프 범례 폼 이벤트<<

        private void c1FlexGridLegend_MouseMove(object sender, MouseEventArgs e)
        {
            // Starts empty so the tooltip is cleared whenever the pointer is not over a file row.
            var strPath = string.Empty;

            try
            {
                var row = c1FlexGridLegend.MouseRow;
                // Only level-0 rows whose UserData is a FileNodeInfor show their full path.
                // MouseRow is -1 outside any row, which the range check excludes.
                if (row >= 0 && c1FlexGridLegend.Rows[row].Node.Level == 0 && c1FlexGridLegend.Rows[row].UserData is FileNodeInfor infor)
                {
                    strPath = infor.FileName;
                }
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // Setting the tooltip in finally means it is updated even when the row lookup
                // throws.
                toolTipFilePath.SetToolTip(c1FlexGridLegend, strPath);
            }
        }
        private void c1FlexGridLegend_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseRow is passed as-is and can be -1 when the click is outside any row.
            SetFilePath(c1FlexGridLegend.MouseRow);
        }
        #endregion
        #endregion
        #endregion

        private void tsbtnZreVdcvsTimeGraph_Click(object sender, EventArgs e)
        {
            // Preset: Zreal on the first Y axis and Vdc on the second Y axis, both against Time.
            // The remaining two extra Y axes are set to "None". Each caption is looked up by its
            // index in the axis string lists.
            int xIdx = GetAxisItemIndex(XAxesString, "Time");
            int y1Idx = GetAxisItemIndex(Y1AxesString, "Zreal");
            int[] ycomp = { GetAxisItemIndex(YOtherAxesString, "Vdc"),
                GetAxisItemIndex(YOtherAxesString, "None"), GetAxisItemIndex(YOtherAxesString, "None") };

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = y1Idx;
            // ycomp fills _TscbYAxes[1] to [3], so the form must have at least four Y axis combos.
            // ReLoadFiles(true) then redraws with the new axes.
            for (var i = 0; i < ycomp.Length; i++)
                _TscbYAxes[i + 1].SelectedIndex = ycomp[i];
            ReLoadFiles(true);
        }

        private void tsbtnCsCpvsTimeGraph_Click(object sender, EventArgs e)
        {
            // Preset: series capacitance Cs(R-C) on the first Y axis and parallel capacitance
            // Cp(R|C) on the second, both against Time.
            int xIdx = GetAxisItemIndex(XAxesString, "Time");
            int y1Idx = GetAxisItemIndex(Y1AxesString, "Cs(R-C)");
            int[] ycomp = { GetAxisItemIndex(YOtherAxesString, "Cp(R|C)"),
                GetAxisItemIndex(YOtherAxesString, "None"), GetAxisItemIndex(YOtherAxesString, "None") };

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = y1Idx;
            for (var i = 0; i < ycomp.Length; i++)
                _TscbYAxes[i + 1].SelectedIndex = ycomp[i];
            ReLoadFiles(true);
        }

        private void tsbtnVdcTempvsTime_Click(object sender, EventArgs e)
        {
            // Preset: Vdc on the first Y axis and Temperature on the second, against Time.
            int xIdx = GetAxisItemIndex(XAxesString, "Time");
            int y1Idx = GetAxisItemIndex(Y1AxesString, "Vdc");
            int[] ycomp = { GetAxisItemIndex(YOtherAxesString, "Temperature"),
                GetAxisItemIndex(YOtherAxesString, "None"), GetAxisItemIndex(YOtherAxesString, "None") };

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = y1Idx;
            for (var i = 0; i < ycomp.Length; i++)
                _TscbYAxes[i + 1].SelectedIndex = ycomp[i];
            ReLoadFiles(true);
        }

        private void tsbtnEocTempvsTime_Click(object sender, EventArgs e)
        {
            // Preset: Eoc on the first Y axis and Temperature on the second, against Time, with
            // the last two Y combos cleared to "None".
            int xIdx = GetAxisItemIndex(XAxesString, "Time");
            int y1Idx = GetAxisItemIndex(Y1AxesString, "Eoc");
            int[] ycomp = { GetAxisItemIndex(YOtherAxesString, "Temperature"), GetAxisItemIndex(YOtherAxesString, "None"),
                GetAxisItemIndex(YOtherAxesString, "None") };

            tscbXAxis.SelectedIndex = xIdx;
            _TscbYAxes[0].SelectedIndex = y1Idx;
            for (var i = 0; i < ycomp.Length; i++)
                _TscbYAxes[i + 1].SelectedIndex = ycomp[i];
            ReLoadFiles(true);
        }
    }
}
