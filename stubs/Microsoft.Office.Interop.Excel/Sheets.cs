// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): the worksheets of a workbook.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The worksheets of one workbook.
    /// </summary>
    public class Sheets : IEnumerable
    {
        #region Fields

        private Workbook m_udtWorkbook = null;
        #endregion

        #region Constructors

        internal Sheets(Workbook udtWorkbook)
        {
            m_udtWorkbook = udtWorkbook;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Number of worksheets.
        /// </summary>
        public int Count
        {
            get { return m_udtWorkbook.m_udtHssf.NumberOfSheets; }
        }

        /// <summary>
        /// The Worksheet at a 1-based index or with a name; like Excel, an unknown one throws.
        /// </summary>
        public object this[object Index]
        {
            get
            {
                int intIndex = Index is string
                    ? m_udtWorkbook.m_udtHssf.GetSheetIndex((string)Index)
                    : System.Convert.ToInt32(Index) - 1;
                if (intIndex < 0 || intIndex >= Count)
                {
                    throw new COMException("Invalid index.", unchecked((int)0x8002000B));
                }
                return new Worksheet(m_udtWorkbook, m_udtWorkbook.m_udtHssf.GetSheetAt(intIndex));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The worksheets in order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            for (int intIndex = 1; intIndex <= Count; intIndex++)
            {
                yield return this[intIndex];
            }
        }
        #endregion
    }
}
