using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using DataManager.CommClass;
using DataManager.Properties;

namespace DataManager.SubForm
{
    /// <summary>
    /// Settings of the export tool: which columns of the general, cycle and EIS reports are
    /// written, with their SI prefix and number format; charge in Ah or C and the time format of
    /// the shared DataConvSet; split save; cycles side by side. Apply writes the column lists
    /// (given by reference), the charge unit and the time format, then raises ApplyClick for the
    /// rest.
    /// </summary>
    public class DataExportSettingForm : Form
    {
        private readonly TabControl _Tabs = new TabControl();
        private readonly DataGridView[] _Grids = new DataGridView[3];
        private readonly CheckBox chkSplitSave = new CheckBox();
        private readonly NumericUpDown nudSplitSavePoint = new NumericUpDown();
        private readonly CheckBox chkColumnArrange = new CheckBox();
        private readonly CheckBox chkUnitC = new CheckBox();
        private readonly ComboBox cbTimeFormat = new ComboBox();
        private readonly Button btnApply = new Button();
        private readonly Button btnClose = new Button();

        public event EventHandler ApplyClick;

        public bool SplitSave
        {
            get { return chkSplitSave.Checked; }
            set { chkSplitSave.Checked = value; }
        }

        public decimal SplitSavePoint
        {
            get { return nudSplitSavePoint.Value; }
            set { nudSplitSavePoint.Value = Math.Max(nudSplitSavePoint.Minimum, Math.Min(nudSplitSavePoint.Maximum, value)); }
        }

        public bool ColumnArrange
        {
            get { return chkColumnArrange.Checked; }
            set { chkColumnArrange.Checked = value; }
        }

        public List<DataColItem> GeneralDataColList
        {
            set { FillGrid(0, value, false); }
        }

        public List<DataColItem> CycleDataColList
        {
            set { FillGrid(1, value, false); }
        }

        public List<DataColItem> EisDataColList
        {
            set { FillGrid(2, value, true); }
        }

        public DataExportSettingForm(int langIdx)
        {
            Resources.Culture = Common.GetCulture(langIdx);
            Name = "DataExportSettingForm";
            Text = Resources.Setting;
            ClientSize = new Size(520, 520);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            string[] tabTexts = { Resources.General_Data, Resources.Cycle_Data, Resources.EIS_Data };
            _Tabs.Bounds = new Rectangle(8, 8, 504, 350);
            _Tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            for (int i = 0; i < 3; i++)
            {
                DataGridView dgv = new DataGridView();
                dgv.Name = "dgvColumns" + i;
                dgv.Dock = DockStyle.Fill;
                dgv.AllowUserToAddRows = dgv.AllowUserToDeleteRows = dgv.RowHeadersVisible = false;
                dgv.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colEnable", HeaderText = Resources.Select, Width = 50 });
                dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = "colName", HeaderText = Resources.Name, ReadOnly = true, Width = 180 });
                DataGridViewComboBoxColumn unit = new DataGridViewComboBoxColumn { Name = "colUnit", HeaderText = "SI", Width = 110 };
                unit.Items.AddRange(Enum.GetNames(typeof(CoMath.eSiUnit)));
                DataGridViewComboBoxColumn format = new DataGridViewComboBoxColumn { Name = "colFormat", HeaderText = Resources.Format, Width = 120 };
                format.Items.AddRange(Enum.GetNames(typeof(DataColItem.eDataFormat)));
                dgv.Columns.Add(unit);
                dgv.Columns.Add(format);
                _Grids[i] = dgv;
                TabPage page = new TabPage(tabTexts[i]);
                page.Controls.Add(dgv);
                _Tabs.TabPages.Add(page);
            }

            chkUnitC.Name = "chkUnitC";
            chkUnitC.Text = "Charge in C (else Ah)";
            chkUnitC.Bounds = new Rectangle(12, 368, 240, 22);
            Label lblTime = new Label { Text = "Time format", Bounds = new Rectangle(260, 370, 110, 22) };
            cbTimeFormat.Name = "cbTimeFormat";
            cbTimeFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTimeFormat.Items.AddRange(new object[] { "d.hh:mm:ss", "s", "s (0.000E+000)" });
            cbTimeFormat.Bounds = new Rectangle(372, 366, 140, 22);
            chkSplitSave.Name = "chkSplitSave";
            chkSplitSave.Text = "Split save, points per file:";
            chkSplitSave.Bounds = new Rectangle(12, 398, 240, 22);
            nudSplitSavePoint.Name = "nudSplitSavePoint";
            nudSplitSavePoint.Minimum = 1;
            nudSplitSavePoint.Maximum = Define.ExcelRowLimit;
            nudSplitSavePoint.Bounds = new Rectangle(372, 396, 140, 22);
            chkColumnArrange.Name = "chkColumnArrange";
            chkColumnArrange.Text = "General data: cycles side by side";
            chkColumnArrange.Bounds = new Rectangle(12, 428, 400, 22);
            btnApply.Name = "btnApply";
            btnApply.Text = "Apply";
            btnApply.Bounds = new Rectangle(336, 484, 84, 26);
            btnApply.Anchor = btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Click += btnApply_Click;
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnClose.Bounds = new Rectangle(428, 484, 84, 26);
            btnClose.Click += (s, e) => Close();
            foreach (Control c in new Control[] { chkUnitC, lblTime, cbTimeFormat, chkSplitSave, nudSplitSavePoint, chkColumnArrange })
                c.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Controls.AddRange(new Control[] { _Tabs, chkUnitC, lblTime, cbTimeFormat, chkSplitSave, nudSplitSavePoint, chkColumnArrange, btnApply, btnClose });

            DataConvSet dcs = GblSet._dataConvSet;
            if (dcs != null)
            {
                chkUnitC.Checked = dcs.UnitC;
                cbTimeFormat.SelectedIndex = Math.Max(0, Math.Min(2, dcs.TimeFormat));
            }
        }

        private void FillGrid(int idx, List<DataColItem> list, bool eis)
        {
            DataConvSet dcs = GblSet._dataConvSet ?? new DataConvSet();
            DataGridView dgv = _Grids[idx];
            dgv.Rows.Clear();
            foreach (DataColItem dci in list)
            {
                int r = dgv.Rows.Add(dci.Enable, dcs.GetTitle(dci.ColumnID, eis), dci.SIUnit.ToString(), dci.DataFormat.ToString());
                dgv.Rows[r].Tag = dci;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            foreach (DataGridView dgv in _Grids)
            {
                dgv.EndEdit();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    DataColItem dci = (DataColItem)row.Tag;
                    dci.Enable = Convert.ToBoolean(row.Cells[0].Value);
                    dci.SIUnit = (CoMath.eSiUnit)Enum.Parse(typeof(CoMath.eSiUnit), (string)row.Cells[2].Value);
                    dci.DataFormat = (DataColItem.eDataFormat)Enum.Parse(typeof(DataColItem.eDataFormat), (string)row.Cells[3].Value);
                }
            }
            if (GblSet._dataConvSet != null)
            {
                GblSet._dataConvSet.UnitC = chkUnitC.Checked;
                GblSet._dataConvSet.TimeFormat = Math.Max(0, cbTimeFormat.SelectedIndex);
            }
            if (ApplyClick != null)
                ApplyClick(this, EventArgs.Empty);
        }
    }
}
