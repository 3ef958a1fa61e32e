using System;
using System.Collections.Generic;

namespace SubForms.GraphUtil
{
  /// <summary>
  /// How RemakeGraphDataList reshapes a series: as is, broken at cycle or step changes, or reduced
  /// to the last sample of each step.
  /// </summary>
  public enum E_AXIS_TYPE
  {
    NONE_AXIS = 0,
    CYCLE_AXIS = 1,
    STEP_AXIS = 2,
    LASTSTEP_AXIS = 3,
  }

  /// <summary>
  /// Which records MakeGraphData keeps. The default keeps every record.
  /// </summary>
  public class DataFilter
  {
    private List<uint> _CycNoList = new List<uint>();
    private List<uint> _StepNoList = new List<uint>();

    public bool ViewRest { get; set; } = true;
    public bool TimeEnable { get; set; }
    public string TimeType { get; set; }
    public TimeSpan StartTime { get; set; }
    public TimeSpan EndTime { get; set; }
    public bool CycNoEnable { get; set; }
    public bool StepNoEnable { get; set; }

    public List<uint> GetCycNoList() { return _CycNoList; }
    public List<uint> GetStepNoList() { return _StepNoList; }
  }
}
