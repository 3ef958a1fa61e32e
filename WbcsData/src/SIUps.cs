/*
 * Holds a fixed tree of per-slot records and writes it to, or reads it from, one binary file.
 * SIUps owns 16 SIDeviceUps, each owning 16 SISubStationUps, each owning 8 SISlotUps, so a fresh
 * tree holds 2048 slot records, all built through Init. SaveToFile stamps First and Now,
 * serializes the whole graph with BinaryFormatter and appends one trailer byte. LoadFromFile
 * accepts the graph only if that byte follows it. SIDeviceUps has its own pair of methods using
 * the same format for a single device subtree.
 */
using System;
using System.Collections.Generic;
using WbcsData.WbcsIF;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace WbcsData
{
    [Serializable]
    public class SIUps
    {
        public bool First
        {
            get;
            set;
        }
        public DateTime Now
        {
            get;
            set;
        }
        public List<SIDeviceUps> SysUpsList
        {
            get;
            set;
        }


        public SIUps()
        {
            Init();
        }
        public void Init()
        {
            // First is true only on objects built here; SaveToFile clears it before writing, so a
            // loaded tree reports false and a default one reports true.
            First = true;
            SysUpsList = new List<SIDeviceUps>();
            // Deserialization does not run this constructor, so a loaded list has the count that
            // was saved, not necessarily 16.
            for (int i = 0; i < 16; i++)
            {
                SysUpsList.Add(new SIDeviceUps());
            }
        }


        public static void SaveToFile(string filename, SIUps ups)
        {
            try
            {
                // Both stamps are set on the caller's object before the file opens, so they change
                // even if the write then fails; any exception is swallowed and nothing is returned
                // to check.
                ups.First = false;
                ups.Now = DateTime.Now;
                Stream ws = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ws, ups);
                // LoadFromFile accepts the file only if this byte directly follows the serialized
                // graph, so a file cut off before it loads as null.
                ws.WriteByte(0xc9);
                ws.Close();
            }
            catch (Exception)
            {
            }
        }

        public static SIUps LoadFromFile(string filename)
        {
            SIUps ups = null;
            Stream ws = null;

            try
            {
                ws = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                ups = (SIUps)bf.Deserialize(ws);
                // ReadByte returns -1 at end of stream, which casts to 0xFF, so a file ending
                // right after the graph fails the check below.
                byte tt = (byte)ws.ReadByte();
                ws.Close();

                if (tt != 0xc9)
                    return null;
            }
            catch (Exception)
            {
                // Closed as SIDeviceUps.LoadFromFile does, so the next save can open the file.
                if (ws != null) ws.Close();
                // A missing file, an unreadable graph, or a graph of another type (the cast
                // throws) all end here as null.
                return null;
            }

            return ups;
        }
    }


    [Serializable]
    public class SIDeviceUps
    {
        public bool First
        {
            get;
            set;
        }
        public DateTime Now
        {
            get;
            set;
        }
        public stWbcsStatus WbcsStatus
        {
            get;
            set;
        }
        public List<SISubStationUps> DevUpsList
        {
            get;
            set;
        }


        public SIDeviceUps()
        {
            Init();
        }
        public void Init()
        {
            First = true;
            DevUpsList = new List<SISubStationUps>();
            for (int i = 0; i < 16; i++)
            {
                DevUpsList.Add(new SISubStationUps());
            }
        }


        public static void SaveToFile(string filename, SIDeviceUps ups)
        {
            try
            {
                ups.First = false;
                ups.Now = DateTime.Now;
                Stream ws = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ws, ups);
                ws.WriteByte(0xc9);
                ws.Close();
            }
            catch (Exception)
            {
            }
        }

        public static SIDeviceUps LoadFromFile(string filename)
        {
            SIDeviceUps ups = null;
            Stream ws = null;

            try
            {
                ws = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                ups = (SIDeviceUps)bf.Deserialize(ws);

                // Unlike the SIUps version, the stream is still open at this point; the finally
                // block closes it on this return and on the exception path.
                if ((byte)ws.ReadByte() != 0xc9)
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (ws != null)
                    ws.Close();
            }

            return ups;
        }
    }

    [Serializable]
    public class SISubStationUps
    {
        public List<SISlotUps> SlotUpsList
        {
            get;
            set;
        }
        public SISubStationUps()
        {
            Init();
        }
        public void Init()
        {
            SlotUpsList = new List<SISlotUps>();
            for (int i = 0; i < 8; i++)
            {
                SlotUpsList.Add(new SISlotUps());
            }
        }
    }

    [Serializable]
    public class SISlotUps
    {
        public string SeqFile
        {
            get;
            set;
        }
        public string DataFile
        {
            get;
            set;
        }
        public string TempDataFile
        {
            get;
            set;
        }
        public uint DataCount
        {
            get;
            set;
        }

        public SISlotUps()
        {
            Init();
        }
        public void Init()
        {
            SeqFile = string.Empty;
            DataFile = string.Empty;
            TempDataFile = string.Empty;
            DataCount = 0;
        }
    }
}
