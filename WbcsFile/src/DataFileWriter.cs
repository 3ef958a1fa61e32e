using System;
using System.IO;
using System.Linq;
using WbcsFile.Data.SMData;

namespace WbcsFile.Data
{
    /// <summary>
    /// Writes a data file of one family in the layout DataFileReader reads. The headers are set
    /// (usually copied from a reader) before WriteHeader; Close stores the record count, end
    /// time, last status and pause time in the header.
    /// </summary>
    public class DataFileWriter
    {
        readonly DataFileReader.eFileType _type;
        FileStream _fs;
        BinaryWriter _bw;
        long _patch = -1, _count;
        int _ver;
        DataHeaderValues _values;
        RawBuilder _builder = new RawBuilder();
        UnitRawData _last;
        TimeSpan _lastTest, _pause;

        /// <summary>languageIndex (0 English, 1 Korean) is accepted for the callers; nothing written depends on it.</summary>
        public DataFileWriter(int languageIndex, DataFileReader.eFileType fileType)
        {
            _type = fileType;
        }

        public DataHeaderValues DataHeaderValues { get; set; }
        public DataHeaderBase DataHeaderBase { get; set; }
        public RfdHeader RfdHeader { get; set; }
        public SmHeader SmHeader { get; set; }
        public WdfHeader WdfHeader { get; set; }
        public ZSharpHeader ZSharpHeader { get; set; }
        public byte[] ByteHeader { get; set; }

        /// <summary>Creates or overwrites the file; false on failure (later writes then do nothing).</summary>
        public bool Create(string fileName)
        {
            Close();
            try
            {
                _fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                _bw = new BinaryWriter(_fs);
                return true;
            }
            catch (Exception)
            {
                _fs = null;
                return false;
            }
        }

        /// <summary>Writes the header of the writer's family from the matching header object.</summary>
        public bool WriteHeader()
        {
            DataHeaderBase h;
            switch (_type)
            {
                case DataFileReader.eFileType.RFD: h = RfdHeader; break;
                case DataFileReader.eFileType.WDF: h = WdfHeader; break;
                case DataFileReader.eFileType.ZSHARP: h = ZSharpHeader; break;
                default: h = Codec.IsSm(_type) ? SmHeader : null; break;
            }
            return WriteHeader(h ?? DataHeaderBase);
        }

        /// <summary>Writes the header from an .rfd header, e.g. to turn .rfd records into a .wrd.</summary>
        public bool WriteHeader(RfdHeader rfdHeader)
        {
            return WriteHeader((DataHeaderBase)rfdHeader);
        }

        bool WriteHeader(DataHeaderBase h)
        {
            if (_bw == null)
                return false;
            try
            {
                _values = DataHeaderValues ?? h?.Values ?? new DataHeaderValues();
                if (_type == DataFileReader.eFileType.CSV)
                {
                    _bw.Write(EisCsv.Header(h));
                    return true;
                }
                var versions = Codec.Versions(_type);
                // The header's format version is kept when the family knows it, else the newest is used.
                _ver = Array.IndexOf(versions, _values.SIFVersion);
                if (_ver < 0)
                    _ver = versions.Length - 1;
                _patch = Codec.WriteHeader(_bw, _type, versions[_ver], _values, h, ByteHeader);
                _builder = new RawBuilder();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one record of what ReadRawDatas gives for this family. A .wrd also takes
        /// .rfd records (converted to samples), and an SM file takes any record version.
        /// Records of another family are ignored.
        /// </summary>
        public void WriteData(object record)
        {
            if (_bw == null || record == null)
                return;
            if (_type == DataFileReader.eFileType.CSV)
            {
                var e = record as UnitSMEisData;
                if (e != null)
                    Put(EisCsv.Row(e), e.TestTime, null);
                return;
            }
            byte[] p = null;
            var t = TimeSpan.Zero;
            if (_type == DataFileReader.eFileType.NORMAL)
            {
                if (record is RfdDataFile.ResultData)
                    record = Codec.FromRfd(_builder, (RfdDataFile.ResultData)record);
                var u = record as UnitRawData;
                if (u != null)
                    p = Codec.EncodeWrd(u, _ver, u.Index);
            }
            else if (_type == DataFileReader.eFileType.RFD)
            {
                if (record is RfdDataFile.ResultData)
                {
                    var d = (RfdDataFile.ResultData)record;
                    p = Codec.EncodeRfd(d);
                    t = TimeSpan.FromSeconds(d.timepoint);
                }
            }
            else if (Codec.IsSm(_type))
            {
                p = SmCodec.Encode(record, _ver);
                if (p != null)
                    t = TimeSpan.FromSeconds(SmCodec.ToV2(record).mData.mNormal.TestTime);
            }
            else
            {
                p = Codec.EncodeImp(record);
                if (record is UnitSMEisData)
                    t = ((UnitSMEisData)record).TestTime;
            }
            if (p != null)
                Put(Codec.Frame(p), t, record as UnitRawData);
        }

        public void WriteBinaryData1100(UnitRawData data)
        {
            WriteWrd(data, 0, data.Index);
        }

        public void WriteBinaryData1200(UnitRawData data, int index)
        {
            WriteWrd(data, 1, index);
        }

        public void WriteBinaryData1300(UnitRawData data)
        {
            WriteWrd(data, 2, data.Index);
        }

        public void WriteBinaryData1400(UnitRawData data)
        {
            WriteWrd(data, 3, data.Index);
        }

        void WriteWrd(UnitRawData data, int ver, int index)
        {
            if (_bw != null && data != null)
                Put(Codec.Frame(Codec.EncodeWrd(data, ver, index)), TimeSpan.Zero, data);
        }

        void Put(byte[] b, TimeSpan testTime, UnitRawData u)
        {
            _bw.Write(b);
            _count++;
            if (u != null)
            {
                testTime = u.TestTime;
                if (_last != null && _last.RunStatus == DataFile.eDevRunStatus.Pause)
                    _pause += u.TestTime - _last.TestTime;
                _last = u;
            }
            _lastTest = testTime;
        }

        public void Close()
        {
            if (_bw == null)
                return;
            try
            {
                if (_patch >= 0)
                {
                    var end = _last != null && _last.WriteTime > DateTime.MinValue ? _last.WriteTime : _values.StartTime + _lastTest;
                    _bw.Seek((int)_patch, SeekOrigin.Begin);
                    Codec.WritePatch(_bw, _count, end, _last == null ? _values.LastStatus : _last.RunStatus, _pause);
                }
                _bw.Close();
            }
            catch (Exception)
            {
            }
            _bw = null;
            _fs = null;
            _patch = -1;
            _count = 0;
            _last = null;
            _lastTest = _pause = TimeSpan.Zero;
        }
    }
}
