/*
 * Streams report data into an .xlsx package with the Open XML SDK. Write creates the workbook and
 * saves a two-format stylesheet. Then, for each UnitToExcelDataInfor, it adds an information sheet
 * and one or more data sheets through AddSheet, which opens an OpenXmlWriter on a new worksheet
 * part and lets a lambda write the rows. Text cells go through one OpenXmlWriterHelper, and
 * SaveSharedStringTable runs once after the last sheet. A cancelled flag captured by the lambdas
 * ends the row loop, the sheet loop and the file loop together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DataManager.Properties;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using WbcsFile.Data;

namespace DataManager.CommClass
{
    /// <summary>
    /// The .xlsx writer of the export tools. For each data file it writes an information sheet
    /// (UnitToExcelDataInfor.GetInforArray) and data sheets (UnitToExcelDataInfor.GenerateData)
    /// with a title row; a data sheet takes at most Define.ExcelRowLimit rows, and the rest go to
    /// the next one. A cancelled worker stops the writing and leaves a valid file with the rows
    /// written so far.
    /// </summary>
    public class DataFileToExcel
    {
        /// <summary>
        /// Cast to int these are 0, 1 and 2, the same indexes ConvFactor.SetDstFile maps to _DC,
        /// _CYC and _EIS.
        /// </summary>
        public enum eDataType
        {
            GENERAL = 0, CYCLE = 1, EIS = 2
        }

        /// <summary>
        /// This is an index into the CellFormats built by CreateStylesheet, where entry 1 applies
        /// the bold font, so the two must change together.
        /// </summary>
        private const uint STYLE_TITLE = 1;

        private readonly DataConvSet _DataConvSet;
        private readonly eDataType _DataType;
        /// <summary>
        /// One entry per data file; more than one entry makes Write add _1, _2, ... to every sheet
        /// name.
        /// </summary>
        private readonly List<UnitToExcelDataInfor> _Infors;

        /// <summary>
        /// Wraps a single file in a one-item list, so its sheet names get no suffix.
        /// </summary>
        public DataFileToExcel(DataConvSet dataConvSet, eDataType dataType, DataHeaderValues dhv, List<object> dataList)
            : this(dataConvSet, dataType, new List<UnitToExcelDataInfor> { new UnitToExcelDataInfor(dhv, dataList) })
        {
        }

        public DataFileToExcel(DataConvSet dataConvSet, eDataType dataType, List<UnitToExcelDataInfor> infors)
        {
            _DataConvSet = dataConvSet;
            _DataType = dataType;
            _Infors = infors;
        }

        /// <summary>
        /// One data file: sheets Information, Data_1, Data_2, ... Progress goes into status.
        /// </summary>
        public void Run(string file, BackgroundWorker worker, StatusString status)
        {
            // Suffixes depend only on how many infors the constructor got, not on whether Run or
            // RunMulti is called.
            Write(file, worker, status);
        }

        /// <summary>
        /// Several data files in one workbook: the sheets of file n carry the suffix _n.
        /// </summary>
        public void RunMulti(string file, BackgroundWorker worker)
        {
            // A null status turns off the progress updates and the stop status, but cancellation
            // still ends the writing.
            Write(file, worker, null);
        }

        private void Write(string file, BackgroundWorker worker, StatusString status)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wbp = doc.AddWorkbookPart();
                wbp.Workbook = new Workbook();
                WorkbookStylesPart stylesPart = wbp.AddNewPart<WorkbookStylesPart>();
                stylesPart.Stylesheet = CreateStylesheet();
                stylesPart.Stylesheet.Save();
                Sheets sheets = wbp.Workbook.AppendChild(new Sheets());
                WriteLargeExcelFileEfficiently.OpenXmlWriterHelper helper = new WriteLargeExcelFileEfficiently.OpenXmlWriterHelper();

                // Set inside the data-sheet lambda and tested by both outer loops, so once it is
                // set no further sheet or file is started.
                bool cancelled = false;
                for (int f = 0; f < _Infors.Count && !cancelled; f++)
                {
                    UnitToExcelDataInfor infor = _Infors[f];
                    // The second of several files gets "_2", so its first data sheet is named
                    // Resources.Data followed by "_1_2".
                    string suffix = _Infors.Count > 1 ? "_" + (f + 1) : string.Empty;
                    string[] infoArr = infor.GetInforArray(_DataType);
                    AddSheet(wbp, sheets, Resources.Information + suffix, w =>
                    {
                        foreach (string line in infoArr)
                        {
                            w.WriteStartElement(new Row());
                            helper.WriteCellValueSax(w, line, CellValues.SharedString);
                            w.WriteEndElement();
                        }
                    });

                    // Fills RowcolData for this file from the settings, so it must run before
                    // RowcolData is read below.
                    infor.GenerateData(_DataConvSet, _DataType);
                    string[] titles = GetTitles();
                    string[,] data = infor.RowcolData;
                    int rows = data.GetLength(0), cols = data.GetLength(1);
                    int start = 0, part = 1;
                    // The do-while always writes at least one data sheet, so a file with no rows
                    // still gets a sheet holding only the title row. With rows equal to the limit
                    // plus 1, Data_1 takes limit rows and Data_2 takes the last one; the title row
                    // comes on top of each.
                    do
                    {
                        int end = Math.Min(rows, start + Define.ExcelRowLimit);
                        AddSheet(wbp, sheets, string.Format("{0}_{1}{2}", Resources.Data, part++, suffix), w =>
                        {
                            w.WriteStartElement(new Row());
                            for (int c = 0; c < cols; c++)
                                helper.WriteCellValueSax(w, titles[c % titles.Length], CellValues.SharedString, STYLE_TITLE);
                            w.WriteEndElement();
                            for (int r = start; r < end; r++)
                            {
                                // Checked before each row is written. Breaking leaves the lambda,
                                // and AddSheet still closes SheetData and Worksheet, so the saved
                                // file stays valid.
                                if (worker != null && worker.CancellationPending)
                                {
                                    cancelled = true;
                                    if (status != null)
                                        status.SetStatus(status.Value, status.Value, eConvStatus.USERSTOPSAVED_II);
                                    break;
                                }
                                w.WriteStartElement(new Row());
                                for (int c = 0; c < cols; c++)
                                    WriteValue(w, helper, data[r, c]);
                                w.WriteEndElement();
                                // r counts across all data sheets of this file, so the percentage
                                // covers the whole file. With 5000 rows, r = 1000 gives 1001 * 100
                                // / 5000 = 20.02, shown as 20, and the last row reports 100.
                                if (status != null && rows > 0 && (r % 1000 == 0 || r == rows - 1))
                                {
                                    double pct = (r + 1) * 100.0 / rows;
                                    status.SetStatus((int)pct, pct, eConvStatus.CONVERTING_II);
                                }
                            }
                        });
                        start = end;
                    }
                    while (start < rows && !cancelled);
                }

                helper.SaveSharedStringTable(wbp);
                wbp.Workbook.Save();
            }
        }

        private string[] GetTitles()
        {
            // Any type other than GENERAL and CYCLE gets the impedance titles.
            string[] titles = _DataType == eDataType.GENERAL ? _DataConvSet.GetEnabledGenDataColArr()
                : _DataType == eDataType.CYCLE ? _DataConvSet.GetEnabledCycDataColArr() : _DataConvSet.GetEnabledEisDataColArr();
            return titles;
        }

        /// <summary>
        /// A value that reads as a number is written as one; times as text, ranges and the like
        /// stay text. Empty cells (a short cycle block) are left out.
        /// </summary>
        private static void WriteValue(OpenXmlWriter w, WriteLargeExcelFileEfficiently.OpenXmlWriterHelper helper, string value)
        {
            double d;
            // A null still writes an empty Cell, so the row keeps one cell per column.
            if (value == null)
                w.WriteElement(new Cell());
            else if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) && !double.IsNaN(d) && !double.IsInfinity(d))
                helper.WriteCellValueSax(w, d.ToString("R", CultureInfo.InvariantCulture), CellValues.Number);
            else
                helper.WriteCellValueSax(w, value, CellValues.SharedString);
        }

        private static void AddSheet(WorkbookPart wbp, Sheets sheets, string name, Action<OpenXmlWriter> writeRows)
        {
            WorksheetPart wsp = wbp.AddNewPart<WorksheetPart>();
            // The count is read before Append, so sheets are numbered 1, 2, 3 in the order they
            // are added.
            sheets.Append(new Sheet { Id = wbp.GetIdOfPart(wsp), SheetId = (uint)sheets.ChildElements.Count + 1, Name = name });
            // writeRows must close every element it opens, so that the two end calls below match
            // Worksheet and SheetData.
            using (OpenXmlWriter w = OpenXmlWriter.Create(wsp))
            {
                w.WriteStartElement(new Worksheet());
                w.WriteStartElement(new SheetData());
                writeRows(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Style 0 is the default; style 1 is the bold title row.
        /// </summary>
        private static Stylesheet CreateStylesheet()
        {
            // The first two fills are the None and Gray125 entries that spreadsheet readers
            // expect. CellFormats positions are the style ids, so a new style must go at the end.
            return new Stylesheet(
                new Fonts(new Font(), new Font(new Bold())) { Count = 2 },
                new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }),
                          new Fill(new PatternFill { PatternType = PatternValues.Gray125 })) { Count = 2 },
                new Borders(new Border()) { Count = 1 },
                new CellStyleFormats(new CellFormat()) { Count = 1 },
                new CellFormats(new CellFormat(), new CellFormat { FontId = 1, ApplyFont = true }) { Count = 2 });
        }
    }
}
