// Stands in for ComponentOne Ribbon (C1.Win.C1Ribbon): only the status bar and the label and
// progress bar items the graph forms of DataManager put on it, as plain ToolStrip items.
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public class C1StatusBar : StatusStrip
    {
    }

    public class RibbonLabel : ToolStripStatusLabel
    {
    }

    /// <summary>Value runs 0..100.</summary>
    public class RibbonProgressBar : ToolStripProgressBar
    {
    }
}
