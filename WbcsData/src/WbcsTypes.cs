using System;
using System.Runtime.InteropServices;

namespace WbcsData
{
    /// <summary>
    /// Run status of a channel as the control program reports it. One byte, because it sits in
    /// the shared-memory slot record.
    /// </summary>
    public enum eDevRunStatus : byte
    {
        None,
        Ready,
        Running,
        Pause,
        Fail,
        Safety,
        OverTag,
    }

    /// <summary>
    /// Kind of an aux board slot; one byte in stAuxSlotCfg.
    /// </summary>
    public enum eAuxType : byte
    {
        Voltage,
        Temperature,
    }

    /// <summary>
    /// Main board of a device; one byte in stDevConfig.
    /// </summary>
    public enum eMainBoardType : byte
    {
        WBCS5000,
        WBCS2000,
    }

    /// <summary>
    /// Whether the running program is the server that owns the devices or a client of it.
    /// </summary>
    public enum eAppType
    {
        Server,
        Client,
    }

    /// <summary>
    /// One aux channel of an aux slot: enabled flag and the aux channel number.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stAuxChCfg
    {
        public byte Enable;
        public int Channel;
    }

    // The records below are read through pointers kept in SIStatic's Share*Dict dictionaries. The
    // control program lays the shared memory out with these same structs.

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stShareHeader
    {
        public bool Connected;
    }

    /// <summary>
    /// Shared record of one device, keyed by serial in ShareDevDict.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stShareStruct
    {
        public stShareHeader Header;
    }

    /// <summary>
    /// Shared record of one channel, keyed by channel in ShareSlotDict. RunStatus is what the
    /// device does; DataRunStatus is whether data is still being recorded.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stShareSlot
    {
        public eDevRunStatus RunStatus;
        public eDevRunStatus DataRunStatus;
        public byte StartEnable;
        public DateTime StartTime;
        public uint DataCount;
    }

    /// <summary>
    /// Shared record of one aux port: raw reading and its value in V or degrees C.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stSysUnit
    {
        public Int16 DValue;
        public double Value;
    }
}
