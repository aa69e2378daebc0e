/*
 * Checks whether a login may access a given report file. It runs a scalar SQL query through the
 * database command service and treats any nonzero result as permission.
 */
using System;

using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// ExportReport功能对邮件的预订报表的权限验证
    /// </summary>
    class EmailRightVerify
    {
        /// <summary>
        /// 验证是否具有对指定文件的权限
        /// </summary>
        /// <param name="strLoginName">用户登录名</param>
        /// <param name="strFileAssignedName">指定的文件完整路径</param>
        /// <returns>具有返回true,不具有返回false</returns>
        public static bool Verify(string strLoginName, string strFileAssignedName)
        {
            object objResult = null;

            using (IDbCommandService udtIDbCommandService = DbCommandServiceFactory.Create())
            {
                // Both values have each single quote doubled before they are formatted into the
                // query template. The service is disposed before the result is inspected.
                objResult = udtIDbCommandService.ExecuteScalarSQL(String.Format(MySql.Check_User_Report_Right, EscapeSqlLiteral(strLoginName), EscapeSqlLiteral(strFileAssignedName)));
            }

            // A DBNull or a zero result means no right. A null scalar also converts to 0 and
            // likewise gives false.
            if ((objResult is System.DBNull) || (0 == Convert.ToInt32(objResult)))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private static string EscapeSqlLiteral(string strValue)
        {
            if (strValue == null)
            {
                return null;
            }

            // For example, a'b becomes a''b.
            return strValue.Replace("'", "''");
        }
    }
}
