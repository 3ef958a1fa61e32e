/*
 * Rebuilds an SM data file on a background worker, writing its records in test-time order. The
 * user picks or types a path, and Recover starts the worker, which scans the file with
 * DataFileReader, keys each record's start offset to its test time in ticks, sorts those pairs by
 * time and writes a copy with a _Restore suffix. Progress travels through ReportProgress to the
 * status label, and the completion handler shows the error or the output path and re-enables the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WbcsFile.Data;
using FileStream = System.IO.FileStream;


namespace DataManager
{
    public partial class RecoverSMDataFileForm : Form
    {
        /// <summary>
        /// Record start offset mapped to test time in ticks, added in ascending time order by the
        /// worker and replaced on every run.
        /// </summary>
        Dictionary<long, long> _dictTime = null;
        /// <summary>
        /// langidx is applied before the status text is read, so IDLE comes from the culture just
        /// set.
        /// </summary>
        public RecoverSMDataFileForm(int langidx = 0)
        {
            InitializeComponent();
            SetLanguage(langidx);
            tsslStatus.Text = Properties.Resources.IDLE; // "대기중";
        }
        public void SetLanguage(int langidx)
        {
            // Setting the resource culture makes later Properties.Resources lookups return strings
            // for the chosen language.
            Properties.Resources.Culture = CommonLib.CoCulture.SetLanguage(this, langidx);
        }
        private void btnRecover_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            textBox2.Enabled = false;
            // Disabled until the run ends: RunWorkerAsync throws InvalidOperationException while a run is busy.
            btnRecover.Enabled = false;
            bgWorker.RunWorkerAsync();
        }
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog opdlg = new OpenFileDialog();
            opdlg.Title = Properties.Resources.OpenSMDataFile;  // "SM 데이터 파일 열기";
            // The chosen path only fills textBox1, which can also be typed into directly.
            opdlg.Filter = string.Format("{0} (*.sdo;*.sde;*.seo)|*.sdo;*.sde;*.seo|{1} (*.*)|*.*", Properties.Resources.Data_Files, Properties.Resources.All_Files); // "데이터 파일", "모든 파일");

            if (opdlg.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = opdlg.FileName;
            }
        }
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on the worker thread, so the control is cleared on its own thread.
            textBox2.Invoke(new MethodInvoker(() => textBox2.Text = string.Empty));

            var dictTimeUnsorted = new Dictionary<long, long>();
            DataFileReader drdr = new DataFileReader();
            int step = 0;
            bgWorker.ReportProgress(step, string.Format("{0}...", Properties.Resources.Analyzing)); // "분석중"
            UnitReportGeneralData gdata = null;
            UnitReportCycleData cdata = null;
            WbcsFile.Data.SMData.UnitSMEisData eisdata = null;
            // If the file cannot be opened no offsets are collected, so the run stops at the
            // record-count check with the nothing-to-restore message.
            if (drdr.Open(textBox1.Text)) // 파일 개방
            {
                while (true)
                {
                    // The position before the read is the record's start offset and becomes its
                    // key.
                    long seek = drdr.FilePosition;

                    var iret = drdr.ReadDatas(ref gdata, ref cdata, ref eisdata, false); // SM 데이터는 리포트 데이터는 저장 안함
                    // -2 means this read gave no record to index; -1 ends the scan, but the record
                    // from that last read is still indexed first.
                    if (iret != -2)
                    {
                        if (!(gdata is null))
                        {
                            dictTimeUnsorted.Add(seek, gdata.TestTime.Ticks);
                        }
                        if (!(eisdata is null))
                        {
                            dictTimeUnsorted.Add(seek, eisdata.TestTime.Ticks);
                        }
                    }

                    if (iret == -1)
                        break;

                    // Reported only when the whole percent changes: at offset 5000 of 20000 this
                    // gives 25.
                    var progval = (int)(((double)seek / (double)drdr.FileLength) * 100.0);
                    if (step != progval)
                    {
                        bgWorker.ReportProgress(progval, string.Format("{0}...", Properties.Resources.Analyzing));
                        step = progval;
                    }

                    // Yields the rest of the time slice so other threads can run during the long
                    // scan.
                    System.Threading.Thread.Sleep(0);
                }
            }
            drdr.Close();

            bgWorker.ReportProgress(100, string.Format("{0}...", Properties.Resources.Analyzing));
            // Keeps the finished analysis status visible for a second before the restore phase
            // resets it to 0%.
            System.Threading.Thread.Sleep(1000);

            step = 0;
            bgWorker.ReportProgress(step, string.Format("{0}...", Properties.Resources.Restoring)); // "복구중"

            _dictTime = new Dictionary<long, long>();
            // OrderBy is stable, so records with equal test times keep their file order.
            foreach (var key in dictTimeUnsorted.OrderBy(key => key.Value))
            {
                _dictTime.Add(key.Key, key.Value);
                System.Threading.Thread.Sleep(0);
            }

            var lseek = dictTimeUnsorted.Keys.ToList();
            // Offsets in ascending test-time order, read back from _dictTime; records are written
            // in this order.
            var lseekSort = _dictTime.Keys.ToList();
            // The record length needs two records; with fewer there is nothing to restore.
            if (lseek.Count < 2)
                throw new System.IO.InvalidDataException(Properties.Resources.Msg_NothingToRestore);

            // For run.sdo this gives run_Restore.sdo in the source file's directory;
            // FileMode.Create overwrites an existing copy.
            string dstfilename = System.IO.Path.GetFileNameWithoutExtension(textBox1.Text) + "_Restore" + System.IO.Path.GetExtension(textBox1.Text);
            dstfilename = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(textBox1.Text), dstfilename);

            var srcFile = System.IO.File.Open(textBox1.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            var dstFile = System.IO.File.Open(dstfilename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);
            // The bytes before the first scanned record are copied unchanged.
            var rdbuf = new byte[lseek[0]];
            srcFile.Read(rdbuf, 0, rdbuf.Length);
            dstFile.Write(rdbuf, 0, rdbuf.Length);

            // Every record is copied with this one length, taken from the first two offsets in
            // file order (in time order they need not be neighbours).
            int reclen = (int)(lseek[1] - lseek[0]);
            for (int i = 0; i < lseekSort.Count; i++)
            {
                var lpos = lseekSort[i];
                // Each record is read from its own offset, so the output holds the leading bytes
                // followed by the records in time order.
                srcFile.Seek(lpos, System.IO.SeekOrigin.Begin);
                rdbuf = new byte[reclen];
                srcFile.Read(rdbuf, 0, reclen);
                dstFile.Write(rdbuf, 0, reclen);

                // Counts records written: with 200 records, i = 50 reports 25%.
                var progval = (int)(((double)i / (double)lseekSort.Count) * 100.0);
                if (step != progval)
                {
                    bgWorker.ReportProgress(progval, string.Format("{0}...", Properties.Resources.Restoring));
                    step = progval;
                }

                System.Threading.Thread.Sleep(0);
            }
            srcFile.Close();
            dstFile.Close();
            bgWorker.ReportProgress(100, string.Format("{0}...", Properties.Resources.Restoring));

            e.Result = dstfilename;
        }
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread and shows the phase text followed by the percent, such as
            // (42%).
            tsslStatus.Text = (string)e.UserState + "(" + e.ProgressPercentage.ToString() + "%)";
        }
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run that threw shows its error and no result file.
            tsslStatus.Text = e.Error != null ? e.Error.Message : Properties.Resources.EndRestore; // "복구완료";
            textBox2.Text = e.Error != null ? string.Empty : (string)e.Result;
            textBox2.Enabled = true;
            btnRecover.Enabled = true;

            Cursor = Cursors.Default;
        }
    }
}
