using System;
using System.Collections.Generic;
using System.Linq;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;

namespace WbcsFile.Data
{
    /// <summary>
    /// Per-cycle helpers on raw samples. Capacities integrate current over CycleTime with the
    /// trapezoid rule; a segment counts as charge or discharge by its ending sample.
    /// </summary>
    public static class DataParse
    {
        /// <summary>Samples grouped by CycleIndex, keys in first-seen order, file order kept.</summary>
        public static Dictionary<int, List<UnitRawData>> GetDataByCycle(List<UnitRawData> samples)
        {
            var dict = new Dictionary<int, List<UnitRawData>>();
            foreach (var s in samples)
            {
                List<UnitRawData> list;
                if (!dict.TryGetValue(s.CycleIndex, out list))
                    dict.Add(s.CycleIndex, list = new List<UnitRawData>());
                list.Add(s);
            }
            return dict;
        }

        static bool Match(UnitRawData u, int sign)
        {
            return sign == 0 || (sign > 0 ? u.Current > 0 : u.Current < 0);
        }

        static double Integrate(List<UnitRawData> cycle, int sign)
        {
            double q = 0, time = 0, prevI = 0;
            bool first = true;
            foreach (var u in cycle)
            {
                double dt = u.CycleTime.TotalHours - time;
                double avg = first ? u.Current : (u.Current + prevI) / 2.0;
                first = false;
                time = u.CycleTime.TotalHours;
                prevI = u.Current;
                if (Match(u, sign))
                    q += avg * dt;
            }
            return q;
        }

        static double Avg(List<UnitRawData> cycle, int sign, Func<UnitRawData, double> f)
        {
            var sel = cycle.Where(u => Match(u, sign)).ToList();
            return sel.Count == 0 ? 0 : sel.Average(f);
        }

        static double LastV(List<UnitRawData> cycle, int sign)
        {
            var u = cycle.LastOrDefault(x => Match(x, sign));
            return u == null ? 0 : u.Voltage;
        }

        /// <summary>Net capacity, Ah.</summary>
        public static double GetQ(List<UnitRawData> cycle) { return Integrate(cycle, 0); }
        public static double GetChargeQ(List<UnitRawData> cycle) { return Integrate(cycle, 1); }
        /// <summary>Discharge capacity, Ah; negative.</summary>
        public static double GetDisChargeQ(List<UnitRawData> cycle) { return Integrate(cycle, -1); }
        public static double GetMaxV(List<UnitRawData> cycle) { return cycle.Count == 0 ? 0 : cycle.Max(u => u.Voltage); }
        public static double GetMinV(List<UnitRawData> cycle) { return cycle.Count == 0 ? 0 : cycle.Min(u => u.Voltage); }
        public static double GetChargeVAvg(List<UnitRawData> cycle) { return Avg(cycle, 1, u => u.Voltage); }
        public static double GetDisChargeVAvg(List<UnitRawData> cycle) { return Avg(cycle, -1, u => u.Voltage); }
        public static double GetVAvg(List<UnitRawData> cycle) { return Avg(cycle, 0, u => u.Voltage); }
        public static double GetChargeLastV(List<UnitRawData> cycle) { return LastV(cycle, 1); }
        public static double GetDisChargeLastV(List<UnitRawData> cycle) { return LastV(cycle, -1); }
        /// <summary>Average power of the charge samples, W.</summary>
        public static double GetChargePwr(List<UnitRawData> cycle) { return Avg(cycle, 1, u => u.Voltage * u.Current); }
        /// <summary>Average power of the discharge samples, W, positive.</summary>
        public static double GetDischargePwr(List<UnitRawData> cycle) { return Math.Abs(Avg(cycle, -1, u => u.Voltage * u.Current)); }
    }

    /// <summary>
    /// Completes samples of families that store no cycle time, step counter or capacities:
    /// times restart at each cycle and step change, TotalStep counts changes from 0, and
    /// capacities and energies integrate per cycle (trapezoid, restarted at a current sign change,
    /// segment classified by its ending sample).
    /// </summary>
    internal class RawBuilder
    {
        UnitRawData _prev;
        TimeSpan _cycleStart, _stepStart;
        int _totalStep = -1, _index;

