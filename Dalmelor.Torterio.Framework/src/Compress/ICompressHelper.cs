/*
 * Contract for compressing or decompressing the first intLength bytes of an array.
 */
namespace Dalmelor.Torterio.Framework.Compress
{
    public interface ICompressHelper
    {
        byte[] Compress(byte[] byteWaitingCompressedArray, int intLength);
        byte[] Decompress(byte[] byteWaitingDecompressedArray, int intLength);
    }
}
