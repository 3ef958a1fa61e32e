/*
 * Sets up a window that plots loaded data on a NationalInstruments scatter graph with one X axis
 * and four Y axes, plus a legend grid and top and bottom tool strips. The constructor substitutes
 * defaults for missing graph settings and rebuilds the graph axes. It then fills one axis-format
 * dictionary for X and one for each Y axis, and only then applies the language, because
 * SetLanguage ends by calling UpdateAxesListCombo and ApplyComboToAxes. The Load handler runs
 * later and builds the legend pen and gradient bitmap and the tool-button states. The four Y axes
 * share one index across scGraph.YAxes, _YAxesDict, _TscbYAxes, _YMin/_YMax and
 * _graphProp.YAxesColor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

using DataManager.CommClass;
using C1.Win.C1FlexGrid;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using C1.Win.C1SplitContainer;
using C1.Win.C1Ribbon;

namespace DataManager
{
    public partial class CycleGraphForm : Form
    {
        /// <summary>
        /// Used below as the height in pixels of the gradient bitmap built at Load.
        /// </summary>
        public const int MAX_GRAPH_FILE = 20;

        public event EventHandler OpenSchEditorClick;
        public event EventHandler OpenDataEditorClick;
        /// <summary>
        /// The configuration properties here are write-only: each setter only stores into its
        /// backing field, and there is no getter to read the value back.
        /// </summary>
        public string MsgBoxCaption
        {
            set { _MsgBoxCaption = value; }
        }
        public double GraphRangeMargin
        {
            set { _graphRangeMargin = value; }
        }
        public bool EnAlwaysOpenPath
        {
            set { _EnAlwaysOpenPath = value; }
        }
        public string AlwaysOpenPath
        {
            set { _AlwaysOpenPath = value; }
        }
        public string SchTempPath
        {
            set { _SchTempPath = value; }
        }
        /// <summary>
        /// Must be assigned before the form's Load event, because InitIVManButton reads it there to
        /// enable the external-tool buttons; if it is null at that time, all five stay disabled.
        /// </summary>
        public ExtAppProc ExtAppPath
        {
            set { _extAppPath = value; }
        }

        /// <summary>
        /// Six NI line styles, including None and Solid, kept in a fixed order for picking by
        /// index.
        /// </summary>
        private NationalInstruments.UI.LineStyle[] m_LineStyle = { NationalInstruments.UI.LineStyle.Dash, NationalInstruments.UI.LineStyle.DashDot, NationalInstruments.UI.LineStyle.DashDotDot, NationalInstruments.UI.LineStyle.Dot, NationalInstruments.UI.LineStyle.None, NationalInstruments.UI.LineStyle.Solid };
        private int _Pad = 18;

        /// <summary>
        /// Maps each X-axis choice string to its AxisFormat. The constructor fills it from
        /// XAxesString using Add, so a duplicate string there would throw ArgumentException.
        /// </summary>
        private Dictionary<string, AxisFormat> _XAxisDict = new Dictionary<string, AxisFormat>();
        /// <summary>
        /// One dictionary per Y axis, index 0 to 3. The constructor creates all four before filling
        /// them, so none is null after construction.
        /// </summary>
        private Dictionary<string, AxisFormat>[] _YAxesDict = new Dictionary<string, AxisFormat>[4];

        private DataFilter _DataFilter = new DataFilter();

        private int _LegendIndex;
        /// <summary>
        /// Combo boxes for Y1 to Y4, in the same index order as the axes that InitGraph adds to
        /// scGraph.YAxes.
        /// </summary>
        private ToolStripComboBox[] _TscbYAxes;

        private Hashtable m_Hashtable = new Hashtable();

        private Hashtable _BgHashtable = new Hashtable();

        /// <summary>
        /// Both stay null until FormCycleGraph_Load creates them, so code that uses them must not
        /// run before the form has loaded.
        /// </summary>
        private Pen _pen;
        private Bitmap _bmp;

        private bool _graphPoint = false;
        private bool _graphLine = false;

        /// <summary>
        /// Only the values 0 and 1 change caption orientation in SetYAxisCaptionOrientation; any
        /// other index keeps the orientation that InitGraph set.
        /// </summary>
        private int _LangIdx = 0;
        private bool _XYCursor = false;
        /// <summary>
        /// Range bounds per Y axis, index 0 to 3. InitRangeMinMax sets all of them to NaN, and any
        /// comparison with NaN is false.
        /// </summary>
        private double[] _YMin = new double[4];
        private double[] _YMax = new double[4];
        /// <summary>
        /// Default of 0.02, which the GraphRangeMargin setter can replace.
        /// </summary>
        private double _graphRangeMargin = 0.02;

        /// <summary>
        /// Both settings objects are replaced by fresh defaults in the constructor when passed as
        /// null, so after construction they are never null.
        /// </summary>
        private GraphSet _graphProp = null;
        private GraphSetEx _GraphSetEx = null;

        private bool _EnAlwaysOpenPath = false;
        private string _AlwaysOpenPath;
        private string _SchTempPath;
        private ExtAppProc _extAppPath = null;

        //MsgBox Caption
        private string _MsgBoxCaption;

        private C1.Win.C1FlexGrid.Node _selNode = null;

        /// <summary>
        /// Set first from the constructor argument and used for UnitC while the axis formats are
        /// built. SetLanguage then overwrites it with GblSet._dataConvSet, so each later call to
        /// SetLanguage reloads the global instance.
        /// </summary>
        private DataConvSet _dataConvSet = null;

        private bool _MouseClicked;
        private bool _MouseFirstMove;
        private float PreviousX;
        private float PreviousY;

        /// <summary>
        /// viewOpenSch only controls whether the schedule-info button is visible. dataConvSet must
        /// be non-null whenever any axis string array is non-empty, because its UnitC is read for
        /// every AxisFormat.
        /// </summary>
        public CycleGraphForm(int langidx, GraphSet graphProp, GraphSetEx graphsetex, DataConvSet dataConvSet, bool batMode, bool viewOpenSch=true)
        {
            // Must come first, since every statement after it reads controls that this call
            // creates.
            InitializeComponent();

            _dataConvSet = dataConvSet;

            // Fixes which external-tool buttons are shown. Whether they are enabled is decided
            // separately in InitIVManButton at Load, so a hidden button can still be enabled.
            tsbtnRunIVMan.Visible = false;
            tsbtnRunWelnoVan.Visible = true;
            tsbtnRunIVManPA.Visible = true;
            tsbtnRunIVManTA.Visible = false;
            tsbtnRunIVManEX.Visible = false;
            tsbtnGeneralViewScheduleInfor.Visible = viewOpenSch;

            DoubleBuffered = true;

            _graphProp = graphProp;
            _GraphSetEx = graphsetex;
            // The null checks must come before InitGraph, which reads axis and grid colors from
            // _graphProp.
            if (_graphProp == null)
            {
                _graphProp = new GraphSet();
            }

            if (_GraphSetEx == null)
            {
                _GraphSetEx = new GraphSetEx(1);
            }

            // InitGraph has to create the four Y axes before SetLanguage runs, because
            // SetYAxisCaptionOrientation loops over whatever scGraph.YAxes holds at that moment.
            InitGraph();
            InitToolStrip_Bottom();

            _TscbYAxes = new ToolStripComboBox[4] {
                tscbY1Axis,
                tscbY2Axis,
                tscbY3Axis,
                tscbY4Axis
            };

            for (int i = 0; i < _YAxesDict.Length; i++)
            {
                _YAxesDict[i] = new Dictionary<string, AxisFormat>();
            }

            // Each loop creates a new AxisFormat for every entry, so Y axes 2 to 4 share the same
            // keys but never share format objects. Changing one axis's format does not affect the
            // others.
            for (int i = 0; i < XAxesString.Length; i++)
            {
                AxisFormat axisformat = new AxisFormat(XAxesString[i], _dataConvSet.UnitC);
                _XAxisDict.Add(XAxesString[i], axisformat);
            }

            for (int i = 0; i < Y1AxesString.Length; i++)
            {
                AxisFormat axisformat = new AxisFormat(Y1AxesString[i], _dataConvSet.UnitC);
                _YAxesDict[0].Add(Y1AxesString[i], axisformat);
            }

            for (int i = 0; i < YOtherAxesString.Length; i++)
            {
                AxisFormat axisformat = new AxisFormat(YOtherAxesString[i], _dataConvSet.UnitC);
                _YAxesDict[1].Add(YOtherAxesString[i], axisformat);
            }

            for (int i = 0; i < YOtherAxesString.Length; i++)
            {
                AxisFormat axisformat = new AxisFormat(YOtherAxesString[i], _dataConvSet.UnitC);
                _YAxesDict[2].Add(YOtherAxesString[i], axisformat);
            }

            for (int i = 0; i < YOtherAxesString.Length; i++)
            {
                AxisFormat axisformat = new AxisFormat(YOtherAxesString[i], _dataConvSet.UnitC);
                _YAxesDict[3].Add(YOtherAxesString[i], axisformat);
            }

            // Runs after the dictionaries and _TscbYAxes are filled, so the combo updates at the
            // end of SetLanguage see them populated.
            SetLanguage(langidx);

            InitRangeMinMax();
        }

        /// <summary>
        /// Can be called again after construction to switch language. Each call reloads
        /// _dataConvSet from the global set, re-applies the resource culture, caption orientation
        /// and tooltips, and refreshes the axis combos.
        /// </summary>
        public void SetLanguage(int langidx)
        {
            _LangIdx = langidx;
            _dataConvSet = DataManager.CommClass.GblSet._dataConvSet;

            // The returned culture is stored in Resources.Culture before any resource string is
            // read, so the tooltips and the IDLE label set below come out in the new language.
            DataManager.Properties.Resources.Culture = DataManager.CommClass.Common.SetLanguage(this, langidx, typeof(CycleGraphForm), null);

            SetYAxisCaptionOrientation();
            InitToolStripLabel();

            ribbonLabel1.Text = DataManager.Properties.Resources.IDLE;
        }

        private void SetYAxisCaptionOrientation()
        {
            // For language 0, left captions read bottom-to-top and right captions top-to-bottom.
            // For language 1, both sides read top-to-bottom. This overrides the BottomToTop right
            // orientation that InitGraph gives axes 2 and 4.
            if (_LangIdx == 0)
            {
                for (int i = 0; i < scGraph.YAxes.Count; i++)
                {
                    scGraph.YAxes[i].LeftCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
                    scGraph.YAxes[i].RightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
                }
            }
            else if (_LangIdx == 1)
            {
                for (int i = 0; i < scGraph.YAxes.Count; i++)
                {
                    scGraph.YAxes[i].LeftCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
                    scGraph.YAxes[i].RightCaptionOrientation = VerticalCaptionOrientation.TopToBottom;
                }
            }
        }

        /// <summary>
        /// Reloads every tooltip and the two splitter-panel titles from the current resource
        /// culture, then rebuilds the axis combo lists and applies them to the axes.
        /// </summary>
        private void InitToolStripLabel()
        {
            tsbtnGeneralOpenDataFile.ToolTipText = DataManager.Properties.Resources.Open_Data_File;
            tsbtnGeneralUnloadData.ToolTipText = DataManager.Properties.Resources.Unload_Selected_File_on_Graph;
            tsbtnQvsCycleN.ToolTipText = DataManager.Properties.Resources.Q_vs_CycleN_Graph;
            tsbtnAverageV.ToolTipText = DataManager.Properties.Resources.Average_V_Graph;
            tsbtnGeneralViewHideRestData.ToolTipText = DataManager.Properties.Resources.View_s_Hide_REST_Data;
            tsbtnGeneralPlotAdvSetting.ToolTipText = DataManager.Properties.Resources.Graph_Axes_and_Data_Filter_Setting;
            tsbtnGeneralUpdatingGraph.ToolTipText = DataManager.Properties.Resources.Reload_Graph_From_File;
            tsbtnGeneralInitGraphSize.ToolTipText = DataManager.Properties.Resources.Initialize_Graph_to_Original;
            tsbtnGeneralSetZoomMode.ToolTipText = DataManager.Properties.Resources.Zoom_Mode;
            tsbtnGeneralSetMoveMode.ToolTipText = DataManager.Properties.Resources.Pan_Mode;
            tsbtnCursorOnOff.ToolTipText = DataManager.Properties.Resources.Cursor_On_s_Off;
            tsbtnGeneralLineOnOff.ToolTipText = DataManager.Properties.Resources.Line_On_s_Off;
            tsbtnGeneralPointOnOff.ToolTipText = DataManager.Properties.Resources.Point_On_s_Off;
            tsbtnGeneralGridOnOff.ToolTipText = DataManager.Properties.Resources.Grid_On_s_Off;
            tsbtnGeneralLegendOnOff.ToolTipText = DataManager.Properties.Resources.Legend_On_s_Off;
            tsbtnGeneralViewScheduleInfor.ToolTipText = DataManager.Properties.Resources.Open_Schedule_Editor;
            tsbtnGeneralDataEditor.ToolTipText = DataManager.Properties.Resources.Open_Data_Editor;
            tsbtnGeneralSaveAsTextFile.ToolTipText = DataManager.Properties.Resources.Convert_To_Ascii_File;
            tsbtnGeneralExportToExcel.ToolTipText = DataManager.Properties.Resources.Convert_To_Excel_File;
            tsbtnGeneralCopyGraphToClipboard.ToolTipText = DataManager.Properties.Resources.Copy_Graph_Image_To_Clipboard;
            tsbtnGeneralPrintGraph.ToolTipText = DataManager.Properties.Resources.Print_Graph;
            tsbtnRunIVMan.ToolTipText = DataManager.Properties.Resources.Run_IVMAN;
            tsbtnRunWelnoVan.ToolTipText = DataManager.Properties.Resources.Run_IVMAN_Differential_Analysis;
            tsbtnRunIVManPA.ToolTipText = DataManager.Properties.Resources.Run_IVMAN_Photovoltaic_a_Cell_Analysis;
            tsbtnRunIVManTA.ToolTipText = DataManager.Properties.Resources.Run_IVMan_Tafel_Analysis;
            tsbtnRunIVManEX.ToolTipText = DataManager.Properties.Resources.Run_IVMan_Extractor;
            tsbtnSelectNormalCurrent.ToolTipText = DataManager.Properties.Resources.Select_Normal_Current;
            tsbtnSelectSpecificCurrent.ToolTipText = DataManager.Properties.Resources.Select_Specific_Current;
            tsbtnSelectCurrentDensity.ToolTipText = DataManager.Properties.Resources.Select_Current_Density;
            tsbtnRedraw.ToolTipText = DataManager.Properties.Resources.Redraw;

            c1SplitterPanel1.Text = DataManager.Properties.Resources.Graph;
            c1SplitterPanel2.Text = DataManager.Properties.Resources.Legend;

            // Runs last, after all resource text is set, so the combos are refreshed as the final
            // step of each language change.
            UpdateAxesListCombo();
            ApplyComboToAxes();
        }

        /// <summary>
        /// Resets the range of all four Y axes to NaN. The loop bound of 4 matches the fixed size
        /// of _YMin and _YMax.
        /// </summary>
        private void InitRangeMinMax()
        {
            for (int i = 0; i < 4; i++)
            {
                _YMin[i] = Double.NaN;
                _YMax[i] = Double.NaN;
            }
        }

        /// <summary>
        /// Creates the pen and bitmap fields, then sets up the top tool strip. Because this runs at
        /// Load and not in the constructor, ExtAppPath and the GraphSetEx view flags set after
        /// construction are still honored.
        /// </summary>
        private void FormCycleGraph_Load(object sender, EventArgs e)
        {
            InitToolStrip();

            // line chart の色
            Color c = Color.FromArgb(150, c1FlexGridLegend.Styles.Normal.ForeColor);
            // Alpha 150 of 255 makes the line color a partly transparent version of the legend
            // grid's text color.
            _pen = new Pen(c, 1.0f);

            // comboBox の色
            _bmp = new Bitmap(100, MAX_GRAPH_FILE);    // combobox の欄の幅を 100, 高さを最大 20 にすれば OK
            Rectangle r = Rectangle.Empty;
            r.Size = _bmp.Size;

            // The gradient runs horizontally from fully transparent at the left edge to color c at
            // the right. The Graphics and brush are disposed here, while _pen and _bmp stay alive
            // as fields.
            using (Graphics g = Graphics.FromImage(_bmp))
            {
                using (System.Drawing.Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.Transparent, c, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(brush, r);
                }
            }
        }

        /// <summary>
        /// With CheckOnClick set, each toggle button flips its own Checked state on every click.
        /// Zoom and pan start unchecked, the legend starts checked, and line, point and grid start
        /// from the saved GraphSetEx flags.
        /// </summary>
        private void InitToolStrip()
        {
            tsbtnGeneralSetZoomMode.CheckOnClick = true;
            tsbtnGeneralSetZoomMode.Checked = false;
            tsbtnGeneralSetMoveMode.CheckOnClick = true;
            tsbtnGeneralSetMoveMode.Checked = false;

            tsbtnCursorOnOff.CheckOnClick = true;

            tsbtnGeneralLegendOnOff.CheckOnClick = true;
            tsbtnGeneralLegendOnOff.Checked = true;

            tsbtnGeneralLineOnOff.CheckOnClick = true;
            tsbtnGeneralLineOnOff.Checked = _GraphSetEx.ViewLine;

            tsbtnGeneralPointOnOff.CheckOnClick = true;
            tsbtnGeneralPointOnOff.Checked = _GraphSetEx.ViewPoint;

            tsbtnGeneralGridOnOff.CheckOnClick = true;
            tsbtnGeneralGridOnOff.Checked = _GraphSetEx.ViewGrid;

            tsbtnGeneralViewScheduleInfor.CheckOnClick = false;
            tsbtnGeneralViewScheduleInfor.Enabled = true;

            tsbtnGeneralDataEditor.CheckOnClick = false;
            tsbtnGeneralDataEditor.Enabled = true;

            tsbtnGeneralSaveAsTextFile.CheckOnClick = false;
            tsbtnGeneralSaveAsTextFile.Enabled = true;

            tsbtnGeneralExportToExcel.CheckOnClick = false;
            tsbtnGeneralExportToExcel.Enabled = true;

            // The three current mode buttons are checked by tsbtnSelectCurrent_Click itself, which
            // reads Checked as it was before the click. UpdateCurrentMode(false) is what makes
            // exactly one of them checked at load.
            tsbtnSelectNormalCurrent.CheckOnClick = false;
            tsbtnSelectSpecificCurrent.CheckOnClick = false;
            tsbtnSelectCurrentDensity.CheckOnClick = false;

            // Passing false copies _GraphSetEx.CurrentMode onto the buttons, not the other way
            // round.
            UpdateCurrentMode(false);

            InitIVManButton();

        }

        /// <summary>
        /// Each button is enabled only when a path object exists and File.Exists finds its file;
        /// File.Exists returns false for a null or invalid path rather than throwing. If anything
        /// else throws, the catch leaves the remaining buttons in their earlier Enabled state.
        /// </summary>
        private void InitIVManButton()
        {
            try
            {
                tsbtnRunIVMan.Enabled = (_extAppPath != null && File.Exists(_extAppPath.IVMan));
                tsbtnRunWelnoVan.Enabled = (_extAppPath != null && File.Exists(_extAppPath.WelnoVan));
                tsbtnRunIVManPA.Enabled = (_extAppPath != null && File.Exists(_extAppPath.IVManPA));
                tsbtnRunIVManTA.Enabled = (_extAppPath != null && File.Exists(_extAppPath.IVManTA));
                tsbtnRunIVManEX.Enabled = (_extAppPath != null && File.Exists(_extAppPath.IVManEX));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// DropDownList restricts every axis combo to items already in its list, so no free text
        /// can be typed. Up to 30 entries show before the list scrolls.
        /// </summary>
        private void InitToolStrip_Bottom()
        {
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
        /// With update true, button states are read into _GraphSetEx.CurrentMode. The checks run
        /// Normal, Specific, then Density, so if several buttons are checked the last one wins, for
        /// example Density over Normal. If none is checked, the mode is left as it was.
        /// </summary>
        private void UpdateCurrentMode(bool update = true)
        {
            if (update)
            {
                if (tsbtnSelectNormalCurrent.Checked) _GraphSetEx.CurrentMode = eCurrentMode.Normal;
                if (tsbtnSelectSpecificCurrent.Checked) _GraphSetEx.CurrentMode = eCurrentMode.Specific;
                if (tsbtnSelectCurrentDensity.Checked) _GraphSetEx.CurrentMode = eCurrentMode.Density;
            }
            else
            {
                // With update false, exactly one button ends up checked for each of the three
                // listed modes; any other mode value leaves the buttons untouched.
                switch (_GraphSetEx.CurrentMode)
                {
                    case eCurrentMode.Normal:
                        tsbtnSelectNormalCurrent.Checked = true;
                        tsbtnSelectSpecificCurrent.Checked = false;
                        tsbtnSelectCurrentDensity.Checked = false;
                        break;
                    case eCurrentMode.Specific:
                        tsbtnSelectNormalCurrent.Checked = false;
                        tsbtnSelectSpecificCurrent.Checked = true;
                        tsbtnSelectCurrentDensity.Checked = false;
                        break;
                    case eCurrentMode.Density:
                        tsbtnSelectNormalCurrent.Checked = false;
                        tsbtnSelectSpecificCurrent.Checked = false;
                        tsbtnSelectCurrentDensity.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Removes all plots and rebuilds the Y axes as four hidden axes, alternating left, right,
        /// left, right. Their order of addition fixes indices 0 to 3, which the rest of the form
        /// relies on.
        /// </summary>
        private void InitGraph()
        {
            scGraph.Plots.Clear();

            scGraph.YAxes.Clear();

            YAxis scYAxis1 = new YAxis();
            scYAxis1.Position = YAxisPosition.Left;
            scYAxis1.CaptionPosition = YAxisPosition.Left;
            scYAxis1.Visible = false;
            scGraph.YAxes.Add(scYAxis1);

            YAxis scYAxis2 = new YAxis();
            scYAxis2.Position = YAxisPosition.Right;
            scYAxis2.CaptionPosition = YAxisPosition.Right;
            scYAxis2.RightCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
            scYAxis2.Visible = false;
            scGraph.YAxes.Add(scYAxis2);

            YAxis scYAxis3 = new YAxis();
            scYAxis3.Position = YAxisPosition.Left;
            scYAxis3.CaptionPosition = YAxisPosition.Left;
            scYAxis3.Visible = false;
            scGraph.YAxes.Add(scYAxis3);

            YAxis scYAxis4 = new YAxis();
            scYAxis4.Position = YAxisPosition.Right;
            scYAxis4.CaptionPosition = YAxisPosition.Right;
            scYAxis4.RightCaptionOrientation = VerticalCaptionOrientation.BottomToTop;
            scYAxis4.Visible = false;
            scGraph.YAxes.Add(scYAxis4);

            // A new Font is created for each axis caption rather than shared.
            scGraph.XAxes[0].CaptionFont = new Font("Segoe UI", 8.25F, FontStyle.Regular);
            scGraph.XAxes[0].CaptionForeColor = _graphProp.XAxisColor;
            scGraph.XAxes[0].MajorDivisions.LabelForeColor = _graphProp.XAxisColor;
            scGraph.XAxes[0].MajorDivisions.TickColor = _graphProp.XAxisColor;
            scGraph.XAxes[0].MajorDivisions.GridColor = _graphProp.MajorGridColor;
            scGraph.XAxes[0].MinorDivisions.GridColor = _graphProp.MinorGridColor;

            // _graphProp.YAxesColor must hold at least four colors, one per Y axis index. Setting
            // captions to Transparent hides the caption text while the labels and ticks keep their
            // axis color.
            for (int i = 0; i < scGraph.YAxes.Count; i++)
            {
                scGraph.YAxes[i].CaptionFont = new Font("Segoe UI", 8.25F, FontStyle.Regular);
                scGraph.YAxes[i].CaptionForeColor = Color.Transparent;
                scGraph.YAxes[i].MajorDivisions.LabelForeColor = _graphProp.YAxesColor[i];
                scGraph.YAxes[i].MajorDivisions.TickColor = _graphProp.YAxesColor[i];
                scGraph.YAxes[i].MajorDivisions.GridColor = _graphProp.MajorGridColor;
                scGraph.YAxes[i].MinorDivisions.GridColor = _graphProp.MinorGridColor;
            }

            scGraph.PlotAreaColor = _graphProp.PlotAreaColor;
            // The plots were just cleared, so the cursor is detached here instead of staying bound
            // to a removed plot.
            xyCursor.Plot = null;
        }

        /// <summary>
        /// The controls declared below are created by InitializeComponent, which the constructor
        /// calls before it touches any of them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList_Treeview;
        private System.Windows.Forms.ToolStrip toolStrip_Top;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralOpenDataFile;
        private System.Windows.Forms.ContextMenuStrip contextMenuFolder;
        private System.Windows.Forms.ToolStripMenuItem openToolStrip;
        private System.Windows.Forms.ToolStripMenuItem reloadToolStrip;
        private System.Drawing.Printing.PrintDocument printDocGraph;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralUnloadData;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralInitGraphSize;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralSetZoomMode;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralSetMoveMode;
        private System.Windows.Forms.ToolStripButton tsbtnCursorOnOff;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralLineOnOff;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralPointOnOff;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralGridOnOff;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralLegendOnOff;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralViewScheduleInfor;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralDataEditor;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralSaveAsTextFile;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralExportToExcel;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralCopyGraphToClipboard;
        private System.Windows.Forms.ToolStripButton tsbtnRunWelnoVan;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripLabel toolStripLabel11;
        private System.Windows.Forms.ToolStripLabel toolStripLabel12;
        private System.Windows.Forms.ToolStripLabel toolStripLabel13;
        private System.Windows.Forms.ToolStripLabel toolStripLabel14;
        private System.Windows.Forms.ToolStripLabel toolStripLabel23;
        private System.Windows.Forms.ToolStripLabel toolStripLabel15;
        private System.Windows.Forms.ToolStripLabel toolStripLabel16;
        private System.Windows.Forms.ToolStripLabel toolStripLabel17;
        private System.Windows.Forms.ToolStripLabel toolStripLabel18;
        private System.Windows.Forms.ToolStripLabel toolStripLabel24;
        private System.Windows.Forms.ToolStripLabel toolStripLabel19;
        private System.Windows.Forms.ToolStripLabel toolStripLabel20;
        private System.Windows.Forms.ToolStripLabel toolStripLabel21;
        private System.Windows.Forms.ToolStripLabel toolStripLabel25;
        private System.Windows.Forms.ToolStripLabel toolStripLabel22;
        private System.Windows.Forms.ToolStripButton tsbtnQvsCycleN;
        private System.Windows.Forms.ToolStripLabel toolStripLabel28;
        private System.Windows.Forms.ToolStripButton tsbtnAverageV;
        private System.Windows.Forms.ToolStripLabel toolStripLabel29;
        private System.Windows.Forms.ToolStripButton tsbtnEfficientcygraph;
        private System.Windows.Forms.ToolStripLabel toolStripLabel30;
        private System.Windows.Forms.ToolStripButton tsbtnErefvsAbsQGraph;
        private System.Windows.Forms.ToolStripLabel toolStripLabel31;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralViewHideRestData;
        private System.Windows.Forms.ToolStripLabel toolStripLabel27;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralPlotAdvSetting;
        private System.Windows.Forms.ToolStripLabel toolStripLabel33;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralUpdatingGraph;
        private System.Windows.Forms.ToolStripLabel toolStripLabel32;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel37;
        private System.Windows.Forms.ToolStrip toolStrip_Bottom;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        /// <summary>
        /// X-axis selector; unlike Y1 to Y4, it is not part of the _TscbYAxes array.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tscbXAxis;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox tscbY1Axis;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripComboBox tscbY2Axis;
        private System.Windows.Forms.ToolStripLabel toolStripLabel7;
        private System.Windows.Forms.ToolStripComboBox tscbY3Axis;
        private System.Windows.Forms.ToolStripLabel toolStripLabel8;
        private System.Windows.Forms.ToolStripComboBox tscbY4Axis;
        private System.Windows.Forms.ToolStripLabel toolStripLabel9;
        private System.Windows.Forms.ToolStripButton tsbtnSelectNormalCurrent;
        private System.Windows.Forms.ToolStripButton tsbtnSelectSpecificCurrent;
        private System.Windows.Forms.ToolStripButton tsbtnSelectCurrentDensity;
        private System.Windows.Forms.ToolStripLabel toolStripLabel34;
        private System.Windows.Forms.ToolStripButton tsbtnRedraw;
        private System.Windows.Forms.ToolStripLabel toolStripLabel35;
        private System.Windows.Forms.ToolStripLabel toolStripLabel36;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel1;
        /// <summary>
        /// The graph whose Y axes InitGraph clears and rebuilds as exactly four.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.ScatterGraph scGraph;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        /// <summary>
        /// Its normal-style text color is the base color for the pen and the gradient bitmap built
        /// at Load.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridLegend;
        /// <summary>
        /// Detached from any plot in InitGraph whenever the graph is rebuilt.
        /// </summary>
        private NationalInstruments.UI.XYCursor xyCursor;
        private System.Windows.Forms.PrintPreviewDialog graphPrintPreviewDialog;
        private System.Windows.Forms.ToolStripButton tsbtnGeneralPrintGraph;
        private System.Windows.Forms.ToolStripLabel toolStripLabel38;
        private System.Windows.Forms.ToolStripLabel toolStripLabel39;
        private C1.Win.C1Ribbon.C1StatusBar c1StatusBar1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel1;
        private C1.Win.C1Ribbon.RibbonProgressBar ribbonProgressBar1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel2;
        private System.Windows.Forms.ToolStripButton tsbtnRunIVManPA;
        private System.Windows.Forms.ToolStripButton tsbtnRunIVManTA;
        private System.Windows.Forms.ToolStripLabel toolStripLabel10;
        private System.Windows.Forms.ToolStripLabel toolStripLabel26;
        private System.Windows.Forms.ToolStripButton tsbtnRunIVMan;
        private System.Windows.Forms.ToolStripLabel toolStripLabel40;
        private System.Windows.Forms.ToolStripLabel toolStripLabel41;
        private System.Windows.Forms.ToolStripLabel toolStripLabel42;
        private System.Windows.Forms.ToolStripLabel toolStripLabel43;
        private System.Windows.Forms.Timer timerCheckBgWorker;
        private System.Windows.Forms.ToolTip toolTipFilePath;
        private System.Windows.Forms.ToolStripButton tsbtnRunIVManEX;
        private System.Windows.Forms.ToolStripButton tsbtnSelectCapacity;
        private NationalInstruments.UI.WindowsForms.InstrumentControlStrip instrumentControlStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel44;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor toolStripPropertyEditor1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel45;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor toolStripPropertyEditor2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel46;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor toolStripPropertyEditor3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel47;
        private NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor toolStripPropertyEditor4;
    }
}
