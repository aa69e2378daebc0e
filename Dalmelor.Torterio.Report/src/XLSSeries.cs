/*
 * Holds one named series with a length, two descriptions and two string lists, one for categories
 * and one for values, which the constructor creates empty.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    public class XLSSeries
    {
        public string m_strName = "";
        public int m_intLength = 0;
        public string m_strCategoryDescription = "";
        public List<string> m_lstCategory = null;
        public string m_strValueDescription = "";
        public List<string> m_lstValue = null;

        public XLSSeries()
        {
            m_lstCategory = new List<string>();
            m_lstValue = new List<string>();
        }
    }
}
