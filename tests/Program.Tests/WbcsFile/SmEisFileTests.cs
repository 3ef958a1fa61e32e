/*
 * Writes SM-format and impedance-format files with DataFileWriter and reads them back with
 * DataFileReader. Reading goes two ways: through the raw native record, and through ReadDatas,
 * which hands back general rows, cycle rows and EIS points through ref parameters. The tests check
 * the header round trip, the native record type chosen by version, the charge integrated between
 * samples, and the impedance quantities derived from Zre and Zim.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WbcsFile.Data;
using WbcsFile.Data.SMData;
using Xunit;

namespace Program.Tests.DataFiles
{
    public class SmEisFileTests
    {
        /// <summary>
        /// Builds a normal record of the given type in which test time and task time are the same
        /// number of seconds.
        /// </summary>
        static stDefTestData1 Normal(int type, double seconds, float volt, float amp)
        {
            var d = new stDefTestData1 { mType = type };
            d.mData.mNormal.TestTime = seconds;
            d.mData.mNormal.TaskTime = seconds;
            d.mData.mNormal.Voltage = volt;
            d.mData.mNormal.Ampere = amp;
            return d;
        }

        // All records are written as version 1; the writer stores them in the file's version.
        [Theory]
        [InlineData(DataFileReader.eFileType.SdoFile, "0")]
        [InlineData(DataFileReader.eFileType.SdoFile, "1")]
        [InlineData(DataFileReader.eFileType.SdeFile, "2")]
        [InlineData(DataFileReader.eFileType.SEO, "1")]
        public void SmRecordsAndImpedancePointsReadBack(DataFileReader.eFileType type, string version)
        {
            // Temp comes from WrdFileTests and gives a unique path in the system temp folder.
            string file = WrdFileTests.Temp(".sm");
            var w = new DataFileWriter(0, type);
            w.Create(file);
            // fMid is 1 so that the batch schedule's round trip through the header can be checked
            // on r.BatchSchs.
            var task = new stBatchTask { fInit = 0, fMid = 1, fFinal = 0.5f, SRorAmp = 0.1f };
            w.SmHeader = new SmHeader
            {
                Setting = "EIS 1 Hz", BatchSchs = new[] { new stBatchSch { mTask = new[] { task } } },
                Values = new DataHeaderValues { SIFVersion = version }
            };
            w.WriteHeader();
            var eis = new stDefTestData1 { mType = 1 };
            eis.mData.mEis = new stEisData
            {
                nTaskNo = 1, nFile = 2, TestTime = 5000, FileTime = 30, Frequency = (float)(1 / (2 * Math.PI)), Zre = 3, Zim = -4,
                Vdc = 3.3f, Iac = 0.001f, Eoc = 3.31f
            };
            // Records in order: two normal samples, a type 3 record, the EIS point and a last
            // normal sample. The return codes checked below follow these five, plus a final -1.
            foreach (var d in new object[] { Normal(0, 0, 3.0f, 2), Normal(0, 1800, 3.2f, 2), Normal(3, 1800, 0, 0), eis, Normal(0, 3600, 3.4f, 2) })
                w.WriteData(d);
            w.Close();

            var r = new DataFileReader();
            Assert.True(r.Open(file));
            Assert.Equal(version, r.Version);
            Assert.Equal(type, r.FileType);
            Assert.Equal(1, r.BatchSchs[0].mTask[0].fMid);
            var native = r.ReadRawDatas();
            // The native record type follows the stored version: "0" gives stDefTestData0, "1"
            // gives stDefTestData1, and "2" gives stDefTestData2.
            Assert.Equal(version == "0" ? typeof(stDefTestData0) : version == "1" ? typeof(stDefTestData1) : typeof(stDefTestData2), native.GetType());
            r.Close();

            // Reopening starts reading again from the first record.
            Assert.True(r.Open(file));
            var rets = new List<int>();
            var pos = new List<long>();
            var gens = new List<UnitReportGeneralData>();
            UnitSMEisData point = null;
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            UnitSMEisData e = null;
            do
            {
                // The position before each call is kept so that record lengths can be compared
                // afterwards.
                pos.Add(r.FilePosition);
                rets.Add(r.ReadDatas(ref g, ref c, ref e, false));
                if (g != null) gens.Add(g);
                if (e != null) point = e;
            } while (rets[rets.Count - 1] != -1);
            r.Close();
            File.Delete(file);

            // The type 3 record answers with -2, and the sixth call returns -1 at the end of the
            // file.
            Assert.Equal(new[] { 0, 0, -2, 0, 0, -1 }, rets.ToArray());
            // Fixed-length records: each call starts where the previous record ended.
            Assert.Equal(pos[1] - pos[0], pos[4] - pos[3]);
            // Only three calls leave a general row, matching the three normal samples.
            Assert.Equal(3, gens.Count);
            Assert.Equal(1.0, gens[1].ChgQ, 9);     // 2 A over 0.5 h
            // From 1800 s to 3600 s at 2 A adds another 1.0 Ah, so charge reaches 2.0.
            Assert.Equal(2.0, gens[2].ChgQ, 9);
            Assert.Equal(3.4, gens[2].Voltage, 5);

            Assert.Equal(2, point.FileNo);
            Assert.Equal(1, point.StepNo);
            Assert.Equal(TimeSpan.FromSeconds(30), point.FileTime);
            // |3 − 4j| = 5. The admittance 1/Z = (3 + 4j)/25 gives Yre 0.12 and Yim 0.16.
            Assert.Equal(5, point.Zmag, 5);
            Assert.Equal(Math.Atan2(-4, 3) * 180 / Math.PI, point.ZPhase, 5);
            Assert.Equal(0.12, point.Yre, 5);
            Assert.Equal(0.16, point.Yim, 5);
            Assert.Equal(0.25, point.Cs_RC, 5);      // -1/(w Zim) with w = 1
            // Rp is 1/Yre. Ls is Zim/w = −4 with w = 1. AbsQ is |Zim|/Zre = 4/3.
            Assert.Equal(1 / 0.12, point.Rp_RC, 4);
            Assert.Equal(-4, point.Ls_RL, 5);
            Assert.Equal(4 / 3.0, point.AbsQ_RL, 5);
            Assert.Equal(3.31, point.Eoc, 5);
            Assert.Equal("EIS 1 Hz", point.Setting);
        }

        [Theory]
        [InlineData(DataFileReader.eFileType.WDF, ".wdf")]
        [InlineData(DataFileReader.eFileType.ZSHARP, ".Z#")]
        [InlineData(DataFileReader.eFileType.ZMF, ".zmf")]
        [InlineData(DataFileReader.eFileType.CSV, ".csv")]
        public void ImpedanceFilesCarryPointsAndDcSamples(DataFileReader.eFileType type, string ext)
        {
            string file = WrdFileTests.Temp(ext);
            var w = new DataFileWriter(0, type);
            w.Create(file);
            // All headers are set for every type. After Open, only a WDF file exposes WdfHeader
            // and only a Z# file exposes ZSharpHeader.
            w.DataHeaderBase = new DataHeaderBase { Setting = "10 mV" };
            w.WdfHeader = new WdfHeader { Setting = "10 mV" };
            w.ZSharpHeader = new ZSharpHeader { Setting = "10 mV" };
            w.DataHeaderValues = new DataHeaderValues();
            w.WriteHeader();
            // One DC sample is written first, then one impedance point.
            w.WriteData(new UnitRawData { TestTime = TimeSpan.FromSeconds(10), Voltage = 3.3, Current = 0.5, ChargeQ = 0.001 });
            w.WriteData(new UnitSMEisData
            {
                TestTime = TimeSpan.FromSeconds(20), FileTime = TimeSpan.FromSeconds(5), FileNo = 1, CycleNo = 2, StepNo = 3,
                Frequency = 1000, Zre = 0.05, Zim = -0.02, Vdc = 3.3, Vac = 0.01, Iac = 0.2, Eoc = 3.31, Temperature = 24,
                Aux = new[] { 1.0, 2.0, 3.0 }
            });
            w.Close();

            var r = new DataFileReader();
            Assert.True(r.Open(file));
            Assert.Equal(type, r.FileType);
            Assert.Equal(type == DataFileReader.eFileType.WDF, r.WdfHeader != null);
            Assert.Equal(type == DataFileReader.eFileType.ZSHARP, r.ZSharpHeader != null);
            var gens = new List<UnitReportGeneralData>();
            var points = new List<UnitSMEisData>();
            UnitReportGeneralData g = null;
            UnitReportCycleData c = null;
            UnitSMEisData e = null;
            while (true)
            {
                int ret = r.ReadDatas(ref g, ref c, ref e, true);
                // Results are collected before the -1 check, so nothing filled by the final call
                // is lost.
                if (g != null) gens.Add(g);
                if (e != null) points.Add(e);
                if (ret == -1) break;
            }
            r.Close();
            File.Delete(file);

            // The text file holds impedance points only.
            Assert.Equal(type == DataFileReader.eFileType.CSV ? 0 : 1, gens.Count);
            if (gens.Count > 0)
            {
                // The DC sample's voltage and charge come back unchanged on the general row.
                Assert.Equal(3.3, gens[0].Voltage);
                Assert.Equal(0.001, gens[0].ChgQ);
            }
            var p = Assert.Single(points);
            Assert.Equal(1, p.FileNo);
            Assert.Equal(2, p.CycleNo);
            Assert.Equal(3, p.StepNo);
            Assert.Equal(TimeSpan.FromSeconds(5), p.FileTime);
            // |0.05 − 0.02j| = √(0.0025 + 0.0004) = √0.0029.
            Assert.Equal(Math.Sqrt(0.0029), p.Zmag, 9);
            Assert.Equal(Math.Atan2(-0.02, 0.05) * 180 / Math.PI, p.ZPhase, 9);
            // Cs = −1/(w·Zim) with w = 2π·1000 and Zim = −0.02, giving 1/(2π·1000·0.02).
            Assert.Equal(1 / (2 * Math.PI * 1000 * 0.02), p.Cs_RC, 9);
            Assert.Equal(0.2, p.Iac);
            Assert.Equal(3.0, p.Aux[2]);
            Assert.Equal("10 mV", p.Setting);
        }
    }
}
