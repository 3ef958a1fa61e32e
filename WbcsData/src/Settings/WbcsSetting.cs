/*
 * Defines settings objects that are each kept in their own BinaryFormatter file: backup options, a
 * 256-entry auxiliary channel map and a set of working folders, plus a plain window-position
 * record. Each persisted class pairs a static SaveToFile with a static LoadFromFile. SaveToFile
 * overwrites the file and returns false on any exception. LoadFromFile returns null on any
 * exception. Defaults come only from the constructors and Init, which deserialization does not
 * run, so a loaded object carries exactly the values that were saved.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.IO;

namespace WbcsData.Settings
{
    /// <summary>
    /// WbcsTool 전체 설정관련
    /// </summary>
    [Serializable]
    public class WbcsBackupSet
    {
        /// <summary>
        /// 백업할 원본 Data 폴더
        /// </summary>
        public string SrcFolder
        {
            get;
            set;
        }
        /// <summary>
        /// 백업 시킬 목적지 폴더
        /// </summary>
        public string DstFolder
        {
            get;
            set;
        }
        public TimeSpan Interval
        {
            get;set;
        }
        public List<string> ExtensionList
        {
            get;
            set;
        }
        public bool IncludeSubFolder
        {
            get;
            set;
        }
        public bool OnlyTodayData
        {
            get;
            set;
        }


        public WbcsBackupSet()
        {
            Init();
        }
        public void Init()
        {
            SrcFolder = string.Empty;
            DstFolder = string.Empty;
            // Defaults are one hour, subfolders included and only today's data, plus the two
            // extensions below, each written with its leading dot.
            Interval = new TimeSpan(1,0,0);
            IncludeSubFolder = true;
            OnlyTodayData = true;
            ExtensionList = new List<string>();
            ExtensionList.Add(".wrd");
            ExtensionList.Add(".wcd");
        }


        public static bool SaveToFile(string filename, WbcsBackupSet backup)
        {
            FileStream fs = null;

            try
            {
                // Creates the target folder and any missing parents before opening the file, so a
                // first save into a new folder succeeds; the WbcsChs and WbcsFolder saves do not
                // do this.
                Directory.CreateDirectory(Path.GetDirectoryName(filename));

                // FileMode.Create truncates an existing file, and FileShare.Read lets other
                // readers open it while it is written.
                fs = File.Open(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, backup);
                fs.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public static WbcsBackupSet LoadFromFile(string filename)
        {
            FileStream fs = null;
            WbcsBackupSet setm = null;

            try
            {
                fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                BinaryFormatter bf = new BinaryFormatter();
                // The cast throws if the file holds another type; that exception, like a missing
                // file, ends in the catch with a null result.
                setm = (WbcsBackupSet)bf.Deserialize(fs);
                fs.Close();
            }
            catch (Exception)
            {
                // A handle left open here would make the next SaveToFile fail.
                if (fs != null) fs.Close();
                return null;
            }

            return setm;
        }
    }

    /// <summary>
    /// 보조보드 매핑 설정 관련
    /// </summary>
    [Serializable]
    public class WbcsChs
    {
        public WbcsCh[] ChannelSet
        {
            get;
            set;
        }

        public WbcsChs()
        {
            // The map always starts with 256 entries, each unselected with both auxiliary channel
            // indexes at -1, while ChamberpCh keeps its default of 0.
            ChannelSet = new WbcsCh[256];

            for (int i = 0; i < ChannelSet.Length; i++)
            {
                ChannelSet[i] = new WbcsCh();
                ChannelSet[i].Select = false;
                ChannelSet[i].AuxVoltCh = -1;
                ChannelSet[i].AuxCalc = 0;
                ChannelSet[i].AuxTempCh = -1;
            }
        }

        public static WbcsChs LoadFromFile(string filename)
        {
            FileStream fs = null;
            WbcsChs sets = null;

            try
            {
                fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                BinaryFormatter bf = new BinaryFormatter();
                sets = (WbcsChs)bf.Deserialize(fs);
                fs.Close();
            }
            catch (Exception)
            {
                if (fs != null) fs.Close();
                return null;
            }

            return sets;
        }

        public static bool SaveToFile(string filename, WbcsChs chs)
        {
            FileStream fs = null;

            try
            {
                // No folder is created here, so a missing folder makes File.Open throw and the
                // method return false.
                fs = File.Open(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, chs);
                fs.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }

    [Serializable]
    public class WbcsCh
    {
        public bool Select
        {
            get;
            set;
        }
        public int AuxVoltCh
        {
            get;
            set;
        }
        public int AuxCalc
        {
            get;
            set;
        }
        public int AuxTempCh
        {
            get;
            set;
        }
        public int ChamberpCh
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 폴더 설정 관련
    /// </summary>
    [Serializable]
    public class WbcsFolder
    {
        /// <summary>
        /// Field initializers run before the constructor body, so ChData is an empty list when Init
        /// first appends to it.
        /// </summary>
        public string Schedule = string.Empty;
        public string Data = string.Empty;
        public string ScheduleTemp = string.Empty;
        public List<string> ChData = new List<string>();
        public string GrpData = string.Empty;
        public string OpenData = string.Empty;
        

        public WbcsFolder(string appName)
        {
            Init(appName);
        }

        public void Init(string appName)
        {
            Schedule = string.Format(@"C:\Obritra Data\{0}\Experiments\Schedule", appName);
            Data = string.Format(@"C:\Obritra Data\{0}\Experiments\Data", appName);
            ScheduleTemp = string.Format(@"C:\Obritra Data\{0}\Experiments\Temp", appName);

            // Each of the 256 per-channel data folders starts as the shared Data folder. Init
            // appends rather than replaces, so a second Init on the same object leaves 512
            // entries.
            for (int i = 0; i < 256; i++)
            {
                ChData.Add(Data);
            }

            GrpData = Data;
            OpenData = Data;

            // 기본 폴더가 없으면 생성한다.
            if (!Directory.Exists(Schedule)) 
            {
                // Only these three folders are created, and CreateDirectory also builds missing
                // parents such as the appName level. GrpData, OpenData and every ChData entry
                // equal Data, so they exist as well.
                Directory.CreateDirectory(Schedule);
            }

            if (!Directory.Exists(Data))
            {
                Directory.CreateDirectory(Data);
            }

            if (!Directory.Exists(ScheduleTemp))
            {
                Directory.CreateDirectory(ScheduleTemp);
            }
        }

        public static WbcsFolder LoadFromFile(string filename)
        {
            FileStream fs = null;
            WbcsFolder folder = null;
            object objFolder=null;
            
            try
            {
                fs = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);

                BinaryFormatter bf = new BinaryFormatter();
                // Deserialization does not call the constructor, so loading alone never creates
                // the folders.
                objFolder = bf.Deserialize(fs);
                // A file holding another type does not throw; the type test leaves folder null, so
                // the caller still gets null after the stream is closed.
                if(objFolder is WbcsFolder)
                {
                    folder = (WbcsFolder)objFolder;
                }

                fs.Close();
            }
            catch (Exception)
            {
                if (fs != null) fs.Close();
                return null;
            }

            return folder;
        }

        public static bool SaveToFile(string filename, WbcsFolder folder)
        {
            FileStream fs = null;

            try
            {
                fs = File.Open(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, folder);
                fs.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 윈도우 위치 설정
    /// </summary>
    [Serializable]
    public class clsWinLocation
    {
        /// <summary>
        /// These field names are the stored member names, so renaming one stops older saved files
        /// from loading into this class.
        /// </summary>
        public bool bFloating;
        public int nX;
        public int nY;
    }
}
