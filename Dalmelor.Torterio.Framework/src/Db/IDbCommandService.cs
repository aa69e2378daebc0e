/*
 * WCF contract for running SQL on a server: transaction control plus non-query, single-table,
 * multi-table and scalar commands, with the SQL and results carried in wrapper types. SessionMode
 * is Required, so each proxy gets one server session, which lets a transaction begun in one call
 * carry over to later calls.
 */
using System;
using System.ServiceModel;

namespace Dalmelor.Torterio.Framework.Db
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IDbCommandService : IDisposable
    {
        [OperationContract]
        void DoNothing();

        [OperationContract]
        void BeginTransaction();

        [OperationContract]
        void CommitTransaction();

        [OperationContract]
        void RollbackTransaction();

        [OperationContract]
        bool IsInTransaction();

        [OperationContract]
        void Dispose();

        [OperationContract]
        bool ExecuteNoQuerySQLWithParams(
            WrappedString udtWrappedString, 
            DbParam[] udtDatabaseParams);

        [OperationContract]
        bool ExecuteNoQuerySQL(WrappedString udtWrappedString);

        [OperationContract]
        WrappedDataTable ExecuteQuerySQL(
            WrappedString udtWrappedString);

        [OperationContract]
        WrappedDataSet ExecuteMoreQuerySQL(WrappedString udtWrappedString);

        /// <summary>
        /// The scalar result is typed as object, so DBNull is registered here to let WCF serialize
        /// a database null as the result.
        /// </summary>
        [OperationContract]
        [ServiceKnownType(typeof(System.DBNull))]
        object ExecuteScalarSQL(WrappedString udtWrappedString);
    }
}
