using System.Collections.Generic;
using System.Data;

namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// Statistics of one technology over drive-test data: Init with the data, then Caculate, then
    /// read DriveTestStatisticsResult.
    /// </summary>
    public interface IDriveTestStatistics
    {
        /// <summary>
        /// 用路测文件、相对路径和事件文件初始化
        /// </summary>
        void Init(List<string> lstDTFullFileName, List<string> lstRelativePath, List<string> lstEventFileName);

        /// <summary>
        /// 用路测数据表、事件数据表和相对路径初始化
        /// </summary>
        void Init(DataTable dtblStatistics, DataTable dtblEvent, List<string> lstRelativePath);

        /// <summary>
        /// 计算统计结果
        /// </summary>
        void Caculate();

        /// <summary>
        /// 统计结果
        /// </summary>
        DriveTestStatisticsResult DriveTestStatisticsResult { get; }
    }
}
