using System;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    internal static class MySql
    {
        #region 数据可读性检查 
        /// <summary>
        /// 判断用户对要生成的报表文件是否有访问的权限
        /// </summary>
        public static string Check_User_Report_Right = "SELECT count(1) FROM T_User WHERE " +
                                                        " EXISTS " +
                                                        "(SELECT DISTINCT T_User.LoginName FROM T_User,T_UserRegion " +
                                                         " WHERE T_User.LoginName = '{0}' " +
                                                         "AND T_User.UserID = T_UserRegion.UserID " +
                                                         " AND RegionID IN " +
                                                             " (SELECT DISTINCT T_File_Information.RegionID FROM T_File_Information WHERE FileName = '{1}')) " +
                                                        " OR EXISTS " +     //判读用户是否有SA权限
                                                         "(SELECT T_User.LoginName FROM T_User,T_UserRole " +
                                                         "WHERE T_User.LoginName = '{0}' " +
                                                         "AND T_User.UserID = T_UserRole.UserID " +
                                                         "AND T_UserRole.RoleID = 1 ) ";
        #endregion

        #region 数据查询

        /// <summary>
        /// 获取DriveTest文件信息，根据DEVICEID
        /// </summary>
        public static String SELECT_All_From_T_DriveTest = "SELECT A.*, B.* FROM(SELECT T_User.UserName,T_DriveTest_DeviceInfo.BeginTestTime,T_DriveTest_DeviceInfo.EndTestTime,T_DriveTest_DeviceInfo.IMSINumber,T_DriveTest_FileInfo.OriginalFileName,T_DriveTest_DeviceInfo.ParseFileName, "
                                                      +" T_DriveTest_FileInfo.ImportUserName,DEF_ServiceOption.ServiceOptionName,T_DriveTest_DeviceInfo.TestTechnologyID,T_DriveTest_DeviceInfo.DeviceName,DEF_NeTechnology.TechnologyName,T_DriveTest_FileInfo.FileSize,DEF_TestMode.TestModeName " 
                                                      +" FROM T_User,T_DriveTest_DeviceInfo,T_DriveTest_FileInfo ,DEF_TestMode,T_DriveTest_TestMode,DEF_NeTechnology,T_DriveTest_ServiceOption,DEF_ServiceOption "
                                                      +" WHERE T_DriveTest_DeviceInfo.FileID     = T_DriveTest_FileInfo.FileID "
                                                      +" AND T_DriveTest_DeviceInfo.DeviceID   = T_DriveTest_TestMode.DeviceID "
                                                      +" AND T_DriveTest_TestMode.TestModeType = DEF_TestMode.TestModeID "
                                                      +" AND T_DriveTest_DeviceInfo.TestTechnologyID = DEF_NeTechnology.TechnologyID "
                                                      +" AND T_DriveTest_ServiceOption.TestModeID = T_DriveTest_TestMode.TestModeID "
                                                      +" AND T_DriveTest_ServiceOption.ServiceOptionName = DEF_ServiceOption.ServiceOptionID "
                                                      +" AND T_DriveTest_FileInfo.ImportUserName = T_User.LoginName "
                                                      +" AND T_DriveTest_DeviceInfo.DeviceID   = {0} "
                                                      +")A, (SELECT T_Location.LocationName "
                                                      +" FROM T_DriveTest_DeviceInfo,T_DriveTest_FileInfo,T_Region, T_Location "
                                                      +" WHERE T_DriveTest_DeviceInfo.FileID = T_DriveTest_FileInfo.FileID "
                                                      +" AND T_DriveTest_FileInfo.RegionID = T_Region.RegionID "
                                                      +" AND T_Location.LocationID = T_Region.LocationID "
                                                      +" AND T_DriveTest_DeviceInfo.DeviceID = {0}) B "; 

        /// <summary>
        /// 依据文件名获取DEVICEID
        /// </summary>
        public static String SELECT_DeviceID_FROM_T_DriveTest_DeviceInfo = "SELECT DeviceID FROM T_DriveTest_DeviceInfo WHERE ParseFileName = '{0}'";

        /// <summary>
        /// 依据文件名获取DEVICEID
        /// </summary>
        public static String SELECT_DeviceID_FROM_DriveTestDeviceInfo    = "SELECT DeviceID FROM T_DriveTest_DeviceInfo WHERE ParseFileName In ({0});";

        /// <summary>
        /// 依据文件名称获取区域ID
        /// </summary>
        public static String SELECT_RegionID_FROM_T_DriveTest_DeviceInfo = "SELECT T_DriveTest_FileInfo.RegionID FROM T_DriveTest_DeviceInfo,T_DriveTest_FileInfo WHERE T_DriveTest_DeviceInfo.ParseFileName = '{0}' "
                                                                            + " AND T_DriveTest_DeviceInfo.FileID = T_DriveTest_FileInfo.FileID";

        /// <summary>
        /// 模板过滤字符串
        /// </summary>
        public static String Filter_Attribute_NotNull = "[{0}] IS NOT NULL";

         #endregion

        #region 邮箱信息
        /// <summary>
        /// 依据用户名称读取用户邮箱账户
        /// </summary>
         public static readonly String SELECT_Email_FROM_User_BY_LoginName = "SELECT Email, LoginName FROM T_User WHERE LoginName in ({0});";
        #endregion
    }
}
