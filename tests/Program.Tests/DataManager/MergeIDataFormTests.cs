/*
 * Tests the merge tool, which subtracts a second .wrd file's current, charge and energy from a
 * first file, record by record. Sample gives DischargeQ as half of ChargeQ, so each expected value
 * follows from i, q and e. The tool reports completion with a status label ending in "(100.0%)"
 * and writes its result beside the first file as we_s1.wrd. A second run with a missing second
 * file checks for the "Error: Open failed" status.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using WbcsFile.Data;
using Xunit;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class MergeIDataFormTests
    {
        static UnitRawData Sample(double t, double i, double q, double e)
        {
            return new UnitRawData { TestTime = System.TimeSpan.FromSeconds(t), Voltage = 3.5, Current = i, ChargeQ = q, DischargeQ = q / 2, ChargeE = e };
        }

        [Fact]
        public void TheSecondFilesCurrentAndChargesAreSubtractedRecordByRecord()
        {
            string dir = TempDir();
            string f1 = WriteWrd(Path.Combine(dir, "we.wrd"), new[] { Sample(0, 1, 0.5, 2), Sample(1, 2, 1, 4), Sample(2, 3, 1.5, 6) });
            string f2 = WriteWrd(Path.Combine(dir, "ce.wrd"), new[] { Sample(0, 0.25, 0.125, 0.5), Sample(1, 0.5, 0.25, 1) });
            MergeIDataForm form = Open<MergeIDataForm>("tsbtnMergeI");
            Get<TextBox>(form, "tbSrcFile1").Text = f1;
            Get<TextBox>(form, "tbSrcFile2").Text = f2;

            Get<Button>(form, "btnConverting").PerformClick();
            WaitFor(() => Get<ToolStripStatusLabel>(form, "tsslStatus").Text.EndsWith("(100.0%)"));
            // The output stops with the shorter file; voltage and time stay the first file's.
            var got = ReadAll<UnitRawData>(Path.Combine(dir, "we_s1.wrd"));
            // Worked values: 1 - 0.25 = 0.75 and 2 - 0.5 = 1.5.
            Assert.Equal(new[] { 0.75, 1.5 }, got.Select(r => r.Current));
            // Worked values: ChargeQ 0.5 - 0.125 = 0.375 and 1 - 0.25 = 0.75. DischargeQ is half
            // of those. ChargeE: 2 - 0.5 = 1.5 and 4 - 1 = 3.
            Assert.Equal(new[] { 0.375, 0.75 }, got.Select(r => r.ChargeQ));
            Assert.Equal(new[] { 0.1875, 0.375 }, got.Select(r => r.DischargeQ));
            Assert.Equal(new[] { 1.5, 3.0 }, got.Select(r => r.ChargeE));
            Assert.Equal(new[] { 3.5, 3.5 }, got.Select(r => r.Voltage));

            // A second file that is not there merges nothing, and the status says so.
            Get<TextBox>(form, "tbSrcFile2").Text = Path.Combine(dir, "gone.wrd");
            Get<Button>(form, "btnConverting").PerformClick();
            WaitFor(() => Get<ToolStripStatusLabel>(form, "tsslStatus").Text == "Error: Open failed");
            form.Close();
        }
    }
}
