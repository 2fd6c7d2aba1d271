/*
 * Tests the static Config calls on ZalranexConfig\Config.xml under the startup directory, and
 * Config instances on temporary files. Each static test writes the file and then calls
 * RefreshConifgs, because the static calls read a cached copy that keeps the old contents until a
 * refresh.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZALRANEX.Config.ConfigInformation.Tests
{
    /// <summary>
    /// 通过静态调用读写程序启动目录下的 ZalranexConfig\Config.xml；共用一个静态实例，所以放在同一个类中
    /// </summary>
    public class ConfigTests
    {
        static readonly string s_configPath = Path.Combine(Application.StartupPath, "ZalranexConfig", "Config.xml");

        static void WriteConfig(string path, string body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Wraps the body in a settings root, so each child element's name is a key and its
            // text is the value.
            File.WriteAllText(path, "<settings>" + body + "</settings>");
        }

        [Fact]
        public void GetSetting_ReadsKeyText_AndEmptyForAbsentKey()
        {
            WriteConfig(s_configPath, "<Port>COM3</Port>");
            Config.RefreshConifgs();

            Assert.Equal("COM3", Config.GetSetting("Port"));
            // An absent key gives an empty string, not null and not an exception.
            Assert.Equal("", Config.GetSetting("Missing"));
        }

        [Fact]
        public void SetSetting_AddsAndChangesKeys_AndFileHoldsBoth()
        {
            WriteConfig(s_configPath, "<Port>COM3</Port>");
            Config.RefreshConifgs();

            Config.SetSetting("Port", "COM4");
            Config.SetSetting("Baud", "9600");

            // A new Config reads the file itself, so this checks that SetSetting wrote both
            // changes to disk and did not only change the cache.
            var onDisk = new Config(s_configPath);
            Assert.Equal("COM4", onDisk.GetValue("Port"));
            Assert.Equal("9600", onDisk.GetValue("Baud"));
        }

        [Fact]
        public void RefreshConifgs_ReadsChangeMadeFromOutside()
        {
            WriteConfig(s_configPath, "<Port>COM3</Port>");
            Config.RefreshConifgs();
            WriteConfig(s_configPath, "<Port>COM9</Port>");

            // The cache still holds COM3 after the file changed to COM9, and only the next refresh
            // picks up the change.
            Assert.Equal("COM3", Config.GetSetting("Port"));
            Config.RefreshConifgs();
            Assert.Equal("COM9", Config.GetSetting("Port"));
        }

        [Fact]
        public void ConfigValue_ReadsConfigKeysAsIntOrString()
        {
            WriteConfig(s_configPath, "<OneMaxWaitTime>30</OneMaxWaitTime><WaitTime220W></WaitTime220W><IsBlackFieldDebug>true</IsBlackFieldDebug>");
            Config.RefreshConifgs();

            Assert.Equal(30, ConfigValue.GetValueByInt(ConfigKey.OneMaxWaitTime, 5));
            // Empty element text here and an absent element on the next line both give back the
            // default passed in.
            Assert.Equal(5, ConfigValue.GetValueByInt(ConfigKey.WaitTime220W, 5));
            Assert.Equal(7, ConfigValue.GetValueByInt(ConfigKey.EveryScanBdCount, 7));
            Assert.Equal("true", ConfigValue.GetValueByString(ConfigKey.IsBlackFieldDebug));
        }

        [Fact]
        public void GetValueByInt_ThrowsOnValueThatIsNotANumber()
        {
            WriteConfig(s_configPath, "<OneMaxWaitTime>3.5</OneMaxWaitTime>");
            Config.RefreshConifgs();

            // "3.5" is not an integer, so parsing throws rather than returning the default, which
            // is used only for empty or absent text.
            Assert.Throws<FormatException>(() => ConfigValue.GetValueByInt(ConfigKey.OneMaxWaitTime, 5));
        }

        [Fact]
        public void ConfigAtAnyPath_GetsAndSetsValues()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Device.xml");
            WriteConfig(path, "<Name>A</Name>");

            var config = new Config(path);
            config.SetValue("Name", "B");

            Assert.Equal("B", config.GetValue("Name"));
            Assert.Equal("B", new Config(path).GetValue("Name"));
        }

        [Fact]
        public void Rules_CommentsAreNotKeys_AndMissingFileIsNeverCreated()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string path = Path.Combine(dir, "Device.xml");
            WriteConfig(path, "<!--Note--><Name>A</Name>");
            // Comment nodes are skipped, so their node name "#comment" is not read as a key.
            Assert.Equal("", new Config(path).GetValue("#comment"));

            string missing = Path.Combine(dir, "Missing.xml");
            var config = new Config(missing);
            // Setting a value on a missing file does not create the file and does not keep the
            // value in memory.
            config.SetValue("Name", "B");

            Assert.Equal("", config.GetValue("Name"));
            Assert.False(File.Exists(missing));
        }
    }
}
