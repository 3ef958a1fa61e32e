/*
 * Handles the cycle-graph form's user events: exporting chosen data files to an Excel workbook,
 * copying or printing the graph, drawing and checking legend rows, launching helper programs,
 * cursor keys, zoom, pan and dropping files. The export starts on the UI thread and runs on a
 * BackgroundWorker. The worker's argument array is read by index in the dispatch and conversion
 * methods, progress goes back in tenths of a percent, and a result array ends the run and restores
 * the toolbars. Legend rows carry their meaning in UserData: a FileNodeInfor on top-level file
 * rows, or a ScatterPlot on rows that control a plot.
 */
namespace DataManager
{
    using PlotNodeValue = SubForms.GraphUtil.PlotNodeValue;
    using C1.C1Excel;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1Input;
    using CommonLib;
    using DataManager.CommClass;
    using DataManager.SubForm;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using WbcsFile.Data;

    public partial class CycleGraphForm : Form
    {
        /// <summary>
        /// Runs on the worker thread. It reads every record of each selected file into memory, then
        /// hands all files to DataFileToExcel in one call. Its e.Result is always a three-item
        /// array {progress, status text, output path}. The path is filled only on success, which is
        /// what RunWorkerCompleted checks before offering to open the workbook.
        /// </summary>
        private void ConvToExcelForFileData(object sender, DoWorkEventArgs e)
        {
            int totalFileCnt;
            int fileCnt;
            List<UnitToExcelDataInfor> datas;
            List<object> dataList;
            int progress;
            int progress_pre;
            // Both are passed by ref to ReadDatas on every call, so they keep their last values
            // from one read, and from one file, to the next.
            UnitReportGeneralData generalData = null;
            UnitReportCycleData data = null;
            BackgroundWorker worker = (BackgroundWorker)sender;
            // The layout matches the array built in tsbtnExportToExcel_Click: [0] the graph-only
            // flag (used by bgWorkerConvExcel_DoWork), [1] the checked legend nodes, [2] the
            // target path, [3] the column captions.
            object[] args = (object[])e.Argument;
            List<Node> selNodeList = (List<Node>)args[1];
            string fileName = (string)args[2];
            string[] sColumns = (string[])args[3];
            totalFileCnt = selNodeList.Count;
            fileCnt = 0;
            progress = 0;
            progress_pre = 0;
            // The user state is {text, total, current}, in the order
            // bgWorkerConvExcel_ProgressChanged unpacks it. Progress counts in tenths of a
            // percent, from 0 to 1000.
            worker.ReportProgress(progress, new object[] { string.Format(Properties.Resources.Reading_ddd, new object[] { selNodeList.Count, fileCnt }), selNodeList.Count, fileCnt });
            try
            {
                // One entry is added per selected file, in selection order. The workbook is
                // written only after every file has been read.
                datas = new List<UnitToExcelDataInfor>();
                for (int nodex = 0; nodex < selNodeList.Count; nodex++)
                {
                    dataList = new List<object>();
                    fileCnt++;
                    // Progress restarts at zero for each file, so the bar shows progress within
                    // the current file and the label shows which file it is.
                    progress = progress_pre = 0;
                    worker.ReportProgress(progress, new object[] { string.Format(Properties.Resources.Converting_ddd, new object[] { selNodeList.Count, fileCnt }), selNodeList.Count, fileCnt });
                    // Each selected node is a top-level file row whose UserData holds the file
                    // path and its parsed header.
                    string file = ((FileNodeInfor)((RowCol)selNodeList[nodex].Row).UserData).FileName;
                    DataHeaderValues dataHeaderValue = ((FileNodeInfor)((RowCol)selNodeList[nodex].Row).UserData).DataHeaderValue;
                    MakeGraphData makeGraphData = ((FileNodeInfor)((RowCol)selNodeList[nodex].Row).UserData).MakeGraphData;
                    // Cancellation is checked before each file is opened and again before each
                    // read. Every early return leaves the path empty, so no workbook is offered.
                    if (worker.CancellationPending)
                    {
                        e.Result = new object[] { progress, Properties.Resources.User_Stop, string.Empty };
                        return;
                    }
                    int count1 = 1;
                    // _dataConvSet is assigned on the UI thread just before the worker starts, so
                    // the reader uses the settings current at that click.
                    DataFileReader reader1 = new DataFileReader(_dataConvSet.UnitC);
                    if (!reader1.Open(file))
                    {
                        e.Result = new object[] { progress, Properties.Resources.Error_c_Open_failed, string.Empty };
                        return;
                    }
                    while (true)
                    {
                        if (worker.CancellationPending)
                        {
                            reader1.Close();
                            e.Result = new object[] { progress, Properties.Resources.User_Stop, string.Empty };
                            return;
                        }
                        // A record is kept whenever the result is not -2 and data is non-null. A
                        // result of -1 still lets the current record be added and progress be
                        // reported before the loop ends.
                        int result = reader1.ReadDatas(ref generalData, ref data, true);
                        if ((result != -2) && (data != null))
                        {
                            dataList.Add(data);
                            count1++;
                        }
                        // File position relative to length, scaled to 0..1000. For example, 2500
                        // bytes read of 10000 gives 250, which the progress handler shows as
                        // 25.0%.
                        progress = (int)((((double)reader1.FilePosition) / ((double)reader1.FileLength)) * 1000.0);
                        // A report is sent only when the tenth-of-percent value changes, which
                        // caps updates at about 1000 per file however many records it holds.
                        if (progress_pre != progress)
                        {
                            worker.ReportProgress(progress, new object[] { string.Format(Properties.Resources.Converting_ddd, new object[] { selNodeList.Count, fileCnt }), selNodeList.Count, fileCnt });
                            progress_pre = progress;
                        }
                        if (result == -1)
                        {
                            break;
                        }
                        if (count1 >= 0xf4240)
                        {
                            count1 = 1;
                        }
                        // Gives up the rest of the time slice so the UI thread can process queued
                        // progress updates during long reads.
                        Thread.Sleep(0);
                    }
                    datas.Add(new UnitToExcelDataInfor(dataHeaderValue, dataList));
                    reader1.Close();
                    Thread.Sleep(0);
                }
                // The CYCLE type selects the cycle-data layout. RunMulti also receives the worker,
                // so the writing stage can use the same progress channel.
                DataFileToExcel excel1 = new DataFileToExcel(_dataConvSet, DataFileToExcel.eDataType.CYCLE, datas);
                excel1.RunMulti(fileName, worker);
                // A final report of 1000 fills the bar to 100% before the completion handler hides
                // it.
                worker.ReportProgress(0x3e8, new object[] { string.Format(Properties.Resources.Converting_ddd, new object[] { selNodeList.Count, fileCnt }), selNodeList.Count, fileCnt });
                Thread.Sleep(100);
                // The first item, 100, is not read by RunWorkerCompleted. Only the text and the
                // path are used.
                e.Result = new object[] { 100, Properties.Resources.Complete, fileName };
            }
            catch (Exception)
            {
                // Any exception while reading or writing becomes a failure message with an empty
                // path instead of reaching RunWorkerCompleted as an error.
                e.Result = new object[] { 100, Properties.Resources.File_creation_failed, string.Empty };
            }
        }

