/*
 * Holds one theme's grades as parallel lists of lower bound, upper bound and colour, in file
 * order. CreateCategoryItems turns each grade into a DataTable.Select filter with interval and
 * condition texts. GetCategorysByDtValue counts values per grade. Each grade is the half-open
 * interval [Min,Max). A missing bound is stored as an infinity, so both paths use the same
 * comparisons with no special case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Dalmelor.Torterio.Utility.Theme
{
    /// <summary>
    /// 主题文件中的一个主题：各分级为区间[Min,Max)，按文件中的顺序
    /// </summary>
    internal class UserThemeData : IUserThemeData
    {
        #region 数据成员
        private string m_strThemeName = "";
        /// <summary>
        /// Index i of these three lists describes grade i; only the constructor adds to them,
        /// always to all three at once, so they keep the same length.
        /// </summary>
        private List<double> m_lstMin = new List<double>();
        private List<double> m_lstMax = new List<double>();
        private List<double> m_lstColor = new List<double>();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strThemeName">主题名称(指标名称)</param>
        /// <param name="lstCategoryNode">Category节点</param>
        public UserThemeData(string strThemeName, List<XmlNodeAdopter> lstCategoryNode)
        {
            m_strThemeName = strThemeName;
            foreach (XmlNodeAdopter udtCategoryNode in lstCategoryNode)
            {
                m_lstMin.Add(ToDouble(udtCategoryNode.GetAttribute("Min", ""), double.NegativeInfinity));
                m_lstMax.Add(ToDouble(udtCategoryNode.GetAttribute("Max", ""), double.PositiveInfinity));
                m_lstColor.Add(ToDouble(udtCategoryNode.GetAttribute("Color", ""), 0));
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 每个分级一个分类项，如 ("[RX Power] &gt;= -85 AND [RX Power] &lt; -75", "[-85,-75)", "-85 &lt;= [RX Power] &lt; -75")
        /// </summary>
        public List<CategoryItem> CreateCategoryItems()
        {
            List<CategoryItem> lstCategoryItem = new List<CategoryItem>();
            // Brackets let a column name with spaces, such as RX Power, be used in the filter.
            string strColumn = "[" + m_strThemeName + "]";
            for (int i = 0; i < m_lstMin.Count; i++)
            {
                List<string> lstQuery = new List<string>();
                if (!double.IsNegativeInfinity(m_lstMin[i]))
                {
                    lstQuery.Add(strColumn + " >= " + ToText(m_lstMin[i]));
                }
                if (!double.IsPositiveInfinity(m_lstMax[i]))
                {
                    lstQuery.Add(strColumn + " < " + ToText(m_lstMax[i]));
                }
                // A grade with neither bound would otherwise give an empty filter; IS NOT NULL
                // matches every row that has a value.
                if (lstQuery.Count == 0)
                {
                    lstQuery.Add(strColumn + " IS NOT NULL");
                }

                // Example: Min -INF, Max -95 gives "-INF < [RX Power] < -95"; Min -85, Max -75
                // gives "-85 <= [RX Power] < -75".
                string strCondition = ToText(m_lstMin[i]) + (double.IsNegativeInfinity(m_lstMin[i]) ? " < " : " <= ") + strColumn + " < " + ToText(m_lstMax[i]);
                lstCategoryItem.Add(new CategoryItem(string.Join(" AND ", lstQuery.ToArray()), GetIntervalText(i), strCondition));
            }
            return lstCategoryItem;
        }

        /// <summary>
        /// 按分级统计数值个数；每次返回新的统计结果
        /// </summary>
        public List<CategoryStruct> GetCategorysByDtValue(List<Object> lstValue)
        {
            List<CategoryStruct> lstCategoryStruct = new List<CategoryStruct>();
            for (int i = 0; i < m_lstMin.Count; i++)
            {
                CategoryStruct udtCategoryStruct = new CategoryStruct();
                udtCategoryStruct.m_strCategoryName = GetIntervalText(i);
                udtCategoryStruct.m_dblColor = m_lstColor[i];
                lstCategoryStruct.Add(udtCategoryStruct);
            }

            foreach (Object objValue in lstValue)
            {
                // Uses the invariant culture, so the string "-80.5" reads with a dot. A null value
                // becomes 0 and is counted like 0, while DBNull throws.
                double dblValue = Convert.ToDouble(objValue, CultureInfo.InvariantCulture);
                for (int i = 0; i < m_lstMin.Count; i++)
                {
                    // A value counts only in the first grade, in file order, that holds it, so
                    // with overlapping grades the earlier one wins. NaN fails every comparison and
                    // is not counted. With [-85,-75) and [-75,+INF), -75 goes to the second.
                    if (m_lstMin[i] <= dblValue && dblValue < m_lstMax[i])
                    {
                        lstCategoryStruct[i].m_intCount++;
                        break;
                    }
                }
            }
            return lstCategoryStruct;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 区间文字，如 "(-INF,-95)"、"[-85,-75)"、"[-65,+INF)"
        /// </summary>
        private string GetIntervalText(int intIndex)
        {
            return (double.IsNegativeInfinity(m_lstMin[intIndex]) ? "(" : "[") + ToText(m_lstMin[intIndex]) + "," + ToText(m_lstMax[intIndex]) + ")";
        }

        private static string ToText(double dblValue)
        {
            if (double.IsNegativeInfinity(dblValue))
            {
                return "-INF";
            }
            if (double.IsPositiveInfinity(dblValue))
            {
                return "+INF";
            }
            return dblValue.ToString(CultureInfo.InvariantCulture);
        }

        private static double ToDouble(string strValue, double dblDefault)
        {
            // A blank or whitespace-only attribute takes the default: an infinity for a bound, 0
            // for the colour. Other text must parse in the invariant culture, so "-85.5" works and
            // "-85,5" throws FormatException.
            return (strValue.Trim().Length == 0) ? dblDefault : double.Parse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
