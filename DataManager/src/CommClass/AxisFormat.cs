using System;
using NationalInstruments.UI;

namespace DataManager.CommClass
{
    /// <summary>
    /// How a graph shows one axis choice. Name[0] is the axis key the graph data is read by; the
    /// caption adds the unit, which follows the charge unit (Ah or C) and the current mode.
    /// </summary>
    public class AxisFormat
    {
        private readonly bool _UnitC;
        private eCurrentMode _CurrentMode = eCurrentMode.Normal;

        public string[] Name { get; private set; }
        public FormatStringMode GraphFormatStringMode { get; set; }
        public string GraphFormatString { get; set; }
        public bool MinorGridVisible { get; set; }
        public bool Inverted { get; set; }
        public bool Visible { get; set; }
        public ScaleType ScaleType { get; set; }

        public AxisFormat(string name, bool unitC)
        {
            Name = new string[] { name };
            _UnitC = unitC;
            GraphFormatStringMode = FormatStringMode.Numeric;
            GraphFormatString = "G5";
            // The graph data of a "Log..." axis holds plain values, so the axis itself is logarithmic.
            ScaleType = name.StartsWith("Log") ? ScaleType.Logarithmic : ScaleType.Linear;
            Visible = name != "None";
        }

        public void SetCurrentMode(eCurrentMode mode)
        {
            _CurrentMode = mode;
        }

        public string GetCaption()
        {
            string unit = GetUnit();
            return unit.Length == 0 ? Name[0] : string.Format("{0}({1})", Name[0], unit);
        }

        public override string ToString()
        {
            return GetCaption();
        }

        /// <summary>
        /// Charge and current units change with the mode: per gram (Specific), per cm2 (Density);
        /// in Capacity mode current is a C-rate.
        /// </summary>
        private string GetUnit()
        {
            string n = Name[0];
            string per = _CurrentMode == eCurrentMode.Specific ? "/g" : _CurrentMode == eCurrentMode.Density ? "/cm2" : string.Empty;
            if (n == "None" || n.StartsWith("Log") || n.StartsWith("Cycle"))
                return string.Empty;
            if (n.Contains("Eff.") || n.Contains("/Q1") || n.Contains("/NQ"))
                return "%";
            if (n.Contains("Wh"))
                return "Wh";
            if (n.EndsWith(" Q") || n == "|Q|")
                return (_UnitC ? "C" : "Ah") + per;
            if (n.EndsWith(" P"))
                return "W";
            if (n.Contains("time") || n.Contains("Time"))
                return "s";
            if (n.Contains("Phase"))
                return "deg";
            if (n.Contains("Freq"))
                return "Hz";
            if (n.StartsWith("Temp"))
                return "'C";
            if (n.Contains("Z") || n.StartsWith("Rs"))
                return "ohm";
            if (n.StartsWith("Cs") || n.StartsWith("Cp"))
                return "F";
            if (n.StartsWith("Ls"))
                return "H";
            if (n == "Current" || n.StartsWith("I"))
                return _CurrentMode == eCurrentMode.Capacity ? "C-rate" : "A" + per;
            if (n.Contains("V") || n.StartsWith("E"))
                return "V";
            return string.Empty;
        }
    }
}
