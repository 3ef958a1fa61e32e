/*
 * Turns one cycle's list of report rows into charge and discharge curves, differential capacity
 * (dQ/dV) series and differential voltage (dV/dQ) series. CycleItem splits rows by the sign of
 * Current and skips rest rows. Analysis fills its public lists and arrays in one pass: scaled and
 * specific capacity, the final capacities and, through two private helpers, differential series
 * passed through CoMath smoothing and broken into separate runs at each rest or sign change. The
 * Out methods compute similar series straight from the rows on each call, with their own fallbacks
 * for zero arguments and no smoothing. The public Get methods return plain curves, counts and
 * final capacities. CalcFactor carries the settings Analysis reads; every cycle array holds
 * CycleNo + 1, and discharge differential values are negated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WbcsFile.Data;
using CommonLib;

namespace WELNOVAN
{
    /// <summary>
    /// Holds one cycle's rows and the series derived from them. The public lists and arrays reflect
    /// the last Analysis call, while the Out and Get methods read UrgdList directly, so they work
    /// whether or not Analysis has run.
    /// </summary>
    public class CycleItem
    {
        /// <summary>
        /// Zero-based: every output adds 1, so cycle 0 is reported as 1.
        /// </summary>
        public int CycleNo;
        /// <summary>
        /// Rows are walked in list order, and differences are taken between successive matching
        /// rows in that order. Analysis returns early on null, but the other public methods do not
        /// check for it.
        /// </summary>
        public List<UnitReportGeneralData> UrgdList;

        /// <summary>
        /// Analysis adds one entry per charge row, each equal to CycleNo + 1, so this list stays
        /// the same length as ChargeVoltList, ChargeCapList and ChargeSpecCapList.
        /// </summary>
        public List<double> ChargeCycleList = new List<double>();
        public List<double> DischargeCycleList = new List<double>();

        /// <summary>
        /// Set from the last entry of the matching capacity list, i.e. the value at the final
        /// charge or discharge row, not the largest value.
        /// </summary>
        public double ChargeCap = 0;
        public double DischargeCap = 0;

        /// <summary>
        /// Reset to 0 at the start of each Analysis, so a cycle with no charge or no discharge rows
        /// reports 0 here.
        /// </summary>
        public double ChargeSpecCap = 0;
        public double DischargeSpecCap = 0;

        /// <summary>
        /// Parallel to ChargeVoltList: ChgQ times the unit factor, and for the Spec list ChgQ
        /// divided by CalcFactor.Mass before scaling.
        /// </summary>
        public List<double> ChargeSpecCapList = new List<double>();
        public List<double> ChargeCapList = new List<double>();

        public List<double> DischargeSpecCapList = new List<double>();
        public List<double> DischargeCapList = new List<double>();

        public List<double> ChargeVoltList = new List<double>();
        public List<double> DischargeVoltList = new List<double>();

        /// <summary>
        /// Charge results from Analysis. These three, plus DiffVolt_ChgDvDq and
        /// DiffVolt_ChgSpecCap, are filled point by point together (separators included), so they
        /// share one length as long as Smooth3 keeps array length.
        /// </summary>
        public double[] DiffChgCycle = null;
        public double[] DiffCap_ChgCap = null;
        public double[] DiffCap_ChgVolt = null;

        /// <summary>
        /// Same layout for discharge, with the dQ/dV and dV/dQ values negated.
        /// </summary>
        public double[] DiffDchgCycle = null;
        public double[] DiffCap_DchgCap = null;
        public double[] DiffCap_DchgVolt = null;

        public double[] DiffVolt_ChgDvDq = null;
        public double[] DiffVolt_ChgSpecCap = null;

        public double[] DiffVolt_DchgDvDq = null;
        public double[] DiffVolt_DchgSpecCap = null;

        /// <summary>
        /// Base capacity factor: ChgQ and DchgQ are multiplied by 1000, or by 1000 × 3600 / 1000 =
        /// 3600 when CalcFactor.Coulomb is set. GetChargeData, GetDisChargeData and the capacity
        /// getters use a literal 1000 instead and ignore Coulomb.
        /// </summary>
        private double _unitConst = 1000;

        /// <summary>
        /// Only stores the cycle number and the list reference; nothing is computed until Analysis
        /// is called.
        /// </summary>
        public CycleItem(int cycleNo, List<UnitReportGeneralData> urgdlist)
        {
            this.CycleNo = cycleNo;
            this.UrgdList = urgdlist;
        }

        /// <summary>
        /// Recomputes every public list and array from UrgdList with the given factors. Nothing
        /// updates on its own, so call it again after the rows or factors change.
        /// </summary>
        public void Analysis(CalcFactor cfactor)
        {
            // With no rows nothing is cleared, so results from an earlier call remain.
            if (this.UrgdList == null)
            {
                return;
            }
            // The lists are cleared rather than replaced, so references to them held elsewhere see
            // the new contents.
            this.ChargeCycleList.Clear();
            this.DischargeCycleList.Clear();

            this.ChargeSpecCap = 0;
            this.DischargeSpecCap = 0;

            this.ChargeCapList.Clear();
            this.DischargeCapList.Clear();

            this.ChargeSpecCapList.Clear();
            this.DischargeSpecCapList.Clear();

            this.ChargeVoltList.Clear();
            this.DischargeVoltList.Clear();

            // Example: Coulomb false gives 1000, so ChgQ 0.1234 becomes 123.4; Coulomb true gives
            // 3600, so it becomes 444.24.
            double unitconst = cfactor.Coulomb ? _unitConst * 3600.0 / 1000.0 : _unitConst;

            foreach (var urgd in this.UrgdList)
            {
                // The two tests are exclusive, so a row lands in at most one list; rest rows and
                // rows with zero current land in neither.
                if (!urgd.Rest && urgd.Current > 0)
                {
                    this.ChargeCycleList.Add(urgd.CycleNo + 1);
                    this.ChargeVoltList.Add(urgd.Voltage);
                    this.ChargeCapList.Add(urgd.ChgQ * unitconst);
                    // Mass is not replaced when zero here, unlike in the Out and Get methods, so
                    // Mass 0 gives infinite or NaN specific capacities.
                    this.ChargeSpecCapList.Add(urgd.ChgQ / cfactor.Mass * unitconst);
                }
                if (!urgd.Rest && urgd.Current < 0)
                {
                    this.DischargeCycleList.Add(urgd.CycleNo + 1);
                    this.DischargeVoltList.Add(urgd.Voltage);
                    this.DischargeCapList.Add(urgd.DchgQ * unitconst);
                    this.DischargeSpecCapList.Add(urgd.DchgQ / cfactor.Mass * unitconst);
                }
            }

            // The count checks keep Last from throwing on an empty list.
            if (this.ChargeCapList.Count > 0)
            {
                this.ChargeCap = this.ChargeCapList.Last();
            }
            if (this.DischargeCapList.Count > 0)
            {
                this.DischargeCap = this.DischargeCapList.Last();
            }

            if (this.ChargeSpecCapList.Count > 0)
            {
                this.ChargeSpecCap = this.ChargeSpecCapList.Last();
            }
            if (this.DischargeSpecCapList.Count > 0)
            {
                this.DischargeSpecCap = this.DischargeSpecCapList.Last();
            }


            double[] cyArr;
            double[] diffCap;
            double[] voltage;
            double[] diffVolt;
            double[] specCap;
            // Both helper calls reuse the same out locals, but each call assigns fresh arrays, so
            // the charge arrays stored below are not overwritten by the discharge call.
            this.GetChargeDiffData(cfactor, out cyArr, out diffCap, out voltage, out diffVolt, out specCap);

            this.DiffChgCycle = cyArr;
            this.DiffCap_ChgCap = diffCap;
            this.DiffCap_ChgVolt = voltage;
            this.DiffVolt_ChgDvDq = diffVolt;
            this.DiffVolt_ChgSpecCap = specCap;

            this.GetDischargeDiffData(cfactor, out cyArr, out diffCap, out voltage, out diffVolt, out specCap);

            this.DiffDchgCycle = cyArr;
            this.DiffCap_DchgCap = diffCap;
            this.DiffCap_DchgVolt = voltage;
            this.DiffVolt_DchgDvDq = diffVolt;
            this.DiffVolt_DchgSpecCap = specCap;
        }

        /// <summary>
        /// Builds charge dQ/dV on demand from raw, unsmoothed rows: x holds the cycle value, y the
        /// voltage at each point and z (dQ/dV) / q0. Every call rescans UrgdList.
        /// </summary>
        public void OutDcChgDatas(double dv, double q0, double mass, out double[] xdatas, out double[] ydatas, out double[] zdatas)
        {
            List<double> cycleDatas = new List<double>();
            List<double> voltDatas = new List<double>();
            List<double> datas = new List<double>();

            // Example: dv -0.02 becomes 0.02 and dv 0 becomes 0.01; q0 2000 becomes 2 and q0 0
            // becomes 1.
            dv = Math.Abs(dv == 0 ? 0.01 : dv);
            q0 = Math.Abs(q0 == 0 ? 1 : q0 / 1000);
            mass = mass == 0 ? 1 : mass;

            double preCap = 0;
            double preVolt = 0;

            // The first charge row only sets the reference and never yields output, so n charge
            // rows give at most n - 1 points.
            bool isFirst = true;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current > 0)
                {
                    if (isFirst)
                    {
                        preVolt = urgd.Voltage;
                        preCap = urgd.ChgQ;
                        isFirst = false;
                    }
                    else
                    {
                        double dcapacity = urgd.ChgQ - preCap;
                        // The voltage step is absolute but the capacity step keeps its sign, so a
                        // falling ChgQ gives a negative point.
                        double dvoltage = Math.Abs(urgd.Voltage - preVolt);

                        // The reference moves only on a large enough step, so small steps add up.
                        // Example: with dv 0.01 and reference (3.500 V, 0.100), a row at 3.505 V
                        // is skipped; a row at 3.512 V with 0.105 gives 0.005 / 0.012, and with q0
                        // 2 the value is about 0.208.
                        if (dvoltage >= dv)
                        {
                            preVolt = urgd.Voltage;
                            preCap = urgd.ChgQ;

                            if (dvoltage != 0)
                            {
                                double data = (1 / q0) * (dcapacity / dvoltage);

                                cycleDatas.Add((this.CycleNo + 1));
                                voltDatas.Add(urgd.Voltage);
                                datas.Add(data);
                            }
                        }
                    }
                }
            }
            xdatas = cycleDatas.ToArray();

            ydatas = voltDatas.ToArray();

            zdatas = datas.ToArray();
        }

        /// <summary>
        /// Discharge counterpart of OutDcChgDatas, with the same thresholds and fallbacks, applied
        /// to rows with negative current and DchgQ, and each value negated.
        /// </summary>
        public void OutDcDchgDatas(double dv, double q0, double mass, out double[] xdatas, out double[] ydatas, out double[] zdatas)
        {
            List<double> cycleDatas = new List<double>();
            List<double> voltDatas = new List<double>();
            List<double> datas = new List<double>();

            dv = Math.Abs(dv == 0 ? 0.01 : dv);
            q0 = Math.Abs(q0 == 0 ? 1 : q0 / 1000);
            mass = mass == 0 ? 1 : mass;

            double preCap = 0;
            double preVolt = 0;

            bool isFirst = true;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current < 0)
                {
                    if (isFirst)
                    {
                        preVolt = urgd.Voltage;
                        preCap = urgd.DchgQ;
                        isFirst = false;
                    }
                    else
                    {
                        double dcapacity = urgd.DchgQ - preCap;
                        double dvoltage = Math.Abs(urgd.Voltage - preVolt);

                        if (dvoltage >= dv)
                        {
                            preVolt = urgd.Voltage;
                            preCap = urgd.DchgQ;

                            if (dvoltage != 0)
                            {
                                double data = (1 / q0) * (dcapacity / dvoltage);

                                // After negation, an increase in DchgQ between points gives a
                                // negative value.
                                data *= -1;

                                cycleDatas.Add((this.CycleNo + 1));
                                voltDatas.Add(urgd.Voltage);
                                datas.Add(data);
                            }
                        }
                    }
                }
            }
            xdatas = cycleDatas.ToArray();

            ydatas = voltDatas.ToArray();

            zdatas = datas.ToArray();
        }

        /// <summary>
        /// Builds charge dV/dQ on demand: x holds the cycle value, y the specific capacity at each
        /// point and z q0 × |dV| / |dQ|. q0 falls back as in the dQ/dV methods, and mass 0 falls
        /// back to 1.
        /// </summary>
        public void OutDiffVoltChgDatas(double dv, double q0, double mass, out double[] xdatas, out double[] ydatas, out double[] zdatas)
        {
            List<double> cycleDatas = new List<double>();
            List<double> capacityDatas = new List<double>();
            List<double> datas = new List<double>();

            dv = Math.Abs(dv == 0 ? 0.01 : dv);
            q0 = Math.Abs(q0 == 0 ? 1 : q0 / 1000);
            mass = mass == 0 ? 1 : mass;

            double preCap = 0;
            double preVolt = 0;

            bool isFirst = true;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current > 0)
                {
                    if (isFirst)
                    {
                        preVolt = urgd.Voltage;
                        preCap = urgd.ChgQ;
                        isFirst = false;
                    }
                    else
                    {
                        double dcapacity = Math.Abs(urgd.ChgQ - preCap);
                        double dvoltage = Math.Abs(urgd.Voltage - preVolt);

                        // Both steps are absolute here, so every value is positive. A voltage step
                        // with no capacity change leaves the reference in place, and the step
                        // keeps growing until capacity moves.
                        if (dvoltage >= dv && dcapacity > 0)
                        {
                            preVolt = urgd.Voltage;
                            preCap = urgd.ChgQ;

                            if (dvoltage != 0)
                            {
                                // Example: a q0 argument of 1000 becomes 1, so dV 0.012 and dQ
                                // 0.005 give 2.4. Here q0 multiplies, while the dQ/dV methods
                                // divide by it.
                                double data = q0 * (dvoltage / dcapacity);

                                cycleDatas.Add((this.CycleNo + 1));
                                // Example: ChgQ 0.105 with mass 2 gives 52.5.
                                capacityDatas.Add(urgd.ChgQ / mass * 1000.0);
                                datas.Add(data);
                            }
                        }
                    }
                }
            }

            xdatas = cycleDatas.ToArray();

            ydatas = capacityDatas.ToArray();

            zdatas = datas.ToArray();
        }

        /// <summary>
        /// Discharge counterpart of OutDiffVoltChgDatas on DchgQ. Each value is negated, so the
        /// values come out negative.
        /// </summary>
        public void OutDiffVoltDchgDatas(double dv, double q0, double mass, out double[] xdatas, out double[] ydatas, out double[] zdatas)
        {
            List<double> cycleDatas = new List<double>();
            List<double> capacityDatas = new List<double>();
            List<double> datas = new List<double>();

            dv = Math.Abs(dv == 0 ? 0.01 : dv);
            q0 = Math.Abs(q0 == 0 ? 1 : q0 / 1000);
            mass = mass == 0 ? 1 : mass;

            double preCap = 0;
            double preVolt = 0;

            bool isFirst = true;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current < 0)
                {
                    if (isFirst)
                    {
                        preVolt = urgd.Voltage;
                        preCap = urgd.DchgQ;
                        isFirst = false;
                    }
                    else
                    {
                        double dcapacity = Math.Abs(urgd.DchgQ - preCap);
                        double dvoltage = Math.Abs(urgd.Voltage - preVolt);

                        // As in the charge version, a point needs a voltage step of at least dv
                        // and a capacity change, which keeps the dV/dQ division finite.
                        if (dvoltage >= dv && dcapacity > 0)
                        {
                            preVolt = urgd.Voltage;
                            preCap = urgd.DchgQ;

                            if (dvoltage != 0)
                            {
                                double data = q0 * (dvoltage / dcapacity);
                                data *= -1;

                                cycleDatas.Add((this.CycleNo + 1));
                                // Same specific-capacity scale as the charge version, using DchgQ.
                                capacityDatas.Add(urgd.DchgQ / mass * 1000.0);
                                datas.Add(data);
                            }
                        }
                    }
                }
            }
            xdatas = cycleDatas.ToArray();

            ydatas = capacityDatas.ToArray();

            zdatas = datas.ToArray();
        }

        #region Inner Methods Data

        /// <summary>
        /// Builds the charge series for Analysis in stages. Consecutive charge rows are grouped
        /// into runs; each run's voltages go through Smooth3 with PreAvgFactor, points are picked
        /// where voltage moved at least DV, and that run's dQ/dV goes through Smooth3 with
        /// PostAvgFactor. At the end, the values are normalized by Q0 and the unit factor.
        /// </summary>
        private void GetChargeDiffData(CalcFactor calcFactor, out double[] cycArray, out double[] diffCap, out double[] voltage,
            out double[] diffVolt, out double[] specCap)
        {
            diffCap = null;
            voltage = null;

            List<double> cycleDatas = new List<double>();
            List<double> diffCapData = new List<double>();

            List<double> voltdatas = new List<double>();
            List<double> specCaps = new List<double>();

            List<List<double>> voltdata = new List<List<double>>();
            List<List<double>> capdata = new List<List<double>>();

            double unitconst = calcFactor.Coulomb ? _unitConst * 3600.0 / 1000.0 : _unitConst;

            // flag is true while inside a run of charge rows. Any rest, zero-current or discharge
            // row clears it, so the next charge row opens a new run, and index points at that run.
            // Example: rows charge, charge, rest, charge give runs of 2 and 1 rows.
            bool flag = false;
            int index = -1;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current > 0)
                {
                    if (!flag)
                    {
                        flag = true;
                        index++;
                        voltdata.Add(new List<double>());
                        capdata.Add(new List<double>());
                    }
                    voltdata[index].Add(urgd.Voltage);
                    capdata[index].Add(urgd.ChgQ * unitconst);
                }
                else
                {
                    flag = false;
                }
            }

            for (int count = 0; count < voltdata.Count; count++)
            {
                int runStart = diffCapData.Count;
                // templist and capdata[count] are read with the same index, which relies on
                // Smooth3 returning an array as long as its input. Points use smoothed voltage but
                // raw scaled capacity.
                List<double> templist = CoMath.Smooth3(voltdata[count].ToArray(), calcFactor.PreAvgFactor).ToList();

                double preCap = 0;
                double preVolt = 0;
                // The reference resets for each run, so no difference spans a break between runs,
                // and a one-row run yields no points.
                bool isFirst = true;

                for (int index1 = 0; index1 < templist.Count; index1++)
                {
                    if (isFirst)
                    {
                        preVolt = templist[index1];
                        preCap = capdata[count][index1];

                        isFirst = false;
                    }
                    else
                    {
                        double dcapacity = capdata[count][index1] - preCap;
                        double dvoltage = Math.Abs(templist[index1] - preVolt);

                        // DV is used as given. If it is zero or negative every row passes, and the
                        // dvoltage check below then keeps zero steps from dividing by zero.
                        if (dvoltage >= calcFactor.DV)
                        {
                            preVolt = templist[index1];
                            preCap = capdata[count][index1];

                            if (dvoltage != 0)
                            {
                                // Capacity here is still in unit-factor-scaled units;
                                // normalization by Q0 comes at the end. specCaps uses the same
                                // scaled capacity over Mass, with no fallback for zero mass.
                                double ddata = dcapacity / dvoltage;

                                cycleDatas.Add((this.CycleNo + 1));
                                diffCapData.Add(ddata);

                                voltdatas.Add(templist[index1]);

                                specCaps.Add(capdata[count][index1] / calcFactor.Mass);
                            }
                        }
                    }
                }

                // Only this run's points are post-smoothed; earlier runs and their separators stay
                // as they are.
                diffCapData = diffCapData.Take(runStart).Concat(CoMath.Smooth3(diffCapData.Skip(runStart).ToArray(), calcFactor.PostAvgFactor)).ToList();

                // Between runs, NaN in voltage and specific capacity and 0 in dQ/dV break the
                // plotted line. No separator follows the last run. The cycle array gets an entry
                // too, so the arrays handed to the 3D plot keep one length.
                if (count < voltdata.Count - 1)
                {
                    cycleDatas.Add(this.CycleNo + 1);
                    voltdatas.Add(double.NaN);
                    diffCapData.Add(0);
                    specCaps.Add(double.NaN);
                }
            }

            cycArray = cycleDatas.ToArray();

            voltage = voltdatas.ToArray();

            // Example: Q0 1 with Coulomb false gives a divisor of 1000, so a value of 416.7
            // becomes 0.4167; separators stay 0.
            diffCap = diffCapData.Select((x) => { return x * (1 / (calcFactor.Q0 * unitconst)); }).ToArray();

            specCap = specCaps.ToArray();

            // The reciprocal of the normalized dQ/dV, so 0.4167 gives 2.4. Each 0 separator
            // becomes an infinity here with positive Q0, and NaN when Q0 is 0.
            diffVolt = diffCapData.Select((x) => { return calcFactor.Q0 * unitconst / x; }).ToArray();
        }

        /// <summary>
        /// Discharge twin of GetChargeDiffData: runs of rows with negative current and DchgQ as
        /// capacity. Run splitting, per-run smoothing and separators work the same way, and both
        /// normalized outputs are negated at the end.
        /// </summary>
        private void GetDischargeDiffData(CalcFactor calcFactor, out double[] cycArr, out double[] diffCap, out double[] voltage,
            out double[] diffVolt, out double[] specCap)
        {
            // Out parameters must be assigned on every path; all four are replaced with arrays
            // before the method returns.
            diffCap = null;
            voltage = null;
            diffVolt = null;
            specCap = null;

            List<double> cycleDatas = new List<double>();
            List<double> diffCapData = new List<double>();

            List<double> voltdatas = new List<double>();
            List<double> specCaps = new List<double>();

            List<List<double>> voltdata = new List<List<double>>();
            List<List<double>> capdata = new List<List<double>>();

            double unitconst = calcFactor.Coulomb ? _unitConst * 3600.0 / 1000.0 : _unitConst;

            bool flag = false;
            int index = -1;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current < 0)
                {
                    if (!flag)
                    {
                        flag = true;
                        index++;
                        voltdata.Add(new List<double>());
                        capdata.Add(new List<double>());
                    }
                    voltdata[index].Add(urgd.Voltage);
                    capdata[index].Add(urgd.DchgQ * unitconst);
                }
                else
                {
                    flag = false;
                }
            }

            for (int count = 0; count < voltdata.Count; count++)
            {
                int runStart = diffCapData.Count;
                List<double> templist = CoMath.Smooth3(voltdata[count].ToArray(), calcFactor.PreAvgFactor).ToList();

                double preCap = 0;
                double preVolt = 0;
                bool isFirst = true;

                for (int index1 = 0; index1 < templist.Count; index1++)
                {
                    if (isFirst)
                    {
                        preVolt = templist[index1];
                        preCap = capdata[count][index1];

                        isFirst = false;
                    }
                    else
                    {
                        double dcapacity = capdata[count][index1] - preCap;
                        double dvoltage = Math.Abs(templist[index1] - preVolt);

                        if (dvoltage >= calcFactor.DV)
                        {
                            preVolt = templist[index1];
                            preCap = capdata[count][index1];

                            if (dvoltage != 0)
                            {
                                double ddata = dcapacity / dvoltage;

                                cycleDatas.Add((this.CycleNo + 1));
                                diffCapData.Add(ddata);

                                voltdatas.Add(templist[index1]);

                                specCaps.Add(capdata[count][index1] / calcFactor.Mass);
                            }
                        }
                    }
                }

                // Only this run's points are post-smoothed; earlier runs and their separators stay
                // as they are.
                diffCapData = diffCapData.Take(runStart).Concat(CoMath.Smooth3(diffCapData.Skip(runStart).ToArray(), calcFactor.PostAvgFactor)).ToList();

                // Separators follow the same rule as in GetChargeDiffData.
                if (count < voltdata.Count - 1)
                {
                    cycleDatas.Add(this.CycleNo + 1);
                    voltdatas.Add(double.NaN);
                    diffCapData.Add(0);
                    specCaps.Add(double.NaN);
                }
            }

            cycArr = cycleDatas.ToArray();

            voltage = voltdatas.ToArray();

            // Separators stay at zero after negation. In diffVolt below, with positive Q0, they
            // become negative infinity.
            diffCap = diffCapData.Select((x) => { return x * (1 / (calcFactor.Q0 * unitconst)) * -1; }).ToArray();

            specCap = specCaps.ToArray();

            diffVolt = diffCapData.Select((x) => { return (calcFactor.Q0 * unitconst / x) * -1; }).ToArray();
        }

        /// <summary>
        /// Separate discharge dV/dQ path. It pools all discharge rows of the cycle into one
        /// sequence with no run split, uses CoMath.Smooth rather than Smooth3, scales by Q0 and the
        /// unit factor inside the loop, and passes the whole result through Smooth at once. It
        /// returns no voltage array.
        /// </summary>
        private void GetDischargeDiffVolt(CalcFactor calcFactor, out double[] cycArr, out double[] diffVolt, out double[] specCap)
        {
            diffVolt = null;
            specCap = null;

            List<double> cycleDatas = new List<double>();
            List<double> diffVoltData = new List<double>();

            List<double> specCaps = new List<double>();

            List<double> voltdata = new List<double>();
            List<double> capdata = new List<double>();

            double unitconst = calcFactor.Coulomb ? _unitConst * 3600.0 / 1000.0 : _unitConst;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current < 0)
                {
                    voltdata.Add(urgd.Voltage);
                    capdata.Add(urgd.DchgQ * unitconst);
                }
            }

            // templist and capdata share indexes, which requires Smooth to keep the input length.
            List<double> templist = CoMath.Smooth(voltdata.ToArray(), calcFactor.PreAvgFactor).ToList();

            double preCap = 0;
            double preVolt = 0;
            bool isFirst = true;

            for (int index1 = 0; index1 < templist.Count; index1++)
            {
                if (isFirst)
                {
                    preVolt = templist[index1];
                    preCap = capdata[index1];

                    isFirst = false;
                }
                else
                {
                    double dcapacity = capdata[index1] - preCap;
                    double dvoltage = Math.Abs(templist[index1] - preVolt);

                    if (dvoltage >= calcFactor.DV)
                    {
                        preVolt = templist[index1];
                        preCap = capdata[index1];
                        if (dvoltage != 0)
                        {
                            // Example: Q0 1 with unit factor 1000, dV 0.012 and a DchgQ rise of 5
                            // scaled units give 2.4, which becomes -2.4 after negation.
                            double ddata = calcFactor.Q0 * unitconst * (dvoltage / dcapacity);

                            ddata *= -1;
                            cycleDatas.Add((this.CycleNo + 1));
                            diffVoltData.Add(ddata);

                            specCaps.Add(capdata[index1] / calcFactor.Mass);
                        }
                    }
                }
            }

            cycArr = cycleDatas.ToArray();

            specCap = specCaps.ToArray();

            // The result of Smooth is returned directly, so diffVolt matches cycArr and specCap in
            // length only if Smooth keeps length.
            diffVolt = CoMath.Smooth(diffVoltData.ToArray(), calcFactor.PostAvgFactor);
        }
        #endregion
  

        /// <summary>
        /// Reads the last row whatever its current sign or rest state, with a fixed factor of 1000
        /// and no Coulomb option. Last throws on an empty list. Example: ChgQ 0.105 with mass 2
        /// gives 52.5.
        /// </summary>
        public double GetChargeCapacity(double mass)
        {
            mass = mass == 0 ? 1 : mass;

            return this.UrgdList.Last().ChgQ / mass * 1000;
        }

        /// <summary>
        /// Same as GetChargeCapacity, using the last row's DchgQ.
        /// </summary>
        public double GetDischargeCapacity(double mass)
        {
            mass = mass == 0 ? 1 : mass;

            return this.UrgdList.Last().DchgQ / mass * 1000; 
        }

        /// <summary>
        /// Returns three parallel arrays over charge rows: voltage, ChgQ × 1000 and ChgQ / mass ×
        /// 1000. Mass 0 falls back to 1, and the factor stays 1000 whatever the Coulomb setting.
        /// </summary>
        public void GetChargeData(double mass, out double[] voltage, out double[] q, out double[] qm)
        {
            List<double> voltlist = new List<double>();
            List<double> qlist = new List<double>();

            List<double> qmList = new List<double>();

            mass = mass == 0 ? 1 : mass;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current > 0)
                {
                    qlist.Add(urgd.ChgQ * 1000);

                    qmList.Add(urgd.ChgQ / mass * 1000);

                    voltlist.Add(urgd.Voltage);
                }
            }
            voltage = voltlist.ToArray();

            q = qlist.ToArray();

            qm = qmList.ToArray();
        }

        /// <summary>
        /// Discharge counterpart of GetChargeData, using DchgQ on rows with negative current.
        /// </summary>
        public void GetDisChargeData(double mass, out double[] voltage, out double[] q, out double[] qm)
        {
            List<double> voltlist = new List<double>();
            List<double> qlist = new List<double>();
            List<double> qmList = new List<double>();

            mass = mass == 0 ? 1 : mass;

            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current < 0)
                {
                    qlist.Add(urgd.DchgQ * 1000);

                    qmList.Add(urgd.DchgQ / mass * 1000);

                    voltlist.Add(urgd.Voltage);
                }
            }
            voltage = voltlist.ToArray();

            q = qlist.ToArray();

            qm = qmList.ToArray();
        }

        /// <summary>
        /// Uses the same filter as GetChargeData, so the count equals the length of each array that
        /// method returns.
        /// </summary>
        public int GetChargeDataCount()
        {
            int count = 0;
            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current > 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Uses the same filter as GetDisChargeData, so the count equals the length of each array
        /// that method returns.
        /// </summary>
        public int GetDisChargeDataCount()
        {
            int count = 0;
            foreach (var urgd in this.UrgdList)
            {
                if (!urgd.Rest && urgd.Current < 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The one-based cycle number, the same value written into every cycle array.
        /// </summary>
        public override string ToString()
        {
            return (this.CycleNo + 1).ToString();
        }
    }

    /// <summary>
    /// Settings read by Analysis and its helpers. PreAvgFactor goes to the voltage smoothing before
    /// differencing, and PostAvgFactor to each run's dQ/dV. DV is the minimum voltage step between
    /// points, Q0 the normalizing divisor and Mass the divisor for specific capacity. Coulomb
    /// switches the unit factor from 1000 to 3600.
    /// </summary>
    public class CalcFactor
    {
        public int PreAvgFactor;
        public int PostAvgFactor;
        public double DV;
        public double Q0;
        public double Mass;
        public bool Coulomb;

        /// <summary>
        /// With the defaults, Q0 and Mass of 1 leave values unscaled by them, and points need a
        /// 0.01 voltage step.
        /// </summary>
        public CalcFactor()
        {
            this.PreAvgFactor = 1;
            this.PostAvgFactor = 1;
            this.DV = 0.01;
            this.Q0 = 1;
            this.Mass = 1;
            this.Coulomb = false;
        }

        /// <summary>
        /// Coulomb is not set here and keeps its default of false. Values are stored as given, so a
        /// zero Mass or Q0 passes straight through to Analysis.
        /// </summary>
        public CalcFactor(int preAvgFactor, int postAvgFactor, double dv, double q0, double mass)
        {
            this.PreAvgFactor = preAvgFactor;
            this.PostAvgFactor = postAvgFactor;
            this.DV = dv;
            this.Q0 = q0;
            this.Mass = mass;
        }
    }
}
