/*
 * Turns a T into bytes and back with BinaryFormatter over a MemoryStream. Each call creates its
 * own formatter and stream, so calls share no state. A null value gives null bytes, and null bytes
 * give default(T). Both Deserialize overloads cast the result to T, which throws
 * InvalidCastException if the bytes hold a different type.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

namespace Dalmelor.Torterio.Framework.Serialize
{
    public class SerializeHelper<T> : ISerializerHelper<T>
    {
        #region ISerializerHelper<T> 成员

        public byte[] Serialize(T tValue)
        {
            // For a non-nullable value type T this comparison is always false, so a value such as
            // 0 is still serialized.
            if (null == tValue)
            {
                return null;
            }

            IFormatter iFormatter = new BinaryFormatter();

            using (MemoryStream memStream = new MemoryStream())
            {
                iFormatter.Serialize(memStream, tValue);
                // ToArray is taken inside the using block, before the stream is disposed.
                return memStream.ToArray();
            }
        }

        public T Deserialize(byte[] objArrayValue)
        {
            if (null == objArrayValue)
            {
                return default(T);
            }

            IFormatter iFormatter = new BinaryFormatter();

            using (MemoryStream memStream = new MemoryStream(objArrayValue))
            {
                return (T)iFormatter.Deserialize(memStream);
            }
        }

        public T Deserialize(byte[] objArrayValue, int intIndex, int intCount)
        {
            if (null == objArrayValue)
            {
                return default(T);
            }

            IFormatter iFormatter = new BinaryFormatter();

            // Reads only the given slice; index 4 with count 100 reads bytes 4 to 103. A slice
            // past the end of the array makes the MemoryStream constructor throw.
            using (MemoryStream memStream = new MemoryStream(objArrayValue, intIndex, intCount))
            {
                return (T)iFormatter.Deserialize(memStream);
            }
        }

        #endregion
    }
}
