/*
 * Carries a DataTable across serialization by writing it through ISerializable as a byte array,
 * rather than letting the formatter handle the table itself. GetObjectData turns the table into
 * bytes with AdoNetHelper, GZip-compresses them once they reach the DbReadOnly size threshold, and
 * stores an IsCompressed flag and the Value bytes. The protected constructor reads the same two
 * entries back and reverses those steps. Implicit conversions let callers use a WrappedDataTable
 * and a DataTable interchangeably.
 */
namespace Dalmelor.Torterio.Framework.Db
{
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    using Dalmelor.Torterio.Framework.Common;
    using Dalmelor.Torterio.Framework.Serialize;
    using Dalmelor.Torterio.Framework.Compress;

    /// <summary>
    /// 序列化 DataTable 对象。
    /// 
    /// v1.0.0.0
    /// 
    /// WrappedDataTable 类的作用是将 DataTable 对象封装且实现了序列化功能，
    /// 当 AdoNetResultSummary.DataTable 类型是 DataTable 时，远程访问抛出序列化失败异常，
    /// 当改为 WrappedDataTable 则能保证正常序列化。
    /// </summary>
    [Serializable]
    public class WrappedDataTable : ISerializable
    {
        // 成员
        #region
        // 封装的 DataTable 对象
        private DataTable m_dtbDataTable = null;

        // DataTable 内容是否被压缩
        private bool m_boolIsCompressed = false;
        #endregion

        // 类型转化操作符
        #region
        /// <summary>
        /// 转换操作符, WrappedDataTable 到 DataTable
        /// </summary>
        /// <param name="dtbDataTable"></param>
        /// <returns></returns>
        public static implicit operator DataTable(WrappedDataTable udtWrappedDataTable)
        {
            // A null wrapper converts to a null table instead of throwing.
            if (udtWrappedDataTable == null)
            {
                return null;
            }

            return udtWrappedDataTable.DataTable;
        }

        /// <summary>
        /// 转换操作符, DataTable 到 WrappedDataTable
        /// </summary>
        /// <param name="dtbDataTable"></param>
        /// <returns></returns>
        public static implicit operator WrappedDataTable(DataTable dtbDataTable)
        {
            // Even a null DataTable produces a non-null wrapper whose DataTable property is null.
            return new WrappedDataTable(dtbDataTable);
        }
        #endregion

        /// <summary>
        /// 构造封装
        /// </summary>
        /// <param name="dtbDataTable"></param>
        public WrappedDataTable(DataTable dtbDataTable)
        {
            m_dtbDataTable = dtbDataTable;
        }

        /// <summary>
        /// 获取 DataTable 对象
        /// </summary>
        public DataTable DataTable
        {
            get
            {
                return m_dtbDataTable;
            }
        }

        #region ISerializable 成员
        ///<exclude/>
        public void GetObjectData(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
        {
            // 序列化 DataTable
            byte[] byteTableContents = AdoNetHelper.SerializeDataTable(m_dtbDataTable);
            // Compression is chosen by serialized size. Bytes shorter than the threshold, or a
            // null result, are stored as they are with the flag set to false.
            if (null != byteTableContents && byteTableContents.Length >= DbReadOnly.Need_Compresseed_String_Min_Length)
            {
                // 压缩 DataTable
                m_boolIsCompressed = true;
                // The flag is itself stored as a byte array via SerializeHelper, and the
                // constructor relies on this by casting the IsCompressed entry to byte[]. Writing
                // and reading must keep the same key names and types.
                aSerializationInfo.AddValue("IsCompressed", new SerializeHelper<bool>().Serialize(m_boolIsCompressed));
                aSerializationInfo.AddValue("Value", new GZipCompressHelper().Compress(byteTableContents, byteTableContents.Length));

                // Returning here keeps the uncompressed entries below from being added a second
                // time under the same keys, which AddValue would reject.
                return;
            }

            // 未压缩的
            m_boolIsCompressed = false;
            aSerializationInfo.AddValue("IsCompressed", (new SerializeHelper<bool>()).Serialize(m_boolIsCompressed));
            aSerializationInfo.AddValue("Value", byteTableContents);
        }
        #endregion

        /// <summary>
        /// 构造反序列化
        /// </summary>
        /// <param name="aSerializationInfo"></param>
        /// <param name="aStreamingContext"></param>
        protected WrappedDataTable(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
        {
            // 压缩标志
            m_boolIsCompressed = (new SerializeHelper<bool>()).Deserialize((byte[])aSerializationInfo.GetValue("IsCompressed", typeof(byte[])));
            byte[] byteContent = (byte[])aSerializationInfo.GetValue("Value", typeof(byte[]));
            // Decompression happens only when the flag is true and bytes exist; otherwise the
            // bytes, possibly null, go straight to AdoNetHelper.DeserializeDataTable.
            if (null != byteContent && m_boolIsCompressed)
            {
                // 解压并反序列化 DataTable
                m_dtbDataTable = AdoNetHelper.DeserializeDataTable(new GZipCompressHelper().Decompress(byteContent, byteContent.Length));
                return;
            }

            // 解序列 DataTable
            m_dtbDataTable = AdoNetHelper.DeserializeDataTable(byteContent);
        }
    }
}
