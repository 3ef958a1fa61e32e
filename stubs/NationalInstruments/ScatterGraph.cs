// Stands in for National Instruments Measurement Studio (NationalInstruments.UI.WindowsForms.
// ScatterGraph), written from the graph forms of DataManager and WELNOVAN: it lays out its axes around the
// plot area, draws grid, ticks, labels, captions, plots and cursors with GDI+, keeps the axis
// ranges, zooms, pans and drags the cursor, and raises the events those forms handle.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : Control, ISupportInitialize
    {
        private readonly ScatterPlotCollection _Plots;
        private readonly XAxisCollection _XAxes;
        private readonly YAxisCollection _YAxes;
        private readonly XYCursorCollection _Cursors;
        private GraphDefaultInteractionMode _InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
        private Color _PlotAreaColor = Color.White;
        private int _UpdateCount;
        private bool _Initializing;
        private bool _ScaleDirty;
        private bool _Scaling;
        private bool _LayoutValid;
        private Rectangle _PlotArea;
        private List<Tuple<Axis, AxisMode, Range>> _ResetState;
        private bool _PlotAreaPressed;
        private Point _DragStart;
        private PointF _PanLast;
        private Rectangle _ZoomRect;
        private Point _LastMouse = new Point(-1, -1);

        public event EventHandler InteractionModeDefaultChanged;
        public event ActionEventHandler Zoom;
        public event ActionEventHandler Pan;
        public event AfterMoveXYCursorEventHandler AfterMoveCursor;
        public event XAxisEventHandler XAxisRangeChanged;
        public event YAxisEventHandler YAxisRangeChanged;
        public event MouseEventHandler PlotAreaMouseDown;
        public event MouseEventHandler PlotAreaMouseUp;
        public event MouseEventHandler PlotAreaMouseMove;
        public event MouseEventHandler PlotAreaMouseWheel;

        public ScatterGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            _Plots = new ScatterPlotCollection(AttachPlot);
            _XAxes = new XAxisCollection((a, on) => AttachAxis(a, on));
            _YAxes = new YAxisCollection((a, on) => AttachAxis(a, on));
            _Cursors = new XYCursorCollection(AttachCursor);
            SelectionColor = Color.Black;
            Cursor = System.Windows.Forms.Cursors.Cross;
        }

        public ScatterPlotCollection Plots { get { return _Plots; } }
        public XAxisCollection XAxes { get { return _XAxes; } }
        public YAxisCollection YAxes { get { return _YAxes; } }
        public XYCursorCollection Cursors { get { return _Cursors; } }
        public Color SelectionColor { get; set; }
        /// <summary>
        /// Stored only: plots added here keep their own LineColor and PointColor, which default to
        /// blue. In Measurement Studio, setting this makes the graph assign colours from its colour
        /// generator to newly added plots.
        /// </summary>
        public bool UseColorGenerator { get; set; }
        /// <summary>
        /// Stored only: a box zoom, a ZoomAroundPoint call or a ResetZoomPan call changes the axis
        /// ranges in one step. In Measurement Studio, setting this makes the graph animate the
        /// change of range.
        /// </summary>
        public bool ZoomAnimation { get; set; }

        public Color PlotAreaColor
        {
            get { return _PlotAreaColor; }
            set { _PlotAreaColor = value; Redraw(); }
        }

        public GraphDefaultInteractionMode InteractionModeDefault
        {
            get { return _InteractionModeDefault; }
            set
            {
                if (_InteractionModeDefault == value)
                {
                    return;
                }
                _InteractionModeDefault = value;
                Cursor = value == GraphDefaultInteractionMode.PanXY ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.Cross;
                if (InteractionModeDefaultChanged != null)
                {
                    InteractionModeDefaultChanged(this, EventArgs.Empty);
                }
            }
        }

        public Rectangle PlotAreaBounds
        {
            get
            {
                EnsureLayout();
                return _PlotArea;
            }
        }

        void ISupportInitialize.BeginInit()
        {
            _Initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _Initializing = false;
            Redraw();
        }

        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        public void EndUpdate()
        {
            if (_UpdateCount > 0 && --_UpdateCount == 0)
            {
                Redraw();
            }
        }

        public void ClearData()
        {
            foreach (ScatterPlot plot in _Plots)
            {
                plot.ClearData();
            }
        }

        /// <summary>
        /// Puts back the axis modes and ranges that were in force before the first zoom or pan.
        /// </summary>
        public void ResetZoomPan()
        {
            if (_ResetState == null)
            {
                return;
            }
            List<Tuple<Axis, AxisMode, Range>> state = _ResetState;
            _ResetState = null;
            foreach (Tuple<Axis, AxisMode, Range> item in state)
            {
                item.Item1.Mode = item.Item2;
                if (item.Item1.Graph == this && item.Item1.SetRange(item.Item3))
                {
                    OnAxisRangeChanged(item.Item1);
                }
            }
        }

        /// <summary>
        /// Renders the same picture as on screen into any Graphics (printing, images).
        /// </summary>
        public void Draw(ComponentDrawArgs args)
        {
            Dictionary<Axis, Rectangle> bands;
            Rectangle area = ComputeLayout(args.Graphics, args.Bounds, out bands);
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                args.Graphics.FillRectangle(back, args.Bounds);
            }
            DrawGraph(args.Graphics, area, bands, false);
        }

        // Virtual coordinates are fractions of the plot area: x from its left edge, y from its bottom edge.
        public PointF PointToVirtual(Point point)
        {
            EnsureLayout();
            return new PointF((point.X - _PlotArea.Left) / (float)Math.Max(1, _PlotArea.Width),
                (_PlotArea.Bottom - point.Y) / (float)Math.Max(1, _PlotArea.Height));
        }

        /// <summary>
        /// Shifts every axis by dx and dy in the units of PointToVirtual.
        /// </summary>
        public void PanXY(float dx, float dy)
        {
            SaveResetState();
            foreach (XAxis axis in _XAxes)
            {
                SetSpan(axis, dx, 1 + dx);
            }
            foreach (YAxis axis in _YAxes)
            {
                SetSpan(axis, dy, 1 + dy);
            }
            if (Pan != null)
            {
                Pan(this, new ActionEventArgs());
            }
        }

        /// <summary>
        /// Multiplies every axis span by factor, keeping the last mouse position in the plot area
        /// (else its centre) where it is.
        /// </summary>
        public void ZoomAroundPoint(float factor)
        {
            SaveResetState();
            PointF c = _PlotArea.Contains(_LastMouse) ? PointToVirtual(_LastMouse) : new PointF(0.5f, 0.5f);
            foreach (XAxis axis in _XAxes)
            {
                SetSpan(axis, c.X - c.X * factor, c.X + (1 - c.X) * factor);
            }
            foreach (YAxis axis in _YAxes)
            {
                SetSpan(axis, c.Y - c.Y * factor, c.Y + (1 - c.Y) * factor);
            }
            if (Zoom != null)
            {
                Zoom(this, new ActionEventArgs());
            }
        }

        #region owner links, autoscale, events

        private void AttachPlot(ScatterPlot plot, bool attach)
        {
            plot.Graph = attach ? this : null;
            if (attach && plot.XAxis == null && _XAxes.Count > 0)
            {
                plot.XAxis = _XAxes[0];
            }
            if (attach && plot.YAxis == null && _YAxes.Count > 0)
            {
                plot.YAxis = _YAxes[0];
            }
            DataChanged();
        }

        private void AttachAxis(Axis axis, bool attach)
        {
            axis.Graph = attach ? this : null;
            DataChanged();
        }

        private void AttachCursor(XYCursor cursor, bool attach)
        {
            cursor.Graph = attach ? this : null;
            Redraw();
        }

        internal void DataChanged()
        {
            _ScaleDirty = true;
            Redraw();
        }

        internal void Redraw()
        {
            _LayoutValid = false;
            if (_UpdateCount == 0 && !_Initializing && IsHandleCreated)
            {
                Invalidate();
            }
        }

        internal void OnAxisRangeChanged(Axis axis)
        {
            Redraw();
            if (_Initializing)
            {
                return;
            }
            if (axis is XAxis && XAxisRangeChanged != null)
            {
                XAxisRangeChanged(this, new XAxisEventArgs());
            }
            if (axis is YAxis && YAxisRangeChanged != null)
            {
                YAxisRangeChanged(this, new YAxisEventArgs());
            }
        }

        internal void OnCursorMoved()
        {
            if (AfterMoveCursor != null)
            {
                AfterMoveCursor(this, new AfterMoveXYCursorEventArgs());
            }
        }

        private XAxis XAxisOf(XYPlot plot)
        {
            return plot.XAxis ?? (_XAxes.Count > 0 ? _XAxes[0] : null);
        }

        private YAxis YAxisOf(XYPlot plot)
        {
            return plot.YAxis ?? (_YAxes.Count > 0 ? _YAxes[0] : null);
        }

        private List<Axis> AllAxes()
        {
            List<Axis> axes = new List<Axis>(_XAxes);
            axes.AddRange(_YAxes);
            return axes;
        }

        /// <summary>
        /// Refits the autoscaled axes to their visible plots' data if that changed since.
        /// </summary>
        internal void EnsureScaled()
        {
            if (!_ScaleDirty || _Scaling)
            {
                return;
            }
            _ScaleDirty = false;
            _Scaling = true;
            List<Axis> changed = new List<Axis>();
            try
            {
                foreach (Axis axis in AllAxes())
                {
                    if (axis.Mode != AxisMode.Fixed && axis.SetRange(AutoRange(axis)))
                    {
                        changed.Add(axis);
                    }
                }
            }
            finally
            {
                _Scaling = false;
            }
            foreach (Axis axis in changed)
            {
                OnAxisRangeChanged(axis);
            }
        }

        private Range AutoRange(Axis axis)
        {
            bool log = axis.ScaleType == ScaleType.Logarithmic;
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (ScatterPlot plot in _Plots)
            {
                bool isX = XAxisOf(plot) == axis;
                if (!plot.Visible || (!isX && YAxisOf(plot) != axis))
                {
                    continue;
                }
                for (int i = 0; i < plot.Count; i++)
                {
                    double v = isX ? plot.X(i) : plot.Y(i);
                    if (double.IsNaN(v) || double.IsInfinity(v) || (log && v <= 0))
                    {
                        continue;
                    }
                    min = Math.Min(min, v);
                    max = Math.Max(max, v);
                }
            }
            if (min > max)
            {
                return null;
            }
            if (log)
            {
                if (axis.Mode == AxisMode.AutoScaleLoose || min == max)
                {
                    min = Math.Pow(10, Math.Floor(Math.Log10(min)));
                    max = Math.Pow(10, Math.Ceiling(Math.Log10(max)));
                    max = max > min ? max : min * 10;
                }
                return new Range(min, max);
            }
            if (min == max)
            {
                double d = min == 0 ? 1 : Math.Abs(min) * 0.1;
                min -= d;
                max += d;
            }
            if (axis.Mode == AxisMode.AutoScaleLoose)
            {
                double step = NiceStep((max - min) / 5);
                min = Math.Floor(min / step) * step;
                max = Math.Ceiling(max / step) * step;
            }
            return new Range(min, max);
        }

        #endregion

        #region scale arithmetic

        private static double NiceStep(double raw)
        {
            if (!(raw > 0) || double.IsInfinity(raw))
            {
                return 1;
            }
            double p = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / p;
            return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * p;
        }

        // The shown range in the axis's own units (decades on a log axis), never empty.
        private static void Span(Axis axis, out double lo, out double hi)
        {
            Range r = axis.ShownRange;
            lo = r.Minimum;
            hi = r.Maximum;
            if (axis.ScaleType == ScaleType.Logarithmic)
            {
                hi = hi > 0 ? Math.Log10(hi) : 1;
                lo = lo > 0 ? Math.Log10(lo) : hi - 3;
            }
            if (double.IsNaN(lo) || double.IsInfinity(lo))
            {
                lo = 0;
            }
            if (double.IsNaN(hi) || double.IsInfinity(hi))
            {
                hi = lo + 1;
            }
            if (hi <= lo)
            {
                lo -= 0.5;
                hi = lo + 1;
            }
        }

        private static double Fraction(Axis axis, double value)
        {
            double lo, hi;
            Span(axis, out lo, out hi);
            if (axis.ScaleType == ScaleType.Logarithmic)
            {
                value = value > 0 ? Math.Log10(value) : double.NaN;
            }
            double t = (value - lo) / (hi - lo);
            return axis.Inverted ? 1 - t : t;
        }

        private static double ValueAt(Axis axis, double t)
        {
            double lo, hi;
            Span(axis, out lo, out hi);
            double v = lo + (axis.Inverted ? 1 - t : t) * (hi - lo);
            return axis.ScaleType == ScaleType.Logarithmic ? Math.Pow(10, v) : v;
        }

        private void SetSpan(Axis axis, double t0, double t1)
        {
            EnsureScaled();
            if (axis.SetRange(new Range(ValueAt(axis, t0), ValueAt(axis, t1))))
            {
                OnAxisRangeChanged(axis);
            }
        }

        private void SaveResetState()
        {
            EnsureScaled();
            if (_ResetState == null)
            {
                _ResetState = new List<Tuple<Axis, AxisMode, Range>>();
                foreach (Axis axis in AllAxes())
                {
                    _ResetState.Add(Tuple.Create(axis, axis.Mode, axis.ShownRange));
                }
            }
        }

        private static void Ticks(Axis axis, int target, List<double> major, List<double> minor)
        {
            double lo, hi;
            Span(axis, out lo, out hi);
            if (axis.ScaleType == ScaleType.Logarithmic)
            {
                int k0 = (int)Math.Ceiling(lo - 1e-9);
                int k1 = (int)Math.Floor(hi + 1e-9);
                int every = Math.Max(1, (k1 - k0 + 1) / Math.Max(1, target));
                for (int k = (int)Math.Floor(lo); k <= k1 && k1 - k0 < 400; k++)
                {
                    if (k >= k0 && (k - k0) % every == 0)
                    {
                        major.Add(Math.Pow(10, k));
                    }
                    for (int m = 2; m < 10 && every == 1; m++)
                    {
                        double v = Math.Log10(m) + k;
                        if (v >= lo && v <= hi)
                        {
                            minor.Add(m * Math.Pow(10, k));
                        }
                    }
                }
                return;
            }
            double step = NiceStep((hi - lo) / Math.Max(1, target));
            double minorStep = step / (Math.Abs(step / Math.Pow(10, Math.Floor(Math.Log10(step))) - 2) < 0.01 ? 4 : 5);
            double first = Math.Ceiling(lo / minorStep);
            for (int i = 0; i < 2000; i++)
            {
                double v = (first + i) * minorStep;
                if (v > hi + minorStep * 1e-6)
                {
                    break;
                }
                double q = v / step;
                if (Math.Abs(q - Math.Round(q)) < 1e-6)
                {
                    major.Add(Math.Abs(v) < step * 1e-9 ? 0 : v);
                }
                else
                {
                    minor.Add(v);
                }
            }
        }

        #endregion

        #region layout and painting

        private static bool HasCaption(Axis axis)
        {
            return axis.CaptionVisible && !string.IsNullOrEmpty(axis.Caption);
        }

        internal void EnsureLayout()
        {
            if (_LayoutValid)
            {
                return;
            }
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Dictionary<Axis, Rectangle> bands;
                ApplyLayout(ComputeLayout(g, ClientRectangle, out bands), bands);
            }
        }

        private void ApplyLayout(Rectangle area, Dictionary<Axis, Rectangle> bands)
        {
            _PlotArea = area;
            foreach (YAxis axis in _YAxes)
            {
                Rectangle band;
                axis.Bounds = bands.TryGetValue(axis, out band) ? band : Rectangle.Empty;
            }
            _LayoutValid = true;
        }

        /// <summary>
        /// Places the X axes below the plot area and the Y axes beside it, the first axis of each
        /// side nearest to it. A Y band leaves room for the caption at its outer part, where the
        /// forms' Paint handlers draw the rotated captions themselves.
        /// </summary>
        private Rectangle ComputeLayout(Graphics g, Rectangle bounds, out Dictionary<Axis, Rectangle> bands)
        {
            EnsureScaled();
            bands = new Dictionary<Axis, Rectangle>();
            int labelHeight = Font.Height;
            int bottomHeight = 0;
            List<int> xHeights = new List<int>();
            foreach (XAxis axis in _XAxes)
            {
                int h = axis.Visible ? (int)axis.MajorDivisions.TickLength + labelHeight + 4 + (HasCaption(axis) ? axis.CaptionFont.Height + 2 : 0) : 0;
                xHeights.Add(h);
                bottomHeight += h;
            }
            int target = Math.Max(2, (bounds.Height - bottomHeight - 20) / 45);
            List<int> yWidths = new List<int>();
            int leftWidth = 0;
            int rightWidth = 0;
            foreach (YAxis axis in _YAxes)
            {
                int w = 0;
                if (axis.Visible)
                {
                    List<double> major = new List<double>();
                    Ticks(axis, target, major, new List<double>());
                    float labels = 0;
                    foreach (double v in major)
                    {
                        labels = Math.Max(labels, g.MeasureString(axis.MajorDivisions.LabelFormat.Format(v), Font).Width);
                    }
                    int l = (int)(axis.MajorDivisions.TickLength + labels) + 4;
                    int h = HasCaption(axis) ? axis.CaptionFont.Height : 0;
                    w = h == 0 ? l : axis.Position == YAxisPosition.Left ? l + h * 3 / 2 + 4 : Math.Max(Math.Max(l + h * 3 / 2 + 4, 2 * l + 4 - 2 * h), 4 * h);
                }
                yWidths.Add(w);
                if (axis.Position == YAxisPosition.Left)
                {
                    leftWidth += w;
                }
                else
                {
                    rightWidth += w;
                }
            }
            Rectangle area = Rectangle.FromLTRB(bounds.Left + 6 + leftWidth, bounds.Top + 10,
                bounds.Right - 12 - rightWidth, bounds.Bottom - 6 - bottomHeight);
            area.Width = Math.Max(1, area.Width);
            area.Height = Math.Max(1, area.Height);
            int left = area.Left;
            int right = area.Right;
            for (int i = 0; i < _YAxes.Count; i++)
            {
                if (yWidths[i] == 0)
                {
                    continue;
                }
                if (_YAxes[i].Position == YAxisPosition.Left)
                {
                    left -= yWidths[i];
                    bands[_YAxes[i]] = new Rectangle(left, area.Top, yWidths[i], area.Height);
                }
                else
                {
                    bands[_YAxes[i]] = new Rectangle(right, area.Top, yWidths[i], area.Height);
                    right += yWidths[i];
                }
            }
            int bottom = area.Bottom;
            for (int i = 0; i < _XAxes.Count; i++)
            {
                bands[_XAxes[i]] = new Rectangle(area.Left, bottom, area.Width, xHeights[i]);
                bottom += xHeights[i];
            }
            return area;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Dictionary<Axis, Rectangle> bands;
            Rectangle area = ComputeLayout(e.Graphics, ClientRectangle, out bands);
            ApplyLayout(area, bands);
            DrawGraph(e.Graphics, area, bands, true);
            // Raises Paint, so the forms draw over the finished graph.
            base.OnPaint(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            _LayoutValid = false;
            base.OnSizeChanged(e);
        }

        private void DrawGraph(Graphics g, Rectangle area, Dictionary<Axis, Rectangle> bands, bool screen)
        {
            using (SolidBrush brush = new SolidBrush(_PlotAreaColor))
            {
                g.FillRectangle(brush, area);
            }
            int xTarget = Math.Max(2, area.Width / 90);
            int yTarget = Math.Max(2, area.Height / 45);
            foreach (Axis axis in AllAxes())
            {
                if (axis.Visible && bands.ContainsKey(axis))
                {
                    DrawGrid(g, area, axis, axis is XAxis ? xTarget : yTarget);
                }
            }
            g.DrawRectangle(Pens.Gray, area);
            foreach (Axis axis in AllAxes())
            {
                if (axis.Visible && bands.ContainsKey(axis))
                {
                    DrawAxis(g, area, bands[axis], axis, axis is XAxis ? xTarget : yTarget);
                }
            }
            GraphicsState state = g.Save();
            g.SetClip(area);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (ScatterPlot plot in _Plots)
            {
                if (plot.Visible)
                {
                    DrawPlot(g, area, plot);
                }
            }
            foreach (XYCursor cursor in _Cursors)
            {
                DrawCursor(g, area, cursor);
            }
            g.Restore(state);
            if (screen && _ZoomRect.Width > 0 && _ZoomRect.Height > 0)
            {
                using (Pen pen = new Pen(SelectionColor) { DashStyle = DashStyle.Dash })
                {
                    g.DrawRectangle(pen, _ZoomRect);
                }
            }
        }

        private void DrawGrid(Graphics g, Rectangle area, Axis axis, int target)
        {
            List<double> major = new List<double>();
            List<double> minor = new List<double>();
            Ticks(axis, target, major, minor);
            DrawGridLines(g, area, axis, minor, axis.MinorDivisions);
            DrawGridLines(g, area, axis, major, axis.MajorDivisions);
        }

        private static void DrawGridLines(Graphics g, Rectangle area, Axis axis, List<double> values, ScaleDivisions divisions)
        {
            if (!divisions.GridVisible)
            {
                return;
            }
            using (Pen pen = new Pen(divisions.GridColor) { DashStyle = divisions is ScaleLabeledDivisions ? DashStyle.Solid : DashStyle.Dot })
            {
                foreach (double v in values)
                {
                    float t = (float)Fraction(axis, v);
                    if (axis is XAxis)
                    {
                        float x = area.Left + t * area.Width;
                        g.DrawLine(pen, x, area.Top, x, area.Bottom);
                    }
                    else
                    {
                        float y = area.Bottom - t * area.Height;
                        g.DrawLine(pen, area.Left, y, area.Right, y);
                    }
                }
            }
        }

        private void DrawAxis(Graphics g, Rectangle area, Rectangle band, Axis axis, int target)
        {
            List<double> major = new List<double>();
            List<double> minor = new List<double>();
            Ticks(axis, target, major, minor);
            bool isX = axis is XAxis;
            bool left = !isX && ((YAxis)axis).Position == YAxisPosition.Left;
            // The edge of the band that touches the plot area; ticks point away from it.
            float edge = isX ? band.Top : left ? band.Right : band.Left;
            float sign = left ? -1 : 1;
            float majorLength = axis.MajorDivisions.TickLength;
            using (Pen tick = new Pen(axis.MajorDivisions.TickColor))
            using (Pen minorTick = new Pen(axis.MinorDivisions.TickColor))
            using (SolidBrush label = new SolidBrush(axis.MajorDivisions.LabelForeColor))
            {
                if (isX)
                {
                    g.DrawLine(tick, band.Left, edge, band.Right, edge);
                }
                else
                {
                    g.DrawLine(tick, edge, band.Top, edge, band.Bottom);
                }
                foreach (double v in minor)
                {
                    float p = Position(band, isX, Fraction(axis, v));
                    DrawTick(g, minorTick, isX, edge, p, sign * axis.MinorDivisions.TickLength);
                }
                float lastRight = float.MinValue;
                foreach (double v in major)
                {
                    float p = Position(band, isX, Fraction(axis, v));
                    DrawTick(g, tick, isX, edge, p, sign * majorLength);
                    string text = axis.MajorDivisions.LabelFormat.Format(v);
                    SizeF size = g.MeasureString(text, Font);
                    if (isX)
                    {
                        if (p - size.Width / 2 > lastRight)
                        {
                            g.DrawString(text, Font, label, p - size.Width / 2, edge + majorLength + 1);
                            lastRight = p + size.Width / 2 + 4;
                        }
                    }
                    else
                    {
                        float x = left ? edge - majorLength - 2 - size.Width : edge + majorLength + 2;
                        g.DrawString(text, Font, label, x, p - size.Height / 2);
                    }
                }
            }
            if (!HasCaption(axis) || axis.CaptionForeColor.A == 0)
            {
                return;
            }
            using (SolidBrush caption = new SolidBrush(axis.CaptionForeColor))
            {
                int h = axis.CaptionFont.Height;
                if (isX)
                {
                    DrawRotated(g, axis.Caption, axis.CaptionFont, caption, band.Left + band.Width / 2f, band.Bottom - h / 2f - 1, 0);
                }
                else if (left)
                {
                    float angle = ((YAxis)axis).LeftCaptionOrientation == VerticalCaptionOrientation.BottomToTop ? -90 : 90;
                    DrawRotated(g, axis.Caption, axis.CaptionFont, caption, band.Left + h, band.Top + band.Height / 2f, angle);
                }
                else
                {
                    float angle = ((YAxis)axis).RightCaptionOrientation == VerticalCaptionOrientation.BottomToTop ? -90 : 90;
                    DrawRotated(g, axis.Caption, axis.CaptionFont, caption, band.Right - h, band.Top + band.Height / 2f, angle);
                }
            }
        }

        private static float Position(Rectangle band, bool isX, double t)
        {
            return isX ? (float)(band.Left + t * band.Width) : (float)(band.Bottom - t * band.Height);
        }

        private static void DrawTick(Graphics g, Pen pen, bool isX, float edge, float p, float length)
        {
            if (isX)
            {
                g.DrawLine(pen, p, edge, p, edge + Math.Abs(length));
            }
            else
            {
                g.DrawLine(pen, edge, p, edge + length, p);
            }
        }

        private static void DrawRotated(Graphics g, string text, Font font, Brush brush, float cx, float cy, float angle)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(cx, cy);
            g.RotateTransform(angle);
            SizeF size = g.MeasureString(text, font);
            g.DrawString(text, font, brush, -size.Width / 2, -size.Height / 2);
            g.Restore(state);
        }

        // Control coordinates of a data point, or null for NaN, infinity or a point off a log scale.
        private static PointF? Map(Rectangle area, Axis xAxis, Axis yAxis, double x, double y)
        {
            double fx = Fraction(xAxis, x);
            double fy = Fraction(yAxis, y);
            if (double.IsNaN(fx) || double.IsNaN(fy) || double.IsInfinity(fx) || double.IsInfinity(fy))
            {
                return null;
            }
            // Far-off points are clamped so GDI+ does not overflow.
            fx = Math.Max(-1000, Math.Min(1000, fx));
            fy = Math.Max(-1000, Math.Min(1000, fy));
            return new PointF((float)(area.Left + fx * area.Width), (float)(area.Bottom - fy * area.Height));
        }

        private void DrawPlot(Graphics g, Rectangle area, ScatterPlot plot)
        {
            XAxis xAxis = XAxisOf(plot);
            YAxis yAxis = YAxisOf(plot);
            if (xAxis == null || yAxis == null)
            {
                return;
            }
            List<PointF> points = new List<PointF>();
            List<PointF> segment = new List<PointF>();
            using (Pen pen = new Pen(plot.LineColor, plot.LineWidth) { DashStyle = ToDashStyle(plot.LineStyle) })
            {
                for (int i = 0; i <= plot.Count; i++)
                {
                    PointF? p = i < plot.Count ? Map(area, xAxis, yAxis, plot.X(i), plot.Y(i)) : null;
                    if (p.HasValue)
                    {
                        segment.Add(p.Value);
                        points.Add(p.Value);
                        continue;
                    }
                    if (plot.LineStyle != LineStyle.None && segment.Count > 1)
                    {
                        g.DrawLines(pen, segment.ToArray());
                    }
                    segment.Clear();
                }
            }
            if (plot.PointStyle == PointStyle.None)
            {
                return;
            }
            using (Pen pen = new Pen(plot.PointColor))
            using (SolidBrush brush = new SolidBrush(plot.PointColor))
            {
                foreach (PointF p in points)
                {
                    if (area.Contains(Point.Round(p)))
                    {
                        DrawPoint(g, plot.PointStyle, pen, brush, p, plot.PointSize);
                    }
                }
            }
        }

        private void DrawCursor(Graphics g, Rectangle area, XYCursor cursor)
        {
            if (!cursor.Visible || cursor.Plot == null || cursor.Plot.Graph != this
                || XAxisOf(cursor.Plot) == null || YAxisOf(cursor.Plot) == null)
            {
                return;
            }
            Axis xAxis = XAxisOf(cursor.Plot);
            Axis yAxis = YAxisOf(cursor.Plot);
            PointF? p = Map(area, xAxis, yAxis, cursor.XPosition, cursor.YPosition);
            if (!p.HasValue)
            {
                return;
            }
            PointF c = p.Value;
            using (Pen pen = new Pen(cursor.Color))
            {
                g.DrawLine(pen, area.Left, c.Y, area.Right, c.Y);
                g.DrawLine(pen, c.X, area.Top, c.X, area.Bottom);
                g.DrawRectangle(pen, c.X - 4, c.Y - 4, 8, 8);
            }
            if (cursor.LabelVisible)
            {
                string text = xAxis.MajorDivisions.LabelFormat.Format(cursor.XPosition) + ", " + yAxis.MajorDivisions.LabelFormat.Format(cursor.YPosition);
                SizeF size = g.MeasureString(text, Font);
                float x = c.X + 6 + size.Width > area.Right ? c.X - 6 - size.Width : c.X + 6;
                float y = c.Y - 6 - size.Height < area.Top ? c.Y + 6 : c.Y - 6 - size.Height;
                using (SolidBrush brush = new SolidBrush(cursor.Color))
                {
                    g.DrawString(text, Font, brush, x, y);
                }
            }
        }

        internal static DashStyle ToDashStyle(LineStyle style)
        {
            switch (style)
            {
                case LineStyle.Dash: return DashStyle.Dash;
                case LineStyle.Dot: return DashStyle.Dot;
                case LineStyle.DashDot: return DashStyle.DashDot;
                case LineStyle.DashDotDot: return DashStyle.DashDotDot;
                default: return DashStyle.Solid;
            }
        }

        internal static void DrawPoint(Graphics g, PointStyle style, Pen pen, Brush brush, PointF c, Size size)
        {
            float w = Math.Max(1, size.Width);
            float h = Math.Max(1, size.Height);
            RectangleF r = new RectangleF(c.X - w / 2, c.Y - h / 2, w, h);
            PointF[] shape = null;
            switch (style)
            {
                case PointStyle.Cross:
                    g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                    return;
                case PointStyle.Plus:
                    g.DrawLine(pen, r.Left, c.Y, r.Right, c.Y);
                    g.DrawLine(pen, c.X, r.Top, c.X, r.Bottom);
                    return;
                case PointStyle.EmptyCircle:
                    g.DrawEllipse(pen, r);
                    return;
                case PointStyle.SolidCircle:
                    g.FillEllipse(brush, r);
                    return;
                case PointStyle.EmptySquare:
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    return;
                case PointStyle.SolidSquare:
                    g.FillRectangle(brush, r);
                    return;
                case PointStyle.EmptyDiamond:
                case PointStyle.SolidDiamond:
                    shape = new[] { new PointF(c.X, r.Top), new PointF(r.Right, c.Y), new PointF(c.X, r.Bottom), new PointF(r.Left, c.Y) };
                    break;
                case PointStyle.EmptyTriangleUp:
                case PointStyle.SolidTriangleUp:
                    shape = new[] { new PointF(c.X, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
                    break;
                case PointStyle.EmptyTriangleDown:
                case PointStyle.SolidTriangleDown:
                    shape = new[] { new PointF(c.X, r.Bottom), new PointF(r.Left, r.Top), new PointF(r.Right, r.Top) };
                    break;
                case PointStyle.EmptyTriangleLeft:
                case PointStyle.SolidTriangleLeft:
                    shape = new[] { new PointF(r.Left, c.Y), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom) };
                    break;
                case PointStyle.EmptyTriangleRight:
                case PointStyle.SolidTriangleRight:
                    shape = new[] { new PointF(r.Right, c.Y), new PointF(r.Left, r.Top), new PointF(r.Left, r.Bottom) };
                    break;
                default:
                    return;
            }
            if (style.ToString().StartsWith("Solid"))
            {
                g.FillPolygon(brush, shape);
            }
            else
            {
                g.DrawPolygon(pen, shape);
            }
        }

        #endregion

        #region mouse and keys

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            EnsureLayout();
            _LastMouse = e.Location;
            if (!_PlotArea.Contains(e.Location))
            {
                return;
            }
            _PlotAreaPressed = true;
            if (PlotAreaMouseDown != null)
            {
                PlotAreaMouseDown(this, e);
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            _DragStart = e.Location;
            _PanLast = PointToVirtual(e.Location);
            if (_InteractionModeDefault == GraphDefaultInteractionMode.DragCursor)
            {
                DragCursorTo(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            EnsureLayout();
            _LastMouse = e.Location;
            if (!_PlotAreaPressed && !_PlotArea.Contains(e.Location))
            {
                return;
            }
            if (PlotAreaMouseMove != null)
            {
                PlotAreaMouseMove(this, e);
            }
            if (!_PlotAreaPressed || e.Button != MouseButtons.Left)
            {
                return;
            }
            switch (_InteractionModeDefault)
            {
                case GraphDefaultInteractionMode.ZoomXY:
                    Rectangle r = Rectangle.FromLTRB(Math.Min(_DragStart.X, e.X), Math.Min(_DragStart.Y, e.Y), Math.Max(_DragStart.X, e.X), Math.Max(_DragStart.Y, e.Y));
                    _ZoomRect = Rectangle.Intersect(r, _PlotArea);
                    Invalidate();
                    break;
                case GraphDefaultInteractionMode.PanXY:
                    PointF v = PointToVirtual(e.Location);
                    PanXY(_PanLast.X - v.X, _PanLast.Y - v.Y);
                    _PanLast = v;
                    break;
                case GraphDefaultInteractionMode.DragCursor:
                    DragCursorTo(e.Location);
                    break;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            EnsureLayout();
            _LastMouse = e.Location;
            bool pressed = _PlotAreaPressed;
            _PlotAreaPressed = false;
            Rectangle zoom = _ZoomRect;
            _ZoomRect = Rectangle.Empty;
            if (pressed || _PlotArea.Contains(e.Location))
            {
                if (PlotAreaMouseUp != null)
                {
                    PlotAreaMouseUp(this, e);
                }
            }
            if (zoom.Width > 3 && zoom.Height > 3 && e.Button == MouseButtons.Left && _InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY)
            {
                SaveResetState();
                Rectangle a = _PlotArea;
                foreach (XAxis axis in _XAxes)
                {
                    SetSpan(axis, (zoom.Left - a.Left) / (double)a.Width, (zoom.Right - a.Left) / (double)a.Width);
                }
                foreach (YAxis axis in _YAxes)
                {
                    SetSpan(axis, (a.Bottom - zoom.Bottom) / (double)a.Height, (a.Bottom - zoom.Top) / (double)a.Height);
                }
                if (Zoom != null)
                {
                    Zoom(this, new ActionEventArgs());
                }
            }
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            EnsureLayout();
            _LastMouse = e.Location;
            if (_PlotArea.Contains(e.Location) && PlotAreaMouseWheel != null)
            {
                PlotAreaMouseWheel(this, e);
            }
        }

        // Moves the first visible cursor to the point of its plot nearest to the mouse.
        private void DragCursorTo(Point location)
        {
            PointF v = PointToVirtual(location);
            foreach (XYCursor cursor in _Cursors)
            {
                if (cursor.Visible && cursor.Plot != null && cursor.Plot.Graph == this && XAxisOf(cursor.Plot) != null && YAxisOf(cursor.Plot) != null)
                {
                    cursor.MoveCursor(ValueAt(XAxisOf(cursor.Plot), v.X), ValueAt(YAxisOf(cursor.Plot), v.Y));
                    return;
                }
            }
        }

        #endregion
    }
}
