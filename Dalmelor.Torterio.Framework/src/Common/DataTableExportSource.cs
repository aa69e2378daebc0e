/*
 * Adapts a DataTable to IExportSource by reading it on demand. Columns gives the column names,
 * Formats gives one format string per column, and Rows copies every cell into a row-by-column
 * array. Nothing is cached, so each property read walks the table again and reflects its current
 * contents.
 */
using System.Data;

namespace Dalmelor.Torterio.Framework.Common
{
	/// <summary>
	/// 数据表导出源
	/// </summary>
	public class DataTableExportSource : IExportSource
	{
		// 构造
		public DataTableExportSource(DataTable dtbExportTable)
		{
			m_dtbExportTable = dtbExportTable;
		}

		// 类型转化操作符
		#region
		/// <summary>
		/// 转换操作符
		/// </summary>
		/// <param name="dtbExportTable"></param>
		/// <returns></returns>
		public static implicit operator DataTableExportSource(DataTable dtbExportTable)
		{
			// Lets a DataTable be passed wherever a DataTableExportSource is expected; each
			// conversion wraps the same table instance in a new object.
			return new DataTableExportSource(dtbExportTable);
		}
		#endregion

		// 保护成员
		#region
		/// <summary>
		/// 导出数据表
		/// </summary>
		private DataTable m_dtbExportTable = null;
		#endregion

		// 成员属性
		#region
		/// <summary>
		/// 导出数据表的字段列表
		/// </summary>
		public object[] Columns
		{
			get
			{
				object[] columns = new object[this.m_dtbExportTable.Columns.Count];
				for (int i = 0; i < this.m_dtbExportTable.Columns.Count; i++)
				{
					columns[i] = this.m_dtbExportTable.Columns[i].ColumnName;
				}
				return columns;
			}
		}

		/// <summary>
		/// 导出数据表的字段格式
		/// </summary>
		public object[] Formats
		{
			get
			{
                object[] columnFormats = new object[this.m_dtbExportTable.Columns.Count];
                for (int i = 0; i < this.m_dtbExportTable.Columns.Count; i++)
                {
                    // Only columns whose type is exactly DateTime get the date-time pattern; every
                    // other type, numbers included, is marked with the text format.
                    if (this.m_dtbExportTable.Columns[i].DataType.FullName == typeof(System.DateTime).FullName)
                    {
                        columnFormats[i] = "yyyy-mm-dd hh:mm:ss"; 
                    }
                    else
                    {
                        columnFormats[i] = "@"; //文本格式
                    }
                }
				return columnFormats;
			}
		}

		/// <summary>
		/// 导出数据表的数据行列表
		/// </summary>
		public object[,] Rows
		{
			get
			{
                // For a table of 3 rows and 2 columns the array is [3,2], and rows[1,0] holds the
                // first cell of the second row.
                object[,] rows = new object[this.m_dtbExportTable.Rows.Count, this.m_dtbExportTable.Columns.Count];
				for (int i = 0; i < this.m_dtbExportTable.Rows.Count; i++)
				{
                    for (int j = 0; j < this.m_dtbExportTable.Columns.Count; j++)
					{
						rows[i, j] = this.m_dtbExportTable.Rows[i][j];
                    }
                }
                return rows;
			}
		}
		#endregion
	}
}
