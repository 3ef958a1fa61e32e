using System;
using System.Windows.Forms;
using DataManager.CommClass;

namespace DataManager
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        /// <summary>
        /// Creates the settings the tools share (kept in memory only) and the main window that
        /// hands them over.
        /// </summary>
        public static MainForm CreateMainForm()
        {
            return new MainForm(new GraphSet(), new GraphSetEx(1), new GraphSetEx(2), new ExtAppProc());
        }
    }
}
