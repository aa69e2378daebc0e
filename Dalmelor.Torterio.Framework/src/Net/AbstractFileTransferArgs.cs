/*
 * Carries source and destination paths, a compression flag, zip settings and two length counters
 * for a file transfer. Every property is public read-write with no validation. The constructor
 * sets only the paths and the flag; FileLength and CurrentLength start at 0 and ZipFileArgs starts
 * as a fresh instance. Because the class is abstract, it can only be created through a subclass.
 */
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Framework.Net
{
    /// <summary>
    /// AbstractFileTransferArgs类用于指定文件传输相关的参数信息.
    /// </summary>
    public abstract class AbstractFileTransferArgs
    {
        /// <summary>
        /// Stores the arguments as given, so passing null replaces the empty-string defaults with
        /// null.
        /// </summary>
        public AbstractFileTransferArgs(string strSrcFileFullName, string strDesFileFullName, bool boolNeedCompressed)
        {
            m_strSrcFileFullName = strSrcFileFullName;
            m_strDesFileFullName = strDesFileFullName;
            m_boolNeedCompressed = boolNeedCompressed;
        }

        public string SrcFileFullName
        {
            get { return m_strSrcFileFullName; }
            set { m_strSrcFileFullName = value; }
        }

        public string DesFileFullName
        {
            get { return m_strDesFileFullName; }
            set { m_strDesFileFullName = value; }
        }

        public ZipFileArgs ZipFileArgs
        {
            get { return m_udtZipFileArgs; }
            set { m_udtZipFileArgs = value; }
        }

        public long FileLength
        {
            get { return m_lngFileLength; }
            set { m_lngFileLength = value; }
        }

        /// <summary>
        /// No relation to FileLength is enforced; nothing here keeps CurrentLength at or below
        /// FileLength.
        /// </summary>
        public long CurrentLength
        {
            get { return m_lngCurrentLength; }
            set { m_lngCurrentLength = value; }
        }

        public bool NeedCompressed
        {
            get { return m_boolNeedCompressed; }
            set { m_boolNeedCompressed = value; }
        }

        private string m_strSrcFileFullName = string.Empty;
        private string m_strDesFileFullName = string.Empty;
        private ZipFileArgs m_udtZipFileArgs = new ZipFileArgs();
        private long m_lngFileLength = 0;
        private long m_lngCurrentLength = 0;
        private bool m_boolNeedCompressed = false;
    }
}
