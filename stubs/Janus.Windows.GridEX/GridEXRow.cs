// Stand-in for the Janus GridEX control: rows and cells of the grid (not the vendor's code).
namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Row of a grid: one cell a column.
    /// </summary>
    public class GridEXRow
    {
        #region Fields
        private GridEXCellCollection m_lstCells = null;
        #endregion

        #region Constructor
        internal GridEXRow(GridEX gridOwner, object[] aryValues)
        {
            m_lstCells = new GridEXCellCollection(gridOwner, aryValues);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Cells of the row.
        /// </summary>
        public GridEXCellCollection Cells
        {
            get { return m_lstCells; }
        }
        #endregion
    }

    /// <summary>
    /// Cell of a grid row.
    /// </summary>
    public class GridEXCell
    {
        #region Fields
        private object m_objValue = null;
        #endregion

        #region Constructor
        internal GridEXCell(object objValue)
        {
            m_objValue = objValue;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Value held by the cell.
        /// </summary>
        public object Value
        {
            get { return m_objValue; }
        }
        #endregion
    }

    /// <summary>
    /// Cells of a grid row, by column position or by column.
    /// </summary>
    public class GridEXCellCollection
    {
        #region Fields
        private GridEX m_gridOwner = null;
        private GridEXCell[] m_aryCells = null;
        #endregion

        #region Constructor
        internal GridEXCellCollection(GridEX gridOwner, object[] aryValues)
        {
            m_gridOwner = gridOwner;
            m_aryCells = new GridEXCell[aryValues.Length];
            for (int intIndex = 0; intIndex < aryValues.Length; intIndex++)
            {
                m_aryCells[intIndex] = new GridEXCell(aryValues[intIndex]);
            }
        }
        #endregion

        #region Indexers
        /// <summary>
        /// The cell under the column at the given position.
        /// </summary>
        public GridEXCell this[int intColumnIndex]
        {
            get { return m_aryCells[intColumnIndex]; }
        }

        /// <summary>
        /// The cell under the given column of the grid's root table.
        /// </summary>
        public GridEXCell this[GridEXColumn udtColumn]
        {
            get { return m_aryCells[m_gridOwner.RootTable.Columns.IndexOf(udtColumn)]; }
        }
        #endregion
    }
}
