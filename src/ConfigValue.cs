/*
 * Reads settings by enum name: a ConfigKey member's name, not its number, is the element looked
 * up, so OneMaxWaitTime reads the element named OneMaxWaitTime.
 */
namespace ZALRANEX.Config.ConfigInformation
{
    public enum ConfigKey
    {
        OneMaxWaitTime = 1,
        EveryScanBdCount = 2,
        IsPWMICSupportRC = 3,
        WaitTime220W = 4,
        IsVoltageDetectionSet = 5,
        IsBlackFieldDebug = 6
    }
    public static class ConfigValue
    {
        /// <summary>
        /// 以整数形式获取配置值
        /// </summary>
        /// <param name="key">配置键</param>
        /// <param name="defaultValue">未配置时的默认值</param>
        /// <returns>配置的整数值</returns>
        public static int GetValueByInt(ConfigKey key, int defaultValue)
        {
            int resultValue = defaultValue;
            string strValue = Config.GetSetting(key.ToString());
            if (!string.IsNullOrEmpty(strValue))
            {
                // Only a missing or empty value takes the default; with default 30 and no setting,
                // 30 is returned, while text such as 10s makes int.Parse throw FormatException.
                resultValue = int.Parse(strValue);
            }
            return resultValue;
        }
        /// <summary>
        /// 以字符串形式获取配置值
        /// </summary>
        /// <param name="key">配置键</param>
        /// <returns>配置的字符串值</returns>
        public static string GetValueByString(ConfigKey key)
        {
            return Config.GetSetting(key.ToString());
        }
    }
}
