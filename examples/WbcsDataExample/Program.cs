/*
 * Settings and the UPS snapshot each go through a save then load round trip, so the printed values
 * are the ones read back from disk. The second half keeps everything in SIStatic's static fields,
 * with the live slot and aux port records in unmanaged memory reached through raw pointers. Those
 * fields are all assigned before the first query, and the memory is freed only after the last one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using WbcsData;
using WbcsData.Settings;

namespace WbcsDataExample
{
    /// <summary>
    /// Does what the cycler's control program does with WbcsData: saves its settings and UPS
    /// snapshot into a settings folder and loads them back, then fills SIStatic with a device
    /// configuration and live slot records and asks it which channels run.
    /// Usage: WbcsDataExample.exe [settings folder]
    /// </summary>
    static unsafe class Program
    {
        static void Main(string[] args)
        {
            // Without an argument the folder sits under the user's temp path; CreateDirectory does
            // nothing when it already exists, so repeated runs reuse the same files.
            string dir = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "WbcsDataExample");
            Directory.CreateDirectory(dir);
            Console.WriteLine("Settings folder: " + dir);

            // Settings: load, or fall back to defaults, change, save, load again.
            string lanFile = Path.Combine(dir, "lan.cfg");
            // A null result from loading is replaced by a fresh default object, so the first print
            // has something to show.
            WbcsLanSet lan = WbcsLanSet.LoadFromFile(lanFile) ?? new WbcsLanSet();
            Console.WriteLine("LAN addresses before: " + string.Join(", ", lan.LanIpList));
            lan.LanIpList = new List<string> { "192.168.0.10", "192.168.0.11" };
            lan.AutoConnection = true;
            WbcsLanSet.SaveToFile(lanFile, lan);
            lan = WbcsLanSet.LoadFromFile(lanFile);
            Console.WriteLine("LAN addresses after:  " + string.Join(", ", lan.LanIpList) + ", auto connect " + lan.AutoConnection);

            string chsFile = Path.Combine(dir, "chs.cfg");
            WbcsChs chs = new WbcsChs();
            // Index 1 is the second channel; these two values are what the reload should
            // reproduce.
            chs.ChannelSet[1].AuxVoltCh = 12;
            chs.ChannelSet[1].AuxTempCh = 20;
            WbcsChs.SaveToFile(chsFile, chs);
            chs = WbcsChs.LoadFromFile(chsFile);
            Console.WriteLine("Channel 1 maps to aux voltage {0} and aux temperature {1}", chs.ChannelSet[1].AuxVoltCh, chs.ChannelSet[1].AuxTempCh);

            string upsFile = Path.Combine(dir, "ups.dat");
            SIUps ups = new SIUps();
            ups.SysUpsList[0].DevUpsList[0].SlotUpsList[1].SeqFile = "cycle.sch";
            ups.SysUpsList[0].DevUpsList[0].SlotUpsList[1].DataFile = "CH001.wrd";
            ups.SysUpsList[0].DevUpsList[0].SlotUpsList[1].DataCount = 1500;
            SIUps.SaveToFile(upsFile, ups);
            ups = SIUps.LoadFromFile(upsFile);
            // Read back through the same system, device and slot indexes that were written.
            SISlotUps slot = ups.SysUpsList[0].DevUpsList[0].SlotUpsList[1];
            Console.WriteLine("UPS snapshot of {0:s}: slot 1 ran {1} into {2}, {3} records", ups.Now, slot.SeqFile, slot.DataFile, slot.DataCount);

            // State: one device with three channels, an aux voltage board and live slot records.
            var dev = new WbcsDevCfg { Enable = true, AuxEnable = true };
            var aux = new WbcsAuxSlotCfg { Enable = true, Type = eAuxType.Voltage };
            aux.AuxChannelList.Add(new WbcsAuxChCfg { Enable = true, Channel = 12 });
            dev.AuxSlotList.Add(aux);
            var sys = new SISysConfig { Enable = true };
            sys.DeviceList.Add(dev);
            // All three channel numbers map to the one device key, so aux lookups for any of them
            // reach the voltage board added above.
            SIStatic.DeviceConfigDict = new Dictionary<string, SISysConfig> { { "WBCS-001", sys } };
            SIStatic.ChannelDeviceDict = new Dictionary<int, string> { { 0, "WBCS-001" }, { 1, "WBCS-001" }, { 2, "WBCS-001" } };
            SIStatic.ChannelList = new List<int> { 0, 1, 2 };
            SIStatic.ChsSetting = chs;

            // Entry ch is the status of channel ch: 0 running, 1 paused, 2 ready.
            var status = new[] { eDevRunStatus.Running, eDevRunStatus.Pause, eDevRunStatus.Ready };
            SIStatic.ShareSlotDict = new Dictionary<int, IntPtr>();
            for (int ch = 0; ch < status.Length; ch++)
            {
                // Each slot record gets its own unmanaged block, which is filled by writing the
                // whole struct. DataCount becomes 100 × ch, so channel 2 reports 200 records.
                IntPtr p = Marshal.AllocHGlobal(sizeof(stShareSlot));
                *(stShareSlot*)p = new stShareSlot { RunStatus = status[ch], DataRunStatus = status[ch], StartTime = DateTime.Now, DataCount = (uint)(100 * ch) };
                SIStatic.ShareSlotDict.Add(ch, p);
            }
            // Keyed 12, the aux channel number set both on the board and in channel 1's settings.
            IntPtr port = Marshal.AllocHGlobal(sizeof(stSysUnit));
            *(stSysUnit*)port = new stSysUnit { DValue = 1024, Value = 0.0125 };
            SIStatic.ShareAPortDict = new Dictionary<int, IntPtr> { { 12, port } };

            var all = new List<int> { 0, 1, 2 };
            Console.WriteLine("Running channels: " + string.Join(", ", SIStatic.GetRunningChannel(all)));
            Console.WriteLine("Paused channels:  " + string.Join(", ", SIStatic.GetPausedChannel(all)));
            Console.WriteLine("Aux voltage channels of channel 1: " + string.Join(", ", SIStatic.GetAuxVChannelList(1)));
            Console.WriteLine("Aux voltage on channel 1: " + SIStatic.GetAuxVoltageString(1) + "V");
            // The two calls that follow take no channel argument, so they read the channel chosen
            // here.
            SIStatic.CurrentChannel = 2;
            Console.WriteLine("Channel 2: data status {0}, {1} records", SIStatic.GetChannelDataStat(), SIStatic.GetDataCountString());

            // Freed only after the last SIStatic call; the dictionaries still hold these pointers
            // afterwards.
            foreach (IntPtr p in SIStatic.ShareSlotDict.Values)
                Marshal.FreeHGlobal(p);
            Marshal.FreeHGlobal(port);
        }
    }
}
