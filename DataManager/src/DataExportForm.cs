using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DataManager.CommClass;
using DataManager.Properties;
using DataManager.SubForm;
using Z1.Win;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


using CommonLib;
using WbcsFile.Data;
using WbcsFile.Data.SMData;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Color = System.Drawing.Color;
using Font = DocumentFormat.OpenXml.Spreadsheet.Font;


namespace DataManager
{
    /// <summary>
    /// 데이터 변환 기능 Form
    /// 개발자에 따라서 서로다른 파일(이진 파일 to 텍스트 파일, 엑셀 등등..)의 형식을
    /// 원하는 포맷값의 파일로 변환하는 기능
    /// </summary>
    public class DataExportForm : Form
    {
        #region Member Variable

        /// <summary>
        /// 사용자 중지 시 반환되는 에러 코드
        /// </summary>
        private const int ERR_USERSTOP = 10000;

        /// <summary>
        /// Outline pen and gradient bitmap, both built once in Form_DataConv_Load from the grid's
        /// highlight colour; fileListFlexGrid_OwnerDrawCell draws the pen around each status cell
        /// and stretches the bitmap across the finished fraction of it.
        /// </summary>
        private Pen _Pen;
        private Bitmap _Bmp;
        /// <summary>
        /// Language index set by SetLanguage; 0 picks DataFileTextWriter._ColCycleArray and 1 its
        /// _Kor counterpart for the cycle titles, and the value is also handed to every writer and
        /// hosted text box.
        /// </summary>
        private int _LangIdx = 0;

        /// <summary>
        /// Selected data type: 0 general, 1 cycle, 2 EIS, as set by tsbtnDataType_Click. Worker
        /// threads read it to decide which record kind to keep and cast it to the writers' format
        /// enums, which is why EnableCtrl(false) disables the buttons that change it while a
        /// conversion runs.
        /// </summary>
        private int _DataType;
        /// <summary>
        /// Index of the chosen item in tscbDelimiter, whose items are added as Tab, Comma, Space; 1
        /// makes GetExtension return .csv and the other values .txt. It is cast to
        /// DataFile.eDelimiter for the text writer and indexes Define.Delimiter for split-file
        /// names.
        /// </summary>
        private int _Delimiter;

        /// <summary>
        /// MessageBox의 Caption
        /// </summary>
        private string _MsgBoxCaption;
        /// <summary>
        /// Blank row의 제거 설정값
        /// </summary>
        private bool _RemoveBlank;

        /// <summary>
        /// 환경설정창 표시를 위한 폼 객체
        /// </summary>
        private DataExportSettingForm _SettingForm;

        /// <summary>
        /// Handling 파일에 대한 변환 설정값
        /// </summary>
        private DataConvSet _dataConvSet;

        /// <summary>
        /// Batch timing and counters: StartConvert sets _ConvTotal to the number of workers and
        /// zeroes _ConvCounter, each completion increments the counter for the status text, and the
        /// stopwatch is created on the first batch and restarted for each later one.
        /// </summary>
        private Stopwatch _StopWatch = null;
        private int _ConvTotal;
        private int _ConvCounter;

        /// <summary>
        /// batMode에서는 EXT_BAT의 배열타입만 오픈할 수 있도록 조건 두었음
        /// </summary>
        private bool _batMode = false;
        /// <summary>
        /// Extensions accepted by the open-file filter and the folder search; the constructor
        /// assigns either EXT_ALL or EXT_BAT.
        /// </summary>
        private string[] _extArray;
        private string[] EXT_ALL = {".wrd", ".rfd", ".sdo", ".sde", ".seo", ".wdf", ".Z#", ".zmf"};
        private string[] EXT_BAT = {".wrd", ".rfd", ".sdo", ".sde", ".wdf"};

        public List<string> ConvTypeList = new List<string>();

        /// <summary>
        /// 각 변환 데이터 타입의 컬럼 리스트 리소스 파일에서 사전에 불러오는것이기 때문에 언어가 변환됐을때마다
        /// Excel의 컬럼들이 반영된다. 그래서 불가피하게 리소스 파일에서 컬럼 리스트 내용들을 가져오고 있음.
        /// </summary>
        public List<string> _GenDataColList = new List<string>();
        public List<string> _CycDataColList = new List<string>();
        /// <summary>
        /// Maps each running BackgroundWorker to the grid Row it converts. Workers find their
        /// ConvFactor through it, Stop cancels every key in it, and the completed handler removes
        /// entries, so a count of zero marks the end of a batch.
        /// </summary>
        private Hashtable _DataConvTable = new Hashtable();

        /// <summary>
        /// 그리드의 셀에 Hosted Control이 추가된 Row별 Container
        /// </summary>
        private Hashtable _RowHostCtrlTable = new Hashtable();
        /// <summary>
        /// 콤보박스의 Convert Type (0:Excel, 1:Excel(Old), 2:Text)
        /// </summary>
        private int _ConvType = 2;
        /// <summary>
        /// Running index written in the first column by WriteDataSheet; that method increments it
        /// once per row and does not reset it.
        /// </summary>
        private int _DataIndex;
        /// <summary>
        /// IR state carried between calls of the general WriteData: _prevStep is the last step
        /// number seen (-1 before any), _newStep flags that a new step began, and _vData collects
        /// the voltages of the current IR step.
        /// </summary>
        private int _prevStep = -1;
        private bool _newStep = false;
        private List<double> _vData = new List<double>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton tsbtnAddDataFiles;
        private System.Windows.Forms.ToolStripLabel gap1;
        private System.Windows.Forms.ToolStripLabel tslblFormat;
        private System.Windows.Forms.ToolStripLabel tslblDelimiter;
        private System.Windows.Forms.ToolStripButton tsbtnStop;
        private System.Windows.Forms.ToolStripLabel tslblDataType;
        private System.Windows.Forms.ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolStripLabel toolStripLabel11;
        private System.Windows.Forms.ToolStripLabel toolStripLabel12;
        private System.Windows.Forms.ToolStripButton tsbtnConvert;
        private System.Windows.Forms.ToolStripButton tsbtnDeleteDataFile;
        private System.Windows.Forms.ToolStripButton tsbtnAddFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnAscii;
        private System.Windows.Forms.ToolStripButton tsbtnExcel;
        private System.Windows.Forms.ToolStripButton tsbtnExcelOld;
        private System.Windows.Forms.ToolStripButton tsbtnGeneral;
        private System.Windows.Forms.ToolStripButton tsbtnCycle;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbtnSelectAll;
        private System.Windows.Forms.ToolStripButton tsbtnSelectNone;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tscbDelimiter;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// File list: row 0 is the header; column 0 holds the 1-based index, 1 the select check
        /// box, 2 the owner-drawn status, 3 the source file name, and 4 a hosted text box with the
        /// result name. Each data row's UserData is its ConvFactor.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid fileListFlexGrid;
        private System.Windows.Forms.ToolStripButton tsbtnRunFileExp;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel tslblSetting;
        private System.Windows.Forms.ToolStripButton tsbtnSetting;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        /// <summary>
        /// Enabled from the start; every tick refreshes the grid so the status cells repaint with
        /// the values the workers write.
        /// </summary>
        private System.Windows.Forms.Timer timerProgress;
        private System.Windows.Forms.ToolStripButton tsbtnEis;

        #endregion

        /// <summary>
        /// Caption used for every message box the form shows.
        /// </summary>
        public string MsgBoxCaption
        {
            set { _MsgBoxCaption = value; }
        }

        public bool RemoveBlank
        {
            set { _RemoveBlank = value; }
        }

        /// <summary>
        /// 파일 변환을 위한 설정값 주입
        /// </summary>
        public DataConvSet DataConvSet
        {
            // Must be set before the user adds files or converts: tsbtnOpen_Click and AddFile use
            // _dataConvSet directly, and tsbtnConvert_Click reads its ResultPath before reloading
            // the shared settings.
            set { _dataConvSet = value; }
        }

        /// <summary>
        /// Last progress value the .xlsx worker reported; it is reset to -1 when each .xlsx job
        /// starts, so the first reading above 0 percent passes the more-than-one-point test.
        /// </summary>
        private double prevbp = -1;

        #region Constructor

        /// <summary>
        /// batMode limits the openable extensions to EXT_BAT; only when dataManager is true and
        /// batMode false does the form accept EXT_ALL and show the EIS button. Example: (false,
        /// true) gives EXT_ALL with EIS visible; (true, true), (false, false) and (true, false)
        /// give EXT_BAT with EIS hidden.
        /// </summary>
        public DataExportForm(bool batMode, bool dataManager = false)
        {
            InitializeComponent();
            // Uses the ExportData resource bitmap as the window icon through an icon handle made
            // from it.
            Icon = Icon.FromHandle(Resources.ExportData.GetHicon());
            
            _batMode = batMode;
            _extArray = dataManager && !_batMode ? EXT_ALL : EXT_BAT;

            tsbtnEis.Visible = dataManager && !_batMode;
        }

        #endregion


        /// <summary>
        /// 언어 초기화
        /// </summary>
        /// <param name="langidx">언어 Index</param>
        public void Initialize(int langidx)
        {
            // SetLanguage ends in InitControl, so this call also fills the delimiter list and
            // sizes the header row; it is needed before the form is used.
            SetLanguage(langidx);
        }

        /// <summary>
        /// Rebuilds the localized delimiter items and restores the selection from _Delimiter;
        /// setting SelectedIndex raises tscbDelimiter_SelectedIndexChanged, which writes the same
        /// index back.
        /// </summary>
        private void InitControl()
        {
            UpdateConvType();

            tscbDelimiter.Items.Clear();
            tscbDelimiter.Items.Add(Resources.Tab); // Tab
            tscbDelimiter.Items.Add(Resources.Comma); // Comma
            tscbDelimiter.Items.Add(Resources.Space);
            //space
            tscbDelimiter.SelectedIndex = _Delimiter;

            UpdateDataType();

			// Header row height comes from Define.GridRowHeight; data rows keep the grid's default
			// size.
			fileListFlexGrid.Rows[0].Height = Define.GridRowHeight;
        }

        /// <summary>
        /// Makes the three format buttons act as one choice: only the button matching _ConvType is
        /// checked and shows its coloured image, and the delimiter list is usable only for text
        /// output (_ConvType 2).
        /// </summary>
        private void UpdateConvType()
        {
            tsbtnExcel.Checked = (_ConvType == 0);
            tsbtnExcelOld.Checked = (_ConvType == 1);
            tsbtnAscii.Checked = (_ConvType == 2);

            tsbtnExcel.Image = _ConvType == 0 ? Resources.excel_file : Resources.excel_file_gray;
            tsbtnExcelOld.Image = _ConvType == 1 ? Resources.xls : Resources.xls_gray;
            tsbtnAscii.Image = _ConvType == 2 ? Resources.Text_File : Resources.Text_File_gray;
            tscbDelimiter.Enabled = _ConvType == 2;
        }

        /// <summary>
        /// Same one-of-three display for the data-type buttons, driven by _DataType.
        /// </summary>
        private void UpdateDataType()
        {
            tsbtnGeneral.Checked = (_DataType == 0);
            tsbtnCycle.Checked = (_DataType == 1);
            tsbtnEis.Checked = (_DataType == 2);

            tsbtnGeneral.Image = _DataType == 0 ? Resources.dc : Resources.dc_gray;
            tsbtnCycle.Image = _DataType == 1 ? Resources.cyc : Resources.cy_gray;
            tsbtnEis.Image = _DataType == 2 ? Resources.eis : Resources.eis_gray;
        }

        /// <summary>
        /// 다중 언어 설정
        /// </summary>
        /// <param name="langidx"></param>
        public void SetLanguage(int langidx)
        {
            // Common.SetLanguage returns the culture for the chosen language; assigning it to
            // Resources.Culture first is what makes every Resources lookup below return localized
            // text.
            _LangIdx = langidx;
            Resources.Culture = Common.SetLanguage(this, _LangIdx, typeof(DataExportForm));

            tsbtnAddDataFiles.ToolTipText = Resources.Add_Data_Files;
            tsbtnAddFolder.ToolTipText = Resources.Add_Data_Folder;
            tsbtnDeleteDataFile.ToolTipText = Resources.Remove_Selected_Item;
            tsbtnSelectAll.ToolTipText = Resources.Select_All_Items;
            tsbtnSelectNone.ToolTipText = Resources.Uncheck_All_Items;

            tsbtnExcel.ToolTipText = Resources.Excel_Workbook_xlsx;
            tsbtnExcelOld.ToolTipText = Resources.Excel_Old_xls;
            tsbtnAscii.ToolTipText = Resources.Ascii_txt_csv;

            tsbtnGeneral.ToolTipText = Resources.General_Data;
            tsbtnCycle.ToolTipText = Resources.Cycle_Data;

            tsbtnConvert.ToolTipText = Resources.Start_Convert;
            tsbtnStop.ToolTipText = Resources.Stop_Convert;
            tsbtnRunFileExp.ToolTipText = Resources.Run_File_Explorer;

            tslblFormat.Text = Resources.Format;
            tslblDelimiter.Text = Resources.Delimiter;
            tslblDataType.Text = Resources.Data_Type;
            tslblSetting.Text = Resources.Setting;

            // Captions of the five grid columns in the header row.
            fileListFlexGrid[0, 0] = Resources.Index;
            fileListFlexGrid[0, 1] = Resources.Select;
            fileListFlexGrid[0, 2] = Resources.Status;
            fileListFlexGrid[0, 3] = Resources.Source_Data_File;
            fileListFlexGrid[0, 4] = Resources.Result_File;

            // Title list used by WriteDataSheet for its header row; its 16 entries follow the same
            // order as the 16 values that method writes per record.
            _GenDataColList.Clear();
            _GenDataColList.Add(Resources.Index);
            _GenDataColList.Add(Resources.Test_Time_s);
            _GenDataColList.Add(Resources.Cycle_No_d);
            _GenDataColList.Add(Resources.Cycle_Time_s);
            _GenDataColList.Add(Resources.Step_No_d);
            _GenDataColList.Add(Resources.Step_Time_s);
            _GenDataColList.Add(Resources.Current_A);
            _GenDataColList.Add(Resources.Voltage_V);
            _GenDataColList.Add(Resources.Auxiliary_V);
            _GenDataColList.Add(Resources.Temp_d_C);
            _GenDataColList.Add(Resources.OCP_V);
            _GenDataColList.Add(Resources.Power_W);
            _GenDataColList.Add(Resources.Load_ohm);
            _GenDataColList.Add(Resources.Acc_d_Qx);
            _GenDataColList.Add(Resources.AbsQ_x);
            _GenDataColList.Add(Resources.Current_Range);

            _CycDataColList.Clear();
            // Cycle titles come from the text writer's arrays, trimmed; for any language index
            // other than 0 or 1 the list stays empty.
            if (_LangIdx == 0)
            {
                foreach (var col in DataFileTextWriter._ColCycleArray)
                {
                    _CycDataColList.Add(col.Trim());
                }
            }
            else if (_LangIdx == 1)
            {
                foreach (var col in DataFileTextWriter._ColCycleArray_Kor)
                {
                    _CycDataColList.Add(col.Trim());
                }
            }

            fileListFlexGrid.Refresh();

            // Passes the language to each row's hosted text box; every data row has a table entry
            // because AddRow adds one together with the row.
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                ((ContextMenuTextBox) ((HostedControl) _RowHostCtrlTable[fileListFlexGrid.Rows[r]])._Ctrl).SetLanguage(_LangIdx);
            }

