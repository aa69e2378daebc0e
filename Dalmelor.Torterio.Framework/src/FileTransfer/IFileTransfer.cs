/*
 * Assembly-internal contract for uploading and downloading a file between two full paths, with an
 * integer progress reading.
 */
using System;

namespace Dalmelor.Torterio.Framework.FileTransfer
{
    interface IFileTransfer
    {
        void Upload(string strUploadedFileFullName, string strSavedFileFullName);

        void Download(string strDownloadedFileFullName, string strSavedFileFullName);

        int Progress
        {
            get;
        }
    }
}
