/*
 * Holds named multi-series data for an Excel sheet: categories as row titles, value descriptions
 * as column titles, colors, and one value list per series.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    public class XLSMultiSeries
    {
        public string m_strName = "";
        public int m_intSeriesCount = 0;
        public int m_intLength = 0;//每组数据的长度
        public string m_strCategoryDescription = "";
        public List<string> m_lstCategory = null;//分类别名,表格的行标题
        public List<string> m_lstColor = null;
        public List<string> m_lstValueDescription = null;//每组数据的描述,表格的列标题
        public List<List<string>> m_lstValue = null;//数据表

        /// <summary>
        /// Every list starts empty so callers can add directly. The count and length fields are not
        /// derived from the lists.
        /// </summary>
        public XLSMultiSeries()
        {
            m_lstCategory = new List<string>();
            m_lstColor = new List<string>();
            m_lstValue = new List<List<string>>();
            m_lstValueDescription = new List<string>();
        }


    }
}
