/*
 * Builds and restyles a scatter graph with one X axis and four Y axes, plus a legend grid, a
 * language-dependent toolbar and axis-selection combos. The constructor stores the settings
 * objects, filling in defaults where they are null. It then rebuilds the graph axes, builds one
 * name-to-AxisFormat dictionary for the X axis and one for each Y axis, and applies the language,
 * which also refreshes tooltips and the axis combos. The Load handler prepares the toolbar
 * toggles, a pen and a gradient bitmap. ApplyProperties can later push colours and styles from the
 * GraphSet onto every legend plot and axis.
 */
using PlotNodeValue = SubForms.GraphUtil.PlotNodeValue;
using C1.Win.C1FlexGrid;
using NationalInstruments.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataManager.CommClass;
using System.Collections;
using DataManager.Properties;
using NationalInstruments.UI.WindowsForms;

namespace DataManager
{
	public partial class EisGraphForm : Form
	{
        // ***************************************************************
        // constants
        // ***************************************************************
		public const int MAX_GRAPH_FILE = 20;

        // ***************************************************************
        // member variables
        // ***************************************************************
        int _LegendIndex = 0;
        int _Pad = 14;
		private LineStyle[] m_LineStyle =
		{
			LineStyle.Dash,
			LineStyle.DashDot,
			LineStyle.DashDotDot,
			LineStyle.Dot,
			LineStyle.None,
			LineStyle.Solid
		};

		/// <summary>
		/// Maps each X axis name to its AxisFormat, built in the constructor with the unit setting
		/// from _dataConvSet.
		/// </summary>
		private Dictionary<string, AxisFormat> _XAxisDict = new Dictionary<string, AxisFormat>();
		/// <summary>
		/// One dictionary per Y axis; index 0..3 follows the order of scGraph.YAxes built in
		/// InitGraph and of the combos in _TscbYAxes.
		/// </summary>
		private Dictionary<string, AxisFormat>[] _YAxesDict = new Dictionary<string, AxisFormat>[4];
		private DataFilter _DataFilter = new DataFilter();

		// dictionary data
		// Key   : Index of file name in files string, string
		// Value : DataSet, DataSet
		private Hashtable m_Hashtable = new Hashtable();
        private Hashtable _BgHashtable = new Hashtable();
        private DataManager.CommClass.GraphSet _graphProp = null;
        private DataManager.CommClass.GraphSetEx _GraphSetEx = null;
		/// <summary>
		/// Lower and upper Y limits, one entry per Y axis; InitRangeMinMax sets all four to NaN.
		/// </summary>
		private double[] _YMin = new double[4];
		private double[] _YMax = new double[4];
        private int _TimeFormat = 1;
        private double _graphRangeMargin = 0.02;
        private bool _EnAlwaysOpenPath = false;
        private string _AlwaysOpenPath = string.Empty;
        private string _SchTempPath = string.Empty;
        /// <summary>
        /// Filled in the constructor so the four Y-axis combos can be reached by the same index as
        /// _YAxesDict.
        /// </summary>
        private ToolStripComboBox[] _TscbYAxes = null;
        private Pen _pen = null;
        private Bitmap _bmp = null;
        private bool _graphPoint = false;
        private bool _graphLine = false;
        private bool _XYCursor = false;
        private int _LangIdx;
        private ExtAppProc _extAppPath = null;
        public event EventHandler OpenSchEditorClick;
        public event EventHandler OpenDataEditorClick;
        private string _MsgBoxCaption = string.Empty;
        private Node _selNode = null;
        private bool _MouseClicked;
        private bool _MouseFirstMove;
        private float PreviousX;
        private float PreviousY;

