namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 路测数据的一个属性(CSV的一列)，来自DriveTestFileDataType.xml
    /// </summary>
    public class RouteDataAttribute
    {
        #region 数据成员
        /// <summary>
        /// 属性名称(CSV列名)
        /// </summary>
        public string m_strAttibuteName = "";

        /// <summary>
        /// 是否供用户选择
        /// </summary>
        public bool m_IsVisible = false;

        /// <summary>
        /// 分析类型(AnalysisType的值)
        /// </summary>
        public int m_intAnalysisType = 0;
        #endregion
    }
}
