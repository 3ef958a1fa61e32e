/*
 * Encodes and decodes the binary data files: WriteHeader writes the magic and a header, and
 * ReadHeader reads the header back once the caller has consumed the magic. Records follow as
 * fixed-length payloads framed by Frame with two sync bytes and a checksum from Check. Each family
 * has its own payload codec: EncodeWrd/DecodeWrd pick their layout by an index into WrdVersions,
 * and the SM families go through SmCodec. PayloadSize gets a record length by encoding a default
 * record, so it tracks the encoders. WriteHeader returns the offset of the count, end-time, status
 * and pause fields, which WritePatch can overwrite later in the same order and width.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WbcsFile.Data.SMData;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;

namespace WbcsFile.Data
{
    /// <summary>
    /// Byte layouts of the binary data files (this library's own; little-endian, BinaryWriter
    /// strings are length-prefixed UTF-8):
    ///   file    = magic (4 ASCII bytes, by family: "WRD " "RFD " "SDO " "SDE " "SEO " "WDF " "Z#  " "ZMF "),
    ///             header, records
    ///   header  = version:string, Model SIFVersion SerialNo OrderNo DeviceType AppVer FirmVer FileName:string,
    ///             UnitCoulomb:bool BaseTick:int32 Format:int32 StartTime:int64 (ticks),
    ///             DataCount:int64 EndTime:int64 LastStatus:int32 PauseTime:int64 (rewritten on Close),
    ///             sequence, Channel:int32 Setting:string, extra bytes (int32 count + bytes = ByteHeader),
    ///             batch schedules (int32 count, each int32 task count + tasks of fInit fMid fFinal SRorAmp:float)
    ///   sequence = present:bool [FileName:string count:int32 entries], entry = hasReport:bool
    ///             [Name ProductInfo Memo:string CellCapacity CellWeight ElectrodeArea:double],
    ///             steps:int32 (-1 = no schedule) of CtrlStatus:int32 CtrlValue:double IrPoints:int32
    ///   record  = 0xA5 0x5A, payload (fixed length per family and version), check:uint16 (rotate-xor of the payload)
    /// Payloads:
    ///   .wrd 1.1.0.0: TestTime StepTime CycleTime:int64 ticks, StepIndex CycleIndex:int32,
    ///        Voltage Current ChargeQ DischargeQ ChargeE DischargeE Auxiliary Temperature:double
    ///        1.2.0.0: Index:int32 first, then as 1.1.0.0
    ///        1.3.0.0: 1.1.0.0, then TotalStep:int32, RunStatus RunningStatus CellStatus IRange:byte, Aux2 Aux3 Ocp:double
    ///        1.4.0.0: 1.3.0.0, then WriteTime:int64 Channel:int32 IRangeString (8 ASCII bytes, 0-padded)
    ///   .rfd 1.0: cycleno stepno:uint32, timepoint (s) voltage current temp voltage2 voltage3:double
    ///   .sdo/.sde/.seo "0"/"1"/"2": the bytes of stDefTestData0/1/2 (sequential, packed)
    ///   .wdf/.Z#/.zmf 1.0: kind:byte (0 DC sample, 1 impedance point), TestTime StepTime CycleTime FileTime:int64,
    ///        CycleNo StepNo FileNo:int32, then 12 doubles: DC Voltage Current Temperature Aux1 Aux2 Aux3
    ///        ChargeQ DischargeQ ChargeE DischargeE Ocp 0; impedance Frequency Zre Zim Vdc Idc Vac Iac Eoc
    ///        Temperature Aux1 Aux2 Aux3
    /// </summary>
    internal static class Codec
    {
        /// <summary>
        /// Indexed by (int)eFileType in WriteHeader, so the order must follow the enum; every entry
        /// is exactly 4 ASCII characters, which keeps the magic at a fixed 4 bytes.
        /// </summary>
        public static readonly string[] Magic = { "WRD ", "RFD ", "SDO ", "SDE ", "SEO ", "WDF ", "Z#  ", "ZMF " };
        /// <summary>
        /// The position here is the ver argument of EncodeWrd/DecodeWrd: 0 is the base layout, 1
        /// adds a leading Index, 2 adds the status block, and 3 adds write time, channel and range
        /// label on top of 2.
        /// </summary>
        public static readonly string[] WrdVersions = { "1.1.0.0", "1.2.0.0", "1.3.0.0", "1.4.0.0" };
        /// <summary>
        /// The position here is the ver passed to SmCodec.Size.
        /// </summary>
        public static readonly string[] SmVersions = { "0", "1", "2" };

        /// <summary>
        /// These three families share SmHeader and the SmCodec payloads.
        /// </summary>
        public static bool IsSm(DataFileReader.eFileType t)
        {
            return t == DataFileReader.eFileType.SM || t == DataFileReader.eFileType.SdeFile || t == DataFileReader.eFileType.SEO;
        }

        /// <summary>Versions a family accepts; the last one is what a writer uses by default.</summary>
        public static string[] Versions(DataFileReader.eFileType t)
        {
            // NORMAL is the .wrd family; every family that is neither .wrd nor SM accepts only
            // "1.0".
            if (t == DataFileReader.eFileType.NORMAL)
                return WrdVersions;
            return IsSm(t) ? SmVersions : new[] { "1.0" };
        }

        /// <summary>
        /// Rotates the 16-bit sum left by one bit, then xors in each byte; an empty range gives 0.
        /// Example: bytes 0x01 0x02 give 0 -&gt; 0x0001, then rotate to 0x0002 and xor 0x02 -&gt;
        /// 0x0000.
        /// </summary>
        public static ushort Check(byte[] b, int off, int len)
        {
            ushort s = 0;
            for (int i = off; i < off + len; i++)
                s = (ushort)(((s << 1) | (s >> 15)) ^ b[i]);
            return s;
        }

        public static byte[] Frame(byte[] payload)
        {
            // Two sync bytes, the payload, then two check bytes: four bytes longer than the
            // payload.
            var b = new byte[payload.Length + 4];
            b[0] = 0xA5;
            b[1] = 0x5A;
            Buffer.BlockCopy(payload, 0, b, 2, payload.Length);
            // The checksum covers only the payload, not the sync bytes, and is stored low byte
            // first.
            ushort c = Check(payload, 0, payload.Length);
            b[b.Length - 2] = (byte)c;
            b[b.Length - 1] = (byte)(c >> 8);
            return b;
        }

        /// <summary>
        /// Runs a writer against a memory stream and returns the bytes it wrote; the Flush comes
        /// before ToArray so every written byte is in the array.
        /// </summary>
        static byte[] Bytes(Action<BinaryWriter> write)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            write(w);
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>Payload length of a family and version index.</summary>
        public static int PayloadSize(DataFileReader.eFileType t, int ver)
        {
            // Every .wrd field has a fixed width, so a default record has the same length as any
            // other. Traced: ver 0 = 3×8 + 2×4 + 8×8 = 96 bytes, ver 1 = 100, ver 2 = 96 + 4 + 4 +
            // 3×8 = 128, ver 3 = 128 + 8 + 4 + 8 = 148.
            if (t == DataFileReader.eFileType.NORMAL)
                return EncodeWrd(new UnitRawData(), ver, 0).Length;
            // Two uint32 and six doubles: 56 bytes.
            if (t == DataFileReader.eFileType.RFD)
                return EncodeRfd(new RfdDataFile.ResultData()).Length;
            if (IsSm(t))
                return SmCodec.Size(ver);
            // Anything that is neither .wrd, .rfd nor SM uses the impedance layout: 1 + 4×8 + 3×4
            // + 12×8 = 141 bytes for both DC and impedance kinds.
            return EncodeImp(new UnitSMEisData()).Length;
        }

        // ---- header ----

        /// <summary>Writes magic and header; returns the offset of the fields rewritten on Close.</summary>
        public static long WriteHeader(BinaryWriter w, DataFileReader.eFileType t, string version, DataHeaderValues v, DataHeaderBase h, byte[] extra)
        {
            // The magic is written as raw bytes with no length prefix, so a reader takes exactly 4
            // bytes before calling ReadHeader.
            w.Write(Encoding.ASCII.GetBytes(Magic[(int)t]));
            w.Write(version);
            // Null strings go out as empty, so they read back as "" rather than null.
            foreach (var s in new[] { v.Model, v.SIFVersion, v.SerialNo, v.OrderNo, v.DeviceType, v.AppVer, v.FirmVer, v.FileName })
                w.Write(s ?? string.Empty);
            w.Write(v.UnitCoulomb);
            w.Write(v.BaseTick);
            w.Write((int)v.Format);
            w.Write(v.StartTime.Ticks);
            // Everything written from here by WritePatch is fixed width (8 + 8 + 4 + 8 = 28
            // bytes), so rewriting it in place never moves the sequence and later header fields.
            long patch = w.BaseStream.Position;
            WritePatch(w, v.DataCount, v.EndTime, v.LastStatus, v.PauseTime);
            WriteSeq(w, v.seqDataSet);
            // Channel -1 and an empty setting stand in when no family header is given.
            w.Write(h == null ? -1 : h.Channel);
            w.Write(h == null ? string.Empty : h.Setting ?? string.Empty);
            w.Write(extra == null ? 0 : extra.Length);
            if (extra != null)
                w.Write(extra);
            // Only SmHeader carries batch schedules; other families write a count of 0, because
            // ReadHeader reads this count for every family.
            var sch = (h as SmHeader)?.BatchSchs ?? new stBatchSch[0];
            w.Write(sch.Length);
            foreach (var s in sch)
            {
                var tasks = s.mTask ?? new stBatchTask[0];
                w.Write(tasks.Length);
                foreach (var k in tasks)
                {
                    w.Write(k.fInit);
                    w.Write(k.fMid);
                    w.Write(k.fFinal);
                    w.Write(k.SRorAmp);
                }
            }
            // The caller seeks back to this offset to rewrite the patch fields.
            return patch;
        }

        public static void WritePatch(BinaryWriter w, long count, DateTime end, DataFile.eDevRunStatus status, TimeSpan pause)
        {
            w.Write(count);
            w.Write(end.Ticks);
            w.Write((int)status);
            w.Write(pause.Ticks);
        }

        /// <summary>Reads the header after the magic. The family header object matches the file type.</summary>
        public static DataHeaderBase ReadHeader(BinaryReader r, DataFileReader.eFileType t, out string version, out byte[] extra)
        {
            // Object-initializer assignments run in textual order, so these reads follow
            // WriteHeader's write order field by field.
            version = r.ReadString();
            var v = new DataHeaderValues
            {
                Model = r.ReadString(), SIFVersion = r.ReadString(), SerialNo = r.ReadString(), OrderNo = r.ReadString(),
                DeviceType = r.ReadString(), AppVer = r.ReadString(), FirmVer = r.ReadString(), FileName = r.ReadString(),
                UnitCoulomb = r.ReadBoolean(), BaseTick = r.ReadInt32(), Format = (DataFile.eFormat)r.ReadInt32(),
                StartTime = new DateTime(r.ReadInt64()), DataCount = r.ReadInt64(), EndTime = new DateTime(r.ReadInt64()),
                LastStatus = (DataFile.eDevRunStatus)r.ReadInt32(), PauseTime = new TimeSpan(r.ReadInt64())
            };
            v.seqDataSet = ReadSeq(r);
            DataHeaderBase h;
            // The header class is chosen by file type; NORMAL and the SM families fall to the
            // default branch, where IsSm separates them.
            switch (t)
            {
                case DataFileReader.eFileType.RFD: h = new RfdHeader(); break;
                case DataFileReader.eFileType.WDF: h = new WdfHeader(); break;
                case DataFileReader.eFileType.ZSHARP: h = new ZSharpHeader(); break;
                default: h = IsSm(t) ? new SmHeader() : new DataHeaderBase(); break;
            }
            h.Values = v;
            h.Channel = r.ReadInt32();
            h.Setting = r.ReadString();
            // The length prefix comes first; a count of 0 gives an empty array, not null.
            extra = r.ReadBytes(r.ReadInt32());
            var sch = new stBatchSch[r.ReadInt32()];
            for (int i = 0; i < sch.Length; i++)
            {
                sch[i].mTask = new stBatchTask[r.ReadInt32()];
                for (int k = 0; k < sch[i].mTask.Length; k++)
                    sch[i].mTask[k] = new stBatchTask { fInit = r.ReadSingle(), fMid = r.ReadSingle(), fFinal = r.ReadSingle(), SRorAmp = r.ReadSingle() };
            }
            // Schedules are read for every family to keep the stream aligned, but they are kept
            // only on an SmHeader.
            if (h is SmHeader)
                ((SmHeader)h).BatchSchs = sch;
            return h;
        }

        /// <summary>
        /// A null set is stored as a single false byte and reads back as null.
        /// </summary>
        static void WriteSeq(BinaryWriter w, SeqDataSet seq)
        {
            w.Write(seq != null);
            if (seq == null)
                return;
            w.Write(seq.FileName ?? string.Empty);
            var list = seq.SeqDataList ?? new List<SeqData>();
            w.Write(list.Count);
            foreach (var sd in list)
            {
                var rep = sd.Report;
                w.Write(rep != null);
                if (rep != null)
                {
                    w.Write(rep.Name ?? string.Empty);
                    w.Write(rep.ProductInfo ?? string.Empty);
                    w.Write(rep.Memo ?? string.Empty);
                    w.Write(rep.CellCapacity);
                    w.Write(rep.CellWeight);
                    w.Write(rep.ElectrodeArea);
                }
                // Missing schedule data is written as -1 so it differs from an empty step list;
                // ReadSeq creates SchData only for a count of 0 or more.
                var steps = sd.SchData?.SchStepList;
                w.Write(steps == null ? -1 : steps.Count);
                foreach (var st in steps ?? new List<SchStep>())
                {
                    w.Write((int)st.CtrlStatus);
                    w.Write(st.CtrlValue);
                    w.Write(st.IrPoints);
                }
            }
        }

        static SeqDataSet ReadSeq(BinaryReader r)
        {
            if (!r.ReadBoolean())
                return null;
            var seq = new SeqDataSet(r.ReadString(), null);
            // A count of zero or less reads no entries.
            for (int n = r.ReadInt32(); n > 0; n--)
            {
                var sd = new SeqData();
                if (r.ReadBoolean())
                    sd.Report = new TestReport
                    {
                        Name = r.ReadString(), ProductInfo = r.ReadString(), Memo = r.ReadString(),
                        CellCapacity = r.ReadDouble(), CellWeight = r.ReadDouble(), ElectrodeArea = r.ReadDouble()
                    };
                int steps = r.ReadInt32();
                // -1 leaves SchData null, matching a sequence that had none when written.
                if (steps >= 0)
                {
                    sd.SchData = new SchData();
                    for (int i = 0; i < steps; i++)
                        sd.SchData.SchStepList.Add(new SchStep { CtrlStatus = (DataFile.eRunningStatus)r.ReadInt32(), CtrlValue = r.ReadDouble(), IrPoints = r.ReadInt32() });
                }
                seq.SeqDataList.Add(sd);
            }
            return seq;
        }

        // ---- .wrd ----

        /// <summary>ver is the index in WrdVersions; index is stored by 1.2.0.0 only.</summary>
        public static byte[] EncodeWrd(UnitRawData d, int ver, int index)
        {
            return Bytes(w =>
            {
                if (ver == 1)
                    w.Write(index);
                w.Write(d.TestTime.Ticks);
                w.Write(d.StepTime.Ticks);
                w.Write(d.CycleTime.Ticks);
                w.Write(d.StepIndex);
                w.Write(d.CycleIndex);
                foreach (double x in new[] { d.Voltage, d.Current, d.ChargeQ, d.DischargeQ, d.ChargeE, d.DischargeE, d.Auxiliary, d.Temperature })
                    w.Write(x);
                if (ver >= 2)
                {
                    w.Write(d.TotalStep);
                    // IRange goes through sbyte so a negative range fits one byte; -1 is stored as
                    // 0xFF, and DecodeWrd casts it back to -1.
                    w.Write(new[] { (byte)d.RunStatus, (byte)d.RunningStatus, (byte)d.CellStatus, (byte)(sbyte)d.IRange });
                    // Aux channels the sample lacks are stored as 0.
                    w.Write(d.Auxs.Length > 1 ? d.Auxs[1] : 0);
                    w.Write(d.Auxs.Length > 2 ? d.Auxs[2] : 0);
                    w.Write(d.Ocp);
                }
                if (ver == 3)
                {
                    w.Write(d.WriteTime.Ticks);
                    w.Write(d.Channel);
                    // The label is always 8 bytes: longer text is cut to 8, shorter text is padded
                    // with zero bytes that DecodeWrd trims off.
                    var label = new byte[8];
                    var s = Encoding.ASCII.GetBytes(d.IRangeString ?? string.Empty);
                    Buffer.BlockCopy(s, 0, label, 0, Math.Min(8, s.Length));
                    w.Write(label);
                }
            });
        }

        /// <summary>Fields a version does not store keep their defaults; the reader fills Index, TotalStep and CellStatus.</summary>
        public static UnitRawData DecodeWrd(byte[] p, int ver)
        {
            // The payload must come from the same version index, or the reads fall out of step
            // with the fields.
            var r = new BinaryReader(new MemoryStream(p));
            var d = new UnitRawData();
            if (ver == 1)
                d.Index = r.ReadInt32();
            d.TestTime = new TimeSpan(r.ReadInt64());
            d.StepTime = new TimeSpan(r.ReadInt64());
            d.CycleTime = new TimeSpan(r.ReadInt64());
            d.StepIndex = r.ReadInt32();
            d.CycleIndex = r.ReadInt32();
            d.Voltage = r.ReadDouble();
            d.Current = r.ReadDouble();
            d.ChargeQ = r.ReadDouble();
            d.DischargeQ = r.ReadDouble();
            d.ChargeE = r.ReadDouble();
            d.DischargeE = r.ReadDouble();
            // The first aux value fills both Auxiliary and Auxs[0].
            d.Auxiliary = d.Auxs[0] = r.ReadDouble();
            d.Temperature = r.ReadDouble();
            if (ver >= 2)
            {
                d.TotalStep = r.ReadInt32();
                d.RunStatus = (DataFile.eDevRunStatus)r.ReadByte();
                d.RunningStatus = (DataFile.eRunningStatus)r.ReadByte();
                d.CellStatus = (DataFile.eCellStatus)r.ReadByte();
                d.IRange = (sbyte)r.ReadByte();
                d.Auxs[1] = r.ReadDouble();
                d.Auxs[2] = r.ReadDouble();
                d.Ocp = r.ReadDouble();
            }
            if (ver == 3)
            {
                d.WriteTime = new DateTime(r.ReadInt64());
                d.Channel = r.ReadInt32();
                d.IRangeString = Encoding.ASCII.GetString(r.ReadBytes(8)).TrimEnd('\0');
            }
            return d;
        }

        // ---- .rfd ----

        public static byte[] EncodeRfd(RfdDataFile.ResultData d)
        {
            return Bytes(w =>
            {
                w.Write(d.cycleno);
                w.Write(d.stepno);
                foreach (double x in new[] { d.timepoint, d.voltage, d.current, d.temp, d.voltage2, d.voltage3 })
                    w.Write(x);
            });
        }

        public static RfdDataFile.ResultData DecodeRfd(byte[] p)
        {
            var r = new BinaryReader(new MemoryStream(p));
            return new RfdDataFile.ResultData
            {
                cycleno = r.ReadUInt32(), stepno = r.ReadUInt32(), timepoint = r.ReadDouble(), voltage = r.ReadDouble(),
                current = r.ReadDouble(), temp = r.ReadDouble(), voltage2 = r.ReadDouble(), voltage3 = r.ReadDouble()
            };
        }

        /// <summary>An .rfd record as a sample; the builder adds times, step counter and capacities.</summary>
        public static UnitRawData FromRfd(RawBuilder b, RfdDataFile.ResultData d)
        {
            // timepoint is in seconds; the rest of the sample comes from the builder.
            var u = b.Next(TimeSpan.FromSeconds(d.timepoint), (int)d.cycleno, (int)d.stepno, d.voltage, d.current);
            u.Temperature = d.temp;
            // voltage2 lands in both Auxiliary and Auxs[0], and voltage3 in Auxs[1].
            u.Auxiliary = u.Auxs[0] = d.voltage2;
            u.Auxs[1] = d.voltage3;
            return u;
        }
    
        // ---- .wdf / .Z# / .zmf ----

        /// <summary>A DC sample (UnitRawData) or an impedance point (UnitSMEisData); null for anything else.</summary>
        public static byte[] EncodeImp(object o)
        {
            var d = o as UnitRawData;
            var e = o as UnitSMEisData;
            if (d == null && e == null)
                return null;
            return Bytes(w =>
            {
                // The kind byte is 1 for an impedance point and 0 for a DC sample.
                w.Write((byte)(e != null ? 1 : 0));
                // A DC sample has no file time or file number, so it stores zero for both, which
                // keeps both kinds at one length.
                foreach (var t in e != null ? new[] { e.TestTime, e.StepTime, e.CycleTime, e.FileTime } : new[] { d.TestTime, d.StepTime, d.CycleTime, TimeSpan.Zero })
                    w.Write(t.Ticks);
                foreach (int n in e != null ? new[] { e.CycleNo, e.StepNo, e.FileNo } : new[] { d.CycleIndex, d.StepIndex, 0 })
                    w.Write(n);
                var x = e != null
                    ? new[] { e.Frequency, e.Zre, e.Zim, e.Vdc, e.Idc, e.Vac, e.Iac, e.Eoc, e.Temperature, e.Aux[0], e.Aux[1], e.Aux[2] }
                    : new[] { d.Voltage, d.Current, d.Temperature, d.Auxs[0], d.Auxs[1], d.Auxs[2], d.ChargeQ, d.DischargeQ, d.ChargeE, d.DischargeE, d.Ocp, 0 };
                foreach (var v in x)
                    w.Write(v);
            });
        }

        public static object DecodeImp(byte[] p, string setting)
        {
            var r = new BinaryReader(new MemoryStream(p));
            // Any kind byte other than 1 decodes as a DC sample.
            bool eis = r.ReadByte() == 1;
            var t = new TimeSpan[4];
            for (int i = 0; i < 4; i++)
                t[i] = new TimeSpan(r.ReadInt64());
            int cyc = r.ReadInt32(), step = r.ReadInt32(), file = r.ReadInt32();
            var x = new double[12];
            for (int i = 0; i < 12; i++)
                x[i] = r.ReadDouble();
            // For a DC sample the file time, file number and twelfth double are read and dropped;
            // Auxiliary mirrors Auxs[0] as in DecodeWrd.
            if (!eis)
                return new UnitRawData
                {
                    TestTime = t[0], StepTime = t[1], CycleTime = t[2], CycleIndex = cyc, StepIndex = step, Voltage = x[0], Current = x[1],
                    Temperature = x[2], Auxiliary = x[3], Auxs = new[] { x[3], x[4], x[5] }, ChargeQ = x[6], DischargeQ = x[7],
                    ChargeE = x[8], DischargeE = x[9], Ocp = x[10]
                };
            var e = new UnitSMEisData
            {
                TestTime = t[0], StepTime = t[1], CycleTime = t[2], FileTime = t[3], CycleNo = cyc, StepNo = step, FileNo = file,
                Frequency = x[0], Zre = x[1], Zim = x[2], Vdc = x[3], Idc = x[4], Vac = x[5], Iac = x[6], Eoc = x[7],
                Temperature = x[8], Aux = new[] { x[9], x[10], x[11] }, Setting = setting
            };
            // Derive runs after every stored field and the setting are assigned.
            e.Derive();
            return e;
        }
    }
}
