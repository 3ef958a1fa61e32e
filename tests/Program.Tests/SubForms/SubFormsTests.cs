/*
 * Tests the graph utility calculations on a small data file. ReadTwoCycles writes eight records
 * (two cycles, each a one-hour charge then a one-hour discharge) and reads them back as objects.
 * GenGeneralData turns those into per-record rows with accumulated charges in coulombs and
 * energies in Wh, either by integrating or, in the _II form, from stored totals. GenCycleData
 * builds per-cycle rows with capacities, efficiencies and ratios to the first cycle. MakeGraphData
 * turns general rows into a plot series that breaks with a NaN point where the cycle changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonLib;
using SubForms.GraphUtil;
using WbcsFile.Data;
using Xunit;

namespace Program.Tests.SubForms
{
    public class SubFormsTests
    {
        // Two cycles: 1 A charge for 1 h, then discharge for 1 h at 1 A (cycle 0) or 0.8 A
        // (cycle 1); each step has a sample at its start and at its end. Written with WbcsFile and
        // read back.
        static List<object> ReadTwoCycles()
        {
            string file = Path.Combine(Path.GetTempPath(), "subforms_" + Guid.NewGuid().ToString("N") + ".wrd");
            var writer = new DataFileWriter(0, DataFileReader.eFileType.NORMAL);
            writer.Create(file);
            writer.DataHeaderValues = new DataHeaderValues();
            writer.WriteHeader();
            // The four samples of a cycle fall at 0 h and 1 h (charge step) and at 1 h and 2 h
            // (discharge step), with one voltage each.
            double[] hours = { 0, 1, 1, 2 }, volts = { 3.5, 3.9, 3.8, 3.4 };
            for (int c = 0; c < 2; c++)
                for (int i = 0; i < 4; i++)
                {
                    // The first two samples of each cycle charge at +1 A; the last two discharge
                    // at -1 A in cycle 0 and -0.8 A in cycle 1.
                    double current = i < 2 ? 1.0 : (c == 0 ? -1.0 : -0.8);
                    writer.WriteData(new UnitRawData
                    {
                        Index = c * 4 + i, CycleIndex = c, StepIndex = i / 2, TotalStep = c * 2 + i / 2,
                        CycleTime = TimeSpan.FromHours(hours[i]), TestTime = TimeSpan.FromHours(2 * c + hours[i]),
                        StepTime = TimeSpan.FromHours(i % 2), Current = current, Voltage = volts[i],
                        CellStatus = current > 0 ? DataFile.eCellStatus.Charge : DataFile.eCellStatus.Discharge,
                    });
                }
            writer.Close();

            var list = new List<object>();
            var reader = new DataFileReader();
            Assert.True(reader.Open(file));
            object raw;
            while ((raw = reader.ReadRawDatas()) != null)
                list.Add(raw);
            reader.Close();
            // The file is deleted once read, since the records now live in the list.
            File.Delete(file);
            Assert.Equal(8, list.Count);
            return list;
        }

        [Fact]
        public void GeneralRowsIntegrateByCycleFilterAfterAccumulatingAndScaleToCoulombs()
        {
            var rows = GenGeneralData.GetGeneralDataList(ReadTwoCycles(), new List<uint> { 1 }, true);

            // Only cycle 1 is kept, but its accumulated Q still holds cycle 0's net 0 Ah.
            Assert.Equal(4, rows.Count);
            Assert.All(rows, r => Assert.Equal(1, r.CycleNo));
            var last = rows[3];
            // 1 A for 1 h is 1 Ah, or 3600 C.
            Assert.Equal(1.0 * 3600, last.ChgQ, 6);
            Assert.Equal(0.8 * 3600, last.DchgQ, 6);
            // AccQ is cycle 0's net 0 Ah plus 1 - 0.8 = 0.2 Ah.
            Assert.Equal(0.2 * 3600, last.AccQ, 6);
            Assert.Equal(3.8 * 3600, last.AccAbsQ, 6);   // 2.0 Ah + 1.8 Ah
            Assert.Equal(0.8 * 3600, last.AbsQ, 6);
            // Energies stay in Wh: 1 A * 3.9 V * 1 h charged, 0.8 A * 3.4 V * 1 h discharged.
            Assert.Equal(3.9, last.ChgWh, 6);
            // 0.8 A times 3.4 V for 1 h gives 2.72 Wh.
            Assert.Equal(2.72, last.DchgWh, 6);
            Assert.Equal(2.72, last.DchgPwr, 6);
        }

        [Fact]
        public void RowsFromStoredTotalsReportDischargePowerPositive()
        {
            var last = GenGeneralData.GetGeneralDataList_II(ReadTwoCycles()).Last();
            // The discharge current is stored as -0.8 A, yet the power comes out positive: 0.8 *
            // 3.4 = 2.72.
            Assert.Equal(0.8 * 3.4, last.DchgPwr, 6);
        }

        [Fact]
        public void CycleRowsGiveCapacityEfficiencyAndRatioToTheFirstCycle()
        {
            // The 0.01 is the divisor behind ChgQs, as the check below shows.
            var rows = GenCycleData.GetCycleDataList(ReadTwoCycles(), 0.01);

            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { 1.0, 1.0 }, rows.Select(r => Math.Round(r.ChgQ, 6)));
            Assert.Equal(new[] { 1.0, 0.8 }, rows.Select(r => Math.Round(r.DChgQ, 6)));
            // Coulombic efficiency is discharge over charge in percent: 1 / 1 gives 100 and 0.8 /
            // 1 gives 80.
            Assert.Equal(new[] { 100.0, 80.0 }, rows.Select(r => Math.Round(r.CoulEff, 6)));
            // The first cycle is its own reference: 100 % and AccQ-Q1 = 0.
            Assert.Equal(new[] { 100.0, 100.0 }, rows.Select(r => Math.Round(r.ChgQ_Q0, 6)));
            Assert.Equal(new[] { 100.0, 80.0 }, rows.Select(r => Math.Round(r.DchgQ_Q0, 6)));
            Assert.Equal(new[] { 0.0, 0.2 }, rows.Select(r => Math.Round(r.AccQ_Q0, 6)));
            Assert.Equal(100.0, rows[0].ChgQs, 6);   // 1 Ah / 0.01 g
            // Energy efficiency for cycle 0 uses the discharge and charge voltages at equal
            // current and time: 3.4 / 3.9 * 100.
            Assert.Equal(3.4 / 3.9 * 100.0, rows[0].EgyEff, 6);
        }

        [Fact]
        public void GraphSeriesBreaksAtCycleChangesAndScalesPlotAndTextAlike()
        {
            var mgd = new MakeGraphData(DataFile.eDataFormat.Defalt, "Cycle time", new[] { "Eref", "None", "|Q|" }, null, 1d, 0.5);
            foreach (var row in GenGeneralData.GetGeneralDataList(ReadTwoCycles()))
                mgd.Add(row);
            mgd.DataFinalize();

            // DataYList index 1 is "|Q|": the "None" entry was dropped.
            GraphDataList series = mgd.RemakeGraphDataList(1);
            // The nine points are the eight records plus one break point inserted between the
            // cycles.
            Assert.Equal(9, series.Count);
            Assert.True(double.IsNaN(series[4].XData));
            // |Q| starts from 0 at each step. Cycle 1's discharge ends at 1.6 against cycle 0's
            // 2.0, the same 0.8 ratio as the currents; the 0 at index 4 belongs to the break
            // point.
            Assert.Equal(new[] { 0.0, 2.0, 0.0, 2.0, 0.0, 0.0, 2.0, 0.0, 1.6 }, series.Select(p => Math.Round(p.YData, 6)));
            // X is cycle time in seconds, so the end of the first hour is 3600.
            Assert.Equal(3600.0, series[1].XData, 6);
            // The text form matches the plotted value of 2.0, so the same scaling reaches both.
            Assert.Equal(CoTypeString.DoubleToString(2.0, 4), series[1].YDataStr);
        }
    }
}
