/*
 * Base for statistics over a DataTable. A static table maps each StatisticsType to a Statistics
 * delegate built from a StatisticsAlgorithm method. The protected Statistics method looks up an
 * item's type, calls the delegate with the source table, the item's filter and a string argument,
 * and stores the value in the item's Result. Subclasses supply StatisticsResult and decide which
 * items to run. The constructor fixes the name and the source table.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 统计抽像类
    /// </summary>
    internal abstract class AbstractStatistics
    {
        /// <summary>
        /// 统计方式对应的具体统计方法
        /// </summary>
        protected static Dictionary<StatisticsType, Statistics> m_dicStatisticsTypeToStatistics = null;
        /// <summary>
        /// 统计名称
        /// </summary>
        protected string m_strStatisticsName = "";
        /// <summary>
        /// 统计数据源
        /// </summary>
        protected DataTable m_dtbSourceData = null;


        /// <summary>
        /// Runs once, before the class is first used, so the map is complete before any instance
        /// computes.
        /// </summary>
        static AbstractStatistics()
        {
            m_dicStatisticsTypeToStatistics = new Dictionary<StatisticsType, Statistics>();
            Initialize();
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each type may appear here only once.
        /// </summary>
        private static void Initialize()
        {
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Minimum, new Statistics(StatisticsAlgorithm.Minimum));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Maximum, new Statistics(StatisticsAlgorithm.Maximum));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Median, new Statistics(StatisticsAlgorithm.Median));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Average, new Statistics(StatisticsAlgorithm.Average));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Count, new Statistics(StatisticsAlgorithm.Count));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Sum, new Statistics(StatisticsAlgorithm.Sum));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Percentage, new Statistics(StatisticsAlgorithm.Percentage));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.Variance, new Statistics(StatisticsAlgorithm.Variance));
            m_dicStatisticsTypeToStatistics.Add(StatisticsType.StandardDeviation, new Statistics(StatisticsAlgorithm.StandardDeviation));
        }

        public AbstractStatistics(string strName, DataTable dtbSourceData)
        {
            m_strStatisticsName = strName;
            m_dtbSourceData = dtbSourceData;
        }
        /// <summary>
        /// 统计名称
        /// </summary>
        public string Name
        {
            get
            {
                return m_strStatisticsName;
            }
        }
        /// <summary>
        /// 统计数据源
        /// </summary>
        public DataTable SourceData
        {
            get
            {
                return m_dtbSourceData;
            }
        }

        public abstract object StatisticsResult(object objStatisticsArguments);

        /// <summary>
        /// A type missing from the map leaves Result as it was. Percentage is the one case whose
        /// third argument is OptionalArgs converted to text. Every other type passes AttributeName.
        /// </summary>
        protected virtual void Statistics(StatisticsItem udtStatisticsItem)
        {
            if (m_dicStatisticsTypeToStatistics.ContainsKey(udtStatisticsItem.StatisticsType))
            {
                if (udtStatisticsItem.StatisticsType == StatisticsType.Percentage)
                {
                    udtStatisticsItem.Result = m_dicStatisticsTypeToStatistics[udtStatisticsItem.StatisticsType](
                            m_dtbSourceData, udtStatisticsItem.Filter, udtStatisticsItem.OptionalArgs.ToString());
                }
                else
                {
                    udtStatisticsItem.Result = m_dicStatisticsTypeToStatistics[udtStatisticsItem.StatisticsType](
                            m_dtbSourceData, udtStatisticsItem.Filter, udtStatisticsItem.AttributeName);
                }
            }
        }
    }
}
