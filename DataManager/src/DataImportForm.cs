/*
 * Converts a whitespace- or comma-separated text export of test results into a data file written
 * by DataFileWriter. Choosing a source file proposes a result path next to it. The Importing
 * button then starts a BackgroundWorker with the source path, result path and selected type index.
 * The worker acts only on type index 1, where ImportSIType reads a fixed block of header lines and
 * writes a header. It then turns each remaining line into a UnitRawData record through GetRawData,
 * whose running step, cycle and capacity counters live in ImportSIType and pass by ref. Any
 * exception from the worker is shown in a message box when it completes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using CommonLib;
using WbcsData;
using WbcsFile.Data;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;

namespace DataManager
{
    public partial class DataImportForm : Form
    {
        public DataImportForm()
        {
            // Init has to follow InitializeComponent because it fills cbDefinedType, which is
            // created there.
            InitializeComponent();

            Init();
        }

        public void Init()
        {
            cbDefinedType.Items.Add("None");
            cbDefinedType.Items.Add("ASCII format converted to SI");
            // The selection-changed handler is already attached, so this raises it once and leaves
            // the column list empty for "None".
            cbDefinedType.SelectedIndex = 0;
        }

        /// <summary>
        /// The numbers in the column list match the field positions GetRawData reads: for example 6
        /// is Current, 7 Voltage, 14 AbsQ and 15 Range.
        /// </summary>
        private void cbDefinedType_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbColIndex.Items.Clear();

            if (cbDefinedType.SelectedIndex == 1)
            {
                lbColIndex.Items.Add(new CommClass.ColInfor(0, "None"));
                lbColIndex.Items.Add(new CommClass.ColInfor(1, "Test Time"));
                lbColIndex.Items.Add(new CommClass.ColInfor(2, "Cycle No"));
                lbColIndex.Items.Add(new CommClass.ColInfor(3, "Cycle Time"));
                lbColIndex.Items.Add(new CommClass.ColInfor(4, "Step No"));
                lbColIndex.Items.Add(new CommClass.ColInfor(5, "Step Time"));
                lbColIndex.Items.Add(new CommClass.ColInfor(6, "Current"));
                lbColIndex.Items.Add(new CommClass.ColInfor(7, "Voltage"));
                lbColIndex.Items.Add(new CommClass.ColInfor(8, "Auxiliary"));
                lbColIndex.Items.Add(new CommClass.ColInfor(9, "Temperature"));
                lbColIndex.Items.Add(new CommClass.ColInfor(10, "OCP"));
                lbColIndex.Items.Add(new CommClass.ColInfor(11, "None"));
                lbColIndex.Items.Add(new CommClass.ColInfor(12, "None"));
                lbColIndex.Items.Add(new CommClass.ColInfor(13, "None"));
                lbColIndex.Items.Add(new CommClass.ColInfor(14, "AbsQ"));
                lbColIndex.Items.Add(new CommClass.ColInfor(15, "Range"));
            }
        }

        private void btnOpenSrcFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofDlg = new OpenFileDialog();
            ofDlg.Title = Properties.Resources.Open_Data_File;
            ofDlg.Multiselect = false;
            ofDlg.Filter = string.Format("{0} (*.txt)|*.txt|{1} (*.*)|*.*",
                Properties.Resources.Data_Files,
                Properties.Resources.All_Files);

            if (ofDlg.ShowDialog() == DialogResult.OK)
            {
                tbSourceFile.Text = ofDlg.FileName;

                // Example: choosing data\run1.txt proposes data\run1_im.wrd. The read-only result
                // box gets its path from here.
                string path = Path.GetDirectoryName(tbSourceFile.Text);
                string filename = Path.GetFileNameWithoutExtension(tbSourceFile.Text);
                string extenstion = Path.GetExtension(tbSourceFile.Text);
                filename = filename + "_im.wrd";

                tbResultFile.Text = Path.Combine(path, filename);
            }
        }
        
        private void btnResampling_Click(object sender, EventArgs e)
        {
            // Each click builds a new worker. The control values are copied into the argument
            // array on the UI thread so that DoWork, which runs on a pool thread, never touches
            // the controls.
            BackgroundWorker _bgWorker_Load = new BackgroundWorker();
            _bgWorker_Load.WorkerReportsProgress = true;
            _bgWorker_Load.WorkerSupportsCancellation = true;
            _bgWorker_Load.DoWork += new DoWorkEventHandler(BgWorker_DoWork);
            _bgWorker_Load.ProgressChanged += new ProgressChangedEventHandler(BgWorker_ProgressChanged);
            _bgWorker_Load.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorker_RunWorkerCompleted);
            _bgWorker_Load.RunWorkerAsync(new object[] { tbSourceFile.Text, tbResultFile.Text, cbDefinedType.SelectedIndex });
        }

        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;
            object[] param = e.Argument as object[];

            // The unpacking order must match the array built in btnResampling_Click. Any type
            // index other than 1 falls through the switch, so the worker completes without error
            // and writes nothing.
            string srcfile = param[0] as string;
            string resfile = param[1] as string;
            int impType = (int)param[2];

            switch (impType)
            {
                case 1: { ImportSIType(bgWorker, srcfile, resfile); break; }
            }
        }

        private void BgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Parse or file errors from ImportSIType arrive here as e.Error. A successful import
            // shows nothing.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Text);
        }

        /// <summary>
        /// The expected source layout is a title line, a file name line, a start~end line, another
        /// title line, then the test name, product info, memo and sequence file name, and then five
        /// lines that are skipped. Every remaining line holds one data row. Header fields take the
        /// text after " : " through GetInfor.
        /// </summary>
        private void ImportSIType(BackgroundWorker bgWorker, string srcfile, string resfile)
        {
            FileStream fs = File.Open(srcfile, FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader sr = new StreamReader(fs, Encoding.Default);

            // The streams are closed in finally, so a failed import leaves no file open; the
            // error itself goes on to RunWorkerCompleted.
            DataFileWriter dfw = null;
            try
            {
                DataHeaderValues dataHeaderValues = new DataHeaderValues();

                dataHeaderValues.Model = string.Empty;
                dataHeaderValues.SIFVersion = string.Empty;
                dataHeaderValues.SerialNo = string.Empty;
                dataHeaderValues.OrderNo = string.Empty;
                dataHeaderValues.DeviceType = string.Empty;
                dataHeaderValues.AppVer = string.Empty;
                dataHeaderValues.FirmVer = string.Empty;
                dataHeaderValues.UnitCoulomb = false;
                dataHeaderValues.BaseTick = 5000;

                DateTime dtStart = DateTime.MinValue;
                string strLine;
                string[] splitHeaderInfo;

                string _name = string.Empty;
                string _productInfo = string.Empty;
                string _memo = string.Empty;

                string _filename = string.Empty;

                // Running state for GetRawData. The values of -1 guarantee that the first row
                // counts as a new step and a new cycle, so that row gives totalstep 1.
                int totalstep = 0;
                int prevstep = -1;
                double prevchgq = 0.0;
                double prevdchgq = 0.0;
                int prevcycle = -1;
                double prevchge = 0.0;
                double prevdchge = 0.0;

                strLine = sr.ReadLine();/** Test Result Info **/
                strLine = sr.ReadLine();/** file name **/
                dataHeaderValues.FileName = GetInfor(strLine);
                strLine = sr.ReadLine();/** Start-End **/
                strLine = GetInfor(strLine);
                // Example: "a ~ b" yields the start text "a ". When the value is empty, no parts
                // remain and the start time becomes MinValue.
                splitHeaderInfo = strLine.Split(new string[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                if (splitHeaderInfo.Length > 0)
                    dataHeaderValues.StartTime = ToDateTime(splitHeaderInfo[0]);
                else
                    dataHeaderValues.StartTime = DateTime.MinValue;

                if (splitHeaderInfo.Length > 1)
                    ToDateTime(splitHeaderInfo[1]);

                dataHeaderValues.Format = DataFile.eFormat.CYCLER;

                strLine = sr.ReadLine();/** Cell Info **/
                strLine = sr.ReadLine();/** test name **/
                _name = GetInfor(strLine);
                strLine = sr.ReadLine();/** product info **/
                _productInfo = GetInfor(strLine);
                strLine = sr.ReadLine();/** memo **/
                _memo = GetInfor(strLine);
                strLine = sr.ReadLine();/** sequence filename **/
                // The sequence file name becomes the set's first argument, and its single SeqData
                // carries the test name, product info and memo as its report.
                SeqDataSet seqdataset = new SeqDataSet(GetInfor(strLine), null);
                SeqData sd = new SeqData();

                sd.Report = new TestReport();
                sd.Report.ProductInfo = _productInfo;
                sd.Report.Memo = _memo;
                sd.Report.Name = _name;

                seqdataset.SeqDataList.Add(sd);
                dataHeaderValues.seqDataSet = seqdataset;
                // The header values are assigned before WriteHeader so that the written header
                // carries them, and the header goes out before any data row.
                dfw = new DataFileWriter(0, DataFileReader.eFileType.File);
                dfw.Create(resfile);
                dfw.DataHeaderValues = dataHeaderValues;
                dfw.WriteHeader();

                strLine = sr.ReadLine();/** skip **/
                strLine = sr.ReadLine();/** skip **/
                strLine = sr.ReadLine();/** skip **/
                strLine = sr.ReadLine();/** skip **/
                strLine = sr.ReadLine();/** skip **/

                while (!sr.EndOfStream)
                {
                    string rawData = sr.ReadLine();
                    // Consecutive separators collapse because empty entries are removed. A field
                    // that contains a space therefore splits in two and moves every later position
                    // by one.
                    string[] rawDatas = rawData.Split(new char[] { '\t', ' ', ','}, StringSplitOptions.RemoveEmptyEntries);

                    UnitRawData urd = GetRawData(rawDatas, ref totalstep, ref prevstep, ref prevchgq, ref prevdchgq, ref prevcycle, ref prevchge, ref prevdchge);

                    dfw.WriteData(urd);

                    // Sleep(0) gives up the rest of the time slice to other ready threads between
                    // rows.
                    System.Threading.Thread.Sleep(0);
                }
            }
            finally
            {
                if (dfw != null)
                    dfw.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Text that Convert.ToDateTime cannot parse gives DateTime.MinValue instead of an
        /// exception.
        /// </summary>
        private DateTime ToDateTime(string dt)
        {
            DateTime DT = DateTime.MinValue;
            try
            {
                DT = Convert.ToDateTime(dt);
            }
            catch (Exception)
            {
                return DT;
            }

            return DT;
        }

        /// <summary>
        /// Example: "Name : Cell A" gives "Cell A". A line without " : " gives an empty string, and
        /// "a : b : c" gives only "b". A null line, as returned at end of stream, throws on Split,
        /// and that error ends the import.
        /// </summary>
        private string GetInfor(string src)
        {
            string ret = string.Empty;
            string[] strSplit = src.Split(new string[] { " : " }, StringSplitOptions.RemoveEmptyEntries);
            if (strSplit.Length > 1)
                ret = strSplit[1];

            return ret;
        }

        /// <summary>
        /// Numbers in the file are 1-based and stored 0-based; for example, a step of 5 becomes
        /// StepIndex 4. A row with fewer than 16 fields, or a field that does not parse, throws and
        /// stops the import.
        /// </summary>
        private UnitRawData GetRawData(string [] data, ref int totalstep, ref int prevstep, ref double prevchgq, ref double prevdchgq, ref int prevcycle, ref double prevchge, ref double prevdchge)
        {
            UnitRawData urd = new UnitRawData();

            urd.Index = int.Parse(data[0]) - 1;
            urd.WriteTime = DateTime.MinValue;                     /** write time **/
            urd.Channel = -1;                          /** channel No. **/
            urd.TestTime = CoTypeString.StringToTimeSpan(data[1]);            /** 시험 진행시간 **/
            urd.StepTime = CoTypeString.StringToTimeSpan(data[5]);            /** step 진행시간 **/
            urd.CycleTime = CoTypeString.StringToTimeSpan(data[3]);           /** cycle 진행시간 **/
            urd.StepIndex = int.Parse(data[4]) - 1;            /** step sequence index **/
            // Any change of step index counts, including a return to an earlier step. Step indexes
            // 0, 0, 1, 0 give TotalStep 1, 1, 2, 3.
            if (urd.StepIndex != prevstep)
            {
                totalstep++;
                prevstep = urd.StepIndex;
            }
            urd.TotalStep = totalstep;           /** 총stepNo **/
            urd.CycleIndex = int.Parse(data[2]) - 1;           /** cycle sequence index **/
            // The text carries no status columns, so every row gets the same fixed statuses.
            urd.RunStatus = DataFile.eDevRunStatus.Null;
            urd.RunningStatus = DataFile.eRunningStatus.CC;
            urd.CellStatus = DataFile.eCellStatus.OCV;

            // The numeric range is set to -1, and the raw range text from position 15 is kept as a
            // string.
            urd.IRange = -1;
            urd.IRangeString = data[15];

            urd.Voltage = double.Parse(data[7]);                 /** 전압 value **/
            urd.Current = double.Parse(data[6]);                 /** 전류 value **/

            // On a new cycle all four capacities reset to zero without reading position 14, so the
            // first row of each cycle reports zero. Within a cycle, position 14 goes to charge
            // when the current is positive and to discharge when it is negative, and both keep
            // their previous values at zero current. Example: current 1.5 with AbsQ 0.2 gives
            // ChargeQ 0.2, and DischargeQ keeps its last value.
            if (urd.CycleIndex != prevcycle)
            {
                prevchgq = 0.0f;
                prevdchgq = 0.0f;
                prevchge = 0.0f;
                prevdchge = 0.0f;
                prevcycle = urd.CycleIndex;
            }
            else
            {
                prevchgq = urd.Current > 0 ? double.Parse(data[14]) : prevchgq;
                prevdchgq = urd.Current < 0 ? double.Parse(data[14]) : prevdchgq;

            }

            urd.ChargeQ = prevchgq;                    /** 충전 용량 value **/
            urd.DischargeQ = prevdchgq;                   /** 방전 용량 value **/
            urd.Auxiliary = double.Parse(data[8]);             /** 보조 채널 value **/
            // Slot 0 mirrors Auxiliary, and slots 1 and 2 are zeroed.
            urd.Auxs[0] = urd.Auxiliary;
            urd.Auxs[1] = 0.0f;
            urd.Auxs[2] = 0.0f;

            urd.Temperature = double.Parse(data[9]);        /** 온도 value **/
            urd.Ocp = double.Parse(data[10]);                /** OCP value **/

            return urd;
        }
    }
}
