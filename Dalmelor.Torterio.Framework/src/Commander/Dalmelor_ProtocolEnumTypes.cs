/*
 * Defines the numeric codes for commands and their results. CommandType names each request
 * together with its replies. CommandErrorCode is a short-sized error number grouped by area, while
 * the CEC_ enums and ServerParameterType hold small per-operation reason codes. Every value is
 * written out explicitly, so reordering or inserting members never shifts an existing number, but
 * any new member needs a number not yet used in its enum.
 */
namespace Dalmelor.Torterio.Framework.Commander
{
    // Description: ProtocolEnumTypes

    //  CommandType

    public enum CommandType
    {
        /// <summary>
        /// CommandType values run consecutively from 0x00 at SERVER_READY to 0x67 at
        /// UPLOAD_MAPX_ERROR with no gaps or repeats, so the next free value is 0x68.
        /// </summary>
        SERVER_READY = 0x00000000, //服务器准备好接收命令
        USER_NAME = 0x00000001,   //用户名
        USER_NAME_OK = 0x00000002,  //用户名OK
        USER_NAME_FAIL = 0x00000003, //用户名Fail
        USER_PASSWORD = 0x00000004, //用户密码
        USER_PASSWORD_OK = 0x00000005,    //用户密码OK
        USER_PASSWORD_FAIL = 0x00000006,  //用户密码Fail
        /// <summary>
        /// LOGIN, KEEP_ALIVE, LOGOUT and KICK_OFFLINE each have their _OK and _FAIL replies at the
        /// next two values (LOGIN 0x07, LOGIN_OK 0x08, LOGIN_FAIL 0x09). The upload and download
        /// groups do not follow that layout, so replies must be named rather than computed.
        /// </summary>
        LOGIN = 0x00000007,
        LOGIN_OK = 0x00000008,
        LOGIN_FAIL = 0x00000009,
        KEEP_ALIVE = 0x0000000A,
        KEEP_ALIVE_OK = 0x0000000B,
        KEEP_ALIVE_FAIL = 0x0000000C,
        LOGOUT = 0x0000000D,
        LOGOUT_OK = 0x0000000E,
        LOGOUT_FAIL = 0x0000000F,

        KICK_OFFLINE = 0x00000010,
        KICK_OFFLINE_OK = 0x00000011,
        KICK_OFFLINE_FAIL = 0x00000012,
        
        /////////////////////////////////////FILE///////////////////////////
        // Upload
        UPLOAD_FILE = 0x00000013,    // 上传文件
        UPLOAD_FILE_READY = 0x00000014,   // 正常开始文件传送
        UPLOAD_FILE_EX = 0x00000015,   // 上传文件
        UPLOAD_FILE_READY_EX = 0x00000016,  // 正常开始文件传送
        UPLOAD_FILE_CANCEL = 0x00000017,   // 取消文件传送
        UPLOAD_FILE_SUSPEND = 0x00000018,
        UPLOAD_FILE_RESUME = 0x00000019,
        UPLOAD_FILE_COMPLETE = 0x0000001A,    // 完成文件传送
        UPLOAD_FILE_COMPLETE_OK = 0x0000001B,    // 上传完成
        UPLOAD_FILE_COMPLETE_FAIL = 0x0000001C,   // 上传失败
        UPLOAD_COMMAND_OK = 0x0000001D,
        UPLOAD_COMMAND_FAIL = 0x0000001E,

        // Download
        DOWNLOAD_FILE = 0x0000001F,  // 下载文件
        DOWNLOAD_FILE_READY = 0x00000020,
        DOWNLOAD_FILE_EX = 0x00000021,
        DOWNLOAD_FILE_READY_EX = 0x00000022,
        DOWNLOAD_FILE_CANCEL = 0x00000023,
        DOWNLOAD_FILE_SUSPEND = 0x00000024,
        DOWNLOAD_FILE_RESUME = 0x00000025,
        DOWNLOAD_FILE_NOT_EXIST = 0x00000026,
        DOWNLOAD_FILE_COMPLETE = 0x00000027,   // 完成文件传送
        DOWNLOAD_COMMAND_OK = 0x00000028,
        DOWNLOAD_COMMAND_FAIL = 0x00000029,

        CREATE_FLAG_FILE = 0x0000002A,  //CREATE_FLAG_FILE

        FILE_SIZE = 0x0000002B,  // Size
        DIRECTORY_SIZE = 0x0000002C,  // Size
        REQUEST_A_NEW_FILE_NAME = 0x0000002D,   // 客户端(发送)请求新文件名
        RESPOND_A_NEW_FILE_NAME = 0x0000002E,     // (接收)应答客户端新文件名
        REQUEST_A_NEW_FILE_NAME_FAIL = 0x0000002F,   // 请求新文件名失败
        CREATE_FILE = 0x00000030,    // 创建文件
        CREATE_FILE_OK = 0x00000031,    // 创建文件
        CREATE_FILE_FAIL = 0x00000032,    // 创建文件

        DELETE_FILE = 0x00000033,     // 删除文件
        DELETE_FILE_OK = 0x00000034,     // 删除文件
        DELETE_FILE_FAIL = 0x00000035,    // 删除文件
        CREATE_DIRECTORY = 0x00000036,    // 创建目录
        CREATE_DIRECTORY_OK = 0x00000037,    // 创建目录
        CREATE_DIRECTORY_FAIL = 0x00000038,   // 创建目录

        DELETE_DIRECTORY = 0x00000039,    //删除目录
        DELETE_DIRECTORY_OK = 0x0000003A,    //删除目录
        DELETE_DIRECTORY_FAIL = 0x0000003B,   //删除目录


