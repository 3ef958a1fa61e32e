/*
 * Restores an SI data file: it reads an original .wrd file through DataFileReader and writes its
 * headers and records to a new "_Restore" file with DataFileWriter, optionally adding or
 * substituting samples from a raw real-time (RT) graph file. The click handlers pick the source
 * and RT files and enable the matching options. btRestore_Click starts the BackgroundWorker, whose
 * DoWork does all file work, reports [message, percent] pairs to ProgressChanged and hands a
 * one-item result array to RunWorkerCompleted. The RT file is read as fixed-size structs in the
 * current or old layout, sliding one byte past any block that fails CheckRtData. The wait cursor
 * serves as the running flag, and the reader stays in dfr after a run so its error list can feed
 * the log window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using C1.Win.C1Input;
using DataManager.Properties;
using DataManager.SubData;
using DataManager.SubForm;
using WbcsFile.Data;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using System.Diagnostics;

namespace DataManager
{
    public partial class RecoverSIDataFileForm : Form
    {
        /// <summary>
        /// Log window over dfr.ErrList; created on first Log view click and disposed at the end of
        /// every run, so the next click builds it from the newest error list.
        /// </summary>
        private MessageViewForm frmMsg;

        /// <summary>
        /// Reader of the original file, opened in DoWork and kept after the run ends so
        /// btLogView_Click can still read its ErrList; a reader left from the previous run is
        /// closed when the next run starts.
        /// </summary>
        private DataFileReader dfr;

        /// <summary>
        /// Passed to the DataFileReader constructor when the original file is opened.
        /// </summary>
        private bool _UnitC;

        /// <summary>
        /// Set from the reader's Version once the original file has opened with a header.
        /// </summary>
        private string _version;

        /// <summary>
        /// Language index kept for the DataFileWriter created in DoWork.
        /// </summary>
        private int _LangIdx;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="langidx">
        /// Language index.
        /// </param>
        public RecoverSIDataFileForm(int langidx = 0)
        {
            InitializeComponent();

            // Log, folder and error-count controls stay hidden until a file is chosen or a run has
            // finished.
            btLogView.Visible       = false;
            btOpenFolder.Visible    = false;
            lblSaveInfo.Visible     = false;
            lblSaveInfo.Text        = "";
            lblSaveInfo.ForeColor   = Color.Black;
            // Restore needs a source file, so it is enabled only in btSelSrcFile_Click.
            btRestore.Enabled       = false;

            // RT options stay off until btSelRtFile_Click accepts a file whose name passes the
            // channel-name check.
            ChkUseRTdata.Enabled    = false;
            ChkUseRTdata.Checked    = false;
            btSelRtFile.Enabled     = false;

            // Defaults are the current struct layout and "only RT data"; the two pairs of radio
            // buttons sit in different containers, so each pair keeps its own checked item.
            rdoCurrent.Checked      = true;
            rdoOnly.Checked         = true;

            rdoCurrent.Enabled      = false;
            rdoOld.Enabled          = false;
            rdoOnly.Enabled         = false;
            rdoMerge.Enabled        = false;

            txtRTFile.Text          = "";

            // Stored before SetLanguage so DoWork can later hand it to DataFileWriter.
            _LangIdx                = langidx;
            // Set the language.
            SetLanguage(langidx);

            // Set after SetLanguage so the idle text comes from the culture just chosen.
            ststriplbl.Text         = Properties.Resources.IDLE;
            ststriplbl.ForeColor    = Color.Black;   
        
            // Both start empty; DoWork creates the reader and btLogView_Click creates the log
            // window.
            frmMsg = null;
            dfr = null;
        }

        /// <summary>
        /// Set the language of string that is used on Form.
        /// </summary>
        /// <param name="langidx">
        /// Language index.
        /// </param>
        public void SetLanguage(int langidx)
        {
            // The culture returned by CoCulture becomes Resources.Culture, so every later
            // Properties.Resources lookup on this form, including the status texts, uses the
            // chosen language.
            Properties.Resources.Culture = CoCulture.SetLanguage<RecoverSIDataFileForm>(this, langidx, null);
        }

        /// <summary>
        /// Click the 'Select Data File' button.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void btSelSrcFile_Click(object sender, EventArgs e)
        {
            // Picks the original data file; a cancelled dialog leaves the form exactly as it was.
            OpenFileDialog dlg      = new OpenFileDialog();
            dlg.Title               = Properties.Resources.OpenSIDataFile;
            // Two filter entries: .wrd files first, then all files.
            dlg.Filter              = String.Format("{0} (*.wrd)|*.wrd;|{1} (*.*)|*.*",
                                                     Properties.Resources.Data_Files,
                                                     Properties.Resources.All_Files);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The destination is derived from the source, for example C:\data\run1.wrd gives
                // C:\data\run1_Restore.wrd in the same folder.
                txtSrcFile.Text     = dlg.FileName;
                txtDesFile.Text     = Path.Combine(Path.GetDirectoryName(dlg.FileName),
                                                   Path.GetFileNameWithoutExtension(dlg.FileName) + "_Restore" +
                                                   Path.GetExtension(dlg.FileName));

                // A source now exists, so the folder can be opened and a restore started.
                btOpenFolder.Visible    = true;
                btRestore.Enabled       = true;

                // Clears the results shown for any earlier run, because they belong to the
                // previous source.
                btLogView.Visible     = false;
                lblSaveInfo.Visible   = false;
                lblSaveInfo.Text      = "";
                lblSaveInfo.ForeColor = Color.Black;

                ststriplbl.Text         = Properties.Resources.IDLE;
                ststriplbl.ForeColor    = Color.Black;

                // A new source clears the RT choice, so the RT file has to be picked again for
                // each source file.
                ChkUseRTdata.Enabled    = false;
                ChkUseRTdata.Checked    = false;
               
                btSelRtFile.Enabled = true;
                txtRTFile.Text      = "";
            }
        }

        private void btOpenFolder_Click(object sender, EventArgs e)
        {
            // explorer's /select argument opens the folder with the file highlighted; the restored
            // file is preferred once it exists, otherwise the source file is shown.
            string args     = string.Format("/e, /select, \"{0}\"", txtSrcFile.Text);
            if(File.Exists(txtDesFile.Text))
            {
                args        = string.Format("/e, /select, \"{0}\"", txtDesFile.Text);
            }
         
            // explorer is started as its own process and this form does not wait for it.
            ProcessStartInfo info   = new ProcessStartInfo();
            info.FileName           = "explorer";
            info.Arguments          = args;
            Process.Start(info);
        }

        /// <summary>
        /// Click the 'Restore' button.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void btRestore_Click(object sender, EventArgs e)
        {
            // The wait cursor is only set while the worker runs, so a click in that state means
            // Cancel: the button is disabled until RunWorkerCompleted re-enables it, and DoWork
            // sees CancellationPending at its next check.
            if (Cursor == Cursors.WaitCursor)
            {
                btRestore.Enabled   = false;
                bkwLoading.CancelAsync();

                return;
            }
            // Marks the run as active for the check above; RunWorkerCompleted sets the cursor
            // back.
            Cursor = Cursors.WaitCursor;

            btLogView.Visible = false;

            lblSaveInfo.Visible     = false;
            lblSaveInfo.Text        = "";
            lblSaveInfo.ForeColor   = Color.Black;
            // The same button serves as Cancel while the worker runs; RunWorkerCompleted restores
            // the "Restore" text.
            btRestore.Text          = "Cancel";
            ststriplbl.ForeColor    = Color.Blue;

            // All file work happens on the worker thread from here; results come back through
            // ProgressChanged and RunWorkerCompleted.
            bkwLoading.RunWorkerAsync();
        }

        /// <summary>
        /// Convert from old sampling data to UnitRawData format.
        /// </summary>
        /// <param name="sdata">
        /// Sampling data.
        /// </param>
        /// <returns>
        /// UnitRawData.
        /// </returns>
        private UnitRawData ConvertData(stSampleDataOld sdata)
        {
            // Fields map one to one from the old struct; tick counts become TimeSpans in
            // 100-nanosecond units, so a TickCount of 10000000 gives a TestTime of one second, and
            // IRangeString is always "None" because the struct only carries the range index.
            return new UnitRawData()
                {
                    Channel         = sdata.Channel,
                    TestTime        = new TimeSpan(sdata.TickCount),
                    StepTime        = new TimeSpan(sdata.StepTickCount),
                    CycleTime       = new TimeSpan(sdata.CycleTickCount),
                    StepIndex       = (int)sdata.StepIndex,
                    TotalStep       = (int)sdata.TotalStep,
                    CycleIndex      = (int)sdata.CycleIndex,
                    RunStatus       = sdata.RunStatus,
                    RunningStatus   = sdata.RunningStatus,
                    CellStatus      = sdata.CellStatus,
                    IRange          = (int)sdata.IRangeIndex,
                    IRangeString    = "None",
                    Voltage         = sdata.Voltage,
                    Current         = sdata.Current,
                    ChargeQ         = sdata.ChargeQ,
                    DischargeQ      = sdata.DischargeQ,
                    ChargeE         = sdata.ChargeE,
                    DischargeE      = sdata.DischargeE,
                    Auxiliary       = sdata.AuxVolt,
                    Temperature     = sdata.Temperature,
                    Ocp             = sdata.OCP,
                };
        }

        /// <summary>
        /// Convert from sampling data to UnitRawData format.
        /// </summary>
        /// <param name="sdata">
        /// Sampling data.
        /// </param>
        /// <returns>
        /// UnitRawData.
        /// </returns>
        private UnitRawData ConvertData(stSampleData sdata)
        {
            // Same field mapping as the stSampleDataOld overload, applied to the current struct
            // layout.
            return new UnitRawData()
            {
                Channel = sdata.Channel,
                TestTime = new TimeSpan(sdata.TickCount),
                StepTime = new TimeSpan(sdata.StepTickCount),
                CycleTime = new TimeSpan(sdata.CycleTickCount),
                StepIndex = (int)sdata.StepIndex,
                TotalStep = (int)sdata.TotalStep,
                CycleIndex = (int)sdata.CycleIndex,
                RunStatus = sdata.RunStatus,
                RunningStatus = sdata.RunningStatus,
                CellStatus = sdata.CellStatus,
                IRange = (int)sdata.IRangeIndex,
                IRangeString = "None",
                Voltage = sdata.Voltage,
                Current = sdata.Current,
                ChargeQ = sdata.ChargeQ,
                DischargeQ = sdata.DischargeQ,
                ChargeE = sdata.ChargeE,
                DischargeE = sdata.DischargeE,
                Auxiliary = sdata.AuxVolt,
                Temperature = sdata.Temperature,
                Ocp = sdata.OCP,
            };
        }

        /// <summary>
        /// The check of RT data.
        /// </summary>
        /// <param name="sdata">
        /// Sampling data form RT file.
        /// </param>
        /// <param name="lastdata">
        /// Last sampling data.
        /// </param>
        /// <returns>
        /// True is norml RT data and False is the data that is miss-align data position.
        /// </returns>
        private bool CheckRtData(stSampleDataOld sdata, stSampleDataOld lastdata)
        {
            // Check the channel number.
            if (sdata.Channel < 0 || sdata.Channel != lastdata.Channel)
            {
                // A block from another channel than the last accepted block is rejected, so the RT
                // file is read as one channel; at stream position zero the caller passes the block
                // as its own last data, so this and the time check pass there.
                return false;
            }

            // Test time.
            if (sdata.TickCount < lastdata.TickCount)
            {
                // Test time may stay equal but not go backwards; a block at 4.0 s after one at 5.0
                // s is rejected.
                return false;
            }

            // Step time.
            if (sdata.StepTickCount < 0)
            {
                return false;
            }

            // Cycle time.
            if (sdata.CycleTickCount < 0)
            {
                return false;
            }

            // Step index.
            if (sdata.StepIndex < 0 || sdata.StepIndex > 99999999)
            {
                // Index bounds are inclusive: 99999999 passes, 100000000 is rejected.
                return false;
            }

            // Total step.
            if (sdata.TotalStep < 0 || sdata.TotalStep > 99999999)
            {
                return false;
            }

            // Cycle index.
            if (sdata.CycleIndex < 0 || sdata.CycleIndex > 99999999)
            {
                return false;
            }

            // Run status.
            if ((int)sdata.RunStatus < 0 || (int)sdata.RunStatus > 17)
            {
                // Run status must be 0 to 17 inclusive once cast to int.
                return false;
            }

            // Cell status.
            if ((int)sdata.CellStatus < 0 || (int)sdata.CellStatus > 8)
            {
                // Cell status must be 0 to 8 inclusive.
                return false;
            }

            // IRange Index.
            if (sdata.IRangeIndex < 0 || sdata.IRangeIndex > 9)
            {
                // Current range index must be 0 to 9 inclusive.
                return false;
            }

            // Voltage
            if (sdata.Voltage < -9999 || sdata.Voltage > 9999)
            {
                // Measured values must lie within -9999 to 9999 inclusive; 9999 passes, 10000 is
                // rejected.
                return false;
            }

            // Current.
            if (sdata.Current < -9999 || sdata.Current > 9999)
            {
                return false;
            }

            // Auxiliary
            if (sdata.AuxVolt < -9999 || sdata.AuxVolt > 9999)
            {
                return false;
            }

            // Temperature
            if (sdata.Temperature < -9999 || sdata.Temperature > 9999)
            {
                return false;
            }

            // OCP
            if (sdata.OCP < -9999 || sdata.OCP > 9999)
            {
                return false;
            }

            // Only a block that passes every check above reaches this point; the first failing
            // check decides the result.
            return true;
        }

        /// <summary>
        /// The check of RT data.
        /// </summary>
        /// <param name="sdata">
        /// Sampling data form RT file.
        /// </param>
        /// <param name="lastdata">
        /// Last sampling data.
        /// </param>
        /// <returns>
        /// True is norml RT data and False is the data that is miss-align data position.
        /// </returns>
        private bool CheckRtData(stSampleData sdata, stSampleData lastdata)
        {
            // Check the channel number.
            if (sdata.Channel < 0 || sdata.Channel != lastdata.Channel)
            {
                // Same checks and bounds as the stSampleDataOld overload, on the current layout;
                // the channel must match the last accepted block.
                return false;
            }

            // Test time.
            if (sdata.TickCount < lastdata.TickCount)
            {
                // Equal test time is allowed, a smaller one is rejected.
                return false;
            }

            // Step time.
            if (sdata.StepTickCount < 0)
            {
                return false;
            }

            // Cycle time.
            if (sdata.CycleTickCount < 0)
            {
                return false;
            }

            // Step index.
            if (sdata.StepIndex < 0 || sdata.StepIndex > 99999999)
            {
                // Inclusive upper bound of 99999999, as for the other indexes.
                return false;
            }

            // Total step.
            if (sdata.TotalStep < 0 || sdata.TotalStep > 99999999)
            {
                return false;
            }

            // Cycle index.
            if (sdata.CycleIndex < 0 || sdata.CycleIndex > 99999999)
            {
                return false;
            }

            // Run status.
            if ((int)sdata.RunStatus < 0 || (int)sdata.RunStatus > 17)
            {
                // Run status range 0 to 17 inclusive.
                return false;
            }

            // Cell status.
            if ((int)sdata.CellStatus < 0 || (int)sdata.CellStatus > 8)
            {
                return false;
            }

            // IRange Index.
            if (sdata.IRangeIndex < 0 || sdata.IRangeIndex > 9)
            {
                // Current range index 0 to 9 inclusive.
                return false;
            }

            // Voltage
            if (sdata.Voltage < -9999 || sdata.Voltage > 9999)
            {
                // Value bounds -9999 to 9999 inclusive, like the old layout.
                return false;
            }

            // Current.
            if (sdata.Current < -9999 || sdata.Current > 9999)
            {
                return false;
            }

            // Auxiliary
            if (sdata.AuxVolt < -9999 || sdata.AuxVolt > 9999)
            {
                return false;
            }

            // Temperature
            if (sdata.Temperature < -9999 || sdata.Temperature > 9999)
            {
                return false;
            }

            // OCP
            if (sdata.OCP < -9999 || sdata.OCP > 9999)
            {
                return false;
            }

            // Every check passed, so the caller writes this block and moves a whole record
            // forward.
            return true;
        }

        /// <summary>
        /// BackgroundWorker DoWork event handler.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void bkwLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            // Progress percent as a whole number held in a double, because ProgressChanged reads
            // the second item as a double.
            double x;
            int ipos;
            int iposold;
            DataHeaderValues dhv;

            BackgroundWorker bkwSender  = sender as BackgroundWorker;
            x                           = 0;
            ipos                        = 0;
            // Starting at -1 makes the first analysis step always report, since any percent
            // differs from it.
            iposold                     = -1;
            dhv                         = null;

            // Closes the reader left from the previous run, which was kept open for its error
            // list.
            if (dfr != null)
            {
                dfr.Close();
                dfr = null;
            }

            // Each report carries [message, double]; ProgressChanged casts the second item to
            // double, so it must be 0.0 rather than 0.
            bkwSender.ReportProgress(0, new object[] { Properties.Resources.Open_Data_File, 0.0 });
           
            // Open an original Data file.
            dfr                        = new DataFileReader(_UnitC);

            // Open File
            if (dfr.Open(txtSrcFile.Text) == false)                                                                                                                                                                                                                           
            {                                                                                                                                                
                e.Result                = new object[] { Properties.Resources.Error_c_Open_failed };  
                return;
            }

            // The data file must be have a header information.
            if (dfr.IsHeader == false)                       
            {                
                e.Result                = new object[] { Properties.Resources.Error_c_Unsupported_file_format }; 
                return;
            }

            // Read only after Open and the header check have succeeded.
            _version            = dfr.Version;
            // Header values are cloned so that changing FileName and Format below leaves the
            // reader's own header untouched.
            dhv                 = CoSerialize.Clone<DataHeaderValues>(dfr.DataHeaderValues);
            dhv.FileName        = txtDesFile.Text;
            // The restored file is always written in the CTS format, whatever the source format
            // was.
            dhv.Format          = DataFile.eFormat.CTS;

            bkwSender.ReportProgress(0, new object[] { Properties.Resources.Save_As_Data_File, 0.0 });

            // Create a DataFile for CTS.
            if (File.Exists(txtDesFile.Text))
            {
                // An existing destination is deleted first; if that fails the run ends with
                // File_creation_failed before anything is written.
                try
                {
                    File.Delete(txtDesFile.Text);
                }
                catch(Exception)
                {
                    
                    e.Result    = new object[] { Properties.Resources.File_creation_failed };
                    return;
                }
            }
        
            // The writer uses the same file type as the source and the form's language index.
            DataFileWriter dfw          = new DataFileWriter(_LangIdx, dfr.FileType);
            if(dfw.Create(txtDesFile.Text) == false)
            {
                e.Result    = new object[] { Properties.Resources.File_creation_failed };
                return;
            }

            // All headers are copied from the reader as they are, except the values header, which
            // is the modified clone.
            dfw.DataHeaderBase      = dfr.DataHeaderBase;
            dfw.DataHeaderValues    = dhv;                
            dfw.WdfHeader           = dfr.WdfHeader;      
            dfw.SmHeader            = dfr.SmHeader;       
            dfw.ZSharpHeader        = dfr.ZSharpHeader;   
            dfw.ByteHeader          = dfr.ByteHeader;     

            // Records are written only after the header has been written successfully.
            if (dfw.WriteHeader() == false)
            {
                e.Result    = new object[] { Properties.Resources.Save_Error };
                return;
            }

            // Data analysing.
            if (!(ChkUseRTdata.Checked && rdoOnly.Checked))
            {
                // The original records are parsed in every mode except "RT only", where they are
                // not needed.
                bkwSender.ReportProgress(dfr.Percent, new object[] { Properties.Resources.Loading_ddd, dfr.PercentDouble });

                // Reads the original file until ReadDatas1 returns -1; the copy and merge steps
                // below then work from dfr.UrdbList.
                while (true)
                {
                    if (bkwSender.CancellationPending)
                    {
                        // A string, as on every exit path: the completion handler casts the first item.
                        e.Result    = new object[] { Properties.Resources.User_Stop };
                        dfw.Close();
                        return;
                    }
                        
                    if (dfr.ReadDatas1() == -1)
                    {
                        break;
                    }

                    // Percent of the file read so far, for example position 512 of 2048 gives 25.
                    x                           = (int)((((double)dfr.FilePosition / (double)dfr.FileLength) * 100d));
                    ipos                        = (int)x;
                    // Reports only when the whole percent changes, so the UI thread gets at most
                    // about 101 updates in this loop.
                    if (iposold != ipos)
                    {
                        iposold                 = ipos;
                        bkwSender.ReportProgress(ipos, new object[] { Properties.Resources.Analyzing, x });
                    }

                    // Yields the rest of the time slice to other threads between reads.
                    Thread.Sleep(0);
                }
            }

            // Record count used as the divisor for the progress of the copy loops.
            int icnt                            = dfr.UrdbList.Count;

            if (ChkUseRTdata.Checked)
            {
                FileStream fs2;
                try
                {
                    // FileShare.ReadWrite lets the RT file be opened even while another process
                    // still has it open for writing.
                    fs2 = File.Open(txtRTFile.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (Exception)
                {
                    dfw.Close();
                    e.Result = new object[] { Properties.Resources.Error_c_Open_failed };
                    return;
                }
                int isize;
                // The record size follows the chosen layout: "Old format" reads stSampleDataOld
                // blocks, otherwise stSampleData blocks.
                if (rdoCurrent.Checked == false)
                {
                    isize = Marshal.SizeOf(typeof(stSampleDataOld));
                }
                else
                {
                    isize = Marshal.SizeOf(typeof(stSampleData));
                }
               
                stSampleData sdd;
                stSampleDataOld sd;
                // Only used until the first block is read at position zero, where it is replaced
                // by that block.
                stSampleData lastsdd = new stSampleData();
                stSampleDataOld lastsd = new stSampleDataOld();

                // One buffer of exactly one record is reused for every read.
                byte[] bytes = new byte[isize];

                // RT only: every valid RT block becomes a record and the parsed original records
                // are not written.
                if (rdoOnly.Checked)
                {
                    while (true)
                    {
                        if (bkwSender.CancellationPending)
                        {
                            dfw.Close();
                            e.Result = new object[] { Properties.Resources.User_Stop };
                            return;
                        }

                        // Ends when the stream is at its end or fewer bytes than one record
                        // remain.
                        if (fs2.Position >= fs2.Length)
                        {
                            break;
                        }
                        if (fs2.Read(bytes, 0, isize) != isize)
                        {
                            break;
                        }
                        // Read moves the stream; back to the block's start, so the checks below see where it began.
                        fs2.Position -= isize;

                        // The struct is decoded from the buffer in the layout chosen by the format
                        // radio buttons.
                        if (rdoCurrent.Checked == false)
                        {
                            sd = CoSerialize.ByteArrToStruct<stSampleDataOld>(bytes);
                            // At position zero there is no earlier block, so the block is compared
                            // with itself.
                            if (fs2.Position == 0)
                            {
                                lastsd = sd;
                            }
                            // A valid block is written and becomes the reference for the next
                            // channel and time check.
                            if (this.CheckRtData(sd, lastsd))
                            {
                                dfw.WriteData(this.ConvertData(sd));
                                lastsd = sd;

                                fs2.Position += isize;
                            }
                            else
                            {
                                // An invalid block moves the window one byte on, so scanning
                                // slides byte by byte until a block passes the checks, for example
                                // after stray bytes in the file.
                                fs2.Position += 1;
                            }

                        }
                        else
                        {
                            // Same scan with the current layout.
                            sdd = CoSerialize.ByteArrToStruct<stSampleData>(bytes);
                            if (fs2.Position == 0)
                            {
                                lastsdd = sdd;
                            }
                            if (this.CheckRtData(sdd, lastsdd))
                            {
                                dfw.WriteData(this.ConvertData(sdd));
                                fs2.Position += isize;

                                lastsdd = sdd;
                            }
                            else
                            {
                                fs2.Position += 1;
                            }
                        }

                        // Progress by byte position, for example 3000 of 12000 bytes gives 25.
                        x = (int)((((double)fs2.Position / (double)fs2.Length) * 100d));
                        bkwSender.ReportProgress((int)x, new object[] { Properties.Resources.Restoring, x });

                        Thread.Sleep(0);
                    }
                }
                else
                {
                    // Merge: each original record is written and then followed by the RT samples
                    // that fall between it and the next original record.
                    UnitRawData ddc;
                    UnitRawData ddn;

                    for (int i = 0; i < dfr.UrdbList.Count; i++)
                    {
                        if (bkwSender.CancellationPending)
                        {
                            dfw.Close();
                            e.Result = new object[] { Properties.Resources.User_Stop };
                            return;
                        }

                        // The original record is always written, whatever the RT file holds.
                        ddc = (UnitRawData)dfr.UrdbList[i].RawData;
                        dfw.WriteData(ddc);

                        // For the last original record there is no upper limit, so every remaining
                        // valid RT sample later than it is appended.
                        if (i >= dfr.UrdbList.Count - 1)
                        {
                            ddn = null;
                        }
                        else
                        {
                            ddn = (UnitRawData)dfr.UrdbList[i + 1].RawData;
                        }

                        // Reads RT blocks until one reaches the next original record's time, the
                        // file ends, or a partial block is left.
                        while (true)
                        {
                            if (fs2.Position >= fs2.Length)
                            {
                                break;
                            }
                            if (bkwSender.CancellationPending)
                            {
                                dfw.Close();
                                e.Result = new object[] { Properties.Resources.User_Stop };
                                return;
                            }

                            // A short read means less than one record is left, so this record's
                            // gap is done.
                            if (fs2.Read(bytes, 0, isize) != isize)
                            {
                                break;
                            }
                            fs2.Position -= isize;

                            TimeSpan dtt;

                            if (rdoCurrent.Checked == false)
                            {
                                sd = CoSerialize.ByteArrToStruct<stSampleDataOld>(bytes);
                                if (fs2.Position == 0)
                                {
                                    lastsd = sd;
                                }
                                // An invalid block moves the window one byte on and is tested
                                // again without touching the original records.
                                if (!this.CheckRtData(sd, lastsd))
                                {
                                    fs2.Position += 1;
                                    Thread.Sleep(0);
                                    continue;
                                }
                                lastsd = sd;

                                dtt = new TimeSpan(sd.TickCount);
                                // With this record at 10 s and the next at 20 s, RT samples at 5 s
                                // or 10 s are skipped, 12 s and 15 s are written, and 20 s ends
                                // the gap.
                                if (dtt > ddc.TestTime)
                                {
                                    if (ddn == null || dtt < ddn.TestTime)
                                    {
                                        dfw.WriteData(this.ConvertData(sd));
                                        fs2.Position += isize;
                                    }
                                    else
                                    {
                                        // The position is not moved, so the same sample is tested
                                        // again against the next original record.
                                        break;
                                    }
                                }
                                else
                                {
                                    // Samples at or before the current original record's time are
                                    // passed over for good.
                                    fs2.Position += isize;
                                }
                            }
                            else
                            {
                                // Same merge rules with the current layout.
                                sdd = CoSerialize.ByteArrToStruct<stSampleData>(bytes);
                                if (fs2.Position == 0)
                                {
                                    lastsdd = sdd;
                                }
                                if (!this.CheckRtData(sdd, lastsdd))
                                {
                                    fs2.Position += 1;
                                    Thread.Sleep(0);
                                    continue;
                                }
                                lastsdd = sdd;

                                dtt = new TimeSpan(sdd.TickCount);
                                if (dtt > ddc.TestTime)
                                {
                                    if (ddn == null || dtt < ddn.TestTime)
                                    {
                                        dfw.WriteData(this.ConvertData(sdd));
                                        fs2.Position += isize;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    fs2.Position += isize;
                                }
                            }
                            Thread.Sleep(0);
                        }

                        // Progress by count of original records handled, for example record 50 of
                        // 200 gives 25.
                        x = (int)(((double)i / (double)icnt) * 100.0d);
                        bkwSender.ReportProgress((int)x, new object[] { Properties.Resources.Restoring, x });
                        Thread.Sleep(0);
                    }
                }
                // The RT file is closed only on this path; the cancel and error returns above
                // leave the stream to be released later.
                fs2.Close();
            }
            else
            {
                // Without RT data the parsed records are copied to the new file unchanged.
                for (int i = 0; i < dfr.UrdbList.Count; i++)
                {
                    if (bkwSender.CancellationPending)
                    {
                        dfw.Close();
                        e.Result = new object[] { Properties.Resources.User_Stop };
                        return;
                    }

                    dfw.WriteData((UnitRawData)dfr.UrdbList[i].RawData);

                    x = (int)(((double)i / (double)icnt) * 100.0d);
                    bkwSender.ReportProgress((int)x, new object[] { Properties.Resources.Restoring, x });
                    Thread.Sleep(0);
                }
            }

            // The writer is closed only after every record has been written.
            dfw.Close();

            // The final report shows 100 percent before the completion handler resets the status
            // text.
            bkwSender.ReportProgress(100, new object[] { Properties.Resources.EndRestore, 100.0 });
            // RunWorkerCompleted compares this string with EndRestore to choose between the
            // success and warning messages.
            e.Result = new object[] { Properties.Resources.EndRestore };
        }

        /// <summary>
        /// BackgroundWorker ProgressChanged event handler.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void bkwLoading_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is always the [message, percent] array built in DoWork.
            object[] ost                = e.UserState as object[];
            string strMsg               = (string)ost[0];
            double iVal                 = (double)ost[1];
            // Shows one decimal, for example "Analyzing (25.0%)"; DoWork passes whole percents, so
            // the decimal is always zero.
            ststriplbl.Text             = strMsg + string.Format(" ({0:F1}%)", iVal);
        }

        /// <summary>
        /// BackgroundWorker RunWorkerCompleted event handler.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void bkwLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Every return in DoWork sets a one-item array with a string, so the first item holds
            // the result message.
            string strResult            = (string)((object[])e.Result)[0];

            // An open log window belongs to the previous error list and is disposed so the next
            // Log view click builds it again.
            if (frmMsg != null)
            {
                frmMsg.Dispose();
                frmMsg = null;
            }

            // Also replaces the last progress text, including the 100 percent report.
            ststriplbl.Text             = Properties.Resources.IDLE;

            // Closed but not set to null.
            dfr.Close();
            // The reader is kept with its error list, so the log button can open the log of this run.
            btLogView.Visible           = dfr.ErrList.Count > 0;

            // Clears the running flag that btRestore_Click checks, so the next click starts a new
            // run rather than cancelling.
            Cursor                      = Cursors.Default;

            btRestore.Text              = "Restore";
            // Re-enabled here because a cancel request disabled it.
            btRestore.Enabled           = true;

            // Success is recognised by comparing with the EndRestore string; cancels and errors
            // show their own message as a warning.
            if (strResult == Properties.Resources.EndRestore)
            {
                MessageBox.Show(Properties.Resources.FinishRestore, "Data Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(strResult, "Data Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Click the 'Log View' button.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// Event data.
        /// </param>
        private void btLogView_Click(object sender, EventArgs e)
        {
            // An existing window is shown again rather than rebuilt.
            if(frmMsg != null)
            {
                frmMsg.Show();
                return;
            }
            else
            {
                // A window is created only when the last run produced errors.
                if(dfr.ErrList.Count > 0)
                {
                    frmMsg                      = new MessageViewForm(dfr.ErrList);
                    frmMsg.Show();
                    btLogView.Visible           = true;
                    lblSaveInfo.Visible         = true;
                    // Shows the error count, for example "3 Error found.".
                    lblSaveInfo.Text            = string.Format("{0} Error found.", dfr.ErrList.Count);
                }
            }
        }

        private void btSelRtFile_Click(object sender, EventArgs e)
        {
            // Picks the raw RT graph file; any extension is allowed.
            OpenFileDialog dlg  = new OpenFileDialog();
            dlg.Title           = Properties.Resources.OpenSIDataFile;
            dlg.Filter          = String.Format("{0} (*.*)|*.*", Properties.Resources.All_Files);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string fname    = Path.GetFileName(dlg.FileName);
                int ich         = -1;
                // The name must start with "CH" in either case followed by three digits: CH001.dat
                // is accepted, while ch12.dat is rejected because "12." is not a number.
                if (fname.Length < 5 || fname.Substring(0, 2).ToUpper() != "CH" || !int.TryParse(fname.Substring(2, 3), out ich))
                {
                    // A rejected name clears the RT choice and turns off every RT option.
                    MessageBox.Show("The real time data file name must be in the format CH000.(ex. CH000 <= ch1, CH001 <= ch2",
                                    "Data Manager", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtRTFile.Text          = "";
                    ChkUseRTdata.Enabled    = false;
                    ChkUseRTdata.Checked    = false;
                    rdoCurrent.Enabled      = false;
                    rdoOld.Enabled          = false;
                    rdoOnly.Enabled         = false;
                    rdoMerge.Enabled        = false;

                    return;
                }
                // An accepted file turns "Use RT" on at once and enables the format and mode
                // choices.
                ChkUseRTdata.Enabled    = true;
                txtRTFile.Text          = dlg.FileName;
                ChkUseRTdata.Checked    = true;
                rdoCurrent.Enabled      = true;
                rdoOld.Enabled          = true;
                rdoOnly.Enabled         = true;
                rdoMerge.Enabled        = true;
            }
        }
    }
}
