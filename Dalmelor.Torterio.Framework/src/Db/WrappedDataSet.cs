/*
 * Wraps a DataSet so it can travel through .NET serialization, and converts implicitly to and from
 * DataSet. GetObjectData turns the DataSet into bytes with AdoNetHelper and GZip-compresses them
 * once they reach DbReadOnly.Need_Compresseed_String_Min_Length bytes. It stores two entries, an
 * IsCompressed flag and the bytes under Value. The protected serialization constructor reads the
 * flag first and uses it to decide whether to decompress Value before rebuilding the DataSet.
 */
using System;
using System.Runtime.Serialization;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Serialize;
using Dalmelor.Torterio.Framework.Compress;

namespace Dalmelor.Torterio.Framework.Db
{
    /// <summary>
    /// WrappedDataSet
    /// </summary>
    [Serializable]
    public class WrappedDataSet : ISerializable
    {
        /// <summary>
        /// implicit operator
        /// </summary>
        /// <param name="udtWrappedDataSet"></param>
        /// <returns></returns>
        public static implicit operator System.Data.DataSet(WrappedDataSet udtWrappedDataSet)
        {
            // A null wrapper converts to a null DataSet instead of throwing.
            if (udtWrappedDataSet == null)
            {
                return null;
            }

            return udtWrappedDataSet.DataSet;
        }

        /// <summary>
        /// implicit operator
        /// </summary>
        /// <param name="dtsDataSet"></param>
        /// <returns></returns>
        public static implicit operator WrappedDataSet(System.Data.DataSet dtsDataSet)
        {
            // A null DataSet still produces a wrapper, one whose DataSet property is null.
            return new WrappedDataSet(dtsDataSet);
        }

        private System.Data.DataSet m_dtsDataSet = null;
        /// <summary>
        /// IsCompressed
        /// </summary>
        private bool m_boolIsCompressed = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dtsDataSet"></param>
        public WrappedDataSet(System.Data.DataSet dtsDataSet)
        {
            m_dtsDataSet = dtsDataSet;
        }

        /// <summary>
        /// Value
        /// </summary>
        public System.Data.DataSet DataSet
        {
            get { return m_dtsDataSet; }
        }

        #region ISerializable

        /// <summary>
        /// 序列化函数
        /// </summary>
        /// <param name="aSerializationInfo"></param>
        /// <param name="aStreamingContext"></param>
        public void GetObjectData(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
        {
            // The DataSet is converted to raw bytes first, so the size threshold applies to the
            // serialized form.
            byte[] rawDataArray = AdoNetHelper.SerializeDataSet(m_dtsDataSet);

            // A null result, or one shorter than the threshold, is stored uncompressed; anything
            // at or above it is compressed in full.
            if (rawDataArray != null && rawDataArray.Length >= DbReadOnly.Need_Compresseed_String_Min_Length)
            {
                m_boolIsCompressed = true;
                // The flag itself is stored as bytes from SerializeHelper<bool>, so the reading
                // side must decode it with the same helper.
                aSerializationInfo.AddValue("IsCompressed", new SerializeHelper<bool>().Serialize(m_boolIsCompressed));
                aSerializationInfo.AddValue("Value", new GZipCompressHelper().Compress(rawDataArray, rawDataArray.Length));
            }
            else
            {
                m_boolIsCompressed = false;
                aSerializationInfo.AddValue("IsCompressed", new SerializeHelper<bool>().Serialize(m_boolIsCompressed));
                aSerializationInfo.AddValue("Value", rawDataArray);
            }
        }

        /// <summary>
        /// 反序列化函数
        /// </summary>
        /// <param name="aSerializationInfo"></param>
        /// <param name="aStreamingContext"></param>
        protected WrappedDataSet(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
        {
            // Both entries are read back as byte arrays under the names written by GetObjectData,
            // so renaming a key on one side breaks the other.
            m_boolIsCompressed = new SerializeHelper<bool>().Deserialize(
                (byte[])aSerializationInfo.GetValue("IsCompressed", typeof(byte[])));

            byte[] valueArray = (byte[])aSerializationInfo.GetValue("Value", typeof(byte[]));

            if (valueArray != null && m_boolIsCompressed)
            {
                // Decompression undoes the GZip step before AdoNetHelper rebuilds the DataSet.
                m_dtsDataSet = AdoNetHelper.DeserializeDataSet(new GZipCompressHelper().Decompress(valueArray, valueArray.Length));
            }
            else
            {
                m_dtsDataSet = AdoNetHelper.DeserializeDataSet(valueArray);
            }
        }
        #endregion
    }
}
