namespace DataManager
{
    using C1.C1Excel;
    using C1.Win.C1FlexGrid;
    using DocumentFormat.OpenXml.Packaging;
    using NationalInstruments.UI;
    using System;
    using System.Windows.Forms;

    public partial class CycleGraphForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// String array of X axes names.
        /// </summary>
        public static string[] XAxesString = new string[] { "Cycle No.", "Ch Q", "Dch Q", "Ch P", "Dch P", "Accumulate Q", "Coulomb Eff.",
                                                             "Ch Wh", "Dch Wh", "Accumulate Wh", "Energy Eff.", "Min V", "Max V",
                                                             "Ch Vavg", "Dch Vavg", "Vavg", "Ch Q/Q1", "Dch Q/Q1", "Ch Q/NQ", "Dch Q/NQ" };

        /// <summary>
        /// String array of Y1 axes names.
        /// </summary>
        public static string[] Y1AxesString = new string[] { "Ch Q", "Dch Q", "Ch P", "Dch P", "Accumulate Q", "Coulomb Eff.",
                                                             "Ch Wh", "Dch Wh", "Accumulate Wh", "Energy Eff.", "Min V", "Max V",
                                                             "Ch Vavg", "Dch Vavg", "Vavg", "Ch Q/Q1", "Dch Q/Q1", "Ch Q/NQ", "Dch Q/NQ", "Log(CycleN)" };

        /// <summary>
        /// String array of Y Other axes names.
        /// </summary>
        public static string[] YOtherAxesString = new string[] { "None", "Ch Q", "Dch Q", "Ch P", "Dch P", "Accumulate Q", "Coulomb Eff.",
                                                                 "Ch Wh", "Dch Wh", "Accumulate Wh", "Energy Eff.", "Min V", "Max V",
                                                                 "Ch Vavg", "Dch Vavg", "Vavg", "Ch Q/Q1", "Dch Q/Q1", "Ch Q/NQ", "Dch Q/NQ", "Log(CycleN)" };
    }
}
