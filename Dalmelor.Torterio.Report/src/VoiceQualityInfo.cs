/*
 * Collects call-quality figures for a CDMA (technology ID 1) or EVDO (ID 2) survey and judges them
 * against problem conditions. Figures come either from an XML statistics node through
 * LoadEventData(XmlNodeAdopter, int), or from event files or an event DataTable through a
 * CallEventStruct. CreateVoiceQualityInfoString turns a CallEventStruct into display strings plus
 * the numeric m_intDRopCount and m_dblAccessRate. ProduceProblemData must run after a load: it
 * compares those numbers, or the EVDO failure counts, with each condition's threshold and lists
 * the met conditions in m_lstConditionStruct. The string fields are for display, and the numeric
 * fields drive the judgement.
 */
using System;
using System.Collections.Generic;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Dtms.Common.Statistics;
using Dalmelor.Torterio.Utility;
using System.Data;
using Dalmelor.Torterio.Framework.Db;

namespace Dalmelor.Torterio.Report
{
    public class VoiceQualityInfo
    {
        
        #region Public Fields
        // CDMA
        // (int)(StatisticsString.StatisticsItemType.General|StatisticsString.StatisticsItemType.VoiceOverall); 'Voice Overall' in the upper-right
        // StatisticsString.Name.GlobalCallAccessSuccessRate            'Voice Access Success Rate '
        // StatisticsString.Name.GlobalCallDropRate                     'Voice Drop Rate '
         
        // (int)(StatisticsString.StatisticsItemType.StartCall|StatisticsString.StatisticsItemType.Detail);  'Voice Start Call Count '
        // (int)(StatisticsString.StatisticsItemType.Call_Setup|StatisticsString.StatisticsItemType.Detail);  'Voice Call Success Count '
        // (int)(StatisticsString.StatisticsItemType.Call_Droped); 'Voice Drop Count '

        // EVDO
        // Connection Attempt Success Rate 
        // Connection Release Success Rate 
        // Access Attempt Success Rate
        // Session Attempt Success Rate                      
        // Connection Attempt Failure Num                    
        // Connection Release Failure Num   

        public string m_strVoiceAccessSuccessRate = "0.0"; 

        /// <summary>
        /// The string fields keep these defaults until a load. The XML path stores attribute text
        /// as it is and uses empty strings for missing CDMA attributes, while the event path
        /// appends a % sign to rates.
        /// </summary>
        public string m_strVoiceDropRate = "0.0";

        public string m_strVoiceStartCallCount = "0";

        public string m_strVoiceCallSuccessCount = "0";

        public string m_strVoiceDropCount = "0";


        //EVDO
        public string m_strConnectionAttemptSuccessRate = ""; //EVDO

        public string m_strConnectionReleaseSuccessRate = ""; //EVDO

        public string m_strAccessAttemptSuccessRate = "";//EVDO


        public string m_strSessionAttemptSuccessRate = ""; //EVDO

        /// <summary>
        /// Stays 0 unless EVDO data is loaded, and ProduceProblemData compares it with condition
        /// thresholds.
        /// </summary>
        public int m_intConnectionAttemptFailureNum = 0; //EVDO

        public int m_intConnectionReleaseFailureNum = 0; //EVDO

        /// <summary>
        /// -1 means no rate has been computed. Only CreateVoiceQualityInfoString sets it, and only
        /// when calls were started; EmailConditionJudge reads it to skip the access-rate condition.
        /// </summary>
        private double m_dblTempAccessSuccessRate = -1;
        /// <summary>
        /// Numeric drop count used by ProduceProblemData, filled from the XML drop-count attribute
        /// or from the sum of incoming and outgoing call drops.
        /// </summary>
        public int m_intDRopCount = 0;
       
