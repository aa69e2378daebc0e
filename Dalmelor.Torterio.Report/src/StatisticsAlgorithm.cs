using System;
using System.Data;
using System.Data.OleDb; 
using System.Windows.Forms;
using System.Collections.Generic;
using Dalmelor.Torterio.Framework;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 基本统计算法
    /// </summary>
    public static class StatisticsAlgorithm
    {
        #region 统计算法相关方法(分组统计算法、求平均、最大值、最小值、百分比、方差、标准差、总和算法)
        /// <summary>
        /// 最小值算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Minimum(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Returns the smallest non-null value; for example, DBNull, 5, 3.456, 7 gives 3.456,
            // rounded to 3.46.
            try
            {
            	//判断参数合法性
                if (dtbSourceData == null || !dtbSourceData.Columns.Contains(strColumnName))
                    return null;


                // An empty filter matches all rows. A malformed filter or column expression throws
                // and ends in the catch, which returns null.
                DataRow[] dtrFilterResult = dtbSourceData.Select(strFilter);

                // No matching rows gives null before any cell is read.
                if (dtrFilterResult.Length == 0)
                    return null;

                double minValue = 0;
                int i = 0;

                //寻找第一个非空值
                for (i = 0; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        minValue = Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                        break;
                    }
                }

                // The first loop leaves i at the first non-null row; reaching the end means every
                // matched cell was DBNull.
                if (i == dtrFilterResult.Length)
                    return null;


                // The loop continues from that same row, so the first value is compared with
                // itself once, which changes nothing.
                for (; i < dtrFilterResult.Length; i++)
                {
                    if ((!(dtrFilterResult[i][strColumnName] is DBNull)) && (minValue > Convert.ToDouble(dtrFilterResult[i][strColumnName])))
                    {
                        minValue = Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                    }
                }
                return Convert.ToDouble(minValue.ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 最大值算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Maximum(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Mirror of Minimum with the comparison reversed; for example, 5, DBNull, 7.128 gives
            // 7.13.
            try
            {
            	//判断参数合法性
                if (dtbSourceData == null || !dtbSourceData.Columns.Contains(strColumnName))
                    return null;


                DataRow[] dtrFilterResult = dtbSourceData.Select(strFilter);

                //判断记录是否为空
                if (dtrFilterResult.Length == 0)
                    return null;

                double maxValue = 0;
                int i = 0;

                //寻找第一个非空值
                for (i = 0; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        maxValue = Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                        break;
                    }
                }

                if (i == dtrFilterResult.Length)
                    return null;

                //处理非空记录
                for (; i < dtrFilterResult.Length; i++)
                {
                    if ((!(dtrFilterResult[i][strColumnName] is DBNull)) && (maxValue < Convert.ToDouble(dtrFilterResult[i][strColumnName])))
                    {
                        maxValue = Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                    }
                }
                return Convert.ToDouble(maxValue.ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 求平均值算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Average(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Averages only non-null values, so a null shrinks the divisor instead of counting as
            // zero. For example, 2, 4, DBNull, 9 gives 15 / 3 = 5.
            try
            {
                //判断参数合法性
                if (dtbSourceData == null || !dtbSourceData.Columns.Contains(strColumnName))
                    return null;


                DataRow[] dtrFilterResult = dtbSourceData.Select(strFilter);

                //判断记录是否为空
                if (dtrFilterResult.Length == 0)
                    return null;

                double sumValue = 0;
                int count = 0; //非空记录计数器
                int i = 0;

                //寻找第一个非空值
                for (i = 0; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        sumValue += Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                        count += 1;
                        break;
                    }
                }

                if (i == dtrFilterResult.Length)
                    return null;

                // Steps past the row already added to sumValue and count; without this step the
                // first value would be counted twice.
                i++;

                //处理非空记录
                for (; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        sumValue += Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                        count += 1;
                    }
                }
                return Convert.ToDouble((sumValue / count).ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 求中位数算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Median(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            try
            {
                //判断参数合法性
                if (dtbSourceData == null || !dtbSourceData.Columns.Contains(strColumnName))
                    return null;


                // There is no early return on an empty selection here; that case ends in the
                // empty-list check below.
                DataRow[] dtrFilterResult = dtbSourceData.Select(strFilter);

                //取非空值并排序
                List<double> lstValue = new List<double>();
                for (int i = 0; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        lstValue.Add(Convert.ToDouble(dtrFilterResult[i][strColumnName]));
                    }
                }

                // Reached when no rows matched or every matched cell was DBNull.
                if (lstValue.Count == 0)
                    return null;

                lstValue.Sort();
                // Integer division picks the upper middle index. For [1, 3, 8] it is 1, giving 3;
                // for [1, 3, 4, 8] it is 2, and the result averages indices 1 and 2, so (3 + 4) /
                // 2 = 3.5.
                int intMiddle = lstValue.Count / 2;
                double medianValue = (lstValue.Count % 2 == 1) ? lstValue[intMiddle] : (lstValue[intMiddle - 1] + lstValue[intMiddle]) / 2;
                return Convert.ToDouble(medianValue.ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 计数统计
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Count(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Returns a boxed int, not a double. An empty table, or a named column that does not
            // exist, gives null, while a filter matching nothing gives 0.
            try
            {
                //判断参数合法性
                if (dtbSourceData == null || dtbSourceData.Rows.Count == 0 || (!string.IsNullOrEmpty(strColumnName) && (!dtbSourceData.Columns.Contains(strColumnName))))
                    return null;

                int count = 0; //非空记录计数器

                DataRow[] drSelectResult = dtbSourceData.Select(strFilter);

                // With no column named, the raw match count is returned, nulls included; otherwise
                // only cells that are not DBNull are counted.
                if (string.IsNullOrEmpty(strColumnName))
                {
                    return drSelectResult.Length;
                }

                //逐条统计非空记录
                for (int i = 0; i < drSelectResult.Length; i++)
                {
                    if (!(drSelectResult[i][strColumnName] is DBNull))
                    {
                        count += 1;
                    }
                }

                return count;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 求和算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Sum(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Adds the non-null values; all-null cells or no matching rows give null rather than
            // 0. For example, 1.25, DBNull, 2.5 gives 3.75.
            try
            {
                //判断参数合法性
                if (dtbSourceData == null || dtbSourceData.Rows.Count == 0 || !dtbSourceData.Columns.Contains(strColumnName))
                    return null;


                DataRow[] dtrFilterResult = dtbSourceData.Select(strFilter);

                //判断记录是否为空
                if (dtrFilterResult.Length == 0)
                    return null;

                double sumValue = 0;
                int i = 0;

                //寻找第一个非空值
                for (i = 0; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        sumValue += Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                        break;
                    }                   
                }

                if (i == dtrFilterResult.Length)
                    return null;

                // Skips the row whose value the first loop already added, so it is not summed
                // twice.
                i++;

                //处理非空记录
                for (; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        sumValue += Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                    }
                }
                return Convert.ToDouble(sumValue.ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 百分比算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strSelectedFilter">选中查询条件</param>
        /// <param name="strValidFilter">有效查询条件</param>
        /// <returns></returns>
        public static Object Percentage(DataTable dtbSourceData, String strSelectedFilter, String strValidFilter)
        {
            // Rows matching strSelectedFilter as a share of rows matching strValidFilter, times
            // 100. The two filters are counted independently, so the selected rows need not be a
            // subset and the result can exceed 100. For example, 3 selected of 8 valid gives 37.5.
            try
            {
                //判断参数合法性
                if (dtbSourceData == null || dtbSourceData.Rows.Count == 0)
                    return null;

                int intValidRecord = dtbSourceData.Select(strValidFilter).Length;

                //判断有效记录数是否为0
                if (intValidRecord == 0)
                    return null;

                // 100.0 forces floating-point division; with the integer counts alone, 3 / 8 would
                // be 0.
                return Convert.ToDouble(((100.0 * dtbSourceData.Select(strSelectedFilter).Length) / intValidRecord).ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 方差算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object Variance(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Population variance: the squared deviations from the mean are divided by n, not n -
            // 1. For example, 2, 4, 4, 4, 5, 5, 7, 9 has mean 5 and squared deviations summing to
            // 32, so the variance is 32 / 8 = 4.
            try
            {
                //判断参数合法性
                if (dtbSourceData == null || dtbSourceData.Rows.Count == 0 || !dtbSourceData.Columns.Contains(strColumnName))
                    return null;

                DataRow[] dtrFilterResult = dtbSourceData.Select(strFilter);

                //判断记录是否为空
                if (dtrFilterResult.Length == 0)
                    return null;

                int i = 0;
                double sumValue = 0;
                List<double> lstFilterValue = new List<double>(); //filter结果集
                //鉴于方差的特殊性，需要遍历filter结果集两次，为此需要
                //将filter列的值全部取出来保存在一个临时集合中，一方面减
                //小数据库访问次数，一方面可以重复遍历。

                //寻找第一个非空值
                for (i = 0; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        lstFilterValue.Add(Convert.ToDouble(dtrFilterResult[i][strColumnName]));
                        sumValue += Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                        break;
                    }
                }

                if (i == dtrFilterResult.Length)
                    return null;

                // Moves past the first value already stored, as in Sum.
                i++;

                //处理非空记录
                for (; i < dtrFilterResult.Length; i++)
                {
                    if (!(dtrFilterResult[i][strColumnName] is DBNull))
                    {
                        lstFilterValue.Add(Convert.ToDouble(dtrFilterResult[i][strColumnName]));
                        sumValue += Convert.ToDouble(dtrFilterResult[i][strColumnName]);
                    }
                }
                double sum = 0.0;
                // The mean is not rounded; only the final variance is.
                double dblAverage = sumValue / lstFilterValue.Count;

                foreach(double dblTemp in lstFilterValue)
                {
                    sum += Math.Pow(dblTemp - dblAverage, 2);
                }
                return Convert.ToDouble((sum / lstFilterValue.Count).ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 标准方差算法
        /// </summary>
        /// <param name="dtbSourceData">原始表</param>
        /// <param name="strFilter">查询条件</param>
        /// <param name="strColumnName">数据列名</param>
        /// <returns></returns>
        public static Object StandardDeviation(DataTable dtbSourceData, String strFilter, String strColumnName)
        {
            // Takes the square root of Variance's already rounded result, so the value is rounded
            // twice; variance 4 gives 2. A null variance passes through as null.
            try
            {
                Object objVariance = Variance(dtbSourceData, strFilter, strColumnName);

                if (null == objVariance)
                {
                    return null;
                }

                return Convert.ToDouble(Math.Sqrt(Convert.ToDouble(objVariance)).ToString("F2"));
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