        public UnitRawData Next(TimeSpan testTime, int cycle, int step, double v, double i)
        {
            var u = new UnitRawData { Index = _index++, TestTime = testTime, CycleIndex = cycle, StepIndex = step, Voltage = v, Current = i };
            bool sameCycle = _prev != null && _prev.CycleIndex == cycle;
            if (!sameCycle)
                _cycleStart = testTime;
            if (!sameCycle || _prev.StepIndex != step)
            {
                _stepStart = testTime;
                _totalStep++;
            }
            // Each sample adds the segment since the sample before it, also across a cycle change
            // (the file's first sample from time 0), so every sample of a cycle counts in it.
            double dt = (testTime - (_prev == null ? TimeSpan.Zero : _prev.TestTime)).TotalHours;
            double pi = _prev == null ? i : _prev.Current;
            double avg = (i >= 0) == (pi >= 0) ? (i + pi) / 2.0 : i;
            UnitRawData b = sameCycle ? _prev : new UnitRawData();
            u.ChargeQ = b.ChargeQ + (i > 0 ? avg * dt : 0);
            u.ChargeE = b.ChargeE + (i > 0 ? avg * v * dt : 0);
            u.DischargeQ = b.DischargeQ - (i < 0 ? avg * dt : 0);
            u.DischargeE = b.DischargeE - (i < 0 ? avg * v * dt : 0);
            u.CycleTime = testTime - _cycleStart;
            u.StepTime = testTime - _stepStart;
            u.TotalStep = _totalStep;
            u.CellStatus = i == 0 ? DataFile.eCellStatus.idle : (i > 0 ? DataFile.eCellStatus.Charge : DataFile.eCellStatus.Discharge);
            return _prev = u;
        }
    }

    /// <summary>
    /// The report engine: a general row per sample and a cycle row per finished cycle, from the
    /// per-cycle cumulative capacities stored on the samples.
    /// </summary>
    internal class ReportMaker
    {
        /// <summary>Voltage change that closes one dQ/dV point.</summary>
        const double DvStep = 0.005;

        readonly List<SchStep> _steps;
        readonly double _weight;
        UnitRawData _last;
        double _accQ, _accAbsQ, _accWh;
        double _stepBase, _refV, _refQ;
        readonly List<double> _irV = new List<double>();
        bool _haveFirst;
        double _q0, _q0c, _q0d;

        public ReportMaker(DataHeaderValues dhv)
        {
            var sd = dhv?.seqDataSet?.SeqDataList?.FirstOrDefault();
            _steps = sd?.SchData?.SchStepList;
            _weight = sd?.Report?.CellWeight ?? 0;
        }

        SchStep Step(int index)
        {
            return (_steps != null && index >= 0 && index < _steps.Count) ? _steps[index] : null;
        }

