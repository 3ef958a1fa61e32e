/*
 * Persists small settings objects with BinaryFormatter, pairing each class's LoadFromFile with a
 * SaveToFile. Reads go through SettingsBinder, which resolves only this assembly's WbcsData types,
 * System.String and List<string>, and rejects all other types. Each load returns null on any
 * failure, leaving the caller to fall back on a default-constructed object, and each save swallows
 * its errors. WbcsChInfo and WbcsChInfoSet hold per-channel ranges and limits that no method here
 * loads or saves.
 */
using System;
using System.Collections.Generic;


namespace WbcsData
{
    /// <summary>
    /// BinaryFormatter calls this for each type name in the stream, and the assembly name is
    /// ignored. A WbcsData name this assembly cannot resolve falls through to the throw. That
    /// SerializationException ends in the calling LoadFromFile's catch as a null result.
    /// </summary>
    internal sealed class SettingsBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName.StartsWith("WbcsData.", StringComparison.Ordinal))
            {
                Type own = typeof(SettingsBinder).Assembly.GetType(typeName);
                if (own != null)
                    return own;
            }
            else if (typeName == "System.String")
            {
                return typeof(string);
            }
            else if (typeName.StartsWith("System.Collections.Generic.List`1[[System.String,", StringComparison.Ordinal))
            {
                return typeof(List<string>);
            }

            throw new System.Runtime.Serialization.SerializationException("Unexpected type in settings file: " + typeName);
        }
    }

    [Serializable]
    public class WbcsLanSet
    {
        public List<string> LanIpList;
        public bool AutoConnection;

        public WbcsLanSet()
        {
            Init();
        }

        public void Init()
        {
            LanIpList = new List<string>();
            AutoConnection = false;
        }

        /// <summary>
        /// Opens the file with FileShare.None, so any other open handle makes the load fail and
        /// return null. A stream whose LanIpList comes back null gets an empty list, so callers can
        /// iterate it without a check.
        /// </summary>
        static public WbcsLanSet LoadFromFile(string filename)
        {
            WbcsLanSet infor = null;
            System.IO.FileStream fsr = null;

            try
            {
                fsr = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new SettingsBinder();

                infor = (WbcsLanSet)bf.Deserialize(fsr);
                if(infor.LanIpList==null)
                    infor.LanIpList = new List<string>();

                fsr.Close();
            }
            catch (Exception)
            {
                // 읽기실패 -> 기본설정 사용
                // Closed here too: a handle left open would make the caller's save of the defaults fail.
                if (fsr != null) fsr.Close();
                return null;
            }

            return infor;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before writing. No binder is set, since it
        /// matters only for reading. Any exception is discarded, so the caller gets no sign that
        /// the file was not written.
        /// </summary>
        static public void SaveToFile(string filename, WbcsLanSet lancfg)
        {
            try
            {
                System.IO.FileStream fsw = System.IO.File.Open(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                bf.Serialize(fsw, lancfg);

                fsw.Close();
            }
            catch (Exception)
            {
                // 저장실패 -> 기본설정 사용
            }
        }
    }

    [Serializable]
    public class SILanInfor
    {
        public string IPAddress { get; set; }
        public int    Port { get; set; }
    }

    /// <summary>
    /// Holds 256 default WbcsChInfo entries, indexed 0 to 255, once Init has run. ChInfoList is
    /// null until then, and each call to Init discards the earlier entries.
    /// </summary>
    [Serializable]
    public static class WbcsChInfoSet
    {
        public static List<WbcsChInfo> ChInfoList;

        public static void Init()
        {
            ChInfoList = new List<WbcsChInfo>();
            for (int i = 0; i < 256; i++)
                ChInfoList.Add(new WbcsChInfo());
        }
    }

    [Serializable]
    public class WbcsUpsSet
    {
        public int SavingInterval;
        public WbcsUpsSet()
        {
            Init();
        }

        public void Init()
        {
            SavingInterval = 60000; // 1분 단위
        }

        /// <summary>
        /// Same load pattern as WbcsLanSet; any failure, including a file holding a type the binder
        /// rejects, returns null rather than a default object.
        /// </summary>
        static public WbcsUpsSet LoadFromFile(string filename)
        {
            WbcsUpsSet infor = null;
            System.IO.FileStream fsr = null;

            try
            {
                fsr = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new SettingsBinder();

                infor = (WbcsUpsSet)bf.Deserialize(fsr);

                fsr.Close();
            }
            catch (Exception)
            {
                // 읽기실패 -> 기본설정 사용
                if (fsr != null) fsr.Close();
                return null;
            }

            return infor;
        }

        /// <summary>
        /// Same save pattern: the file is truncated and rewritten, and errors are swallowed.
        /// </summary>
        static public void SaveToFile(string filename, WbcsUpsSet infor)
        {
            try
            {
                System.IO.FileStream fsw = System.IO.File.Open(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                bf.Serialize(fsw, infor);

                fsw.Close();
            }
            catch (Exception)
            {
                // 저장실패 -> 기본설정 사용
            }
        }
    }

    //--------------------------------
    //타 SW에서 참조하는 Channel 정보
    //--------------------------------
    [Serializable]
    public class WbcsChInfo
    {
        public string DataFileName { get; set; }
        public string SchFileName { get; set; }

        public int RangeCount { get; set; }
        public List<double> IRangeList { get; set; }
        public int SkipNo { get; set; }

        public double IMin { get; set; }
        public double IMax { get; set; }
        public double VMin { get; set; }
        public double VMax { get; set; }
        public double TMin { get; set; }
        public double TMax { get; set; }
        public double AMin { get; set; }
        public double AMax { get; set; }

        /// <summary>
        /// Defaults to eight current ranges stepping down by factors of ten from 1 to 1E-07, with
        /// RangeCount 3 and SkipNo 3. The current limits are 1 widened by 1% (1 × 1.01 = 1.01), and
        /// the voltage and aux limits are 5 widened by 1% (5 × 1.01 = 5.05). Temperature runs from
        /// -10 to 1000.
        /// </summary>
        public WbcsChInfo()
        {
            DataFileName = string.Empty;
            SchFileName = string.Empty;
            RangeCount = 3;
            // The capacity of 8 matches the eight values added below.
            IRangeList = new List<double>(8);

            IRangeList.Add(1E+00);
            IRangeList.Add(1E-01);
            IRangeList.Add(1E-02);
            IRangeList.Add(1E-03);
            IRangeList.Add(1E-04);
            IRangeList.Add(1E-05);
            IRangeList.Add(1E-06);
            IRangeList.Add(1E-07);

            SkipNo = 3;

            IMin = -1.01;
            IMax = 1.01;

            VMin = -5.05;
            VMax = 5.05;

            TMin = -10.0;
            TMax = 1000.0;

            AMin = -5.05;
            AMax = 5.05;
        }
    }

    [Serializable]
    public class SICfgMemSet
    {
        public List<string> SerialIndexList;

        public SICfgMemSet()
        {
            Init();
        }

        public void Init()
        {
            SerialIndexList = new List<string>();
        }

        /// <summary>
        /// Like WbcsLanSet.LoadFromFile, a null SerialIndexList is replaced by an empty list, and
        /// any failure returns null.
        /// </summary>
        static public SICfgMemSet LoadFromFile(string filename)
        {
            SICfgMemSet cfg = null;
            System.IO.FileStream fsr = null;

            try
            {
                fsr = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new SettingsBinder();

                cfg = (SICfgMemSet)bf.Deserialize(fsr);
                if (cfg.SerialIndexList == null)
                    cfg.SerialIndexList = new List<string>();

                fsr.Close();
            }
            catch (Exception)
            {
                // 읽기실패 -> 기본설정 사용
                if (fsr != null) fsr.Close();
                return null;
            }

            return cfg;
        }

        static public void SaveToFile(string filename, SICfgMemSet cfgmemidx)
        {
            try
            {
                System.IO.FileStream fsw = System.IO.File.Open(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                bf.Serialize(fsw, cfgmemidx);

                fsw.Close();
            }
            catch (Exception)
            {
                // 저장실패 -> 기본설정 사용
            }
        }
    }

    [Serializable]
    public class SILanguageSet
    {
        public bool InitLanguage { get; set; }
        public int LanguageIdx { get; set; }

        public SILanguageSet()
        {
            Init();
        }

        public void Init()
        {
            InitLanguage = false;
            LanguageIdx = 0;
        }

        /// <summary>
        /// Any failure returns null, so the caller must build a default SILanguageSet itself; a
        /// fresh one has InitLanguage false and LanguageIdx 0.
        /// </summary>
        static public SILanguageSet LoadFromFile(string filename)
        {
            SILanguageSet cfg = null;
            System.IO.FileStream fsr = null;

            try
            {
                fsr = System.IO.File.Open(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Binder = new SettingsBinder();

                cfg = (SILanguageSet)bf.Deserialize(fsr);

                fsr.Close();
            }
            catch (Exception)
            {
                // 읽기실패 -> 기본설정 사용
                if (fsr != null) fsr.Close();
                return null;
            }

            return cfg;
        }

        static public void SaveToFile(string filename, SILanguageSet langset)
        {
            try
            {
                System.IO.FileStream fsw = System.IO.File.Open(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                bf.Serialize(fsw, langset);

                fsw.Close();
            }
            catch (Exception)
            {
                // 저장실패 -> 기본설정 사용
            }
        }
    }
}
