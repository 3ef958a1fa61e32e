/*
 * Writes .wrd files, whose header carries a sequence set, and .rfd files through DataFileWriter,
 * then reads them with DataFileReader. One test walks ReadDatas over two charge and discharge
 * cycles and checks the row and cycle statistics the reader derives. Others check which fields
 * each file version keeps, the capacities integrated from RFD records, and reading past damaged
 * records. Temp and WriteWrd are also used by the SM tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WbcsFile.Data;
using WbcsFile.Sequence;
using Xunit;

namespace Program.Tests.DataFiles
{
    public class WrdFileTests
    {
        internal static string Temp(string ext)
        {
            // A GUID in "N" form gives a unique file name with no hyphens.
            return Path.Combine(Path.GetTempPath(), "wbcsfile_" + Guid.NewGuid().ToString("N") + ext);
        }

        // Two cycles of charge then discharge: { cycle, step, hours, I, V, ChargeQ, DischargeQ, ChargeE, DischargeE }.
        static readonly double[][] Rows =
        {
            new[] { 0, 0, 0.5, 1, 3.6, 0.5, 0, 1.8, 0 }, new[] { 0, 0, 1.0, 1, 4.0, 1.0, 0, 3.7, 0 },
            new[] { 0, 1, 1.5, -1, 3.8, 1.0, 0.5, 3.7, 1.9 }, new[] { 0, 1, 2.0, -1, 3.4, 1.0, 0.9, 3.7, 3.4 },
            new[] { 1, 0, 2.5, 1, 3.6, 0.5, 0, 1.8, 0 }, new[] { 1, 0, 3.0, 1, 4.0, 0.8, 0, 3.0, 0 },
            new[] { 1, 1, 3.5, -1, 3.8, 0.8, 0.4, 3.0, 1.5 }, new[] { 1, 1, 4.0, -1, 3.4, 0.8, 0.6, 3.0, 2.2 },
        };

        /// <summary>
        /// Builds one raw sample from a row. Each cycle lasts 2 h, so CycleTime subtracts 2 h per
        /// earlier cycle. TotalStep counts steps across cycles, e.g. cycle 1 step 1 gives 2·1 + 1 =
        /// 3. Positive current marks Charge, otherwise Discharge.
        /// </summary>
        static UnitRawData Raw(double[] r, int index)
        {
            var u = new UnitRawData
            {
                Index = index, CycleIndex = (int)r[0], StepIndex = (int)r[1], TestTime = TimeSpan.FromHours(r[2]),
                CycleTime = TimeSpan.FromHours(r[2] - 2 * r[0]), Current = r[3], Voltage = r[4], ChargeQ = r[5], DischargeQ = r[6],
                ChargeE = r[7], DischargeE = r[8], Temperature = 25, Auxiliary = 1.5, TotalStep = (int)(2 * r[0] + r[1]), IRangeString = "10A",
                CellStatus = r[3] > 0 ? DataFile.eCellStatus.Charge : DataFile.eCellStatus.Discharge,
                WriteTime = new DateTime(2024, 1, 1).AddHours(r[2])
            };
            u.Auxs[0] = 1.5;
            u.Auxs[1] = 2.5;
            return u;
        }

        internal static string WriteWrd(string version, IEnumerable<UnitRawData> rows)
        {
            string file = Temp(".wrd");
            var w = new DataFileWriter(0, DataFileReader.eFileType.NORMAL);
            Assert.True(w.Create(file));
            var seq = new SeqDataSet("test.sch", null);
            seq.SeqDataList.Add(new SeqData { Report = new TestReport { Name = "cell", CellCapacity = 1.2, CellWeight = 2 } });
            w.DataHeaderValues = new DataHeaderValues { SIFVersion = version, StartTime = new DateTime(2024, 1, 1), seqDataSet = seq };
            Assert.True(w.WriteHeader());
            foreach (var u in rows)
                w.WriteData(u);
            w.Close();
            return file;
        }

        [Fact]
        public void TwoCyclesGiveGeneralRowsAndCycleStatistics()
        {
            string file = WriteWrd("", Rows.Select(Raw));
            var r = new DataFileReader();
            Assert.True(r.Open(file));
            Assert.Equal("1.4.0.0", r.Version);
            Assert.Equal(8, r.DataHeaderValues.DataCount);
            // EndTime equals the last row's WriteTime, 4 h after the start.
            Assert.Equal(new DateTime(2024, 1, 1).AddHours(4), r.DataHeaderValues.EndTime);
            Assert.Equal("cell", r.DataHeaderValues.seqDataSet.SeqDataList.First().Report.Name);

            var gens = new List<UnitReportGeneralData>();
            var cycles = new List<UnitReportCycleData>();
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            int ret, calls = 0;
            do
            {
                // c comes back non-null on only two of the calls, once for each finished cycle.
                ret = r.ReadDatas(ref g, ref c, true);
                calls++;
                if (g != null) gens.Add(g);
                if (c != null) cycles.Add(c);
                if (calls == 5) Assert.Equal(0, c.CycleNo); // the first cycle ends with the next cycle's first sample
            } while (ret != -1);
            r.Close();
            File.Delete(file);

            // Eight samples take nine calls, the last one returning -1.
            Assert.Equal(9, calls);
            Assert.Equal(8, gens.Count);
            Assert.Equal(TimeSpan.FromHours(1.5), gens[2].TestTime);
            // Load is voltage times current, 3.8 × −1. DchgPwr is its size.
            Assert.Equal(-3.8, gens[2].Load, 9);
            Assert.Equal(3.8, gens[2].DchgPwr, 9);
            // StepAbsQ 0.5 is the charge moved since the discharge step began.
            Assert.Equal(0.5, gens[2].StepAbsQ, 9);   // 1.0 + 0.5 less the 1.0 at the step start
            Assert.Equal(0.9, gens[3].AbsQ, 9);
            // AccQ is ChargeQ minus DischargeQ: 1.0 − 0.9 = 0.1.
            Assert.Equal(0.1, gens[3].AccQ, 9);
            Assert.Equal(0.6, gens[4].AccQ, 9);       // 0.1 from cycle 1 plus 0.5
            Assert.Equal(2.4, gens[4].AccAbsQ, 9);    // 1.9 + 0.5
            // AccWh adds cycle 0's net energy, 3.7 − 3.4 = 0.3, to cycle 1's charge energy so far,
            // 1.8.
            Assert.Equal(0.3 + 1.8, gens[4].AccWh, 9);
            Assert.True(double.IsNaN(gens[4].IR));
            Assert.False(gens[4].Rest);
            Assert.Equal("10A", gens[4].Range);

            Assert.Equal(2, cycles.Count);
            var c0 = cycles[0];
            Assert.Equal(1.0, c0.ChgQ, 9);
            Assert.Equal(0.9, c0.DChgQ, 9);
            Assert.Equal(0.1, c0.AccQ, 9);
            Assert.Equal(0.3, c0.AccEgy, 9);
            // CoulEff is 0.9/1.0 × 100. EgyEff is 3.4/3.7 × 100.
            Assert.Equal(90, c0.CoulEff, 9);
            Assert.Equal(3.4 / 3.7 * 100, c0.EgyEff, 9);
            Assert.Equal(4.0, c0.MaxV, 9);
            Assert.Equal(3.4, c0.MinV, 9);
            // Averages over the cycle's samples: charge (3.6 + 4.0)/2, discharge (3.8 + 3.4)/2,
            // and all four together 3.7.
            Assert.Equal(3.8, c0.ChgVAvg, 9);
            Assert.Equal(3.6, c0.DChgVAvg, 9);
            Assert.Equal(3.7, c0.VAvg, 9);
            Assert.Equal(4.0, c0.ChgLastV, 9);
            Assert.Equal(3.4, c0.DChgLastV, 9);
            Assert.Equal(0.5, c0.ChgQs, 9);
            // At |I| = 1 A, the power averages match the voltage averages, 3.8 and 3.6.
            Assert.Equal(3.8, c0.ChgPwr, 9);
            Assert.Equal(3.6, c0.DchgPwr, 9);
            var c1 = cycles[1];
            Assert.Equal(1, c1.CycleNo);
            // Cycle 1 adds its net 0.8 − 0.6 = 0.2 to cycle 0's 0.1.
            Assert.Equal(0.3, c1.AccQ, 9);
            // CoulEff is 0.6/0.8 = 75 %. ChgQ_Q0 compares with cycle 0's charge: 0.8/1.0 = 80 %.
            Assert.Equal(75, c1.CoulEff, 9);
            Assert.Equal(80, c1.ChgQ_Q0, 9);
            Assert.Equal(0.6 / 0.9 * 100, c1.DchgQ_Q0, 9);
            Assert.Equal(0.2, c1.AccQ_Q0, 9);
        }

        [Theory]
        [InlineData("1.1.0.0")]
        [InlineData("1.2.0.0")]
        [InlineData("1.3.0.0")]
        [InlineData("1.4.0.0")]
        public void EachVersionReadsBackWhatItStores(string version)
        {
            // Indexes start at 10 so that a stored index can be told apart from one the reader
            // counts itself.
            var src = Rows.Select((x, i) => Raw(x, i + 10)).ToList();
            string file = WriteWrd(version, src);
            var r = new DataFileReader();
            Assert.True(r.Open(file));
            Assert.Equal(version, r.Version);
            var back = new List<UnitRawData>();
            UnitRawData u = null;
            // ReadBinary returns 0 for each record it reads.
            while (r.ReadBinary(ref u) == 0)
                back.Add(u);
            r.Close();
            File.Delete(file);

            Assert.Equal(8, back.Count);
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal(src[i].TestTime, back[i].TestTime);
                Assert.Equal(src[i].CycleTime, back[i].CycleTime);
                Assert.Equal(src[i].StepIndex, back[i].StepIndex);
                Assert.Equal(src[i].DischargeE, back[i].DischargeE);
                Assert.Equal(1.5, back[i].Auxs[0]);
                // Only 1.2.0.0 stores the index; the others count records from 0.
                Assert.Equal(version == "1.2.0.0" ? i + 10 : i, back[i].Index);
                // Before 1.3.0.0 the step counter is counted by the reader: step or cycle changes from 0.
                Assert.Equal(i / 2, back[i].TotalStep);
                Assert.Equal(version == "1.3.0.0" || version == "1.4.0.0" ? 2.5 : 0, back[i].Auxs[1]);
                Assert.Equal(version == "1.4.0.0" ? "10A" : "None", back[i].IRangeString);
            }
        }

        [Fact]
        public void RfdRecordsReadBackAndIntegrateCapacities()
        {
            // An RFD file is written with empty header values and four result records.
            string file = Temp(".rfd");
            var w = new DataFileWriter(0, DataFileReader.eFileType.RFD);
            w.Create(file);
            w.RfdHeader = new RfdHeader { Values = new DataHeaderValues() };
            w.WriteHeader();
            // 2 A charge for 1 h, then 1 A discharge for 0.5 h, then cycle 1.
            var recs = new[]
            {
                new RfdDataFile.ResultData { cycleno = 0, stepno = 0, timepoint = 0, current = 2, voltage = 3.5 },
                new RfdDataFile.ResultData { cycleno = 0, stepno = 0, timepoint = 3600, current = 2, voltage = 3.9, voltage2 = 0.7 },
                new RfdDataFile.ResultData { cycleno = 0, stepno = 1, timepoint = 5400, current = -1, voltage = 3.7 },
                new RfdDataFile.ResultData { cycleno = 1, stepno = 0, timepoint = 7200, current = 2, voltage = 3.6 },
            };
            foreach (var d in recs)
                w.WriteData(d);
            w.Close();

            var r = new DataFileReader();
            Assert.True(r.Open(file));
            // Written as RFD, the file is reported as RfdFile.
            Assert.Equal(DataFileReader.eFileType.RfdFile, r.FileType);
            var rd = new RfdDataFile.ResultData();
            Assert.True(r.ReadRfdData(ref rd));
            // The second record is the only one with voltage2 set.
            Assert.True(r.ReadRfdData(ref rd));
            Assert.Equal(0.7, rd.voltage2);
            r.Close();

            Assert.True(r.Open(file));
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            var gens = new List<UnitReportGeneralData>();
            // Every call before the -1 adds a row, so gens[i] lines up with recs[i].
            while (r.ReadDatas(ref g, ref c, false) != -1)
                gens.Add(g);
            r.Close();
            File.Delete(file);

            Assert.Equal(2.0, gens[1].ChgQ, 9);          // 2 A over 1 h
            Assert.Equal(2 * 3.9, gens[1].ChgWh, 9);     // segment energy uses its ending voltage
            Assert.Equal(0.5, gens[2].DchgQ, 9);         // sign change: the segment takes the ending current alone
            Assert.Equal(TimeSpan.FromHours(0), gens[2].StepTime);
            Assert.Equal(1, gens[2].TotalStep);
            Assert.Equal(1.0, gens[3].ChgQ, 9);          // a new cycle starts from zero plus its first segment
            Assert.Equal(1.5 + 1.0, gens[3].AccQ, 9);
        }

        [Fact]
        public void DamagedWrdYieldsItsGoodRecordsAndAnErrorList()
        {
            // Six rows in version 1.3.0.0. The header length is found by RecordLength, so each
            // record's offset can be computed.
            string file = WriteWrd("1.3.0.0", Rows.Take(6).Select(Raw));
            long len = new FileInfo(file).Length;
            int rec = RecordLength(file, 6, len);
            long first = len - 6 * rec;
            var bytes = File.ReadAllBytes(file).ToList();
            // Offsets come from the undamaged layout. The flip and the cut come first, and the
            // insertion comes last because it shifts every later byte.
            bytes[(int)(first + 3 * rec + 10)] ^= 0xFF;                          // record 3 damaged
            bytes.RemoveRange(bytes.Count - 5, 5);                              // record 5 cut short
            bytes.InsertRange((int)(first + 2 * rec), new byte[] { 0xA5, 1, 2, 3, 0x5A, 5, 6 }); // garbage before record 2
            File.WriteAllBytes(file, bytes.ToArray());

            var r = new DataFileReader();
            Assert.True(r.Open(file));
            // ReadDatas1 is called until it returns -1. The good records go to UrdbList and the
            // problems to ErrList.
            while (r.ReadDatas1() != -1)
            {
            }
            r.Close();
            File.Delete(file);

            // Records 0, 1, 2 and 4 survive (0.5, 1.0, 1.5 and 2.5 h). Record 2 is still found
            // after the inserted garbage, while records 3 and 5 are lost. Three error entries are
            // expected.
            Assert.Equal(new[] { 0.5, 1.0, 1.5, 2.5 }, r.UrdbList.Select(b => ((UnitRawData)b.RawData).TestTime.TotalHours).ToArray());
            Assert.Equal(3, r.ErrList.Count);
        }

        /// <summary>
        /// Takes every record to have one fixed length. It writes an empty file with the same
        /// header and divides the remaining bytes by the record count.
        /// </summary>
        static int RecordLength(string file, int count, long len)
        {
            // The header ends where an empty file of the same header would end.
            string empty = WriteWrd("1.3.0.0", new UnitRawData[0]);
            long header = new FileInfo(empty).Length;
            File.Delete(empty);
            return (int)((len - header) / count);
        }
    }
}
