namespace Dalmelor.Torterio.Utility.Theme
{
    /// <summary>
    /// 分类项：一个分级的过滤条件(DataTable.Select)及区间文字
    /// </summary>
    public class CategoryItem
    {
        #region 数据成员
        private string m_strQueryText = "";
        private string m_strIntervalText = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strQueryText">过滤条件，如 "[RX Power] &gt;= -85 AND [RX Power] &lt; -75"</param>
        /// <param name="strIntervalText">区间文字，如 "[-85,-75)"</param>
        /// <param name="strConditionText">条件文字，如 "-85 &lt;= [RX Power] &lt; -75"(不保留)</param>
        public CategoryItem(string strQueryText, string strIntervalText, string strConditionText)
        {
            m_strQueryText = strQueryText;
            m_strIntervalText = strIntervalText;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 过滤条件
        /// </summary>
        public string QueryText
        {
            get { return m_strQueryText; }
        }

        /// <summary>
        /// 区间文字
        /// </summary>
        public string IntervalText
        {
            get { return m_strIntervalText; }
        }
        #endregion
    }
}
