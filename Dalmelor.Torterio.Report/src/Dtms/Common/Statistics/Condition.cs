namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// A statistic condition of StatisticConfigure.XML: the text shown in reports and mails, and
    /// the DataTable.Select filter that counts the samples meeting it.
    /// </summary>
    public class Condition
    {
        #region 数据成员
        private string m_strDisplayExpr = "";
        private string m_strCalculateExpr = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strDisplayExpr">显示表达式</param>
        /// <param name="strCalculateExpr">计算表达式(DataTable.Select过滤条件)</param>
        public Condition(string strDisplayExpr, string strCalculateExpr)
        {
            m_strDisplayExpr = strDisplayExpr;
            m_strCalculateExpr = strCalculateExpr;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 显示表达式
        /// </summary>
        public string DisplayExpr
        {
            get { return m_strDisplayExpr; }
        }

        /// <summary>
        /// 计算表达式(DataTable.Select过滤条件)
        /// </summary>
        public string CalculateExpr
        {
            get { return m_strCalculateExpr; }
        }
        #endregion
    }
}
