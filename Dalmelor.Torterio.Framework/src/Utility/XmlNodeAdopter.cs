using System.Collections.Generic;
using System.Xml;

namespace Dalmelor.Torterio.Utility
{
    /// <summary>
    /// Reads and writes one element of an XML document: its attributes, its text and its children.
    /// Paths given to it are relative to the element; a leading "/" ("/Name") means a child too.
    /// </summary>
    public class XmlNodeAdopter
    {
        #region Fields
        private XmlNode m_xmlNode = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Wraps an element of a document.
        /// </summary>
        public XmlNodeAdopter(XmlNode xmlNode)
        {
            m_xmlNode = xmlNode;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Value of an attribute, or strDefault when the element has no such attribute.
        /// </summary>
        public string GetAttribute(string strName, string strDefault)
        {
            XmlAttribute xmlAttribute = (null == m_xmlNode.Attributes) ? null : m_xmlNode.Attributes[strName];
            return (null == xmlAttribute) ? strDefault : xmlAttribute.Value;
        }

        /// <summary>
        /// Sets (adds or replaces) an attribute.
        /// </summary>
        public void SetAttribute(string strName, string strValue)
        {
            ((XmlElement)m_xmlNode).SetAttribute(strName, strValue);
        }

        /// <summary>
        /// The elements found under this element by a relative path ("/A/B" or "A/B").
        /// </summary>
        public List<XmlNodeAdopter> GetNodeList(string strPath)
        {
            return ToAdopterList(m_xmlNode.SelectNodes(ToRelativePath(strPath)));
        }

        /// <summary>
        /// Text of this element.
        /// </summary>
        public string GetInnerText()
        {
            return m_xmlNode.InnerText;
        }

        /// <summary>
        /// Text of the child found by a relative path ("Name" or "/Name"), or strDefault when there is none.
        /// </summary>
        public string GetChildNodeInnerText(string strPath, string strDefault)
        {
            XmlNode xmlChild = m_xmlNode.SelectSingleNode(ToRelativePath(strPath));
            return (null == xmlChild) ? strDefault : xmlChild.InnerText;
        }

        /// <summary>
        /// Adds a new child element with the given text, after the existing children.
        /// </summary>
        public XmlNodeAdopter CreateNewSingleNode(string strName, string strInnerText)
        {
            return new XmlNodeAdopter(AppendElement(m_xmlNode, strName, strInnerText));
        }

        /// <summary>
        /// Deletes the contents of this element (its children); the element stays, so new
        /// children can be added to it.
        /// </summary>
        public void DeleteNode()
        {
            while (m_xmlNode.HasChildNodes)
            {
                m_xmlNode.RemoveChild(m_xmlNode.FirstChild);
            }
        }
        #endregion

        #region Internal helpers
        /// <summary>
        /// "/A/B" is read from this element as "./A/B"; "A/B" is relative already.
        /// </summary>
        private static string ToRelativePath(string strPath)
        {
            return strPath.StartsWith("/") ? "." + strPath : strPath;
        }

        /// <summary>
        /// Wraps each node of a list; an empty list when nothing was found.
        /// </summary>
        internal static List<XmlNodeAdopter> ToAdopterList(XmlNodeList xmlNodeList)
        {
            List<XmlNodeAdopter> lstAdopter = new List<XmlNodeAdopter>();
            if (null != xmlNodeList)
            {
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    lstAdopter.Add(new XmlNodeAdopter(xmlNode));
                }
            }

            return lstAdopter;
        }

        /// <summary>
        /// Appends a new element with the given text to a node (an element or the document).
        /// </summary>
        internal static XmlNode AppendElement(XmlNode xmlParent, string strName, string strInnerText)
        {
            XmlDocument xmlDocument = (xmlParent as XmlDocument) ?? xmlParent.OwnerDocument;
            XmlElement xmlElement = xmlDocument.CreateElement(strName);
            if (!string.IsNullOrEmpty(strInnerText))
            {
                xmlElement.InnerText = strInnerText;
            }

            xmlParent.AppendChild(xmlElement);
            return xmlElement;
        }

        /// <summary>
        /// Finds the child element of that name and sets its text, or appends it when there is none.
        /// The text of a child that holds elements of its own is left as it is, so that
        /// ("Root", "") keeps what the Root element holds.
        /// </summary>
        internal static XmlNode CreateOrUpdateElement(XmlNode xmlParent, string strName, string strInnerText)
        {
            XmlNode xmlChild = xmlParent.SelectSingleNode(strName);
            if (null == xmlChild)
            {
                return AppendElement(xmlParent, strName, strInnerText);
            }

            if (null == xmlChild.SelectSingleNode("*"))
            {
                xmlChild.InnerText = strInnerText ?? string.Empty;
            }

            return xmlChild;
        }
        #endregion
    }
}
