using System.Collections.Generic;
using C1.Win.C1FlexGrid;

namespace DataManager.Util
{
    /// <summary>
    /// One file of a split job: its grid row (which holds the result path) and the cycle choice.
    /// </summary>
    public class SplitItem
    {
        public string FileName { get; private set; }
        public Row Row { get; private set; }
        public bool All { get; private set; }
        public List<uint> CycleList { get; private set; }
        public bool SaveByCycle { get; private set; }

        public SplitItem(string fileName, Row row, bool all, List<uint> cycleList, bool saveByCycle)
        {
            FileName = fileName;
            Row = row;
            All = all;
            CycleList = cycleList;
            SaveByCycle = saveByCycle;
        }
    }
}
