/*
 * Runs insert, query, scalar and transaction calls against the T_ErrorLog table, first through the
 * service from DbCommandServiceFactory and then through an AdoDbCommander directly. Each test
 * works only on rows with its own Source value and deletes them first, so rows left by an earlier
 * failed run do not change the counts.
 */
using System;
using System.Data;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// F5: AdoDbCommander and DbCommandServiceFactory against the project's MariaDB database.
    /// </summary>
    public class DatabaseTests
    {
        /// <summary>
        /// The parameter names here must match the ones NewRow builds.
        /// </summary>
        private const string Insert_ErrorLog = "INSERT INTO T_ErrorLog(LevelID, DateTime, TypeID, Source, Message) VALUES (@LevelID, @DateTime, @TypeID, @Source, @Message)";
        private const string Delete_ErrorLog = "DELETE FROM T_ErrorLog WHERE Source = @Source";

        /// <summary>
        /// Builds the five insert parameters in placeholder order. LevelID is always 2, and TypeID
        /// lets a test order and sum its rows.
        /// </summary>
        private static DbParam[] NewRow(string strSource, int intTypeID, DateTime dtmTime, string strMessage)
        {
            return new DbParam[]
            {
                new DbParam("@LevelID", DbType.Int32, 2),
                new DbParam("@DateTime", DbType.DateTime, dtmTime),
                new DbParam("@TypeID", DbType.Int32, intTypeID),
                new DbParam("@Source", DbType.String, strSource),
                new DbParam("@Message", DbType.String, strMessage)
            };
        }

        private static DbParam[] SourceParam(string strSource)
        {
            return new DbParam[] { new DbParam("@Source", DbType.String, strSource) };
        }

        [Fact]
        public void FactoryServiceRunsCommandsFromTheSettingsFile()
        {
            DateTime dtmTime = new DateTime(2024, 5, 6, 7, 8, 9);
            using (IDbCommandService udtService = DbCommandServiceFactory.Create())
            {
                // Clears rows from an earlier run. The delete is expected to return true even when
                // no row matches.
                Assert.True(udtService.ExecuteNoQuerySQLWithParams(Delete_ErrorLog, SourceParam("F5-Factory")));
                udtService.BeginTransaction();
                // The message holds quotes and non-ASCII text, to check that parameters carry it
                // into the table unchanged.
                Assert.True(udtService.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow("F5-Factory", 31, dtmTime, "first 'quoted' 测试")));
                Assert.True(udtService.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow("F5-Factory", 32, dtmTime, "second")));
                udtService.CommitTransaction();

                // ORDER BY TypeID puts the row with 31 first, so row 0 is the quoted message.
                DataTable dtbRows = udtService.ExecuteQuerySQL("SELECT DateTime, Message FROM T_ErrorLog WHERE Source = 'F5-Factory' ORDER BY TypeID");
                Assert.Equal(2, dtbRows.Rows.Count);
                Assert.Equal(dtmTime, Convert.ToDateTime(dtbRows.Rows[0]["DateTime"]));
                Assert.Equal("first 'quoted' 测试", dtbRows.Rows[0]["Message"]);
                // Two statements give two tables: the message of TypeID 32, then the sum 31 + 32 =
                // 63. The sum is read through Convert.ToInt64 because its column type is left to
                // the database.
                DataSet dsetRows = udtService.ExecuteMoreQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = 'F5-Factory' AND TypeID = 32; SELECT SUM(TypeID) FROM T_ErrorLog WHERE Source = 'F5-Factory'");
                Assert.Equal("second", dsetRows.Tables[0].Rows[0]["Message"]);
                Assert.Equal(63L, Convert.ToInt64(dsetRows.Tables[1].Rows[0][0]));

                Assert.True(udtService.ExecuteNoQuerySQLWithParams(Delete_ErrorLog, SourceParam("F5-Factory")));
                Assert.Equal(0L, Convert.ToInt64(udtService.ExecuteScalarSQL("SELECT COUNT(*) FROM T_ErrorLog WHERE Source = 'F5-Factory'")));
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNothing()
        {
            // The factory sets the connection of every AdoDbCommander from the settings file.
            DbCommandServiceFactory.Create().Dispose();
            using (AdoDbCommander udtCommander = new AdoDbCommander())
            {
                Assert.True(udtCommander.ExecuteNoQuerySQLWithParams(Delete_ErrorLog, SourceParam("F5-Rollback")));
                // After BeginTransaction the insert stays in the open transaction until it is
                // rolled back.
                udtCommander.BeginTransaction();
                Assert.True(udtCommander.IsInTransaction());
                Assert.True(udtCommander.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow("F5-Rollback", 21, DateTime.Today, "in transaction")));

                // Every kind of command runs inside the open transaction and sees its row.
                Assert.Equal(1, ((DataTable)udtCommander.ExecuteQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = 'F5-Rollback'")).Rows.Count);
                DataSet dsetRows = udtCommander.ExecuteMoreQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = 'F5-Rollback'; SELECT 1");
                Assert.NotNull(dsetRows);
                Assert.Equal(1, dsetRows.Tables[0].Rows.Count);

                // After the rollback the commander is out of the transaction and the inserted row
                // is gone, so the count is 0.
                udtCommander.RollbackTransaction();
                Assert.False(udtCommander.IsInTransaction());
                Assert.Equal(0L, Convert.ToInt64(udtCommander.ExecuteScalarSQL("SELECT COUNT(*) FROM T_ErrorLog WHERE Source = 'F5-Rollback'")));
            }
        }
    }
}
