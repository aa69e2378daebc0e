/*
 * Gathers the five parts of a drive-test report into one object. Each Add overload replaces the
 * part of its parameter's type. GetProblemList merges the condition lists of the voice-quality and
 * coverage parts into distinct problem names.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 路测报表数据集合：基本信息、呼叫质量、覆盖、关键KPI和数据分布。
    /// Each part starts empty, so a report built from only some parts still reads defaults for the
    /// others.
    /// </summary>
    public class MultiReportDataStruct
    {
        #region 数据成员
        public MultiReportBasicInfo m_udtMultiReportBasicInfo = new MultiReportBasicInfo();

        public VoiceQualityInfo m_udtVoiceQualityInfo = new VoiceQualityInfo();

        public MultiReportCoverageInfo m_udtMultiReportCoverageInfo = new MultiReportCoverageInfo();

        public MultiReportKeyKPIInfo m_udtMultiReportKeyKPIInfo = new MultiReportKeyKPIInfo();

        public MultiReportDataInfo m_udtMultiReportDataInfo = new MultiReportDataInfo();
        #endregion

        #region 公共方法
        /// <summary>
        /// 设置基本信息(替换原有的)
        /// </summary>
        /// <param name="udtMultiReportBasicInfo">基本信息</param>
        public void Add(MultiReportBasicInfo udtMultiReportBasicInfo)
        {
            // The reference is stored, not copied, so later changes made through the caller's
            // object also show here.
            m_udtMultiReportBasicInfo = udtMultiReportBasicInfo;
        }

        /// <summary>
        /// 设置呼叫质量信息(替换原有的)
        /// </summary>
        /// <param name="udtVoiceQualityInfo">呼叫质量信息</param>
        public void Add(VoiceQualityInfo udtVoiceQualityInfo)
        {
            m_udtVoiceQualityInfo = udtVoiceQualityInfo;
        }

        /// <summary>
        /// 设置覆盖信息(替换原有的)
        /// </summary>
        /// <param name="udtMultiReportCoverageInfo">覆盖信息</param>
        public void Add(MultiReportCoverageInfo udtMultiReportCoverageInfo)
        {
            m_udtMultiReportCoverageInfo = udtMultiReportCoverageInfo;
        }

        /// <summary>
        /// 设置关键KPI信息(替换原有的)
        /// </summary>
        /// <param name="udtMultiReportKeyKPIInfo">关键KPI信息</param>
        public void Add(MultiReportKeyKPIInfo udtMultiReportKeyKPIInfo)
        {
            m_udtMultiReportKeyKPIInfo = udtMultiReportKeyKPIInfo;
        }

        /// <summary>
        /// 设置数据分布信息(替换原有的)
        /// </summary>
        /// <param name="udtMultiReportDataInfo">数据分布信息</param>
        public void Add(MultiReportDataInfo udtMultiReportDataInfo)
        {
            m_udtMultiReportDataInfo = udtMultiReportDataInfo;
        }

        /// <summary>
        /// 问题列表：呼叫质量和覆盖中判定为问题的条件名称(ConditionConst)
        /// </summary>
        public List<string> GetProblemList()
        {
            List<string> lstProblem = new List<string>();
            // Copying into a new list keeps the AddRange below from growing the voice-quality
            // part's own condition list.
            List<ConditionStruct> lstConditionStruct = new List<ConditionStruct>(m_udtVoiceQualityInfo.m_lstConditionStruct);
            lstConditionStruct.AddRange(m_udtMultiReportCoverageInfo.m_lstConditionStruct);
            foreach (ConditionStruct udtConditionStruct in lstConditionStruct)
            {
                // Only conditions whose m_ISTrue is 1 count as problems. The Contains check keeps
                // each name once, in first-seen order, with voice-quality names before coverage
                // ones. For example, voice [A:1, B:0] and coverage [A:1, C:1] give [A, C].
                if (udtConditionStruct.m_ISTrue == 1 && !lstProblem.Contains(udtConditionStruct.m_strConditionName))
                {
                    lstProblem.Add(udtConditionStruct.m_strConditionName);
                }
            }
            return lstProblem;
        }
        #endregion
    }
}
