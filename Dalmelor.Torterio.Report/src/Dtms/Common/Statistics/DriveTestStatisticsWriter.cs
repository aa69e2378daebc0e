using System.Collections.Generic;
using System.Xml;

namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// Writes a statistics result to the XML file that the survey report reads back: one element
    /// per node path of StatisticsResultNodeInfo carrying its attributes, and one File element per
    /// file under the file list node.
    /// </summary>
    public static class DriveTestStatisticsWriter
    {
        /// <summary>
        /// 将统计结果写入Xml文件
        /// </summary>
        /// <param name="strFileName">Xml文件名</param>
        /// <param name="udtResult">统计结果</param>
        public static void Write(string strFileName, DriveTestStatisticsResult udtResult)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null));
            xmlDocument.AppendChild(xmlDocument.CreateElement(StatisticsResultNodeInfo.ROOT_NODE_NAME));

            foreach (KeyValuePair<string, Dictionary<string, string>> kvpNode in udtResult.m_dicNodeToAttributes)
            {
                SetAttributes(GetOrCreateNode(xmlDocument, kvpNode.Key), kvpNode.Value);
            }

            XmlElement xmlFileList = GetOrCreateNode(xmlDocument, StatisticsResultNodeInfo.REPORT_FILE_INFO_NODE);
            foreach (Dictionary<string, string> dicFile in udtResult.m_lstFileAttributes)
            {
                XmlElement xmlFile = xmlDocument.CreateElement(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_Name);
                SetAttributes(xmlFile, dicFile);
                xmlFileList.AppendChild(xmlFile);
            }

            xmlDocument.Save(strFileName);
        }

        #region 私有方法
        /// <summary>
        /// 按路径("/根/子")找到或创建元素
        /// </summary>
        private static XmlElement GetOrCreateNode(XmlDocument xmlDocument, string strPath)
        {
            XmlElement xmlNode = xmlDocument.DocumentElement;
            string[] arrNames = strPath.Trim('/').Split('/');
            // The first name is the root itself.
            for (int i = 1; i < arrNames.Length; i++)
            {
                XmlElement xmlChild = xmlNode[arrNames[i]];
                if (null == xmlChild)
                {
                    xmlChild = xmlDocument.CreateElement(arrNames[i]);
                    xmlNode.AppendChild(xmlChild);
                }
                xmlNode = xmlChild;
            }
            return xmlNode;
        }

        private static void SetAttributes(XmlElement xmlElement, Dictionary<string, string> dicAttributes)
        {
            foreach (KeyValuePair<string, string> kvpAttribute in dicAttributes)
            {
                xmlElement.SetAttribute(kvpAttribute.Key, kvpAttribute.Value);
            }
        }
        #endregion
    }
}
