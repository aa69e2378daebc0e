/*
 * Base for report exporters: it meets IExportReport only through abstract members. It gives
 * subclasses a shared, read-only map from each StatisticsType to its display text. The map is
 * built once, in the static constructor, before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Framework;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Services.Reference;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    public abstract class AbstractExportReport : IExportReport
    {
		protected static Dictionary<StatisticsType, string> dicStatisticsTypeToText { get { return m_dicStatisticsTypeToText; } }
		/// <summary>
		/// Created before Initialize runs, since Initialize adds straight into it; Add would throw
		/// if a type were listed twice.
		/// </summary>
		private static Dictionary<StatisticsType, string> m_dicStatisticsTypeToText;
		static AbstractExportReport()
		{
			m_dicStatisticsTypeToText = new Dictionary<StatisticsType, string>();
			Initialize();
		}

        /// <summary>
        /// Ten types are mapped; looking up an unmapped StatisticsType through the
        /// dicStatisticsTypeToText indexer throws KeyNotFoundException.
        /// </summary>
        private static void Initialize()
        {
			m_dicStatisticsTypeToText.Add(StatisticsType.Average, StaticReadOnly.StatisticsType_Average);
			m_dicStatisticsTypeToText.Add(StatisticsType.Count, StaticReadOnly.StatisticsType_Count);
			m_dicStatisticsTypeToText.Add(StatisticsType.Maximum, StaticReadOnly.StatisticsType_Maximum);
			m_dicStatisticsTypeToText.Add(StatisticsType.Median, StaticReadOnly.StatisticsType_Median);
			m_dicStatisticsTypeToText.Add(StatisticsType.Minimum, StaticReadOnly.StatisticsType_Minimum);
			m_dicStatisticsTypeToText.Add(StatisticsType.Percentage, StaticReadOnly.StatisticsType_Percentage);
			m_dicStatisticsTypeToText.Add(StatisticsType.StandardDeviation, StaticReadOnly.StatisticsType_StandardDeviation);
			m_dicStatisticsTypeToText.Add(StatisticsType.Sum, StaticReadOnly.StatisticsType_Sum);
			m_dicStatisticsTypeToText.Add(StatisticsType.Variance, StaticReadOnly.StatisticsType_Variance);
            m_dicStatisticsTypeToText.Add(StatisticsType.Complex, StaticReadOnly.StatisticsType_Complex);
        }
        public abstract void SetReportInfo(object objReportInfo);
        public abstract bool Export(object objFirstArgument, object objSecondArgument);
        public abstract void CreateReportData(object workSheetReport);
    }
}
