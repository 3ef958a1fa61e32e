using System;
using C1.Win.C1FlexGrid;

namespace DataManager.CommClass
{
    /// <summary>
    /// The argument of one EIS graph load worker: the file, its legend node and the axes to read.
    /// </summary>
    public class LoadGraphFactor
    {
        public string File { get; private set; }
        public Node FileNode { get; private set; }
        public string XAxisName { get; private set; }
        public string[] YAxesName { get; private set; }
        public bool Reload { get; private set; }

        public LoadGraphFactor(string file, Node fileNode, string xAxisName, string[] yAxesName, bool reload)
        {
            File = file;
            FileNode = fileNode;
            XAxisName = xAxisName;
            YAxesName = yAxesName;
            Reload = reload;
        }
    }
}