        /// <summary>
        /// Access success rate as a percentage number, such as 97.5. If no rate was loaded it stays
        /// 0, which meets any ACCESS_SUCCESS_RATE threshold of 0 or more.
        /// </summary>
        public double m_dblAccessRate = 0;
        /// <summary>
        /// After ProduceProblemData this holds only met conditions. EmailConditionJudge appends
        /// both met and unmet conditions with a flag of 1 or 0.
        /// </summary>
        public List<ConditionStruct> m_lstConditionStruct = new List<ConditionStruct>(); 

        /// <summary>
        /// Event Data
        /// </summary>
        public object m_objEventData = null;

        #endregion
        #region Public Methods
        /// <summary>
        /// Any other technology ID leaves every field unchanged.
        /// </summary>
        public void LoadEventData(XmlNodeAdopter udtXmlNodeAdopter, int intTechnologyID)
        {
            if (null == udtXmlNodeAdopter)
            {
                return ;
            }
            if (intTechnologyID == 1)//CDMA
            {
                LoadCDMAEventData(udtXmlNodeAdopter);
            }
            else if (intTechnologyID == 2)//EVDO
            {
                LoadEVDOEventData(udtXmlNodeAdopter);
            }
            
        }
        private void LoadCDMAEventData(XmlNodeAdopter udtXmlNodeAdopter)
        {
            if (null == udtXmlNodeAdopter)
            {
                return ;
            }
            m_strVoiceAccessSuccessRate = udtXmlNodeAdopter.GetAttribute(
                                            StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCED_RATE, ""); 
            // An empty attribute leaves m_dblAccessRate at its previous value, and a value that is
            // not numeric throws a FormatException.
            if ("" != m_strVoiceAccessSuccessRate)
            {
                m_dblAccessRate = Convert.ToDouble(m_strVoiceAccessSuccessRate);
            }


            m_strVoiceDropRate = udtXmlNodeAdopter.GetAttribute(
                                    StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_RATE, "");

            m_strVoiceStartCallCount = udtXmlNodeAdopter.GetAttribute(
                                    StatisticsResultNodeInfo.REPORT_INFO_EVENT_AllCALL_COUNT, "");

            m_strVoiceCallSuccessCount = udtXmlNodeAdopter.GetAttribute(
                                    StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCEED_COUNT, "");

            m_strVoiceDropCount = udtXmlNodeAdopter.GetAttribute(
                                    StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_COUNT, "");

            // An empty count leaves m_intDRopCount unchanged, so a drop count from an earlier load
            // still counts.
            if ("" != m_strVoiceDropCount)
            {
            
                m_intDRopCount = Convert.ToInt32(m_strVoiceDropCount);
            }
        }
        private void LoadEVDOEventData(XmlNodeAdopter udtXmlNodeAdopter)
        {
            if (null == udtXmlNodeAdopter)
            {
                return ;
            }
            // Missing EVDO rate attributes default to "100", and missing failure counts to "0".
            m_strConnectionAttemptSuccessRate
                = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionAttemptSuccessNumSuccessRate, "100");

