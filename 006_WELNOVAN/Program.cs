using System;
using System.Windows.Forms;

namespace WELNOVAN
{
    static class Program
    {
        /// <summary>
        /// Starts frmDiffAnalysis; a data file given on the command line is opened at once, as
        /// DataManager's Run WelnoVan does.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 ? new frmDiffAnalysis(args[0]) : new frmDiffAnalysis());
        }
    }
}
