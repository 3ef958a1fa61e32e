/*
 * Holds the form's graph-related handlers: a toolbar preset that switches the axes to Vdc against
 * Iac and reloads, custom drawing of rotated Y-axis captions, and a timer that closes the form
 * only once no background worker is busy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace DataManager
{
	public partial class EisGraphForm : Form
	{
		#region - Event -
			private void tsbtnAcvsV_Click(object sender, EventArgs e)
			{
				// Each index is looked up by caption in its axis list; only Y1 gets a quantity,
				// while Y2 to Y4 are set to "None".
				int iXAxis = GetAxisItemIndex (XAxesString, "Vdc");
				int iY1Axis = GetAxisItemIndex (Y1AxesString, "Iac");
				int iY2Axis = GetAxisItemIndex (YOtherAxesString, "None");
				int iY3Axis = GetAxisItemIndex (YOtherAxesString, "None");
				int iY4Axis = GetAxisItemIndex (YOtherAxesString, "None");

				tscbXAxis.SelectedIndex = iXAxis;
				_TscbYAxes[0].SelectedIndex	= iY1Axis;
				_TscbYAxes[1].SelectedIndex	= iY2Axis;
				_TscbYAxes[2].SelectedIndex	= iY3Axis;
				_TscbYAxes[3].SelectedIndex	= iY4Axis;
				// The reload follows the combo-box changes so that it uses the new axis choices.
				ReLoadFiles(true);
			}
		#endregion

		private void scGraph_Paint(object sender, PaintEventArgs e)
		{
			// Even-indexed axes get their caption on the left side and odd-indexed axes on the
			// right.
			for (int i = 0; i < scGraph.YAxes.Count; i++)
			{
				if (i % 2 == 0)
				{
					Rectangle rectYAxis = scGraph.YAxes[i].GetBounds (YAxisPosition.Left);
					SizeF stringSizeYAxis = e.Graphics.MeasureString (scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont);
					// After the translate and -90 rotation, x runs up from the bottom edge. For
					// example, with an axis height of 200 and a caption width of 60, x = 100 - 30
					// + 20 = 90.
					float x = rectYAxis.Height / 2 - stringSizeYAxis.Width / 2 + rectYAxis.Height / 10;
					float y = rectYAxis.X + stringSizeYAxis.Height / 2;

					Brush brush = new SolidBrush (_graphProp.YAxesColor[i]);
					e.Graphics.TranslateTransform (0, scGraph.Height);
					e.Graphics.RotateTransform (-90);
					e.Graphics.DrawString (scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont, brush, x, y);
					// The reset keeps the next axis from stacking a second translate and rotation.
					e.Graphics.ResetTransform ();
				}
				else
				{
					Rectangle rectYAxis = scGraph.YAxes[i].GetBounds (YAxisPosition.Right);
					SizeF stringSizeYAxis = e.Graphics.MeasureString (scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont);
					float x = rectYAxis.Height / 2 - stringSizeYAxis.Width / 2 + rectYAxis.Height / 10;
					float y = rectYAxis.Width / 2 + rectYAxis.X + stringSizeYAxis.Height;

					Brush brush = new SolidBrush (_graphProp.YAxesColor[i]);
					e.Graphics.TranslateTransform (0, scGraph.Height);
					e.Graphics.RotateTransform (-90);
					e.Graphics.DrawString (scGraph.YAxes[i].Caption, scGraph.YAxes[i].CaptionFont, brush, x, y);
					e.Graphics.ResetTransform ();
				}
			}
		}

		#region - Event -
			private void timerCheckBgWorker_Tick(object sender, EventArgs e)
			{
				IDictionaryEnumerator enumerator = _BgHashtable.GetEnumerator ();
				bool IsBusy = false;

				while (enumerator.MoveNext ())
				{
					if (((BackgroundWorker)enumerator.Key).IsBusy == true)
					{
						IsBusy = true;
						break;
					}
				}

				// The form closes only once every worker key in the table is idle. The timer stops
				// first so that it cannot fire again while the form is closing.
				if (IsBusy == false)
				{
					_BgHashtable.Clear ();
					timerCheckBgWorker.Stop ();
					Close ();
				}
			}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
	}
}