        /// <summary>
        /// Collects the export choices, asks for an xlsx target, locks the toolbars and starts a
        /// fresh BackgroundWorker. The toolbars stay disabled until
        /// bgWorkerConvExcel_RunWorkerCompleted re-enables them.
        /// </summary>
        private void tsbtnExportToExcel_Click(object sender, EventArgs e)
        {
            GraphDataConvExcelForm form1 = new GraphDataConvExcelForm(this.c1FlexGridLegend.Nodes, this._LangIdx);
            if (form1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // With no checked nodes there is nothing to export, so no save dialog is shown.
            if (form1.CheckedNodeList.Count <= 0)
            {
                return;
            }
            string filter = "xlsx";
            // The default name is merged from the checked files' names. The filter formats to
            // "<Excel Files caption> (*.xlsx)|*.xlsx".
            SaveFileDialog dialog1 = new SaveFileDialog {
                FileName = CoFile.GetMergedFileName(this.GetNodeFileList(form1.CheckedNodeList), string.Empty),
                Filter = string.Format("{1} (*.{0})|*.{0}", filter, Properties.Resources.Excel_Files),
                DefaultExt = filter
            };
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                // Must be set before RunWorkerAsync, because the worker builds its reader and
                // Excel writer from this field.
                this._dataConvSet = GblSet._dataConvSet;
                this.toolStrip_Top.Enabled = false;
                this.toolStrip_Bottom.Enabled = false;
                this.ribbonLabel2.Visible = true;
                this.ribbonProgressBar1.Visible = true;
                BackgroundWorker worker2 = new BackgroundWorker {
                    WorkerReportsProgress = true,
                    WorkerSupportsCancellation = true
                };
                worker2.DoWork += new DoWorkEventHandler(this.bgWorkerConvExcel_DoWork);
                worker2.ProgressChanged += new ProgressChangedEventHandler(this.bgWorkerConvExcel_ProgressChanged);
                worker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorkerConvExcel_RunWorkerCompleted);
                // The argument order is fixed: the DoWork dispatch reads index 0, and the
                // conversion reads 1 to 3. Captions come from the axis combo boxes now, on the UI
                // thread, with an index column and no padding.
                worker2.RunWorkerAsync(new object[] { form1.GraphOnly, form1.CheckedNodeList, dialog1.FileName, this.GetColumns(true, 0) });
            }
        }

