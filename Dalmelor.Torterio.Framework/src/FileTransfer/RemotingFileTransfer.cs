/*
 * Copies a file to or from the far side of an IRemotingFileTransfer in chunks, compressing each
 * chunk on upload and decompressing each one on download through the endpoint's CompressHelper.
 * Each transfer first opens the remote file, returns silently if that fails, and closes it in a
 * finally block.
 */
using System;
using System.IO;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.FileTransfer
{
	internal class RemotingFileTransfer : IFileTransfer
	{
		/// <summary>
		/// Transfers files through the remote file endpoint handed in.
		/// </summary>
		public RemotingFileTransfer(IRemotingFileTransfer udtFileTransfer)
		{
			m_udtFileTransfer = udtFileTransfer;
		}

		public void Upload(string strUploadedFileFullName, string strSavedFileFullName)
		{
			// A false from OpenWrite ends the upload without reading the local file or raising an
			// error.
			if (false == m_udtFileTransfer.OpenWrite(strSavedFileFullName))
			{
				return;
			}

			try
			{
				using (FileStream stream = System.IO.File.OpenRead(strUploadedFileFullName))
				{
					int intReadLength = 0;
					byte[] bufferData = new byte[UtilityReadOnly.Data_Buffer_Length];
					while((intReadLength = stream.Read(bufferData, 0, UtilityReadOnly.Data_Buffer_Length)) != 0)
					{
						// Only the intReadLength bytes actually read are compressed, so a short
						// last chunk carries no leftover bytes from the previous read.
						byte[] compressedData = m_udtFileTransfer.CompressHelper.Compress(bufferData, intReadLength);
						m_udtFileTransfer.Write(ref compressedData, compressedData.Length);

					}

					stream.Close();
				}	
			}
			finally
			{
				// Closes the remote file even when reading the local file or a Write throws.
				m_udtFileTransfer.CloseFile();
			}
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

			try
			{
				using (FileStream destFileStream = System.IO.File.Create(strSavedFileFullName))
				{
					int intReadLength = 0;
					byte[] bufferData = null;
					// Read hands back a chunk and its length, and a length of 0 ends the loop;
					// each chunk is decompressed on its own, matching the per-chunk compression in
					// Upload.
					while ((intReadLength = m_udtFileTransfer.Read(out bufferData)) != 0)
					{
						byte[] decompressedData = m_udtFileTransfer.CompressHelper.Decompress(bufferData, intReadLength);
						destFileStream.Write(decompressedData, 0, decompressedData.Length);
					}

					destFileStream.Close();
				}
			}
			finally
			{
				m_udtFileTransfer.CloseFile();
			}
		}


		private IRemotingFileTransfer m_udtFileTransfer = null;
	}

}
