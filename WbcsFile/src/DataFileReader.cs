using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using WbcsFile.Data.SMData;
using WbcsFile.Sequence;

namespace WbcsFile.Data
{
    /// <summary>
    /// Opens a data file of any family (layouts: see Codec and EisCsv) and streams its records:
    /// natively (ReadRawDatas), as report rows (ReadDatas) or as a recovery scan (ReadDatas1).
    /// A damaged record is skipped by searching byte by byte for the next valid one; each defect
    /// is logged in ErrList.
    /// </summary>
    public class DataFileReader
    {
        public enum eFileType
        {
            NORMAL = 0, RFD = 1, SM = 2, SdeFile = 3, SEO = 4, WDF = 5, ZSHARP = 6, ZMF = 7, CSV = 8,
            WrdFile = NORMAL, File = NORMAL, RfdFile = RFD, SdoFile = SM
        }

        readonly bool _UnitC;
        FileStream _fs;
        BinaryReader _br;
        int _ver, _payload, _count, _totalStep = -1;
        UnitRawData _prev;
        RawBuilder _builder;
        ReportMaker _report;
        List<UnitRawData> _cycle = new List<UnitRawData>();
        string _setting = string.Empty;

        /// <summary>unitC (capacities in coulombs) is kept for the callers' exports; reports stay in Ah.</summary>
        public DataFileReader(bool unitC = false)
        {
            _UnitC = unitC;
        }

        public long FileLength { get; private set; }
        public long FilePosition { get { return _fs == null ? 0 : _fs.Position; } }
        public double PercentDouble { get { return FileLength <= 0 ? 0 : Math.Min(100.0, FilePosition * 100.0 / FileLength); } }
        public int Percent { get { return (int)PercentDouble; } }
        public bool IsHeader { get; private set; }
        public string Version { get; private set; } = string.Empty;
        public eFileType FileType { get; private set; }
        /// <summary>Cycle (from 0) of the record last returned by ReadRawDatas.</summary>
        public int CurrCycle { get; private set; }
        public DataHeaderValues DataHeaderValues { get; private set; }
        /// <summary>The family header; RfdHeader, SmHeader, WdfHeader and ZSharpHeader are the same object for their family, else null.</summary>
        public DataHeaderBase DataHeaderBase { get; private set; }
        public RfdHeader RfdHeader { get { return DataHeaderBase as RfdHeader; } }
        public SmHeader SmHeader { get { return DataHeaderBase as SmHeader; } }
        public WdfHeader WdfHeader { get { return DataHeaderBase as WdfHeader; } }
        public ZSharpHeader ZSharpHeader { get { return DataHeaderBase as ZSharpHeader; } }
        public byte[] ByteHeader { get; private set; }
        public stBatchSch[] BatchSchs { get { return SmHeader?.BatchSchs; } }
        /// <summary>Step index -> { pulse current (double), sample count (int) } of the schedule's IR steps.</summary>
        public Dictionary<int, object> IrStepDict { get; private set; }
        public List<UnitRawDataBase> UrdbList { get; } = new List<UnitRawDataBase>();
        public List<string> ErrList { get; } = new List<string>();

