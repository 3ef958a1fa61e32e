/*
 * Shows per-cycle charge and discharge data from a list of CycleItem objects as curves in a 3D
 * ActiveX graph, with the kind of data picked by eDataType. The data constructor stores the list
 * and the unit flag, then sets the window title and calls one of three draw methods, which caption
 * the graph's first three axes, clear every plot and add one red charge curve and one blue
 * discharge curve per cycle item. Context-menu handlers then change the plots already in the
 * graph: plane projections, plot style, projection style, and copying a screenshot of the graph to
 * the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CW3DGraphLib;
using CommonLib;

namespace WELNOVAN
{
    public partial class frm3DPlot : Form
    {
        /// <summary>
        /// Chooses both the window title in SetTitle and the draw method in DrawGraph, so a new
        /// value needs a case in each switch.
        /// </summary>
        public enum eDataType
        {
            Voltage_Profile,
            Differential_Capacity,
            Differential_Voltage
        }
        /// <summary>
        /// Shared by every charge and discharge plot added in the three draw methods.
        /// </summary>
        public const int PLOT_LINE_WIDTH = 2;
        public const int PLOT_POINT_SIZE = 2;

        /// <summary>
        /// Cycle data set by the data constructor and read by each draw method's loop; it stays
        /// null when the parameterless constructor is used.
        /// </summary>
        private List<CycleItem> _cycleItemList = null;
        /// <summary>
        /// Only switches the Specific Capacity axis caption between C/g and mAh/g; no data values
        /// are converted here.
        /// </summary>
        private bool _unitC = false;

        /// <summary>
        /// Builds only the designer layout; no data is stored, no title is set and nothing is
        /// plotted.
        /// </summary>
        public frm3DPlot()
        {
            InitializeComponent();
        }

        /// <summary>
        /// cycleItemList must not be null, because the draw method enumerates it right away.
        /// </summary>
        public frm3DPlot(eDataType datatype, List<CycleItem> cycleItemList, bool unitC)
        {
            InitializeComponent();

            _cycleItemList = cycleItemList;
            _unitC = unitC;

            // Runs after InitializeComponent, because drawing uses the graph control that
            // InitializeComponent creates.
            SetTitle(datatype);
            DrawGraph(datatype);
        }

        /// <summary>
        /// A value with no case leaves the title set by the designer.
        /// </summary>
        private void SetTitle(eDataType datatype)
        {
            switch (datatype)
            { 
                case eDataType.Voltage_Profile:
                    this.Text = "Voltage Profile";
                    break;
                case eDataType.Differential_Capacity:
                    this.Text = "Differential Capacity";
                    break;
                case eDataType.Differential_Voltage:
                    this.Text = "Differential Voltage";
                    break;
            }
        }

        /// <summary>
        /// Each draw method rebuilds the whole graph, so the plots shown always match only the last
        /// data type drawn.
        /// </summary>
        private void DrawGraph(eDataType datatype)
        {
            switch (datatype)
            { 
                case eDataType.Voltage_Profile:
                    DrawGraphVoltageProfile();
                    break;
                case eDataType.Differential_Capacity:
                    DrawGraphDiffCapacity();
                    break;
                case eDataType.Differential_Voltage:
                    DrawGraphDiffVoltage();
                    break;
            }
        }

        /// <summary>
        /// Plots specific capacity against cycle on one axis and voltage on another, with one
        /// charge curve and one discharge curve per cycle item.
        /// </summary>
        private void DrawGraphVoltageProfile()
        {
            List<CW3DGraphLib.CWAxis3D> axis3DList = new List<CWAxis3D>();

            // Copies the axes into a list so they can be indexed; the code below needs at least
            // three axes, or the indexing throws.
            System.Collections.IEnumerator axes = axCWGraph3D.Axes.GetEnumerator();

            while (axes.MoveNext())
            {
                CW3DGraphLib.CWAxis3D axis3D = (CW3DGraphLib.CWAxis3D)axes.Current;
                axis3DList.Add(axis3D);
            }

            // The object created from this class id is cast to stdole.StdFont, the font type the
            // axis caption and label properties take; the bold 9-point font is for captions, and
            // the 7-point font below is for tick labels.
            stdole.StdFont font = (stdole.StdFont)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")));
            font.Bold = true;
            font.Name = "Consolas";
            font.Size = 9;

            stdole.StdFont lfont = (stdole.StdFont)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")));
            lfont.Bold = false;
            lfont.Name = "Consolas";
            lfont.Size = 7;

            //---------------------------------------------------------------
            axis3DList[0].Caption = "Cycle";
            // The cycle axis is inverted the same way in all three draw methods.
            axis3DList[0].Inverted = true;
            axis3DList[0].CaptionFont = font;
            axis3DList[0].Labels.Font = lfont;

            // The caption follows _unitC, so the capacity values in the cycle items are assumed to
            // be in that unit already.
            axis3DList[1].Caption = string.Format("Specific Capacity [{0}/g]", _unitC ? "C" : "mAh");
            axis3DList[1].CaptionFont = font;
            axis3DList[1].FormatString = "k";
            axis3DList[1].Labels.Font = lfont;

            axis3DList[2].Caption = "Voltage [V]";
            axis3DList[2].CaptionFont = font;
            axis3DList[2].FormatString = "k";
            axis3DList[2].Labels.Font = lfont;

            //---------------------------------------------------------------
            axCWGraph3D.Plots.RemoveAll();

            // Each item adds two plots, so three cycle items give six plots, alternating red
            // charge and blue discharge.
            foreach (CycleItem ci in _cycleItemList)
            {
                CW3DGraphLib.CWPlot3D plot = axCWGraph3D.Plots.Add();
                plot.LineColor = plot.PointColor = CommonLib.CoColor.ToRGBUint(Color.Red);
                plot.PointStyle = CW3DGraphLib.CW3DPointStyles.cw3dpsSphere;
                plot.PointSize = PLOT_POINT_SIZE;
                plot.LineStyle = CW3DGraphLib.CW3DLineStyles.cw3dlsSolid;
                plot.LineWidth = PLOT_LINE_WIDTH;
                plot.ColorMapStyle = CW3DGraphLib.CWColorMapStyles.cwNone;
                // The cycle, capacity and voltage lists are converted to arrays in the same order
                // as the axis captions above.
                plot.Plot3DCurve(ci.ChargeCycleList.ToArray(), ci.ChargeSpecCapList.ToArray(), ci.ChargeVoltList.ToArray(), Type.Missing);

                // Set up the same way as the charge plot except for its color, so a style change
                // must be made in both places.
                CW3DGraphLib.CWPlot3D plot2 = axCWGraph3D.Plots.Add();
                plot2.LineColor = plot2.PointColor = CommonLib.CoColor.ToRGBUint(Color.Blue);
                plot2.PointStyle = CW3DGraphLib.CW3DPointStyles.cw3dpsSphere;
                plot2.PointSize = PLOT_POINT_SIZE;
                plot2.LineStyle = CW3DGraphLib.CW3DLineStyles.cw3dlsSolid;
                plot2.LineWidth = PLOT_LINE_WIDTH;
                plot2.ColorMapStyle = CW3DGraphLib.CWColorMapStyles.cwNone;
                plot2.Plot3DCurve(ci.DischargeCycleList.ToArray(), ci.DischargeSpecCapList.ToArray(), ci.DischargeVoltList.ToArray(), Type.Missing);
            }
        }

        /// <summary>
        /// Plots the normalized dQ/dV against cycle and voltage, using the per-item
        /// differential-capacity arrays without conversion.
        /// </summary>
        private void DrawGraphDiffCapacity()
        {
            List<CW3DGraphLib.CWAxis3D> axis3DList = new List<CWAxis3D>();

            System.Collections.IEnumerator axes = axCWGraph3D.Axes.GetEnumerator();

            while (axes.MoveNext())
            {
                CW3DGraphLib.CWAxis3D axis3D = (CW3DGraphLib.CWAxis3D)axes.Current;
                axis3DList.Add(axis3D);
            }

            stdole.StdFont font = (stdole.StdFont)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")));
            font.Bold = true;
            font.Name = "Consolas";
            font.Size = 9;

            stdole.StdFont lfont = (stdole.StdFont)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")));
            lfont.Bold = false;
            lfont.Name = "Consolas";
            lfont.Size = 7;

            //---------------------------------------------------------------
            axis3DList[0].Caption = "Cycle";
            axis3DList[0].Inverted = true;
            axis3DList[0].CaptionFont = font;
            axis3DList[0].Labels.Font = lfont;

            // Here the second axis is voltage rather than capacity, so the data arrays below put
            // the voltage values second.
            axis3DList[1].Caption = "Voltage [V]";
            axis3DList[1].CaptionFont = font;
            axis3DList[1].FormatString = "k";
            axis3DList[1].Labels.Font = lfont;

            axis3DList[2].Caption = "1/Qo * dQ / dV [1/V]";
            axis3DList[2].CaptionFont = font;
            axis3DList[2].FormatString = "k";
            axis3DList[2].Labels.Font = lfont;

            //---------------------------------------------------------------
            axCWGraph3D.Plots.RemoveAll();

            foreach (CycleItem ci in _cycleItemList)
            {
                CW3DGraphLib.CWPlot3D plot = axCWGraph3D.Plots.Add();
                plot.LineColor = plot.PointColor = CommonLib.CoColor.ToRGBUint(Color.Red);
                plot.PointStyle = CW3DGraphLib.CW3DPointStyles.cw3dpsSphere;
                plot.PointSize = PLOT_POINT_SIZE;
                plot.LineStyle = CW3DGraphLib.CW3DLineStyles.cw3dlsSolid;
                plot.LineWidth = PLOT_LINE_WIDTH;
                plot.ColorMapStyle = CW3DGraphLib.CWColorMapStyles.cwNone;
                // The arrays go in the order cycle, voltage, dQ/dV to match the axis captions
                // above.
                plot.Plot3DCurve(ci.DiffChgCycle, ci.DiffCap_ChgVolt, ci.DiffCap_ChgCap, Type.Missing);

                CW3DGraphLib.CWPlot3D plot2 = axCWGraph3D.Plots.Add();
                plot2.LineColor = plot2.PointColor = CommonLib.CoColor.ToRGBUint(Color.Blue);
                plot2.PointStyle = CW3DGraphLib.CW3DPointStyles.cw3dpsSphere;
                plot2.PointSize = PLOT_POINT_SIZE;
                plot2.LineStyle = CW3DGraphLib.CW3DLineStyles.cw3dlsSolid;
                plot2.LineWidth = PLOT_LINE_WIDTH;
                plot2.ColorMapStyle = CW3DGraphLib.CWColorMapStyles.cwNone;
                plot2.Plot3DCurve(ci.DiffDchgCycle, ci.DiffCap_DchgVolt, ci.DiffCap_DchgCap, Type.Missing);
            }
        }

        /// <summary>
        /// Plots the normalized dV/dQ against cycle and specific capacity, using the per-item
        /// differential-voltage arrays.
        /// </summary>
        private void DrawGraphDiffVoltage()
        {
            List<CW3DGraphLib.CWAxis3D> axis3DList = new List<CWAxis3D>();

            System.Collections.IEnumerator axes = axCWGraph3D.Axes.GetEnumerator();

            while (axes.MoveNext())
            {
                CW3DGraphLib.CWAxis3D axis3D = (CW3DGraphLib.CWAxis3D)axes.Current;
                axis3DList.Add(axis3D);
            }

            stdole.StdFont font = (stdole.StdFont)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")));
            font.Bold = true;
            font.Name = "Consolas";
            font.Size = 9;

            stdole.StdFont lfont = (stdole.StdFont)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(new System.Guid("0BE35203-8F91-11CE-9DE3-00AA004BB851")));
            lfont.Bold = false;
            lfont.Name = "Consolas";
            lfont.Size = 7;

            //---------------------------------------------------------------
            axis3DList[0].Caption = "Cycle";
            axis3DList[0].Inverted = true;
            axis3DList[0].CaptionFont = font;
            axis3DList[0].Labels.Font = lfont;

            // Same unit-dependent caption as in the voltage profile graph.
            axis3DList[1].Caption = string.Format("Specific Capacity [{0}/g]", _unitC ? "C" : "mAh");
            axis3DList[1].CaptionFont = font;
            axis3DList[1].FormatString = "k";
            axis3DList[1].Labels.Font = lfont;

            axis3DList[2].Caption = "Qo * dV / dQ [V]";
            axis3DList[2].CaptionFont = font;
            axis3DList[2].FormatString = "k";
            axis3DList[2].Labels.Font = lfont;

            //---------------------------------------------------------------
            axCWGraph3D.Plots.RemoveAll();

            foreach (CycleItem ci in _cycleItemList)
            {
                CW3DGraphLib.CWPlot3D plot = axCWGraph3D.Plots.Add();
                plot.LineColor = plot.PointColor = CommonLib.CoColor.ToRGBUint(Color.Red);
                plot.PointStyle = CW3DGraphLib.CW3DPointStyles.cw3dpsSphere;
                plot.PointSize = PLOT_POINT_SIZE;
                plot.LineStyle = CW3DGraphLib.CW3DLineStyles.cw3dlsSolid;
                plot.LineWidth = PLOT_LINE_WIDTH;
                plot.ColorMapStyle = CW3DGraphLib.CWColorMapStyles.cwNone;
                // The arrays go in the order cycle, specific capacity, dV/dQ to match the axis
                // captions above.
                plot.Plot3DCurve(ci.DiffChgCycle, ci.DiffVolt_ChgSpecCap, ci.DiffVolt_ChgDvDq, Type.Missing);

                CW3DGraphLib.CWPlot3D plot2 = axCWGraph3D.Plots.Add();
                plot2.LineColor = plot2.PointColor = CommonLib.CoColor.ToRGBUint(Color.Blue);
                plot2.PointStyle = CW3DGraphLib.CW3DPointStyles.cw3dpsSphere;
                plot2.PointSize = PLOT_POINT_SIZE;
                plot2.LineStyle = CW3DGraphLib.CW3DLineStyles.cw3dlsSolid;
                plot2.LineWidth = PLOT_LINE_WIDTH;
                plot2.ColorMapStyle = CW3DGraphLib.CWColorMapStyles.cwNone;
                plot2.Plot3DCurve(ci.DiffDchgCycle, ci.DiffVolt_DchgSpecCap, ci.DiffVolt_DchgDvDq, Type.Missing);
            }
        }

        /// <summary>
        /// Copies what the graph control currently shows by passing its width, height and top-left
        /// screen corner to CoImage.ScreenShot.
        /// </summary>
        private void exportImageToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PointToScreen turns the control's own origin (0, 0) into screen coordinates for the
            // capture.
            Point p = axCWGraph3D.PointToScreen(new Point(0, 0));
            Clipboard.SetImage(CoImage.ScreenShot(axCWGraph3D.Width, axCWGraph3D.Height, p.X, p.Y));
        }

        private void axCWGraph3D1_PlotAreaMouseDown(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotAreaMouseDownEvent e)
        {
        }

        /// <summary>
        /// Opens the context menu at the click position inside the graph control.
        /// </summary>
        private void axCWGraph3D1_MouseDownEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_MouseDownEvent e)
        {
            // button 2 is the right mouse button; shift equal to 0 means no modifier key is held,
            // so a right-click with a modifier does not open the menu.
            if (e.button == 2 && e.shift == 0)
            {
                ctms3DGraph.Show(axCWGraph3D, e.x, e.y);
            }
        }

        /// <summary>
        /// Applies the item's check state to every plot currently in the graph; plots added by a
        /// later redraw do not pick up the setting.
        /// </summary>
        private void xYPlaneProjectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator plots = axCWGraph3D.Plots.GetEnumerator();
            while (plots.MoveNext())
            {
                CW3DGraphLib.CWPlot3D plot = (CW3DGraphLib.CWPlot3D)plots.Current;
                // CheckOnClick has already toggled Checked when Click fires, so this is the new
                // state.
                plot.ProjectionXY = xYPlaneProjectionToolStripMenuItem.Checked;
            }
        }

        private void yZPlaneProjectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator plots = axCWGraph3D.Plots.GetEnumerator();
            while (plots.MoveNext())
            {
                CW3DGraphLib.CWPlot3D plot = (CW3DGraphLib.CWPlot3D)plots.Current;
                plot.ProjectionYZ = yZPlaneProjectionToolStripMenuItem.Checked;
            }
        }

        private void xZPlaneProjectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator plots = axCWGraph3D.Plots.GetEnumerator();
            while (plots.MoveNext())
            {
                CW3DGraphLib.CWPlot3D plot = (CW3DGraphLib.CWPlot3D)plots.Current;
                plot.ProjectionXZ = xZPlaneProjectionToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Uses the same pattern as the projection toggles, but controls whether only the
        /// projections are drawn.
        /// </summary>
        private void onlyShowProjectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator plots = axCWGraph3D.Plots.GetEnumerator();
            while (plots.MoveNext())
            {
                CW3DGraphLib.CWPlot3D plot = (CW3DGraphLib.CWPlot3D)plots.Current;
                plot.ShowProjectionsOnly = onlyShowProjectionToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Orthographic and perspective behave as a pair: checking one unchecks the other, and
        /// clicking the item that is already checked only clears its check mark while the
        /// projection style stays the same.
        /// </summary>
        private void orthographicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            perspectiveToolStripMenuItem.Checked = false;
            axCWGraph3D.ProjectionStyle = CW3DGraphLib.CWGraph3DProjectionStyles.cw3dpsOrthographic;
        }

        private void perspectiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            orthographicToolStripMenuItem.Checked = false;
            axCWGraph3D.ProjectionStyle = CW3DGraphLib.CWGraph3DProjectionStyles.cw3dpsPerspective;
        }

        /// <summary>
        /// Shared by the Line, Point and Line + Point menu items; sender tells which one was
        /// clicked, and the chosen style is set on every current plot.
        /// </summary>
        private void lineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Collections.IEnumerator plots = axCWGraph3D.Plots.GetEnumerator();
            while (plots.MoveNext())
            {
                CW3DGraphLib.CWPlot3D plot = (CW3DGraphLib.CWPlot3D)plots.Current;

                // Any sender other than Line + Point or Line gets the point style.
                if (sender.Equals(linePointToolStripMenuItem))
                { 
                    plot.Style = CW3DGraphLib.CWPlot3DStyles.cw3dLinePoint;
                }
                else if (sender.Equals(lineToolStripMenuItem))
                {
                    plot.Style = CW3DGraphLib.CWPlot3DStyles.cw3dLine;
                }
                else
                {
                    plot.Style = CW3DGraphLib.CWPlot3DStyles.cw3dPoint;
                }
            }
        }
    }
}
