/*
 * Groups the three paths of a zip transfer: the source file before compression, the zip name
 * shared by client and server, and the path produced by extraction.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace Dalmelor.Torterio.Framework.Net
{
    public class ZipFileArgs
    {
        /// <summary>
        /// All three paths start non-null and stay that way until a setter stores null.
        /// </summary>
        public ZipFileArgs()
        {
            
        }

        /// <summary>
        /// Leaves DesZipFileFullName empty, so it must be set through its property before anything
        /// reads the extracted path.
        /// </summary>
        public ZipFileArgs(string strSrcZipFileFullName, string strSrvZipFileName)
        {
            this.m_strSrcZipFileFullName = strSrcZipFileFullName;
            this.m_strSrvZipFileName = strSrvZipFileName;
        }

        public string SrcZipFileFullName
        {
            get { return m_strSrcZipFileFullName; }
            set { m_strSrcZipFileFullName = value; }
        }

        public string SrvZipFileName
        {
            get { return m_strSrvZipFileName; }
            set { m_strSrvZipFileName = value; }
        }

        public string DesZipFileFullName
        {
            get { return m_strDesZipFileFullName; }
            set { m_strDesZipFileFullName = value; }
        }

        #region Data
        private string m_strSrcZipFileFullName = string.Empty;                  // 原始上传文件，用于压缩前的文件名

        private string m_strSrvZipFileName = string.Empty;                      // 压缩后，包含文件名与路径，用于本地、服务器端都一样

        private string m_strDesZipFileFullName = string.Empty;                  // 解压缩后，用于产生目标压缩文件目录

        #endregion        
    }
}
