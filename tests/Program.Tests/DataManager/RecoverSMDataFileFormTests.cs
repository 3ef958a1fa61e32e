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
    /// <summary>
    /// Writes an .sdo whose records are out of time order, recovers it, and expects the copy sorted
    /// and read without errors.
    /// </summary>
    public class RecoverSMDataFileFormTests
    {
        [Fact]
        public void AnSmFileWithRecordsOutOfOrderComesBackSorted()
        {
            string src = WrdFileTests.Temp(".sdo");
            var w = new DataFileWriter(0, DataFileReader.eFileType.SdoFile);
            Assert.True(w.Create(src));
            w.SmHeader = new SmHeader { Values = new DataHeaderValues { SIFVersion = "1" } };
            Assert.True(w.WriteHeader());
            // The times are written out of order on purpose, so a copy in write order would fail
            // the assertion below.
            foreach (double t in new[] { 0, 3, 1, 4, 2 })
            {
                var d = new stDefTestData1();
                d.mData.mNormal.TestTime = t;
                d.mData.mNormal.Voltage = 3;
                w.WriteData(d);
            }
            w.Close();
            MainForm main = DmProgram.CreateMainForm();
            var form = OpenTool<RecoverSMDataFileForm>(main, "tsbtnRecoverSM");
            Get<TextBox>(form, "textBox1").Text = src;

            // The result path is read from textBox2 only after the form has gone idle.
            Get<Button>(form, "btnRecover").PerformClick();
            WaitIdle(form);
            string dst = Get<TextBox>(form, "textBox2").Text;
            var r = new DataFileReader();
            Assert.True(r.Open(dst));
            var times = new List<double>();
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            // ReadDatas returns -1 at the end of the file; until then it fills g with the next
            // record.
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
    }
}
