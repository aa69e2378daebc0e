/*
 * Wraps one technology name that is passed to the constructor and read back through
 * GetTechnologyName. Nothing here can set the name after construction, so each instance always
 * reports the same name.
 */
namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 一种网元技术的定义
    /// </summary>
    public class NetElementTechnologyDefine
    {
        #region 数据成员
        private string m_strTechnologyName = "";
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strTechnologyName">技术名称，如"CDMA"</param>
        public NetElementTechnologyDefine(string strTechnologyName)
        {
            m_strTechnologyName = strTechnologyName;
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 技术名称
        /// </summary>
        public string GetTechnologyName()
        {
            return m_strTechnologyName;
        }
        #endregion
    }
}
