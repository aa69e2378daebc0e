/*
 * Upload arguments that extend AbstractFileTransferArgs with a settable AbstractFileInfo. It
 * starts as a new BaseFileInfo, so FileInfo is non-null until a caller assigns null.
 */
namespace Dalmelor.Torterio.Framework.Net
{
    /// <summary>
    /// 文件ftp上传参数定义
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class FileUploadAgrs : AbstractFileTransferArgs
    {
        /// <summary>
        /// 数据集信息(数据库相关)
        /// </summary>
        /// <remarks></remarks>
        private AbstractFileInfo m_udtFileInfo = new BaseFileInfo();

        public FileUploadAgrs(string strSrcFileFullName, string strDesFileFullName, bool boolNeedCompressed)
            : base(strSrcFileFullName, strDesFileFullName, boolNeedCompressed)
        {
        }

        /// <summary>
        /// 文件(数据集)信息
        /// </summary>
        public AbstractFileInfo FileInfo
        {
            get { return m_udtFileInfo; }
            // The setter accepts null and replaces the default BaseFileInfo.
            set { m_udtFileInfo = value; }
        }
    }
}
