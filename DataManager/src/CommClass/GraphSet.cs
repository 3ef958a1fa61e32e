using System;
using System.Drawing;

namespace DataManager.CommClass
{
    /// <summary>
    /// Line styles offered by GraphPropertiesForm; the graph forms map them onto the graph's own
    /// line styles.
    /// </summary>
    public enum eLineStyle
    {
        Dash, DashDot, DashDotDot, Dot, None, Solid
    }

    public enum ePointStyle
    {
        Cross, EmptyCircle, EmptyDiamond, EmptySquare, EmptyTriangleDown, EmptyTriangleLeft,
        EmptyTriangleRight, EmptyTriangleUp, None, Plus, SolidCircle, SolidDiamond, SolidSquare,
        SolidTriangleDown, SolidTriangleLeft, SolidTriangleRight, SolidTriangleUp
    }

    /// <summary>
    /// The look of one plotted series.
    /// </summary>
    [Serializable]
    public class PlotSet
    {
        public Color LineColor { get; set; }
        public eLineStyle LineStyle { get; set; }
        public int LineWidth { get; set; }
        public ePointStyle PointStyle { get; set; }
    }

    /// <summary>
    /// Graph colours and plot styles shared by every graph window: 4 Y axes with 10 plot sets
    /// each, so PlotSets[axis * 10 + set].
    /// </summary>
    [Serializable]
    public class GraphSet
    {
        public const int PlotSetCount = 40;

        private static readonly Color[] _Palette = new Color[]
        {
            Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple,
            Color.Teal, Color.Brown, Color.Magenta, Color.Olive, Color.Navy
        };

        public Color XAxisColor { get; set; }
        public Color[] YAxesColor { get; set; }
        public Color MajorGridColor { get; set; }
        public Color MinorGridColor { get; set; }
        public Color PlotAreaColor { get; set; }
        public PlotSet[] PlotSets { get; set; }

        public GraphSet()
        {
            Init();
        }

        /// <summary>
        /// Restores the defaults in place, keeping the arrays callers already hold.
        /// </summary>
        public void Init()
        {
            XAxisColor = Color.Black;
            if (YAxesColor == null || YAxesColor.Length != 4)
                YAxesColor = new Color[4];
            YAxesColor[0] = Color.Black;
            YAxesColor[1] = Color.Blue;
            YAxesColor[2] = Color.Red;
            YAxesColor[3] = Color.Green;
            MajorGridColor = Color.LightGray;
            MinorGridColor = Color.Gainsboro;
            PlotAreaColor = Color.White;
            if (PlotSets == null || PlotSets.Length != PlotSetCount)
                PlotSets = new PlotSet[PlotSetCount];
            for (int n = 0; n < PlotSetCount; n++)
            {
                if (PlotSets[n] == null)
                    PlotSets[n] = new PlotSet();
                PlotSets[n].LineColor = _Palette[n % 10];
                PlotSets[n].LineStyle = eLineStyle.Solid;
                PlotSets[n].LineWidth = 1;
                PlotSets[n].PointStyle = ePointStyle.SolidCircle;
            }
        }
    }
}
