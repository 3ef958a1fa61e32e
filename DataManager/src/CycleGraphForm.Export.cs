/*
 * Exports the files plotted in the cycle graph legend to delimited text or to an Excel workbook,
 * doing the conversion on a BackgroundWorker so the form stays responsive. The ASCII button asks
 * which legend nodes to export and where to save them, disables both toolstrips, and starts the
 * worker with an argument array that bgWorkerConvText_DoWork unpacks by position. Both worker
 * methods report progress in tenths of a percent, with a {message, file count, file index} state
 * array that bgWorkerConvText_ProgressChanged turns into label and bar values. Both finish with a
 * {progress, message, path} result, which the text path's completed handler uses to restore the
 * toolstrips and offer to open the output. The Excel path builds an Open XML workbook with one
 * information sheet per file and as many data sheets as the row limit requires, using the cell and
 * row helpers at the end.
 */
using C1.Win.C1FlexGrid;
using DataManager.Properties;
using DataManager.SubForm;
using DataManager.CommClass;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WbcsData;
using WbcsFile.Data;
using CommonLib;
using System.Diagnostics;
using System.ComponentModel;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;

namespace DataManager {
    public partial class CycleGraphForm : Form {

        #region ASCII 버튼 클릭
        /// <summary>
        /// Runs on the UI thread and only gathers choices; nothing starts if the node dialog is not
        /// confirmed with OK, if no node is checked, or if the save dialog is cancelled.
        /// </summary>
        private void tsbtnSaveAsTextFile_Click(object sender, EventArgs e) {
            //그래프에 출력된 파일중에서 기록할 Node를 지정한다
            GraphDataConvTextForm form = new GraphDataConvTextForm(c1FlexGridLegend.Nodes, _LangIdx);

            // 데이터 변환을 위한 화면을 띄우고...
            if (form.ShowDialog() == DialogResult.OK && form.CheckedNodeList.Count > 0) {
                //저장된 변환 설정을 가져온다
                _dataConvSet = GblSet._dataConvSet;

                // Only the comma delimiter gets the csv extension; every other delimiter gets txt.
                string ext = form.Delimiter == DataFile.eDelimiter.COMMA ? "csv" : "txt";

                //파일 저장 다이얼로그 보여주고...
                SaveFileDialog sd = new SaveFileDialog();
                sd.Title = Resources.Save_Ascii_File;
                // The default name is merged from the header file names of the checked nodes.
                sd.FileName = CoFile.GetMergedFileName(GetNodeFileList(form.CheckedNodeList), "");
                // {0} appears twice so the label and the pattern match; with ext "csv" this gives
                // "<Ascii_File text> (*.csv)|*.csv".
                sd.Filter = string.Format("{1} (*.{0})|*.{0}", ext, Resources.Ascii_File);
                sd.DefaultExt = ext;

                if (sd.ShowDialog() == DialogResult.OK) {
                    //Toolstrip 사용불가
                    toolStrip_Top.Enabled = false;
                    toolStrip_Bottom.Enabled = false;
                    //Progressbar 초기화 및 콜백처리
                    ribbonLabel2.Visible = true;
                    ribbonProgressBar1.Visible = true;

                    BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                    bw.DoWork += new DoWorkEventHandler(bgWorkerConvText_DoWork);
                    bw.ProgressChanged += new ProgressChangedEventHandler(bgWorkerConvText_ProgressChanged);
                    bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorkerConvText_RunWorkerCompleted);
                    // The array order is a contract with bgWorkerConvText_DoWork: [0] graph-only
                    // flag, [1] checked nodes, [2] delimiter, [3] output path, [4] column headers.
                    bw.RunWorkerAsync(new object[] { form.GraphOnly, form.CheckedNodeList, form.Delimiter, sd.FileName, GetColumns(true, _Pad) });
                }
            }
        }

        /// <summary>
        /// Every node's Row.UserData must be a FileNodeInfor, or the cast throws; an empty node
        /// list gives an empty name list.
        /// </summary>
        List<string> GetNodeFileList(List<Node> nodeList) {
            List<string> list = new List<string>();
            foreach (Node node in nodeList) {
                DataHeaderValues ui = ((FileNodeInfor)node.Row.UserData).DataHeaderValue;
                list.Add(ui.FileName);
            }
            return list;
        }

