using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// A table for the report workbook: a name, its size, row and column headers with their
    /// descriptions, and one list of cell texts per row.
    /// </summary>
    public class XLSTable
    {
        public string m_strName = "";
        public int m_intRowNumber = 0;
        public int m_intColNumber = 0;
        public string m_strRowDescription = "";
        public string m_strColDescription = "";
        public List<string> m_lstRowHeader = null;//行标题
        public List<string> m_lstColHeader = null;//列标题
        public List<List<string>> m_lstTableData = null;//数据表

        public XLSTable()
        {
            m_lstRowHeader = new List<string>();
            m_lstColHeader = new List<string>();
            m_lstTableData = new List<List<string>>();
        }
    }
}
