/*
 * Builds one summary row per cycle of battery test records: charge, discharge and running totals
 * of capacity and energy, efficiencies, ratios to the first cycle, voltages and power. Both entry
 * methods group the raw records by cycle through DataParse.GetDataByCycle and walk the cycles in
 * dictionary order, carrying accumulated capacity and energy from one cycle to the next.
 * GetCycleDataList integrates current over time itself through CycleDataParse, while
 * GetCycleDataList_II reads the capacity and energy stored on the last record of each cycle. The
 * cycle filter only decides which rows are returned; every visited cycle still feeds the running
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WbcsFile.Data;

namespace SubForms.GraphUtil
{
  public class GenCycleData
  {
    /// <summary>
    /// Each element of dataList must be a UnitRawData, as the cast in the Select throws otherwise.
    /// Capacities come out in ampere-hours, or in coulombs when unitCoulomb is set, since 1 Ah =
    /// 3600 C; energies stay in watt-hours either way.
    /// </summary>
    public static List<UnitReportCycleData> GetCycleDataList(List<object> dataList, double weight, List<uint> cycFilter = null, bool unitCoulomb = false)
    {
      List<UnitReportCycleData> list = new List<UnitReportCycleData>();

      var cycleDataDic = DataParse.GetDataByCycle(dataList.Select(s => (UnitRawData)s).ToList());

      // Reference values from the first cycle stay 0 when there is only one cycle, so ChgQ_Q0 and
      // DchgQ_Q0 are then 0 and AccQ_Q0 equals AccQ.
      double q0 = 0, chgQ = 0, dChgQ = 0;
      if (cycleDataDic.Count > 1)
      {
        // first cycle
        var subWork = cycleDataDic.First().Value;
        // The first cycle's reference values come from DataParse, not from the CycleDataParse
        // integrals used inside the loop.
        q0 = DataParse.GetQ(subWork);
        chgQ = DataParse.GetChargeQ(subWork);
        dChgQ = DataParse.GetDisChargeQ(subWork);
      }

      var iter = cycleDataDic.GetEnumerator();
      // accQ and accWh are running sums over all cycles visited so far, including cycles the
      // filter later drops.
      double accQ = 0, accWh = 0;
      while (iter.MoveNext())
      {
        var subWork = iter.Current.Value;
        // The discharge integral is signed, because discharge current is negative; the report
        // fields below take Math.Abs to show it as a magnitude.
        var cycChgQ = CycleDataParse.GetChargeQ(subWork);
        var cycDChgQ = CycleDataParse.GetDisChargeQ(subWork);
        accQ += CycleDataParse.GetQ(subWork);

        // Energy
        var cycChgWh = CycleDataParse.GetChargeWh(subWork);
        var cycDChgWh = CycleDataParse.GetDisChargeWh(subWork);
        accWh += CycleDataParse.GetWh(subWork);

        // Efficiency (%)
        var coulEff = (cycChgQ == 0) ? 0 : (Math.Abs(cycDChgQ) / cycChgQ) * 100.0;
        var egyEff = (cycChgWh == 0) ? 0 : (Math.Abs(cycDChgWh) / cycChgWh) * 100.0;

        // Percentage of ratio to the first cycle. (%)
        var chgQ0 = (chgQ == 0) ? 0 : Math.Abs(cycChgQ / chgQ) * 100.0;
        var dChgQ0 = (dChgQ == 0) ? 0 : Math.Abs(cycDChgQ / dChgQ) * 100.0;

        // Max/Min voltage
        var maxV = DataParse.GetMaxV(subWork);
        var minV = DataParse.GetMinV(subWork);
        // average voltage in charge/discharge
        var chgVAvg = DataParse.GetChargeVAvg(subWork);
        var dChgVAvg = DataParse.GetDisChargeVAvg(subWork);
        var vAvg = DataParse.GetVAvg(subWork);
        // Last voltage in charge/discharge
        var chgLastV = DataParse.GetChargeLastV(subWork);
        var dChgLastV = DataParse.GetDisChargeLastV(subWork);

        // Specific Coulomb
        var chgQs = (weight == 0) ? 0 : cycChgQ / weight;
        var dChgQs = (weight == 0) ? 0 : cycDChgQ / weight;
        // Acc Coulomb - Q0
        var accQ0 = accQ - q0;

        // power
        var chgPwr = DataParse.GetChargePwr(subWork);
        var dChgPwr = DataParse.GetDischargePwr(subWork);

        var repData = new UnitReportCycleData();
        repData.CycleNo = iter.Current.Key;

        // The 3600 factor converts ampere-hours to coulombs; it applies to capacity fields only,
        // including the per-weight ones, never to energy.
        repData.ChgQ = (unitCoulomb) ? cycChgQ * 3600.0 : cycChgQ;
        repData.DChgQ = Math.Abs((unitCoulomb) ? cycDChgQ * 3600.0 : cycDChgQ);
        repData.AccQ = (unitCoulomb) ? accQ * 3600.0 : accQ;
        repData.ChgEgy = cycChgWh;
        repData.DChgEgy = Math.Abs(cycDChgWh);
        repData.AccEgy = accWh;
        repData.CoulEff = coulEff;
        repData.EgyEff = egyEff;
        repData.ChgQ_Q0 = chgQ0;
        repData.DchgQ_Q0 = dChgQ0;
        repData.MaxV = maxV;
        repData.MinV = minV;
        repData.ChgVAvg = chgVAvg;
        repData.DChgVAvg = dChgVAvg;
        repData.VAvg = vAvg;
        repData.ChgLastV = chgLastV;
        repData.DChgLastV = dChgLastV;
        repData.ChgQs = (unitCoulomb) ? chgQs * 3600.0 : chgQs;
        repData.DChgQs = Math.Abs((unitCoulomb) ? dChgQs * 3600.0 : dChgQs);
        repData.AccQ_Q0 = (unitCoulomb) ? accQ0 * 3600.0 : accQ0;
        repData.ChgPwr = chgPwr;
        repData.DchgPwr = dChgPwr;

        // A null filter keeps every cycle; otherwise the cycle number, cast to uint, must appear
        // in the list.
        if (cycFilter == null)
          list.Add(repData);
        else if (cycFilter.Contains((uint)repData.CycleNo))
          list.Add(repData);
      }

      return list;
    }


    /// <summary>
    /// Gives the same report rows as GetCycleDataList, but capacity and energy come from the
    /// ChargeQ, DischargeQ, ChargeE and DischargeE fields of each cycle's last record instead of
    /// from integration. Every cycle list needs at least one record, as Last() throws on an empty
    /// sequence.
    /// </summary>
    public static List<UnitReportCycleData> GetCycleDataList_II(List<object> dataList, double weight, List<uint> cycFilter = null, bool unitCoulomb = false)
    {
      List<UnitReportCycleData> list = new List<UnitReportCycleData>();

      var cycleDataDic = DataParse.GetDataByCycle(dataList.Select(s => (UnitRawData)s).ToList());

      double q0 = 0, chgQ = 0, dChgQ = 0;
      if (cycleDataDic.Count > 1)
      {
        // first cycle
        KeyValuePair<int, List<UnitRawData>> firstCycleWork = cycleDataDic.First();
        List<UnitRawData> subWork = firstCycleWork.Value;

        // Net capacity here is ChargeQ minus DischargeQ; with several cycles, the first row's
        // ratios to the first cycle come out as 100 % whenever its values are nonzero, since both
        // sides read the same record.
        q0 = subWork.Last().ChargeQ - subWork.Last().DischargeQ;
        chgQ = subWork.Last().ChargeQ;
        dChgQ = subWork.Last().DischargeQ;
      }

      var iter = cycleDataDic.GetEnumerator();
      double accQ = 0, accWh = 0;
      while (iter.MoveNext())
      {
        var subWork = iter.Current.Value;
        var cycChgQ = subWork.Last().ChargeQ;
        var cycDChgQ = subWork.Last().DischargeQ;
        // Example: cycles ending with ChargeQ 2.0 and DischargeQ 1.9, then 2.0 and 1.8, give accQ
        // 0.1 and then 0.3.
        accQ += subWork.Last().ChargeQ - subWork.Last().DischargeQ;

        // Energy
        var cycChgWh = subWork.Last().ChargeE;
        var cycDChgWh = subWork.Last().DischargeE;
        // Accumulated energy follows the same rule: charge energy minus discharge energy of each
        // cycle's last record.
        accWh += subWork.Last().ChargeE - subWork.Last().DischargeE;

        // Efficiency (%)
        var coulEff = (cycChgQ == 0) ? 0 : (Math.Abs(cycDChgQ) / cycChgQ) * 100.0;
        var egyEff = (cycChgWh == 0) ? 0 : (Math.Abs(cycDChgWh) / cycChgWh) * 100.0;

        // Percentage of ratio to the first cycle. (%)
        var chgQ0 = (chgQ == 0) ? 0 : Math.Abs(cycChgQ / chgQ) * 100.0;
        var dChgQ0 = (dChgQ == 0) ? 0 : Math.Abs(cycDChgQ / dChgQ) * 100.0;

        // Max/Min voltage
        var maxV = DataParse.GetMaxV(subWork);
        var minV = DataParse.GetMinV(subWork);
        // average voltage in charge/discharge
        var chgVAvg = DataParse.GetChargeVAvg(subWork);
        var dChgVAvg = DataParse.GetDisChargeVAvg(subWork);
        var vAvg = DataParse.GetVAvg(subWork);
        // Last voltage in charge/discharge
        var chgLastV = DataParse.GetChargeLastV(subWork);
        var dChgLastV = DataParse.GetDisChargeLastV(subWork);

        // Specific Coulomb
        var chgQs = (weight == 0) ? 0 : cycChgQ / weight;
        var dChgQs = (weight == 0) ? 0 : cycDChgQ / weight;
        // Acc Coulomb - Q0
        var accQ0 = accQ - q0;

        // power
        var chgPwr = DataParse.GetChargePwr(subWork);
        var dChgPwr = DataParse.GetDischargePwr(subWork);

        var repData = new UnitReportCycleData();
        repData.CycleNo = iter.Current.Key;

        repData.ChgQ = (unitCoulomb) ? cycChgQ * 3600.0 : cycChgQ;
        repData.DChgQ = Math.Abs((unitCoulomb) ? cycDChgQ * 3600.0 : cycDChgQ);
        repData.AccQ = (unitCoulomb) ? accQ * 3600.0 : accQ;
        repData.ChgEgy = cycChgWh;
        repData.DChgEgy = Math.Abs(cycDChgWh);
        repData.AccEgy = accWh;
        repData.CoulEff = coulEff;
        repData.EgyEff = egyEff;
        repData.ChgQ_Q0 = chgQ0;
        repData.DchgQ_Q0 = dChgQ0;
        repData.MaxV = maxV;
        repData.MinV = minV;
        repData.ChgVAvg = chgVAvg;
        repData.DChgVAvg = dChgVAvg;
        repData.VAvg = vAvg;
        repData.ChgLastV = chgLastV;
        repData.DChgLastV = dChgLastV;
        repData.ChgQs = (unitCoulomb) ? chgQs * 3600.0 : chgQs;
        repData.DChgQs = Math.Abs((unitCoulomb) ? dChgQs * 3600.0 : dChgQs);
        repData.AccQ_Q0 = (unitCoulomb) ? accQ0 * 3600.0 : accQ0;
        repData.ChgPwr = chgPwr;
        repData.DchgPwr = dChgPwr;

        if (cycFilter == null)
          list.Add(repData);
        else if (cycFilter.Contains((uint)repData.CycleNo))
          list.Add(repData);
      }

      return list;
    }
  }

  /// <summary>
  /// Integrates current, or current times voltage, over the records of one cycle with the trapezoid
  /// rule on CycleTime in hours. Each method starts its clock at 0, so the first record contributes
  /// its own current times its CycleTime, and each later record contributes the mean of its current
  /// and the previous one times the time step.
  /// </summary>
  public class CycleDataParse
  {
    /// <summary>
    /// Example: records at 0.5 h with 2 A and at 1.0 h with 4 A give 2 * 0.5 + 3 * 0.5 = 2.5 Ah.
    /// Only steps whose ending record has positive current count, but the average still includes
    /// the previous record's current.
    /// </summary>
    public static double GetChargeQ(List<UnitRawData> list)
    {
      var first = true;
      double average = 0;
      double prevCurrent = 0;
      double q = 0;
      double time = 0;

      var iter = list.GetEnumerator();
      while (iter.MoveNext())
      {
        var unit = iter.Current;

        var accTime = unit.CycleTime.TotalHours - time;
        if (first == true)
        {
          average = unit.Current;
          first = false;
        }
        else
          average = (unit.Current + prevCurrent) / 2.0;
        time = unit.CycleTime.TotalHours;
        prevCurrent = unit.Current;

        if (unit.Current > 0)
        {
          var chgQ = (accTime == 0) ? 0 : average * accTime; // A*Hour
          q += chgQ;
        }
      }

      return q;
    }

    /// <summary>
    /// Counts only steps whose ending record has negative current; the sum is signed, not absolute.
    /// </summary>
    public static double GetDisChargeQ(List<UnitRawData> list)
    {
      var first = true;
      double average = 0;
      double prevCurrent = 0;
      double q = 0;
      double time = 0;

      var iter = list.GetEnumerator();
      while (iter.MoveNext())
      {
        var unit = iter.Current;

        var accTime = unit.CycleTime.TotalHours - time;
        if (first == true)
        {
          average = unit.Current;
          first = false;
        }
        else
          average = (unit.Current + prevCurrent) / 2.0;
        time = unit.CycleTime.TotalHours;
        prevCurrent = unit.Current;

        if (unit.Current < 0)
        {
          var cDChgQ = (accTime == 0) ? 0 : average * accTime; // A*Hour
          q += cDChgQ;
        }
      }

      return q;
    }

    /// <summary>
    /// Net signed integral over every step, charge and discharge together; a zero time step adds
    /// nothing.
    /// </summary>
    public static double GetQ(List<UnitRawData> list)
    {
      var first = true;
      double average = 0;
      double prevCurrent = 0;
      double q = 0;
      double time = 0;

      var iter = list.GetEnumerator();
      while (iter.MoveNext())
      {
        var unit = iter.Current;

        var accTime = unit.CycleTime.TotalHours - time;
        if (first == true)
        {
          average = unit.Current;
          first = false;
        }
        else
          average = (unit.Current + prevCurrent) / 2.0;
        time = unit.CycleTime.TotalHours;
        prevCurrent = unit.Current;

        var accQ = (accTime == 0) ? 0 : average * accTime; // A*Hour
        q += accQ;
      }

      return q;
    }

    /// <summary>
    /// Energy per step uses the averaged current but only the ending record's voltage, giving
    /// watt-hours.
    /// </summary>
    public static double GetChargeWh(List<UnitRawData> list)
    {
      var first = true;
      double average = 0;
      double prevCurrent = 0;
      double wH = 0;
      double time = 0;

      var iter = list.GetEnumerator();
      while (iter.MoveNext())
      {
        var unit = iter.Current;

        var accTime = unit.CycleTime.TotalHours - time;
        if (first == true)
        {
          average = unit.Current;
          first = false;
        }
        else
          average = (unit.Current + prevCurrent) / 2.0;
        time = unit.CycleTime.TotalHours;
        prevCurrent = unit.Current;

        if (unit.Current > 0)
        {
          var chgWh = (accTime == 0) ? 0 : average * unit.Voltage * accTime; // W*Hour
          wH += chgWh;
        }
      }

      return wH;
    }

    /// <summary>
    /// Counts only steps ending with negative current, so like GetDisChargeQ the sum is signed.
    /// </summary>
    public static double GetDisChargeWh(List<UnitRawData> list)
    {
      var first = true;
      double average = 0;
      double prevCurrent = 0;
      double wH = 0;
      double time = 0;

      var iter = list.GetEnumerator();
      while (iter.MoveNext())
      {
        var unit = iter.Current;

        var accTime = unit.CycleTime.TotalHours - time;
        if (first == true)
        {
          average = unit.Current;
          first = false;
        }
        else
          average = (unit.Current + prevCurrent) / 2.0;
        time = unit.CycleTime.TotalHours;
        prevCurrent = unit.Current;

        if (unit.Current < 0)
        {
          var cDChgWh = (accTime == 0) ? 0 : average * unit.Voltage * accTime; // W*Hour
          wH += cDChgWh;
        }
      }

      return wH;
    }

    /// <summary>
    /// Net signed energy over every step, charge and discharge together.
    /// </summary>
    public static double GetWh(List<UnitRawData> list)
    {
      var first = true;
      double average = 0;
      double prevCurrent = 0;
      double wH = 0;
      double time = 0;

      var iter = list.GetEnumerator();
      while (iter.MoveNext())
      {
        var unit = iter.Current;

        var accTime = unit.CycleTime.TotalHours - time;
        if (first == true)
        {
          average = unit.Current;
          first = false;
        }
        else
          average = (unit.Current + prevCurrent) / 2.0;
        time = unit.CycleTime.TotalHours;
        prevCurrent = unit.Current;

        var accWh = (accTime == 0) ? 0 : average * unit.Voltage * accTime; // W*Hour
        wH += accWh;

      }

      return wH;
    }
  }
}
