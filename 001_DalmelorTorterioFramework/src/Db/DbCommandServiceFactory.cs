using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference
{
    /// <summary>
    /// Creates the database command service from the database settings under System Files\Configure.
    /// </summary>
    public static class DbCommandServiceFactory
    {
        #region Public methods

        /// <summary>
        /// Reads the database settings and returns a service that hands every call to one AdoDbCommander.
        /// </summary>
        /// <returns>The database command service</returns>
        public static IDbCommandService Create()
        {
            XmlHelper udtXmlHelper = new XmlHelper();
            if (!udtXmlHelper.Load(m_strDbConfigureFileName))
            {
                throw new System.IO.FileLoadException(m_strDbConfigureFileName);
            }

            string strConnectionText = string.Format(
                GetValue(udtXmlHelper, DbReadOnly.Database_Default_ConnectionText),
                GetValue(udtXmlHelper, DbReadOnly.Database_Default_UserName),
                GetValue(udtXmlHelper, DbReadOnly.Database_Default_Password));

            AdoDbCommander.SetDbConnectionInfo(new DbConnectionInfo(GetValue(udtXmlHelper, DbReadOnly.Database_Default_Provider), strConnectionText));

            return new AdoDbCommandService(new AdoDbCommander());
        }

        #endregion

        #region Private

        /// <summary>
        /// Text of the element named by the key under the Configure root of the settings file
        /// </summary>
        private static string GetValue(XmlHelper udtXmlHelper, string strKey)
        {
            return udtXmlHelper.GetInnerTextByPath("/Configure/" + strKey, string.Empty);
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
            /// <summary>
            /// Serves every call with the given commander
            /// </summary>
            public AdoDbCommandService(AdoDbCommander udtAdoDbCommander)
            {
                m_udtAdoDbCommander = udtAdoDbCommander;
            }

            /// <summary>
            /// Does nothing: there is no server session to keep
            /// </summary>
            public void DoNothing()
            {
            }

            /// <summary>
            /// Begins a transaction on the commander
            /// </summary>
            public void BeginTransaction()
            {
                m_udtAdoDbCommander.BeginTransaction();
            }

            /// <summary>
            /// Commits the commander's transaction
            /// </summary>
            public void CommitTransaction()
            {
                m_udtAdoDbCommander.CommitTransaction();
            }

            /// <summary>
            /// Rolls back the commander's transaction
            /// </summary>
            public void RollbackTransaction()
            {
                m_udtAdoDbCommander.RollbackTransaction();
            }

            /// <summary>
            /// Whether the commander has a transaction open
            /// </summary>
            public bool IsInTransaction()
            {
                return m_udtAdoDbCommander.IsInTransaction();
            }

            /// <summary>
            /// Disposes the commander and its connection
            /// </summary>
            public void Dispose()
            {
                m_udtAdoDbCommander.Dispose();
            }

            /// <summary>
            /// Runs a non-query SQL with its parameters
            /// </summary>
            public bool ExecuteNoQuerySQLWithParams(WrappedString udtWrappedString, DbParam[] udtDatabaseParams)
            {
                return m_udtAdoDbCommander.ExecuteNoQuerySQLWithParams(udtWrappedString, udtDatabaseParams);
            }

            /// <summary>
            /// Runs a non-query SQL
            /// </summary>
            public bool ExecuteNoQuerySQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteNoQuerySQL(udtWrappedString);
            }

            /// <summary>
            /// Runs a query and returns its table
            /// </summary>
            public WrappedDataTable ExecuteQuerySQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteQuerySQL(udtWrappedString);
            }

            /// <summary>
            /// Runs several queries and returns their tables
            /// </summary>
            public WrappedDataSet ExecuteMoreQuerySQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteMoreQuerySQL(udtWrappedString);
            }

            /// <summary>
            /// Runs a query and returns its first value
            /// </summary>
            public object ExecuteScalarSQL(WrappedString udtWrappedString)
            {
                return m_udtAdoDbCommander.ExecuteScalarSQL(udtWrappedString);
            }

            /// <summary>
            /// The commander that serves every call
            /// </summary>
            private AdoDbCommander m_udtAdoDbCommander = null;
        }

        #endregion
    }
}
