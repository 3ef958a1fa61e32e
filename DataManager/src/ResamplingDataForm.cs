/*
 * Resamples a data file into a smaller copy of the same format. The user picks a source file and a
 * result path is proposed beside it; a BackgroundWorker then streams records from DataFileReader
 * to DataFileWriter and keeps only the records the sampling rules choose. For each record, DoWork
 * calls IsValidData, which dispatches on file type (and, for SM files, on file version) to a
 * checker that returns a code; DoWork turns that code into writes of the current record, the
 * previous record, or both. The checkers share the _prev fields as baselines, and DoWork resets
 * them before each run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Threading;
using DataManager.Properties;
using DataManager.CommClass;

using WbcsFile.Data;
using SMData = WbcsFile.Data.SMData;
using WbcsData;

namespace DataManager
{
    public partial class ResamplingDataForm : Form
    {
        /// <summary>
        /// Pairs each delta checkbox with its threshold box so the shared CheckedChanged handler
        /// can enable or disable the matching box; the TimeTextBox and ExpTextBox controls are
        /// stored here as TextBox.
        /// </summary>
        Dictionary<CheckBox, TextBox> _ResamplingItem = new Dictionary<CheckBox, TextBox>();

        /// <summary>
        /// Language index from the constructor; besides localizing the form, it is passed to
        /// DataFileWriter when a run creates the result file.
        /// </summary>
        int _languageIndex = 0;
        /// <summary>
        /// True when the record held in _prevData has already been written, so codes 1, 2 and 3 do
        /// not write it a second time.
        /// </summary>
        bool _prevSample;
        /// <summary>
        /// Time baseline for the delta checks: the time of the last record at which the time check
        /// fired (or, for SM versions 1 and 2, at which any check fired), starting at zero for each
        /// run.
        /// </summary>
        TimeSpan _prevTime;
        /// <summary>
        /// Step number of the previous record; it is -1 at the start of a run, so the first record
        /// always counts as a step change.
        /// </summary>
        int _prevStep;
        /// <summary>
        /// The voltage, current, temperature and auxiliary baselines follow the same rule as
        /// _prevTime; _prevA2 is used only by the RFD and SM checkers, and _prevA3 only by the SM
        /// checkers.
        /// </summary>
        double _prevV;
        double _prevI;
        double _prevT;
        double _prevA1;
        double _prevA2;
        double _prevA3;
        /// <summary>
        /// Last record read, whatever its code, so that a later step change or end of data can
        /// write it as the last point of its step.
        /// </summary>
        object _prevData;

        /// <summary>
        /// Version string of the source file, stored by DoWork and used by IsValidSmData to choose
        /// among versions "0", "1" and "2".
        /// </summary>
        string _FileVersion;


        public ResamplingDataForm(int langidx)
        {
            InitializeComponent();
            this.Icon = Icon.FromHandle(Properties.Resources.ResultsToRuleFile.GetHicon());

            _languageIndex = langidx;
            // Localizes the controls before the defaults below are set, so the threshold values
            // are not replaced by resource text.
            SetLanguage(langidx);


            // Control Init
            _ResamplingItem.Add(this.chkbDeltat, this.s1tbDeltat);
            // Every delta checkbox wired to chkbDeltaX_CheckedChanged needs an entry here, or the
            // handler's dictionary lookup throws.
            _ResamplingItem.Add(this.chkbDeltaV, this.s1tbDeltaV);
            _ResamplingItem.Add(this.chkbDeltaI, this.s1tbDeltaI);
            _ResamplingItem.Add(this.chkbDeltaTemp, this.s1tbDeltaTemp);
            _ResamplingItem.Add(this.chkbDeltaA1, this.s1tbDeltaA1);
            _ResamplingItem.Add(this.chkbDeltaA2, this.s1tbDeltaA2);
            _ResamplingItem.Add(this.chkbDeltaA3, this.s1tbDeltaA3);

            // Default thresholds: one record every 10 seconds, 0.01 for voltage, current and each
            // auxiliary channel, and 5.0 for temperature; each applies only while its checkbox is
            // checked.
            s1tbDeltat.Value = new TimeSpan(0, 0, 10);
            s1tbDeltaV.Value = 0.01;
            s1tbDeltaI.Value = 0.01;
            s1tbDeltaTemp.Value = 5.0;
            s1tbDeltaA1.Value = 0.01;
            s1tbDeltaA2.Value = 0.01;
            s1tbDeltaA3.Value = 0.01;
        }

        public void SetLanguage(int langidx)
        {
            // Applies the chosen language to the form's controls and to later Resources lookups,
            // then resets the status text, replacing any progress text shown.
            Resources.Culture = Common.SetLanguage(this, langidx, typeof(ResamplingDataForm), null);
            this.tsslStatus.Text = Resources.Ready;
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user choose one source file and proposes a result path in the same folder with
        /// "_rs" added before the extension, e.g. run.wrd gives run_rs.wrd. This handler and
        /// btnOpenResultFile_Click are the only places that set the read-only result box.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDlg = new OpenFileDialog();

            OpenFileDlg.Title = Resources.Open_Data_File;
            OpenFileDlg.Multiselect = false;
            OpenFileDlg.Filter = string.Format("{0} (*.wrd;*.rfd;*.sdo;*.sde;*.wdf)|*.wrd;*.rfd;*.sdo;*.sde;*.wdf|{1} (*.*)|*.*"
                                                , Resources.Data_Files, Resources.All_Files);

            if (OpenFileDlg.ShowDialog() == DialogResult.OK)
            {
                this.tbSourceFile.Text = OpenFileDlg.FileName;
                string dir = Path.GetDirectoryName(tbSourceFile.Text);
                string fname = Path.GetFileNameWithoutExtension(tbSourceFile.Text);
                string ext = Path.GetExtension(tbSourceFile.Text);

                fname = fname + "_rs" + ext;

                this.tbResultFile.Text = Path.Combine(dir, fname);
            }
        }
        /// <summary>
        /// Lets the user move or rename the result file once a source file is set. The source's
        /// extension always replaces the one typed, e.g. choosing out.txt for source run.rfd gives
        /// out.rfd, so the name matches the file type DataFileWriter is created with.
        /// </summary>
        private void btnOpenResultFile_Click(object sender, EventArgs e)
        {
            // File.Exists is false for an empty box as well as a missing file, so the save dialog
            // never opens without a real source.
            if (!File.Exists(this.tbSourceFile.Text))
            {
                MessageBox.Show(Resources.Msg_SpecifySrcFile, "Obritra Data Manager");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Title = Resources.Save_As_Data_File;
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(tbSourceFile.Text);

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string dir = Path.GetDirectoryName(saveFileDialog.FileName);
                string fname = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                string ext = Path.GetExtension(tbSourceFile.Text);

                this.tbResultFile.Text = Path.Combine(dir, string.Format("{0}{1}", fname, ext));
            }
        }

        /// <summary>
        /// Shared by all seven delta checkboxes; the sender must be a key in _ResamplingItem.
        /// </summary>
        private void chkbDeltaX_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            _ResamplingItem[chk].Enabled = chk.Checked;
        }

        /// <summary>
        /// Starts a run with the paths as they are at the time of the click. Clicks during an
        /// active run are ignored, because RunWorkerAsync on a busy worker would throw.
        /// </summary>
        private void btnResampling_Click(object sender, EventArgs e)
        {
            if (!this.bgWorkerConvert.IsBusy)
            {
                this.bgWorkerConvert.RunWorkerAsync(new object[] { this.tbSourceFile.Text, this.tbResultFile.Text });
            }
        }

        /// <summary>
        /// Runs on the worker thread. It opens the source, creates the result file with the same
        /// file type, copies the headers, then reads records until a checker returns 3 or a stop
        /// code, writing whatever each code asks for. An open failure throws IOException, which the
        /// worker passes to bgWorkerConvert_RunWorkerCompleted as e.Error.
        /// </summary>
        private void bgWorkerConvert_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            string filename = (string)args[0];
            string convFilename = (string)args[1];

            DataFileReader fileReader = new DataFileReader(false);
            ushort curprogress = 0;
            ushort prevprogress = 0;

            if (fileReader.Open(filename))
            {
                // Must be stored before the loop, because IsValidSmData chooses its checker from
                // this value for every record.
                _FileVersion = fileReader.Version;
                DataFileWriter fileWriter = new DataFileWriter(_languageIndex, fileReader.FileType);
                fileWriter.Create(convFilename);

                // All three header kinds are copied as read, and WriteHeader runs before any
                // WriteData so that the header comes before the records.
                fileWriter.DataHeaderValues = fileReader.DataHeaderValues;
                fileWriter.RfdHeader = fileReader.RfdHeader;
                fileWriter.SmHeader = fileReader.SmHeader;
                fileWriter.WriteHeader();

                // Resets the shared sampling state, since the form can run several conversions in
                // a row.
                _prevSample = false;
                _prevStep = -1;
                _prevData = null;
                _prevTime = new TimeSpan(0);
                _prevV = 0.0;
                _prevI = 0.0;
                _prevT = 0.0;
                _prevA1 = 0.0;
                _prevA2 = 0.0;
                _prevA3 = 0.0;

                while (true)
                {
                    // The checkers treat a null record as end of data: they return 3 when the
                    // last-point option is set and -2 otherwise.
                    object data = fileReader.ReadRawDatas();

                    // Progress is in tenths of a percent: a position of 250 out of a length of
                    // 1000 gives 250, which the ProgressChanged handler shows as 25.0. A value is
                    // reported only when it changes, which limits cross-thread updates.
                    curprogress = (ushort)(((double)fileReader.FilePosition / (double)fileReader.FileLength) * 1000);
                    if (curprogress != prevprogress)
                    {
                        this.bgWorkerConvert.ReportProgress(curprogress);
                        prevprogress = curprogress;
                    }

                    // Must run before _prevData is replaced, because the checker compares this
                    // record against the baselines, and codes 1 to 3 refer to the record read
                    // before it.
                    int chkresult = this.IsValidData(data, fileReader.FileType);
                    if (chkresult == 0)
                    {
                        // Code 0: the current record alone is written.
                        fileWriter.WriteData(data);
                        _prevSample = true;
                    }
                    else if (chkresult == 1)
                    {
                        // Code 1: a new step began and this record is kept. The previous step's
                        // last record is written first, unless it was already written, and then
                        // the current record.
                        if (_prevData != null)
                        {
                            if (!_prevSample)
                            {
                                fileWriter.WriteData(_prevData);
                            }
                        }
                        fileWriter.WriteData(data);
                        _prevSample = true;
                    }
                    else if (chkresult == 2)
                    {
                        // Code 2: a new step began but this record is not kept. Only the previous
                        // step's last record is written; this record may still be written later as
                        // _prevData.
                        if (_prevData != null)
                        {
                            if (!_prevSample)
                            {
                                fileWriter.WriteData(_prevData);
                            }
                        }
                        _prevSample = false;
                    }
                    else if (chkresult == 3)
                    {
                        // Code 3: end of data with the last-point option set; the final record is
                        // written if it was not already, then the loop ends.
                        if (_prevData != null && !_prevSample)
                        {
                            fileWriter.WriteData(_prevData);
                        }
                        break;
                    }
                    else if (chkresult == -1)
                    {
                        // Code -1: the record is skipped but stays available as _prevData.
                        _prevSample = false;
                    }
                    else
                    {
                        // Code -2, or any other value, ends the loop without writing the previous
                        // record.
                        break;
                    }

                    // Every record that did not end the loop becomes the previous record, whatever
                    // its code.
                    _prevData = data;

                    // Gives up the rest of the time slice to other threads after each record.
                    Thread.Sleep(0);
                }

                fileReader.Close();
                fileWriter.Close();
            }
            else
            {
                throw new IOException(Resources.Error_c_Open_failed);
            }
        }


        /// <summary>
        /// Dispatches on file type. SDO and SDE share the SM checkers, and any other type gets -1,
        /// the skip code. For WRD files a null record casts to a null UnitRawData, which
        /// IsValidWrdData handles.
        /// </summary>
        private int IsValidData(object data, DataFileReader.eFileType ftype)
        {
            int result = -1;
            switch (ftype)
            {
                case DataFileReader.eFileType.WrdFile:
                    result = this.IsValidWrdData((UnitRawData)data);
                    break;
                case DataFileReader.eFileType.RfdFile:
                    result = this.IsValidRfdData(data);
                    break;
                case DataFileReader.eFileType.SdoFile:
                case DataFileReader.eFileType.SdeFile:
                    result = this.IsValidSmData(data);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Decides the code for one WRD record. A step change marks the record for the first-point
        /// option and sets the last-point flag; then the time, voltage, current, temperature and
        /// first auxiliary checks all run. Each enabled check runs even after another has fired, so
        /// every baseline that crosses its threshold moves. Results: kept with the last-point flag
        /// gives 1, kept alone gives 0, the flag alone gives 2, neither gives -1.
        /// </summary>
        private int IsValidWrdData(UnitRawData urd)
        {
            if (urd == null)
            {
                // With no record left, the last-point option asks DoWork to write the final
                // record; without that option, -2 stops the loop with nothing more written.
                if (this.chkSampLastPointEachStep.Checked)
                {
                    return 3; // sample last point
                }
                else
                {
                    return -2;
                }
            }

            // Sample Checking
            bool add = false;
            bool sampLast = false;

            // 1. Each Step First & Last Point
            if (_prevStep != urd.TotalStep)
            {
                _prevStep = urd.TotalStep;
                // Both options take effect only on the record that starts a new step.
                if (chkSampFirstPointEachStep.Checked)
                {
                    add = true;
                }
                if (this.chkSampLastPointEachStep.Checked)
                {
                    sampLast = true;
                }
            }

            // 2. DeltaMax
            // 2-1. Deltat
            if (this.Checkdt(urd))
            {
                add = true;
            }

            // 2-2. DeltaV
            if (this.CheckdV(urd))
            {
                add = true;
            }

            // 2-3. DeltaI
            if (this.CheckdI(urd))
            {
                add = true;
            }

            // 2-4. DeltaT
            if (this.CheckdT(urd))
            {
                add = true;
            }

            // 2-5. DeltaA1
            if (this.CheckdA1(urd))
            {
                add = true;
            }


            // For example, a new step with only the last-point option set and no delta firing
            // gives add false and sampLast true, so the result is 2.
            if (add & sampLast)   return 1;  // sample point
            if (add && !sampLast) return 0;
            if (!add & sampLast)  return 2;
            return -1;  // no sample
        }

        /// <summary>
        /// Fires when at least the set interval has passed since the baseline, with the boundary
        /// included: at 10 s with a baseline of 0, a TestTime of 9 s does not fire and 10 s does,
        /// which moves the baseline to 10 s. Only the time baseline moves here, so it carries
        /// across steps.
        /// </summary>
        private bool Checkdt(UnitRawData urd)
        {
            if (this.chkbDeltat.Checked && this.s1tbDeltat.Value <= (urd.TestTime - _prevTime))
            {
                _prevTime = urd.TestTime;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Voltage uses the absolute difference from its baseline: a baseline of 3.70 and a reading
        /// of 3.72 differ by 0.02, which reaches a 0.01 threshold, so the baseline becomes 3.72.
        /// The first check of a run compares against 0.
        /// </summary>
        private bool CheckdV(UnitRawData urd)
        {
            if (this.chkbDeltaV.Checked && this.s1tbDeltaV.Value <= Math.Abs(_prevV - urd.Voltage))
            {
                _prevV = urd.Voltage;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Because the difference is absolute, a change of sign counts by its full span: going from
        /// 0.5 to -0.5 is a change of 1.0.
        /// </summary>
        private bool CheckdI(UnitRawData urd)
        {
            if (this.chkbDeltaI.Checked && this.s1tbDeltaI.Value <= Math.Abs(_prevI - urd.Current))
            {
                _prevI = urd.Current;
                return true;
            }
            return false;
        }
        /// <summary>
        /// With the default threshold of 5.0, a move from 25.0 to 29.9 does not fire, but a move to
        /// 30.0 does.
        /// </summary>
        private bool CheckdT(UnitRawData urd)
        {
            if (this.chkbDeltaTemp.Checked && this.s1tbDeltaTemp.Value <= Math.Abs(_prevT - urd.Temperature))
            {
                _prevT = urd.Temperature;
                return true;
            }
            return false;
        }
        /// <summary>
        /// WRD records expose a single auxiliary value, so for this format only the first auxiliary
        /// threshold applies, and the A2 and A3 settings have no effect.
        /// </summary>
        private bool CheckdA1(UnitRawData urd)
        {
            if (this.chkbDeltaA1.Checked && this.s1tbDeltaA1.Value <= Math.Abs(_prevA1 - urd.Auxiliary))
            {
                _prevA1 = urd.Auxiliary;
                return true;
            }
            return false;
        }

        /// <summary>
        /// RFD version of IsValidWrdData, with the same codes and step rule. It reads the step from
        /// stepno and adds a second auxiliary check; the first auxiliary check reads voltage2 and
        /// the second reads voltage3.
        /// </summary>
        private int IsValidRfdData(object rfdData)
        {
            if (rfdData == null)
            {
                if (this.chkSampLastPointEachStep.Checked)
                {
                    return 3; // sample last point
                }
                else
                {
                    return -2;
                }
            }

            RfdDataFile.ResultData curData = (RfdDataFile.ResultData)rfdData;

            // Sample Checking
            bool add = false;
            bool sampLast = false;

            // 1. Each Step First & Last Point
            if (_prevStep != curData.stepno)
            {
                _prevStep = (int)curData.stepno;
                if (chkSampFirstPointEachStep.Checked)
                {
                    add = true;
                }
                if (this.chkSampLastPointEachStep.Checked)
                {
                    sampLast = true;
                }
            }

            // 2. DeltaMax
            // 2-1. Deltat
            if (this.Checkdt(curData))
            {
                add = true;
            }

            // 2-2. DeltaV
            if (this.CheckdV(curData))
            {
                add = true;
            }

            // 2-3. DeltaI
            if (this.CheckdI(curData))
            {
                add = true;
            }

            // 2-4. DeltaT
            if (this.CheckdT(curData))
            {
                add = true;
            }

            // 2-5. DeltaA1
            if (this.CheckdA1(curData))
            {
                add = true;
            }

            // 2-6. DeltaA2
            if (this.CheckdA2(curData))
            {
                add = true;
            }


            if (add & sampLast) return 1;  // sample point
            if (add && !sampLast) return 0;
            if (!add & sampLast) return 2;
            return -1;  // no sample
        }

        /// <summary>
        /// RFD time is built by casting timepoint to long before scaling by TicksPerSecond, so only
        /// whole seconds count: at 10 s with a baseline of 0, a timepoint of 10 fires and moves the
        /// baseline to 10 s.
        /// </summary>
        private bool Checkdt(RfdDataFile.ResultData resData)
        {
            if (this.chkbDeltat.Checked)
            {
                TimeSpan curTime = new TimeSpan((long)resData.timepoint * TimeSpan.TicksPerSecond);
                if (this.s1tbDeltat.Value <= (curTime - _prevTime))
                {
                    _prevTime = curTime;
                    return true;
                }
            }
            return false;
        }
        private bool CheckdV(RfdDataFile.ResultData resData)
        {
            if (this.chkbDeltaV.Checked && this.s1tbDeltaV.Value <= Math.Abs(_prevV - resData.voltage))
            {
                _prevV = resData.voltage;
                return true;
            }
            return false;
        }
        private bool CheckdI(RfdDataFile.ResultData resData)
        {
            if (this.chkbDeltaI.Checked && this.s1tbDeltaI.Value <= Math.Abs(_prevI - resData.current))
            {
                _prevI = resData.current;
                return true;
            }
            return false;
        }
        private bool CheckdT(RfdDataFile.ResultData resData)
        {
            if (this.chkbDeltaTemp.Checked && this.s1tbDeltaTemp.Value <= Math.Abs(_prevT - resData.temp))
            {                
                _prevT = resData.temp;
                return true;
            }
            return false;
        }
        /// <summary>
        /// The first auxiliary channel for RFD is voltage2, and its baseline moves independently of
        /// the other channels.
        /// </summary>
        private bool CheckdA1(RfdDataFile.ResultData resData)
        {
            if (this.chkbDeltaA1.Checked && this.s1tbDeltaA1.Value <= Math.Abs(_prevA1 - resData.voltage2))
            {
                _prevA1 = resData.voltage2;
                return true;
            }
            return false;
        }
        /// <summary>
        /// The second auxiliary channel is voltage3; there is no third auxiliary check for RFD, so
        /// the A3 setting is ignored for this format.
        /// </summary>
        private bool CheckdA2(RfdDataFile.ResultData resData)
        {
            if (this.chkbDeltaA2.Checked && this.s1tbDeltaA2.Value <= Math.Abs(_prevA2 - resData.voltage3))
            {
                _prevA2 = resData.voltage3;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Chooses the checker from the version string stored by DoWork; any other version gives -1
        /// for every record, including a null one.
        /// </summary>
        private int IsValidSmData(object data)
        {
            int result = -1;
            switch (_FileVersion)
            {
                case "0":
                    result = this.IsValidSmData0(data);
                    break;
                case "1":
                    result = this.IsValidSmData1(data);
                    break;
                case "2":
                    result = this.IsValidSmData2(data);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Version 0 checker. Records whose mType is not 0 are skipped without touching the
        /// baselines or the step; the rest go through the step rule and all seven delta checks,
        /// each of which moves only its own baseline. The time baseline is not reset at a step
        /// change.
        /// </summary>
        private int IsValidSmData0(object data)
        {
            if (data == null)
            {
                if (this.chkSampLastPointEachStep.Checked)
                {
                    return 3; // sample last point
                }
                else
                {
                    return -2;
                }
            }

            SMData.stDefTestData0 curData = (SMData.stDefTestData0)data;

            // A skipped record still becomes _prevData in DoWork, so a step change or end of data
            // right after it can write it as a last point.
            if (0 != curData.mType) 
            {
                return -1;
            }

            // Sample Checking
            bool add = false;
            bool sampLast = false;

            // 1. Each Step First & Last Point
            if (_prevStep != curData.mData.mNormal.nTaskNo)
            {
                _prevStep = curData.mData.mNormal.nTaskNo;
                if (chkSampFirstPointEachStep.Checked)
                {
                    add = true;
                }
                if (this.chkSampLastPointEachStep.Checked)
                {
                    sampLast = true;
                }
            }

            // 2. DeltaMax
            // 2-1. Deltat
            if (this.Checkdt(curData))
            {
                add = true;
            }

            // 2-2. DeltaV
            if (this.CheckdV(curData))
            {
                add = true;
            }

            // 2-3. DeltaI
            if (this.CheckdI(curData))
            {
                add = true;
            }

            // 2-4. DeltaT
            if (this.CheckdT(curData))
            {
                add = true;
            }

            // 2-5. DeltaA1
            if (this.CheckdA1(curData))
            {
                add = true;
            }

            // 2-6. DeltaA2
            if (this.CheckdA2(curData))
            {
                add = true;
            }

            // 2-7. DeltaA3
            if (this.CheckdA3(curData))
            {
                add = true;
            }


            if (add & sampLast) return 1;  // sample point
            if (add && !sampLast) return 0;
            if (!add & sampLast) return 2;
            return -1;  // no sample
        }

        private bool Checkdt(SMData.stDefTestData0 data)
        {
            if (this.chkbDeltat.Checked)
            {
                // Time comes from TestTime in seconds, compared against a baseline that only this
                // check moves.
                TimeSpan curTime = TimeSpan.FromSeconds(data.mData.mNormal.TestTime);   // normal step only
                if (this.s1tbDeltat.Value <= (curTime - _prevTime))
                {
                    _prevTime = curTime;
                    return true;
                }
            }
            return false;
        }
        private bool CheckdV(SMData.stDefTestData0 data)
        {
            if (this.chkbDeltaV.Checked && this.s1tbDeltaV.Value <= Math.Abs(_prevV - data.mData.mNormal.Voltage))
            {
                _prevV = data.mData.mNormal.Voltage;
                return true;
            }
            return false;
        }
        private bool CheckdI(SMData.stDefTestData0 data)
        {
            if (this.chkbDeltaI.Checked && this.s1tbDeltaI.Value <= Math.Abs(_prevI - data.mData.mNormal.Ampere))
            {
                _prevI = data.mData.mNormal.Ampere;
                return true;
            }
            return false;
        }
        private bool CheckdT(SMData.stDefTestData0 data)
        {
            if (this.chkbDeltaTemp.Checked && this.s1tbDeltaTemp.Value <= Math.Abs(_prevT - data.mData.mNormal.Temperature))
            {
                _prevT = data.mData.mNormal.Temperature;
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA1(SMData.stDefTestData0 data)
        {
            // The three auxiliary checks read AUX[0], AUX[1] and AUX[2] in turn.
            if (this.chkbDeltaA1.Checked && this.s1tbDeltaA1.Value <= Math.Abs(_prevA1 - data.mData.mNormal.AUX[0]))
            {
                _prevA1 = data.mData.mNormal.AUX[0];
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA2(SMData.stDefTestData0 data)
        {
            if (this.chkbDeltaA2.Checked && this.s1tbDeltaA2.Value <= Math.Abs(_prevA2 - data.mData.mNormal.AUX[1]))
            {
                _prevA2 = data.mData.mNormal.AUX[1];
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA3(SMData.stDefTestData0 data)
        {
            if (this.chkbDeltaA3.Checked && this.s1tbDeltaA3.Value <= Math.Abs(_prevA3 - data.mData.mNormal.AUX[2]))
            {
                _prevA3 = data.mData.mNormal.AUX[2];
                return true;
            }
            return false;
        }
        unsafe void CheckInit(SMData.stDefTestData0 data)
        {
            _prevTime = TimeSpan.FromSeconds(data.mData.mNormal.TaskTime);
            _prevV = data.mData.mNormal.Voltage;
            _prevI = data.mData.mNormal.Ampere;
            _prevT = data.mData.mNormal.Temperature;
            _prevA1 = data.mData.mNormal.AUX[0];
            _prevA2 = data.mData.mNormal.AUX[1];
            _prevA3 = data.mData.mNormal.AUX[2];
        }

        /// <summary>
        /// Version 1 checker. Records with mType 3 or 4 return 0, so DoWork writes them every time,
        /// with no step or baseline update. All other records go through the step rule and seven
        /// delta checks, and any check that fires re-bases every channel through CheckInit.
        /// </summary>
        private int IsValidSmData1(object data)
        {
            if (data == null)
            {
                if (this.chkSampLastPointEachStep.Checked)
                {
                    return 3; // sample last point
                }
                else
                {
                    return -2;
                }
            }

            SMData.stDefTestData1 cur_data = (SMData.stDefTestData1)data;

            if (cur_data.mType == 3 || cur_data.mType == 4)     // skip history, saftey data(abnormal step information)
                return 0;

            // Sample Checking
            bool add = false;
            bool sampLast = false;

            // 1. Each Step First & Last Point
            if (_prevStep != cur_data.mData.mNormal.nTaskNo)
            {
                _prevStep = cur_data.mData.mNormal.nTaskNo;
                // Resetting to zero makes the first time check of a step compare TaskTime against
                // 0: at 10 s, a TaskTime of 3 does not fire and a TaskTime of 10 does.
                _prevTime = new TimeSpan(0);

                if (chkSampFirstPointEachStep.Checked)
                {
                    add = true;
                }
                if (this.chkSampLastPointEachStep.Checked)
                {
                    sampLast = true;
                }
            }

            // 2. DeltaMax
            // 2-1. Deltat
            if (this.Checkdt(cur_data))
            {
                add = true;
            }

            // 2-2. DeltaV
            if (this.CheckdV(cur_data))
            {
                add = true;
            }

            // 2-3. DeltaI
            if (this.CheckdI(cur_data))
            {
                add = true;
            }

            // 2-4. DeltaT
            if (this.CheckdT(cur_data))
            {
                add = true;
            }

            // 2-5. DeltaA1
            if (this.CheckdA1(cur_data))
            {
                add = true;
            }

            // 2-6. DeltaA2
            if (this.CheckdA2(cur_data))
            {
                add = true;
            }

            // 2-7. DeltaA3
            if (this.CheckdA3(cur_data))
            {
                add = true;
            }


            if (add & sampLast) return 1;  // sample point
            if (add && !sampLast) return 0;
            if (!add & sampLast) return 2;
            return -1;  // no sample
        }

        /// <summary>
        /// curTime holds the time elapsed since the baseline rather than an absolute time; when the
        /// check fires, CheckInit moves all baselines, not just the time baseline.
        /// </summary>
        private bool Checkdt(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltat.Checked)
            {
                TimeSpan curTime = TimeSpan.FromSeconds(data.mData.mNormal.TaskTime) - _prevTime;
                if (this.s1tbDeltat.Value <= curTime)
                {
                    CheckInit(data);
                    return true;
                }
            }
            return false;
        }
        private bool CheckdV(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltaV.Checked && this.s1tbDeltaV.Value <= Math.Abs(_prevV - data.mData.mNormal.Voltage))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private bool CheckdI(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltaI.Checked && this.s1tbDeltaI.Value <= Math.Abs(_prevI - data.mData.mNormal.Ampere))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private bool CheckdT(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltaTemp.Checked && this.s1tbDeltaTemp.Value <= Math.Abs(_prevT - data.mData.mNormal.Temperature))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA1(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltaA1.Checked && this.s1tbDeltaA1.Value <= Math.Abs(_prevA1 - data.mData.mNormal.AUX[0]))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA2(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltaA2.Checked && this.s1tbDeltaA2.Value <= Math.Abs(_prevA2 - data.mData.mNormal.AUX[1]))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA3(SMData.stDefTestData1 data)
        {
            if (this.chkbDeltaA3.Checked && this.s1tbDeltaA3.Value <= Math.Abs(_prevA3 - data.mData.mNormal.AUX[2]))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sets every baseline from one record, so the first check that fires re-bases all
        /// channels. If voltage fires, the current, temperature and AUX baselines also move to this
        /// record; the checks after it in IsValidSmData1 then see a difference of 0 and, with a
        /// positive threshold, do not fire. The time baseline uses TaskTime, matching Checkdt.
        /// </summary>
        unsafe void CheckInit(SMData.stDefTestData1 data)
        {
            _prevTime = TimeSpan.FromSeconds(data.mData.mNormal.TaskTime);
            _prevV = data.mData.mNormal.Voltage;
            _prevI = data.mData.mNormal.Ampere;
            _prevT = data.mData.mNormal.Temperature;
            _prevA1 = data.mData.mNormal.AUX[0];
            _prevA2 = data.mData.mNormal.AUX[1];
            _prevA3 = data.mData.mNormal.AUX[2];
        }

        /// <summary>
        /// Version 2 checker. Like version 1, it resets the time baseline at a step change and
        /// re-bases every channel when any check fires; like version 0, it skips records whose
        /// mType is not 0 instead of writing them.
        /// </summary>
        private int IsValidSmData2(object data)
        {
            if (data == null)
            {
                if (this.chkSampLastPointEachStep.Checked)
                {
                    return 3; // sample last point
                }
                else
                {
                    return -2;
                }
            }

            SMData.stDefTestData2 curData = (SMData.stDefTestData2)data;

            if (0 != curData.mType)
            {
                return -1;
            }

            // Sample Checking
            bool add = false;
            bool sampLast = false;

            // 1. Each Step First & Last Point
            if (_prevStep != curData.mData.mNormal.nTaskNo)
            {
                _prevStep = curData.mData.mNormal.nTaskNo;
                // As in version 1, TaskTime restarts with each step, so the time baseline does too.
                _prevTime = new TimeSpan(0);

                if (chkSampFirstPointEachStep.Checked)
                {
                    add = true;
                }
                if (this.chkSampLastPointEachStep.Checked)
                {
                    sampLast = true;
                }
            }

            // 2. DeltaMax
            // 2-1. Deltat
            if (this.Checkdt(curData))
            {
                add = true;
            }

            // 2-2. DeltaV
            if (this.CheckdV(curData))
            {
                add = true;
            }

            // 2-3. DeltaI
            if (this.CheckdI(curData))
            {
                add = true;
            }

            // 2-4. DeltaT
            if (this.CheckdT(curData))
            {
                add = true;
            }

            // 2-5. DeltaA1
            if (this.CheckdA1(curData))
            {
                add = true;
            }

            // 2-6. DeltaA2
            if (this.CheckdA2(curData))
            {
                add = true;
            }

            // 2-7. DeltaA3
            if (this.CheckdA3(curData))
            {
                add = true;
            }


            if (add & sampLast) return 1;  // sample point
            if (add && !sampLast) return 0;
            if (!add & sampLast) return 2;
            return -1;  // no sample
        }

        private bool Checkdt(SMData.stDefTestData2 data)
        {
            // Compares TaskTime in seconds against the baseline; after a step change the baseline
            // is 0, so the interval is measured from a TaskTime of 0.
            if (this.chkbDeltat.Checked && this.s1tbDeltat.Value <= (TimeSpan.FromSeconds(data.mData.mNormal.TaskTime) - _prevTime))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private bool CheckdV(SMData.stDefTestData2 data)
        {
            if (this.chkbDeltaV.Checked && this.s1tbDeltaV.Value <= Math.Abs(_prevV - data.mData.mNormal.Voltage))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private bool CheckdI(SMData.stDefTestData2 data)
        {
            if (this.chkbDeltaI.Checked && this.s1tbDeltaI.Value <= Math.Abs(_prevI - data.mData.mNormal.Ampere))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private bool CheckdT(SMData.stDefTestData2 data)
        {
            if (this.chkbDeltaTemp.Checked && this.s1tbDeltaTemp.Value <= Math.Abs(_prevT - data.mData.mNormal.Temperature))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA1(SMData.stDefTestData2 data)
        {
            if (this.chkbDeltaA1.Checked && this.s1tbDeltaA1.Value <= Math.Abs(_prevA1 - data.mData.mNormal.AUX[0]))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA2(SMData.stDefTestData2 data)
        {
            if (this.chkbDeltaA2.Checked && this.s1tbDeltaA2.Value <= Math.Abs(_prevA2 - data.mData.mNormal.AUX[1]))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        private unsafe bool CheckdA3(SMData.stDefTestData2 data)
        {
            if (this.chkbDeltaA3.Checked && this.s1tbDeltaA3.Value <= Math.Abs(_prevA3 - data.mData.mNormal.AUX[2]))
            {
                CheckInit(data);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same re-basing as the version 1 CheckInit, read from the version 2 record layout.
        /// </summary>
        unsafe void CheckInit(SMData.stDefTestData2 data)
        {
            _prevTime = TimeSpan.FromSeconds(data.mData.mNormal.TaskTime);
            _prevV = data.mData.mNormal.Voltage;
            _prevI = data.mData.mNormal.Ampere;
            _prevT = data.mData.mNormal.Temperature;
            _prevA1 = data.mData.mNormal.AUX[0];
            _prevA2 = data.mData.mNormal.AUX[1];
            _prevA3 = data.mData.mNormal.AUX[2];
        }


        private void bgWorkerConvert_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress arrives in tenths of a percent, so 1000 means complete; a value of 457
            // shows as 45.7 after dividing by 10 and formatting with F1.
            double currate = (double)e.ProgressPercentage / 10.0;
            this.tsslStatus.Text = string.Format("{0}({1:F1})", Resources.Resampling_ddd, currate);
        }

        private void bgWorkerConvert_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run that failed or threw shows its error, not completion.
            if (e.Error != null)
            {
                this.tsslStatus.Text = e.Error.Message;
                return;
            }
            // Reached only when DoWork returned normally, after the loop ended and both files were
            // closed.
            this.tsslStatus.Text = string.Format("{0}..(100.0%)", Resources.done);
        }

        private void tbSourceFile_TextChanged(object sender, EventArgs e)
        {

        }

        private void visibleExtendedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This context-menu item shows or hides the last-point checkbox. Hiding the checkbox
            // does not clear it, and the checkers read Checked whether or not it is visible.
            this.chkSampLastPointEachStep.Visible = tsmiVisibleExtended.Checked;
        }

    }
}
