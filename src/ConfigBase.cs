/*
 * Holds string settings read from an XML file whose root element is settings, where each child
 * element is one key, named by its tag, with its text as the value. The constructor loads the file
 * only if it exists; otherwise the dictionary stays null, reads yield an empty string and writes
 * are dropped. Each accepted write rewrites the whole file from the dictionary. A reload replaces
 * the dictionary with a fresh copy read from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ZALRANEX.Config.ConfigInformation
{
    /// <summary>
    /// 应用程序XML类
    /// </summary>
    public abstract class ConfigBase
    {
        protected string m_xmlPath;
        protected Dictionary<string, string> m_settingsDic;

        /// <summary>
        /// 重新加载配置文件
        /// </summary>
        protected void _RefreshConifgs()
        {
            // Unlike Init, this always assigns: a missing file gives an empty dictionary, so later
            // SetValue calls are accepted and create the file.
            m_settingsDic = LoadSettings(m_xmlPath);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_xmlPath">XML配置文件路径</param>
        protected ConfigBase(string _xmlPath)
        {
            m_xmlPath = _xmlPath;
            Init();
        }
        /// <summary>
        /// 加载配置文件信息
        /// </summary>
        private void Init()
        {
            if (File.Exists(m_xmlPath) == true)
            {
                m_settingsDic = LoadSettings(m_xmlPath);
            }
        }
        /// <summary>
        /// 获取键对应的值
        /// </summary>
        /// <param name="key">键名</param>
        /// <returns>字符串值</returns>
        public string GetValue(string key)
        {
            if (m_settingsDic != null && m_settingsDic.ContainsKey(key) == true)
            {
                return m_settingsDic[key];
            }
            // A missing key and a key stored with empty text both come back as an empty string, so
            // callers cannot tell them apart.
            return string.Empty;
        }
        /// <summary>
        /// 添加/修改键值
        /// </summary>
        /// <param name="key">字符键</param>
        /// <param name="value">字符值</param>
        public void SetValue(string key, string value)
        {
            if (m_settingsDic != null)
            {
                m_settingsDic[key] = value;
                SaveSettings(m_settingsDic);//对修改后的值立即保存
            }
        }
        /// <summary>
        /// 加载配置文件中的所有键值
        /// </summary>
        /// <param name="filePath">配置文件路径</param>
        /// <returns>以字典形式返回配置文件的键值</returns>
        private Dictionary<string, string> LoadSettings(string filePath)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            if (!File.Exists(filePath))
            {
                return settings;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);
            // The root element must be named settings for this lookup to find it.
            XmlNode settingsElement = xmlDoc.SelectSingleNode("settings");
            foreach (XmlNode node in settingsElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Comment)
                {
                    // Add throws ArgumentException on a repeated element name, so each key may
                    // appear only once under settings.
                    settings.Add(node.Name, node.InnerText);
                }
            }

            return settings;
        }
        /// <summary>
        /// 保存设置集合中的键值配置到XML配置文件中，对原有的XML配置文件进行覆盖式修改保存操作
        /// </summary>
        /// <param name="settings">键值集合</param>
        private void SaveSettings(Dictionary<string, string> settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            // The file is overwritten from the dictionary alone, so XML comments that LoadSettings
            // skipped are not written back.
            using (XmlWriter xmlWriter = XmlWriter.Create(m_xmlPath, xmlSettings))
            {
                xmlWriter.WriteStartElement("settings");
                foreach (var key in settings.Keys)
                {
                    xmlWriter.WriteElementString(key, settings[key]);
                }
                xmlWriter.WriteEndElement();
            }
        }
    }
}
