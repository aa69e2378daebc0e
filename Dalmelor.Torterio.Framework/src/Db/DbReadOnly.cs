/*
 * Gathers database defaults as read-only statics and defines DbParam, an immutable name, DbType
 * and value triple for query parameters. Provider and ConnectionText each pair with a _Value
 * constant holding their default.
 */
using System;

namespace Dalmelor.Torterio.Framework.Db
{
    public static class DbReadOnly
    {
        public static readonly string AqService_Keyword = "<AQ_SERVICE_KEYWORD>";

        public static readonly string Database_Default_UserName = "UserName";
        public static readonly string Database_Default_Password = "Password";
        public static readonly string Database_Default_Provider = "Provider";
        public static readonly string Database_Default_Provider_Value = "System.Data.SqlClient";

        public static readonly string Database_Default_ConnectionText = "ConnectionText";
        public static readonly string Database_Default_IP = "127.0.0.1";

        public static readonly string Database_Default_Map_Database = "Dalmelor_Torterio_Map";
        public static readonly string Database_Default_NeData_Database = "Dalmelor_Torterio";

        public static readonly string Database_Default_ConnectionText_Value = "Server = 127.0.0.1;database = Dalmelor_Torterio_Map;PersistSecurityInfo = false;User = {0};Password = {1}";

        public static readonly int Need_Compresseed_String_Min_Length = 16384;
    }

    [Serializable]
    public struct DbParam
    {
        /// <summary>
        /// The fields are set only here and exposed read-only, so a DbParam cannot change once
        /// built. default(DbParam) has a null name and a null value.
        /// </summary>
        public DbParam(string strParameterName, System.Data.DbType typeDatabase, object objValue)
        {
            this.m_strParameterName = strParameterName;
            this.m_typeDatabase = typeDatabase;
            this.m_objValue = objValue;
        }

        public string ParameterName
        {
            get { return this.m_strParameterName; }
        }

        public System.Data.DbType DbType
        {
            get { return this.m_typeDatabase; }
        }

        public object Value
        {
            get { return this.m_objValue; }
        }

        // Data
        private string m_strParameterName;
        private System.Data.DbType m_typeDatabase;
        private object m_objValue;
    }
}
