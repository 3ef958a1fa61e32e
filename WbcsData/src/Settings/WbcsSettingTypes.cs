using System;
using System.Collections.Generic;

namespace WbcsData.Settings
{
    /// <summary>
    /// Channel groups: each has a name and the channels in it.
    /// </summary>
    [Serializable]
    public class WbcsGroup
    {
        public List<WbcsGroupItem> GroupList { get; set; } = new List<WbcsGroupItem>();
    }

    [Serializable]
    public class WbcsGroupItem
    {
        public string Name { get; set; } = string.Empty;
        public List<int> ChannelList { get; set; } = new List<int>();
    }

    // The settings below are held in SIStatic for the control program; nothing in this
    // repository reads a member of them.

    [Serializable]
    public class WbcsGraph
    {
    }

    [Serializable]
    public class WbcsGeneralSet
    {
    }

    [Serializable]
    public class WbcsMncSingle
    {
    }

    [Serializable]
    public class SISafety
    {
    }
}
