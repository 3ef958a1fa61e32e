// The settings half of WELNOVAN.Properties.Settings; its other half (constructor and handlers) is
// src/Differential_Analysis/Properties/Settings.Designer.cs.
namespace WELNOVAN.Properties
{
    using System.Configuration;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoUpdate
        {
            get { return (bool)this["AutoUpdate"]; }
            set { this["AutoUpdate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Coulomb
        {
            get { return (bool)this["Coulomb"]; }
            set { this["Coulomb"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int PreAvgFactor
        {
            get { return (int)this["PreAvgFactor"]; }
            set { this["PreAvgFactor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int PostAvgFactor
        {
            get { return (int)this["PostAvgFactor"]; }
            set { this["PostAvgFactor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0.01")]
        public double dV
        {
            get { return (double)this["dV"]; }
            set { this["dV"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Q0
        {
            get { return (double)this["Q0"]; }
            set { this["Q0"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int RawDataPlotType
        {
            get { return (int)this["RawDataPlotType"]; }
            set { this["RawDataPlotType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int VoltProfilePlotType
        {
            get { return (int)this["VoltProfilePlotType"]; }
            set { this["VoltProfilePlotType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int CapacityPlotType
        {
            get { return (int)this["CapacityPlotType"]; }
            set { this["CapacityPlotType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DiffCapPlotType
        {
            get { return (int)this["DiffCapPlotType"]; }
            set { this["DiffCapPlotType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DiffVoltPlotType
        {
            get { return (int)this["DiffVoltPlotType"]; }
            set { this["DiffVoltPlotType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SaveType
        {
            get { return (int)this["SaveType"]; }
            set { this["SaveType"] = value; }
        }
    }
}
