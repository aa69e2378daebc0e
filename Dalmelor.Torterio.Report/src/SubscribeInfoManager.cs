/*
 * Keeps email subscription settings from an XML file in memory and writes them back. The settings
 * are a root language, subscriber items with condition names and member addresses, named numeric
 * conditions, and per-language template file names. Load reads the file into m_xdtXmlDocument and
 * fills the lists through SetSubscribeRoot, SetConditions and SetLanguage. The getters and setter
 * scan those lists by name. Save builds a fresh document from the lists in the layout Load reads
 * and writes it to the path of the last successful Load.
 */
using System;
using System.Collections.Generic;
using Dalmelor.Torterio.Framework.Common;
using System.Xml;
using System.IO;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Holds the text of /SubscribeInfo/Root/Language. The subscriber items read by Load go into
    /// the manager's own m_lstSubscribeItem.
    /// </summary>
    public class SubscribeRoot
    {
        public String m_strLanguage = "";
        public List<SubscribeItem> m_lstSubscribeItem = new List<SubscribeItem>();
    }

    /// <summary>
    /// One Item element. isSubscribe is kept as raw text, and conditions and members come from
    /// comma-separated attributes.
    /// </summary>
    public class SubscribeItem
    {
        public String m_strName = "";
        public String m_strISSubscribe = "";
        public List<string> m_lstSubscribeCondition = new List<string>();
        public List<string> m_lstMembers = new List<string>();
        public String m_strNote = "";
    }

    /// <summary>
    /// Relation is kept as the integer read from the file and is written back unchanged by Save.
    /// </summary>
    public class Condition
    {
        public String m_strName = "";
        public Int32 m_intRelation = 0;
        public Double m_dblValue = 0;
    }

    public class Language
    {
        public String m_strName = "";
        public String m_strReportTemplateName = "";
        public String m_strMailBodyTemplateName = "";
        public String m_strCompareReportTemplateName="";
    }

    public class SubscribeInfoManager
    {
        /// <summary>
        /// ClearAll does not reset this object. If a reloaded file has no Root/Language node, the
        /// previous language text remains.
        /// </summary>
        public SubscribeRoot m_udtSubscribeRoot = null;
        public List<SubscribeItem> m_lstSubscribeItem = null;
        public List<Condition> m_lstCondition = null;
        public List<Language> m_lstLanguage = null;

        /// <summary>
        /// Reused across loads. XmlDocument.Load replaces its contents each time.
        /// </summary>
        public XmlDocument m_xdtXmlDocument = null;
        /// <summary>
        /// Set only by a successful Load and used by Save as the target path.
        /// </summary>
        private String m_strFileName = "";

        #region 初始化

        public SubscribeInfoManager()
        {
            m_udtSubscribeRoot = new SubscribeRoot();
            m_lstSubscribeItem = new List<SubscribeItem>();
            m_lstCondition = new List<Condition>();
            m_lstLanguage = new List<Language>();
            m_xdtXmlDocument = new XmlDocument();
        }

        #endregion

        /// <summary>
        /// 加载文件
        /// </summary>
        public void Load()
        {
            // A missing file is only logged. The lists keep whatever an earlier Load put in them,
            // because ClearAll is not reached.
            if (!File.Exists(PathReadonly.m_strEMailSubscribeInfo))
            {
                LogConsole.WriteError("文件" + PathReadonly.m_strEMailSubscribeInfo + "不存在");
            }
            
            else
            {
                // Clearing first keeps a reload from duplicating entries. If the XML then fails to
                // parse, the lists stay empty and m_strFileName already points at the new file.
                ClearAll();
                m_strFileName = PathReadonly.m_strEMailSubscribeInfo;
                m_xdtXmlDocument.Load(PathReadonly.m_strEMailSubscribeInfo);
                SetSubscribeRoot();
                SetConditions();
                SetLanguage();
            }

        }

        /// <summary>
        /// Only the three lists are emptied. m_udtSubscribeRoot and m_xdtXmlDocument are left as
        /// they are.
        /// </summary>
        private void ClearAll()
        {
            m_lstCondition.Clear();
            m_lstLanguage.Clear();
            m_lstSubscribeItem.Clear();
        }
        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="strEmailSubscribeInfoFile">文件名</param>
        public void Load(string strEmailSubscribeInfoFile)
        {
            // Same flow as the parameterless Load, but for a caller-supplied path, which Save will
            // later write to.
            if (!File.Exists(strEmailSubscribeInfoFile))
            {
                LogConsole.WriteError("文件" + strEmailSubscribeInfoFile + "不存在");
            }
            
            else
            {
                ClearAll();
                m_strFileName = strEmailSubscribeInfoFile;
                m_xdtXmlDocument.Load(strEmailSubscribeInfoFile);
                SetSubscribeRoot();
                SetConditions();
                SetLanguage();
            }
        }
        /// <summary>
        /// 通过订阅名称，获的以此订阅内容发送的邮件地址
        /// </summary>
        /// <param name="strSubscribeName">订阅名称</param>
        /// <returns></returns>
        public List<string> GetReceiversBySubscribeName(string strSubscribeName)
        {
            // Every lookup below scans the whole list and keeps the last match, so with duplicate
            // names the last item wins. Here no match gives a new empty list, and a match gives
            // the item's own list, so changes to it show up in Save.
            List<string> lstReceiver = new List<string>();
            for (int i = 0; i < m_lstSubscribeItem.Count; i++)
            {
                if( m_lstSubscribeItem[i].m_strName == strSubscribeName)
                {
                    lstReceiver = m_lstSubscribeItem[i].m_lstMembers;
                }
            }
            return lstReceiver;
        }

        /// <summary>
        /// No matching language gives an empty string, as in the two template lookups that follow.
        /// </summary>
        public string GetReportTemplate(string strLanguageName)
        {
            string strReportTemplateName = "";
            for (int i = 0; i < m_lstLanguage.Count; i++)
            {
                if (m_lstLanguage[i].m_strName == strLanguageName)
                {
                    strReportTemplateName = m_lstLanguage[i].m_strReportTemplateName;
                }
            }
            return strReportTemplateName;
        }

        public string GetCompareReportTemplate(string strLanguageName)
        {
            string strCompareReportTemplateName = "";
            for (int i = 0; i < m_lstLanguage.Count; i++)
            {
                if (m_lstLanguage[i].m_strName == strLanguageName)
                {
                    strCompareReportTemplateName = m_lstLanguage[i].m_strCompareReportTemplateName;
                }
            }
            return strCompareReportTemplateName;
        }

        public string GetMailBodyTemplate(string strLanguageName)
        {
            string strReportTemplateName = "";
            for (int i = 0; i < m_lstLanguage.Count; i++)
            {
                if (m_lstLanguage[i].m_strName == strLanguageName)
                {
                    strReportTemplateName = m_lstLanguage[i].m_strMailBodyTemplateName;
                }
            }
            return strReportTemplateName;
        }
        /// <summary>
        /// 通过订阅名称，获的以此订阅内容中的条件
        /// </summary>
        /// <param name="strSubscribeName">订阅名称</param>
        /// <returns></returns>
        public List<string> GetConditionsBySubscribeName(string strSubscribeName)
        {
            List<string> lstSubscribeCondition = new List<string>();
            for (int i = 0; i < m_lstSubscribeItem.Count; i++)
            {
                if (m_lstSubscribeItem[i].m_strName == strSubscribeName)
                {
                    lstSubscribeCondition = m_lstSubscribeItem[i].m_lstSubscribeCondition;
                }
            }
            return lstSubscribeCondition;
        }
        /// <summary>
        /// 通过条件名称获的条件的值
        /// </summary>
        /// <param name="strConditionName">条件名称</param>
        /// <returns></returns>
        public string GetConditionValueByConditionName(string strConditionName)
        {
            string strConditionValue = "";
            for (int i = 0; i < m_lstCondition.Count; i++)
            {
                if (m_lstCondition[i].m_strName == strConditionName)
                {
                    // The double is turned to text with the current culture. SetConditions parses
                    // it the same way, so a value like 0.5 round-trips within one culture.
                    strConditionValue = Convert.ToString(m_lstCondition[i].m_dblValue);
                }
            }
            return strConditionValue;
        }
        /// <summary>
        /// 通过条件名称修改此参数的值
        /// </summary>
        /// <param name="strConditionName"></param>
        /// <param name="strValue"></param>
        public void SetConditionValueByConditionName(string strConditionName, string strValue)
        {
            for (int i = 0; i < m_lstCondition.Count; i++)
            {
                if (m_lstCondition[i].m_strName == strConditionName)
                {
                    // Every condition with that name is updated, in memory only, until Save is
                    // called. Non-numeric text throws FormatException.
                    m_lstCondition[i].m_dblValue = Convert.ToDouble(strValue);
                }
            }
        }
        /// <summary>
        /// 通过订阅名称，获的此订阅是否应该被发送
        /// </summary>
        /// <param name="strSubscribeName">订阅名称</param>
        /// <returns></returns>
        public string GetIsSubscribeBySubscribeName(string strSubscribeName)
        {
            // The isSubscribe attribute is returned exactly as stored. Deciding what the text
            // means is left to the caller.
            string strIsSubscribe = "";
            for (int i = 0; i < m_lstSubscribeItem.Count; i++)
            {
                if (m_lstSubscribeItem[i].m_strName == strSubscribeName)
                {
                    strIsSubscribe = m_lstSubscribeItem[i].m_strISSubscribe;
                }
            }
            return strIsSubscribe;
        }
        /// <summary>
        /// 通过订阅名称，获的备注
        /// </summary>
        /// <param name="strSubscribeName">订阅名称</param>
        /// <returns></returns>
        public string GetNotesBySubscribeName(string strSubscribeName)
        {
            string strNote = "";
            for (int i = 0; i < m_lstSubscribeItem.Count; i++)
            {
                if (m_lstSubscribeItem[i].m_strName == strSubscribeName)
                {
                    strNote = m_lstSubscribeItem[i].m_strNote;
                }
            }
            return strNote;
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // A new document is built here, so the loaded m_xdtXmlDocument is left untouched.
            XmlDocument xdtXmlDocument = new XmlDocument();
            // The layout built here mirrors the XPath paths used by the Set methods: SubscribeInfo
            // holds Root, which holds Language and SubscriberItems, followed by Conditions and
            // Languages.
            XmlDeclaration declaredNode;
            XmlElement rootNode;
            declaredNode = xdtXmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xdtXmlDocument.AppendChild(declaredNode);
            // The root element is created without a namespace, so the plain /SubscribeInfo/...
            // paths in the Set methods match it after a reload.
            rootNode = xdtXmlDocument.CreateElement("", "SubscribeInfo", "");
            xdtXmlDocument.AppendChild(rootNode);

            XmlElement SubscribeRootNode = xdtXmlDocument.CreateElement("Root");
            rootNode.AppendChild(SubscribeRootNode);

            XmlElement LanguageNode = xdtXmlDocument.CreateElement("Language");
            LanguageNode.InnerText = m_udtSubscribeRoot.m_strLanguage;
            SubscribeRootNode.AppendChild(LanguageNode);
            SubscribeRootNode.AppendChild(CreateSubscriberItemsNode(xdtXmlDocument));
            rootNode.AppendChild(CreateConditionsNode(xdtXmlDocument));
            rootNode.AppendChild(CreateLanguagesNode(xdtXmlDocument));
            xdtXmlDocument.Save(m_strFileName);
        }
        /// <summary>
        /// 生成SubscriberItems节点
        /// </summary>
        /// <param name="tempXmlDocument"></param>
        /// <returns></returns>
        private XmlElement CreateSubscriberItemsNode(XmlDocument tempXmlDocument)
        {
            XmlElement SubscriberItemsNode = tempXmlDocument.CreateElement("SubscriberItems");
            foreach (SubscribeItem mSubscribeItem in m_lstSubscribeItem)
            {
                SubscriberItemsNode.AppendChild(CreateSubscriberItemNode(tempXmlDocument, mSubscribeItem));
            }
            return SubscriberItemsNode;
        }
        /// <summary>
        /// 生成SubscribeItem节点
        /// </summary>
        /// <param name="tempXmlDocument"></param>
        /// <param name="tempSubscribeItem"></param>
        /// <returns></returns>
        private XmlElement CreateSubscriberItemNode(XmlDocument tempXmlDocument, SubscribeItem tempSubscribeItem)
        {
            XmlElement SubscriberItemNode = tempXmlDocument.CreateElement("Item");
            SubscriberItemNode.SetAttribute("SubscriberName", tempSubscribeItem.m_strName);
            SubscriberItemNode.SetAttribute("isSubscribe", tempSubscribeItem.m_strISSubscribe);
            SubscriberItemNode.SetAttribute("Note", tempSubscribeItem.m_strNote);
            // Lists are stored as comma-joined text. An entry that itself contains a comma is
            // split into two entries on the next Load.
            SubscriberItemNode.SetAttribute("ConditionList", GetStrings(tempSubscribeItem.m_lstSubscribeCondition));
            SubscriberItemNode.SetAttribute("Members", GetStrings(tempSubscribeItem.m_lstMembers));
            return SubscriberItemNode;
        }

        private XmlElement CreateConditionsNode(XmlDocument tempXmlDocument)
        {
            XmlElement ConditionsNode = tempXmlDocument.CreateElement("Conditions");
            foreach (Condition mCondition in m_lstCondition)
            {
                ConditionsNode.AppendChild(CreateConditionNode(tempXmlDocument, mCondition));
            }
            return ConditionsNode;
        }

        private XmlElement CreateConditionNode(XmlDocument tempXmlDocument, Condition tempCondition)
        {
            XmlElement ConditionNode = tempXmlDocument.CreateElement("Condition");

            XmlElement NameNode = tempXmlDocument.CreateElement("Name");
            NameNode.InnerText = tempCondition.m_strName;

            XmlElement RelationNode = tempXmlDocument.CreateElement("Relation");
            // Relation and value are written as plain text, with the value formatted in the
            // current culture, the same way SetConditions parses them.
            RelationNode.InnerText = Convert.ToString(tempCondition.m_intRelation);
            XmlElement ValueNode = tempXmlDocument.CreateElement("Value");
            ValueNode.InnerText = Convert.ToString(tempCondition.m_dblValue);

            ConditionNode.AppendChild(NameNode);
            ConditionNode.AppendChild(RelationNode);
            ConditionNode.AppendChild(ValueNode);
            return ConditionNode;
        }

        /// <summary>
        /// Joins with commas and removes the trailing one. For example, ["a","b"] builds "a,b," and
        /// returns "a,b". An empty list and a list holding one empty string both return "".
        /// </summary>
        private string GetStrings(List<string> lstString)
        {
            string strTemp = "";
            foreach (String str in lstString)
            {
                strTemp += str+",";
            }
            if (strTemp.Length > 0)
            {
                strTemp = strTemp.Substring(0, strTemp.LastIndexOf(','));
            }

            return strTemp;
            
        }

        private XmlElement CreateLanguagesNode(XmlDocument tempXmlDocument)
        {
            XmlElement LanguagesNode = tempXmlDocument.CreateElement("Languages");
            foreach (Language mLanguage in m_lstLanguage)
            {
                LanguagesNode.AppendChild(CreateLanguageNode(tempXmlDocument, mLanguage));
            }
            return LanguagesNode;
        }

        private XmlElement CreateLanguageNode(XmlDocument tempXmlDocument, Language tempLanguage)
        {
            // Children are appended in the order SetLanguage reads them by position.
            XmlElement LanguageNode = tempXmlDocument.CreateElement("Language");
            XmlElement NameNode = tempXmlDocument.CreateElement("Name");
            NameNode.InnerText = tempLanguage.m_strName;
            XmlElement ReportTemplateNode = tempXmlDocument.CreateElement("ReportTemplate");
            ReportTemplateNode.InnerText = tempLanguage.m_strReportTemplateName;
            XmlElement MailBodyTemplateNode = tempXmlDocument.CreateElement("MailBodyTemplate");
            MailBodyTemplateNode.InnerText = tempLanguage.m_strMailBodyTemplateName;
            XmlElement CompareReportTemplateNode = tempXmlDocument.CreateElement("CompareReportTemplate");
            CompareReportTemplateNode.InnerText = tempLanguage.m_strCompareReportTemplateName;
            LanguageNode.AppendChild(NameNode);
            LanguageNode.AppendChild(ReportTemplateNode);
            LanguageNode.AppendChild(MailBodyTemplateNode);
            LanguageNode.AppendChild(CompareReportTemplateNode);
            return LanguageNode;
        }

        private void SetSubscribeRoot()
        {
            //1、将SubscribeRootNode元素赋值到类中
            XmlNode SubscribeRootNode = m_xdtXmlDocument.SelectSingleNode("/SubscribeInfo/Root/Language");
            // Without a Language node the previous language text is kept.
            if (SubscribeRootNode != null)
            {
                m_udtSubscribeRoot.m_strLanguage = SubscribeRootNode.InnerText;
            }
            //2、将SubscriberItem元素赋值到类中
            XmlNodeList SubscriberItemNodeList = m_xdtXmlDocument.SelectNodes("/SubscribeInfo/Root/SubscriberItems/Item");
            SubscribeItem tempSubscribeItem;
            foreach (XmlNode node in SubscriberItemNodeList)
            {
                tempSubscribeItem = new SubscribeItem();
                // All five attributes are required. A missing one makes the indexer return null
                // and throws out of Load after the lists were cleared.
                tempSubscribeItem.m_strName = node.Attributes["SubscriberName"].Value;
                tempSubscribeItem.m_strISSubscribe = node.Attributes["isSubscribe"].Value;
                // Split does not trim. "a, b" gives "a" and " b", and an empty attribute gives a
                // single empty entry, which GetStrings writes back as "".
                tempSubscribeItem.m_lstSubscribeCondition.AddRange(node.Attributes["ConditionList"].Value.Split(','));
                tempSubscribeItem.m_lstMembers.AddRange(node.Attributes["Members"].Value.Split(','));
                tempSubscribeItem.m_strNote = node.Attributes["Note"].Value;
                m_lstSubscribeItem.Add(tempSubscribeItem);
            }
        }

        private void SetConditions()
        {
            //3、将Condition元素赋值到类中
            XmlNodeList ConditionNodeList = m_xdtXmlDocument.SelectNodes("/SubscribeInfo/Conditions/Condition");
            Condition tempCondition;
            foreach (XmlNode node in ConditionNodeList)
            {
                tempCondition = new Condition();
                // Children are read by position: Name, then Relation, then Value. This order must
                // match CreateConditionNode, and comments or whitespace nodes would shift it.
                tempCondition.m_strName = node.ChildNodes[0].InnerText;
                // Non-numeric Relation or Value text throws FormatException from Convert, which
                // ends Load part way through.
                tempCondition.m_intRelation = Convert.ToInt32(node.ChildNodes[1].InnerText);
                tempCondition.m_dblValue = Convert.ToDouble(node.ChildNodes[2].InnerText);
                m_lstCondition.Add(tempCondition);
            }
        }

        private void SetLanguage()
        {
            //4、将Language元素赋值到类中
            XmlNodeList LanguageNodeList = m_xdtXmlDocument.SelectNodes("/SubscribeInfo/Languages/Language");
            Language tempLanguage;
            foreach (XmlNode node in LanguageNodeList)
            {
                tempLanguage = new Language();
                // Positional order here is Name, ReportTemplate, MailBodyTemplate,
                // CompareReportTemplate, matching CreateLanguageNode.
                tempLanguage.m_strName = node.ChildNodes[0].InnerText;
                tempLanguage.m_strReportTemplateName = node.ChildNodes[1].InnerText;
                tempLanguage.m_strMailBodyTemplateName = node.ChildNodes[2].InnerText;
                tempLanguage.m_strCompareReportTemplateName = node.ChildNodes[3].InnerText;
                m_lstLanguage.Add(tempLanguage);
            }
        }        
    }
}
