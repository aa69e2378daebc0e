/*
 * Looks up e-mail addresses for a list of login names. GetEmailUserInfos builds a quoted,
 * comma-separated name list with CreateLoginNameFilterSql and formats it into the
 * SELECT_Email_FROM_User_BY_LoginName query. It runs the query through a database command service
 * and keeps only rows whose Email is not DBNull and passes MyChecker.CheckEmailAddress. A null or
 * empty input returns an empty list without querying.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using Dalmelor.Torterio.Framework.Email;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Framework.Db;

namespace Dalmelor.Torterio.Report
{
    internal class EmailAddressGetter
    {
        public List<EmailUserInfo> GetEmailUserInfos(IList<string> lstLoginName)
        {
            List<EmailUserInfo> retval = new List<EmailUserInfo>();

            if (lstLoginName == null || lstLoginName.Count == 0)
            {
                return retval;
            }

            using (IDbCommandService theDbCommandService = DbCommandServiceFactory.Create())
            {
                using (DataTable dtUserInfo =
                    (DataTable)theDbCommandService.ExecuteQuerySQL((WrappedString)
                    string.Format(MySql.SELECT_Email_FROM_User_BY_LoginName, CreateLoginNameFilterSql(lstLoginName))))
                {
                    if (dtUserInfo == null)
                    {
                        return retval;
                    }

                    foreach (DataRow dr in dtUserInfo.Rows)
                    {
                        if( !(dr["Email"] is DBNull) && MyChecker.CheckEmailAddress(Convert.ToString( dr["Email"] ) ) )
                        {
                            retval.Add(new EmailUserInfo(Convert.ToString(dr["Email"]), Convert.ToString(dr["LoginName"]), string.Empty));
                        }
                    }
                }
            }

            return retval;
        }

        private string CreateLoginNameFilterSql(IList<string> lstLoginName)
        {
            // Guarded here as well, because Remove(0,1) on an empty builder would throw.
            if (lstLoginName == null || lstLoginName.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder theFilter = new StringBuilder();
            foreach (string strLoginName in lstLoginName)
            {
                // Each name is wrapped in single quotes, embedded quotes are doubled and null
                // becomes ''. For ann and o'neil the loop builds ,'ann','o''neil', and Remove(0,1)
                // then drops the leading comma.
                theFilter.Append(",").Append(string.Format("'{0}'", (strLoginName ?? string.Empty).Replace("'", "''")));
            }

            return theFilter.Remove(0,1).ToString();
        }

    }
}
