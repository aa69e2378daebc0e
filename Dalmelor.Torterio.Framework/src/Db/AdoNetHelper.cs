using System.Data;
using Dalmelor.Torterio.Framework.Serialize;

namespace Dalmelor.Torterio.Framework.Db
{
    /// <summary>
    /// Turns the ADO.NET results carried by WrappedDataTable and WrappedDataSet into bytes and back.
    /// A null table or set gives null, and null gives back null.
    /// </summary>
    public static class AdoNetHelper
    {
        #region DataTable
        /// <summary>
        /// Serializes a DataTable (schema and rows).
        /// </summary>
        public static byte[] SerializeDataTable(DataTable dtbDataTable)
        {
            return new SerializeHelper<DataTable>().Serialize(dtbDataTable);
        }

        /// <summary>
        /// Restores a DataTable written by SerializeDataTable.
        /// </summary>
        public static DataTable DeserializeDataTable(byte[] byteContent)
        {
            return new SerializeHelper<DataTable>().Deserialize(byteContent);
        }
        #endregion

        #region DataSet
        /// <summary>
        /// Serializes a DataSet (all its tables).
        /// </summary>
        public static byte[] SerializeDataSet(DataSet dtsDataSet)
        {
            return new SerializeHelper<DataSet>().Serialize(dtsDataSet);
        }

        /// <summary>
        /// Restores a DataSet written by SerializeDataSet.
        /// </summary>
        public static DataSet DeserializeDataSet(byte[] byteContent)
        {
            return new SerializeHelper<DataSet>().Deserialize(byteContent);
        }
        #endregion
    }
}
