/*
 * Record of one detected problem: its ProblemType and a free-text description.
 */
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Report
{
    ///<summary>
    ///The Record of Problem Item
    ///</summary>
    internal struct ProblemItem
    {
        private ProblemType m_udtProblemType;
        private string m_strDescription;
        public ProblemType ProblemType
        {
            get { return m_udtProblemType; }
            set { m_udtProblemType = value; }
        }
        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
    }
}
