/*
 * Exercises the differential-analysis form on one generated .wrd file whose values are chosen so
 * that capacities, dQ/dV and dV/dQ can be worked out by hand. Open constructs the form with a path
 * and pumps Windows messages until its private _opened flag turns true, failing after 20 s. The
 * tests then reach private controls, fields and handlers by name through Get and Call. They check
 * the computed arrays of each CycleItem, then the plots, the export grid and files, and the
 * settings kept between form instances. Settings changed by one test are reset in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.UI;
using WbcsFile.Data;
using WbcsFile.Sequence;
using WELNOVAN;
using Xunit;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.WELNOVAN
{
    /// <summary>
    /// A .wrd of two cycles, mass 2 g, Q0 1 Ah. Cycle 1: charge 3.0-3.3 V with 0, 1, 3, 4 mAh
    /// (dQ/dV 10, 20, 10 mAh/V per 0.1 V), a rest, discharge 3.3-3.0 V with 0-3 mAh. Cycle 2: the
    /// same charge run, a rest, a second charge run 3.3-3.5 V (5, 6 mAh), the same discharge.
    /// </summary>
    public class WelnovanTests
    {
        /// <summary>
        /// Writes to one fixed temp path, so every call overwrites the file of the previous one;
        /// CellWeight 2 on the only sequence step supplies the 2 g mass the tests expect.
        /// </summary>
        static string WriteWrd()
        {
            string path = Path.Combine(Path.GetTempPath(), "welnovan_test.wrd");
            var dhv = new DataHeaderValues { seqDataSet = new SeqDataSet("test.sch", null) };
            dhv.seqDataSet.SeqDataList.Add(new SeqData { Report = new TestReport { CellWeight = 2 } });
            var w = new DataFileWriter(0, DataFileReader.eFileType.NORMAL);
            w.DataHeaderValues = dhv;
            w.Create(path);
            w.WriteHeader();
            // t is incremented by every row, so records are one second apart across both cycles.
            int t = 0;
            // CellStatus follows the sign of the current: positive is charge, negative discharge,
            // zero idle (the rests).
            Action<int, double, double, double, double> row = (cyc, i, v, cq, dq) => w.WriteData(new UnitRawData
            {
                TestTime = TimeSpan.FromSeconds(t++), CycleIndex = cyc, Current = i, Voltage = v, ChargeQ = cq, DischargeQ = dq,
                CellStatus = i > 0 ? DataFile.eCellStatus.Charge : i < 0 ? DataFile.eCellStatus.Discharge : DataFile.eCellStatus.idle
            });
            for (int cyc = 0; cyc < 2; cyc++)
            {
                // Charge capacities in Ah at 3.0, 3.1, 3.2, 3.3 V; steps of 1, 2 and 1 mAh per 0.1
                // V give 10, 20 and 10 mAh/V.
                double[] q = { 0, 0.001, 0.003, 0.004 };
                for (int k = 0; k < 4; k++) row(cyc, 0.1, 3.0 + 0.1 * k, q[k], 0);
                row(cyc, 0, 3.3, 0.004, 0);
                if (cyc == 1)
                {
                    // The second run starts at 3.3 V and 4 mAh, where the first run ended, and
                    // climbs to 3.5 V and 6 mAh.
                    for (int k = 0; k < 3; k++) row(cyc, 0.1, 3.3 + 0.1 * k, 0.004 + 0.001 * k, 0);
                    row(cyc, 0, 3.5, 0.006, 0);
                }
                // During discharge ChargeQ stays at the cycle's last charge while DischargeQ rises
                // 0 to 3 mAh as voltage falls 3.3 to 3.0 V.
                double cend = cyc == 1 ? 0.006 : 0.004;
                for (int k = 0; k < 4; k++) row(cyc, -0.1, 3.3 - 0.1 * k, cend, 0.001 * k);
            }
            w.Close();
            return path;
        }

        // Opens the file the way the command line does and pumps messages until the load is done.
        static frmDiffAnalysis Open(string path)
        {
            var f = new frmDiffAnalysis(path);
            var sw = Stopwatch.StartNew();
            // DoEvents lets the form's load finish on this thread; the stopwatch caps the wait at
            // 20 s.
            while (!Get<bool>(f, "_opened") && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(Get<bool>(f, "_opened"));
            return f;
        }

        static CycleItem Cycle(frmDiffAnalysis f, int index)
        {
            // Items are CycleItem objects, and index 0 is the cycle shown as "1".
            return (CycleItem)Get<ListBox>(f, "lbCycList").Items[index];
        }

        [Fact]
        public void OpeningAFileListsItsCyclesAndTakesTheMass()
        {
            using (var f = Open(WriteWrd()))
            {
                var list = Get<ListBox>(f, "lbCycList");
                Assert.Equal(new[] { "1", "2" }, new[] { list.Items[0].ToString(), list.Items[1].ToString() });
                Assert.Equal(2.0, Get<global::CommonLib.SIUnitTextBox>(f, "siunitTextMass").Value);
                // Loading leaves exactly one cycle selected.
                Assert.Equal(1, list.SelectedItems.Count);
            }
        }

        [Fact]
        public void AnalysisGivesHandComputedCapacityDqDvAndDvDqInBothUnits()
        {
            using (var f = Open(WriteWrd()))
            {
                CycleItem c = Cycle(f, 0);
                Assert.Equal(2.0, c.ChargeSpecCap, 9);          // 4 mAh / 2 g
                Assert.Equal(1.5, c.DischargeSpecCap, 9);       // 3 mAh / 2 g
                Assert.Equal(new[] { 0.01, 0.02, 0.01 }, Round(c.DiffCap_ChgCap));   // (mAh/V) / 1000 mAh
                // dV/dQ is the reciprocal per step: 0.1 V over 1, 2 and 1 mAh gives 100, 50 and
                // 100 V/Ah.
                Assert.Equal(new[] { 100.0, 50.0, 100.0 }, Round(c.DiffVolt_ChgDvDq));
                Assert.Equal(new[] { 3.1, 3.2, 3.3 }, Round(c.DiffCap_ChgVolt));
                // Discharge capacity grows 1 mAh while voltage drops 0.1 V, so every point is -10
                // mAh/V, or -0.01 against 1000 mAh.
                Assert.Equal(new[] { -0.01, -0.01, -0.01 }, Round(c.DiffCap_DchgCap));
                // A discharge dV/dQ point needs a voltage step of dv, as a charge one does: 3.3 to 3.1 V only.
                c.OutDiffVoltDchgDatas(0.15, 1000, 2, out _, out _, out double[] dvdq);
                Assert.Single(dvdq);
                // The selected cycle is plotted.
                Assert.Equal(new[] { 3.1, 3.2, 3.3 }, Round(Get<ScatterPlot>(f, "scPlotChgDC").GetXData()));

                var coulomb = Get<ToolStripMenuItem>(f, "useChargeCInsteadOfMAhToolStripMenuItem");
                coulomb.Checked = true;
                Call(f, "useChargeCInsteadOfMAhToolStripMenuItem_Click", coulomb, EventArgs.Empty);
                Assert.Equal(7.2, Cycle(f, 0).ChargeSpecCap, 9);   // 14.4 C / 2 g
                // Unchanged, because Q0 switches to 3600 C too: 36 C/V over 3600 C is still 0.01.
                Assert.Equal(new[] { 0.01, 0.02, 0.01 }, Round(Cycle(f, 0).DiffCap_ChgCap));
                Assert.Equal(3600m, Get<NumericUpDown>(f, "nudQo").Value);
            }
        }

        [Fact]
        public void PostSmoothingAveragesTheDqDvOfARun()
        {
            using (var f = Open(WriteWrd()))
            {
                // Only the factor is set here; the arrays read next already reflect it.
                Get<NumericUpDown>(f, "nudPostAvgFactor").Value = 3;
                // Three passes of a 3-point mean over 10, 20, 10 leave the ends and give 10 + 10/27.
                Assert.Equal(new[] { 0.01, Math.Round((10 + 10 / 27.0) / 1000, 9), 0.01 }, Round(Cycle(f, 0).DiffCap_ChgCap));
            }
        }

        [Fact]
        public void RunsOfACycleAreSmoothedApartAndTheir3DArraysShareOneLength()
        {
            using (var f = Open(WriteWrd()))
            {
                Get<NumericUpDown>(f, "nudPostAvgFactor").Value = 3;
                CycleItem one = Cycle(f, 0), two = Cycle(f, 1);
                // Cycle 2's first run equals cycle 1's run; then the separator and the second run.
                Assert.Equal(Round(one.DiffCap_ChgCap), Round(two.DiffCap_ChgCap).Take(3));
                // Index 3 holds 0 between the two runs; the voltage array spans both runs and that
                // separator in 6 entries.
                Assert.Equal(0.0, two.DiffCap_ChgCap[3]);
                Assert.Equal(6, two.DiffCap_ChgVolt.Length);
                // All charge-side 3D arrays match DiffChgCycle in length, so their points line up
                // by index.
                foreach (double[] a in new[] { two.DiffCap_ChgCap, two.DiffVolt_ChgSpecCap, two.DiffVolt_ChgDvDq })
                    Assert.Equal(two.DiffChgCycle.Length, a.Length);
                Assert.Equal(two.DiffCap_DchgVolt.Length, two.DiffDchgCycle.Length);
            }
        }

        [Fact]
        public void ThePlotEditorsChangeTheClickedPlot()
        {
            using (var f = Open(WriteWrd()))
            {
                var plot = Get<ScatterPlot>(f, "scPlotChgVP");
                var menu = Get<ContextMenuStrip>(f, "ctmsPlot");
                // The Tag names the plot the menu was opened on; ctmsPlot_Opening reads it to
                // choose the plot the editors change.
                menu.Tag = new LegendItem { Source = plot };
                Call(f, "ctmsPlot_Opening", menu, new System.ComponentModel.CancelEventArgs());
                var editor = Get<NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor>(f, "tsPropEditorLineWidth");
                var combo = (ComboBox)editor.Control;
                combo.SelectedItem = 5f;
                // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
                // protected raiser is invoked by reflection, as a user pick would do.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
                Assert.Equal(5f, plot.LineWidth);

                // The bar's cursor button shows the graph's cursors for dragging.
                Call(Get<Button>(Get<UserControlLib.NiGraphInterActionBar>(f, "niGraphInterActionBarVP"), "_btnCursor"), "OnClick", EventArgs.Empty);
                // Clicking the bar's cursor button shows the cursor and switches the graph to
                // cursor dragging.
                Assert.True(Get<XYCursor>(f, "xyCursor3").Visible);
                Assert.Equal(NationalInstruments.UI.GraphDefaultInteractionMode.DragCursor, Get<NationalInstruments.UI.WindowsForms.ScatterGraph>(f, "scGraphVoltProfile").InteractionModeDefault);
            }
        }

        [Fact]
        public void ExportShowsTheSelectedCyclesAndSavesCsvAndXlsx()
        {
            string path = WriteWrd();
            using (var f = Open(path))
            using (var ex = new frmExportData(path, new List<CycleItem> { Cycle(f, 0) }, Get<CalcFactor>(f, "_calcFactor"), 5))
            {
                // Row 0 is the fixed header, so rows 1 to 3 hold the three charge points; row 2 is
                // 3.2 V with 0.02 and 50.
                var grid = Get<C1.Win.C1FlexGrid.C1FlexGrid>(ex, "c1FlexGrid");
                Assert.Equal(3.1, (double)grid[1, 1], 9);
                Assert.Equal(0.02, (double)grid[2, 2], 9);
                Assert.Equal(50.0, (double)grid[2, 3], 9);
                Assert.Equal(2.0, (double)grid[4, 6], 9);      // Q/M at the last charge row
                string csv = Path.ChangeExtension(path, ".csv"), xlsx = Path.ChangeExtension(path, ".xlsx");
                grid.SaveGrid(csv, C1.Win.C1FlexGrid.FileFormatEnum.TextComma, C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells);
                grid.SaveGrid(xlsx, C1.Win.C1FlexGrid.FileFormatEnum.Excel, C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells | C1.Win.C1FlexGrid.FileFlags.AsDisplayed);
                // Saving with fixed cells puts the row number 2 first on the 3.2 V row of the CSV.
                Assert.Contains("\n2,3.2,0.02,50,3.1,1,0.5\n", File.ReadAllText(csv));
                // An .xlsx file is a zip archive, which starts with the bytes PK.
                Assert.Equal("PK", File.ReadAllText(xlsx).Substring(0, 2));
            }
        }

        [Fact]
        public void SettingsSavedOnCloseAreLoadedAtTheNextStart()
        {
            // Settings.Default is reached by reflection; the finally block resets it even when an
            // assert fails, so later runs start from defaults.
            var settings = typeof(frmDiffAnalysis).Assembly.GetType("WELNOVAN.Properties.Settings").GetProperty("Default").GetValue(null);
            try
            {
                using (var f = new frmDiffAnalysis())
                {
                    Get<NumericUpDown>(f, "nudPreAvgFactor").Value = 5;
                    Get<ToolStripMenuItem>(f, "useChargeCInsteadOfMAhToolStripMenuItem").Checked = true;
                    Call(f, "useChargeCInsteadOfMAhToolStripMenuItem_Click", null, EventArgs.Empty);
                    Get<UserControlLib.NiGraphInterActionBar>(f, "niGraphInterActionBarDC").PlotTypeIndex = 2;
                    // Calling the closed handler directly stores the settings as closing the form
                    // would.
                    Call(f, "DiffAnalysis_FormClosed", f, new FormClosedEventArgs(CloseReason.UserClosing));
                }
                // Reload rereads the stored values, so the second form reads what was saved rather
                // than the copy held in memory.
                settings.GetType().GetMethod("Reload").Invoke(settings, null);
                using (var f = new frmDiffAnalysis())
                {
                    Assert.Equal(5m, Get<NumericUpDown>(f, "nudPreAvgFactor").Value);
                    Assert.True(Get<ToolStripMenuItem>(f, "useChargeCInsteadOfMAhToolStripMenuItem").Checked);
                    // Qo is 3600 again after the restart, since the coulomb option was saved as
                    // on.
                    Assert.Equal(3600m, Get<NumericUpDown>(f, "nudQo").Value);
                    Assert.Equal(2, Get<UserControlLib.NiGraphInterActionBar>(f, "niGraphInterActionBarDC").PlotTypeIndex);
                }
            }
            finally
            {
                settings.GetType().GetMethod("Reset").Invoke(settings, null);
            }
        }

        [Fact]
        public void AFileThatIsNotADataFileIsNotLoaded()
        {
            string path = Path.Combine(Path.GetTempPath(), "welnovan_notdata.wrd");
            // Plain CSV text with a .wrd extension; LoadFile must return null for it.
            File.WriteAllText(path, "time,voltage\n0,3.0\n");
            using (var f = new frmDiffAnalysis())
                Assert.Null(Call(f, "LoadFile", path, false));
        }

        /// <summary>
        /// Rounds to 9 places so floating-point noise in the computed derivatives does not break
        /// exact array comparisons.
        /// </summary>
        static double[] Round(double[] a)
        {
            return Array.ConvertAll(a, x => Math.Round(x, 9));
        }
    }
}
