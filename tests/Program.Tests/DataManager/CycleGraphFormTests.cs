/*
 * Drives CycleGraphForm through its real UI: each test builds a MainForm, opens the cycle graph
 * window from the main tool strip, loads data files it writes into its own temp folder, presses
 * tool strip buttons and checks the plots, axes, legend rows and exported files. Modal dialogs
 * block the click that opens them, so they are answered by WinForms timers (When, SaveAs, Answer)
 * that are started before the click and poll Application.OpenForms. Loading runs in the
 * background, so Load and Click wait afterwards until the form's _BgHashtable is empty and its top
 * tool strip is enabled again. Dispose closes every open form and deletes the temp folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using DataManager.CommClass;
using DataManager.SubForm;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using WbcsFile.Data;
using WbcsFile.Sequence;
using Xunit;
using C1FlexGrid = C1.Win.C1FlexGrid.C1FlexGrid;
using DmProgram = DataManager.Program;
using Timer = System.Windows.Forms.Timer;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class CycleGraphFormTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form is 32 hex digits with no dashes. xUnit creates a new instance for
        /// each test, so every test gets its own folder.
        /// </summary>
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "cgf" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// _Main and _Form are set by Open, or directly in the WelnoVan test, and the helpers below
        /// read _Form.
        /// </summary>
        MainForm _Main;
        CycleGraphForm _Form;

        public CycleGraphFormTests()
        {
            Directory.CreateDirectory(_Dir);
            // Mono's file dialogs start in the desktop folder and refuse to save while it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        public void Dispose()
        {
            // ToArray takes a copy first, because disposing a form removes it from
            // Application.OpenForms while the loop is still walking it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Dispose();
            Directory.Delete(_Dir, true);
        }

        /// <summary>Runs act on the first open form that matches, once it is shown (modal dialogs).</summary>
        static Timer When(Func<Form, bool> match, Action<Form> act, bool once = true)
        {
            // The Tick handler runs on the UI thread, including inside a modal dialog's message
            // loop, which is how it reaches a dialog while the click that opened it is still
            // blocked.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms count, so a dialog that exists but is not yet shown is picked
                // up on a later tick.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null)
                    return;
                // Stopping before act matters because act can itself open a nested message loop,
                // and a tick that fired there would act on the same dialog twice. With once false
                // the timer keeps acting on every match until it is disposed.
                if (once)
                    timer.Stop();
                act(f);
            };
            timer.Start();
            // Callers put the timer in a using block, and disposing a WinForms timer stops it.
            return timer;
        }

        static Timer When<T>(Action<T> act) where T : Form
        {
            // Matches by runtime type and acts only once.
            return When(f => f is T, f => act((T)f));
        }

        static T Find<T>(Control c, Func<T, bool> match) where T : Control
        {
            // Searches depth first, testing each child before its own children, and returns null
            // when nothing matches.
            foreach (Control x in c.Controls)
            {
                if (x is T && match((T)x))
                    return (T)x;
                T found = Find(x, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void Press(Form f, string text)
        {
            // Fails with a NullReferenceException when no button on the form has that caption.
            Find<System.Windows.Forms.Button>(f, b => b.Text == text).PerformClick();
        }

        /// <summary>Answers the next save dialog with path.</summary>
        static Timer SaveAs(string path)
        {
            // The save dialog is recognised by a button captioned "Save", not by its type.
            return When(f => Find<System.Windows.Forms.Button>(f, b => b.Text == "Save") != null, f =>
            {
                // The file name box is the last plain combo box of the dialog.
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
                Press(f, "Save");
            });
        }

        /// <summary>Answers every message box with the button given, or OK where it has none.</summary>
        static Timer Answer(string button)
        {
            // Message boxes are matched by type name. If the box has no button captioned as given,
            // OK is pressed instead. once is false, so every box is answered until the timer is
            // disposed.
            return When(f => f.GetType().Name == "MessageBoxForm", f => Press(f, Find<System.Windows.Forms.Button>(f, b => b.Text == button) != null ? button : "OK"), false);
        }

        /// <summary>A .wrd of the given cycles: each charges to 2.0-0.1c Ah, discharges to 1.9-0.1c Ah and rests.</summary>
        string Wrd(string name, int cycles, DataFile.eFormat format = DataFile.eFormat.CYCLER)
        {
            string path = Path.Combine(_Dir, name);
            DataFileWriter w = new DataFileWriter(0, DataFileReader.eFileType.NORMAL);
            // format defaults to CYCLER. The schedule test passes cyc instead to get a file that
            // opens in a different information form.
            DataHeaderValues dhv = new DataHeaderValues { FileName = path, StartTime = new DateTime(2026, 1, 1), Format = format };
            dhv.seqDataSet = new SeqDataSet("cycle.sch", null);
            // CellWeight 4.0 and CellCapacity 2.0 are the values the tests later expect the
            // specific-current and capacity dialogs to list. "tester" is the name the schedule
            // test reads back.
            dhv.seqDataSet.SeqDataList.Add(new SeqData { Report = new TestReport { Name = "tester", CellCapacity = 2.0, CellWeight = 4.0, ElectrodeArea = 8.0 } });
            w.DataHeaderValues = dhv;
            // Create and WriteHeader must both succeed before any data row is written.
            Assert.True(w.Create(path));
            Assert.True(w.WriteHeader());
            // index and t run across the whole file, so every row gets a unique index and test
            // time advances by 10 s per row.
            int index = 0;
            TimeSpan t = TimeSpan.Zero;
            for (int c = 0; c < cycles; c++)
            {
                // For cycle 0, qc is 2.0 and qd is 1.9. For cycle 2 they are 1.8 and 1.7, which
                // gives the expected Dch Q of 1.9, 1.8, 1.7 and Ch Q of 2.0, 1.9, 1.8.
                double qc = 2.0 - 0.1 * c, qd = 1.9 - 0.1 * c;
                // Step 0 charges at +1 A, step 1 discharges at -1 A and step 2 rests at 0 A, each
                // with four rows, so one cycle is 12 rows.
                for (int step = 0; step < 3; step++)
                {
                    for (int k = 1; k <= 4; k++)
                    {
                        t += TimeSpan.FromSeconds(10);
                        // The charge voltage climbs from 3.6 to 3.9, so the maximum voltage of
                        // every cycle is 3.9. ChargeQ ramps to qc during the charge and then
                        // holds. DischargeQ stays 0 during the charge, ramps to qd and holds
                        // through the rest. TotalStep counts steps across cycles; for example,
                        // cycle 2's discharge is 7.
                        UnitRawData u = new UnitRawData
                        {
                            Index = index++, TestTime = t, StepTime = TimeSpan.FromSeconds(10 * k), CycleTime = t, CycleIndex = c,
                            StepIndex = step, TotalStep = c * 3 + step, RunStatus = DataFile.eDevRunStatus.Run,
                            RunningStatus = step == 2 ? DataFile.eRunningStatus.Rest : DataFile.eRunningStatus.CC,
                            Current = step == 0 ? 1 : step == 1 ? -1 : 0, Voltage = step == 0 ? 3.5 + 0.1 * k : step == 1 ? 4.0 - 0.1 * k : 3.6,
                            ChargeQ = step == 0 ? qc * k / 4 : qc, DischargeQ = step == 0 ? 0 : step == 1 ? qd * k / 4 : qd
                        };
                        w.WriteData(u);
                    }
                }
            }
            w.Close();
            return path;
        }

        /// <summary>An .rfd or .sdo of the given cycles: one minute charging at 1 A, one discharging, sampled every 10 s.</summary>
        string Other(string name, int cycles)
        {
            string path = Path.Combine(_Dir, name);
            // The file type comes from the extension: .rfd writes RFD records, and anything else
            // is written as SM, used here for .sdo.
            bool rfd = name.EndsWith(".rfd");
            DataFileWriter w = new DataFileWriter(0, rfd ? DataFileReader.eFileType.RFD : DataFileReader.eFileType.SM);
            w.DataHeaderValues = new DataHeaderValues { FileName = path, StartTime = new DateTime(2026, 1, 1) };
            // Both header kinds are set whatever the type, and only the writer's file type decides
            // which one is used.
            w.RfdHeader = new RfdHeader();
            w.SmHeader = new WbcsFile.Data.SMData.SmHeader();
            Assert.True(w.Create(path));
            Assert.True(w.WriteHeader());
            double t = 0;
            for (int c = 0; c < cycles; c++)
            {
                // Each step is six rows 10 s apart: a minute at +1 A, then a minute at -1 A.
                for (int step = 0; step < 2; step++)
                {
                    for (int k = 1; k <= 6; k++)
                    {
                        t += 10;
                        // The charge voltage rises from 3.55 to 3.8 (k = 6) and the discharge
                        // voltage falls from 3.75 to 3.5.
                        double i = step == 0 ? 1 : -1, v = step == 0 ? 3.5 + 0.05 * k : 3.8 - 0.05 * k;
                        // RFD records take the cycle and step as uint. SM records carry them in
                        // nested fields, together with the step time.
                        if (rfd)
                            w.WriteData(new RfdDataFile.ResultData { cycleno = (uint)c, stepno = (uint)step, timepoint = t, voltage = v, current = i });
                        else
                        {
                            WbcsFile.Data.SMData.stDefTestData2 r = new WbcsFile.Data.SMData.stDefTestData2();
                            r.mData.mNormal.nCycle = c;
                            r.mData.mNormal.nTaskNo = step;
                            r.mData.mNormal.TestTime = t;
                            r.mData.mNormal.TaskTime = 10 * k;
                            r.mData.mNormal.Voltage = (float)v;
                            r.mData.mNormal.Ampere = (float)i;
                            w.WriteData(r);
                        }
                    }
                }
            }
            w.Close();
            return path;
        }

        CycleGraphForm Open()
        {
            // The graph window is opened the way a user would, through the tsbtnCycleGraph item on
            // the main form's first ToolStrip.
            _Main = DmProgram.CreateMainForm();
            _Main.Show();
            _Main.Controls.OfType<ToolStrip>().First().Items["tsbtnCycleGraph"].PerformClick();
            // Single fails if the click did not open exactly one CycleGraphForm.
            _Form = Application.OpenForms.OfType<CycleGraphForm>().Single();
            return _Form;
        }

        void WaitLoaded()
        {
            // Both conditions are required: an empty _BgHashtable alone is not taken as the end of
            // loading until the top tool strip is enabled again.
            WaitFor(() => Get<Hashtable>(_Form, "_BgHashtable").Count == 0 && Get<ToolStrip>(_Form, "toolStrip_Top").Enabled);
        }

        void Load(params string[] files)
        {
            // LoadFiles returns before loading is done, so the wait that follows is what makes the
            // plots ready to check.
            _Form.LoadFiles(files);
            WaitLoaded();
        }

        /// <summary>
        /// The graph and legend are looked up again on every access rather than cached.
        /// </summary>
        ScatterGraph Graph { get { return Get<ScatterGraph>(_Form, "scGraph"); } }
        C1FlexGrid Legend { get { return Get<C1FlexGrid>(_Form, "c1FlexGridLegend"); } }

        ToolStripButton Button(string name)
        {
            return Get<ToolStripButton>(_Form, name);
        }

        /// <summary>
        /// Use this for buttons that start a reload. Toggles that act at once are pressed through
        /// Button(name).PerformClick without waiting.
        /// </summary>
        void Click(string name)
        {
            Button(name).PerformClick();
            WaitLoaded();
        }

        void Select(string combo, string name)
        {
            ToolStripComboBox cb = Get<ToolStripComboBox>(_Form, combo);
            // Picks the item whose AxisFormat Name[0] equals name. Single throws if no item, or
            // more than one, matches.
            cb.SelectedItem = cb.Items.Cast<AxisFormat>().Single(f => f.Name[0] == name);
        }

        [Fact]
        public void AWrdOpenedFromTheMainWindowIsPlottedOnTheChosenAxes()
        {
            Open();
            // The axes are chosen before the file is opened, so the first draw already uses them.
            Select("tscbY2Axis", "None");
            Select("tscbY3Axis", "Ch Q");
            string file = Wrd("a.wrd", 12);
            // The open dialog is recognised by its "Open" button, and the file name is typed into
            // its last plain combo box.
            using (When(f => Find<System.Windows.Forms.Button>(f, b => b.Text == "Open") != null, f =>
            {
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = file;
                Press(f, "Open");
            }))
            {
                Click("tsbtnGeneralOpenDataFile");
            }
            // After opening a file, the form's OpenPath points at the folder that file came from.
            Assert.Equal(_Dir, Get<GraphSetEx>(_Form, "_GraphSetEx").OpenPath);

            // Y1 keeps the saved Dch Q; Y2 is None, so Ch Q goes on the third axis.
            Assert.Equal(2, Graph.Plots.Count);
            // The file's CycleIndex values 0 to 11 appear on X as cycles 1 to 12.
            Assert.Equal(Enumerable.Range(1, 12).Select(n => (double)n), Graph.Plots[0].GetXData());
            Assert.True(Graph.XAxes[0].Range.Maximum >= 12);
            Assert.Equal(new double[] { 1.9, 1.8, 1.7 }, Y(Graph.Plots[0]).Take(3));
            Assert.Same(Graph.YAxes[0], Graph.Plots[0].YAxis);
            Assert.Equal(new double[] { 2.0, 1.9, 1.8 }, Y(Graph.Plots[1]).Take(3));
            // With Y2 set to None, Ch Q is attached to the third Y axis, YAxes[2].
            Assert.Same(Graph.YAxes[2], Graph.Plots[1].YAxis);
            Assert.StartsWith("Ch Q", ((global::SubForms.GraphUtil.PlotNodeValue)Legend.Rows[2][0]).Text);
            // Row 0 of the legend is the file's row and shows the file name as its status.
            Assert.Equal("a.wrd", ((StatusString)Legend.Rows[0][0]).Text);
        }

        static double[] Y(ScatterPlot plot)
        {
            // Values built as 1.9 - 0.1 * c can differ from the decimal literals in their last
            // bits, so they are rounded to 6 places before being compared.
            return plot.GetYData().Select(v => Math.Round(v, 6)).ToArray();
        }

        [Fact]
        public void SeveralFilesAndADroppedFileEachGetTheirCurves()
        {
            Open();
            Load(Other("a.rfd", 2), Other("b.sdo", 3));
            string dropped = Wrd("c.wrd", 4);
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { dropped });
            DragEventArgs drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // The drag handlers are called directly with the event arguments. DragOver must set
            // the effect to Move for a file drop before DragDrop is tried.
            Call(_Form, "Form_GeneralGraph_DragOver", _Form, drag);
            Assert.Equal(DragDropEffects.Move, drag.Effect);
            Call(_Form, "Form_GeneralGraph_DragDrop", _Form, drag);
            WaitLoaded();

            Assert.Equal(3, Legend.Nodes.Length);
            // Each file gives one curve with one point per cycle: 2 for a.rfd, 3 for b.sdo and 4
            // for c.wrd.
            Assert.Equal(new int[] { 2, 3, 4 }, Graph.Plots.Select(p => p.GetXData().Length));
            // The dropped c.wrd is loaded last and is the third curve. Its Dch Q falls 0.1 per
            // cycle from 1.9.
            Assert.Equal(new double[] { 1.9, 1.8, 1.7, 1.6 }, Y(Graph.Plots[2]));
            // For the rfd and sdo files, only the sign of the values is checked.
            Assert.True(Graph.Plots.Take(2).All(p => p.GetYData().All(q => q > 0)));
        }

        [Fact]
        public void ThePresetButtonsChooseTheirAxesAndRedraw()
        {
            Open();
            Load(Wrd("a.wrd", 3));

            Click("tsbtnQvsCycleN");
            Assert.Equal(new string[] { "Ch Q", "Dch Q" }, Graph.Plots.Select(p => ((AxisFormat)p.YAxis.Tag).Name[0]));
            // Ch Q and Dch Q share one range: 1.7..2.0 pushed out by 10% of each end.
            Assert.Equal(Graph.YAxes[0].Range.Maximum, Graph.YAxes[1].Range.Maximum);
            // Over 3 cycles the values span 1.7 to 2.0, and 1.7 × 0.9 = 1.53 and 2.0 × 1.1 = 2.2.
            Assert.Equal(1.53, Graph.YAxes[1].Range.Minimum, 6);
            Assert.Equal(2.2, Graph.YAxes[1].Range.Maximum, 6);
            Click("tsbtnAverageV");
            Assert.Equal(new string[] { "Ch Vavg", "Dch Vavg" }, Graph.Plots.Select(p => ((AxisFormat)p.YAxis.Tag).Name[0]));
            Click("tsbtnEfficientcygraph");
            // The first cycle's efficiency is 100 × 1.9 / 2.0 = 95.
            Assert.Equal(100.0 * 1.9 / 2.0, Graph.Plots[0].GetYData()[0], 6);
            Click("tsbtnErefvsAbsQGraph");
            Assert.Equal("Accumulate Q", ((AxisFormat)Graph.XAxes[0].Tag).Name[0]);
            Assert.Equal("Vavg", ((AxisFormat)Graph.Plots.Single().YAxis.Tag).Name[0]);
        }

        [Fact]
        public void RedrawUpdateFilterAndRestDataReloadTheFiles()
        {
            Open();
            string file = Wrd("a.wrd", 3);
            Load(file);
            // The same file is rewritten with 4 cycles after loading, so Redraw has to read it
            // again to show four points.
            Wrd("a.wrd", 4);
            Select("tscbY1Axis", "Max V");
            Click("tsbtnRedraw");
            // Each cycle's charge voltage peaks at 3.5 + 0.1 × 4 = 3.9.
            Assert.Equal(new double[] { 3.9, 3.9, 3.9, 3.9 }, Y(Graph.Plots[0]));

            using (When<PlotAdvancedSettingForm>(f =>
            {
                Get<CheckBox>(f, "chkCycNo").Checked = true;
                // The cycle filter "2-3" keeps only cycles 2 and 3, which become the X values.
                Get<TextBox>(f, "txtCycNo").Text = "2-3";
                Press(f, "OK");
            }))
            {
                Click("tsbtnGeneralPlotAdvSetting");
            }
            Assert.Equal(new double[] { 2, 3 }, Graph.Plots[0].GetXData());

            // Updating the graph keeps the cycle filter, so there are still two points.
            Click("tsbtnGeneralUpdatingGraph");
            Assert.Equal(2, Graph.Plots[0].GetXData().Length);
            Click("tsbtnGeneralViewHideRestData");
            // Hiding rest data turns ViewRest off, and the cycle filter still leaves two points.
            Assert.False(Get<DataFilter>(_Form, "_DataFilter").ViewRest);
            Assert.Equal(2, Graph.Plots[0].GetXData().Length);
        }

        [Fact]
        public void CurrentModeAndCapacityDialogsRescaleTheCurves()
        {
            Open();
            Load(Wrd("a.wrd", 2));
            using (When<CurrentModeForm>(f =>
            {
                // The dialog lists 4.0, the CellWeight written by Wrd. Typing 2 replaces it.
                Assert.Equal(new double[] { 4.0 }, f.Values);
                Get<DataGridView>(f, "dgvValues").Rows[0].Cells[1].Value = "2";
                Press(f, "OK");
            }))
            {
                Click("tsbtnSelectSpecificCurrent");
            }
            Assert.True(Button("tsbtnSelectSpecificCurrent").Checked);
            Assert.False(Button("tsbtnSelectNormalCurrent").Checked);
            // With a weight of 2, Dch Q becomes 1.9 / 2 = 0.95 and 1.8 / 2 = 0.9, and the axis
            // caption switches to Ah/g.
            Assert.Equal(new double[] { 0.95, 0.9 }, Y(Graph.Plots[0]));
            Assert.Equal("Dch Q(Ah/g)", Graph.YAxes[0].Caption);

            Click("tsbtnSelectNormalCurrent");
            // Normal current mode brings back the unscaled 1.9 and 1.8.
            Assert.Equal(new double[] { 1.9, 1.8 }, Y(Graph.Plots[0]));

            Select("tscbY1Axis", "Dch Q/NQ");
            using (When<CurrentModeForm>(f =>
            {
                Get<DataGridView>(f, "dgvValues").Rows[0].Cells[1].Value = "1";
                Press(f, "OK");
            }))
            {
                Click("tsbtnSelectCapacity");
            }
            // Dch Q/NQ with a capacity of 1 gives 100 × 1.9 / 1 = 190 and 180.
            Assert.Equal(new double[] { 190, 180 }, Y(Graph.Plots[0]));
        }

        [Fact]
        public void LegendCheckBoxesHideCurvesAndUnloadRemovesAFile()
        {
            Open();
            Load(Wrd("a.wrd", 2), Wrd("b.wrd", 2));
            int row = Legend.Nodes[0].Row.Index;
            // The node is unchecked, and then the CellChecked handler is called by hand for that
            // row.
            Legend.Nodes[0].Checked = C1.Win.C1FlexGrid.CheckEnum.Unchecked;
            Call(_Form, "c1FlexGridLegend_CellChecked", Legend, new C1.Win.C1FlexGrid.RowColEventArgs(row, 0));
            Assert.False(Graph.Plots[0].Visible);
            Assert.True(Graph.Plots[1].Visible);

            // The row just below the first node belongs to a.wrd, so unloading removes a.wrd and
            // leaves b.wrd.
            Legend.Row = row + 1;
            Button("tsbtnGeneralUnloadData").PerformClick();
            Assert.Single(Legend.Nodes);
            Assert.Single(Graph.Plots);
            Assert.EndsWith("b.wrd", ((FileNodeInfor)Legend.Nodes[0].Row.UserData).FileName);
        }

        [Fact]
        public void CursorZoomPanAndResetDriveTheGraph()
        {
            Open();
            Load(Wrd("a.wrd", 3));
            XYCursor cursor = Get<XYCursor>(_Form, "xyCursor");
            Button("tsbtnCursorOnOff").PerformClick();
            Assert.True(cursor.Visible);
            // Turning the cursor on attaches it to the first plot.
            Assert.Same(Graph.Plots[0], cursor.Plot);

            Button("tsbtnGeneralSetMoveMode").PerformClick();
            Assert.Equal(GraphDefaultInteractionMode.PanXY, Graph.InteractionModeDefault);
            Button("tsbtnGeneralSetZoomMode").PerformClick();
            Assert.Equal(GraphDefaultInteractionMode.ZoomXY, Graph.InteractionModeDefault);
            // Move and zoom modes exclude each other: choosing zoom unchecks the move button.
            Assert.False(Button("tsbtnGeneralSetMoveMode").Checked);

            // The X range is saved so the reset button can be checked against it.
            Range before = Graph.XAxes[0].Range;
            // A wheel delta of -120 is one notch, and it must change the X range.
            Call(_Form, "scGraph_PlotAreaMouseWheel", Graph, new MouseEventArgs(MouseButtons.None, 0, 100, 100, -120));
            Assert.NotEqual(before.Maximum, Graph.XAxes[0].Range.Maximum, 6);
            Button("tsbtnGeneralInitGraphSize").PerformClick();
            Assert.Equal(before.Maximum, Graph.XAxes[0].Range.Maximum, 6);
            // A right-button release in the plot area puts the graph back into PanXY.
            Call(_Form, "scGraph_PlotAreaMouseUp", Graph, new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
            Assert.Equal(GraphDefaultInteractionMode.PanXY, Graph.InteractionModeDefault);
        }

        [Fact]
        public void LinePointGridAndLegendToggles()
        {
            Open();
            Load(Wrd("a.wrd", 2));
            GraphSetEx set = Get<GraphSetEx>(_Form, "_GraphSetEx");
            Button("tsbtnGeneralLineOnOff").PerformClick();
            // Turning lines off sets the plot's LineStyle to None and also clears ViewLine in the
            // saved settings.
            Assert.Equal(LineStyle.None, Graph.Plots[0].LineStyle);
            Assert.False(set.ViewLine);
            Button("tsbtnGeneralPointOnOff").PerformClick();
            Assert.NotEqual(PointStyle.None, Graph.Plots[0].PointStyle);
            Assert.True(set.ViewPoint);
            Button("tsbtnGeneralGridOnOff").PerformClick();
            Assert.False(Graph.XAxes[0].MajorDivisions.GridVisible);
            Assert.False(set.ViewGrid);
            Button("tsbtnGeneralLegendOnOff").PerformClick();
            // Hiding the legend hides the splitter panel that holds it.
            Assert.False(Get<Control>(_Form, "c1SplitterPanel2").Visible);
        }

        [Fact]
        public void GraphAndFileDataAreExportedToTextAndExcel()
        {
            Open();
            Load(Wrd("a.wrd", 2));
            string csv = Path.Combine(_Dir, "graph.csv"), txt = Path.Combine(_Dir, "file.txt");
            string xlsx = Path.Combine(_Dir, "graph.xlsx"), xlsx2 = Path.Combine(_Dir, "file.xlsx");
            // Three timers are stacked: the export options form, the save dialog, and "No" to each
            // message box that follows.
            using (When<GraphDataConvTextForm>(f => Press(f, "OK")))
            using (SaveAs(csv))
            using (Answer("No"))
            {
                Button("tsbtnGeneralSaveAsTextFile").PerformClick();
                WaitLoaded();
            }
            string[] lines = File.ReadAllLines(csv);
            // Spaces are removed before matching the first data row: cycle 1 with X of 1 and Dch Q
            // of 1.9.
            Assert.Contains(lines, l => l.Replace(" ", "").StartsWith("1,1,1.9"));

            using (When<GraphDataConvTextForm>(f =>
            {
                Get<RadioButton>(f, "rbFileData").Checked = true;
                // The delimiter is picked by index, taken from the eDelimiter enum value.
                Get<ComboBox>(f, "cbDelimiter").SelectedIndex = (int)DataFile.eDelimiter.TAB;
                Press(f, "OK");
            }))
            using (SaveAs(txt))
            using (Answer("No"))
            {
                Button("tsbtnGeneralSaveAsTextFile").PerformClick();
                WaitLoaded();
            }
            // Raw file rows written with tabs have more than 10 fields, unlike the graph export.
            Assert.Contains(File.ReadAllLines(txt), l => l.Split('\t').Length > 10);
            Assert.Contains("Cycle Data Report", File.ReadAllLines(txt));

            using (When<GraphDataConvExcelForm>(f => Press(f, "OK")))
            using (SaveAs(xlsx))
            using (Answer("No"))
            {
                Button("tsbtnGeneralExportToExcel").PerformClick();
                WaitLoaded();
            }
            using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(xlsx, false))
            {
                Assert.Equal(2, doc.WorkbookPart.Workbook.Sheets.Count());
                // The Excel export writes two sheets, and the values appear with four decimals, as
                // in "1.9000".
                Assert.Contains(doc.WorkbookPart.WorksheetParts, w => w.Worksheet.InnerText.Contains("1.9000"));
            }

            using (When<GraphDataConvExcelForm>(f =>
            {
                Get<RadioButton>(f, "rbFileData").Checked = true;
                Press(f, "OK");
            }))
            using (SaveAs(xlsx2))
            using (Answer("No"))
            {
                Button("tsbtnGeneralExportToExcel").PerformClick();
                WaitLoaded();
            }
            Assert.True(new FileInfo(xlsx2).Length > 0);
        }

        [Fact]
        public void TheGraphIsCopiedPreviewedAndPrinted()
        {
            Open();
            Load(Wrd("a.wrd", 2));
            Button("tsbtnGeneralCopyGraphToClipboard").PerformClick();
            Assert.True(Clipboard.ContainsImage());

            System.Drawing.Printing.PrintDocument doc = Get<System.Drawing.Printing.PrintDocument>(_Form, "printDocGraph");
            Assert.Same(doc, Get<PrintPreviewDialog>(_Form, "graphPrintPreviewDialog").Document);
            // PreviewPrintController renders the pages in memory, so this Print call sends nothing
            // to a printer and only the page count is checked.
            System.Drawing.Printing.PreviewPrintController preview = new System.Drawing.Printing.PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            Assert.Single(preview.GetPreviewPageInfo());
            // The standard controller is put back before the print button is tested.
            doc.PrintController = new System.Drawing.Printing.StandardPrintController();

            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            // The number of files already in the PDF folder under the personal folder is noted,
            // and the test then waits for a new one to appear after printing.
            int count = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
            // The print dialog is recognised by its caption "Print" and confirmed with OK.
            using (When(f => f.Text == "Print", f => Press(f, "OK")))
            {
                Button("tsbtnGeneralPrintGraph").PerformClick();
            }
            Assert.True(doc.DefaultPageSettings.Landscape);
            WaitFor(() => Directory.Exists(pdfs) && Directory.GetFiles(pdfs).Length > count);
        }

        [Fact]
        public void ScheduleInformationIsShownOrHandedToTheEditor()
        {
            Open();
            Load(Wrd("a.wrd", 2), Wrd("b.wrd", 2, DataFile.eFormat.cyc));
            DataManagerEventArgs asked = null;
            // For a.wrd, the button raises OpenSchEditorClick instead of showing a dialog, and the
            // handler captures the arguments.
            _Form.OpenSchEditorClick += (s, e) => asked = (DataManagerEventArgs)e;
            Legend.Row = Legend.Nodes[0].Row.Index;
            Button("tsbtnGeneralViewScheduleInfor").PerformClick();
            Assert.EndsWith("a.wrd", asked.FileName);
            // The schedule is handed to the editor read-only.
            Assert.Equal(global::CommonLib.eOpenMode.ReadOnly, asked.OpenMode);

            string tester = null;
            Legend.Row = Legend.Nodes[1].Row.Index;
            // _Fields is checked to be a TextBox[] before indexing. Its second box holds the
            // tester name written by Wrd.
            using (When<ExDataTestInfoForm>(f => { tester = Get<object>(f, "_Fields") is TextBox[] ? Get<TextBox[]>(f, "_Fields")[1].Text : null; Press(f, "OK"); }))
            {
                Button("tsbtnGeneralViewScheduleInfor").PerformClick();
            }
            Assert.Equal("tester", tester);

            // A header without schedule data still redraws, and then has no schedule to show.
            ((FileNodeInfor)Legend.Nodes[0].Row.UserData).DataHeaderValue.seqDataSet = null;
            Click("tsbtnRedraw");
            Assert.Equal(2, Graph.Plots.Count);
            string shown = null;
            Legend.Row = Legend.Nodes[0].Row.Index;
            using (When(f => f.GetType().Name == "MessageBoxForm", f => { shown = f.Text; Press(f, "OK"); }))
            {
                Button("tsbtnGeneralViewScheduleInfor").PerformClick();
            }
            // The message box's caption is the application caption.
            Assert.Equal(MainForm.AppCaption, shown);
        }

        [Fact]
        public void RunWelnoVanStartsItWithTheSelectedFile()
        {
            string args = Path.Combine(_Dir, "args.txt");
            string fake = Path.Combine(_Dir, "WELNOVAN.exe");
            // The fake WELNOVAN is a shell script that writes its arguments to args.txt, so this
            // test needs sh and chmod.
            File.WriteAllText(fake, "#!/bin/sh\necho \"$@\" > '" + args + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x '" + fake + "'").WaitForExit();
            _Main = DmProgram.CreateMainForm();
            // The program path is replaced before the main form is shown, and from then on the
            // form opens the graph window itself.
            Get<ExtAppProc>(_Main, "_ExtAppProc").WelnoVan = fake;
            _Main.Show();
            _Main.Controls.OfType<ToolStrip>().First().Items["tsbtnCycleGraph"].PerformClick();
            _Form = Application.OpenForms.OfType<CycleGraphForm>().Single();
            string file = Wrd("a.wrd", 2);
            Load(file);
            Assert.True(Button("tsbtnRunWelnoVan").Enabled);
            Button("tsbtnRunWelnoVan").PerformClick();
            WaitFor(() => File.Exists(args) && File.ReadAllText(args).Length > 0);
            // The script received exactly one argument, the path of the selected file.
            Assert.Equal(file, File.ReadAllText(args).Trim());
        }

        [Fact]
        public void GraphPropertiesAndLanguageFollowTheMainWindow()
        {
            Open();
            Load(Wrd("a.wrd", 2));
            // The colour is changed in the main window's settings and then pushed to open graphs
            // through ApplyGraphProperties.
            _Main.GraphSet.PlotSets[0].LineColor = System.Drawing.Color.Orange;
            Call(_Main, "ApplyGraphProperties");
            // The colours are compared by ARGB because Color equality also compares whether a
            // colour is a named known colour.
            Assert.Equal(System.Drawing.Color.Orange.ToArgb(), Graph.Plots[0].LineColor.ToArgb());
            // scGraph_Paint draws the Y captions; the graph's own stay transparent.
            Assert.Equal(0, Graph.YAxes[0].CaptionForeColor.A);

            // Language 1 gives the caption "Cycle Graph". The Y1 selection and the single plot
            // survive the switch.
            _Main.SetLanguage(1);
            Assert.Equal("Cycle Graph", _Form.Text);
            Assert.Equal("Dch Q", ((AxisFormat)Get<ToolStripComboBox>(_Form, "tscbY1Axis").SelectedItem).Name[0]);
            Assert.Single(Graph.Plots);
        }

        [Fact]
        public void ClosingWhileAFileLoadsWaitsForTheWorkerAndThenCloses()
        {
            Open();
            // 400 cycles is 14,400 rows, so loading is still running when Close is called.
            string big = Wrd("big.wrd", 400);
            _Form.LoadFiles(new string[] { big });
            _Form.Close();
            // Closing is put off while the worker runs. The form is disposed only after the worker
            // ends, and by then _BgHashtable is empty.
            Assert.False(_Form.IsDisposed);
            WaitFor(() => _Form.IsDisposed);
            Assert.Empty(Get<Hashtable>(_Form, "_BgHashtable"));
        }

        [Fact]
        public void AFileThatIsNotADataFileIsReportedOnItsRow()
        {
            Open();
            string bad = Path.Combine(_Dir, "bad.wrd");
            File.WriteAllText(bad, "this is not a data file");
            Load(bad);
            // A file that cannot be read gives no plot. Its legend row shows the error, and the
            // bottom tool strip is enabled again.
            Assert.Empty(Graph.Plots);
            Assert.Equal("Failed to open file", ((StatusString)Legend.Rows[0][0]).Text);
            Assert.True(Get<ToolStrip>(_Form, "toolStrip_Bottom").Enabled);
            Click("tsbtnGeneralUpdatingGraph");
            // Updating the graph with only the failed file still re-enables the top tool strip.
            Assert.True(Get<ToolStrip>(_Form, "toolStrip_Top").Enabled);

            // The current-mode and capacity dialogs list the files that opened.
            Load(Wrd("a.wrd", 2));
            // Each dialog lists the value from a.wrd only: 4.0 for specific current and 2.0 for
            // capacity. The failed file adds nothing.
            using (When<CurrentModeForm>(f => { Assert.Equal(new double[] { 4.0 }, f.Values); Press(f, "OK"); }))
                Click("tsbtnSelectSpecificCurrent");
            using (When<CurrentModeForm>(f => { Assert.Equal(new double[] { 2.0 }, f.Values); Press(f, "OK"); }))
                Click("tsbtnSelectCapacity");
            // After the capacity dialog, the normal-current button is no longer checked.
            Assert.False(Button("tsbtnSelectNormalCurrent").Checked);
        }
    }
}
