using System.Drawing;

namespace SubForms.GraphUtil
{
  /// <summary>
  /// Data class for string grid. Text, fore/back color.
  /// </summary>
  public class PlotNodeValue
  {
    public string Text { get; set; }
    public Color BackColor { get; set; }
    public Color ForeColor { get; set; }

    /// <summary>
    /// The background colour comes before the foreground colour; swapped colour arguments still
    /// compile.
    /// </summary>
    public PlotNodeValue(string text, Color back, Color fore)
    {
      this.Text = text;
      this.BackColor = back;
      this.ForeColor = fore;
    }
  }
}
