// Stands in for ComponentOne SplitContainer (C1.Win.C1SplitContainer): a panel that lays its
// captioned C1SplitterPanel children side by side (or one above the other) with draggable
// splitters, and a DrawToBitmap that also draws the children (Mono's Control.DrawToBitmap does not).
// Written from the calls made by the graph forms of DataManager.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
    /// <summary>
    /// Panels follow the order of Controls. The first visible panel takes the space the others
    /// leave; the others keep their Width (Vertical, side by side) or Height (Horizontal).
    /// </summary>
    public class C1SplitContainer : Panel
    {
        const int SplitterSize = 4;
        Orientation _Orientation = Orientation.Vertical;
        int _DragGap = -1, _DragStart;
        List<C1SplitterPanel> _DragPanels;

        public C1SplitContainer()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Orientation Orientation
        {
            get { return _Orientation; }
            set { _Orientation = value; PerformLayout(); }
        }

        List<C1SplitterPanel> VisiblePanels()
        {
            List<C1SplitterPanel> list = new List<C1SplitterPanel>();
            foreach (Control c in Controls)
            {
                if (c is C1SplitterPanel && c.Visible) list.Add((C1SplitterPanel)c);
            }
            return list;
        }

        bool Vertical { get { return _Orientation == Orientation.Vertical; } }

        int SizeOf(Control c)
        {
            return Vertical ? c.Width : c.Height;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<C1SplitterPanel> panels = VisiblePanels();
            if (panels.Count == 0) return;
            Rectangle area = DisplayRectangle;
            int total = Vertical ? area.Width : area.Height;
            int fill = total - SplitterSize * (panels.Count - 1);
            for (int i = 1; i < panels.Count; i++) fill -= SizeOf(panels[i]);
            int pos = Vertical ? area.Left : area.Top;
            for (int i = 0; i < panels.Count; i++)
            {
                int size = i == 0 ? Math.Max(0, fill) : SizeOf(panels[i]);
                panels[i].Bounds = Vertical ? new Rectangle(pos, area.Top, size, area.Height) : new Rectangle(area.Left, pos, area.Width, size);
                pos += size + SplitterSize;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            List<C1SplitterPanel> panels = VisiblePanels();
            for (int i = 0; i + 1 < panels.Count; i++)
            {
                int edge = Vertical ? panels[i].Right : panels[i].Bottom;
                int p = Vertical ? e.X : e.Y;
                if (p >= edge && p < edge + SplitterSize)
                {
                    _DragGap = i;
                    _DragStart = p;
                    _DragPanels = panels;
                    Capture = true;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_DragGap < 0)
            {
                Cursor = VisiblePanels().Count > 1 ? (Vertical ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
                return;
            }
            int p = Vertical ? e.X : e.Y;
            int delta = p - _DragStart;
            C1SplitterPanel before = _DragPanels[_DragGap], after = _DragPanels[_DragGap + 1];
            int afterSize = SizeOf(after) - delta;
            if (afterSize < 10 || SizeOf(before) + delta < 10) return;
            if (Vertical) after.Width = afterSize; else after.Height = afterSize;
            if (_DragGap > 0)
            {
                if (Vertical) before.Width += delta; else before.Height += delta;
            }
            _DragStart = p;
            PerformLayout();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _DragGap = -1;
            Capture = false;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.VisibleChanged += (s, a) => PerformLayout();
        }

        /// <summary>Draws this container and every visible child control into the bitmap.</summary>
        public new void DrawToBitmap(Bitmap bitmap, Rectangle targetBounds)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                base.DrawToBitmap(bitmap, targetBounds);
                return;
            }
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SetClip(targetBounds);
                g.TranslateTransform(targetBounds.X, targetBounds.Y);
                Render(this, g);
            }
        }

        static readonly MethodInfo _OnPaintBackground = typeof(Control).GetMethod("OnPaintBackground", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(PaintEventArgs) }, null);
        static readonly MethodInfo _OnPaint = typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(PaintEventArgs) }, null);

        static void Render(Control c, Graphics g)
        {
            GraphicsState state = g.Save();
            g.IntersectClip(new Rectangle(Point.Empty, c.Size));
            PaintEventArgs pea = new PaintEventArgs(g, new Rectangle(Point.Empty, c.ClientSize));
            _OnPaintBackground.Invoke(c, new object[] { pea });
            _OnPaint.Invoke(c, new object[] { pea });
            for (int i = c.Controls.Count - 1; i >= 0; i--)
            {
                Control child = c.Controls[i];
                if (!child.Visible) continue;
                GraphicsState st = g.Save();
                g.TranslateTransform(child.Left, child.Top);
                Render(child, g);
                g.Restore(st);
            }
            g.Restore(state);
        }
    }

    /// <summary>A panel with a caption strip showing Text; children are placed below it.</summary>
    public class C1SplitterPanel : Panel
    {
        public C1SplitterPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Padding = new Padding(0, CaptionHeight, 0, 0);
        }

        int CaptionHeight { get { return Font.Height + 6; } }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Padding = new Padding(0, CaptionHeight, 0, 0);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.GradientInactiveCaption, caption);
            using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, Rectangle.Inflate(caption, -4, 0), sf);
            }
            base.OnPaint(e);
        }
    }
}