        private System.ComponentModel.IContainer components;
        private ImageList imageList_Treeview;
        private ToolStrip toolStrip_Top;
        private ToolStripButton tsbtnOpenDataFile;
        private ContextMenuStrip contextMenuFolder;
        private ToolStripMenuItem openToolStrip;
        private ToolStripMenuItem reloadToolStrip;
        private System.Drawing.Printing.PrintDocument printDocGraph;
        private ToolStripButton tsbtnUnloadData;
        private ToolStripButton tsbtnInitGraphSize;
        private ToolStripButton tsbtnSetZoomMode;
        private ToolStripButton tsbtnSetMoveMode;
        private ToolStripButton tsbtnCursorOnOff;
        private ToolStripButton tsbtnLineOnOff;
        private ToolStripButton tsbtnPointOnOff;
        private ToolStripButton tsbtnGridOnOff;
        private ToolStripButton tsbtnLegendOnOff;
        private ToolStripButton tsbtnViewScheduleInfor;
        private ToolStripButton tsbtnDataEditor;
        private ToolStripButton tsbtnSaveAsTextFile;
        private ToolStripButton tsbtnExportToExcel;
        private ToolStripButton tsbtnCopyGraphToClipboard;
        private ToolStripLabel toolStripLabel6;
        private ToolStripLabel toolStripLabel11;
        private ToolStripLabel toolStripLabel12;
        private ToolStripLabel toolStripLabel13;
        private ToolStripLabel toolStripLabel14;
        private ToolStripLabel toolStripLabel23;
        private ToolStripLabel toolStripLabel15;
        private ToolStripLabel toolStripLabel16;
        private ToolStripLabel toolStripLabel17;
        private ToolStripLabel toolStripLabel18;
        private ToolStripLabel toolStripLabel24;
        private ToolStripLabel toolStripLabel19;
        private ToolStripLabel toolStripLabel20;
        private ToolStripLabel toolStripLabel21;
        private ToolStripLabel toolStripLabel25;
        private ToolStripLabel toolStripLabel22;
        private ToolStripButton tsbtnBodeGraph;
        private ToolStripLabel toolStripLabel28;
        private ToolStripButton tsbtnNyquistGraph;
        private ToolStripLabel toolStripLabel29;
        private ToolStripButton tsbtnRsCsFreqGraph;
        private ToolStripButton tsbtnViewHideRestData;
        private ToolStripLabel toolStripLabel27;
        private ToolStripButton tsbtnPlotAdvSetting;
        private ToolStripLabel toolStripLabel33;
        private ToolStripButton tsbtnUpdatingGraph;
        private ToolStripLabel toolStripLabel32;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel37;
        private ToolStrip toolStrip_Bottom;
        private ToolStripLabel toolStripLabel3;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox tscbXAxis;
        private ToolStripLabel toolStripLabel4;
        private ToolStripComboBox tscbY1Axis;
        private ToolStripLabel toolStripLabel5;
        private ToolStripComboBox tscbY2Axis;
        private ToolStripLabel toolStripLabel7;
        private ToolStripComboBox tscbY3Axis;
        private ToolStripLabel toolStripLabel8;
        private ToolStripComboBox tscbY4Axis;
        private ToolStripLabel toolStripLabel9;
        private ToolStripLabel toolStripLabel34;
        private ToolStripButton tsbtnRedraw;
        private ToolStripLabel toolStripLabel35;
        private ToolStripLabel toolStripLabel36;
        private ToolStripLabel tslblDivision;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel1;
        private ScatterGraph scGraph;
        private ScatterPlot scatterPlot1;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private C1FlexGrid c1FlexGridLegend;
        private XYCursor xyCursor;
        private PrintPreviewDialog graphPrintPreviewDialog;
        private ToolStripButton tsbtnPrintGraph;
        private ToolStripComboBox tscbDivision;
        private C1.Win.C1Ribbon.C1StatusBar c1StatusBar1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel1;
        private C1.Win.C1Ribbon.RibbonProgressBar ribbonProgressBar1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel2;
        private ToolStripButton tsbtnRunZMan;
        private ToolStripLabel toolStripLabel39;
        private ToolStripLabel toolStripLabel40;
        private ToolStripLabel toolStripLabel41;
        private ToolStripLabel toolStripLabel42;
        private System.Windows.Forms.Timer timerCheckBgWorker;
        private ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolTip toolTipFilePath;
        private ToolStripButton tsbtnZreVdcvsTimeGraph;
        private ToolStripLabel toolStripLabel26;
        private ToolStripButton tsbtnCsCpvsTimeGraph;
        private ToolStripLabel toolStripLabel31;
        private ToolStripLabel toolStripLabel30;
        private ToolStripButton tsbtnVdcTempvsTime;
        private ToolStripLabel toolStripLabel38;
        private ToolStripButton tsbtnEocTempvsTime;
        private ToolStripLabel toolStripLabel43;
        private ToolStripButton tsbtnAcvsV;

