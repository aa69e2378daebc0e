/*
 * Runs the inherited Statistics step on every StatisticsItem of a list passed as object and
 * returns that same list. The results are written into the items themselves.
 */
using System.Collections.Generic;
using System.Data;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    ///  普通统计类
    /// </summary>
    class OrdinaryStatistics : AbstractStatistics
    {

        #region 成员变量

        /// <summary>
        ///  统计项的列表
        /// </summary>
        private List<StatisticsItem> m_lstStatisticsItem = null;

        #endregion
        #region 构造方法

        /// <summary>
        /// Name and source table go straight to AbstractStatistics, and no other state is set here.
        /// </summary>
        public OrdinaryStatistics(string strName, DataTable dtbSourceData)
            : base(strName, dtbSourceData)
        {

        }

        #endregion

        #region 统计函数

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="objStatisticsArguments">统计项的列表</param>
        /// 
        /// <remarks>统计结果会赋值到统计项的Value属性中</remarks>
        /// 
        /// <returns>
        /// <para><c>null</c>：统计时发现方法参数类型不匹配或者无任何统计项需要统计，导致停止</para>
        /// <para><c>List&lt;StatisticsItem> </c>：统计项的列表,修改过Value属性。</para>
        /// </returns>
        public override object StatisticsResult(object objStatisticsArguments)
        {
            //判断参数是否为空,或者参数类型是否匹配
            if (objStatisticsArguments == null || !(objStatisticsArguments is List<StatisticsItem>))
            {
                // An empty list is not rejected here. It passes the check and is returned as is.
                return null;
            }

            //参数类型转换
            m_lstStatisticsItem = objStatisticsArguments as List<StatisticsItem>;

            // Items are handed to the inherited Statistics method one by one in list order.
            foreach (StatisticsItem mStatisticsItem in m_lstStatisticsItem)
            {
                Statistics(mStatisticsItem);
            }

            // The returned list is the caller's own instance, also kept in m_lstStatisticsItem
            // until the next call.
            return m_lstStatisticsItem;
        }

        #endregion
    }
}
