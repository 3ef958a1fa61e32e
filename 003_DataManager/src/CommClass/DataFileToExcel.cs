using System;

namespace DataManager.CommClass
{
    /// <summary>
    /// The .xlsx writer of the export tools. Its report kinds are here; the writer itself comes
    /// with the tools that call it.
    /// </summary>
    public class DataFileToExcel
    {
        public enum eDataType
        {
            GENERAL = 0, CYCLE = 1, EIS = 2
        }
    }
}