        public string MsgBoxCaption
        {
            set
            {
                _MsgBoxCaption = value;
            }

        }
        public int TimeFormat
        {
            set
            {
                _TimeFormat = value;
            }

        }
        public double GraphRangeMargin
        {
            set
            {
                _graphRangeMargin = value;
            }

        }
        public bool EnAlwaysOpenPath
        {
            set
            {
                _EnAlwaysOpenPath = value;
            }
        }
        public string AlwaysOpenPath
        {
            set
            {
                _AlwaysOpenPath = value;
            }

        }
        public string SchTempPath
        {
            set
            {
                _SchTempPath = value;
            }
        }
        /// <summary>
        /// Read only by InitIVManButton, which runs from FormEISGraph_Load, so the value must be
        /// set before the form loads for the ZMan button to become enabled.
        /// </summary>
        public ExtAppProc ExtAppPath
        {
            set
            {
                _extAppPath = value;
            }

        }
        
        private DataConvSet _dataConvSet = null;

		// ***************************************************************
		// construction & destruction
		// ***************************************************************
		public EisGraphForm(int langidx, GraphSet graphset, GraphSetEx graphsetex, DataConvSet dataConvSet, bool viewOpenSch = true)
		{
			// for designer support
			InitializeComponent();

            // Unlike graphset and graphsetex, this argument gets no default, and its UnitC is read
            // below when the axis dictionaries are built, so it must not be null.
            _dataConvSet = dataConvSet;
            // InitToolStrip later sets only Enabled on this button, not Visible, so hiding it here
            // holds for the life of the form.
            tsbtnViewScheduleInfor.Visible = viewOpenSch;

            this.DoubleBuffered = true;
			_graphProp = graphset;
            _GraphSetEx = graphsetex;
            // Defaults are created for missing settings because InitGraph reads the GraphSet
            // colours and InitToolStrip reads ViewLine, ViewPoint and ViewGrid with no null
            // checks.
            if (_graphProp == null)
            {
                _graphProp = new GraphSet();
            }
            if (_GraphSetEx == null)
            {
                _GraphSetEx = new GraphSetEx(2);
            }
            
			// InitGraph must come before SetLanguage, which loops over scGraph.YAxes and expects
			// the four axes that InitGraph rebuilds; InitGraph in turn needs _graphProp assigned
			// above.
			InitGraph();
			InitToolStrip_Bottom();

            _TscbYAxes = new ToolStripComboBox[]
            {
                tscbY1Axis, tscbY2Axis, tscbY3Axis, tscbY4Axis,
            };

			// A new array of dictionaries holds only nulls, so each slot gets its own dictionary
			// here before anything is added to it.
			for (int i = 0; i < _YAxesDict.Length; i++)
			{
				_YAxesDict[i]  = new Dictionary<string, AxisFormat>();
			}
			// initialize _XAxisDict
			_XAxisDict.Clear();
			_YAxesDict[0].Clear();
			_YAxesDict[1].Clear();
			_YAxesDict[2].Clear();
			_YAxesDict[3].Clear();
			// Each axis name becomes a key; Dictionary.Add throws on a repeated key, so the names
			// in each list must be distinct.
			for (int j = 0; j < XAxesString.Length; j++)
			{
				AxisFormat af = new AxisFormat(XAxesString[j], _dataConvSet.UnitC);
				_XAxisDict.Add(XAxesString[j], af);
			}
			// initialize _YAxesDict
			for (int j = 0; j < Y1AxesString.Length; j++)
			{
				AxisFormat af = new AxisFormat(Y1AxesString[j], _dataConvSet.UnitC);
                _YAxesDict[0].Add(Y1AxesString[j], af);
			}
            // Y2, Y3 and Y4 use the same name list, but each dictionary gets its own AxisFormat
            // objects, so changing one axis's format leaves the other two untouched.
            for (int j = 0; j < YOtherAxesString.Length; j++)
            {
                AxisFormat af = new AxisFormat(YOtherAxesString[j], _dataConvSet.UnitC);
                _YAxesDict[1].Add(YOtherAxesString[j], af);
            }
            for (int j = 0; j < YOtherAxesString.Length; j++)
            {
                AxisFormat af = new AxisFormat(YOtherAxesString[j], _dataConvSet.UnitC);
                _YAxesDict[2].Add(YOtherAxesString[j], af);
            }
            for (int j = 0; j < YOtherAxesString.Length; j++)
            {
                AxisFormat af = new AxisFormat(YOtherAxesString[j], _dataConvSet.UnitC);
                _YAxesDict[3].Add(YOtherAxesString[j], af);
            }
			
            // Runs after the dictionaries are filled; it ends by refreshing the axis combos
            // through UpdateAxesListCombo and ApplyComboToAxes.
            SetLanguage(langidx);
            
            // Leaves all four Y limits at NaN as the final construction step.
            InitRangeMinMax();
		}

