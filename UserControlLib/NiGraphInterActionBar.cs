using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace UserControlLib
{
    /// <summary>
    /// A bar over a ScatterGraph: a plot-type choice (0 line, 1 points, 2 line and points) that
    /// restyles every plot of ScGraph, and buttons for the zoom and pan modes, for dragging the
    /// graph's cursors and for showing all data again.
    /// </summary>
    public class NiGraphInterActionBar : UserControl
    {
        private ComboBox _cbPlotType;
        private Button _btnZoom;
        private Button _btnPan;
        private Button _btnCursor;
        private Button _btnReset;
        private ScatterGraph _scGraph;

        public NiGraphInterActionBar()
        {
            _cbPlotType = new ComboBox();
            _cbPlotType.DropDownStyle = ComboBoxStyle.DropDownList;
            _cbPlotType.Items.AddRange(new object[] { "Line", "Point", "Line+Pt" });
            _cbPlotType.SetBounds(2, 5, 84, 22);
            _cbPlotType.SelectedIndex = 0;
            _cbPlotType.SelectedIndexChanged += (s, e) => ApplyPlotType();

            _btnZoom = AddButton("Zoom", 90, (s, e) => SetMode(GraphDefaultInteractionMode.ZoomXY));
            _btnPan = AddButton("Pan", 131, (s, e) => SetMode(GraphDefaultInteractionMode.PanXY));
            _btnCursor = AddButton("Cur", 172, (s, e) => ShowCursors());
            _btnReset = AddButton("Fit", 213, (s, e) => { if (_scGraph != null) _scGraph.ResetZoomPan(); });

            Controls.Add(_cbPlotType);
            Size = new Size(256, 34);
        }

        private Button AddButton(string text, int x, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = text;
            btn.SetBounds(x, 4, 40, 25);
            btn.Click += click;
            Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// The graph whose plots and interaction mode the bar drives; the current plot type is
        /// applied to it at once.
        /// </summary>
        public ScatterGraph ScGraph
        {
            get { return _scGraph; }
            set { _scGraph = value; ApplyPlotType(); }
        }

        /// <summary>
        /// 0 line, 1 points, 2 line and points; other values are ignored.
        /// </summary>
        public int PlotTypeIndex
        {
            get { return _cbPlotType.SelectedIndex; }
            set
            {
                if (value >= 0 && value < _cbPlotType.Items.Count)
                    _cbPlotType.SelectedIndex = value;
            }
        }

        private void SetMode(GraphDefaultInteractionMode mode)
        {
            if (_scGraph != null)
                _scGraph.InteractionModeDefault = mode;
        }

        /// <summary>
        /// DragCursor mode, with every cursor of the graph shown on its plot, at the point nearest
        /// the middle of the axes, so that the first one can be dragged along it.
        /// </summary>
        private void ShowCursors()
        {
            SetMode(GraphDefaultInteractionMode.DragCursor);
            if (_scGraph == null)
                return;
            foreach (XYCursor cursor in _scGraph.Cursors)
            {
                cursor.Visible = true;
                if (cursor.Plot != null && cursor.Plot.XAxis != null && cursor.Plot.YAxis != null)
                    cursor.MoveCursor((cursor.Plot.XAxis.Range.Minimum + cursor.Plot.XAxis.Range.Maximum) / 2,
                        (cursor.Plot.YAxis.Range.Minimum + cursor.Plot.YAxis.Range.Maximum) / 2);
            }
        }

        private void ApplyPlotType()
        {
            if (_scGraph == null)
                return;
            int type = _cbPlotType.SelectedIndex;
            for (int i = 0; i < _scGraph.Plots.Count; i++)
            {
                ScatterPlot plot = _scGraph.Plots[i];
                plot.LineStyle = type == 1 ? LineStyle.None : LineStyle.Solid;
                plot.PointStyle = type == 0 ? PointStyle.None : PointStyle.SolidCircle;
            }
        }
    }
}
