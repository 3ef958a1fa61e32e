/*
 * Tests the tool that restores damaged .wrd files, optionally with help from a tester's real-time
 * channel file. Wrd writes a file with one record per second and measures where the records start
 * and how long each one is, so that tests can cut or insert bytes at record boundaries. Choose
 * fills the paths as the file dialog would, Restore clicks the button and waits, and TimesOf
 * returns the restored test times. WaitIdle treats the form's wait cursor as busy and answers
 * modal forms while it waits. Done closes both windows and deletes the source and the restored
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DataManager.SubData;
using DataManager.SubForm;
using Program.Tests.DataFiles;
using WbcsData;
using WbcsFile.Data;
using Xunit;
using DmProgram = DataManager.Program;
using MainForm = DataManager.MainForm;
using RecoverSIDataFileForm = DataManager.RecoverSIDataFileForm;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class RecoverSIDataFileFormTests
    {
        /// <summary>Opens the tool from the main window's tool strip.</summary>
        internal static T OpenTool<T>(MainForm main, string entry) where T : Form
        {
            main.Show();
            main.Controls.OfType<ToolStrip>().First().Items[entry].PerformClick();
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>Pumps messages until the form's cursor is back to default, answering the message boxes.</summary>
        internal static void WaitIdle(Form form)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // Every modal form in Application.OpenForms gets DialogResult.OK, which closes it
                // and lets the wait go on.
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.DialogResult = DialogResult.OK;
                };
                timer.Start();
                DateTime end = DateTime.Now.AddSeconds(20);
                // The form's cursor is the only busy signal read here, so the loop ends as soon as
                // it is not WaitCursor.
                while (form.Cursor == Cursors.WaitCursor)
                {
                    Assert.True(DateTime.Now < end, "the worker did not finish");
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
            }
        }

        static UnitRawData Sample(double seconds)
        {
            return new UnitRawData { TestTime = TimeSpan.FromSeconds(seconds), StepTime = TimeSpan.FromSeconds(seconds), Voltage = 3 + seconds / 100, Current = 1 };
        }

        /// <summary>A .wrd with one record a second; hdr is where the records start, rec their length.</summary>
        static string Wrd(int count, out long hdr, out long rec)
        {
            string file = WrdFileTests.WriteWrd("", Enumerable.Range(0, count).Select(i => Sample(i)));
            var r = new DataFileReader();
            Assert.True(r.Open(file));
            // The reader's position right after Open is taken as the end of the header.
            hdr = r.FilePosition;
            r.Close();
            // Each record is taken to have the same length. For example, 10 records filling 1000
            // bytes after the header give rec = 100.
            rec = (new FileInfo(file).Length - hdr) / count;
            return file;
        }

        /// <summary>Chooses the source as the file dialog of btSelSrcFile does.</summary>
        static void Choose(RecoverSIDataFileForm form, string src)
        {
            Get<TextBox>(form, "txtSrcFile").Text = src;
            // The destination is the source name plus "_Restore.wrd", in the same folder, and Done
            // deletes it by the same rule.
            Get<TextBox>(form, "txtDesFile").Text = Path.Combine(Path.GetDirectoryName(src), Path.GetFileNameWithoutExtension(src) + "_Restore.wrd");
            // The button is enabled by hand because the dialog handler that would enable it is not
            // run.
            Get<Button>(form, "btRestore").Enabled = true;
        }

        static List<double> Restore(RecoverSIDataFileForm form)
        {
            Get<Button>(form, "btRestore").PerformClick();
            WaitIdle(form);
            return TimesOf(Get<TextBox>(form, "txtDesFile").Text);
        }

        static void Done(MainForm main, Form form, string src)
        {
            form.Close();
            main.Close();
            File.Delete(src);
            File.Delete(Path.Combine(Path.GetDirectoryName(src), Path.GetFileNameWithoutExtension(src) + "_Restore.wrd"));
        }

        static List<double> TimesOf(string file)
        {
            var r = new DataFileReader();
            Assert.True(r.Open(file));
            var times = new List<double>();
            for (var u = r.ReadRawDatas() as UnitRawData; u != null; u = r.ReadRawDatas() as UnitRawData)
                times.Add(u.TestTime.TotalSeconds);
            r.Close();
            return times;
        }

        [Fact]
        public void AWrdCutShortComesBackWithItsCompleteRecords()
        {
            long hdr, rec;
            string src = Wrd(10, out hdr, out rec);
            using (var fs = new FileStream(src, FileMode.Open))
                fs.SetLength(hdr + 7 * rec + rec / 2);
            MainForm main = DmProgram.CreateMainForm();
            var form = OpenTool<RecoverSIDataFileForm>(main, "tsbtnRecoverSI");
            Choose(form, src);

            Assert.Equal(Enumerable.Range(0, 7).Select(i => (double)i), Restore(form));
            Done(main, form, src);
        }

        [Fact]
        public void AWrdWithGarbageInsideComesBackWhole_AndTheLogShowsTheDamage()
        {
            long hdr, rec;
            string src = Wrd(10, out hdr, out rec);
            byte[] bytes = File.ReadAllBytes(src);
            // 37 bytes of 0xA5 go in after the fourth record (times 0 to 3); all ten records still
            // come back, and the log reports the 37 bytes.
            var damaged = bytes.Take((int)(hdr + 4 * rec)).Concat(Enumerable.Repeat((byte)0xA5, 37)).Concat(bytes.Skip((int)(hdr + 4 * rec)));
            File.WriteAllBytes(src, damaged.ToArray());
            MainForm main = DmProgram.CreateMainForm();
            var form = OpenTool<RecoverSIDataFileForm>(main, "tsbtnRecoverSI");
            Choose(form, src);

            Assert.Equal(Enumerable.Range(0, 10).Select(i => (double)i), Restore(form));
            Get<Button>(form, "btLogView").PerformClick();
            // Single also checks that exactly one log window opened.
            var log = Application.OpenForms.OfType<MessageViewForm>().Single();
            Assert.True(log.Visible);
            Assert.Contains("37 damaged bytes", log.Controls.OfType<TextBox>().Single().Text);
            log.Dispose();
            Done(main, form, src);
        }

        static byte[] Bytes(stSampleData d)
        {
            // The structure is marshalled into a pinned byte array, giving the byte layout this
            // test writes into the real-time file.
            var b = new byte[Marshal.SizeOf(typeof(stSampleData))];
            var h = GCHandle.Alloc(b, GCHandleType.Pinned);
            Marshal.StructureToPtr(d, h.AddrOfPinnedObject(), false);
            h.Free();
            return b;
        }

        [Fact]
        public void MergingTheRealTimeFileAddsTheRecordsOnlyItHoldsInOrder()
        {
            long hdr, rec;
            string src = Wrd(10, out hdr, out rec);
            // Six whole records are left, with times 0 to 5.
            using (var fs = new FileStream(src, FileMode.Open))
                fs.SetLength(hdr + 6 * rec);
            // The tester's file of channel 1 holds a sample every half second up to 9.5 s.
            string rt = SIStatic.GetChGraphFile(1, Path.GetDirectoryName(src));
            File.WriteAllBytes(rt, Enumerable.Range(0, 20).SelectMany(i => Bytes(new stSampleData
            {
                Channel = 1, TickCount = TimeSpan.FromSeconds(i * 0.5).Ticks, Voltage = 3, Current = 1
            })).ToArray());
            MainForm main = DmProgram.CreateMainForm();
            var form = OpenTool<RecoverSIDataFileForm>(main, "tsbtnRecoverSI");
            Choose(form, src);
            Get<TextBox>(form, "txtRTFile").Text = rt;
            Get<CheckBox>(form, "ChkUseRTdata").Checked = true;
            Get<RadioButton>(form, "rdoMerge").Checked = true;

            // The merged result has every half-second from 0 to 9.5 exactly once; times held by
            // both files are not repeated.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => i * 0.5), Restore(form));
            Done(main, form, src);
            File.Delete(rt);
        }

        [Fact]
        public void ARealTimeFileGoneBeforeTheRestoreEndsItWithTheWindowReady()
        {
            long hdr, rec;
            string src = Wrd(10, out hdr, out rec);
            MainForm main = DmProgram.CreateMainForm();
            var form = OpenTool<RecoverSIDataFileForm>(main, "tsbtnRecoverSI");
            Choose(form, src);
            // This channel file is never written, so the restore must fail on it.
            Get<TextBox>(form, "txtRTFile").Text = SIStatic.GetChGraphFile(1, Path.GetDirectoryName(src));
            Get<CheckBox>(form, "ChkUseRTdata").Checked = true;

            Restore(form);
            // After the failure the button reads "Restore" again and is enabled.
            Assert.Equal("Restore", Get<Button>(form, "btRestore").Text);
            Assert.True(Get<Button>(form, "btRestore").Enabled);
            Done(main, form, src);
        }

        [Fact]
        public void CancelEndsCleanlyAndTheWindowRestoresAgain()
        {
            long hdr, rec;
            // With 5000 records the second click lands while the first run is still working.
            string src = Wrd(5000, out hdr, out rec);
            MainForm main = DmProgram.CreateMainForm();
            var form = OpenTool<RecoverSIDataFileForm>(main, "tsbtnRecoverSI");
            Choose(form, src);
            Button restore = Get<Button>(form, "btRestore");

            restore.PerformClick();
            // The second click, made during the run, cancels it.
            restore.PerformClick();
            WaitIdle(form);
            Assert.Equal("Restore", restore.Text);
            Assert.True(restore.Enabled);

            // A fresh run after the cancel still restores all 5000 records.
            Assert.Equal(5000, Restore(form).Count);
            Done(main, form, src);
        }
    }
}
