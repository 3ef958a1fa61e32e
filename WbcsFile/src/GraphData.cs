using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WbcsFile.Data
{
    /// <summary>One plotted point with the cycle and step it belongs to.</summary>
    public class GraphDataFormat
    {
        public uint Cycle { get; set; }
        public uint Step { get; set; }
        public uint TotalStep { get; set; }
        public double XData { get; set; }
        public double YData { get; set; }
        public string XDataStr { get; set; }
        public string YDataStr { get; set; }
        public object XDataObj { get; set; }
        public object YDataObj { get; set; }
    }

    /// <summary>The points of one X/Y series.</summary>
    public class GraphDataList : List<GraphDataFormat>
    {
        public double[] GetXData()
        {
            return this.Select(p => p.XData).ToArray();
        }

        /// <summary>The Y values; a list holds one Y series, so yIndex only names it.</summary>
        public double[] GetYData(int yIndex)
        {
            return this.Select(p => p.YData).ToArray();
        }
    }

    public class GraphDataFormatX
    {
        public uint Cycle { get; set; }
        public uint Step { get; set; }
        public uint TotalStep { get; set; }
        public double Data { get; set; }
        public object DataObj { get; set; }
        public string DataStr { get; set; }
    }

    public class GraphDataFormatY
    {
        public double Data { get; set; }
        public object DataObj { get; set; }
        public string DataStr { get; set; }
        /// <summary>Whether the value is shown in tables.</summary>
        public bool Valid { get; set; }
    }

    public class GraphDataX
    {
        public GraphDataX(string axisName)
        {
            AxisName = axisName;
        }

        public string AxisName { get; set; }
        public List<GraphDataFormatX> DataList { get; } = new List<GraphDataFormatX>();
    }

    public class GraphDataY
    {
        public GraphDataY(string axisName)
        {
            AxisName = axisName;
        }

        public string AxisName { get; set; }
        public List<GraphDataFormatY> DataList { get; } = new List<GraphDataFormatY>();
    }

    /// <summary>One X axis and its Y axes, filled in step: entry i of each list belongs to the same record.</summary>
    public class GraphDataXY
    {
        public GraphDataX DataX { get; set; }
        public List<GraphDataY> DataYList { get; } = new List<GraphDataY>();

        /// <summary>Pairs each X entry with the same entry of Y axis yIndex.</summary>
        public GraphDataList GetGraphDataList(int yIndex)
        {
            var list = new GraphDataList();
            var ys = DataYList[yIndex].DataList;
            for (int i = 0; i < DataX.DataList.Count && i < ys.Count; i++)
            {
                var x = DataX.DataList[i];
                list.Add(new GraphDataFormat
                {
                    Cycle = x.Cycle, Step = x.Step, TotalStep = x.TotalStep, XData = x.Data, XDataStr = x.DataStr, XDataObj = x.DataObj,
                    YData = ys[i].Data, YDataStr = ys[i].DataStr, YDataObj = ys[i].DataObj
                });
            }
            return list;
        }
    }

    public static class ConvGraphData
    {
        /// <summary>Points grouped by cycle: keys are the cycles (uint, ascending), values GraphDataLists.</summary>
        public static SortedList GetDataByCycle(GraphDataList list)
        {
            var sl = new SortedList();
            foreach (var p in list)
            {
                if (!sl.ContainsKey(p.Cycle))
                    sl.Add(p.Cycle, new GraphDataList());
                ((GraphDataList)sl[p.Cycle]).Add(p);
            }
            return sl;
        }

        /// <summary>Runs of consecutive points with the same TotalStep; each run has at least one point.</summary>
        public static List<GraphDataList> GetDataByStepII(GraphDataList list)
        {
            var runs = new List<GraphDataList>();
            foreach (var p in list)
            {
                if (runs.Count == 0 || runs[runs.Count - 1][0].TotalStep != p.TotalStep)
                    runs.Add(new GraphDataList());
                runs[runs.Count - 1].Add(p);
            }
            return runs;
        }
    }
}
