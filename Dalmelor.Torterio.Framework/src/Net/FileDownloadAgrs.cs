/*
 * Download arguments that add nothing to AbstractFileTransferArgs: source, destination and
 * compression flag pass straight to its constructor.
 */
namespace Dalmelor.Torterio.Framework.Net
{
    /// <summary>
    /// 文件Download参数定义
    /// </summary>
    /// <remarks>
    /// </remarks>
    public class FileDownloadAgrs : AbstractFileTransferArgs
    {
        public FileDownloadAgrs(string strSrcFileFullName, string strDesFileFullName, bool boolNeedCompressed)
            : base(strSrcFileFullName, strDesFileFullName, boolNeedCompressed)
        {
        }
    }
}
