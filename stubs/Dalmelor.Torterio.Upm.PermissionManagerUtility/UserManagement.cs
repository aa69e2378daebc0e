// Stand-in for the host's user service: users, their regions and attributes, read from the
// project's database tables T_User and T_UserRegion (not the host's code).
using System;
using System.Collections.Generic;
using System.Data;

using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;

namespace Dalmelor.Torterio.Upm.PermissionManagerUtility
{
    /// <summary>
    /// User management. A user is identified by the login name (T_User.LoginName) and then by its
    /// ID (T_User.UserID). The query service takes no parameters for queries, so the SQL names no
    /// value: rows are read whole and matched here.
    /// </summary>
    public class UserManagement
    {
        #region SQL
        private const string SELECT_User = "SELECT * FROM T_User";
        private const string SELECT_UserRegion = "SELECT UserID, RegionID FROM T_UserRegion";
        #endregion

        #region 公共方法
        /// <summary>
        /// 根据登录名取得用户ID
        /// </summary>
        /// <param name="strLoginName">登录名</param>
        /// <returns>用户ID，没有该用户时为-1</returns>
        public int GetUserID(string strLoginName)
        {
            DataRow dtrUser = FindRow(SELECT_User, "LoginName", strLoginName);
            return (null == dtrUser) ? -1 : Convert.ToInt32(dtrUser["UserID"]);
        }

        /// <summary>
        /// 取得用户所属的区域ID，加入列表
        /// </summary>
        /// <param name="intUserID">用户ID</param>
        /// <param name="lstRegionID">区域ID列表</param>
        public void GetUserRegion(int intUserID, ref List<int> lstRegionID)
        {
            foreach (DataRow dtrRow in Query(SELECT_UserRegion).Rows)
            {
                if (Convert.ToInt32(dtrRow["UserID"]) == intUserID)
                {
                    lstRegionID.Add(Convert.ToInt32(dtrRow["RegionID"]));
                }
            }
        }

        /// <summary>
        /// 取得用户的属性值(T_User中同名的列)
        /// </summary>
        /// <param name="intUserID">用户ID</param>
        /// <param name="strAttributeName">属性名，如"Email"</param>
        /// <param name="objValue">属性值，没有该用户时为null</param>
        /// <returns>找到该用户返回true</returns>
        public bool GetUserAttributeValue(int intUserID, string strAttributeName, out object objValue)
        {
            DataRow dtrUser = FindRow(SELECT_User, "UserID", intUserID);
            objValue = (null == dtrUser) ? null : dtrUser[strAttributeName];
            return null != dtrUser;
        }
        #endregion

        #region 私有方法
        private DataTable Query(string strSql)
        {
            using (IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
            {
                DataTable dtbResult = udtDbCommandService.ExecuteQuerySQL(strSql);
                return dtbResult ?? new DataTable();
            }
        }

        private DataRow FindRow(string strSql, string strColumnName, object objValue)
        {
            foreach (DataRow dtrRow in Query(strSql).Rows)
            {
                // Case-insensitive, as the database's default collation compares LoginName
                if (string.Equals(Convert.ToString(dtrRow[strColumnName]), Convert.ToString(objValue), StringComparison.OrdinalIgnoreCase))
                {
                    return dtrRow;
                }
            }
            return null;
        }
        #endregion
    }
}