            // Runs last so the delimiter items are rebuilt in the new language.
            InitControl();
        }

        /// <summary>
        /// Builds the drawing objects for the status column once: a pen in the highlight colour at
        /// alpha 150 and a 100×20 bitmap filled with a horizontal gradient from transparent to that
        /// colour, which OwnerDrawCell stretches to the progress width. Ends with Convert enabled
        /// and Stop disabled.
        /// </summary>
        private void Form_DataConv_Load(object sender, EventArgs e)
        {
            Color c = Color.FromArgb(150, fileListFlexGrid.Styles.Highlight.ForeColor);
            _Pen = new Pen(c, 1.0f);
            _Bmp = new Bitmap(100, 20);
            Rectangle r = Rectangle.Empty;
            r.Size = _Bmp.Size;

            using (Graphics g = Graphics.FromImage(_Bmp))
            {
                //Create Brush
                using (Brush b = new LinearGradientBrush(r, Color.Transparent, c, LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(b, r);
                }
            }

            ToolStripButtonEnable(false);
        }

        /// <summary>
        /// 파일 리스트의 선택(체크박스 선택) 개수를 반환
        /// </summary>
        private int GetSelectedRow()
        {
            int selectCnt = 0;
            // Row 0 is the header, so counting starts at 1; column 1 holds the check-box value as
            // a bool.
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                if ((bool) fileListFlexGrid.Rows[r][1])
                {
                    selectCnt++;
                }
            }

            return selectCnt;
        }

        /// <summary>
        /// 선택된 파일에 대해서 환경설정된 Set값으로 변환
        /// </summary>
        private void tsbtnConvert_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Returns quietly when the list is empty or nothing is checked; the invalid-name
                // test that follows covers the result names of every row, checked or not.
                if (_RowHostCtrlTable.Count == 0)
                {
                    return;
                }

