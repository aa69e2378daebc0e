namespace Dalmelor.Torterio.Framework.Common
{
    /// <summary>
    /// 内网Http 穿透认证信息
    /// </summary>
    public class TORTAVIAInternetAuthInfo
    {
        #region 私有字段

        /// <summary>
        /// 认证用户名
        /// </summary>
        private string m_strUserName = "";

        /// <summary>
        /// 认证密码
        /// </summary>
        private string m_strPassword = "";

        #endregion

        #region 构造函数

        /// <summary>
        /// 带参数构造函数
        /// </summary>
        /// <param name="strUserName">认证用户名</param>
        /// <param name="strPassword">认证密码</param>
        public TORTAVIAInternetAuthInfo(string strUserName, string strPassword)
        {
            m_strUserName = strUserName;
            m_strPassword = strPassword;
        }
        #endregion

        #region properties

        /// <summary>
        /// 认证用户名
        /// </summary>
        public string UserName
        {
            get { return m_strUserName; }
            set { m_strUserName = value; }
        }

        /// <summary>
        /// 认证密码
        /// </summary>
        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }
        #endregion
    }
}
