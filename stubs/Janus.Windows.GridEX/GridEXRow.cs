// Stand-in for the Janus GridEX control: rows and cells of the grid (not the vendor's code).
namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Row of a grid: one cell a column.
    /// </summary>
    public class GridEXRow
    {
        private GridEXCellCollection m_lstCells = null;

        internal GridEXRow(GridEX gridOwner, object[] aryValues)
        {
            m_lstCells = new GridEXCellCollection(gridOwner, aryValues);
        }

        /// <summary>
        /// Cells of the row.
        /// </summary>
        public GridEXCellCollection Cells
        {
            get { return m_lstCells; }
        }
    }

    /// <summary>
    /// Cell of a grid row.
    /// </summary>
    public class GridEXCell
    {
        private object m_objValue = null;

        internal GridEXCell(object objValue)
        {
            m_objValue = objValue;
        }

        /// <summary>
        /// Value held by the cell.
        /// </summary>
        public object Value
        {
            get { return m_objValue; }
        }
    }

    /// <summary>
    /// Cells of a grid row, by column position or by column.
    /// </summary>
    public class GridEXCellCollection
    {
        private GridEX m_gridOwner = null;
        private GridEXCell[] m_aryCells = null;

        internal GridEXCellCollection(GridEX gridOwner, object[] aryValues)
        {
            m_gridOwner = gridOwner;
            m_aryCells = new GridEXCell[aryValues.Length];
            for (int intIndex = 0; intIndex < aryValues.Length; intIndex++)
            {
                m_aryCells[intIndex] = new GridEXCell(aryValues[intIndex]);
            }
        }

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
    }
}