        #region Initializing Routine
        /// <summary>
        /// Public so the host can switch language later; the same steps then rerun against the
        /// already built graph and combos.
        /// </summary>
        public void SetLanguage(int langidx)
        {
            _LangIdx = langidx;

            // Common.SetLanguage returns the culture that is stored in Resources.Culture, so every
            // Resources lookup below returns text in the chosen language; the tooltips must
            // therefore be set after this line.
            Resources.Culture = Common.SetLanguage(this, langidx, typeof(EisGraphForm), null);

            SetYAxisCaptionOrientation();

            InitToolStripLabel();

            this.ribbonLabel1.Text = Resources.IDLE;
        }

        /// <summary>
        /// Only index 0 and index 1 are handled; any other value leaves the orientations as
        /// InitGraph set them. With 0, left captions read TopToBottom and right captions
        /// BottomToTop; with 1, both read BottomToTop. Either case overrides the TopToBottom
        /// right-caption setting that InitGraph gives Y2 and Y4.
        /// </summary>
        private void SetYAxisCaptionOrientation()
        {
            if (_LangIdx == 0)
            {
                for (int i = 0; i < scGraph.YAxes.Count; i++)
                {
                    scGraph.YAxes[i].LeftCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
                    scGraph.YAxes[i].RightCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
                }
            }
            else if (_LangIdx == 1)
            {
                for (int i = 0; i < scGraph.YAxes.Count; i++)
                {
                    scGraph.YAxes[i].LeftCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
                    scGraph.YAxes[i].RightCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
                }
            }
        }

