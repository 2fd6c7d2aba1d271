/*
 * Exposes one process-wide configuration, loaded from ZalranexConfig\Config.xml under the
 * application startup folder, through static get, set and reload calls that all forward to the
 * same shared instance.
 */
using System.Windows.Forms;

namespace ZALRANEX.Config.ConfigInformation
{
    /// <summary>
    /// 应用程序配置文件类（Config.xml）
    /// </summary>
    public sealed class Config : ConfigBase
    {
        public Config(string _xmlpath) : base(_xmlpath)
        {
        }



        /// <summary>
        /// 通过节点查询节点的键值.XML配置文件
        /// </summary>
        /// <param name="key">节点名</param>
        /// <returns>配置文件的键值</returns>
        public static string GetSetting(string key)
        {
            return s_configs.GetValue(key);
        }

        /// <summary>
        /// 设置配置文件的键值
        /// </summary>
        /// <param name="key">键名</param>
        /// <param name="value">新的键值</param>
        public static void SetSetting(string key, string value)
        {
            s_configs.SetValue(key, value);
        }

        /// <summary>
        /// Built when the class is first used; if the file is absent then, reads return empty
        /// strings and writes are ignored until RefreshConifgs is called.
        /// </summary>
        static Config s_configs = new Config(Application.StartupPath + "\\" + "ZalranexConfig\\Config.xml");



        /// <summary>
        /// 重新加载配置文件
        /// </summary>
        public static void RefreshConifgs()
        {
            s_configs._RefreshConifgs();
        }
    }
}
