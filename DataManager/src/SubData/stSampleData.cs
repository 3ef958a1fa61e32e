using System.Runtime.InteropServices;
using WbcsFile.Data;

namespace DataManager.SubData
{
    /// <summary>
    /// One sample of the tester's real-time graph file CH### (SIStatic.GetChGraphFile names it):
    /// the file is these records back to back, with no header. Times are 100-ns ticks.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stSampleData
    {
        public int Channel;
        public long TickCount;
        public long StepTickCount;
        public long CycleTickCount;
        public int StepIndex;
        public int TotalStep;
        public int CycleIndex;
        public DataFile.eDevRunStatus RunStatus;
        public DataFile.eRunningStatus RunningStatus;
        public DataFile.eCellStatus CellStatus;
        public int IRangeIndex;
        public double Voltage;
        public double Current;
        public double ChargeQ;
        public double DischargeQ;
        public double ChargeE;
        public double DischargeE;
        public double AuxVolt;
        public double Temperature;
        public double OCP;
    }

    /// <summary>
    /// The older layout of the same record: the analog values are single precision.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stSampleDataOld
    {
        public int Channel;
        public long TickCount;
        public long StepTickCount;
        public long CycleTickCount;
        public int StepIndex;
        public int TotalStep;
        public int CycleIndex;
        public DataFile.eDevRunStatus RunStatus;
        public DataFile.eRunningStatus RunningStatus;
        public DataFile.eCellStatus CellStatus;
        public int IRangeIndex;
        public float Voltage;
        public float Current;
        public float ChargeQ;
        public float DischargeQ;
        public float ChargeE;
        public float DischargeE;
        public float AuxVolt;
        public float Temperature;
        public float OCP;
    }
}
