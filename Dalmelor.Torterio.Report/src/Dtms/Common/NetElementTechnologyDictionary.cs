/*
 * Maps technology numbers to technology definitions, with exactly two entries, 1 and 2, filled in
 * by the constructor. A lookup of any other number returns null rather than throwing, so callers
 * must check the result before using it.
 */
using System.Collections.Generic;

namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 网元技术字典：技术号到技术定义，1为CDMA，2为EVDO
    /// </summary>
    public class NetElementTechnologyDictionary
    {
        #region 数据成员
        /// <summary>
        /// Each instance builds its own table in its constructor.
        /// </summary>
        private Dictionary<int, NetElementTechnologyDefine> m_dicTechnologyDefine = new Dictionary<int, NetElementTechnologyDefine>();
        #endregion

        #region 构造函数
        public NetElementTechnologyDictionary()
        {
            // Add throws on a duplicate key, so each number can appear here only once.
            m_dicTechnologyDefine.Add(1, new NetElementTechnologyDefine("CDMA"));
            m_dicTechnologyDefine.Add(2, new NetElementTechnologyDefine("EVDO"));
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 根据技术号取得技术定义
        /// </summary>
        /// <param name="intTechnologyID">技术号</param>
        /// <returns>未定义的技术号为null</returns>
        public NetElementTechnologyDefine GetNetElementTechnologyDefineByTechnologyID(int intTechnologyID)
        {
            NetElementTechnologyDefine udtTechnologyDefine = null;
            // When the key is absent, TryGetValue sets the out value to null, and that null is
            // what the method returns.
            m_dicTechnologyDefine.TryGetValue(intTechnologyID, out udtTechnologyDefine);
            return udtTechnologyDefine;
        }
        #endregion
    }
}
