using System;
using System.Collections.Generic;

namespace DataManager.CommClass
{
    /// <summary>
    /// Which records MakeGraphData keeps. TimeType names the time the StartTime..EndTime window
    /// applies to ("Test time", "Cycle time", "Step time"). The default keeps every record.
    /// </summary>
    public class DataFilter
    {
        private List<uint> _CycNoList = new List<uint>();
        private List<uint> _StepNoList = new List<uint>();

        public bool ViewRest { get; set; }
        public bool TimeEnable { get; set; }
        public string TimeType { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public bool CycNoEnable { get; set; }
        public bool StepNoEnable { get; set; }

        public DataFilter()
        {
            ViewRest = true;
        }

        public List<uint> GetCycNoList()
        {
            return _CycNoList;
        }

        public List<uint> GetStepNoList()
        {
            return _StepNoList;
        }
    }
}
