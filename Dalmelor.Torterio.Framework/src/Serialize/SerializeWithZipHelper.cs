/*
 * Turns an object of type T into a compressed byte array and back. Serialize runs BinaryFormatter
 * into a memory stream and passes the bytes to the compressor; Deserialize decompresses first and
 * then runs BinaryFormatter. Null input is handed on as a null buffer with length zero in both
 * directions, so the result for null depends on the compressor, while a null decompressed buffer
 * becomes default(T).
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using Dalmelor.Torterio.Framework.Compress;

namespace Dalmelor.Torterio.Framework.Serialize
{
    /// <summary>
    /// 序列化压缩类
    /// </summary>
    public class SerializeWithZipHelper<T> : ISerializerHelper<T>
    {
        /// <summary>
        /// 序列化一个对象，压缩序列化结果，并返回序列化结果
        /// </summary>
        /// <param name="tValue">要序列化的对象</param>
        /// <returns>序列化结果</returns>
        public byte[] Serialize(T tValue)
        {
            //序列化对象
            byte[] serializeBuffer = SerializeObject(tValue);
            //压缩序列化后的对象
            return m_udtCompressHelper.Compress(serializeBuffer,
                null == serializeBuffer ? 0 : serializeBuffer.Length);
        }

        /// <summary>
        /// 反序列化压缩后的序列化结果
        /// </summary>
        /// <param name="byteArrayValue">序列化结果</param>
        /// <returns>反序列化值</returns>
        public T Deserialize(byte[] byteArrayValue)
        {
            //反序列化前先解压该序列化结果
            return DeserializeObject(m_udtCompressHelper.Decompress(byteArrayValue,
                null == byteArrayValue ? 0 : byteArrayValue.Length));
        }

        /// <summary>
        /// 序列化对象,返回序列化结果
        /// </summary>
        /// <param name="tValue">要序列化的对象</param>
        /// <returns>序列化结果</returns>
        private byte[] SerializeObject(T tValue)
        {
            // A null object yields no bytes; otherwise BinaryFormatter needs every type in the
            // object graph to be marked serializable and throws SerializationException if one is
            // not.
            if (tValue == null)
            {
                return null;
            }
            
            //创建序列化格式器
            IFormatter bf = new BinaryFormatter();
            //这个流用于保存序列化结果
            using (MemoryStream ms = new MemoryStream())
            {
                //进行序列化
                bf.Serialize(ms, tValue);
                //返回序列化结果
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 反序列化序列化结果
        /// </summary>
        /// <param name="objArrayValue">序列化结果</param>
        /// <returns>反序列化值</returns>
        private T DeserializeObject(byte[] objArrayValue)
        {
            if (objArrayValue == null)
            {
                return default(T);
            }

            //反序列化结果
            IFormatter bf = new BinaryFormatter();
            // The cast to T throws InvalidCastException when the stream holds an object of another
            // type.
            using (MemoryStream ms = new MemoryStream(objArrayValue))
            {
                //反序列化结果
                return (T)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// Each helper instance creates and keeps its own compressor.
        /// </summary>
        private ICompressHelper m_udtCompressHelper       = new CompressHelper( );
    }
}
