/*
 * Runs SQL against a database through an ADO.NET provider factory, using one connection per
 * instance. That connection is opened for each call and closed after it, unless a transaction
 * holds it open. The provider and connection text come from a static DbConnectionInfo: the static
 * constructor sets a default, SetDbConnectionInfo replaces it, and each new instance reads it once
 * in its constructor. Non-query and scalar calls go through BeginCommand and EndCommand, while the
 * two query methods leave opening and closing to the data adapter. Every execute method logs an
 * exception and turns it into false or null instead of throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework.Compress;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Db
{
    public class AdoDbCommander : IDbCommander, IDbCommandService, IDisposable
    {
        /// <summary>
        /// The static connection info is read here, so SetDbConnectionInfo must be called before
        /// construction for an instance to use it; later calls do not change an existing instance.
        /// The connection is only created here, not opened.
        /// </summary>
        public AdoDbCommander()
        {
            m_dbpfProviderFactory = DbProviderFactories.GetFactory(m_udtDbConnectionInfo.Provider);
            m_dbcnnServerConnection = m_dbpfProviderFactory.CreateConnection();
            m_dbcnnServerConnection.ConnectionString = m_udtDbConnectionInfo.ConnectionText;
        }

        public void Renew(int intMinutes)
        {
        }

        /// <summary>
        /// Calling this static method runs the static constructor first, so the value passed here
        /// overwrites the default and is not overwritten by it.
        /// </summary>
        public static void SetDbConnectionInfo(DbConnectionInfo udtDbConnectionInfo)
        {
            m_udtDbConnectionInfo = udtDbConnectionInfo;
        }

        #region IDbCommander Members

        public void BeginTransaction()
        {
            // OpenConnection runs while m_dbtTransaction is still null, so the connection really
            // opens. Once the transaction is set, the per-call open and close steps leave the
            // connection alone until commit or rollback.
            OpenConnection();
            m_dbtTransaction = m_dbcnnServerConnection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            if (m_dbtTransaction != null)
            {
                m_dbtTransaction.Commit();
                m_dbtTransaction.Dispose();
                // The field must be null before CloseConnection, because CloseConnection keeps the
                // connection open while a transaction is recorded.
                m_dbtTransaction = null;

                CloseConnection();
            }
        }

        public void RollbackTransaction()
        {
            if (m_dbtTransaction != null)
            {
                m_dbtTransaction.Rollback();
                m_dbtTransaction.Dispose();
                m_dbtTransaction = null;

                CloseConnection();
            }
        }

        public bool IsInTransaction()
        {
            return (null != m_dbtTransaction);
        }
        
        public bool ExecuteNoQuerySQL(WrappedString udtNoQuerySQL)
        {
            // Null or empty SQL counts as success without touching the database. The scalar and
            // query methods return null in the same case.
            if (null == udtNoQuerySQL || string.IsNullOrEmpty(udtNoQuerySQL.Value))
            {
                return true;
            }

            try
            {
                // The using disposes the command before the finally block runs EndCommand, which
                // closes the connection unless a transaction is open.
                using (DbCommand dbcomm = BeginCommand())
                {
                    dbcomm.CommandText = udtNoQuerySQL.Value;
                    dbcomm.ExecuteNonQuery();
                }

                return true;
            }
            catch(Exception error)
            {
                LogConsole.WriteError(string.Format("Access Database Error:{0}", error.Message));
                return false;
            }
            finally
            {
                EndCommand();
            }
        }

        public bool ExecuteNoQuerySQLWithParams(WrappedString udtNoQuerySql, IList<DbParam> lstDatabaseParam)
        {
            if (null == udtNoQuerySql || string.IsNullOrEmpty(udtNoQuerySql.Value))
            {
                return true;
            } 
            
            try
            {
                using (DbCommand dbcomm = BeginCommand())
                {
                    dbcomm.CommandText = udtNoQuerySql.Value;

                    // Each DbParam is copied into a provider parameter by name, type and value. A
                    // null list throws here, inside the try, so it is logged and the method
                    // returns false.
                    foreach (DbParam dbparmOne in lstDatabaseParam)
                    {
                        DbParameter dbparm = dbcomm.CreateParameter();

                        dbparm.ParameterName = dbparmOne.ParameterName;
                        dbparm.DbType = dbparmOne.DbType;
                        dbparm.Value = dbparmOne.Value;
                        dbcomm.Parameters.Add(dbparm);
                    }

                    dbcomm.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Access Database Error:{0}", error.Message));
                return false;
            }
            finally
            {
                EndCommand();
            }
        }

        public object ExecuteScalarSQL(WrappedString udtScalarSQL)
        {
            if (null == udtScalarSQL || string.IsNullOrEmpty(udtScalarSQL.Value))
            {
                return null;
            }

            try
            {
                using (DbCommand dbcomm = BeginCommand())
                {
                    dbcomm.CommandText = udtScalarSQL.Value;

                    // Returning inside the using and the try still disposes the command and then
                    // runs EndCommand, and the result is read before the connection closes. Null
                    // is also returned for empty SQL and for errors, so a caller cannot tell those
                    // cases from an empty result.
                    return dbcomm.ExecuteScalar();
                }
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Access Database Error:{0}", error.Message));
                return null;
            }
            finally
            {
                EndCommand();
            }
        }

        public WrappedDataTable ExecuteQuerySQL(WrappedString udtOneTableSQL)
        {
            if (null == udtOneTableSQL || string.IsNullOrEmpty(udtOneTableSQL.Value))
            {
                return null;
            }

            try
            {
                DataTable dtbData = new DataTable("QueryData");

                // BeginCommand is not used here. The command is bound to the shared connection and
                // the current transaction, and DbDataAdapter.Fill opens a closed connection itself
                // and closes it again afterwards, so no finally block is needed.
                using (DbCommand dbcomm = m_dbpfProviderFactory.CreateCommand())
                {
                    dbcomm.Connection = m_dbcnnServerConnection;
                    dbcomm.CommandText = udtOneTableSQL.Value;
                    dbcomm.Transaction = m_dbtTransaction;

                    using (DbDataAdapter dbdadapter = m_dbpfProviderFactory.CreateDataAdapter())
                    {
                        dbdadapter.SelectCommand = dbcomm;
                        dbdadapter.Fill(dtbData);
                    }
                }

                return new WrappedDataTable(dtbData);
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Access Database Error:{0}", error.Message));
                return null;
            }
        }

        public WrappedDataSet ExecuteMoreQuerySQL(WrappedString udtMoreQuerySql)
        {
            if (null == udtMoreQuerySql || string.IsNullOrEmpty(udtMoreQuerySql.Value))
            {
                return null;
            }
             
            try
            {
                DataSet dset = new DataSet();

                using (DbCommand dbcomm = m_dbpfProviderFactory.CreateCommand())
                {
                    using (DbDataAdapter dbdadapter = m_dbpfProviderFactory.CreateDataAdapter())
                    {
                        dbcomm.Connection = m_dbcnnServerConnection;
                        dbcomm.CommandText = udtMoreQuerySql.Value;
                        dbcomm.Transaction = m_dbtTransaction;
                        dbdadapter.SelectCommand = dbcomm;
                        // Fill adds one table to the set for each result set the SQL returns; two
                        // SELECT statements, for example, give two tables.
                        dbdadapter.Fill(dset);
                    }
                }

                return new WrappedDataSet(dset);
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Access Database Error:{0}", error.Message));
                return null;
            }
        }

        #endregion

        #region IDbCommandService Members

        /// <summary>
        /// Does nothing: the commander keeps no server session alive.
        /// </summary>
        public void DoNothing()
        {
        }

        /// <summary>
        /// Runs a non-query SQL with the parameters of the service's array form.
        /// </summary>
        public bool ExecuteNoQuerySQLWithParams(WrappedString udtNoQuerySql, DbParam[] udtDatabaseParams)
        {
            // An array implements IList<DbParam>, so the cast passes the same array to the list
            // overload without copying it.
            return ExecuteNoQuerySQLWithParams(udtNoQuerySql, (IList<DbParam>)udtDatabaseParams);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Errors while disposing are logged, not thrown, because this method also runs from
            // the finalizer.
            try
            {
                if (null != m_dbcnnServerConnection)
                {
                    if (ConnectionState.Closed == m_dbcnnServerConnection.State)
                    {
                        m_dbcnnServerConnection.Close();
                    }
                    m_dbcnnServerConnection.Dispose();
                }
            }
            catch (Exception error)
            {
                LogConsole.WriteError(string.Format("Dispose Ado Error:{0}", error.Message));
            }
        }

        ~AdoDbCommander()
        {
            Dispose();
        }

        #endregion

        #region private

        /// <summary>
        /// Binds the command to the shared connection and to the current transaction (null outside
        /// one) before opening, so commands issued inside a transaction join it. The caller owns
        /// the returned command and must pair this call with EndCommand.
        /// </summary>
        private DbCommand BeginCommand()
        {
            DbCommand dbcComm = m_dbpfProviderFactory.CreateCommand();

            dbcComm.Connection = m_dbcnnServerConnection;
            dbcComm.Transaction = m_dbtTransaction;

            OpenConnection();

            return dbcComm;
        }

        private void EndCommand()
        {
            CloseConnection();
        }

        private void OpenConnection()
        {
            //如果不是事务模式，则打开一次连接。
            //如果是事务的，已经打开了一次。
            if (null == m_dbtTransaction)
            {
                // The state check makes the call harmless when the connection is already open.
                if (ConnectionState.Open != m_dbcnnServerConnection.State)
                {
                    m_dbcnnServerConnection.Open();
                }
            }
        }

        private void CloseConnection()
        {
            //如果不是事务模式，则关闭一次连接
            //如果是事务的，交给CommitTransaction或者RollbackTransaction。
            if (null == m_dbtTransaction)
            {
                // A connection that is already closed is skipped, for example when the open in
                // BeginCommand failed.
                if (ConnectionState.Closed != m_dbcnnServerConnection.State)
                {
                    m_dbcnnServerConnection.Close();
                }
            }
        }

        /// <summary>
        /// Non-null only between BeginTransaction and CommitTransaction or RollbackTransaction.
        /// OpenConnection and CloseConnection check it to decide whether the per-call open and
        /// close apply.
        /// </summary>
        private DbTransaction m_dbtTransaction = null;
        private DbProviderFactory m_dbpfProviderFactory = null;
        private DbConnection m_dbcnnServerConnection = null;

        /// <summary>
        /// Shared by all instances; each constructor reads it once.
        /// </summary>
        static DbConnectionInfo m_udtDbConnectionInfo = null;

        /// <summary>
        /// Sets the default connection info used when SetDbConnectionInfo is never called. Because
        /// the static constructor runs before the type is first used, this default is in place
        /// before any instance or static call.
        /// </summary>
        static AdoDbCommander()
        {
            m_udtDbConnectionInfo = new DbConnectionInfo(string.Format("Server={0};database=Dalmelor_Torterio;PersistSecurityInfo=false;User={1};Password={2}", "127.0.0.1", "Dalmelor_Torterio", "<db-password>"));
        }

        #endregion
    }
}
