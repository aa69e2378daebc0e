/*
 * Holds one indicator's distribution by band: a title and four parallel lists of band name,
 * colour, count and percent. The title is fixed by the constructor. The lists are handed out by
 * reference, so callers fill them directly, and nothing here keeps them the same length.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 一个指标按主题分级的分布：各级名称、颜色、个数及百分比(同一下标为同一级)
    /// </summary>
    public class DataDistributedInformation
    {
        #region 数据成员
        private string m_strTitle = "";
        private List<string> m_lstCategory = new List<string>();
        private List<string> m_lstColor = new List<string>();
        /// <summary>
        /// Counts are kept as int, while the percents next to them are kept as preformatted
        /// strings.
        /// </summary>
        private List<int> m_lstSecondCount = new List<int>();
        private List<string> m_lstSecondPercent = new List<string>();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTitle">指标(主题)名称</param>
        public DataDistributedInformation(string strTitle)
        {
            m_strTitle = strTitle;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 指标(主题)名称
        /// </summary>
        public string Title
        {
            get { return m_strTitle; }
        }

        /// <summary>
        /// 分级名称
        /// </summary>
        public List<string> CategoryList
        {
            get { return m_lstCategory; }
        }

        /// <summary>
        /// 分级颜色
        /// </summary>
        public List<string> ColorList
        {
            get { return m_lstColor; }
        }

        /// <summary>
        /// 各级个数
        /// </summary>
        public List<int> SecondCountList
        {
            // Returns the stored list itself, so adding to the result changes this object.
            get { return m_lstSecondCount; }
        }

        /// <summary>
        /// 各级百分比
        /// </summary>
        public List<string> SecondPercentList
        {
            get { return m_lstSecondPercent; }
        }
        #endregion
    }
}
