/*
 * Holds one statistic to compute: its name, statistics type, argument type, filter, target
 * attribute and optional argument, all fixed at construction. It also has a Result slot that stays
 * null until some code assigns it.
 */
using System;

namespace Dalmelor.Torterio.Report
{
    //NOTE:统计项目类
    internal class StatisticsItem
    {
        /// <summary>
        /// These initial values are always replaced by the constructor, which sets every field
        /// except the result.
        /// </summary>
        private string m_strStatisticsName = "";
        private StatisticsType m_udtStatisticsType = StatisticsType.Average;
        private StatisticsArgsType m_udtArgumentType = StatisticsArgsType.Filter;
        private string m_strFilter = String.Empty;
        private string m_strAttributeName = String.Empty;
		/// <summary>
		/// Stored exactly as given, null included; nothing here checks its type.
		/// </summary>
		private object m_objOptionalArgs = null;
		private object m_objResult = null;
        public StatisticsItem(string strName, StatisticsType udtStatisticsType, StatisticsArgsType udtArgumentType, string strFilter, string strAttributeName, object objOptionalArgument)
		{
			m_strStatisticsName = strName;
			m_udtStatisticsType = udtStatisticsType;
			m_udtArgumentType = udtArgumentType;
			m_strFilter = strFilter;
			m_strAttributeName = strAttributeName;
			m_objOptionalArgs = objOptionalArgument;
		}
		
        public string Name
        {
            get { return m_strStatisticsName; }
        }
        public StatisticsType StatisticsType
        {
            get { return m_udtStatisticsType; }
        }

        public StatisticsArgsType ArgsType
        {
            get { return m_udtArgumentType; }
        }

        public string Filter
        {
            get { return m_strFilter; }
        }
        public string AttributeName
        {
            get { return m_strAttributeName; }
        }

        public object OptionalArgs
        {
            get { return m_objOptionalArgs; }
        }

        /// <summary>
        /// The only writable member, and typed object, so readers must cast to whatever type the
        /// producer stored.
        /// </summary>
        public object Result
        {
            get { return m_objResult; }
            set { m_objResult = value; }
        }
    }
}
