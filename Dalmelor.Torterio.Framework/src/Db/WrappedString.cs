/*
 * Wraps a string so it can travel through .NET serialization, and converts implicitly to and from
 * string. GetObjectData turns the string into bytes with SerializeHelper<string>, and
 * GZip-compresses those bytes when there are at least
 * DbReadOnly.Need_Compresseed_String_Min_Length of them. It stores an IsCompressed flag and the
 * bytes under Value. The protected constructor reads the flag first, decompresses Value if it is
 * set, and then deserializes the string.
 */
using System;
using System.Runtime.Serialization;
using Dalmelor.Torterio.Framework.Serialize;
using Dalmelor.Torterio.Framework.Compress;

namespace Dalmelor.Torterio.Framework.Db
{
    /// <summary>
    /// WrappedString
    /// </summary>
    [Serializable]
    public class WrappedString : ISerializable
    {
        /// <summary>
        /// implicit operator
        /// </summary>
        /// <param name="udtWrappedString"></param>
        /// <returns></returns>
        public static implicit operator string(WrappedString udtWrappedString)
        {
            // A null wrapper converts to a null string instead of throwing.
            if (udtWrappedString == null)
            {
                return null;
            }

            return udtWrappedString.Value;
        }

        /// <summary>
        /// implicit operator
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static implicit operator WrappedString(string strValue)
        {
            // A null string still produces a wrapper, one whose Value is null.
            return new WrappedString(strValue);
        }

        /// <summary>
        /// Starts empty, but the public constructor overwrites it, so it can hold null.
        /// </summary>
        private string m_strValue = string.Empty;
        /// <summary>
        /// IsCompressed
        /// </summary>
        private bool m_boolIsCompressed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strValue"></param>
        public WrappedString(string strValue)
        {
            m_strValue = strValue;
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get { return m_strValue; }
        }

        #region ISerializable

        /// <summary>
        /// 序列化函数
        /// </summary>
        /// <param name="aSerializationInfo"></param>
        /// <param name="aStreamingContext"></param>
        public void GetObjectData(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
        {
            // The compression decision is made on the serialized byte length, not on the number of
            // characters.
            byte[] rawDataArray = new SerializeHelper<string>().Serialize(m_strValue);

            if (rawDataArray != null && rawDataArray.Length >= DbReadOnly.Need_Compresseed_String_Min_Length)
            {
                m_boolIsCompressed = true;
                aSerializationInfo.AddValue("IsCompressed", new SerializeHelper<bool>().Serialize(m_boolIsCompressed));
                // Compress receives the whole array length, so the entire serialized payload is
                // compressed.
                aSerializationInfo.AddValue("Value", new GZipCompressHelper().Compress( rawDataArray, rawDataArray.Length));
            }
            else
            {
                // The short-payload branch stores the raw bytes under Value, next to the flag.
                aSerializationInfo.AddValue("IsCompressed", new SerializeHelper<bool>().Serialize(m_boolIsCompressed));
                aSerializationInfo.AddValue("Value", rawDataArray);
            }
        }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        /// <param name="aSerializationInfo"></param>
        /// <param name="aStreamingContext"></param>
        protected WrappedString(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
        {
            // The flag is decoded from bytes with SerializeHelper<bool> and must be read before
            // Value to decide how Value is decoded.
            m_boolIsCompressed = new SerializeHelper<bool>().Deserialize(
                (byte[])aSerializationInfo.GetValue("IsCompressed", typeof(byte[])));

            byte[] valueArray = (byte[])aSerializationInfo.GetValue("Value", typeof(byte[]));

            if (valueArray != null && m_boolIsCompressed)
            {
                // The GZip step is undone first, and then the bytes are turned back into a string.
                m_strValue = new SerializeHelper<string>().Deserialize(new GZipCompressHelper().Decompress(valueArray, valueArray.Length));
            }
            else
            {
                m_strValue = new SerializeHelper<string>().Deserialize(valueArray);
            }
        }
        #endregion
    }
}
