// Stands in for National Instruments Measurement Studio (NationalInstruments.UI): the axes,
// plots, cursors, legend items and formats that the graph forms of DataManager and WELNOVAN use, written
// from those callers. The ScatterGraph that owns them is in ScatterGraph.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public enum AxisMode { Fixed, AutoScaleLoose, AutoScaleExact }
    public enum ScaleType { Linear, Logarithmic }
    public enum FormatStringMode { Numeric, Engineering, DateTime }
    public enum LineStyle { None, Solid, Dash, Dot, DashDot, DashDotDot }
    public enum PointStyle
    {
        None, Cross, Plus, EmptyCircle, SolidCircle, EmptySquare, SolidSquare, EmptyDiamond, SolidDiamond,
        EmptyTriangleUp, SolidTriangleUp, EmptyTriangleDown, SolidTriangleDown,
        EmptyTriangleLeft, SolidTriangleLeft, EmptyTriangleRight, SolidTriangleRight
    }
    public enum ColorPrecedence { UserDefined }
    public enum CursorCrosshairMode { Auto }
    public enum YAxisPosition { Left, Right }
    public enum VerticalCaptionOrientation { BottomToTop, TopToBottom }
    public enum GraphDefaultInteractionMode { None, ZoomXY, PanXY, DragCursor, LineProfile }
    public enum LegendHitTestInfo { None, LegendItem }
    public enum PropertyEditorRenderMode { Graphical }

    public class ActionEventArgs : EventArgs { }
    public class AfterMoveXYCursorEventArgs : EventArgs { }
    public class XAxisEventArgs : EventArgs { }
    public class YAxisEventArgs : EventArgs { }
    public delegate void ActionEventHandler(object sender, ActionEventArgs e);
    public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);
    public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);
    public delegate void YAxisEventHandler(object sender, YAxisEventArgs e);

    public class Range
    {
        private readonly double _Minimum;
        private readonly double _Maximum;

        public Range(double minimum, double maximum)
        {
            _Minimum = Math.Min(minimum, maximum);
            _Maximum = Math.Max(minimum, maximum);
        }

        public double Minimum { get { return _Minimum; } }
        public double Maximum { get { return _Maximum; } }
    }

    // Referenced only through `using Line = NationalInstruments.UI.Line;`.
    public class Line
    {
    }

    public class ComponentDrawArgs
    {
        internal readonly Graphics Graphics;
        internal readonly Rectangle Bounds;

        public ComponentDrawArgs(Graphics graphics, Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }
    }

    public class NumericFormatMode
    {
        private string _Format;

        public static NumericFormatMode CreateEngineeringMode(string format)
        {
            return new NumericFormatMode { _Format = format };
        }
    }

    /// <summary>
    /// Numeric: a .NET numeric format. Engineering: exponent a multiple of 3, written with an SI
    /// prefix when the format holds "s", else as "E" and the exponent. DateTime: the value is
    /// seconds; "E:" then a TimeSpan format shows it as elapsed time.
    /// </summary>
    public class FormatString
    {
        private static readonly string _Prefixes = "yzafpnum kMGTPEZY";
        private readonly FormatStringMode _Mode;
        private readonly string _Format;

        public FormatString(FormatStringMode mode, string format)
        {
            _Mode = mode;
            _Format = format ?? string.Empty;
        }

        internal string Format(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
            try
            {
                switch (_Mode)
                {
                    case FormatStringMode.Engineering:
                        return FormatEngineering(value);
                    case FormatStringMode.DateTime:
                        if (_Format.StartsWith("E:"))
                        {
                            string text = TimeSpan.FromSeconds(Math.Abs(value)).ToString(_Format.Substring(2), CultureInfo.CurrentCulture);
                            return value < 0 ? "-" + text : text;
                        }
                        return DateTime.MinValue.AddSeconds(Math.Max(0, value)).ToString(_Format, CultureInfo.CurrentCulture);
                    default:
                        return value.ToString(_Format, CultureInfo.CurrentCulture);
                }
            }
            catch (FormatException)
            {
                return value.ToString("G5", CultureInfo.CurrentCulture);
            }
        }

        private string FormatEngineering(double value)
        {
            if (value == 0 || Math.Abs(value) < 1e-24)
            {
                return "0";
            }
            int exp = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
            exp = Math.Max(-24, Math.Min(24, exp));
            string mantissa = (value / Math.Pow(10, exp)).ToString("0.###", CultureInfo.CurrentCulture);
            if (_Format.Contains("s"))
            {
                return mantissa + _Prefixes[exp / 3 + 8].ToString().Trim();
            }
            return exp == 0 ? mantissa : mantissa + "E" + exp.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class ScaleDivisions
    {
        internal Axis Owner;
        private Color _GridColor = Color.LightGray;
        private bool _GridVisible;
        private Color _TickColor = Color.Black;
        private float _TickLength;

        internal ScaleDivisions(float tickLength)
        {
            _TickLength = tickLength;
        }

        public Color GridColor { get { return _GridColor; } set { _GridColor = value; Changed(); } }
        public bool GridVisible { get { return _GridVisible; } set { _GridVisible = value; Changed(); } }
        // Stored only: the tick spacing always follows the shown range.
        public double Interval { get; set; }
        public Color TickColor { get { return _TickColor; } set { _TickColor = value; Changed(); } }
        public float TickLength { get { return _TickLength; } set { _TickLength = value; Changed(); } }

        internal void Changed()
        {
            if (Owner != null)
            {
                Owner.Changed();
            }
        }
    }

    public class ScaleLabeledDivisions : ScaleDivisions
    {
        private FormatString _LabelFormat = new FormatString(FormatStringMode.Numeric, "G5");
        private Color _LabelForeColor = Color.Black;

        internal ScaleLabeledDivisions() : base(5f)
        {
        }

        public FormatString LabelFormat { get { return _LabelFormat; } set { _LabelFormat = value ?? new FormatString(FormatStringMode.Numeric, "G5"); Changed(); } }
        public Color LabelForeColor { get { return _LabelForeColor; } set { _LabelForeColor = value; Changed(); } }
    }

    public class Scale
    {
        /// <summary>
        /// Stored only, and nothing in this stub reads it, so the axes here offer no run-time range
        /// editing. In Measurement Studio it sets the number format that the graph uses when the
        /// user edits an axis range at run time.
        /// </summary>
        public NumericFormatMode EditRangeNumericFormatMode { get; set; }
    }

    /// <summary>
    /// An axis keeps the range it shows. In the autoscale modes the graph refits it to the data
    /// of its visible plots whenever that data, the plot set or the mode changes; a range set in
    /// between stays shown until then.
    /// </summary>
    public class Axis : Scale
    {
        internal ScatterGraph Graph;
        private string _Caption = string.Empty;
        private Font _CaptionFont = SystemFonts.DefaultFont;
        private Color _CaptionForeColor = Color.Black;
        private bool _CaptionVisible = true;
        private AxisMode _Mode = AxisMode.AutoScaleLoose;
        private Range _Range = new Range(0, 10);
        private ScaleType _ScaleType;
        private bool _Inverted;
        private bool _Visible = true;
        private readonly ScaleLabeledDivisions _MajorDivisions = new ScaleLabeledDivisions();
        private readonly ScaleDivisions _MinorDivisions = new ScaleDivisions(3f);

        internal Axis()
        {
            _MajorDivisions.Owner = this;
            _MinorDivisions.Owner = this;
        }

        public string Caption { get { return _Caption; } set { _Caption = value; Changed(); } }
        public Font CaptionFont { get { return _CaptionFont; } set { _CaptionFont = value ?? SystemFonts.DefaultFont; Changed(); } }
        public Color CaptionForeColor { get { return _CaptionForeColor; } set { _CaptionForeColor = value; Changed(); } }
        public bool CaptionVisible { get { return _CaptionVisible; } set { _CaptionVisible = value; Changed(); } }
        public ScaleLabeledDivisions MajorDivisions { get { return _MajorDivisions; } }
        public ScaleDivisions MinorDivisions { get { return _MinorDivisions; } }
        public bool Inverted { get { return _Inverted; } set { _Inverted = value; Changed(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Changed(); } }
        public object Tag { get; set; }

        public AxisMode Mode
        {
            get { return _Mode; }
            set
            {
                _Mode = value;
                if (Graph != null && value != AxisMode.Fixed)
                {
                    Graph.DataChanged();
                }
            }
        }

        public ScaleType ScaleType
        {
            get { return _ScaleType; }
            set
            {
                _ScaleType = value;
                if (Graph != null)
                {
                    Graph.DataChanged();
                }
            }
        }

        public Range Range
        {
            get
            {
                if (Graph != null)
                {
                    Graph.EnsureScaled();
                }
                return _Range;
            }
            set
            {
                if (Graph != null)
                {
                    Graph.EnsureScaled();
                }
                if (SetRange(value) && Graph != null)
                {
                    Graph.OnAxisRangeChanged(this);
                }
            }
        }

        internal Range ShownRange { get { return _Range; } }

        // Stores the range without telling the graph; true when it differs from the shown one.
        internal bool SetRange(Range range)
        {
            if (range == null || (range.Minimum == _Range.Minimum && range.Maximum == _Range.Maximum))
            {
                return false;
            }
            _Range = range;
            return true;
        }

        internal void Changed()
        {
            if (Graph != null)
            {
                Graph.Redraw();
            }
        }
    }

    public class XAxis : Axis
    {
    }

    public class YAxis : Axis
    {
        private YAxisPosition _Position;
        internal Rectangle Bounds;

        public YAxisPosition Position { get { return _Position; } set { _Position = value; Changed(); } }
        public YAxisPosition CaptionPosition { get; set; }
        public VerticalCaptionOrientation LeftCaptionOrientation { get; set; }
        public VerticalCaptionOrientation RightCaptionOrientation { get; set; } = VerticalCaptionOrientation.TopToBottom;

        /// <summary>
        /// The band beside the plot area that holds this axis's ticks, labels and caption, in
        /// control coordinates; empty when the axis is hidden or on the other side.
        /// </summary>
        public Rectangle GetBounds(YAxisPosition position)
        {
            if (Graph != null)
            {
                Graph.EnsureLayout();
            }
            return (position == _Position && Visible) ? Bounds : Rectangle.Empty;
        }
    }

    public class Plot
    {
        internal ScatterGraph Graph;
        internal event EventHandler StyleChanged;
        private bool _Visible = true;

        public object Tag { get; set; }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                _Visible = value;
                DataChanged();
            }
        }

        internal void DataChanged()
        {
            if (Graph != null)
            {
                Graph.DataChanged();
            }
            Changed();
        }

        internal void Changed()
        {
            if (Graph != null)
            {
                Graph.Redraw();
            }
            if (StyleChanged != null)
            {
                StyleChanged(this, EventArgs.Empty);
            }
        }
    }

    public class XYPlot : Plot
    {
        private XAxis _XAxis;
        private YAxis _YAxis;
        private Color _LineColor = Color.Blue;
        private LineStyle _LineStyle = LineStyle.Solid;
        private float _LineWidth = 1f;
        private Color _PointColor = Color.Blue;
        private Size _PointSize = new Size(5, 5);
        private PointStyle _PointStyle;
        private double[] _XData = new double[0];
        private double[] _YData = new double[0];

        internal XYPlot()
        {
        }

        public XAxis XAxis { get { return _XAxis; } set { _XAxis = value; DataChanged(); } }
        public YAxis YAxis { get { return _YAxis; } set { _YAxis = value; DataChanged(); } }
        public ColorPrecedence LineColorPrecedence { get; set; }
        public bool ProcessSpecialValues { get; set; }
        public bool SmoothUpdates { get; set; }

        // These six are edited by name through ToolStripPropertyEditor (frmDiffAnalysis.cs).
        public Color LineColor { get { return _LineColor; } set { _LineColor = value; Changed(); } }
        public LineStyle LineStyle { get { return _LineStyle; } set { _LineStyle = value; Changed(); } }
        public float LineWidth { get { return _LineWidth; } set { _LineWidth = value; Changed(); } }
        public Color PointColor { get { return _PointColor; } set { _PointColor = value; Changed(); } }
        public Size PointSize { get { return _PointSize; } set { _PointSize = value; Changed(); } }
        public PointStyle PointStyle { get { return _PointStyle; } set { _PointStyle = value; Changed(); } }

        internal int Count { get { return Math.Min(_XData.Length, _YData.Length); } }
        internal double X(int i) { return _XData[i]; }
        internal double Y(int i) { return _YData[i]; }

        public void PlotXY(double[] xData, double[] yData)
        {
            _XData = (double[])(xData ?? new double[0]).Clone();
            _YData = (double[])(yData ?? new double[0]).Clone();
            DataChanged();
        }

        public void ClearData()
        {
            PlotXY(null, null);
        }

        public double[] GetXData()
        {
            return (double[])_XData.Clone();
        }

        public double[] GetYData()
        {
            return (double[])_YData.Clone();
        }
    }

    public class ScatterPlot : XYPlot
    {
        public ScatterPlot()
        {
        }

        public ScatterPlot(XAxis xAxis, YAxis yAxis)
        {
            XAxis = xAxis;
            YAxis = yAxis;
        }
    }

    /// <summary>
    /// A cursor sits on a point of its plot: MoveCursor snaps to the nearest point, MoveNext and
    /// MovePrevious step to the neighbouring one. Without data it keeps the given position.
    /// </summary>
    public class XYCursor : ISupportInitialize
    {
        internal ScatterGraph Graph;
        private XYPlot _Plot;
        private bool _Visible = true;
        private Color _Color = Color.Red;
        private bool _LabelVisible;
        private int _Index = -1;
        private double _X;
        private double _Y;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public XYPlot Plot { get { return _Plot; } set { _Plot = value; _Index = -1; Changed(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Changed(); } }
        public Color Color { get { return _Color; } set { _Color = value; Changed(); } }
        public bool LabelVisible { get { return _LabelVisible; } set { _LabelVisible = value; Changed(); } }
        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }
        public CursorCrosshairMode VerticalCrosshairMode { get; set; }

        internal double XPosition { get { return (_Plot != null && _Index >= 0 && _Index < _Plot.Count) ? _Plot.X(_Index) : _X; } }
        internal double YPosition { get { return (_Plot != null && _Index >= 0 && _Index < _Plot.Count) ? _Plot.Y(_Index) : _Y; } }

        public void MoveCursor(double xPosition, double yPosition)
        {
            _X = xPosition;
            _Y = yPosition;
            _Index = -1;
            if (_Plot != null && _Plot.Count > 0)
            {
                Range xr = _Plot.XAxis != null ? _Plot.XAxis.Range : new Range(0, 1);
                Range yr = _Plot.YAxis != null ? _Plot.YAxis.Range : new Range(0, 1);
                double xs = Math.Max(xr.Maximum - xr.Minimum, double.Epsilon);
                double ys = Math.Max(yr.Maximum - yr.Minimum, double.Epsilon);
                double best = double.MaxValue;
                for (int i = 0; i < _Plot.Count; i++)
                {
                    double dx = (_Plot.X(i) - xPosition) / xs;
                    double dy = (_Plot.Y(i) - yPosition) / ys;
                    double d = dx * dx + dy * dy;
                    if (d < best)
                    {
                        best = d;
                        _Index = i;
                    }
                }
            }
            Moved();
        }

        public void MoveNext()
        {
            Step(1);
        }

        public void MovePrevious()
        {
            Step(-1);
        }

        private void Step(int direction)
        {
            if (_Plot == null || _Plot.Count == 0)
            {
                return;
            }
            int i = Math.Max(-1, Math.Min(_Index, _Plot.Count)) + direction;
            while (i >= 0 && i < _Plot.Count && (double.IsNaN(_Plot.X(i)) || double.IsNaN(_Plot.Y(i))))
            {
                i += direction;
            }
            if (i >= 0 && i < _Plot.Count)
            {
                _Index = i;
                Moved();
            }
        }

        private void Moved()
        {
            Changed();
            if (Graph != null)
            {
                Graph.OnCursorMoved();
            }
        }

        private void Changed()
        {
            if (Graph != null)
            {
                Graph.Redraw();
            }
        }
    }

    public class LegendItem
    {
        internal Legend Owner;
        private object _Source;
        private string _Text = string.Empty;

        public string Text { get { return _Text; } set { _Text = value; Changed(this, EventArgs.Empty); } }

        public object Source
        {
            get { return _Source; }
            set
            {
                if (_Source is Plot)
                {
                    ((Plot)_Source).StyleChanged -= Changed;
                }
                _Source = value;
                if (_Source is Plot)
                {
                    ((Plot)_Source).StyleChanged += Changed;
                }
                Changed(this, EventArgs.Empty);
            }
        }

        private void Changed(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }
    }

    public class PropertyEditorSource
    {
        internal readonly object Source;
        internal readonly string PropertyName;

        public PropertyEditorSource(object source, string propertyName)
        {
            Source = source;
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// The graph's and legend's collections: each tells its owner when an item comes or goes.
    /// </summary>
    public abstract class GraphItemCollection<T> : Collection<T>
    {
        private readonly Action<T, bool> _Attach;

        internal GraphItemCollection(Action<T, bool> attach)
        {
            _Attach = attach;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _Attach(item, true);
        }

        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            _Attach(old, false);
            _Attach(item, true);
        }

        protected override void RemoveItem(int index)
        {
            T old = this[index];
            base.RemoveItem(index);
            _Attach(old, false);
        }

        protected override void ClearItems()
        {
            List<T> old = new List<T>(this);
            base.ClearItems();
            foreach (T item in old)
            {
                _Attach(item, false);
            }
        }
    }

    public class ScatterPlotCollection : GraphItemCollection<ScatterPlot>
    {
        internal ScatterPlotCollection(Action<ScatterPlot, bool> attach) : base(attach) { }
    }

    public class XAxisCollection : GraphItemCollection<XAxis>
    {
        internal XAxisCollection(Action<XAxis, bool> attach) : base(attach) { }
    }

    public class YAxisCollection : GraphItemCollection<YAxis>
    {
        internal YAxisCollection(Action<YAxis, bool> attach) : base(attach) { }
    }

    public class XYCursorCollection : GraphItemCollection<XYCursor>
    {
        internal XYCursorCollection(Action<XYCursor, bool> attach) : base(attach) { }
    }

    public class LegendItemCollection : GraphItemCollection<LegendItem>
    {
        internal LegendItemCollection(Action<LegendItem, bool> attach) : base(attach) { }
    }
}
