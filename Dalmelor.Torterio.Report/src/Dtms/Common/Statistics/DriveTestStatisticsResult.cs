using System.Collections.Generic;

namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// What a statistics run found, as DriveTestStatisticsWriter writes it: the attributes of each
    /// node (keyed by the node paths of StatisticsResultNodeInfo) and the attributes of each file
    /// of the file list.
    /// </summary>
    public class DriveTestStatisticsResult
    {
        /// <summary>
        /// 节点路径到其属性(名称,值)
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> m_dicNodeToAttributes = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 每个文件的属性(名称,值)
        /// </summary>
        public List<Dictionary<string, string>> m_lstFileAttributes = new List<Dictionary<string, string>>();
    }
}