        private void InitToolStripLabel()
        {
            tsbtnOpenDataFile.ToolTipText = Resources.Open_Data_File;
            tsbtnUnloadData.ToolTipText = Resources.Unload_Selected_File_on_Graph;
            tsbtnBodeGraph.ToolTipText = Resources.Bode_Graph;
            tsbtnNyquistGraph.ToolTipText = Resources.Nyquist_Graph;
            tsbtnRsCsFreqGraph.ToolTipText = Resources.RsCs_vs_Freq_Graph;
            tsbtnZreVdcvsTimeGraph.ToolTipText = Resources.Zre_Vdc_vs_TimeGraph;
            tsbtnCsCpvsTimeGraph.ToolTipText = Resources.Cs_Cp_vs_TimeGraph;
            tsbtnVdcTempvsTime.ToolTipText = Resources.Vdc_Temp_vs_TimeGraph; 
            tsbtnEocTempvsTime.ToolTipText = Resources.Eoc_Temp_vs_TimeGraph;  
            tsbtnAcvsV.ToolTipText = Resources.ACVGraph;                       
            tsbtnViewHideRestData.ToolTipText = Resources.View_s_Hide_REST_Data;
            tsbtnPlotAdvSetting.ToolTipText = Resources.Graph_Axes_and_Data_Filter_Setting;
            tsbtnUpdatingGraph.ToolTipText = Resources.Reload_Graph_From_File;
            tsbtnInitGraphSize.ToolTipText = Resources.Initialize_Graph_to_Original;
            tsbtnSetZoomMode.ToolTipText = Resources.Zoom_Mode;
            tsbtnSetMoveMode.ToolTipText = Resources.Pan_Mode;
            tsbtnCursorOnOff.ToolTipText = Resources.Cursor_On_s_Off;  
            tsbtnLineOnOff.ToolTipText = Resources.Line_On_s_Off;
            tsbtnPointOnOff.ToolTipText = Resources.Point_On_s_Off;
            tsbtnGridOnOff.ToolTipText = Resources.Grid_On_s_Off;
            tsbtnLegendOnOff.ToolTipText = Resources.Legend_On_s_Off;
            tsbtnViewScheduleInfor.ToolTipText = Resources.Open_Schedule_Editor;
            tsbtnDataEditor.ToolTipText = Resources.Open_Data_Editor;
            tsbtnSaveAsTextFile.ToolTipText = Resources.Convert_To_Ascii_File;
            tsbtnExportToExcel.ToolTipText = Resources.Convert_To_Excel_File;
            tsbtnCopyGraphToClipboard.ToolTipText = Resources.Copy_Graph_Image_To_Clipboard; 
            tsbtnPrintGraph.ToolTipText = Resources.Print_Graph;
            tsbtnRunZMan.ToolTipText = Resources.Run_ZMan;

            tslblDivision.Text = Resources.Division;
            tsbtnRedraw.ToolTipText = Resources.Redraw;
            // On a language switch the three division entries are rebuilt in the new language. The
            // selection is saved first because Items.Clear drops it: if "Cycle" (index 1) was
            // chosen, index 1 is selected again afterwards. On the first call the list is empty
            // and "All" (index 0) is selected.
            if (tscbDivision.Items.Count > 0)
            {
                int index = tscbDivision.SelectedIndex;
                tscbDivision.Items.Clear();
                tscbDivision.Items.Add(Resources.All);
                tscbDivision.Items.Add(Resources.Cycle);
                tscbDivision.Items.Add(Resources.Step);
                tscbDivision.SelectedIndex = index;
            }
            else
            {
                tscbDivision.Items.Add(Resources.All);
                tscbDivision.Items.Add(Resources.Cycle);
                tscbDivision.Items.Add(Resources.Step);
                tscbDivision.SelectedIndex = 0;
            }

            c1SplitterPanel1.Text = Resources.Graph;
            c1SplitterPanel2.Text = Resources.Legend;
            
            // The combos are refreshed last, so their contents follow the culture set above.
            UpdateAxesListCombo();
            ApplyComboToAxes();
        }

        /// <summary>
        /// Resets the limits of all four Y axes together; the count 4 matches the size of _YMin,
        /// _YMax and _YAxesDict.
        /// </summary>
        private void InitRangeMinMax()
        {
            for (int i = 0; i < 4; i++)
            {
                _YMin[i] = double.NaN;
                _YMax[i] = double.NaN;
            }
        }

