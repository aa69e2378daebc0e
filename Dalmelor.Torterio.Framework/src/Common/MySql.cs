/*
 * Holds SQL text templates to be filled with string.Format: a version lookup, two counts of files
 * by verify code and region, and an error-log insert.
 */
using System;

namespace Dalmelor.Torterio.Framework.Common
{
    /// <summary>
    /// Insert_ErrorLog fills its placeholders out of order, and {1} picks LevelID by name from
    /// DEF_LogLevel, so an unknown level name inserts no row.
    /// </summary>
    static class MySql
    {
        // 查询服务器端的版本信息
        public static string SELECT_All_FROM_Version = "SELECT MinClientVersion, MaxClientVersion, Comments, Notes FROM T_Version;";

        // 查询文件出库数量，传入参数：VerifyCode、RegionID
        public static string SELECT_FileCount_From_T_File_Status = "SELECT COUNT(*) FROM T_File_Status WHERE VerifyCode = '{0}' and RegionID = {1} and FileStatusID < 1000;";

        // 查询T_DriveTest_FileInfo文件出库数量，传入参数：VerifyCode、RegionID
        public static string SELECT_FileCount_From_T_DriveTest_FileInfo = "SELECT COUNT(*) FROM T_DriveTest_FileInfo WHERE VerifyCode = '{0}'and RegionID = {1};";

        // 日志错误信息，传入参数：1、DateTime、2、LevelName（DEF_LogLevel）、3、TypeID、4、Source、5、Message
        public static string Insert_ErrorLog = "INSERT INTO T_ErrorLog(LevelID, DateTime, TypeID, Source, Message) Select LevelID,'{0}', {2}, '{3}','{4}' FROM DEF_LogLevel WHERE LevelName = '{1}'";
    }
}
