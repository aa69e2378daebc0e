namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Report covers both statistics and filling, while CreateReportData builds only the data.
    /// GetProgress reports how far a run has got.
    /// </summary>
    public interface IReport
    {
        /// <summary>
        /// 虚函数,进度显示
        /// </summary>
        int GetProgress();

        /// <summary>
        /// 虚函数,报表:包括统计和填充数据
        /// </summary>
        /// <param name="objArguments">参数规则：报表数据对象, 状态栏显示数据对象数组</param>
        bool Report(object[] objArguments);

        /// <summary>
        /// 生成数据:包括统计     
        /// </summary>
        /// <param name="objArguments">参数规则：报表数据对象, 统计参数</param>
        void CreateReportData(object[] objArguments);
    }
}
