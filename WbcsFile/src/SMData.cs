using System;
using System.Runtime.InteropServices;

namespace WbcsFile.Data.SMData
{
    /// <summary>Header of the SM files; BatchSchs are the CV sweep schedules (null or empty when none).</summary>
    [Serializable]
    public class SmHeader : DataHeaderBase
    {
        public stBatchSch[] BatchSchs { get; set; }
    }

    [Serializable]
    public struct stBatchSch
    {
        public stBatchTask[] mTask;
    }

    /// <summary>One sweep: initial, vertex and final potential (V) and scan rate (V/s) or amplitude.</summary>
    [Serializable]
    public struct stBatchTask
    {
        public float fInit;
        public float fMid;
        public float fFinal;
        public float SRorAmp;
    }

    /// <summary>Normal (DC) body of record version 0; times in seconds.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct stNormalData0
    {
        public int nCycle;
        public int nTaskNo;
        public float TestTime;
        public float TaskTime;
        public float Voltage;
        public float Ampere;
        public float Temperature;
        public fixed float AUX[3];
    }

    /// <summary>Normal body of record versions 1 and 2 (double times).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct stNormalData1
    {
        public int nCycle;
        public int nTaskNo;
        public double TestTime;
        public double TaskTime;
        public float Voltage;
        public float Ampere;
        public float Temperature;
        public fixed float AUX[3];
    }

    /// <summary>Impedance body shared by all record versions; cycle, step and times lie where stNormalData1 has them.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct stEisData
    {
        public int nCycle;
        public int nTaskNo;
        public double TestTime;
        public double TaskTime;
        public int nFile;
        public double CycleTime;
        public double FileTime;
        public float Frequency;
        public float Zre;
        public float Zim;
        public float Vdc;
        public float Idc;
        public float Vac;
        public float Iac;
        public float Eoc;
        public float Temperature;
        public fixed float AUX[3];
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct stTestDataBody0
    {
        [FieldOffset(0)] public stNormalData0 mNormal;
        [FieldOffset(0)] public stEisData mEis;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct stTestDataBody1
    {
        [FieldOffset(0)] public stNormalData1 mNormal;
        [FieldOffset(0)] public stEisData mEis;
    }

    /// <summary>
    /// SM records, versions "0", "1" and "2". mType: 0 normal (DC) sample in mNormal, 1 impedance
    /// point in mEis, 3 history, 4 safety (abnormal step) information. Version 2 adds the current
    /// range of the sample.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stDefTestData0
    {
        public int mType;
        public stTestDataBody0 mData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stDefTestData1
    {
        public int mType;
        public stTestDataBody1 mData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stDefTestData2
    {
        public int mType;
        public stTestDataBody1 mData;
        public int nRange;
    }

    /// <summary>One impedance point. Numbers count from 0; Y, RC and RL values derive from Z and the frequency.</summary>
    public class UnitSMEisData
    {
        public TimeSpan TestTime { get; set; }
        public int FileNo { get; set; }
        public TimeSpan FileTime { get; set; }
        public int CycleNo { get; set; }
        public TimeSpan CycleTime { get; set; }
        public int StepNo { get; set; }
        public TimeSpan StepTime { get; set; }
        public double Frequency { get; set; }
        public double Zre { get; set; }
        public double Zim { get; set; }
        public double Zmag { get; set; }
        public double ZPhase { get; set; }
        public double Yre { get; set; }
        public double Yim { get; set; }
        public double Ymag { get; set; }
        public double YPhase { get; set; }
        public double Rs_RC { get; set; }
        public double Cs_RC { get; set; }
        public double Rp_RC { get; set; }
        public double Cp_RC { get; set; }
        public double Ls_RL { get; set; }
        public double AbsQ_RL { get; set; }
        /// <summary>Quality factor |Zim|/Zre.</summary>
        public double AbsQ { get; set; }
        public double Vdc { get; set; }
        public double Idc { get; set; }
        public double Vac { get; set; }
        public double Iac { get; set; }
        public double Eoc { get; set; }
        public double Temperature { get; set; }
        public double[] Aux { get; set; } = new double[3];
        public string Setting { get; set; } = string.Empty;

        /// <summary>Fills the values that derive from Frequency, Zre and Zim.</summary>
        internal void Derive()
        {
            double m2 = Zre * Zre + Zim * Zim, w = 2 * Math.PI * Frequency;
            Zmag = Math.Sqrt(m2);
            ZPhase = Math.Atan2(Zim, Zre) * 180.0 / Math.PI;
            Yre = m2 == 0 ? 0 : Zre / m2;
            Yim = m2 == 0 ? 0 : -Zim / m2;
            Ymag = Zmag == 0 ? 0 : 1.0 / Zmag;
            YPhase = -ZPhase;
            Rs_RC = Zre;
            Cs_RC = (w == 0 || Zim == 0) ? 0 : -1.0 / (w * Zim);
            Rp_RC = Yre == 0 ? 0 : 1.0 / Yre;
            Cp_RC = w == 0 ? 0 : Yim / w;
            Ls_RL = w == 0 ? 0 : Zim / w;
            AbsQ_RL = AbsQ = Zre == 0 ? 0 : Math.Abs(Zim) / Zre;
        }
    }
}
