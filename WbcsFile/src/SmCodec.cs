/*
 * Converts SM records between their raw bytes and the record structs, and widens or narrows them
 * across the three versions. Decode reads one record of a given version from bytes, and Size tells
 * a reader how many bytes to supply. Encode widens any version to version 2 with ToV2 and then
 * narrows it to the target version, so each conversion passes through version 2. ToEis turns an
 * impedance body into a UnitSMEisData and fills its derived values.
 */
using System;
using WbcsFile.Data.SMData;

namespace WbcsFile.Data
{
    /// <summary>
    /// SM records are stored as the raw bytes of stDefTestData0/1/2 (the version index of the
    /// file). A record of another version is converted field by field before it is written.
    /// </summary>
    internal static unsafe class SmCodec
    {
        /// <summary>
        /// Writes the struct's memory directly into the new array. Pack = 1 leaves no padding
        /// between the fields.
        /// </summary>
        static byte[] ToBytes<T>(T s) where T : unmanaged
        {
            var b = new byte[sizeof(T)];
            fixed (byte* p = b)
                *(T*)p = s;
            return b;
        }

        /// <summary>
        /// Reads sizeof(T) bytes from the start of b, so b must hold at least that many bytes. Any
        /// extra bytes are ignored.
        /// </summary>
        static T FromBytes<T>(byte[] b) where T : unmanaged
        {
            fixed (byte* p = b)
                return *(T*)p;
        }

        public static int Size(int ver)
        {
            // Any version other than 0 or 1 is treated as 2, both here and in Decode.
            return ver == 0 ? sizeof(stDefTestData0) : (ver == 1 ? sizeof(stDefTestData1) : sizeof(stDefTestData2));
        }

        public static object Decode(byte[] p, int ver)
        {
            if (ver == 0)
                return FromBytes<stDefTestData0>(p);
            return ver == 1 ? (object)FromBytes<stDefTestData1>(p) : FromBytes<stDefTestData2>(p);
        }

        /// <summary>Bytes of the record in version ver, or null when o is no SM record.</summary>
        public static byte[] Encode(object o, int ver)
        {
            if (!(o is stDefTestData0 || o is stDefTestData1 || o is stDefTestData2))
                return null;
            // A version-0 record that is written back as version 0 goes from float to double and
            // back, and that round trip returns the same float values.
            var s = ToV2(o);
            if (ver == 2)
                return ToBytes(s);
            // Keeps the whole body and drops nRange.
            if (ver == 1)
                return ToBytes(new stDefTestData1 { mType = s.mType, mData = s.mData });
            var z = new stDefTestData0 { mType = s.mType };
            // The body is copied through mEis, the larger member of the overlay, so every byte is
            // carried over for types 1, 3 and 4 alike.
            if (s.mType != 0)
                z.mData.mEis = s.mData.mEis;
            else
            {
                var n = s.mData.mNormal;
                // The double times narrow to float, so long tests lose precision: a TestTime of
                // 100000.123 s is stored as 100000.125 s.
                z.mData.mNormal = new stNormalData0
                {
                    nCycle = n.nCycle, nTaskNo = n.nTaskNo, TestTime = (float)n.TestTime, TaskTime = (float)n.TaskTime,
                    Voltage = n.Voltage, Ampere = n.Ampere, Temperature = n.Temperature
                };
                // Fixed buffers cannot be assigned in an object initializer, so the aux values are
                // copied one at a time.
                for (int k = 0; k < 3; k++)
                    z.mData.mNormal.AUX[k] = n.AUX[k];
            }
            return ToBytes(z);
        }

        /// <summary>Any record version as version 2 (the widest).</summary>
        public static stDefTestData2 ToV2(object o)
        {
            if (o is stDefTestData2)
                return (stDefTestData2)o;
            var r = new stDefTestData2();
            if (o is stDefTestData1)
            {
                var s = (stDefTestData1)o;
                r.mType = s.mType;
                r.mData = s.mData;
                return r;
            }
            // Any object that is not version 1 or 2 is cast as version 0, and other types make the
            // cast throw. Encode rules that out by checking the type first.
            var z = (stDefTestData0)o;
            r.mType = z.mType;
            // Same split as in Encode, but float times widen to double exactly.
            if (z.mType != 0)
                r.mData.mEis = z.mData.mEis;
            else
            {
                var n = z.mData.mNormal;
                r.mData.mNormal = new stNormalData1
                {
                    nCycle = n.nCycle, nTaskNo = n.nTaskNo, TestTime = n.TestTime, TaskTime = n.TaskTime,
                    Voltage = n.Voltage, Ampere = n.Ampere, Temperature = n.Temperature
                };
                for (int k = 0; k < 3; k++)
                    r.mData.mNormal.AUX[k] = n.AUX[k];
            }
            return r;
        }

        /// <summary>An impedance record (mType 1) as a point; the header supplies the setting text.</summary>
        public static UnitSMEisData ToEis(stEisData m, string setting)
        {
            // The cycle, step and file numbers are copied as stored, without the shift by one that
            // EisCsv.ReadRow applies.
            var e = new UnitSMEisData
            {
                TestTime = TimeSpan.FromSeconds(m.TestTime), StepTime = TimeSpan.FromSeconds(m.TaskTime),
                CycleTime = TimeSpan.FromSeconds(m.CycleTime), FileTime = TimeSpan.FromSeconds(m.FileTime),
                CycleNo = m.nCycle, StepNo = m.nTaskNo, FileNo = m.nFile, Frequency = m.Frequency, Zre = m.Zre, Zim = m.Zim,
                Vdc = m.Vdc, Idc = m.Idc, Vac = m.Vac, Iac = m.Iac, Eoc = m.Eoc, Temperature = m.Temperature,
                Aux = new double[] { m.AUX[0], m.AUX[1], m.AUX[2] }, Setting = setting
            };
            e.Derive();
            return e;
        }
    }
}
