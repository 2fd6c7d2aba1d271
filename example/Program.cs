/*
 * Saves one key and value when given exactly two arguments, then prints each ConfigKey's value as
 * text and OneMaxWaitTime read as an int that falls back to 10.
 */
using System;

namespace ZALRANEX.Config.ConfigInformation.Example
{
    /// <summary>
    /// 示例程序：读写本程序启动目录下的 ZalranexConfig\Config.xml
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 给出 KEY VALUE 时先保存该键值，然后打印每个 ConfigKey 的配置值
        /// </summary>
        /// <param name="args">[KEY VALUE]</param>
        static void Main(string[] args)
        {
            // Any other argument count, such as one or three, only prints the values and saves
            // nothing.
            if (args.Length == 2)
            {
                Config.SetSetting(args[0], args[1]);
            }
            foreach (ConfigKey key in Enum.GetValues(typeof(ConfigKey)))
            {
                Console.WriteLine(key + " = " + ConfigValue.GetValueByString(key));
            }
            Console.WriteLine("OneMaxWaitTime (int, default 10) = " + ConfigValue.GetValueByInt(ConfigKey.OneMaxWaitTime, 10));
        }
    }
}
