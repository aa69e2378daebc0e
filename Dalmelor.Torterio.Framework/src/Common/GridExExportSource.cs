/*
 * Adapts a Janus GridEX to IExportSource by exposing column captions, per-column format strings
 * and a matrix of cell values, all limited to the visible columns of the root table. Each property
 * calls GetVisibleColumns again, so the three arrays line up column for column only while the
 * grid's column visibility stays unchanged between reads. The implicit conversion lets a GridEX be
 * passed wherever a GridExExportSource is expected.
 */
using System;
using System.Collections.Generic;
using Janus.Windows.GridEX;

namespace Dalmelor.Torterio.Framework.Common
{
    public class GridExExportSource : IExportSource
    {
        private GridEX m_gridExExport = null;

        public static implicit operator GridExExportSource(GridEX gridExExport)
        {
            return new GridExExportSource(gridExExport);
        }

        public GridExExportSource(GridEX gridExExport)
        {
            m_gridExExport = gridExExport;
        }

        public object[] Columns
        {
            get
            {
                List<GridEXColumn> lstGridExColumn = GetVisibleColumns();

                int i = 0;
                object[] args = new object[lstGridExColumn.Count];
                foreach (GridEXColumn oneColumn in lstGridExColumn)
                {
                    args[i++] = oneColumn.Caption;
                }

                return args;
            }
        }

        /// <summary>
        /// Picks the format by the column's data type: DateTime columns get the date-time pattern,
        /// and every other column gets "@".
        /// </summary>
        public object[] Formats
        {
            get
            {
                List<GridEXColumn> lstGridExColumn = GetVisibleColumns();

                int i = 0;
                object[] args = new object[lstGridExColumn.Count];
                foreach (GridEXColumn oneColumn in lstGridExColumn)
                {
                    if (oneColumn.DataTypeCode == TypeCode.DateTime)
                    {
                        args[i++] = "yyyy-mm-dd hh:mm:ss";
                    }
                    else
                    {
                        args[i++] = "@";
                    }
                }

                return args;
            }
        }

        /// <summary>
        /// The array is sized [RowCount, visible columns]; a grid with 3 rows and 2 visible columns
        /// gives a 3 by 2 array. Rows are fetched by position through GetRow, and the raw cell
        /// values are stored unformatted.
        /// </summary>
        public object[,] Rows
        {
            get
            {
                List<GridEXColumn> lstGridExColumn = GetVisibleColumns();

                object[,] args = new object[m_gridExExport.RowCount, lstGridExColumn.Count];

                for (int i = 0; i < m_gridExExport.RowCount; i++)
                {
                    int j = 0;
                    foreach (GridEXColumn oneColumn in lstGridExColumn)
                    {
                        args[i, j++] = m_gridExExport.GetRow(i).Cells[oneColumn].Value;
                    }
                }

                return args;
            }
        }

        /// <summary>
        /// Keeps the order of RootTable.Columns, which is what aligns captions, formats and values.
        /// </summary>
        private List<GridEXColumn> GetVisibleColumns()
        {
            List<GridEXColumn> lstVisibleColumn = new List<GridEXColumn>();

            foreach (GridEXColumn oneColumn in m_gridExExport.RootTable.Columns)
            {
                if (oneColumn.Visible)
                {
                    lstVisibleColumn.Add(oneColumn);
                }
            }

            return lstVisibleColumn;
        }
    }
}
