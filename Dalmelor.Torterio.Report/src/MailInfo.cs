/*
 * Holds the data for one mail: subject, body file name, attachment, region ID and a list of
 * condition flags. ConditionStruct pairs a condition name with an integer flag. WriteXml and
 * LoadXml round-trip a MailInfo through an XML file, with each condition stored as a Condition
 * element carrying Name and IS attributes. GetConditionStructList and CreateConditionsElement
 * convert between those elements and the list.
 */
using System;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    public class ConditionStruct
    {
        /// <summary>
        /// These defaults stay in place until GetConditionStructList or the two-argument
        /// constructor sets the fields.
        /// </summary>
        public string m_strConditionName = "None";
        /// <summary>
        /// VoiceQualityInfo sets this to 1 for a met condition and to 0 otherwise.
        /// </summary>
        public int m_ISTrue = 0;

        public ConditionStruct() { }

        public ConditionStruct(string strConditionName, int ISTrue)
        {
            m_strConditionName = strConditionName;
            m_ISTrue = ISTrue;
        }
    }

    public class MailInfo
    {
        public string m_strMailSubject = "";
        public string m_strBodyFileName = "";
        public string m_strAttatchment = "";
        public int m_intRegionID = -1;

        public List<ConditionStruct> m_lstConditionStruct = null; 
 
        public MailInfo()
        {
            m_lstConditionStruct = new List<ConditionStruct>();
        }
 
        /// <summary>
        /// Writes Subject, Body, Attatchment, RegionID and Conditions under an EmailInfo root; a
        /// failure is written to the console and thrown on to the caller.
        /// </summary>
        public void WriteXml(string strMailInfoXmlFile)
        {
            try
            {
                System.Xml.XmlDocument tempXmlDocument = new System.Xml.XmlDocument();
                System.Xml.XmlElement rootElement;
                System.Xml.XmlElement fileElement;
                // The declaration names UTF-8, and XmlDocument.Save to a path writes in the
                // encoding the declaration gives.
                tempXmlDocument.AppendChild(tempXmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
                rootElement = tempXmlDocument.CreateElement("", "EmailInfo", "");
                tempXmlDocument.AppendChild(rootElement);
                fileElement = tempXmlDocument.CreateElement("Subject");
                fileElement.InnerText = m_strMailSubject;
                rootElement.AppendChild(fileElement);
                fileElement = tempXmlDocument.CreateElement("Body");
                fileElement.InnerText = m_strBodyFileName;
                rootElement.AppendChild(fileElement);
                fileElement = tempXmlDocument.CreateElement("Attatchment");
                fileElement.InnerText = m_strAttatchment;
                rootElement.AppendChild(fileElement);
                fileElement = tempXmlDocument.CreateElement("RegionID");
                // RegionID is written as decimal text so that LoadXml can parse it back with
                // Convert.ToInt32.
                fileElement.InnerText = Convert.ToString(m_intRegionID);
                rootElement.AppendChild(fileElement);
                rootElement.AppendChild(CreateConditionsElement(m_lstConditionStruct, tempXmlDocument));
                tempXmlDocument.Save(strMailInfoXmlFile);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Save File Error：{0}", e);
                // A bare throw rethrows the original exception with its stack trace after it has
                // been logged.
                throw;
            }
        }

        /// <summary>
        /// Fields whose elements are missing keep their current values; a parse error stops loading
        /// part way, is written to the console and passed on to the caller.
        /// </summary>
        public void LoadXml(string strMailInfoXmlFile)
        {
            try
            {
                System.Xml.XmlDocument tempXmlDocument = new System.Xml.XmlDocument();
                tempXmlDocument.XmlResolver = null;
                tempXmlDocument.Load(strMailInfoXmlFile);
                // The root is taken as the document's last child, which is the EmailInfo element
                // in files written by WriteXml.
                System.Xml.XmlNode xmlTempNode = tempXmlDocument.LastChild;
                foreach (System.Xml.XmlNode tempNode in xmlTempNode.ChildNodes)
                {
                    // Children are matched by exact, case-sensitive name. Unknown elements are
                    // skipped, and a later duplicate overwrites an earlier one.
                    if ("Subject" == tempNode.Name)
                    {
                        m_strMailSubject = tempNode.InnerText;
                    }
                    else if ("Body" == tempNode.Name)
                    {
                        m_strBodyFileName = tempNode.InnerText;
                    }
                    else if ("Attatchment" == tempNode.Name)
                    {
                        m_strAttatchment = tempNode.InnerText;
                    }
                    else if ("RegionID" == tempNode.Name)
                    {
                        // A RegionID that is not an integer throws a FormatException here.
                        m_intRegionID = Convert.ToInt32(tempNode.InnerText);
                    }
                    else if ("Conditions" == tempNode.Name)
                    {
                        // The whole list is replaced, not merged with the conditions already held.
                        m_lstConditionStruct = GetConditionStructList(tempNode);

                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Load File Error：{0}", e);
                throw;
            }
        }

        private List<ConditionStruct> GetConditionStructList(System.Xml.XmlNode xmlTempNode)
        {
            List<ConditionStruct> tempLstConditionStruct = new List<ConditionStruct>();
            ConditionStruct tempConditionStruct;
            foreach (System.Xml.XmlNode tempNode in xmlTempNode.ChildNodes)
            {
                tempConditionStruct = new ConditionStruct();
                // Every child of Conditions must be an element with Name and IS attributes.
                // Otherwise the indexer yields null, the access throws, and LoadXml stops.
                tempConditionStruct.m_strConditionName = tempNode.Attributes["Name"].Value;
                tempConditionStruct.m_ISTrue = Convert.ToInt32(tempNode.Attributes["IS"].Value);
                tempLstConditionStruct.Add(tempConditionStruct);
            }
            return tempLstConditionStruct;
        }

        private System.Xml.XmlElement CreateConditionsElement(List<ConditionStruct> lstConditionStruct, System.Xml.XmlDocument tempXmlDocument)
        {
            System.Xml.XmlElement xmlElementLstConditionStruct = tempXmlDocument.CreateElement("Conditions");
            System.Xml.XmlElement xmlElementConditionStruct;
            foreach (ConditionStruct c in lstConditionStruct)
            {
                xmlElementConditionStruct = tempXmlDocument.CreateElement("Condition");
                xmlElementConditionStruct.SetAttribute("Name", c.m_strConditionName);
                // The flag is written as decimal text, so 1 becomes IS="1".
                xmlElementConditionStruct.SetAttribute("IS", Convert.ToString(c.m_ISTrue));
                xmlElementLstConditionStruct.AppendChild(xmlElementConditionStruct);
            }
            return xmlElementLstConditionStruct;
        }


    }
}
