using System;

namespace DataManager.CommClass
{
    /// <summary>
    /// Paths of the analysis programs a graph window can start. A null or missing path leaves
    /// the matching button disabled.
    /// </summary>
    public class ExtAppProc
    {
        public string IVMan { get; set; }
        public string IVManPA { get; set; }
        public string IVManTA { get; set; }
        public string IVManEX { get; set; }
        public string WelnoVan { get; set; }
        public string ZMan { get; set; }
    }
}
