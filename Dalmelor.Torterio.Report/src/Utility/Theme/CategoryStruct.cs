namespace Dalmelor.Torterio.Utility.Theme
{
    /// <summary>
    /// 一个分级的统计结果
    /// </summary>
    public class CategoryStruct
    {
        #region 数据成员
        /// <summary>
        /// 分级名称(区间文字)
        /// </summary>
        public string m_strCategoryName = "";

        /// <summary>
        /// 分级颜色(Excel颜色值：红 + 绿*256 + 蓝*65536)
        /// </summary>
        public double m_dblColor = 0;

        /// <summary>
        /// 落在该分级内的数值个数
        /// </summary>
        public int m_intCount = 0;
        #endregion
    }
}
