/*
 * Lets the user edit a GraphSet's colours and styles through five grids, then writes the edits
 * back into that same object. The constructor stores the GraphSet and labels the graph-colour
 * columns. On Load, the Init methods build rows and layout once, and the fill methods copy
 * PlotSets and the axis, grid and plot-area colours into the cells. Edits live only in the cells
 * until Apply: colour pickers repaint a button cell's BackColor, and combo boxes hold enum or int
 * values. Apply reads every cell back into the GraphSet in the same row-and-column order and
 * raises ApplyGraphProperties, while Load Default resets the GraphSet and refills the cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataManager.CommClass;
using DataManager.Properties;

namespace DataManager.SubForm
{
    /// <summary>
    /// The only shared state is _graphProp and the grid cells. The fill methods and btn_Apply_Click
    /// must agree on one cell-to-value mapping, so a change to either side needs the same change on
    /// the other.
    /// </summary>
    public class GraphPropertiesForm : Form
    {
        /// <summary>
        /// Btn_Apply_Click writes into this object and btn_LoadDefault_Click calls Init on it, so
        /// the caller's GraphSet is the one that changes.
        /// </summary>
        private GraphSet _graphProp;
        /// <summary>
        /// Returns the held reference itself. After Apply, a handler of ApplyGraphProperties can
        /// read the updated values here, and this is the new object when the constructor was given
        /// null.
        /// </summary>
        public GraphSet GraphSet
        {
            get { return _graphProp; }
        }

        /// <summary>
        /// Raised by btn_Apply_Click with that handler's own sender and arguments, so sender is the
        /// Apply button rather than this form. A subscriber that needs the values should read
        /// GraphSet.
        /// </summary>
        public event EventHandler ApplyGraphProperties;

        /// <summary>
        /// langidx is passed to SetLanguage unchanged. The grids stay empty until the Load event,
        /// so nothing here reads PlotSets yet.
        /// </summary>
        public GraphPropertiesForm(int langidx, GraphSet graphset)
        {
            InitializeComponent();

            _graphProp = graphset;
            // A null argument gets a fresh GraphSet so the fill methods always have one to read.
            if (_graphProp == null)
                _graphProp = new GraphSet();
            // Must follow InitializeComponent, since it writes headers of columns created there.
            SetLanguage(langidx);
        }

        /// <summary>
        /// Can be called again on an open form, but it rewrites only the eight dgv_GraphColor
        /// headers. The Resources texts that the Init methods place in top-left cells and the Color
        /// row header are set once at Load and are not refreshed by this call.
        /// </summary>
        public void SetLanguage(int langidx)
        {
            // Resources.Culture is set first so the resource lookups below use the chosen
            // language.
            Resources.Culture = CommClass.Common.SetLanguage(this, langidx, typeof(GraphPropertiesForm));
            // This column order is the one Other and btn_Apply_Click rely on: 0 is the X axis, 1
            // to 4 are the Y axes, 5 is the major grid, 6 the minor grid and 7 the plot area.
            dgv_GraphColor.Columns[0].HeaderText = Resources.Axis_d_X;
            // Y axis headers are numbered from 1. With n = 3 the format string gets 3, so column 3
            // is labelled as the third Y axis.
            for (int n = 1; n <= 4; n++)
                dgv_GraphColor.Columns[n].HeaderText = string.Format(Resources.Axis_d_Yx, n);
            dgv_GraphColor.Columns[5].HeaderText = Resources.Major_Grid;
            dgv_GraphColor.Columns[6].HeaderText = Resources.Minor_Grid;
            dgv_GraphColor.Columns[7].HeaderText = Resources.Plot_Area;
        }

        /// <summary>
        /// The Init methods add the rows that the fill methods index and cast, so they must run
        /// first. They run only here because each call appends four more rows; the fill methods can
        /// be rerun freely.
        /// </summary>
        private void Form_GraphProperties_Load(object sender, EventArgs e)
        {
            InitLineColor();
            InitLineStyle();
            InitLineWidth();
            InitPointStyle();
            InitOther();
            // The fill methods read _graphProp directly. A GraphSet whose PlotSets has fewer than
            // 40 entries, or whose YAxesColor is null, fails here on first display.
            LineColor();
            LineStyle();
            LineWidth();
            PointStyle();
            Other();
        }

        #region 초기화 함수들

        /// <summary>
        /// Applies the layout shared by the four per-set grids: fixed sizes and centred headers,
        /// with no adding, deleting, reordering, resizing or sorting by the user. Column headers
        /// become 0 to 9, the set position within an axis, replacing any text from the resources.
        /// </summary>
        private void InitLineColor()
        {
            // Resources.Base is read at Load, after SetLanguage set Resources.Culture in the
            // constructor, so it shows in the chosen language.
            dgv_LineColor.TopLeftHeaderCell.Value = Resources.Base;
            dgv_LineColor.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_LineColor.AllowUserToAddRows = false;
            dgv_LineColor.AllowUserToDeleteRows = false;
            dgv_LineColor.AllowUserToOrderColumns = false;
            dgv_LineColor.AllowUserToResizeColumns = false;
            dgv_LineColor.AllowUserToResizeRows = false;
            dgv_LineColor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_LineColor.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv_LineColor.ColumnHeadersHeight = 25;
            dgv_LineColor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_LineColor.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_LineColor.RowHeadersWidth = 50;
            dgv_LineColor.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_LineColor.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int n = 0; n < dgv_LineColor.Columns.Count; n++)
            {
                dgv_LineColor.Columns[n].HeaderText = n.ToString();
                // NotSortable stops a header click from reordering rows. A reorder would break the
                // row-equals-axis mapping that the fill and Apply loops index by.
                dgv_LineColor.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Row n is axis n. There are four rows for four axes, each with ten set columns from
            // the designer.
            for (int n = 0; n < 4; n++)
            {
                dgv_LineColor.Rows.Add();
                // Row headers show the axis index 0 to 3, while cell text counts sets from 1. For
                // example, the cell under row header "1" and column header "0" reads "11".
                dgv_LineColor.Rows[n].HeaderCell.Value = String.Format("{0}", n);
            }
        }

        /// <summary>
        /// Fills the 4×10 grid of colour buttons from PlotSets. Also used to redraw the grid after
        /// Load Default.
        /// </summary>
        private void LineColor()
        {
            for (int i = 0; i < 4; i++)//axis
            {
                for (int j = 0; j < 10; j++)//set count
                {
                    DataGridViewButtonCell cell = (DataGridViewButtonCell)dgv_LineColor.Rows[i].Cells[j];
                    cell.FlatStyle = FlatStyle.Flat;
                    // Row i is the axis and column j the set on that axis, so the plot set index
                    // is i * 10 + j. For example, row 2, column 3 maps to PlotSets[23] and is
                    // labelled "24". PlotSets must hold at least 40 entries.
                    cell.Style.BackColor = _graphProp.PlotSets[i * 10 + j].LineColor;
                    // Selection colours match the normal ones so a selected cell still shows its
                    // line colour.
                    cell.Style.ForeColor = Color.White;
                    cell.Style.SelectionBackColor = _graphProp.PlotSets[i * 10 + j].LineColor;
                    cell.Style.SelectionForeColor = Color.White;
                    // The button text is the 1-based set number and serves as a label only. Apply
                    // reads back just the BackColor.
                    cell.Value = String.Format("{0}", (i * 10 + j + 1));
                }
            }
        }

        /// <summary>
        /// Same layout as InitLineColor, applied to dgv_LineStyle. It replaces that grid's AutoSize
        /// header height mode with a fixed 25-pixel height.
        /// </summary>
        private void InitLineStyle()
        {
            dgv_LineStyle.TopLeftHeaderCell.Value = Resources.Base;
            dgv_LineStyle.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_LineStyle.AllowUserToAddRows = false;
            dgv_LineStyle.AllowUserToDeleteRows = false;
            dgv_LineStyle.AllowUserToOrderColumns = false;
            dgv_LineStyle.AllowUserToResizeColumns = false;
            dgv_LineStyle.AllowUserToResizeRows = false;
            dgv_LineStyle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_LineStyle.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv_LineStyle.ColumnHeadersHeight = 25;
            dgv_LineStyle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_LineStyle.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_LineStyle.RowHeadersWidth = 50;
            dgv_LineStyle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_LineStyle.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int n = 0; n < dgv_LineStyle.Columns.Count; n++)
            {
                dgv_LineStyle.Columns[n].HeaderText = n.ToString();
                dgv_LineStyle.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int n = 0; n < 4; n++)
            {
                dgv_LineStyle.Rows.Add();
                dgv_LineStyle.Rows[n].HeaderCell.Value = String.Format("{0}", n);
            }
        }

        /// <summary>
        /// Each of the 40 cells gets its own item list rather than sharing one on the column. The
        /// list is built fresh on every call.
        /// </summary>
        private void LineStyle()
        {
            for (int i = 0; i < 4; i++)//axis
            {
                for (int j = 0; j < 10; j++)//set count
                {
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dgv_LineStyle.Rows[i].Cells[j];
                    cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    // The cell-level width of 80 matches the drop-down width set only on the first
                    // column, so all ten columns drop down alike.
                    cb.DropDownWidth = 80;
                    // Items are cleared first because this method runs again from
                    // btn_LoadDefault_Click. The value set below has to equal one of these items
                    // for the cell to display it.
                    cb.Items.Clear();
                    cb.Items.Add(eLineStyle.Dash);
                    cb.Items.Add(eLineStyle.DashDot);
                    cb.Items.Add(eLineStyle.DashDotDot);
                    cb.Items.Add(eLineStyle.Dot);
                    cb.Items.Add(eLineStyle.None);
                    cb.Items.Add(eLineStyle.Solid);
                    // Declares the cell's value type as eLineStyle, the same type btn_Apply_Click
                    // casts the value to.
                    cb.ValueType = typeof(eLineStyle);
                    cb.Value = _graphProp.PlotSets[i * 10 + j].LineStyle;
                }
            }
        }

        /// <summary>
        /// Same layout as InitLineColor, applied to dgv_LineWidth, including the fixed 25-pixel
        /// header height.
        /// </summary>
        private void InitLineWidth()
        {
            dgv_LineWidth.TopLeftHeaderCell.Value = Resources.Base;
            dgv_LineWidth.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_LineWidth.AllowUserToAddRows = false;
            dgv_LineWidth.AllowUserToDeleteRows = false;
            dgv_LineWidth.AllowUserToOrderColumns = false;
            dgv_LineWidth.AllowUserToResizeColumns = false;
            dgv_LineWidth.AllowUserToResizeRows = false;
            dgv_LineWidth.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_LineWidth.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv_LineWidth.ColumnHeadersHeight = 25;
            dgv_LineWidth.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_LineWidth.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_LineWidth.RowHeadersWidth = 50;
            dgv_LineWidth.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_LineWidth.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int n = 0; n < dgv_LineWidth.Columns.Count; n++)
            {
                dgv_LineWidth.Columns[n].HeaderText = n.ToString();
                dgv_LineWidth.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int n = 0; n < 4; n++)
            {
                dgv_LineWidth.Rows.Add();
                dgv_LineWidth.Rows[n].HeaderCell.Value = String.Format("{0}", n);
            }
        }

        /// <summary>
        /// Uses the same i * 10 + j mapping as the other fill methods. Row 0, column 0 shows
        /// PlotSets[0].LineWidth, and row 3, column 9 shows PlotSets[39].LineWidth.
        /// </summary>
        private void LineWidth()
        {
            for (int i = 0; i < 4; i++)//axis
            {
                for (int j = 0; j < 10; j++)//set count
                {
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dgv_LineWidth.Rows[i].Cells[j];
                    cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;

                    cb.Items.Clear();
                    cb.Items.Add(1);
                    cb.Items.Add(2);
                    cb.Items.Add(3);
                    cb.Items.Add(4);
                    cb.Items.Add(5);
                    // Widths are boxed ints from 1 to 5, matching the (int) cast in
                    // btn_Apply_Click.
                    cb.ValueType = typeof(int);
                    cb.Value = _graphProp.PlotSets[i * 10 + j].LineWidth;
                }
            }
        }

        /// <summary>
        /// Same layout as InitLineColor, applied to dgv_PointStyle.
        /// </summary>
        private void InitPointStyle()
        {
            dgv_PointStyle.TopLeftHeaderCell.Value = Resources.Base;
            dgv_PointStyle.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_PointStyle.AllowUserToAddRows = false;
            dgv_PointStyle.AllowUserToDeleteRows = false;
            dgv_PointStyle.AllowUserToOrderColumns = false;
            dgv_PointStyle.AllowUserToResizeColumns = false;
            dgv_PointStyle.AllowUserToResizeRows = false;
            dgv_PointStyle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_PointStyle.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv_PointStyle.ColumnHeadersHeight = 25;
            dgv_PointStyle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_PointStyle.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_PointStyle.RowHeadersWidth = 50;
            dgv_PointStyle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_PointStyle.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int n = 0; n < dgv_PointStyle.Columns.Count; n++)
            {
                dgv_PointStyle.Columns[n].HeaderText = n.ToString();
                dgv_PointStyle.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int n = 0; n < 4; n++)
            {
                dgv_PointStyle.Rows.Add();
                dgv_PointStyle.Rows[n].HeaderCell.Value = String.Format("{0}", n);
            }
        }

        /// <summary>
        /// Lists seventeen ePointStyle values, None among them, in a 120-pixel drop-down that is
        /// wider than the line-style one.
        /// </summary>
        private void PointStyle()
        {
            for (int i = 0; i < 4; i++)//axis
            {
                for (int j = 0; j < 10; j++)//set count
                {
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dgv_PointStyle.Rows[i].Cells[j];
                    cb.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                    cb.DropDownWidth = 120;
                    cb.Items.Clear();
                    cb.Items.Add(ePointStyle.Cross);
                    cb.Items.Add(ePointStyle.EmptyCircle);
                    cb.Items.Add(ePointStyle.EmptyDiamond);
                    cb.Items.Add(ePointStyle.EmptySquare);
                    cb.Items.Add(ePointStyle.EmptyTriangleDown);
                    cb.Items.Add(ePointStyle.EmptyTriangleLeft);
                    cb.Items.Add(ePointStyle.EmptyTriangleRight);
                    cb.Items.Add(ePointStyle.EmptyTriangleUp);
                    cb.Items.Add(ePointStyle.None);
                    cb.Items.Add(ePointStyle.Plus);
                    cb.Items.Add(ePointStyle.SolidCircle);
                    cb.Items.Add(ePointStyle.SolidDiamond);
                    cb.Items.Add(ePointStyle.SolidSquare);
                    cb.Items.Add(ePointStyle.SolidTriangleDown);
                    cb.Items.Add(ePointStyle.SolidTriangleLeft);
                    cb.Items.Add(ePointStyle.SolidTriangleRight);
                    cb.Items.Add(ePointStyle.SolidTriangleUp);
                    cb.ValueType = typeof(ePointStyle);
                    cb.Value = _graphProp.PlotSets[i * 10 + j].PointStyle;
                }
            }
        }

        /// <summary>
        /// Uses the same restrictions as the per-set grids, but with a wider 80-pixel row header
        /// and no top-left text. Unlike the other Init methods it leaves column header text alone,
        /// so the localised labels from SetLanguage stay. It also sets header alignment to centred,
        /// replacing the right alignment set in InitializeComponent.
        /// </summary>
        private void InitOther()
        {
            dgv_GraphColor.AllowUserToAddRows = false;
            dgv_GraphColor.AllowUserToDeleteRows = false;
            dgv_GraphColor.AllowUserToOrderColumns = false;
            dgv_GraphColor.AllowUserToResizeColumns = false;
            dgv_GraphColor.AllowUserToResizeRows = false;
            dgv_GraphColor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_GraphColor.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv_GraphColor.ColumnHeadersHeight = 25;
            dgv_GraphColor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_GraphColor.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_GraphColor.RowHeadersWidth = 80;
            dgv_GraphColor.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_GraphColor.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int n = 0; n < dgv_GraphColor.Columns.Count; n++)
            {
                dgv_GraphColor.Columns[n].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // One row only; every colour cell sits in row 0.
            dgv_GraphColor.Rows.Add(1);
            dgv_GraphColor.Rows[0].HeaderCell.Value = Resources.Color;
        }

        /// <summary>
        /// Paints the eight colour cells of row 0 from the GraphSet's single colours and its
        /// YAxesColor array. It uses the same flat, white-text button style as LineColor, but sets
        /// no cell text.
        /// </summary>
        private void Other()
        {
            DataGridViewButtonCell cell;
            cell = (DataGridViewButtonCell)dgv_GraphColor.Rows[0].Cells[0];
            cell.FlatStyle = FlatStyle.Flat;
            cell.Style.BackColor = _graphProp.XAxisColor;
            cell.Style.ForeColor = Color.White;
            cell.Style.SelectionBackColor = _graphProp.XAxisColor;
            cell.Style.SelectionForeColor = Color.White;
            // Y axis n goes to column n + 1, which covers columns 1 to 4. Columns 5 to 7 belong to
            // the grids and the plot area, so YAxesColor is expected to have at most four entries.
            // btn_Apply_Click writes back exactly four.
            for (int n = 0; n < _graphProp.YAxesColor.Length; n++)
            {
                cell = (DataGridViewButtonCell)dgv_GraphColor.Rows[0].Cells[n + 1];
                cell.FlatStyle = FlatStyle.Flat;
                cell.Style.BackColor = _graphProp.YAxesColor[n];
                cell.Style.ForeColor = Color.White;
                cell.Style.SelectionBackColor = _graphProp.YAxesColor[n];
                cell.Style.SelectionForeColor = Color.White;
            }
            // Columns 5 to 7 are each written from one GraphSet colour, at the same index
            // btn_Apply_Click reads back.
            cell = (DataGridViewButtonCell)dgv_GraphColor.Rows[0].Cells[5];
            cell.FlatStyle = FlatStyle.Flat;
            cell.Style.BackColor = _graphProp.MajorGridColor;
            cell.Style.ForeColor = Color.White;
            cell.Style.SelectionBackColor = _graphProp.MajorGridColor;
            cell.Style.SelectionForeColor = Color.White;
            cell = (DataGridViewButtonCell)dgv_GraphColor.Rows[0].Cells[6];
            cell.FlatStyle = FlatStyle.Flat;
            cell.Style.BackColor = _graphProp.MinorGridColor;
            cell.Style.ForeColor = Color.White;
            cell.Style.SelectionBackColor = _graphProp.MinorGridColor;
            cell.Style.SelectionForeColor = Color.White;
            cell = (DataGridViewButtonCell)dgv_GraphColor.Rows[0].Cells[7];
            cell.FlatStyle = FlatStyle.Flat;
            cell.Style.BackColor = _graphProp.PlotAreaColor;
            cell.Style.ForeColor = Color.White;
            cell.Style.SelectionBackColor = _graphProp.PlotAreaColor;
            cell.Style.SelectionForeColor = Color.White;
        }
        #endregion 초기화 함수들

        #region 각각 셀클릭 이벤트

        /// <summary>
        /// The grid is read-only, so a click does not edit the cell. Instead the picked colour is
        /// stored as the cell's BackColor and SelectionBackColor, which Apply reads later; PlotSets
        /// is untouched until then.
        /// </summary>
        private void dgv_LineColor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report index -1 and are ignored. Cancelling the colour dialog leaves
            // the cell unchanged.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                ColorDialog dlg = new ColorDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ((DataGridViewButtonCell)dgv_LineColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).FlatStyle = FlatStyle.Flat;
                    ((DataGridViewButtonCell)dgv_LineColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.BackColor = dlg.Color;
                    ((DataGridViewButtonCell)dgv_LineColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.ForeColor = Color.White;
                    ((DataGridViewButtonCell)dgv_LineColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.SelectionBackColor = dlg.Color;
                    ((DataGridViewButtonCell)dgv_LineColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.SelectionForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Works like dgv_LineColor_CellClick on the single colour row. The clicked column decides
        /// which GraphSet colour Apply will update, following the column order given in
        /// SetLanguage.
        /// </summary>
        private void dgv_GraphColor_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                ColorDialog dlg = new ColorDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ((DataGridViewButtonCell)dgv_GraphColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).FlatStyle = FlatStyle.Flat;
                    ((DataGridViewButtonCell)dgv_GraphColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.BackColor = dlg.Color;
                    ((DataGridViewButtonCell)dgv_GraphColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.ForeColor = Color.White;
                    ((DataGridViewButtonCell)dgv_GraphColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.SelectionBackColor = dlg.Color;
                    ((DataGridViewButtonCell)dgv_GraphColor.Rows[e.RowIndex].Cells[e.ColumnIndex]).Style.SelectionForeColor = Color.White;
                }
            }
        }

        #endregion 각각 셀클릭 이벤트

        #region 버튼 클릭 이벤트
        /// <summary>
        /// Closes without reading the grids, so unapplied cell edits are dropped. A Load Default
        /// done earlier has already reset the held GraphSet, and closing does not undo that.
        /// </summary>
        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_LoadDefault_Click(object sender, EventArgs e)
        {
            // Init is called on the held GraphSet itself, and then every grid is refilled from it.
            // The Init grid methods are not called again, so no rows are added.
            _graphProp.Init();
            // Refilling replaces every cell, so any colour or style picked since the form opened
            // is discarded along with the previous GraphSet values.
            LineColor();
            LineStyle();
            LineWidth();
            PointStyle();
            Other();
        }

        /// <summary>
        /// btn_Apply has DialogResult set to OK, so a form shown with ShowDialog closes once this
        /// handler returns. Values are written into the GraphSet this form holds, which is the one
        /// passed to the constructor when it was not null.
        /// </summary>
        private void btn_Apply_Click(object sender, EventArgs e)
        {
            // Colour cells are read by fixed index. YAxesColor must have at least four entries, or
            // the writes to indexes 1 to 3 throw IndexOutOfRangeException.
            _graphProp.XAxisColor = dgv_GraphColor.Rows[0].Cells[0].Style.BackColor;
            _graphProp.YAxesColor[0] = dgv_GraphColor.Rows[0].Cells[1].Style.BackColor;
            _graphProp.YAxesColor[1] = dgv_GraphColor.Rows[0].Cells[2].Style.BackColor;
            _graphProp.YAxesColor[2] = dgv_GraphColor.Rows[0].Cells[3].Style.BackColor;
            _graphProp.YAxesColor[3] = dgv_GraphColor.Rows[0].Cells[4].Style.BackColor;
            _graphProp.MajorGridColor = dgv_GraphColor.Rows[0].Cells[5].Style.BackColor;
            _graphProp.MinorGridColor = dgv_GraphColor.Rows[0].Cells[6].Style.BackColor;
            _graphProp.PlotAreaColor = dgv_GraphColor.Rows[0].Cells[7].Style.BackColor;
            // setcount runs from 0 to 39 and always equals i * 10 + j, the index the fill methods
            // read. For i = 3 and j = 9 it is 39, the last set.
            int setcount = 0;
            for (int i = 0; i < 4; i++)//axis
            {
                for (int j = 0; j < 10; j++)//set count
                {
                    // The colour is read back from the cell's BackColor, which is the only place a
                    // picked colour is kept until Apply. Painting these cells any other way would
                    // lose the user's choice.
                    _graphProp.PlotSets[setcount].LineColor = dgv_LineColor.Rows[i].Cells[j].Style.BackColor;
                    // These unboxing casts need each cell value to be a boxed eLineStyle, int and
                    // ePointStyle respectively, as the fill methods set them. A null or
                    // differently typed value throws here, before the event is raised.
                    _graphProp.PlotSets[setcount].LineStyle = (eLineStyle)dgv_LineStyle.Rows[i].Cells[j].Value;
                    _graphProp.PlotSets[setcount].LineWidth = (int)dgv_LineWidth.Rows[i].Cells[j].Value;
                    _graphProp.PlotSets[setcount].PointStyle = (ePointStyle)dgv_PointStyle.Rows[i].Cells[j].Value;
                    setcount++;
                }
            }
            // Raised only after every value is written, so handlers see the complete set.
            if (ApplyGraphProperties != null)
            {
                ApplyGraphProperties(sender, e);
            }
        }
        #endregion 버튼 클릭 이벤트

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this field, so Dispose's null check skips it and only
        /// base.Dispose runs.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets Form
        /// dispose its child controls, including the grids.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and columns and wires the Load, CellClick and button Click handlers:
        /// ten columns in each set grid and eight in dgv_GraphColor. Text, sizes and positions come
        /// from the form's resources through ApplyResources. The Automatic SortMode set here on the
        /// button columns is later replaced by the Init methods.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GraphPropertiesForm));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.dgv_LineColor = new DataGridView();
            this.Column1 = new DataGridViewButtonColumn();
            this.Column2 = new DataGridViewButtonColumn();
            this.Column3 = new DataGridViewButtonColumn();
            this.Column4 = new DataGridViewButtonColumn();
            this.Column5 = new DataGridViewButtonColumn();
            this.Column6 = new DataGridViewButtonColumn();
            this.Column7 = new DataGridViewButtonColumn();
            this.Column8 = new DataGridViewButtonColumn();
            this.Column9 = new DataGridViewButtonColumn();
            this.Column10 = new DataGridViewButtonColumn();
            this.tabControl1 = new TabControl();
            this.tabPage_LineColor = new TabPage();
            this.tabPage_LineStyle = new TabPage();
            this.dgv_LineStyle = new DataGridView();
            this.Column11 = new DataGridViewComboBoxColumn();
            this.Column12 = new DataGridViewComboBoxColumn();
            this.Column13 = new DataGridViewComboBoxColumn();
            this.Column14 = new DataGridViewComboBoxColumn();
            this.Column15 = new DataGridViewComboBoxColumn();
            this.Column16 = new DataGridViewComboBoxColumn();
            this.Column17 = new DataGridViewComboBoxColumn();
            this.Column18 = new DataGridViewComboBoxColumn();
            this.Column19 = new DataGridViewComboBoxColumn();
            this.Column20 = new DataGridViewComboBoxColumn();
            this.tabPage_LineWidth = new TabPage();
            this.dgv_LineWidth = new DataGridView();
            this.Column21 = new DataGridViewComboBoxColumn();
            this.Column22 = new DataGridViewComboBoxColumn();
            this.Column23 = new DataGridViewComboBoxColumn();
            this.Column24 = new DataGridViewComboBoxColumn();
            this.Column25 = new DataGridViewComboBoxColumn();
            this.Column26 = new DataGridViewComboBoxColumn();
            this.Column27 = new DataGridViewComboBoxColumn();
            this.Column28 = new DataGridViewComboBoxColumn();
            this.Column29 = new DataGridViewComboBoxColumn();
            this.Column30 = new DataGridViewComboBoxColumn();
            this.tabPage_PointStyle = new TabPage();
            this.dgv_PointStyle = new DataGridView();
            this.dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn4 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn5 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn6 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn7 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn8 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn9 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn10 = new DataGridViewComboBoxColumn();
            this.dgv_GraphColor = new DataGridView();
            this.dataGridViewButtonColumn11 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn12 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn13 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn14 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn15 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn16 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn17 = new DataGridViewButtonColumn();
            this.dataGridViewButtonColumn18 = new DataGridViewButtonColumn();
            this.btn_LoadDefault = new Button();
            this.btn_Apply = new Button();
            this.btn_Close = new Button();
            ((ISupportInitialize)(this.dgv_LineColor)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_LineColor.SuspendLayout();
            this.tabPage_LineStyle.SuspendLayout();
            ((ISupportInitialize)(this.dgv_LineStyle)).BeginInit();
            this.tabPage_LineWidth.SuspendLayout();
            ((ISupportInitialize)(this.dgv_LineWidth)).BeginInit();
            this.tabPage_PointStyle.SuspendLayout();
            ((ISupportInitialize)(this.dgv_PointStyle)).BeginInit();
            ((ISupportInitialize)(this.dgv_GraphColor)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_LineColor
            // 
            this.dgv_LineColor.AllowUserToAddRows = false;
            this.dgv_LineColor.AllowUserToDeleteRows = false;
            this.dgv_LineColor.AllowUserToResizeColumns = false;
            this.dgv_LineColor.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_LineColor.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_LineColor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_LineColor.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dgv_LineColor.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgv_LineColor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgv_LineColor, "dgv_LineColor");
            this.dgv_LineColor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_LineColor.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.Transparent;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgv_LineColor.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_LineColor.MultiSelect = false;
            this.dgv_LineColor.Name = "dgv_LineColor";
            this.dgv_LineColor.ReadOnly = true;
            this.dgv_LineColor.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = Color.Transparent;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgv_LineColor.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_LineColor.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.SelectionBackColor = Color.Transparent;
            this.dgv_LineColor.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_LineColor.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_LineColor.RowTemplate.Height = 23;
            this.dgv_LineColor.RowTemplate.ReadOnly = true;
            this.dgv_LineColor.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgv_LineColor.ShowCellErrors = false;
            this.dgv_LineColor.ShowEditingIcon = false;
            this.dgv_LineColor.ShowRowErrors = false;
            this.dgv_LineColor.CellClick += new DataGridViewCellEventHandler(this.dgv_LineColor_CellClick);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.True;
            this.Column1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.True;
            this.Column2.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.True;
            this.Column3.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = DataGridViewTriState.True;
            this.Column4.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.True;
            this.Column5.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = DataGridViewTriState.True;
            this.Column6.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Resizable = DataGridViewTriState.True;
            this.Column7.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = DataGridViewTriState.True;
            this.Column8.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column9
            // 
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = DataGridViewTriState.True;
            this.Column9.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Column10
            // 
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Resizable = DataGridViewTriState.True;
            this.Column10.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage_LineColor);
            this.tabControl1.Controls.Add(this.tabPage_LineStyle);
            this.tabControl1.Controls.Add(this.tabPage_LineWidth);
            this.tabControl1.Controls.Add(this.tabPage_PointStyle);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage_LineColor
            // 
            this.tabPage_LineColor.Controls.Add(this.dgv_LineColor);
            resources.ApplyResources(this.tabPage_LineColor, "tabPage_LineColor");
            this.tabPage_LineColor.Name = "tabPage_LineColor";
            this.tabPage_LineColor.UseVisualStyleBackColor = true;
            // 
            // tabPage_LineStyle
            // 
            this.tabPage_LineStyle.Controls.Add(this.dgv_LineStyle);
            resources.ApplyResources(this.tabPage_LineStyle, "tabPage_LineStyle");
            this.tabPage_LineStyle.Name = "tabPage_LineStyle";
            this.tabPage_LineStyle.UseVisualStyleBackColor = true;
            // 
            // dgv_LineStyle
            // 
            this.dgv_LineStyle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_LineStyle.Columns.AddRange(new DataGridViewColumn[] {
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column15,
            this.Column16,
            this.Column17,
            this.Column18,
            this.Column19,
            this.Column20});
            resources.ApplyResources(this.dgv_LineStyle, "dgv_LineStyle");
            this.dgv_LineStyle.Name = "dgv_LineStyle";
            this.dgv_LineStyle.ShowCellErrors = false;
            // 
            // Column11
            // 
            this.Column11.DropDownWidth = 80;
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            // 
            // Column12
            // 
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.Name = "Column12";
            // 
            // Column13
            // 
            resources.ApplyResources(this.Column13, "Column13");
            this.Column13.Name = "Column13";
            // 
            // Column14
            // 
            resources.ApplyResources(this.Column14, "Column14");
            this.Column14.Name = "Column14";
            // 
            // Column15
            // 
            resources.ApplyResources(this.Column15, "Column15");
            this.Column15.Name = "Column15";
            // 
            // Column16
            // 
            resources.ApplyResources(this.Column16, "Column16");
            this.Column16.Name = "Column16";
            // 
            // Column17
            // 
            resources.ApplyResources(this.Column17, "Column17");
            this.Column17.Name = "Column17";
            // 
            // Column18
            // 
            resources.ApplyResources(this.Column18, "Column18");
            this.Column18.Name = "Column18";
            // 
            // Column19
            // 
            resources.ApplyResources(this.Column19, "Column19");
            this.Column19.Name = "Column19";
            // 
            // Column20
            // 
            resources.ApplyResources(this.Column20, "Column20");
            this.Column20.Name = "Column20";
            // 
            // tabPage_LineWidth
            // 
            this.tabPage_LineWidth.Controls.Add(this.dgv_LineWidth);
            resources.ApplyResources(this.tabPage_LineWidth, "tabPage_LineWidth");
            this.tabPage_LineWidth.Name = "tabPage_LineWidth";
            this.tabPage_LineWidth.UseVisualStyleBackColor = true;
            // 
            // dgv_LineWidth
            // 
            this.dgv_LineWidth.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_LineWidth.Columns.AddRange(new DataGridViewColumn[] {
            this.Column21,
            this.Column22,
            this.Column23,
            this.Column24,
            this.Column25,
            this.Column26,
            this.Column27,
            this.Column28,
            this.Column29,
            this.Column30});
            resources.ApplyResources(this.dgv_LineWidth, "dgv_LineWidth");
            this.dgv_LineWidth.Name = "dgv_LineWidth";
            this.dgv_LineWidth.ShowCellErrors = false;
            // 
            // Column21
            // 
            resources.ApplyResources(this.Column21, "Column21");
            this.Column21.Name = "Column21";
            // 
            // Column22
            // 
            resources.ApplyResources(this.Column22, "Column22");
            this.Column22.Name = "Column22";
            // 
            // Column23
            // 
            resources.ApplyResources(this.Column23, "Column23");
            this.Column23.Name = "Column23";
            // 
            // Column24
            // 
            resources.ApplyResources(this.Column24, "Column24");
            this.Column24.Name = "Column24";
            // 
            // Column25
            // 
            resources.ApplyResources(this.Column25, "Column25");
            this.Column25.Name = "Column25";
            // 
            // Column26
            // 
            resources.ApplyResources(this.Column26, "Column26");
            this.Column26.Name = "Column26";
            // 
            // Column27
            // 
            resources.ApplyResources(this.Column27, "Column27");
            this.Column27.Name = "Column27";
            // 
            // Column28
            // 
            resources.ApplyResources(this.Column28, "Column28");
            this.Column28.Name = "Column28";
            // 
            // Column29
            // 
            resources.ApplyResources(this.Column29, "Column29");
            this.Column29.Name = "Column29";
            // 
            // Column30
            // 
            resources.ApplyResources(this.Column30, "Column30");
            this.Column30.Name = "Column30";
            // 
            // tabPage_PointStyle
            // 
            this.tabPage_PointStyle.Controls.Add(this.dgv_PointStyle);
            resources.ApplyResources(this.tabPage_PointStyle, "tabPage_PointStyle");
            this.tabPage_PointStyle.Name = "tabPage_PointStyle";
            this.tabPage_PointStyle.UseVisualStyleBackColor = true;
            // 
            // dgv_PointStyle
            // 
            this.dgv_PointStyle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_PointStyle.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewComboBoxColumn1,
            this.dataGridViewComboBoxColumn2,
            this.dataGridViewComboBoxColumn3,
            this.dataGridViewComboBoxColumn4,
            this.dataGridViewComboBoxColumn5,
            this.dataGridViewComboBoxColumn6,
            this.dataGridViewComboBoxColumn7,
            this.dataGridViewComboBoxColumn8,
            this.dataGridViewComboBoxColumn9,
            this.dataGridViewComboBoxColumn10});
            resources.ApplyResources(this.dgv_PointStyle, "dgv_PointStyle");
            this.dgv_PointStyle.Name = "dgv_PointStyle";
            this.dgv_PointStyle.ShowCellErrors = false;
            // 
            // dataGridViewComboBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            // 
            // dataGridViewComboBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn2, "dataGridViewComboBoxColumn2");
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            // 
            // dataGridViewComboBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn3, "dataGridViewComboBoxColumn3");
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            // 
            // dataGridViewComboBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn4, "dataGridViewComboBoxColumn4");
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            // 
            // dataGridViewComboBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn5, "dataGridViewComboBoxColumn5");
            this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
            // 
            // dataGridViewComboBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn6, "dataGridViewComboBoxColumn6");
            this.dataGridViewComboBoxColumn6.Name = "dataGridViewComboBoxColumn6";
            // 
            // dataGridViewComboBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn7, "dataGridViewComboBoxColumn7");
            this.dataGridViewComboBoxColumn7.Name = "dataGridViewComboBoxColumn7";
            // 
            // dataGridViewComboBoxColumn8
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn8, "dataGridViewComboBoxColumn8");
            this.dataGridViewComboBoxColumn8.Name = "dataGridViewComboBoxColumn8";
            // 
            // dataGridViewComboBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn9, "dataGridViewComboBoxColumn9");
            this.dataGridViewComboBoxColumn9.Name = "dataGridViewComboBoxColumn9";
            // 
            // dataGridViewComboBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn10, "dataGridViewComboBoxColumn10");
            this.dataGridViewComboBoxColumn10.Name = "dataGridViewComboBoxColumn10";
            // 
            // dgv_GraphColor
            // 
            this.dgv_GraphColor.AllowUserToAddRows = false;
            this.dgv_GraphColor.AllowUserToDeleteRows = false;
            this.dgv_GraphColor.AllowUserToResizeColumns = false;
            this.dgv_GraphColor.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_GraphColor.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgv_GraphColor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_GraphColor.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dgv_GraphColor.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.dgv_GraphColor.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgv_GraphColor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_GraphColor.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewButtonColumn11,
            this.dataGridViewButtonColumn12,
            this.dataGridViewButtonColumn13,
            this.dataGridViewButtonColumn14,
            this.dataGridViewButtonColumn15,
            this.dataGridViewButtonColumn16,
            this.dataGridViewButtonColumn17,
            this.dataGridViewButtonColumn18});
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = SystemColors.Window;
            dataGridViewCellStyle8.Font = new Font("Segoe UI", 9F);
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.dgv_GraphColor.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.dgv_GraphColor, "dgv_GraphColor");
            this.dgv_GraphColor.MultiSelect = false;
            this.dgv_GraphColor.Name = "dgv_GraphColor";
            this.dgv_GraphColor.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_GraphColor.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dgv_GraphColor.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_GraphColor.RowTemplate.Height = 23;
            this.dgv_GraphColor.RowTemplate.ReadOnly = true;
            this.dgv_GraphColor.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgv_GraphColor.ShowCellErrors = false;
            this.dgv_GraphColor.ShowEditingIcon = false;
            this.dgv_GraphColor.ShowRowErrors = false;
            this.dgv_GraphColor.CellClick += new DataGridViewCellEventHandler(this.dgv_GraphColor_CellClick);
            // 
            // dataGridViewButtonColumn11
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn11, "dataGridViewButtonColumn11");
            this.dataGridViewButtonColumn11.Name = "dataGridViewButtonColumn11";
            this.dataGridViewButtonColumn11.ReadOnly = true;
            this.dataGridViewButtonColumn11.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn11.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn12
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn12, "dataGridViewButtonColumn12");
            this.dataGridViewButtonColumn12.Name = "dataGridViewButtonColumn12";
            this.dataGridViewButtonColumn12.ReadOnly = true;
            this.dataGridViewButtonColumn12.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn12.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn13
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn13, "dataGridViewButtonColumn13");
            this.dataGridViewButtonColumn13.Name = "dataGridViewButtonColumn13";
            this.dataGridViewButtonColumn13.ReadOnly = true;
            this.dataGridViewButtonColumn13.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn13.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn14
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn14, "dataGridViewButtonColumn14");
            this.dataGridViewButtonColumn14.Name = "dataGridViewButtonColumn14";
            this.dataGridViewButtonColumn14.ReadOnly = true;
            this.dataGridViewButtonColumn14.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn14.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn15
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn15, "dataGridViewButtonColumn15");
            this.dataGridViewButtonColumn15.Name = "dataGridViewButtonColumn15";
            this.dataGridViewButtonColumn15.ReadOnly = true;
            this.dataGridViewButtonColumn15.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn15.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn16
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn16, "dataGridViewButtonColumn16");
            this.dataGridViewButtonColumn16.Name = "dataGridViewButtonColumn16";
            this.dataGridViewButtonColumn16.ReadOnly = true;
            this.dataGridViewButtonColumn16.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn16.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn17
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn17, "dataGridViewButtonColumn17");
            this.dataGridViewButtonColumn17.Name = "dataGridViewButtonColumn17";
            this.dataGridViewButtonColumn17.ReadOnly = true;
            this.dataGridViewButtonColumn17.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn17.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewButtonColumn18
            // 
            resources.ApplyResources(this.dataGridViewButtonColumn18, "dataGridViewButtonColumn18");
            this.dataGridViewButtonColumn18.Name = "dataGridViewButtonColumn18";
            this.dataGridViewButtonColumn18.ReadOnly = true;
            this.dataGridViewButtonColumn18.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn18.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // btn_LoadDefault
            // 
            resources.ApplyResources(this.btn_LoadDefault, "btn_LoadDefault");
            this.btn_LoadDefault.Name = "btn_LoadDefault";
            this.btn_LoadDefault.UseVisualStyleBackColor = true;
            this.btn_LoadDefault.Click += new EventHandler(this.btn_LoadDefault_Click);
            // 
            // btn_Apply
            // 
            this.btn_Apply.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btn_Apply, "btn_Apply");
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.UseVisualStyleBackColor = true;
            this.btn_Apply.Click += new EventHandler(this.btn_Apply_Click);
            // 
            // btn_Close
            // 
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new EventHandler(this.btn_Close_Click);
            // 
            // GraphPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Apply);
            this.Controls.Add(this.btn_LoadDefault);
            this.Controls.Add(this.dgv_GraphColor);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphPropertiesForm";
            this.Load += new EventHandler(this.Form_GraphProperties_Load);
            ((ISupportInitialize)(this.dgv_LineColor)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_LineColor.ResumeLayout(false);
            this.tabPage_LineStyle.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_LineStyle)).EndInit();
            this.tabPage_LineWidth.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_LineWidth)).EndInit();
            this.tabPage_PointStyle.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv_PointStyle)).EndInit();
            ((ISupportInitialize)(this.dgv_GraphColor)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Line-colour grid of read-only button cells, where each cell's BackColor is the value
        /// kept for Apply.
        /// </summary>
        private DataGridView dgv_LineColor;
        private TabControl tabControl1;
        private TabPage tabPage_LineColor;
        private TabPage tabPage_LineStyle;
        private TabPage tabPage_LineWidth;
        private TabPage tabPage_PointStyle;
        /// <summary>
        /// Added directly to the form rather than to a tab, so its colours stay visible whichever
        /// tab is open.
        /// </summary>
        private DataGridView dgv_GraphColor;
        private Button btn_LoadDefault;
        private Button btn_Apply;
        private Button btn_Close;
        /// <summary>
        /// Column n of each set grid stands for set position n - 1 on every axis row.
        /// </summary>
        private DataGridViewButtonColumn Column1;
        private DataGridViewButtonColumn Column2;
        private DataGridViewButtonColumn Column3;
        private DataGridViewButtonColumn Column4;
        private DataGridViewButtonColumn Column5;
        private DataGridViewButtonColumn Column6;
        private DataGridViewButtonColumn Column7;
        private DataGridViewButtonColumn Column8;
        private DataGridViewButtonColumn Column9;
        private DataGridViewButtonColumn Column10;
        /// <summary>
        /// A combo grid that is not read-only, so the user edits values in place and Apply reads
        /// each cell's Value.
        /// </summary>
        private DataGridView dgv_LineStyle;
        private DataGridViewComboBoxColumn Column11;
        private DataGridViewComboBoxColumn Column12;
        private DataGridViewComboBoxColumn Column13;
        private DataGridViewComboBoxColumn Column14;
        private DataGridViewComboBoxColumn Column15;
        private DataGridViewComboBoxColumn Column16;
        private DataGridViewComboBoxColumn Column17;
        private DataGridViewComboBoxColumn Column18;
        private DataGridViewComboBoxColumn Column19;
        private DataGridViewComboBoxColumn Column20;
        private DataGridView dgv_LineWidth;
        private DataGridViewComboBoxColumn Column21;
        private DataGridViewComboBoxColumn Column22;
        private DataGridViewComboBoxColumn Column23;
        private DataGridViewComboBoxColumn Column24;
        private DataGridViewComboBoxColumn Column25;
        private DataGridViewComboBoxColumn Column26;
        private DataGridViewComboBoxColumn Column27;
        private DataGridViewComboBoxColumn Column28;
        private DataGridViewComboBoxColumn Column29;
        private DataGridViewComboBoxColumn Column30;
        private DataGridView dgv_PointStyle;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn7;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn8;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn9;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn10;
        /// <summary>
        /// The eight button columns of dgv_GraphColor, in header order.
        /// </summary>
        private DataGridViewButtonColumn dataGridViewButtonColumn11;
        private DataGridViewButtonColumn dataGridViewButtonColumn12;
        private DataGridViewButtonColumn dataGridViewButtonColumn13;
        private DataGridViewButtonColumn dataGridViewButtonColumn14;
        private DataGridViewButtonColumn dataGridViewButtonColumn15;
        private DataGridViewButtonColumn dataGridViewButtonColumn16;
        private DataGridViewButtonColumn dataGridViewButtonColumn17;
        private DataGridViewButtonColumn dataGridViewButtonColumn18;

        #endregion
    }
}
