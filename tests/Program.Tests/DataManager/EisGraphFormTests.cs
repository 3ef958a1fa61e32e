/*
 * Drives the EIS graph window: each test writes impedance files of one or several formats that
 * hold the same five points, loads them through the Open button's file dialog or LoadFiles, and
 * checks the ScatterGraph's plots and axes, the axis presets, curve division, text and Excel
 * export, cursor, zoom and pan, clipboard and print, schedule information, the language switch and
 * a file that fails to open. Modal dialogs are answered by WinForms timers that poll
 * Application.OpenForms while the clicking call is blocked. Every button press goes through Click,
 * which waits until the load workers in _BgHashtable are gone and the top tool strip is enabled
 * again, or 30 s pass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DataManager;
using DataManager.CommClass;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using WbcsFile.Data;
using WbcsFile.Data.SMData;
using Xunit;
using SubFormsInfo = DataManager.SubForm.ExDataTestInfoForm;
using GraphDataConvForm = DataManager.SubForm.GraphDataConvForm;
using eOpenMode = CommonLib.eOpenMode;
using DmProgram = DataManager.Program;
using MainForm = DataManager.MainForm;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class EisGraphFormTests : IDisposable
    {
        /// <summary>
        /// Created in the field initializer, so the folder exists before the constructor runs; each
        /// test instance gets its own.
        /// </summary>
        readonly string _Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eisgraph_" + Guid.NewGuid().ToString("N"))).FullName;
        readonly MainForm _Main;
        readonly EisGraphForm _Form;

        // { frequency, Zre, Zim, cycle, step }: two cycles of two steps; the first point is inductive.
        static readonly double[][] Points =
        {
            new[] { 10000, 0.04, 0.005, 0, 0 }, new[] { 1000, 0.05, -0.02, 0, 0 }, new[] { 100, 0.06, -0.01, 0, 1 },
            new[] { 10, 0.08, -0.03, 1, 0 }, new[] { 1, 0.12, -0.05, 1, 1 },
        };

        public EisGraphFormTests()
        {
            // Mono's file dialogs start in the desktop folder and refuse to save while it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            _Main = DmProgram.CreateMainForm();
            _Main.Show();
            // The EIS graph form exists only after this click; the next line takes the newest one.
            _Main.Controls.OfType<ToolStrip>().First().Items["tsbtnEisGraph"].PerformClick();
            _Form = Application.OpenForms.OfType<EisGraphForm>().Last();
        }

        public void Dispose()
        {
            _Form.Close();
            _Main.Close();
            Directory.Delete(_Dir, true);
        }

        ScatterGraph Graph { get { return Get<ScatterGraph>(_Form, "scGraph"); } }

        void Click(string button)
        {
            // Waiting after every click means each assertion sees the graph after the button's
            // loading has finished.
            Get<ToolStripButton>(_Form, button).PerformClick();
            Wait();
        }

        // Pumps messages until the load workers are done and the tool strips are back.
        void Wait()
        {
            // The loop runs while any worker is registered or the top tool strip is still
            // disabled; on timeout it returns silently and the following assertions fail instead.
            Hashtable workers = Get<Hashtable>(_Form, "_BgHashtable");
            DateTime end = DateTime.Now.AddSeconds(30);
            while ((workers.Count > 0 || !Get<ToolStrip>(_Form, "toolStrip_Top").Enabled) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        // Opens the files through the Open button and its file dialog.
        void Open(params string[] files)
        {
            // Pointing OpenPath at the test folder lets the dialog take bare file names.
            Get<GraphSetEx>(_Form, "_GraphSetEx").OpenPath = _Dir;
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 20 };
            answer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Open Data File" && f.Visible);
                if (dialog == null)
                    return;
                // Stopped once the dialog is found so it is filled only once; the timer is
                // disposed after the click returns.
                answer.Stop();
                // The file name box is taken as the last plain ComboBox with empty text; several
                // files are given as quoted names separated by spaces.
                dialog.Controls.OfType<ComboBox>().Last(c => c.Text == "" && c.GetType() == typeof(ComboBox)).Text =
                    string.Join(" ", files.Select(f => "\"" + Path.GetFileName(f) + "\""));
                ((Button)dialog.AcceptButton).PerformClick();
            };
            answer.Start();
            Click("tsbtnOpenDataFile");
            answer.Dispose();
        }

        void Choose(string combo, string axis)
        {
            ToolStripComboBox cb = Get<ToolStripComboBox>(_Form, combo);
            // Single throws unless exactly one axis format has that first name.
            cb.SelectedItem = cb.Items.Cast<AxisFormat>().Single(a => a.Name[0] == axis);
        }

        static string Axis(ToolStripComboBox cb)
        {
            return ((AxisFormat)cb.SelectedItem).Name[0];
        }

        // Presses an export button and answers its dialogs: the file choice (graph data or file data,
        // comma or tab), the save dialog, and "open the file?" with No.
        void Export(string button, bool graphOnly, string target)
        {
            // HashSet.Add returns false for a form already seen, so each dialog is answered once
            // even though the timer keeps ticking.
            System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 20 };
            answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && answered.Add(f)).ToList())
                {
                    if (f is GraphDataConvForm)
                    {
                        // Graph data goes out with delimiter index 1, which the CSV check below
                        // splits on commas; file data uses index 0.
                        Get<RadioButton>(f, graphOnly ? "rbGraphOnly" : "rbFileData").Checked = true;
                        Get<ComboBox>(f, "cbDelimiter").SelectedIndex = graphOnly ? 1 : 0;
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        // The save dialog's name box is the last plain ComboBox whose text is not
                        // a file type filter containing "(*.".
                        f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.")).Text = target;
                        ((Button)f.AcceptButton).PerformClick();
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                        f.Close();
                }
            };
            answer.Start();
            Click(button);
            answer.Dispose();
        }

        string Write(string ext, DataFileReader.eFileType type)
        {
            // The name counts the files already in the folder, so repeated calls give eis0, eis1
            // and so on.
            string file = Path.Combine(_Dir, "eis" + Directory.GetFiles(_Dir).Length + ext);
            DataFileWriter w = new DataFileWriter(0, type);
            w.Create(file);
            // Every header kind gets the "10 mV" setting, so whichever one the file type writes
            // carries it; the file data export later shows it.
            w.DataHeaderBase = new DataHeaderBase { Setting = "10 mV" };
            w.WdfHeader = new WdfHeader { Setting = "10 mV" };
            w.ZSharpHeader = new ZSharpHeader { Setting = "10 mV" };
            w.SmHeader = new SmHeader { Setting = "10 mV", Values = new DataHeaderValues() };
            w.DataHeaderValues = new DataHeaderValues();
            w.WriteHeader();
            foreach (double[] p in Points)
            {
                // SDE and SEO files take stDefTestData1 records in single precision, with the step
                // as a task number from 1 and no cycle number; the other types take UnitSMEisData
                // with cycle and step.
                if (type == DataFileReader.eFileType.SdeFile || type == DataFileReader.eFileType.SEO)
                {
                    stDefTestData1 d = new stDefTestData1 { mType = 1 };
                    d.mData.mEis = new stEisData { nTaskNo = (int)p[4] + 1, Frequency = (float)p[0], Zre = (float)p[1], Zim = (float)p[2], Vdc = 3.3f };
                    w.WriteData(d);
                }
                else
                {
                    w.WriteData(new UnitSMEisData { CycleNo = (int)p[3], StepNo = (int)p[4], Frequency = p[0], Zre = p[1], Zim = p[2], Vdc = 3.3, Idc = 0.1 });
                }
            }
            w.Close();
            return file;
        }

        [Fact]
        public void OneEisFileIsPlottedAsNyquistByDefault()
        {
            Open(Write(".Z#", DataFileReader.eFileType.ZSHARP));

            // Nyquist plots Zre on X and -Zim on Y in a single plot.
            ScatterPlot plot = Assert.Single(Graph.Plots);
            Assert.Equal(Points.Select(p => p[1]), plot.GetXData());
            Assert.Equal(Points.Select(p => -p[2]), plot.GetYData());
        }
    
        [Fact]
        public void SeveralFilesOfEachEisFamilyArePlottedOnTheChosenAxes()
        {
            // Five files, one of each EIS format, all with the same points.
            Open(Write(".zmf", DataFileReader.eFileType.ZMF), Write(".wdf", DataFileReader.eFileType.WDF), Write(".csv", DataFileReader.eFileType.CSV),
                Write(".sde", DataFileReader.eFileType.SdeFile), Write(".seo", DataFileReader.eFileType.SEO));
            Choose("tscbXAxis", "Frequency");
            Choose("tscbY1Axis", "|Z|");
            Choose("tscbY2Axis", "Z-Phase");
            Click("tsbtnRedraw");

            // Two plots per file, Y1 then Y2, give 10.
            Assert.Equal(10, Graph.Plots.Count);
            for (int i = 0; i < 10; i += 2)
            {
                Assert.Equal(Points.Select(p => p[0]), Graph.Plots[i].GetXData());
                // |Z| of the first point is sqrt(0.04^2 + 0.005^2), about 0.040311; values are
                // rounded and compared with Tol because SDE and SEO store single precision.
                Assert.Equal(Points.Select(p => Math.Sqrt(p[1] * p[1] + p[2] * p[2])), Graph.Plots[i].GetYData().Select(v => Math.Round(v, 6)), new Tol());
                Assert.Same(Graph.YAxes[1], Graph.Plots[i + 1].YAxis);
                // Y2 plots sit on the second Y axis; the first point's phase is atan2(0.005,
                // 0.04), about 7.125 degrees.
                Assert.Equal(Points.Select(p => Math.Atan2(p[2], p[1]) * 180 / Math.PI), Graph.Plots[i + 1].GetYData(), new Tol());
            }
        }

        [Fact]
        public void EachPresetPicksItsAxesAndNyquistKeepsOneToOne()
        {
            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();

            Click("tsbtnBodeGraph");
            Assert.Equal(ScaleType.Logarithmic, Graph.XAxes[0].ScaleType);
            Assert.Equal(ScaleType.Logarithmic, Graph.YAxes[0].ScaleType);
            // After Bode both axes are logarithmic, with |Z| on Y1.
            Assert.Equal(Points.Select(p => Math.Sqrt(p[1] * p[1] + p[2] * p[2])), Graph.Plots[0].GetYData(), new Tol());
            Assert.Equal(2, Graph.Plots.Count);

            string[][] presets =
            {
                new[] { "tsbtnRsCsFreqGraph", "Log(Frequency)", "Rs(R-C)", "Cs(R-C)" }, new[] { "tsbtnZreVdcvsTimeGraph", "Time", "Zreal", "Vdc" },
                new[] { "tsbtnCsCpvsTimeGraph", "Time", "Cs(R-C)", "Cp(R|C)" }, new[] { "tsbtnVdcTempvsTime", "Time", "Vdc", "Temperature" },
                new[] { "tsbtnEocTempvsTime", "Time", "Eoc", "Temperature" }, new[] { "tsbtnAcvsV", "Vdc", "Iac", "None" },
            };
            foreach (string[] preset in presets)
            {
                Click(preset[0]);
                // Each preset sets the X, Y1 and Y2 combos to the listed names.
                Assert.Equal(preset.Skip(1), new[] { "tscbXAxis", "tscbY1Axis", "tscbY2Axis" }.Select(c => Axis(Get<ToolStripComboBox>(_Form, c))));
                // A preset whose Y2 is None draws one plot instead of two.
                Assert.Equal(preset[3] == "None" ? 1 : 2, Graph.Plots.Count);
            }

            Click("tsbtnNyquistGraph");
            Range x = Graph.XAxes[0].Range, y = Graph.YAxes[0].Range;
            double aspect = Graph.PlotAreaBounds.Width * 1.0 / Graph.PlotAreaBounds.Height;
            // A one-to-one scale makes the ratio of the maxima match the plot area's width to
            // height ratio.
            Assert.InRange(x.Maximum / y.Maximum / aspect, 0.97, 1.03);
            // The inductive point puts -Zim below zero: the X minimum is tied at twice the Y minimum.
            Assert.InRange(x.Minimum / y.Minimum, 1.9, 2.1);
        }

        [Fact]
        public void AdmittanceKeepsItsSignAndANyquistBehindANoneComboKeepsItsAxis()
        {
            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();
            // Y2 is None while Y3 is set, so the second plot belongs to the third Y axis.
            Choose("tscbXAxis", "Zreal");
            Choose("tscbY1Axis", "-Yim");
            Choose("tscbY2Axis", "None");
            Choose("tscbY3Axis", "-Zim");
            Choose("tscbY4Axis", "None");
            Click("tsbtnRedraw");

            Assert.Equal(2, Graph.Plots.Count);
            // -Yim of Y = 1 / Z is Zim / |Z|^2.
            Assert.Equal(Points.Select(p => p[2] / (p[1] * p[1] + p[2] * p[2])), Graph.Plots[0].GetYData(), new Tol());
            Assert.Same(Graph.YAxes[2], Graph.Plots[1].YAxis);
            Assert.Equal(Points.Select(p => -p[2]), Graph.Plots[1].GetYData());
            // The one-to-one Nyquist range is fitted to -Zim on its own axis.
            Range x = Graph.XAxes[0].Range, y = Graph.YAxes[2].Range;
            Assert.InRange(x.Maximum / y.Maximum / (Graph.PlotAreaBounds.Width * 1.0 / Graph.PlotAreaBounds.Height), 0.97, 1.03);
        }

        [Fact]
        public void CurvesSplitByCycleAndByStep()
        {
            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();
            ToolStripComboBox division = Get<ToolStripComboBox>(_Form, "tscbDivision");

            // Index 1 splits by cycle: cycles 0,0,0,1,1 give curves of 3 and 2 points, named from
            // 1.
            division.SelectedIndex = 1;
            Click("tsbtnRedraw");
            Assert.Equal(new[] { 3, 2 }, Graph.Plots.Select(p => p.GetXData().Length));
            Node curve = Get<C1FlexGrid>(_Form, "c1FlexGridLegend").Nodes[0].Nodes[0];
            Assert.Equal(new[] { "Cycle 1", "Cycle 2" }, curve.Nodes.Select(n => ((global::SubForms.GraphUtil.PlotNodeValue)n.Data).Text));

            // Index 2 splits by step within each cycle: cycle 1 has steps of 2 and 1 points, cycle
            // 2 one point in each step.
            division.SelectedIndex = 2;
            Click("tsbtnRedraw");
            Assert.Equal(new[] { 2, 1, 1, 1 }, Graph.Plots.Select(p => p.GetXData().Length));
            curve = Get<C1FlexGrid>(_Form, "c1FlexGridLegend").Nodes[0].Nodes[0];
            Assert.Equal(new[] { "Step 1", "Step 2", "Step 1", "Step 2" }, curve.Nodes.Select(n => ((global::SubForms.GraphUtil.PlotNodeValue)n.Data).Text));
        }

        [Fact]
        public void GraphAndFileDataAreExportedToTextAndExcel()
        {
            string source = Write(".wdf", DataFileReader.eFileType.WDF);
            _Form.LoadFiles(new[] { source });
            Wait();
            string graphCsv = Path.Combine(_Dir, "graph.csv"), fileTxt = Path.Combine(_Dir, "file.txt");
            string graphXlsx = Path.Combine(_Dir, "graph.xlsx"), fileXlsx = Path.Combine(_Dir, "file.xlsx");

            // Each text and Excel export is run once for graph data and once for file data.
            Export("tsbtnSaveAsTextFile", true, graphCsv);
            Export("tsbtnSaveAsTextFile", false, fileTxt);
            Export("tsbtnExportToExcel", true, graphXlsx);
            Export("tsbtnExportToExcel", false, fileXlsx);

            string[] csv = File.ReadAllLines(graphCsv);
            int title = Array.FindIndex(csv, l => l.StartsWith("Index"));
            // The second line carries the report name.
            Assert.Equal("EIS Data Report", csv[1]);
            Assert.Equal(new[] { "Index", "Zreal(ohm)", "-Zim(ohm)" }, csv[title].Split(',').Select(c => c.Trim()));
            // Two lines after the title is the second point, Zre 0.05 and -Zim 0.02, with four
            // decimals.
            Assert.Equal(new[] { "2", "0.0500", "0.0200" }, csv[title + 2].Split(',').Select(c => c.Trim()));
            string[] txt = File.ReadAllLines(fileTxt);
            Assert.Contains(txt, l => l.StartsWith("Index") && l.Contains("Zre(ohm)"));
            // One line per point carries the "10 mV" setting.
            Assert.Equal(5, txt.Count(l => l.Contains("10 mV")));

            // Graph data: an information sheet and a data sheet whose cells hold the plotted values.
            string[][] graph = Sheet(graphXlsx, 1);
            Assert.Equal(new[] { "Index", "Zreal(ohm)", "-Zim(ohm)" }, graph[0]);
            Assert.Equal(new[] { "2", "0.0500", "0.0200" }, graph[2]);
            // The title row plus the five points.
            Assert.Equal(6, graph.Length);
            Assert.Contains(Sheet(fileXlsx, 1), r => r.Contains("10 mV"));
        }

        static string[][] Sheet(string file, int index)
        {
            using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, false))
            {
                DocumentFormat.OpenXml.Packaging.WorkbookPart wbp = doc.WorkbookPart;
                var sheet = wbp.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>().ElementAt(index);
                // With no shared string part every cell is read as its stored text.
                string[] shared = wbp.SharedStringTablePart == null ? new string[0]
                    : wbp.SharedStringTablePart.SharedStringTable.Elements<DocumentFormat.OpenXml.Spreadsheet.SharedStringItem>().Select(x => x.InnerText).ToArray();
                return ((DocumentFormat.OpenXml.Packaging.WorksheetPart)wbp.GetPartById(sheet.Id)).Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>()
                    .Select(r => r.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().Select(c => c.DataType != null
                        && c.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString ? shared[int.Parse(c.CellValue.Text)] : c.CellValue.Text).ToArray())
                    .ToArray();
            }
        }

        void Mouse(string what, MouseButtons button, int x, int y)
        {
            // Calls the protected On handler through reflection, feeding the event straight to the
            // graph; MouseWheel gets a delta of 120, one notch.
            typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Graph, new object[] { new MouseEventArgs(button, 1, x, y, what == "MouseWheel" ? 120 : 0) });
        }

        void Drag(double x0, double y0, double x1, double y1)
        {
            // Start and end are fractions of the plot area, converted to pixels from its top-left
            // corner.
            System.Drawing.Rectangle a = Graph.PlotAreaBounds;
            Mouse("MouseDown", MouseButtons.Left, a.Left + (int)(a.Width * x0), a.Top + (int)(a.Height * y0));
            Mouse("MouseMove", MouseButtons.Left, a.Left + (int)(a.Width * x1), a.Top + (int)(a.Height * y1));
            Mouse("MouseUp", MouseButtons.Left, a.Left + (int)(a.Width * x1), a.Top + (int)(a.Height * y1));
        }

        [Fact]
        public void CursorZoomAndPanFollowTheirButtons()
        {
            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();
            XYCursor cursor = Get<XYCursor>(_Form, "xyCursor");
            // XPosition is not public, so it is read through reflection.
            Func<double> cursorX = () => (double)typeof(XYCursor).GetProperty("XPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cursor);

            // With the cursor on, it is attached to the first plot and the graph's default
            // interaction is off.
            Click("tsbtnCursorOnOff");
            Assert.True(cursor.Visible);
            Assert.Same(Graph.Plots[0], cursor.Plot);
            Assert.Equal(GraphDefaultInteractionMode.None, Graph.InteractionModeDefault);
            int at = Array.IndexOf(Graph.Plots[0].GetXData(), cursorX());
            Call(_Form, "scGraph_KeyDown", Graph, new KeyEventArgs(Keys.Right));
            // The Right key moves the cursor to the next X sample of the plot.
            Assert.Equal(Graph.Plots[0].GetXData()[at + 1], cursorX());

            Click("tsbtnSetZoomMode");
            Assert.Equal(GraphDefaultInteractionMode.ZoomXY, Graph.InteractionModeDefault);
            Range before = Graph.XAxes[0].Range;
            // Dragging over the middle half of the plot area roughly halves the X range and fixes
            // the Y axis.
            Drag(0.25, 0.25, 0.75, 0.75);
            Range zoomed = Graph.XAxes[0].Range;
            Assert.InRange((zoomed.Maximum - zoomed.Minimum) / (before.Maximum - before.Minimum), 0.45, 0.55);
            Assert.Equal(AxisMode.Fixed, Graph.YAxes[0].Mode);
            // One wheel notch at the top-left widens the range by about 1.15.
            Mouse("MouseWheel", MouseButtons.None, Graph.PlotAreaBounds.Left + 10, Graph.PlotAreaBounds.Top + 10);
            Assert.InRange((Graph.XAxes[0].Range.Maximum - Graph.XAxes[0].Range.Minimum) / (zoomed.Maximum - zoomed.Minimum), 1.14, 1.16);
            // Init restores the range from before the zoom.
            Click("tsbtnInitGraphSize");
            Assert.Equal(before.Minimum, Graph.XAxes[0].Range.Minimum, 9);
            Assert.Equal(before.Maximum, Graph.XAxes[0].Range.Maximum, 9);

            Click("tsbtnSetMoveMode");
            Assert.Equal(GraphDefaultInteractionMode.PanXY, Graph.InteractionModeDefault);
            Assert.False(Get<ToolStripButton>(_Form, "tsbtnSetZoomMode").Checked);
            // A pan to the left by a quarter of the width after the zoom reset raises the X
            // minimum by a quarter of the original range.
            Drag(0.5, 0.5, 0.25, 0.5);
            Assert.Equal(before.Minimum + (before.Maximum - before.Minimum) / 4, Graph.XAxes[0].Range.Minimum, 2);
            Assert.Equal(AxisMode.Fixed, Graph.XAxes[0].Mode);
        }

        [Fact]
        public void GraphIsCopiedToTheClipboardAndPrinted()
        {
            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();
            Click("tsbtnCopyGraphToClipboard");
            // Mono hands the image to the X clipboard but does not read it back.
            Assert.True(Clipboard.ContainsImage());

            int pages = 0;
            System.Drawing.Printing.PrintDocument doc = Get<System.Drawing.Printing.PrintDocument>(_Form, "printDocGraph");
            // Counts printed pages; the timer keeps pressing Accept on a visible Print dialog
            // until it is disposed after the click.
            doc.PrintPage += (s, e) => pages++;
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Print" && f.Visible);
                if (dialog != null)
                    dialog.AcceptButton.PerformClick();
            };
            answer.Start();
            Click("tsbtnPrintGraph");
            answer.Dispose();
            Assert.Equal(1, pages);
            Assert.True(doc.DefaultPageSettings.Landscape);
        }

        [Fact]
        public void ScheduleInformationOpensTheEditorOrTheTestInformation()
        {
            // Rewrites the WDF file with its own header values but format EA_DATA and no data
            // records.
            string ea = Write(".wdf", DataFileReader.eFileType.WDF);
            DataFileReader r = new DataFileReader();
            r.Open(ea);
            DataHeaderValues dhv = r.DataHeaderValues;
            r.Close();
            dhv.Format = DataFile.eFormat.EA_DATA;
            DataFileWriter w = new DataFileWriter(0, DataFileReader.eFileType.WDF) { WdfHeader = new WdfHeader(), DataHeaderValues = dhv };
            w.Create(ea);
            w.WriteHeader();
            w.Close();
            string zsharp = Write(".Z#", DataFileReader.eFileType.ZSHARP);
            _Form.LoadFiles(new[] { ea, zsharp });
            Wait();
            DataManagerEventArgs asked = null;
            _Form.OpenSchEditorClick += (s, e) => asked = (DataManagerEventArgs)e;
            C1FlexGrid legend = Get<C1FlexGrid>(_Form, "c1FlexGridLegend");

            // Legend node 1 is the Z# file, whose schedule request is raised as an event carrying
            // its name and Playback mode.
            legend.Row = legend.Nodes[1].Row.Index;
            Click("tsbtnViewScheduleInfor");
            Assert.Equal(zsharp, asked.FileName);
            Assert.Equal(eOpenMode.Playback, asked.OpenMode);

            asked = null;
            bool shown = false;
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 20 };
            answer.Tick += (s, e) =>
            {
                foreach (SubFormsInfo f in Application.OpenForms.OfType<SubFormsInfo>().ToList())
                {
                    shown = true;
                    f.Close();
                }
            };
            answer.Start();
            // Node 0, the EA_DATA file, shows the test information window instead of raising the
            // event; the timer closes that window.
            legend.Row = legend.Nodes[0].Row.Index;
            Click("tsbtnViewScheduleInfor");
            answer.Dispose();
            Assert.True(shown);
            Assert.Null(asked);
        }

        [Fact]
        public void LanguageSwitchFromTheMainWindowKeepsTheChoices()
        {
            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();
            ToolStripComboBox division = Get<ToolStripComboBox>(_Form, "tscbDivision");
            division.SelectedIndex = 2;
            Choose("tscbXAxis", "Frequency");
            Click("tsbtnRedraw");

            // Language 1 keeps the division and axis choices, turns the left caption bottom to top
            // and sets the Bode button's tooltip text.
            _Main.SetLanguage(1);
            Assert.Equal(2, division.SelectedIndex);
            Assert.Equal("Frequency", Axis(Get<ToolStripComboBox>(_Form, "tscbXAxis")));
            Assert.Equal(VerticalCaptionOrientation.BottomToTop, Graph.YAxes[0].LeftCaptionOrientation);
            Assert.Equal("Bode Graph", Get<ToolStripButton>(_Form, "tsbtnBodeGraph").ToolTipText);
            _Main.SetLanguage(0);
            Assert.Equal(VerticalCaptionOrientation.TopToBottom, Graph.YAxes[0].LeftCaptionOrientation);
        }

        [Fact]
        public void AFileThatIsNotAnEisFileShowsTheFailureAndLeavesTheGraphUsable()
        {
            string text = Path.Combine(_Dir, "notes.Z#");
            File.WriteAllText(text, "not an impedance file");
            // One text file under an EIS extension and one cycle data file, neither readable as
            // EIS data.
            string wrd = DataTools.WriteWrd(Path.Combine(_Dir, "cycle.wrd"), new[] { new UnitRawData { TestTime = TimeSpan.FromSeconds(1), Voltage = 3.6, Current = 1 } });
            _Form.LoadFiles(new[] { text, wrd });
            Wait();

            Node[] nodes = Get<C1FlexGrid>(_Form, "c1FlexGridLegend").Nodes;
            // The failure shows in the first legend node, the first plot stays empty and the
            // bottom tool strip stays usable.
            Assert.Equal("Failed to open file", ((StatusString)nodes[0].Data).Text);
            Assert.Empty(Graph.Plots[0].GetXData());
            Assert.True(Get<ToolStrip>(_Form, "toolStrip_Bottom").Enabled);

            _Form.LoadFiles(new[] { Write(".Z#", DataFileReader.eFileType.ZSHARP) });
            Wait();
            Click("tsbtnRedraw");
            Assert.True(Get<ToolStrip>(_Form, "toolStrip_Bottom").Enabled);
            // A valid file loaded afterwards is drawn as the last plot.
            Assert.Equal(Points.Select(p => p[1]), Graph.Plots.Last().GetXData());
        }

        class Tol : System.Collections.Generic.IEqualityComparer<double>
        {
            /// <summary>
            /// Equal within 1e-5 of the larger of 1 and |a|: relative for large values, absolute
            /// for small ones.
            /// </summary>
            public bool Equals(double a, double b) { return Math.Abs(a - b) <= 1e-5 * Math.Max(1, Math.Abs(a)); }
            /// <summary>
            /// A constant hash sends every value to Equals, which a tolerance comparison needs
            /// because near-equal values cannot share a hash otherwise.
            /// </summary>
            public int GetHashCode(double v) { return 0; }
        }
    }
}
