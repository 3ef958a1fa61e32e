using System;
using System.IO;
using System.Windows.Forms;
using DataManager.CommClass;
using WbcsData;

namespace DataManager
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono ends the program on an exception in an event handler, where .NET offers to go on.
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, MainForm.AppCaption);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// Creates the settings the tools share (kept in memory only) and the main window that
        /// hands them over.
        /// </summary>
        public static MainForm CreateMainForm()
        {
            DataConvSet dataConvSet = new DataConvSet();
            GblSet._dataConvSet = dataConvSet;
            return new MainForm(dataConvSet, new GraphSet(), new GraphSetEx(1), new GraphSetEx(2), CreateExtAppProc());
        }

        /// <summary>
        /// WELNOVAN.exe sits beside this program. The IVMan tools are found only when IVMan is
        /// installed; otherwise they stay null and their buttons disabled.
        /// </summary>
        private static ExtAppProc CreateExtAppProc()
        {
            ExtAppProc ext = new ExtAppProc();
            ext.WelnoVan = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WELNOVAN.exe");
            string ivman = SIStatic.GetIVManPath();
            if (!string.IsNullOrEmpty(ivman))
            {
                ext.IVMan = Path.Combine(ivman, "IVMan.exe");
                ext.IVManPA = Path.Combine(ivman, "IVManPA.exe");
                ext.IVManTA = Path.Combine(ivman, "IVManTA.exe");
                ext.IVManEX = Path.Combine(ivman, "IVManEX.exe");
            }
            return ext;
        }
    }
}
