/*
 * Converts between a TestTemplateMaster and a TestTemplateInfo, and between a TestTemplateInfo and
 * an XML string. The master holds attribute values, while the template stores each attribute's ID,
 * mapped through GetIDByValue one way and GetValueByID the other. XML conversion round-trips
 * through a uniquely named temporary file, because the template's WriteToXml and ReadFromXml work
 * on a file path. Both directions read and write that file with TestTemplateInfo.Encoding.
 */
using System;
using System.Text;
using System.IO;

namespace Dalmelor.Torterio.Framework.Common.TestTemplate
{
    /// <summary>
    /// Test Template Helper类
    /// </summary>
    public static class TestTemplateHelper
    {
        #region CopyTestTemplateMaster 复制Master的各项属性到Template后，赋值给一个新的Template
        /// <summary>
        /// 复制TestTemplateMaster后，生成一个新的TestTemplate
        /// </summary>
        /// <param name="udtTestTemplateMaster"></param>
        /// <returns></returns>
        public static TestTemplateInfo CopyTestTemplateMaster(TestTemplateMaster udtTestTemplateMaster)
        {
            // Only Name, Type and the attribute values are carried over to the new template.
            TestTemplateInfo udtTestTemplate = new TestTemplateInfo();
            udtTestTemplate.Name = udtTestTemplateMaster.Name;
            udtTestTemplate.Type = udtTestTemplateMaster.Type;
            udtTestTemplate.DicNameToMyAttributeInfos = CopyMyAttributeInfos(udtTestTemplateMaster.DicNameToMyAttributeInfoExs);
            return udtTestTemplate;
        }

        /// <summary>
        /// Copy属性值
        /// </summary>
        /// <param name="udtMyAttributeInfoExCollection"></param>
        /// <returns></returns>
        private static DicNameToMyAttributeInfos CopyMyAttributeInfos(DicNameToMyAttributeInfoExs udtMyAttributeInfoExCollection)
        {
            // Each MyAttributeInfoEx becomes a plain MyAttributeInfo keyed by its name. A later
            // entry with the same name overwrites an earlier one, because the indexer is used
            // rather than Add.
            DicNameToMyAttributeInfos dicNameToMyAttributeInfos = new DicNameToMyAttributeInfos();
            MyAttributeInfo udtMyAttributeInfo;
            foreach (MyAttributeInfoEx udtMyAttributeInfoTemp in udtMyAttributeInfoExCollection.Values)
            {
                udtMyAttributeInfo = new MyAttributeInfo();
                udtMyAttributeInfo.Name = udtMyAttributeInfoTemp.Name;
                // The stored value is the ID that the master attribute reports for its current
                // value, not the value itself.
                udtMyAttributeInfo.Value = udtMyAttributeInfoTemp.GetIDByValue(udtMyAttributeInfoTemp.Value);
                dicNameToMyAttributeInfos[udtMyAttributeInfo.Name] = udtMyAttributeInfo;
            }
            return dicNameToMyAttributeInfos;
        }
        #endregion

        #region UpdateTestTemplateMaster 用Template的值更新Master的对应属性
        /// <summary>
        /// 用Template的值更新Master的对应属性
        /// </summary>
        /// <param name="udtTestTemplateMaster"></param>
        /// <param name="udtTestTemplate"></param>
        /// <returns></returns>
        public static void UpdateTestTemplateMaster(TestTemplateInfo udtTestTemplate, TestTemplateMaster udtTestTemplateMaster)
        {
            MyAttributeInfoEx udtMyAttributeInfoEx;
            // The master is updated in place. Template attributes whose name has no match in the
            // master are skipped, and master attributes missing from the template keep their
            // values.
            foreach (MyAttributeInfo udtMyAttributeInfo in udtTestTemplate.DicNameToMyAttributeInfos.Values)
            {
                udtMyAttributeInfoEx = null;
                if (udtTestTemplateMaster.DicNameToMyAttributeInfoExs.TryGetValue(udtMyAttributeInfo.Name, out udtMyAttributeInfoEx))
                {
                    // GetValueByID turns the stored ID back into a value, reversing the
                    // GetIDByValue step in CopyMyAttributeInfos.
                    udtMyAttributeInfoEx.Value = udtMyAttributeInfoEx.GetValueByID(udtMyAttributeInfo.Value);
                }
            }
        }
        #endregion

        #region ToXmlStr Test Template转换成XML字符串
        /// <summary>
        /// 将Template转换成Xml字符串
        /// </summary>
        /// <param name="udtTestTemplate"></param>
        public static string ToXmlStr(TestTemplateInfo udtTestTemplate)
        {
            // A null template gives an empty string rather than throwing.
            if (null == udtTestTemplate)
            {
                return string.Empty;
            }

            try
            {
                // The temp name joins the current tick count and a random number in the temp
                // folder, so two calls are unlikely to share a file.
                string strXmlFileFullName = string.Format("{0}{1}_{2}.xml", Path.GetTempPath(), DateTime.Now.Ticks, new Random().Next());
                udtTestTemplate.WriteToXml(strXmlFileFullName);
                string strXml = ReadFromXml(strXmlFileFullName);
                File.Delete(strXmlFileFullName);
                return strXml;
            }
            catch
            {
                // Any failure while writing, reading or deleting is reported as an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// 从strXmlFileFullName读取Xml,并以string形式返回
        /// </summary>
        /// <param name="strXmlFileFullName"></param>
        /// <returns></returns>
        private static string ReadFromXml(string strXmlFileFullName)
        {
            // Reads with the same encoding the template writes with, so non-ASCII text survives
            // the round trip.
            return File.ReadAllText(strXmlFileFullName, TestTemplateInfo.Encoding);
        }
        #endregion

        #region FromXmlStr Xml字符串转换成Test Template
        /// <summary>
        /// 将Xml字符串转换成Template
        /// </summary>
        /// <param name="strXml"></param>
        /// <returns></returns>
        public static TestTemplateInfo FromXmlStr(string strXml)
        {
            // Null or empty XML returns null without touching the file system.
            if (string.IsNullOrEmpty(strXml))
            {
                return null;
            }

            try
            {
                string strXmlFileFullName = string.Format("{0}{1}_{2}.xml", Path.GetTempPath(), DateTime.Now.Ticks, new Random().Next());
                WriteToXml(strXml, strXmlFileFullName);
                TestTemplateInfo udtTestTemplate = new TestTemplateInfo();
                // Parsing runs on the temporary file, which is deleted once the template has been
                // filled.
                udtTestTemplate.ReadFromXml(strXmlFileFullName);
                File.Delete(strXmlFileFullName);
                return udtTestTemplate;
            }
            catch 
            {
                // Malformed XML or any file error gives null rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// 将xmlStr写入strXmlFileFullName
        /// </summary>
        /// <param name="strXml"></param>
        /// <param name="strXmlFileFullName"></param>
        private static void WriteToXml(string strXml, string strXmlFileFullName)
        {
            //先删除原有文件
            if (File.Exists(strXmlFileFullName))
            {
                // An existing file at the path is deleted before writing; otherwise the folder is
                // created if it is missing.
                File.Delete(strXmlFileFullName);
            }
            else
            {
                if (!Directory.Exists(Path.GetDirectoryName(strXmlFileFullName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strXmlFileFullName));
                }
            }

            // Written with TestTemplateInfo.Encoding so that ReadFromXml decodes it consistently.
            File.WriteAllText(strXmlFileFullName, strXml, TestTemplateInfo.Encoding);
        }
        #endregion
    }
}
