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
        private const string Insert_ErrorLog = "INSERT INTO T_ErrorLog(LevelID, DateTime, TypeID, Source, Message) VALUES (@LevelID, @DateTime, @TypeID, @Source, @Message)";

        private static AdoDbCommander NewCommander()
        {
            AdoDbCommander.SetDbConnectionInfo(new DbConnectionInfo("MySqlConnector",
                "Server=127.0.0.1;database=Dalmelor_Torterio;PersistSecurityInfo=false;User=torterio;Password=torterio"));
            return new AdoDbCommander();
        }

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

        [Fact]
        public void CommanderWritesRowsAndReadsThemBack()
        {
            string strSource = "F5-" + Guid.NewGuid().ToString("N");
            DateTime dtmTime = new DateTime(2024, 5, 6, 7, 8, 9);
            using (AdoDbCommander udtCommander = NewCommander())
            {
                Assert.True(udtCommander.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow(strSource, 11, dtmTime, "first 'quoted' 测试")));
                Assert.True(udtCommander.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow(strSource, 12, dtmTime.AddHours(1), "second")));

                DataTable dtbRows = udtCommander.ExecuteQuerySQL("SELECT TypeID, DateTime, Message FROM T_ErrorLog WHERE Source = '" + strSource + "' ORDER BY TypeID");
                Assert.Equal(2, dtbRows.Rows.Count);
                Assert.Equal(11, Convert.ToInt32(dtbRows.Rows[0]["TypeID"]));
                Assert.Equal(dtmTime, Convert.ToDateTime(dtbRows.Rows[0]["DateTime"]));
                Assert.Equal("first 'quoted' 测试", dtbRows.Rows[0]["Message"]);

                Assert.Equal(23L, Convert.ToInt64(udtCommander.ExecuteScalarSQL("SELECT SUM(TypeID) FROM T_ErrorLog WHERE Source = '" + strSource + "'")));

                DataSet dsetRows = udtCommander.ExecuteMoreQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = '" + strSource + "' AND TypeID = 12; SELECT COUNT(*) FROM T_ErrorLog WHERE Source = '" + strSource + "'");
                Assert.Equal(2, dsetRows.Tables.Count);
                Assert.Equal("second", dsetRows.Tables[0].Rows[0]["Message"]);
                Assert.Equal(2L, Convert.ToInt64(dsetRows.Tables[1].Rows[0][0]));

                Assert.True(udtCommander.ExecuteNoQuerySQLWithParams("DELETE FROM T_ErrorLog WHERE Source = @Source", new DbParam[] { new DbParam("@Source", DbType.String, strSource) }));
                Assert.Equal(0L, Convert.ToInt64(udtCommander.ExecuteScalarSQL("SELECT COUNT(*) FROM T_ErrorLog WHERE Source = '" + strSource + "'")));
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNothing()
        {
            string strSource = "F5-" + Guid.NewGuid().ToString("N");
            using (AdoDbCommander udtCommander = NewCommander())
            {
                udtCommander.BeginTransaction();
                Assert.True(udtCommander.IsInTransaction());
                Assert.True(udtCommander.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow(strSource, 21, DateTime.Today, "in transaction")));

                // Every kind of command runs inside the open transaction and sees its row.
                Assert.Equal(1, ((DataTable)udtCommander.ExecuteQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = '" + strSource + "'")).Rows.Count);
                DataSet dsetRows = udtCommander.ExecuteMoreQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = '" + strSource + "'; SELECT 1");
                Assert.NotNull(dsetRows);
                Assert.Equal(1, dsetRows.Tables[0].Rows.Count);

                udtCommander.RollbackTransaction();
                Assert.False(udtCommander.IsInTransaction());
                Assert.Equal(0L, Convert.ToInt64(udtCommander.ExecuteScalarSQL("SELECT COUNT(*) FROM T_ErrorLog WHERE Source = '" + strSource + "'")));
            }
        }

        [Fact]
        public void FactoryServiceRunsCommandsFromTheSettingsFile()
        {
            string strSource = "F5-" + Guid.NewGuid().ToString("N");
            using (IDbCommandService udtService = DbCommandServiceFactory.Create())
            {
                udtService.BeginTransaction();
                Assert.True(udtService.ExecuteNoQuerySQLWithParams(Insert_ErrorLog, NewRow(strSource, 31, DateTime.Today, "through the service")));
                udtService.CommitTransaction();

                DataTable dtbRows = udtService.ExecuteQuerySQL("SELECT Message FROM T_ErrorLog WHERE Source = '" + strSource + "'");
                Assert.Equal("through the service", dtbRows.Rows[0]["Message"]);
                DataSet dsetRows = udtService.ExecuteMoreQuerySQL("SELECT TypeID FROM T_ErrorLog WHERE Source = '" + strSource + "'; SELECT 2");
                Assert.Equal(31, Convert.ToInt32(dsetRows.Tables[0].Rows[0][0]));

                Assert.True(udtService.ExecuteNoQuerySQLWithParams("DELETE FROM T_ErrorLog WHERE Source = @Source", new DbParam[] { new DbParam("@Source", DbType.String, strSource) }));
                Assert.Equal(0L, Convert.ToInt64(udtService.ExecuteScalarSQL("SELECT COUNT(*) FROM T_ErrorLog WHERE Source = '" + strSource + "'")));
            }
        }
    }
}
