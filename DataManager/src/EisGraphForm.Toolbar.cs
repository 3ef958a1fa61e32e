/*
 * Toolbar handlers for the EIS graph form switch the graph cursor and the zoom or pan mode, apply
 * preset axis selections and reload the data, open schedule information for the selected file, and
 * convert checked files into one delimited text file. The text export runs in a BackgroundWorker.
 * The click handler disables both tool strips and packs its choices into an object array. The
 * DoWork, ProgressChanged and RunWorkerCompleted handlers then pass progress and a three-item
 * result array back to the UI thread, where the tool strips are enabled again. Progress travels as
 * a per-mille value from 0 to 1000 and is divided by 10 only for display. The remaining helpers
 * build Open XML spreadsheet rows and cells, choosing each cell's data type and style index from
 * the kind of value written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using WbcsFile.Sequence.Schedule;
using WbcsFile.Sequence;
using WbcsFile.Data;

using C1.C1Excel;
using C1.Win.C1Ribbon;
using C1.Win.C1FlexGrid;
using WbcsFile.Sequence.Instruction;
using CommonLib;
using WbcsFile.Data.SMData;

namespace DataManager
{
    public partial class EisGraphForm : Form
    {
       /// <summary>
       /// Showing the cursor attaches it to the plot of the selected legend row when that row
       /// carries a ScatterPlot, and otherwise to the first plot in the graph; hiding it only
       /// changes visibility.
       /// </summary>
       private void tsbtnCursorOnOff_CheckedChanged(object sender, EventArgs e)
        {
            this.xyCursor.Visible = tsbtnCursorOnOff.Checked;
            if (this.xyCursor.Visible)
            {
                // RowSel is -1 when nothing is selected, and rows without a tree Node are skipped,
                // so the first-plot fallback below covers both cases.
                if (c1FlexGridLegend.RowSel >= 0 && c1FlexGridLegend.RowSel < c1FlexGridLegend.Rows.Count
                    && c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node != null)
                {
                    // Only legend rows whose UserData is a ScatterPlot are plot rows; file-level
                    // rows hold other data and fall through to the first plot.
                    if (c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node.Row.UserData is ScatterPlot)
                    {
                        ScatterPlot lp = (ScatterPlot)c1FlexGridLegend.Rows[c1FlexGridLegend.RowSel].Node.Row.UserData;
                        SetCursor(lp);
                        return;
                    }
                }
                // With no plots at all, the cursor becomes visible but stays unattached.
                if (scGraph.Plots.Count > 0)
                {
                    SetCursor(scGraph.Plots[0]);
                }
            }
        }


        /// <summary>
        /// Attaches the cursor to a plot and takes that plot's line color. When move is true, it
        /// also places the cursor at the centre of the plot's current X and Y axis ranges. Any
        /// exception from these calls is caught and ignored, so callers never see a failure here.
        /// </summary>
        private void SetCursor(XYPlot xyPlot, bool move = true)
        {
            try
            {
                xyCursor.Plot = xyPlot;

                xyCursor.Color = xyPlot.LineColor;

                if (move)
                {
                    // 座標中央へ移動(X-Y)
                    double minX = xyPlot.XAxis.Range.Minimum;
                    double maxX = xyPlot.XAxis.Range.Maximum;

                    double minY = xyPlot.YAxis.Range.Minimum;
                    double maxY = xyPlot.YAxis.Range.Maximum;

                    // Midpoint of each axis range: an X range of 1 to 5 gives 3, and a Y range of
                    // -10 to 30 gives 10.
                    double targetX = (minX + maxX) / 2;
                    double targetY = (minY + maxY) / 2;

                    xyCursor.MoveCursor(targetX, targetY);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Checking the zoom button sets ZoomXY and unchecking it sets None; the checked state of
        /// both buttons is then resynchronised by scGraph_InteractionModeDefaultChanged.
        /// </summary>
        private void tsbtnSetZoomMode_Click(object sender, EventArgs e)
        {
            if (this.tsbtnSetZoomMode.Checked)
            {
                this.scGraph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            }//tsbtnSetZoomMode.Checked == true
            else
            {
                this.scGraph.InteractionModeDefault = GraphDefaultInteractionMode.None;
            }//tsbtnSetZoomMode.Checked == false
        }

        /// <summary>
        /// マウスの右ドラッグでスクロール
        /// </summary>
        private void tsbtnSetMoveMode_Click(object sender, EventArgs e)
        {
            if (this.tsbtnSetMoveMode.Checked)
            {
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
            }//tsbtnSetMoveMode.Checked
            else
            {
                scGraph.InteractionModeDefault = GraphDefaultInteractionMode.None;
            }//tsbtnSetMoveMode.Checked == false
        }

        /// <summary>
        /// Keeps the zoom and pan buttons mutually exclusive by mirroring the graph's current
        /// default mode, so at most one is checked; None unchecks both, and any other mode leaves
        /// both buttons as they are.
        /// </summary>
        private void scGraph_InteractionModeDefaultChanged(object sender, EventArgs e)
        {
            if (this.scGraph.InteractionModeDefault == GraphDefaultInteractionMode.PanXY)
            {
                tsbtnSetZoomMode.Checked = false;
                tsbtnSetMoveMode.Checked = true;
            }
            else if (this.scGraph.InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
            {
                tsbtnSetMoveMode.Checked = false;
                tsbtnSetZoomMode.Checked = true;
            }
            else if (this.scGraph.InteractionModeDefault == GraphDefaultInteractionMode.None)
            {
                tsbtnSetZoomMode.Checked = false;
                tsbtnSetMoveMode.Checked = false;
            }
        }

        /// <summary>
        /// Returns the axes to the ranges they had before any zoom or pan.
        /// </summary>
        private void tsbtnInitGraphSize_Click(object sender, EventArgs e)
        {
            scGraph.ResetZoomPan();
        }

        /// <summary>
        /// ボタンの有効/無効
        /// </summary>
        private void EnableToolStripButton(ToolStrip ts, ToolStripButton btn, bool enable)
        {
            // Invoke runs the change on the thread that owns the tool strip and blocks until it is
            // done, so this helper can be called from worker threads; the tool strip's window
            // handle must already exist.
            ts.Invoke(new MethodInvoker(() => { btn.Enabled = enable; }));
        }

        /// <summary>
        /// ファイルツール有効化・無効化
        /// </summary>
        private void EnableDataFileUtilButton(bool enable)
        {
            // The five file-dependent buttons on toolStrip_Top are toggled together, each through
            // the invoking helper.
            EnableToolStripButton(toolStrip_Top, tsbtnUnloadData, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnViewScheduleInfor, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnDataEditor, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnSaveAsTextFile, enable);
            EnableToolStripButton(toolStrip_Top, tsbtnExportToExcel, enable);
        }

        /// <summary>
        /// Get Axis item index
        /// </summary>
        private int GetAxisItemIndex(string[] items, string item)
        {
            // Linear search with ordinal string equality; when an item appears twice, the first
            // match wins.
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] == item)
                {
                    return i;
                }
            }

            // -1 means no match; assigned to a combo box SelectedIndex, it clears the selection
            // instead of picking an axis.
            return -1;
        }

        /// <summary>
        /// Bode graph
        /// </summary>
        private void tsbtnBodeGraph_Click(object sender, EventArgs e)
        {
            // Each axis list is searched by display string; the three extra Y axes share
            // YOtherAxesString, where "None" switches an axis off.
            int xAxis = this.GetAxisItemIndex(XAxesString, "Log(Frequency)");
            int y1Axis = this.GetAxisItemIndex(Y1AxesString, "Log|Z|");
            int y2Axis = this.GetAxisItemIndex(YOtherAxesString, "Z-Phase");
            int y3Axis = this.GetAxisItemIndex(YOtherAxesString, "None");
            int y4Axis = this.GetAxisItemIndex(YOtherAxesString, "None");

            // ReLoadFiles runs only after all five combo box selections are set.
            this.tscbXAxis.SelectedIndex = xAxis;
            this._TscbYAxes[0].SelectedIndex = y1Axis;
            this._TscbYAxes[1].SelectedIndex = y2Axis;
            this._TscbYAxes[2].SelectedIndex = y3Axis;
            this._TscbYAxes[3].SelectedIndex = y4Axis;
            //ReLoad the data file
            ReLoadFiles(true);
        }

        /// <summary>
        /// Nyquist graph
        /// </summary>
        private void tsbtnNyquistGraph_Click(object sender, EventArgs e)
        {
            // Nyquist preset: Zreal on X against -Zim on the first Y axis, with the other three Y
            // axes set to "None".
            int xAxis = this.GetAxisItemIndex(XAxesString, "Zreal");
            int y1Axis = this.GetAxisItemIndex(Y1AxesString, "-Zim");
            int y2Axis = this.GetAxisItemIndex(YOtherAxesString, "None");
            int y3Axis = this.GetAxisItemIndex(YOtherAxesString, "None");
            int y4Axis = this.GetAxisItemIndex(YOtherAxesString, "None");

            this.tscbXAxis.SelectedIndex = xAxis;
            this._TscbYAxes[0].SelectedIndex = y1Axis;
            this._TscbYAxes[1].SelectedIndex = y2Axis;
            this._TscbYAxes[2].SelectedIndex = y3Axis;
            this._TscbYAxes[3].SelectedIndex = y4Axis;
            //ReLoad the data file
            ReLoadFiles(true);
        }

        /// <summary>
        /// Rs/Cs vs Log(Frequency) graph
        /// </summary>
        private void tsbtnErefDivIvsTimeGraph_Click(object sender, EventArgs e)
        {
            // This preset plots Rs(R-C) on the first Y axis and Cs(R-C) on the second, both
            // against Log(Frequency), with the last two Y axes off.
            int xAxis = this.GetAxisItemIndex(XAxesString, "Log(Frequency)");
            int y1Axis = this.GetAxisItemIndex(Y1AxesString, "Rs(R-C)");
            int y2Axis = this.GetAxisItemIndex(YOtherAxesString, "Cs(R-C)");
            int y3Axis = this.GetAxisItemIndex(YOtherAxesString, "None");
            int y4Axis = this.GetAxisItemIndex(YOtherAxesString, "None");

            this.tscbXAxis.SelectedIndex = xAxis;
            this._TscbYAxes[0].SelectedIndex = y1Axis;
            this._TscbYAxes[1].SelectedIndex = y2Axis;
            this._TscbYAxes[2].SelectedIndex = y3Axis;
            this._TscbYAxes[3].SelectedIndex = y4Axis;
            //ReLoad the data file
            ReLoadFiles(true);
        }

        /// <summary>
        /// Eref vs |Q| graph
        /// </summary>
        private void tsbtnErefvsAbsQGraph_Click(object sender, EventArgs e)
        {
            // Single-trace preset: Eref on the first Y axis against |Q| on X, with every other Y
            // axis off.
            int xAxis = this.GetAxisItemIndex(XAxesString, "|Q|");
            int y1Axis = this.GetAxisItemIndex(Y1AxesString, "Eref");
            int y2Axis = this.GetAxisItemIndex(YOtherAxesString, "None");
            int y3Axis = this.GetAxisItemIndex(YOtherAxesString, "None");
            int y4Axis = this.GetAxisItemIndex(YOtherAxesString, "None");

            this.tscbXAxis.SelectedIndex = xAxis;
            this._TscbYAxes[0].SelectedIndex = y1Axis;
            this._TscbYAxes[1].SelectedIndex = y2Axis;
            this._TscbYAxes[2].SelectedIndex = y3Axis;
            this._TscbYAxes[3].SelectedIndex = y4Axis;
            //ReLoad the data file
            ReLoadFiles(true);
        }

        /// <summary>
        /// 工程情報を表示する
        /// </summary>
        private void tsbtnViewScheduleInfor_Click(object sender, EventArgs e)
        {
            // Nothing happens when the legend has no nodes or no current row.
            if (c1FlexGridLegend.Nodes.Length == 0 || c1FlexGridLegend.Row < 0)
            {
                return;
            }

            // A child row under a file is walked up to the level-0 node, whose UserData holds the
            // file's FileNodeInfor.
            Node node = c1FlexGridLegend.Rows[c1FlexGridLegend.Row].Node;
            while (node.Level > 0)
            {
                node = node.Parent;
            }

            // The cast expects every level-0 legend node to carry a CommClass.FileNodeInfor; the
            // schedule comes from its data header, not from a separate file.
            CommClass.FileNodeInfor fni = (CommClass.FileNodeInfor)node.Row.UserData;
            DataHeaderValues dhv = fni.DataHeaderValue;

            //工程はデータヘッダから取得
            SeqDataSet schData = dhv.seqDataSet as SeqDataSet;
            // EA_DATA and ED_DATA files show their test information in a modal dialog built from
            // the first SeqDataList entry's Report; First() throws if that list is empty.
            if (dhv.Format == DataFile.eFormat.EA_DATA || dhv.Format == DataFile.eFormat.ED_DATA)
            {
                if (schData == null)
                {
                    MessageBox.Show(string.Format(Properties.Resources.Msg_NoSchInfor), _MsgBoxCaption,
                                                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                SubForm.ExDataTestInfoForm tif = new SubForm.ExDataTestInfoForm(schData.FileName, schData.SeqDataList.First().Report, true);
                tif.MsgBoxCaption = _MsgBoxCaption;
                tif.ShowDialog();
                return;
            }
            else if (dhv.Format == DataFile.eFormat.ED_INSTRUCTION)
            {
                //測定指示載属性は以外は不要なのでwbt2を無視する
                if (OpenSchEditorClick != null)
                {
                    // Instruction files go to the schedule editor by file name only, with an empty
                    // first argument; with no subscriber to OpenSchEditorClick, nothing happens.
                    OpenSchEditorClick(sender, new CommClass.DataManagerEventArgs(String.Empty, dhv.FileName));
                }
                return;
            }
            // Every other format needs a SeqDataSet in the header; without one, the user gets the
            // same no-schedule message as for EA and ED data.
            if (schData == null)
            {
                MessageBox.Show(string.Format(Properties.Resources.Msg_NoSchInfor), _MsgBoxCaption,
                                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            //工程情報は常にデータヘッダから取得しているので、デフォルトは再生モード
            if (OpenSchEditorClick != null)
            {
                // The editor receives both the file name and the whole data header, and opens in
                // Playback mode.
                OpenSchEditorClick(sender, new CommClass.DataManagerEventArgs(fni.FileName, fni.DataHeaderValue, eOpenMode.Playback));
            }
        }

        /// <summary>
        /// ファイル保存
        /// </summary>
        private void tsbtnSaveAsTextFile_Click(object sender, EventArgs e)
        {
            // The selection form lists the legend nodes and receives _LangIdx. Cancelling it, or
            // checking no files, ends the handler with nothing written.
            DataManager.SubForm.GraphDataConvTextForm f = new SubForm.GraphDataConvTextForm(c1FlexGridLegend.Nodes, _LangIdx);
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (f.CheckedNodeList.Count > 0)
                {

                    //csv形式用保存ダイアログ
                    string ext = (f.Delimiter == DataFile.eDelimiter.COMMA ? "csv" : "txt");
                    // The suggested file name is merged from the header file names of all checked
                    // nodes. The filter offers one extension; with a comma delimiter, the pattern
                    // after the resource label is "(*.csv)|*.csv".
                    SaveFileDialog sfDlg = new SaveFileDialog();
                    sfDlg.Title = Properties.Resources.Save_Ascii_File;
                    sfDlg.FileName = CoFile.GetMergedFileName(GetNodeFileList(f.CheckedNodeList), "");
                    sfDlg.Filter = string.Format("{1} (*.{0})|*.{0}", ext, Properties.Resources.Ascii_File);
                    sfDlg.DefaultExt = ext;

                    if (sfDlg.ShowDialog() == DialogResult.OK)
                    {
                        //データ変換中はファイルツールを無効化
                        this.toolStrip_Top.Enabled = false;
                        // Both tool strips stay disabled until
                        // bgWorkerConvText_RunWorkerCompleted, which also hides the progress label
                        // and bar shown here.
                        this.toolStrip_Bottom.Enabled = false;
                        //ステータスxxxx
                        this.ribbonLabel2.Visible = true;
                        this.ribbonProgressBar1.Visible = true;

                        //データ変換環境設定値を取得
                        _dataConvSet = DataManager.CommClass.GblSet._dataConvSet;

                        // A new worker is created for each export, so its handlers are wired once
                        // per run.
                        System.ComponentModel.BackgroundWorker bgWorkerOpenDlg = new System.ComponentModel.BackgroundWorker();
                        bgWorkerOpenDlg.WorkerReportsProgress = true;
                        bgWorkerOpenDlg.WorkerSupportsCancellation = true;
                        bgWorkerOpenDlg.DoWork += new DoWorkEventHandler(bgWorkerConvText_DoWork);
                        bgWorkerOpenDlg.ProgressChanged += new ProgressChangedEventHandler(bgWorkerConvText_ProgressChanged);
                        bgWorkerOpenDlg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerConvText_RunWorkerCompleted);
                        // The argument array order (graph-only flag, checked nodes, delimiter,
                        // output path, column names) must match the index casts at the start of
                        // bgWorkerConvText_DoWork. GetColumns is evaluated here, on the UI thread,
                        // before the worker starts.
                        bgWorkerOpenDlg.RunWorkerAsync(new object[] { f.GraphOnly, f.CheckedNodeList, f.Delimiter, sfDlg.FileName, GetColumns(true, _Pad) });
                    }
                }
            }
        }

        /// <summary>
        /// Returns one file name per node, in list order, taken from each node's FileNodeInfor data
        /// header; every node must carry a FileNodeInfor.
        /// </summary>
        private List<string> GetNodeFileList(List<Node> nodeList)
        {
            List<string> ret = new List<string>();
            foreach (Node node in nodeList)
            {
                DataHeaderValues dhv = ((CommClass.FileNodeInfor)node.Row.UserData).DataHeaderValue;
                ret.Add(dhv.FileName);
            }

            return ret;
        }

        private void bgWorkerConvText_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. Every exit sets e.Result to a progress, message and
            // output-path array, which bgWorkerConvText_RunWorkerCompleted reads by position. Each
            // early exit closes the writer first.
            BackgroundWorker worker = (BackgroundWorker)sender;
            object[] args = (object[])e.Argument;
            bool graphOnly = (bool)args[0];
            List<Node> checkedNodes = (List<Node>)args[1];
            DataFile.eDelimiter delimiter = (DataFile.eDelimiter)args[2];
            string exFile = (string)args[3];
            string[] colEIS = (string[])args[4];

            // One writer receives all checked files in turn, so every file's data ends up in the
            // single output file.
            CommClass.DataFileTextWriter mdft = new DataManager.CommClass.DataFileTextWriter(_dataConvSet.UnitC, false);
            string errmsg;
            int loadedFile = 0;
            int perCent = 0;
            int prePerCent = 0;

            // If the output cannot be created, the result carries 0 progress and the
            // creation-failed message.
            if (!mdft.Create(exFile, delimiter, out errmsg))
            {
                e.Result = new object[] { 0, Properties.Resources.File_creation_failed, exFile };
                mdft.Close();
                return;
            }

            // This first report, with loadedFile 0, lets the status show the file count before
            // conversion starts.
            worker.ReportProgress(perCent, new object[] { Properties.Resources.Converting_ddd, checkedNodes.Count, loadedFile });
            for (int fIdx = 0; fIdx < checkedNodes.Count; fIdx++)
            {
                // loadedFile is the 1-based number of the file now being converted. perCent
                // restarts at 0 for each file, so the bar shows progress within the current file,
                // not overall.
                loadedFile++;
                perCent = prePerCent = 0;
                worker.ReportProgress(perCent, new object[] { Properties.Resources.Converting_ddd, checkedNodes.Count, loadedFile });

                //キャンセル有無、Yield
                if (worker.CancellationPending == true)
                {
                    e.Result = new object[] { perCent, Properties.Resources.User_Stop, exFile };
                    mdft.Close();
                    return;
                }

                // Each checked node supplies the file path, its data header and the MakeGraphData
                // held for it.
                CommClass.FileNodeInfor fni = (CommClass.FileNodeInfor)checkedNodes[fIdx].Row.UserData;
                string filePath = fni.FileName;
                DataHeaderValues dhvs = fni.DataHeaderValue;
                CommClass.MakeGraphData mgd = fni.MakeGraphData;
                // The graph data is set to the WBDF graph format and the configured time format
                // before any line is taken from it.
                mgd.SetFormat(DataFile.eDataFormat.GRAPH_WBDF_FORMAT, this._dataConvSet.TimeFormat);

                // Graph-only export writes the values already held by MakeGraphData; the other
                // branch reads the file again from disk, record by record.
                if (graphOnly)
                {
                    //EIS
                    for (int i = 0; i < colEIS.Length; i++)
                    {
                        // Column names are padded with spaces to _Pad, the same width passed to
                        // GetColLine and GetLineData.
                        colEIS[i] = CommClass.MakeGraphData.SubStringWidthPad(colEIS[i], _Pad, ' ');
                    }
                    mdft.ColumnEis = colEIS;

                    mdft._ColEisLine = mgd.GetColLine(_Pad);

                    if (!mdft.WriteHeader(DataFile.eDataFormat.GRAPH_WBDF_FORMAT, dhvs))
                    {
                        e.Result = new object[] { perCent, Properties.Resources.Write_failed, exFile };
                        mdft.Close();
                        return;
                    }
                    // One data line is written per entry in the X data list, by index. This loop
                    // does not look at CancellationPending; a stop request is seen at the next
                    // file.
                    for (int i = 0; i < mgd.GraphDataXY.DataX.DataList.Count; i++)
                    {
                        mdft.WriteData(mgd.GetLineData(i, _Pad));
                        // Per-mille progress within the file: index 250 of 1000 points gives 250,
                        // shown as 25.0%. A report is sent only when this value changes, so a file
                        // gets at most about 1000 of them.
                        perCent = (int)(((double)i / (double)mgd.GraphDataXY.DataX.DataList.Count) * 1000);
                        if (prePerCent != perCent)
                        {
                            worker.ReportProgress(perCent, new object[] { Properties.Resources.Converting_ddd, checkedNodes.Count, loadedFile });
                            prePerCent = perCent;
                        }
                        // Sleep(0) gives up the rest of the time slice so other threads can run
                        // during long files.
                        System.Threading.Thread.Sleep(0);
                    }
                }
                else
                {
                    int line = 0;
                    DataFileReader dfr = new DataFileReader(_dataConvSet.UnitC);
                    if (dfr.Open(filePath) == false)
                    {
                        e.Result = new object[] { perCent, Properties.Resources.Error_c_Open_failed, exFile };
                        mdft.Close();
                        return;
                    }

                    // The header comes from the freshly opened reader, not from the cached header
                    // used in the graph-only branch.
                    mdft.WriteHeader(dfr.DataHeaderValues);

                    // Any non-zero result from WriteColumn ends the export with the write-failed
                    // message.
                    if (mdft.WriteColumn(DataFile.eDataFormat.GRAPH_WBDF_FORMAT, _dataConvSet) != 0)
                    {
                        e.Result = new object[] { perCent, Properties.Resources.Write_failed, exFile };
                        mdft.Close();
                        return;
                    }

                    // The loop ends only when ReadDatas returns -1 or when cancellation is seen;
                    // cancellation is checked before every read.
                    while (true)
                    {
                        //キャンセル有無		
                        if (worker.CancellationPending == true)
                        {
                            e.Result = new object[] { perCent, Properties.Resources.User_Stop, exFile };
                            mdft.Close();
                            dfr.Close();
                            return;
                        }

                        UnitReportGeneralData urgen = new UnitReportGeneralData();
                        UnitReportCycleData urcy = new UnitReportCycleData();
                        UnitSMEisData eisData = null;

                        // Fresh record objects are passed by reference on every pass, and only
                        // eisData feeds the output line. The line counter advances only when a
                        // line is actually written.
                        int readStatus = dfr.ReadDatas(ref urgen, ref urcy, ref eisData, true);
                        // A result of -2, or a read that leaves eisData null, writes no line.
                        // Progress is still updated for it.
                        if (readStatus != -2 && eisData != null)
                        {
                            mdft.WriteData(line++, eisData, _dataConvSet, delimiter, null);
                        }

                        // Progress here is file position over file length in per-mille: 3,000
                        // bytes read of 12,000 gives 250.
                        perCent = (int)(((double)dfr.FilePosition / (double)dfr.FileLength) * 1000);
                        if (prePerCent != perCent)
                        {
                            worker.ReportProgress(perCent, new object[] { Properties.Resources.Converting_ddd, checkedNodes.Count, loadedFile });
                            prePerCent = perCent;
                        }

                        // The end-of-file check comes after the write, so the record returned
                        // together with -1 is still written when it carries EIS data.
                        if (readStatus == -1) break;	//End Of File

                        System.Threading.Thread.Sleep(0);
                    }
                    dfr.Close();
                }

                // Called once after each file's output, so it also falls between consecutive
                // files.
                mdft.WriteLine(2);

                // A 100 ms pause follows each file before the next one starts.
                System.Threading.Thread.Sleep(100);
            }
            // After the last file, the writer is closed and a final report repeats the last
            // per-mille value. The result then reports 1000 with the complete message.
            mdft.Close();
            worker.ReportProgress(perCent, new object[] { Properties.Resources.Converting_ddd, checkedNodes.Count, loadedFile });
            System.Threading.Thread.Sleep(100);
            e.Result = new object[] { 1000, Properties.Resources.Complete, exFile };
        }

        /// <summary>
        /// Runs on the UI thread. The user state carries the message, the total file count and the
        /// current file number. The per-mille value is divided by 10 for the one-decimal label and
        /// for the bar.
        /// </summary>
        private void bgWorkerConvText_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            object[] progress = (object[])e.UserState;
            string msg = (string)progress[0];
            int totalFiles = (int)progress[1];
            int loadedFile = (int)progress[2];
            ribbonLabel1.Text = msg;
            // Progress 875 on file 2 of 3 shows "87.5% (2/3)"; the format places loadedFile before
            // the total.
            ribbonLabel2.Text = string.Format("{0:F1}% ({2}/{1})", (double)e.ProgressPercentage / 10, totalFiles, loadedFile);
            // Integer division drops the fraction, so 875 sets the bar to 87.
            ribbonProgressBar1.Value = e.ProgressPercentage / 10;
        }

        /// <summary>
        /// Runs on the UI thread once the worker ends. An exception thrown in DoWork becomes a
        /// result with an empty path, so its message is shown and the open prompt is skipped.
        /// </summary>
        private void bgWorkerConvText_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading e.Result when e.Error is set would throw, so the error branch builds its own
            // array.
            object[] result = e.Error == null ? (object[])e.Result : new object[] { 0, e.Error.Message, string.Empty };

            this.ribbonLabel1.Text = (string)result[1];
            this.ribbonLabel2.Visible = false;
            this.ribbonProgressBar1.Visible = false;

            this.toolStrip_Top.Enabled = true;
            this.toolStrip_Bottom.Enabled = true;

            // The open prompt appears whenever the output path exists, including after a user stop
            // or a write failure that left a partial file.
            string exFile = (string)result[2];
            if (File.Exists(exFile) == false)
            {
                return;
            }

            if (MessageBox.Show(DataManager.Properties.Resources.Msg_AsciiConvOk,
                                _MsgBoxCaption,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Process.Start on a file path opens the file in the program the system associates
                // with its extension.
                Process.Start(exFile);
            }
        }

        /// <summary>
        /// Appends one row per string, each holding a single string cell; the rows carry no
        /// explicit row index or cell reference.
        /// </summary>
        private void WriteInfor(DocumentFormat.OpenXml.Spreadsheet.SheetData sd, string[] infoArr)
        {
            foreach (string item in infoArr)
            {
                DocumentFormat.OpenXml.Spreadsheet.Row r = new DocumentFormat.OpenXml.Spreadsheet.Row();

                r.Append(ConstructCell(
                                item,
                                DocumentFormat.OpenXml.Spreadsheet.CellValues.String));

                sd.AppendChild(r);
            }
        }

        /// <summary>
        /// Builds a time cell in the requested format. hhmmss stores text from
        /// CoTypeString.TimeToStringII, and the seconds formats store TotalSeconds as a Number
        /// cell.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Cell GetCellTimeSpanString(TimeSpan ts, int timeFormat)
        {
            DocumentFormat.OpenXml.Spreadsheet.Cell cell = null;
            switch (timeFormat)
            {
                //hh:mm:ss.sss
                case (int)CommClass.eTimeFormat.hhmmss:
                    cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(CommonLib.CoTypeString.TimeToStringII(ts));
                    cell.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.String);
                    //テキスト形式
                    cell.StyleIndex = 4;
                    break;
                //seconds : F5
                case (int)CommClass.eTimeFormat.Sec:
                    cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    // 12.3456789 seconds is stored as "12.34568".
                    cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(ts.TotalSeconds.ToString("F5"));
                    cell.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.Number);
                    break;
                //seconds : F3
                case (int)CommClass.eTimeFormat.Sec3:
                    cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(string.Format("{0:F3}", ts.TotalSeconds.ToString()));
                    cell.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.Number);
                    //小数点以下3桁
                    cell.StyleIndex = 3;
                    break;
                // Any other timeFormat value lands here, so the returned cell is never null.
                default:
                    //seconds : F5
                    cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(ts.TotalSeconds.ToString("F5"));
                    cell.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.Number);
                    break;
            }

            return cell;
        }

        /// <summary>
        /// Plain cell with no style index, holding the value as given with the requested data type.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Cell ConstructCell(string value, DocumentFormat.OpenXml.Spreadsheet.CellValues dataType)
        {
            DocumentFormat.OpenXml.Spreadsheet.Cell c = new DocumentFormat.OpenXml.Spreadsheet.Cell();

            c.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
            c.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(dataType);
            return c;
        }

        //データ型ごとスタイルを変える
        private DocumentFormat.OpenXml.Spreadsheet.Cell ConstructCell(string value, DocumentFormat.OpenXml.Spreadsheet.CellValues dataType, DataFile.eDataStringType strType)
        {
            // Chooses type and style by the kind of string. Three-decimal doubles become text with
            // style 4. hh:mm:ss spans keep the caller's type with style 3. No-decimal doubles keep
            // the caller's type with the default style.
            DocumentFormat.OpenXml.Spreadsheet.Cell c = null;

            // A strType not listed here (String, TimeSpan, DateTime) gets a plain cell, typed as the
            // caller asks when it holds a number and as text otherwise.
            switch (strType)
            {
                case DataFile.eDataStringType.DOUBLE_NODECIMAL:
                    c = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    c.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                    c.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(dataType);
                    break;
                case DataFile.eDataStringType.DOUBLE_THREEDECIMAL:
                    c = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    c.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                    c.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.String);
                    //テキスト形式
                    c.StyleIndex = 4;
                    break;
                case DataFile.eDataStringType.TIMESPAN_HHMMSS:
                    c = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                    c.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
                    c.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(dataType);
                    c.StyleIndex = 3;
                    break;
                default:
                    double number;
                    // "1.25" keeps the requested type, while "n/a" is stored as a String cell.
                    c = ConstructCell(value, double.TryParse(value, out number) ? dataType : DocumentFormat.OpenXml.Spreadsheet.CellValues.String);
                    break;
            }
            return c;
        }

        /// <summary>
        /// Writes one header row with a string cell per column name, in array order.
        /// </summary>
        private void WriteColumn(DocumentFormat.OpenXml.Spreadsheet.SheetData sd, string[] colList)
        {
            DocumentFormat.OpenXml.Spreadsheet.Row r = new DocumentFormat.OpenXml.Spreadsheet.Row();

            foreach (string col in colList)
            {
                r.Append(ConstructCell(
                                col,
                                DocumentFormat.OpenXml.Spreadsheet.CellValues.String));
            }

            sd.AppendChild(r);
        }
    }
}
