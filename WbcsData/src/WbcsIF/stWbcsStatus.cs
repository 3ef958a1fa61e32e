using System;

namespace WbcsData.WbcsIF
{
    /// <summary>
    /// Device status kept with each device's UPS snapshot (SIDeviceUps.WbcsStatus). Nothing in this
    /// repository reads a member of it.
    /// </summary>
    [Serializable]
    public struct stWbcsStatus
    {
    }
}
