/*
 * Carries a database provider name and connection text as one serializable value, with the
 * provider defaulting to System.Data.SqlClient.
 */
using System;

namespace Dalmelor.Torterio.Framework.Db
{
    [Serializable]                                                              // 需要汇编成字节进行传送
    public class DbConnectionInfo
    {
        public DbConnectionInfo()
        {
        }

        /// <summary>
        /// Leaves Provider at its SqlClient default and replaces only the connection text.
        /// </summary>
        public DbConnectionInfo(string strConnectionText)
        {
            this.m_strConnectionText = strConnectionText;
        }

        public DbConnectionInfo(string strProvider, string strConnectionText)
        {
            this.m_strDbProvider = strProvider;
            this.m_strConnectionText = strConnectionText;
        }

        public string Provider
        {
            get { return this.m_strDbProvider; }
            // No check is made on assignment; null or an unknown provider name is stored as given.
            set { this.m_strDbProvider = value; }
        }

        public string ConnectionText
        {
            get { return this.m_strConnectionText; }
            set { this.m_strConnectionText = value; }
        }

        #region Data
        private string m_strDbProvider = "System.Data.SqlClient";
        private string m_strConnectionText = string.Empty;
        #endregion
    }
}
