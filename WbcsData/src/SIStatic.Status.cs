using System;

namespace WbcsData
{
    public partial class SIStatic
    {
        /// <summary>
        /// What the device does on the channel, from its shared slot record; None when the channel
        /// has no record.
        /// </summary>
        public static unsafe eDevRunStatus GetRunStatus(int channel)
        {
            if (ShareSlotDict == null || !ShareSlotDict.ContainsKey(channel))
                return eDevRunStatus.None;

            stShareSlot* ss = (stShareSlot*)ShareSlotDict[channel];
            return ss->RunStatus;
        }

        /// <summary>
        /// Whether data is being recorded on the channel; None when the channel has no record.
        /// </summary>
        public static unsafe eDevRunStatus GetDataStatus(int channel)
        {
            if (ShareSlotDict == null || !ShareSlotDict.ContainsKey(channel))
                return eDevRunStatus.None;

            stShareSlot* ss = (stShareSlot*)ShareSlotDict[channel];
            return ss->DataRunStatus;
        }
    }
}
