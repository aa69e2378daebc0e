using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Dalmelor.Torterio.Utility
{
    /// <summary>
    /// Creates, loads and saves an XML file and finds its elements by path ("/Root/Node").
    /// </summary>
    public class XmlHelper
    {
        #region Fields
        private XmlDocument m_xmlDocument = new XmlDocument();

        /// <summary>
        /// The file that Save writes: set by a successful Create or Load.
        /// </summary>
        private string m_strFileFullName = null;
        #endregion

        #region Methods
        /// <summary>
        /// Creates a new file holding only the declaration and an empty root element.
        /// </summary>
        public bool Create(string strFileFullName, string strRootName, string strEncoding)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", strEncoding, null));
                xmlDocument.AppendChild(xmlDocument.CreateElement(strRootName));
                Save(xmlDocument, strFileFullName);

                m_xmlDocument = xmlDocument;
                m_strFileFullName = strFileFullName;
                return true;
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Create xml file {0} error:{1}", strFileFullName, error.Message));
                return false;
            }
        }

        /// <summary>
        /// Loads a file; false when it is missing or not well-formed XML.
        /// </summary>
        public bool Load(string strFileFullName)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                using (FileStream fsmFile = File.OpenRead(strFileFullName))
                {
                    xmlDocument.Load(fsmFile);
                }

                m_xmlDocument = xmlDocument;
                m_strFileFullName = strFileFullName;
                return true;
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Load xml file {0} error:{1}", strFileFullName, error.Message));
                return false;
            }
        }

        /// <summary>
        /// Writes the document back to the file it was created or loaded from; does nothing when
        /// no file was created or loaded.
        /// </summary>
        public void Save()
        {
            if (null != m_strFileFullName)
            {
                Save(m_xmlDocument, m_strFileFullName);
            }
        }

        /// <summary>
        /// The element found by a path, or null.
        /// </summary>
        public XmlNodeAdopter GetSingleNode(string strPath)
        {
            XmlNode xmlNode = m_xmlDocument.SelectSingleNode(strPath);
            return (null == xmlNode) ? null : new XmlNodeAdopter(xmlNode);
        }

        /// <summary>
        /// The elements found by a path; an empty list when there are none.
        /// </summary>
        public List<XmlNodeAdopter> GetNodeList(string strPath)
        {
            return XmlNodeAdopter.ToAdopterList(m_xmlDocument.SelectNodes(strPath));
        }

        /// <summary>
        /// Text of the element found by a path, or strDefault when there is none.
        /// </summary>
        public string GetInnerTextByPath(string strPath, string strDefault)
        {
            XmlNode xmlNode = m_xmlDocument.SelectSingleNode(strPath);
            return (null == xmlNode) ? strDefault : xmlNode.InnerText;
        }

        /// <summary>
        /// Under the element found by strParentPath ("/" is the document itself), sets the text of
        /// the child element strName, adding the child when there is none.
        /// </summary>
        public XmlNodeAdopter CreateOrUpdateSingleNode(string strParentPath, string strName, string strInnerText)
        {
            XmlNode xmlParent = ("/" == strParentPath) ? m_xmlDocument : m_xmlDocument.SelectSingleNode(strParentPath);
            if (null == xmlParent)
            {
                return null;
            }

            return new XmlNodeAdopter(XmlNodeAdopter.CreateOrUpdateElement(xmlParent, strName, strInnerText));
        }

        /// <summary>
        /// Writes a document through a file stream (the path may be written with backslashes),
        /// in the encoding of its declaration.
        /// </summary>
        private static void Save(XmlDocument xmlDocument, string strFileFullName)
        {
            using (FileStream fsmFile = new FileStream(strFileFullName, FileMode.Create, FileAccess.Write))
            {
                xmlDocument.Save(fsmFile);
            }
        }
        #endregion
    }
}
