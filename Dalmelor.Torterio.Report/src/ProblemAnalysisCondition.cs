/*
 * Keeps problem-analysis conditions keyed by condition name and stores them in
 * ProblemAnalysisCondition.xml under the configure path. Each condition is a name, an integer
 * relation and a double value. Read merges entries from the file into the dictionary, and Write
 * rewrites the Conditions node from the dictionary. Both swallow every exception.
 */
using System;
using System.Collections.Generic;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    public class ProblemAnalysisCondition
    {
        /// <summary>
        /// Holds at most one condition per name. Each public accessor and the file methods go
        /// through this dictionary.
        /// </summary>
        private Dictionary<string, Condition> m_dictName2ProblemCondition = null;

        public ProblemAnalysisCondition()
        {
            m_dictName2ProblemCondition = new Dictionary<string, Condition>();
        }

        /// <summary>
        /// Returns null when no condition has that name.
        /// </summary>
        public Condition GetProbleCondition(string strProblemName)
        {
            if (m_dictName2ProblemCondition.ContainsKey(strProblemName))
            {
                return m_dictName2ProblemCondition[strProblemName];
            }
            return null;
        }

        public void Clear()
        {
            m_dictName2ProblemCondition.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers' edits change what Write saves.
        /// </summary>
        public Dictionary<string, Condition> ProblemConditionDictionary
        {
            get 
            {
                return m_dictName2ProblemCondition;
            }
        }

        /// <summary>
        /// The getter builds a new list on each call, in the dictionary's enumeration order.
        /// </summary>
        public List<Condition> CondttionList
        {
            get 
            {
                List<Condition> lstCondition = new List<Condition>();
                foreach (string strProblemName in m_dictName2ProblemCondition.Keys)
                {
                    lstCondition.Add(m_dictName2ProblemCondition[strProblemName]);
                }
                return lstCondition;
            }
            set
            {
                // A null assignment changes nothing. Any other list replaces all current entries.
                if (null == value)
                {
                    return;
                }
                m_dictName2ProblemCondition.Clear();
                foreach (Condition item in value)
                {
                    // Null items are dropped. When names repeat, the first one wins: [A(1), A(2)]
                    // keeps A(1).
                    if (item == null || m_dictName2ProblemCondition.ContainsKey(item.m_strName))
                    {
                        continue;
                    }
                    m_dictName2ProblemCondition[item.m_strName] = item;
                }
            }
        }

        public void Write()
        {
            Write(PathReadonly.m_strConfigurePath + @"\ProblemAnalysisCondition.xml");
        }

        public void Read()
        {
            Read(PathReadonly.m_strConfigurePath + @"\ProblemAnalysisCondition.xml");
        }

        private void Write(string strFileName)
        {
            XmlHelper udtXmlHelper = new XmlHelper();
            try
            {
                if (udtXmlHelper.Load(strFileName))
                {
                    // These two calls make sure the /Root/Conditions path exists before it is
                    // looked up.
                    udtXmlHelper.CreateOrUpdateSingleNode("/", "Root", "");
                    udtXmlHelper.CreateOrUpdateSingleNode("/Root", "Conditions", "");

                    XmlNodeAdopter udtXmlElementRoot = udtXmlHelper.GetSingleNode("/Root/Conditions");
                    udtXmlElementRoot.DeleteNode();

                    if (null != udtXmlHelper)
                    {
                        Condition udtConditionTemp = null;
                        XmlNodeAdopter udtXmlElementTemp = null;
                        foreach (string strProblemName in m_dictName2ProblemCondition.Keys)
                        {
                            udtConditionTemp = m_dictName2ProblemCondition[strProblemName];

                            udtXmlElementTemp = udtXmlElementRoot.CreateNewSingleNode("Condition", "");
                            udtXmlElementTemp.CreateNewSingleNode("Name", strProblemName);
                            udtXmlElementTemp.CreateNewSingleNode("Relation", udtConditionTemp.m_intRelation.ToString());
                            udtXmlElementTemp.CreateNewSingleNode("Value", udtConditionTemp.m_dblValue.ToString());
                        }
                    }
                }
                // Save runs even when Load returned false.
                udtXmlHelper.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Existing entries are not cleared first, so a name already in the dictionary keeps its
        /// current condition over the file's.
        /// </summary>
        private void Read(string strFileName)
        {
            XmlHelper udtXmlHelper = new XmlHelper();
            try
            {
                if (udtXmlHelper.Load(strFileName))
                {
                    List<XmlNodeAdopter> lstXmlNode = udtXmlHelper.GetNodeList("/Root/Conditions/Condition");
                    Condition udtConditionTemp = null;
                    foreach (XmlNodeAdopter udtXmlNode in lstXmlNode)
                    {
                        udtConditionTemp = new Condition();
                        udtConditionTemp.m_strName = udtXmlNode.GetChildNodeInnerText("/Name", "");
                        // Missing Relation or Value nodes default to 0. A value that will not
                        // parse throws, which ends the loop, but conditions added before it stay.
                        udtConditionTemp.m_intRelation = Convert.ToInt32(udtXmlNode.GetChildNodeInnerText("/Relation", "0"));
                        udtConditionTemp.m_dblValue = Convert.ToDouble(udtXmlNode.GetChildNodeInnerText("/Value", "0"));

                        if (!m_dictName2ProblemCondition.ContainsKey(udtConditionTemp.m_strName))
                        {
                            m_dictName2ProblemCondition[udtConditionTemp.m_strName] = udtConditionTemp;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
