/*
 * Handles closing, legend clicks, Y-axis caption painting and cell-capacity editing for the cycle
 * graph form. Closing waits for the background workers held as keys in _BgHashtable: the closing
 * handler cancels the close, asks busy workers to cancel, and starts a timer. Once no worker is
 * busy, the timer tick clears the table and closes the form again. The capacity button fills a
 * dialog with each loaded file's cell capacity, writes the edited values back in the same node
 * order, then reloads the files.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Ribbon;
using DataManager.CommClass;
using DataManager.SubForm;
using NationalInstruments.Common;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using WbcsFile;
using WbcsFile.Data;
using WbcsFile.DateStruct;
using WbcsFile.FileManage;
using WbcsFile.Results;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;
using WbcsFile.Statistics;
using NiScatterGraph = NationalInstruments.UI.WindowsForms.ScatterGraph;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DataManager
{
	public partial class CycleGraphForm : System.Windows.Forms.Form
	{
		private void FormCycleGraph_FormClosing(object sender, FormClosingEventArgs e)
		{
			// With an empty table the close goes ahead; otherwise it is held back until the
			// workers stop.
			if (this._BgHashtable.Count > 0) {
				e.Cancel = true;
				IDictionaryEnumerator enu = this._BgHashtable.GetEnumerator();
				while (enu.MoveNext()) {
					BackgroundWorker bgTemp = (BackgroundWorker) enu.Key;
					if (bgTemp.IsBusy) {
						bgTemp.CancelAsync();
					}
				}

				// The timer polls the workers; its tick calls Close again once none is busy.
				this.timerCheckBgWorker.Start();
			}
		}

		private void c1FlexGridLegend_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void c1FlexGridLegend_MouseClick(object sender, MouseEventArgs e)
		{
			
			// MouseRow is the legend row under the pointer when the click happens.
			SetFilePath(this.c1FlexGridLegend.MouseRow);
		}

		private void scGraph_Paint(object sender, PaintEventArgs e)
		{
			for (int i = 0; i < scGraph.YAxes.Count; i++)
			{
				// Even-indexed axes sit on the left and odd-indexed ones on the right.
				if (i % 2 == 0)
				{
					Rectangle Bounding = scGraph.YAxes[i].GetBounds(YAxisPosition.Left);
					SizeF size = e.Graphics.MeasureString(scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont);

					// After the rotation below, this value becomes the drawing X, which measures
					// upward from the graph's bottom edge. The text's width is used because the
					// caption runs vertically; for example, height 200 and width 60 gives 100 - 30
					// + 20 = 90.
					float textY = Bounding.Height / 2 - size.Width / 2 + Bounding.Height / 10;
					float textX = Bounding.X + size.Height / 2;

					Brush brush = new SolidBrush(_graphProp.YAxesColor[i]);
					// Translating by the height and rotating by -90 degrees makes the text read
					// bottom to top; ResetTransform then restores the default transform before the
					// next axis.
					e.Graphics.TranslateTransform(0, scGraph.Height);
					e.Graphics.RotateTransform(-90f);
					e.Graphics.DrawString(scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont, brush, textY, textX);
					e.Graphics.ResetTransform();
				}
				else
				{
					Rectangle Bounding = scGraph.YAxes[i].GetBounds(YAxisPosition.Right);
					SizeF size = e.Graphics.MeasureString(scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont);

					float textY = Bounding.Height / 2 - size.Width / 2 + Bounding.Height / 10;
					// Right-side captions sit at the horizontal middle of the axis bounds, shifted
					// by one text height.
					float textX = Bounding.Width / 2 + Bounding.X + size.Height;

					Brush brush = new SolidBrush(_graphProp.YAxesColor[i]);
					e.Graphics.TranslateTransform(0, scGraph.Height);
					e.Graphics.RotateTransform(-90f);
					e.Graphics.DrawString(scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont, brush, textY, textX);
					e.Graphics.ResetTransform();
				}
			}
		}

		private void tsbtnSelectCapacity_Click(object sender, EventArgs e)
		{
			eCurrentMode CurrentMode = eCurrentMode.Capacity;
			if (c1FlexGridLegend.Nodes.Length != 0)
			{
				CurrentModeForm frmCurMode = new CurrentModeForm(CurrentMode, this._LangIdx);

				foreach (Node node in this.c1FlexGridLegend.Nodes)
				{
					// A file that failed to open has no FileNodeInfor.
					if (!(node.Row.UserData is FileNodeInfor)) continue;
					// Only the report of the first sequence in each file is read and edited.
					SeqData scTemp = ((FileNodeInfor) node.Row.UserData).DataHeaderValue.seqDataSet.SeqDataList.First();
					TestReport tr = scTemp.Report;
					frmCurMode.Values.Add(tr.CellCapacity);
				}

				if (frmCurMode.ShowDialog() == DialogResult.OK)
				{
					int idx = 0;
					foreach (Node node in this.c1FlexGridLegend.Nodes)
					{
						// Using the same skip as the filling loop keeps idx aligned with the order
						// in which values were added.
						if (!(node.Row.UserData is FileNodeInfor)) continue;
						SeqData scTemp = ((FileNodeInfor) node.Row.UserData).DataHeaderValue.seqDataSet.SeqDataList.First();
						TestReport tr = scTemp.Report;
						tr.CellCapacity = frmCurMode.Values[idx];

						idx++;
					}
				}
			}

			// Files are reloaded even when the legend is empty or the dialog is cancelled.
			ReLoadFiles(true);
		}

		private void timerCheckBgWorker_Tick(object sender, EventArgs e)
		{
			IDictionaryEnumerator enu = this._BgHashtable.GetEnumerator();
			bool bChk = false;
			while (enu.MoveNext())
			{
				BackgroundWorker bgTemp = (BackgroundWorker) enu.Key;
				if (bgTemp.IsBusy)
				{
					bChk = true;
					break;
				}
			}

			if (bChk == false)
			{
				// Clearing the table makes the following Close pass through the closing handler
				// without being cancelled.
				this._BgHashtable.Clear();
				this.timerCheckBgWorker.Stop();
				this.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
