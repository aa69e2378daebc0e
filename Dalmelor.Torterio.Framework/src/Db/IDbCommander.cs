/*
 * In-process counterpart of the remote database command service, with the same transaction and SQL
 * operations. Parameters come as an IList rather than an array, and it adds Renew, which takes a
 * minute count.
 */
using System;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Framework.Db
{
    /// <summary>
    /// 数据访问接口
    /// </summary>
    public interface IDbCommander : IDisposable
    {
        void Renew(int intMinutes);

        void BeginTransaction();

        void CommitTransaction();

        void RollbackTransaction();

        bool IsInTransaction();

        bool ExecuteNoQuerySQLWithParams(
            WrappedString udtWrappedString, 
            IList<DbParam> lstDatabaseParam);

        bool ExecuteNoQuerySQL(WrappedString udtWrappedString);

        WrappedDataTable ExecuteQuerySQL(WrappedString udtWrappedString);

        WrappedDataSet ExecuteMoreQuerySQL(WrappedString udtWrappedString);

        object ExecuteScalarSQL(WrappedString udtWrappedString);
    }
}
