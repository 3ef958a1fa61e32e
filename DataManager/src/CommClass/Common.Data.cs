using System;
using System.IO;
using System.Linq;
using DataManager.Properties;
using WbcsFile.Data;
using WbcsFile.Sequence;

namespace DataManager.CommClass
{
    public static partial class Common
    {
        /// <summary>
        /// Joins a folder and a file name. Returns 0, or Define.ERR_PATHCOMBINE with the reason in
        /// fileName.
        /// </summary>
        public static int PathCombine(string path, string name, out string combined, out string fileName)
        {
            try
            {
                combined = Path.Combine(path, name);
                fileName = Path.GetFileName(combined);
                return Define.NO_ERROR;
            }
            catch (Exception ex)
            {
                combined = string.Empty;
                fileName = ex.Message;
                return Define.ERR_PATHCOMBINE;
            }
        }

        /// <summary>
        /// Makes the folder if it is missing. Returns 0, or Define.ERR_CREATEFOLDER with the reason
        /// in message.
        /// </summary>
        public static int CreateFolder(string path, out string message)
        {
            message = string.Empty;
            try
            {
                Directory.CreateDirectory(path);
                return Define.NO_ERROR;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Define.ERR_CREATEFOLDER;
            }
        }

        /// <summary>
        /// The report title and the ten "  * label : value" lines of a test, as
        /// UnitToExcelDataInfor.GetInforArray writes them. Formats other than the three report
        /// kinds are titled as graph data.
        /// </summary>
        public static string[] CreateInforArray(DataHeaderValues dhv, DataFile.eDataFormat format)
        {
            string title = format == DataFile.eDataFormat.GENERAL ? Resources.General_Data_Report
                : format == DataFile.eDataFormat.CYCLE ? Resources.Cycle_Data_Report
                : format == DataFile.eDataFormat.EIS ? Resources.EIS_Data_Report : Resources.Graph;
            SeqDataSet sds = dhv.seqDataSet;
            SeqData sd = sds.SeqDataList.First();
            TestReport tr = sd.Report;
            return new string[]
            {
                title,
                string.Format("  * {0} : {1}", Resources.Test_Data_File, dhv.FileName),
                string.Format("  * {0} : {1}", Resources.Test_Duration, dhv.GetTimeString()),
                string.Format("  * {0} : {1}", Resources.Test_LastStatus, dhv.GetLastStatusString(true)),
                string.Format("  * {0} : {1}", Resources.Test_PausedTime, dhv.GetPauseTimeString()),
                string.Format("  * {0} : {1}", Resources.Data_Count, dhv.DataCount),
                string.Format("  * {0} : {1}", Resources.Tester, tr.Name),
                string.Format("  * {0} : {1}", Resources.Product_No_d, tr.ProductInfo),
                string.Format("  * {0} : {1}", Resources.Memo, tr.Memo),
                string.Format("  * {0} : {1}", Resources.Schedule_File_Name, sds.FileName),
                string.Format("  * {0} : {1}", Resources.Step_Count, sd.SchData == null ? "0" : sd.SchData.SchStepList.Count.ToString()),
            };
        }
    }
}
