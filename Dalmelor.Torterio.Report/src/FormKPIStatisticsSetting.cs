/*
 * Shows one tab per technology found in the report configuration, each hosting a KPI picker with
 * that technology's current statistics KPIs and all the KPIs it can offer. The configuration is
 * loaded from Report.xml while the form is built. It is kept in a field so that OK can write back
 * only the technologies whose selection changed, in content or order. Cancel closes without
 * writing anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Dalmelor.Torterio.Dtms.Common;

namespace Dalmelor.Torterio.Report
{
    public partial class FormKPIStatisticsSetting : Form
    {
        /// <summary>
        /// Keyed by technology ID; filled in Initialization and read only when OK is clicked.
        /// </summary>
        private Dictionary<int, KPITabControlInfo> m_dictTechnology2KPITabControlInfo = null;
        /// <summary>
        /// Set by the load in GetTechnologyStatisticsKPIInfo and written to on OK; the constructor
        /// loads it before the form can be shown.
        /// </summary>
        private ReportConfigureManager m_udtReportConfigureManager = null;
        public FormKPIStatisticsSetting()
        {
            InitializeComponent();
            Initialization();
        }

        private Dictionary<int, List<string>> GetTechnologyStatisticsKPIInfo()
        {
            ReportConfigureManager udtReportCfgManager = new ReportConfigureManager();
            // The file is read each time the form is created, so every opening starts from the
            // current saved configuration.
            udtReportCfgManager.Load(Dalmelor.Torterio.Framework.Common.PathReadonly.m_strConfigurePath + "\\Report.xml");
            m_udtReportConfigureManager = udtReportCfgManager;

            return udtReportCfgManager.DictTechnology2StatisticsKPI;
        }

        private void Initialization()
        {
            Dictionary<int, List<string>> dictTechnology2StatisticsKPI = GetTechnologyStatisticsKPIInfo();
            m_dictTechnology2KPITabControlInfo = new Dictionary<int, KPITabControlInfo>();

            // If the designer already has more tab pages than there are technologies, setup stops
            // with an empty map, so no pickers appear and OK saves nothing. If it has fewer, blank
            // pages are added: one designer page and three technologies add two pages.
            if(tabControlKPI.Controls.Count > dictTechnology2StatisticsKPI.Count)
            {
                return ;
            }
            else if(tabControlKPI.Controls.Count < dictTechnology2StatisticsKPI.Count)
            {
                int nTab = dictTechnology2StatisticsKPI.Count - tabControlKPI.Controls.Count;
                for(int i = 0 ; i < nTab ; ++i)
                {
                    tabControlKPI.Controls.Add(new TabPage());
                }
            }
			int nTabIndex = 0;
            // Technologies are paired with tab pages by position, in the dictionary's enumeration
            // order, and each page is titled with its technology's name.
            foreach(KeyValuePair<int, List<string>> kvp in dictTechnology2StatisticsKPI)
            {
                if (null != tabControlKPI.Controls[nTabIndex] as TabPage)
                {
					int nTechnologyID = kvp.Key;
					TabPage tabTemp = tabControlKPI.Controls[nTabIndex] as TabPage;
					tabTemp.Text = GlobalNetElementDefiner.GetNetElementTechnologyDictionary().GetNetElementTechnologyDefineByTechnologyID(nTechnologyID).GetTechnologyName();
					UserControlKPIStatisticsSetting myUserControlKPISetting = new UserControlKPIStatisticsSetting();
					KPITabControlInfo udtTabControlInfo = new KPITabControlInfo();
					udtTabControlInfo.TechnologyID = nTechnologyID;
					udtTabControlInfo.KPITabPage = tabTemp;
					udtTabControlInfo.KPIUserControl = myUserControlKPISetting;
					// The full list holds only visible attributes whose analysis type is KPIAnalysis; the
					// selected list is the one loaded from the configuration.
					udtTabControlInfo.AllKPIList = GetStatisticsKPI(nTechnologyID);
					udtTabControlInfo.SelectedKPIList = kvp.Value;
					m_dictTechnology2KPITabControlInfo[udtTabControlInfo.TechnologyID] = udtTabControlInfo;
					tabTemp.Controls.Add(myUserControlKPISetting);
					myUserControlKPISetting.InitalizeKPI(udtTabControlInfo);
                }
                else
                {
                    return ;
                }
				++nTabIndex;
            }
        }

        /// <summary>
        /// Returns an empty list when the technology has no attribute list.
        /// </summary>
        private List<string> GetStatisticsKPI(int intTechnologyID)
        {
            List<string> lstKPIName = new List<string>();
            List<RouteDataAttribute> lstRouteAttribute = DriveTestDataTypeManager.GetRouteDataAttributeListByTechnologyID(intTechnologyID);
            if (null == lstRouteAttribute)
            {
                return lstKPIName;
            }

            for (int index = 0; index < lstRouteAttribute.Count; ++index)
            {
                if (lstRouteAttribute[index].m_IsVisible && ((int)Dalmelor.Torterio.Framework.Common.AnalysisType.KPIAnalysis == lstRouteAttribute[index].m_intAnalysisType))
                {
                    lstKPIName.Add(lstRouteAttribute[index].m_strAttibuteName);
                }
            }

            return lstKPIName;
        }

        /// <summary>
        /// Comparison is order-sensitive: [A, B] and [B, A] differ, so reordering alone counts as a
        /// change and is saved. Lists of different length are never equal.
        /// </summary>
        private bool IsEqual(List<string> lstOldSelectedKPI, List<string> lstNewSelectedKPI)
        {
            if (lstOldSelectedKPI.Count == lstNewSelectedKPI.Count)
            {
                for (int index = 0; index < lstOldSelectedKPI.Count; ++index)
                {
                    if (lstOldSelectedKPI[index] != lstNewSelectedKPI[index])
                    { 
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only technologies whose picker now differs from the loaded selection are passed to
            // SetStatisticsKpis; unchanged ones are left untouched.
            foreach (KeyValuePair<int, KPITabControlInfo> kvp in m_dictTechnology2KPITabControlInfo)
            {
                List<string> lstKPINewSelectedProperty = kvp.Value.KPIUserControl.GetNewSelectedKPI();
                if (false == IsEqual(kvp.Value.SelectedKPIList, lstKPINewSelectedProperty))
                {
                    m_udtReportConfigureManager.SetStatisticsKpis(kvp.Key, lstKPINewSelectedProperty);
                }
            }

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
