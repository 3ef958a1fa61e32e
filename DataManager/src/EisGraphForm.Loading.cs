/*
 * Loads data files into a tree legend on background workers, then draws their curves on the graph
 * when every load has finished. The open button trims the selection with CheckFileCount and passes
 * it to LoadFiles. LoadFiles starts one BackgroundWorker per file and records it in _BgHashtable
 * against the file's root node. Each worker runs LoadFile, which reads the records into a
 * MakeGraphData stored in the row's C.FileNodeInfor. The completion handler removes its worker
 * and, when the table is empty, calls DrawGraph, which rebuilds the plots and then ranges the axes
 * through AutoRange; ReLoadFiles repeats the load for files already in the legend, and the Invoke
 * helpers let worker threads touch the grid and graph.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using NationalInstruments.UI;
using C1.Win.C1FlexGrid;
using C1.C1Excel;

using C = DataManager.CommClass;

namespace DataManager
{
    public partial class EisGraphForm : Form
    {
        /// <summary>
        /// Time/Cycle/Step comboBox에서 Format을 선택할 경우 변경.
        /// </summary>
        private void UpdateAxesListCombo()
        {
            // One enumerator variable is reused, first for the X dictionary and then for each Y
            // dictionary in turn.
            System.Collections.IDictionaryEnumerator ide;

            // The saved format names are read before the combos are rebuilt, and are used
            // afterwards to restore the selections.
            C.eCurrentMode mode = _GraphSetEx.CurrentMode;
            string strXAxisFormat = _GraphSetEx.XAxisFormat;
            string[] strYAxesFormat = _GraphSetEx.YAxesFormat;

            tscbXAxis.Items.Clear();
            ide = _XAxisDict.GetEnumerator();
            // Every AxisFormat is switched to the current mode before it is listed, so all items
            // in all combos share one mode.
            while (ide.MoveNext())
            {
                ((C.AxisFormat)ide.Value).SetCurrentMode(mode);
                tscbXAxis.Items.Add(ide.Value);
            }

            // _TscbYAxes and _YAxesDict are parallel arrays: Y combo i is filled only from
            // dictionary i.
            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                _TscbYAxes[i].Items.Clear();
                ide = _YAxesDict[i].GetEnumerator();
                while (ide.MoveNext())
                {
                    ((C.AxisFormat)ide.Value).SetCurrentMode(mode);
                    _TscbYAxes[i].Items.Add(ide.Value);
                }
            }

            // Dictionary keys are format names; a saved name that is not a key falls back to the
            // first item in the combo.
            if (_XAxisDict.ContainsKey(strXAxisFormat))
            {
                tscbXAxis.SelectedItem = _XAxisDict[strXAxisFormat];
            }
            else
            {
                tscbXAxis.SelectedIndex = 0;
            }

            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                // strYAxesFormat is indexed in step with _TscbYAxes, so it must have at least as
                // many entries as there are Y combos.
                if (_YAxesDict[i].ContainsKey(strYAxesFormat[i]))
                {
                    _TscbYAxes[i].SelectedItem = _YAxesDict[i][strYAxesFormat[i]];
                }
                else
                {
                    _TscbYAxes[i].SelectedIndex = 0;
                }
            }
        }

        /* Progress Bar */
        #region Progress Bar
        private void SetProgress(C1FlexGrid flexgrid, Row row, C.StatusString status)
        {
            // Worker threads may call this; Invoke re-enters the same method on the grid's thread,
            // where the status is written into column 0 of the row.
            if (flexgrid.InvokeRequired)
            {
                flexgrid.Invoke(new SetProgressCallback(this.SetProgress), new object[] { flexgrid, row, status });
            }
            else
            {
                row[0] = status;
            }
        }

        #endregion

        /* Toolstrip */
        /*** Open Data File ***/
        private void tsbtnOpenDataFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Title = DataManager.Properties.Resources.Open_Data_File;
            // A fixed folder, when enabled, takes precedence over the folder last used for
            // opening.
            openFileDialog.InitialDirectory = _EnAlwaysOpenPath ? _AlwaysOpenPath : _GraphSetEx.OpenPath;
            openFileDialog.Multiselect = true;
            // The filter has two entries, the listed data file extensions and all files, each with
            // a localized label.
            openFileDialog.Filter = string.Format("{0} (*.seo;*.sde;*.wdf;*.Z#;*.csv;*.zmf)|*.seo;*.sde;*.wdf;*.Z#;*.csv;*.zmf" +
                    "|{1} (*.*)|*.*", DataManager.Properties.Resources.Data_Files, DataManager.Properties.Resources.All_Files);

            c1FlexGridLegend.Cols[0].Width = c1FlexGridLegend.Width;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // CheckFileCount(string[] files)는 20개까지만 리턴. 
                string[] nfiles = CheckFileCount(openFileDialog.FileNames);
                // Null means the legend already holds MAX_GRAPH_FILE root rows, so nothing is
                // loaded.
                if (nfiles == null)
                {
                    MessageBox.Show(DataManager.Properties.Resources.Msg_ExceedsOpenFiles, _MsgBoxCaption, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // A shorter array means the selection was trimmed; the warning is shown but the
                // files that fit are still loaded.
                if (nfiles.Length < openFileDialog.FileNames.Length)
                {/* 20개 이상 선택된 경우 */
                    MessageBox.Show(DataManager.Properties.Resources.Msg_ExceedsOpenFiles, _MsgBoxCaption, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }

                LoadFiles(nfiles);

                // FileName is the first selected file, and its folder becomes the next starting
                // folder; this happens only after a load that was not refused.
                _GraphSetEx.OpenPath = Path.GetDirectoryName(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// 파일 로딩 개수 체크.
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        private string[] CheckFileCount(string[] files)
        {
            string[] nFiles = null;

            // Say the limit is 20 and 15 files are open: selecting 7 files gives availableFile =
            // 5, so only the first 5 names are returned.
            if (c1FlexGridLegend.Nodes.Length < EisGraphForm.MAX_GRAPH_FILE)
            {
                int availableFile = EisGraphForm.MAX_GRAPH_FILE - c1FlexGridLegend.Nodes.Length;
                availableFile = files.Length > availableFile ? availableFile : files.Length;

                nFiles = new string[availableFile];

                for (int i = 0; i < availableFile; i++)
                {
                    nFiles[i] = files[i];
                }
            }

            return nFiles;
        }

        /// <summary>
        /// Starts one concurrent load per existing file and returns at once; the graph is drawn
        /// later by the completion handler once every worker has finished.
        /// </summary>
        public void LoadFiles(string[] filenames)
        {
            // Missing files are dropped here, so an all-missing selection leaves the toolstrips
            // enabled and starts nothing.
            List<string> existingFiles = GetExistingFiles(filenames);

            if (existingFiles.Count > 0)
            {
                // The toolstrips stay disabled until the last worker completes, which keeps the
                // user from starting another load or changing axes mid-load.
                toolStrip_Top.Enabled = false;
                toolStrip_Bottom.Enabled = false; 

                _dataConvSet = C.GblSet._dataConvSet;

                foreach (string filename in existingFiles)
                {
                    if (File.Exists(filename))
                    {
                        // Each file gets a new checked root row whose Data starts at 0 percent
                        // with an empty message.
                        Node fileNode = c1FlexGridLegend.Rows.AddNode(0);

                        fileNode.Data = new C.StatusString(0, "");
                        fileNode.Checked = CheckEnum.Checked;
                        // After the loop _selNode is the last file added, and the completion
                        // handler selects that row.
                        _selNode = fileNode;

                        BackgroundWorker worker = new BackgroundWorker();
                        worker.WorkerReportsProgress = true;
                        worker.WorkerSupportsCancellation = true;
                        worker.DoWork += new DoWorkEventHandler(bgWorkerLoadFile_DoWork);
                        worker.ProgressChanged += new ProgressChangedEventHandler(bgWorkerLoadFile_ProgressChanged);
                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerLoadFile_RunWorkerCompleted);
                        // The worker is the key, so the completion handler can find the row it
                        // loaded and can tell when no worker is left.
                        _BgHashtable.Add(worker, fileNode);

                        // The axis names are read from the combos here on the UI thread and handed
                        // to the worker, which uses them instead of the controls.
                        C.LoadGraphFactor args = new C.LoadGraphFactor(filename, fileNode,
                        GetXAxisComboName(), GetYAxisComboName(), false);
                        worker.RunWorkerAsync(args);
                    }
                }
            }
        }

        /// <summary>
        /// get X-Axis combo
        /// </summary>
        public string GetXAxisComboName()
        {
            // Name is an array and its first element is the key compared against axis names
            // elsewhere, such as "Test time".
            return ((C.AxisFormat)tscbXAxis.SelectedItem).Name[0];
        }

        /// <summary>
        /// get Y-Axes combo
        /// </summary>
        public string[] GetYAxisComboName()
        {
            // One name per Y combo, in combo order.
            List<string> t = new List<string>();
            for (int i = 0; i < _TscbYAxes.Length; i++)
            {
                t.Add(((C.AxisFormat)_TscbYAxes[i].SelectedItem).Name[0]);
            }
            return t.ToArray();
        }

        /// <summary>
        /// 존재하는 파일만 리스트 생성
        /// </summary>
        /// <param name="filenames"></param>
        /// <returns></returns>
        public List<string> GetExistingFiles(string[] filenames)
        {
            List<string> temp = new List<string>();

            // Order is kept and nonexistent paths are silently skipped.
            foreach (string filename in filenames)
            {
                if (File.Exists(filename))
                {
                    temp.Add(filename);
                }
            }

            return temp;
        }

        public void ReLoadFiles(bool refresh = false)
        {
            // Only root rows that carry a C.FileNodeInfor from a finished first load are read again;
            // a file that failed to open is skipped.
            if (c1FlexGridLegend.Nodes.Length == 0)
            {/* 데이터 파일이 없는 경우 */
                return;
            }

            // Disabled for the reload and re-enabled by the last completing worker, or just below
            // when no worker was started.
            toolStrip_Top.Enabled = false;
            toolStrip_Bottom.Enabled = false;

            for (int i = 0; i < c1FlexGridLegend.Nodes.Length; i++)
            {
                Node node = c1FlexGridLegend.Nodes[i]; // root
                if (!(node.Row.UserData is C.FileNodeInfor)) continue;
                string filename = ((C.FileNodeInfor)(node.Row.UserData)).FileName;

                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                worker.DoWork += new DoWorkEventHandler(bgWorkerLoadFile_DoWork);
                worker.ProgressChanged += new ProgressChangedEventHandler(bgWorkerLoadFile_ProgressChanged);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerLoadFile_RunWorkerCompleted);
                _BgHashtable.Add(worker, node);

                // The existing root node is reused; refresh becomes the Reload flag, which decides
                // whether LoadFile keeps the stored header and file info or builds a new
                // C.FileNodeInfor from the file.
                C.LoadGraphFactor args = new C.LoadGraphFactor(filename, node,
                    GetXAxisComboName(), GetYAxisComboName(), refresh);
                worker.RunWorkerAsync(args);
            }
            // When no root row had file info, no worker was added, so no completion will come to
            // re-enable the toolstrips.
            if (_BgHashtable.Count == 0)
            {
                toolStrip_Top.Enabled = true;
                toolStrip_Bottom.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread. It reads the file to its end record by record, feeds each
        /// record to a MakeGraphData, and leaves the result object array (success, node, percent,
        /// message) for the completion handler.
        /// </summary>
        private void LoadFile(object sender, DoWorkEventArgs e)
        {
            // -1 never equals a real percent, so the first pass of the loop always reports
            // progress.
            int oldPercent = -1;

            BackgroundWorker iworker = (BackgroundWorker)sender;
            C.LoadGraphFactor args = (C.LoadGraphFactor)e.Argument;

            WbcsFile.Data.DataFileReader reader = new WbcsFile.Data.DataFileReader(_dataConvSet.UnitC);
            // Progress carries the node as user state, so the UI-thread handler knows which row to
            // update.
            iworker.ReportProgress(reader.Percent, (Node)args.FileNode);

            // A failed open ends the worker with a failure result and never touches the row's
            // UserData.
            if (!reader.Open(args.File))
            {
                e.Result = new object[] { false, (Node)args.FileNode, 0, DataManager.Properties.Resources.Failed_File_Open };
                return;
            }

            iworker.ReportProgress(reader.Percent, (Node)args.FileNode);

            /* filter */
            C.FileNodeInfor fileInfo = (C.FileNodeInfor)(args.FileNode.Row.UserData);
            // On a reload the values come from the header stored at first load; otherwise from the
            // header just read. fileInfo is only read when Reload is true, since a new row has no
            // file info yet.
            double denominator = args.Reload ? GetDinominator(fileInfo.DataHeaderValue) : GetDinominator(reader.DataHeaderValues);
            double cellCapacity = args.Reload ? GetCellCapacity(fileInfo.DataHeaderValue) : GetCellCapacity(reader.DataHeaderValues);
            // A zero or negative capacity is replaced by 1, so MakeGraphData never receives a
            // value below 1.
            if (cellCapacity <= 0)
            {
                cellCapacity = 1;
            }

            // The data format is fixed to CyclerFile_Ver1_4 whatever the file, and the filter,
            // time format and axis names come from the form.
            C.MakeGraphData makeGraphData = new C.MakeGraphData(WbcsFile.Data.DataFile.eDataFormat.CyclerFile_Ver1_4,
                args.XAxisName, args.YAxesName, _DataFilter, cellCapacity, _TimeFormat, denominator, null);

            WbcsFile.Data.UnitReportGeneralData urgd = null;
            WbcsFile.Data.UnitReportCycleData urcd = null;
            WbcsFile.Data.SMData.UnitSMEisData ued = null;
            // Cancellation is checked once per record before the next read.
            while (true)
            {
                if (iworker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                // A status of -2 adds nothing to the graph data, -1 marks end of file, and any
                // other value just continues the loop.
                int readStatus = reader.ReadDatas(ref urgd, ref urcd, ref ued, true);

                // ued is only added when the read did not return -2 and produced EIS data.
                if (readStatus != -2 && ued != null)
                {
                    makeGraphData.Add(ued, reader.DataHeaderValues.Format);
                }

                // Progress is reported only when the percent changes, which keeps the UI thread
                // from being flooded with one report per record.
                if (oldPercent != reader.Percent)
                {
                    oldPercent = reader.Percent;
                    iworker.ReportProgress(reader.Percent, (Node)args.FileNode);
                }

                // The last record is added before finalizing, because the add above runs before
                // this check.
                if (readStatus == -1) // end of file
                {
                    makeGraphData.DataFinalize();
                    break;
                }

                // Sleep(0) gives up the rest of the time slice so several concurrent loaders and
                // the UI thread all get to run.
                Thread.Sleep(0);
            }
            
            // A reload replaces only the graph data, keeping the stored file name, version and
            // header; a first load attaches a new file info object to the root row.
            if (args.Reload == true)
            {
                ((C.FileNodeInfor)(args.FileNode.Row.UserData)).MakeGraphData = makeGraphData;
            }
            else
            {
                args.FileNode.Row.UserData = new C.FileNodeInfor(args.File, reader.Version, reader.DataHeaderValues, makeGraphData);
            }

            reader.Close();

            // Success always reports 100 percent and an empty message.
            e.Result = new object[] { true, (Node)args.FileNode, 100, "" };
        }

        #region bgWorker
        /// <summary>
        /// Shared by every load worker; which file is loaded depends only on the argument.
        /// </summary>
        private void bgWorkerLoadFile_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadFile(sender, e);
        }
        private void bgWorkerLoadFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Node node = (Node)e.UserState;
            // The text is the loading label, then the percent and the done label in parentheses,
            // for example at 40 percent: loading text (40 done text).
            string message = string.Format("{1} ({0} {2})", e.ProgressPercentage, DataManager.Properties.Resources.Loading_ddd, DataManager.Properties.Resources.done);
            node.Data = new C.StatusString(e.ProgressPercentage, message);
        }
        private void bgWorkerLoadFile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled worker returns here, so its row keeps its last progress text.
            if (e.Cancelled) 
            {
                return;
            }

            // A worker that threw fails its row with the exception's text.
            object[] param = e.Error == null ? (object[])e.Result : new object[] { false, _BgHashtable[sender], 0, e.Error.Message };
            bool success = (bool)param[0];
            Node node = (Node)param[1];
            int percent = (int)param[2];
            string message = (string)param[3];

            // A successful row shows the waiting text at 100 percent; a failed row shows 0 percent
            // with the error message.
            if (success == true)
            {
                node.Data = new C.StatusString(percent, DataManager.Properties.Resources.Waiting_ddd);
            }
            else
            {
                node.Data = new C.StatusString(percent, message);
            }

            // The graph is drawn once, by whichever worker finishes last, rather than once per
            // file.
            _BgHashtable.Remove(sender);
            if (_BgHashtable.Count == 0 ) // Check end of load-files.
            {
                // DrawGraph runs only after every worker has stored its data, so each checked file
                // is plotted from finished data.
                DrawGraph();
                toolStrip_Top.Enabled = true;
                toolStrip_Bottom.Enabled = true;
                
                this.Refresh();

                // _selNode is set by LoadFiles, so after a reload the row selected is the last
                // file from the most recent LoadFiles.
                c1FlexGridLegend.RowSel = _selNode.Row.Index; // move to last file.
                c1FlexGridLegend.Row = _selNode.Row.Index;
                SetFilePath( _selNode.Row.Index );
            }
        }

        #endregion

        /// <summary>
        /// Control Panel Text Display
        /// </summary>
        /// <param name="rowSel"></param>
        private void SetFilePath(int rowSel)
        {
            // The title is built from the grid's current RowSel rather than from the rowSel
            // argument; the completion handler sets RowSel just before calling this.
            string istrPath = string.Empty;
            try
            {
                // Only a root row carrying file info shows a path; plot leaves hold a ScatterPlot
                // instead, and any exception falls back to the plain title.
                int irow = c1FlexGridLegend.RowSel;
                if (irow >= 0 && 
                    c1FlexGridLegend.Rows[irow].Node.Level == 0 &&
                    c1FlexGridLegend.Rows[irow].UserData is C.FileNodeInfor)
                {
                    istrPath = ((C.FileNodeInfor)(c1FlexGridLegend.Rows[irow].UserData)).FileName;
                    c1SplitterPanel1.Text = string.Format("{0} - {1}", "Graph", istrPath);
                }
                else
                    c1SplitterPanel1.Text = "Graph";
            }
            catch (Exception)
            {
                c1SplitterPanel1.Text = "Graph";
            }
        }

        #region <<Graph>>

        #region <<Add Delegates>>
        /// <summary>
        /// The delegates and helpers below let worker threads change the graph and legend by
        /// running the change on the control's thread.
        /// </summary>
        delegate void AddPlotCallback(ScatterPlot plot);
        private void AddPlot(ScatterPlot plot)
        {
            if (scGraph.InvokeRequired)
            {
                scGraph.Invoke(new AddPlotCallback(this.AddPlot), new object[] { plot });
            }
            else
            {
                scGraph.Plots.Add(plot);
            }
        }

        delegate Node AddNodeCallback(Node node, SubForms.GraphUtil.PlotNodeValue value, ScatterPlot plot);
        private Node AddNode(Node node, SubForms.GraphUtil.PlotNodeValue value, ScatterPlot plot)
        {
            Node child = null;
            if (c1FlexGridLegend.InvokeRequired)
            {
                c1FlexGridLegend.Invoke(new AddNodeCallback(this.AddNode), new object[] { node, value, plot });
            }
            else
            {
                // Leaf rows use the Fixed style and keep their ScatterPlot in UserData, which is
                // how root rows (file info) and plot rows are told apart.
                child = node.AddNode(NodeTypeEnum.Leaf, value);
                child.Checked = CheckEnum.Checked;
                child.Row.Style = c1FlexGridLegend.Styles["Fixed"];
                child.Row.UserData = plot;
            }
            return child;
        }

        private Node AddNodeII(Node node, SubForms.GraphUtil.PlotNodeValue value, ScatterPlot plot)
        {
            Node child = null;

            // Invoke runs the lambda synchronously on the grid's thread, so child is set before it
            // is returned.
            c1FlexGridLegend.Invoke(new MethodInvoker(() =>
            {
                child = node.AddNode(NodeTypeEnum.Leaf, value);
                child.Checked = CheckEnum.Checked;
                child.Row.Style = c1FlexGridLegend.Styles["Fixed"];
                child.Row.UserData = plot;
            }));

            return child;
        }

        delegate void GraphUpdateCallback(bool begin);
        private void GraphUpdate(bool begin)
        {
            if (scGraph.InvokeRequired)
            {
                scGraph.Invoke(new GraphUpdateCallback(this.GraphUpdate), new object[] { begin });
            }
            else
            {
                if (begin)
                {
                    scGraph.BeginUpdate();
                }
                else
                {
                    scGraph.EndUpdate();
                }
            }
        }

        private void GraphClear()
        {
           // Invoke is used even from the UI thread; there it simply runs the delegate directly.
           scGraph.Invoke(new MethodInvoker(() =>
            {
                scGraph.Plots.Clear();
            }));
        }

        private void ClearPlotNode(Node node)
        {
            // The count is taken first and the first child removed each time, because Nodes
            // shrinks with every removal.
            int loop = node.Nodes.Length;
            for (int jj = 0; jj < loop; jj++)
            {
                node.Nodes[0].RemoveNode();
            }
        }


        private void CollapsedNode(Node node)
        {
            c1FlexGridLegend.Invoke(new MethodInvoker(() =>
            {
                node.Collapsed = true;
            }));
        }

        private void C1FlexGridUpdate(bool begin)
        {
            c1FlexGridLegend.Invoke(new MethodInvoker(() =>
            {
                if (begin)
                {
                    c1FlexGridLegend.BeginUpdate();
                }
                else
                {
                    c1FlexGridLegend.EndUpdate();
                }
            }));
        }
        #endregion

        /// <summary>
        /// The order matters: X and Y ranges are set from the data first, then the charge and
        /// discharge pairs are widened to a shared range, and AdjustRangeNyquist runs last.
        /// </summary>
        private void AutoRange()
        {
            XAxesRegulateRangeMinMax();        
            YAxesRegulateRangeMinMax();

            // 충, 방전시 y축 range 조정
            AdjustRange();
            AdjustRangeNyquist();
        }

        /// <summary>
        /// 커서의 위치를 0번째 x,y값으로 이동시킴.
        /// </summary>
        private void MoveCursor()
        {
            // Move Cursor to 0th point.
            if (xyCursor.Visible)
            {
                // With no plots there is nothing to place the cursor on, so it is left where it
                // is.
                if (scGraph.Plots.Count > 0)
                {
                    SetCursor(scGraph.Plots[0], true);
                }
            }
        }
        /// <summary>
        /// ListBox선택 여부에 따라 graph에 표시
        /// </summary>
        private void DrawGraph()
        {
            // The legend index restarts at 0 on each redraw.
            _LegendIndex = 0;

            scGraph.BeginUpdate();
            this.c1FlexGridLegend.BeginUpdate();

            // All plots are removed and rebuilt from scratch, then the combo axes are applied
            // before any plot is added.
            scGraph.Plots.Clear();
            // combo에 선택된 축 적용하기.
            ApplyComboToAxes();
            // checked == true 이상에 대해서만 plot추가.
            foreach (Node node in c1FlexGridLegend.Nodes)
            {
                // Only checked root rows are drawn; unchecked files keep their data but get no
                // plot.
                if (node.Checked == CheckEnum.Checked)
                {
                    DrawPlot(node);
                }
            }

            //** 시간에 따른 range 조정 ie x 변수가 시간에 대한 것이면
            AutoRange();

            MoveCursor();

            this.c1FlexGridLegend.EndUpdate();
            scGraph.EndUpdate();
        }
        private void XAxesRegulateRangeMinMax()
        {
            try
            {
                scGraph.XAxes[0].Mode = AxisMode.AutoScaleLoose; // Graph가 양의 기울기를 가질 때 Auto mode 설정 시 Graph의 EndTime 기준으로 X축 설정

                C.AxisFormat t_xAxis = (C.AxisFormat)(this.tscbXAxis.SelectedItem);
                // For these axis names the X axis stays in loose autoscale and no range is
                // computed.
                if (t_xAxis.Name[0] == "Test time" || t_xAxis.Name[0] == "Step time" || t_xAxis.Name[0] == "Cycle time" ||
                    t_xAxis.Name[0] == "LogI" || t_xAxis.Name[0] == "Log(Frequency)" || t_xAxis.Name[0] == "Log|Z|" || t_xAxis.Name[0] == "Log|Y|" ||
                    t_xAxis.Name[0] == "Time" || t_xAxis.Name[0] == "|Q|")
                {
                    scGraph.XAxes[0].Mode = AxisMode.AutoScaleLoose; // Graph가 양의 기울기를 가질 때 Auto mode 설정 시 Graph의 EndTime 기준으로 X축 설정
                    return;
                }

                // For any other axis the range is fixed and computed from the data below.
                scGraph.XAxes[0].Mode = AxisMode.Fixed;

                Dictionary<XAxis, List<double>> xAxesDictionary;
                System.Collections.IDictionaryEnumerator ide;
                int jj;
                List<double> old;
                XAxis axis;
                double min, max;

                xAxesDictionary = new Dictionary<XAxis, List<double>>();
                // X data of all visible plots sharing an X axis is pooled, for example plots with
                // x from 0 to 5 and 2 to 8 on one axis give that axis a range over 0 to 8, widened
                // by _graphRangeMargin in GetRange.
                for (jj = 0; jj < scGraph.Plots.Count; jj++)
                {
                    if (scGraph.Plots[jj].Visible)
                    {
                        if (!xAxesDictionary.ContainsKey(scGraph.Plots[jj].XAxis))
                        {
                            old = new List<double>();
                            old.AddRange(((ScatterPlot)scGraph.Plots[jj]).GetXData());
                            xAxesDictionary.Add(scGraph.Plots[jj].XAxis, old);
                        }
                        else
                            xAxesDictionary[scGraph.Plots[jj].XAxis].AddRange(((ScatterPlot)scGraph.Plots[jj]).GetXData());
                    }
                }

                ide = xAxesDictionary.GetEnumerator();
                while (ide.MoveNext())
                {
                    axis = (XAxis)ide.Key;
                    // Any exception, such as a plot that is not a ScatterPlot, is swallowed and
                    // leaves the axes as they were set up to that point.
                    CommonLib.CoMath.GetRange(((List<double>)ide.Value).ToArray(), _graphRangeMargin, out min, out max);
                    axis.Range = new Range(min, max);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// y축 update
        /// </summary>
        private void YAxesRegulateRangeMinMax()
        {
            try
            {
                Dictionary<YAxis, List<double>> yAxesDictionary;
                System.Collections.IDictionaryEnumerator ide;
                int jj;
                List<double> old;
                YAxis yAxis;
                List<double> yAxisData;
                double min, max;

                yAxesDictionary = new Dictionary<YAxis, List<double>>();
                for (jj = 0; jj < scGraph.Plots.Count; jj++)
                {
                    if (scGraph.Plots[jj].Visible)
                    {
                        if (!yAxesDictionary.ContainsKey(((ScatterPlot)scGraph.Plots[jj]).YAxis))
                        {
                            old = new List<double>();
                            old.AddRange(((ScatterPlot)scGraph.Plots[jj]).GetYData());
                            yAxesDictionary.Add(((ScatterPlot)scGraph.Plots[jj]).YAxis, old);
                        }
                        else
                            yAxesDictionary[((ScatterPlot)scGraph.Plots[jj]).YAxis].AddRange(((ScatterPlot)scGraph.Plots[jj]).GetYData());
                    }
                }

                ide = yAxesDictionary.GetEnumerator();
                while (ide.MoveNext())
                {
                    yAxis = (YAxis)ide.Key;
                    yAxisData = (List<double>)ide.Value;
                    // Logarithmic Y axes are put in loose autoscale; only linear axes get a range
                    // computed from the pooled data.
                    if (yAxis.ScaleType == ScaleType.Logarithmic)
                    {   /* set auto for log scale */
                        yAxis.Mode = AxisMode.AutoScaleLoose;
                    }
                    else
                    {
                        CommonLib.CoMath.GetRange(yAxisData.ToArray(), _graphRangeMargin, out min, out max);
                        yAxis.Range = new Range(min, max);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 축 range 일치시키기.
        /// </summary>
        private void AdjustRange()
        {
            AdjustRangeItem("Ch Q", "Dch Q");
            AdjustRangeItem("Ch Q_s", "Dch Q_s");
            AdjustRangeItem("Ch Q_d", "Dch Q_d");
            AdjustRangeItem("Ch Wh", "Dch Wh");
            AdjustRangeItem("Ch Wh_s", "Dch Wh_s");
            AdjustRangeItem("Ch Wh_d", "Dch Wh_d");
            AdjustRangeItem("Ch P", "Dch P");
            AdjustRangeItem("Ch P_s", "Dch P_s");
            AdjustRangeItem("Ch P_d", "Dch P_d");
        }

        /// <summary>
        /// 하나의 항목, 두개의 candidates
        /// </summary>
        private void AdjustRangeItem(string name1, string name2)
        {
            // Each pair names a charge and a discharge quantity; when both are on Y axes, those
            // axes are given one shared range.
            if (IsContainAxisFormat(name1, name2))
            {
                // t holds scGraph.YAxes indices; with fewer than two matches there is nothing to
                // align.
                List<int> t = GetContainAxisFormatIndex(name1, name2);
                if (t.Count > 1)
                {
                    double max,min;
                    max = scGraph.YAxes[t[0]].Range.Maximum;
                    min = scGraph.YAxes[t[0]].Range.Minimum;

                    // The range is the union over all matched axes, for example 0 to 10 and -3 to
                    // 7 both become -3 to 10.
                    for (int i = 0; i < t.Count; i++)
                    {
                        max = Math.Max(max, scGraph.YAxes[t[i]].Range.Maximum);
                        min = Math.Min(min, scGraph.YAxes[t[i]].Range.Minimum);
                    }
                   
                    for (int i = 0; i < t.Count; i++)
                    {
                        scGraph.YAxes[t[i]].Range = new Range(min, max);
                    }
                }
            }
        }
        #endregion
    }
}
