/*
 * Builds fixed folder and file paths under Application.StartupPath, the executable's directory.
 * Each field is computed once when the class is first used, and nothing here creates the folders
 * or checks that they exist. Several fields hold the same path: System_Files_Path and
 * m_strSystemFilesPath are equal, and Cache_Path, m_strMapFilePath, m_strDriveTestFilePath and
 * m_strCacheFilePath all point to the Cache folder. m_strTemporaryFilesPath ends with a backslash
 * but Temporary_Files_Path does not, so appending a file name must match the field used. Paths are
 * joined with backslashes.
 */
using System.Windows.Forms;

namespace Dalmelor.Torterio.Framework.Common
{
    //PathReadonly
    public static class PathReadonly
    {
        #region 预定义特殊目录

        /// <summary>
        /// 系统目录(System Files)
        /// </summary>
        public static readonly string System_Files_Path = Application.StartupPath + "\\System Files";

        /// <summary>
        /// 拖图临时目录(Cache)
        /// </summary>
        public static readonly string Cache_Path = Application.StartupPath + "\\Cache";

        /// <summary>
        /// 临时文件目录(Temporary Files)
        /// </summary>
        public static readonly string Temporary_Files_Path = Application.StartupPath + "\\Temporary Files";

        /// <summary>
        /// 应用程序所在目录(PATH)
        /// </summary>
        public static readonly string Application_Path = Application.StartupPath;

        /// <summary>
        /// System Files
        /// </summary>
        public readonly static string m_strSystemFilesPath = Application.StartupPath + @"\System Files";

        /// <summary>
        /// Configure
        /// </summary>
        public readonly static string m_strConfigurePath = Application.StartupPath + @"\System Files\Configure";

        /// <summary>
        /// Users
        /// </summary>
        public readonly static string m_strUsersPath = Application.StartupPath + @"\System Files\Users";

        /// <summary>
        /// Template
        /// </summary>
        public readonly static string m_strTemplatePath = Application.StartupPath + @"\System Files\Template";

        /// <summary>
        /// Connection
        /// </summary>
        public readonly static string m_strConnectionPath = Application.StartupPath + @"\System Files\Connection";

        /// <summary>
        /// Mapped File
        /// </summary>
        public readonly static string m_strMappedFilePath = Application.StartupPath + @"\System Files\Mapped File";

        /// <summary>
        /// Format File
        /// </summary>
        public readonly static string m_strFormatFilePath = Application.StartupPath + @"\System Files\Format File";

        /// <summary>
        /// Icons
        /// </summary>
        public readonly static string m_strIconFilePath = Application.StartupPath + @"\System Files\Icons";
        /// <summary>
        /// Temporary Files
        /// </summary>
        public readonly static string m_strTemporaryFilesPath = Application.StartupPath + @"\Temporary Files\";

        /// <summary>
        /// Cache
        /// </summary>
        public readonly static string m_strMapFilePath = Application.StartupPath + @"\Cache";

        /// <summary>
        /// Cache
        /// </summary>
        public readonly static string m_strDriveTestFilePath = Application.StartupPath + @"\Cache";

        /// <summary>
        /// Cache
        /// </summary>
        public readonly static string m_strCacheFilePath = Application.StartupPath + @"\Cache";

        /// <summary>
        /// 得到本地拖图基址地
        /// </summary>
        public static string GetCachePath(string strIP)
        {
            return Cache_Path + "\\" + "Cache_" + strIP;
        }
        #endregion

        #region 公共配置文件名

        /// <summary>
        /// The configuration files below sit in the same folder as m_strConfigurePath, with their
        /// file names written out in full rather than built from that field.
        /// </summary>
        public readonly static string m_strServerPathFileName = Application.StartupPath + @"\System Files\Configure\ServerPath.xml";

        public readonly static string m_strServerFileName = Application.StartupPath + @"\System Files\Configure\Server.xml";
        /// <summary>
        /// 获取ZR(数据文件-1)、ZC(数据文件-2)文件的SQL模板
        /// </summary>
        public readonly static string m_strZrcReadSQLSyntaxFileName = Application.StartupPath + @"\System Files\SQL Syntax\Zrc_Excel_SQLSyntax.xml";

        /// <summary>
        /// 获取CDMA导出的SQL模板
        /// </summary>
        public readonly static string m_strCDMAExportSQLSyntaxFileName = Application.StartupPath + @"\System Files\SQL Syntax\CDMA_Export_SQLSyntax.xml";

        /// <summary>
        /// 获取CDMA导入的SQL模板
        /// </summary>
        public readonly static string m_strCDMAImportSQLSyntaxFileName = Application.StartupPath + @"\System Files\SQL Syntax\CDMA_Import_SQLSyntax.xml";

        /// <summary>
        /// 获取基站标注的文件名
        /// </summary>
        public readonly static string m_strCellSiteLabelFileName = Application.StartupPath + @"\System Files\CellSite\CellSiteLabel.xml";

        /// <summary>
        /// This file and m_strDriveTestPointParameters share the DriveTestFileDataType folder under
        /// System Files.
        /// </summary>
        public readonly static string m_strDriveTestFileDataType = Application.StartupPath + @"\System Files\DriveTestFileDataType\DriveTestFileDataType.xml";

