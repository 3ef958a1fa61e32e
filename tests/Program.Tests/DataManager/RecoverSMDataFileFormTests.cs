/*
 * Checks the tool that restores a .sdo file. Each test writes a small file whose records carry
 * chosen test times, then opens the tool from a new main form through its toolbar button. It types
 * the source path, clicks recover and waits until the form is idle. One test reads the restored
 * file back and expects the records in time order with no reader errors. The other expects a
 * single-record file to give a status message, an empty result box, a re-enabled button and no
 * _Restore.sdo file. Each test closes both forms and deletes the files it made.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Program.Tests.DataFiles;
using WbcsFile.Data;
using WbcsFile.Data.SMData;
using Xunit;
using DmProgram = DataManager.Program;
using MainForm = DataManager.MainForm;
using RecoverSMDataFileForm = DataManager.RecoverSMDataFileForm;
using static Program.Tests.DataManager.RecoverSIDataFileFormTests;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class RecoverSMDataFileFormTests
    {
        /// <summary>
        /// Writes a header with SIFVersion "1", then one stDefTestData1 at 3 V per given time, in
        /// the order given, so the caller sets the record order the restorer sees; the asserts on
        /// Create and WriteHeader stop the test at once if the temp file cannot be written.
        /// </summary>
        static string WriteSdo(params double[] times)
        {
            string src = WrdFileTests.Temp(".sdo");
            var w = new DataFileWriter(0, DataFileReader.eFileType.SdoFile);
            Assert.True(w.Create(src));
            w.SmHeader = new SmHeader { Values = new DataHeaderValues { SIFVersion = "1" } };
            Assert.True(w.WriteHeader());
            foreach (double t in times)
            {
                var d = new stDefTestData1();
                d.mData.mNormal.TestTime = t;
                d.mData.mNormal.Voltage = 3;
                w.WriteData(d);
            }
            w.Close();
            return src;
        }

        static RecoverSMDataFileForm Recover(MainForm main, string src)
        {
            var form = OpenTool<RecoverSMDataFileForm>(main, "tsbtnRecoverSM");
            Get<TextBox>(form, "textBox1").Text = src;
            Get<Button>(form, "btnRecover").PerformClick();
            // A second click while the run is busy is not taken.
            Get<Button>(form, "btnRecover").PerformClick();
            // Waiting here lets callers read textBox2 and the status label as the finished run
            // left them.
            WaitIdle(form);
            return form;
        }

        [Fact]
        public void AnSmFileWithRecordsOutOfOrderComesBackSorted()
        {
            // Times 0, 3, 1, 4, 2 put the records out of order; the restored file must read back
            // as 0, 1, 2, 3, 4.
            string src = WriteSdo(0, 3, 1, 4, 2);
            MainForm main = DmProgram.CreateMainForm();
            RecoverSMDataFileForm form = Recover(main, src);
            string dst = Get<TextBox>(form, "textBox2").Text;
            var r = new DataFileReader();
            Assert.True(r.Open(dst));
            var times = new List<double>();
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            // ReadDatas returns -1 once no record is left; each call refills g with the next
            // record's general data.
            while (r.ReadDatas(ref g, ref c, false) != -1)
                times.Add(g.TestTime.TotalSeconds);
            r.Close();
            Assert.Equal(new double[] { 0, 1, 2, 3, 4 }, times);
            Assert.Empty(r.ErrList);
            form.Close();
            main.Close();
            File.Delete(src);
            File.Delete(dst);
        }

        [Fact]
        public void AFileWithOneRecordSaysNothingWasRestored()
        {
            string src = WriteSdo(5);
            MainForm main = DmProgram.CreateMainForm();
            RecoverSMDataFileForm form = Recover(main, src);

            Assert.Equal("Fewer than two records could be read; nothing was restored.", Get<ToolStripStatusLabel>(form, "tsslStatus").Text);
            Assert.Equal("", Get<TextBox>(form, "textBox2").Text);
            Assert.True(Get<Button>(form, "btnRecover").Enabled);
            // The restored name would be the source path without its extension plus _Restore.sdo,
            // e.g. x.sdo gives x_Restore.sdo.
            Assert.False(File.Exists(Path.ChangeExtension(src, null) + "_Restore.sdo"));
            form.Close();
            main.Close();
            File.Delete(src);
        }
    }
}