        ///////////////////////////服务器参数
        //Get Configure File
        GET_SERVER_PARAMETER = 0x0000003C,   //获取服务器参数
        GET_SERVER_PARAMETER_OK = 0x0000003D,    //获取服务器参数
        GET_SERVER_PARAMETER_FAIL = 0x0000003E,   //获取服务器参数

        //Reprocess
        REPROCESS_FILE = 0x0000003F,
        REPROCESS_OK = 0x00000040,
        REPROCESS_FAIL = 0x00000041,

        //通用
        QUIT = 0x00000042,
        OK = 0x00000043,
        ERROR = 0x00000044,
        ARGUMENT_ERROR = 0x00000045,
        /// <summary>
        /// NONE is 0x46, not zero, so a CommandType variable left at its default holds SERVER_READY
        /// (0x00), not NONE.
        /// </summary>
        NONE = 0x00000046,

        //数据库
        DBCOMMAND_QUERY = 0x00000047,
        DBCOMMAND_SCALARQUERY = 0x00000048,
        DBCOMMAND_NOQUERY = 0x00000049,
        DBCOMMAND_QUERYRESULT = 0x0000004A,
        DBCOMMAND_OK = 0x0000004B,
        DBCOMMAND_FAIL = 0x0000004C,
        DBCOMMAND_DISPOSE = 0x0000004D,
        DBCOMMAND_BEGINTRANSACTION = 0x0000004E,
        DBCOMMAND_COMMITTRANSACTION = 0x0000004F,
        DBCOMMAND_ROLLBACKTRANSACTION = 0x00000050,

        //MyCommand
        MYCOMMAND = 0x00000051,
        MYCOMMAND_OK = 0x00000052,
        MYCOMMAND_FAIL = 0x00000053,
        MAPREQUEST = 0x00000054,
        MAPREQUEST_OK = 0x00000055,
        MAPREQUEST_FAIL = 0x00000056,

        //64位升级命令
        UPDATE = 0x00000057,  
        UPDATE_COMPRESS_OK = 0x00000058,  
        UPDATE_COMPRESS_FAIL = 0x00000059,  
        
        //拖图文件传输(新版)
        GET_CELLSITE_FILE = 0x0000005A,
        GET_CELLSITE_FILE_OK = 0x0000005B,
        GET_CELLSITE_FILE_FAIL = 0x0000005C,
        CELLSITE_FILE_READY = 0x0000005D,
        CELLSITE_FILE_TRANSFERING = 0x0000005E,
        CELLSITE_FILE_COMPLETE = 0x0000005F,
        CELLSITE_FILE_TRANSFER_NOT_FOUND = 0x00000060,
        CELLSITE_FILE_TRANSFER_FAIL = 0x00000061,
        CELLSITE_FILE_TRANSFER_PROGRESS = 0x00000062,

        //特殊目录
        SPECIALFOLDER = 0x63,
        SPECIAL_FOLDER = 0x64,

        HANDLE_MAPX_REGISTER = 0x65,
        UPLOAD_MAPX_OK = 0x66,
        UPLOAD_MAPX_ERROR = 0x67,

    }

    // CommandErrorCode

    public enum CommandErrorCode : short
    {
        // General
        None = 0,
        /// <summary>
        /// Codes are grouped by hundreds: general errors from 0, login errors from 101, file errors
        /// from 201, and Unknown at 254, which fits the short type.
        /// </summary>
        Unrecognized = 1,
        ArgumentError = 2,

        // Login
        PasswordError = 101,
        UserNameNotFound = 102,
        UserAlreadyOnline = 103,
        UserLogoutAlready = 104,
        OnlineUserLicenseCountExceed = 105,
        ServerLicenseNotExists = 106,
        ServerLicenseTimeExpired = 107,
        SessionIDNotExists = 108,

        // File
        FileNotExists = 201,
        FileAlreadyAlready = 202,
        DirectoryNotExists = 203,
        DirectoryAlreadyExists = 204,

        // Unknown
        Unknown = 254,
    }

    // CEC_LoginFailCode

    public enum CEC_LoginFailCode
    {
        /// <summary>
        /// Specific reasons count up from 1, while None and Unknown take 0xFF and 0xFE, so a
        /// default-initialized variable holds 0, which names no member. PasswordError is 1 here but
        /// 101 in CommandErrorCode, so converting between the two needs a mapping, not a cast.
        /// </summary>
        None = 0xFF,
        Unknown = 0xFE,
        PasswordError = 1,
        UserNameNotFound = 2,
        UserAlreadyOnline = 3,
        OnlineUserLicenseCountExceed = 4,
        ServerLicenseTimeExpired = 5,
    }
    
    // CEC_LogoutFailCode

    public enum CEC_LogoutFailCode
    {
        None = 0xFF,
        Unknown = 0xFE,
        UserLogoutAlready = 1,
        SessionIDNotExists = 2,
    }

    // CEC_KeepAliveFailCode

    public enum CEC_KeepAliveFailCode
    {
        /// <summary>
        /// The members and values are the same as in CEC_LogoutFailCode, but the two are separate
        /// types, so a value moved between them needs a cast.
        /// </summary>
        None = 0xFF,
        Unknown = 0xFE,
        UserLogoutAlready = 1,
        SessionIDNotExists = 2,
    }

    // CEC_Error

    public enum CEC_Error
    {
        /// <summary>
        /// CommandUnrecognized and CommandParameterError share the numbers 1 and 2 with
        /// Unrecognized and ArgumentError in CommandErrorCode, unlike the login reasons.
        /// </summary>
        None = 0xFF,
        Unknown = 0xFE,
        CommandUnrecognized = 1,
        CommandParameterError = 2,
    }
    

    // ServerParameterType

    public enum ServerParameterType
    {
        None = 0xFF, 
        License = 1,
    }
}
