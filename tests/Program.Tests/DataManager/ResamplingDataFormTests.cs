/*
 * Drives the resampling form through its controls. OpenWith fills the source and result boxes as
 * the open button would and turns on thinning by time. Run clicks the start button and polls the
 * status label until it ends in "(100.0%)". The tests then read the result file, named after the
 * source with _rs before the extension, and compare the test times that were kept. A source that
 * cannot be opened is checked by its status text instead.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using WbcsFile.Data;
using Xunit;
using static Program.Tests.DataManager.DataTools;
using SMData = WbcsFile.Data.SMData;

namespace Program.Tests.DataManager
{
    public class ResamplingDataFormTests
    {
        static ResamplingDataForm OpenWith(string src)
        {
            ResamplingDataForm form = Open<ResamplingDataForm>("tsbtnResampling");
            // What the open button sets after its dialog.
            Get<TextBox>(form, "tbSourceFile").Text = src;
            // E.g. a source of dir/cell.wrd gives dir/cell_rs.wrd, the path the tests read back.
            Get<TextBox>(form, "tbResultFile").Text = Path.ChangeExtension(src, null) + "_rs" + Path.GetExtension(src);
            Get<CheckBox>(form, "chkbDeltat").Checked = true;   // 10 s by default
            return form;
        }

        static void Run(ResamplingDataForm form)
        {
            Get<Button>(form, "btnResampling").PerformClick();
            // Only a finished run shows 100%, so a failing run would make this wait run on; the
            // failure test waits on the worker instead.
            WaitFor(() => Get<ToolStripStatusLabel>(form, "tsslStatus").Text.EndsWith("(100.0%)"));
        }

        [Fact]
        public void AWrdFileIsThinnedByTimeKeepingTheFirstAndLastPointOfEachStep()
        {
            // Step 0 every 3 s from 0 to 18, step 1 from 21 to 30.
            string src = WriteWrd(Path.Combine(TempDir(), "cell.wrd"),
                Enumerable.Range(0, 11).Select(n => Raw(3 * n, 0, n < 7 ? 0 : 1, n < 7 ? 0 : 1, 3.0)));
            ResamplingDataForm form = OpenWith(src);
            Get<CheckBox>(form, "chkSampFirstPointEachStep").Checked = true;
            // The last-point box is only shown after the extended menu item is clicked, so the
            // click must come before the box is used.
            Get<ToolStripMenuItem>(form, "tsmiVisibleExtended").PerformClick();
            Assert.True(Get<CheckBox>(form, "chkSampLastPointEachStep").Visible);
            Get<CheckBox>(form, "chkSampLastPointEachStep").Checked = true;

            Run(form);
            // 0 first of step 0, 12 and 24 at 10 s from the last kept time, 18 last of step 0,
            // 21 first of step 1, 30 last of step 1.
            Assert.Equal(new double[] { 0, 12, 18, 21, 24, 30 },
                ReadAll<UnitRawData>(Path.Combine(Path.GetDirectoryName(src), "cell_rs.wrd")).Select(r => r.TestTime.TotalSeconds));
            form.Close();
        }

        [Fact]
        public void ASourceThatDoesNotOpenIsReportedAsAFailure()
        {
            ResamplingDataForm form = OpenWith(Path.Combine(TempDir(), "missing.wrd"));
            Get<Button>(form, "btnResampling").PerformClick();
            // The worker going idle marks the end of a failed run, since the status never reaches
            // 100%.
            WaitFor(() => !Get<System.ComponentModel.BackgroundWorker>(form, "bgWorkerConvert").IsBusy);
            Assert.Equal("Error: Open failed", Get<ToolStripStatusLabel>(form, "tsslStatus").Text);
            form.Close();
        }

        [Fact]
        public void Version2SmTimeIsMeasuredFromTheStartOfEachStep()
        {
            // Task time runs 0, 4, 8, 12 s in step 0 and again in step 1.
            string src = WriteSdo(Path.Combine(TempDir(), "cv.sdo"), new SMData.SmHeader(),
                Enumerable.Range(0, 8).Select(n => Sm(4 * n, 4 * (n % 4), n / 4, 1f)));
            ResamplingDataForm form = OpenWith(src);

            Run(form);
            // Each step's record at task time 12 is kept (test times 12 and 28), which holds only
            // if the 10 s is counted from the start of each step rather than from test time.
            Assert.Equal(new double[] { 12, 28 },
                ReadAll<SMData.stDefTestData2>(Path.Combine(Path.GetDirectoryName(src), "cv_rs.sdo")).Select(r => r.mData.mNormal.TestTime));
            form.Close();
        }
    }
}
