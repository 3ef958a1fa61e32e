/*
 * Builds a new data file by subtracting, record by record, the current-related values of a second
 * data file from those of a first. The two pickers fill the two path boxes, and the convert button
 * hands both paths to the background worker. DoWork reads both files in step, writes the
 * difference records into a file named after the first path with an _s1 suffix, and reports
 * progress in tenths of a percent. ProgressChanged and RunWorkerCompleted only update the status
 * label, and the form also keeps a voltage-over-time helper for staged ramp patterns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using C1.Win.C1FlexGrid;
using DataManager.CommClass;
using WbcsFile.Data;
using SMData = WbcsFile.Data.SMData;

namespace DataManager
{
    public partial class MergeIDataForm : Form
    {
        /// <summary>
        /// Language index passed in at construction; DoWork hands it to the DataFileWriter it
        /// creates.
        /// </summary>
        int _languageIndex = 0;
        public MergeIDataForm(int langidx)
        {
            // Controls must exist before SetLanguage runs, because it writes to the status label.
            InitializeComponent();
            _languageIndex = langidx;
            SetLanguage(langidx);
        }

        public void SetLanguage(int langidx)
        {
            // Applies the chosen language to this form and stores the returned culture in the
            // shared resource class, so every resource string read afterwards, including those in
            // the worker handlers, follows it.
            DataManager.Properties.Resources.Culture = Common.SetLanguage(this, langidx, typeof(DataManager.MergeIDataForm));
            tsslStatus.Text = DataManager.Properties.Resources.Ready;
        }

        private void btnOpenSrcFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opner = new OpenFileDialog();
            opner.Title = DataManager.Properties.Resources.Open_Data_File;
            opner.Multiselect = false;
            // The filter lists *.wrd and *.sdo first and an all-files entry second.
            opner.Filter = string.Format("{0} (*.wrd;*.sdo)|*.wrd;*.sdo|{1} (*.*)|*.*", DataManager.Properties.Resources.Data_Files, DataManager.Properties.Resources.All_Files);
            if (opner.ShowDialog() == DialogResult.OK)
            {
                tbSrcFile1.Text = opner.FileName;
            }
        }

        private void btnOpenResultFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opner = new OpenFileDialog();
            opner.Title = DataManager.Properties.Resources.Open_Data_File;
            opner.Multiselect = false;
            opner.Filter = string.Format("{0} (*.wrd;*.sdo)|*.wrd;*.sdo|{1} (*.*)|*.*", DataManager.Properties.Resources.Data_Files, DataManager.Properties.Resources.All_Files);
            if (opner.ShowDialog() == DialogResult.OK)
            {
                // The path picked here fills the second input box, whose values are subtracted;
                // the output name is derived from the first path instead.
                tbSrcFile2.Text = opner.FileName;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnConverting_Click(object sender, EventArgs e)
        {
            // A click while a run is active is ignored rather than queued.
            if (backgroundWorker.IsBusy == false)
            {
                // Both paths travel as an object array; DoWork reads index 0 as the first file and
                // index 1 as the second.
                backgroundWorker.RunWorkerAsync(new object[] { tbSrcFile1.Text, tbSrcFile2.Text });
            }
        }

        /// <summary>
        /// Builds the output path next to the first file by inserting _s and idx + 1 before the
        /// extension, e.g. data\run.wrd with idx 0 gives data\run_s1.wrd.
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
            string sfile = args[1] as string;

            DataFileReader mcreader = new DataFileReader();
            DataFileReader tcreader = new DataFileReader();

            try
            {
                // If the first file fails to open, nothing is written and e.Result stays null,
                // which the completion handler reports as an open failure.
                if (mcreader.Open(mfile) == true)
                {
                    ushort prog = 0;
                    ushort bprog = 0;
                    if (tcreader.Open(sfile) == true)
                    {
                        string resFile = GetResFileName(mfile, 0);
                        // The output takes its file type and headers from the first file, so the
                        // second file only contributes the values that get subtracted.
                        DataFileWriter writer = new DataFileWriter(_languageIndex, mcreader.FileType);
                        writer.Create(resFile);
                        writer.DataHeaderValues = mcreader.DataHeaderValues;
                        writer.SmHeader = mcreader.SmHeader;
                        writer.WriteHeader();

                        // Reads one record from each file per pass and stops as soon as either
                        // file is exhausted, so the output has at most as many records as the
                        // shorter input.
                        while (true)
                        {
                            var mdata = mcreader.ReadRawDatas();
                            var sdata = tcreader.ReadRawDatas();

                            // Only the first file's record is modified and written; the second
                            // record supplies the amounts subtracted.
                            var xdata = mdata;
                            if (mdata == null || sdata == null)
                                break;

                            // Current, ChargeQ, DischargeQ and ChargeE each become first minus
                            // second, e.g. Current 1.5 and 0.4 gives 1.1; every other field keeps
                            // the first file's value.
                            if (xdata is UnitRawData && sdata is UnitRawData)
                            {
                                UnitRawData umdata = (UnitRawData)xdata;
                                UnitRawData tudata = (UnitRawData)sdata;
                                umdata.Current = umdata.Current - tudata.Current;
                                umdata.ChargeQ = umdata.ChargeQ - tudata.ChargeQ;
                                umdata.DischargeQ = umdata.DischargeQ - tudata.DischargeQ;
                                umdata.ChargeE = umdata.ChargeE - tudata.ChargeE;
                                writer.WriteData(umdata);
                            }
                            else if (xdata is SMData.stDefTestData1 && sdata is SMData.stDefTestData1)
                            {
                                // For the SMData layouts only Ampere is subtracted, and the
                                // branches accept the two layouts mixed in either order; the
                                // output keeps the first file's record type.
                                SMData.stDefTestData1 ummdata = (SMData.stDefTestData1)xdata;
                                SMData.stDefTestData1 tumdata = (SMData.stDefTestData1)sdata;
                                ummdata.mData.mNormal.Ampere = ummdata.mData.mNormal.Ampere - tumdata.mData.mNormal.Ampere;
                                writer.WriteData(ummdata);
                            }
                            else if (xdata is SMData.stDefTestData2 && sdata is SMData.stDefTestData2)
                            {
                                SMData.stDefTestData2 ummdata = (SMData.stDefTestData2)xdata;
                                SMData.stDefTestData2 tumdata = (SMData.stDefTestData2)sdata;
                                ummdata.mData.mNormal.Ampere = ummdata.mData.mNormal.Ampere - tumdata.mData.mNormal.Ampere;
                                writer.WriteData(ummdata);
                            }
                            else if (xdata is SMData.stDefTestData1 && sdata is SMData.stDefTestData2)
                            {
                                SMData.stDefTestData1 ummdata = (SMData.stDefTestData1)xdata;
                                SMData.stDefTestData2 tumdata = (SMData.stDefTestData2)sdata;
                                ummdata.mData.mNormal.Ampere = ummdata.mData.mNormal.Ampere - tumdata.mData.mNormal.Ampere;
                                writer.WriteData(ummdata);
                            }
                            else if (xdata is SMData.stDefTestData2 && sdata is SMData.stDefTestData1)
                            {
                                SMData.stDefTestData2 ummdata = (SMData.stDefTestData2)xdata;
                                SMData.stDefTestData1 tumdata = (SMData.stDefTestData1)sdata;
                                ummdata.mData.mNormal.Ampere = ummdata.mData.mNormal.Ampere - tumdata.mData.mNormal.Ampere;
                                writer.WriteData(ummdata);
                            }

                            // A pair that matches none of the branches above is read but not
                            // written. Progress is the first file's read position in tenths of a
                            // percent, e.g. position 2500 of length 10000 gives 250.
                            prog = (ushort)((double)mcreader.FilePosition / mcreader.FileLength * 1000);
                            // Reporting only when the value changes keeps identical updates from
                            // flooding the UI.
                            if (prog != bprog)
                            {
                                backgroundWorker.ReportProgress(prog);
                                bprog = prog;
                            }

                            // Yields the rest of the time slice so other ready threads can run
                            // between records.
                            System.Threading.Thread.Sleep(0);
                        }
                        // The readers and writer are closed only after the loop ends normally;
                        // e.Result = true is what the completion handler treats as success.
                        mcreader.Close();
                        tcreader.Close();
                        writer.Close();
                        e.Result = true;
                    }
                    else
                        mcreader.Close();   // the second file did not open: the first is let go too
                }
            }
            catch (Exception)
            {
                // Rethrowing leaves the exception with the worker, which passes it to
                // RunWorkerCompleted as e.Error.
                throw;
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker reports tenths of a percent, so 250 becomes 25.0 here.
            double per = e.ProgressPercentage / 10.0;                       // quotient

            tsslStatus.Text = string.Format("{0}({1:F1})", DataManager.Properties.Resources.Converting_ddd, per);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Order matters: an exception wins, then a missing or false Result means a file failed
            // to open, and only a true Result shows the done text.
            if (e.Error != null)
                tsslStatus.Text = e.Error.Message;
            else if (!(e.Result is bool) || !(bool)e.Result)
                tsslStatus.Text = DataManager.Properties.Resources.Error_c_Open_failed;
            else
                tsslStatus.Text = string.Format("{0}..(100.0%)", DataManager.Properties.Resources.done);
        }

        /// <summary>
        /// 다단계 전류패턴일때 각 단계의 시간을 계산하여 시간에 따른 전압값을 계산
        /// </summary>
        private double GetCalcVatTime(double times, double iv, double mv, double fv, double sr)
        {
            // Walks the ramp segments until their summed duration reaches times, then interpolates
            // linearly inside that segment; each duration is the voltage change divided by sr.
            double rValue = 0.0;

            // vdiff holds the duration of the initial leg to mv and of the two alternating legs
            // between mv and fv; a leg with equal ends stays 0.
            double[] vdiff = new double[3];
            if (iv != mv)            // Init to Mid
            {
                vdiff[0] = Math.Abs(mv - iv) / sr;
            }
            if (mv != fv)            // Mid to Final
            {
                vdiff[1] = vdiff[2] = Math.Abs(fv - mv) / sr;
            }

            bool flag = true;
            double tnext = 0.0;
            int step = 0;
            do
            {
                double prev = tnext;
                tnext += vdiff[step];

                // E.g. iv 0, mv 4, fv 2, sr 2 gives durations 2, 1, 1; for times 2.5 the first
                // segment ends at 2 and the second, ending at 3, covers it, giving 4 + (2 - 4) / 1
                // * 0.5 = 3.
                if (tnext >= times)
                {
                    double tprev = prev;
                    double tcurr = tnext;

                    double vprev = 0;
                    double vcurr = 0;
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
                        // Segment 2 runs back from fv to mv, so the legs after the first form a
                        // repeating triangle.
                        vprev = fv;
                        vcurr = mv;
                    }

                    rValue = (((vcurr - vprev) / (tcurr - tprev)) * (times - tprev)) + vprev;

                    flag = false;
                }

                // 계단파인 경우 3단계로 바꾸어서 계산해준다.
                step++;
                // After the first segment the walk cycles 1, 2, 1, 2 and never returns to segment
                // 0.
                if (step == 3)
                    step = 1;

            } while (flag);
            return rValue;
        }
    }
}