        public bool Open(string fileName)
        {
            Close();
            try
            {
                _fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                _br = new BinaryReader(_fs);
                FileLength = _fs.Length;
                string version;
                byte[] extra = null;
                if (string.Equals(Path.GetExtension(fileName), ".csv", StringComparison.OrdinalIgnoreCase))
                {
                    FileType = eFileType.CSV;
                    DataHeaderBase = EisCsv.ReadHeader(_fs, fileName);
                    version = "1.0";
                }
                else
                {
                    int t = Array.IndexOf(Codec.Magic, Encoding.ASCII.GetString(_br.ReadBytes(4)));
                    if (t < 0)
                        throw new InvalidDataException("unknown file family");
                    FileType = (eFileType)t;
                    DataHeaderBase = Codec.ReadHeader(_br, FileType, out version, out extra);
                    _ver = Array.IndexOf(Codec.Versions(FileType), version);
                    if (_ver < 0)
                        throw new InvalidDataException("unknown version " + version);
                    _payload = Codec.PayloadSize(FileType, _ver);
                }
                Version = version;
                ByteHeader = extra;
                _setting = DataHeaderBase.Setting ?? string.Empty;
                var dhv = DataHeaderValues = DataHeaderBase.Values;
                dhv.SIFVersion = version;
                if (dhv.seqDataSet == null)
                    dhv.seqDataSet = new SeqDataSet(string.Empty, null);
                if (dhv.seqDataSet.SeqDataList.Count == 0)
                    dhv.seqDataSet.SeqDataList.Add(new SeqData());
                foreach (var sd in dhv.seqDataSet.SeqDataList.Where(s => s.Report == null))
                    sd.Report = new TestReport();
                IrStepDict = new Dictionary<int, object>();
                var steps = dhv.seqDataSet.SeqDataList[0].SchData?.SchStepList;
                for (int i = 0; steps != null && i < steps.Count; i++)
                    if (steps[i].IrPoints > 0)
                        IrStepDict.Add(i, new object[] { steps[i].CtrlValue, steps[i].IrPoints });
                _builder = new RawBuilder();
                _report = new ReportMaker(dhv);
                IsHeader = true;
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>Safe to call at any time, also after a failed Open.</summary>
        public void Close()
        {
            if (_br != null)
                _br.Close();
            _br = null;
            _fs = null;
            _count = 0;
            _totalStep = -1;
            _prev = null;
            _cycle = new List<UnitRawData>();
        }

        /// <summary>
        /// Payload of the next valid record, or null at the end. A record that fails the marker or
        /// check is logged and the search goes on from the next byte.
        /// </summary>
        byte[] NextBlock()
        {
            int size = _payload + 4;
            long start = _fs.Position;
            for (long pos = start; ; pos++)
            {
                _fs.Position = pos;
                byte[] b = _br.ReadBytes(size);
                if (b.Length < size)
                {
                    if (b.Length > 0 || pos > start)
                        ErrList.Add(string.Format("Offset {0}: {1} bytes without a complete record at the end of the file", start, _fs.Length - start));
                    return null;
                }
                if (b[0] == 0xA5 && b[1] == 0x5A && BitConverter.ToUInt16(b, size - 2) == Codec.Check(b, 2, _payload))
                {
                    if (pos > start)
                        ErrList.Add(string.Format("Offset {0}: {1} damaged bytes skipped", start, pos - start));
                    var p = new byte[_payload];
                    Buffer.BlockCopy(b, 2, p, 0, _payload);
                    return p;
                }
            }
        }

        /// <summary>
        /// The next record as stored: UnitRawData (.wrd, and DC samples of .wdf/.Z#/.zmf),
        /// RfdDataFile.ResultData (.rfd), stDefTestData0/1/2 by Version (SM files), UnitSMEisData
        /// (impedance points of .wdf/.Z#/.zmf/.csv). Null at the end.
        /// </summary>
        public object ReadRawDatas()
        {
            if (_fs == null)
                return null;
            while (true)
            {
                object o;
                if (FileType == eFileType.CSV)
                    o = EisCsv.ReadRow(_fs, _setting, ErrList);
                else
                {
                    byte[] p = NextBlock();
                    if (p == null)
                        return null;
                    try
                    {
                        if (FileType == eFileType.NORMAL)
                            o = Codec.DecodeWrd(p, _ver);
                        else if (FileType == eFileType.RFD)
                            o = Codec.DecodeRfd(p);
                        else if (Codec.IsSm(FileType))
                            o = SmCodec.Decode(p, _ver);
                        else
                            o = Codec.DecodeImp(p, _setting);
                    }
                    catch (Exception ex)
                    {
                        ErrList.Add(string.Format("Offset {0}: {1}", _fs.Position - _payload - 4, ex.Message));
                        continue;
                    }
                }
                var u = o as UnitRawData;
                if (u != null)
                {
                    // Fields older versions do not store.
                    if (_ver != 1 || FileType != eFileType.NORMAL)
                        u.Index = _count;
                    if (_prev == null || _prev.CycleIndex != u.CycleIndex || _prev.StepIndex != u.StepIndex)
                        _totalStep++;
                    if (_ver < 2 || FileType != eFileType.NORMAL)
                    {
                        u.TotalStep = _totalStep;
                        u.CellStatus = u.Current == 0 ? DataFile.eCellStatus.idle : (u.Current > 0 ? DataFile.eCellStatus.Charge : DataFile.eCellStatus.Discharge);
                    }
                    _prev = u;
                    CurrCycle = u.CycleIndex;
                }
                else if (o is RfdDataFile.ResultData)
                    CurrCycle = (int)((RfdDataFile.ResultData)o).cycleno;
                else if (o is UnitSMEisData)
                    CurrCycle = ((UnitSMEisData)o).CycleNo;
                else if (o != null)
                    CurrCycle = SmCodec.ToV2(o).mData.mNormal.nCycle;
                _count++;
                return o;
            }
        }

        public bool ReadRfdData(ref RfdDataFile.ResultData data)
        {
            object o = FileType == eFileType.RFD ? ReadRawDatas() : null;
            if (o == null)
                return false;
            data = (RfdDataFile.ResultData)o;
            return true;
        }

        /// <summary>0 when a .wrd record was read into data, 1 at the end.</summary>
        public int ReadBinary(ref UnitRawData data)
        {
            var u = FileType == eFileType.NORMAL ? ReadRawDatas() as UnitRawData : null;
            if (u == null)
                return 1;
            data = u;
            return 0;
        }

        /// <summary>
        /// Recovery pass over a .wrd: each call adds the next valid record to UrdbList (defects go
        /// to ErrList); -1 when the file is exhausted.
        /// </summary>
        public int ReadDatas1()
        {
            var u = FileType == eFileType.NORMAL ? ReadRawDatas() as UnitRawData : null;
            if (u == null)
                return -1;
            UrdbList.Add(new UnitRawDataBase { RawData = u });
            return 0;
        }

        public int ReadDatas(ref UnitReportGeneralData general, ref UnitReportCycleData cycle, bool makeReport)
        {
            UnitSMEisData eis = null;
            return ReadDatas(ref general, ref cycle, ref eis, makeReport);
        }

        /// <summary>
        /// Reads one record. general is a new row for a DC sample, eis a new point for an impedance
        /// record, cycle (makeReport only) the statistics of a cycle that has just ended; every
        /// output not produced is null. Returns 0, -2 for a record with nothing to report (SM
        /// history or safety), or -1 at the end (cycle may then hold the last cycle).
        /// </summary>
        public int ReadDatas(ref UnitReportGeneralData general, ref UnitReportCycleData cycle, ref UnitSMEisData eis, bool makeReport)
        {
            general = null;
            cycle = null;
            eis = null;
            object o = ReadRawDatas();
            if (o == null)
            {
                if (makeReport && _cycle.Count > 0)
                    cycle = _report.MakeCycle(_cycle);
                _cycle = new List<UnitRawData>();
                return -1;
            }
            var raw = o as UnitRawData;
            eis = o as UnitSMEisData;
            if (o is RfdDataFile.ResultData)
                raw = Codec.FromRfd(_builder, (RfdDataFile.ResultData)o);
            else if (Codec.IsSm(FileType))
            {
                var s = SmCodec.ToV2(o);
                if (s.mType == 1)
                    eis = SmCodec.ToEis(s.mData.mEis, _setting);
                else if (s.mType == 0)
                    raw = SmToRaw(s);
            }
            if (raw == null)
                return eis == null ? -2 : 0;
            if (makeReport)
            {
                if (_cycle.Count > 0 && _cycle[0].CycleIndex != raw.CycleIndex)
                {
                    cycle = _report.MakeCycle(_cycle);
                    _cycle = new List<UnitRawData>();
                }
                _cycle.Add(raw);
            }
            general = _report.MakeGeneral(raw);
            return 0;
        }

        unsafe UnitRawData SmToRaw(stDefTestData2 s)
        {
            var n = s.mData.mNormal;
            var u = _builder.Next(TimeSpan.FromSeconds(n.TestTime), n.nCycle, n.nTaskNo, n.Voltage, n.Ampere);
            u.StepTime = TimeSpan.FromSeconds(n.TaskTime);
            u.Temperature = n.Temperature;
            for (int k = 0; k < 3; k++)
                u.Auxs[k] = n.AUX[k];
            u.Auxiliary = u.Auxs[0];
            u.IRange = s.nRange;
            return u;
        }
    }
}

