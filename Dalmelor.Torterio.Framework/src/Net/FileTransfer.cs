/*
 * Models a file transfer over TCP. An abstract base holds the TcpClient and a success flag shared
 * by both directions. FileUploader and FileDownloader each add the argument object for their
 * direction, and the downloader also flags map files. These classes only hold state; nothing here
 * connects, sends or closes the socket.
 */
using System.Net.Sockets;

namespace Dalmelor.Torterio.Framework.Net
{
    /// <summary>
    /// 抽象类
    /// </summary>
    public abstract class AbstractFileTransfer
    {
        #region Public Property
        public TcpClient TcpClient
        {
            get { return this.m_tcpClient; }
            set { this.m_tcpClient = value; }
        }

        public bool IsSucceed
        {
            get { return m_boolIsSucceed; }
            set { m_boolIsSucceed = value; }
        }
        #endregion Public Property

        #region 
        protected TcpClient m_tcpClient = null;                     // socket客户端

        /// <summary>
        /// Stays false until some caller sets IsSucceed, so a transfer that never reports back
        /// reads as failed.
        /// </summary>
        protected bool m_boolIsSucceed = false;                     // 是否操作成功
        #endregion
    }

    public class FileUploader : AbstractFileTransfer
    {
        /// <summary>
        /// The argument reference is stored as given, with no null check; the property setter can
        /// replace it later.
        /// </summary>
        public FileUploader(FileUploadAgrs udtFileUploadAgrs)
        {
            this.m_udtFileUploadAgrs = udtFileUploadAgrs;
        }

        public FileUploadAgrs FileUploadAgrs
        {
            get { return m_udtFileUploadAgrs; }
            set { m_udtFileUploadAgrs = value; }
        }

        #region Data
        private FileUploadAgrs m_udtFileUploadAgrs = null;
        #endregion
    }

    public class FileDownloader : AbstractFileTransfer
    {
        public FileDownloader(FileDownloadAgrs udtFileDownloadAgrs)
        {
            this.m_udtFileDownloadAgrs = udtFileDownloadAgrs;
        }

        public FileDownloadAgrs FileDownloadAgrs
        {
            get { return m_udtFileDownloadAgrs; }
            set { m_udtFileDownloadAgrs = value; }
        }

        public bool IsMap
        {
            get { return m_boolIsMap; }
            set { m_boolIsMap = value; }
        }

        #region Data
        private FileDownloadAgrs m_udtFileDownloadAgrs = null;
        private bool m_boolIsMap = false;                                       // 是否是地图文件
        #endregion
    };
}
