/*
 * Shared helpers for the DataManager window tests. Open builds a main window and clicks a tool
 * strip entry to get a tool window. Get and Call reach private fields and methods by reflection.
 * WaitFor pumps the message loop so that background work can report back. TempDir, Raw and Sm
 * build inputs, WriteWrd and WriteSdo store them with DataFileWriter, and ReadAll reads any data
 * file back as a typed list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WbcsFile.Data;
using SMData = WbcsFile.Data.SMData;
using Xunit;
using DmProgram = DataManager.Program;

namespace Program.Tests.DataManager
{
    /// <summary>
    /// Opens a tool from the main window, reaches its controls, and writes and reads data files
    /// with WbcsFile.
    /// </summary>
    static class DataTools
    {
        /// <summary>
        /// Public and non-public instance members are both searched, so designer control fields and
        /// private methods can be found; static members cannot.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Open<T>(string entry) where T : Form
        {
            var main = DmProgram.CreateMainForm();
            main.Show();
            // Only the first ToolStrip of the main window is searched, and the entry is looked up
            // by its Name.
            main.Controls.OfType<ToolStrip>().First().Items[entry].PerformClick();
            // Last takes the newest window of type T in Application.OpenForms, so an older
            // instance still open is passed over.
            T form = Application.OpenForms.OfType<T>().Last();
            // Closing the tool closes the main window built here, so each test leaves no main
            // window behind.
            form.FormClosed += (s, e) => main.Close();
            return form;
        }

        public static T Get<T>(object o, string field)
        {
            // An unknown field name makes GetField return null and ends in a
            // NullReferenceException; a field whose type is not T fails the cast.
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            // GetMethod throws AmbiguousMatchException if the name has overloads, and an exception
            // raised inside the method arrives wrapped in TargetInvocationException.
            return o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        /// <summary>Pumps the message loop until done() holds, so worker events arrive.</summary>
        public static void WaitFor(Func<bool> done)
        {
            var sw = Stopwatch.StartNew();
            // The loop gives up after 20 s, and the assert that follows then fails the test
            // instead of letting it hang.
            while (!done() && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        public static string TempDir()
        {
            // A GUID folder under the temp path gives each call a fresh empty directory; nothing
            // here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "dmtools", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A sample at test time t seconds: step index, cycle index and total step as given.</summary>
        public static UnitRawData Raw(double t, int cycle, int step, int totalStep, double v, double i = 0)
        {
            return new UnitRawData
            {
                TestTime = TimeSpan.FromSeconds(t), CycleIndex = cycle, StepIndex = step, TotalStep = totalStep,
                Voltage = v, Current = i
            };
        }

        public static string WriteWrd(string file, IEnumerable<UnitRawData> records)
        {
            // The writer needs this order: Create, header values, WriteHeader, records, then
            // Close.
            var w = new DataFileWriter(0, DataFileReader.eFileType.NORMAL);
            w.Create(file);
            w.DataHeaderValues = new DataHeaderValues();
            w.WriteHeader();
            foreach (UnitRawData r in records)
                w.WriteData(r);
            w.Close();
            return file;
        }

        /// <summary>A version 2 SM sample (mType 0); times in seconds.</summary>
        public static SMData.stDefTestData2 Sm(double testTime, double taskTime, int task, float v, float a = 0)
        {
            var d = new SMData.stDefTestData2();
            d.mData.mNormal.nTaskNo = task;
            d.mData.mNormal.TestTime = testTime;
            d.mData.mNormal.TaskTime = taskTime;
            d.mData.mNormal.Voltage = v;
            d.mData.mNormal.Ampere = a;
            return d;
        }

        public static string WriteSdo(string file, SMData.SmHeader header, IEnumerable<SMData.stDefTestData2> records,
            DataFileReader.eFileType type = DataFileReader.eFileType.SM)
        {
            var w = new DataFileWriter(0, type);
            w.Create(file);
            w.SmHeader = header;
            w.WriteHeader();
            foreach (SMData.stDefTestData2 r in records)
                w.WriteData(r);
            w.Close();
            return file;
        }

        public static List<T> ReadAll<T>(string file)
        {
            var r = new DataFileReader(false);
            Assert.True(r.Open(file));
            var list = new List<T>();
            // ReadRawDatas returns null at the end of the file; the cast to T throws if the file
            // holds another record type.
            for (object o = r.ReadRawDatas(); o != null; o = r.ReadRawDatas())
                list.Add((T)o);
            r.Close();
            return list;
        }
    }
}
