/*
 * Reads every raw record of the file named on the command line into one list, then hands that list
 * to the general-row builder and the cycle-row builder. The general rows are then fed to a
 * graph-data maker. The results print to the console. The exit code is 1 for a missing argument or
 * a file that will not open, and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using SubForms.GraphUtil;
using WbcsFile.Data;

namespace SubFormsExample
{
    /// <summary>
    /// Reads a .wrd through WbcsFile and prints a few general rows, the cycle rows and the
    /// "Eref vs Test time" graph series. Usage: SubFormsExample.exe FILE.wrd (WbcsFileExample
    /// writes one).
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: SubFormsExample FILE.wrd");
                return 1;
            }
            var raw = new List<object>();
            var reader = new DataFileReader();
            if (!reader.Open(args[0]))
            {
                Console.WriteLine("cannot open " + args[0]);
                return 1;
            }
            object rec;
            // A null record ends the loop, and Close follows only after that.
            while ((rec = reader.ReadRawDatas()) != null)
                raw.Add(rec);
            reader.Close();
            Console.WriteLine("{0}: {1} records", args[0], raw.Count);

            var rows = GenGeneralData.GetGeneralDataList(raw);
            Console.WriteLine("\nGeneral rows (first 6 of {0}):", rows.Count);
            Console.WriteLine("  cycle step  test time        I (A)    V (V)  ChgQ (Ah) DchgQ (Ah)  AccQ (Ah)");
            for (int i = 0; i < Math.Min(6, rows.Count); i++)
            {
                var r = rows[i];
                // CycleNo and StepNo are printed plus one, so a stored 0 shows as cycle 1, step 1.
                Console.WriteLine("  {0,5} {1,4}  {2,-14} {3,8:F3} {4,8:F3} {5,10:F4} {6,10:F4} {7,10:F4}",
                    r.CycleNo + 1, r.StepNo + 1, r.TestTime, r.Current, r.Voltage, r.ChgQ, r.DchgQ, r.AccQ);
            }

            Console.WriteLine("\nCycle rows:");
            Console.WriteLine("  cycle  ChgQ (Ah) DchgQ (Ah)  CoulEff %  EgyEff %  DchgQ/Q1 %   MaxV   MinV");
            foreach (var c in GenCycleData.GetCycleDataList(raw, 0))
                Console.WriteLine("  {0,5} {1,10:F4} {2,10:F4} {3,10:F2} {4,9:F2} {5,11:F2} {6,6:F3} {7,6:F3}",
                    c.CycleNo + 1, c.ChgQ, c.DChgQ, c.CoulEff, c.EgyEff, c.DchgQ_Q0, c.MaxV, c.MinV);

            // All rows are added and DataFinalize is called before the columns and points are read
            // back below.
            var mgd = new MakeGraphData(DataFile.eDataFormat.Defalt, "Test time", new[] { "Eref", "None", "None" }, null);
            foreach (var r in rows)
                mgd.Add(r);
            mgd.DataFinalize();
            var legend = new PlotNodeValue("Eref vs Test time", System.Drawing.Color.White, System.Drawing.Color.Red);
            Console.WriteLine("\nGraph series \"{0}\":", legend.Text);
            Console.WriteLine(string.Join(" ", mgd.GetColumns(10)));
            int n = 0;
            foreach (var p in mgd.RemakeGraphDataList(0))
                Console.WriteLine("{0,-10} {1,-10} {2,-10}", ++n, p.XDataStr, p.YDataStr);
            return 0;
        }
    }
}
