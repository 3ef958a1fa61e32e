/*
 * Reads and writes the EIS text format one line at a time over a raw stream. A reader calls
 * ReadHeader first and then ReadRow until it returns null. A writer emits Header once and then Row
 * for each point. Row adds back the one that ReadRow subtracts from the numbers, so a point that
 * is written and read back keeps its numbers counted from 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using WbcsFile.Data.SMData;

namespace WbcsFile.Data
{
    /// <summary>
    /// EIS text (.csv), UTF-8 lines: "WBCS EIS", the setting text, a title line, then one point per
    /// line: TestTime(s), FileNo, FileTime(s), CycleNo, CycleTime(s), StepNo, StepTime(s), Frequency,
    /// Zre, Zim, Vdc, Idc, Vac, Iac, Eoc, Temp, Aux1, Aux2, Aux3 (invariant numbers, numbers counted from 1).
    /// </summary>
    internal static class EisCsv
    {
        const string Mark = "WBCS EIS";
        const string Titles = "TestTime(s),FileNo,FileTime(s),CycleNo,CycleTime(s),StepNo,StepTime(s),Frequency(Hz),Zre(ohm),Zim(ohm),Vdc(V),Idc(A),Vac(V),Iac(A),Eoc(V),Temp(degC),Aux1(V),Aux2(V),Aux3(V)";

        /// <summary>
        /// Reads byte by byte, so the stream position ends right after each newline and ReadHeader
        /// and ReadRow can continue on the same stream.
        /// </summary>
        static string ReadLine(Stream s)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = s.ReadByte()) >= 0 && b != '\n')
                bytes.Add((byte)b);
            // Returns null only at the end of the stream when nothing was read, so a last line
            // without a newline is still returned.
            if (b < 0 && bytes.Count == 0)
                return null;
            // All bytes are decoded together so multibyte UTF-8 characters are not split, and
            // TrimEnd drops the CR of the CRLF endings that Header and Row write.
            return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
        }

        public static DataHeaderBase ReadHeader(Stream s, string fileName)
        {
            // An empty stream gives null here, so it fails the same way as a wrong mark.
            if (ReadLine(s) != Mark)
                throw new InvalidDataException("not an EIS text file");
            var h = new DataHeaderBase { Setting = ReadLine(s) ?? string.Empty };
            // Discards the title line so that the first ReadRow call starts at the first point.
            ReadLine(s);
            h.Values = new DataHeaderValues { FileName = fileName, Format = DataFile.eFormat.CSV };
            return h;
        }

        /// <summary>The next point, or null at the end; unreadable lines are logged and skipped.</summary>
        public static UnitSMEisData ReadRow(Stream s, string setting, List<string> errors)
        {
            string line;
            while ((line = ReadLine(s)) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                var f = line.Split(',');
                var x = new double[f.Length];
                // Each field is parsed into x at its own index, and All stops at the first
                // failure. With fewer than 19 fields nothing is parsed. Fields past the 19th must
                // also be numbers but are otherwise ignored.
                if (f.Length < 19 || !f.Select((t, i) => double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out x[i])).All(ok => ok))
                {
                    errors.Add("Unreadable line: " + line);
                    continue;
                }
                // Shifts the numbers to count from 0, and the cast truncates: a FileNo field of
                // 2.7 gives 2 - 1 = 1.
                var e = new UnitSMEisData
                {
                    TestTime = TimeSpan.FromSeconds(x[0]), FileNo = (int)x[1] - 1, FileTime = TimeSpan.FromSeconds(x[2]),
                    CycleNo = (int)x[3] - 1, CycleTime = TimeSpan.FromSeconds(x[4]), StepNo = (int)x[5] - 1,
                    StepTime = TimeSpan.FromSeconds(x[6]), Frequency = x[7], Zre = x[8], Zim = x[9], Vdc = x[10], Idc = x[11],
                    Vac = x[12], Iac = x[13], Eoc = x[14], Temperature = x[15], Aux = new[] { x[16], x[17], x[18] }, Setting = setting
                };
                e.Derive();
                return e;
            }
            return null;
        }

        public static byte[] Header(DataHeaderBase h)
        {
            // Line breaks in the setting become spaces because ReadHeader takes the setting as
            // exactly one line. A null header writes an empty setting line.
            return Encoding.UTF8.GetBytes(Mark + "\r\n" + (h?.Setting ?? string.Empty).Replace("\r", " ").Replace("\n", " ") + "\r\n" + Titles + "\r\n");
        }

        public static byte[] Row(UnitSMEisData e)
        {
            var v = new double[]
            {
                e.TestTime.TotalSeconds, e.FileNo + 1, e.FileTime.TotalSeconds, e.CycleNo + 1, e.CycleTime.TotalSeconds, e.StepNo + 1,
                e.StepTime.TotalSeconds, e.Frequency, e.Zre, e.Zim, e.Vdc, e.Idc, e.Vac, e.Iac, e.Eoc, e.Temperature, e.Aux[0], e.Aux[1], e.Aux[2]
            };
            // The round-trip "R" format with the invariant culture lets ReadRow's invariant parse
            // recover the same double values.
            return Encoding.UTF8.GetBytes(string.Join(",", v.Select(d => d.ToString("R", CultureInfo.InvariantCulture))) + "\r\n");
        }
    }
}
