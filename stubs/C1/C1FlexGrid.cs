// Stands in for ComponentOne FlexGrid (C1.Win.C1FlexGrid.C1FlexGrid): a grid control that holds
// cells, row data, styles and a tree over its rows, draws them, and raises the events the forms of
// DataManager and WELNOVAN handle. Written from those callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.C1Excel;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : Control, ISupportInitialize
    {
        readonly RowCollection _Rows;
        readonly ColumnCollection _Cols;
        readonly CellStyleCollection _Styles;
        readonly GridTree _Tree;
        readonly VScrollBar _VScroll = new VScrollBar();
        readonly HScrollBar _HScroll = new HScrollBar();
        int _Updating;
        bool _LayoutDirty = true;

        // Layout: displayed rows/cols in order, their top/left in content coordinates (fixed ones
        // first), the count of fixed ones, and the display position of every row/col (-1 hidden).
        int[] _DispRows = new int[0], _RowTop = new int[0], _RowPos = new int[0];
        int[] _DispCols = new int[0], _ColLeft = new int[0], _ColPos = new int[0];
        int _NFixRows, _NFixCols, _FixedH, _FixedW, _TotalH, _TotalW;

        int _Row = -1, _RowSel = -1, _Col = -1, _ColSel = -1;
        int _MouseRow = -1, _MouseCol = -1;
        int _ResizeCol = -1, _ResizeX;
        TextBox _Editor;
        int _EditRow, _EditCol;

        public C1FlexGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            _Styles = new CellStyleCollection(this);
            _Tree = new GridTree(this);
            _Rows = new RowCollection(this);
            _Cols = new ColumnCollection(this);
            _Cols.Count = 10;
            _Rows.Count = 1;
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Size = new Size(240, 150);
            _VScroll.Visible = _HScroll.Visible = false;
            _VScroll.ValueChanged += (s, e) => Invalidate();
            _HScroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(_VScroll);
            Controls.Add(_HScroll);
        }

        #region properties

        public RowCollection Rows { get { return _Rows; } }
        public ColumnCollection Cols { get { return _Cols; } }
        public CellStyleCollection Styles { get { return _Styles; } }
        public GridTree Tree { get { return _Tree; } }

        public object this[int row, int col]
        {
            get { return _Rows[row].GetCell(CheckCol(col)); }
            set
            {
                _Rows[row].SetCell(CheckCol(col), value);
                Repaint();
            }
        }

        /// <summary>Top-level (level 0) nodes.</summary>
        public Node[] Nodes
        {
            get
            {
                List<Node> list = new List<Node>();
                foreach (Row r in _Rows)
                {
                    if (r._Level == 0) list.Add(r._Node);
                }
                return list.ToArray();
            }
        }

        /// <summary>Cursor row (-1 none). Setting it also moves RowSel there.</summary>
        public int Row
        {
            get { return _Row; }
            set { SetSelection(value, value, _Col, _ColSel); }
        }

        public int RowSel
        {
            get { return _RowSel; }
            set { SetSelection(_Row, value, _Col, _ColSel); }
        }

        public int Col
        {
            get { return _Col; }
            set { SetSelection(_Row, _RowSel, value, value); }
        }

        public int ColSel
        {
            get { return _ColSel; }
            set { SetSelection(_Row, _RowSel, _Col, value); }
        }

        /// <summary>Row under the mouse, -1 when none.</summary>
        public int MouseRow { get { return _MouseRow; } }
        public int MouseCol { get { return _MouseCol; } }

        public DrawModeEnum DrawMode { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public ShowButtonsEnum ShowButtons { get; set; }
        public bool AutoClipboard { get; set; }

        // Kept only: the stand-in has one look.
        public FocusRectEnum FocusRect { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public string StyleInfo { get; set; }

        string _ColumnInfo;

        /// <summary>Only the first two numbers are used: column count and fixed columns.</summary>
        public string ColumnInfo
        {
            get { return _ColumnInfo; }
            set
            {
                _ColumnInfo = value;
                string[] parts = (value ?? string.Empty).Split(',');
                int n;
                if (parts.Length > 1 && int.TryParse(parts[0], out n)) _Cols.Count = n;
                if (parts.Length > 1 && int.TryParse(parts[1], out n)) _Cols.Fixed = n;
            }
        }

        #endregion

        #region events

        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event RowColEventHandler CellButtonClick;
        public event RowColEventHandler CellChecked;
        public event EventHandler SelChange;

        #endregion

        #region methods

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        public void BeginUpdate()
        {
            _Updating++;
        }

        public void EndUpdate()
        {
            if (_Updating > 0) _Updating--;
            Repaint();
        }

        /// <summary>Empties every cell; rows, columns and row data stay.</summary>
        public void Clear()
        {
            foreach (Row r in _Rows) Array.Clear(r._Cells, 0, r._Cells.Length);
            Repaint();
        }

        public void RemoveItem(int row)
        {
            _Rows.RemoveRange(row, 1);
        }

        /// <summary>Client rectangle of a cell (empty when the row or column is hidden).</summary>
        public Rectangle GetCellRect(int row, int col)
        {
            EnsureLayout();
            if (row < 0 || row >= _RowPos.Length || col < 0 || col >= _ColPos.Length) return Rectangle.Empty;
            int rp = _RowPos[row], cp = _ColPos[col];
            if (rp < 0 || cp < 0) return Rectangle.Empty;
            int y = rp < _NFixRows ? _RowTop[rp] : _RowTop[rp] - _VScroll.Value;
            int x = cp < _NFixCols ? _ColLeft[cp] : _ColLeft[cp] - _HScroll.Value;
            return new Rectangle(x, y, ColWidth(col), RowHeight(row));
        }

        /// <summary>
        /// Writes every cell (fixed ones with IncludeFixedCells) as comma/tab separated text or as an
        /// Excel workbook (.xls or .xlsx by the file's extension). AsDisplayed applies column formats.
        /// </summary>
        public void SaveGrid(string fileName, FileFormatEnum format, FileFlags flags)
        {
            bool fixedCells = (flags & FileFlags.IncludeFixedCells) != 0;
            bool displayed = (flags & FileFlags.AsDisplayed) != 0;
            int r0 = fixedCells ? 0 : _Rows.Fixed, c0 = fixedCells ? 0 : _Cols.Fixed;
            if (format == FileFormatEnum.Excel)
            {
                C1XLBook book = new C1XLBook();
                XLSheet sheet = book.Sheets[0];
                XLStyle[] colStyles = new XLStyle[_Cols.Count];
                for (int r = r0; r < _Rows.Count; r++)
                {
                    for (int c = c0; c < _Cols.Count; c++)
                    {
                        object v = this[r, c];
                        if (v == null) continue;
                        XLCell cell = sheet[r - r0, c - c0];
                        if (IsNumber(v))
                        {
                            cell.Value = v;
                            if (displayed && r >= _Rows.Fixed && !string.IsNullOrEmpty(_Cols[c].Format))
                            {
                                if (colStyles[c] == null)
                                {
                                    colStyles[c] = new XLStyle(book);
                                    colStyles[c].Format = ExcelFormat(_Cols[c].Format);
                                }
                                cell.Style = colStyles[c];
                            }
                        }
                        else
                        {
                            cell.Value = v is bool ? v : (object)CellText(r, c, displayed);
                        }
                    }
                }
                book.Save(fileName);
                return;
            }
            string sep = format == FileFormatEnum.TextTab ? "\t" : ",";
            using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                for (int r = r0; r < _Rows.Count; r++)
                {
                    StringBuilder line = new StringBuilder();
                    for (int c = c0; c < _Cols.Count; c++)
                    {
                        if (c > c0) line.Append(sep);
                        string t = CellText(r, c, displayed);
                        if (t.IndexOfAny(new[] { ',', '"', '\r', '\n', '\t' }) >= 0) t = "\"" + t.Replace("\"", "\"\"") + "\"";
                        line.Append(t);
                    }
                    w.WriteLine(line.ToString());
                }
            }
        }

        #endregion

        #region internals used by the model classes

        internal void Repaint()
        {
            if (_Updating == 0) Invalidate();
        }

        internal void LayoutChanged()
        {
            _LayoutDirty = true;
            Repaint();
        }

        internal void RowsRemoved()
        {
            LayoutChanged();
            int max = _Rows.Count - 1;
            SetSelection(Math.Min(_Row, max), Math.Min(_RowSel, max), _Col, _ColSel);
        }

        /// <summary>Index just past the node row's last descendant.</summary>
        internal int SubtreeEnd(int index)
        {
            int level = _Rows[index]._Level;
            int i = index + 1;
            while (i < _Rows.Count && _Rows[i]._Level > level) i++;
            return i;
        }

        int CheckCol(int col)
        {
            if (col < 0 || col >= _Cols.Count) throw new ArgumentOutOfRangeException("col");
            return col;
        }

        #endregion

        #region layout

        int RowHeight(int r)
        {
            int h = _Rows[r]._Height;
            return h >= 0 ? h : _Rows.DefaultSize;
        }

        int ColWidth(int c)
        {
            int w = _Cols[c]._Width;
            return w >= 0 ? w : _Cols.DefaultSize;
        }

        void EnsureLayout()
        {
            if (!_LayoutDirty) return;
            _LayoutDirty = false;

            // Rows: visible ones not under a collapsed node.
            List<int> disp = new List<int>(_Rows.Count);
            _RowPos = new int[_Rows.Count];
            int hideBelow = -1;
            _NFixRows = 0;
            for (int i = 0; i < _Rows.Count; i++)
            {
                Row row = _Rows[i];
                _RowPos[i] = -1;
                int level = row.IsNode ? row._Level : int.MaxValue;
                if (hideBelow >= 0 && level > hideBelow) continue;
                hideBelow = row.IsNode && row._Collapsed ? level : -1;
                if (!row.Visible) continue;
                _RowPos[i] = disp.Count;
                disp.Add(i);
                if (i < _Rows.Fixed) _NFixRows++;
            }
            _DispRows = disp.ToArray();
            _RowTop = new int[_DispRows.Length];
            int y = 0;
            for (int k = 0; k < _DispRows.Length; k++)
            {
                _RowTop[k] = y;
                y += RowHeight(_DispRows[k]);
                if (k == _NFixRows - 1) _FixedH = y;
            }
            if (_NFixRows == 0) _FixedH = 0;
            _TotalH = y;

            List<int> cols = new List<int>();
            _ColPos = new int[_Cols.Count];
            _NFixCols = 0;
            for (int i = 0; i < _Cols.Count; i++)
            {
                _ColPos[i] = -1;
                if (!_Cols[i].Visible) continue;
                _ColPos[i] = cols.Count;
                cols.Add(i);
                if (i < _Cols.Fixed) _NFixCols++;
            }
            _DispCols = cols.ToArray();
            _ColLeft = new int[_DispCols.Length];
            int x = 0;
            for (int k = 0; k < _DispCols.Length; k++)
            {
                _ColLeft[k] = x;
                x += ColWidth(_DispCols[k]);
                if (k == _NFixCols - 1) _FixedW = x;
            }
            if (_NFixCols == 0) _FixedW = 0;
            _TotalW = x;
            UpdateScrollBars();
        }

        void UpdateScrollBars()
        {
            int w = ClientSize.Width, h = ClientSize.Height;
            bool needV = _TotalH > h, needH = _TotalW > w;
            if (needV) needH = _TotalW > w - _VScroll.Width;
            if (needH) needV = _TotalH > h - _HScroll.Height;
            int vw = needV ? _VScroll.Width : 0, hh = needH ? _HScroll.Height : 0;
            SetBar(_VScroll, needV, _TotalH - _FixedH, h - hh - _FixedH, new Rectangle(w - vw, 0, vw, h - hh), _Rows.DefaultSize);
            SetBar(_HScroll, needH, _TotalW - _FixedW, w - vw - _FixedW, new Rectangle(0, h - hh, w - vw, hh), 20);
        }

        static void SetBar(ScrollBar bar, bool need, int content, int view, Rectangle bounds, int small)
        {
            bar.Visible = need;
            if (!need)
            {
                bar.Value = 0;
                return;
            }
            bar.Bounds = bounds;
            bar.Minimum = 0;
            bar.SmallChange = small;
            bar.LargeChange = Math.Max(1, view);
            bar.Maximum = Math.Max(0, content - 1);
            int maxValue = Math.Max(0, content - bar.LargeChange);
            if (bar.Value > maxValue) bar.Value = maxValue;
        }

        Rectangle ViewRect
        {
            get
            {
                return new Rectangle(0, 0, ClientSize.Width - (_VScroll.Visible ? _VScroll.Width : 0),
                                     ClientSize.Height - (_HScroll.Visible ? _HScroll.Height : 0));
            }
        }

        /// <summary>Display position at content coordinate v (binary search over tops).</summary>
        static int Find(int[] tops, int from, int v)
        {
            int lo = from, hi = tops.Length - 1, found = -1;
            while (lo <= hi)
            {
                int mid = (lo + hi) / 2;
                if (tops[mid] <= v) { found = mid; lo = mid + 1; }
                else hi = mid - 1;
            }
            return found;
        }

        void HitTest(int x, int y, out int row, out int col)
        {
            EnsureLayout();
            row = col = -1;
            Rectangle view = ViewRect;
            if (!view.Contains(x, y)) return;
            int k = y < _FixedH ? Find(_RowTop, 0, y) : Find(_RowTop, _NFixRows, y + _VScroll.Value);
            if (k >= 0 && (k >= _NFixRows || y < _FixedH) && GetCellRect(_DispRows[k], 0).Bottom > y) row = _DispRows[k];
            int j = x < _FixedW ? Find(_ColLeft, 0, x) : Find(_ColLeft, _NFixCols, x + _HScroll.Value);
            if (j >= 0 && (j >= _NFixCols || x < _FixedW) && _ColLeft[j] + ColWidth(_DispCols[j]) > (j < _NFixCols ? x : x + _HScroll.Value)) col = _DispCols[j];
            if (row < 0 || col < 0) row = col = -1;
        }

        void EnsureVisible(int row)
        {
            EnsureLayout();
            if (row < _Rows.Fixed || row >= _RowPos.Length || _RowPos[row] < 0 || !_VScroll.Visible) return;
            int k = _RowPos[row];
            int top = _RowTop[k] - _FixedH, bottom = top + RowHeight(row), view = ViewRect.Height - _FixedH;
            int v = _VScroll.Value;
            if (top < v) v = top;
            else if (bottom > v + view) v = bottom - view;
            _VScroll.Value = Math.Max(0, Math.Min(v, Math.Max(0, _VScroll.Maximum - _VScroll.LargeChange + 1)));
        }

        #endregion

        #region painting

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureLayout();
            PaintCells(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            _LayoutDirty = true;
            base.OnResize(e);
        }

        void PaintCells(Graphics g)
        {
            Rectangle view = ViewRect;
            using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, view);
            int sy = _VScroll.Value, sx = _HScroll.Value;
            // scrollable cells, then fixed columns, fixed rows and the corner on top of them
            PaintBlock(g, Rectangle.FromLTRB(_FixedW, _FixedH, view.Right, view.Bottom), _NFixRows, _DispRows.Length, sy, _NFixCols, _DispCols.Length, sx);
            PaintBlock(g, Rectangle.FromLTRB(0, _FixedH, _FixedW, view.Bottom), _NFixRows, _DispRows.Length, sy, 0, _NFixCols, 0);
            PaintBlock(g, Rectangle.FromLTRB(_FixedW, 0, view.Right, _FixedH), 0, _NFixRows, 0, _NFixCols, _DispCols.Length, sx);
            PaintBlock(g, Rectangle.FromLTRB(0, 0, _FixedW, _FixedH), 0, _NFixRows, 0, 0, _NFixCols, 0);
        }

        void PaintBlock(Graphics g, Rectangle clip, int k0, int k1, int sy, int j0, int j1, int sx)
        {
            if (clip.Width <= 0 || clip.Height <= 0 || k0 >= k1 || j0 >= j1) return;
            g.SetClip(clip);
            int kStart = Math.Max(k0, Find(_RowTop, k0, clip.Top + sy));
            int jStart = Math.Max(j0, Find(_ColLeft, j0, clip.Left + sx));
            for (int k = kStart; k < k1; k++)
            {
                int y = _RowTop[k] - sy;
                if (y >= clip.Bottom) break;
                int r = _DispRows[k];
                for (int j = jStart; j < j1; j++)
                {
                    int x = _ColLeft[j] - sx;
                    if (x >= clip.Right) break;
                    int c = _DispCols[j];
                    PaintCell(g, r, c, new Rectangle(x, y, ColWidth(c), RowHeight(r)));
                }
            }
            g.ResetClip();
        }

        bool IsFixed(int r, int c)
        {
            return r < _Rows.Fixed || c < _Cols.Fixed;
        }

        bool IsSelected(int r, int c)
        {
            if (_Row < 0 || IsFixed(r, c)) return false;
            bool inRows = r >= Math.Min(_Row, _RowSel) && r <= Math.Max(_Row, _RowSel);
            if (SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.RowRange || SelectionMode == SelectionModeEnum.ListBox)
            {
                return inRows;
            }
            return inRows && _Col >= 0 && c >= Math.Min(_Col, _ColSel) && c <= Math.Max(_Col, _ColSel);
        }

        void PaintCell(Graphics g, int r, int c, Rectangle rc)
        {
            // Only the Fixed, Highlight and Normal styles and a row's own Style are drawn in this
            // stub. ComponentOne's FlexGrid also applies styles such as Alternate, column styles
            // and cell styles.
            CellStyle style = IsFixed(r, c) ? _Styles.Fixed : IsSelected(r, c) ? _Styles.Highlight : (_Rows[r].Style ?? _Styles.Normal);
            string text = CellText(r, c, true);
            if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
            {
                OwnerDrawCellEventArgs e = new OwnerDrawCellEventArgs(this, g, r, c, rc, style.Clone(), text);
                OwnerDrawCell(this, e);
                if (e.Handled) return;
                style = e.Style ?? style;
                text = e.Text;
            }
            DrawCellParts(g, r, c, rc, style, text, DrawCellFlags.All);
        }

        /// <summary>Draws background, border and/or content (tree glyph, check box, text, button).</summary>
        internal void DrawCellParts(Graphics g, int r, int c, Rectangle rc, CellStyle style, string text, DrawCellFlags flags)
        {
            bool isFixed = IsFixed(r, c);
            if ((flags & DrawCellFlags.Background) != 0)
            {
                using (Brush b = new SolidBrush(style.BackColor)) g.FillRectangle(b, rc);
            }
            if ((flags & DrawCellFlags.Border) != 0)
            {
                using (Pen p = new Pen(isFixed ? SystemColors.ControlDark : Color.FromArgb(208, 215, 229)))
                {
                    g.DrawLine(p, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
                    g.DrawLine(p, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
                }
            }
            if ((flags & DrawCellFlags.Content) == 0) return;

            Row row = _Rows[r];
            Rectangle textRect = rc;
            if (c == _Tree.Column && row.IsNode)
            {
                Rectangle glyph, check;
                TreeParts(row, rc, out glyph, out check, out textRect);
                if (!glyph.IsEmpty)
                {
                    g.FillRectangle(Brushes.White, glyph);
                    g.DrawRectangle(Pens.Gray, glyph);
                    int cy = glyph.Y + glyph.Height / 2, cx = glyph.X + glyph.Width / 2;
                    g.DrawLine(Pens.Black, glyph.X + 2, cy, glyph.Right - 2, cy);
                    if (row._Collapsed) g.DrawLine(Pens.Black, cx, glyph.Y + 2, cx, glyph.Bottom - 2);
                }
                if (!check.IsEmpty)
                {
                    ControlPaint.DrawCheckBox(g, check, row._Checked == CheckEnum.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                }
            }
            else if (!isFixed && IsBoolCell(r, c))
            {
                object v = this[r, c];
                ControlPaint.DrawCheckBox(g, CheckRect(rc), v is bool && (bool)v ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                return;
            }
            Rectangle button = ButtonRect(r, c, rc);
            if (!button.IsEmpty) textRect.Width -= button.Width;
            if (!string.IsNullOrEmpty(text))
            {
                using (StringFormat sf = new StringFormat())
                using (Brush b = new SolidBrush(style.ForeColor))
                {
                    SetAlignment(sf, r, c);
                    sf.Trimming = StringTrimming.EllipsisCharacter;
                    if (text.IndexOf('\n') < 0) sf.FormatFlags |= StringFormatFlags.NoWrap;
                    Rectangle tr = Rectangle.Inflate(textRect, -2, 0);
                    g.DrawString(text, style.Font, b, tr, sf);
                }
            }
            if (!button.IsEmpty)
            {
                ControlPaint.DrawButton(g, button, ButtonState.Normal);
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.DrawString("...", Font, SystemBrushes.ControlText, button, sf);
                }
            }
        }

        void SetAlignment(StringFormat sf, int r, int c)
        {
            TextAlignEnum a = r < _Rows.Fixed ? _Cols[c].TextAlignFixed : TextAlignEnum.GeneralCenter;
            if (a == TextAlignEnum.GeneralCenter)
            {
                a = !IsFixed(r, c) && IsNumber(this[r, c]) ? TextAlignEnum.RightCenter : TextAlignEnum.LeftCenter;
            }
            int h = (int)a / 3, v = (int)a % 3;
            sf.Alignment = h == 0 ? StringAlignment.Near : h == 1 ? StringAlignment.Center : StringAlignment.Far;
            sf.LineAlignment = v == 0 ? StringAlignment.Near : v == 1 ? StringAlignment.Center : StringAlignment.Far;
        }

        void TreeParts(Row row, Rectangle rc, out Rectangle glyph, out Rectangle check, out Rectangle text)
        {
            int indent = _Tree.Indent;
            int x = rc.X + 2 + row._Level * indent;
            int cy = rc.Y + rc.Height / 2;
            bool hasChildren = row.Index + 1 < _Rows.Count && _Rows[row.Index + 1]._Level > row._Level;
            glyph = hasChildren ? new Rectangle(x + (indent - 9) / 2, cy - 4, 8, 8) : Rectangle.Empty;
            x += indent;
            check = row._Checked != CheckEnum.None ? new Rectangle(x, cy - 6, 13, 13) : Rectangle.Empty;
            if (!check.IsEmpty) x += 16;
            text = Rectangle.FromLTRB(Math.Min(x, rc.Right), rc.Top, rc.Right, rc.Bottom);
        }

        static Rectangle CheckRect(Rectangle rc)
        {
            return new Rectangle(rc.X + (rc.Width - 13) / 2, rc.Y + (rc.Height - 13) / 2, 13, 13);
        }

        Rectangle ButtonRect(int r, int c, Rectangle rc)
        {
            // Only a ComboList of "..." gets a button here. A list such as "a|b|c", which
            // ComponentOne's FlexGrid shows as a drop-down editor, gets nothing.
            if (IsFixed(r, c) || _Cols[c].ComboList != "..." || ShowButtons == ShowButtonsEnum.Never) return Rectangle.Empty;
            if (ShowButtons == ShowButtonsEnum.WhenEditing && (r != _Row || c != _Col)) return Rectangle.Empty;
            int w = Math.Min(18, rc.Width);
            return new Rectangle(rc.Right - w - 1, rc.Y + 1, w, rc.Height - 3);
        }

        bool IsBoolCell(int r, int c)
        {
            return this[r, c] is bool || _Cols[c].DataType == typeof(bool);
        }

        static bool IsNumber(object v)
        {
            return v is int || v is double || v is float || v is long || v is decimal || v is short || v is uint || v is ulong || v is ushort || v is byte || v is sbyte;
        }

        /// <summary>Cell text; displayed applies the column's Format to numbers in non-fixed rows.</summary>
        string CellText(int r, int c, bool displayed)
        {
            object v = this[r, c];
            if (v == null) return string.Empty;
            string fmt = _Cols[c].Format;
            if (displayed && r >= _Rows.Fixed && !string.IsNullOrEmpty(fmt) && v is IFormattable && IsNumber(v))
            {
                return ((IFormattable)v).ToString(fmt, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        /// <summary>.NET numeric format ("N0", "F6", "E3") as an Excel number format.</summary>
        static string ExcelFormat(string fmt)
        {
            int digits;
            if (fmt.Length < 1 || !int.TryParse(fmt.Length > 1 ? fmt.Substring(1) : "2", out digits)) return fmt;
            string dec = digits > 0 ? "." + new string('0', digits) : string.Empty;
            switch (char.ToUpperInvariant(fmt[0]))
            {
                case 'N': return "#,##0" + dec;
                case 'F': return "0" + dec;
                case 'E': return "0" + dec + "E+000";
                default: return fmt;
            }
        }

        #endregion

        #region selection, mouse and keyboard

        void SetSelection(int row, int rowSel, int col, int colSel)
        {
            int max = _Rows.Count - 1, maxc = _Cols.Count - 1;
            row = Math.Max(-1, Math.Min(row, max));
            rowSel = Math.Max(-1, Math.Min(rowSel, max));
            col = Math.Max(-1, Math.Min(col, maxc));
            colSel = Math.Max(-1, Math.Min(colSel, maxc));
            if (row == _Row && rowSel == _RowSel && col == _Col && colSel == _ColSel) return;
            _Row = row;
            _RowSel = rowSel;
            _Col = col;
            _ColSel = colSel;
            Repaint();
            if (SelChange != null) SelChange(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            if (CanFocus) Focus();
            int r, c;
            HitTest(e.X, e.Y, out r, out c);
            _MouseRow = r;
            _MouseCol = c;
            if (e.Button == MouseButtons.Left && r >= 0 && r < _Rows.Fixed)
            {
                // drag the right edge of a header cell to resize its column
                Rectangle rc = GetCellRect(r, c);
                int edge = Math.Abs(e.X - rc.Right) <= 3 ? c : Math.Abs(e.X - rc.Left) <= 3 && _ColPos[c] > 0 ? _DispCols[_ColPos[c] - 1] : -1;
                if (edge >= 0 && _Cols[edge].AllowResizing)
                {
                    _ResizeCol = edge;
                    _ResizeX = e.X - ColWidth(edge);
                }
            }
            else if (e.Button == MouseButtons.Left && r >= _Rows.Fixed && c >= 0)
            {
                Rectangle rc = GetCellRect(r, c);
                Row row = _Rows[r];
                if (c == _Tree.Column && row.IsNode)
                {
                    Rectangle glyph, check, text;
                    TreeParts(row, rc, out glyph, out check, out text);
                    if (Rectangle.Inflate(glyph, 2, 2).Contains(e.Location))
                    {
                        row._Node.Collapsed = !row._Collapsed;
                        base.OnMouseDown(e);
                        return;
                    }
                    if (check.Contains(e.Location))
                    {
                        row._Node.Checked = row._Checked == CheckEnum.Checked ? CheckEnum.Unchecked : CheckEnum.Checked;
                        if (CellChecked != null) CellChecked(this, new RowColEventArgs(r, c));
                    }
                }
                else if (!IsFixed(r, c) && IsBoolCell(r, c) && _Cols[c].AllowEditing && Rectangle.Inflate(CheckRect(rc), 2, 2).Contains(e.Location))
                {
                    object v = this[r, c];
                    this[r, c] = !(v is bool && (bool)v);
                    if (CellChecked != null) CellChecked(this, new RowColEventArgs(r, c));
                }
                else if (ButtonRect(r, c, rc).Contains(e.Location))
                {
                    if (CellButtonClick != null) CellButtonClick(this, new RowColEventArgs(r, c));
                    base.OnMouseDown(e);
                    return;
                }
                if ((ModifierKeys & Keys.Shift) != 0 && _Row >= 0) SetSelection(_Row, r, _Col, c);
                else SetSelection(r, r, c, c);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_ResizeCol >= 0)
            {
                _Cols[_ResizeCol].Width = Math.Max(4, e.X - _ResizeX);
            }
            else
            {
                HitTest(e.X, e.Y, out _MouseRow, out _MouseCol);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _ResizeCol = -1;
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _MouseRow = _MouseCol = -1;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_VScroll.Visible)
            {
                int v = _VScroll.Value - Math.Sign(e.Delta) * 3 * _Rows.DefaultSize;
                _VScroll.Value = Math.Max(0, Math.Min(v, Math.Max(0, _VScroll.Maximum - _VScroll.LargeChange + 1)));
            }
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            int r, c;
            HitTest(e.X, e.Y, out r, out c);
            if (r >= 0 && c >= 0 && ButtonRect(r, c, GetCellRect(r, c)).Contains(e.Location)) r = -1;
            // In this stub, editing starts only on a double click or F2. ComponentOne's FlexGrid
            // also starts editing when a character is typed into an editable cell.
            if (r >= 0) StartEdit(r, c);
            base.OnMouseDoubleClick(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            // In this stub, AutoClipboard only copies the selection as tab-separated text on
            // Ctrl+C. ComponentOne's FlexGrid also handles the cut, paste and Delete keys.
            if (e.Control && e.KeyCode == Keys.C && AutoClipboard)
            {
                CopySelection();
                return;
            }
            if (e.KeyCode == Keys.F2 && _Row >= 0 && _Col >= 0)
            {
                StartEdit(_Row, _Col);
                return;
            }
            EnsureLayout();
            int k = _Row >= 0 && _Row < _RowPos.Length ? _RowPos[_Row] : -1;
            int page = Math.Max(1, (ViewRect.Height - _FixedH) / Math.Max(1, _Rows.DefaultSize));
            int target;
            switch (e.KeyCode)
            {
                case Keys.Up: target = k - 1; break;
                case Keys.Down: target = k + 1; break;
                case Keys.PageUp: target = k - page; break;
                case Keys.PageDown: target = k + page; break;
                case Keys.Home: target = _NFixRows; break;
                case Keys.End: target = _DispRows.Length - 1; break;
                case Keys.Left: case Keys.Right:
                    int j = _Col >= 0 ? _ColPos[_Col] + (e.KeyCode == Keys.Left ? -1 : 1) : _NFixCols;
                    if (j >= _NFixCols && j < _DispCols.Length) Col = _DispCols[j];
                    return;
                default: return;
            }
            target = Math.Max(_NFixRows, Math.Min(target, _DispRows.Length - 1));
            if (target < _NFixRows) return;
            int r = _DispRows[target];
            if (e.Shift && _Row >= 0) RowSel = r;
            else SetSelection(r, r, _Col < 0 ? (_Cols.Fixed < _Cols.Count ? _Cols.Fixed : 0) : _Col, _Col < 0 ? (_Cols.Fixed < _Cols.Count ? _Cols.Fixed : 0) : _Col);
            EnsureVisible(r);
            e.Handled = true;
        }

        void CopySelection()
        {
            if (_Row < 0) return;
            bool rowMode = SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.RowRange || SelectionMode == SelectionModeEnum.ListBox;
            int c0 = rowMode || _Col < 0 ? _Cols.Fixed : Math.Min(_Col, _ColSel), c1 = rowMode || _Col < 0 ? _Cols.Count - 1 : Math.Max(_Col, _ColSel);
            StringBuilder sb = new StringBuilder();
            for (int r = Math.Min(_Row, _RowSel); r <= Math.Max(_Row, _RowSel); r++)
            {
                for (int c = c0; c <= c1; c++)
                {
                    if (c > c0) sb.Append('\t');
                    sb.Append(CellText(r, c, true));
                }
                sb.Append("\r\n");
            }
            if (sb.Length > 0) Clipboard.SetText(sb.ToString());
        }

        #endregion

        #region editing

        /// <summary>A text box over the cell, for text and number cells of an editable column.</summary>
        void StartEdit(int r, int c)
        {
            object v = this[r, c];
            if (IsFixed(r, c) || !_Cols[c].AllowEditing || IsBoolCell(r, c) || (c == _Tree.Column && _Rows[r].IsNode)) return;
            if (v != null && !(v is string) && !IsNumber(v)) return;
            EndEdit(true);
            EnsureVisible(r);
            _EditRow = r;
            _EditCol = c;
            _Editor = new TextBox { Bounds = GetCellRect(r, c), Text = Convert.ToString(v, CultureInfo.CurrentCulture), Font = Font };
            _Editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    EndEdit(e.KeyCode == Keys.Enter);
                    e.Handled = e.SuppressKeyPress = true;
                }
            };
            _Editor.LostFocus += (s, e) => EndEdit(true);
            Controls.Add(_Editor);
            _Editor.Focus();
            _Editor.SelectAll();
        }

        void EndEdit(bool commit)
        {
            TextBox editor = _Editor;
            if (editor == null) return;
            _Editor = null;
            if (commit && _EditRow < _Rows.Count && _EditCol < _Cols.Count)
            {
                object old = this[_EditRow, _EditCol];
                object value = editor.Text;
                if (old != null && !(old is string))
                {
                    try
                    {
                        value = Convert.ChangeType(editor.Text, old.GetType(), CultureInfo.CurrentCulture);
                    }
                    catch (Exception)
                    {
                        value = old;
                    }
                }
                // No BeforeEdit, ValidateEdit or AfterEdit event is raised around an edit in this
                // stub, unlike ComponentOne's FlexGrid.
                this[_EditRow, _EditCol] = value;
            }
            Controls.Remove(editor);
            editor.Dispose();
            if (CanFocus) Focus();
        }

        #endregion
    }
}
