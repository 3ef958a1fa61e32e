/*
 * Tests the split tool, which copies chosen cycles of a data file into a new file or into one file
 * per cycle. OpenWith writes a three-cycle .wrd, opens the split window and adds a file row
 * through the private AddRow. RunAndWait presses start, pumps messages until the form's
 * _DataConvTable is empty, and returns the row's StatusString from the grid. The tests cover a
 * cycle range on .wrd and .sde files, saving by cycle, stopping partway, and ranges that are
 * rejected.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DataManager;
using DataManager.CommClass;
using WbcsFile.Data;
using Xunit;
using static Program.Tests.DataManager.DataTools;
using SMData = WbcsFile.Data.SMData;

namespace Program.Tests.DataManager
{
    public class DataSplitFormTests
    {
        /// <summary>Opens the split window with one file row, as its Add button makes it.</summary>
        static DataSplitForm OpenWith(string src, int records)
        {
            // Cycle c holds records/3 samples, so a file has cycles 0, 1 and 2.
            WriteWrd(src, Enumerable.Range(0, records).Select(n => Raw(n, n * 3 / records, 0, n * 3 / records, 3.0 + n * 0.001)));
            DataSplitForm form = Open<DataSplitForm>("tsbtnDataSplit");
            // The destination sits beside the source with "_split" added to the name, so run.wrd
            // becomes run_split.wrd; the tests later rebuild this name with
            // Path.ChangeExtension(src, null).
            string dst = Path.Combine(Path.GetDirectoryName(src), Path.GetFileNameWithoutExtension(src) + "_split.wrd");
            // AddRow is private, so it is invoked by reflection with a leading true, an IDLE
            // status, the source and the destination.
            Call(form, "AddRow", true, new StatusString(0, eConvStatus.IDLE), src, dst);
            return form;
        }

        static StatusString RunAndWait(DataSplitForm form)
        {
            Get<Button>(form, "btnStartConvert").PerformClick();
            // The test treats an empty _DataConvTable as the end of every conversion; WaitFor
            // pumps messages so that the worker's updates reach the form.
            WaitFor(() => Get<System.Collections.Hashtable>(form, "_DataConvTable").Count == 0);
            // Row 1 is the single file row that AddRow added, and its column 2 holds the
            // StatusString.
            return (StatusString)Get<C1FlexGrid>(form, "fileListFlexGrid")[1, 2];
        }

        [Fact]
        public void ACycleRangeIsWrittenToTheSplitFile()
        {
            string src = Path.Combine(TempDir(), "run.wrd");
            DataSplitForm form = OpenWith(src, 6);
            // The range lists one-based cycle numbers separated by commas.
            Get<TextBox>(form, "tbCycRange").Text = "1,3";

            Assert.Equal(eConvStatus.COMPLETE, RunAndWait(form).Status);
            var got = ReadAll<UnitRawData>(Path.ChangeExtension(src, null) + "_split.wrd");
            // Cycles 1 and 3 are the zero-based cycles 0 and 2: samples 0, 1, 4 and 5.
            Assert.Equal(new[] { 0, 0, 2, 2 }, got.Select(r => r.CycleIndex));
            Assert.Equal(new[] { 3.000, 3.001, 3.004, 3.005 }, got.Select(r => r.Voltage));
            form.Close();
        }

        [Fact]
        public void SdeRecordsPassTheCycleRangeLikeSdoRecords()
        {
            string src = Path.Combine(TempDir(), "eis.sde");
            // Sm(n, n, 0, 1f + n) gives voltages 1, 2 and 3, and nCycle is set to 0, 1 and 2.
            WriteSdo(src, new SMData.SmHeader(), Enumerable.Range(0, 3).Select(n =>
            {
                var d = Sm(n, n, 0, 1f + n);
                d.mData.mNormal.nCycle = n;
                return d;
            }), DataFileReader.eFileType.SdeFile);
            DataSplitForm form = Open<DataSplitForm>("tsbtnDataSplit");
            Call(form, "AddRow", true, new StatusString(0, eConvStatus.IDLE), src, Path.ChangeExtension(src, null) + "_split.sde");
            // Cycle 2 is zero-based cycle 1, so only the sample with voltage 2 passes.
            Get<TextBox>(form, "tbCycRange").Text = "2";

            Assert.Equal(eConvStatus.COMPLETE, RunAndWait(form).Status);
            Assert.Equal(new[] { 2f }, ReadAll<SMData.stDefTestData2>(Path.ChangeExtension(src, null) + "_split.sde").Select(r => r.mData.mNormal.Voltage));
            form.Close();
        }

        [Fact]
        public void SaveByCycleWritesOneFilePerCycle()
        {
            string src = Path.Combine(TempDir(), "run.wrd");
            DataSplitForm form = OpenWith(src, 6);
            Get<RadioButton>(form, "rbAll").Checked = true;
            // With all cycles selected and save-by-cycle checked, each cycle goes to its own file
            // named Cycle plus its one-based number.
            Get<CheckBox>(form, "chkSavebyCycle").Checked = true;

            Assert.Equal(eConvStatus.COMPLETE, RunAndWait(form).Status);
            // The per-cycle files go into a folder named after the split file without its
            // extension.
            string dir = Path.ChangeExtension(src, null) + "_split";
            Assert.Equal(new[] { "Cycle1.wrd", "Cycle2.wrd", "Cycle3.wrd" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
            // Cycle2.wrd holds zero-based cycle 1, which is samples 2 and 3.
            Assert.Equal(new[] { 3.002, 3.003 }, ReadAll<UnitRawData>(Path.Combine(dir, "Cycle2.wrd")).Select(r => r.Voltage));
            form.Close();
        }

        [Fact]
        public void StopEndsTheSplitAndKeepsWhatWasWritten()
        {
            string src = Path.Combine(TempDir(), "run.wrd");
            // With 30000 records the worker is still running when Stop is clicked, which happens
            // without pumping any messages in between.
            DataSplitForm form = OpenWith(src, 30000);
            Get<RadioButton>(form, "rbAll").Checked = true;
            Get<Button>(form, "btnStartConvert").PerformClick();
            Get<Button>(form, "btnStopConvert").PerformClick();

            WaitFor(() => Get<System.Collections.Hashtable>(form, "_DataConvTable").Count == 0);
            // The row ends as USERSTOPSAVED_II, and the split file exists with fewer than all
            // 30000 records.
            Assert.Equal(eConvStatus.USERSTOPSAVED_II, ((StatusString)Get<C1FlexGrid>(form, "fileListFlexGrid")[1, 2]).Status);
            Assert.True(ReadAll<UnitRawData>(Path.ChangeExtension(src, null) + "_split.wrd").Count < 30000);
            form.Close();
        }

        [Fact]
        public void AnEmptyOrReversedCycleRangeStartsNothing()
        {
            string src = Path.Combine(TempDir(), "run.wrd");
            DataSplitForm form = OpenWith(src, 6);
            // Both an empty range and a start above the end ("3-1") leave Start enabled and create
            // no split file; both cases run on the same window.
            foreach (string range in new[] { "", "3-1" })
            {
                Get<TextBox>(form, "tbCycRange").Text = range;
                Get<Button>(form, "btnStartConvert").PerformClick();
                Assert.True(Get<Button>(form, "btnStartConvert").Enabled);
                Assert.False(File.Exists(Path.ChangeExtension(src, null) + "_split.wrd"));
            }
            form.Close();
        }
    }
}
