-- Dalmelor Torterio database (MariaDB): the tables and columns that the SQL of the Framework and of
-- the Report names, and the user and region tables that the user service reads.
-- Run against the database Dalmelor_Torterio; tables that exist already are kept.

CREATE TABLE IF NOT EXISTS T_Version (
    MinClientVersion  VARCHAR(32),
    MaxClientVersion  VARCHAR(32),
    Comments          VARCHAR(255),
    Notes             VARCHAR(255)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_File_Status (
    VerifyCode    VARCHAR(64),
    RegionID      INT,
    FileStatusID  INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS DEF_LogLevel (
    LevelID    INT NOT NULL PRIMARY KEY,
    LevelName  VARCHAR(32)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_ErrorLog (
    LevelID   INT,
    DateTime  DATETIME,
    TypeID    INT,
    Source    VARCHAR(255),
    Message   TEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_User (
    UserID     INT NOT NULL PRIMARY KEY,
    LoginName  VARCHAR(64) NOT NULL UNIQUE,
    UserName   VARCHAR(128),
    Email      VARCHAR(255)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_UserRegion (
    UserID    INT NOT NULL,
    RegionID  INT NOT NULL,
    PRIMARY KEY (UserID, RegionID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_UserRole (
    UserID  INT NOT NULL,
    RoleID  INT NOT NULL,
    PRIMARY KEY (UserID, RoleID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_Location (
    LocationID    INT NOT NULL PRIMARY KEY,
    LocationName  VARCHAR(128)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_Region (
    RegionID    INT NOT NULL PRIMARY KEY,
    LocationID  INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_File_Information (
    FileName  VARCHAR(512),
    RegionID  INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_DriveTest_FileInfo (
    FileID            INT NOT NULL PRIMARY KEY,
    OriginalFileName  VARCHAR(512),
    ImportUserName    VARCHAR(64),
    FileSize          BIGINT,
    RegionID          INT,
    VerifyCode        VARCHAR(64)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_DriveTest_DeviceInfo (
    DeviceID          INT NOT NULL PRIMARY KEY,
    FileID            INT,
    ParseFileName     VARCHAR(512),
    DeviceName        VARCHAR(128),
    IMSINumber        VARCHAR(32),
    BeginTestTime     DATETIME,
    EndTestTime       DATETIME,
    TestTechnologyID  INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS DEF_NeTechnology (
    TechnologyID    INT NOT NULL PRIMARY KEY,
    TechnologyName  VARCHAR(64)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS DEF_TestMode (
    TestModeID    INT NOT NULL PRIMARY KEY,
    TestModeName  VARCHAR(64)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_DriveTest_TestMode (
    TestModeID    INT NOT NULL PRIMARY KEY,
    DeviceID      INT,
    TestModeType  INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS DEF_ServiceOption (
    ServiceOptionID    INT NOT NULL PRIMARY KEY,
    ServiceOptionName  VARCHAR(64)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ServiceOptionName holds the DEF_ServiceOption.ServiceOptionID it is joined with.
CREATE TABLE IF NOT EXISTS T_DriveTest_ServiceOption (
    TestModeID         INT,
    ServiceOptionName  INT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
