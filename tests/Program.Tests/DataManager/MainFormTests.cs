/*
 * Tests of the main window. The first test opens the graph properties dialog from the tool strip.
 * A WinForms timer, which ticks while that dialog is up, sets one colour cell and presses Apply,
 * and the test then checks that only that plot set of the main window's GraphSet changed. The
 * second test checks that language 1 still shows the English text on a tool strip entry.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataManager.SubForm;
using Xunit;
using DmProgram = DataManager.Program;
using MainForm = DataManager.MainForm;
using static Program.Tests.DataManager.DataTools;

namespace Program.Tests.DataManager
{
    public class MainFormTests
    {
        static ToolStripItem Entry(MainForm main, string name)
        {
            return main.Controls.OfType<ToolStrip>().First().Items[name];
        }

        [Fact]
        public void GraphPropertiesFromTheMenuApplyAPlotColourToTheSharedGraphSet()
        {
            MainForm main = DmProgram.CreateMainForm();
            main.Show();
            Color picked = Color.FromArgb(255, 12, 34, 56);
            int ticks = 0;
            // A System.Windows.Forms.Timer ticks on the UI thread, so it runs while the click
            // handler is showing the dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                GraphPropertiesForm dlg = Application.OpenForms.OfType<GraphPropertiesForm>().FirstOrDefault();
                // Ticks that come before the dialog is visible do nothing, and the timer keeps
                // running.
                if (dlg == null || !dlg.Visible)
                    return;
                timer.Stop();
                // Row 1, column 2 is plot set 12; the form keeps a picked colour in the cell until Apply.
                Get<DataGridView>(dlg, "dgv_LineColor").Rows[1].Cells[2].Style.BackColor = picked;
                if (++ticks == 1)
                    Get<Button>(dlg, "btn_Apply").PerformClick();
            };
            timer.Start();
            Entry(main, "tsbtnGraphProperties").PerformClick();
            timer.Dispose();

            Assert.Equal(picked.ToArgb(), main.GraphSet.PlotSets[12].LineColor.ToArgb());
            // Plot set 11 keeps red, which shows that only the edited cell was applied.
            Assert.Equal(Color.Red.ToArgb(), main.GraphSet.PlotSets[11].LineColor.ToArgb());
            main.Close();
        }

        [Fact]
        public void KoreanFallsBackToTheEnglishText()
        {
            MainForm main = DmProgram.CreateMainForm();
            main.SetLanguage(1);
            Assert.Equal("Graph Setting", Entry(main, "tsbtnGraphProperties").Text);
            // Language 0 is set again before the window is disposed.
            main.SetLanguage(0);
            main.Dispose();
        }
    }
}