        /// <summary>
        /// Runs on the worker thread and writes every checked file, in list order, into one output
        /// file. Each early exit closes the writer and sets a result of progress, message and
        /// output path.
        /// </summary>
        void bgWorkerConvText_DoWork(object sender, DoWorkEventArgs e) {
            BackgroundWorker bw = (BackgroundWorker)sender;
            object[] ap = (object[])e.Argument;
            bool graphOnly = (bool)ap[0];
            List<Node> nodeList = (List<Node>)ap[1];
            DataFile.eDelimiter delimiter = (DataFile.eDelimiter)ap[2];
            string fileName = (string)ap[3];
            string[] columns = (string[])ap[4];

            // One writer serves both paths, fixed to the natural-number format and the configured
            // unit.
            DataFileTextWriter dfw = new DataFileTextWriter(_dataConvSet.UnitC, DataFile.eDataFormat.naturalNumber);

            int nFileCnt = nodeList.Count;
            string errmsg;

            int nFileIndex = 0;
            int nProg = 0;
            int iOld = 0;

            // A create failure sets progress 0 and returns before any progress has been reported.
            if (!dfw.Create(fileName, delimiter, out errmsg)) {
                e.Result = new object[] { 0, Resources.File_creation_failed, fileName };
                dfw.Close();
                return;
            }
            bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });

            UnitReportGeneralData urgd = default(UnitReportGeneralData);
            UnitReportCycleData urcd = default(UnitReportCycleData);
            // Per file, progress restarts at 0 while the file index advances, so the bar shows
            // progress within the current file and the label shows which file, e.g. (2/3).
            for (int nIndex = 0; nIndex < nodeList.Count; nIndex++) {
                nFileIndex++;
                nProg = iOld = 0;
                bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });

                // Cancellation is checked here once per file; inside a file, only the raw-data
                // loop checks it again.
                if (bw.CancellationPending) {
                    e.Result = new object[] { nProg, Resources.User_Stop, fileName };
                    dfw.Close();
                    return;
                }

                FileNodeInfor fn = (FileNodeInfor)nodeList[nIndex].Row.UserData;
                var filePath = fn.FileName;
                var headerValues = fn.DataHeaderValue;
                var graphData = fn.MakeGraphData;
                // The format must be set before GetColLine and GetLineData produce text.
                graphData.SetFormat(DataFile.eDataFormat.naturalNumber, _dataConvSet.TimeFormat);

                // The graph-only path writes the points already held for the graph; the other path
                // reopens the source file and streams its records.
                if (graphOnly) {
                    //Padding 처리
                    for (int i = 0; i < columns.Length; i++)
                        columns[i] = MakeGraphData.SubStringWidthPad(columns[i], _Pad, ' ');
                    //컬럼 헤더 만들어 넣어 주고
                    dfw.ColumnCycle = columns;
                    dfw._ColCycleLine = graphData.GetColLine(_Pad);
                    //Header를 쓰고
                    if (!dfw.WriteHeader(DataFile.eDataFormat.naturalNumber, headerValues)) {
                        e.Result = new object[] { nProg, Resources.Write_failed, fileName };
                        dfw.Close();
                        return;
                    }
                    for (int i = 0; i < graphData.GraphDataXY.DataX.DataList.Count; i++) {
                        dfw.WriteData(graphData.GetLineData(i, _Pad));

                        //배경 Worker의 진행률을 갱신
                        nProg = (int)((double)i / (double)graphData.GraphDataXY.DataX.DataList.Count * 1000);
                        // Reporting only on change caps the cross-thread updates at about 1000 per
                        // file instead of one per point.
                        if (iOld != nProg) {
                            bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });
                            iOld = nProg;
                        }
                        // Sleep(0) gives up the rest of the time slice so other threads, including
                        // the UI, can run.
                        Thread.Sleep(0);
                    }
                } else {
                    int dataIndex = 0;

                    DataFileReader dataFileReader = new DataFileReader(_dataConvSet.UnitC);

                    if (!dataFileReader.Open(filePath)) {
                        e.Result = new object[] { nProg, Resources.Error_c_Open_failed, fileName };
                        dfw.Close();
                        return;
                    }

                    //Header를 쓰고
                    dfw.WriteHeader(dataFileReader.DataHeaderValues);
                    // Column 쓰고
                    if (dfw.WriteColumn(DataFile.eDataFormat.naturalNumber, _dataConvSet) != 0) {
                        e.Result = new object[] { nProg, Resources.Write_failed, fileName };
                        dfw.Close();
                        return;
                    }

                    while (true) {
                        // 강제 종료
                        if (bw.CancellationPending) {
                            e.Result = new object[] { nProg, Resources.User_Stop, fileName };
                            dfw.Close();
                            dataFileReader.Close();
                            return;
                        }

                        // urgd and urcd are passed by ref and refilled on each call; only the
                        // cycle record is written.
                        int rt2 = dataFileReader.ReadDatas(ref urgd, ref urcd, true);
                        // A result of -2 writes nothing, and dataIndex advances only for written
                        // rows, so the indices in each file run 0, 1, 2 without gaps.
                        if (rt2 != -2 && urcd != null)
                            dfw.WriteData(dataIndex++, urcd, _dataConvSet, delimiter, null);

                        // Progress follows the byte position: position 512 of length 2048 gives
                        // 250, or 25.0%.
                        nProg = (int)((double)dataFileReader.FilePosition / (double)dataFileReader.FileLength * 1000);
                        if (iOld != nProg) {
                            bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });
                            iOld = nProg;
                        }
                        // -1 stops the loop only after the record from the same call has been
                        // written and progress reported, so the final record is kept.
                        if (rt2 == -1)
                            break;
                        Thread.Sleep(0);
                    }
                    dataFileReader.Close();
                }
                // Runs after each file, whichever path produced it.
                dfw.WriteLine(2);
                Thread.Sleep(100);
            }
            dfw.Close();
            // This final report repeats the last per-file value after the writer is closed.
            bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });
            Thread.Sleep(100);

            // The 100 is not read by the completed handler, which uses only the message and the
            // path.
            e.Result = new object[] { 100, Resources.Complete, fileName };
        }

        /// <summary>
        /// Runs on the UI thread; UserState is the [message, total count, current index] array
        /// passed to ReportProgress.
        /// </summary>
        void bgWorkerConvText_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            object[] ap = (object[])e.UserState;
            string fmt = (string)ap[0];
            int cnt = (int)ap[1];
            int idx = (int)ap[2];
            ribbonLabel1.Text = fmt;
            // A value of 250 shows "25.0% (2/3)", and integer division gives the bar 25.
            ribbonLabel2.Text = $"{e.ProgressPercentage / 10.0:F1}% ({idx}/{cnt})";
            ribbonProgressBar1.Value = e.ProgressPercentage / 10;
        }

        void bgWorkerConvText_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // When DoWork threw, reading e.Result would throw again, so a failure result with an
            // empty path is used instead.
            object[] ap = e.Error == null ? (object[])e.Result : new object[] { 0, Resources.Write_failed, string.Empty };
            ribbonLabel1.Text = (string)ap[1];
            ribbonLabel2.Visible = false;
            ribbonProgressBar1.Visible = false;
            toolStrip_Top.Enabled = true;
            toolStrip_Bottom.Enabled = true;
            string fileName = (string)ap[2];
            // An empty path or a file that was never created ends here without a prompt; a
            // cancelled export has already created its file, so the prompt still appears.
            if (!File.Exists(fileName)) return;
            DialogResult dr = MessageBox.Show(Resources.Msg_AsciiConvOk, _MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
                Process.Start(fileName);
        }
        #endregion

        #region EXCEL 변환
        /// <summary>
        /// Excel worker: argument [0] is not read here, [1] is the node list, [2] the output path
        /// and [3] the data column headers. Any exception in the body is caught and turned into a
        /// File_creation_failed result with an empty path.
        /// </summary>
        private void ConvToExcelForGraphData(object sender, DoWorkEventArgs e) {
            try {
                BackgroundWorker bw = (BackgroundWorker)sender;
                object[] ap = (object[])e.Argument;
                List<Node> nodeList = (List<Node>)ap[1];
                string fileName = (string)ap[2];
                string[] columns = (string[])ap[3];

                int nFileCnt = nodeList.Count;

                int nFileIndex = 0;
                int nProg = 0;
                int iOld = 0;
                // sheetId grows across every sheet of every file, so each sheet in the workbook
                // gets a unique id.
                uint sheetId = 1;
                string sheetName = string.Empty;


                //파일 생성
                using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(fileName, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook)) {
                    WorkbookPart workbookPart = spreadsheetDocument.AddWorkbookPart();
                    workbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                    Sheets shs = workbookPart.Workbook.AppendChild(new Sheets());
                    workbookPart.Workbook.Save();
                    bw.ReportProgress(iOld, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });

                    for (int nIndex = 0; nIndex < nodeList.Count; nIndex++) {
                        nFileIndex++;
                        nProg = iOld = 0;
                        bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });

                        FileNodeInfor fn = (FileNodeInfor)nodeList[nIndex].Row.UserData;
                        var headerValues = fn.DataHeaderValue;
                        var graphData = fn.MakeGraphData;

                        // Sheet names carry the file's 1-based position, e.g. "<Information>_1";
                        // its data sheets become "<Data>_1_1", "<Data>_1_2" and so on.
                        sheetName = $"{Resources.Information}_{nIndex + 1}";
                        #region ----- Writer Header (Worksheet 생성) -------------------------
                        WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                        worksheetPart.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();
                        // The Sheet entry links the new part through the relationship id from
                        // GetIdOfPart; a part without such an entry is not listed in the workbook.
                        Sheet sheet1 = new Sheet() {
                            Id = workbookPart.GetIdOfPart(worksheetPart),
                            SheetId = sheetId++,
                            Name = sheetName
                        };
                        shs.Append(sheet1);
                        SheetData sheetData = worksheetPart.Worksheet.AppendChild(new SheetData());

                        // The information sheet holds one header value per row in the first
                        // column.
                        WriteInfor(sheetData, Common.CreateInforArray(headerValues, DataFile.eDataFormat.naturalNumber));

                        worksheetPart.Worksheet.Save();
                        #endregion

                        // Cancellation is checked once per file, after its information sheet
                        // exists, so the workbook keeps every sheet finished up to that point.
                        if (bw.CancellationPending) {
                            // 마지막 저장에 사용된 WorksheetPart 저장한다.
                            worksheetPart.Worksheet.Save();
                            e.Result = new object[] { nProg, Resources.User_Stop, fileName };
                            return;
                        }

                        // Bcnt counts the rows in the current data sheet, starting at 1 for its
                        // column-header row; Bid numbers this file's data sheets.
                        int Bcnt = 1;
                        uint Bid = 1;
                        bool bNewSheet = true;

                        for (int i = 0; i < graphData.GraphDataXY.DataX.DataList.Count; i++) {
                            // A sheet is opened at the first point and after each limit hit; a
                            // file with no points gets no data sheet.
                            if (bNewSheet) {
                                sheetName = $"{Resources.Data}_{nIndex + 1}_{Bid++}";
                                worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                                worksheetPart.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();

                                sheet1 = new Sheet() {
                                    Id = workbookPart.GetIdOfPart(worksheetPart),
                                    SheetId = sheetId++,
                                    Name = sheetName
                                };
                                shs.Append(sheet1);

                                sheetData = worksheetPart.Worksheet.AppendChild(new SheetData());
                                //컬럼을 먼저 쓰고
                                WriteColumn(sheetData, columns);
                                bNewSheet = false;
                            }
                            //데이터 쓰고
                            WriteData(sheetData, graphData.GetLineData(i));

                            Bcnt++;
                            //배경 Worker의 진행률을 갱신
                            nProg = (int)((double)i / (double)graphData.GraphDataXY.DataX.DataList.Count * 1000);
                            if (iOld != nProg) {
                                bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });
                                iOld = nProg;
                            }

                            // With a limit of 5, Bcnt reaches 5 after the 4th data row, so that
                            // sheet holds the header plus 4 rows, and the next point opens
                            // "<Data>_1_2".
                            if (Bcnt >= Define.ExcelRowLimit) {
                                Bcnt = 1;
                                bNewSheet = true;
                                worksheetPart.Worksheet.Save();
                            }
                            Thread.Sleep(0);
                        }

                        // 마지막 저장에 사용된 WorksheetPart 저장
                        worksheetPart.Worksheet.Save();

                        Thread.Sleep(0);
                    }
                }
                bw.ReportProgress(nProg, new object[] { Resources.Converting_ddd, nodeList.Count, nFileIndex });

                Thread.Sleep(100);
                e.Result = new object[] { 100, Resources.Complete, fileName };
            } catch (Exception) {
                // The empty path makes the completed handler skip its file check and prompt.
                e.Result = new object[] { 100, Resources.File_creation_failed, string.Empty };
            }
        }


        #region Excel Function ---------------------------------------------------------
        /// <summary>
        /// Each string in infoArr becomes its own single-cell row.
        /// </summary>
        void WriteInfor(SheetData sd, string[] infoArr) {
            foreach (var data in infoArr) {
                Row r = new Row();
                r.Append(ConstructCell(data, CellValues.String));
                sd.AppendChild(r);
            }
        }

        /// <summary>
        /// The value is stored as cell text plus a type flag; for Number cells Excel parses that
        /// text, so it must be in a number form Excel can read.
        /// </summary>
        Cell ConstructCell(string value, CellValues dataType) {
            return new Cell() { CellValue = new CellValue(value), DataType = new DocumentFormat.OpenXml.EnumValue<CellValues>(dataType) };
        }

        #region -Write Column ----------------------------------------------------------
        /// <summary>
        /// Writes all names as string cells in one row, in array order.
        /// </summary>
        void WriteColumn(SheetData sd, string[] colList) {
            Row row = new Row();
            foreach (var data in colList) {
                row.Append(ConstructCell(data, CellValues.String));
            }
            sd.AppendChild(row);
        }
        #endregion

        #region -Write Data -----------------------------------------------------------
        /// <summary>
        /// Writes one record as 16 cells, times as total seconds (90 for a minute and a half), and
        /// CycleNo and StepNo plus 1 so that a stored 0 shows as 1; Range stays text.
        /// </summary>
        void WriteData(SheetData sheetdata, int dataIdx, UnitReportGeneralData urgd) {
            Row r = new Row();
            r.Append(ConstructCell(dataIdx.ToString(), CellValues.Number));
            r.Append(ConstructCell($"{urgd.TestTime.TotalSeconds}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.CycleNo + 1}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.CycleTime.TotalSeconds}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.StepNo + 1}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.StepTime.TotalSeconds}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Current}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Voltage}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Auxiliary}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Temperature}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Ocp}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Power}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.Load}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.AccQ}", CellValues.Number));
            r.Append(ConstructCell($"{urgd.AbsQ}", CellValues.Number));
            r.Append(ConstructCell(urgd.Range, CellValues.String));
            sheetdata.AppendChild(r);
        }

        /// <summary>
        /// Writes one cycle summary as 17 cells, with CycleNo shifted by 1 as in the record
        /// overload.
        /// </summary>
        void WriteData(SheetData sheetdata, int dataIdx, UnitReportCycleData urcd) {
            Row r = new Row();
            r.Append(ConstructCell(dataIdx.ToString(), CellValues.Number));
            r.Append(ConstructCell($"{urcd.CycleNo + 1}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.ChgQ}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.DChgQ}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.AccQ}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.ChgEgy}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.DChgEgy}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.AccEgy}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.CoulEff}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.EgyEff}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.MaxV}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.ChgLastV}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.DChgLastV}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.ChgQs}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.DChgQs}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.ChgQ_Q0}", CellValues.Number));
            r.Append(ConstructCell($"{urcd.DchgQ_Q0}", CellValues.Number));
            sheetdata.AppendChild(r);
        }

        /// <summary>
        /// Every cell is typed Number, whatever text the array holds.
        /// </summary>
        void WriteData(SheetData sheetdata, string[] dataArr) {
            Row r = new Row();
            foreach (var value in dataArr)
                r.Append(ConstructCell(value, CellValues.Number));
            sheetdata.AppendChild(r);
        }
        #endregion
        #endregion
        #endregion EXCEL 변환 끝
    }
}
