/*
 * Exports EIS graph data for the selected grid nodes to an xlsx workbook with the Open XML SDK,
 * running as a BackgroundWorker DoWork handler. ConvToExcelForGraphData creates the workbook and,
 * for each node, adds an information sheet filled by WriteInfor. It then adds data sheets, each
 * starting with a title row from WriteColumn and followed by one row per point from the list-based
 * WriteData overload, opening a new sheet whenever the row counter reaches Define.ExcelRowLimit.
 * Progress is reported in thousandths per node, cancellation is checked once per node after its
 * information sheet, and the outcome goes into e.Result as progress, message and file name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DataManager.CommClass;
using System.Threading;
using NationalInstruments.UI;


using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using WbcsFile.Data;

using Point = System.Drawing.Point;
using Font = System.Drawing.Font;
using Line = NationalInstruments.UI.Line;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using WbcsData.Utility;
using Row = DocumentFormat.OpenXml.Spreadsheet.Row;

namespace DataManager
{
    public partial class EisGraphForm
    {
        #region ConvExcelEIS
        
        /// <summary>
        /// Builds one row of 23 cells from a unit EIS record: indices and their elapsed times
        /// (times through GetCellTimeSpanString with _TimeFormat), impedance values, DC/AC values,
        /// Eoc, temperature, three auxiliary channels and the setting. Aux must hold at least three
        /// elements, or indexing throws.
        /// </summary>
        private void WriteData(SheetData sheetdata, int dataIdx, WbcsFile.Data.SMData.UnitSMEisData used, DataFile.eFormat format = DataFile.eFormat.WBD)
        {
            string vdc = used.Vdc.ToString();
            string eoc = used.Eoc.ToString();

            // Temperature is rounded to two decimals using the current culture, so 25.456 is
            // written as "25.46".
            string temperature = string.Format("{0:F2}", used.Temperature);

            Row row = new Row();

            row.Append(ConstructCell(dataIdx.ToString(), CellValues.Number));
            row.Append(GetCellTimeSpanString(used.TestTime, _TimeFormat));
            // FileNo is written one-based, so a stored 0 appears as 1.
            row.Append(ConstructCell((used.FileNo + 1).ToString(), CellValues.Number));
            row.Append(GetCellTimeSpanString(used.FileTime, _TimeFormat));
            row.Append(ConstructCell(used.CycleNo.ToString(), CellValues.Number));
            row.Append(GetCellTimeSpanString(used.CycleTime, _TimeFormat));
            row.Append(ConstructCell(used.StepNo.ToString(), CellValues.Number));
            row.Append(GetCellTimeSpanString(used.StepTime, _TimeFormat));

            row.Append(ConstructCell(used.Frequency.ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Zre.ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Zim.ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Zmag.ToString(), CellValues.Number));
            row.Append(ConstructCell(used.ZPhase.ToString(), CellValues.Number));


            row.Append(ConstructCell(vdc, CellValues.Number));
            row.Append(ConstructCell(used.Idc.ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Vac.ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Iac.ToString(), CellValues.Number));

            row.Append(ConstructCell(eoc, CellValues.Number));
            row.Append(ConstructCell(temperature, CellValues.Number));

            row.Append(ConstructCell(used.Aux[0].ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Aux[1].ToString(), CellValues.Number));
            row.Append(ConstructCell(used.Aux[2].ToString(), CellValues.Number));

            // Setting is the only cell written as text; every other cell in this row is typed
            // Number.
            row.Append(ConstructCell(used.Setting.ToString(), CellValues.String));

            sheetdata.AppendChild(row);
        }


        /// <summary>
        /// Writes each string as a Number cell, whatever its content.
        /// </summary>
        private void WriteData(SheetData sheetdata, string[] dataArr)
        {
            Row row = new Row();

            foreach (var str in dataArr)
            {
                row.Append(ConstructCell(str, CellValues.Number));
            }
            sheetdata.AppendChild(row);
        }

        /// <summary>
        /// Each cell takes its own type from DataTypeString.Type, which is passed to ConstructCell
        /// together with Number.
        /// </summary>
        private void WriteData(SheetData sheetdata, List<DataTypeString> datalist)
        {
            Row row = new Row();

            foreach (DataTypeString data in datalist)
            {
                row.Append(ConstructCell(data.Data, CellValues.Number, data.Type));
            }

            sheetdata.AppendChild(row);
        }

        /// <summary>
        /// e.Argument is an object array: index 1 holds the selected nodes, index 2 the target path
        /// and index 3 the column titles. Index 0 is not read here.
        /// </summary>
        private void ConvToExcelForGraphData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker Bgw = (BackgroundWorker)sender;

                object[] args = (object[])e.Argument;
                List<C1.Win.C1FlexGrid.Node> selNodeList = (List<C1.Win.C1FlexGrid.Node>)args[1];
                string saveFileName = (string)args[2];
                string[] TitleArr = (string[])args[3];

                int cnt = selNodeList.Count;

                int totIdx = 0;
                int lastPer = 0;
                int p = 0;
                // uSheetID is shared by the information and data sheets of every node, so each
                // SheetId in the workbook is unique, starting at 1.
                uint uSheetID = 1;

                string sheetName = string.Empty;



                // Create a spreadsheet document by supplying the filepath.
                // By default, AutoSave = true, Editable = true, and Type = xlsx.
                using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(saveFileName, SpreadsheetDocumentType.Workbook))
                {
                    #region Create (Header)
                    // Add a WorkbookPart to the document.

                    WorkbookPart workbookpart = spreadsheetDocument.AddWorkbookPart();
                    workbookpart.Workbook = new Workbook();
                    Sheets sheets = workbookpart.Workbook.AppendChild<Sheets>(new Sheets());
                    // The Sheets collection has to exist before any Sheet entries are appended to
                    // it in the loop below.
                    workbookpart.Workbook.Save();
                    #endregion
                    #region For using openxml, create sheets after create Sheets

                    p = 0;
                    // The first report carries totIdx 0, before any node has started.
                    Bgw.ReportProgress(p, new object[] { DataManager.Properties.Resources.Converting_ddd, selNodeList.Count, totIdx });

                    for (int LoopCount = 0; LoopCount < selNodeList.Count; LoopCount++)
                    {
                        totIdx++;
                        // Progress restarts at 0 for each node; p is measured in thousandths of
                        // that node's points.
                        p = lastPer = 0;

                        Bgw.ReportProgress(p, new object[] { DataManager.Properties.Resources.Converting_ddd, selNodeList.Count, totIdx });

                        // Row.UserData must be a FileNodeInfor; any other value makes the cast
                        // throw, which the outer catch turns into the failure result.
                        FileNodeInfor nodeInfor = (FileNodeInfor)selNodeList[LoopCount].Row.UserData;

                        DataHeaderValues HeaderValues = nodeInfor.DataHeaderValue;
                        MakeGraphData makeGraphData = nodeInfor.MakeGraphData;

                        // The information sheet is named from the resource text plus the one-based
                        // node number, for example "_3" for the third node.
                        sheetName = string.Format("{0}_{1}", DataManager.Properties.Resources.Information, LoopCount + 1);
                        // Add a WorksheetPart to the WorkbookPart.
                        WorksheetPart newWorksheetPart = workbookpart.AddNewPart<WorksheetPart>();
                        newWorksheetPart.Worksheet = new Worksheet();

                        // Append a new worksheet and associate it with the workbook.
                        Sheet sheet = new Sheet()
                        {
                            Id = workbookpart.GetIdOfPart(newWorksheetPart),
                            SheetId = uSheetID++,
                            Name = sheetName
                        };

                        sheets.Append(sheet);

                        SheetData sheetdata = newWorksheetPart.Worksheet.AppendChild<SheetData>(new SheetData());

                        #region Make Infor Cell
                        string[] InforArray = Common.CreateInforArray(HeaderValues,DataFile.eDataFormat.GRAPH_ONLY);

                        WriteInfor(sheetdata, InforArray);

                        #endregion

                        // Save the new worksheet.
                        newWorksheetPart.Worksheet.Save();

                        #region Make Data Cell
                        if (Bgw.CancellationPending == true)
                        {
                            // Save the new worksheet.

                            newWorksheetPart.Worksheet.Save();
                            // On cancel, the result keeps the current p and the user-stop message.
                            // Returning inside the using block disposes the document with the
                            // sheets written so far.
                            e.Result = new object[] { p, DataManager.Properties.Resources.User_Stop, saveFileName };
                            return;
                        }

                        int dataCount = 1;

                        // Data sheets are numbered per node from 1, so the third data sheet of the
                        // second node gets the suffix "_2_3".
                        uint uShettID = 1;
                        bool isNew = true;


                        // If DataX holds no points, no data sheet is created for the node, and the
                        // Save after the loop saves the information sheet again.
                        for (int dataidx = 0; dataidx < makeGraphData.GraphDataXY.DataX.DataList.Count; dataidx++)
                        {
                            if (isNew)
                            {
                                sheetName = string.Format("{0}_{1}_{2}", DataManager.Properties.Resources.Data, LoopCount + 1, uShettID++);

                                // Add a WorksheetPart to the WorkbookPart.
                                newWorksheetPart = workbookpart.AddNewPart<WorksheetPart>();
                                newWorksheetPart.Worksheet = new Worksheet();

                                // Append a new worksheet and associate it with the workbook.
                                var newsheet = new Sheet()
                                {
                                    Id = workbookpart.GetIdOfPart(newWorksheetPart),
                                    SheetId = uSheetID++,
                                    Name = sheetName
                                };

                                sheets.Append(newsheet);

                                sheetdata = newWorksheetPart.Worksheet.AppendChild<SheetData>(new SheetData());

                                WriteColumn(sheetdata, TitleArr);
                                isNew = false;
                            }

                            WriteData(sheetdata,makeGraphData.GetTypeStringLineData(dataidx));

                            // dataCount starts at 1 for the title row. After k data rows it equals
                            // k+1, so with a limit of L the switch happens at k = L-1, and each
                            // sheet holds exactly L rows.
                            dataCount++;

                            // For example, point 250 of 1000 gives p = 250. The last point gives
                            // 999, so p never reaches 1000 inside the loop. A report is sent only
                            // when p changes.
                            p = (int)(((double)dataidx / makeGraphData.GraphDataXY.DataX.DataList.Count) * 1000);
                            if (lastPer != p)
                            {

                                Bgw.ReportProgress(p, new object[] { DataManager.Properties.Resources.Converting_ddd, selNodeList.Count, totIdx });

                                lastPer = p;
                            }

                            if (dataCount >= Define.ExcelRowLimit)
                            {
                                dataCount = 1;
                                isNew = true;

                                // The full sheet is saved here; the next iteration sees isNew and
                                // creates a fresh part and SheetData.
                                newWorksheetPart.Worksheet.Save();
                            }

                            // Yields the rest of the time slice to other threads on each point.
                            Thread.Sleep(0);
                        }

                        // Save the new worksheet.
                        newWorksheetPart.Worksheet.Save();

                        Thread.Sleep(0);

                        #endregion //Make Data Cell
                    }

                    #endregion

                }

                // This final report is sent after the document is disposed and reuses the last p.
                Bgw.ReportProgress(p, new object[] { DataManager.Properties.Resources.Converting_ddd, selNodeList.Count, totIdx });

                // The success result uses 100, unlike the thousandths used for progress.
                e.Result = new object[] { 100, DataManager.Properties.Resources.Complete, saveFileName };
            }
            catch (Exception)
            {
                // Any exception, including a failure to create the file, gives the failure message
                // with an empty file name.
                e.Result = new object[] { 100, DataManager.Properties.Resources.File_creation_failed, string.Empty };
            }
        }
        #endregion //ConvExcel
    
    }
}
