using System;
using System.IO;

namespace DataManager.CommClass
{
    /// <summary>
    /// One row of the export list: the source file, its status and the file it is converted to.
    /// </summary>
    public class ConvFactor
    {
        private static readonly string[] _Suffix = { "_DC", "_CYC", "_EIS" };

        public string SrcFile { get; private set; }
        public string SrcFileName { get; private set; }
        public string DstPath { get; private set; }
        public string DstFile { get; private set; }
        public string DstFileName { get; private set; }
        public string DstFileNameWithoutExt { get; private set; }
        public StatusString Status { get; private set; }

        public ConvFactor(string srcFile, StatusString status)
        {
            SrcFile = srcFile;
            SrcFileName = Path.GetFileName(srcFile);
            Status = status;
        }

        /// <summary>
        /// The result is resultPath\name_DC.ext for general data, _CYC for cycle data and _EIS
        /// for impedance data (dataType 0, 1, 2), where name is the source name without its
        /// extension.
        /// </summary>
        public void SetDstFile(string resultPath, int dataType, string ext)
        {
            DstPath = resultPath;
            DstFileNameWithoutExt = Path.GetFileNameWithoutExtension(SrcFile) + _Suffix[dataType];
            DstFileName = DstFileNameWithoutExt + ext;
            DstFile = Path.Combine(resultPath, DstFileName);
        }
    }
}
