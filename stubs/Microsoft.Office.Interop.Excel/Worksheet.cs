// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): one worksheet, an NPOI HSSF sheet.
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The worksheet interface the callers cast to for SaveAs.
    /// </summary>
    public interface _Worksheet
    {
        void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, object AddToMru = null, object TextCodepage = null,
            object TextVisualLayout = null, object Local = null);
    }

    /// <summary>
    /// One worksheet of a workbook.
    /// </summary>
    public class Worksheet : _Worksheet
    {
        #region Fields

        internal Workbook m_udtWorkbook = null;
        internal ISheet m_udtSheet = null;
        #endregion

        #region Constructors

        internal Worksheet(Workbook udtWorkbook, ISheet udtSheet)
        {
            m_udtWorkbook = udtWorkbook;
            m_udtSheet = udtSheet;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The sheet's name (the tab text).
        /// </summary>
        public string Name
        {
            get { return m_udtSheet.SheetName; }
            set { m_udtWorkbook.m_udtHssf.SetSheetName(m_udtWorkbook.m_udtHssf.GetSheetIndex(m_udtSheet), value); }
        }

        /// <summary>
        /// All cells of the sheet: Cells[row, column] (1-based) is one cell.
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, Range.Max_Row_Count, Range.Max_Column_Count); }
        }

        /// <summary>
        /// All columns of the sheet: Columns["A:C"] are columns A to C.
        /// </summary>
        public Range Columns
        {
            get { return new Range(this, 1, 1, Range.Max_Row_Count, Range.Max_Column_Count); }
        }

        /// <summary>
        /// The block from the first to the last used row and column (A1 on an empty sheet).
        /// </summary>
        public Range UsedRange
        {
            get
            {
                if (0 == m_udtSheet.PhysicalNumberOfRows)
                {
                    return new Range(this, 1, 1, 1, 1);
                }
                int intFirstColumn = int.MaxValue;
                int intLastColumn = 0;
                for (int intRow = m_udtSheet.FirstRowNum; intRow <= m_udtSheet.LastRowNum; intRow++)
                {
                    IRow udtRow = m_udtSheet.GetRow(intRow);
                    if (null != udtRow && 0 <= udtRow.FirstCellNum)
                    {
                        intFirstColumn = System.Math.Min(intFirstColumn, udtRow.FirstCellNum + 1);
                        intLastColumn = System.Math.Max(intLastColumn, (int)udtRow.LastCellNum);
                    }
                }
                if (0 == intLastColumn)
                {
                    intFirstColumn = intLastColumn = 1;
                }
                return new Range(this, m_udtSheet.FirstRowNum + 1, intFirstColumn, m_udtSheet.LastRowNum + 1, intLastColumn);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Makes this the workbook's active and selected sheet, the one shown when the workbook opens.
        /// </summary>
        public void Activate()
        {
            int intIndex = m_udtWorkbook.m_udtHssf.GetSheetIndex(m_udtSheet);
            m_udtWorkbook.m_udtHssf.SetActiveSheet(intIndex);
            m_udtWorkbook.m_udtHssf.SetSelectedTab(intIndex);
        }

        /// <summary>
        /// The block spanned by the cells Cell1 and Cell2 (each a Range, as the callers pass them).
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range udtFirst = (Range)Cell1;
            Range udtSecond = (Range)(Cell2 ?? Cell1);
            return new Range(this, System.Math.Min(udtFirst.m_intFirstRow, udtSecond.m_intFirstRow),
                System.Math.Min(udtFirst.m_intFirstColumn, udtSecond.m_intFirstColumn),
                System.Math.Max(udtFirst.m_intLastRow, udtSecond.m_intLastRow),
                System.Math.Max(udtFirst.m_intLastColumn, udtSecond.m_intLastColumn));
        }

        /// <summary>
        /// Saves the whole workbook to Filename.
        /// </summary>
        public void SaveAs(string Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, object AddToMru = null, object TextCodepage = null,
            object TextVisualLayout = null, object Local = null)
        {
            m_udtWorkbook.SaveAs(Filename);
        }
        #endregion
    }
}
