using System;

namespace DataManager.CommClass
{
    public enum eCurrentMode
    {
        Normal, Specific, Density, Capacity
    }

    /// <summary>
    /// Time column formats of the EIS graph; the values are the DataConvSet.TimeFormat codes.
    /// </summary>
    public enum eTimeFormat
    {
        hhmmss = 0, Sec = 1, Sec3 = 2
    }

    /// <summary>
    /// The view state of one kind of graph window: 1 is the cycle graph, 2 the EIS graph.
    /// </summary>
    [Serializable]
    public class GraphSetEx
    {
        public eCurrentMode CurrentMode { get; set; }
        public string OpenPath { get; set; }
        public bool ViewCursor { get; set; }
        public bool ViewGrid { get; set; }
        public bool ViewLine { get; set; }
        public bool ViewPoint { get; set; }
        /// <summary>
        /// Axis keys (AxisFormat.Name[0]); a key the window does not know selects its first axis.
        /// </summary>
        public string XAxisFormat { get; set; }
        public string[] YAxesFormat { get; set; }

        public GraphSetEx(int kind)
        {
            CurrentMode = eCurrentMode.Normal;
            OpenPath = string.Empty;
            ViewCursor = false;
            ViewGrid = true;
            ViewLine = true;
            ViewPoint = false;
            if (kind == 2)
            {
                XAxisFormat = "Zreal";
                YAxesFormat = new string[] { "-Zim", "None", "None", "None" };
            }
            else
            {
                XAxisFormat = "Cycle No.";
                YAxesFormat = new string[] { "Dch Q", "None", "None", "None" };
            }
        }
    }
}
