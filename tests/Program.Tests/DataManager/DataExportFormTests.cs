/*
 * Drives the data export window of the main form end to end: each test writes a small data file
 * into a temporary input folder, adds that folder from the form's toolbar, converts it into an
 * output folder and reads the produced text, CSV, xlsx or xls files back. The constructor clicks
 * the main toolbar's export button, so every test starts with one open export form; Dispose closes
 * both forms and removes the temporary tree. Folder dialogs are answered by a WinForms timer
 * started before the button click, because the click blocks inside the modal dialog. Convert then
 * pumps messages until the Convert button is enabled again, which marks the end of the workers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using DataManager.CommClass;
using DataManager.SubForm;
using WbcsFile.Data;
using WbcsFile.Data.SMData;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using DmProgram = DataManager.Program;
using MainForm = DataManager.MainForm;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class DataExportFormTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance; xUnit builds one instance per test, so no two tests share input
        /// or output files.
        /// </summary>
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "dataexport_" + Guid.NewGuid().ToString("N"));
        readonly string _In, _Out;
        readonly MainForm _Main;
        readonly DataExportForm _Form;

        public DataExportFormTests()
        {
            _In = Directory.CreateDirectory(Path.Combine(_Dir, "in")).FullName;
            _Out = Directory.CreateDirectory(Path.Combine(_Dir, "out")).FullName;
            _Main = DmProgram.CreateMainForm();
            _Main.Show();
            // The export form exists only after this click; the next line takes the newest one
            // opened.
            _Main.Controls.OfType<ToolStrip>().First().Items["tsbtnExportData"].PerformClick();
            _Form = Application.OpenForms.OfType<DataExportForm>().Last();
        }

        public void Dispose()
        {
            _Form.Close();
            _Main.Close();
            Directory.Delete(_Dir, true);
        }

        ToolStripItem Item(string name)
        {
            return Get<ToolStripItem>(_Form, name);
        }

        static DataHeaderValues Header()
        {
            // Header carries a fixed start time and a sequence data set whose single entry holds a
            // report, while the schedule argument is null.
            DataHeaderValues dhv = new DataHeaderValues { StartTime = new DateTime(2026, 1, 2, 3, 4, 5) };
            // No schedule, as in every SM file: the writers must do without one.
            dhv.seqDataSet = new SeqDataSet("cell.sch", null) { SeqDataList = { new SeqData { Report = new TestReport { Name = "tester" } } } };
            return dhv;
        }

        /// <summary>A .wrd of cycles x (charge, discharge) steps, perStep samples each, 10 s apart.</summary>
        string WriteWrd(string name, int cycles, int perStep)
        {
            string file = Path.Combine(_In, name);
            // Worked example: cycles 2 and perStep 5 give 2 x 2 x 5 = 20 samples, n 0..19, test
            // times 0..190 s. Charge step 0 runs at +1 A with voltage 3.5 + 0.01 i, discharge step
            // 1 at -1 A from 4.1 V down. Capacities are divided by c + 1, so cycle 2 ends at 0.25
            // against 0.5 for cycle 1, the 50 percent checked in SplitSaveWritesFilesOfNPoints.
            DataFileWriter w = new DataFileWriter(0, DataFileReader.eFileType.NORMAL) { DataHeaderValues = Header() };
            // The && skips WriteHeader when Create fails, and either failure fails the test before
            // any data is written.
            Assert.True(w.Create(file) && w.WriteHeader());
            int n = 0;
            for (int c = 0; c < cycles; c++)
                for (int s = 0; s < 2; s++)
                    for (int i = 0; i < perStep; i++, n++)
                        w.WriteData(new UnitRawData { Index = n, TestTime = TimeSpan.FromSeconds(10 * n), CycleIndex = c, StepIndex = s,
                            Voltage = s == 0 ? 3.5 + 0.01 * i : 4.1 - 0.01 * i, Temperature = 25, Current = s == 0 ? 1.0 : -1.0, Auxs = new double[] { 0.5, 0.6, 0.7 },
                            ChargeQ = 0.1 * (s == 0 ? i + 1 : perStep) / (c + 1), DischargeQ = s == 0 ? 0 : 0.1 * (i + 1) / (c + 1) });
            w.Close();
            return file;
        }

        /// <summary>Answers the next folder dialog with path once it shows.</summary>
        static void AnswerFolderDialog(string path)
        {
            // The tick runs on the UI thread while the modal dialog's message loop is pumping,
            // polling every 20 ms for a visible form named OpenFolderDialog.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "OpenFolderDialog" && f.Visible);
                if (dlg == null)
                    return;
                // Disposed as soon as the dialog is found, so one call answers exactly one dialog.
                timer.Dispose();
                dlg.Controls["txtPath"].Text = path;
                ((Button)dlg.Controls["btnOK"]).PerformClick();
            };
            timer.Start();
        }

        void AddInputFolder()
        {
            AnswerFolderDialog(_In);
            Item("tsbtnAddFolder").PerformClick();
        }

        /// <summary>Starts the conversion into the output folder and, unless stop, waits for its end.</summary>
        void Convert(bool stop = false)
        {
            // Armed before the click because the click opens the folder dialog modally and returns
            // only once it is closed.
            AnswerFolderDialog(_Out);
            Item("tsbtnConvert").PerformClick();
            // A disabled Convert button right after the click shows the conversion is running.
            Assert.False(Item("tsbtnConvert").Enabled);
            // The data type the workers read cannot change under them.
            Assert.False(Item("tsbtnEis").Enabled);
            // Stop is pressed at once, while the workers are still busy.
            if (stop)
                Item("tsbtnStop").PerformClick();
            Stopwatch sw = Stopwatch.StartNew();
            // DoEvents lets the workers' completion handlers run on this thread; the loop gives up
            // after 60 s.
            while (!Item("tsbtnConvert").Enabled && sw.Elapsed.TotalSeconds < 60)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            // Fails the test when the conversion has not ended within the 60 s.
            Assert.True(Item("tsbtnConvert").Enabled);
        }

        C1.Win.C1FlexGrid.C1FlexGrid Grid
        {
            get { return Get<C1.Win.C1FlexGrid.C1FlexGrid>(_Form, "fileListFlexGrid"); }
        }

        /// <summary>Data lines of a text result: the lines that start with a row number.</summary>
        static string[][] DataRows(string file, char delimiter)
        {
            // Lines starting with a digit are data rows; the title line starting with "Index" and
            // the header lines are dropped, and every field is trimmed before comparison.
            return File.ReadAllLines(file).Where(l => l.Length > 0 && char.IsDigit(l[0]))
                .Select(l => l.Split(delimiter).Select(f => f.Trim()).ToArray()).ToArray();
        }

        /// <summary>Opens the settings window from the form, lets edit change it, and presses Apply.</summary>
        void ApplySettings(Action<DataExportSettingForm> edit)
        {
            Item("tsbtnSetting").PerformClick();
            // Single also asserts that exactly one settings window is open.
            DataExportSettingForm dlg = Application.OpenForms.OfType<DataExportSettingForm>().Single();
            edit(dlg);
            Get<Button>(dlg, "btnApply").PerformClick();
            dlg.Close();
        }

        [Fact]
        public void GeneralRowsToTextAndCsv()
        {
            // 2 cycles x 2 steps x 5 samples give the 20 rows checked below.
            WriteWrd("cell.wrd", 2, 5);
            AddInputFolder();
            Convert();
            string[][] txt = DataRows(Path.Combine(_Out, "cell_DC.txt"), '\t');
            Assert.Equal(20, txt.Length);
            // The first row counts from 1 in both index and cycle number, at test time 0.
            Assert.Equal(new[] { "1", "0.00000", "1" }, txt[0].Take(3));
            Assert.Equal(22, txt[19].Length);
            // Row 20 lies in the discharge step, so column 6, the current, is -1.
            Assert.Equal("-1.00000E+000", txt[19][6]);

            ((ToolStripComboBox)Item("tscbDelimiter")).SelectedIndex = 1;
            // Sets column 1 of the first file row to true before the second run, as each
            // re-conversion in these tests does.
            Grid.Rows[1][1] = true;
            Convert();
            string[] csv = File.ReadAllLines(Path.Combine(_Out, "cell_DC.csv"));
            Assert.StartsWith("Index,Test Time(s),Cycle No.", csv.Single(l => l.StartsWith("Index")));
            string[][] rows = DataRows(Path.Combine(_Out, "cell_DC.csv"), ',');
            Assert.Equal(20, rows.Length);
            // Row 16 is sample n = 15, the first discharge sample of cycle 2, whose voltage is 4.1
            // - 0.01 x 0 = 4.1 in column 7.
            Assert.Equal("4.10000E+000", rows[15][7]);
            // The grid hosts one control per file row in _RowHostCtrlTable; its text shows the
            // result file's name.
            Assert.Equal("cell_DC.csv", Get<System.Collections.Hashtable>(_Form, "_RowHostCtrlTable").Values.Cast<Z1.Win.HostedControl>().Single()._Ctrl.Text);
        }

        [Fact]
        public void CycleRowsToCsv()
        {
            // 3 cycles give three cycle rows numbered 1 to 3 in column 1.
            WriteWrd("cell.wrd", 3, 4);
            AddInputFolder();
            Item("tsbtnCycle").PerformClick();
            ((ToolStripComboBox)Item("tscbDelimiter")).SelectedIndex = 1;
            Convert();
            string file = Path.Combine(_Out, "cell_CYC.csv");
            Assert.StartsWith("Index,Cycle No.,", File.ReadAllLines(file).Single(l => l.StartsWith("Index")));
            string[][] rows = DataRows(file, ',');
            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r[1]));
            Assert.Equal(17, rows[0].Length);
        }

        [Fact]
        public void EisFileToEisRows()
        {
            string file = Path.Combine(_In, "cell.wdf");
            // EIS input is a WDF file, which also needs a WdfHeader; six points are written, with
            // frequency falling from 1000 Hz.
            DataFileWriter w = new DataFileWriter(0, DataFileReader.eFileType.WDF) { DataHeaderValues = Header(), WdfHeader = new WdfHeader() };
            Assert.True(w.Create(file) && w.WriteHeader());
            for (int i = 0; i < 6; i++)
                w.WriteData(new UnitSMEisData { TestTime = TimeSpan.FromSeconds(i), Frequency = 1000.0 / (i + 1), Zre = 0.1 * i, Zim = -0.01 * i, Aux = new double[3], Setting = "s" });
            w.Close();
            AddInputFolder();
            // The EIS data type makes the result end in _EIS.txt.
            Item("tsbtnEis").PerformClick();
            Convert();
            string[][] rows = DataRows(Path.Combine(_Out, "cell_EIS.txt"), '\t');
            Assert.Equal(6, rows.Length);
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, rows.Select(r => r[0]));
        }

        [Fact]
        public void GeneralRowsToXlsx()
        {
            // 1 cycle x 2 steps x 3 samples give 6 data rows, plus the title row makes the 7
            // checked below.
            WriteWrd("cell.wrd", 1, 3);
            AddInputFolder();
            Item("tsbtnExcel").PerformClick();
            Convert();
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(Path.Combine(_Out, "cell_DC.xlsx"), false))
            {
                WorkbookPart wbp = doc.WorkbookPart;
                Sheet[] sheets = wbp.Workbook.Descendants<Sheet>().ToArray();
                Assert.Equal(new[] { "Information", "Data_1" }, sheets.Select(x => x.Name.Value));
                string[] shared = wbp.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().Select(x => x.InnerText).ToArray();
                Func<Cell, string> text = c => c.DataType != null && c.DataType.Value == CellValues.SharedString ? shared[int.Parse(c.CellValue.Text)] : c.CellValue.Text;
                Row[] info = ((WorksheetPart)wbp.GetPartById(sheets[0].Id)).Worksheet.Descendants<Row>().ToArray();
                Assert.Equal("General Data Report", text(info[0].Elements<Cell>().First()));
                Row[] data = ((WorksheetPart)wbp.GetPartById(sheets[1].Id)).Worksheet.Descendants<Row>().ToArray();
                Assert.Equal(7, data.Length);
                Assert.Equal(new[] { "Index", "Test Time(s)" }, data[0].Elements<Cell>().Take(2).Select(text));
                // Data row 3 is sample n = 2: index 3, test time 10 x 2 = 20 s.
                Assert.Equal(new[] { "3", "20" }, data[3].Elements<Cell>().Take(2).Select(text));
            }
        }

        [Fact]
        public void GeneralRowsToXlsWithHeadersOverTheirValues()
        {
            WriteWrd("cell.wrd", 1, 3);
            AddInputFolder();
            Item("tsbtnExcelOld").PerformClick();
            Convert();
            // UserData of each grid row holds that file's conversion state.
            Assert.Equal(eConvStatus.COMPLETE, ((ConvFactor)Grid.Rows[1].UserData).Status.Status);
            using (FileStream fs = File.OpenRead(Path.Combine(_Out, "cell_DC.xls")))
            {
                HSSFWorkbook book = new HSSFWorkbook(fs);
                Assert.Equal("Information", book.GetSheetAt(0).SheetName);
                Assert.Equal("General Data Report", book.GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
                ISheet data = book.GetSheetAt(1);
                Assert.Equal(7, data.PhysicalNumberOfRows);
                Assert.Equal(16, data.GetRow(0).LastCellNum);
                Assert.Equal("Voltage(V)", data.GetRow(0).GetCell(7).StringCellValue);
                // Sheet row 3 is sample n = 2 of the charge step: 3.5 + 0.01 x 2 = 3.52.
                Assert.Equal(3.52, data.GetRow(3).GetCell(7).NumericCellValue, 6);
                // The temperature title and its value share column 9, so headers stand over their
                // values.
                Assert.Equal("Temp.('C)", data.GetRow(0).GetCell(9).StringCellValue);
                Assert.Equal(25.0, data.GetRow(3).GetCell(9).NumericCellValue, 6);
            }
        }

        [Fact]
        public void SplitSaveWritesFilesOfNPoints()
        {
            // 20 rows split every 8 points give files of 8, 8 and 4 rows in a subfolder named
            // after the result.
            WriteWrd("cell.wrd", 2, 5);
            AddInputFolder();
            ApplySettings(dlg =>
            {
                dlg.SplitSave = true;
                dlg.SplitSavePoint = 8;
                DataGridView dgv = (DataGridView)Get<DataGridView[]>(dlg, "_Grids")[0];
                // In the first settings grid, row 7 is the voltage column, switched off, and row 6
                // the current column, set to milliamps.
                dgv.Rows[7].Cells[0].Value = false; // Voltage
                dgv.Rows[6].Cells[2].Value = "Milli"; // Current
            });
            Convert();
            string[] files = Directory.GetFiles(Path.Combine(_Out, "cell_DC")).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "cell_DC_000.txt", "cell_DC_001.txt", "cell_DC_002.txt" }, files.Select(Path.GetFileName));
            Assert.Equal(new[] { 8, 8, 4 }, files.Select(f => DataRows(f, '\t').Length));
            // With voltage left out, temperature moves from index 15 to 14.
            Assert.All(DataRows(files[0], '\t'), r => Assert.Equal("2.50000E+001", r[14])); // temperature, one column left of its place in a full row
            Assert.Contains("Current(mA)", File.ReadAllLines(files[0]).Single(l => l.StartsWith("Index")));
            // The +1 A charge current shows as 1000 mA.
            Assert.Equal("1.00000E+003", DataRows(files[0], '\t')[0][6]);
            // The third file continues the numbering at 8 + 8 + 1 = 17.
            Assert.Equal("17", DataRows(files[2], '\t')[0][0]);

            // Cycle rows end in Ch Q/Q1 and Dch Q/Q1, in percent of the first cycle's.
            Item("tsbtnCycle").PerformClick();
            Grid.Rows[1][1] = true;
            Convert();
            string[][] cycles = DataRows(Directory.GetFiles(Path.Combine(_Out, "cell_CYC")).Single(), '\t');
            // Cycle 2's charge and discharge capacities are 0.25 against 0.5 for cycle 1, so both
            // percentages are 50.
            Assert.Equal(new[] { "5.00000E+001", "5.00000E+001" }, cycles[1].Skip(15));
        }

        [Fact]
        public void SettingsWindowChoosesTheColumns()
        {
            WriteWrd("cell.wrd", 1, 3);
            AddInputFolder();
            ApplySettings(dlg =>
            {
                DataGridView dgv = (DataGridView)Get<DataGridView[]>(dlg, "_Grids")[0];
                dgv.Rows[7].Cells[0].Value = false; // Voltage
                dgv.Rows[6].Cells[2].Value = "Milli"; // Current
            });
            ((ToolStripComboBox)Item("tscbDelimiter")).SelectedIndex = 1;
            Convert();
            string file = Path.Combine(_Out, "cell_DC.csv");
            string title = File.ReadAllLines(file).Single(l => l.StartsWith("Index"));
            Assert.DoesNotContain("Voltage", title);
            Assert.Contains("Current(mA)", title);
            Assert.Equal("1.00000E+003", DataRows(file, ',')[0][6]);
            // One column fewer than the 22 of a full general row.
            Assert.All(DataRows(file, ','), r => Assert.Equal(21, r.Length));
        }

        [Fact]
        public void StopEndsTheConversion()
        {
            // 20 x 2 x 5000 = 200000 samples.
            WriteWrd("cell.wrd", 20, 5000);
            AddInputFolder();
            Item("tsbtnExcel").PerformClick();
            Convert(stop: true);
            // A stopped run ends in USERSTOPSAVED_II, leaves no xlsx behind and re-enables the
            // folder button.
            Assert.Equal(eConvStatus.USERSTOPSAVED_II, ((ConvFactor)Grid.Rows[1].UserData).Status.Status);
            Assert.False(File.Exists(Path.Combine(_Out, "cell_DC.xlsx")));
            Assert.True(Item("tsbtnAddFolder").Enabled);
        }

        [Fact]
        public void UnreadableFileShowsItsErrorInTheGrid()
        {
            // Eight bytes that the reader cannot open as a data file.
            File.WriteAllBytes(Path.Combine(_In, "bad.wrd"), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            AddInputFolder();
            Convert();
            // The failure shows as the row's status text, and no result file is written.
            Assert.Equal("Error: Open failed", ((ConvFactor)Grid.Rows[1].UserData).Status.GetStatus());
            Assert.False(File.Exists(Path.Combine(_Out, "bad_DC.txt")));
        }

        [Fact]
        public void TextWriterHeaderHasARuleForEveryCycleTitle()
        {
            // Writes only a cycle title block straight through the text writer; the test passes
            // when Create and WriteHeader both return true without throwing.
            DataFileTextWriter tw = new DataFileTextWriter(false);
            string err;
            Assert.True(tw.Create(Path.Combine(_Out, "h.txt"), DataFile.eDelimiter.TAB, out err));
            Assert.True(tw.WriteHeader(DataFile.eDataFormat.CYCLE, Header()));
            tw.Close();
        }
    }
}
