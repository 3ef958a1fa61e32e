/*
 * Fills SIStatic's static dictionaries and lists with one system, one device and three channels.
 * Shared slot and aux-port blocks are allocated with Marshal.AllocHGlobal. Each lookup is then
 * checked against that state. The finally block frees every unmanaged block and sets both pointer
 * dictionaries back to null, so no later code reads freed memory through them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WbcsData;
using WbcsData.Settings;
using Xunit;

namespace Program.Tests.WbcsData
{
    public class SIStaticTests
    {
        /// <summary>
        /// Allocates an unmanaged block the size of stShareSlot and writes both run states into it.
        /// The caller owns the block and must free it.
        /// </summary>
        static unsafe IntPtr Slot(eDevRunStatus run, eDevRunStatus data)
        {
            IntPtr p = Marshal.AllocHGlobal(sizeof(stShareSlot));
            *(stShareSlot*)p = new stShareSlot { RunStatus = run, DataRunStatus = data };
            return p;
        }

        /// <summary>
        /// Same pattern for an aux port whose only set field is Value. The caller frees it.
        /// </summary>
        static unsafe IntPtr Port(double value)
        {
            IntPtr p = Marshal.AllocHGlobal(sizeof(stSysUnit));
            *(stSysUnit*)p = new stSysUnit { Value = value };
            return p;
        }

        /// <summary>
        /// The sign marks the state: non-negative numbers become enabled channels and negative ones
        /// disabled, using their absolute value. So (10, -11, 12) gives 10 and 12 enabled and 11
        /// disabled.
        /// </summary>
        static WbcsAuxSlotCfg Aux(eAuxType type, params int[] enabledThenDisabled)
        {
            var slot = new WbcsAuxSlotCfg { Enable = true, Type = type };
            foreach (int ch in enabledThenDisabled)
                slot.AuxChannelList.Add(new WbcsAuxChCfg { Enable = ch >= 0, Channel = Math.Abs(ch) });
            return slot;
        }

        [Fact]
        public void LookupsAnswerFromTheStateTheControlProgramSet()
        {
            var dev = new WbcsDevCfg { Enable = true, AuxEnable = true };
            dev.AuxSlotList.Add(Aux(eAuxType.Voltage, 10, -11, 12));
            dev.AuxSlotList.Add(Aux(eAuxType.Temperature, 20));
            var sys = new SISysConfig { Enable = true };
            sys.DeviceList.Add(dev);
            SIStatic.DeviceConfigDict = new Dictionary<string, SISysConfig> { { "S1", sys } };
            SIStatic.ChannelDeviceDict = new Dictionary<int, string> { { 0, "S1" }, { 1, "S1" }, { 2, "S1" } };
            SIStatic.ChannelList = new List<int> { 0, 1, 2 };
            SIStatic.ChsSetting = new WbcsChs();
            // Only channel 1 gets an aux voltage channel. The others keep the default, which reads
            // as -1 in the settings tests.
            SIStatic.ChsSetting.ChannelSet[1].AuxVoltCh = 12;
            SIStatic.ShareSlotDict = new Dictionary<int, IntPtr>
            {
                { 0, Slot(eDevRunStatus.Running, eDevRunStatus.Running) },
                { 1, Slot(eDevRunStatus.Pause, eDevRunStatus.Running) },
                { 2, Slot(eDevRunStatus.Pause, eDevRunStatus.Pause) },
            };
            SIStatic.ShareAPortDict = new Dictionary<int, IntPtr> { { 12, Port(0.0125) } };
            try
            {
                // Channel 5 is not in ChannelList and is dropped. The rest keep the request's
                // order, 2 then 0.
                Assert.Equal(new[] { 2, 0 }, SIStatic.GetChannelList(new List<int> { 2, 5, 0 }));
                // The disabled aux channel 11 is left out of the list.
                Assert.Equal(new[] { 10, 12 }, SIStatic.GetAuxVChannelList(1));
                Assert.Equal(new[] { 20 }, SIStatic.GetAuxTChannels(1));

                var all = new List<int> { 0, 1, 2, 3 };
                // Channel 1 is paused on the device but still records data, so it counts as running only.
                Assert.Equal(new[] { 0, 1 }, SIStatic.GetRunningChannel(all));
                Assert.Equal(new[] { 2 }, SIStatic.GetPausedChannel(all));
                // Graph files are keyed only by the channels counted as running, 0 and 1.
                Assert.Equal(new[] { 0, 1 }, SIStatic.GetRunChGraphFiles("g").Keys);

                SIStatic.CurrentChannel = 2;
                // Reads the data status of CurrentChannel 2, whose DataRunStatus was set to Pause.
                Assert.Equal(eDevRunStatus.Pause, SIStatic.GetChannelDataStat());
                // Channel 1's aux channel 12 maps to the port holding 0.0125, shown as 12.5 with
                // an "m" prefix. Channel 2 has no aux voltage channel, and the expected text is
                // "0".
                Assert.Equal("12.5 m", SIStatic.GetAuxVoltageString(1));
                Assert.Equal("0", SIStatic.GetAuxVoltageString(2));
            }
            finally
            {
                foreach (IntPtr p in SIStatic.ShareSlotDict.Values)
                    Marshal.FreeHGlobal(p);
                foreach (IntPtr p in SIStatic.ShareAPortDict.Values)
                    Marshal.FreeHGlobal(p);
                SIStatic.ShareSlotDict = null;
                SIStatic.ShareAPortDict = null;
            }
        }
    }
}
