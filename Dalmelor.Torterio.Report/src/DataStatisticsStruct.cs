/*
 * Collects one KPI's values and turns them into a distribution report held in public fields. Both
 * public Statistics overloads only gather values into one flat list: one reads each drive-test CSV
 * file, the other merges lists already in memory. They pass that list to the private Statistics,
 * which sets the title, drops empty cells, computes average, minimum and maximum, then fills the
 * per-band lists from the theme whose name matches the KPI. The band lists are appended to and
 * never cleared, so a second call on the same instance adds a second set of bands after the first.
 */
using System;
using System.Collections.Generic;

using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility.Theme;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 单个KPI的分布统计：按主题分级的个数、百分比及其累计值，以及平均、最小、最大值。
    /// The values are banded by the drive-test theme of the same name as the KPI. Percentages are
    /// taken over all values, with two decimals.
    /// </summary>
    public class DataStatisticsStruct
    {
        #region 数据成员
        public string m_strTitle = "";                                          // KPI名称
        /// <summary>
        /// Set to the number of band entries only after a theme is found; if no theme matches, it
        /// keeps its earlier value.
        /// </summary>
        public int m_Length = 0;                                                // 分级个数
        /// <summary>
        /// This list and the five after it are parallel: index i in each describes the same band,
        /// in the order the theme returns its bands.
        /// </summary>
        public List<string> m_lstCategory = new List<string>();                 // 分级名称
        public List<string> m_lstColor = new List<string>();                    // 分级颜色
        public List<string> m_lstNum = new List<string>();                      // 个数
        public List<string> m_lstPercent = new List<string>();                  // 百分比
        /// <summary>
        /// Running totals over the bands in order. For example, counts 3, 5 and 2 out of 10 values
        /// give cumulative counts 3, 8 and 10, and cumulative percents "30.00", "80.00" and
        /// "100.00".
        /// </summary>
        public List<string> m_lstCumulativeNum = new List<string>();            // 累计个数
        public List<string> m_lstCumulativePercent = new List<string>();        // 累计百分比
        /// <summary>
        /// These three stay "" when there are no non-empty values.
        /// </summary>
        public string m_strAveValue = "";                                       // 平均值
        public string m_strMinValue = "";                                       // 最小值
        public string m_strMaxValue = "";                                       // 最大值
        #endregion

        #region 公共方法
        /// <summary>
        /// 统计路测CSV文件中某KPI的分布
        /// </summary>
        /// <param name="lstDriveTestCSVFileName">路测CSV文件</param>
        /// <param name="strAttributeName">KPI名称</param>
        /// <param name="intTechnologyID">技术号</param>
        public void Statistics(List<string> lstDriveTestCSVFileName, string strAttributeName, int intTechnologyID)
        {
            List<object> lstValue = new List<object>();
            foreach (string strFileName in lstDriveTestCSVFileName)
            {
                // Each file gets its own RouteDataLoader with the same technology number, and its
                // values are added in file order.
                lstValue.AddRange(new RouteDataLoader(strFileName, intTechnologyID).GetColumnDataByAttributeName(strAttributeName));
            }
            Statistics(lstValue, strAttributeName);
        }

        /// <summary>
        /// 统计已读入的KPI数据的分布，每个列表为一组数据，合并统计
        /// </summary>
        /// <param name="lstData">KPI数据</param>
        /// <param name="strAttributeName">KPI名称</param>
        /// <param name="intTechnologyID">技术号</param>
        public void Statistics(List<List<object>> lstData, string strAttributeName, int intTechnologyID)
        {
            List<object> lstValue = new List<object>();
            foreach (List<object> lstItem in lstData)
            {
                // The groups are merged first, so the results describe all groups together, not
                // each group on its own.
                lstValue.AddRange(lstItem);
            }
            Statistics(lstValue, strAttributeName);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 统计一个KPI的值：平均、最小、最大值，及按主题分级的各级点数、百分比和累计点数、累计百分比
        /// </summary>
        /// <param name="lstValue">KPI数据(空值不计)</param>
        /// <param name="strAttributeName">KPI名称(也是主题名称)</param>
        private void Statistics(List<object> lstValue, string strAttributeName)
        {
            m_strTitle = strAttributeName;

            // Empty cells are not values.
            List<object> lstData = lstValue.FindAll(delegate(object objValue)
            {
                // Keeps a value unless it is null, DBNull or text that is blank after trimming. So
                // " " is dropped, while "0" is kept and counted.
                return objValue != null && !(objValue is DBNull) && Convert.ToString(objValue).Trim() != "";
            });

            if (lstData.Count > 0)
            {
                double dblSum = 0;
                // The seeds are the extremes of double, so the first value replaces both the
                // minimum and the maximum.
                double dblMin = double.MaxValue;
                double dblMax = double.MinValue;
                foreach (object objValue in lstData)
                {
                    double dblValue = Convert.ToDouble(objValue);
                    dblSum += dblValue;
                    dblMin = Math.Min(dblMin, dblValue);
                    dblMax = Math.Max(dblMax, dblValue);
                }
                // Worked example: values 1, 2 and 4 give a sum of 7, and 7 / 3 is "2.33".
                m_strAveValue = (dblSum / lstData.Count).ToString("F2");
                m_strMinValue = dblMin.ToString("F2");
                m_strMaxValue = dblMax.ToString("F2");
            }

            // If no theme has the KPI's name, the method returns here with the title and the
            // average, minimum and maximum set, but no bands added.
            IUserThemeData udtUserThemeData = new RouteTestThemeDataLoader(PathReadonly.m_strDriveTestThemeFile).GetThemeDataByThemeName(strAttributeName);
            if (null == udtUserThemeData)
            {
                return;
            }

            int intCumulativeCount = 0;
            // The bands count the filtered values, and every percent is taken over lstData.Count.
            // The cumulative percent therefore reaches "100.00" only if the bands together count
            // every value.
            foreach (CategoryStruct udtCategoryStruct in udtUserThemeData.GetCategorysByDtValue(lstData))
            {
                intCumulativeCount += udtCategoryStruct.m_intCount;
                m_lstCategory.Add(udtCategoryStruct.m_strCategoryName);
                // The theme stores the colour as a double, and it is kept here as its string form.
                m_lstColor.Add(Convert.ToString(udtCategoryStruct.m_dblColor));
                m_lstNum.Add(udtCategoryStruct.m_intCount.ToString());
                m_lstPercent.Add(GetPercent(udtCategoryStruct.m_intCount, lstData.Count));
                m_lstCumulativeNum.Add(intCumulativeCount.ToString());
                m_lstCumulativePercent.Add(GetPercent(intCumulativeCount, lstData.Count));
            }
            m_Length = m_lstCategory.Count;
        }

        /// <summary>
        /// 百分比(两位小数)；总数为0时为"0.00"
        /// </summary>
        /// <param name="intCount">点数</param>
        /// <param name="intTotal">总点数</param>
        private string GetPercent(int intCount, int intTotal)
        {
            // Multiplying by 100.0 makes the division floating-point, so 1 of 3 gives "33.33". A
            // total of 0 returns "0.00" without dividing.
            return (intTotal == 0) ? "0.00" : (intCount * 100.0 / intTotal).ToString("F2");
        }
        #endregion
    }
}
