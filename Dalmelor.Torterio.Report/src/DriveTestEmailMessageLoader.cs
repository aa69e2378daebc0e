/*
 * Reads an XML email description into a subject, a body text, attachment paths and a list of
 * name/integer conditions, exposed through read-only properties and public fields. The Body
 * element holds a path, and GetEmailBodyMessage reads that file as UTF-8. CreateConditionStruct
 * turns each Condition node into a ConditionStruct or drops it. Load must run before the
 * properties hold anything. The lists are never cleared, so calling Load again appends to them
 * while the subject and body are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    public class DriveTestEmailMessageLoader
    {
        public string MailSubject
        {
            get { return m_strMailSubject; }
        }

        public List<string> MailAttatchments
        {
            get { return m_lstAttatchments; }
        }

        public string EmailBodyMessage
        {
            get { return m_strEmailBodyMessage; }
        }

        public List<ConditionStruct> ConditionStructs
        {
            get { return m_lstConditionStruct; }
        }

        /// <param name="strEmailInfoFileFullName"></param>
        public void Load(string strEmailInfoFileFullName)
        {
            // A missing file raises FileNotFoundException. A file XmlHelper cannot load raises
            // FileLoadException. Either way no field is changed.
            if (!File.Exists(strEmailInfoFileFullName))
            {
                throw new FileNotFoundException("File don't found", strEmailInfoFileFullName);
            }

            XmlHelper objXmlHelper = new XmlHelper();
            if (!objXmlHelper.Load(strEmailInfoFileFullName))
            {
                throw new FileLoadException("File load fail", strEmailInfoFileFullName);
            }

            // Each lookup passes string.Empty as the second argument, and that value is what a
            // missing element leaves in the field.
            m_strMailSubject = objXmlHelper.GetInnerTextByPath("/EmailInfo/Subject", string.Empty);
            // The Body element's text is a file path, not the message, and GetEmailBodyMessage
            // returns the file's contents.
            m_strEmailBodyMessage = GetEmailBodyMessage(objXmlHelper.GetInnerTextByPath("/EmailInfo/Body", string.Empty));
            string strAttachmentFileFullName = objXmlHelper.GetInnerTextByPath("/EmailInfo/Attatchment", string.Empty);
            // The attachment is kept only if it exists on disk and is not already listed, so
            // loading the same file twice leaves a single entry.
            if (File.Exists(strAttachmentFileFullName) && (!m_lstAttatchments.Contains(strAttachmentFileFullName)))
            {
                m_lstAttatchments.Add(strAttachmentFileFullName);
            }
            ConditionStruct udtConditionStruct;
            // Nodes whose Name or IS attribute is unusable come back as null and are skipped.
            // Valid duplicates are all appended.
            foreach (XmlNodeAdopter objXmlNodeAdopter in objXmlHelper.GetNodeList("/EmailInfo/Conditions/Condition"))
            {
                udtConditionStruct = CreateConditionStruct(objXmlNodeAdopter);
                if (udtConditionStruct != null)
                {
                    m_lstConditionStruct.Add(udtConditionStruct);
                }
            }
        }

        /// <summary>
        /// A path that does not exist, including the empty string from a missing Body element,
        /// yields an empty body instead of an exception.
        /// </summary>
        private string GetEmailBodyMessage(string strBodyFileFullName)
        {
            if (!File.Exists(strBodyFileFullName))
            {
                return string.Empty;
            }
            using (StreamReader srdReader = new StreamReader(strBodyFileFullName, Encoding.UTF8))
            {
                return srdReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Name must be non-empty and IS must parse as an int. For example, IS="1" gives a
        /// ConditionStruct with 1, while IS="yes" or a missing IS gives null.
        /// </summary>
        private ConditionStruct CreateConditionStruct(XmlNodeAdopter udtConditionNodeAdopter)
        {
            string strName = udtConditionNodeAdopter.GetAttribute("Name", string.Empty);
            string strIS = udtConditionNodeAdopter.GetAttribute("IS", string.Empty);
            int intIS = 0;
            if (string.IsNullOrEmpty(strName) || !int.TryParse(strIS, out intIS))
            {
                return null;
            }
            return new ConditionStruct(strName, intIS);
        }

        /// <summary>
        /// These fields are public, so callers can also change the subject, attachments and
        /// conditions directly, bypassing the read-only properties.
        /// </summary>
        public string m_strMailSubject = string.Empty;
        private string m_strEmailBodyMessage = string.Empty;
        public List<string> m_lstAttatchments = new List<string>();
        public List<ConditionStruct> m_lstConditionStruct = new List<ConditionStruct>();
    }
}
