using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace CommonLib
{
    /// <summary>
    /// Number entry that accepts exponent notation ("1e-3"). Text the user leaves that does not
    /// parse, or lies outside Minimum..Maximum, is put back to the current Value.
    /// </summary>
    public class ExpTextBox : TextBox
    {
        private double _Value;

        public double Minimum { get; set; } = double.NegativeInfinity;
        public double Maximum { get; set; } = double.PositiveInfinity;

        public double Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                Text = value.ToString("G", CultureInfo.CurrentCulture);
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            double v;
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v) && v >= Minimum && v <= Maximum)
                Value = v;
            else
                Value = _Value;
            base.OnValidating(e);
        }
    }

    /// <summary>
    /// Time span entry. TextType Time shows "d.hh:mm:ss.fff" and also reads "hh:mm:ss" or
    /// seconds; Number shows the span as a count of UnitTime seconds (1 when UnitTime is 0).
    /// </summary>
    public class TimeTextBox : TextBox
    {
        public enum eTextType
        {
            Time,
            Number,
        }

        private TimeSpan _Value;
        private eTextType _TextType;

        public double UnitTime { get; set; }

        public eTextType TextType
        {
            get { return _TextType; }
            set
            {
                _TextType = value;
                Value = _Value;
            }
        }

        public TimeSpan Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                Text = _TextType == eTextType.Time
                    ? CoTypeString.TimeToStringII(value)
                    : (value.TotalSeconds / Unit).ToString("G", CultureInfo.CurrentCulture);
            }
        }

        private double Unit
        {
            get { return UnitTime > 0 ? UnitTime : 1; }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            TimeSpan ts = _Value;
            double n;
            try
            {
                if (_TextType == eTextType.Number)
                {
                    if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out n))
                        ts = TimeSpan.FromSeconds(n * Unit);
                }
                else
                {
                    ts = CoTypeString.StringToTimeSpan(Text);
                }
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            Value = ts;
            base.OnValidating(e);
        }
    }

    /// <summary>
    /// Number shown with an SI prefix and Unit: 0.01 shows "10 m". Point above 0 fixes the
    /// decimals of the shown number. Setting Value, in code or by leaving the box with valid text
    /// inside Minimum..Maximum, raises ValueChanged when the value changes.
    /// </summary>
    public class SIUnitTextBox : TextBox
    {
        private double _Value;

        public event EventHandler ValueChanged;

        public double Minimum { get; set; } = double.NegativeInfinity;
        public double Maximum { get; set; } = double.PositiveInfinity;
        public int Point { get; set; }
        public string Unit { get; set; }

        public double Value
        {
            get { return _Value; }
            set
            {
                bool changed = !_Value.Equals(value);
                _Value = value;
                Text = CoTypeString.ToEngineeringNotationII(value, Point > 0 ? "F" + Point : string.Empty, Unit ?? string.Empty);
                if (changed)
                    ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            double v;
            if (CoTypeString.TryParseEngineering(Text, Unit, out v) && v >= Minimum && v <= Maximum)
                Value = v;
            else
                Value = _Value;
            base.OnValidating(e);
        }
    }
}
