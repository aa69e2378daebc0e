/*
 * Disposable remoting file endpoint with a compression helper: OpenRead or OpenWrite picks a file,
 * Read and Write move byte buffers, and CloseFile ends access.
 */
using System;
using Dalmelor.Torterio.Framework.Compress;

namespace Dalmelor.Torterio.Framework.FileTransfer
{
    public interface IRemotingFileTransfer : IDisposable
    {
        ICompressHelper CompressHelper
        {
            get;
        }

        bool OpenRead(string strFileFullName);

        long GetReadFileLength();

        int Read(out byte[] arrayData);

        bool OpenWrite(string strFileFullName);

        void Write(ref byte[] arrayData, int length);

        void CloseFile();
    }
}
