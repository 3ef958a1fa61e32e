/*
 * Runs in a background worker. It reads the EIS records from each selected data file, groups them
 * per file with that file's header values, and passes the whole set to DataFileToExcel to write
 * one XLSX workbook. Progress goes out through ReportProgress as a per-mille value plus a status
 * text, the file count and the current file number. The outcome goes back through e.Result as a
 * three-item array of progress, message and output name. CreateStylesheet builds a spreadsheet
 * style table whose cell formats are addressed by position, so the order in which it appends them
 * is part of its contract.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using WbcsFile.Data; 
using WbcsFile.Data.MSData; 
using WbcsFile.Data.SMData; 
using WbcsData;
using WbcsFile;
using CommonLib;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using C1.C1Excel; 

using DataManager.CommClass;
using CellStyle = DocumentFormat.OpenXml.Spreadsheet.CellStyle;
#endregion


namespace DataManager
{
    public partial class EisGraphForm : Form
    {
        /// <summary>
        /// DoWork handler. e.Argument must be an object array with the node list at index 1, the
        /// output path at index 2 and a string array at index 3. Every exit sets e.Result to {
        /// progress, message, path }, and the path is only non-empty on success.
        /// </summary>
        private void ConvToExcelForFileData(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int FileDataCount; 
            string[] sFilter; 
            object[] arguments;
            System.ComponentModel.BackgroundWorker worker;
            List<Node> list; 
            string xlsName; 

            try
            {
                // Obter os dados do processamento usando sender.
                worker = (System.ComponentModel.BackgroundWorker)sender;
                // A wrong argument shape throws here and ends in the catch below as a creation
                // failure.
                arguments = (object[])e.Argument;

                // coloque esses dados que recebemos nas suas respectivas variáveis.
                list = (List<Node>)arguments[1];
                xlsName = (string)arguments[2];
                sFilter = (string[])arguments[3];
                FileDataCount = list.Count; 

                int nCount = 0;
                int nFileCount = 0;
                int idx = 0; 
                int cnt;
                int lastprocessingRate = 0;

                // The first report carries 0 progress and file number 0, before any file is
                // opened.
                worker.ReportProgress(nCount, new object[3] { Properties.Resources.Converting_ddd, list.Count, nFileCount });

                // Holds one entry per file in list order. The entries are handed over together to
                // the writer only after every file has been read.
                List<UnitToExcelDataInfor> unitdataList = new List<UnitToExcelDataInfor>();
                for (cnt = 0; cnt < list.Count; cnt++)
                {
                    List<object> unitdataList2 = new List<object>();
                    ++nFileCount;
                    // The progress value restarts from zero for each file, so the bar shows
                    // progress within the current file, not across the whole batch.
                    nCount = lastprocessingRate = 0;
                    worker.ReportProgress(nCount, new object[3] { Properties.Resources.Reading_ddd, list.Count, nFileCount });

                    // Each node's row must carry a FileNodeInfor in UserData, or the cast throws
                    // and the whole conversion fails.
                    FileNodeInfor fileNodeInfor = (FileNodeInfor)(list[cnt].Row).UserData;
                    string filename = fileNodeInfor.FileName;
                    DataHeaderValues dataHeaderValue = fileNodeInfor.DataHeaderValue;

                    // Verificar se o usuário quer interromper o processamento.
                    if (worker.CancellationPending)
                    {
                        e.Result = new object[3] { nCount, Properties.Resources.User_Stop, string.Empty };
                        return;
                    }
                                        
                    idx = 1;

                    // The reader converts temperatures using the unit taken from the current
                    // conversion settings.
                    DataFileReader datafile = new DataFileReader(_dataConvSet.UnitC);  // Unit 설정에서 온도 단위 가져오기
                    // A file that fails to open stops the whole batch with no output, even if
                    // earlier files were read fine.
                    if (!datafile.Open(filename))
                    {
                        e.Result = new object[3] { nCount, Properties.Resources.Error_c_Open_failed, string.Empty };
                        return; 
                    }

                    while (true)
                    {
                        // Verificar se o usuário quer interromper o processamento.
                        if (worker.CancellationPending)
                        {
                            datafile.Close();
                            e.Result = new object[3] { nCount, Properties.Resources.User_Stop, string.Empty };
                            return;
                        }

                        // The three holders start as their defaults and are filled by reference.
                        // Only the EIS holder is kept; the general and cycle data are read and
                        // discarded.
                        UnitReportGeneralData unitreportgeneraldata = default(UnitReportGeneralData);
                        UnitReportCycleData unitreportcycledata = default(UnitReportCycleData);
                        UnitSMEisData unitsmeisdata = default(UnitSMEisData);
                        int nRetMS = datafile.ReadDatas(ref unitreportgeneraldata, ref unitreportcycledata, ref unitsmeisdata, true);

                        // A record is kept only when the reader did not return -2 and actually
                        // produced an EIS object. A -1 result still lets a record from that same
                        // read be kept before the loop ends below.
                        if (nRetMS != -2 && unitsmeisdata != null)
                        {
                            unitdataList2.Add(unitsmeisdata);
                            ++idx;
                        }

                        // Progress in tenths of a percent. For example, position 2,500 of a
                        // 10,000-byte file gives 2500 / 10000 * 1000 = 250.
                        nCount = (int)((double)datafile.FilePosition / (double)datafile.FileLength * 1000.0);
                        // Reporting only on change caps the number of UI updates at about 1,001
                        // per file, however many records the file holds.
                        if (lastprocessingRate != nCount)
                        {
                            worker.ReportProgress(nCount, new object[3] { Properties.Resources.Converting_ddd, list.Count, nFileCount });
                            lastprocessingRate = nCount;
                        }

                        // -1 is the only exit from the read loop, so a reader that never returns
                        // it keeps this loop running until the user cancels.
                        if (nRetMS == -1)
                            break;

                        if (idx >= Define.ExcelRowLimit)  // 백만개를 기준으로 넘으면
                        {                                
                            idx = 1;
                            
                        }
                        // Sleep(0) gives up the rest of the time slice so other threads, such as
                        // the UI, can run during a long read.
                        Thread.Sleep(0);
                    }


                    // The header values stay paired with the records of the same file so the
                    // writer can label each file's data.
                    unitdataList.Add(new UnitToExcelDataInfor(dataHeaderValue, unitdataList2));
                    datafile.Close();

                    Thread.Sleep(0);


                }



                // EIS XLSX 파일 생성 (BackGroundWorker 호출 버젼)
                DataFileToExcel _ConvToExcel;
                // The writer receives all files at once in EIS mode and reports its own progress
                // through the same worker.
                _ConvToExcel = new DataFileToExcel(_dataConvSet, DataFileToExcel.eDataType.EIS, unitdataList);
                _ConvToExcel.RunMulti(xlsName, worker);
                // This final report repeats the last per-mille value from the read loop, not a
                // completion value.
                worker.ReportProgress(nCount, new object[3] { Properties.Resources.Converting_ddd, list.Count, nFileCount });


                Thread.Sleep(100);
                // On success the result uses 100 as its progress value and carries the output path
                // so the caller can show or open it.
                e.Result = new object[3] { 100, Properties.Resources.Complete, xlsName };
            }
            catch (Exception)
            {
                // Any exception, from argument casts, reading or writing, ends here with the same
                // creation-failed message and an empty path.
                e.Result = new object[3] { 100, Properties.Resources.File_creation_failed, string.Empty };
            }
        }


        #region Stylesheet
        /// <summary>
        /// Builds a SpreadsheetML stylesheet from scratch. Cells refer to the cell formats by
        /// zero-based index: 0 is default, 1 is date-time, 2 is four decimals, 3 is scientific, 4
        /// is text, 5 is text in the large font, 6 is bordered text, 7 is two decimals on the solid
        /// fill, and 8 is bordered text on the solid fill. Adding, removing or reordering formats
        /// shifts every later index.
        /// </summary>
        Stylesheet CreateStylesheet()
        {
            Stylesheet ss1 = new Stylesheet();
            Fonts fts1 = new Fonts();
            Font ft1 = new Font();
            FontName ftn1 = new FontName();
            ftn1.Val = StringValue.FromString("Calibri");
            FontSize ftsz1 = new FontSize();
            ftsz1.Val = DoubleValue.FromDouble(11);
            ft1.FontName = ftn1;
            ft1.FontSize = ftsz1;
            fts1.Append(ft1);

            ft1 = new Font();
            ftn1 = new FontName();
            ftn1.Val = StringValue.FromString("Palatino Linotype");
            ftsz1 = new FontSize();
            ftsz1.Val = DoubleValue.FromDouble(18);
            ft1.FontName = ftn1;
            ft1.FontSize = ftsz1;
            fts1.Append(ft1);

            // The Count attributes are set from the actual child count after appending so they
            // always match the element lists.
            fts1.Count = (UInt32)fts1.ChildElements.Count;

            // Fills 0 (none) and 1 (gray125) fill the two slots Excel reserves, so the custom
            // solid fill becomes FillId 2.
            Fills fills1 = new Fills();
            Fill fill1 = new Fill();
            PatternFill pf1 = new PatternFill();
            pf1.PatternType = PatternValues.None;
            fill1.PatternFill = pf1;
            fills1.Append(fill1);

            fill1 = new Fill();
            pf1 = new PatternFill();
            pf1.PatternType = PatternValues.Gray125;
            fill1.PatternFill = pf1;
            fills1.Append(fill1);

            fill1 = new Fill();
            pf1 = new PatternFill();
            pf1.PatternType = PatternValues.Solid;
            pf1.ForegroundColor = new ForegroundColor();
            pf1.ForegroundColor.Rgb = HexBinaryValue.FromString("00ff9728");
            pf1.BackgroundColor = new BackgroundColor();
            pf1.BackgroundColor.Rgb = pf1.ForegroundColor.Rgb;
            fill1.PatternFill = pf1;
            fills1.Append(fill1);

            fills1.Count = (UInt32)fills1.ChildElements.Count;

            Borders borders1 = new Borders();
            Border border1 = new Border();
            border1.LeftBorder = new LeftBorder();
            border1.RightBorder = new RightBorder();
            border1.TopBorder = new TopBorder();
            border1.BottomBorder = new BottomBorder();
            border1.DiagonalBorder = new DiagonalBorder();
            borders1.Append(border1);

            border1 = new Border();
            border1.LeftBorder = new LeftBorder();
            border1.LeftBorder.Style = BorderStyleValues.Thin;
            border1.RightBorder = new RightBorder();
            border1.RightBorder.Style = BorderStyleValues.Thin;
            border1.TopBorder = new TopBorder();
            border1.TopBorder.Style = BorderStyleValues.Thin;
            border1.BottomBorder = new BottomBorder();
            border1.BottomBorder.Style = BorderStyleValues.Thin;
            border1.DiagonalBorder = new DiagonalBorder();
            borders1.Append(border1);

            borders1.Count = (UInt32)borders1.ChildElements.Count;

            CellStyleFormats csfs = new CellStyleFormats();
            CellFormat cf = new CellFormat();
            cf.NumberFormatId = 0;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 0;
            csfs.Append(cf);
            csfs.Count = (UInt32)csfs.ChildElements.Count;

            // Custom number format ids start at 164 because the lower ids belong to Excel's
            // built-in formats. The five formats below get ids 164 to 168 in the order they are
            // created.
            UInt32 iExcelIndex = 164;
            NumberingFormats nfs = new NumberingFormats();
            CellFormats cfs = new CellFormats();

            // Cell format 0 is the plain default that unstyled cells use.
            cf = new CellFormat();
            cf.NumberFormatId = 0;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cfs.Append(cf);

            NumberingFormat nf;
            
            nf = new NumberingFormat();
            nf.NumberFormatId = UInt32Value.FromUInt32(iExcelIndex++); ;
            nf.FormatCode = StringValue.FromString("dd/mm/yyyy hh:mm:ss");
            nfs.Append(nf);

            var nf2 = new NumberingFormat();
            nf2.NumberFormatId = UInt32Value.FromUInt32(iExcelIndex++); ; ;
            nf2.FormatCode = StringValue.FromString("#,##0.0000");
            nfs.Append(nf2);

            var nf3 = new NumberingFormat();
            nf3.NumberFormatId = UInt32Value.FromUInt32(iExcelIndex++); ;
            nf3.FormatCode = StringValue.FromString("0.000E+000");
            nfs.Append(nf3);

            var nf4 = new NumberingFormat();
            nf4.NumberFormatId = UInt32Value.FromUInt32(iExcelIndex++); ;
            nf4.FormatCode = StringValue.FromString("#,##0.00");
            nfs.Append(nf4);

            var nf5 = new NumberingFormat();
            nf5.NumberFormatId = UInt32Value.FromUInt32(iExcelIndex++); ;
            nf5.FormatCode = StringValue.FromString("@");
            nfs.Append(nf5);

            // Each following format points at one custom number format. ApplyNumberFormat tells
            // Excel to honour that choice instead of falling back to the default.
            cf = new CellFormat();
            cf.NumberFormatId = nf.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);

            cf = new CellFormat();
            cf.NumberFormatId = nf2.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);

            cf = new CellFormat();
            cf.NumberFormatId = nf3.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);

            cfs.Append(cf);
            cf = new CellFormat();
            cf.NumberFormatId = nf5.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);


            // Same text format as index 4, but it uses font 1, the larger second font.
            cf = new CellFormat();
            cf.NumberFormatId = nf5.NumberFormatId;
            cf.FontId = 1;
            cf.FillId = 0;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);

            cf = new CellFormat();
            cf.NumberFormatId = nf5.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 0;
            cf.BorderId = 1;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);

            // Index 7 pairs the two-decimal format with the solid fill.
            cf = new CellFormat();
            cf.NumberFormatId = nf4.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 2;
            cf.BorderId = 0;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);

            cf = new CellFormat();
            cf.NumberFormatId = nf5.NumberFormatId;
            cf.FontId = 0;
            cf.FillId = 2;
            cf.BorderId = 1;
            cf.FormatId = 0;
            cf.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cfs.Append(cf);

            nfs.Count = (UInt32)nfs.ChildElements.Count;
            cfs.Count = (UInt32)cfs.ChildElements.Count;

            // The parts are appended in the order the SpreadsheetML schema requires. Excel can
            // reject a styles part whose children are out of order.
            ss1.Append(nfs);
            ss1.Append(fts1);
            ss1.Append(fills1);
            ss1.Append(borders1);
            ss1.Append(csfs);
            ss1.Append(cfs);

            CellStyles css = new CellStyles();

            // The single Normal style refers to cell style format 0, which every cell format above
            // inherits through FormatId 0.
            CellStyle cs = new CellStyle();
            cs.Name = StringValue.FromString("Normal");
            cs.FormatId = 0;
            cs.BuiltinId = 0;
            css.Append(cs);

            css.Count = (UInt32)css.ChildElements.Count;
            ss1.Append(css);

            // The differential formats and table styles lists are empty but still written, with
            // counts of zero.
            DifferentialFormats dfss = new DifferentialFormats();
            dfss.Count = 0;
            ss1.Append(dfss);

            TableStyles tss = new TableStyles();
            tss.Count = 0;
            tss.DefaultTableStyle = StringValue.FromString("TableStyleMedium9");
            tss.DefaultPivotStyle = StringValue.FromString("PivotStyleLight16");
            ss1.Append(tss);

            return ss1;
        }
        #endregion

    }
}
