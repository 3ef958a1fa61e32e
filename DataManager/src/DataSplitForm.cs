/*
 * Splits recorded data files into new files that hold either every record or only the records of
 * chosen cycles, and can also write one file per cycle into a folder named after the result file.
 * The user adds source files to the grid, edits result paths through the source column's button,
 * picks the cycle options and presses Start. Each selected file that exists gets its own
 * BackgroundWorker, whose DoWork reads records, filters them with IsValidData and writes them
 * through DataFileWriter. Workers report { percent, eConvStatus } pairs that the UI thread stores
 * in the row's StatusString, and the owner-drawn status cell shows them as a bar. _DataConvTable
 * maps each running worker to its grid row, and Stop, closing and the button states all depend on
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DataManager.CommClass;
using DataManager.Properties;
using WbcsFile.Data;
using SMData = WbcsFile.Data.SMData;
using System.IO;
using System.Drawing.Drawing2D;
using DataManager.Util;
using CommonLib;

namespace DataManager
{
    /// <summary>
    /// 데이터 파일 분리 화면
    /// </summary>
    public partial class DataSplitForm : Form
    {
        /// <summary>
        /// Display language index, handed to each DataFileWriter the workers create.
        /// </summary>
        private int _languageIndex;
        /// <summary>
        /// Maps each running BackgroundWorker to its grid Row (null until the first report in the
        /// single-worker path). An entry exists from start until completion, so a non-zero Count
        /// means a split is still running.
        /// </summary>
        private Hashtable _DataConvTable = new Hashtable();
        /// <summary>
        /// Caption for the prompt shown when the form is closed during a split; set through
        /// MsgBoxCaption.
        /// </summary>
        private string _MsgBoxCaption = string.Empty;
        private string _DefaultDataFolder = string.Empty;
        /// <summary>
        /// Border pen and gradient bitmap for the status cell's progress bar, both built in
        /// Form_DataConv_Load; rows holding a status are only added after Load, so both exist by
        /// the time OwnerDrawCell uses them.
        /// </summary>
        private Pen _pen;
        private Bitmap _bmp;

        #region new 함수

        /// <summary>
        /// 메시지박스 타이틀
        /// </summary>
        public string MsgBoxCaption
        {
            set { this._MsgBoxCaption = value; }
        }
        
        /// <summary>
        /// 데이터 파일 기본 폴더
        /// </summary>
        public string DefaultDataFolder
        {
            set { this._DefaultDataFolder = value; }
        }
        
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="langidx">표시 언어 인덱스</param>
        public DataSplitForm(int langidx)
        {
            // InitializeComponent must come first because SetLanguage writes to the grid and
            // buttons it creates.
            InitializeComponent();
            SetLanguage(langidx);
        }

        public void SetLanguage(int langidx)
        {
            this._languageIndex = langidx;
            // The culture returned by Common.SetLanguage is stored in Resources.Culture, so every
            // Resources string read after this line, here and in later handlers, comes in the
            // chosen language.
            Resources.Culture = Common.SetLanguage(this, langidx, typeof(DataSplitForm), null);
            rbCycRange.Text = Resources.Cycle_Range;

            toolTip.SetToolTip(btnOpenDataFile, Resources.Add_Data_Files);
            toolTip.SetToolTip(btnStartConvert, Resources.Start_Convert);
            toolTip.SetToolTip(btnStopConvert, Resources.Stop_Convert);

            // Row 0 is the fixed header. The columns are 0 item number, 1 select flag, 2
            // StatusString, 3 source path and 4 result path, and all other code indexes cells by
            // these numbers.
            fileListFlexGrid.Rows[0].Height = Define.GridRowHeight;
            fileListFlexGrid[0, 0] = Resources.Item;
            fileListFlexGrid[0, 1] = Resources.Select;
            fileListFlexGrid[0, 2] = Resources.Status;
            fileListFlexGrid[0, 3] = Resources.Source_Data_File;
            fileListFlexGrid[0, 4] = Resources.Result_File;

            (fileListFlexGrid.Cols[3] as C1.Win.C1FlexGrid.Column).ComboList = "...";
        }
        
        #endregion

        #region delegate

        private delegate void CloseFormCallback(Form form);
        private delegate void ToolStripButtonEnableCallback(bool conv);
        #endregion
        #region function control events
        private void Form_DataConv_Load(object sender, EventArgs e)
        {
            // Highlight text colour at alpha 150 of 255, shared by the bar's border pen and the
            // right end of the gradient.
            Color color = Color.FromArgb(150, fileListFlexGrid.Styles.Highlight.ForeColor);
            _pen = new Pen(color, 1f);

            // A 100 x 20 strip that fades left to right from transparent to that colour;
            // OwnerDrawCell stretches it over the filled part of each status cell, so the bar
            // always shows the whole fade whatever its width.
            this._bmp = new Bitmap(100, 20);
            Rectangle rect = Rectangle.Empty;
            rect.Size = _bmp.Size;
            using (Graphics g = Graphics.FromImage(_bmp))
            using (Brush brush = new LinearGradientBrush(rect, Color.Transparent, color, LinearGradientMode.Horizontal))
            {
                g.FillRectangle(brush, rect);
            }
            // The form starts idle, with Start enabled and Stop disabled.
            ToolStripButtonEnable(false);
        }

        /// <summary>
        /// Alternative start that runs all selected files in one worker, one after another, instead
        /// of one worker per file; the result for each file arrives as a progress report handled by
        /// BgWorker_ProgressChanged.
        /// </summary>
        private void tsbtnConvert1_Click(object sender, EventArgs e)
        {
            //사이클 리스트
            List<uint> cyclist = null;
            if (rbCycRange.Checked)
            {
                // An empty filter result ends the click silently: nothing is queued and the
                // buttons are unchanged.
                cyclist = CoStringFilter.GetFilterIndexList(tbCycRange.Text);
                if (cyclist.Count == 0) return;
            }

            List<SplitItem> list = new List<SplitItem>();
            for (int i = 1; i < fileListFlexGrid.Rows.Count; i++)
            {
                Row row = fileListFlexGrid.Rows[i];
                //Convert가 체크된 항목만 처리
                if ((bool)row[1])
                {
                    // Only rows whose source file still exists are queued; other rows keep their
                    // current status.
                    string convfilename = (string)row[3];
                    if (File.Exists(convfilename))
                    {
                        //Conv Data
                        list.Add(new SplitItem(convfilename, row, rbAll.Checked, cyclist, chkSavebyCycle.Checked));
                    }
                }
            }
            BackgroundWorker bgNormalWorker = new BackgroundWorker();
            bgNormalWorker.WorkerReportsProgress = true;
            bgNormalWorker.WorkerSupportsCancellation = true;
            bgNormalWorker.DoWork += new DoWorkEventHandler(BgWorker_DoWork);
            bgNormalWorker.ProgressChanged += new ProgressChangedEventHandler(BgWorker_ProgressChanged);
            bgNormalWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorker_RunWorkerCompleted);
            bgNormalWorker.RunWorkerAsync(list);
            // Its row is set by the worker's first report; the entry lets Stop and closing reach it.
            _DataConvTable[bgNormalWorker] = null;

            ToolStripButtonEnable(true);
        }

        /// <summary>
        /// Start handler wired to the Start button. It starts one BackgroundWorker per selected row
        /// whose source exists, so files are split in parallel. The cycle list and both option
        /// controls are read once here and copied into each worker's argument.
        /// </summary>
        private void tsbtnConvert_Click(object sender, EventArgs e)
        {
            //사이클 리스트
            List<uint> cyclist = null;
            if (rbCycRange.Checked)
            {
                // With the cycle range option selected, an empty list ends the click before any
                // worker starts. With All selected, cyclist stays null and the workers write every
                // record.
                cyclist = CoStringFilter.GetFilterIndexList(tbCycRange.Text);
                if (cyclist.Count == 0) return;
            }

            for (int i = 1; i < fileListFlexGrid.Rows.Count; i++)
            {
                Row row = fileListFlexGrid.Rows[i];
                //Convert가 체크된 항목만 처리
                if ((bool)row[1])
                {
                    string srcfile = (string)row[3];
                    if (File.Exists(srcfile))
                    {
                        // Result path from column 4. In by-cycle mode only its folder and its name
                        // without extension are used.
                        string dstfile = (string)row[4];

                        BackgroundWorker bgWorker = new BackgroundWorker();
                        bgWorker.WorkerReportsProgress = true;
                        bgWorker.WorkerSupportsCancellation = true;
                        // A checked SaveByCycle box picks the per-cycle splitter, otherwise the
                        // single-output one; the choice is fixed for each worker when it starts.
                        if (chkSavebyCycle.Checked)
                            bgWorker.DoWork += new DoWorkEventHandler(bgWorkerSplitFilebyCycle_DoWork);   //사이클별 파일 분할
                        else
                            bgWorker.DoWork += new DoWorkEventHandler(bgWorkerSplit_DoWork);   //전체 데이터 분할
                        
                        bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
                        bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

                        // Argument layout read by the DoWork methods: 0 source, 1 result, 2 cycle
                        // list or null, 3 row, 4 whole-file flag.
                        object[] param = new object[5] { srcfile, dstfile, cyclist, row, rbAll.Checked };
                        bgWorker.RunWorkerAsync(param);

                        // This is set after RunWorkerAsync but still in time: ProgressChanged and
                        // RunWorkerCompleted are raised on this UI thread, so they cannot run
                        // before this handler returns and the row is in the table.
                        _DataConvTable[bgWorker] = row;

                        // This is called once for each worker started, so if no row qualifies the
                        // buttons stay idle.
                        ToolStripButtonEnable(true);
                    }
                }
            }
        }

        /// <summary>
        /// 전체 데이터 분할
        /// </summary>
        private void bgWorkerSplit_DoWork(object sender, DoWorkEventArgs e)
        {
            // Worker method for one output file. Its result array is { percent, eConvStatus }: {
            // 0, OPENFAILED } when the source cannot be opened, { percent reached,
            // USERSTOPSAVED_II } after Stop, and { 100, COMPLETE } otherwise.
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            object[] retobj = null;

            object[] param = (object[])e.Argument;
            string srcfilename = (string)param[0];
            string dstfilename = (string)param[1];
            List<uint> cyclist = (List<uint>)param[2];
            bool isall = (bool)param[4];

            DataFileReader srcfile = new DataFileReader(false);

            bgWorker.ReportProgress(0, eConvStatus.SPLITTING);

            if (!srcfile.Open(srcfilename))
            {
                retobj = new object[]{ 0, eConvStatus.OPENFAILED };
                e.Result = retobj;
                srcfile.Close();
                return;
            }

            // The writer takes the source's file type and all three header sets, so the output is
            // written in the source's format.
            DataFileWriter dstfile = new DataFileWriter(_languageIndex, srcfile.FileType);
            dstfile.Create(dstfilename);
            dstfile.DataHeaderValues = srcfile.DataHeaderValues;
            dstfile.RfdHeader = srcfile.RfdHeader;
            dstfile.SmHeader = srcfile.SmHeader;
            dstfile.WriteHeader();

            ushort currval = 0;
            ushort prevval = 0;

            // Reads one record at a time until ReadRawDatas returns null at the end of the file or
            // Stop is seen.
            while (true)
            {
                // Stop (tsbtnStop_Click) only sets CancellationPending, so it is polled here; the
                // part written so far is kept.
                if (bgWorker.CancellationPending)
                {
                    retobj = new object[] { (int)currval, eConvStatus.USERSTOPSAVED_II };
                    break;
                }
                object obj = srcfile.ReadRawDatas();

                if (obj == null) break;
                // Whole-file mode copies every record. Otherwise IsValidData keeps only records
                // whose cycle is in cyclist, which is non-null here because an empty range ends
                // the start click.
                if (isall)
                {
                    dstfile.WriteData(obj);
                }
                else
                {
                    if (IsValidData(obj, srcfile.FileType, srcfile.Version, cyclist))
                        dstfile.WriteData(obj);
                }
                // Percent of the source consumed, truncated: position 512000 of 2048000 gives 25.
                // Only a change of whole percent is reported, so about a hundred reports at most
                // reach the UI thread per file.
                currval = (ushort)(((double)srcfile.FilePosition / (double)srcfile.FileLength) * 100);

                if (currval != prevval)
                {
                    bgWorker.ReportProgress(currval, eConvStatus.SPLITTING);
                    prevval = currval;
                }

                // Sleep(0) gives up the rest of the time slice to other ready threads between
                // records.
                System.Threading.Thread.Sleep(0);
            }

            // Both exits of the loop, end of file and Stop, close both files here.
            dstfile.Close();
            srcfile.Close();

            //성공여부를 return 해 주어야 한다.
            if (retobj == null)
                retobj = new object[] { 100, eConvStatus.COMPLETE };
            // e.Result is what bgWorker_RunWorkerCompleted, or BgWorker_DoWork in the
            // single-worker path, reads back.
            e.Result = retobj;
        }


        /// <summary>
        /// 사이클별 파일 분할
        /// </summary>
        private void bgWorkerSplitFilebyCycle_DoWork(object sender, DoWorkEventArgs e)
        {
            // Works like bgWorkerSplit_DoWork, but starts a new output file at each cycle change.
            // Each file is named Cycle<n><source extension>, where n is the reader's CurrCycle
            // plus one, and lives in a folder named after the result path without its extension.
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            object[] retobj = null;

            object[] param = (object[])e.Argument;
            string srcfilename = (string)param[0];
            string dstfilename = (string)param[1];
            List<uint> cyclist = (List<uint>)param[2];
            bool isall = (bool)param[4];
            
            string fileext = System.IO.Path.GetExtension(srcfilename);

            //파일이 있는 폴더의 이름과 같은 폴더 생성
            string dstfolder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dstfilename)
                , System.IO.Path.GetFileNameWithoutExtension(dstfilename));

            // For example, result D:\data\run_split.wrd gives folder D:\data\run_split, and cycle
            // 0 of a .wrd source goes to D:\data\run_split\Cycle1.wrd. An existing folder is
            // reused.
            if (System.IO.Directory.Exists(dstfolder) == false)
                System.IO.Directory.CreateDirectory(dstfolder);

            DataFileReader srcfile = new DataFileReader(false);

            ushort currval = 0;
            ushort prevval = 0;

            bgWorker.ReportProgress(0, eConvStatus.SPLITTING);

            if (!srcfile.Open(srcfilename))
            {
                retobj = new object[] { 0, eConvStatus.OPENFAILED };
                e.Result = retobj;
                srcfile.Close();
                return;
            }

            DataFileWriter dstfile = null;
            // -2 stands for no cycle seen yet, so the first record goes through the cycle-change
            // branch and opens the first output.
            int prevcyc = -2;

            while (true)
            {
                // Stop (tsbtnStop_Click) only sets CancellationPending, so it is polled here; the
                // part written so far is kept.
                if (bgWorker.CancellationPending)
                {
                    retobj = new object[] { (int)currval, eConvStatus.USERSTOPSAVED_II };
                    break;
                }
                object obj = srcfile.ReadRawDatas();

                if (obj == null) break;

                // CurrCycle is read after ReadRawDatas, so it is the cycle of the record just
                // read. On a change the previous output is closed before the next is opened, so at
                // most one writer is open.
                if (prevcyc != srcfile.CurrCycle)
                {
                    if (dstfile != null)
                    {
                        dstfile.Close();
                        dstfile = null;
                    }

                    // With a cycle list, only listed cycles get a file and dstfile stays null
                    // through other cycles. With no list (All), every cycle gets one.
                    if (cyclist != null)
                    {
                        if (cyclist.Contains((uint)srcfile.CurrCycle) == true)
                        {
                            string filename = System.IO.Path.Combine(dstfolder, string.Format("Cycle{0}{1}", srcfile.CurrCycle + 1, fileext));
                            dstfile = new DataFileWriter(_languageIndex, srcfile.FileType);
                            dstfile.Create(filename);
                            dstfile.DataHeaderValues = srcfile.DataHeaderValues;
                            dstfile.RfdHeader = srcfile.RfdHeader;
                            dstfile.SmHeader = srcfile.SmHeader;
                            dstfile.WriteHeader();
                        }
                    }
                    else
                    {
                        string filename = System.IO.Path.Combine(dstfolder, string.Format("Cycle{0}{1}", srcfile.CurrCycle + 1, fileext));
                        dstfile = new DataFileWriter(_languageIndex, srcfile.FileType);
                        dstfile.Create(filename);
                        dstfile.DataHeaderValues = srcfile.DataHeaderValues;
                        dstfile.RfdHeader = srcfile.RfdHeader;
                        dstfile.SmHeader = srcfile.SmHeader;
                        dstfile.WriteHeader();
                    }
                    prevcyc = srcfile.CurrCycle;
                }

                // In whole-file mode every record goes to the open cycle file; otherwise
                // IsValidData checks the record's own cycle number against cyclist.
                if (isall)
                {
                    dstfile.WriteData(obj);
                }
                else
                {
                    if (IsValidData(obj, srcfile.FileType, srcfile.Version, cyclist))
                        dstfile.WriteData(obj);
                }
                currval = (ushort)(((double)srcfile.FilePosition / (double)srcfile.FileLength) * 100);

                if (currval != prevval)
                {
                    bgWorker.ReportProgress(currval, eConvStatus.SPLITTING);
                    prevval = currval;
                }
                System.Threading.Thread.Sleep(0);
            }

            // The last cycle's file is still open when the loop ends and is closed here; dstfile
            // is null if that cycle was not listed.
            if (dstfile != null)
                dstfile.Close();
            srcfile.Close();


            //성공여부를 return 해 주어야 한다.
            if (retobj == null)
                retobj = new object[] { 100, eConvStatus.COMPLETE };
            e.Result = retobj;
        }


        /// <summary>
        /// Valid인지 판단
        /// </summary>
        private bool IsValidData(object data, DataFileReader.eFileType filetype, string filever, List<uint> cycList)
        {
            // Returns true only when the record's cycle number is in cycList. The record is cast
            // to the type its file type implies, so data must come from a reader of that type, and
            // cycList must not be null. Any other file type returns false.
            bool isvalid = false;
            if (filetype == DataFileReader.eFileType.NORMAL)
            {
                UnitRawData d = (UnitRawData)data;
                if (cycList.Contains((uint)d.CycleIndex))
                    isvalid = true;
            }
            else if (filetype == DataFileReader.eFileType.RFD)
            {
                RfdDataFile.ResultData d = (RfdDataFile.ResultData)data;
                if (cycList.Contains((uint)d.cycleno))
                    isvalid = true;
            }
            // WbcsFile reports .sdo as SM and .sde as SdeFile; both hold SM records.
            else if (filetype == DataFileReader.eFileType.SM || filetype == DataFileReader.eFileType.SdeFile)
            {
                int cycleno = 0;
                // SM records come in three layouts chosen by the version string "0", "1" or "2".
                // Any other version leaves cycleno at 0, so such records pass only when cycle 0 is
                // listed.
                switch (filever)
                {
                    case "0": cycleno = ((SMData.stDefTestData0)data).mData.mNormal.nCycle; break;
                    case "1": cycleno = ((SMData.stDefTestData1)data).mData.mNormal.nCycle; break;
                    case "2": cycleno = ((SMData.stDefTestData2)data).mData.mNormal.nCycle; break;
                }

                if (cycList.Contains((uint)cycleno))
                    isvalid = true;
            }

            return isvalid;
        }

        /// <summary>
        /// Conv DataWorker
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Converts one RFD or NORMAL source into a NORMAL-type output that holds only the
            // records whose cycle is in cyclist. It reads neither the whole-file flag nor
            // CancellationPending, so cyclist must be non-null and Stop does not end it early.
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            //윈도우에 표시하고자 하는 진행정도
            //로우 표시 규약하고 일치해야한다.
            int cval = -1;
            //원본파일 형식이 현재 파일형식과 일치하지 않을경우 결과값
            //실패파일 경로 결과값
            
            object[] retobj = null;

            object[] param = (object[])e.Argument;
            string srcfilename = (string)param[0];
            string dstfilename = (string)param[1];
            List<uint> cyclist = (List<uint>)param[2];

            bgWorker.ReportProgress(0, eConvStatus.SPLITTING);
            
            DataFileReader srcfile = new DataFileReader();

            //자료읽을 파일 오픈
            if (srcfile.Open(srcfilename) == false)
            {
                //성공여부를 return 해 주어야 한다.
                retobj = new object[] { 0, eConvStatus.OPENFAILED };
                e.Result = retobj;
                return;
            }

            // A file that opens but has no header is reported as UNSUPFILE, and no output is
            // created.
            if (srcfile.IsHeader == false)
            {
                //성공여부를 return 해 주어야 한다.
                retobj = new object[] { 0, eConvStatus.UNSUPFILE };
                e.Result = retobj;
                srcfile.Close();
                return;
            }

            //Filetype에 따라 읽을 파일의 형식을 규정한다.
            DataFileWriter dstfile = new DataFileWriter(_languageIndex, DataFileReader.eFileType.NORMAL);
            //쓸 파일 오픈
            dstfile.Create(dstfilename);

            #region Normal File
            // RFD sources keep their RFD header on the NORMAL writer. SM and SdeFile sources match
            // neither branch, so their output is created and closed with no header or records
            // written here, yet still reported as COMPLETE.
            if (srcfile.FileType == DataFileReader.eFileType.RFD)
            {
                dstfile.WriteHeader(srcfile.RfdHeader);
                RfdDataFile.ResultData rfd = new RfdDataFile.ResultData();
                //파일 끝까지 Read/Write 한다.
                while (srcfile.ReadRfdData(ref rfd))
                {
                    if (cyclist.Contains(rfd.cycleno))
                        dstfile.WriteData(rfd);

                    //진행 퍼센트 Report를 수행한다.
                    //여기서는 파일의 앞 부분만 처리했기 때문에
                    //100%는 넘을 수 가 없다.
                    int newval = (int)(((double)srcfile.FilePosition / (double)srcfile.FileLength) * 100);
                    if (cval != newval)
                    {
                        bgWorker.ReportProgress(newval, eConvStatus.SPLITTING);
                        cval = newval;
                    }
                    //Sleep(0)은 다른 활성 스레드(우선 순위가 최소 이상인 스레드)에게 실행 권한을 포기한다.
                    System.Threading.Thread.Sleep(0);
                }
            }
            else if (srcfile.FileType == DataFileReader.eFileType.NORMAL)
            {
                dstfile.DataHeaderValues = srcfile.DataHeaderValues;
                dstfile.WriteHeader();
                UnitRawData nor = new UnitRawData();

                //파일 끝까지 Read/Write한다.
                while (srcfile.ReadBinary(ref nor) == 0)
                {
                    if (cyclist.Contains((uint)nor.CycleIndex))
                    {
                        // NORMAL records are written with the method for the source version;
                        // versions other than the four listed write no records.
                        if (srcfile.Version == "1.1.0.0")
                        {
                            dstfile.WriteBinaryData1100(nor);
                        }
                        else if (srcfile.Version == "1.2.0.0")
                        {
                            dstfile.WriteBinaryData1200(nor, nor.Index);
                        }
                        else if (srcfile.Version == "1.3.0.0")
                        {
                            dstfile.WriteBinaryData1300(nor);
                        }
                        else if (srcfile.Version == "1.4.0.0")
                        {
                            dstfile.WriteBinaryData1400(nor);
                        }
                    }
                    //진행 퍼센트 Report를 수행한다.
                    //여기서는 파일의 앞 부분만 처리했기 때문에
                    //100%는 넘을 수 가 없다.
                    int newval = (int)(((double)srcfile.FilePosition / (double)srcfile.FileLength) * 100);
                    if (cval != newval)
                    {
                        bgWorker.ReportProgress(newval, eConvStatus.SPLITTING);
                        cval = newval;
                    }
                    //Sleep(0)은 다른 활성 스레드(우선 순위가 최소 이상인 스레드)에게 실행 권한을 포기한다.
                    System.Threading.Thread.Sleep(0);
                }
            }
            #endregion

            srcfile.Close();
            dstfile.Close();

            //성공여부를 return 해 주어야 한다.
            retobj = new object[] { 100, eConvStatus.COMPLETE };
            e.Result = retobj;
        }

        /// <summary>
        /// The single worker of tsbtnConvert1_Click: the files run one after another through the
        /// per-file splitters. A report whose state is a Row tells the UI thread which row the
        /// reports after it belong to, and each file's result is reported as progress.
        /// </summary>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker)sender;
            foreach (SplitItem item in (List<SplitItem>)e.Argument)
            {
                // Stop is checked here between files and inside each splitter between records.
                // After Stop, the current file ends as USERSTOPSAVED_II and later files are not
                // started.
                if (bgWorker.CancellationPending) break;
                // This report must come before the splitter's own: BgWorker_ProgressChanged stores
                // this Row in _DataConvTable so the percentages that follow land on it.
                bgWorker.ReportProgress(0, item.Row);
                // The result path is read from column 4 when the file's turn comes, not when Start
                // was clicked.
                DoWorkEventArgs args = new DoWorkEventArgs(new object[] { item.FileName, item.Row[4], item.CycleList, item.Row, item.All });
                if (item.SaveByCycle)
                    bgWorkerSplitFilebyCycle_DoWork(sender, args);
                else
                    bgWorkerSplit_DoWork(sender, args);
                object[] retobj = (object[])args.Result;
                // The splitter's { percent, status } result is sent as an ordinary report, which
                // sets the row's final status because this worker's completion handler does not
                // touch rows.
                bgWorker.ReportProgress((int)retobj[0], retobj[1]);
            }
        }

        private void BgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A Row-typed state switches the worker's current row; any other state is an
            // eConvStatus and goes through the per-file progress handler.
            if (e.UserState is Row)
                _DataConvTable[sender] = e.UserState;
            else
                bgWorker_ProgressChanged(sender, e);
        }

        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Statuses were already set by the reports, so completion only removes the worker and
            // restores idle buttons when none remain.
            _DataConvTable.Remove(sender);
            if (_DataConvTable.Count == 0)
                ToolStripButtonEnable(false);
        }

        //진행도 처리
        /// <summary>
        /// 백그라운드워커 진행 상태 변경
        /// </summary>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. It writes the new percent and status into the row's
            // StatusString and assigns it back to column 2 before repainting the grid.
            BackgroundWorker bgWorker = (BackgroundWorker)sender;
            Row row = (Row)_DataConvTable[bgWorker];

            StatusString status = (StatusString)row[2];
            status.Value = e.ProgressPercentage;
            status.Status = (eConvStatus)e.UserState;
            row[2] = status;

            fileListFlexGrid.Refresh();
        }

        /// <summary>
        /// 백그라운드워커 작업이 끝났을때
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker)sender;
            // Reading e.Result while e.Error is set throws, so the check below substitutes { 0,
            // OPENFAILED } for a worker that threw.
            Row row = (Row)_DataConvTable[bgWorker];
            // DoWork sets e.Result to the { percent, status } array unless it threw.
            object[] retobj = e.Error == null ? (object[])e.Result : new object[] { 0, eConvStatus.OPENFAILED };
            StatusString status = (StatusString)row[2];
            status.Value = (int)retobj[0];
            status.Status = (eConvStatus)retobj[1];
            row[2] = status;

            fileListFlexGrid.Refresh();

            // Buttons return to idle only when the last worker is gone, so Start stays disabled
            // while any file is still splitting.
            _DataConvTable.Remove(bgWorker);
            if (_DataConvTable.Count == 0)
            {
                //툴스트립 버튼 잠김 해제.
                ToolStripButtonEnable(false);
            }
        }
        /// <summary>
        /// 그리드 글씨 표시 string형식으로
        /// </summary>
        private void fileListFlexGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Only status cells of data rows are drawn here; other cells, and status cells without
            // a StatusString, use the grid's default drawing.
            if (e.Col == 2 && e.Row > 0)
            {
                StatusString status = (StatusString)fileListFlexGrid[e.Row, e.Col];
                if (status == null)
                {
                    return; ;
                }
                e.Style = fileListFlexGrid.Styles.Highlight;
                e.DrawCell(DrawCellFlags.Background);

                Rectangle rect = e.Bounds;
                // Width and height are reduced by one so the pen's right and bottom edges stay
                // inside the cell.
                rect.Width--;
                rect.Height--;
                e.Graphics.DrawRectangle(_pen, rect);

                rect = e.Bounds;
                // The bar sits 2 px inside the cell and its width scales with status.Value: an 84
                // px wide cell gives 80 px, and 25 percent fills 20 px of it. Integer division
                // truncates.
                rect.Inflate(-2, -2);
                rect.Width = (rect.Width * status.Value) / 100;
                e.Graphics.DrawImage(_bmp, rect);

                e.Text = " " + status.GetStatus();
                e.DrawCell(DrawCellFlags.Content);
                // Handled stops the grid from drawing the cell again over the bar.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 데이터 파일 오픈
        /// </summary>
        private void tsbtnOpen_Click(object sender, EventArgs e)
        {
            // Adds one selected, IDLE row per chosen file. The default result sits beside the
            // source with _split added before the extension, so D:\data\run1.wrd gives
            // D:\data\run1_split.wrd. Files are not opened or checked here.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = Resources.Add_Data_Files;
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = $"{Resources.Data_Files} (*.wrd;*.rfd;*.sdo;*.sde)|*.wrd;*rfd;*.sdo;*.sde|{Resources.All_Files} (*.*)|*.*";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (string filename in openFileDialog.FileNames)
                {
                    string dstfolder = string.Format(@"{0}\{1}", Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename));
                    string fileext = Path.GetExtension(filename);
                    dstfolder += "_split" + fileext;
                    AddRow(true, new StatusString(0, eConvStatus.IDLE), filename, dstfolder);
                }
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// 그리드에 상태정보 추가
        /// </summary>
        private void AddRow(bool select, StatusString status, string srcfile, string dstfile)
        {
            // Cells follow the column layout SetLanguage labels; column 2 must hold a StatusString
            // because the progress handlers and OwnerDrawCell cast it.
            Row row = fileListFlexGrid.Rows.Add();
            row.Height = Define.GridRowHeight;
            row[0] = row.DataIndex + 1;
            row[1] = select;
            row[2] = status;
            row[3] = srcfile;
            row[4] = dstfile;
        }

        /// <summary>
        /// 그리드 결과파일 이름 설정
        /// </summary>
        private void fileListFlexGrid_CellButtonClick(object sender, RowColEventArgs e)
        {
            // The ellipsis button of the source column, set by ComboList in SetLanguage, edits the
            // result path in the next column, not the source.
            if (e.Row > 0)
            {
                if (e.Col == 3)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    string tfilename = (string)fileListFlexGrid[e.Row, e.Col + 1];
                    saveFileDialog.InitialDirectory = Path.GetDirectoryName(tfilename);
                    saveFileDialog.Title = Resources.Save_As_Data_File;
                    saveFileDialog.FileName = Path.GetFileNameWithoutExtension(tfilename);
                    // The dialog offers only .wrd and starts in the current result's folder with
                    // its name; column 4 is replaced only on OK.
                    saveFileDialog.DefaultExt = "wrd";
                    saveFileDialog.Filter = $"{Resources.Data_Files}|*.{"wrd"}";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        fileListFlexGrid[e.Row, e.Col + 1] = saveFileDialog.FileName;
                    }
                }
            }
        }
        /// <summary>
        /// 작업중지
        /// </summary>
        private void tsbtnStop_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending. The split workers stop at their next
            // check and still raise RunWorkerCompleted, which clears their table entries.
            IDictionaryEnumerator ide = _DataConvTable.GetEnumerator();
            while (ide.MoveNext())
            {
                BackgroundWorker bgWorker = (BackgroundWorker)ide.Key;
                //작업자에게 작업이 취소됨을 알림
                bgWorker.CancelAsync();
            }
        }

        /// <summary>
        /// 스트립버튼 Enable/Disable
        /// </summary>
        /// <param name="conv">true: 실행중, false: 대기중</param>
        public void ToolStripButtonEnable(bool conv)
        {
            // True means splitting: Start is disabled with the grey image and Stop is enabled.
            // False means idle, the reverse.
            if (conv)
            {
                btnStartConvert.Enabled = false;
                btnStartConvert.BackgroundImage = Resources.istart_gray;
                btnStopConvert.Enabled = true;
                btnStopConvert.BackgroundImage = Resources.istop;
            }
            else
            {
                btnStartConvert.Enabled = true;
                btnStartConvert.BackgroundImage = Resources.istart;
                btnStopConvert.Enabled = false;
                btnStopConvert.BackgroundImage = Resources.istop_gray;
            }
        }

        public void CloseForm(Form form)
        {
        }
        /// <summary>
        /// 변환 진행중 폼 닫음 처리
        /// </summary>
        private void Form_DataConv_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While any worker is registered, closing needs a Yes; any other answer cancels the
            // close and the split keeps running.
            if (_DataConvTable.Count > 0)
            {
                if (MessageBox.Show(Resources.Msg_InConverting, _MsgBoxCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            // The range text is only read by the start handlers while rbCycRange is checked; this
            // handler disables the box on any change of rbAll's state.
            this.tbCycRange.Enabled = false;
        }

        private void rbCycRange_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the range box on any change of rbCycRange's state.
            this.tbCycRange.Enabled = true;
        }

    }
}