        /// <summary>
        /// Chooses the export source from the dialog's graph-only flag. Graph data goes through
        /// ConvToExcelForGraphData; otherwise the checked files are reread from disk.
        /// </summary>
        private void bgWorkerConvExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            if ((bool)((object[])e.Argument)[0])
            {
                this.ConvToExcelForGraphData(sender, e);
            }
            else
            {
                this.ConvToExcelForFileData(sender, e);
            }
        }

        /// <summary>
        /// Converts the worker's tenth-of-percent progress for display. A value of 437 with file 2
        /// of 5 shows "43.7% (2/5)" and sets the bar to 43, because integer division drops the
        /// fraction.
        /// </summary>
        private void bgWorkerConvExcel_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            object[] userState = (object[])e.UserState;
            string sTxt = (string)userState[0];
            int totalFileCnt = (int)userState[1];
            int fileCnt = (int)userState[2];
            this.ribbonLabel1.Text = sTxt;
            this.ribbonLabel2.Text = string.Format("{0:F1}% ({1}/{2})", ((double)e.ProgressPercentage) / 10.0, fileCnt, totalFileCnt);
            this.ribbonProgressBar1.Value = e.ProgressPercentage / 10;
        }

        /// <summary>
        /// Runs on the UI thread after any outcome. It shows the status text from index 1 and
        /// restores the toolbars hidden or disabled at the export click.
        /// </summary>
        private void bgWorkerConvExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            object[] result = (object[])e.Result;
            this.ribbonLabel1.Text = (string)result[1];
            this.ribbonLabel2.Visible = false;
            this.ribbonProgressBar1.Visible = false;
            this.toolStrip_Top.Enabled = true;
            this.toolStrip_Bottom.Enabled = true;
            string sFileName = (string)result[2];
            // Offers to open the result only if a file exists at the returned path. Cancel and
            // open-failure results of the file-data export carry an empty path.
            if (File.Exists(sFileName) && (MessageBox.Show(Properties.Resources.Msg_ExcelConvOk, this._MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                Process.Start(sFileName);
            }
        }

        /// <summary>
        /// Builds column captions in display order: an optional index caption, the X-axis caption,
        /// then each Y axis whose selected format's first name is not "None". With idx true, X
        /// "Time" and Y axes "Voltage", "None", "Current", the result is [index caption, "Time",
        /// "Voltage", "Current"]. A pad of 0 leaves captions unchanged.
        /// </summary>
        private string[] GetColumns(bool idx = false, int pad = 0)
        {
            List<string> columns = new List<string>();
            if (idx)
            {
                columns.Add(Properties.Resources.Index.PadRight(pad));
            }
            columns.Add(((AxisFormat)this.tscbXAxis.SelectedItem).GetCaption().PadRight(pad));
            for (int i = 0; i < this._TscbYAxes.Length; i++)
            {
                if (((AxisFormat)this._TscbYAxes[i].SelectedItem).Name[0] != "None")
                {
                    columns.Add(((AxisFormat)this._TscbYAxes[i].SelectedItem).GetCaption().PadRight(pad));
                }
            }
            return columns.ToArray();
        }

        private void tsbtnCopyGraphToClipboard_Click(object sender, EventArgs e)
        {
            // Captures the whole split container, graph and legend together, at its current
            // on-screen size.
            int width = this.c1SplitContainer1.Size.Width;
            int height = this.c1SplitContainer1.Size.Height;
            Bitmap image = new Bitmap(width, height);
            this.c1SplitContainer1.DrawToBitmap(image, new Rectangle(0, 0, width, height));
            Clipboard.SetImage(image);
        }

        private void tsbtnPrintGraph_Click(object sender, EventArgs e)
        {
            PrintDialog dialog1 = new PrintDialog();
            // Landscape is set on the document's defaults before the dialog opens, so the dialog
            // starts with it and the user can still change it.
            this.printDocGraph.DefaultPageSettings.Landscape = true;
            dialog1.Document = this.printDocGraph;
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                this.printDocGraph.Print();
            }
        }

        /// <summary>
        /// Renders the graph off-screen at the printable area's size, then places that image at the
        /// margin origin. HasMorePages is left at its default of false, so each print produces one
        /// page.
        /// </summary>
        private void printDocGraph_PrintPage(object sender, PrintPageEventArgs e)
        {
            new Font("Segoe UI", 20f, FontStyle.Regular, GraphicsUnit.Point);
            int width = e.MarginBounds.Width;
            int height = e.MarginBounds.Height;
            using (Bitmap image1 = new Bitmap(width, height, PixelFormat.Format32bppPArgb))
            {
                using (Graphics graphicsx = Graphics.FromImage(image1))
                {
                    Rectangle boundsx = new Rectangle(0, 0, width, height);
                    this.scGraph.Draw(new ComponentDrawArgs(graphicsx, boundsx));
                    e.Graphics.DrawImage(image1, e.MarginBounds.X, e.MarginBounds.Y);
                }
            }
        }

        private void tsbtnLineOnOff_Click(object sender, EventArgs e)
        {
            this._GraphSetEx.ViewLine = this.tsbtnGeneralLineOnOff.Checked;
        }

        private void tsbtnDataEditor_Click(object sender, EventArgs e)
        {
            // Acts only when the legend has rows and one is current.
            if ((this.c1FlexGridLegend.Nodes.Length != 0) && (this.c1FlexGridLegend.Row >= 0))
            {
                Node parentNode = this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.Row].Node;
                // Climbs to the top-level row, because only file rows carry a FileNodeInfor. A
                // plot row selected under a file opens that parent file.
                while (parentNode.Level > 0)
                {
                    parentNode = parentNode.Parent;
                }
                string sFileName = ((FileNodeInfor)((RowCol)parentNode.Row).UserData).FileName;
                if (this.OpenDataEditorClick != null)
                {
                    // The event carries an empty first value and the file path. Nothing happens
                    // when no handler is attached.
                    DataManagerEventArgs e1 = new DataManagerEventArgs(string.Empty, sFileName);
                    this.OpenDataEditorClick(sender, e1);
                }
            }
        }

        /// <summary>
        /// The arrow keys step every visible cursor by one data point: Right moves forward and Left
        /// moves back. Hidden cursors are left where they are.
        /// </summary>
        private void scGraph_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Left))
            {
                IEnumerator enumerator = this.scGraph.Cursors.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    XYCursor current = (XYCursor)enumerator.Current;
                    if (current.Visible)
                    {
                        if (e.KeyCode == Keys.Right)
                        {
                            current.MoveNext();
                        }
                        if (e.KeyCode == Keys.Left)
                        {
                            current.MovePrevious();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same stepping as scGraph_KeyDown, so the arrow keys move the cursors while the list has
        /// focus too.
        /// </summary>
        private void tvList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Left))
            {
                IEnumerator enumerator = this.scGraph.Cursors.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    XYCursor current = (XYCursor)enumerator.Current;
                    if (current.Visible)
                    {
                        if (e.KeyCode == Keys.Right)
                        {
                            current.MoveNext();
                        }
                        if (e.KeyCode == Keys.Left)
                        {
                            current.MovePrevious();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setting every X and Y axis to Fixed keeps the range the user zoomed to, rather than
        /// leaving it to an automatic scaling mode that could recompute it.
        /// </summary>
        private void scGraph_Zoom(object sender, ActionEventArgs e)
        {
            int num;
            for (num = 0; num < this.scGraph.XAxes.Count; num++)
            {
                this.scGraph.XAxes[num].Mode = AxisMode.Fixed;
            }
            for (num = 0; num < this.scGraph.YAxes.Count; num++)
            {
                this.scGraph.YAxes[num].Mode = AxisMode.Fixed;
            }
        }

        private void c1FlexGridLegend_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only the first column is drawn by hand. Other columns keep the grid's default
            // rendering.
            if (e.Col == 0)
            {
                if (this.c1FlexGridLegend.Rows[e.Row][e.Col] is PlotNodeValue)
                {
                    PlotNodeValue value1 = (PlotNodeValue)this.c1FlexGridLegend.Rows[e.Row][e.Col];
                    // A selected plot row gets a light sky blue background but keeps its
                    // plot-specific text color, so the row still matches its trace.
                    if (this.c1FlexGridLegend.RowSel == e.Row)
                    {
                        e.Style.BackColor = Color.LightSkyBlue;
                        e.Style.ForeColor = value1.ForeColor;
                    }
                    else
                    {
                        e.Style.BackColor = value1.BackColor;
                        e.Style.ForeColor = value1.ForeColor;
                    }
                    e.DrawCell(DrawCellFlags.Background);
                    Rectangle bounds = e.Bounds;
                    // The rectangle is shrunk by one pixel in each direction because DrawRectangle
                    // paints one pixel past Width and Height. Without that, the right and bottom
                    // edges would fall outside the cell.
                    bounds.Width--;
                    bounds.Height--;
                    e.Graphics.DrawRectangle(this._pen, bounds);
                    e.Text = " " + value1.Text;
                    e.DrawCell(DrawCellFlags.Content);
                    e.Handled = true;
                }
                else
                {
                    // Non-plot cells in this column are read as StatusString. A null cell is left
                    // to default drawing because Handled stays false.
                    StatusString str1 = (StatusString)this.c1FlexGridLegend.Rows[e.Row][e.Col];
                    if (str1 != null)
                    {
                        // Values below 100 draw a partial bar. With an 80-pixel-wide cell,
                        // inflating by -2 leaves 76 pixels, and a value of 25 fills 76*25/100 = 19
                        // pixels (integer division).
                        if (str1.Value < 100)
                        {
                            e.Style = this.c1FlexGridLegend.Styles.Normal;
                            e.DrawCell(DrawCellFlags.Background);
                            Rectangle rectangle2 = e.Bounds;
                            rectangle2.Width--;
                            rectangle2.Height--;
                            e.Graphics.DrawRectangle(this._pen, rectangle2);
                            rectangle2 = e.Bounds;
                            rectangle2.Inflate(-2, -2);
                            rectangle2.Width = (rectangle2.Width * str1.Value) / 100;
                            e.Graphics.DrawImage(this._bmp, rectangle2);
                        }
                        else
                        {
                            // At 100 or more no bar is drawn, and the cell uses the grid's
                            // Highlight or Normal style like an ordinary row.
                            if (this.c1FlexGridLegend.RowSel == e.Row)
                            {
                                e.Style = this.c1FlexGridLegend.Styles.Highlight;
                            }
                            else
                            {
                                e.Style = this.c1FlexGridLegend.Styles.Normal;
                            }
                            e.DrawCell(DrawCellFlags.Background);
                        }
                        e.Text = " " + str1.Text;
                        e.DrawCell(DrawCellFlags.Content);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the external program that matches the clicked button. All buttons except
        /// tsbtnRunIVMan pass the selected file as a quoted argument. Any exception from resolving
        /// the row or starting the process is swallowed, so a failed launch does nothing visible.
        /// </summary>
        private void tsbtnRunIVMan_Click(object sender, EventArgs e)
        {
            try
            {
                string arg = string.Empty;
                if (this.c1FlexGridLegend.RowSel >= 0)
                {
                    // A top-level row supplies its own file and a level-1 row supplies its
                    // parent's file. Deeper rows, or a missing file, leave the argument empty.
                    if (this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.RowSel].Node.Level == 0)
                    {
                        string path = ((FileNodeInfor)((RowCol)this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.RowSel]).UserData).FileName;
                        if (File.Exists(path))
                        {
                            // Quoting keeps a path with spaces as one command-line argument.
                            arg = string.Format("\"{0}\"", path);
                        }
                    }
                    else if (this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.RowSel].Node.Level == 1)
                    {
                        string str3 = ((FileNodeInfor)((RowCol)this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.RowSel].Node.Parent.Row).UserData).FileName;
                        if (File.Exists(str3))
                        {
                            arg = string.Format("\"{0}\"", str3);
                        }
                    }
                }
                if (sender == this.tsbtnRunIVMan)
                {
                    // This launch takes no file argument, even when one was resolved above.
                    if ((this._extAppPath != null) && File.Exists(this._extAppPath.IVMan))
                    {
                        Process.Start(this._extAppPath.IVMan);
                    }
                }
                else if (sender == this.tsbtnRunWelnoVan)
                {
                    if ((this._extAppPath != null) && File.Exists(this._extAppPath.WelnoVan))
                    {
                        Process.Start(this._extAppPath.WelnoVan, arg);
                    }
                }
                else if (sender == this.tsbtnRunIVManPA)
                {
                    if ((this._extAppPath != null) && File.Exists(this._extAppPath.IVManPA))
                    {
                        Process.Start(this._extAppPath.IVManPA, arg);
                    }
                }
                else if (sender == this.tsbtnRunIVManTA)
                {
                    if ((this._extAppPath != null) && File.Exists(this._extAppPath.IVManTA))
                    {
                        Process.Start(this._extAppPath.IVManTA, arg);
                    }
                }
                else if ((sender == this.tsbtnRunIVManEX) && ((this._extAppPath != null) && File.Exists(this._extAppPath.IVManEX)))
                {
                    Process.Start(this._extAppPath.IVManEX, arg);
                }
            }
            catch (Exception)
            {
            }
        }

        private void Form_GeneralGraph_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Each plot's Tag is a PlotSet that remembers its configured style. Turning points on
        /// restores that style, and turning them off sets None without touching the PlotSet, so the
        /// setting survives repeated toggles.
        /// </summary>
        private void tsbtnGeneralPointOnOff_CheckedChanged(object sender, EventArgs e)
        {
            this._graphPoint = this.tsbtnGeneralPointOnOff.Checked;
            for (int i = 0; i < this.scGraph.Plots.Count; i++)
            {
                PlotSet tag = (PlotSet)this.scGraph.Plots[i].Tag;
                if (this._graphPoint)
                {
                    this.scGraph.Plots[i].PointStyle = this.ConvertNiPointStyle(tag.PointStyle);
                }
                else
                {
                    this.scGraph.Plots[i].PointStyle = NationalInstruments.UI.PointStyle.None;
                }
            }
        }

        /// <summary>
        /// Works like the point toggle: the configured line style comes back from the PlotSet in
        /// the Tag, and None only hides the lines.
        /// </summary>
        private void tsbtnGeneralLineOnOff_CheckedChanged(object sender, EventArgs e)
        {
            this._graphLine = this.tsbtnGeneralLineOnOff.Checked;
            for (int i = 0; i < this.scGraph.Plots.Count; i++)
            {
                PlotSet tag = (PlotSet)this.scGraph.Plots[i].Tag;
                if (this._graphLine)
                {
                    this.scGraph.Plots[i].LineStyle = this.ConvertNiLineStyle(tag.LineStyle);
                }
                else
                {
                    this.scGraph.Plots[i].LineStyle = NationalInstruments.UI.LineStyle.None;
                }
            }
        }

        private void c1FlexGridLegend_SelChange(object sender, EventArgs e)
        {
            if (this.c1FlexGridLegend.Row >= 0)
            {
                Node node = this.c1FlexGridLegend.Rows[this.c1FlexGridLegend.Row].Node;
                // Only plot rows move the cursor. File rows, whose UserData is a FileNodeInfor,
                // are ignored.
                if (((node != null) && (((RowCol)node.Row).UserData != null)) && (((RowCol)node.Row).UserData is ScatterPlot))
                {
                    ScatterPlot scatterPlot = (ScatterPlot)((RowCol)node.Row).UserData;
                    this.SetCursor(scatterPlot, true);
                }
            }
        }

        /// <summary>
        /// Makes plot visibility follow the legend check boxes. A plot row sets its own plot's
        /// Visible. Any other row pushes its check state down to its children and their children,
        /// so unchecking a file hides all its plots. The push stops at two levels below the row
        /// that was clicked.
        /// </summary>
        private void c1FlexGridLegend_CellChecked(object sender, RowColEventArgs e)
        {
            Node node = this.c1FlexGridLegend.Rows[e.Row].Node;
            if ((((RowCol)node.Row).UserData != null) && (((RowCol)node.Row).UserData is ScatterPlot))
            {
                ((ScatterPlot)((RowCol)node.Row).UserData).Visible = node.Checked == CheckEnum.Checked;
            }
            else
            {
                for (int i = 0; i < node.Nodes.Length; i++)
                {
                    Node node2 = node.Nodes[i];
                    node2.Checked = node.Checked;
                    if ((((RowCol)node2.Row).UserData != null) && (((RowCol)node2.Row).UserData is ScatterPlot))
                    {
                        ((ScatterPlot)((RowCol)node2.Row).UserData).Visible = node2.Checked == CheckEnum.Checked;
                    }
                    else
                    {
                        for (int j = 0; j < node2.Nodes.Length; j++)
                        {
                            Node node3 = node2.Nodes[j];
                            node3.Checked = node2.Checked;
                            if ((((RowCol)node3.Row).UserData != null) && (((RowCol)node3.Row).UserData is ScatterPlot))
                            {
                                ((ScatterPlot)((RowCol)node3.Row).UserData).Visible = node3.Checked == CheckEnum.Checked;
                            }
                        }
                    }
                }
            }
        }

        private void scGraph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
        }

        private void scGraph_XAxisRangeChanged(object sender, XAxisEventArgs e)
        {
            try
            {
                // When the X range changes, moves the cursor to the middle of its plot's current
                // ranges so it stays in view. With X from 0 to 10 and Y from -1 to 1, the cursor
                // goes to (5, 0). Any exception during the move is ignored.
                if (this.xyCursor.Plot != null)
                {
                    XYPlot plot = this.xyCursor.Plot;
                    double xPostion = (plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2.0;
                    double yPostion = (plot.YAxis.Range.Minimum + plot.YAxis.Range.Maximum) / 2.0;
                    this.xyCursor.MoveCursor(xPostion, yPostion);
                }
            }
            catch (Exception)
            {
            }
        }

        private void scGraph_YAxisRangeChanged(object sender, YAxisEventArgs e)
        {
            try
            {
                // Same re-centring as the X-axis handler, triggered by a Y range change.
                if (this.xyCursor.Plot != null)
                {
                    XYPlot plot = this.xyCursor.Plot;
                    double xPostion = (plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2.0;
                    double yPostion = (plot.YAxis.Range.Minimum + plot.YAxis.Range.Maximum) / 2.0;
                    this.xyCursor.MoveCursor(xPostion, yPostion);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tsbtnGeneralCursorOnOff_Click(object sender, EventArgs e)
        {
            this._GraphSetEx.ViewCursor = this.tsbtnCursorOnOff.Checked;
            // Turning the cursor on also resets the default mouse mode to ZoomXY. Turning it off
            // leaves the mode unchanged.
            if (this.tsbtnCursorOnOff.Checked)
            {
                this.scGraph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            }
        }

        private void tsbtnGeneralViewHideRestData_CheckedChanged(object sender, EventArgs e)
        {
            // The button reads "hide", so its checked state is the inverse of ViewRest. The files
            // are reloaded so the new filter applies to the data shown.
            this._DataFilter.ViewRest = !this.tsbtnGeneralViewHideRestData.Checked;
            this.ReLoadFiles(false);
        }

        private void tsbtnGeneralGridOnOff_Click(object sender, EventArgs e)
        {
            this._GraphSetEx.ViewGrid = this.tsbtnGeneralGridOnOff.Checked;
        }

        private void tsbtnGeneralViewHideRestData_Click(object sender, EventArgs e)
        {
        }

        private void tsbtnGeneralLegendOnOff_CheckedChanged(object sender, EventArgs e)
        {
            // The legend lives in this splitter panel, so hiding the panel hides the whole legend
            // grid.
            this.c1SplitterPanel2.Visible = this.tsbtnGeneralLegendOnOff.Checked;
        }

        private void tsbtnGeneralPointOnOff_Click(object sender, EventArgs e)
        {
            this._GraphSetEx.ViewPoint = this.tsbtnGeneralPointOnOff.Checked;
        }

        private void scGraph_PlotAreaMouseDown(object sender, MouseEventArgs e)
        {
            // A middle click undoes all zooming and panning.
            if (e.Button == MouseButtons.Middle)
            {
                this.scGraph.ResetZoomPan();
            }
        }

        private void scGraph_PlotAreaMouseUp(object sender, MouseEventArgs e)
        {
            // A right click cycles the default mouse mode: ZoomXY, then PanXY, then LineProfile,
            // then back to ZoomXY. Any other mode is left unchanged.
            if (e.Button == MouseButtons.Right)
            {
                if (this.scGraph.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
                {
                    this.scGraph.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
                }
                else if (this.scGraph.InteractionModeDefault == GraphDefaultInteractionMode.PanXY)
                {
                    this.scGraph.InteractionModeDefault = GraphDefaultInteractionMode.LineProfile;
                }
                else if (this.scGraph.InteractionModeDefault == GraphDefaultInteractionMode.LineProfile)
                {
                    this.scGraph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
                }
            }
        }

        private void scGraph_PlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            // Right-button dragging pans by the change between the previous and current positions
            // in virtual coordinates. For example, moving from 0.40 to 0.35 pans by 0.05. Panning
            // happens only when _MouseClicked is set and _MouseFirstMove is cleared, so the first
            // move only records a starting point and then clears the flag.
            if (e.Button == MouseButtons.Right)
            {
                PointF point = this.scGraph.PointToVirtual(new Point(e.X, e.Y));
                if (this._MouseClicked && !this._MouseFirstMove)
                {
                    this.scGraph.PanXY(this.PreviousX - point.X, this.PreviousY - point.Y);
                }
                this.PreviousX = point.X;
                this.PreviousY = point.Y;
                this._MouseFirstMove = false;
            }
        }

        private void Form_GeneralGraph_DragOver(object sender, DragEventArgs e)
        {
            // Data that is not a file drop leaves the effect unchanged.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                string[] data = e.Data.GetData(DataFormats.FileDrop, true) as string[];
                bool flag1 = true;
                foreach (string str in data)
                {
                    // Every dropped path must end in exactly ".wrd". The comparison is
                    // case-sensitive, so ".WRD" rejects the whole drop.
                    if (Path.GetExtension(str) != ".wrd")
                    {
                        flag1 = false;
                    }
                }
                if (flag1)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void Form_GeneralGraph_DragDrop(object sender, DragEventArgs e)
        {
            // All dropped paths are passed to LoadFiles in one call.
            string[] data = e.Data.GetData(DataFormats.FileDrop, true) as string[];
            this.LoadFiles(data);
        }

        private void scGraph_PlotAreaMouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel up zooms by 1.15. Wheel down, or a delta of zero, uses 0.85.
            float factor = (e.Delta > 0) ? 1.15f : 0.85f;
            this.scGraph.ZoomAroundPoint(factor);
        }

        /// <summary>
        /// Fixes every axis after a pan for the same reason as after a zoom: the panned range is
        /// kept.
        /// </summary>
        private void scGraph_Pan(object sender, ActionEventArgs e)
        {
            int num;
            for (num = 0; num < this.scGraph.XAxes.Count; num++)
            {
                this.scGraph.XAxes[num].Mode = AxisMode.Fixed;
            }
            for (num = 0; num < this.scGraph.YAxes.Count; num++)
            {
                this.scGraph.YAxes[num].Mode = AxisMode.Fixed;
            }
        }
    }
}