        public UnitReportGeneralData MakeGeneral(UnitRawData raw)
        {
            bool newCycle = _last == null || _last.CycleIndex != raw.CycleIndex;
            if (_last != null && newCycle)
            {
                _accQ += _last.ChargeQ - _last.DischargeQ;
                _accAbsQ += _last.ChargeQ + _last.DischargeQ;
                _accWh += _last.ChargeE - _last.DischargeE;
            }
            if (newCycle || _last.TotalStep != raw.TotalStep)
            {
                _stepBase = newCycle ? 0 : _last.ChargeQ + _last.DischargeQ;
                _refV = raw.Voltage;
                _refQ = 0;
                _irV.Clear();
            }
            _last = raw;

            double i = raw.Current, p = raw.Voltage * i;
            var g = new UnitReportGeneralData(raw)
            {
                Power = p,
                Load = i == 0 ? 0 : raw.Voltage / i,
                ChgQ = raw.ChargeQ,
                DchgQ = raw.DischargeQ,
                ChgWh = raw.ChargeE,
                DchgWh = raw.DischargeE,
                AccQ = _accQ + raw.ChargeQ - raw.DischargeQ,
                AccAbsQ = _accAbsQ + raw.ChargeQ + raw.DischargeQ,
                AccWh = _accWh + raw.ChargeE - raw.DischargeE,
                AbsQ = i > 0 ? raw.ChargeQ : (i < 0 ? raw.DischargeQ : 0),
                ChgPwr = i > 0 ? p : 0,
                DchgPwr = i < 0 ? -p : 0,
                StepAbsQ = raw.ChargeQ + raw.DischargeQ - _stepBase
            };
            double dv = Math.Abs(raw.Voltage - _refV);
            if (dv >= DvStep)
            {
                g.DVDQ = (g.StepAbsQ - _refQ) / dv;
                g.EnDVDQ = true;
                _refV = raw.Voltage;
                _refQ = g.StepAbsQ;
            }
            var st = Step(raw.StepIndex);
            g.CtrlStatus = st != null ? st.CtrlStatus : raw.RunningStatus;
            g.CtrlValue = st != null ? st.CtrlValue : 0;
            if (st != null && st.IrPoints > 0 && st.CtrlValue != 0)
            {
                // IR from the pulse pairs (v[1]-v[2]), (v[3]-v[4]) ... over the pulse current.
                _irV.Add(raw.Voltage);
                int n = (_irV.Count - 2) / 2;
                if (_irV.Count >= st.IrPoints && n > 0)
                {
                    double sum = 0;
                    for (int k = 0; k < n; k++)
                        sum += (_irV[1 + 2 * k] - _irV[2 + 2 * k]) / st.CtrlValue;
                    g.IR = sum / n;
                }
            }
            return g;
        }

        /// <summary>Statistics of one finished cycle; AccQ and AccEgy include the earlier cycles.</summary>
        public UnitReportCycleData MakeCycle(List<UnitRawData> cycle)
        {
            var last = cycle[cycle.Count - 1];
            double net = last.ChargeQ - last.DischargeQ;
            if (!_haveFirst)
            {
                _haveFirst = true;
                _q0 = net;
                _q0c = last.ChargeQ;
                _q0d = last.DischargeQ;
            }
            // Called before the next cycle's first sample reaches MakeGeneral, so the
            // accumulators still hold only the earlier cycles.
            double accQ = _accQ + net;
            double accE = _accWh + last.ChargeE - last.DischargeE;
            return new UnitReportCycleData
            {
                CycleNo = last.CycleIndex,
                ChgQ = last.ChargeQ,
                DChgQ = last.DischargeQ,
                AccQ = accQ,
                ChgEgy = last.ChargeE,
                DChgEgy = last.DischargeE,
                AccEgy = accE,
                CoulEff = last.ChargeQ == 0 ? 0 : last.DischargeQ / last.ChargeQ * 100.0,
                EgyEff = last.ChargeE == 0 ? 0 : last.DischargeE / last.ChargeE * 100.0,
                ChgQ_Q0 = _q0c == 0 ? 0 : last.ChargeQ / _q0c * 100.0,
                DchgQ_Q0 = _q0d == 0 ? 0 : last.DischargeQ / _q0d * 100.0,
                AccQ_Q0 = accQ - _q0,
                MaxV = DataParse.GetMaxV(cycle),
                MinV = DataParse.GetMinV(cycle),
                ChgVAvg = DataParse.GetChargeVAvg(cycle),
                DChgVAvg = DataParse.GetDisChargeVAvg(cycle),
                VAvg = DataParse.GetVAvg(cycle),
                ChgLastV = DataParse.GetChargeLastV(cycle),
                DChgLastV = DataParse.GetDisChargeLastV(cycle),
                ChgQs = _weight == 0 ? 0 : last.ChargeQ / _weight,
                DChgQs = _weight == 0 ? 0 : last.DischargeQ / _weight,
                ChgPwr = DataParse.GetChargePwr(cycle),
                DchgPwr = DataParse.GetDischargePwr(cycle)
            };
        }
    }
}