        /// <summary>
        /// Creates drawing resources that depend on the legend grid's style, so this runs after the
        /// designer has set up c1FlexGridLegend.
        /// </summary>
        private void FormEISGraph_Load(object sender, EventArgs e)
        {
            InitToolStrip();

            // The legend text colour at alpha 150 out of 255 gives the pen a partly transparent
            // version of that colour.
            Color legendColor = Color.FromArgb(150, c1FlexGridLegend.Styles.Normal.ForeColor);
            _pen = new Pen(legendColor, 1f);

            // A 100 by MAX_GRAPH_FILE (20) pixel bitmap, filled from left to right with a gradient
            // that runs from fully transparent to the legend colour.
            _bmp = new Bitmap(100, MAX_GRAPH_FILE);
            Rectangle bmpRect = Rectangle.Empty;
            bmpRect.Size = _bmp.Size;

            // The Graphics object and the brush are released by the using blocks, while _pen and
            // _bmp stay alive in the form's fields.
            using (Graphics gfx = Graphics.FromImage(_bmp))
            {
                using (Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(bmpRect,
                  Color.Transparent, legendColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                {
                    gfx.FillRectangle(br, bmpRect);
                }
            }
        }

        /// <summary>
        /// Turns the view buttons into toggles. Zoom and pan start unchecked and the legend starts
        /// checked. Line, point and grid take their checked state from the GraphSetEx settings, and
        /// the cursor toggle keeps whatever state the designer gave it.
        /// </summary>
        private void InitToolStrip()
        {
            tsbtnSetZoomMode.CheckOnClick = true;
            tsbtnSetZoomMode.Checked = false;

            tsbtnSetMoveMode.CheckOnClick = true;
            tsbtnSetMoveMode.Checked = false;

            tsbtnCursorOnOff.CheckOnClick = true;

            tsbtnLegendOnOff.CheckOnClick = true;
            tsbtnLegendOnOff.Checked = true;
            
            tsbtnLineOnOff.CheckOnClick = true;
            tsbtnLineOnOff.Checked = _GraphSetEx.ViewLine;

            tsbtnPointOnOff.CheckOnClick = true;
            tsbtnPointOnOff.Checked = _GraphSetEx.ViewPoint;

            tsbtnGridOnOff.CheckOnClick = true;
            tsbtnGridOnOff.Checked = _GraphSetEx.ViewGrid;

            tsbtnViewScheduleInfor.CheckOnClick = false;
            tsbtnViewScheduleInfor.Enabled = true;

            tsbtnDataEditor.CheckOnClick = false;
            tsbtnDataEditor.Enabled = true;

            tsbtnSaveAsTextFile.CheckOnClick = false;
            tsbtnSaveAsTextFile.Enabled = true;

            tsbtnExportToExcel.CheckOnClick = false;
            tsbtnExportToExcel.Enabled = true;

            InitIVManButton();
        }

        /// <summary>
        /// Enables the ZMan button only when an ExtAppProc was supplied and its ZMan path names an
        /// existing file; any exception leaves the button's enabled state unchanged.
        /// </summary>
        private void InitIVManButton()
        {
            try
            {
                if (_extAppPath != null && File.Exists(_extAppPath.ZMan)) tsbtnRunZMan.Enabled = true;
                else tsbtnRunZMan.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DropDownList limits each axis combo to its listed names, with no free text, and up to 30
        /// entries show before the list scrolls.
        /// </summary>
        private void InitToolStrip_Bottom()
        {
            //초기값을 넣어주지 않는다.
            tscbXAxis.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbXAxis.MaxDropDownItems = 30;
            tscbY1Axis.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbY1Axis.MaxDropDownItems = 30;
            tscbY2Axis.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbY2Axis.MaxDropDownItems = 30;
            tscbY3Axis.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbY3Axis.MaxDropDownItems = 30;
            tscbY4Axis.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbY4Axis.MaxDropDownItems = 30;
        }

        /// <summary>
        /// Drops every plot and Y axis, then adds four hidden Y axes that alternate sides: index 0
        /// left, 1 right, 2 left, 3 right. Colours come from _graphProp, so YAxesColor must have at
        /// least four entries. Only XAxes[0] is styled, so it must already exist on the
        /// designer-built graph.
        /// </summary>
        private void InitGraph()
        {
            scGraph.Plots.Clear();

            scGraph.YAxes.Clear();

            YAxis Y1A = new YAxis();
            Y1A.Position = YAxisPosition.Left;
            Y1A.CaptionPosition = YAxisPosition.Left;
            Y1A.Visible = false;
            scGraph.YAxes.Add(Y1A);

            YAxis Y2A = new YAxis();
            Y2A.Position = YAxisPosition.Right;
            Y2A.CaptionPosition = YAxisPosition.Right;
            Y2A.RightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
            Y2A.Visible = false;
            scGraph.YAxes.Add(Y2A);

            YAxis Y3A = new YAxis();
            Y3A.Position = YAxisPosition.Left;
            Y3A.CaptionPosition = YAxisPosition.Left;
            Y3A.Visible = false;
            scGraph.YAxes.Add(Y3A);

            YAxis Y4A = new YAxis();
            Y4A.Position = YAxisPosition.Right;
            Y4A.CaptionPosition = YAxisPosition.Right;
            Y4A.RightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
            Y4A.Visible = false;
            scGraph.YAxes.Add(Y4A);

            //X축초기화
            scGraph.XAxes[0].CaptionFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);

            // The X axis caption, labels and ticks share the single X axis colour.
            scGraph.XAxes[0].CaptionForeColor = _graphProp.XAxisColor;
            scGraph.XAxes[0].MajorDivisions.LabelForeColor = _graphProp.XAxisColor;
            scGraph.XAxes[0].MajorDivisions.TickColor = _graphProp.XAxisColor;
            scGraph.XAxes[0].MajorDivisions.GridColor = _graphProp.MajorGridColor;
            scGraph.XAxes[0].MinorDivisions.GridColor = _graphProp.MinorGridColor;

            for (int i = 0; i < scGraph.YAxes.Count; i++)
            {
                scGraph.YAxes[i].CaptionFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                // Y captions stay invisible: scGraph_Paint draws them, while the X caption gets its
                // colour straight away.
                scGraph.YAxes[i].CaptionForeColor = Color.Transparent;
                scGraph.YAxes[i].MajorDivisions.LabelForeColor = _graphProp.YAxesColor[i];
                scGraph.YAxes[i].MajorDivisions.TickColor = _graphProp.YAxesColor[i];
                scGraph.YAxes[i].MajorDivisions.GridColor = _graphProp.MajorGridColor;
                scGraph.YAxes[i].MinorDivisions.GridColor = _graphProp.MinorGridColor;
            }

            //Interplot 색상 지정
            scGraph.PlotAreaColor = _graphProp.PlotAreaColor;

            // The cursor is detached because the plot it may have tracked was removed by
            // Plots.Clear above.
            this.xyCursor.Plot = null;
        }

        /// <summary>
        /// Walks the legend rows in order and gives the nth row whose UserData is a ScatterPlot the
        /// nth entry of PlotSets. Rows without a plot do not advance the counter, so for rows
        /// [other, plot, plot] the two plots get PlotSets[0] and PlotSets[1]. PlotSets therefore
        /// needs at least as many entries as there are plot rows.
        /// </summary>
        public void ApplyProperties()
        {
            int index = 0;
            object node = null;
            for (int i = 0; i < c1FlexGridLegend.Rows.Count; i++)
            {
                node = c1FlexGridLegend.Rows[i].UserData;
                if (node is ScatterPlot)
                {
                    ScatterPlot scp = (ScatterPlot)node;
                    scp.LineColor = _graphProp.PlotSets[index].LineColor;
                    // The points reuse the line colour, so a plot drawn as points only keeps its
                    // legend colour.
                    scp.PointColor = _graphProp.PlotSets[index].LineColor;
                    // When the line or point flag is off, the style becomes None instead of the
                    // configured style; the colour and width are still updated.
                    scp.LineStyle = _graphLine ? ConvertNiLineStyle(_graphProp.PlotSets[index].LineStyle) : LineStyle.None;
                    scp.LineWidth = (float)_graphProp.PlotSets[index].LineWidth;
                    scp.PointStyle = _graphPoint ? ConvertNiPointStyle(_graphProp.PlotSets[index].PointStyle) : PointStyle.None;
                    // The legend cell value and the row style are recoloured as well, so the
                    // legend text matches its plot.
                    if (c1FlexGridLegend.Rows[i][0] is PlotNodeValue)
                    {
                        ((PlotNodeValue)c1FlexGridLegend.Rows[i][0]).ForeColor = _graphProp.PlotSets[index].LineColor;
                        c1FlexGridLegend.Rows[i].Style.ForeColor = _graphProp.PlotSets[index].LineColor;
                    }
                    index++;
                }
            }

            // Axis and grid colours are reapplied after the plots, taking their values from the
            // same GraphSet.
            SetAxisColor(scGraph.XAxes[0], _graphProp.XAxisColor, _graphProp.MajorGridColor, _graphProp.MinorGridColor);
            for (int i = 0; i < scGraph.YAxes.Count; i++)
            {
                SetAxisColor(scGraph.YAxes[i], _graphProp.YAxesColor[i], _graphProp.MajorGridColor, _graphProp.MinorGridColor);
                // SetAxisColor makes the graph draw its own Y caption again, doubling the one
                // scGraph_Paint draws.
                scGraph.YAxes[i].CaptionForeColor = Color.Transparent;
            }
        }

        /// <summary>
        /// The chained assignment gives the caption, the major labels and the major ticks one
        /// colour, and sets the major and minor grid colours separately.
        /// </summary>
        private void SetAxisColor(Axis axis, Color axisColor, Color majorGridColor, Color minorGridColor)
        {
            axis.CaptionForeColor =
            axis.MajorDivisions.LabelForeColor = axis.MajorDivisions.TickColor = axisColor;
            axis.MajorDivisions.GridColor = majorGridColor;
            axis.MinorDivisions.GridColor = minorGridColor;
        }
        #endregion
    }
}