                if (GetSelectedRow() == 0)
                {
                    return;
                }
                else if (CheckInvalidFileName()) // Invalid File Char Checking.
                {
                    // These characters only build the comma-separated list shown in the error
                    // message; the test itself is done by Common.IsInvalidFileNameChars.
                    char[] chs = {'\\', '/', ':', '?', '"', '*', '|', '<', '>'};
                    string chsString = string.Empty;
                    for (int i = 0; i < chs.Length; i++)
                    {
                        chsString += chs[i].ToString();
                        if (i != chs.Length - 1)
                        {
                            chsString += ", ";
                        }
                    }

                    MessageBox.Show(
                        string.Format("{0}\n({1})", Resources.Msg_InvalidFileName, chsString),
                        _MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The result folder is asked for on every conversion, starting at the last
                // ResultPath.
                OpenFolderDialog folderBrowserDialog = new OpenFolderDialog();
                folderBrowserDialog.InitialDirectory = _dataConvSet.ResultPath;

                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Reloads the shared settings so values applied in the settings window are
                    // used, then points the result path at the chosen folder.
                    _dataConvSet = GblSet._dataConvSet; // 최신의 값을 담음.
                    _dataConvSet.ResultPath = folderBrowserDialog.SelectedPath;

                    // Order matters: destinations must exist before workers start because each
                    // worker reads cf.DstFile or DstPath, and the controls are disabled before
                    // StartConvert so the checked rows, names and options cannot change during the
                    // run.
                    SetDstFile(); // 변환 대상 파일 이름들 구함.
                    GenerateDataConvTable(); // 변환 Background Worker들 생성
                    EnableCtrl(false); // 컨트롤들 Disable
                    StartConvert();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Src file -> Dst file 전환
        /// </summary>
        private void SetDstFile()
        {
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                if ((bool) fileListFlexGrid.Rows[r][1])
                {
                    ConvFactor cf = (ConvFactor)fileListFlexGrid.Rows[r].UserData;

                    // Only checked rows get a destination. Example: text format with delimiter
                    // index 1 passes .csv; ConvFactor builds the name from the result path and
                    // data type, and the row's text box shows it without extension.
                    cf.SetDstFile(_dataConvSet.ResultPath, _DataType, GetExtension(_ConvType, _Delimiter));

                    ((HostedControl) _RowHostCtrlTable[fileListFlexGrid.Rows[r]])._Ctrl.Text = cf.DstFileNameWithoutExt;
                }
            }
        }

        /// <summary>
        /// Background Worker 생성
        /// 리스트에 선택되어있는 각각의 파일에 대해 Worker가 순차적으로 작동하기 때문에 Background Worker를 파일 개수 만큼 생성
        /// </summary>
        private void GenerateDataConvTable()
        {
            // Creates one worker per checked row and stores it with its Row; the DoWork handler is
            // picked by _ConvType (0 .xlsx, 1 .xls, 2 text) while all share
            // bgWorkerExport_RunWorkerCompleted. A _ConvType outside 0–2 creates no worker for
            // that row.
            _DataConvTable.Clear();
            // Re-reads the shared settings; workers read UnitC, TimeFormat and the split options
            // from _dataConvSet.
            _dataConvSet = GblSet._dataConvSet;

            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                if ((bool) fileListFlexGrid.Rows[r][1])
                {
                    if (_ConvType == 0)
                    {
                        BackgroundWorker bgWorkerToExcel = new BackgroundWorker();
                        bgWorkerToExcel.WorkerReportsProgress = true;
                        // Cancellation support lets tsbtnStop_Click call CancelAsync; the DoWork
                        // handlers poll CancellationPending between records.
                        bgWorkerToExcel.WorkerSupportsCancellation = true;
                        bgWorkerToExcel.DoWork += bgWorkerToExcel_DoWork;
                        bgWorkerToExcel.RunWorkerCompleted += bgWorkerExport_RunWorkerCompleted;

                        _DataConvTable.Add(bgWorkerToExcel, fileListFlexGrid.Rows[r]);
                    }
                    else if (_ConvType == 1)
                    {
                        BackgroundWorker bgWorkerToExcelOld = new BackgroundWorker();
                        bgWorkerToExcelOld.WorkerReportsProgress = true;
                        bgWorkerToExcelOld.WorkerSupportsCancellation = true;
                        bgWorkerToExcelOld.DoWork += bgWorkerToExcelOld_DoWork;
                        bgWorkerToExcelOld.RunWorkerCompleted += bgWorkerExport_RunWorkerCompleted;

                        _DataConvTable.Add(bgWorkerToExcelOld, fileListFlexGrid.Rows[r]);
                    }
                    else if (_ConvType == 2)
                    {
                        BackgroundWorker bgWorkerToAscii = new BackgroundWorker();
                        bgWorkerToAscii.WorkerReportsProgress = true;
                        bgWorkerToAscii.WorkerSupportsCancellation = true;
                        bgWorkerToAscii.DoWork += bgWorkerToAscii_DoWork;
                        bgWorkerToAscii.RunWorkerCompleted += bgWorkerExport_RunWorkerCompleted;

                        _DataConvTable.Add(bgWorkerToAscii, fileListFlexGrid.Rows[r]);
                    }
                    else
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Start변환을 시작하면 파일리스트에 Select 표시된 파일에 대해 변환 순서를 진행
        /// 
        /// * 순서
        ///   1. 파일을 읽어서 GeneralData, CycleData, ConfigData 또는 EISData를 생성
        ///   2. List&lt;object&gt; 형 변수에 변환형 데이터 담아둠
        ///   3. 각 폼별 WriteColumn(), WriteData() 메서드 호출 
        ///   4. 폼 형식에 맞는 데이터 기록
        /// </summary>
        private void StartConvert()
        {
            // The total is taken before any worker runs; workers leave the table only in the
            // completed handler.
            _ConvTotal = _DataConvTable.Count;
            _ConvCounter = 0;
            if (_StopWatch == null)
            {
                _StopWatch = new Stopwatch();
            }
            _StopWatch.Restart();
            // Example status: with three workers the bar shows the Converting text followed by
            // (0/3).
            tsslStatus.Text = string.Format("{0}({1}/{2})", Resources.Converting_ddd, _ConvCounter, _ConvTotal);

            // Starts every worker at once, so the files convert in parallel, one thread per file.
            IDictionaryEnumerator enumerator = _DataConvTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ((BackgroundWorker) enumerator.Key).RunWorkerAsync();
            }
        }

        /// <summary>
        /// Example: (2, 1) gives .csv; (2, 0) and (2, 2) give .txt; (1, any) gives .xls; 0 or any
        /// unknown type gives .xlsx.
        /// </summary>
        private string GetExtension(int convtype, int delimiter)
        {
            string ext = ".xlsx";
            switch (convtype)
            {
                case 0:
                    ext = ".xlsx";
                    break;
                case 1:
                    ext = ".xls";
                    break;
                case 2:
                    ext = delimiter == 1 ? ".csv" : ".txt";
                    break;
                default:
                    ext = ".xlsx";
                    break;
            }

            return ext;
        }

        /// <summary>
        /// 파일 변환 시작될때 Openfiledialog, 변환 설정 컨트롤 Disable
        /// </summary>
        private void EnableCtrl(bool enable)
        {
            tsbtnAddDataFiles.Enabled = enable;
            tsbtnAddFolder.Enabled = enable;
            tsbtnDeleteDataFile.Enabled = enable;
            tsbtnSelectAll.Enabled = enable;
            tsbtnSelectNone.Enabled = enable;

            tsbtnExcel.Enabled = enable;
            tsbtnExcelOld.Enabled = enable;
            tsbtnAscii.Enabled = enable;
            // The delimiter list is re-enabled only for text output, matching UpdateConvType.
            tscbDelimiter.Enabled = enable && _ConvType == 2;

            tsbtnGeneral.Enabled = enable;
            tsbtnCycle.Enabled = enable;
            tsbtnEis.Enabled = enable;

            tsbtnConvert.Enabled = enable;
            // Stop is set to the opposite of the other controls, so exactly one of Convert and
            // Stop is usable.
            tsbtnStop.Enabled = !enable;

            // Locks the check-box and source-name columns and, below, every row's result-name text
            // box while converting.
            fileListFlexGrid.Cols[1].AllowEditing = enable;
            fileListFlexGrid.Cols[3].AllowEditing = enable;

            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                ((TextBox) ((HostedControl) _RowHostCtrlTable[fileListFlexGrid.Rows[r]])._Ctrl).Enabled = enable;
            }
        }

        /// <summary>
        /// 파일 변환 시 Meta 정보를 정보 섹션에 넣기 위한 메서드
        /// </summary>
        private void CreateInfoSheet(WorkbookPart workbookpart, Sheets sheets, uint sheetid, string sheetname,
                                     string[] rows)
        {
            // Adds a worksheet part, registers it in sheets under the given id and name, and
            // writes each string as a one-cell text row; the caller supplies a sheet id and name
            // not yet used in the workbook.
            WorksheetPart newWorksheetPart = workbookpart.AddNewPart<WorksheetPart>();
            newWorksheetPart.Worksheet = new Worksheet();

            Sheet sheet = new Sheet()
            {
                Id = workbookpart.GetIdOfPart(newWorksheetPart),
                SheetId = sheetid,
                Name = sheetname
            };
            sheets.Append(sheet);

            SheetData sheetData = newWorksheetPart.Worksheet.AppendChild(new SheetData());

            // Constructing header
            foreach (string s in rows)
            {
                Row row = new Row();
                row.Append(ConstructCell(s, CellValues.String));
                sheetData.AppendChild(row);
            }

            // Saving worksheet
            newWorksheetPart.Worksheet.Save();
        }

        /// <summary>
        /// [DataExportForm] Column 이름 텍스트를 파일에 변환을 위한 메서드
        /// </summary>
        private Row WriteColumn(SheetData sd, string[] colList, uint cellStyleIndex)
        {
            // Constructing header
            Row row = new Row();
            // Every title cell gets the same style index, for example 6 for the bold grey header
            // format built in CreateStylesheet.
            foreach (string s in colList)
            {
                Cell cell = ConstructCell(s, CellValues.String);
                cell.StyleIndex = cellStyleIndex;
                row.Append(cell);
            }

            // The row is appended to sd and also returned so the caller can add more cells to it.
            sd.AppendChild(row);
            return row;
        }

        /// <summary>
        /// [DataExportForm] Column 이름 텍스트를 파일에 변환을 위한 메서드
        /// </summary>
        private void WriteColumn(SheetData sd, Row row, string[] colList, uint cellStyleIndex)
        {
            // Constructing header
            foreach (string s in colList)
            {
                // Adds titles to a row the caller already holds; unlike the other overload it does
                // not append the row to sd.
                Cell cell = ConstructCell(s, CellValues.String);
                cell.StyleIndex = cellStyleIndex;
                row.Append(cell);
            }
        }

        /// <summary>
        /// GeneralData를 파일에 변환을 위한 메서드
        /// </summary>
        private void WriteData(SheetData sheetdata, int dataIdx, int rowIdx, int colBase, UnitReportGeneralData urgd,
                               List<DataColItem> colList,
                               Dictionary<int, object> irstep)
        {
            int colIdx = 0;
            Row row = null;
            // rowIdx picks the row: an existing row at that position gets more cells, otherwise a
            // new row is built and appended at the end, which lets several sources share rows side
            // by side.
            if (sheetdata.ChildElements.Count <= rowIdx)
            {
                row = new Row();
            }
            else
            {
                row = (Row) sheetdata.ChildElements[rowIdx];
            }
            // Pads with empty text cells until the row has colBase cells, so this record's values
            // start at column colBase. Example: colBase 22 on a row holding 0 cells adds 22
            // blanks; a row already holding 22 or more gets none.
            if (row.ChildElements.Count < colBase)
            {
                int cnt = colBase - row.ChildElements.Count;
                for (int i = 0; i < cnt; i++)
				{
                	row.Append(ConstructCell("", CellValues.String));
				}
            }

            bool iravail = false;
            double ir = 0;
            // A change of step number marks the start of a new step; _prevStep persists between
            // calls, so records must arrive in file order.
            if (_prevStep != urgd.StepNo)
            {
                _newStep = true;
                _prevStep = urgd.StepNo;
            }
            // irstep maps a step number to object[] { factor (double), sample count (int) }; only
            // steps listed there get an IR value.
            if (irstep != null)
            {
                if (irstep.ContainsKey(urgd.StepNo))
                {
                    object[] objArr = (object[]) irstep[urgd.StepNo];
                    int count = (int) objArr[1];
                    // The voltage buffer is cleared on the first record of a listed step, then
                    // every record's voltage is added.
                    if (_newStep)
                    {
                        _vData.Clear();
                        _newStep = false;
                    }

                    _vData.Add(urgd.Voltage);

                    // Once count voltages are collected, IR is the mean of (v[1]-v[2])/factor,
                    // (v[3]-v[4])/factor, ... over (n-2)/2 pairs by integer division, skipping
                    // v[0]. Example: n = 6, factor 0.5, voltages 4.0, 3.9, 3.8, 3.9, 3.7, x:
                    // (3.9-3.8)/0.5 = 0.2 and (3.9-3.7)/0.5 = 0.4, so ir = 0.3. Later records of
                    // the same step keep growing n and recompute it.
                    if (_vData.Count >= count)
                    {
                        double factor = (double) objArr[0];
                        int ilimit = (int) ((_vData.Count - 1 - 1)/2);
                        double result = 0.0;
                        int idx1 = 0 + 1;
                        for (int i = 0; i < ilimit; i++)
                        {
                            result += (_vData[idx1] - _vData[idx1 + 1])/factor;
                            idx1 += 2;
                        }
                        ir = result/ilimit;
                        iravail = true;
                    }
                }
            }

            // Each test below consumes one colList entry whether enabled or not, so colList must
            // hold 22 entries in exactly this order; a disabled entry only omits its cell,
            // shifting later values left.
            if (colList[colIdx++].Enable) // Index

            {
                row.Append(ConstructCell((dataIdx).ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Test_Time_s

            {
                row.Append(GetCellTimeSpanString(urgd.TestTime, _dataConvSet.TimeFormat));
            }
            if (colList[colIdx++].Enable) // Cycle_No_d

            {
                // Cycle and step numbers are stored 0-based and written 1-based.
                row.Append(ConstructCell((urgd.CycleNo + 1).ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Cycle_Time_s

            {
                row.Append(GetCellTimeSpanString(urgd.CycleTime, _dataConvSet.TimeFormat));
            }

            if (colList[colIdx++].Enable) // Step_No_d

            {
                row.Append(ConstructCell((urgd.StepNo + 1).ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Step_Time_s

            {
                row.Append(GetCellTimeSpanString(urgd.StepTime, _dataConvSet.TimeFormat));
            }

            if (colList[colIdx++].Enable) // Current_A

            {
                row.Append(ConstructCell(urgd.Current.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Voltage_V

            {
                row.Append(ConstructCell(urgd.Voltage.ToString(), CellValues.Number));
            }
            // The IR cell is 0 until the current IR step has collected its sample count, and for
            // steps not in irstep.
            if (colList[colIdx++].Enable) // IR

            {
                if (iravail)
                {
                    row.Append(ConstructCell(ir.ToString(), CellValues.Number));
                }
                else
                {
                    row.Append(ConstructCell("0", CellValues.Number));
                }
            }

            if (colList[colIdx++].Enable) // Auxiliary_V

            {
                row.Append(ConstructCell(urgd.Auxiliary.ToString(), CellValues.Number));
            }
            if (colList[colIdx++].Enable) // Aux[1]

            {
                row.Append(ConstructCell(urgd.Auxs[1].ToString(), CellValues.Number));
            }
            if (colList[colIdx++].Enable) // Aux[2]

            {
                row.Append(ConstructCell(urgd.Auxs[2].ToString(), CellValues.Number));
            }

            // Three derived columns: voltage minus auxiliary, auxiliary minus voltage, and their
            // sum. Example: voltage 4.0 and auxiliary 0.5 give 3.5, -3.5 and 4.5.
            if (colList[colIdx++].Enable) // ACIR_Diff

            {
                row.Append(ConstructCell((urgd.Voltage - urgd.Auxiliary).ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // ACIR_Diff_Envert

            {
                row.Append(ConstructCell((urgd.Auxiliary - urgd.Voltage).ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // ACIR_Plus

            {
                row.Append(ConstructCell((urgd.Voltage + urgd.Auxiliary).ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Temp_d_C

            {
                row.Append(ConstructCell(urgd.Temperature.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // OCP_V

            {
                row.Append(ConstructCell(urgd.Ocp.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Power_W

            {
                row.Append(ConstructCell(urgd.Power.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Load_ohm

            {
                row.Append(ConstructCell(urgd.Load.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Acc_d_Qx

            {
                row.Append(ConstructCell(urgd.AccQ.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // AbsQ_x

            {
                row.Append(ConstructCell(urgd.AbsQ.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Current_Range

            {
                // The current range is written as text, unlike the numeric columns.
                row.Append(ConstructCell(urgd.Range, CellValues.String));
            }

            // Only a new row is appended; an existing row was changed in place.
            if (sheetdata.ChildElements.Count <= rowIdx)
			{
            	sheetdata.AppendChild(row);
			}
        }

        /// <summary>
        /// CycleData를 파일에 변환을 위한 메서드 (CycSumData)
        /// </summary>
        private void WriteData(SheetData sheetdata, int dataIdx, UnitReportCycleData urcd, List<DataColItem> colList)
        {
            int colIdx = 0;
            // Always appends a new row; colList must hold 17 entries in this order, the same order
            // as the object array the .xls worker passes for cycle records.
            Row row = new Row();

            // Constructing cell

            if (colList[colIdx++].Enable) // Index

            {
                row.Append(ConstructCell((dataIdx).ToString(), CellValues.Number));
            }
            if (colList[colIdx++].Enable) // Cycle_No_d

            {
                row.Append(ConstructCell((urcd.CycleNo + 1).ToString(), CellValues.Number));
            }
            if (colList[colIdx++].Enable) // Charge_Cap_mAh

            {
                row.Append(ConstructCell(urcd.ChgQ.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Discharge_Cap_mAh

            {
                row.Append(ConstructCell(urcd.DChgQ.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Acc_Cap_mAh

            {
                row.Append(ConstructCell(urcd.AccQ.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Char_Egy_Wh

            {
                row.Append(ConstructCell(urcd.ChgEgy.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Disch_Egy_Wh

            {
                row.Append(ConstructCell(urcd.DChgEgy.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Acc_Egy_Wh

            {
                row.Append(ConstructCell(urcd.AccEgy.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Coulomb_Eff_Pct

            {
                row.Append(ConstructCell(urcd.CoulEff.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Energy_Eff_Pct

            {
                row.Append(ConstructCell(urcd.EgyEff.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Max_V

            {
                row.Append(ConstructCell(urcd.MaxV.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Charge_Last_V

            {
                row.Append(ConstructCell(urcd.ChgLastV.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // DChg_Last_V

            {
                row.Append(ConstructCell(urcd.DChgLastV.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Chg_Ah_Wh

            {
                row.Append(ConstructCell(urcd.ChgQs.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // DChg_Ah_Wh

            {
                row.Append(ConstructCell(urcd.DChgQs.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Chg_Q-Q0_mAh

            {
                row.Append(ConstructCell(urcd.ChgQ_Q0.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // DChg_Q-Q0_mAh

            {
                row.Append(ConstructCell(urcd.DchgQ_Q0.ToString(), CellValues.Number));
            }

            sheetdata.AppendChild(row);
        }

        /// <summary>
        /// EisData를 파일에 변환을 위한 메서드
        /// </summary>
        public void WriteData(SheetData sheetdata, int dataIdx, int rowIdx, int colBase, UnitSMEisData used,
                              List<DataColItem> colList)
        {
            int colIdx = 0;
            Row row = null;
            // Same row selection and colBase padding as the general overload.
            if (sheetdata.ChildElements.Count <= rowIdx)
            {
                row = new Row();
            }
            else
            {
                row = (Row)sheetdata.ChildElements[rowIdx];
            }
            if (row.ChildElements.Count < colBase)
            {
                int cnt = colBase - row.ChildElements.Count;
                for (int i = 0; i < cnt; i++)
                {
                    row.Append(ConstructCell("", CellValues.String));
                }
            }

            // Constructing cell
            if (colList[colIdx++].Enable) // Index

            {
                // Each test consumes one of 23 colList entries in this fixed order, whether
                // enabled or not.
                row.Append(ConstructCell((dataIdx).ToString(), CellValues.Number));
            }
            if (colList[colIdx++].Enable) // Test_Time_s

            {
                row.Append(GetCellTimeSpanString(used.TestTime, _dataConvSet.TimeFormat));
            }

            if (colList[colIdx++].Enable) // File_No_d

            {
                // The file number is shifted to 1-based here, while the cycle and step numbers
                // below are written as stored.
                row.Append(ConstructCell((used.FileNo + 1).ToString(), CellValues.Number));
            }
            if (colList[colIdx++].Enable) // File_Time_s

            {
                row.Append(GetCellTimeSpanString(used.FileTime, _dataConvSet.TimeFormat));
            }

            if (colList[colIdx++].Enable) // Cycle_No_d

            {
                row.Append(ConstructCell(used.CycleNo.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Cycle_Time_s

            {
                row.Append(GetCellTimeSpanString(used.CycleTime, _dataConvSet.TimeFormat));
            }

            if (colList[colIdx++].Enable) // Step_No_d

            {
                row.Append(ConstructCell(used.StepNo.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Step_Time_s

            {
                row.Append(GetCellTimeSpanString(used.StepTime, _dataConvSet.TimeFormat));
            }

            if (colList[colIdx++].Enable) // Frequency

            {
                row.Append(ConstructCell(used.Frequency.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Zre

            {
                row.Append(ConstructCell(used.Zre.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Zim

            {
                row.Append(ConstructCell(used.Zim.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Zmag

            {
                row.Append(ConstructCell(used.Zmag.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Z_Phase

            {
                row.Append(ConstructCell(used.ZPhase.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Vdc_V

            {
                row.Append(ConstructCell(used.Vdc.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Idc_A

            {
                row.Append(ConstructCell(used.Idc.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Vac_V

            {
                row.Append(ConstructCell(used.Vac.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Iac_A

            {
                row.Append(ConstructCell(used.Iac.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // EOC_V

            {
                row.Append(ConstructCell(used.Eoc.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Temp_d_C

            {
                row.Append(ConstructCell(used.Temperature.ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Aux[0]

            {
                row.Append(ConstructCell(used.Aux[0].ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Aux[1]

            {
                row.Append(ConstructCell(used.Aux[1].ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Aux[2]

            {
                row.Append(ConstructCell(used.Aux[2].ToString(), CellValues.Number));
            }

            if (colList[colIdx++].Enable) // Setting

            {
                // Setting is written as text.
                row.Append(ConstructCell(used.Setting.ToString(), CellValues.String));
            }

            if (sheetdata.ChildElements.Count <= rowIdx)
            {
                sheetdata.AppendChild(row);
            }
        }

        /// <summary>
        /// [DataFormat] 변환할 타입의 TimeSpan 값을 Cell로 반환
        /// 
        /// 1. TimeFormat : 0 => GeneralView
        /// 2. TimeFormat : 1 => Second Format                      
        /// 3. TimeFormat : 2 => Scientific Format
        /// </summary>
        /// <param name="ts">TimeSpan</param>
        /// <param name="timeFormat">TimeFormat</param>
        /// <returns></returns>
        private Cell GetCellTimeSpanString(TimeSpan ts, int timeFormat)
        {
            Cell ret = null;
            // StyleIndex values point into the cell formats built by CreateStylesheet: 4 is the
            // text format, 3 the 0.000E+000 format; case 1 and the default keep the default style.
            // Example for 90.5 s: format 1 and any unknown format give 90.50000, format 2 gives
            // 9.050E+001, format 0 gives the text CoTypeString.TimeToStringII returns.
            switch (timeFormat)
            {
                case 0: //" Day.Hour:Minute:Second"
                    ret = new Cell()
                        {
                            CellValue = new CellValue(CoTypeString.TimeToStringII(ts)),
                            DataType = new EnumValue<CellValues>(CellValues.String),
                            StyleIndex = 4 // 텍스트 양식
                        };
                    break;

                case 1: //"F5"
                    ret = new Cell()
                        {
                            CellValue = new CellValue(ts.TotalSeconds.ToString("F5")),
                            DataType = new EnumValue<CellValues>(CellValues.Number)
                        };
                    break;
                case 2: //"0.000#E+000"
                    ret = new Cell()
                        {
                            CellValue = new CellValue(string.Format("{0:E3}", (ts.TotalSeconds))),
                            DataType = new EnumValue<CellValues>(CellValues.Number),
                            StyleIndex = 3
                        };
                    break;
                default: //"F5"
                    ret = new Cell()
                        {
                            CellValue = new CellValue(ts.TotalSeconds.ToString("F5")),
                            DataType = new EnumValue<CellValues>(CellValues.Number)
                        };
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Cell 객체 생성
        /// </summary>
        private Cell ConstructCell(string value, CellValues dataType)
        {
            // No style index is set, so the cell uses cell format 0 unless the caller sets
            // StyleIndex afterwards, as WriteColumn does.
            return new Cell()
                {
                    CellValue = new CellValue(value),
                    DataType = new EnumValue<CellValues>(dataType)
                };
        }

        /// <summary>
        /// [DataExportForm] 정보 텍스트를 파일에 변환을 위한 메서드
        /// </summary>
        private void WriteInfor(SheetData sd, string[] infoArr)
        {
            // One single-cell text row per string, appended after the rows sd already holds.
            foreach (string s in infoArr)
            {
                // Constructing header
                Row row = new Row();
                row.Append(ConstructCell(s, CellValues.String));

                // Insert the header row to the SheetData
                sd.AppendChild(row);
            }
        }

        /// <summary>
        /// 엑셀 파일CORE 형식 스타일 object 생성.  
        /// 
        /// * 버젼 * 
        ///   - 1.2.6  : 0.000#E+000.000 날짜 형식을 0.000E+000으로 변경 for Format Detection in Excel file.
        /// </summary>
        private Stylesheet CreateStylesheet()
        {
            Stylesheet stylesheet1 = new Stylesheet();

            // Font 0 is Calibri 11 and font 1 Calibri 12 bold; the cell formats refer to them by
            // these positions.
            Fonts fonts1 = new Fonts();

            Font font1 = new Font();
            FontName fontName1 = new FontName();
            fontName1.Val = StringValue.FromString("Calibri");
            FontSize fontSize1 = new FontSize();
            fontSize1.Val = DoubleValue.FromDouble(11);

            font1.FontName = fontName1;
            font1.FontSize = fontSize1;
            fonts1.Append(font1);

            //extra font for header row
            font1 = new Font();
            fontName1 = new FontName();
            fontName1.Val = StringValue.FromString("Calibri");
            fontSize1 = new FontSize();
            fontSize1.Val = DoubleValue.FromDouble(12);

            font1.FontName = fontName1;
            font1.FontSize = fontSize1;
            Bold bold = new Bold();
            font1.Bold = bold;
            fonts1.Append(font1);

            // Each Count attribute is set from the number of children appended.
            fonts1.Count = (uint) fonts1.ChildElements.Count;

            Fills fills1 = new Fills();

            // Fill 0 (none) and fill 1 (gray125) are the two entries the spreadsheet format
            // reserves at the start of the fill list; fill 2, the solid grey, is the one the
            // header formats use.
            Fill fill1 = new Fill();
            PatternFill patternFill1 = new PatternFill();
            patternFill1.PatternType = PatternValues.None;
            fill1.PatternFill = patternFill1;
            fills1.Append(fill1);

            //needed for some reason
            Fill fill2 = new Fill();
            PatternFill patternFill2 = new PatternFill();
            patternFill2.PatternType = PatternValues.Gray125;
            fill2.PatternFill = patternFill2;
            fills1.Append(fill2);

            Fill fill3 = new Fill();
            PatternFill patternFill3 = new PatternFill();
            patternFill3.PatternType = PatternValues.Solid;
            patternFill3.ForegroundColor = new ForegroundColor();
            patternFill3.ForegroundColor.Rgb = HexBinaryValue.FromString("bec1c4");
            patternFill3.BackgroundColor = new BackgroundColor();
            patternFill3.BackgroundColor.Rgb = patternFill3.ForegroundColor.Rgb;

            fill3.PatternFill = patternFill3;
            fills1.Append(fill3);
            fills1.Count = (uint) fills1.ChildElements.Count;

            // Border 0 has no lines, border 1 thin lines on all four sides, border 2 a thick
            // bottom line for header rows.
            Borders borders1 = new Borders();

            // default border
            Border border1 = new Border();
            border1.LeftBorder = new LeftBorder();
            border1.RightBorder = new RightBorder();
            border1.TopBorder = new TopBorder();
            border1.BottomBorder = new BottomBorder();
            border1.DiagonalBorder = new DiagonalBorder();

            borders1.Append(border1);

            border1 = new Border();
            border1.LeftBorder = new LeftBorder();
            border1.LeftBorder.Style = BorderStyleValues.Thin;
            border1.RightBorder = new RightBorder();
            border1.RightBorder.Style = BorderStyleValues.Thin;
            border1.TopBorder = new TopBorder();
            border1.TopBorder.Style = BorderStyleValues.Thin;
            border1.BottomBorder = new BottomBorder();
            border1.BottomBorder.Style = BorderStyleValues.Thin;
            border1.DiagonalBorder = new DiagonalBorder();

            borders1.Append(border1);

            // for header row
            border1 = new Border();
            border1.LeftBorder = new LeftBorder();
            border1.RightBorder = new RightBorder();
            border1.TopBorder = new TopBorder();
            border1.BottomBorder = new BottomBorder();
            border1.BottomBorder.Style = BorderStyleValues.Thick;
            border1.DiagonalBorder = new DiagonalBorder();

            borders1.Append(border1);

            borders1.Count = (uint) borders1.ChildElements.Count;

            // One cell style format with all ids 0, which every cell format below references
            // through FormatId 0 and the Normal cell style uses.
            CellStyleFormats cellStyleFormats1 = new CellStyleFormats();
            CellFormat cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = 0U;
            cellFormat1.FontId = 0U;
            cellFormat1.FillId = 0U;
            cellFormat1.BorderId = 0U;
            cellStyleFormats1.Append(cellFormat1);
            cellStyleFormats1.Count = (uint) cellStyleFormats1.ChildElements.Count;

            // Custom number format ids start at 164 because lower ids are built-in formats in
            // SpreadsheetML. The five formats below get 164 (date-time), 165 (#,##0.0000), 166
            // (0.000E+000), 167 (#,##0.00) and 168 (text @).
            uint iExcelIndex = 164;
            NumberingFormats numberingFormats1 = new NumberingFormats();
            CellFormats cellFormats1 = new CellFormats();

            // Cell formats are addressed by position as Cell.StyleIndex: 0 default, 1 date-time, 2
            // #,##0.0000, 3 0.000E+000, 4 text, 5 bold text, 6 bold centred text on grey with
            // thick bottom border, 7 bold centred #,##0.00 with thick bottom border, 8 text on
            // grey with thin borders. Appending in another order changes what every StyleIndex
            // used above means.
            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = 0;
            cellFormat1.FontId = 0;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 0;
            cellFormat1.FormatId = 0;
            cellFormats1.Append(cellFormat1);

            NumberingFormat numberingFormat3 = new NumberingFormat();
            numberingFormat3.NumberFormatId = iExcelIndex++;
            numberingFormat3.FormatCode = StringValue.FromString("dd/mm/yyyy hh:mm:ss");
            numberingFormats1.Append(numberingFormat3);

            NumberingFormat numberingFormat4 = new NumberingFormat();
            numberingFormat4.NumberFormatId = iExcelIndex++;
            numberingFormat4.FormatCode = StringValue.FromString("#,##0.0000");
            numberingFormats1.Append(numberingFormat4);
            
            NumberingFormat numberingFormat5 = new NumberingFormat();
            numberingFormat5.NumberFormatId = iExcelIndex++;
            numberingFormat5.FormatCode = StringValue.FromString("0.000E+000");
            numberingFormats1.Append(numberingFormat5);

            NumberingFormat numberingFormatD = new NumberingFormat();
            numberingFormatD.NumberFormatId = iExcelIndex++;
            numberingFormatD.FormatCode = StringValue.FromString("#,##0.00");
            numberingFormats1.Append(numberingFormatD);

            NumberingFormat numberingFormatT = new NumberingFormat();
            numberingFormatT.NumberFormatId = iExcelIndex++;
            numberingFormatT.FormatCode = StringValue.FromString("@"); // Only Text
            numberingFormats1.Append(numberingFormatT);

            // Two alignments with the same centred settings, one for header format 6 and one for
            // format 7, so each CellFormat gets its own Alignment element.
            Alignment headerAlignment = new Alignment();
            headerAlignment.Vertical = VerticalAlignmentValues.Center;
            headerAlignment.Horizontal = HorizontalAlignmentValues.Center;

            Alignment data = new Alignment();
            data.Vertical = VerticalAlignmentValues.Center;
            data.Horizontal = HorizontalAlignmentValues.Center;

            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormat3.NumberFormatId;
            cellFormat1.FontId = 0;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 0;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormats1.Append(cellFormat1);

            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormat4.NumberFormatId;
            cellFormat1.FontId = 0;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 0;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormats1.Append(cellFormat1);

            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormat5.NumberFormatId;
            cellFormat1.FontId = 0;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 0;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormats1.Append(cellFormat1);

            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormatT.NumberFormatId;
            cellFormat1.FontId = 0;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 0;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormats1.Append(cellFormat1);

            // header row, log save
            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormatT.NumberFormatId;
            cellFormat1.FontId = 1;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 0;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormats1.Append(cellFormat1);

            // header row
            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormatT.NumberFormatId;
            cellFormat1.FontId = 1;
            cellFormat1.FillId = 2;
            cellFormat1.BorderId = 2;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormat1.Alignment = headerAlignment;
            cellFormats1.Append(cellFormat1);

            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormatD.NumberFormatId;
            cellFormat1.FontId = 1;
            cellFormat1.FillId = 0;
            cellFormat1.BorderId = 2;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormat1.Alignment = data;
            cellFormats1.Append(cellFormat1);

            cellFormat1 = new CellFormat();
            cellFormat1.NumberFormatId = numberingFormatT.NumberFormatId;
            cellFormat1.FontId = 0;
            cellFormat1.FillId = 2;
            cellFormat1.BorderId = 1;
            cellFormat1.FormatId = 0;
            cellFormat1.ApplyNumberFormat = BooleanValue.FromBoolean(true);
            cellFormats1.Append(cellFormat1);

            numberingFormats1.Count = (uint) numberingFormats1.ChildElements.Count;
            cellFormats1.Count = (uint) cellFormats1.ChildElements.Count;

            // Children are appended in the order the SpreadsheetML schema requires for a
            // stylesheet: numFmts, fonts, fills, borders, cellStyleXfs, cellXfs, then cellStyles,
            // dxfs and tableStyles.
            stylesheet1.Append(numberingFormats1);
            stylesheet1.Append(fonts1);
            stylesheet1.Append(fills1);
            stylesheet1.Append(borders1);
            stylesheet1.Append(cellStyleFormats1);
            stylesheet1.Append(cellFormats1);

            CellStyles cellStyles1 = new CellStyles();
            CellStyle cellStyle1 = new CellStyle();
            cellStyle1.Name = StringValue.FromString("Normal");
            cellStyle1.FormatId = 0U;
            cellStyle1.BuiltinId = 0U;
            cellStyles1.Append(cellStyle1);
            cellStyles1.Count = (uint) cellStyles1.ChildElements.Count;
            stylesheet1.Append(cellStyles1);

            DifferentialFormats differentialFormats1 = new DifferentialFormats();
            differentialFormats1.Count = 0U;
            stylesheet1.Append(differentialFormats1);

            TableStyles tableStyles1 = new TableStyles();
            tableStyles1.Count = 0U;
            tableStyles1.DefaultTableStyle = StringValue.FromString("TableStyleMedium9");
            tableStyles1.DefaultPivotStyle = StringValue.FromString("PivotStyleLight16");
            stylesheet1.Append(tableStyles1);

            return stylesheet1;
        }

        #region Background Worker Do Work Event

        #region .XLSX 파일 변환 관련 메서드

        /// <summary>
        /// * 파일별 .XLSX 형식 변환을 담당하는 메서드(이진 파일 -> *.XLSX)
        /// </summary>
        private void bgWorkerToExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker) sender;
            // The worker finds its own row through _DataConvTable and reports through the row's
            // ConvFactor.Status, which the UI timer paints; nothing is returned through e.Result.
            ConvFactor cf = (ConvFactor) ((C1.Win.C1FlexGrid.Row) _DataConvTable[bgWorker]).UserData;
            prevbp = -1;

            UnitReportGeneralData urgd = null;
            UnitReportCycleData urcd = null;
            UnitSMEisData used = null;

            try
            {
                DataFileReader dfr = new DataFileReader(_dataConvSet.UnitC);
                // An open failure and a file without a recognised header both end the job with a
                // status and no output; RunWorkerCompleted still fires and counts the row.
                if (!dfr.Open(cf.SrcFile))
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.OPENFAILED);
                    dfr.Close();
                    return;
                }

                double prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                cf.Status.SetStatus((int)(prog), prog, eConvStatus.READING);

                if (!dfr.IsHeader) // unsupported file
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.UNSUPFILE);
                    dfr.Close();
                    return;
                }

                DataHeaderValues dhv = dfr.DataHeaderValues;

                List<object> dataList = new List<object>();
                while (true)
                {
                    // Stopping while reading ends the job here, with the stop status set at the
                    // current read position.
                    if (bgWorker.CancellationPending)
                    {
                        prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.USERSTOPSAVED_II);
                        dfr.Close();
                        return;
                    }

                    // ReadDatas fills whichever of the three references the next record belongs
                    // to. A return of -2 means nothing to keep from this call and -1 marks end of
                    // file; because the -2 test comes first, a record returned together with -1 is
                    // still kept. Only records matching _DataType are collected.
                    int errorcode = dfr.ReadDatas(ref urgd, ref urcd, ref used, true);
                    if (errorcode != -2)
                    {
                        if (_DataType == 0 && urgd != null)
                        {
                            dataList.Add(urgd);
                        }
                        else if (_DataType == 1 && urcd != null)
                        {
                            dataList.Add(urcd);
                        }
                        else if (_DataType == 2 && used != null)
                        {
                            dataList.Add(used);
                        }
                    }
                    if (errorcode == -1) // EOF에 도달했을때 EOF로 세팅하기 위함.
                    {
                        prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.READING);
                        break;
                    }

                    prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                    // Throttles status updates to steps of more than one percentage point.
                    // Example: after 10.0 is reported, 10.8 is skipped and 11.2 is reported and
                    // becomes the new mark.
                    if (prog - prevbp > 1)
                    {
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.READING);
                        prevbp = prog;
                    }
                    // Sleep(0) gives up the rest of the time slice to other ready threads, letting
                    // the parallel workers and the UI share the CPU.
                    System.Threading.Thread.Sleep(0); // escape current scope
                }

                dfr.Close();

                // The whole list is written in one go after reading; the int cast requires
                // DataFileToExcel.eDataType to use the same 0, 1, 2 values for general, cycle and
                // EIS as _DataType.
                DataFileToExcel dataFileToExcel = new DataFileToExcel(_dataConvSet, (DataFileToExcel.eDataType)_DataType, dhv, dataList);
                dataFileToExcel.Run(cf.DstFile, bgWorker, cf.Status);
                cf.Status.SetStatus(100, 100, eConvStatus.COMPLETE);
            }
            catch (Exception)
            {
                // Any exception, in reading or in writing, ends the row as FILECREATFAILED.
                cf.Status.SetStatus(0, 0, eConvStatus.FILECREATFAILED);
            }
        }

        /// <summary>
        /// .XLS (Excel 97-2003) conversion through DataFileExcelWriter: the information sheet, then the rows of the
        /// chosen type as they are read. Stop saves the rows written so far.
        /// </summary>
        private void bgWorkerToExcelOld_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker) sender;
            ConvFactor cf = (ConvFactor) ((C1.Win.C1FlexGrid.Row) _DataConvTable[bgWorker]).UserData;

            UnitReportGeneralData urgd = null;
            UnitReportCycleData urcd = null;
            UnitSMEisData used = null;

            try
            {
                DataFileReader dfr = new DataFileReader(_dataConvSet.UnitC);
                if (!dfr.Open(cf.SrcFile))
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.OPENFAILED);
                    dfr.Close();
                    return;
                }

                if (!dfr.IsHeader) // unsupported file
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.UNSUPFILE);
                    dfr.Close();
                    return;
                }

                // The .xls writer is created and its header written before any record is read, so
                // rows go to the writer as they arrive instead of being collected first.
                DataFileExcelWriter xw = new DataFileExcelWriter(_dataConvSet.UnitC, _LangIdx);
                xw.Create(cf.DstFile, DataFile.eExcelFormat.Office);
                xw.WriteHeader((DataFile.eDataFormat)_DataType, dfr.DataHeaderValues);

                // stopped lets the end of the method choose the stop status after the same Save
                // path a full run takes.
                bool stopped = false;
                int idx = 0;
                double prog = 0;
                while (true)
                {
                    if (bgWorker.CancellationPending)
                    {
                        stopped = true;
                        break;
                    }

                    int errorcode = dfr.ReadDatas(ref urgd, ref urcd, ref used, true);
                    if (errorcode != -2)
                    {
                        if (_DataType == 0 && urgd != null)
                        {
                            // General rows are numbered from 0 (idx++), while cycle and EIS rows
                            // use ++idx and start at 1. The cycle array holds 17 values and the
                            // EIS array 21, with cycle, file and step numbers shifted to 1-based.
                            xw.WriteData(idx++, urgd, _dataConvSet.TimeFormat);
                        }
                        else if (_DataType == 1 && urcd != null)
                        {
                            xw.WriteData(new object[] { ++idx, urcd.CycleNo + 1, urcd.ChgQ, urcd.DChgQ, urcd.AccQ, urcd.ChgEgy, urcd.DChgEgy, urcd.AccEgy,
                                urcd.CoulEff, urcd.EgyEff, urcd.MaxV, urcd.ChgLastV, urcd.DChgLastV, urcd.ChgQs, urcd.DChgQs, urcd.ChgQ_Q0, urcd.DchgQ_Q0 }, _dataConvSet.TimeFormat);
                        }
                        else if (_DataType == 2 && used != null)
                        {
                            xw.WriteData(new object[] { ++idx, used.TestTime, used.FileNo + 1, used.FileTime, used.CycleNo + 1, used.CycleTime, used.StepNo + 1, used.StepTime,
                                used.Frequency, used.Zre, used.Zim, used.Zmag, used.ZPhase, used.Vdc, used.Idc, used.Eoc, used.Temperature,
                                used.Aux[0], used.Aux[1], used.Aux[2], used.Setting }, _dataConvSet.TimeFormat);
                        }
                    }
                    // prog keeps the last read position so a stop can report how far the file got.
                    prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                    if (errorcode == -1) // EOF
                    {
                        break;
                    }
                    // Status is updated after every record here, without the one-point throttle of
                    // the .xlsx worker.
                    cf.Status.SetStatus((int)(prog), prog, eConvStatus.CONVERTING_II);
                }
                dfr.Close();

                string errmsg;
                // A failed save takes precedence over both outcomes; otherwise a stopped run
                // reports the stop status at the last position and a full run reports 100 percent.
                if (!xw.Save(out errmsg))
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.FILECREATFAILED);
                }
                else if (stopped)
                {
                    cf.Status.SetStatus((int)(prog), prog, eConvStatus.USERSTOPSAVED_II);
                }
                else
                {
                    cf.Status.SetStatus(100, 100, eConvStatus.COMPLETE);
                }
            }
            catch (Exception)
            {
                cf.Status.SetStatus(0, 0, eConvStatus.FILECREATFAILED);
            }
        }

        #endregion

        #region .TXT 파일 변환 관련 메서드

        /// <summary>
        /// * 파일별 .TXT 형식 변환을 담당하는 메서드(이진 파일 -> *.TXT)
        /// </summary>
        private void bgWorkerToAscii_DoWork(object sender, DoWorkEventArgs e)
        {
            UnitReportGeneralData urgd = null;
            UnitReportCycleData urcd = null;
            UnitSMEisData used = null;

            try
            {
                BackgroundWorker bgWorker = (BackgroundWorker)sender;
                ConvFactor cf = (ConvFactor)((C1.Win.C1FlexGrid.Row)_DataConvTable[bgWorker]).UserData;
                DataFileReader dfr = new DataFileReader(_dataConvSet.UnitC);
                if (!dfr.Open(cf.SrcFile))
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.OPENFAILED);
                    dfr.Close();
                    return;
                }

                // Status shows converting at the open position before the header check; the read
                // loop then switches it to READING.
                double prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                cf.Status.SetStatus((int)(prog), prog, eConvStatus.CONVERTING_II);

                if (!dfr.IsHeader) // unsupported file
                {
                    cf.Status.SetStatus(0, 0, eConvStatus.UNSUPFILE);
                    dfr.Close();
                    return;
                }
                // Set Header values

                DataHeaderValues dhv = dfr.DataHeaderValues;

                // Without split save the records of the chosen type are gathered in this list
                // before anything is written.
                List<object> dataList = new List<object>();
                // Split save reads the records itself (DataToAsciiSplit), so the reader is left at the first record.
                while (!_dataConvSet.SplitSave)
                {
                    // Stopping during collection closes the reader and returns without changing
                    // the status.
                    if (bgWorker.CancellationPending)
                    {
                        dfr.Close();
                        return;
                    }

                    // -2 and -1 are handled as in the .xlsx worker: -2 keeps nothing, -1 ends the
                    // loop after keeping its record.
                    int errorcode = dfr.ReadDatas(ref urgd, ref urcd, ref used, true);
                    if (errorcode != -2)
                    {
                        if (_DataType == 0 && urgd != null)
                        {
                            dataList.Add(urgd);
                        }
                        else if (_DataType == 1 && urcd != null)
                        {
                            dataList.Add(urcd);
                        }
                        else if (_DataType == 2 && used != null)
                        {
                            dataList.Add(used);
                        }
                    }
                    if (errorcode == -1) // EOF
                    {
                        break;
                    }

                    prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                    cf.Status.SetStatus((int)(prog), prog, eConvStatus.READING);
                    System.Threading.Thread.Sleep(0); // escape current scope
                }

                // Both branches map the writer's result the same way: ERR_USERSTOP gives the stop
                // status, any other non-zero code is shown through ERRCODE with that code, and 0
                // falls through to COMPLETE.
                if (_dataConvSet.SplitSave)
                {
                    // Split save passes the result folder, the base name and the points per file;
                    // the reader is still positioned right after the header.
                    int errorCode = DataToAsciiSplit(cf.DstPath, cf.DstFileNameWithoutExt, dhv, bgWorker,
                                                     dfr, e, _dataConvSet.SplitSavePoint);
                    if (errorCode == ERR_USERSTOP)
                    {
                        prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.USERSTOPSAVED_II);
                        dfr.Close();
                        return;
                    }
                    if (errorCode != 0) // unknown problem
                    {
                        prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.ERRCODE, errorCode);
                        dfr.Close();
                        return;
                    }
                }
                else
                {
                    int errorCode = DataToAscii(cf, cf.DstFile, dhv, dataList, bgWorker, dfr, e);
                    if (errorCode == ERR_USERSTOP)
                    {
                        prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.USERSTOPSAVED_II);
                        dfr.Close();
                        return;
                    }
                    if (errorCode != 0) // unknown problem
                    {
                        prog = GetProgValue(dfr.FileLength, dfr.FilePosition);
                        cf.Status.SetStatus((int)(prog), prog, eConvStatus.ERRCODE, errorCode);
                        dfr.Close();
                        return;
                    }
                }
                
                dfr.Close();
                cf.Status.SetStatus(100, 100, eConvStatus.COMPLETE);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 단일 파일 생성
        /// </summary>
        private int DataToAscii(ConvFactor cf, string idstfile, DataHeaderValues dhv, List<object> dataList, BackgroundWorker bgWorker, DataFileReader dfr, DoWorkEventArgs e)
        {
            int errorCode = 0;

            try
            {
                // colType remembers which title row was last written (-1 none), so the column row
                // is written before the first record and again only if the record type changes.
                int colType = -1;
                // Re-reads the shared settings on the worker thread; the writer options below come
                // from this copy.
                _dataConvSet = GblSet._dataConvSet;
                DataFileTextWriter rfdta = new DataFileTextWriter(_dataConvSet.UnitC, (DataFile.eDataFormat)_DataType);
                // Create, then GenColLanguage, then WriteHeader: a non-zero code from Create or
                // WriteHeader closes the writer and is returned unchanged.
                errorCode = rfdta.Create(idstfile, (DataFile.eDelimiter)_Delimiter);
                if (errorCode != 0)
                {
                    rfdta.Close();
                    return errorCode;
                }

                rfdta.GenColLanguage(_dataConvSet.UnitC, _LangIdx);
                errorCode = rfdta.WriteHeader(dhv);
                if (errorCode != 0)
                {
                    rfdta.Close();
                    return errorCode;
                }

                // 실제 Data Write 처리
                double percent = 0;
                cf.Status.SetStatus((int)(percent), percent, eConvStatus.CONVERTING_II);
                int idx = 0;
                foreach (var o in dataList)
                {
                    // A Stop press ends the write with ERR_USERSTOP after closing the writer.
                    if (bgWorker.CancellationPending)
                    {
                        rfdta.Close();
                        return ERR_USERSTOP;
                    }

                    if (o is UnitReportGeneralData)
                    {
                        var data = (UnitReportGeneralData)o;
                        if (colType != 0)
                        {
                            rfdta.WriteColumn(DataFile.eDataFormat.GENERAL, _dataConvSet);
                            colType = 0;
                        }
                        // General records also receive the reader's IrStepDict; cycle and EIS
                        // records get null.
                        errorCode = rfdta.WriteData(idx++, data, _dataConvSet, (DataFile.eDelimiter)_Delimiter, dfr.IrStepDict);
                        // A write error leaves the loop with that code; the writer is closed below
                        // and the code returned.
                        if (errorCode != 0)
                        {
                            break;
                        }
                    }
                    else if (o is UnitReportCycleData)
                    {
                        var data = (UnitReportCycleData)o;
                        if (colType != 1)
                        {
                            rfdta.WriteColumn(DataFile.eDataFormat.CYCLE, _dataConvSet);
                            colType = 1;
                        }
                        errorCode = rfdta.WriteData(idx++, data, _dataConvSet, (DataFile.eDelimiter)_Delimiter, null);

                        if (errorCode != 0)
                        {
                            break;
                        }
                    }
                    else if (o is UnitSMEisData)
                    {
                        var data = (UnitSMEisData)o;
                        if (colType != 2)
                        {
                            rfdta.WriteColumn(DataFile.eDataFormat.EIS, _dataConvSet);
                            colType = 2;
                        }
                        errorCode = rfdta.WriteData(idx++, data, _dataConvSet, (DataFile.eDelimiter)_Delimiter, null);

                        if (errorCode != 0)
                        {
                            break;
                        }
                    }
                    // Progress here is the share of records written. Example: 250 of 1000 gives
                    // 25. With an empty list the loop does not run and the file keeps only the
                    // header output.
                    percent = (double)(idx) / (double)dataList.Count * 100.0f;
                    cf.Status.SetStatus((int)(percent), percent, eConvStatus.CONVERTING_II);
                    System.Threading.Thread.Sleep(0);
                }
                rfdta.Close();
            }
            catch (Exception)
            {
                // -1 stands for any exception.
                return -1; // Unknown
            }

            return errorCode;
        }

        /// <summary>
        /// 분할 파일 생성
        /// </summary>
        private int DataToAsciiSplit(string dstpath, string dstfile, DataHeaderValues dhv, BackgroundWorker bgWorker, DataFileReader dfr, DoWorkEventArgs e, int pointperfile)
        {
            UnitReportGeneralData urgd = null;
            UnitReportCycleData urcd = null;
            UnitSMEisData used = null;

            try
            {
                // filecnt numbers the parts from 0, cnt counts records in the current part, and
                // dataidx keeps counting across parts so the index column continues.
                int filecnt = 0;
                bool bEOF = false;
                int cnt = 0;
                string fileName;
                // The result folder and base name are combined into dstpath, and that path is
                // created as the folder holding the parts; a non-zero code from either step is
                // returned.
                int ret = Common.PathCombine(dstpath, dstfile, out dstpath, out fileName);
                if (ret != 0)
                    return ret;

                ret = Common.CreateFolder(dstpath, out fileName);
                if (ret != 0)
                    return ret;

                int dataidx = 0;
                while (!bEOF)
                {
                    // Each outer pass opens one part named base_NNN plus the extension
                    // Define.Delimiter gives for the chosen delimiter. Example: base Cell1 gives
                    // Cell1_000, Cell1_001 and so on.
                    string strExt = Define.Delimiter[_Delimiter];
                    // colType resets per part, so each part gets its own column title row before
                    // its first record.
                    int colType = -1;
                    string dstFullPath;

                    ret = Common.PathCombine(dstpath, string.Format("{0}_{1:D3}{2}", dstfile, filecnt++, strExt), out dstFullPath, out fileName);
                    if (ret != 0)
                        return ret;

                    DataFileTextWriter rfdta = new DataFileTextWriter(_dataConvSet.UnitC, (DataFile.eDataFormat)_DataType);

                    ret = rfdta.Create(dstFullPath, (DataFile.eDelimiter)_Delimiter);
                    if (ret != 0)
                    {
                        rfdta.Close();
                        return ret;
                    }

                    rfdta.GenColLanguage(_dataConvSet.UnitC, _LangIdx);
                    ret = rfdta.WriteHeader(dhv);
                    if (ret != 0)
                    {
                        rfdta.Close();
                        return ret;
                    }

                    double prog = (double)dfr.FilePosition / (double)dfr.FileLength * 100.0f;
                    // Progress goes through ReportProgress with { percent, status } instead of
                    // cf.Status.
                    bgWorker.ReportProgress((int)(prog), new object[] { prog, eConvStatus.CONVERTING_II });


                    while (true)
                    {
                        if (bgWorker.CancellationPending)
                        {
                            rfdta.Close();
                            return ERR_USERSTOP;
                        }

                        int errorcode = dfr.ReadDatas(ref urgd, ref urcd, ref used, true);
                        if (errorcode != -2)
                        {
                            if (_DataType == 0 && urgd != null)
                            {
                                if(colType != 0)
                                {
                                    rfdta.WriteColumn(DataFile.eDataFormat.GENERAL, _dataConvSet);
                                    colType = 0;
                                }
                                // Rows are written as in DataToAscii, so each value is in the column and SI prefix its title names.
                                ret = rfdta.WriteData(dataidx++, urgd, _dataConvSet, (DataFile.eDelimiter)_Delimiter, dfr.IrStepDict);
                                if (ret != 0)
                                    break; // 변환실패
                                // After pointperfile records the part is finished: cnt resets and
                                // the inner loop ends so the next pass opens a new file. Example:
                                // 1000 per file with 2500 records gives parts of 1000, 1000 and
                                // 500. A pointperfile of 0 or less ends each part after one
                                // record.
                                if (++cnt >= pointperfile) // 파일을 쪼개서 저장하기 위함.
                                {
                                    cnt = 0;
                                    break;
                                }
                            }
                            else if (_DataType == 1 && urcd != null)
                            {
                                if (colType != 1)
                                {
                                    rfdta.WriteColumn(DataFile.eDataFormat.CYCLE, _dataConvSet);
                                    colType = 1;
                                }
                                ret = rfdta.WriteData(dataidx++, urcd, _dataConvSet, (DataFile.eDelimiter)_Delimiter, null);
                                if (ret != 0)
                                    break; // 변환실패
                                if (++cnt >= pointperfile)
                                {
                                    cnt = 0;
                                    break;
                                }
                            }
                            else if (_DataType == 2 && used != null)
                            {
                                if (colType != 2)
                                {
                                    rfdta.WriteColumn(DataFile.eDataFormat.EIS, _dataConvSet);
                                    colType = 2;
                                }
                                ret = rfdta.WriteData(dataidx++, used, _dataConvSet, (DataFile.eDelimiter)_Delimiter, null);
                                if (ret != 0)
                                    break; // 변환실패
                                if (++cnt >= pointperfile)
                                {
                                    cnt = 0;
                                    break;
                                }
                            } 
                        }
                        // End of file ends both loops; a record returned together with -1 was
                        // written above. If the file ends right after a part filled, the next pass
                        // still opens one more part, which gets a record only if the final read
                        // returned one.
                        if (errorcode == -1) // EOF에 도달했을때 EOF로 세팅하기 위함.
                        {
                            bEOF = true;
                            break;
                        }

                        prog = (double)dfr.FilePosition / (double)dfr.FileLength * 100.0f;
                        bgWorker.ReportProgress((int)(prog), new object[] { prog, eConvStatus.CONVERTING_II });
                        System.Threading.Thread.Sleep(0); // escape current scope                            
                    }
                    // Each part is closed before the next one is opened.
                    if (rfdta != null)
                        rfdta.Close();
                }
            }
            catch (Exception)
            {
                return -1; // Unknown
            }
            // 0 means every part was written up to end of file.
            return 0;
        }

        #region Llegacy

        /// <summary>
        /// General데이터 전체 변환 
        /// </summary>
        private void WriteDataSheet(WriteLargeExcelFileEfficiently.OpenXmlWriterHelper openXmlExportHelper, WorkbookPart workbookPart, Sheets sheets, uint sheetid, string sheetname, List<UnitReportGeneralData> datalist)
        {
            // Streams the sheet with OpenXmlWriter instead of building the element tree: Worksheet
            // and SheetData start tags, a header row from _GenDataColList written as shared
            // strings through the helper, then one row per record.
            WorksheetPart newWorksheetPart = workbookPart.AddNewPart<WorksheetPart>();

            Sheet sheet = new Sheet()
                {
                    Id = workbookPart.GetIdOfPart(newWorksheetPart),
                    SheetId = sheetid,
                    Name = sheetname
                };
            sheets.Append(sheet);

            // Constructing cells
            using (OpenXmlWriter oxw = OpenXmlWriter.Create(newWorksheetPart))
            {
                oxw.WriteStartElement(new Worksheet());
                oxw.WriteStartElement(new SheetData());

                //write out column header
                oxw.WriteStartElement(new Row());
                foreach (string col in _GenDataColList)
                {
                    openXmlExportHelper.WriteCellValueSax(oxw, col, CellValues.SharedString);
                }
                oxw.WriteEndElement();

                //now write out data
                for(int inx = 0; inx < datalist.Count; inx++)
				{
                    oxw.WriteStartElement(new Row());
                    // 16 cells per record in the header order; the index comes from _DataIndex,
                    // times are total seconds, and cycle and step numbers are written as stored.
                    openXmlExportHelper.WriteCellValueSax(oxw, _DataIndex.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].TestTime.TotalSeconds.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].CycleNo.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].CycleTime.TotalSeconds.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].StepNo.ToString(), CellValues.Number);

                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].StepTime.TotalSeconds.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Current.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Voltage.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Auxiliary.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Temperature.ToString(), CellValues.Number);

                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Ocp.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Power.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Load.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].AccQ.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].AbsQ.ToString(), CellValues.Number);
                    openXmlExportHelper.WriteCellValueSax(oxw, datalist[inx].Range.ToString(), CellValues.String);

                    oxw.WriteEndElement();

                    _DataIndex++;
                }
                // The two end tags close SheetData and then Worksheet.
                oxw.WriteEndElement();
                oxw.WriteEndElement();
                oxw.Close();
            }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// 정보 데이터 생성
        /// </summary>
        /// <param name="dhv"></param>
        private string[] CreateInforArray(DataHeaderValues dhv)
        {
            // Lines for an information sheet: a report title picked by _DataType (empty for any
            // other value) followed by "  * label : value" lines taken from the header and the
            // first sequence entry.
            List<string> infoArr = new List<string>();
            string reportType = string.Empty;

            if (_DataType == 0)
            {
                reportType = Resources.General_Data_Report;
            }
            else if (_DataType == 1)
            {
                reportType = Resources.Cycle_Data_Report;
            }
            else if (_DataType == 2)
            {
                reportType = Resources.EIS_Data_Report;
            }

            SeqDataSet sds = dhv.seqDataSet;
            // First() throws when SeqDataList is empty, so the header must carry at least one
            // sequence entry.
            SeqData scd = sds.SeqDataList.First();
            TestReport test = sds.SeqDataList.First().Report;

            string dataFileName = dhv.FileName;
            string testTime = dhv.GetTimeString();
            string lastStatus = dhv.GetLastStatusString(true);
            string pausedTime = dhv.GetPauseTimeString();
            string dataCount = dhv.DataCount.ToString();
            string tester = test.Name;
            string productNo = test.ProductInfo;
            string memo = test.Memo;
            string schScdFileName = sds.FileName;
            // The step count is "0" when the first entry has no schedule data.
            string stepCnt = scd.SchData == null ? "0" : scd.SchData.SchStepList.Count.ToString();

            infoArr.Add(reportType);
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Test_Data_File, dataFileName));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Test_Duration, testTime));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Test_LastStatus, lastStatus));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Test_PausedTime, pausedTime));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Data_Count, dataCount));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Tester, tester));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Product_No_d, productNo));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Memo, memo));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Schedule_File_Name, schScdFileName));
            infoArr.Add(string.Format("  * {0} : {1}", Resources.Step_Count, stepCnt));

            return infoArr.ToArray();
        }

        /// <summary>
        /// 전체파일 읽는 중 (Binary 읽는 중, 변환의 Progress 값)
        /// 
        /// * pos = (long)(size * percent / 100) 상기식이 다시 변환되서 정확한 Percent는 보장안됨
        ///   OnProcess화면 및 File화면의 Percent가 0%->100% 비율이 정확하지 않음
        /// </summary>
        private double GetProgValue(long size, long pos)
        {
            // Example: pos 512 of size 2048 gives 25.0. Both values are converted to double first,
            // so a size of 0 yields NaN or infinity rather than a DivideByZeroException.
            return ((double)pos / (double)size * 100.0f);
        }

        /// <summary>
        /// [Export Form 파일명] Grid Text에서 파일 이름에 입력하면 안되는 문자가 포함되어있는지 체크
        /// </summary>		
        private bool CheckInvalidFileName()
        {
            // Collects the result-name text of every row, checked or not, and reports true when
            // Common.IsInvalidFileNameChars returns a count above zero.
            List<string> textName = new List<string>();
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                TextBox tb = (TextBox)((HostedControl)_RowHostCtrlTable[fileListFlexGrid.Rows[r]])._Ctrl;
                textName.Add(tb.Text);
            }

            if (Common.IsInvalidFileNameChars(textName.ToArray()) > 0)
			{
				return true;
			}
			return false;
        }

        /// <summary>
        /// 파일 변환 완료 다 되면 Complete 타입 표시.
        /// FlexGrid에 OwnerDrawCell 메소드 참조
        /// </summary>
        private void bgWorkerExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs once per worker, on the thread that started the workers (the UI thread here),
            // however DoWork ended, so every row is counted.
            BackgroundWorker bgWorkerToExcel = (BackgroundWorker) sender;
            C1.Win.C1FlexGrid.Row row = (C1.Win.C1FlexGrid.Row) _DataConvTable[bgWorkerToExcel];
            ConvFactor cf = (ConvFactor) row.UserData;

            var ctx = (ContextMenuTextBox) ((HostedControl) _RowHostCtrlTable[row])._Ctrl;
            // The text box shows the final destination name, and its Tag keeps the full path.
            ctx.Text = cf.DstFileName;
            ctx.Tag = cf.DstFile;

            // Unchecking the row keeps a second Convert from redoing it, and removing the worker
            // shrinks the table whose emptiness marks the batch's end.
            row[1] = false;
            _DataConvTable.Remove(bgWorkerToExcel);

            _ConvCounter++;
            tsslStatus.Text = string.Format("{0}({1}/{2})", Resources.Converting_ddd, _ConvCounter, _ConvTotal);

            // The last completion re-enables the controls, stops the stopwatch and shows the
            // elapsed seconds with one decimal.
            if (_DataConvTable.Count == 0)
            {
                EnableCtrl(true);
                _StopWatch.Stop();
                tsslStatus.Text = string.Format("{0} ({1} : {2:F1}sec)", Resources.Complete, Resources.Elapsed_Time, _StopWatch.Elapsed.TotalSeconds);
            }
        }

        /// <summary>
        /// 파일 리스트의 Progress를 표시하기 위한 OwnderDraw
        /// </summary>
        private void fileListFlexGrid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            try
            {
                // Only status cells of data rows are drawn here; a row without a status keeps the
                // grid's own drawing.
                if (e.Col == 2 && e.Row > 0) // Status
                {
                    ConvFactor cf = (ConvFactor) fileListFlexGrid.Rows[e.Row].UserData;
                    if (cf.Status == null)
                    {
                        return;
                    }

                    e.Style = fileListFlexGrid.Styles.Highlight;
                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background);

                    Rectangle rect = e.Bounds;

                    // The outline is shrunk by one pixel in each direction so its right and bottom
                    // edges stay inside the cell.
                    rect.Width -= 1;
                    rect.Height -= 1;

                    e.Graphics.DrawRectangle(_Pen, rect);

                    rect = e.Bounds;
                    // The bar is inset 2 pixels per side and its width scaled by Status.Value as a
                    // percentage. Example: a 104-pixel cell gives a 100-pixel inner width, and
                    // Value 37 draws 37 pixels of the gradient bitmap.
                    rect.Inflate(-2, -2);
                    rect.Width = rect.Width*cf.Status.Value/100;

                    e.Graphics.DrawImage(_Bmp, rect);

                    // PadLeft(1) turns an empty status text into one space; longer text is
                    // unchanged.
                    e.Text = cf.Status.GetStatus().PadLeft(1);
                    e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Content);

                    // Handled stops the grid from drawing the cell again over the bar.
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 파일 선택
        /// </summary>
        private void tsbtnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = Resources.Add_Data_Files;
                dlg.InitialDirectory = _dataConvSet.FilePath;
                dlg.Multiselect = true;
                // The filter has two entries: the data-file patterns built from _extArray, used
                // both in the label and as the pattern, and all files.
                dlg.Filter = string.Format("{0} ({2})|{2}|{1} (*.*)|*.*", Resources.Data_Files, Resources.All_Files, CommonLib.CoPath.GetFilterString(_extArray));
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (string fn in dlg.FileNames)
                    {
                        // Each chosen file goes through AddFile, which refuses files already
                        // listed.
                        AddFile(fn, _DataType);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 파일 리스트에 파일 행 추가
        /// </summary>
        private void AddFile(string filename, int datatype)
        {
            // The duplicate check compares the full path string exactly against every listed
            // source; a repeat shows a message and adds nothing.
            if (CheckExistFile(filename))
            {
                MessageBox.Show(string.Format(Resources.Msg_SameFile, filename), _MsgBoxCaption, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // New rows start checked, with an idle status at 0.
            AddRow(true, new StatusString(0, 0, eConvStatus.IDLE), filename);

            // The file's folder becomes the next starting folder and is published to the shared
            // settings.
            _dataConvSet.FilePath = Path.GetDirectoryName(filename);
            GblSet._dataConvSet = _dataConvSet;
        }

        private bool CheckExistFile(string srcfile)
        {
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                ConvFactor cf = (ConvFactor) fileListFlexGrid.Rows[r].UserData;
                if (srcfile == cf.SrcFile)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// 파일 리스트에 행 추가
        /// </summary>
        private void AddRow(bool select, StatusString status, string srcfile)
        {
            // Builds a row with its ConvFactor in UserData, a 1-based index, the check state and
            // the source name, then hosts a ContextMenuTextBox in column 4 keyed by the Row
            // object; the box's Tag points back to the row, and its text stays empty until
            // SetDstFile fills it.
            C1.Win.C1FlexGrid.Row r0 = fileListFlexGrid.Rows.Add();
            ConvFactor cf = new ConvFactor(srcfile, status);
            r0.UserData = cf;

            ContextMenuTextBox t0 = new ContextMenuTextBox(_LangIdx);
            t0.Tag = r0;

            r0[0] = r0.DataIndex + 1;
            r0[1] = select;
            r0[3] = cf.SrcFileName;
            t0.Text = string.Empty;

            _RowHostCtrlTable.Add(r0, new HostedControl(fileListFlexGrid, t0, r0.Index, 4));
        }

        /// <summary>
        /// 파일 리스트에 선택된 행 삭제
        /// </summary>
        private bool DeleteRow()
        {
            try
            {
                // Removes only the row at RowSel, and only if it is a data row: the hosted text
                // box is disposed and its table entry removed before the grid row goes, then the
                // indices are renumbered. Returns false if any step throws.
                int sel = fileListFlexGrid.RowSel;
                if (sel > 0)
                {
                    C1.Win.C1FlexGrid.Row r = fileListFlexGrid.Rows[sel];
                    ((HostedControl) _RowHostCtrlTable[r])._Ctrl.Dispose();
                    _RowHostCtrlTable.Remove(r);
                    fileListFlexGrid.RemoveItem(sel);
                    ReorderIndex();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 파일 리스트의 모든 체크박스 선택/체크 해제
        /// </summary>
        private void SelectAllFileItem(bool select)
        {
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                fileListFlexGrid.Rows[r][1] = select;
            }
        }

        /// <summary>
        /// 파일 리스스트의 인덱스 순차 갱신
        /// </summary>
        private void ReorderIndex()
        {
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                // Numbers rows 1..n in grid order, matching the 1-based index AddRow gives.
                fileListFlexGrid.Rows[r][0] = r;
            }
        }

        private void tscbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void fileListFlexGrid_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }

        /// <summary>
        /// 변환 도중에 Stop을 누르면 현 시점에서 Worker CancelAsync, (돌고 있는 파일에 대해 EOF액션을 하고 현 시점에서파일 저장 처리 및
        /// thread 종료하게끔 됨.)
        /// </summary>
        private void tsbtnStop_Click(object sender, EventArgs e)
        {
            // Only requests cancellation; each worker sees CancellationPending at its next record
            // check and ends in its own way, and the controls come back through the completed
            // handler when the last worker finishes.
            IDictionaryEnumerator enumerator = _DataConvTable.GetEnumerator();

            while (enumerator.MoveNext())
            {
                ((BackgroundWorker) enumerator.Key).CancelAsync();
            }
        }

        public void ToolStripButtonEnable(bool conv)
        {
            // conv true means a conversion is running: Stop on, Convert off; the EnabledChanged
            // handlers swap the button images.
            tsbtnConvert.Enabled = !conv;
            tsbtnStop.Enabled = conv;
        }

        private void Form_DataConv_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 텍스트 변환 시 구분자 선택
        /// </summary>
        private void tscbDelimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored as the combo index; GetExtension and the text writers read it at conversion
            // time.
            _Delimiter = tscbDelimiter.SelectedIndex;
        }

        private void tsbtnConvType_Click(object sender, EventArgs e)
        {
            // Shared by the three format buttons; the sender tells which one was pressed.
            ToolStripButton tsb = (ToolStripButton) sender;
            if (tsb.Equals(tsbtnExcel))
            {
                _ConvType = 0;
            }
            else if (tsb.Equals(tsbtnExcelOld))
            {
                _ConvType = 1;
            }
            else if (tsb.Equals(tsbtnAscii))
            {
                _ConvType = 2;
            }
            UpdateConvType();
        }

        private void tsbtnDataType_Click(object sender, EventArgs e)
        {
            ToolStripButton tsb = (ToolStripButton) sender;
            if (tsb.Equals(tsbtnGeneral))
            {
                _DataType = 0;
            }
            else if (tsb.Equals(tsbtnCycle))
            {
                _DataType = 1;
            }
            else if (tsb.Equals(tsbtnEis))
            {
                _DataType = 2;
            }

            // Result names are rewritten before the buttons are updated, so the suffix in each row
            // follows the new type.
            UpdateDstFileName();
            UpdateDataType();
        }

        private void UpdateDstFileName()
        {
            for (int r = 1; r < fileListFlexGrid.Rows.Count; r++)
            {
                TextBox tb = (TextBox)((HostedControl)_RowHostCtrlTable[fileListFlexGrid.Rows[r]])._Ctrl;

                // Replaces every occurrence of the other two type markers in the shown name.
                // Example: Cell1_DC becomes Cell1_CYC for type 1 and Cell1_EIS for type 2; a name
                // without a marker is left as is.
                if (_DataType == 0) // Staged-> GeneralData로 변환
                {
                    tb.Text = tb.Text.Replace("_CYC", "_DC");
                    tb.Text = tb.Text.Replace("_EIS", "_DC");
                }
                else if (_DataType == 1) // GeneralData,CycleData -> CycleData로 변환
                {
                    tb.Text = tb.Text.Replace("_DC", "_CYC");
                    tb.Text = tb.Text.Replace("_EIS", "_CYC");
                }
                else if (_DataType == 2)
                {
                    tb.Text = tb.Text.Replace("_DC", "_EIS");
                    tb.Text = tb.Text.Replace("_CYC", "_EIS");
                }
            }
        }

        /// <summary>
        /// 셀 리사이즈 또는 로우 삽입 등의 상황에서 Paint작업이 일어나서 Host Control들의 
        /// Position을 Update해줘야 됨. Update해주지 않으면 Host Control들이 위로 때로 바로 끌려왔다가 
        /// 원래 위치로 가게됨.
        /// ToolStripButton을 누를때마다 Paint가 됨 
        /// </summary>
        private void fileListFlexGrid_Paint(object sender, PaintEventArgs e)
        {
            // Moves each hosted text box to its cell's current position on every paint of the
            // grid.
            IEnumerator enumerator = _RowHostCtrlTable.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ((HostedControl) enumerator.Current).UpdatePosition(true);
            }
        }

        /// <summary>
        /// 파일 변환 된 버퍼경로 Explorer 실행
        /// </summary>
        private void tsbtnRunFileExp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens Explorer at the result folder taken from the freshly re-read shared
                // settings.
                _dataConvSet = GblSet._dataConvSet;
                Process.Start("explorer.exe", _dataConvSet.ResultPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 폴더지정하면 하부에 있는 파일
        /// </summary>
        private void tsbtnAddFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts at the last source folder from the shared settings.
                _dataConvSet = GblSet._dataConvSet;
                OpenFolderDialog folderBrowserDialog = new OpenFolderDialog();
                folderBrowserDialog.InitialDirectory = _dataConvSet.FilePath;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    SearchOption so = SearchOption.TopDirectoryOnly;

                    // Sub 폴더가 있는 경우, 모든 하위폴더내의 파일들도 추가하도록 함.
                    string[] subDir = Directory.GetDirectories(folderBrowserDialog.SelectedPath);
                    // The subfolder question is asked only when the chosen folder has subfolders;
                    // Yes searches the whole tree.
                    if (subDir != null && subDir.Length > 0)
                    {
                        if (System.Windows.Forms.MessageBox.Show(Resources.MsgAddSubDir, _MsgBoxCaption,
                                                                 MessageBoxButtons.YesNo,
                                                                 MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            so = SearchOption.AllDirectories;
                        }
                    }

                    this.Cursor = Cursors.WaitCursor;
                    List<string> files = new List<string>();
                    // The filter string from _extArray is split on ';' and each pattern is
                    // searched separately; every hit goes through AddFile, so files already listed
                    // bring up the duplicate message.
                    string[] fileExt = CommonLib.CoPath.GetFilterString(_extArray).Split(new []{';'});
                    for (int i = 0; i < fileExt.Length; i++)
					{
						files.AddRange(Directory.GetFiles(folderBrowserDialog.SelectedPath, fileExt[i], so));
					}

                    foreach (string s in files)
                    {
                        AddFile(s, _DataType);
                    }

                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a folder that cannot be read, is shown with its message.
                MessageBox.Show(ex.Message, _MsgBoxCaption);
            }
        }

        private void tsbtnDeleteDataFile_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllFileItem(true);
        }

        private void tsbtnSelectNone_Click(object sender, EventArgs e)
        {
            SelectAllFileItem(false);
        }

        private void tsbtnStop_EnabledChanged(object sender, EventArgs e)
        {
            // The Stop image follows its enabled state.
            tsbtnStop.Image = tsbtnStop.Enabled ? Resources.button_stop_en : Resources.button_stop_dis;
        }

        private void tsbtnConvert_EnabledChanged(object sender, EventArgs e)
        {
            // The Convert image follows its enabled state.
            tsbtnConvert.Image = tsbtnConvert.Enabled ? Resources.button_start_en : Resources.button_start_dis;
        }

        private void tsbtnSetting_Click(object sender, EventArgs e)
        {
            // Only one settings window exists at a time: a new one is built from freshly re-read
            // shared settings and shown modeless, and later clicks just bring it forward until
            // FormClosed clears the reference.
            if (_SettingForm == null)
            {
                _dataConvSet = GblSet._dataConvSet;

                _SettingForm = new DataExportSettingForm(_LangIdx);
                _SettingForm.SplitSave = _dataConvSet.SplitSave;
                _SettingForm.SplitSavePoint = _dataConvSet.SplitSavePoint;

                _SettingForm.GeneralDataColList = _dataConvSet.DcDataColList;
                _SettingForm.CycleDataColList = _dataConvSet.CycleDataColList;
                _SettingForm.EisDataColList = _dataConvSet.EisDataColList;

                _SettingForm.ColumnArrange = _dataConvSet.CycleColumnArrange;

                _SettingForm.ApplyClick += new EventHandler(_SettingForm_ApplyClick);
                _SettingForm.FormClosed += new FormClosedEventHandler(_SettingForm_FormClosed);

                _SettingForm.Show();
            }
            else
            {
                _SettingForm.Activate();
            }
        }

        private void _SettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _SettingForm = null;
        }

        private void _SettingForm_ApplyClick(object sender, EventArgs e)
        {
            // Apply copies the split options and the cycle column arrangement back and publishes
            // them through GblSet, where the next conversion reads them.
            _dataConvSet.SplitSave = _SettingForm.SplitSave;
            _dataConvSet.SplitSavePoint = (int)_SettingForm.SplitSavePoint;

            _dataConvSet.CycleColumnArrange = _SettingForm.ColumnArrange;

            GblSet._dataConvSet = _dataConvSet;
        }

        private void DataConvForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // Refresh repaints the whole grid, so the status cells show the latest worker values.
            fileListFlexGrid.Refresh();
        }

        private void tslblSetting_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the progress timer; hosted text boxes are disposed by DeleteRow
            // when their row is removed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, status bar and grid and wires every event handler used above; the
        /// grid starts with only its header row and in owner-draw mode so
        /// fileListFlexGrid_OwnerDrawCell paints the status column, and timerProgress is enabled
        /// from the start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportForm));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.gap1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnAddDataFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAddFolder = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDeleteDataFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectNone = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblFormat = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnExcel = new System.Windows.Forms.ToolStripButton();
            this.tsbtnExcelOld = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAscii = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblDelimiter = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel11 = new System.Windows.Forms.ToolStripLabel();
            this.tscbDelimiter = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblDataType = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel12 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnRunFileExp = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnStop = new System.Windows.Forms.ToolStripButton();
            this.tsbtnGeneral = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCycle = new System.Windows.Forms.ToolStripButton();
            this.tsbtnConvert = new System.Windows.Forms.ToolStripButton();
            this.tsbtnEis = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblSetting = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnSetting = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fileListFlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.toolStripMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileListFlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gap1,
            this.tsbtnAddDataFiles,
            this.tsbtnAddFolder,
            this.tsbtnDeleteDataFile,
            this.toolStripLabel1,
            this.tsbtnSelectAll,
            this.tsbtnSelectNone,
            this.toolStripLabel2,
            this.toolStripSeparator2,
            this.tslblFormat,
            this.toolStripLabel10,
            this.tsbtnExcel,
            this.tsbtnExcelOld,
            this.tsbtnAscii,
            this.toolStripLabel3,
            this.toolStripSeparator3,
            this.tslblDelimiter,
            this.toolStripLabel11,
            this.tscbDelimiter,
            this.toolStripLabel4,
            this.toolStripSeparator1,
            this.tslblDataType,
            this.toolStripLabel12,
            this.toolStripLabel5,
            this.tsbtnRunFileExp,
            this.toolStripLabel6,
            this.tsbtnStop,
            this.tsbtnGeneral,
            this.tsbtnCycle,
            this.tsbtnConvert,
            this.tsbtnEis,
            this.toolStripLabel7,
            this.toolStripSeparator4,
            this.tslblSetting,
            this.tsbtnSetting});
            this.toolStripMain.Name = "toolStripMain";
            // 
            // gap1
            // 
            this.gap1.Name = "gap1";
            resources.ApplyResources(this.gap1, "gap1");
            // 
            // tsbtnAddDataFiles
            // 
            this.tsbtnAddDataFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnAddDataFiles, "tsbtnAddDataFiles");
            this.tsbtnAddDataFiles.Name = "tsbtnAddDataFiles";
            this.tsbtnAddDataFiles.Click += new System.EventHandler(this.tsbtnOpen_Click);
            // 
            // tsbtnAddFolder
            // 
            this.tsbtnAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddFolder.Image = global::DataManager.Properties.Resources.open_folder;
            resources.ApplyResources(this.tsbtnAddFolder, "tsbtnAddFolder");
            this.tsbtnAddFolder.Name = "tsbtnAddFolder";
            this.tsbtnAddFolder.Click += new System.EventHandler(this.tsbtnAddFolder_Click);
            // 
            // tsbtnDeleteDataFile
            // 
            this.tsbtnDeleteDataFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDeleteDataFile.Image = global::DataManager.Properties.Resources.Delete;
            resources.ApplyResources(this.tsbtnDeleteDataFile, "tsbtnDeleteDataFile");
            this.tsbtnDeleteDataFile.Name = "tsbtnDeleteDataFile";
            this.tsbtnDeleteDataFile.Click += new System.EventHandler(this.tsbtnDeleteDataFile_Click);
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // tsbtnSelectAll
            // 
            this.tsbtnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectAll.Image = global::DataManager.Properties.Resources.select_all;
            resources.ApplyResources(this.tsbtnSelectAll, "tsbtnSelectAll");
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Click += new System.EventHandler(this.tsbtnSelectAll_Click);
            // 
            // tsbtnSelectNone
            // 
            this.tsbtnSelectNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectNone.Image = global::DataManager.Properties.Resources.cancel_all;
            resources.ApplyResources(this.tsbtnSelectNone, "tsbtnSelectNone");
            this.tsbtnSelectNone.Name = "tsbtnSelectNone";
            this.tsbtnSelectNone.Click += new System.EventHandler(this.tsbtnSelectNone_Click);
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tslblFormat
            // 
            this.tslblFormat.Name = "tslblFormat";
            resources.ApplyResources(this.tslblFormat, "tslblFormat");
            // 
            // toolStripLabel10
            // 
            this.toolStripLabel10.Name = "toolStripLabel10";
            resources.ApplyResources(this.toolStripLabel10, "toolStripLabel10");
            // 
            // tsbtnExcel
            // 
            this.tsbtnExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnExcel.ForeColor = System.Drawing.Color.Black;
            this.tsbtnExcel.Image = global::DataManager.Properties.Resources.excel_file;
            resources.ApplyResources(this.tsbtnExcel, "tsbtnExcel");
            this.tsbtnExcel.Name = "tsbtnExcel";
            this.tsbtnExcel.Click += new System.EventHandler(this.tsbtnConvType_Click);
            // 
            // tsbtnExcelOld
            // 
            this.tsbtnExcelOld.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnExcelOld.Image = global::DataManager.Properties.Resources.xls;
            this.tsbtnExcelOld.Name = "tsbtnExcelOld";
            resources.ApplyResources(this.tsbtnExcelOld, "tsbtnExcelOld");
            this.tsbtnExcelOld.Click += new System.EventHandler(this.tsbtnConvType_Click);
            // 
            // tsbtnAscii
            // 
            this.tsbtnAscii.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAscii.Image = global::DataManager.Properties.Resources.Text_File;
            this.tsbtnAscii.Name = "tsbtnAscii";
            resources.ApplyResources(this.tsbtnAscii, "tsbtnAscii");
            this.tsbtnAscii.Click += new System.EventHandler(this.tsbtnConvType_Click);
            // 
            // toolStripLabel3
            // 
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            this.toolStripLabel3.Name = "toolStripLabel3";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tslblDelimiter
            // 
            this.tslblDelimiter.Name = "tslblDelimiter";
            resources.ApplyResources(this.tslblDelimiter, "tslblDelimiter");
            // 
            // toolStripLabel11
            // 
            this.toolStripLabel11.Name = "toolStripLabel11";
            resources.ApplyResources(this.toolStripLabel11, "toolStripLabel11");
            // 
            // tscbDelimiter
            // 
            resources.ApplyResources(this.tscbDelimiter, "tscbDelimiter");
            this.tscbDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbDelimiter.Name = "tscbDelimiter";
            this.tscbDelimiter.SelectedIndexChanged += new System.EventHandler(this.tscbDelimiter_SelectedIndexChanged);
            // 
            // toolStripLabel4
            // 
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            this.toolStripLabel4.Name = "toolStripLabel4";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tslblDataType
            // 
            this.tslblDataType.Name = "tslblDataType";
            resources.ApplyResources(this.tslblDataType, "tslblDataType");
            // 
            // toolStripLabel12
            // 
            this.toolStripLabel12.Name = "toolStripLabel12";
            resources.ApplyResources(this.toolStripLabel12, "toolStripLabel12");
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
            this.toolStripLabel5.Name = "toolStripLabel5";
            // 
            // tsbtnRunFileExp
            // 
            this.tsbtnRunFileExp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnRunFileExp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRunFileExp.Image = global::DataManager.Properties.Resources.Yellow_Folder;
            resources.ApplyResources(this.tsbtnRunFileExp, "tsbtnRunFileExp");
            this.tsbtnRunFileExp.Name = "tsbtnRunFileExp";
            this.tsbtnRunFileExp.Click += new System.EventHandler(this.tsbtnRunFileExp_Click);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.toolStripLabel6, "toolStripLabel6");
            this.toolStripLabel6.Name = "toolStripLabel6";
            // 
            // tsbtnStop
            // 
            this.tsbtnStop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnStop.Image = global::DataManager.Properties.Resources.button_stop_dis;
            resources.ApplyResources(this.tsbtnStop, "tsbtnStop");
            this.tsbtnStop.Name = "tsbtnStop";
            this.tsbtnStop.Click += new System.EventHandler(this.tsbtnStop_Click);
            this.tsbtnStop.EnabledChanged += new System.EventHandler(this.tsbtnStop_EnabledChanged);
            // 
            // tsbtnGeneral
            // 
            this.tsbtnGeneral.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGeneral.Image = global::DataManager.Properties.Resources.dc;
            this.tsbtnGeneral.Name = "tsbtnGeneral";
            resources.ApplyResources(this.tsbtnGeneral, "tsbtnGeneral");
            this.tsbtnGeneral.Click += new System.EventHandler(this.tsbtnDataType_Click);
            // 
            // tsbtnCycle
            // 
            this.tsbtnCycle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCycle.Image = global::DataManager.Properties.Resources.cyc;
            this.tsbtnCycle.Name = "tsbtnCycle";
            resources.ApplyResources(this.tsbtnCycle, "tsbtnCycle");
            this.tsbtnCycle.Click += new System.EventHandler(this.tsbtnDataType_Click);
            // 
            // tsbtnConvert
            // 
            this.tsbtnConvert.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnConvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnConvert.Image = global::DataManager.Properties.Resources.button_start_en;
            resources.ApplyResources(this.tsbtnConvert, "tsbtnConvert");
            this.tsbtnConvert.Name = "tsbtnConvert";
            this.tsbtnConvert.Click += new System.EventHandler(this.tsbtnConvert_Click);
            this.tsbtnConvert.EnabledChanged += new System.EventHandler(this.tsbtnConvert_EnabledChanged);
            // 
            // tsbtnEis
            // 
            this.tsbtnEis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnEis.Image = global::DataManager.Properties.Resources.eis;
            this.tsbtnEis.Name = "tsbtnEis";
            resources.ApplyResources(this.tsbtnEis, "tsbtnEis");
            this.tsbtnEis.Click += new System.EventHandler(this.tsbtnDataType_Click);
            // 
            // toolStripLabel7
            // 
            resources.ApplyResources(this.toolStripLabel7, "toolStripLabel7");
            this.toolStripLabel7.Name = "toolStripLabel7";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tslblSetting
            // 
            this.tslblSetting.Name = "tslblSetting";
            resources.ApplyResources(this.tslblSetting, "tslblSetting");
            this.tslblSetting.Click += new System.EventHandler(this.tslblSetting_Click);
            // 
            // tsbtnSetting
            // 
            this.tsbtnSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSetting.Image = global::DataManager.Properties.Resources.System;
            this.tsbtnSetting.Name = "tsbtnSetting";
            resources.ApplyResources(this.tsbtnSetting, "tsbtnSetting");
            this.tsbtnSetting.Click += new System.EventHandler(this.tsbtnSetting_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            resources.ApplyResources(this.tsslStatus, "tsslStatus");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.fileListFlexGrid);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // fileListFlexGrid
            // 
            this.fileListFlexGrid.AutoClipboard = true;
            this.fileListFlexGrid.BackColor = System.Drawing.Color.FromArgb(74, 66, 40);
            resources.ApplyResources(this.fileListFlexGrid, "fileListFlexGrid");
            this.fileListFlexGrid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fileListFlexGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fileListFlexGrid.ForeColor = System.Drawing.Color.White;
            this.fileListFlexGrid.Name = "fileListFlexGrid";
            this.fileListFlexGrid.Rows.Count = 1;
            this.fileListFlexGrid.Rows.DefaultSize = 21;
            this.fileListFlexGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.fileListFlexGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
            this.fileListFlexGrid.StyleInfo = resources.GetString("fileListFlexGrid.StyleInfo");
            this.fileListFlexGrid.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.fileListFlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.fileListFlexGrid_CellButtonClick);
            this.fileListFlexGrid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fileListFlexGrid_OwnerDrawCell);
            this.fileListFlexGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.fileListFlexGrid_Paint);
            // 
            // timerProgress
            // 
            this.timerProgress.Enabled = true;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // DataExportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripMain);
            this.Name = "DataExportForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_DataConv_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataConvForm_FormClosed);
            this.Load += new System.EventHandler(this.Form_DataConv_Load);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileListFlexGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
