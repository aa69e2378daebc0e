/*
 * Supplies the CDMA lists of statistics definitions. One method gives coverage rates and
 * sample-point counts built on shared coverage conditions from ReadOnlyData; the other gives call
 * counts filtered by call direction and event code. Each call builds a new list, so callers can
 * change their copy without affecting other callers.
 */
using System;
using System.Collections.Generic;
using Dalmelor.Torterio.Dtms.Common;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// CDMA报表工厂。
    /// </summary>
    class CdmaReportFactory : AbstractReportFactory
    {
        #region Methods

        /// <summary>
        /// 创建“基础统计类”。
        /// </summary>
        /// <returns></returns>
        public override List<StatisticsItem> CreateBasicStatisticsItems()
        {
            // Coverage rates are Percentage items with FilterFilter arguments. The counts are
            // Count items with Filter arguments and null as the last argument. The total sample
            // count has an empty condition, while the two qualifying counts reuse the basic and
            // deep coverage conditions of the two rates.
            return new List<StatisticsItem>() 
                {
                    new StatisticsItem("基本覆盖率", StatisticsType.Percentage, 
                        StatisticsArgsType.FilterFilter, ReadOnlyData.m_strDataBasiceCoverageCondition, "", ""),
                    new StatisticsItem("深度覆盖率", StatisticsType.Percentage, 
                        StatisticsArgsType.FilterFilter, ReadOnlyData.m_strDataDeepCoverageCondition, "", "" ),
                    new StatisticsItem("采样点总数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "", "", null ),
                    new StatisticsItem("符合基本覆盖要求点数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, ReadOnlyData.m_strDataBasiceCoverageCondition, "", null ),
                    new StatisticsItem("符合深覆盖要求点数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, ReadOnlyData.m_strDataDeepCoverageCondition, "", null )
                };
        }

        /// <summary>
        /// 创建“事件基础统计类”。
        /// </summary>
        /// <returns></returns>
        public override List<StatisticsItem> CreateEventStatisticsItems()
        {
            // Four incoming items come first, then four outgoing ones in the same order. In each
            // group the base count filters on CallType alone, and the other three add EventType
            // 1003, 1005 and 1006, so both directions use the same event codes.
            return new List<StatisticsItem>() 
                {
                    new StatisticsItem("被叫次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Incoming' ", "", null ),
                    new StatisticsItem("被叫失败次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Incoming' AND EventType = 1003", "", null ),
                    new StatisticsItem("被叫掉话次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Incoming' AND EventType = 1005", "", null ),
                    new StatisticsItem("被叫完成次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Incoming' AND EventType = 1006", "", null ),

                    new StatisticsItem("主叫次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Outgoing' ", "", null ),
                    new StatisticsItem("主叫失败次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Outgoing' AND EventType = 1003", "", null ),
                    new StatisticsItem("主叫掉话次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Outgoing' AND EventType = 1005", "", null ),
                    new StatisticsItem("主叫完成次数", StatisticsType.Count, 
                        StatisticsArgsType.Filter, "CallType = 'Outgoing' AND EventType = 1006", "", null )
                };
        }
        #endregion
    }
}
