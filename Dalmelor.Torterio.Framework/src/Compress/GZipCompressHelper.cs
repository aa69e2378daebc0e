/*
 * Implements ICompressHelper with SharpZipLib's GZip streams, working entirely in memory. Each
 * call uses the first intLength bytes of the buffer and returns a new array, or null when the
 * buffer is null.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.GZip;
using Dalmelor.Torterio.Framework.Common;


namespace Dalmelor.Torterio.Framework.Compress
{
    [Serializable]
    public class GZipCompressHelper : ICompressHelper
    {
        public byte[] Compress(byte[] byteWaitingCompressedArray, int intLength)
        {
            if (null == byteWaitingCompressedArray)
            {
                return null;
            }

            using (MemoryStream msSource = new MemoryStream())
            {
                using (GZipOutputStream gzsSource = new GZipOutputStream(msSource))
                {
                    gzsSource.Write(byteWaitingCompressedArray, 0, intLength);
                    // Closing the GZip stream writes its remaining compressed data and trailer,
                    // which must happen before ToArray. ToArray still works after the MemoryStream
                    // has been closed.
                    gzsSource.Close();
                    return msSource.ToArray();
                }
            }
        }

        public byte[] Decompress(byte[] byteWaitingDecompressedArray, int intLength)
        {
            if (null == byteWaitingDecompressedArray)
            {
                return null;
            }

            using (MemoryStream msSource = new MemoryStream(byteWaitingDecompressedArray, 0, intLength))
            {
                using (GZipInputStream gzsSource = new GZipInputStream(msSource))
                {
                    using (MemoryStream msTarget = new MemoryStream())
                    {
                        byte[] aryBuffer = new byte[ConstDefinition.Data_Buffer_Length];
                        msSource.Position = 0;
                        // Reads in chunks of ConstDefinition.Data_Buffer_Length until Read returns
                        // 0, so the decompressed size need not be known in advance.
                        int intSize = gzsSource.Read(aryBuffer, 0, aryBuffer.Length);
                        while (intSize > 0)
                        {
                            msTarget.Write(aryBuffer, 0, intSize);
                            intSize = gzsSource.Read(aryBuffer, 0, aryBuffer.Length);
                        }
                        gzsSource.Close();
                        return msTarget.ToArray();
                    }
                }
            }
        }
    }
}
