using System.Xml;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;

namespace Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference
{
    /// <summary>
    /// Creates the database command service from the database settings under System Files\Configure.
    /// </summary>
    public static class DbCommandServiceFactory
    {
        #region Public methods

        /// <summary>
        /// Reads the database settings and returns a service that hands each call to a new AdoDbCommander.
        /// </summary>
        /// <returns>The database command service</returns>
        public static IDbCommandService Create()
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(m_strDbConfigureFileName);

            string strConnectionText = string.Format(
                GetValue(xmlDoc, DbReadOnly.Database_Default_ConnectionText),
                GetValue(xmlDoc, DbReadOnly.Database_Default_UserName),
                GetValue(xmlDoc, DbReadOnly.Database_Default_Password));

            AdoDbCommander.SetDbConnectionInfo(new DbConnectionInfo(GetValue(xmlDoc, DbReadOnly.Database_Default_Provider), strConnectionText));

            return new AdoDbCommandService(new AdoDbCommander());
        }

        #endregion

        #region Private

        /// <summary>
        /// Text of the element named by the key under the root of the settings file
        /// </summary>
        private static string GetValue(XmlDocument xmlDoc, string strKey)
        {
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode(strKey);

            return (null == xmlNode) ? string.Empty : xmlNode.InnerText;
        }

        /// <summary>
        /// Database settings file
        /// </summary>
        private static readonly string m_strDbConfigureFileName = PathReadonly.m_strConfigurePath + @"\DbServer_Configure.xml";

        #endregion

        #region AdoDbCommandService

        /// <summary>
        /// Hands each IDbCommandService call to its AdoDbCommander
        /// </summary>
        private class AdoDbCommandService : IDbCommandService
        {
            public AdoDbCommandService(AdoDbCommander udtAdoDbCommander)
            {
                m_udtAdoDbCommander = udtAdoDbCommander;
            }

            public void DoNothing()
            {
            }

            public void BeginTransaction()
            {
                m_udtAdoDbCommander.BeginTransaction();
            }

            public void CommitTransaction()
            {
                m_udtAdoDbCommander.CommitTransaction();
            }

            public void RollbackTransaction()
            {
                m_udtAdoDbCommander.RollbackTransaction();
            }

            public bool IsInTransaction()
            {
                return m_udtAdoDbCommander.IsInTransaction();
            }

            public void Dispose()
            {
                m_udtAdoDbCommander.Dispose();
            }

            public bool ExecuteNoQuerySQLWithParams(WrappedString udtWrappedString, DbParam[] udtDatabaseParams)
            {
                return m_udtAdoDbCommander.ExecuteNoQuerySQLWithParams(udtWrappedString, udtDatabaseParams);
            }

            public bool ExecuteNoQuerySQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteNoQuerySQL(udtWrappedString);
            }

            public WrappedDataTable ExecuteQuerySQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteQuerySQL(udtWrappedString);
            }

            public WrappedDataSet ExecuteMoreQuerySQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteMoreQuerySQL(udtWrappedString);
            }

            public object ExecuteScalarSQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteScalarSQL(udtWrappedString);
            }

            private AdoDbCommander m_udtAdoDbCommander = null;
        }

        #endregion
    }
}
