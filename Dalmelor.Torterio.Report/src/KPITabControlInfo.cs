/*
 * Holds the state of one KPI tab: a technology ID, its TabPage and settings control, and the full
 * and selected KPI lists. Because it is a struct, each assignment copies it, but the copies still
 * share the same list and control objects.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dalmelor.Torterio.Report
{
    public struct KPITabControlInfo
    {
        #region Member Variable
        private int m_intTechnologyID;
        private TabPage m_tbpgKPI;
        private UserControlKPIStatisticsSetting m_uclKPI;
        private List<string> m_lstAllKPI;
        private List<string> m_lstSelectedKPI;
        #endregion

        #region Public property
        public int TechnologyID
        {
            get 
            { 
                return m_intTechnologyID; 
            }
            set
            {
                m_intTechnologyID = value;
            }
        }

        public TabPage KPITabPage
        {
            get 
            { 
                return m_tbpgKPI; 
            }
            set
            {
                m_tbpgKPI = value;
            }
        }

        public UserControlKPIStatisticsSetting KPIUserControl
        {
            get 
            { 
                return m_uclKPI; 
            }
            set
            {
                m_uclKPI = value;
            }
        }

        public List<string> AllKPIList
        {
            get 
            { 
                return m_lstAllKPI; 
            }
            set
            {
                m_lstAllKPI = value;
            }
        }

        public List<string> SelectedKPIList
        {
            get 
            { 
                return m_lstSelectedKPI; 
            }
            set
            {
                m_lstSelectedKPI = value;
            }
        }
        #endregion
    }
}
