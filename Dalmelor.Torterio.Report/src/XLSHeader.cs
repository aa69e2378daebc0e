/*
 * Holds one name and value pair, both public fields that default to empty strings and are set by
 * the constructor.
 */
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Dtms.Common;

namespace Dalmelor.Torterio.Report
{
    public class XLSHeader
    {
        public string m_strName = "";
        public string m_strValue = "";

        public XLSHeader(string strTitle, string strValue)
        {
            m_strName = strTitle;
            m_strValue = strValue;
        }
    }
}
