using System;
using System.IO;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.FileTransfer
{
	internal class RemotingFileTransfer : IFileTransfer
	{
		public RemotingFileTransfer()
		{ }

		public void Upload(string strUploadedFileFullName, string strSavedFileFullName)
		{
			if (false == m_udtFileTransfer.OpenWrite(strSavedFileFullName))
			{
				return;
			}

			using (FileStream stream = System.IO.File.OpenRead(strUploadedFileFullName))
			{
				int intReadLength = 0;
				byte[] bufferData = new byte[UtilityReadOnly.Data_Buffer_Length];
				while((intReadLength = stream.Read(bufferData, 0, UtilityReadOnly.Data_Buffer_Length)) != 0)
				{
					byte[] coptyedData = m_udtFileTransfer.CompressHelper.Compress(bufferData, intReadLength);
					m_udtFileTransfer.Write(ref coptyedData, coptyedData.Length);

				}

				stream.Close();
			}	

			m_udtFileTransfer.CloseFile();
		}


		public int Progress
		{
			get { return 0; }
		}

		public void Download(string strDownloadedFileFullName, string strSavedFileFullName)
		{
			if (false == m_udtFileTransfer.OpenRead(strDownloadedFileFullName))
			{
				return;
			}

			using (FileStream destFileStream = System.IO.File.OpenWrite(strSavedFileFullName))
			{
				int intReadLength = 0;
				byte[] bufferData = new byte[UtilityReadOnly.Data_Buffer_Length];
				while ((intReadLength = destFileStream.Read(bufferData, 0, UtilityReadOnly.Data_Buffer_Length)) != 0)
				{
					byte[] coptyedData = m_udtFileTransfer.CompressHelper.Decompress(bufferData, intReadLength);
					destFileStream.Write(coptyedData, 0, coptyedData.Length);
				}

				destFileStream.Close();
			}

			m_udtFileTransfer.CloseFile();
		}


		private IRemotingFileTransfer m_udtFileTransfer = null;
	}

}
