// Stands in for National Instruments Measurement Studio (NationalInstruments.UI.WindowsForms.
// Legend), written from frmDiffAnalysis: one row per item, a sample of its plot's line and point
// style followed by its text; HitTest and GetItemAt find the row under a point.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class Legend : Control, ISupportInitialize
    {
        private readonly LegendItemCollection _Items;
        private Size _ItemSize = new Size(28, 20);

        public Legend()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            _Items = new LegendItemCollection((item, on) =>
            {
                item.Owner = on ? this : null;
                Invalidate();
            });
        }

        public LegendItemCollection Items { get { return _Items; } }
        public Size ItemSize { get { return _ItemSize; } set { _ItemSize = value; Invalidate(); } }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private int RowHeight { get { return Math.Max(_ItemSize.Height, Font.Height + 2); } }

        public LegendItem GetItemAt(int x, int y)
        {
            int row = y / RowHeight;
            return (x >= 0 && x < Width && y >= 0 && row < _Items.Count) ? _Items[row] : null;
        }

        public LegendHitTestInfo HitTest(int x, int y)
        {
            return GetItemAt(x, y) != null ? LegendHitTestInfo.LegendItem : LegendHitTestInfo.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            for (int i = 0; i < _Items.Count; i++)
            {
                Rectangle sample = new Rectangle(2, i * RowHeight + (RowHeight - _ItemSize.Height) / 2, _ItemSize.Width, _ItemSize.Height);
                XYPlot plot = _Items[i].Source as XYPlot;
                if (plot != null)
                {
                    float y = sample.Top + sample.Height / 2f;
                    if (plot.LineStyle != LineStyle.None)
                    {
                        using (Pen pen = new Pen(plot.LineColor, plot.LineWidth) { DashStyle = ScatterGraph.ToDashStyle(plot.LineStyle) })
                        {
                            g.DrawLine(pen, sample.Left, y, sample.Right, y);
                        }
                    }
                    using (Pen pen = new Pen(plot.PointColor))
                    using (SolidBrush brush = new SolidBrush(plot.PointColor))
                    {
                        ScatterGraph.DrawPoint(g, plot.PointStyle, pen, brush, new PointF(sample.Left + sample.Width / 2f, y), plot.PointSize);
                    }
                }
                // A hidden plot's text is greyed.
                Color text = (plot == null || plot.Visible) ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(g, _Items[i].Text, Font, new Point(sample.Right + 4, i * RowHeight + (RowHeight - Font.Height) / 2), text);
            }
            base.OnPaint(e);
        }
    }
}
