/*
 * Round-trips each settings class through its static SaveToFile and LoadFromFile inside a fresh
 * temp folder. It also checks that missing or garbled files load as null and can then be
 * overwritten by a fresh save. The last test stores a type from this test assembly in a settings
 * file. It expects the load to return null without the type's OnDeserialized hook ever running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using WbcsData;
using WbcsData.Settings;
using Xunit;

namespace Program.Tests.WbcsData
{
    public class SettingsFilesTests : IDisposable
    {
        /// <summary>
        /// A random folder name keeps runs and test classes from sharing files. xUnit builds a new
        /// instance, and so a new folder, for each test.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public SettingsFilesTests() { Directory.CreateDirectory(_dir); }
        public void Dispose()
        {
            // Under Mono the folders WbcsFolder names "C:\..." are single entries that
            // Directory.Delete cannot find again.
            System.Diagnostics.Process.Start("rm", "-rf \"" + _dir + "\"").WaitForExit();
        }
        /// <summary>
        /// Paths from here always land inside this test's own folder.
        /// </summary>
        string P(string name) { return Path.Combine(_dir, name); }

        [Fact]
        public void EverySettingsClassLoadsBackWhatWasSaved()
        {
            var lan = new WbcsLanSet { AutoConnection = true };
            lan.LanIpList.Add("192.168.0.10");
            WbcsLanSet.SaveToFile(P("lan"), lan);
            var lan2 = WbcsLanSet.LoadFromFile(P("lan"));
            Assert.Equal(new[] { "192.168.0.10" }, lan2.LanIpList);
            Assert.True(lan2.AutoConnection);

            WbcsUpsSet.SaveToFile(P("ups"), new WbcsUpsSet { SavingInterval = 5000 });
            Assert.Equal(5000, WbcsUpsSet.LoadFromFile(P("ups")).SavingInterval);

            var mem = new SICfgMemSet();
            mem.SerialIndexList.AddRange(new[] { "S1", "S2" });
            SICfgMemSet.SaveToFile(P("mem"), mem);
            Assert.Equal(new[] { "S1", "S2" }, SICfgMemSet.LoadFromFile(P("mem")).SerialIndexList);

            SILanguageSet.SaveToFile(P("lang"), new SILanguageSet { InitLanguage = true, LanguageIdx = 1 });
            var lang = SILanguageSet.LoadFromFile(P("lang"));
            Assert.True(lang.InitLanguage);
            Assert.Equal(1, lang.LanguageIdx);

            var bk = new WbcsBackupSet { SrcFolder = "a", DstFolder = "b", Interval = TimeSpan.FromMinutes(5), OnlyTodayData = false };
            bk.ExtensionList.Add(".rfd");
            // The "sub" folder does not exist before the save and the save returns true, so
            // SaveToFile creates missing folders.
            Assert.True(WbcsBackupSet.SaveToFile(P("sub/backup.cfg"), bk));
            var bk2 = WbcsBackupSet.LoadFromFile(P("sub/backup.cfg"));
            Assert.Equal(new[] { "a", "b" }, new[] { bk2.SrcFolder, bk2.DstFolder });
            Assert.Equal(TimeSpan.FromMinutes(5), bk2.Interval);
            // Only ".rfd" was added, yet ".wrd" and ".wcd" come back ahead of it. A new
            // WbcsBackupSet already holds those two.
            Assert.Equal(new[] { ".wrd", ".wcd", ".rfd" }, bk2.ExtensionList);
            Assert.False(bk2.OnlyTodayData);

            var chs = new WbcsChs();
            chs.ChannelSet[3].Select = true;
            chs.ChannelSet[3].AuxVoltCh = 7;
            Assert.True(WbcsChs.SaveToFile(P("chs"), chs));
            var chs2 = WbcsChs.LoadFromFile(P("chs"));
            Assert.True(chs2.ChannelSet[3].Select);
            // Channel 4 was never touched and reads back as -1, the AuxVoltCh default.
            Assert.Equal(new[] { 7, -1 }, new[] { chs2.ChannelSet[3].AuxVoltCh, chs2.ChannelSet[4].AuxVoltCh });

            // The constructor creates its default folders relative to the current directory here.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = _dir;
            try
            {
                var folder = new WbcsFolder("Test") { OpenData = "open" };
                Assert.True(WbcsFolder.SaveToFile(P("folder"), folder));
                var folder2 = WbcsFolder.LoadFromFile(P("folder"));
                Assert.Equal(folder.Schedule, folder2.Schedule);
                Assert.Equal("open", folder2.OpenData);
                // 256 ChData entries exist without any being added, so they come from the
                // WbcsFolder constructor.
                Assert.Equal(256, folder2.ChData.Count);
                // A file holding another settings class is not a WbcsFolder.
                Assert.Null(WbcsFolder.LoadFromFile(P("chs")));
            }
            finally
            {
                // Restored in finally so that a failing assertion cannot leave the process working
                // inside the temp folder.
                Environment.CurrentDirectory = cwd;
            }

            var ups = new SIUps();
            // Indexes 1, 2 and 3 are used without adding items, so a new SIUps already holds
            // enough systems, devices and slots for them.
            ups.SysUpsList[1].DevUpsList[2].SlotUpsList[3].DataFile = "a.wrd";
            ups.SysUpsList[1].DevUpsList[2].SlotUpsList[3].DataCount = 42;
            SIUps.SaveToFile(P("ups.dat"), ups);
            var ups2 = SIUps.LoadFromFile(P("ups.dat"));
            Assert.False(ups2.First);
            Assert.Equal(ups.Now, ups2.Now);
            Assert.Equal("a.wrd", ups2.SysUpsList[1].DevUpsList[2].SlotUpsList[3].DataFile);
            // The expected value is unsigned (42u), matching DataCount's type.
            Assert.Equal(42u, ups2.SysUpsList[1].DevUpsList[2].SlotUpsList[3].DataCount);
        }

        [Fact]
        public void MissingOrForeignFilesLoadAsNullAndTheDefaultsCanThenBeSaved()
        {
            Assert.Null(WbcsLanSet.LoadFromFile(P("none")));
            Assert.Null(SIUps.LoadFromFile(P("none")));

            // Three bytes are no valid serialized object, and the load is expected to give null
            // rather than throw.
            File.WriteAllBytes(P("lan"), new byte[] { 1, 2, 3 });
            Assert.Null(WbcsLanSet.LoadFromFile(P("lan")));
            // Saving over the garbled file must still work, so a failed load leaves the path
            // writable.
            WbcsLanSet.SaveToFile(P("lan"), new WbcsLanSet { AutoConnection = true });
            Assert.True(WbcsLanSet.LoadFromFile(P("lan")).AutoConnection);

            File.WriteAllBytes(P("ups.dat"), new byte[] { 1, 2, 3 });
            Assert.Null(SIUps.LoadFromFile(P("ups.dat")));
            SIUps.SaveToFile(P("ups.dat"), new SIUps());
            Assert.NotNull(SIUps.LoadFromFile(P("ups.dat")));

            File.WriteAllBytes(P("chs"), new byte[] { 1, 2, 3 });
            Assert.Null(WbcsChs.LoadFromFile(P("chs")));
            // WbcsChs.SaveToFile reports success through its return value, here after a failed
            // load of the same path.
            Assert.True(WbcsChs.SaveToFile(P("chs"), new WbcsChs()));
        }

        /// <summary>
        /// A serializable probe whose OnDeserialized hook sets a static flag. The flag shows
        /// whether the formatter ever built an instance.
        /// </summary>
        [Serializable]
        public class Probe
        {
            public static bool Built;

            [OnDeserialized]
            void Done(StreamingContext c) { Built = true; }
        }

        [Fact]
        public void SettingsBinderRefusesATypeOutsideWbcsData()
        {
            using (var fs = File.Create(P("lan")))
                new BinaryFormatter().Serialize(fs, new Probe());
            // Reset only after Serialize, so any leftover value from another test cannot decide
            // the result.
            Probe.Built = false;

            Assert.Null(WbcsLanSet.LoadFromFile(P("lan")));
            // The flag stays false, so the load stopped before any Probe object was deserialized.
            Assert.False(Probe.Built);
        }
    }
}
