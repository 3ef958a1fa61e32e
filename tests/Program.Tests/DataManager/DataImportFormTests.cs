/*
 * Tests the import tool from end to end. The test writes a tab-separated text export and opens the
 * import window through the main window's tool strip. It then fills in the source and result
 * paths, picks a defined type and starts resampling. Once the result file is no longer held open,
 * it reads the .wrd records back and checks the indices, times, voltages, capacities and range
 * text. Closed is the completion check: it tries an exclusive open of the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using WbcsFile.Data;
using Xunit;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class DataImportFormTests
    {
        [Fact]
        public void AnAsciiExportIsImportedIntoAWrdFile()
        {
            // Each test writes into its own new temp folder, so the run1 names cannot clash with
            // another test.
            string dir = TempDir();
            string src = Path.Combine(dir, "run1.txt");
            File.WriteAllLines(src, new[]
            {
                "Test Result Info", "File Name : run1", "Test Time : 2024-01-02 03:04:05 ~ 2024-01-02 04:00:00",
                "Cell Info", "Test Name : T1", "Product Info : P1", "Memo : M1", "Schedule File : s1.sch",
                "", "", "", "", "Index\tTestTime\tCycle",
                "1\t0:00:00\t1\t0:00:00\t1\t0:00:00\t1\t3.5\t0.1\t25\t3.4\t0\t0\t0\t0\t1A",
                "2\t0:00:10\t1\t0:00:10\t1\t0:00:10\t1\t3.6\t0.1\t25\t3.4\t0\t0\t0\t0.5\t1A",
                "3\t0:00:20\t1\t0:00:20\t2\t0:00:00\t-1\t3.55\t0.1\t25\t3.4\t0\t0\t0\t0.25\t1A",
            });
            // Open creates a main window, clicks this tool strip entry and returns the newest
            // DataImportForm.
            DataImportForm form = Open<DataImportForm>("tsbtnDataImport");
            Get<TextBox>(form, "tbSourceFile").Text = src;
            Get<TextBox>(form, "tbResultFile").Text = Path.Combine(dir, "run1_im.wrd");
            // The assertions below depend on this defined-type choice, which is index 1 of the
            // combo box.
            Get<ComboBox>(form, "cbDefinedType").SelectedIndex = 1;

            Get<Button>(form, "btnResampling").PerformClick();
            // The result file is still being written after the click returns, so reading it before
            // the writer lets go could give a partial file.
            WaitFor(() => Closed(Path.Combine(dir, "run1_im.wrd")));
            var got = ReadAll<UnitRawData>(Path.Combine(dir, "run1_im.wrd"));
            // The text's Index column counts 1, 2, 3, and the output records count from zero as 0,
            // 1, 2.
            Assert.Equal(new[] { 0, 1, 2 }, got.Select(r => r.Index));
            // Only the third row starts a new step, so StepIndex goes 0, 0, 1 while TotalStep goes
            // 1, 1, 2.
            Assert.Equal(new[] { 0, 0, 1 }, got.Select(r => r.StepIndex));
            Assert.Equal(new[] { 1, 1, 2 }, got.Select(r => r.TotalStep));
            Assert.Equal(new[] { 0.0, 10, 20 }, got.Select(r => r.TestTime.TotalSeconds));
            Assert.Equal(new[] { 3.5, 3.6, 3.55 }, got.Select(r => r.Voltage));
            // The first row of a cycle starts both capacities at 0; AbsQ then follows the current's sign.
            Assert.Equal(new[] { 0.0, 0.5, 0.5 }, got.Select(r => r.ChargeQ));
            Assert.Equal(new[] { 0.0, 0, 0.25 }, got.Select(r => r.DischargeQ));
            Assert.Equal("1A", got[2].IRangeString);
            // Closing the tool also closes the main window that Open created, through its
            // FormClosed handler.
            form.Close();
        }

        /// <summary>True once no one holds the file open.</summary>
        static bool Closed(string file)
        {
            try
            {
                // With FileShare.None the open throws IOException while any other handle on the
                // file exists; the using releases this handle at once.
                using (File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
