using System;
using System.Collections.Generic;

namespace WbcsData
{
    // Object forms of the device configuration structs (stSysConfig, stDevConfig, stAuxSlotCfg,
    // stAuxChCfg, stSlotConfig), as the control program keeps them in SIStatic.DeviceConfigDict.

    [Serializable]
    public class SISysConfig
    {
        public bool Enable { get; set; }
        public List<WbcsDevCfg> DeviceList { get; set; } = new List<WbcsDevCfg>();
    }

    [Serializable]
    public class WbcsDevCfg
    {
        public bool Enable { get; set; }
        public bool AuxEnable { get; set; }
        public List<WbcsAuxSlotCfg> AuxSlotList { get; set; } = new List<WbcsAuxSlotCfg>();
    }

    [Serializable]
    public class WbcsAuxSlotCfg
    {
        public bool Enable { get; set; }
        public eAuxType Type { get; set; }
        public List<WbcsAuxChCfg> AuxChannelList { get; set; } = new List<WbcsAuxChCfg>();
    }

    [Serializable]
    public class WbcsAuxChCfg
    {
        public bool Enable { get; set; }
        public int Channel { get; set; }
    }

    /// <summary>
    /// Slot configuration held in SIStatic.SlotConfigDict; nothing in this library reads it.
    /// </summary>
    [Serializable]
    public class WbcsSlotCfg
    {
    }
}

namespace WbcsData.Utility
{
    /// <summary>
    /// Utility namespace that DataManager imports; it uses no member of it yet.
    /// </summary>
    public static class WbcsUtility
    {
    }
}
