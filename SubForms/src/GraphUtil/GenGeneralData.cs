/*
 * Builds one report row per raw test record, adding power, load resistance, charge and discharge
 * capacity and energy, and running totals. GetGeneralDataList integrates current over CycleTime
 * record by record, restarting per-cycle sums at each cycle while its running totals span the
 * whole list. GetGeneralDataList_II instead copies the capacity and energy stored on each record
 * and adds a dV/dQ value. Both return rows in input order and keep only rows whose cycle passes
 * the optional filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WbcsFile.Data;

namespace SubForms.GraphUtil
{
  public class GenGeneralData
  {

    /// <summary>
    /// Records are grouped through DataParse.GetDataByCycle and visited cycle by cycle in
    /// dictionary order. accQ, accAbsQ, accWh and absQ live outside the cycle loop and carry across
    /// cycles, while chgQ, dchgQ, chgWh and dchgWh restart at 0 each cycle.
    /// </summary>
    public static List<UnitReportGeneralData> GetGeneralDataList(List<object> dataList, List<uint> cycFilter = null, bool unitCoulomb = false)
    {
      List<UnitReportGeneralData> list = new List<UnitReportGeneralData>();

      var cyclDicIter = DataParse.GetDataByCycle(dataList.Select(s => (UnitRawData)s).ToList()).GetEnumerator();

      
      TimeSpan prvTime;
      double accQ = 0, accAbsQ = 0, accWh = 0;
      double absQ = 0;
      while (cyclDicIter.MoveNext())
      {
        List<UnitRawData> cyclList = cyclDicIter.Current.Value;

        var iter = cyclList.GetEnumerator();

        if (cyclList.Count > 0)
        {
          var first = true;
          double average = 0;
          var prevCurrent = 0.0;
          // Resetting prvTime makes the first record's step run from the cycle start, so its time
          // step is its full CycleTime.
          prvTime = new TimeSpan(0);
          double chgQ = 0, dchgQ = 0, chgWh = 0, dchgWh = 0;

          while (iter.MoveNext())
          {
            var unit = iter.Current;
            var accTime = unit.CycleTime.Subtract(prvTime).TotalHours;
            var power = unit.Current * unit.Voltage;
            var load = (unit.Current == 0) ? 0 : (unit.Voltage / unit.Current);

            // The average restarts at the record's own current when the sign flips between charge
            // (including 0 A) and discharge, so a step from 2 A to -3 A counts -3 A rather than
            // -0.5 A.
            if ((first == true) || ((unit.Current >= 0 && prevCurrent < 0) || (unit.Current < 0 && prevCurrent >= 0)))
            {
              average = unit.Current;
              first = false;
            }
            else
              average = (unit.Current + prevCurrent) / 2.0;
            prevCurrent = unit.Current;

            // Acc chg/Dischg Q
            var chgDchgQ = average * accTime;
            var chgDchgWh = average * unit.Voltage * accTime;

            // Running totals grow for every record, even when the filter drops the row.
            accQ += chgDchgQ;
            accAbsQ += Math.Abs(chgDchgQ);
            accWh += chgDchgWh;

            // Chg/Dchg Q
            if (unit.Current >= 0)
            {
              chgQ += chgDchgQ;
              chgWh += chgDchgWh;
            }
            else
            {
              dchgQ += chgDchgQ;
              dchgWh += chgDchgWh;
            }

            // Abs Q
            if ((unit.CellStatus != DataFile.eCellStatus.idle) && (unit.Current != 0))
            {
              absQ = Math.Abs(unit.Current > 0 ? chgQ : dchgQ);
            }

            // Generate Data Class
            UnitReportGeneralData genDataItem = new UnitReportGeneralData(unit);
            genDataItem.Power = power;
            genDataItem.Load = load;
            genDataItem.AccQ = (unitCoulomb) ? accQ * 3600.0 : accQ;
            genDataItem.AbsQ = (unitCoulomb) ? absQ * 3600.0 : absQ;
            genDataItem.AccAbsQ = (unitCoulomb) ? accAbsQ * 3600.0 : accAbsQ;
            genDataItem.AccWh = accWh;
            genDataItem.ChgPwr = (unit.Current > 0) ? power : 0;
            genDataItem.DchgPwr = Math.Abs((unit.Current < 0) ? power : 0);
            genDataItem.ChgQ = (unitCoulomb) ? chgQ * 3600.0 : chgQ;
            genDataItem.DchgQ = Math.Abs((unitCoulomb) ? dchgQ * 3600 : dchgQ);
            genDataItem.ChgWh = chgWh;
            genDataItem.DchgWh = Math.Abs(dchgWh);

            if (cycFilter == null)
              list.Add(genDataItem);
            else if (cycFilter.Contains((uint)genDataItem.CycleNo))
              list.Add(genDataItem);

            // prvTime moves on only after the row is built, so the next step is measured from this
            // record.
            prvTime = unit.CycleTime;
          }
        }
      }

      return list;
    }

    /// <summary>
    /// Each row copies its record's stored values, and nothing accumulates between rows. dV/dQ
    /// divides the capacity for the current direction by the voltage change from the previous
    /// record, which may lie in another cycle.
    /// </summary>
    public static List<UnitReportGeneralData> GetGeneralDataList_II(List<object> dataList, List<uint> cycFilter = null, bool unitCoulomb = false)
    {
      List<UnitReportGeneralData> list = new List<UnitReportGeneralData>();

      var objList = dataList.Select(s => (UnitRawData)s).ToList();

      for (int i = 0; i < objList.Count; ++i)
      {
        if (objList == null)
          continue;
        else
        {
          //diffV
          double diffV = (i == 0) ? 0 : Math.Abs(objList[i].Voltage - objList[i - 1].Voltage);

          //dVdQ
          double Q = 0.0;

          // At rest (0 A) Q stays 0, which makes DVDQ 0.
          if (objList[i].Current > 0)
          {
            Q = objList[i].ChargeQ;
          }
          else if (objList[i].Current < 0)
          {
            Q = objList[i].DischargeQ;
          }

          double chgQ = objList[i].ChargeQ;
          double dchgQ = objList[i].DischargeQ;
          // Net capacity subtracts DischargeQ, while the absolute total adds it.
          double accQ = objList[i].ChargeQ - objList[i].DischargeQ;
          double accAbsQ = objList[i].ChargeQ + objList[i].DischargeQ;

          // The coulomb factor is applied before DVDQ is formed, so DVDQ is then in coulombs per
          // volt; energy fields stay in watt-hours.
          if (unitCoulomb)
          {
            Q *= 3600.0;

            chgQ *= 3600.0;
            dchgQ *= 3600.0;
            accQ *= 3600.0;
            accAbsQ *= 3600.0;
          }


          UnitReportGeneralData genDataItem = new UnitReportGeneralData();
          genDataItem.TestTime = objList[i].TestTime;
          genDataItem.CycleNo = objList[i].CycleIndex;
          genDataItem.CycleTime = objList[i].CycleTime;
          genDataItem.StepNo = objList[i].StepIndex;
          genDataItem.TotalStep = objList[i].TotalStep;
          genDataItem.StepTime = objList[i].StepTime;
          genDataItem.Current = objList[i].Current;
          genDataItem.Voltage = objList[i].Voltage;
          genDataItem.Auxiliary = objList[i].Auxiliary;
          genDataItem.Temperature = objList[i].Temperature;
          genDataItem.Ocp = objList[i].Ocp;
          genDataItem.Range = objList[i].IRangeString;
          genDataItem.Rest = (objList[i].CellStatus == DataFile.eCellStatus.idle);
          genDataItem.Power = objList[i].Voltage * objList[i].Current;
          genDataItem.Load = (objList[i].Current == 0) ? 0 : objList[i].Voltage / objList[i].Current;
          genDataItem.AccQ = accQ;
          genDataItem.AbsQ = Q;
          genDataItem.AccAbsQ = accAbsQ;
          genDataItem.AccWh = objList[i].ChargeE - objList[i].DischargeE;
          genDataItem.ChgPwr = (objList[i].Current > 0) ? objList[i].Current * objList[i].Voltage : 0;
          // Positive, as in GetGeneralDataList.
          genDataItem.DchgPwr = (objList[i].Current < 0) ? Math.Abs(objList[i].Current * objList[i].Voltage) : 0;
          genDataItem.ChgQ = chgQ;
          genDataItem.DchgQ = dchgQ;
          genDataItem.ChgWh = objList[i].ChargeE;
          genDataItem.DchgWh = objList[i].DischargeE;
          // Example: Q of 0.5 Ah and a 0.01 V step give 50 Ah/V; the first record, with diffV 0,
          // gets 0.
          genDataItem.DVDQ = (diffV == 0) ? 0 : Q / diffV;

          if (cycFilter == null)
            list.Add(genDataItem);
          else if (cycFilter.Contains((uint)genDataItem.CycleNo))
            list.Add(genDataItem);
        }
      }

      return list;
    }
  }
}
