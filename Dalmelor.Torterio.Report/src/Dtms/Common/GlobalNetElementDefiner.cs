/*
 * Keeps a single technology dictionary, created when the class is first used, and returns that
 * same instance on every call, so any change made through it is seen by all callers.
 */
namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 网元技术的全局定义
    /// </summary>
    public static class GlobalNetElementDefiner
    {
        #region 数据成员
        private static NetElementTechnologyDictionary m_udtNetElementTechnologyDictionary = new NetElementTechnologyDictionary();
        #endregion

        #region 公共方法
        /// <summary>
        /// 取得网元技术字典
        /// </summary>
        public static NetElementTechnologyDictionary GetNetElementTechnologyDictionary()
        {
            return m_udtNetElementTechnologyDictionary;
        }
        #endregion
    }
}
