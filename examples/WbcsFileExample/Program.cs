/*
 * Writes a synthetic two-cycle test file, reads it back, then runs the reader's recovery scan on a
 * damaged copy. The writer is driven as Create, header values and WriteHeader, the 40 records,
 * then Close. The read loop calls ReadDatas until it returns -1 and prints whichever of the
 * general or cycle objects is non-null after each call. The damaged copy has 50 bytes overwritten
 * mid-file and loses its last 7 bytes before ReadDatas1 runs to the end.
 */
using System;
using System.IO;
using WbcsFile.Data;
using WbcsFile.Sequence;

namespace WbcsFileExample
{
    /// <summary>
    /// Writes a two-cycle charge/discharge .wrd, prints its report rows and cycle statistics, then
    /// damages a copy and prints what the recovery scan finds. Usage: WbcsFileExample.exe [file.wrd]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "example.wrd");
            var w = new DataFileWriter(0, DataFileReader.eFileType.NORMAL);
            w.Create(file);
            var seq = new SeqDataSet("example.sch", null);
            seq.SeqDataList.Add(new SeqData { Report = new TestReport { Name = "example", CellCapacity = 1, CellWeight = 2 } });
            w.DataHeaderValues = new DataHeaderValues { StartTime = DateTime.Now, seqDataSet = seq };
            w.WriteHeader();
            // 1 A charge, then 1 A discharge, 6 minutes a sample, voltage following the charge state.
            for (int cyc = 0, n = 0; cyc < 2; cyc++)
            {
                // Reset per cycle. q is the charge state in Ah. cq and dq add up the charged and
                // discharged capacity, and ce and de the energy, which is in Wh because the
                // current is 1 A.
                double q = 0, cq = 0, dq = 0, ce = 0, de = 0;
                for (int k = 0; k < 20; k++, n++)
                {
                    double i = k < 10 ? 1 : -1, dt = 0.1;
                    q += i * dt;
                    // Worked values: the first sample gives q=0.1 and v=3.46. Ten charge samples
                    // reach q=1.0 and v=4.0. The ten discharge samples bring q back to 0 and v to
                    // 3.4, so each cycle ends with cq = dq = 1.0 Ah.
                    double v = 3.4 + 0.6 * q;
                    if (i > 0) { cq += dt; ce += v * dt; } else { dq += dt; de += v * dt; }
                    w.WriteData(new UnitRawData
                    {
                        Index = n, CycleIndex = cyc, StepIndex = k < 10 ? 0 : 1, TestTime = TimeSpan.FromHours((n + 1) * dt),
                        CycleTime = TimeSpan.FromHours((k + 1) * dt), Current = i, Voltage = v, ChargeQ = cq, DischargeQ = dq,
                        ChargeE = ce, DischargeE = de, CellStatus = i > 0 ? DataFile.eCellStatus.Charge : DataFile.eCellStatus.Discharge
                    });
                }
            }
            w.Close();

            var r = new DataFileReader();
            r.Open(file);
            Console.WriteLine("{0} version {1}, {2} records, {3}", file, r.Version, r.DataHeaderValues.DataCount, r.DataHeaderValues.GetTimeString());
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            int ret;
            do
            {
                ret = r.ReadDatas(ref g, ref c, true);
                if (g != null)
                    Console.WriteLine("  {0} cycle {1} step {2}  V {3:F3}  I {4:F1}  AccQ {5:F2} Ah  |Q| {6:F2} Ah",
                        DataFile.GetTimeSpanString(g.TestTime, 0), g.CycleNo + 1, g.StepNo + 1, g.Voltage, g.Current, g.AccQ, g.AbsQ);
                if (c != null)
                    Console.WriteLine("cycle {0}: Chg {1:F2} Ah, Dchg {2:F2} Ah, C_Eff {3:F1} %, E_Eff {4:F1} %, MaxV {5:F3}, Q/Q1 {6:F1} %",
                        c.CycleNo + 1, c.ChgQ, c.DChgQ, c.CoulEff, c.EgyEff, c.MaxV, c.ChgQ_Q0);
            } while (ret != -1);
            r.Close();

            // Damage: garbage in the middle, and the last record cut short.
            string bad = Path.ChangeExtension(file, ".bad.wrd");
            var bytes = File.ReadAllBytes(file);
            // Writes into 50 bytes starting at the middle of the file. This stays in range only
            // while the file is at least 100 bytes long.
            for (int k = 0; k < 50; k++)
                bytes[bytes.Length / 2 + k] = 0x55;
            Array.Resize(ref bytes, bytes.Length - 7);
            File.WriteAllBytes(bad, bytes);
            r.Open(bad);
            while (r.ReadDatas1() != -1)
            {
            }
            r.Close();
            Console.WriteLine("recovery scan of {0}: {1} records kept", bad, r.UrdbList.Count);
            foreach (var e in r.ErrList)
                Console.WriteLine("  " + e);
        }
    }
}