            m_strConnectionReleaseSuccessRate
                = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionReleaseSuccessRate, "100");
            m_strAccessAttemptSuccessRate
                = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_EVENT_AccessAttemptSuccessRate, "100");


            m_strSessionAttemptSuccessRate
                = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_EVENT_SessionAttemptSuccessRate, "100");

            // Convert.ToInt32 throws on text that is not an integer, such as 1.5.
            m_intConnectionAttemptFailureNum
                = Convert.ToInt32(udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionAttemptFailureNum, "0"));

            m_intConnectionReleaseFailureNum
                = Convert.ToInt32(udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionReleaseFailureNum, "0"));
        }
        /// <summary>
        /// 加载事件数据至VoiceQualityInfo
        /// </summary>
        /// <param name="lstEventFileName"></param>
        public void LoadEventData(List<string> lstEventFileName)
        {
            CallEventStruct tempCallEventStruct = new CallEventStruct();
            // CallEventStruct.LoadData reads the events, and this method only converts the
            // resulting counters.
            tempCallEventStruct.LoadData(lstEventFileName);
            CreateVoiceQualityInfoString(tempCallEventStruct);
        }

        /// <summary>
        /// 加载事件数据至VoiceQualityInfo
        /// </summary>
        public void LoadEventData(DataTable dtblEventData)
        {
            CallEventStruct tempCallEventStruct = new CallEventStruct();
            tempCallEventStruct.LoadData(dtblEventData);
            CreateVoiceQualityInfoString(tempCallEventStruct);
        }
        /// <summary>
        /// With a null condition set, a new one is read from its default source. Only met
        /// conditions are added, and each call replaces the flags of an earlier one.
        /// </summary>
        public void ProduceProblemData(ProblemAnalysisCondition udtProblemAnalysisCondition, int intTechnologyID)
        {
            m_lstConditionStruct.Clear();

            if (null == udtProblemAnalysisCondition)
            {
                udtProblemAnalysisCondition = new ProblemAnalysisCondition();
                udtProblemAnalysisCondition.Read();
            }
            Dictionary<string, Condition> dicProblemCondition = udtProblemAnalysisCondition.ProblemConditionDictionary;
            // Each condition is checked only against the field that matches its name for the given
            // technology. Other condition names, and other technology IDs, add nothing.
            foreach (string strName in dicProblemCondition.Keys)
            {
                Condition tempCondition;
                ConditionStruct conditionStruct;
                tempCondition = dicProblemCondition[strName];
                conditionStruct = new ConditionStruct();
                conditionStruct.m_strConditionName = tempCondition.m_strName;
                conditionStruct.m_ISTrue = 0;
                if (intTechnologyID == 1)//CDMA
                {
                    if (tempCondition.m_strName == ConditionConst.CALL_DROP)
                    {
                        // Thresholds are inclusive: with a threshold of 3, a drop count of 3 is a
                        // problem and 2 is not.
                        if (m_intDRopCount >= tempCondition.m_dblValue)
                        {
                            conditionStruct.m_ISTrue = 1;
                            m_lstConditionStruct.Add(conditionStruct);
                        }

                    }
                    if (tempCondition.m_strName == ConditionConst.ACCESS_SUCCESS_RATE)
                    {
                        // For access rate the test is reversed, so a rate at or below the
                        // threshold is a problem: 95 against a threshold of 95 is met, and 96 is
                        // not.
                        if (m_dblAccessRate <= tempCondition.m_dblValue)
                        {
                            conditionStruct.m_ISTrue = 1;
                            m_lstConditionStruct.Add(conditionStruct);
                        }

                    }
                }
                else if (intTechnologyID == 2)//EVDO
                {
                    if (tempCondition.m_strName == ConditionConst.ConnectionReleaseFailureNum)
                    {
                        if (m_intConnectionReleaseFailureNum >= tempCondition.m_dblValue)
                        {
                            conditionStruct.m_ISTrue = 1;
                            m_lstConditionStruct.Add(conditionStruct);
                        }

                    }
                    if (tempCondition.m_strName == ConditionConst.ConnectionAttemptFailureNum)
                    {
                        if (m_intConnectionAttemptFailureNum >= tempCondition.m_dblValue)
                        {
                            conditionStruct.m_ISTrue = 1;
                            m_lstConditionStruct.Add(conditionStruct);
                        }

                    }
                }

            }
        }

        /// <summary>
        /// 作问题判定
        /// </summary>
        /// <returns></returns>
        private void EmailConditionJudge()
        {
            // Reads its conditions from the subscription file rather than from a
            // ProblemAnalysisCondition, and appends to m_lstConditionStruct without clearing it.
            SubscribeInfoManager tempSubscribeInfoManager = new SubscribeInfoManager();
            tempSubscribeInfoManager.Load(PathReadonly.m_strEMailSubscribeInfo);
            List<Condition> tempEmailConditionList = tempSubscribeInfoManager.m_lstCondition;
            for (int i = 0; i < tempEmailConditionList.Count; i++)
            {
                ConditionStruct tempConditionStruct = new ConditionStruct();
                if (tempEmailConditionList[i].m_strName == ConditionConst.CALL_DROP)
                {
                   
                    // m_strVoiceDropCount must hold integer text here, as the event path writes
                    // it. An empty string, which the XML path can leave, throws a FormatException.
                    if (Convert.ToInt32(m_strVoiceDropCount) >= tempEmailConditionList[i].m_dblValue)
                    {
                        tempConditionStruct.m_strConditionName = tempEmailConditionList[i].m_strName;
                        tempConditionStruct.m_ISTrue = 1;
                        m_lstConditionStruct.Add(tempConditionStruct);
                      
                    }
                    else
                    {
                        tempConditionStruct.m_strConditionName = tempEmailConditionList[i].m_strName;
                        tempConditionStruct.m_ISTrue = 0;
                        m_lstConditionStruct.Add(tempConditionStruct);
                    }
                    
                }
                if (tempEmailConditionList[i].m_strName == ConditionConst.ACCESS_SUCCESS_RATE)
                {
                   
                    // With no computed rate (-1) the access condition is skipped, and no entry is
                    // added for it.
                    if (m_dblTempAccessSuccessRate != -1)
                    {
                        if (m_dblTempAccessSuccessRate <= tempEmailConditionList[i].m_dblValue)
                        {
                            tempConditionStruct.m_strConditionName = tempEmailConditionList[i].m_strName;
                            tempConditionStruct.m_ISTrue = 1;
                            m_lstConditionStruct.Add(tempConditionStruct);
                        }
                        else
                        {
                            tempConditionStruct.m_strConditionName = tempEmailConditionList[i].m_strName;
                            tempConditionStruct.m_ISTrue = 0;
                            m_lstConditionStruct.Add(tempConditionStruct);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 将事件文件数据转换为VoiceQualityInfo数据
        /// </summary>
        /// <param name="tempCallEventStruct"></param>
        private void CreateVoiceQualityInfoString(CallEventStruct tempCallEventStruct)
        {

            m_strVoiceStartCallCount = Convert.ToString(tempCallEventStruct.m_intCallStartCount);
            m_strVoiceCallSuccessCount = Convert.ToString(tempCallEventStruct.m_intCall_SetupCount);
            // Drops are the sum of incoming and outgoing call drops.
            m_strVoiceDropCount = Convert.ToString(tempCallEventStruct.m_intInCall_DroppedCount + tempCallEventStruct.m_intOutCall_DroppedCount);
            // ProduceProblemData reads the count and the rate as numbers, as the XML path fills them.
            m_intDRopCount = tempCallEventStruct.m_intInCall_DroppedCount + tempCallEventStruct.m_intOutCall_DroppedCount;
            // With no started calls no rate is computed, which avoids dividing by zero. The rate
            // is shown as "_" and m_dblAccessRate keeps its earlier value.
            if (tempCallEventStruct.m_intCallStartCount != 0)
            {
                // The rate is rounded to two decimals by formatting with F2 and parsing back. For
                // 7 setups out of 9 starts, 77.777… becomes 77.78, and the stored string is
                // 77.78%.
                m_dblTempAccessSuccessRate = Convert.ToDouble((tempCallEventStruct.m_intCall_SetupCount * 100d /
                    tempCallEventStruct.m_intCallStartCount).ToString("F2"));
                m_dblAccessRate = m_dblTempAccessSuccessRate;
                m_strVoiceAccessSuccessRate = Convert.ToString(m_dblTempAccessSuccessRate) + "%";
                // m_dblCall_DroppedPercent is treated as a fraction and scaled by 100, so 0.25 is
                // shown as 25%.
                m_strVoiceDropRate = Convert.ToString(tempCallEventStruct.m_dblCall_DroppedPercent * 100d) + "%";
            }
            else
            {
                m_strVoiceAccessSuccessRate = "_";
                m_strVoiceDropRate = "0%";

            }
        }
        #endregion
    }
}
