namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// Gives the statistics engine of a technology.
    /// </summary>
    public static class DriveTestStatisticsFactory
    {
        /// <summary>
        /// 根据技术号取得统计引擎
        /// </summary>
        /// <param name="intTechnologyID">技术号：1为CDMA，2为EVDO</param>
        /// <returns>Other technologies have no engine: null, and callers then report no
        /// statistics.</returns>
        public static IDriveTestStatistics GetDriveTestStatistics(int intTechnologyID)
        {
            if (intTechnologyID == 1 || intTechnologyID == 2)
            {
                return new DriveTestStatistics(intTechnologyID);
            }
            return null;
        }
    }
}
