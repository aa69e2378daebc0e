/*
 * Writes summary values and problem conditions from a MultiReportDataStruct into an existing XML
 * file through XmlHelper. Coverage counts and rates, test flags and the voice drop rate go under
 * /Root/Data. /Root/ProblemItem then gets one Item per condition, with its name, status and a note
 * looked up by name. Nothing is written when the struct is null or the file does not load. Any
 * exception is swallowed, so a failure before Save leaves the file as it was.
 */
using System.Collections.Generic;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 问题点文件生成器
    /// </summary>
    public static class ProblemContenProducer
    {
        public static void WriteProblemConten(MultiReportDataStruct udtMultiReportDataStruct, string strFileName, string strRelateFileName)
        {
            // A null struct returns at once and leaves the file unchanged.
            if (null == udtMultiReportDataStruct) return;

            XmlHelper xmlHelper = new XmlHelper();
            try
            {
                // Only an existing, loadable file is updated. When Load returns false, nothing is
                // created and the method ends quietly.
                if (xmlHelper.Load(strFileName))
                {
                    // Root and Data are created before the fields, so every later call under
                    // /Root/Data has a parent path to attach to.
                    xmlHelper.CreateOrUpdateSingleNode("/", "Root", "");
                    xmlHelper.CreateOrUpdateSingleNode("/Root", "Data", "");
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "FileName", strRelateFileName);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "TotalCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strTotalCount);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "VoiceSampleCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceSampleCount);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "DataSampleCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDataSampleCount);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "VoiceDeepCoverageCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageCount);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "VoiceBasicCoverageCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageCount);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "DataDeepCoverageCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDataDeepCoverageCount);
                    // The element is named BasicCoverageCount, but its value is the data basic
                    // coverage count.
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "BasicCoverageCount", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDataBasicCoverageCount);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "ISVoiceTest", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strISVoiceTest);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "ISDataTest", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strISDataTest);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "VoiceBasicCoverageRate", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "DataDeepCoverageRate", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDataDeepCoverageRate);
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "VoiceDeepCoverageRate", udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate);
                    // Unlike the elements above, the drop rate comes from the voice quality info,
                    // not the coverage info.
                    xmlHelper.CreateOrUpdateSingleNode("/Root/Data", "VoiceDropRate", udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceDropRate);

                    xmlHelper.CreateOrUpdateSingleNode("/Root", "ProblemItem", "");
                    XmlNodeAdopter xmlProblemItemNode = xmlHelper.GetSingleNode("/Root/ProblemItem");
                    xmlProblemItemNode.DeleteNode();
                    if (null != xmlProblemItemNode)
                    {
                        // Coverage conditions come first and voice-quality conditions follow,
                        // which sets the order of the Item elements. A null list on either side is
                        // skipped.
                        List<ConditionStruct> lstConditionStruct = new List<ConditionStruct>();
                        if (null!=udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct)
                        {
                            lstConditionStruct.AddRange(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_lstConditionStruct);
                        }
                        if (null != udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct)
                        {
                            lstConditionStruct.AddRange(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_lstConditionStruct);
                        }
                        foreach (ConditionStruct udtConditionStruct in lstConditionStruct)
                        {
                            // Each condition becomes an Item child of ProblemItem, with its name,
                            // the text form of m_ISTrue as Status, and notes from
                            // MultiReportDataProducer keyed by the condition name.
                            XmlNodeAdopter newItem = xmlProblemItemNode.CreateNewSingleNode("Item", "");
                            newItem.SetAttribute("Name", udtConditionStruct.m_strConditionName);
                            newItem.SetAttribute("Status", udtConditionStruct.m_ISTrue.ToString());
                            newItem.SetAttribute("Notes", MultiReportDataProducer.GetProblemNotes(udtConditionStruct.m_strConditionName));
                        }
                    }
                    // Save is reached only when every step above succeeded. Otherwise the catch
                    // below discards the error silently.
                    xmlHelper.Save();
                } 
            }
            catch
            {                
            }                
        }
    }
}
