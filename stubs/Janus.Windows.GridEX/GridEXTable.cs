// Stand-in for the Janus GridEX control: table and columns of the grid (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Janus.Windows.GridEX
{
    /// <summary>
    /// Table of a grid: holds its columns.
    /// </summary>
    public class GridEXTable
    {
        #region Fields
        private GridEXColumnCollection m_lstColumns = new GridEXColumnCollection();
        #endregion

        #region Properties
        /// <summary>
        /// Columns of the table.
        /// </summary>
        public GridEXColumnCollection Columns
        {
            get { return m_lstColumns; }
        }
        #endregion
    }

    /// <summary>
    /// Column of a grid table.
    /// </summary>
    public class GridEXColumn
    {
        #region Fields
        private string m_strCaption = "";
        private string m_strDataMember = "";
        private TypeCode m_udtDataTypeCode = TypeCode.String;
        private bool m_blnVisible = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Column named by its key: the key is also its caption and data member.
        /// </summary>
        public GridEXColumn(string strKey)
        {
            m_strCaption = strKey;
            m_strDataMember = strKey;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Header text of the column.
        /// </summary>
        public string Caption
        {
            get { return m_strCaption; }
        }

        /// <summary>
        /// Name of the data field the column shows.
        /// </summary>
        public string DataMember
        {
            get { return m_strDataMember; }
        }

        /// <summary>
        /// Type of the column's values.
        /// </summary>
        public TypeCode DataTypeCode
        {
            get { return m_udtDataTypeCode; }
        }

        /// <summary>
        /// Whether the column is shown.
        /// </summary>
        public bool Visible
        {
            get { return m_blnVisible; }
            set { m_blnVisible = value; }
        }
        #endregion
    }

    /// <summary>
    /// Ordered columns of a grid table.
    /// </summary>
    public class GridEXColumnCollection : IEnumerable<GridEXColumn>
    {
        #region Fields
        private List<GridEXColumn> m_lstColumns = new List<GridEXColumn>();
        #endregion

        #region Members
        /// <summary>
        /// Number of columns.
        /// </summary>
        public int Count
        {
            get { return m_lstColumns.Count; }
        }

        /// <summary>
        /// The column at the given position.
        /// </summary>
        public GridEXColumn this[int intIndex]
        {
            get { return m_lstColumns[intIndex]; }
        }

        /// <summary>
        /// Adds a column with the given key and returns it.
        /// </summary>
        public GridEXColumn Add(string strKey)
        {
            GridEXColumn udtColumn = new GridEXColumn(strKey);
            m_lstColumns.Add(udtColumn);
            return udtColumn;
        }

        /// <summary>
        /// Removes all columns.
        /// </summary>
        public void Clear()
        {
            m_lstColumns.Clear();
        }

        internal int IndexOf(GridEXColumn udtColumn)
        {
            return m_lstColumns.IndexOf(udtColumn);
        }

        public IEnumerator<GridEXColumn> GetEnumerator()
        {
            return m_lstColumns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_lstColumns.GetEnumerator();
        }
        #endregion
    }
}
