/*
 * Shows cycle test data in a read-only grid in one of seven layouts chosen from a combo box, and
 * saves the grid as CSV or Excel. The data constructor stores the cycle list and unit, then sets
 * the combo index, which raises SelectedIndexChanged. That handler calls one builder method per
 * layout. Every builder clears and resizes the same grid inside BeginUpdate/EndUpdate, writes a
 * header row and a row-number column, then fills the data cells. Saving builds a suffixed file
 * name from the current combo index and writes the grid in the format held in the SaveType
 * setting, which the Save button's context menu switches.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.C1FlexGrid;
using CommonLib;
using System.Collections.Generic;

namespace WELNOVAN
{
	public class frmExportData : System.Windows.Forms.Form
	{
		#region 생성자
		/// <summary>
		/// Builds the combo without data: _cycleItemList stays null, so the handler raised by
		/// selecting index 4 returns from Capacity at once and the grid stays empty. Save stays
		/// disabled, as set in InitializeComponent.
		/// </summary>
		public frmExportData()
		{
			InitializeComponent();

			InitSelectDataCombo();			
			cbSelectData.SelectedIndex = 4;
		}

		/// <summary>
		/// selidx picks the initial layout and must be within 0..6 for the combo; its default is
		/// the Capacity layout.
		/// </summary>
		public frmExportData(string filename, List<CycleItem> cycleItemList, CalcFactor calcFactor, int selidx = 4)
		{
			InitializeComponent();
			InitSelectDataCombo();

			// These fields must be set before SelectedIndex below, because that assignment raises
			// SelectedIndexChanged, whose builders read _cycleItemList and _unit.
			_filename			= filename;
			_cycleItemList		= cycleItemList;
			_calcFactor			= calcFactor;
			// In Coulomb mode every capacity header is labelled C; otherwise the mAh default is
			// kept.
			_unit = calcFactor.Coulomb ? "C" : "mAh";

			cbSelectData.SelectedIndex = selidx;
			// Save is enabled only in this constructor, so only a form that was given data can
			// export.
			btnSave.Enabled		= true;
		}
		#endregion

		#region 변수
		/// <summary>
		/// Cycles to display; each becomes one row in the Capacity layout or one block of columns
		/// in the profile and differential layouts. It is null only after the parameterless
		/// constructor.
		/// </summary>
		private List<CycleItem> _cycleItemList;
		private CalcFactor _calcFactor;
		/// <summary>
		/// Source file path; its directory seeds the save dialog, and its name plus a layout suffix
		/// gives the proposed file name.
		/// </summary>
		private string _filename;
		#endregion
		
		#region Init
		/// <summary>
		/// Item order must match the case numbers in cbSelectData_SelectedIndexChanged and the
		/// SUBJOIN suffixes, since all three are keyed by the same index.
		/// </summary>
		void InitSelectDataCombo()
		{
			cbSelectData.DrawItem += new DrawItemEventHandler(CbSelectData_DrawItem);

			cbSelectData.Items.Add("Voltage & Current");
			cbSelectData.Items.Add("Cycle Profile");
			cbSelectData.Items.Add("Charge Profile");
			cbSelectData.Items.Add("Discharge Profile");
			cbSelectData.Items.Add("Capacity");
			cbSelectData.Items.Add("Differential Analysis @ Charge");
			cbSelectData.Items.Add("Differential Analysis @ Discharge");
		}

		/// <summary>
		/// Needed because the combo is OwnerDrawFixed. Besides the usual background, text and focus
		/// rectangle, it draws a line under item 0, which sets the Voltage &amp; Current entry
		/// apart from the other items.
		/// </summary>
		private void CbSelectData_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();

			if (e.Index == 0)
			{
				// separator 그림.
				int margin = 4;
				e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left + margin, e.Bounds.Bottom - 1), new Point(e.Bounds.Right + margin, e.Bounds.Bottom - 1));
			}

			TextRenderer.DrawText(e.Graphics, cbSelectData.Items[e.Index].ToString(), cbSelectData.Font, 
				e.Bounds, cbSelectData.ForeColor, TextFormatFlags.Default);

			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Every valid index rebuilds the grid from scratch; an index outside 0..6 leaves the grid
		/// as it is.
		/// </summary>
		private void cbSelectData_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (cbSelectData.SelectedIndex)
			{
			case 0: VoltageAndCurrent(); break;
			case 1: CycleProfile(); break;
			case 2: ChargeProfile(); break;
			case 3: DischargeProfile(); break;
			case 4: Capacity(); break;
			case 5: DiffAnalysis_Charge(); break;
			case 6: DiffAnalysis_Discharge(); break;
			}
		}

		/// <summary>
		/// One row per cycle: the row number, the 1-based cycle number, charge and discharge
		/// capacity, then the same two values per gram. With three cycles the grid has 4 rows, and
		/// row 0 holds the headers.
		/// </summary>
		void Capacity()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			c1FlexGrid.Rows.Count = _cycleItemList.Count + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			c1FlexGrid.Cols.Count = 6;
			c1FlexGrid.Cols.Fixed = 1;

			c1FlexGrid.Rows[0].Height = 30;

			c1FlexGrid[0, 1] = "Cycle";
			c1FlexGrid[0, 2] = string.Format("Q_Charge [{0}]", _unit);
			c1FlexGrid[0, 3] = string.Format("Q_Discharge [{0}]", _unit);
			c1FlexGrid[0, 4] = string.Format("Q_Ch/M [{0}/g]", _unit);
			c1FlexGrid[0, 5] = string.Format("Q_Dis/M [{0}/g]", _unit);

			c1FlexGrid.Cols[1].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[2].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[3].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[4].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[5].TextAlignFixed = TextAlignEnum.CenterCenter;

			c1FlexGrid.Cols[0].Width = 70;
			c1FlexGrid.Cols[1].Width = 70;
			c1FlexGrid.Cols[2].Width = 150;
			c1FlexGrid.Cols[3].Width = 150;
			c1FlexGrid.Cols[4].Width = 150;
			c1FlexGrid.Cols[5].Width = 150;

			c1FlexGrid.Cols[1].Format = "N0";
			c1FlexGrid.Cols[2].Format = "F6";
			c1FlexGrid.Cols[3].Format = "F6";
			c1FlexGrid.Cols[4].Format = "F6";
			c1FlexGrid.Cols[5].Format = "F6";

			// This runs after the column count is set, so it covers every column, including the
			// fixed number column. Cells are read-only and keep the order they were written in,
			// but columns can be widened.
			foreach (Column col in c1FlexGrid.Cols)
			{
				col.AllowEditing = false;
				col.AllowSorting = false;
				col.AllowResizing = true;
			}

			int row = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Row
				c1FlexGrid[row, 0] = row;
				// CycleNo is stored 0-based and shown 1-based, so CycleNo 0 appears as 1.
				c1FlexGrid[row, 1] = cyc.CycleNo + 1;
				c1FlexGrid[row, 2] = cyc.ChargeCap;
				c1FlexGrid[row, 3] = cyc.DischargeCap;
				c1FlexGrid[row, 4] = cyc.ChargeSpecCap;
				c1FlexGrid[row, 5] = cyc.DischargeSpecCap;

				row++;
			}

			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Flattens every raw record of every cycle into one long table. The row counter keeps
		/// counting across cycles instead of restarting, so cycles with 3 and 2 records fill rows
		/// 1-3 and 4-5.
		/// </summary>
		void VoltageAndCurrent()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			// The total record count over all cycles comes from GetRawDataCount.
			c1FlexGrid.Rows.Count = GetRawDataCount() + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			c1FlexGrid.Cols.Count = 6;
			c1FlexGrid.Cols.Fixed = 1;

			c1FlexGrid.Rows[0].Height = 30;

			c1FlexGrid[0, 1] = "Cycle";
			c1FlexGrid[0, 2] = "Step";
			c1FlexGrid[0, 3] = "Time [s]";
			c1FlexGrid[0, 4] = "Voltage [V]";
			c1FlexGrid[0, 5] = "Current [A]";

			c1FlexGrid.Cols[1].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[2].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[3].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[4].TextAlignFixed = TextAlignEnum.CenterCenter;
			c1FlexGrid.Cols[5].TextAlignFixed = TextAlignEnum.CenterCenter;

			c1FlexGrid.Cols[0].Width = 70;
			c1FlexGrid.Cols[1].Width = 70;
			c1FlexGrid.Cols[2].Width = 70;
			c1FlexGrid.Cols[3].Width = 120;
			c1FlexGrid.Cols[4].Width = 120;
			c1FlexGrid.Cols[5].Width = 120;

			c1FlexGrid.Cols[1].Format = "N0";
			c1FlexGrid.Cols[2].Format = "N0";
			c1FlexGrid.Cols[3].Format = "F3";
			c1FlexGrid.Cols[4].Format = "F6";
			c1FlexGrid.Cols[5].Format = "F6";

			foreach (Column col in c1FlexGrid.Cols)
			{
				col.AllowEditing = false;
				col.AllowSorting = false;
				col.AllowResizing = true;
			}

			int row = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				for (int i = 0; i < cyc.UrgdList.Count; i++)
				{
					// Row
					c1FlexGrid[row, 0] = row;	// No.
					c1FlexGrid[row, 1] = cyc.UrgdList[i].CycleNo + 1;
					c1FlexGrid[row, 2] = cyc.UrgdList[i].StepNo + 1;
					// Elapsed test time is written in seconds with fractions and shown to three
					// decimals by the F3 format.
					c1FlexGrid[row, 3] = cyc.UrgdList[i].TestTime.TotalSeconds;
					c1FlexGrid[row, 4] = cyc.UrgdList[i].Voltage;
					c1FlexGrid[row, 5] = cyc.UrgdList[i].Current;

					row++;
				}
			}

			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Lays the cycles side by side, six columns per cycle: charge V, Q and Q/M, then discharge
		/// V, Q and Q/M. Each list starts at row 1 on its own, so a shorter list leaves empty cells
		/// below its last value.
		/// </summary>
		void CycleProfile()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			// Rows are sized from the longest charge or discharge count of any cycle. Each list
			// written below must therefore be no longer than its cycle's count from
			// GetChargeDataCount or GetDisChargeDataCount.
			c1FlexGrid.Rows.Count = GetMaxRawCountCycleProfile() + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			// Six columns per cycle plus the row-number column: two cycles give 13 columns, and
			// the second cycle starts at column 7.
			c1FlexGrid.Cols.Count = (_cycleItemList.Count * 6) + 1;
			c1FlexGrid.Cols.Fixed = 1;

			// Height 50 fits the two-line headers built with \r\n below.
			c1FlexGrid.Rows[0].Height = 50;
			c1FlexGrid.Cols[0].Width = 70;

			foreach (Column column in c1FlexGrid.Cols)
			{
				column.AllowEditing = false;
				column.AllowSorting = false;
				column.AllowResizing = true;
			}

			// Row numbers fill every row, including rows that shorter cycles leave empty.
			for (int i = 1; i < c1FlexGrid.Rows.Count; i++)
			{
				c1FlexGrid[i, 0] = i;	// No.
			}

			// col2 walks the header cells across all cycles, while the data loop below keeps its
			// own col counter. Both must step through the same six columns per cycle in the same
			// order, or headers and data drift apart.
			int col2 = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column Header
				string chHeader = string.Format("{0}{1}", cyc.CycleNo + 1, GetOrdinalSuffix(cyc.CycleNo + 1));

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				// With CycleNo 0 this header reads "1st Ch" with "V [V]" on the next line.
				c1FlexGrid[0, col2++] = chHeader + " Ch\r\nV [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Ch\r\n" + string.Format("Q [{0}]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Ch\r\n" + string.Format("Q/M [{0}/g]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Dis\r\nV [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Dis\r\n" + string.Format("Q [{0}]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Dis\r\n" + string.Format("Q/M [{0}/g]", _unit);
			}

			int row = 1;
			int col = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column
				row = 1;
				// col starts at 0 and is advanced before each list, so the first cycle's lists
				// land in columns 1 to 6 and the next cycle continues at column 7.
				col += 1;	// No.
				for (int i = 0; i < cyc.ChargeVoltList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeVoltList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.ChargeCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.ChargeSpecCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeSpecCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeVoltList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeVoltList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeSpecCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeSpecCapList[i];
					row++;
				}
			}

			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Same scheme as CycleProfile, but with only the three charge columns per cycle and rows
		/// sized only from charge counts.
		/// </summary>
		void ChargeProfile()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			c1FlexGrid.Rows.Count = GetMaxRawCountCycleProfile(true, false) + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			c1FlexGrid.Cols.Count = (_cycleItemList.Count * 3) + 1;
			c1FlexGrid.Cols.Fixed = 1;

			c1FlexGrid.Rows[0].Height = 50;
			c1FlexGrid.Cols[0].Width = 70;

			foreach (Column column in c1FlexGrid.Cols)
			{
				column.AllowEditing = false;
				column.AllowSorting = false;
				column.AllowResizing = true;
			}

			for (int i = 1; i < c1FlexGrid.Rows.Count; i++)
			{
				c1FlexGrid[i, 0] = i;	// No.
			}

			int col2 = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column Header
				string chHeader = string.Format("{0}{1}", cyc.CycleNo + 1, GetOrdinalSuffix(cyc.CycleNo + 1));

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Ch\r\nV [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Ch\r\n" + string.Format("Q [{0}]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Ch\r\n" + string.Format("Q/M [{0}/g]", _unit);
			}

			int row = 1;
			int col = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column
				row = 1;
				col += 1;	// No.
				for (int i = 0; i < cyc.ChargeVoltList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeVoltList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.ChargeCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.ChargeSpecCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeSpecCapList[i];
					row++;
				}
			}

			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Mirror of ChargeProfile, using the discharge lists and the discharge counts.
		/// </summary>
		void DischargeProfile()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			c1FlexGrid.Rows.Count = GetMaxRawCountCycleProfile(false, true) + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			c1FlexGrid.Cols.Count = (_cycleItemList.Count * 3) + 1;
			c1FlexGrid.Cols.Fixed = 1;

			c1FlexGrid.Rows[0].Height = 50;
			c1FlexGrid.Cols[0].Width = 70;

			foreach (Column column in c1FlexGrid.Cols)
			{
				column.AllowEditing = false;
				column.AllowSorting = false;
				column.AllowResizing = true;
			}

			for (int i = 1; i < c1FlexGrid.Rows.Count; i++)
			{
				c1FlexGrid[i, 0] = i;	// No.
			}

			int col2 = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column Header
				string chHeader = string.Format("{0}{1}", cyc.CycleNo + 1, GetOrdinalSuffix(cyc.CycleNo + 1));

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Dis\r\nV [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Dis\r\n" + string.Format("Q [{0}]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + " Dis\r\n" + string.Format("Q/M [{0}/g]", _unit);
			}

			int row = 1;
			int col = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column
				row = 1;
				col += 1;	// No.
				for (int i = 0; i < cyc.DischargeVoltList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeVoltList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeSpecCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeSpecCapList[i];
					row++;
				}
			}

			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Six columns per cycle: three differential columns (voltage, DiffCap_ChgCap and its
		/// reciprocal), followed by the charge V, Q and Q/M lists as in ChargeProfile. A cycle
		/// whose differential arrays are null leaves those three columns empty but still gets its
		/// profile columns.
		/// </summary>
		void DiffAnalysis_Charge()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			// Rows come from charge counts only, so a cycle's non-NaN differential points must
			// also fit within this row count.
			c1FlexGrid.Rows.Count = GetMaxRawCountCycleProfile(true, false) + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			c1FlexGrid.Cols.Count = (_cycleItemList.Count * 6) + 1;
			c1FlexGrid.Cols.Fixed = 1;

			c1FlexGrid.Rows[0].Height = 50;
			c1FlexGrid.Cols[0].Width = 70;

			foreach (Column column in c1FlexGrid.Cols)
			{
				column.AllowEditing = false;
				column.AllowSorting = false;
				column.AllowResizing = true;
			}

			for (int i = 1; i < c1FlexGrid.Rows.Count; i++)
			{
				c1FlexGrid[i, 0] = i;	// No.
			}

			int col2 = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column Header
				string chHeader = string.Format("{0}{1}", cyc.CycleNo + 1, GetOrdinalSuffix(cyc.CycleNo + 1));
				// Differential Capacity
				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\nVoltage [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				// Format E shows the two derivative columns in scientific notation.
				c1FlexGrid.Cols[col2].Format = "E";
				c1FlexGrid[0, col2++] = chHeader + "\r\n1/Qo*dQ/dV [1/V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "E";
				c1FlexGrid[0, col2++] = chHeader + "\r\nQo*dV/dQ [V]";
				
				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\nV [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\n" + string.Format("Q [{0}]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\n" + string.Format("Q/M [{0}/g]", _unit);
			}

			int row = 1;
			int col = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column
				row = 1;
				col += 1;	// No.
				// Differential Capacity
				if (cyc.DiffCap_ChgVolt != null && cyc.DiffCap_ChgCap != null)
				{
					row = 1;
					for (int i = 0; i < cyc.DiffCap_ChgVolt.Length; i++)
					{
						// Points whose voltage is NaN are skipped, and row advances only on
						// written points, so the remaining values are packed into consecutive
						// rows. For example, with three points and a NaN at index 1, index 2 lands
						// in row 2.
						if (!double.IsNaN(cyc.DiffCap_ChgVolt[i]))
						{
							c1FlexGrid[row, col] = cyc.DiffCap_ChgVolt[i];
							c1FlexGrid[row, col + 1] = cyc.DiffCap_ChgCap[i];
							// The third differential column holds the reciprocal of the second and
							// is headed Qo*dV/dQ.
							c1FlexGrid[row, col + 2] = 1 / cyc.DiffCap_ChgCap[i];
							row++;
						}
					}			
				}
				

				row = 1;
				// Skips past the three differential columns: for the first cycle col moves from 1
				// to 4, where the V list starts.
				col += 3;
				for (int i = 0; i < cyc.ChargeVoltList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeVoltList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.ChargeCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.ChargeSpecCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.ChargeSpecCapList[i];
					row++;
				}
			}


			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Mirror of DiffAnalysis_Charge, using the discharge differential arrays, the discharge
		/// profile lists and the discharge counts for sizing.
		/// </summary>
		void DiffAnalysis_Discharge()
		{
			if (_cycleItemList == null) return;

			this.Cursor = Cursors.WaitCursor;

			c1FlexGrid.BeginUpdate();
			c1FlexGrid.Clear();
			c1FlexGrid.Rows.Count = GetMaxRawCountCycleProfile(false, true) + 1;	// Header 포함.
			c1FlexGrid.Rows.Fixed = 1;
			c1FlexGrid.Cols.Count = (_cycleItemList.Count * 6) + 1;
			c1FlexGrid.Cols.Fixed = 1;

			c1FlexGrid.Rows[0].Height = 50;
			c1FlexGrid.Cols[0].Width = 70;

			foreach (Column column in c1FlexGrid.Cols)
			{
				column.AllowEditing = false;
				column.AllowSorting = false;
				column.AllowResizing = true;
			}

			for (int i = 1; i < c1FlexGrid.Rows.Count; i++)
			{
				c1FlexGrid[i, 0] = i;	// No.
			}

			int col2 = 1;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column Header
				string chHeader = string.Format("{0}{1}", cyc.CycleNo + 1, GetOrdinalSuffix(cyc.CycleNo + 1));
				// Differential Capacity
				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\nVoltage [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "E";
				c1FlexGrid[0, col2++] = chHeader + "\r\n1/Qo*dQ/dV [1/V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "E";
				c1FlexGrid[0, col2++] = chHeader + "\r\nQo*dV/dQ [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\nV [V]";

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\n" + string.Format("Q [{0}]", _unit);

				c1FlexGrid.Cols[col2].Width = 120;
				c1FlexGrid.Cols[col2].TextAlignFixed = TextAlignEnum.CenterCenter;
				c1FlexGrid.Cols[col2].Format = "F6";
				c1FlexGrid[0, col2++] = chHeader + "\r\n" + string.Format("Q/M [{0}/g]", _unit);
			}

			int row = 1;
			int col = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				// Column
				row = 1;
				col += 1;	// No.
				// Differential Capacity
				if (cyc.DiffCap_DchgVolt != null && cyc.DiffCap_DchgCap != null)
				{
					for (int i = 0; i < cyc.DiffCap_DchgVolt.Length; i++)
					{
						// Same NaN skipping as for charge, which keeps the written rows packed.
						if (!double.IsNaN(cyc.DiffCap_DchgVolt[i]))
						{
							c1FlexGrid[row, col] = cyc.DiffCap_DchgVolt[i];
							c1FlexGrid[row, col + 1] = cyc.DiffCap_DchgCap[i];
							c1FlexGrid[row, col + 2] = 1 / cyc.DiffCap_DchgCap[i];
							row++;
						}
					}
				}


				row = 1;
				col += 3;
				for (int i = 0; i < cyc.DischargeVoltList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeVoltList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeCapList[i];
					row++;
				}

				row = 1;
				col += 1;
				for (int i = 0; i < cyc.DischargeSpecCapList.Count; i++)
				{
					c1FlexGrid[row, col] = cyc.DischargeSpecCapList[i];
					row++;
				}
			}

			c1FlexGrid.EndUpdate();

			this.Cursor = Cursors.Default;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sum of raw record counts over all cycles, used as the data row count for
		/// VoltageAndCurrent. With no cycles it returns 0, leaving only the header row.
		/// </summary>
		private int GetRawDataCount()
		{
			int cnt = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				cnt += cyc.UrgdList.Count;
			}

			return cnt;
		}

		/// <summary>
		/// Largest point count among the selected phases of all cycles. With charge counts 120 and
		/// 95 and discharge counts 110 and 130, both flags give 130 and charge alone gives 120. An
		/// empty list returns 0.
		/// </summary>
		private int GetMaxRawCountCycleProfile(bool charge = true, bool discharge = true)
		{
			int max = 0;
			foreach (CycleItem cyc in _cycleItemList)
			{
				if (charge)
				{
					int cnt = cyc.GetChargeDataCount();
					if (max < cnt) max = cnt;
				}

				if (discharge)
				{
					int cnt = cyc.GetDisChargeDataCount();
					if (max < cnt) max = cnt;
				}
			}

			return max;
		}

		/// <summary>
		/// One suffix per layout, indexed by cbSelectData.SelectedIndex, so its order and length
		/// must match the combo items.
		/// </summary>
		private string[] SUBJOIN = { "_VI", "_Cycle", "_Ch_Profile", "_DisCh_Profile", "_Capacity", "_Diff_Anal_Charge", "_Diff_Anal_Discharge" };
		/// <summary>
		/// Appends the current layout's suffix through CoFile.SubjoinFileName. The index must be
		/// within 0..6, or the array access throws.
		/// </summary>
		private string GetNewFileName(string filename)
		{			
			int index = cbSelectData.SelectedIndex;
			return CoFile.SubjoinFileName(filename, SUBJOIN[index]);
		}

		/// <summary>
		/// Capacity unit shown in the headers; the data constructor replaces it with C when Coulomb
		/// is set.
		/// </summary>
		private string _unit = "mAh";
		/// <summary>
		/// English ordinal suffix for header labels. Values ending in 11, 12 or 13 (such as 111 and
		/// 212) map to case 0 and get th. Otherwise the last digit decides: 1 gives 1st, 22 gives
		/// 22nd, 103 gives 103rd and 40 gives 40th.
		/// </summary>
		private string GetOrdinalSuffix(int num)
		{
			string ret = string.Empty;
			int lastTwo = num % 100;
			switch ((lastTwo >= 11 && lastTwo <= 13) ? 0 : num % 10)
			{
			case 1:
				ret = "st";
				break;
			case 2:
				ret = "nd";
				break;
			case 3:
				ret = "rd";
				break;
			default:
				ret = "th";
				break;
			}

			return ret;
		}
		#endregion

		#region 이벤트
		/// <summary>
		/// Proposes the source name plus the layout suffix, in the source file's directory, with
		/// .csv when SaveType is 0 and .xlsx for any other value. FilterIndex is 1-based, so 2
		/// selects the CSV or Excel filter that follows All Files. The grid is written with its
		/// fixed cells, so the header row and number column are exported; Excel output also keeps
		/// the displayed formats.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string filename = GetNewFileName(_filename);
			filename = (Properties.Settings.Default.SaveType == 0) ? CoFile.ChangeExtention(filename, ".csv") : CoFile.ChangeExtention(filename, ".xlsx");

			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = (Properties.Settings.Default.SaveType == 0) ? Properties.Resources.Export_CSV_File : Properties.Resources.Export_Excel_File;
			dlg.InitialDirectory = System.IO.Path.GetDirectoryName(_filename);
			dlg.FileName = System.IO.Path.GetFileName(filename);
			dlg.DefaultExt = (Properties.Settings.Default.SaveType == 0) ? ".csv" : ".xlsx";
			dlg.Filter = (Properties.Settings.Default.SaveType == 0) ? string.Format("{1} (*.*)|*.*|{0} (*.csv)|*.csv", Properties.Resources.CSV_Files, Properties.Resources.All_Files) :
				string.Format("{1} (*.*)|*.*|{0} (*.xlsx)|*.xlsx", Properties.Resources.Excel_Files, Properties.Resources.All_Files);
			dlg.FilterIndex = 2;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				if (Properties.Settings.Default.SaveType == 0)
				{
					c1FlexGrid.SaveGrid(dlg.FileName, FileFormatEnum.TextComma, FileFlags.IncludeFixedCells);
				}
				else
				{
					c1FlexGrid.SaveGrid(dlg.FileName, FileFormatEnum.Excel, FileFlags.IncludeFixedCells | FileFlags.AsDisplayed);
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Each time the menu opens, the check marks mirror the current setting; a SaveType other
		/// than 0 or 1 leaves both unchecked.
		/// </summary>
		private void ctmsSaveType_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ctmsSaveTypeCSV.Checked = (Properties.Settings.Default.SaveType == 0) ? true : false;
			ctmsSaveTypeExcel.Checked = (Properties.Settings.Default.SaveType == 1) ? true : false;
		}

		/// <summary>
		/// Shared by both menu items; sender tells which one was chosen. The value set here is read
		/// by btnSave_Click on the next save.
		/// </summary>
		private void ctmsSaveType_Click(object sender, System.EventArgs e)
		{
			if (sender.Equals(ctmsSaveTypeCSV))
			{
				Properties.Settings.Default.SaveType = 0;
			}
			else if (sender.Equals(ctmsSaveTypeExcel))
			{
				Properties.Settings.Default.SaveType = 1;
			}
		}
		#endregion
		#region C#에디터에서 관리되는 코드
		private System.ComponentModel.IContainer components;
		private Label lblSelectData;
		private ComboBox cbSelectData;
		private Button btnSave;
		private Button btnClose;
		private C1FlexGrid c1FlexGrid;
		private ContextMenuStrip ctmsSaveType;
		private ToolStripMenuItem ctmsSaveTypeCSV;
		private ToolStripMenuItem ctmsSaveTypeExcel;
		
		/// <summary>
		/// Disposing the designer container also disposes the context menu it owns; the base form
		/// is disposed afterwards.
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
		/// Creates and lays out the controls. The combo is owner-drawn, which is why
		/// CbSelectData_DrawItem is hooked later. Its SelectedIndexChanged handler is wired here,
		/// so the index set by either constructor triggers the first grid build. Save starts
		/// disabled and carries the save-type context menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportData));
			this.lblSelectData = new System.Windows.Forms.Label();
			this.cbSelectData = new System.Windows.Forms.ComboBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.ctmsSaveType = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctmsSaveTypeCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.ctmsSaveTypeExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.btnClose = new System.Windows.Forms.Button();
			this.c1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.ctmsSaveType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSelectData
			// 
			this.lblSelectData.AutoSize = true;
			this.lblSelectData.Location = new System.Drawing.Point(14, 13);
			this.lblSelectData.Name = "lblSelectData";
			this.lblSelectData.Size = new System.Drawing.Size(84, 14);
			this.lblSelectData.TabIndex = 0;
			this.lblSelectData.Text = "Select Data";
			// 
			// cbSelectData
			// 
			this.cbSelectData.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSelectData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSelectData.FormattingEnabled = true;
			this.cbSelectData.Location = new System.Drawing.Point(104, 10);
			this.cbSelectData.Name = "cbSelectData";
			this.cbSelectData.Size = new System.Drawing.Size(302, 23);
			this.cbSelectData.TabIndex = 1;
			this.cbSelectData.SelectedIndexChanged += new System.EventHandler(this.cbSelectData_SelectedIndexChanged);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.ContextMenuStrip = this.ctmsSaveType;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(829, 583);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// ctmsSaveType
			// 
			this.ctmsSaveType.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctmsSaveType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ctmsSaveTypeCSV,
			this.ctmsSaveTypeExcel});
			this.ctmsSaveType.Name = "ctmsSaveType";
			this.ctmsSaveType.Size = new System.Drawing.Size(194, 48);
			this.ctmsSaveType.Opening += new System.ComponentModel.CancelEventHandler(this.ctmsSaveType_Opening);
			// 
			// ctmsSaveTypeCSV
			// 
			this.ctmsSaveTypeCSV.Name = "ctmsSaveTypeCSV";
			this.ctmsSaveTypeCSV.Size = new System.Drawing.Size(193, 22);
			this.ctmsSaveTypeCSV.Text = "CSV File(.csv)";
			this.ctmsSaveTypeCSV.Click += new System.EventHandler(this.ctmsSaveType_Click);
			// 
			// ctmsSaveTypeExcel
			// 
			this.ctmsSaveTypeExcel.Name = "ctmsSaveTypeExcel";
			this.ctmsSaveTypeExcel.Size = new System.Drawing.Size(193, 22);
			this.ctmsSaveTypeExcel.Text = "Excel File(.xlsx)";
			this.ctmsSaveTypeExcel.Click += new System.EventHandler(this.ctmsSaveType_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(910, 583);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// c1FlexGrid
			// 
			this.c1FlexGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.c1FlexGrid.AutoClipboard = true;
			this.c1FlexGrid.ColumnInfo = "10,1,0,0,0,105,Columns:1{Style:\"Format:\"\"N6\"\";\";}\t";
			this.c1FlexGrid.Location = new System.Drawing.Point(14, 46);
			this.c1FlexGrid.Name = "c1FlexGrid";
			this.c1FlexGrid.Rows.DefaultSize = 21;
			this.c1FlexGrid.Size = new System.Drawing.Size(971, 527);
			this.c1FlexGrid.StyleInfo = resources.GetString("c1FlexGrid.StyleInfo");
			this.c1FlexGrid.TabIndex = 2;
			// 
			// frmExportData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 618);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.c1FlexGrid);
			this.Controls.Add(this.cbSelectData);
			this.Controls.Add(this.lblSelectData);
			this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmExportData";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Data";
			this.ctmsSaveType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
