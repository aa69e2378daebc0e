/*
 * Returns a CdmaReportFactory for technology ID 1, an EvdoReportFactory for 2, and null for any
 * other ID, so callers must check for null.
 */
namespace Dalmelor.Torterio.Report
{
    static class ReportFactories
    {
        public static AbstractReportFactory CreateReportFactory(int intTechnologyID)
        {
            switch (intTechnologyID)
            {
                case 1:
                    return new CdmaReportFactory();
                case 2:
                    return new EvdoReportFactory();
                default:
                    return null;
            }
            
        }
    }
}
