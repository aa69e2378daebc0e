/*
 * GZip-compresses and decompresses byte arrays entirely in memory, with no state shared between
 * calls. Compress writes the first intLength bytes through a GZipStream into a MemoryStream and
 * returns that stream's bytes. Decompress wraps the first intLength bytes of its input, reads the
 * decompressed output in buffer-sized chunks and concatenates them. Both return null for null
 * input.
 */
using System;
using System.IO;
using System.IO.Compression;

using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Framework.Compress
{
    [Serializable]
    public class CompressHelper : ICompressHelper
    {
        public byte[] Compress(byte[] byteWaitingCompressedArray, int intLength)
        {
            byte[] byteCompressedArray = null;

            if (byteWaitingCompressedArray != null)
            {
                using (MemoryStream msBeforeCompress = new MemoryStream())
                {
                    // leaveOpen is true so the memory stream stays usable after the gzip stream is
                    // closed. Closing the gzip stream before ToArray is what writes the remaining
                    // compressed data and footer; calling ToArray first would return incomplete
                    // output.
                    using (GZipStream gzsCompress = new GZipStream(msBeforeCompress, CompressionMode.Compress, true))
                    {
                        // intLength must fit within the array, otherwise Write throws.
                        gzsCompress.Write(byteWaitingCompressedArray, 0, intLength);
                        gzsCompress.Close();
                        gzsCompress.Dispose();

                        byteCompressedArray = msBeforeCompress.ToArray();
                        msBeforeCompress.Close();
                    }
                }
            }

            return byteCompressedArray;
        }

        public byte[] Decompress(byte[] byteWaitingDecompressedArray, int intLength)
        {
            byte[] byteDecompressedArray = null;
            byte[] byteTemp = new byte[ConstDefinition.Data_Buffer_Length];

            if (byteWaitingDecompressedArray == null)
            {
                return byteDecompressedArray;
            }

            // Only bytes 0 to intLength-1 of the input are treated as compressed data.
            using (MemoryStream msBeforeDecompress = new MemoryStream(byteWaitingDecompressedArray, 0, intLength))
            {
                using (GZipStream gzsDecompress = new GZipStream(msBeforeDecompress, CompressionMode.Decompress, true))
                {
                    using (MemoryStream msAfterDecompress = new MemoryStream())
                    {
                        msBeforeDecompress.Position = 0;

                        int intReadLength = 0;

                        // Reads until Read returns 0, which marks the end of the gzip data. For
                        // example, a buffer of 4 bytes and 10 bytes of output could give reads of
                        // 4, 4, 2 and then 0.
                        intReadLength = gzsDecompress.Read(byteTemp, 0, byteTemp.Length);
                        while (intReadLength > 0)
                        {
                            msAfterDecompress.Write(byteTemp, 0, intReadLength);
                            intReadLength = gzsDecompress.Read(byteTemp, 0, byteTemp.Length);
                        }

                        gzsDecompress.Close();
                        gzsDecompress.Dispose();

                        msBeforeDecompress.Close();
                        msBeforeDecompress.Dispose();

                        // The output stream is still open here, so ToArray returns everything
                        // written by the loop.
                        byteDecompressedArray = msAfterDecompress.ToArray();

                        msAfterDecompress.Close();
                        msAfterDecompress.Dispose();
                    }
                }
            }

            return byteDecompressedArray;
        }
    }
}
