/*
 * Tests the multi working tool. The source .sdo header holds a sweep task with initial, middle and
 * final voltages and a rate. Each slave file is written out with its voltages replaced by the
 * sweep's voltage at each sample's test time, while its current is kept. Output files are named
 * from the source with _s1, _s2, and so on, in the order of the slave list. The tool reports
 * completion with a status label ending in "(100.0%)".
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using Xunit;
using static Program.Tests.DataManager.DataTools;
using SMData = WbcsFile.Data.SMData;

namespace Program.Tests.DataManager
{
    public class MultiWorkingDataFormTests
    {
        [Fact]
        public void EachFilesVoltageFollowsTheSourcesSweep()
        {
            string dir = TempDir();
            // Sweep 0 V -> 1 V -> 2 V and back at 0.5 V/s: each leg lasts 2 s.
            var sweep = new SMData.SmHeader
            {
                BatchSchs = new[] { new SMData.stBatchSch { mTask = new[] { new SMData.stBatchTask { fInit = 0, fMid = 1, fFinal = 2, SRorAmp = 0.5f } } } }
            };
            string src = WriteSdo(Path.Combine(dir, "we1.sdo"), sweep, new[] { Sm(0, 0, 0, 0) });
            // The slaves' voltage of 9 is overwritten, and only their times decide where on the
            // sweep each sample falls.
            string t1 = WriteSdo(Path.Combine(dir, "we2.sdo"), new SMData.SmHeader(), new[] { Sm(1, 1, 0, 9, 0.1f), Sm(3, 3, 0, 9) });
            string t2 = WriteSdo(Path.Combine(dir, "we3.sdo"), new SMData.SmHeader(), new[] { Sm(4.5, 4.5, 0, 9) });
            MultiWorkingDataForm form = Open<MultiWorkingDataForm>("tsbtnMultiWorking");
            Get<TextBox>(form, "tbSourceFile").Text = src;
            // The list order decides the names: we2 becomes we1_s1 and we3 becomes we1_s2.
            Get<ListBox>(form, "lbSlaveFiles").Items.AddRange(new object[] { t1, t2 });

            Get<Button>(form, "btnConverting").PerformClick();
            WaitFor(() => Get<ToolStripStatusLabel>(form, "tsslStatus").Text.EndsWith("(100.0%)"));
            // 1 s on the 0->1 leg, 3 s on the 1->2 leg, 4.5 s on the 2->1 leg.
            var s1 = ReadAll<SMData.stDefTestData2>(Path.Combine(dir, "we1_s1.sdo"));
            // At 1 s: 0 + 0.5 * 1 = 0.5. At 3 s the second leg started from 1 V at 2 s: 1 + 0.5 *
            // 1 = 1.5.
            Assert.Equal(new[] { 0.5f, 1.5f }, s1.Select(r => r.mData.mNormal.Voltage));
            // The slave's current of 0.1 passes through unchanged.
            Assert.Equal(0.1f, s1[0].mData.mNormal.Ampere);
            // At 4.5 s the downward leg started from 2 V at 4 s: 2 - 0.5 * 0.5 = 1.75.
            Assert.Equal(new[] { 1.75f }, ReadAll<SMData.stDefTestData2>(Path.Combine(dir, "we1_s2.sdo")).Select(r => r.mData.mNormal.Voltage));
            form.Close();
        }

        [Fact]
        public void ASweepThatHoldsAtItsMiddleVoltageStaysThereAfterTheRamp()
        {
            string dir = TempDir();
            // 0 V -> 1 V at 0.5 V/s, then the final voltage equals the middle one.
            var hold = new SMData.SmHeader
            {
                BatchSchs = new[] { new SMData.stBatchSch { mTask = new[] { new SMData.stBatchTask { fInit = 0, fMid = 1, fFinal = 1, SRorAmp = 0.5f } } } }
            };
            string src = WriteSdo(Path.Combine(dir, "we1.sdo"), hold, new[] { Sm(0, 0, 0, 0) });
            string t1 = WriteSdo(Path.Combine(dir, "we2.sdo"), new SMData.SmHeader(), new[] { Sm(1, 1, 0, 9), Sm(5, 5, 0, 9) });
            MultiWorkingDataForm form = Open<MultiWorkingDataForm>("tsbtnMultiWorking");
            Get<TextBox>(form, "tbSourceFile").Text = src;
            Get<ListBox>(form, "lbSlaveFiles").Items.Add(t1);

            Get<Button>(form, "btnConverting").PerformClick();
            WaitFor(() => Get<ToolStripStatusLabel>(form, "tsslStatus").Text.EndsWith("(100.0%)"));
            // At 1 s the ramp gives 0.5 V. At 5 s, well past the ramp's end at 2 s, the voltage
            // holds at 1 V.
            Assert.Equal(new[] { 0.5f, 1f }, ReadAll<SMData.stDefTestData2>(Path.Combine(dir, "we1_s1.sdo")).Select(r => r.mData.mNormal.Voltage));
            form.Close();
        }
    }
}
