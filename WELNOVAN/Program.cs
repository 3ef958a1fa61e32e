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
            // Mono ends the program on an exception in an event handler, where .NET offers to go on
            // (the 3D windows throw here, having no ActiveX control): show it and go on.
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, Properties.Resources.AppName);
            Application.Run(args.Length > 0 ? new frmDiffAnalysis(args[0]) : new frmDiffAnalysis());
        }
    }
}