        /// <summary>
        /// 数据文件的字段类型
        /// </summary>
        public readonly static string m_strDriveTestPointParameters = Application.StartupPath + @"\System Files\DriveTestFileDataType\DriveTestPointParameters.xml";

        /// <summary>
        /// The theme files use an upper-case .XML extension; Windows file names are
        /// case-insensitive, so this still matches a lower-case file on disk.
        /// </summary>
        public readonly static string m_strDriveTestThemeFile = Application.StartupPath + @"\System Files\ThemeData\DriveTestTheme.XML";

        public readonly static string m_strCellSiteThemeFile = Application.StartupPath + @"\System Files\ThemeData\CellSiteTheme.XML";

        public readonly static string m_strCellSiteFilterFileName = Application.StartupPath + @"\System Files\CellSite\CellSiteFilter.xml";

        /// <summary>
        /// The file name on disk is EvenOption.xml as spelled here, and changing the string makes
        /// the program look for a different file.
        /// </summary>
        public readonly static string m_strEventOptionFileName = Application.StartupPath + @"\System Files\Configure\EvenOption.xml";

        /// <summary>
        /// The field name and the file name differ (EventTypeBimap.xml); the string, not the field
        /// name, decides which file is read.
        /// </summary>
        public readonly static string m_strEventType2BitmapFileName = Application.StartupPath + @"\System Files\Configure\EventTypeBimap.xml";

        /// <summary>
        /// This is a folder path, not a file, and it has no trailing backslash, so callers must add
        /// one before a file name.
        /// </summary>
        public readonly static string m_strBimapFilePath = Application.StartupPath + @"\System Files\EventBimap";

        public readonly static string m_strEvent_SchemaFileName = Application.StartupPath + @"\System Files\Configure\Event_Schema.xml";

        /// <summary>
        /// Statistics.tpl and the report templates below live in the same Template folder as
        /// m_strTemplatePath.
        /// </summary>
        public readonly static string m_strDataStatisticsTpl = Application.StartupPath + @"\System Files\Template\Statistics.tpl";

        public readonly static string m_strMultiReportTplEn = Application.StartupPath + @"\System Files\Template\TORTERIOReportEn.tpl";

        public readonly static string m_strEMailCondition = Application.StartupPath + @"\System Files\Configure\EMailCondition.xml";

        public readonly static string m_strEMailSubscribeInfo = Application.StartupPath + @"\System Files\Configure\EMailSubscribeInfo.XML";

        public readonly static string m_strEMailSMTPServerConfiguer = Application.StartupPath + @"\System Files\Configure\EMailSMTPServerConfigure.XML";

        public readonly static string m_strStatisticConfigure = Application.StartupPath + @"\System Files\Configure\StatisticConfigure.XML";

        public readonly static string m_strMapEngineSettingFileName = Application.StartupPath + @"\System Files\Configure\MapEngineSetting.xml";

        public readonly static string m_strPointShapeSettingFileName = Application.StartupPath + @"\System Files\Configure\PointShapeSetting.xml";

        public readonly static string m_strCellSiteRederOptionFileName = Application.StartupPath + @"\System Files\Configure\CellSiteRenderOption.xml";

        /// <summary>
        /// Unlike its neighbours, this settings file is a .bin file, not XML.
        /// </summary>
        public readonly static string m_strCellSiteParamsFileName = Application.StartupPath + @"\System Files\Configure\CellSiteParams.bin";

        public readonly static string m_strBinSettingFileName = Application.StartupPath + @"\System Files\Configure\BinSettings.xml";

        public readonly static string m_strLegendSettingFileName = Application.StartupPath + @"\System Files\Configure\LegendSettings.xml";

        public readonly static string m_strUserLayerSetting = Application.StartupPath + @"\System Files\Configure\UserLayerSetting.xml";

        public readonly static string m_strAnalysisParameterSetting = Application.StartupPath + @"\System Files\Configure\AnalysisParameters.xml";

        /// <summary>
        /// The FAQ document is a PDF kept with the configuration files.
        /// </summary>
        public readonly static string m_strFAQFileName = Application.StartupPath + @"\System Files\Configure\TORTERIO_FAQ.pdf";

        /// <summary>
        /// The Chinese report templates come in a CDMA and an EVDO variant, matching the two mail
        /// templates that follow.
        /// </summary>
        public readonly static string m_strTORTERIOReportCh_CDMA = Application.StartupPath + @"\System Files\Template\TORTERIOReportCh_CDMA.tpl";

        public readonly static string m_strTORTERIOReportCh_EVDO = Application.StartupPath + @"\System Files\Template\TORTERIOReportCh_EVDO.tpl";

        public readonly static string m_strMailTemplateCh_CDMA = Application.StartupPath + @"\System Files\Template\MailTemplateCh_CDMA.txt";

        public readonly static string m_strMailTemplateCh_EVDO = Application.StartupPath + @"\System Files\Template\MailTemplateCh_EVDO.txt";

        #endregion
    }
}
