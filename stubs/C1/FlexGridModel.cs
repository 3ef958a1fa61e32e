// Stands in for ComponentOne FlexGrid (C1.Win.C1FlexGrid): rows, columns, tree nodes, styles,
// event arguments and enums, written from the calls made by DataManager and WELNOVAN.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum FocusRectEnum { None, Light, Heavy }
    /// <summary>
    /// The library's SelectionModeEnum also has Column, ColumnRange and MultiRange, which this stub
    /// leaves out.
    /// </summary>
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, ListBox }
    public enum ShowButtonsEnum { WhenEditing, Always, Never }
    /// <summary>
    /// Only four visual styles are defined here, while the library offers more, among them the
    /// silver and black Office variants.
    /// </summary>
    public enum VisualStyle { Custom, System, Office2007Blue, Office2010Blue }
    /// <summary>
    /// Of the General alignments only GeneralCenter is defined, whereas the library also has
    /// GeneralTop and GeneralBottom.
    /// </summary>
    public enum TextAlignEnum { LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom, GeneralCenter }
    public enum NodeTypeEnum { FirstChild, LastChild, FirstSibling, LastSibling, NextSibling, PrevSibling, Leaf }
    /// <summary>
    /// The library's CheckEnum also has Grayed and tri-state members, which are absent here.
    /// </summary>
    public enum CheckEnum { None, Checked, Unchecked }
    public enum FileFormatEnum { TextComma, TextTab, Excel }

    [Flags]
    public enum FileFlags { None = 0, IncludeFixedCells = 1, AsDisplayed = 2 }

    [Flags]
    public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }

    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    /// <summary>
    /// One cell being painted. Style is a copy of the cell's style, so changing it changes this cell only.
    /// </summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        readonly C1FlexGrid _Grid;

        internal OwnerDrawCellEventArgs(C1FlexGrid grid, Graphics g, int row, int col, Rectangle bounds, CellStyle style, string text)
        {
            _Grid = grid;
            Graphics = g;
            Row = row;
            Col = col;
            Bounds = bounds;
            Style = style;
            Text = text;
        }

        public int Row { get; private set; }
        public int Col { get; private set; }
        public Rectangle Bounds { get; private set; }
        public Graphics Graphics { get; private set; }
        public CellStyle Style { get; set; }
        public string Text { get; set; }
        public bool Handled { get; set; }

        public void DrawCell(DrawCellFlags flags)
        {
            _Grid.DrawCellParts(Graphics, Row, Col, Bounds, Style, Text, flags);
        }
    }

    /// <summary>
    /// Colours and font of a cell. A colour or font left unset is taken from the parent style
    /// (Normal), and Normal's from the grid control.
    /// </summary>
    public class CellStyle
    {
        internal C1FlexGrid _Grid;
        internal CellStyle _Parent;
        bool _Detached;
        Color _ForeColor = Color.Empty;
        Color _BackColor = Color.Empty;
        Font _Font;

        internal CellStyle(C1FlexGrid grid, string name, CellStyle parent)
        {
            _Grid = grid;
            Name = name;
            _Parent = parent;
        }

        public string Name { get; private set; }

        public Color ForeColor
        {
            get { return !_ForeColor.IsEmpty ? _ForeColor : _Parent != null ? _Parent.ForeColor : _Grid.ForeColor; }
            set { _ForeColor = value; Changed(); }
        }

        public Color BackColor
        {
            get { return !_BackColor.IsEmpty ? _BackColor : _Parent != null ? _Parent.BackColor : _Grid.BackColor; }
            set { _BackColor = value; Changed(); }
        }

        public Font Font
        {
            get { return _Font ?? (_Parent != null ? _Parent.Font : _Grid.Font); }
            set { _Font = value; Changed(); }
        }

        void Changed()
        {
            if (!_Detached) _Grid.Repaint();
        }

        /// <summary>A detached copy with every value resolved; changing it repaints nothing.</summary>
        public CellStyle Clone()
        {
            CellStyle s = new CellStyle(_Grid, Name, null);
            s._Detached = true;
            s._ForeColor = ForeColor;
            s._BackColor = BackColor;
            s._Font = Font;
            return s;
        }
    }

    public class CellStyleCollection
    {
        readonly C1FlexGrid _Grid;
        readonly Dictionary<string, CellStyle> _Styles = new Dictionary<string, CellStyle>();

        internal CellStyleCollection(C1FlexGrid grid)
        {
            _Grid = grid;
            // The library's grid comes with many built-in styles, such as Alternate, Focus, Editor
            // and Frozen. Only Normal, Fixed and Highlight are made here. Any other name asked of
            // the indexer becomes a plain child of Normal, without the library's default colours
            // for that style.
            Normal = Add("Normal", null);
            Fixed = Add("Fixed", Normal);
            Fixed.BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
            Highlight = Add("Highlight", Normal);
            Highlight.BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
        }

        CellStyle Add(string name, CellStyle parent)
        {
            CellStyle s = new CellStyle(_Grid, name, parent);
            _Styles[name] = s;
            return s;
        }

        public CellStyle Normal { get; private set; }
        public CellStyle Fixed { get; private set; }
        public CellStyle Highlight { get; private set; }

        /// <summary>A named style; an unknown name makes a new style based on Normal.</summary>
        public CellStyle this[string name]
        {
            get
            {
                CellStyle s;
                return _Styles.TryGetValue(name, out s) ? s : Add(name, Normal);
            }
        }
    }

    public class RowCol
    {
        internal C1FlexGrid _Grid;
        internal int _Index;
        CellStyle _Style;
        bool _Visible = true;

        public object UserData { get; set; }
        public int Index { get { return _Index; } }

        public CellStyle Style
        {
            get { return _Style; }
            set { _Style = value; _Grid.Repaint(); }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; _Grid.LayoutChanged(); }
        }
    }

    public class Row : RowCol
    {
        internal object[] _Cells = new object[0];
        internal int _Height = -1;
        internal int _Level = -1;          // -1: not a tree node
        internal Node _Node;
        internal CheckEnum _Checked = CheckEnum.None;
        internal bool _Collapsed;

        internal Row(C1FlexGrid grid)
        {
            _Grid = grid;
        }

        public object this[int col]
        {
            get { return _Grid[_Index, col]; }
            set { _Grid[_Index, col] = value; }
        }

        /// <summary>Index among the scrollable rows (Index less the fixed rows).</summary>
        public int DataIndex { get { return _Index - _Grid.Rows.Fixed; } }

        public int Height
        {
            get { return _Height; }
            set { _Height = value; _Grid.LayoutChanged(); }
        }

        /// <summary>
        /// This is internal here, while the library makes IsNode public and settable on a row.
        /// </summary>
        internal bool IsNode { get { return _Level >= 0; } }

        /// <summary>The tree node of a node row; null for a plain row.</summary>
        public Node Node { get { return _Node; } }

        internal object GetCell(int col)
        {
            return col < _Cells.Length ? _Cells[col] : null;
        }

        internal void SetCell(int col, object value)
        {
            if (col >= _Cells.Length)
            {
                if (value == null) return;
                Array.Resize(ref _Cells, Math.Max(col + 1, _Grid.Cols.Count));
            }
            _Cells[col] = value;
        }
    }

    public class Column : RowCol
    {
        internal int _Width = -1;
        string _Format;

        internal Column(C1FlexGrid grid)
        {
            _Grid = grid;
            AllowEditing = true;
            AllowResizing = true;
        }

        public int Width
        {
            get { return _Width; }
            set { _Width = value; _Grid.LayoutChanged(); }
        }

        /// <summary>.NET format string applied to numeric cells ("N0", "F3", ...).</summary>
        public string Format
        {
            get { return _Format; }
            set { _Format = value; _Grid.Repaint(); }
        }

        /// <summary>The column's text in the first fixed row.</summary>
        public string Caption
        {
            get { return _Grid.Rows.Count > 0 ? Convert.ToString(_Grid[0, _Index]) : null; }
            set { _Grid[0, _Index] = value; }
        }

        /// <summary>typeof(bool) shows check boxes even in empty cells.</summary>
        public Type DataType { get; set; }
        public TextAlignEnum TextAlignFixed { get; set; } = TextAlignEnum.GeneralCenter;

        /// <summary>"..." puts an ellipsis button in the cell that raises CellButtonClick.</summary>
        public string ComboList { get; set; }
        public bool AllowEditing { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowResizing { get; set; }
    }

    /// <summary>The tree over the rows: column that shows it and the indent per level.</summary>
    public class GridTree
    {
        readonly C1FlexGrid _Grid;
        int _Column;
        int _Indent = 16;

        internal GridTree(C1FlexGrid grid)
        {
            _Grid = grid;
        }

        public int Column
        {
            get { return _Column; }
            set { _Column = value; _Grid.Repaint(); }
        }

        public int Indent
        {
            get { return _Indent; }
            set { _Indent = value; _Grid.Repaint(); }
        }
    }

    /// <summary>
    /// A view on a node row. Its children are the rows below it with a deeper level, up to the next
    /// row of the same or a shallower level. Data is the row's cell in the tree column.
    /// </summary>
    public class Node
    {
        readonly Row _Row;

        internal Node(Row row)
        {
            _Row = row;
        }

        C1FlexGrid Grid { get { return _Row._Grid; } }

        public Row Row { get { return _Row; } }
        public int Level { get { return _Row._Level; } }

        public Node Parent
        {
            get
            {
                RowCollection rows = Grid.Rows;
                for (int i = _Row.Index - 1; i >= 0; i--)
                {
                    if (rows[i].IsNode && rows[i]._Level < Level) return rows[i]._Node;
                }
                return null;
            }
        }

        /// <summary>Direct children.</summary>
        public Node[] Nodes
        {
            get
            {
                List<Node> list = new List<Node>();
                RowCollection rows = Grid.Rows;
                for (int i = _Row.Index + 1, end = Grid.SubtreeEnd(_Row.Index); i < end; i++)
                {
                    if (rows[i]._Level == Level + 1) list.Add(rows[i]._Node);
                }
                return list.ToArray();
            }
        }

        public object Data
        {
            get { return Grid[_Row.Index, Grid.Tree.Column]; }
            set { Grid[_Row.Index, Grid.Tree.Column] = value; }
        }

        public CheckEnum Checked
        {
            get { return _Row._Checked; }
            set { _Row._Checked = value; Grid.Repaint(); }
        }

        public bool Collapsed
        {
            get { return _Row._Collapsed; }
            set { _Row._Collapsed = value; Grid.LayoutChanged(); }
        }

        /// <summary>Adds a child after this node's last descendant (every position type appends).</summary>
        public Node AddNode(NodeTypeEnum position, object data)
        {
            // The position argument is ignored, and the new row always goes at this node's subtree
            // end, one level deeper. So FirstChild, NextSibling or PrevSibling do not place it
            // where the library would, which is first among the children or beside this node as a
            // sibling.
            Row row = Grid.Rows.InsertNodeRow(Grid.SubtreeEnd(_Row.Index), Level + 1);
            row._Node.Data = data;
            return row._Node;
        }

        /// <summary>Removes this node's row and all its descendants.</summary>
        public void RemoveNode()
        {
            int start = _Row.Index;
            Grid.Rows.RemoveRange(start, Grid.SubtreeEnd(start) - start);
        }
    }

    public class RowCollection : IEnumerable
    {
        readonly C1FlexGrid _Grid;
        readonly List<Row> _Rows = new List<Row>();
        int _Fixed = 1;
        int _DefaultSize = 21;

        internal RowCollection(C1FlexGrid grid)
        {
            _Grid = grid;
        }

        public Row this[int index] { get { return _Rows[index]; } }

        public int Count
        {
            get { return _Rows.Count; }
            set
            {
                if (value < _Rows.Count)
                {
                    RemoveRange(value, _Rows.Count - value);
                }
                while (_Rows.Count < value)
                {
                    Row r = new Row(_Grid);
                    r._Index = _Rows.Count;
                    _Rows.Add(r);
                }
                _Grid.LayoutChanged();
            }
        }

        public int Fixed
        {
            get { return _Fixed; }
            set
            {
                _Fixed = value;
                if (Count < value) Count = value;
                _Grid.LayoutChanged();
            }
        }

        public int DefaultSize
        {
            get { return _DefaultSize; }
            set { _DefaultSize = value; _Grid.LayoutChanged(); }
        }

        public Row Add()
        {
            Count = Count + 1;
            return _Rows[_Rows.Count - 1];
        }

        /// <summary>Appends a node row at the given level.</summary>
        public Node AddNode(int level)
        {
            return InsertNodeRow(_Rows.Count, level)._Node;
        }

        internal Row InsertNodeRow(int index, int level)
        {
            Row r = new Row(_Grid);
            r._Level = level;
            r._Node = new Node(r);
            _Rows.Insert(index, r);
            Renumber(index);
            _Grid.LayoutChanged();
            return r;
        }

        internal void RemoveRange(int index, int count)
        {
            _Rows.RemoveRange(index, count);
            Renumber(index);
            _Grid.RowsRemoved();
        }

        void Renumber(int from)
        {
            for (int i = from; i < _Rows.Count; i++) _Rows[i]._Index = i;
        }

        public IEnumerator GetEnumerator()
        {
            return _Rows.GetEnumerator();
        }
    }

    public class ColumnCollection : IEnumerable
    {
        readonly C1FlexGrid _Grid;
        readonly List<Column> _Cols = new List<Column>();
        int _Fixed = 1;
        int _DefaultSize = 75;

        internal ColumnCollection(C1FlexGrid grid)
        {
            _Grid = grid;
        }

        public Column this[int index] { get { return _Cols[index]; } }

        public int Count
        {
            get { return _Cols.Count; }
            set
            {
                if (value < _Cols.Count)
                {
                    _Cols.RemoveRange(value, _Cols.Count - value);
                    foreach (Row r in _Grid.Rows)
                    {
                        if (r._Cells.Length > value) Array.Resize(ref r._Cells, value);
                    }
                }
                while (_Cols.Count < value)
                {
                    Column c = new Column(_Grid);
                    c._Index = _Cols.Count;
                    _Cols.Add(c);
                }
                _Grid.LayoutChanged();
            }
        }

        public int Fixed
        {
            get { return _Fixed; }
            set
            {
                _Fixed = value;
                if (Count < value) Count = value;
                _Grid.LayoutChanged();
            }
        }

        public int DefaultSize
        {
            get { return _DefaultSize; }
            set { _DefaultSize = value; _Grid.LayoutChanged(); }
        }

        public IEnumerator GetEnumerator()
        {
            return _Cols.GetEnumerator();
        }
    }
}
