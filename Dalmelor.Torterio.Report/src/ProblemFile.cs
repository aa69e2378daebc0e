/*
 * Pairs a problem file's name with its list of problem items; as a struct it is copied on
 * assignment, but copies share the same list, and ProblemItems is null until set.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    struct ProblemFile
    {
        private string m_strFileName;
        private List<ProblemItem> m_lstProblemItem;

        public string FileName
        {
            get
            {
                return m_strFileName;
            }
            set
            {
                m_strFileName = value;
            }
        }

        public List<ProblemItem> ProblemItems
        {
            get
            {
                return m_lstProblemItem;
            }
            set
            {
                m_lstProblemItem = value;
            }
        }
    }
}
