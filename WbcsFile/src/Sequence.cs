using System;
using System.Collections.Generic;
using WbcsFile.Data;
using WbcsFile.Sequence.Schedule;

namespace WbcsFile.Sequence
{
    /// <summary>The test sequence of a data file: the schedule file name and one entry per sequence.</summary>
    [Serializable]
    public class SeqDataSet
    {
        /// <summary>With a schedule, the list starts with one entry holding it and an empty report.</summary>
        public SeqDataSet(string fileName, SchData schData)
        {
            FileName = fileName ?? string.Empty;
            SeqDataList = new List<SeqData>();
            if (schData != null)
                SeqDataList.Add(new SeqData { SchData = schData, Report = new TestReport() });
        }

        public string FileName { get; set; }
        public List<SeqData> SeqDataList { get; set; }
    }

    [Serializable]
    public class SeqData
    {
        public TestReport Report { get; set; }
        /// <summary>May be null.</summary>
        public SchData SchData { get; set; }
    }

    /// <summary>The tester's report of a sequence: name, product, memo and the cell's nominal values.</summary>
    [Serializable]
    public class TestReport
    {
        public string Name { get; set; } = string.Empty;
        public string ProductInfo { get; set; } = string.Empty;
        public string Memo { get; set; } = string.Empty;
        /// <summary>Nominal capacity, Ah.</summary>
        public double CellCapacity { get; set; }
        /// <summary>Active mass, g.</summary>
        public double CellWeight { get; set; }
        public double ElectrodeArea { get; set; }
    }
}

namespace WbcsFile.Sequence.Schedule
{
    [Serializable]
    public class SchData
    {
        public List<SchStep> SchStepList { get; set; } = new List<SchStep>();
    }

    /// <summary>
    /// One schedule step: control mode and set-point. IrPoints > 0 marks an IR step whose first
    /// IrPoints samples give the IR from voltage pairs divided by CtrlValue (the pulse current).
    /// </summary>
    [Serializable]
    public class SchStep
    {
        public DataFile.eRunningStatus CtrlStatus { get; set; }
        public double CtrlValue { get; set; }
        public int IrPoints { get; set; }
    }
}

// Namespaces the callers import without using a type from them.
namespace WbcsFile { public static class Anchor { } }
namespace WbcsFile.Statistics { public static class Anchor { } }
namespace WbcsFile.Results { public static class Anchor { } }
namespace WbcsFile.FileManage { public static class Anchor { } }
namespace WbcsFile.DateStruct { public static class Anchor { } }
namespace WbcsFile.FileIO.V3 { public static class Anchor { } }
namespace WbcsFile.Func.ProgFilePath { public static class Anchor { } }
namespace WbcsFile.Sequence.Instruction { public static class Anchor { } }
namespace WbcsFile.Data.MSData { public static class Anchor { } }
