// Stand-in for the Janus GridEX control: a small grid holding columns and rows (not the vendor's code).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Grid control: a root table of columns and a list of rows added as items.
    /// </summary>
    public class GridEX : Control
    {
        #region Fields
        private GridEXTable m_udtRootTable = null;
        private List<GridEXRow> m_lstRows = new List<GridEXRow>();
        #endregion

        #region RootTable
        /// <summary>
        /// The table whose columns the grid shows.
        /// </summary>
        public GridEXTable RootTable
        {
            get { return m_udtRootTable; }
            set { m_udtRootTable = value; }
        }
        #endregion

        #region Rows
        /// <summary>
        /// Number of rows in the grid.
        /// </summary>
        public int RowCount
        {
            get { return m_lstRows.Count; }
        }

        /// <summary>
        /// All rows of the grid, in order.
        /// </summary>
        public GridEXRow[] GetRows()
        {
            return m_lstRows.ToArray();
        }

        /// <summary>
        /// The row at the given position.
        /// </summary>
        public GridEXRow GetRow(int intPosition)
        {
            return m_lstRows[intPosition];
        }

        /// <summary>
        /// Adds a row whose cells take the given values, one a column.
        /// </summary>
        public void AddItem(object[] aryValues)
        {
            m_lstRows.Add(new GridEXRow(this, aryValues));
            Invalidate();
        }

        /// <summary>
        /// Removes all rows.
        /// </summary>
        public void ClearItems()
        {
            m_lstRows.Clear();
            Invalidate();
        }
        #endregion
    }
}
