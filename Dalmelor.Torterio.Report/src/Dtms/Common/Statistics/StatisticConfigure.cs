/*
 * Looks up one statistic condition by name in the statistic configure XML and builds a Condition
 * from its DisplayExpr and CalculateExpr attributes; the file is loaded again on every call, so
 * edits to it show up on the next lookup without a restart.
 */
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// Reads the statistic conditions from System Files\Configure\StatisticConfigure.XML:
    /// &lt;StatisticConfigure&gt;&lt;Condition Name="..." DisplayExpr="..." CalculateExpr="..."/&gt;...
    /// </summary>
    public static class StatisticConfigure
    {
        /// <summary>
        /// 根据条件名称取得统计条件
        /// </summary>
        /// <param name="strConditionName">条件名称</param>
        /// <param name="udtCondition">找到的条件，找不到时为null</param>
        /// <returns>找到返回true</returns>
        public static bool TryGetCondition(string strConditionName, out Condition udtCondition)
        {
            udtCondition = null;
            XmlHelper udtXmlHelper = new XmlHelper();
            // If the file cannot be loaded, the method returns false and the out value stays null.
            if (!udtXmlHelper.Load(PathReadonly.m_strStatisticConfigure))
            {
                return false;
            }

            foreach (XmlNodeAdopter udtNode in udtXmlHelper.GetNodeList("/StatisticConfigure/Condition"))
            {
                // Names are compared with ordinal string equality, so case matters, and only the
                // first matching Condition is used; later nodes with the same name are never read.
                if (udtNode.GetAttribute("Name", "") == strConditionName)
                {
                    udtCondition = new Condition(udtNode.GetAttribute("DisplayExpr", ""), udtNode.GetAttribute("CalculateExpr", ""));
                    return true;
                }
            }
            return false;
        }
    }
}
