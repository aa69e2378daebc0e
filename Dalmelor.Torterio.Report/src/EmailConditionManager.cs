/*
 * Reads e-mail subscription conditions from the XML file at PathReadonly.m_strEMailSubscribeInfo
 * into EmailCondition objects, each with a name, an integer relation and a numeric threshold.
 * GetEmailContitionList calls Load and then returns the one list the manager holds. Load appends
 * to that list without clearing it first.
 */
using System;
using System.Collections.Generic;
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Report
{
    public class EmailCondition
    {
        public string m_strName = ""; //ConditionConst.CALL_DROP,ConditionConst.ACCESS_SUCCESS_RATE
        public int m_intRelation = 0;
        public double m_dblValue = 0;


        public EmailCondition() { }

    }
    public class EmailConditionManager
    {
        private List<EmailCondition> m_lstEmailCondition = null;
        /// <summary>
        /// The list is created once here and shared by every later Load and by every caller of
        /// GetEmailContitionList.
        /// </summary>
        public EmailConditionManager()
        {
            m_lstEmailCondition = new List<EmailCondition>();
        }

        public List<EmailCondition> GetEmailContitionList()
        {
            Load();
            return m_lstEmailCondition;
        }
        /// <summary>
        /// Expects /SubscribeInfo/Conditions with Name, Relation and Value children per
        /// entry; a missing node or bad number stops loading, keeping entries read so far.
        /// </summary>
        private void Load()
        {
            try
            {
                System.Xml.XmlDocument tempXmlDocument = new System.Xml.XmlDocument();
                // With no resolver, external resources referenced by the file, such as DTDs or
                // entities, are not fetched.
                tempXmlDocument.XmlResolver = null;
                tempXmlDocument.Load(PathReadonly.m_strEMailSubscribeInfo);
                System.Xml.XmlNode tempXmlNode;

                tempXmlNode = tempXmlDocument.SelectSingleNode("/SubscribeInfo/Conditions");
                EmailCondition tempEmailCondition;
                foreach (System.Xml.XmlNode tempNode in tempXmlNode.ChildNodes)
                {
                    tempEmailCondition = new EmailCondition();
                    tempEmailCondition.m_strName = tempNode.SelectSingleNode("Name").InnerText;
                    tempEmailCondition.m_intRelation = Convert.ToInt32(tempNode.SelectSingleNode("Relation").InnerText);
                    tempEmailCondition.m_dblValue = Convert.ToDouble(tempNode.SelectSingleNode("Value").InnerText);
                    m_lstEmailCondition.Add(tempEmailCondition);
                }
                

            }
            catch (Exception e)
            {
                // Errors only reach the console, and callers get whatever list was built, which
                // may be empty.
                Console.WriteLine("Load File Error：{0}", e);
            }
        }


    }
}
