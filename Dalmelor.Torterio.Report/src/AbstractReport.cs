/*
 * Base class for report builders: subclasses implement Report and CreateReportData, and callers
 * poll GetProgress, which returns the protected m_intProgress counter that subclasses may set.
 */
namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Represent the abstract class of report building.
    /// </summary>
    public abstract class AbstractReport : IReport
    {
        #region Public Methods
        public abstract bool Report(object[] objArguments);

        public abstract void CreateReportData(object[] objArguments);

        public int GetProgress()
        {
            return m_intProgress;
        }
         protected int m_intProgress = 0;
         #endregion
    }
}
