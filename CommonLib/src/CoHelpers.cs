using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace CommonLib
{
    /// <summary>
    /// How a schedule is handed to the schedule editor.
    /// </summary>
    public enum eOpenMode
    {
        ReadOnly,
        Playback,
    }

    public static class CoColor
    {
        /// <summary>
        /// OLE colour layout 0x00BBGGRR (red in the low byte), as ActiveX controls expect.
        /// </summary>
        public static uint ToRGBUint(Color c)
        {
            return (uint)(c.R | (c.G << 8) | (c.B << 16));
        }
    }

    public static class CoPath
    {
        /// <summary>
        /// {".wrd", ".rfd"} gives "*.wrd;*.rfd", usable in a dialog filter and, split on ';', as
        /// Directory.GetFiles patterns.
        /// </summary>
        public static string GetFilterString(string[] extensions)
        {
            return string.Join(";", extensions.Select(e => "*" + (e.StartsWith(".") ? e : "." + e)));
        }
    }

    public static class CoFile
    {
        /// <summary>
        /// Default name for one output made from several data files: their names without folder and
        /// extension joined by separator, e.g. {@"d\a.wrd", @"d\b.rfd"} and "_" give "a_b".
        /// </summary>
        public static string GetMergedFileName(List<string> dataFiles, string separator)
        {
            return string.Join(separator, dataFiles.Select(f => Path.GetFileNameWithoutExtension(f)));
        }

        /// <summary>
        /// Inserts suffix before the extension: ("d\run.wrd", "_VI") gives "d\run_VI.wrd".
        /// </summary>
        public static string SubjoinFileName(string fileName, string suffix)
        {
            return Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty,
                Path.GetFileNameWithoutExtension(fileName) + suffix + Path.GetExtension(fileName));
        }

        /// <summary>
        /// Replaces the extension; newExt may start with '.' or not.
        /// </summary>
        public static string ChangeExtention(string fileName, string newExt)
        {
            return Path.ChangeExtension(fileName, newExt);
        }
    }

    public static class CoSerialize
    {
        /// <summary>
        /// Reads a marshalled record from the start of bytes, which must hold at least its size.
        /// </summary>
        public static T ByteArrToStruct<T>(byte[] bytes) where T : struct
        {
            if (bytes.Length < Marshal.SizeOf(typeof(T)))
                throw new ArgumentException("Too few bytes for " + typeof(T).Name);
            GCHandle gch = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                gch.Free();
            }
        }

        /// <summary>
        /// Deep copy through BinaryFormatter; the type must be [Serializable].
        /// </summary>
        public static T Clone<T>(T source)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, source);
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }
    }

    public static class CoStringFilter
    {
        /// <summary>
        /// Turns a 1-based list such as "1-3, 5" into the 0-based indexes {0, 1, 2, 4}, sorted and
        /// without duplicates. Empty or unparsable text (including 0 or a reversed range) gives an
        /// empty list.
        /// </summary>
        public static List<uint> GetFilterIndexList(string text)
        {
            SortedSet<uint> set = new SortedSet<uint>();
            if (string.IsNullOrWhiteSpace(text))
                return new List<uint>();

            foreach (string item in text.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] range = item.Split('-');
                uint from, to;
                if (range.Length > 2
                    || !uint.TryParse(range[0].Trim(), out from)
                    || !uint.TryParse(range[range.Length - 1].Trim(), out to)
                    || from == 0 || to < from)
                    return new List<uint>();

                for (uint n = from; n <= to; n++)
                    set.Add(n - 1);
            }

            return set.ToList();
        }
    }

    public static class CoImage
    {
        /// <summary>
        /// Copies a rectangle of the screen, given in screen coordinates.
        /// </summary>
        public static Image ScreenShot(int width, int height, int screenX, int screenY)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(screenX, screenY, 0, 0, bmp.Size);
            }
            return bmp;
        }
    }

    public static class CoCulture
    {
        /// <summary>
        /// Applies the form's localised resources for the language (0 English, 1 Korean) to the
        /// form and every child control, and returns the culture for Properties.Resources.Culture.
        /// resources defaults to the form type's own resources.
        /// </summary>
        public static CultureInfo SetLanguage<T>(T form, int languageIndex, ComponentResourceManager resources = null) where T : Form
        {
            CultureInfo culture = languageIndex == 1 ? new CultureInfo("ko-KR") : new CultureInfo("en-US");
            if (resources == null)
                resources = new ComponentResourceManager(typeof(T));

            try
            {
                resources.ApplyResources(form, "$this", culture);
                ApplyToChildren(form, resources, culture);
            }
            catch (MissingManifestResourceException)
            {
                // A form without resources keeps the texts its designer set.
            }

            return culture;
        }

        private static void ApplyToChildren(Control parent, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (Control c in parent.Controls)
            {
                if (!string.IsNullOrEmpty(c.Name))
                    resources.ApplyResources(c, c.Name, culture);
                ApplyToChildren(c, resources, culture);
            }
        }
    }

    public static class CoCollection
    {
        /// <summary>
        /// The largest list count in the dictionary, 0 when it is empty.
        /// </summary>
        public static int GetMaxListCount<T>(this Dictionary<int, List<T>> dict)
        {
            return dict.Count == 0 ? 0 : dict.Values.Max(l => l.Count);
        }
    }
}

namespace CommonLib.Func
{
    /// <summary>
    /// Function helpers; callers import this namespace and use no member of it yet.
    /// </summary>
    public static class CoFunc
    {
    }
}
