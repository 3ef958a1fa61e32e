using System;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlLib
{
    /// <summary>
    /// A progress bar that fills (Value - Minimum) / (Maximum - Minimum) of its area with
    /// ProgressBarColor and can show a caption centred over the bar.
    /// </summary>
    public class SmoothProgressBar : UserControl
    {
        private int _minimum = 0;
        private int _maximum = 100;
        private int _value = 0;
        private Color _progressBarColor = Color.Blue;
        private string _caption = "";
        private bool _captionVisible = true;

        public SmoothProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                if (_maximum < _minimum) _maximum = _minimum;
                if (_value < _minimum) _value = _minimum;
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                if (_minimum > _maximum) _minimum = _maximum;
                if (_value > _maximum) _value = _maximum;
                Invalidate();
            }
        }

        /// <summary>
        /// Kept within Minimum and Maximum.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = Math.Max(_minimum, Math.Min(_maximum, value));
                Invalidate();
            }
        }

        public Color ProgressBarColor
        {
            get { return _progressBarColor; }
            set { _progressBarColor = value; Invalidate(); }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? ""; Invalidate(); }
        }

        public bool CaptionVisible
        {
            get { return _captionVisible; }
            set { _captionVisible = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rc = ClientRectangle;
            int span = _maximum - _minimum;
            int width = span > 0 ? (int)((long)rc.Width * (_value - _minimum) / span) : 0;
            using (SolidBrush brush = new SolidBrush(_progressBarColor))
            {
                e.Graphics.FillRectangle(brush, rc.X, rc.Y, width, rc.Height);
            }
            if (_captionVisible && _caption.Length > 0)
            {
                TextRenderer.DrawText(e.Graphics, _caption, Font, rc, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
