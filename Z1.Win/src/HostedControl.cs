using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Z1.Win
{
    /// <summary>
    /// Keeps a control over one cell of a C1FlexGrid. The control follows its row when rows are
    /// added or removed and is hidden while the cell is scrolled out of view. The grid's Paint
    /// handler calls UpdatePosition.
    /// </summary>
    public class HostedControl
    {
        public Control _Ctrl;
        private C1FlexGrid _Flex;
        private Row _Row;
        private Column _Col;

        public HostedControl(C1FlexGrid flex, Control hosted, int row, int col)
        {
            _Flex = flex;
            _Ctrl = hosted;
            _Row = flex.Rows[row];
            _Col = flex.Cols[col];
            _Flex.Controls.Add(_Ctrl);
            UpdatePosition(true);
        }

        /// <summary>
        /// Moves the control onto its cell. Returns false (and hides it) when the cell is not
        /// shown, or when visible is false.
        /// </summary>
        public bool UpdatePosition(bool visible)
        {
            if (_Ctrl.IsDisposed || _Row.Index < 0)
                return false;
            Rectangle rc = _Flex.GetCellRect(_Row.Index, _Col.Index);
            int top = _Flex.Rows.Fixed > 0 ? _Flex.GetCellRect(_Flex.Rows.Fixed - 1, _Col.Index).Bottom : 0;
            if (!visible || rc.IsEmpty || rc.Top < top || rc.Bottom > _Flex.ClientSize.Height)
            {
                _Ctrl.Visible = false;
                return false;
            }
            if (_Ctrl.Bounds != rc)
                _Ctrl.Bounds = rc;
            _Ctrl.Visible = true;
            return true;
        }
    }
}
