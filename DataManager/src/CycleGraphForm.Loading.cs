/*
 * Loads battery cycle data files on background workers and draws them as scatter plots, with a
 * tree legend in c1FlexGridLegend. Files chosen in the open dialog, or a reload, each get one
 * BackgroundWorker that is registered in _BgHashtable with its legend node as the value. LoadFile
 * runs on the worker thread, reads records into a MakeGraphData and stores it in the node row's
 * UserData as a FileNodeInfor. As each worker completes it is removed from the table, and once the
 * table is empty DrawGraph replots every checked file node, sets the axis ranges, re-enables the
 * toolbars and selects _selNode. Helpers that touch the graph or legend from worker code go
 * through Invoke to reach the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonLib.Func;
using WbcsFile.Data;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using C1.Win.C1FlexGrid;

namespace DataManager
{
    public partial class CycleGraphForm : Form
    {
// 사용자정의 Methods.

        private void UpdateAxesListCombo()
        {
            IDictionaryEnumerator enumerator;
            // The mode is read once and given to every axis format through SetCurrentMode before
            // the format is listed, so X and Y combos all carry the same mode.
            CommClass.eCurrentMode currentMode = _GraphSetEx.CurrentMode;
            string xAxisKey = _GraphSetEx.XAxisFormat;
            string[] yAxesKeys = _GraphSetEx.YAxesFormat;

            // Items are cleared first so that repeated calls do not add the same formats twice.
            tscbXAxis.Items.Clear();
            enumerator = _XAxisDict.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ((CommClass.AxisFormat)enumerator.Value).SetCurrentMode(currentMode);
                tscbXAxis.Items.Add(enumerator.Value);
            }

            // Index i pairs _TscbYAxes[i] with _YAxesDict[i] and with the saved key yAxesKeys[i],
            // so both arrays need at least as many entries as there are Y combos.
            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                _TscbYAxes[i].Items.Clear();
                enumerator = _YAxesDict[i].GetEnumerator();

                while (enumerator.MoveNext())
                {
                    ((CommClass.AxisFormat)enumerator.Value).SetCurrentMode(currentMode);
                    _TscbYAxes[i].Items.Add(enumerator.Value);
                }
            }

            // The saved key restores the earlier choice. The item selected is the same dictionary
            // value that was added above. An unknown key falls back to the first item, and on an
            // empty combo setting SelectedIndex to 0 throws ArgumentOutOfRangeException.
            if (_XAxisDict.ContainsKey(xAxisKey))
            {
                tscbXAxis.SelectedItem = _XAxisDict[xAxisKey];
            }
            else
            {
                tscbXAxis.SelectedIndex = 0;
            }

            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                if (_YAxesDict[i].ContainsKey(yAxesKeys[i]))
                {
                    _TscbYAxes[i].SelectedItem = _YAxesDict[i][yAxesKeys[i]];
                }
                else
                {
                    _TscbYAxes[i].SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Delegate whose signature matches SetProgress, so Invoke can call SetProgress again on
        /// the grid's thread.
        /// </summary>
        private delegate void SetProgressCallback(
            C1.Win.C1FlexGrid.C1FlexGrid flexgrid,
            C1.Win.C1FlexGrid.Row row,
            CommClass.StatusString status);

        private void SetProgress(C1.Win.C1FlexGrid.C1FlexGrid flexgrid, C1.Win.C1FlexGrid.Row row, CommClass.StatusString status)
        {
            // From a worker thread InvokeRequired is true. The call is then repeated on the grid's
            // thread through Invoke, which blocks until it finishes. On the UI thread the status
            // is written straight into column 0 of the row.
            if (flexgrid.InvokeRequired)
            {
                flexgrid.Invoke(new SetProgressCallback(SetProgress), new object[] { flexgrid, row, status });
            }
            else
            {
                row[0] = status;
            }
        }

		//-----Open Data File---------------------
        private void tsbtnOpenDataFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = DataManager.Properties.Resources.Open_Data_File;
            // When _EnAlwaysOpenPath is set, the fixed path wins over the folder remembered from
            // the last successful open.
            ofd.InitialDirectory = (_EnAlwaysOpenPath ? _AlwaysOpenPath : _GraphSetEx.OpenPath);
            ofd.Multiselect = true;

            // The filter has two entries: the data file extensions, listed first and so selected
            // by default, and all files.
            ofd.Filter = string.Format("{0} (*.wrd;*.rfd;*.sdo;*.sde;*.wdf)|*.wrd;*.rfd;*.sdo;*.sde;*.wdf|{1} (*.*)|*.*", DataManager.Properties.Resources.Data_Files, DataManager.Properties.Resources.All_Files);

			// Resize
            c1FlexGridLegend.Cols[0].Width = c1FlexGridLegend.Width;

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // CheckFileCount returns null when the legend already holds MAX_GRAPH_FILE nodes.
                // Otherwise it returns as many names as still fit.
                string[] filenames = CheckFileCount(ofd.FileNames);

                if (filenames == null)
                {
                    MessageBox.Show(DataManager.Properties.Resources.Msg_ExceedsOpenFiles, _MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A selection that had to be trimmed is refused as a whole. Loading therefore
                // happens only when every chosen file fits, which is why LoadFiles can receive the
                // untrimmed FileNames.
                if (filenames.Length < ofd.FileNames.Length)
                {
                    MessageBox.Show(DataManager.Properties.Resources.Msg_ExceedsOpenFiles, _MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                LoadFiles(ofd.FileNames);

                // FileName is the first selected file, so its folder becomes OpenPath for the next
                // dialog.
                _GraphSetEx.OpenPath = System.IO.Path.GetDirectoryName(ofd.FileName);
            }
        }

        private string[] CheckFileCount(string[] files)
        {
            string[] acceptedfiles = null;

            // Each loaded file adds one node through AddNode(0), so this count is the number of
            // open files.
            if (this.c1FlexGridLegend.Nodes.Length < MAX_GRAPH_FILE)
            {
                // Free slots, capped at the number offered. Example: with MAX_GRAPH_FILE at 10, 8
                // nodes and 5 files, 2 names come back, and the caller then refuses the selection.
                int AcceptFiles = MAX_GRAPH_FILE - this.c1FlexGridLegend.Nodes.Length;
                AcceptFiles = ((files.Length > AcceptFiles) ? AcceptFiles : files.Length);

                acceptedfiles = new string[AcceptFiles];

                for (int i = 0; i < AcceptFiles; i++)
                {
                    acceptedfiles[i] = files[i];
                }
            }
            return acceptedfiles;
        }


        /// <summary>
		/// Load File and Draw Graph
        /// </summary>
		/// <param name="filenames"></param>
        public void LoadFiles(string[] filenames)
		{
			// check file
            List<string> validfiles = this.GetExistingFiles(filenames);

            // The toolbars stay disabled while workers run. bgWorkerLoadFile_RunWorkerCompleted
            // enables them again after the last worker is removed.
            toolStrip_Top.Enabled = false;
			toolStrip_Bottom.Enabled = false;

            // The global conversion settings are taken once here. LoadFile reads their UnitC on
            // the worker threads.
            _dataConvSet = CommClass.GblSet._dataConvSet;

		    foreach (string filename in validfiles)
	        {
                // if exist filename
				if (System.IO.File.Exists(filename))
				{
                    // A level-0 node holds a status in Data and starts checked, so DrawGraph will
                    // plot it. The last node added becomes _selNode and is selected after all
                    // loads finish.
                    C1.Win.C1FlexGrid.Node node = c1FlexGridLegend.Rows.AddNode(0);
					node.Data = new CommClass.StatusString(0, "");
                    node.Checked = CheckEnum.Checked;
					this._selNode = node;

					// create background worker.
                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.WorkerReportsProgress = true;
                    bgw.WorkerSupportsCancellation = true;
                    bgw.DoWork += new DoWorkEventHandler(bgWorkerLoadFile_DoWork);
                    bgw.ProgressChanged += new ProgressChangedEventHandler(bgWorkerLoadFile_ProgressChanged);
                    // The worker is put into _BgHashtable before it is started, so the completion
                    // handler can find its node and count the workers still running. The argument
                    // array's layout must match the unpacking in LoadFile.
                    bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerLoadFile_RunWorkerCompleted);

					// worker append
                    _BgHashtable.Add(bgw, node);

					// run, [filename, node, X-Axis name, Y-Axes names, update flag]
                    bgw.RunWorkerAsync(new object[] { filename, node, this.GetXAxisComboName(), this.GetYAxisComboName(), false });
                }
            }
        }

        /// <summary>
        /// Reads the first Name entry of the selected X format on the calling thread, so the worker
        /// gets a plain string and never touches the combo. A null SelectedItem throws
        /// NullReferenceException.
        /// </summary>
        public string GetXAxisComboName()
        {
            return((CommClass.AxisFormat)tscbXAxis.SelectedItem).Name[0];
        }

        /// <summary>
        /// One name per Y combo in combo order, "None" combos included. DrawPlot relies on this
        /// order when it maps data lists back to axes.
        /// </summary>
        public string[] GetYAxisComboName()
        {
            List<string> retStr = new List<string>();

            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                retStr.Add(((CommClass.AxisFormat)_TscbYAxes[i].SelectedItem).Name[0]);
            }

            return(retStr.ToArray());
        }

        /// <summary>
        /// Keeps the order of the input and drops paths that do not exist now. LoadFiles checks
        /// again just before each load.
        /// </summary>
        public List<string> GetExistingFiles(string[] filenames)
        {
            List<string> retFiles = new List<string>();

            foreach (string str in filenames)
            {
                if (System.IO.File.Exists(str))
                {
                    retFiles.Add(str);
                }
            }

            return(retFiles);
        }


        //-- ReLoadFiles ----------------------------------------------
        public void ReLoadFiles(bool refresh = false)
        {
            // With nothing loaded the method returns before the toolbars are disabled, so they
            // stay usable.
            if (c1FlexGridLegend.Nodes.Length == 0) return;

            toolStrip_Top.Enabled = false;
            toolStrip_Bottom.Enabled = false;

            // Every file node re-reads its own file with the current combo selections.
            for (int i = 0; i < c1FlexGridLegend.Nodes.Length; i++)
            {
                C1.Win.C1FlexGrid.Node node = c1FlexGridLegend.Nodes[i];
                // A file that failed to open has no FileNodeInfor and is not reloaded.
                if (!(node.Row.UserData is CommClass.FileNodeInfor)) continue;

                // FileName is the path stored at first load, so a reload reads from the same
                // location.
                string filename = ((CommClass.FileNodeInfor)node.Row.UserData).FileName;

                // create background worker.
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.WorkerReportsProgress = true;
                bgw.WorkerSupportsCancellation = true;
                bgw.DoWork += new DoWorkEventHandler(bgWorkerLoadFile_DoWork);
                bgw.ProgressChanged += new ProgressChangedEventHandler(bgWorkerLoadFile_ProgressChanged);
                bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerLoadFile_RunWorkerCompleted);

                // worker append
                _BgHashtable.Add(bgw, node);

                // With refresh true the stored header values are kept and only MakeGraphData is
                // replaced.
                bgw.RunWorkerAsync(new object[] { filename, node, this.GetXAxisComboName(), this.GetYAxisComboName(), refresh });
            }
            // If every node was skipped, no worker will ever re-enable the toolbars, so it is done
            // here. When called on the UI thread no completion event can run before this method
            // returns, so the count includes every worker started above.
            if (_BgHashtable.Count == 0)
            {
                toolStrip_Top.Enabled = true;
                toolStrip_Bottom.Enabled = true;
            }

        }

        /// <summary>
        /// Runs on the worker thread. The result array is always [success, node, percent, message]
        /// and is unpacked by the completion handler.
        /// </summary>
        private void LoadFile(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgw = (BackgroundWorker)sender;

            // argument
            object[] arg = (object[])e.Argument;

            string filename = (string)arg[0];
            C1.Win.C1FlexGrid.Node node = (C1.Win.C1FlexGrid.Node)arg[1];

            //---
            string axisFormatXName = (string)arg[2];
            string[] axisFormatYName = (string[])arg[3];

            // True on a reload with refresh set. The stored header values are used again and only
            // the graph data is replaced.
            bool uodateFlag = (bool)arg[4];

            // Starting at -1, which no percent equals, makes the first pass of the loop report
            // progress.
            int percent = -1;

            // create data manager open
            CommClass.FileNodeInfor fileinfor;

            WbcsFile.Data.DataFileReader datafile = new WbcsFile.Data.DataFileReader(this._dataConvSet.UnitC);
            // The first report, before Open, places the reader's starting percent in the node's
            // status.
            bgw.ReportProgress(datafile.Percent, node);

            // A file that fails to open leaves the row's UserData as it was, and the row shows the
            // failure text.
            if (datafile.Open(filename) == false)
            {
				// [is failture][node][Percent][failed str]
                e.Result = new object[] { false, node, 0, DataManager.Properties.Resources.Failed_File_Open };
                return;
            }
            bgw.ReportProgress(datafile.Percent, node);

            // On a first load the row's UserData is null and the cast gives null. It is read only
            // when the flag is set, and any other type makes the cast throw, which reaches the
            // completion handler as e.Error.
            fileinfor = (CommClass.FileNodeInfor)((C1.Win.C1FlexGrid.RowCol)node.Row).UserData;

            double headerDenominator = (uodateFlag ? GetDinominator(fileinfor.DataHeaderValue) : GetDinominator(datafile.DataHeaderValues));
            double cellCapacity = (uodateFlag ? GetCellCapacity(fileinfor.DataHeaderValue) : GetCellCapacity(datafile.DataHeaderValues));
            // A capacity of zero or below, as from a header without sequence data, is replaced by
            // 1 before it goes into MakeGraphData.
            if (cellCapacity <= 0) cellCapacity = 1;

            CommClass.MakeGraphData makeGraphData = new CommClass.MakeGraphData(
                    DataFile.eDataFormat.DATA,
                    axisFormatXName,
                    axisFormatYName,
                    _DataFilter,
                    cellCapacity,
                    1,
                    headerDenominator,
                    null);

            // Both record holders are reused across passes through ref, and ReadDatas fills them.
            UnitReportGeneralData rgd = default(UnitReportGeneralData);
            UnitReportCycleData rcd = default(UnitReportCycleData);

            while (true)
            {
                // Cancellation is checked once per record, and the handler returns before anything
                // is written to the row.
                if (bgw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // A return of -2 means no record is added. A record that comes back together with
                // -1 is still added before the loop ends, because the end check follows the Add.
                int retValue = datafile.ReadDatas(ref rgd, ref rcd, true);
				if (retValue != -2 && rcd != null)
                {
                    makeGraphData.Add(rcd);
                }

                // Progress is reported only when the percent changes, so the UI thread sees at
                // most one event per step rather than one per record.
                if (percent != datafile.Percent)
                {
                    percent = datafile.Percent;
                    bgw.ReportProgress(datafile.Percent, node);
                }

                if (retValue == -1)
                {
					// DataFinalize is called exactly once, after the last record has been added.
					makeGraphData.DataFinalize();
                    break;
                }
				// Sleep(0) gives up the rest of the time slice on each pass, so other threads can
				// run during a long read.
				System.Threading.Thread.Sleep(0);
            }

            // A refresh replaces only MakeGraphData inside the existing FileNodeInfor. A normal
            // load stores a new FileNodeInfor with the fresh version and header.
            if (uodateFlag)
            {
                ((CommClass.FileNodeInfor)((C1.Win.C1FlexGrid.RowCol)node.Row).UserData).MakeGraphData = makeGraphData;
            }
            else
            {
                ((C1.Win.C1FlexGrid.RowCol)node.Row).UserData =
                    new CommClass.FileNodeInfor(
                        filename,
                        datafile.Version,
                        datafile.DataHeaderValues,
                        makeGraphData);
            }

            // The reader is closed on the success path, after the row data is stored.
            datafile.Close();

            // [is failture][node][Percent][failed str]
            e.Result = new object[] { true, node, 100, "" };
        }

        private void bgWorkerLoadFile_DoWork(object sender, DoWorkEventArgs e)
        {
            // bgw loading file data
            LoadFile(sender, e);
        }

        /// <summary>
        /// Raised on the UI thread. The status shows the loading text followed by the percent and
        /// the done text in parentheses, e.g. at 45 it is the Loading_ddd text, then "(45 ", the
        /// done text and ")".
        /// </summary>
        private void bgWorkerLoadFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            C1.Win.C1FlexGrid.Node node = (C1.Win.C1FlexGrid.Node)e.UserState;
            string statusStr = string.Format("{1} ({0} {2})", e.ProgressPercentage, DataManager.Properties.Resources.Loading_ddd, DataManager.Properties.Resources.done);
            node.Data = new CommClass.StatusString(e.ProgressPercentage, statusStr);
        }

        private void bgWorkerLoadFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
            // is error Cancel
            if (e.Cancelled)
            {
                // A cancelled worker returns here without touching its node or _BgHashtable.
                return;
            }

			// Is Return Value; a worker that threw fails its row with the exception's text.
            object[] arg = e.Error == null ? (object[])e.Result : new object[] { false, _BgHashtable[sender], 0, e.Error.Message };

			// The node comes from the result array, or from _BgHashtable when the worker threw.
			bool bSuccessful = (bool)arg[0];
            C1.Win.C1FlexGrid.Node node = (C1.Win.C1FlexGrid.Node)arg[1];
            int percent = (int)arg[2];
            string erString = (string)arg[3];

            // A success shows the waiting text. DrawPlot later replaces it with the file name at
            // 100.
            if (bSuccessful)
            {
                node.Data = new CommClass.StatusString(percent, DataManager.Properties.Resources.Waiting_ddd);
            }
            else
            {
				node.Data = new CommClass.StatusString(percent, erString);
            }

            // The graph is drawn only after the last worker is removed, so a batch of files causes
            // one redraw.
            _BgHashtable.Remove(sender);

            if (_BgHashtable.Count == 0)
            {
                // DrawGraph redraws every checked node, including nodes loaded earlier, not only
                // this batch.
                DrawGraph();

				// enable tool
                toolStrip_Top.Enabled = true;
                toolStrip_Bottom.Enabled = true;

                this.Refresh();

                // The selection is cleared first and then set to the last added node's row, so the
                // assignment is a real change even when that row was already selected.
                this.c1FlexGridLegend.RowSel = -1;
                this.c1FlexGridLegend.Row = -1;
                this.c1FlexGridLegend.RowSel = _selNode.Row.Index;
                this.c1FlexGridLegend.Row = _selNode.Row.Index;

                // SetFilePath reads the grid's RowSel itself. The index passed in is not read.
                this.SetFilePath(_selNode.Row.Index);
            }
        }

        /// <summary>
        /// Puts the selected file's path into the graph panel's title, or the plain title for any
        /// other row.
        /// </summary>
        private void SetFilePath(int rowSel)
        {
            string filename = string.Empty;
            try
            {
                // With RowSel at -1, Rows[rsel] throws before the range check. The catch then
                // gives the same plain "Graph" title.
                int rsel = this.c1FlexGridLegend.RowSel;
                object rowData = this.c1FlexGridLegend.Rows[rsel].UserData;
                // Only level-0 rows whose UserData holds a FileNodeInfor are file rows. Plot child
                // rows hold a ScatterPlot instead.
                if (rsel >= 0
                    && (this.c1FlexGridLegend.Rows[rsel].Node.Level == 0)
                    && (rowData is DataManager.CommClass.FileNodeInfor))
                {
                    filename = ((DataManager.CommClass.FileNodeInfor)rowData).FileName;
                    this.c1SplitterPanel1.Text = string.Format("{0} - {1}", "Graph", filename);
                }
                else
                {
                    this.c1SplitterPanel1.Text = "Graph";
                }
            }
            catch (Exception)
            {
                this.c1SplitterPanel1.Text = "Graph";
            }
        }

        //-- AddPlot ------------------------------------------------------
        private delegate void AddPlotCallback(ScatterPlot plot);

        /// <summary>
        /// Called from worker code, it marshals to the graph's thread and returns there. On the UI
        /// thread it adds the plot directly.
        /// </summary>
        private void AddPlot(ScatterPlot plot)
        {
            if (this.scGraph.InvokeRequired)
            {
                this.scGraph.Invoke(new AddPlotCallback(AddPlot), new object[] { plot });
                return;
            }

            this.scGraph.Plots.Add(plot);
        }

        //-- AddNode ------------------------------------------------------
        private delegate C1.Win.C1FlexGrid.Node AddNodeCallback(C1.Win.C1FlexGrid.Node node, SubForms.GraphUtil.PlotNodeValue value, ScatterPlot plot);

        /// <summary>
        /// Adds a checked child row styled like a fixed row. Its UserData holds the plot, which
        /// links the legend row to its plot.
        /// </summary>
        private C1.Win.C1FlexGrid.Node AddNode(C1.Win.C1FlexGrid.Node node, SubForms.GraphUtil.PlotNodeValue value, ScatterPlot plot)
        {
            C1.Win.C1FlexGrid.Node retNode = null;
            if (this.c1FlexGridLegend.InvokeRequired)
            {
                this.c1FlexGridLegend.Invoke(new AddNodeCallback(AddNode), new object[] { node, value, plot });
            }
            else
            {
                retNode = node.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, value);
                retNode.Checked = CheckEnum.Checked;
                retNode.Row.Style = this.c1FlexGridLegend.Styles.Fixed;
                retNode.Row.UserData = plot;
            }

            return retNode;
        }

        /// <summary>
        /// Always goes through Invoke, which runs the delegate directly on the UI thread and blocks
        /// a worker until it is done. The closure captures child, so the new node is returned
        /// either way.
        /// </summary>
        private C1.Win.C1FlexGrid.Node AddNodeII(C1.Win.C1FlexGrid.Node node, SubForms.GraphUtil.PlotNodeValue value, ScatterPlot plot)
        {
            C1.Win.C1FlexGrid.Node child = null;

            this.c1FlexGridLegend.Invoke((MethodInvoker)delegate
            {
                child = node.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, value);
                child.Checked = CheckEnum.Checked;
                child.Row.Style = this.c1FlexGridLegend.Styles.Fixed;
                child.Row.UserData = plot;
            });

            return child;
        }

        //-- GraphUpdate ------------------------------------------------------
        private delegate void GraphUpdateCallback(bool begin);

        /// <summary>
        /// Each BeginUpdate needs a matching call with false. Otherwise the graph keeps its drawing
        /// suspended.
        /// </summary>
        private void GraphUpdate(bool begin)
        {
            if (this.scGraph.InvokeRequired)
            {
                this.scGraph.Invoke(new GraphUpdateCallback(GraphUpdate), new object[] { begin });
            }
            else
            {
                if (begin)
                {
                    this.scGraph.BeginUpdate();
                }
                else
                {
                    this.scGraph.EndUpdate();
                }
            }
        }

        //-- GraphClear ------------------------------------------------------
        private void GraphClear()
        {
            // Runs synchronously on the graph's thread, blocking a worker caller until every plot
            // is removed.
            this.scGraph.Invoke((MethodInvoker)delegate
            {
                // clear plots
                this.scGraph.Plots.Clear();
            });
        }

        //-- ClearPlotNode ------------------------------------------------------
        private void ClearPlotNode(C1.Win.C1FlexGrid.Node node)
        {
            this.c1FlexGridLegend.Invoke((MethodInvoker)delegate
            {                
                // The child count is read once. Since each removal shifts the rest down, index 0
                // is removed that many times, e.g. 3 children means Nodes[0] is removed three
                // times.
                for (int count = node.Nodes.Length, i = 0; i < count; i++)
                {
                    node.Nodes[0].RemoveNode();
                }
            });            
        }

        //-- CollapsedNode ------------------------------------------------------
        private void CollapsedNode(C1.Win.C1FlexGrid.Node node)
        {
            // Collapses the node on the legend's thread.
            this.c1FlexGridLegend.Invoke((MethodInvoker)delegate
            {                
                node.Collapsed = true;
            });
        }

        //-- C1FlexGridUpdate ------------------------------------------------------
        private void C1FlexGridUpdate(bool begin)
        {
            // Brackets legend edits. DrawPlotItem calls it with true and then false around each
            // node it adds.
            this.c1FlexGridLegend.Invoke((MethodInvoker)delegate
            {
                if (begin)
                {
                    this.c1FlexGridLegend.BeginUpdate();
                }
                else
                {
                    this.c1FlexGridLegend.EndUpdate();
                }
            });
        }

        /// <summary>
        /// The order matters. The data first sets each Y axis range, and then paired axes are
        /// widened to a shared range.
        /// </summary>
        private void AutoRange()
        {
			// change min / max value
            RegulateRangeMinMax();
            AdjustRange();
        }

        /// <summary>
        /// cursor move!
        /// </summary>
        private void MoveCursor()
        {
            // The cursor is moved only when it is shown and a plot exists, and it always follows
            // the first plot.
            if (this.xyCursor.Visible && (this.scGraph.Plots.Count > 0))
            {
                this.SetCursor(this.scGraph.Plots[0], true);
            }
        }

        private void DrawGraph()
        {
            // The legend index is reset, so plot colours restart from the first PlotSet on every
            // redraw.
            _LegendIndex = 0;

            // Both controls suspend drawing until the matching EndUpdate calls at the end of the
            // method.
            scGraph.BeginUpdate();
            c1FlexGridLegend.BeginUpdate();
            // All plots are removed, then recreated from the data stored in each checked file
            // node.
            scGraph.Plots.Clear();

            //axis check
            ApplyComboToAxes();

            // Unchecked file nodes get no plot. DrawPlot also clears and rebuilds the child rows
            // of each checked node.
            foreach (C1.Win.C1FlexGrid.Node node in c1FlexGridLegend.Nodes)
            {
                if (node.Checked == CheckEnum.Checked)
                {
                    DrawPlot(node);
                }
            }

            AutoRange();

            MoveCursor();

            c1FlexGridLegend.EndUpdate();
            scGraph.EndUpdate();
        }

        /// <summary>
        /// Sets each Y axis range from the visible plots' data. Any exception stops the method
        /// silently and keeps the ranges set so far.
        /// </summary>
        private void RegulateRangeMinMax()
        {
            try
            {
                //---- 초기화 ----------------------------
                InitRangeMinMax();

                for (int i = 0; i < this.scGraph.Plots.Count; i++)
                {
                    if (this.scGraph.Plots[i].Visible == true)
                    {
                        double minGraphData = this.scGraph.Plots[i].GetYData().Min();
                        double maxGraphData = this.scGraph.Plots[i].GetYData().Max();

                        // The slot in _YMin and _YMax is the plot's position in YAxes.
                        int idx = this.scGraph.YAxes.IndexOf(this.scGraph.Plots[i].YAxis);

                        // NaN marks a slot with no data yet. Equals is used because NaN == NaN is
                        // false, while double.NaN.Equals(double.NaN) is true.
                        if (this._YMin[idx].Equals(double.NaN)) _YMin[idx] = minGraphData;
                        else _YMin[idx] = Math.Min(_YMin[idx], minGraphData);

                        if (_YMax[idx].Equals(double.NaN)) _YMax[idx] = maxGraphData;
                        else _YMax[idx] = Math.Max(_YMax[idx], maxGraphData);
                    }
                }

                for (int i = 0; i < this.scGraph.YAxes.Count; i++)
                {
                    if ((this._YMin[i].Equals(double.NaN) == false) && (this._YMax[i].Equals(double.NaN) == false))
                    {
                        // Each side is padded by 10% of its own magnitude. Example: data 2 to 4
                        // gives 1.8 to 4.4, and a minimum of -5 becomes -5.5.
                        double ratioRangeMin = this._YMin[i] - Math.Abs(this._YMin[i]) * 0.1;
                        double ratioRangeMax = this._YMax[i] + Math.Abs(this._YMax[i]) * 0.1;

                        // An all-zero axis would get an empty range, so 0 to 0 becomes 0 to 1.
                        if (ratioRangeMin == ratioRangeMax) ratioRangeMax = ratioRangeMin + 1.0;

                        this.scGraph.YAxes[i].Range = new Range(ratioRangeMin, ratioRangeMax);
                    }
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// When both members of a charge and discharge pair are selected on Y combos, their axes
        /// share one range.
        /// </summary>
        private void AdjustRange()
        {
            AdjustRangeItem("Ch Q", "Dch Q");
            AdjustRangeItem("Ch Wh", "Dch Wh");
            AdjustRangeItem("Ch Vavg", "Dch Vavg");
        }

        /// <summary>
        /// Widens every matching axis to the union of their ranges. Example: 0 to 10 and -2 to 8
        /// both become -2 to 10. Combo indices are used as YAxes indices, the same mapping DrawPlot
        /// uses.
        /// </summary>
        private void AdjustRangeItem(string name1, string name2)
        {
            if (IsContainAxisFormat(name1, name2))
            {
                List<int> idx = GetContainAxisFormatIndex(name1, name2);
                if (idx.Count > 1)
                {
                    double maxdata = this.scGraph.YAxes[idx[0]].Range.Maximum;
                    double mindata = this.scGraph.YAxes[idx[0]].Range.Minimum;
                    for (int i = 0; i < idx.Count; i++)
                    {
                        maxdata = Math.Max(maxdata, this.scGraph.YAxes[idx[i]].Range.Maximum);
                        mindata = Math.Min(mindata, this.scGraph.YAxes[idx[i]].Range.Minimum);
                    }

                    for (int i = 0; i < idx.Count; i++)
                    {
                        this.scGraph.YAxes[idx[i]].Range = new Range(mindata, maxdata);
                    }
                }
            }
        }

        /// <summary>
        /// True only when each of the two names is selected on at least one Y combo.
        /// </summary>
        private bool IsContainAxisFormat(string name1, string name2)
        {
            bool retValue1 = false;
            bool retValue2 = false;

            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                CommClass.AxisFormat axisformat = ((CommClass.AxisFormat)_TscbYAxes[i].SelectedItem);
                if (axisformat.Name[0] == name1) retValue1 = true;
                if (axisformat.Name[0] == name2) retValue2 = true;
            }
            return (retValue1 && retValue2);
        }

        /// <summary>
        /// Returns one index per combo whose selection matches either name, so a name chosen on two
        /// combos gives two indices.
        /// </summary>
        private List<int> GetContainAxisFormatIndex(string name1, string name2)
        {
            List<int> retValue = new List<int>();

            for (int i = 0; i < this._TscbYAxes.Length; i++)
            {
                CommClass.AxisFormat axisformat = ((CommClass.AxisFormat)this._TscbYAxes[i].SelectedItem);
                if (axisformat.Name[0] == name1) retValue.Add(i);
                if (axisformat.Name[0] == name2) retValue.Add(i);
            }
            return retValue;
        }

        /// <summary>
        /// Picks the divisor for the current mode from the first sequence entry's report. A header
        /// without sequence data keeps 1, and an empty SeqDataList makes First throw.
        /// </summary>
        private double GetDinominator(DataHeaderValues dhv)
        {
            double retValue = 1.0;
            if (dhv.seqDataSet != null)
            {
                WbcsFile.Sequence.TestReport report = dhv.seqDataSet.SeqDataList.First().Report;

                // Normal mode keeps 1. Specific uses the cell weight and Density the electrode
                // area.
                switch (this._GraphSetEx.CurrentMode)
                {
                    case CommClass.eCurrentMode.Normal: retValue = 1.0; break;
                    case CommClass.eCurrentMode.Specific: retValue = report.CellWeight; break;
                    case CommClass.eCurrentMode.Density: retValue = report.ElectrodeArea; break;
                    default: retValue = 1; break;
                }
            }

            return retValue;
        }

        private double GetCellCapacity(DataHeaderValues dhv)
        {
            // Taken from the first sequence entry's report. A header without sequence data gives
            // 0, which LoadFile replaces by 1, as GetDinominator keeps its divisor at 1.
            if (dhv.seqDataSet == null) return 0;
            return dhv.seqDataSet.SeqDataList.First().Report.CellCapacity;
        }

        //--- DrawPlot -------------------------------------------------------------
        private void DrawPlot(C1.Win.C1FlexGrid.Node node)
        {
            // Old child rows are removed first, so a redraw does not add the same plot rows twice.
            // This happens even for a node without file data.
            ClearPlotNode(node);

            if (!(node.Row.UserData is CommClass.FileNodeInfor)) return;

            CommClass.FileNodeInfor fileNodeInfor = (CommClass.FileNodeInfor)(node.Row.UserData);
            string filename = fileNodeInfor.FileName;
            // The stored data is reused, so a redraw does not read the file again.
            CommClass.MakeGraphData makeGraphData = fileNodeInfor.MakeGraphData;

            // One plot per Y data list, drawn on the Y axis of the combo it came from. MakeGraphData
            // makes no list for a "None" combo, so the axis index skips those combos.
            for (int i = 0, axis = 0; i < makeGraphData.GraphDataXY.DataYList.Count; i++, axis++)
            {
                while (((CommClass.AxisFormat)_TscbYAxes[axis].SelectedItem).Name[0] == "None") axis++;
                // Example: combos Ch Q, None, Dch Q give two lists. List 0 goes to axis 0, and for
                // list 1 the axis moves to 1, is skipped as "None", and lands on 2.
                DrawPlotItem(node, makeGraphData.RemakeGraphDataList(i), axis);
            }

            // The node shows the file name at 100, replacing the waiting text from the completion
            // handler.
            SetProgress(this.c1FlexGridLegend, node.Row, new CommClass.StatusString(100, System.IO.Path.GetFileName(filename)));
        }

        /// <summary>
        /// Builds one plot from gdList on Y axis yidx, then adds its legend row and the plot. Any
        /// exception shows a message and skips this plot.
        /// </summary>
        private void DrawPlotItem(C1.Win.C1FlexGrid.Node node, GraphDataList gdList, int yidx)
        {
            try
            {
				//--- Graph Checks ---
                if (this.scGraph.XAxes[0].ScaleType == NationalInstruments.UI.ScaleType.Logarithmic)
                {
                    for (int i = 0; i < gdList.Count; i++)
                    {
                        gdList[i].XData = Math.Abs(gdList[i].XData);
                    }
                }

                // The same is done to Y values when this plot's Y axis is logarithmic.
                if (this.scGraph.YAxes[yidx].ScaleType == NationalInstruments.UI.ScaleType.Logarithmic)
                {
                    for (int i = 0; i < gdList.Count; i++)
                    {
                        gdList[i].YData = Math.Abs(gdList[i].YData);
                    }
                }

                //--- Create Object ---
                ScatterPlot plot = new ScatterPlot(this.scGraph.XAxes[0], this.scGraph.YAxes[yidx]);

                //--- Set Prop ---
                plot.LineColor = _graphProp.PlotSets[_LegendIndex].LineColor;
                // Line and point styles fall back to None when the _graphLine or _graphPoint
                // switch is off. The colour still comes from the current PlotSet.
                plot.LineStyle = (_graphLine ? this.ConvertNiLineStyle(_graphProp.PlotSets[_LegendIndex].LineStyle) : NationalInstruments.UI.LineStyle.None);
                plot.LineWidth = (float)(_graphProp.PlotSets[_LegendIndex].LineWidth);
                plot.PointColor = _graphProp.PlotSets[_LegendIndex].LineColor;
                plot.PointStyle = (_graphPoint ? ConvertNiPointStyle(_graphProp.PlotSets[_LegendIndex].PointStyle) : NationalInstruments.UI.PointStyle.None);
                plot.ProcessSpecialValues = true;
                plot.SmoothUpdates = true;

                // The Y data is fetched with the axis index, which is the same yidx used to pick
                // the Y axis.
                plot.PlotXY(gdList.GetXData(), gdList.GetYData(yidx));

                //--- Temp: to Plot Tag ---
                plot.Tag = _graphProp.PlotSets[_LegendIndex];

                //*** Explain *** [Add Plot & Node]
                C1FlexGridUpdate(true);
                // The label reads "Y vs X" from the two combos' displayed text.
                string Label = string.Format("{0} vs {1}", ((CommClass.AxisFormat)this._TscbYAxes[yidx].SelectedItem).ToString(), ((CommClass.AxisFormat)this.tscbXAxis.SelectedItem).ToString());
                this.AddNode(
                    node,
                    new SubForms.GraphUtil.PlotNodeValue(
                        Label,
                        Color.White,
                        _graphProp.PlotSets[_LegendIndex].LineColor),
                    plot);

                // The plot is added after its legend row, while the legend is still in update
                // mode.
                this.AddPlot(plot);
                C1FlexGridUpdate(false);
                //*** Explain *** [Add Plot & Node]

                //Increase the Graph Legend Index ===
                this._LegendIndex++;
                // The index wraps, so colours repeat. Example: with 8 PlotSets the ninth plot uses
                // PlotSets[0] again.
                if (this._LegendIndex >= this._graphProp.PlotSets.Length)
                {
                    this._LegendIndex = 0;
                }
            }
            catch (System.Exception ex)
            {
                // The legend index is advanced only on success, so a failed plot does not use up a
                // colour.
                MessageBox.Show("[DrawPlotItem]_" + ex.Message);
            }
        }
    }
}
