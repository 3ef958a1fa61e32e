/*
 * Holds the process-wide state of a channel monitoring front end in static members and answers
 * queries over that state. The queries draw on two sources. One is configuration objects:
 * DeviceConfigDict, ChsSetting and GroupSetting. The other is dictionaries of raw addresses:
 * ShareSlotDict, ShareAPortDict, ShareTPortDict and ShareDevDict. The unsafe methods cast those
 * addresses to stShareSlot, stSysUnit or stShareStruct and read them directly. ChannelList filters
 * active channels for most list and file-path builders, and CurrentChannel picks the slot for the
 * parameterless overloads. All of this state must be filled before the queries run, since several
 * methods index the dictionaries without a key check and throw when an entry is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using WbcsData.Settings;
using WbcsIF;
using Microsoft.Win32;

namespace WbcsData
{
    public partial class SIStatic
    {
        //-------------------------------
        // MsgBox Caption
        //-------------------------------
        // Language Changing and Server-Client differencing
        //-------------------------------
        public static string MsgBoxCaption { get; set; }

        public static eAppType AppType { get; set; }
        /// <summary>
        /// Slot number used by the parameterless overloads (GetChannelDataStat, GetDataStatus,
        /// GetDataCountString, GetAuxVoltageString, GetAuxTempString); it is both a key of
        /// ShareSlotDict and an index into ChsSetting.ChannelSet.
        /// </summary>
        public static int CurrentChannel { get; set; }

        /// <summary>
        /// Connect 여부
        /// </summary>
        public static bool Connected { get; set; }

        // global:: because inside namespace WbcsData the name WbcsIF means WbcsData.WbcsIF.
        public static global::WbcsIF.RemoteServer _RemoteServer { get; set; }

        public static string SettingsFolderPath { get; set; }
        public static string BackupFolderPath { get; set; }


        /// <summary>
        /// Numbers of the active channels; nearly every list, path and group builder below keeps
        /// only channels found here, and List.Contains makes each such check a linear scan.
        /// </summary>
        public static List<int> ChannelList;
        /// <summary>
        /// Maps a channel to a device serial, which the per-channel aux lookups then use as the key
        /// into DeviceConfigDict.
        /// </summary>
        public static Dictionary<int, string> ChannelDeviceDict;
        /// <summary>
        /// Channel number to the address of that channel's stShareSlot block; the getters cast and
        /// dereference these addresses with no lifetime check, so each block must stay mapped while
        /// its address is in the dictionary.
        /// </summary>
        public static Dictionary<int, IntPtr> ShareSlotDict;
        /// <summary>
        /// This and ShareTPortDict map aux voltage and aux temperature channel numbers to stSysUnit
        /// blocks, reached through the AuxVoltCh and AuxTempCh of a channel's ChsSetting entry.
        /// </summary>
        public static Dictionary<int, IntPtr> ShareAPortDict;
        public static Dictionary<int, IntPtr> ShareTPortDict;
        /// <summary>
        /// Device serial to its stShareStruct block, whose Header.Connected flag the IsConnected
        /// overloads read.
        /// </summary>
        public static Dictionary<string, IntPtr> ShareDevDict;
        /// <summary>
        /// Per-serial configuration; its keys form the serial list, and its enabled entries are
        /// walked by the aux channel collectors.
        /// </summary>
        public static Dictionary<string, SISysConfig> DeviceConfigDict { get; set; }

        public static Dictionary<int, WbcsSlotCfg> SlotConfigDict { get; set; }
        public static Dictionary<int, WbcsAuxChCfg> APortConfigDict { get; set; }
        public static Dictionary<int, WbcsAuxChCfg> TPortConfigDict { get; set; }
        /// <summary>
        /// Rebuilt by RefreshAuxList with the enabled voltage (DeviceLstV2) and temperature
        /// (DeviceLstT) aux channels, duplicates included.
        /// </summary>
        public static List<int> DeviceLstV2 { get; set; }
        public static List<int> DeviceLstT { get; set; }

        public static WbcsFolder FolderSetting { get; set; }
        public static WbcsGraph GraphSetting { get; set; }
        public static WbcsGroup GroupSetting { get; set; }
        public static SISafety SafetySetting { get; set; }
        public static WbcsChs ChsSetting { get; set; }
        public static WbcsGeneralSet GeneralSetting { get; set; }
        public static WbcsMncSingle MncSinglaSetting { get; set; }
        public static DateTime StartTime { get; set; }
        #region ::

        /// <summary>
        /// Returns true as soon as one device block in ShareDevDict reports Header.Connected; an
        /// empty dictionary yields false, and a null one throws.
        /// </summary>
        public static unsafe bool IsConnected()
        {
            bool result = false;
            Dictionary<string, IntPtr>.Enumerator emu = SIStatic.ShareDevDict.GetEnumerator();
            while (emu.MoveNext())
            {
                unsafe
                {
                    stShareStruct* pss = (stShareStruct*)emu.Current.Value;
                    if (pss->Header.Connected == true)
                    {
                        result = true;
                        break;
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// Reads the flag of one device; a serial absent from ShareDevDict throws
        /// KeyNotFoundException rather than returning false.
        /// </summary>
        public static unsafe bool IsConnected(string serialNo)
        {
            stShareStruct* pss = (stShareStruct*)SIStatic.ShareDevDict[serialNo];
            return pss->Header.Connected;
        }

        public static int GetSysIndex(int channel)
        {
            return 0;
        }

        /// <summary>
        /// Keeps the input channels that are active, in input order, and duplicates survive; for
        /// example [5, 9, 5] with 9 inactive gives [5, 5].
        /// </summary>
        public static List<int> GetChannelList(List<int> chlist)
        {
            List<int> newlist = new List<int>();

            foreach (int i in chlist)
            {
                if (!SIStatic.ChannelList.Contains(i))
                    continue;

                newlist.Add(i);
            }

            return newlist;
        }

        /// <summary>
        /// Reads DataRunStatus of CurrentChannel's slot and falls back to None when the dictionary
        /// is missing or lacks the channel; GetDataStatus() below computes the same result.
        /// </summary>
        public static unsafe eDevRunStatus GetChannelDataStat()
        {

            if (ShareSlotDict == null)
                return eDevRunStatus.None;

            if (ShareSlotDict.ContainsKey(CurrentChannel) == false)
                return eDevRunStatus.None;

            stShareSlot* st = (stShareSlot*)SIStatic.ShareSlotDict[CurrentChannel];

            return st->DataRunStatus;
        }

        public static List<string> GetSerialList()
        {
            // LAN연결 이후(장비리스트를 받고 나서) 실행

            return DeviceConfigDict.Keys.ToList();
        }

        /// <summary>
        /// A channel counts as running when its run status is outside the six listed states. In one
        /// of those states, it counts only if GetDataStatus still reports Running. For example, a
        /// channel in Pause with data status Running is returned, while one in Pause with data
        /// status None is not.
        /// </summary>
        public static List<int> GetRunningChannel(List<int> chlist)
        {
            List<int> running = new List<int>();
            for (int i = 0; i < chlist.Count; i++)
            {
                eDevRunStatus runstat = GetRunStatus(chlist[i]);
                switch (runstat)
                {
                    case eDevRunStatus.Ready:
                    case eDevRunStatus.Pause:
                    case eDevRunStatus.Fail:
                    case eDevRunStatus.Safety:
                    case eDevRunStatus.OverTag:
                    case eDevRunStatus.None:
                        runstat = GetDataStatus(chlist[i]);
                        if (runstat == eDevRunStatus.Running)
                        {
                            running.Add(chlist[i]);
                        }
                        break;
                    default:
                        running.Add(chlist[i]);
                        break;
                }
            }

            return running;
        }

        /// <summary>
        /// Paused means run status Pause, Fail, Safety or OverTag, so Ready and None never qualify;
        /// both statuses are read for every channel, even when the run status already rules it out.
        /// </summary>
        public static List<int> GetPausedChannel(List<int> chlist)
        {
            List<int> paused = new List<int>();
            for (int i = 0; i < chlist.Count; i++)
            {
                eDevRunStatus runstat = SIStatic.GetRunStatus(chlist[i]);
                eDevRunStatus datastat = SIStatic.GetDataStatus(chlist[i]);
                if (runstat == eDevRunStatus.Pause
                    || runstat == eDevRunStatus.Fail
                    || runstat == eDevRunStatus.Safety
                    || runstat == eDevRunStatus.OverTag)
                {
                    // A channel still recording data counts as running (GetRunningChannel), not paused.
                    if (datastat != eDevRunStatus.Running)
                    {
                        paused.Add(chlist[i]);
                    }
                }
            }

            return paused;

        }

        public static unsafe eDevRunStatus GetDataStatus()
        {
            eDevRunStatus st = eDevRunStatus.None;
            if (ShareSlotDict != null)
            {
                if (ShareSlotDict.ContainsKey(CurrentChannel) == true)
                {
                    stShareSlot* ss = (stShareSlot*)ShareSlotDict[CurrentChannel];
                    st = ss->DataRunStatus;
                }
            }

            return st;
        }

        /// <summary>
        /// Any nonzero StartEnable value gives true; a missing dictionary or unknown channel gives
        /// false.
        /// </summary>
        public static unsafe bool IsStartEnable(int channel)
        {

            bool ret = false;
            if (ShareSlotDict != null)
            {
                if (ShareSlotDict.ContainsKey(channel) == true)
                {
                    stShareSlot* ss = (stShareSlot*)ShareSlotDict[channel];
                    ret = (ss->StartEnable) == 0 ? false : true;
                }
            }

            return ret;
        }

        /// <summary>
        /// A missing dictionary or unknown channel returns default(DateTime).
        /// </summary>
        public static unsafe DateTime GetStartTime(int channel)
        {
            DateTime dt = new DateTime();
            if (ShareSlotDict != null)
            {
                if (ShareSlotDict.ContainsKey(channel) == true)
                {
                    stShareSlot* ss = (stShareSlot*)ShareSlotDict[channel];
                    dt = ss->StartTime;
                }
            }

            return dt;
        }

        /// <summary>
        /// Has no null or key check, so ShareSlotDict must be set and must contain CurrentChannel,
        /// or this throws.
        /// </summary>
        public static unsafe string GetDataCountString()
        {

            stShareSlot* ss = (stShareSlot*)ShareSlotDict[CurrentChannel];

            return ss->DataCount.ToString();
        }

        /// <summary>
        /// Returns the raw DValue of an aux voltage port, or 0 when the port is unknown, so a
        /// missing port and a reading of 0 look alike; GetAuxTDValue does the same over
        /// ShareTPortDict.
        /// </summary>
        public static unsafe Int16 GetAuxVDValue(int channel)
        {
            Int16 ret = 0;

            if (ShareAPortDict != null)
            {
                if (ShareAPortDict.ContainsKey(channel) == true)
                {
                    stSysUnit* ss = (stSysUnit*)ShareAPortDict[channel];
                    ret = ss->DValue;
                }
            }

            return ret;
        }

        public static unsafe Int16 GetAuxTDValue(int channel)
        {
            Int16 ret = 0;

            if (ShareTPortDict != null)
            {
                if (ShareTPortDict.ContainsKey(channel) == true)
                {
                    stSysUnit* ss = (stSysUnit*)ShareTPortDict[channel];
                    ret = ss->DValue;
                }
            }

            return ret;
        }

        /// <summary>
        /// Looks up CurrentChannel's AuxVoltCh, then that port's block. A present port is formatted
        /// by ToEngineeringNotation with an extra argument of 3, while each fallback formats 0.0
        /// with ToEngineeringNotationII. Whenever ShareAPortDict is set, ChsSetting must be set
        /// too, and CurrentChannel must index ChannelSet.
        /// </summary>
        public static unsafe string GetAuxVoltageString()
        {
            string ret = string.Empty;

            if (ShareAPortDict != null)
            {
                if (ShareAPortDict.ContainsKey(ChsSetting.ChannelSet[CurrentChannel].AuxVoltCh) == true)
                {
                    stSysUnit* ss = (stSysUnit*)ShareAPortDict[ChsSetting.ChannelSet[CurrentChannel].AuxVoltCh];
                    ret = CommonLib.CoTypeString.ToEngineeringNotation(ss->Value, string.Empty, string.Empty, 3);
                }
                else
                {
                    ret = CommonLib.CoTypeString.ToEngineeringNotationII(0.0, string.Empty, string.Empty);
                }
            }
            else
            {
                ret = CommonLib.CoTypeString.ToEngineeringNotationII(0.0, string.Empty, string.Empty);
            }

            return ret;
        }

        /// <summary>
        /// Same lookup for a given channel, except a present port also goes through
        /// ToEngineeringNotationII, so the two overloads can format the same reading differently.
        /// </summary>
        public static unsafe string GetAuxVoltageString(int channel)
        {
            string ret = string.Empty;

            if (ShareAPortDict != null)
            {
                if (ShareAPortDict.ContainsKey(ChsSetting.ChannelSet[channel].AuxVoltCh) == true)
                {
                    stSysUnit* ss = (stSysUnit*)ShareAPortDict[ChsSetting.ChannelSet[channel].AuxVoltCh];
                    ret = CommonLib.CoTypeString.ToEngineeringNotationII(ss->Value, string.Empty, string.Empty);
                }
                else
                {
                    ret = CommonLib.CoTypeString.ToEngineeringNotationII(0.0, string.Empty, string.Empty);
                }
            }
            else
            {
                ret = CommonLib.CoTypeString.ToEngineeringNotationII(0.0, string.Empty, string.Empty);
            }

            return ret;
        }

        /// <summary>
        /// Temperature text with one decimal in the current culture; for example, 25.37 becomes
        /// "25.4", and a missing port or dictionary gives "0.0".
        /// </summary>
        public static unsafe string GetAuxTempString()
        {
            string ret = string.Empty;

            if (ShareTPortDict != null)
            {
                if (ShareTPortDict.ContainsKey(ChsSetting.ChannelSet[CurrentChannel].AuxTempCh) == true)
                {
                    stSysUnit* ss = (stSysUnit*)ShareTPortDict[ChsSetting.ChannelSet[CurrentChannel].AuxTempCh];
                    ret = String.Format("{0:F1}", ss->Value);
                }
                else
                {
                    ret = String.Format("{0:F1}", 0);
                }
            }
            else
            {
                ret = String.Format("{0:F1}", 0);
            }

            return ret;
        }

        public static unsafe string GetAuxTempString(int channel)
        {
            string ret = string.Empty;

            if (ShareTPortDict != null)
            {
                if (ShareTPortDict.ContainsKey(ChsSetting.ChannelSet[channel].AuxTempCh) == true)
                {
                    stSysUnit* ss = (stSysUnit*)ShareTPortDict[ChsSetting.ChannelSet[channel].AuxTempCh];
                    ret = String.Format("{0:F1}", ss->Value);
                }
                else
                {
                    ret = String.Format("{0:F1}", 0);
                }
            }
            else
            {
                ret = String.Format("{0:F1}", 0);
            }

            return ret;
        }

        /// <summary>
        /// Scans ChannelList for its smallest and largest numbers, so [3, 12, 7] gives min 3 and
        /// max 12; an empty list leaves the seeds min 255 and max -1, and min greater than max
        /// marks that case.
        /// </summary>
        public static void GetChannelMinMax(out int min, out int max)
        {
            min = 255;
            max = -1;

            foreach (int i in ChannelList)
            {
                min = Math.Min(min, i);
                max = Math.Max(max, i);
            }
        }

        #endregion

        /// <summary>
        /// Walks each enabled configuration, then each device's enabled aux slots of Voltage type,
        /// and collects each enabled aux channel once, in order of first appearance. Unlike the
        /// per-channel overloads, it does not check device Enable or AuxEnable flags.
        /// </summary>
        public static int[] GetAuxVChannels()
        {
            // 전체 실행중, 사용 채널 목록에서 사용중인 auxv 채널 목록을 가져옴
            List<int> chs = new List<int>();

            foreach (KeyValuePair<string, SISysConfig> kvp in DeviceConfigDict)
            {
                SISysConfig ss = kvp.Value;
                // 사용중인 것만 추출
                if (ss.Enable)
                {
         
                    for (int i = 0; i < ss.DeviceList.Count; i++)
                    {
                        WbcsDevCfg ds = ss.DeviceList[i];
                        for (int k = 0; k < ds.AuxSlotList.Count; k++)
                        {
                            WbcsAuxSlotCfg aux = ds.AuxSlotList[k];
                            // 전압 타입
                            if (aux.Enable && aux.Type == eAuxType.Voltage)
                            {
                                for (int j = 0; j < aux.AuxChannelList.Count; j++)
                                {
                                    if (!aux.AuxChannelList[j].Enable) continue;
                                    // Contains on a List makes the de-duplication quadratic in the
                                    // number of aux channels, and the first occurrence keeps its
                                    // position.
                                    if (chs.Contains(aux.AuxChannelList[j].Channel)) continue;
                                    chs.Add(aux.AuxChannelList[j].Channel);
                                }
                            }
                        }
                    }
                }
            }

            return chs.ToArray();
        }

        /// <summary>
        /// aux 및 aux g 채널을 갱신한다.
        /// </summary>
        public static void RefreshAuxList()
        {
            SIStatic.DeviceLstV2 = new List<int>();
            SIStatic.DeviceLstT = new List<int>();

            foreach (KeyValuePair<string, SISysConfig> kvp in DeviceConfigDict)
            {
                SISysConfig ss = kvp.Value;
                // 사용중인 것만 추출
                if (ss.Enable)
                {
                    for (int i = 0; i < ss.DeviceList.Count; i++)
                    {
                        WbcsDevCfg ds = ss.DeviceList[i];
                        for (int k = 0; k < ds.AuxSlotList.Count; k++)
                        {
                            WbcsAuxSlotCfg aux = ds.AuxSlotList[k];
                            // 전압 타입
                            if (aux.Enable && aux.Type == eAuxType.Voltage)
                            {
                                for (int j = 0; j < aux.AuxChannelList.Count; j++)
                                {
                                    if (!aux.AuxChannelList[j].Enable) continue;
                                    SIStatic.DeviceLstV2.Add(aux.AuxChannelList[j].Channel);
                                }
                            }
                            // 온도 타입
                            else if (aux.Enable && aux.Type == eAuxType.Temperature)
                            {
                                for (int j = 0; j < aux.AuxChannelList.Count; j++)
                                {
                                    if (!aux.AuxChannelList[j].Enable) continue;
                                    SIStatic.DeviceLstT.Add(aux.AuxChannelList[j].Channel);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same result as GetAuxVChannels(), returned as a List.
        /// </summary>
        public static List<int> GetAuxVChannelList()
        {
            // 전체 실행중, 사용 채널 목록에서 사용중인 auxv 채널 목록을 가져옴
            List<int> chs = new List<int>();

            foreach (KeyValuePair<string, SISysConfig> kvp in DeviceConfigDict)
            {
                SISysConfig ss = kvp.Value;
                // 사용중인 것만 추출
                if (ss.Enable)
                {
                    for (int i = 0; i < ss.DeviceList.Count; i++)
                    {
                        WbcsDevCfg ds = ss.DeviceList[i];
                        for (int k = 0; k < ds.AuxSlotList.Count; k++)
                        {
                            WbcsAuxSlotCfg aux = ds.AuxSlotList[k];
                            // 전압 타입
                            if (aux.Enable && aux.Type == eAuxType.Voltage)
                            {
                                for (int j = 0; j < aux.AuxChannelList.Count; j++)
                                {
                                    if (!aux.AuxChannelList[j].Enable) continue;
                                    if (chs.Contains(aux.AuxChannelList[j].Channel)) continue;
                                    chs.Add(aux.AuxChannelList[j].Channel);
                                }
                            }
                        }
                    }
                }
            }

            return chs;
        }

        /// <summary>
        /// Resolves the channel's device through ChannelDeviceDict and DeviceConfigDict, each of
        /// which throws KeyNotFoundException on an unknown key. It then collects the enabled
        /// voltage aux channels of that configuration alone, skipping devices whose Enable or
        /// AuxEnable is false. A disabled configuration gives an empty list.
        /// </summary>
        public static List<int> GetAuxVChannelList(int channel)
        {
            // 구성에 설정된 채널목록을 가져옴
            List<int> chs = new List<int>();

            string serial = SIStatic.ChannelDeviceDict[channel];
            SISysConfig ss = DeviceConfigDict[serial];

            // 사용중인 것만 추출
            if (ss.Enable == true)
            {
                for (int i = 0; i < ss.DeviceList.Count; i++)
                {
                    WbcsDevCfg ds = ss.DeviceList[i];
                    if (ds.Enable == false || ds.AuxEnable == false)
                        continue;

                    for (int k = 0; k < ds.AuxSlotList.Count; k++)
                    {
                        WbcsAuxSlotCfg aux = ds.AuxSlotList[k];
                        // 전압 타입
                        if (aux.Enable && aux.Type == eAuxType.Voltage)
                        {
                            for (int j = 0; j < aux.AuxChannelList.Count; j++)
                            {
                                if (!aux.AuxChannelList[j].Enable) continue;
                                if (chs.Contains(aux.AuxChannelList[j].Channel)) continue;
                                chs.Add(aux.AuxChannelList[j].Channel);
                            }
                        }
                    }
                }
            }

            return chs;
        }

        /// <summary>
        /// Temperature counterpart of GetAuxVChannels(), with the same walk and de-duplication over
        /// Temperature slots.
        /// </summary>
        public static int[] GetAuxTChannels()
        {
            // 전체 실행중, 사용 채널 목록에서 사용중인 auxt 채널 목록을 가져옴
            List<int> chs = new List<int>();

            foreach (KeyValuePair<string, SISysConfig> kvp in DeviceConfigDict)
            {
                SISysConfig ss = kvp.Value;
                // 사용중인 것만 추출
                if (ss.Enable)
                {
                    for (int i = 0; i < ss.DeviceList.Count; i++)
                    {
                        WbcsDevCfg ds = ss.DeviceList[i];
                        for (int k = 0; k < ds.AuxSlotList.Count; k++)
                        {
                            WbcsAuxSlotCfg aux = ds.AuxSlotList[k];
                            // 온도 타입
                            if (aux.Enable && aux.Type == eAuxType.Temperature)
                            {
                                for (int j = 0; j < aux.AuxChannelList.Count; j++)
                                {
                                    if (!aux.AuxChannelList[j].Enable) continue;
                                    if (chs.Contains(aux.AuxChannelList[j].Channel)) continue;
                                    chs.Add(aux.AuxChannelList[j].Channel);
                                }
                            }
                        }
                    }
                }
            }

            return chs.ToArray();
        }

        /// <summary>
        /// Temperature counterpart of GetAuxVChannelList(int), with the same lookups, exceptions
        /// and skips, returned as an array.
        /// </summary>
        public static int[] GetAuxTChannels(int channel)
        {
            // 구성에 설정된 auxt 채널 목록을 가져옴
            List<int> chs = new List<int>();

            string serial = SIStatic.ChannelDeviceDict[channel];
            SISysConfig ss = DeviceConfigDict[serial];

            // 사용중인 것만 추출
            if (ss.Enable == true)
            {
                for (int i = 0; i < ss.DeviceList.Count; i++)
                {
                    WbcsDevCfg ds = ss.DeviceList[i];
                    if (ds.Enable == false || ds.AuxEnable == false)
                        continue;

                    for (int k = 0; k < ds.AuxSlotList.Count; k++)
                    {
                        WbcsAuxSlotCfg aux = ds.AuxSlotList[k];
                        // 온도 타입
                        if (aux.Enable && aux.Type == eAuxType.Temperature)
                        {
                            for (int j = 0; j < aux.AuxChannelList.Count; j++)
                            {
                                if (!aux.AuxChannelList[j].Enable) continue;
                                if (chs.Contains(aux.AuxChannelList[j].Channel)) continue;
                                chs.Add(aux.AuxChannelList[j].Channel);
                            }
                        }
                    }
                }
            }

            return chs.ToArray();
        }

        /// <summary>
        /// Maps each input channel to its configured AuxVoltCh, one entry per input in the same
        /// order. It neither de-duplicates nor checks ChannelList, and an input outside
        /// ChannelSet's bounds throws IndexOutOfRangeException.
        /// </summary>
        public static int[] GetAuxVChannels(int[] chs)
        {
            // 입력된 채널 목록에 사용중인 auxv 채널 목록을 가져옴
            List<int> ch = new List<int>();

            for (int i = 0; i < chs.Length; i++)
            {
                ch.Add(ChsSetting.ChannelSet[chs[i]].AuxVoltCh);
            }

            return ch.ToArray();
        }
        /// <summary>
        /// Same mapping as above, to AuxTempCh.
        /// </summary>
        public static int[] GetAuxTChannels(int[] chs)
        {
            // 입력된 채널 목록에 사용중인 auxt 채널 목록을 가져옴
            List<int> ch = new List<int>();

            for (int i = 0; i < chs.Length; i++)
            {
                ch.Add(ChsSetting.ChannelSet[chs[i]].AuxTempCh);
            }

            return ch.ToArray();
        }

        /// <summary>
        /// The position in ChsSetting.ChannelSet is the channel number; a channel is returned when
        /// its entry is selected and it is active.
        /// </summary>
        public static List<int> GetSelectedChannelList()
        {
            // 선택된 채널목록을 리스트로 반환
            List<int> selch = new List<int>();

            for (int i = 0; i < ChsSetting.ChannelSet.Length; i++)
            {
                if (ChsSetting.ChannelSet[i].Select == true && SIStatic.ChannelList.Contains(i))
                {
                    selch.Add(i);
                }
            }

            return selch;
        }

        /// <summary>
        /// Reads InstallDir from the native registry view first, then from the WOW6432Node branch
        /// used for 32-bit programs on 64-bit Windows. If neither key exists, GetValue is called on
        /// null; the exception is caught, logged to the console and turned into an empty string. A
        /// missing value also yields an empty string.
        /// </summary>
        public static string GetIVManPath()
        {
            string ret = string.Empty;

            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\OBRITRA LAB\\IVMAN");
                if (rk == null)
                {
                    rk = Registry.LocalMachine.OpenSubKey("Software\\WOW6432Node\\OBRITRA LAB\\IVMAN");
                }

                ret = (string)rk.GetValue("InstallDir", string.Empty);
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("Cannot find IVMan path in registry. [{0}]", ex.Message));
                return string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// Builds one graph file path per active channel by joining path with "CH" and the number
        /// padded to at least three digits, so 7 gives "CH007" and 1234 gives "CH1234". Add throws
        /// ArgumentException if ChannelList holds a channel twice.
        /// </summary>
        public static Dictionary<int, string> GetChGraphFiles(string path)
        {
            Dictionary<int, string> chs = new Dictionary<int, string>();

            foreach (int ch in SIStatic.ChannelList)
            {
                chs.Add(ch, System.IO.Path.Combine(path, string.Format("CH{0:D3}", ch)));
            }

            return chs;
        }

        /// <summary>
        /// Single-channel form of the same file naming.
        /// </summary>
        public static string GetChGraphFile(int ch, string path)
        {
            return System.IO.Path.Combine(path, string.Format("CH{0:D3}", ch));

        }
        /// <summary>
        /// Path map for the channels GetRunningChannel would return from ChannelList, using the
        /// same status rules.
        /// </summary>
        public static Dictionary<int, string> GetRunChGraphFiles(string path)
        {
            Dictionary<int, string> chs = new Dictionary<int, string>();

            foreach (int ch in SIStatic.ChannelList)
            {
                eDevRunStatus runstat;
                eDevRunStatus datastat;
                runstat = GetRunStatus(ch);
                switch (runstat)
                {
                    case eDevRunStatus.Ready:
                    case eDevRunStatus.Pause:
                    case eDevRunStatus.Fail:
                    case eDevRunStatus.Safety:
                    case eDevRunStatus.OverTag:
                    case eDevRunStatus.None:
                        datastat = GetDataStatus(ch);
                        if (datastat == eDevRunStatus.Running)
                        {
                            chs.Add(ch, System.IO.Path.Combine(path, string.Format("CH{0:D3}", ch)));
                        }
                        break;
                    default:
                        chs.Add(ch, System.IO.Path.Combine(path, string.Format("CH{0:D3}", ch)));
                        break;
                }
            }

            return chs;
        }

        /// <summary>
        /// Path map for the channels GetSelectedChannelList would return.
        /// </summary>
        public static Dictionary<int, string> GetSelChGraphFiles(string path)
        {
            Dictionary<int, string> chs = new Dictionary<int, string>();

            for (int i = 0; i < SIStatic.ChsSetting.ChannelSet.Length; i++)
            {
                if (SIStatic.ChsSetting.ChannelSet[i].Select == true)
                {
                    if (SIStatic.ChannelList.Contains(i))
                        chs.Add(i, System.IO.Path.Combine(path, string.Format("CH{0:D3}", i)));
                }
            }

            return chs;
        }

        /// <summary>
        /// One entry per group name, each holding the paths of that group's active channels; groups
        /// with no active channel are left out. A repeated group name, or a channel repeated inside
        /// one group, makes Add throw.
        /// </summary>
        public static Dictionary<string, Dictionary<int, string>> GetGrpGraphFiles(string path)
        {
            Dictionary<string, Dictionary<int, string>> chs = new Dictionary<string, Dictionary<int, string>>();

            for (int i = 0; i < SIStatic.GroupSetting.GroupList.Count; i++)
            {
                Dictionary<int, string> group = new Dictionary<int, string>();
                for (int j = 0; j < SIStatic.GroupSetting.GroupList[i].ChannelList.Count; j++)
                {
                    int chidx = SIStatic.GroupSetting.GroupList[i].ChannelList[j];
                    if (SIStatic.ChannelList.Contains(chidx))
                        group.Add(chidx, System.IO.Path.Combine(path, String.Format("CH{0:D3}", chidx)));
                }

                if (group.Count > 0)
                {
                    chs.Add(SIStatic.GroupSetting.GroupList[i].Name, group);
                }
            }

            return chs;
        }

        /// <summary>
        /// True when some group contains at least one active channel, the same condition under
        /// which GetGrpGraphFiles returns a non-empty map.
        /// </summary>
        public static bool IsGroup()
        {
            for (int i = 0; i < SIStatic.GroupSetting.GroupList.Count; i++)
            {
                for (int j = 0; j < SIStatic.GroupSetting.GroupList[i].ChannelList.Count; j++)
                {
                    int chidx = SIStatic.GroupSetting.GroupList[i].ChannelList[j];
                    if (SIStatic.ChannelList.Contains(chidx))
                        return true;
                }
            }

            return false;
        }

        public static object MainForm;

        public static int displayGraphDataCount;
    }
}
