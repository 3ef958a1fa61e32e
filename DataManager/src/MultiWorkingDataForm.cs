/*
 * Rewrites the voltage of each supported record in one or more data files from a ramp pattern
 * taken from a separate schedule file. The source picker sets the schedule path, the second picker
 * appends data files to the list, and Clear empties it; Convert passes the path and a snapshot of
 * the list to the worker. DoWork reads the first task's init, mid, final and rate values, then for
 * each listed file writes a copy named after the schedule file with suffix _s1, _s2 and so on,
 * replacing Voltage with GetCalcVatTime at the record's TestTime. Progress carries the percentage
 * and which file of how many is in work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DataManager.CommClass;
using WbcsFile.Data;
using SMData = WbcsFile.Data.SMData;

namespace DataManager
{
    public partial class MultiWorkingDataForm : Form
    {
        /// <summary>
        /// Language index passed to each DataFileWriter the worker creates.
        /// </summary>
        int _languageIndex = 0;
        public MultiWorkingDataForm(int langidx)
        {
            InitializeComponent();
            _languageIndex = langidx;
            SetLanguage(langidx);
        }

        public void SetLanguage(int langidx)
        {
            // Sets this form's language and stores the returned culture on the shared resources,
            // which the status texts below then use.
            DataManager.Properties.Resources.Culture = Common.SetLanguage(this, langidx, typeof(DataManager.MultiWorkingDataForm));
            tsslStatus.Text = DataManager.Properties.Resources.Ready;
        }

        private void btnOpenSrcFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opner = new OpenFileDialog();
            opner.Title = DataManager.Properties.Resources.Open_Data_File;
            opner.Multiselect = false;
            opner.Filter = string.Format("{0} (*.sdo)|*.sdo|{1} (*.*)|*.*", DataManager.Properties.Resources.Data_Files, DataManager.Properties.Resources.All_Files);
            if (opner.ShowDialog() == DialogResult.OK)
            {
                tbSourceFile.Text = opner.FileName;
            }
        }

        private void btnOpenResultFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opner = new OpenFileDialog();
            opner.Title = DataManager.Properties.Resources.Open_Data_File;
            // Multiselect lets several data files be added at once; AddRange appends, so repeated
            // picks accumulate, duplicates included.
            opner.Multiselect = true;
            opner.Filter = string.Format("{0} (*.sdo)|*.sdo|{1} (*.*)|*.*", DataManager.Properties.Resources.Data_Files, DataManager.Properties.Resources.All_Files);
            if (opner.ShowDialog() == DialogResult.OK)
            {
                lbSlaveFiles.Items.AddRange(opner.FileNames);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lbSlaveFiles.Items.Clear();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnConverting_Click(object sender, EventArgs e)
        {
            if (backgroundWorker.IsBusy == false)
            {
                // Copies the list items into a new List so the worker reads no control from its
                // own thread; index n in this list becomes output number n + 1.
                List<string> files = lbSlaveFiles.Items.OfType<string>().ToList();
                backgroundWorker.RunWorkerAsync(new object[] { tbSourceFile.Text, files });
            }
        }

        /// <summary>
        /// E.g. data\sched.sdo with idx 2 gives data\sched_s3.sdo; output names come from the
        /// schedule path, not from the data file being rewritten.
        /// </summary>
        private string GetResFileName(string mfile, int idx)
        {
            string dir = Path.GetDirectoryName(mfile);
            string file = string.Format("{0}_s{1}{2}", Path.GetFileNameWithoutExtension(mfile), idx + 1, Path.GetExtension(mfile));
            return Path.Combine(dir, file);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];

            string mfile = args[0] as string;
            List<string> tfiles = args[1] as List<string>;

            DataFileReader mcreader = new DataFileReader();
            // An empty list gives a zero-length array, so the loop below does nothing and the run
            // still ends with the done text.
            DataFileReader[] tcreader = new DataFileReader[tfiles.Count];

            if ( mcreader.Open(mfile) == true)
            {
                // With no schedule there is nothing to compute from, so the worker returns without
                // writing any output.
                if (mcreader.BatchSchs == null || mcreader.BatchSchs.Length == 0)
                {
                    mcreader.Close();   // the source is let go before leaving
                    return;
                }

                // Only the first task of the first schedule is read; its values drive every file
                // in the list.
                double iv = mcreader.BatchSchs[0].mTask[0].fInit;
                double mv = mcreader.BatchSchs[0].mTask[0].fMid;
                double fv = mcreader.BatchSchs[0].mTask[0].fFinal;
                double sr = mcreader.BatchSchs[0].mTask[0].SRorAmp;
                // The schedule reader is closed before the per-file loop; afterwards only its
                // FileType is read for the writers.
                mcreader.Close();

                for (int n = 0; n < tcreader.Length; n++)
                {
                    ushort prog = 0;
                    ushort bprog = 0;

                    tcreader[n] = new DataFileReader();
                    // A listed file that fails to open is skipped without an error and produces no
                    // output.
                    if (tcreader[n].Open(tfiles[n]) == true)
                    {
                        string resFile = GetResFileName(mfile, n);
                        DataFileWriter writer = new DataFileWriter(_languageIndex, mcreader.FileType);
                        writer.Create(resFile);
                        // Headers come from the data file being rewritten, so only the Voltage
                        // values differ from it.
                        writer.DataHeaderValues = tcreader[n].DataHeaderValues;
                        writer.RfdHeader = tcreader[n].RfdHeader;
                        writer.SmHeader = tcreader[n].SmHeader;
                        writer.WriteHeader();

                        while (true)
                        {
                            // Records of any type other than the three SMData layouts below are
                            // read but not written.
                            var tdata = tcreader[n].ReadRawDatas();

                            if (tdata == null)
                                break;

                            if (tdata is SMData.stDefTestData0)
                            {
                                SMData.stDefTestData0 ttdata = (SMData.stDefTestData0)tdata;
                                // The calculated double is narrowed to float to fit the record
                                // field.
                                ttdata.mData.mNormal.Voltage = (float)GetCalcVatTime(ttdata.mData.mNormal.TestTime,
                                    iv, mv, fv, sr);
                                writer.WriteData(ttdata);
                            }
                            else if (tdata is SMData.stDefTestData1)
                            {
                                SMData.stDefTestData1 ttdata = (SMData.stDefTestData1)tdata;
                                ttdata.mData.mNormal.Voltage = (float)GetCalcVatTime(ttdata.mData.mNormal.TestTime,
                                    iv, mv, fv, sr);
                                writer.WriteData(ttdata);
                            }
                            else if (tdata is SMData.stDefTestData2)
                            {
                                SMData.stDefTestData2 ttdata = (SMData.stDefTestData2)tdata;
                                ttdata.mData.mNormal.Voltage = (float)GetCalcVatTime(ttdata.mData.mNormal.TestTime,
                                    iv, mv, fv, sr);
                                writer.WriteData(ttdata);
                            }

                            // Progress is per file, in tenths of a percent, and restarts from 0
                            // for each file because prog and bprog are reset on each pass.
                            prog = (ushort)((double)tcreader[n].FilePosition / tcreader[n].FileLength * 1000);
                            if (prog != bprog)
                            {
                                // UserState carries the zero-based file index and the file count
                                // for the status text.
                                backgroundWorker.ReportProgress(prog, new object[] { n, tcreader.Length });
                                bprog = prog;
                            }
                            System.Threading.Thread.Sleep(0);
                        }
                        tcreader[n].Close();
                        writer.Close();
                    }
                }
            }
            else
            {
                // The message reaches RunWorkerCompleted as e.Error and is shown in the status
                // label.
                throw new IOException(DataManager.Properties.Resources.Error_c_Open_failed);
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            double per = e.ProgressPercentage / 10.0;                       // quotient
            int n = (int)((object[])e.UserState)[0];
            int m = (int)((object[])e.UserState)[1];

            // E.g. 425 reported for index 1 of 3 files shows 42.5 2/3 after the converting text.
            tsslStatus.Text = string.Format("{0}({1:F1} {2}/{3})", DataManager.Properties.Resources.Converting_ddd, per, n + 1, m);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                tsslStatus.Text = e.Error.Message;
                return;
            }
            tsslStatus.Text = string.Format("{0}..(100.0%)", DataManager.Properties.Resources.done);
        }

        /// <summary>
        /// 다단계 전류패턴일때 각 단계의 시간을 계산하여 시간에 따른 전압값을 계산
        /// </summary>
        private double GetCalcVatTime(double times, double iv, double mv, double fv, double sr)
        {
            // Walks ramp segments until their summed duration reaches times and interpolates
            // linearly inside that segment; durations are the voltage change divided by sr.
            double rValue = 0.0;

            double[] vdiff = new double[3];
            if (iv != mv)            // Init to Mid
            {
                vdiff[0] = Math.Abs(mv - iv) / sr;
            }
            if (mv != fv)            // Mid to Final
            {
                // Segments 1 and 2 share one duration because both run between mv and fv, in
                // opposite directions.
                vdiff[1] = vdiff[2] = Math.Abs(fv - mv) / sr;
            }

            bool flag = true;
            double tnext = 0.0;
            int step = 0;
            do
            {
                double prev = tnext;
                tnext += vdiff[step];

                // A zero-length segment after the first would never let tnext grow, so it ends the
                // walk; e.g. iv 1, mv 3, fv 3, sr 1 gives durations 2, 0, 0, and any times past 2
                // returns fv 3 through the equal-time branch below.
                if (tnext >= times || (step > 0 && vdiff[step] == 0))
                {
                    double tprev = prev;
                    double tcurr = tnext;

                    double vprev = 0;
                    double vcurr = 0;
                    // Segment 0 rises from iv to mv, segment 1 goes from mv to fv, and segment 2
                    // returns from fv to mv; e.g. iv 0, mv 4, fv 2, sr 2 and times 3.5 lands in
                    // segment 2, from 3 to 4, giving 2 + (4 - 2) / 1 * 0.5 = 3.
                    if (step == 0)
                    {
                        vprev = iv;
                        vcurr = mv;
                    }
                    else if (step == 1)
                    {
                        vprev = mv;
                        vcurr = fv;
                    }
                    else if (step == 2)
                    {
                        vprev = fv;
                        vcurr = mv;
                    }

                    // Equal ends mean a zero-length segment, where no slope can be formed, so the
                    // segment's end voltage is used.
                    if (tcurr == tprev)
                        rValue = vcurr;
                    else
                        rValue = (((vcurr - vprev) / (tcurr - tprev)) * (times - tprev)) + vprev;

                    flag = false;
                }

                // 계단파인 경우 3단계로 바꾸어서 계산해준다.
                step++;
                // After the first segment the walk alternates 1, 2, 1, 2, so the mv-to-fv leg
                // repeats as a triangle.
                if (step == 3)
                    step = 1;

            } while (flag);
            return rValue;
        }
    }
}
